namespace ralmeVio.Data.Entities
{
	using System;
	using System.Data.Linq.Mapping;

	/// <summary>
	/// Result row of the data context function dbo.TempOffMarketForListing.
	/// It has no Table attribute: its rows are read, not tracked.
	/// </summary>
	public class TempOffMarketForListingResults
	{
		private DateTime _StartDate;

		private DateTime _EndDate;

		private int _Priority;

		[Column(Storage="_StartDate", DbType="DateTime NOT NULL")]
		public DateTime StartDate
		{
			get
			{
				return this._StartDate;
			}
			set
			{
				if ((this._StartDate != value))
				{
					this._StartDate = value;
				}
			}
		}

		[Column(Storage="_EndDate", DbType="DateTime NOT NULL")]
		public DateTime EndDate
		{
			get
			{
				return this._EndDate;
			}
			set
			{
				if ((this._EndDate != value))
				{
					this._EndDate = value;
				}
			}
		}

		[Column(Storage="_Priority", DbType="Int NOT NULL")]
		public int Priority
		{
			get
			{
				return this._Priority;
			}
			set
			{
				if ((this._Priority != value))
				{
					this._Priority = value;
				}
			}
		}
	}
}
