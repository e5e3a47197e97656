/*
 * Holds one row returned by the OpenHousesForListing function: optional start and end dates, a
 * time text and a description. Setters only compare and store, raising no change events, and every
 * column accepts null.
 */
namespace ralmeVio.Data.Entities
{
	using System;
	using System.Data.Linq.Mapping;

	/// <summary>
	/// Result row of the data context function dbo.OpenHousesForListing.
	/// It has no Table attribute: its rows are read, not tracked.
	/// </summary>
	public class OpenHousesForListingResults
	{
		private System.Nullable<System.DateTime> _StartDate;

		private System.Nullable<System.DateTime> _EndDate;

		/// <summary>
		/// The time is NVarChar(50) text, not a DateTime, and is kept exactly as the function
		/// returns it.
		/// </summary>
		private string _Time;

		private string _Description;

		[Column(Storage="_StartDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> StartDate
		{
			get
			{
				return this._StartDate;
			}
			set
			{
				// The comparison only skips a redundant write. No events are raised either way.
				if ((this._StartDate != value))
				{
					this._StartDate = value;
				}
			}
		}

		[Column(Storage="_EndDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> EndDate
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

		[Column(Storage="_Time", DbType="NVarChar(50)")]
		public string Time
		{
			get
			{
				return this._Time;
			}
			set
			{
				if ((this._Time != value))
				{
					this._Time = value;
				}
			}
		}

		/// <summary>
		/// Maps to NVarChar(MAX), so the length is not limited by this mapping.
		/// </summary>
		[Column(Storage="_Description", DbType="NVarChar(MAX)")]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this._Description = value;
				}
			}
		}
	}
}
