namespace ralmeVio.DataCore
{
    /// <summary>One page of data and the total count of rows before paging.</summary>
    public class CustomDataSource
    {
        public CustomDataSource(object dataSource, int totalCount)
        {
            DataSource = dataSource;
            TotalCount = totalCount;
        }

        public object DataSource { get; set; }
        public int TotalCount { get; set; }
    }

    /// <summary>One page of data and the total count of rows before paging.</summary>
    public class PagedDataSource : CustomDataSource
    {
        public PagedDataSource(object dataSource, int totalCount) : base(dataSource, totalCount)
        {
        }
    }
}
