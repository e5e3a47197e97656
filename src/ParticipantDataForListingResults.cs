/*
 * Holds one row returned by the listing function: a participant's first and last name, one e-mail
 * address with its type, one phone number with its type, the role and an optional site. The Column
 * attributes name private fields as Storage, so LINQ to SQL fills those fields directly when it
 * reads rows, and the setters only matter for code that assigns values afterwards. No change
 * events are raised.
 */
namespace ralmeVio.Data.Entities
{
	using System;
	using System.Data.Linq.Mapping;

	/// <summary>
	/// Result row of the data context function dbo.ParticipantDataForListing.
	/// It has no Table attribute: its rows are read, not tracked.
	/// </summary>
	public class ParticipantDataForListingResults
	{
		private string _FirstName;

		private string _LastName;

		private string _EmailAddress;

		/// <summary>
		/// An Int column read into an enum field, so the stored number is taken as the enum value;
		/// PhoneType and ParticipantRole are mapped the same way.
		/// </summary>
		private EmailType _EmailType;

		private PhoneType _PhoneType;

		private string _LocalNumber;

		private ParticipantRole _ParticipantRole;

		/// <summary>
		/// Nullable because the column allows NULL, so a row with no site gives null rather than 0.
		/// </summary>
		private System.Nullable<int> _SiteId;

		[Column(Storage="_FirstName", DbType="NVarChar(64)")]
		public string FirstName
		{
			get
			{
				return this._FirstName;
			}
			set
			{
				// String != compares the text, so assigning an equal string leaves the field as it
				// is; the NVarChar length is not checked here.
				if ((this._FirstName != value))
				{
					this._FirstName = value;
				}
			}
		}

		[Column(Storage="_LastName", DbType="NVarChar(64)")]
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

		[Column(Storage="_EmailAddress", DbType="NVarChar(256)")]
		public string EmailAddress
		{
			get
			{
				return this._EmailAddress;
			}
			set
			{
				if ((this._EmailAddress != value))
				{
					this._EmailAddress = value;
				}
			}
		}

		[Column(Storage="_EmailType", DbType="Int")]
		public EmailType EmailType
		{
			get
			{
				return this._EmailType;
			}
			set
			{
				if ((this._EmailType != value))
				{
					this._EmailType = value;
				}
			}
		}

		[Column(Storage="_PhoneType", DbType="Int")]
		public PhoneType PhoneType
		{
			get
			{
				return this._PhoneType;
			}
			set
			{
				if ((this._PhoneType != value))
				{
					this._PhoneType = value;
				}
			}
		}

		[Column(Storage="_LocalNumber", DbType="NVarChar(50)")]
		public string LocalNumber
		{
			get
			{
				return this._LocalNumber;
			}
			set
			{
				if ((this._LocalNumber != value))
				{
					this._LocalNumber = value;
				}
			}
		}

		[Column(Storage="_ParticipantRole", DbType="Int")]
		public ParticipantRole ParticipantRole
		{
			get
			{
				return this._ParticipantRole;
			}
			set
			{
				if ((this._ParticipantRole != value))
				{
					this._ParticipantRole = value;
				}
			}
		}

		[Column(Storage="_SiteId", DbType="Int")]
		public System.Nullable<int> SiteId
		{
			get
			{
				return this._SiteId;
			}
			set
			{
				if ((this._SiteId != value))
				{
					this._SiteId = value;
				}
			}
		}
	}
}
