/*
 * Holds one row of per-agent performance figures, mapped to database columns through LINQ to SQL
 * Column attributes. Every property is a string with a private backing field, including counts,
 * prices and a date, so values arrive and leave as text with no parsing or range check here. Each
 * Column attribute names its backing field as Storage, so LINQ to SQL can fill the fields directly
 * when it builds a row, while code assigning through a property goes through the setter.
 */
using System.Data.Linq.Mapping;

namespace ralmeVio.Data.Entities
{
    /// <summary>
    /// Identity, office, address and per-window listing figures share one flat shape. The
    /// numeric-looking columns are NVarChar, so sorting, summing or comparing them needs conversion
    /// by the caller.
    /// </summary>
    public class PerformanceResultsByAgent
    {
        /// <summary>
        /// The backing fields start null, so any property that neither a loaded row nor a setter
        /// filled returns null.
        /// </summary>
        private string _FirstName;
        private string _LastName;
        private string _Email;
        private string _MemberNum;
        private string _OfficeID;
        private string _StreetNumber;
        private string _StreetName;
        private string _Town;
        private string _Zip;
        private string _ActiveListings3Months;
        private string _ActiveListings6Months;
        private string _ActiveListings9Months;
        private string _ActiveListings12Months;
        private string _ActiveListings24Months;
        private string _SoldListings3Months;
        private string _SoldListings6Months;
        private string _SoldListings9Months;
        private string _SoldListings12Months;
        private string _SoldListings24Months;
        private string _MeanSoldPrice;
        private string _MostRecentSalePrice;
        private string _MostRecentSaleDate;
        private string _UnderContractListings3Months;
        private string _UnderContractListings6Months;
        private string _UnderContractListings9Months;
        private string _UnderContractListings12Months;
        private string _UnderContractListings24Months;
        
