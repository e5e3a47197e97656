/*
 * Holds one row read from the building info function: a building id, name, year built and
 * amenities text, any of which may be null. Setters store a new value only when it differs and
 * raise no change events.
 */
namespace ralmeVio.Data.Entities
{
	using System;
	using System.Data.Linq.Mapping;

	/// <summary>
	/// Result row of the data context function dbo.GetBuildingInfo.
	/// It has no Table attribute: its rows are read, not tracked.
	/// </summary>
	public class BuildingInfoResults
	{
		private System.Nullable<int> _BuildingId;

		private string _BuildingName;

		/// <summary>
		/// This is a nullable Int, so a building with no year reads back as null rather than 0.
		/// </summary>
		private System.Nullable<int> _YearBuild;

		private string _Amenities;

		[Column(Storage="_BuildingId", DbType="Int")]
		public System.Nullable<int> BuildingId
		{
			get
			{
				return this._BuildingId;
			}
			set
			{
				if ((this._BuildingId != value))
				{
					this._BuildingId = value;
				}
			}
		}

		[Column(Storage="_BuildingName", DbType="NVarChar(100)")]
		public string BuildingName
		{
			get
			{
				return this._BuildingName;
			}
			set
			{
				if ((this._BuildingName != value))
				{
					this._BuildingName = value;
				}
			}
		}

		[Column(Storage="_YearBuild", DbType="Int")]
		public System.Nullable<int> YearBuild
		{
			get
			{
				return this._YearBuild;
			}
			set
			{
				if ((this._YearBuild != value))
				{
					this._YearBuild = value;
				}
			}
		}

		/// <summary>
		/// NVarChar(MAX) has no fixed length, unlike the 100-character name.
		/// </summary>
		[Column(Storage="_Amenities", DbType="NVarChar(MAX)")]
		public string Amenities
		{
			get
			{
				return this._Amenities;
			}
			set
			{
				if ((this._Amenities != value))
				{
					this._Amenities = value;
				}
			}
		}
	}
}
