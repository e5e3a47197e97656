namespace ralmeVio.DataCore
{
    /// <summary>The page types of a development site's listing pages.</summary>
    public static class PageTypes
    {
        public const int ForSale = 1;
        public const int ForSaleHasPagination = 2;
        public const int SoldCondos = 3;
        public const int SoldCondosHasPagination = 4;
        public const int PendingSaleCondos = 5;
        public const int PendingSaleCondosHasPagination = 6;
        public const int ForRent = 7;
        public const int ForRentHasPagination = 8;
        public const int RentedCondos = 9;
        public const int RentedCondosHasPagination = 10;
        public const int LeasedCondoAdvertise = 11;
        public const int LeasedCondoAdvertiseHasPagination = 12;
    }

    /// <summary>What a keyword search names, as the int that dbo.GetKeywordSearchType answers.</summary>
    public enum SearchType
    {
    }
}
