namespace ralmeVio.Data.Entities
{
	using System;
	using System.Data.Linq.Mapping;

	/// <summary>
	/// Result row of the data context function dbo.CategoryTree.
	/// It has no Table attribute: its rows are read, not tracked.
	/// </summary>
	public class CategoryTreeResults
	{
		private string _Name;

		private string _Sort;

		[Column(Storage="_Name", DbType="NVarChar(256)")]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this._Name = value;
				}
			}
		}

		[Column(Storage="_Sort", DbType="NVarChar(1000)")]
		public string Sort
		{
			get
			{
				return this._Sort;
			}
			set
			{
				if ((this._Sort != value))
				{
					this._Sort = value;
				}
			}
		}
	}
}
