namespace ralmeVio.Data.Entities
{
	using System;
	using System.Data.Linq.Mapping;

	/// <summary>
	/// Result row of the data context function dbo.SearchContacts.
	/// It has no Table attribute: its rows are read, not tracked.
	/// </summary>
	public class SearchContactsResult
	{
		private System.Nullable<int> _ContactId;

		[Column(Storage="_ContactId", DbType="Int")]
		public System.Nullable<int> ContactId
		{
			get
			{
				return this._ContactId;
			}
			set
			{
				if ((this._ContactId != value))
				{
					this._ContactId = value;
				}
			}
		}
	}
}