        /// <summary>
        /// The parameterless constructor leaves every field null; LINQ to SQL creates row objects
        /// through a parameterless constructor before filling them.
        /// </summary>
        public PerformanceResultsByAgent()
        {
            
        }
        /// <summary>
        /// FirstName maps to an NVarChar(64) column. Like every setter here, it assigns only when
        /// the new value differs, and because string != compares contents, assigning equal text
        /// changes nothing.
        /// </summary>
        [Column(Storage = "_FirstName", DbType = "NVarChar(64)")]
        public string FirstName
        {
            get
            {
                return this._FirstName;
            }
            set
            {
                if ((this._FirstName != value))
                {
                    this._FirstName = value;
                }
            }
        }
        /// <summary>
        /// The setter does no length check, so text longer than 64 characters is kept in the
        /// object, and only the database column enforces the limit.
        /// </summary>
        [Column(Storage = "_LastName", DbType = "NVarChar(64)")]
        public string LastName
        {
            get
            {
                return this._LastName;
            }
            set
            {
                if ((this._LastName != value))
                {
                    this._LastName = value;
                }
            }
        }
        /// <summary>
        /// Email allows up to 256 characters, the widest column in this class, and the setter
        /// checks no format.
        /// </summary>
        [Column(Storage = "_Email", DbType = "NVarChar(256)")]
        public string Email
        {
            get
            {
                return this._Email;
            }
            set
            {
                if ((this._Email != value))
                {
                    this._Email = value;
                }
            }
        }
        /// <summary>
        /// MemberNum is kept as text, so leading zeros such as "007" survive where an integer type
        /// would drop them.
        /// </summary>
        [Column(Storage = "_MemberNum", DbType = "NVarChar(64)")]
        public string MemberNum
        {
            get
            {
                return this._MemberNum;
            }
            set
            {
                if ((this._MemberNum != value))
                {
                    this._MemberNum = value;
                }
            }
        }
        /// <summary>
        /// OfficeID is text of up to 32 characters, unlike the int OfficeId on ContactAgent and
        /// ListingPoc, so matching it against those needs a conversion.
        /// </summary>
        [Column(Storage = "_OfficeID", DbType = "NVarChar(32)")]
        public string OfficeID
        {
            get
            {
                return this._OfficeID;
            }
            set
            {
                if ((this._OfficeID != value))
                {
                    this._OfficeID = value;
                }
            }
        }
        /// <summary>
        /// StreetNumber is text, so a value with letters, such as "12B", fits as given.
        /// </summary>
        [Column(Storage = "_StreetNumber", DbType = "NVarChar(32)")]
        public string StreetNumber
        {
            get
            {
                return this._StreetNumber;
            }
            set
            {
                if ((this._StreetNumber != value))
                {
                    this._StreetNumber = value;
                }
            }
        }
        /// <summary>
        /// StreetName allows 128 characters, twice the width of the name and town columns.
        /// </summary>
        [Column(Storage = "_StreetName", DbType = "NVarChar(128)")]
        public string StreetName
        {
            get
            {
                return this._StreetName;
            }
            set
            {
                if ((this._StreetName != value))
                {
                    this._StreetName = value;
                }
            }
        }
        /// <summary>
        /// Town holds up to 64 characters of text.
        /// </summary>
        [Column(Storage = "_Town", DbType = "NVarChar(64)")]
        public string Town
        {
            get
            {
                return this._Town;
            }
            set
            {
                if ((this._Town != value))
                {
                    this._Town = value;
                }
            }
        }
        /// <summary>
        /// Zip allows ten characters, enough for a five-digit code plus a hyphen and four more
        /// digits (5 + 1 + 4 = 10).
        /// </summary>
        [Column(Storage = "_Zip", DbType = "NVarChar(10)")]
        public string Zip
        {
            get
            {
                return this._Zip;
            }
            set
            {
                if ((this._Zip != value))
                {
                    this._Zip = value;
                }
            }
        }
        /// <summary>
        /// Four characters hold counts up to 9999 as digits. The 6-, 9-, 12- and 24-month fields
        /// that follow share this width and setter pattern.
        /// </summary>
        [Column(Storage = "_ActiveListings3Months", DbType = "NVarChar(4)")]
        public string ActiveListings3Months
        {
            get
            {
                return this._ActiveListings3Months;
            }
            set
            {
                if ((this._ActiveListings3Months != value))
                {
                    this._ActiveListings3Months = value;
                }
            }
        }
        /// <summary>
        /// Nothing ties this count to the 3-month one; the class stores whatever text each column
        /// holds.
        /// </summary>
        [Column(Storage = "_ActiveListings6Months", DbType = "NVarChar(4)")]
        public string ActiveListings6Months
        {
            get
            {
                return this._ActiveListings6Months;
            }
            set
            {
                if ((this._ActiveListings6Months != value))
                {
                    this._ActiveListings6Months = value;
                }
            }
        }
        /// <summary>
        /// Null and empty text are distinct: the setter's != check treats null and "" as different,
        /// so assigning "" to a null field stores "".
        /// </summary>
        [Column(Storage = "_ActiveListings9Months", DbType = "NVarChar(4)")]
        public string ActiveListings9Months
        {
            get
            {
                return this._ActiveListings9Months;
            }
            set
            {
                if ((this._ActiveListings9Months != value))
                {
                    this._ActiveListings9Months = value;
                }
            }
        }
        /// <summary>
        /// int.Parse throws on null, so a caller converting these counts must handle null before
        /// parsing.
        /// </summary>
        [Column(Storage = "_ActiveListings12Months", DbType = "NVarChar(4)")]
        public string ActiveListings12Months
        {
            get
            {
                return this._ActiveListings12Months;
            }
            set
            {
                if ((this._ActiveListings12Months != value))
                {
                    this._ActiveListings12Months = value;
                }
            }
        }
        /// <summary>
        /// This is the widest active-listing window, with the same NVarChar(4) limit, so a count of
        /// 10000 would need five characters and exceed the column.
        /// </summary>
        [Column(Storage = "_ActiveListings24Months", DbType = "NVarChar(4)")]
        public string ActiveListings24Months
        {
            get
            {
                return this._ActiveListings24Months;
            }
            set
            {
                if ((this._ActiveListings24Months != value))
                {
                    this._ActiveListings24Months = value;
                }
            }
        }
        /// <summary>
        /// The sold counts repeat the five windows used for active listings, each stored as
        /// NVarChar(4).
        /// </summary>
        [Column(Storage = "_SoldListings3Months", DbType = "NVarChar(4)")]
        public string SoldListings3Months
        {
            get
            {
                return this._SoldListings3Months;
            }
            set
            {
                if ((this._SoldListings3Months != value))
                {
                    this._SoldListings3Months = value;
                }
            }
        }
        /// <summary>
        /// As text, "12" sorts before "9" under ordinal ordering because '1' precedes '9', so sort
        /// on parsed values instead.
        /// </summary>
        [Column(Storage = "_SoldListings6Months", DbType = "NVarChar(4)")]
        public string SoldListings6Months
        {
            get
            {
                return this._SoldListings6Months;
            }
            set
            {
                if ((this._SoldListings6Months != value))
                {
                    this._SoldListings6Months = value;
                }
            }
        }
        /// <summary>
        /// Same width and setter pattern as the other sold-count windows.
        /// </summary>
        [Column(Storage = "_SoldListings9Months", DbType = "NVarChar(4)")]
        public string SoldListings9Months
        {
            get
            {
                return this._SoldListings9Months;
            }
            set
            {
                if ((this._SoldListings9Months != value))
                {
                    this._SoldListings9Months = value;
                }
            }
        }
        /// <summary>
        /// The 12-month sold count is also text and needs parsing before any arithmetic.
        /// </summary>
        [Column(Storage = "_SoldListings12Months", DbType = "NVarChar(4)")]
        public string SoldListings12Months
        {
            get
            {
                return this._SoldListings12Months;
            }
            set
            {
                if ((this._SoldListings12Months != value))
                {
                    this._SoldListings12Months = value;
                }
            }
        }
        /// <summary>
        /// The 24-month sold count is the widest sold window and shares the four-character limit.
        /// </summary>
        [Column(Storage = "_SoldListings24Months", DbType = "NVarChar(4)")]
        public string SoldListings24Months
        {
            get
            {
                return this._SoldListings24Months;
            }
            set
            {
                if ((this._SoldListings24Months != value))
                {
                    this._SoldListings24Months = value;
                }
            }
        }
        /// <summary>
        /// Eight characters cap the text: "12345678" fits, while a formatted value such as
        /// "$1,234,567" (10 characters) would not.
        /// </summary>
        [Column(Storage = "_MeanSoldPrice", DbType = "NVarChar(8)")]
        public string MeanSoldPrice
        {
            get
            {
                return this._MeanSoldPrice;
            }
            set
            {
                if ((this._MeanSoldPrice != value))
                {
                    this._MeanSoldPrice = value;
                }
            }
        }
        /// <summary>
        /// MostRecentSalePrice has the same eight-character limit as MeanSoldPrice, and nothing
        /// here checks that it is numeric.
        /// </summary>
        [Column(Storage = "_MostRecentSalePrice", DbType = "NVarChar(8)")]
        public string MostRecentSalePrice
        {
            get
            {
                return this._MostRecentSalePrice;
            }
            set
            {
                if ((this._MostRecentSalePrice != value))
                {
                    this._MostRecentSalePrice = value;
                }
            }
        }
        /// <summary>
        /// The date is kept as up to 15 characters of text, not parsed into a DateTime, so its
        /// format is whatever the source column holds.
        /// </summary>
        [Column(Storage = "_MostRecentSaleDate", DbType = "NVarChar(15)")]
        public string MostRecentSaleDate
        {
            get
            {
                return this._MostRecentSaleDate;
            }
            set
            {
                if ((this._MostRecentSaleDate != value))
                {
                    this._MostRecentSaleDate = value;
                }
            }
        }
        /// <summary>
        /// The under-contract counts follow the same five windows and NVarChar(4) width as the
        /// active and sold counts.
        /// </summary>
        [Column(Storage = "_UnderContractListings3Months", DbType = "NVarChar(4)")]
        public string UnderContractListings3Months
        {
            get
            {
                return this._UnderContractListings3Months;
            }
            set
            {
                if ((this._UnderContractListings3Months != value))
                {
                    this._UnderContractListings3Months = value;
                }
            }
        }
        /// <summary>
        /// The 6-month under-contract count is text of up to four characters.
        /// </summary>
        [Column(Storage = "_UnderContractListings6Months", DbType = "NVarChar(4)")]
        public string UnderContractListings6Months
        {
            get
            {
                return this._UnderContractListings6Months;
            }
            set
            {
                if ((this._UnderContractListings6Months != value))
                {
                    this._UnderContractListings6Months = value;
                }
            }
        }
        /// <summary>
        /// The 9-month under-contract count follows the same pattern.
        /// </summary>
        [Column(Storage = "_UnderContractListings9Months", DbType = "NVarChar(4)")]
        public string UnderContractListings9Months
        {
            get
            {
                return this._UnderContractListings9Months;
            }
            set
            {
                if ((this._UnderContractListings9Months != value))
                {
                    this._UnderContractListings9Months = value;
                }
            }
        }
        /// <summary>
        /// The 12-month under-contract count is stored as text and must be parsed before it can be
        /// compared numerically.
        /// </summary>
        [Column(Storage = "_UnderContractListings12Months", DbType = "NVarChar(4)")]
        public string UnderContractListings12Months
        {
            get
            {
                return this._UnderContractListings12Months;
            }
            set
            {
                if ((this._UnderContractListings12Months != value))
                {
                    this._UnderContractListings12Months = value;
                }
            }
        }
        /// <summary>
        /// The 24-month under-contract count is the last window, with the same four-character
        /// limit.
        /// </summary>
        [Column(Storage = "_UnderContractListings24Months", DbType = "NVarChar(4)")]
        public string UnderContractListings24Months
        {
            get
            {
                return this._UnderContractListings24Months;
            }
            set
            {
                if ((this._UnderContractListings24Months != value))
                {
                    this._UnderContractListings24Months = value;
                }
            }
        }
    }
}
