namespace ralmeVio.Data.Entities
{
	using System;
	using System.Data.Linq.Mapping;

	/// <summary>
	/// Result row of the data context function dbo.AddressFullTextSearchLimit.
	/// It has no Table attribute: its rows are read, not tracked.
	/// </summary>
	public class AddressSearchResultLimit
	{
		private System.Nullable<int> _AddressID;

		private System.Nullable<int> _RANK;

		[Column(Storage="_AddressID", DbType="Int")]
		public System.Nullable<int> AddressID
		{
			get
			{
				return this._AddressID;
			}
			set
			{
				if ((this._AddressID != value))
				{
					this._AddressID = value;
				}
			}
		}

		[Column(Storage="_RANK", DbType="Int")]
		public System.Nullable<int> RANK
		{
			get
			{
				return this._RANK;
			}
			set
			{
				if ((this._RANK != value))
				{
					this._RANK = value;
				}
			}
		}
	}
}
