/*
 * Maps one row of dbo.MortgageInformation for LINQ to SQL, logs each edit of a column property
 * through the inherited action-log methods, and holds the Listing objects linked to this row.
 * Column setters follow one sequence. They return if the value is unchanged, then add a log entry
 * with old and new value. They raise PropertyChanging, store the field, raise PropertyChanged and
 * finally commit the entry by name. The Listings collection is an EntitySet whose attach and
 * detach callbacks, wired in the constructor, set or clear each listing's back reference. Changes
 * to it raise PropertyChanging but write no log entry. Save passes Id to the base class and then
 * adds the collected entries to the current transaction.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using ralmeVio.Log;
using ralmeVio.Log.DAO;
using System.ComponentModel;

namespace ralmeVio.Data.Entities
{
	/// <summary>
	/// Each Column attribute names a private Storage field that LINQ to SQL reads and writes
	/// directly when loading, so loaded values bypass the setters and create no log entries.
	/// </summary>
	[Table(Name="dbo.MortgageInformation")]
	public class MortgageInformation : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
    #region EventHandler for each column

    /// <summary>
    /// Shared by every PropertyChanging notice, so it never tells a handler which property or
    /// association is changing; PropertyChanged supplies the name for column properties.
    /// </summary>
    private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		protected virtual void SendPropertyChanging() 
		{
			if ((PropertyChanging != null))
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Runs after the field is written, so handlers see the new value; the Listings collection
		/// never calls this.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((PropertyChanged != null))
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

    #endregion

		private int id;

		/// <summary>
		/// All columns other than Id are kept as text up to 50 characters, including the payment,
		/// price and date columns, so no number or date checks apply and comparisons in setters are
		/// by text.
		/// </summary>
		private string assumableMtg1;

		private string assumableMtg2;

		private string proposedMortgage;

		private string firstAssumPrc;

		private string secondAssumPrc;

		private string thirdAssumPrc;

		private string monthlyPayment1;

		private string bankPrivate1;

		private string maturityDate1;

		private string monthlyPayment2;

		private string bankPrivate2;

		private string maturityDate2;

		private string monthlyPayment3;

		private string bankPrivate3;

		private string maturityDate3;

		/// <summary>
		/// Created once in the constructor with the attach and detach callbacks; the Listings
		/// setter keeps this instance, so the callbacks stay wired for the life of the object.
		/// </summary>
		private EntitySet<Listing> listings;
    
		#region ActionLog methods
    /// <summary>
    /// Runs before the field changes, so reading Id still gives the old value; the entry carries
    /// name, old value, new value and ActionType.EDIT. Each Changing hook in this region follows
    /// this pattern for its own property.
    /// </summary>
    private void OnIdChanging(int value)
    {
      AddActionLog("Id", Id, value, ActionType.EDIT);
    }

    /// <summary>
    /// Uses the same name string as OnIdChanging; the setter calls both only when the value really
    /// changes, with the field write and both events in between.
    /// </summary>
    private void OnIdChanged()
    {
      CommitActionLog("Id");
    }
    private void OnAssumableMtg1Changing(string value)
    {
      AddActionLog("AssumableMtg1", AssumableMtg1, value, ActionType.EDIT);
    }

    private void OnAssumableMtg1Changed()
    {
      CommitActionLog("AssumableMtg1");
    }
    private void OnAssumableMtg2Changing(string value)
    {
      AddActionLog("AssumableMtg2", AssumableMtg2, value, ActionType.EDIT);
    }

    private void OnAssumableMtg2Changed()
    {
      CommitActionLog("AssumableMtg2");
    }
    private void OnProposedMortgageChanging(string value)
    {
      AddActionLog("ProposedMortgage", ProposedMortgage, value, ActionType.EDIT);
    }

    private void OnProposedMortgageChanged()
    {
      CommitActionLog("ProposedMortgage");
    }
    private void OnFirstAssumPrcChanging(string value)
    {
      AddActionLog("FirstAssumPrc", FirstAssumPrc, value, ActionType.EDIT);
    }

    private void OnFirstAssumPrcChanged()
    {
      CommitActionLog("FirstAssumPrc");
    }
    private void OnSecondAssumPrcChanging(string value)
    {
      AddActionLog("SecondAssumPrc", SecondAssumPrc, value, ActionType.EDIT);
    }

    private void OnSecondAssumPrcChanged()
    {
      CommitActionLog("SecondAssumPrc");
    }
    private void OnThirdAssumPrcChanging(string value)
    {
      AddActionLog("ThirdAssumPrc", ThirdAssumPrc, value, ActionType.EDIT);
    }

    private void OnThirdAssumPrcChanged()
    {
      CommitActionLog("ThirdAssumPrc");
    }
    private void OnMonthlyPayment1Changing(string value)
    {
      AddActionLog("MonthlyPayment1", MonthlyPayment1, value, ActionType.EDIT);
    }

    private void OnMonthlyPayment1Changed()
    {
      CommitActionLog("MonthlyPayment1");
    }
    private void OnBankPrivate1Changing(string value)
    {
      AddActionLog("BankPrivate1", BankPrivate1, value, ActionType.EDIT);
    }

    private void OnBankPrivate1Changed()
    {
      CommitActionLog("BankPrivate1");
    }
    private void OnMaturityDate1Changing(string value)
    {
      AddActionLog("MaturityDate1", MaturityDate1, value, ActionType.EDIT);
    }

    private void OnMaturityDate1Changed()
    {
      CommitActionLog("MaturityDate1");
    }
    private void OnMonthlyPayment2Changing(string value)
    {
      AddActionLog("MonthlyPayment2", MonthlyPayment2, value, ActionType.EDIT);
    }

    private void OnMonthlyPayment2Changed()
    {
      CommitActionLog("MonthlyPayment2");
    }
    private void OnBankPrivate2Changing(string value)
    {
      AddActionLog("BankPrivate2", BankPrivate2, value, ActionType.EDIT);
    }

    private void OnBankPrivate2Changed()
    {
      CommitActionLog("BankPrivate2");
    }
    private void OnMaturityDate2Changing(string value)
    {
      AddActionLog("MaturityDate2", MaturityDate2, value, ActionType.EDIT);
    }

    private void OnMaturityDate2Changed()
    {
      CommitActionLog("MaturityDate2");
    }
    private void OnMonthlyPayment3Changing(string value)
    {
      AddActionLog("MonthlyPayment3", MonthlyPayment3, value, ActionType.EDIT);
    }

    private void OnMonthlyPayment3Changed()
    {
      CommitActionLog("MonthlyPayment3");
    }
    private void OnBankPrivate3Changing(string value)
    {
      AddActionLog("BankPrivate3", BankPrivate3, value, ActionType.EDIT);
    }

    private void OnBankPrivate3Changed()
    {
      CommitActionLog("BankPrivate3");
    }
    private void OnMaturityDate3Changing(string value)
    {
      AddActionLog("MaturityDate3", MaturityDate3, value, ActionType.EDIT);
    }

    private void OnMaturityDate3Changed()
    {
      CommitActionLog("MaturityDate3");
    }
    #endregion
		
		/// <summary>
		/// Every column field starts at its default, so Id is 0 and the strings are null, while the
		/// listings set starts empty but bound to the callbacks below.
		/// </summary>
		public MortgageInformation()
		{
			this.listings = new EntitySet<Listing>(new Action<Listing>(this.attachlistings), new Action<Listing>(this.detachlistings));
		}
		
		/// <summary>
		/// Database-generated primary key: AutoSync.OnInsert copies the new value back after
		/// insert, and UpdateCheck.Never keeps the column out of the concurrency check. Listings
		/// find this row through this value.
		/// </summary>
		[Column(Name="MortgageInformationID", Storage="id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this.id;
			}
			set
			{
				if ((this.id != value))
				{
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this.id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}

		[Column(Storage="assumableMtg1", DbType="NVarChar(50)")]
		public string AssumableMtg1
		{
			get
			{
				return this.assumableMtg1;
			}
			set
			{
				// A set to the same text, or null to null, returns here with no log entry and no
				// events; "A" to "B" logs old "A", new "B".
				if ((this.assumableMtg1 != value))
				{
					this.OnAssumableMtg1Changing(value);
					this.SendPropertyChanging();
					this.assumableMtg1 = value;
					this.SendPropertyChanged("AssumableMtg1");
					this.OnAssumableMtg1Changed();
				}
			}
		}

		[Column(Storage="assumableMtg2", DbType="NVarChar(50)")]
		public string AssumableMtg2
		{
			get
			{
				return this.assumableMtg2;
			}
			set
			{
				if ((this.assumableMtg2 != value))
				{
					this.OnAssumableMtg2Changing(value);
					this.SendPropertyChanging();
					this.assumableMtg2 = value;
					this.SendPropertyChanged("AssumableMtg2");
					this.OnAssumableMtg2Changed();
				}
			}
		}

		[Column(Storage="proposedMortgage", DbType="NVarChar(50)")]
		public string ProposedMortgage
		{
			get
			{
				return this.proposedMortgage;
			}
			set
			{
				if ((this.proposedMortgage != value))
				{
					this.OnProposedMortgageChanging(value);
					this.SendPropertyChanging();
					this.proposedMortgage = value;
					this.SendPropertyChanged("ProposedMortgage");
					this.OnProposedMortgageChanged();
				}
			}
		}

		[Column(Storage="firstAssumPrc", DbType="NVarChar(50)")]
		public string FirstAssumPrc
		{
			get
			{
				return this.firstAssumPrc;
			}
			set
			{
				if ((this.firstAssumPrc != value))
				{
					this.OnFirstAssumPrcChanging(value);
					this.SendPropertyChanging();
					this.firstAssumPrc = value;
					this.SendPropertyChanged("FirstAssumPrc");
					this.OnFirstAssumPrcChanged();
				}
			}
		}

		[Column(Storage="secondAssumPrc", DbType="NVarChar(50)")]
		public string SecondAssumPrc
		{
			get
			{
				return this.secondAssumPrc;
			}
			set
			{
				if ((this.secondAssumPrc != value))
				{
					this.OnSecondAssumPrcChanging(value);
					this.SendPropertyChanging();
					this.secondAssumPrc = value;
					this.SendPropertyChanged("SecondAssumPrc");
					this.OnSecondAssumPrcChanged();
				}
			}
		}

		[Column(Storage="thirdAssumPrc", DbType="NVarChar(50)")]
		public string ThirdAssumPrc
		{
			get
			{
				return this.thirdAssumPrc;
			}
			set
			{
				if ((this.thirdAssumPrc != value))
				{
					this.OnThirdAssumPrcChanging(value);
					this.SendPropertyChanging();
					this.thirdAssumPrc = value;
					this.SendPropertyChanged("ThirdAssumPrc");
					this.OnThirdAssumPrcChanged();
				}
			}
		}

		[Column(Storage="monthlyPayment1", DbType="NVarChar(50)")]
		public string MonthlyPayment1
		{
			get
			{
				return this.monthlyPayment1;
			}
			set
			{
				if ((this.monthlyPayment1 != value))
				{
					this.OnMonthlyPayment1Changing(value);
					this.SendPropertyChanging();
					this.monthlyPayment1 = value;
					this.SendPropertyChanged("MonthlyPayment1");
					this.OnMonthlyPayment1Changed();
				}
			}
		}

		[Column(Storage="bankPrivate1", DbType="NVarChar(50)")]
		public string BankPrivate1
		{
			get
			{
				return this.bankPrivate1;
			}
			set
			{
				if ((this.bankPrivate1 != value))
				{
					this.OnBankPrivate1Changing(value);
					this.SendPropertyChanging();
					this.bankPrivate1 = value;
					this.SendPropertyChanged("BankPrivate1");
					this.OnBankPrivate1Changed();
				}
			}
		}

		[Column(Storage="maturityDate1", DbType="NVarChar(50)")]
		public string MaturityDate1
		{
			get
			{
				return this.maturityDate1;
			}
			set
			{
				// Dates are compared as plain strings, so two spellings of one date count as a
				// change and are logged.
				if ((this.maturityDate1 != value))
				{
					this.OnMaturityDate1Changing(value);
					this.SendPropertyChanging();
					this.maturityDate1 = value;
					this.SendPropertyChanged("MaturityDate1");
					this.OnMaturityDate1Changed();
				}
			}
		}

		[Column(Storage="monthlyPayment2", DbType="NVarChar(50)")]
		public string MonthlyPayment2
		{
			get
			{
				return this.monthlyPayment2;
			}
			set
			{
				if ((this.monthlyPayment2 != value))
				{
					this.OnMonthlyPayment2Changing(value);
					this.SendPropertyChanging();
					this.monthlyPayment2 = value;
					this.SendPropertyChanged("MonthlyPayment2");
					this.OnMonthlyPayment2Changed();
				}
			}
		}

		[Column(Storage="bankPrivate2", DbType="NVarChar(50)")]
		public string BankPrivate2
		{
			get
			{
				return this.bankPrivate2;
			}
			set
			{
				if ((this.bankPrivate2 != value))
				{
					this.OnBankPrivate2Changing(value);
					this.SendPropertyChanging();
					this.bankPrivate2 = value;
					this.SendPropertyChanged("BankPrivate2");
					this.OnBankPrivate2Changed();
				}
			}
		}

		[Column(Storage="maturityDate2", DbType="NVarChar(50)")]
		public string MaturityDate2
		{
			get
			{
				return this.maturityDate2;
			}
			set
			{
				if ((this.maturityDate2 != value))
				{
					this.OnMaturityDate2Changing(value);
					this.SendPropertyChanging();
					this.maturityDate2 = value;
					this.SendPropertyChanged("MaturityDate2");
					this.OnMaturityDate2Changed();
				}
			}
		}

		[Column(Storage="monthlyPayment3", DbType="NVarChar(50)")]
		public string MonthlyPayment3
		{
			get
			{
				return this.monthlyPayment3;
			}
			set
			{
				if ((this.monthlyPayment3 != value))
				{
					this.OnMonthlyPayment3Changing(value);
					this.SendPropertyChanging();
					this.monthlyPayment3 = value;
					this.SendPropertyChanged("MonthlyPayment3");
					this.OnMonthlyPayment3Changed();
				}
			}
		}

		[Column(Storage="bankPrivate3", DbType="NVarChar(50)")]
		public string BankPrivate3
		{
			get
			{
				return this.bankPrivate3;
			}
			set
			{
				if ((this.bankPrivate3 != value))
				{
					this.OnBankPrivate3Changing(value);
					this.SendPropertyChanging();
					this.bankPrivate3 = value;
					this.SendPropertyChanged("BankPrivate3");
					this.OnBankPrivate3Changed();
				}
			}
		}

		[Column(Storage="maturityDate3", DbType="NVarChar(50)")]
		public string MaturityDate3
		{
			get
			{
				return this.maturityDate3;
			}
			set
			{
				if ((this.maturityDate3 != value))
				{
					this.OnMaturityDate3Changing(value);
					this.SendPropertyChanging();
					this.maturityDate3 = value;
					this.SendPropertyChanged("MaturityDate3");
					this.OnMaturityDate3Changed();
				}
			}
		}

		/// <summary>
		/// Links this row's Id to the MortgageInformationId member of Listing; LINQ to SQL fills
		/// the set from listings whose key matches.
		/// </summary>
		[Association(Name="MortgageInformation_Listing", Storage="listings", ThisKey="Id", OtherKey="MortgageInformationId")]
		public EntitySet<Listing> Listings
		{
			get
			{
				return this.listings;
			}
			set
			{
				// Assign replaces the contents of the existing set instead of swapping in the
				// given object, so the attach and detach callbacks bound in the constructor still
				// run.
				this.listings.Assign(value);
			}
		}

		/// <summary>
		/// Called by the EntitySet when a listing is added. The notice is raised first so the
		/// change is reported before the link moves, then the listing's back reference is pointed
		/// at this object to keep both sides matching.
		/// </summary>
		private void attachlistings(Listing entity)
		{
			this.SendPropertyChanging();
			entity.MortgageInformation = this;
		}

		/// <summary>
		/// Called by the EntitySet when a listing is removed; it raises the changing notice and
		/// then clears the listing's back reference, leaving it linked to no mortgage record.
		/// </summary>
		private void detachlistings(Listing entity)
		{
			this.SendPropertyChanging();
			entity.MortgageInformation = null;
		}
    
    /// <summary>
    /// Only code in this assembly can call it. For a new row Id is still 0 until the insert syncs
    /// the generated key back, so calling Save before that hands 0 to SetObjectId.
    /// </summary>
    internal void Save()
    {
      SetObjectId(Id);
      AddLogsToCurrentTransaction();
    }

	}
}
