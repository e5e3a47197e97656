namespace ralmeVio.Data.Entities
{
	using System;
	using System.Data.Linq.Mapping;

	/// <summary>
	/// Result row of the data context function dbo.udf_AddressFullTextSearch.
	/// It has no Table attribute: its rows are read, not tracked.
	/// </summary>
	public class UDFAddressSearchResult
	{
		private System.Nullable<int> _AddressID;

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
	}
}
