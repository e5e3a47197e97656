/*
 * Maps one row of the dbo.ContractInformation table to an object that LINQ to SQL can load, track
 * and save, and records edits of most columns as action-log entries. Each public property wraps a
 * private field, and its setter does nothing when the new value equals the old one. Otherwise the
 * setter runs, in order: a Changing hook that passes the property name, old value and new value to
 * AddActionLog; the PropertyChanging event; the assignment; the PropertyChanged event; and a
 * Changed hook that calls CommitActionLog with the same name. CompensationText,
 * CompensationAvailable and every property from SeasonalOrYearRoundRental onward skip both hooks,
 * so their edits only raise the two events and add no log entry. Save passes the current Id to
 * SetObjectId and then calls AddLogsToCurrentTransaction, so the order of inserting the row and
 * calling Save decides which key the entries receive.
 */
using ralmeVio.DataCore;
using ralmeVio.Log;
using ralmeVio.Log.DAO;
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace ralmeVio.Data.Entities
{
	/// <summary>
	/// The Table attribute binds this type to dbo.ContractInformation. On each Column attribute
	/// below, Storage names the private field that LINQ to SQL reads and writes directly, without
	/// going through the setter. As a result, loading a row from the database or writing a
	/// generated key back after an insert runs none of the logging hooks. Only code that assigns
	/// through a property produces log entries.
	/// </summary>
	[Table(Name = "dbo.ContractInformation")]
	public class ContractInformation : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<Int32>
	{
		/// <summary>
		/// Every PropertyChanging event passes this one shared argument object, whose property name
		/// is empty. A handler therefore cannot tell from that event which property is about to
		/// change; the name arrives only with the PropertyChanged event that follows. Sharing one
		/// instance saves an allocation on each change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Backing field for Id. For a new entity it keeps the int default until LINQ to SQL writes
		/// the database-generated key into it after the insert.
		/// </summary>
		private int id;
		/// <summary>
		/// Nullable bool fields map to Bit columns that allow nulls, so null, false and true are
		/// three distinct stored states.
		/// </summary>
		private System.Nullable<bool> hasFederalFloodInsurance;
		private System.Nullable<bool> isDesignatedRepresentative;
		private System.Nullable<bool> isDualAgency;
		/// <summary>
		/// compensationText and compensationAvailable have setters without logging hooks.
		/// compensationAvailable is produced by the database, not by any code in this class.
		/// </summary>
		private string compensationText;
		private bool compensationAvailable;
		private string buyerAgencyCompensation;
		/// <summary>
		/// The four CommissionAmount fields are stored in Int columns that are declared
		/// non-nullable. Their column names differ from their property names.
		/// </summary>
		private CommissionAmount buyerMemberCompensationCommissionAmount;
		private string brokerAgencyCompensation;
		private CommissionAmount subMemberCompensationCommisionAmmount;
		private string sellerAgencyCompensation;
		private CommissionAmount additionalCompensationCommisionAmmount;
		private string rentingBrokerCompensation;
		private CommissionAmount variableRateCompensationCommisionAmmount;
		private string details;
		private string disclosures;
		private string documents;
		private string possesion;
		private string historicDesignation;
		private string leaseClause;
		private string rentIncludes;
		private string rentalSpecials;
		private string tenantResponsible;
		private string tenantRights;
		private string federalFloodZone;
		private string buyerMemberCompensation;
		/// <summary>
		/// subMemberCompensation and additionalCompensation map to Decimal(18,0), which holds whole
		/// numbers of up to 18 digits and no fractional part.
		/// </summary>
		private System.Nullable<decimal> subMemberCompensation;
		private System.Nullable<decimal> additionalCompensation;
		private string variableRateCompensation;
		private string agency;
		private System.Nullable<bool> negotiateDirect;
		private string ownerFinancing;
		private string openPrivateOrCMA;
		private string financeRestrictions;
		private string fees;
		private string otherFees;
		private string deductiblePercent;
		private string presBoardMgeAgent;
		private string mgePhone;
		private string bylawsAttached;
		private string ownerWillSubordinate;
		private string agencyOffered;
		private string compensationPaidBy;
		private string terms;
		private string lease;
		private string optionToBuy;
		private string permitNumber;
		/// <summary>
		/// permitExpireDate maps to a SQL datetime column that allows nulls.
		/// </summary>
		private System.Nullable<System.DateTime> permitExpireDate;
		private string securityDeposit;
		/// <summary>
		/// Every field from here to the end of the list belongs to a property whose setter has no
		/// Changing or Changed hook. Edits to these properties raise the events and are
		/// change-tracked, but they never reach AddActionLog.
		/// </summary>
		private string seasonalOrYearRoundRental;
		private string offSeasonRentDescription;
		/// <summary>
		/// The rent amount fields, this one and yearRentAmount through augLabourDayRentAmount, map
		/// to Money columns, which keep four decimal places.
		/// </summary>
		private System.Nullable<decimal> offSeasonRentAmount;
		/// <summary>
		/// rentType1 through rentType6 are six independent NVarChar(20) columns; no code in this
		/// class links any of them to an amount field.
		/// </summary>
		private string rentType1;
		private string rentType2;
		private string rentType3;
		private string rentType4;
		private string rentType5;
		private string rentType6;
		private System.Nullable<decimal> yearRentAmount;
		private System.Nullable<decimal> weeklyRentAmount;
		private System.Nullable<decimal> memorialLabourRentAmount;
		private System.Nullable<decimal> juneRentAmount;
		private System.Nullable<decimal> julyRentAmount;
		private System.Nullable<decimal> julyAugustRentAmount;
		private System.Nullable<decimal> augLabourDayRentAmount;
		private string available;
		private string moveInFee;
		private string moveOutFee;

		/// <summary>
		/// Called once from the constructor. Its body is empty, so a new instance starts with every
		/// field at its default value.
		/// </summary>
		private void OnCreated()
		{
		}

		/// <summary>
		/// Runs before the setter assigns the new value, so this.Id still returns the old key here.
		/// The call passes the name, old value, new value and ActionType.Restore, the same action
		/// type that every logged property in this class uses. Only explicit setter calls reach
		/// this hook, because LINQ to SQL writes the generated key straight into the field.
		/// </summary>
		private void OnIdChanging(int value)
		{
			this.AddActionLog("Id", this.Id, value, ActionType.Restore);
		}

		/// <summary>
		/// Runs after the assignment and after both events. The property name is the only argument,
		/// and it is the only thing that pairs this commit with the entry added in OnIdChanging.
		/// </summary>
		private void OnIdChanged()
		{
			this.CommitActionLog("Id");
		}

		/// <summary>
		/// Example: changing from null to false calls AddActionLog with null and false, because
		/// lifted != treats null and false as different. Assigning null when the value is already
		/// null never reaches this hook.
		/// </summary>
		private void OnHasFederalFloodInsuranceChanging(System.Nullable<bool> value)
		{
			this.AddActionLog("HasFederalFloodInsurance", this.HasFederalFloodInsurance, value, ActionType.Restore);
		}

		/// <summary>
		/// This literal has to stay identical to the one in the matching Changing hook, since the
		/// name is all that CommitActionLog receives.
		/// </summary>
		private void OnHasFederalFloodInsuranceChanged()
		{
			this.CommitActionLog("HasFederalFloodInsurance");
		}

		/// <summary>
		/// Uses the same three-state comparison as the flood insurance flag, so a change from true
		/// to null is logged like any other change.
		/// </summary>
		private void OnIsDesignatedRepresentativeChanging(System.Nullable<bool> value)
		{
			this.AddActionLog("IsDesignatedRepresentative", this.IsDesignatedRepresentative, value, ActionType.Restore);
		}

		private void OnIsDesignatedRepresentativeChanged()
		{
			this.CommitActionLog("IsDesignatedRepresentative");
		}

		private void OnIsDualAgencyChanging(System.Nullable<bool> value)
		{
			this.AddActionLog("IsDualAgency", this.IsDualAgency, value, ActionType.Restore);
		}

		private void OnIsDualAgencyChanged()
		{
			this.CommitActionLog("IsDualAgency");
		}

		/// <summary>
		/// String != is an ordinal, case-sensitive comparison. Changing "Yes" to "yes" logs an
		/// entry, and so does changing null to an empty string; re-assigning an equal string never
		/// calls this hook.
		/// </summary>
		private void OnBuyerAgencyCompensationChanging(string value)
		{
			this.AddActionLog("BuyerAgencyCompensation", this.BuyerAgencyCompensation, value, ActionType.Restore);
		}

		private void OnBuyerAgencyCompensationChanged()
		{
			this.CommitActionLog("BuyerAgencyCompensation");
		}

		/// <summary>
		/// Whether two CommissionAmount values count as different depends entirely on that type's
		/// != operator, because the setter relies on it before calling this hook.
		/// </summary>
		private void OnBuyerMemberCompensationCommissionAmountChanging(CommissionAmount value)
		{
			this.AddActionLog("BuyerMemberCompensationCommissionAmount", this.BuyerMemberCompensationCommissionAmount, value, ActionType.Restore);
		}

		private void OnBuyerMemberCompensationCommissionAmountChanged()
		{
			this.CommitActionLog("BuyerMemberCompensationCommissionAmount");
		}

		/// <summary>
		/// The old value is read through the property getter, which returns the same field the
		/// setter is about to overwrite, so the log records exactly what callers saw before the
		/// edit.
		/// </summary>
		private void OnBrokerAgencyCompensationChanging(string value)
		{
			this.AddActionLog("BrokerAgencyCompensation", this.BrokerAgencyCompensation, value, ActionType.Restore);
		}

		private void OnBrokerAgencyCompensationChanged()
		{
			this.CommitActionLog("BrokerAgencyCompensation");
		}

		/// <summary>
		/// The logged name is the property name, not the database column name SMC_CommisionAmmount.
		/// Anything that reads these entries must match on the property name.
		/// </summary>
		private void OnSubMemberCompensationCommisionAmmountChanging(CommissionAmount value)
		{
			this.AddActionLog("SubMemberCompensationCommisionAmmount", this.SubMemberCompensationCommisionAmmount, value, ActionType.Restore);
		}

		private void OnSubMemberCompensationCommisionAmmountChanged()
		{
			this.CommitActionLog("SubMemberCompensationCommisionAmmount");
		}

		private void OnSellerAgencyCompensationChanging(string value)
		{
			this.AddActionLog("SellerAgencyCompensation", this.SellerAgencyCompensation, value, ActionType.Restore);
		}

		private void OnSellerAgencyCompensationChanged()
		{
			this.CommitActionLog("SellerAgencyCompensation");
		}

		private void OnAdditionalCompensationCommisionAmmountChanging(CommissionAmount value)
		{
			this.AddActionLog("AdditionalCompensationCommisionAmmount", this.AdditionalCompensationCommisionAmmount, value, ActionType.Restore);
		}

		private void OnAdditionalCompensationCommisionAmmountChanged()
		{
			this.CommitActionLog("AdditionalCompensationCommisionAmmount");
		}

		private void OnRentingBrokerCompensationChanging(string value)
		{
			this.AddActionLog("RentingBrokerCompensation", this.RentingBrokerCompensation, value, ActionType.Restore);
		}

		private void OnRentingBrokerCompensationChanged()
		{
			this.CommitActionLog("RentingBrokerCompensation");
		}

		private void OnVariableRateCompensationCommisionAmmountChanging(CommissionAmount value)
		{
			this.AddActionLog("VariableRateCompensationCommisionAmmount", this.VariableRateCompensationCommisionAmmount, value, ActionType.Restore);
		}

		private void OnVariableRateCompensationCommisionAmmountChanged()
		{
			this.CommitActionLog("VariableRateCompensationCommisionAmmount");
		}

		/// <summary>
		/// AddActionLog receives both complete strings, so an edit to a long Details text passes up
		/// to 1000 characters twice: the old value and the new one.
		/// </summary>
		private void OnDetailsChanging(string value)
		{
			this.AddActionLog("Details", this.Details, value, ActionType.Restore);
		}

		private void OnDetailsChanged()
		{
			this.CommitActionLog("Details");
		}

		/// <summary>
		/// No code trims or normalizes values, so "Seller" and "Seller " with a trailing space
		/// compare as different and produce an entry.
		/// </summary>
		private void OnDisclosuresChanging(string value)
		{
			this.AddActionLog("Disclosures", this.Disclosures, value, ActionType.Restore);
		}

		private void OnDisclosuresChanged()
		{
			this.CommitActionLog("Disclosures");
		}

		private void OnDocumentsChanging(string value)
		{
			this.AddActionLog("Documents", this.Documents, value, ActionType.Restore);
		}

		private void OnDocumentsChanged()
		{
			this.CommitActionLog("Documents");
		}

		private void OnPossesionChanging(string value)
		{
			this.AddActionLog("Possesion", this.Possesion, value, ActionType.Restore);
		}

		private void OnPossesionChanged()
		{
			this.CommitActionLog("Possesion");
		}

		private void OnHistoricDesignationChanging(string value)
		{
			this.AddActionLog("HistoricDesignation", this.HistoricDesignation, value, ActionType.Restore);
		}

		private void OnHistoricDesignationChanged()
		{
			this.CommitActionLog("HistoricDesignation");
		}

		private void OnLeaseClauseChanging(string value)
		{
			this.AddActionLog("LeaseClause", this.LeaseClause, value, ActionType.Restore);
		}

		private void OnLeaseClauseChanged()
		{
			this.CommitActionLog("LeaseClause");
		}

		private void OnRentIncludesChanging(string value)
		{
			this.AddActionLog("RentIncludes", this.RentIncludes, value, ActionType.Restore);
		}

		private void OnRentIncludesChanged()
		{
			this.CommitActionLog("RentIncludes");
		}

		private void OnRentalSpecialsChanging(string value)
		{
			this.AddActionLog("RentalSpecials", this.RentalSpecials, value, ActionType.Restore);
		}

		private void OnRentalSpecialsChanged()
		{
			this.CommitActionLog("RentalSpecials");
		}

		private void OnTenantResponsibleChanging(string value)
		{
			this.AddActionLog("TenantResponsible", this.TenantResponsible, value, ActionType.Restore);
		}

		private void OnTenantResponsibleChanged()
		{
			this.CommitActionLog("TenantResponsible");
		}

		private void OnTenantRightsChanging(string value)
		{
			this.AddActionLog("TenantRights", this.TenantRights, value, ActionType.Restore);
		}

		private void OnTenantRightsChanged()
		{
			this.CommitActionLog("TenantRights");
		}

		private void OnFederalFloodZoneChanging(string value)
		{
			this.AddActionLog("FederalFloodZone", this.FederalFloodZone, value, ActionType.Restore);
		}

		private void OnFederalFloodZoneChanged()
		{
			this.CommitActionLog("FederalFloodZone");
		}

		private void OnBuyerMemberCompensationChanging(string value)
		{
			this.AddActionLog("BuyerMemberCompensation", this.BuyerMemberCompensation, value, ActionType.Restore);
		}

		private void OnBuyerMemberCompensationChanged()
		{
			this.CommitActionLog("BuyerMemberCompensation");
		}

		/// <summary>
		/// Decimal equality ignores trailing zeros. Changing 5.0 to 5.00 therefore compares as
		/// equal in the setter, and no entry is made.
		/// </summary>
		private void OnSubMemberCompensationChanging(System.Nullable<decimal> value)
		{
			this.AddActionLog("SubMemberCompensation", this.SubMemberCompensation, value, ActionType.Restore);
		}

		private void OnSubMemberCompensationChanged()
		{
			this.CommitActionLog("SubMemberCompensation");
		}

		private void OnAdditionalCompensationChanging(System.Nullable<decimal> value)
		{
			this.AddActionLog("AdditionalCompensation", this.AdditionalCompensation, value, ActionType.Restore);
		}

		private void OnAdditionalCompensationChanged()
		{
			this.CommitActionLog("AdditionalCompensation");
		}

		private void OnVariableRateCompensationChanging(string value)
		{
			this.AddActionLog("VariableRateCompensation", this.VariableRateCompensation, value, ActionType.Restore);
		}

		private void OnVariableRateCompensationChanged()
		{
			this.CommitActionLog("VariableRateCompensation");
		}

		private void OnAgencyChanging(string value)
		{
			this.AddActionLog("Agency", this.Agency, value, ActionType.Restore);
		}

		private void OnAgencyChanged()
		{
			this.CommitActionLog("Agency");
		}

		/// <summary>
		/// Like the other nullable flags, this hook logs each move among null, true and false.
		/// </summary>
		private void OnNegotiateDirectChanging(System.Nullable<bool> value)
		{
			this.AddActionLog("NegotiateDirect", this.NegotiateDirect, value, ActionType.Restore);
		}

		private void OnNegotiateDirectChanged()
		{
			this.CommitActionLog("NegotiateDirect");
		}

		private void OnOwnerFinancingChanging(string value)
		{
			this.AddActionLog("OwnerFinancing", this.OwnerFinancing, value, ActionType.Restore);
		}

		private void OnOwnerFinancingChanged()
		{
			this.CommitActionLog("OwnerFinancing");
		}

		private void OnOpenPrivateOrCMAChanging(string value)
		{
			this.AddActionLog("OpenPrivateOrCMA", this.OpenPrivateOrCMA, value, ActionType.Restore);
		}

		private void OnOpenPrivateOrCMAChanged()
		{
			this.CommitActionLog("OpenPrivateOrCMA");
		}

		private void OnFinanceRestrictionsChanging(string value)
		{
			this.AddActionLog("FinanceRestrictions", this.FinanceRestrictions, value, ActionType.Restore);
		}

		private void OnFinanceRestrictionsChanged()
		{
			this.CommitActionLog("FinanceRestrictions");
		}

		/// <summary>
		/// Fees and OtherFees are logged under separate names. Moving a value from one to the other
		/// takes two setter calls and produces two entries, one for each property.
		/// </summary>
		private void OnFeesChanging(string value)
		{
			this.AddActionLog("Fees", this.Fees, value, ActionType.Restore);
		}

		private void OnFeesChanged()
		{
			this.CommitActionLog("Fees");
		}

		private void OnOtherFeesChanging(string value)
		{
			this.AddActionLog("OtherFees", this.OtherFees, value, ActionType.Restore);
		}

		private void OnOtherFeesChanged()
		{
			this.CommitActionLog("OtherFees");
		}

		private void OnDeductiblePercentChanging(string value)
		{
			this.AddActionLog("DeductiblePercent", this.DeductiblePercent, value, ActionType.Restore);
		}

		private void OnDeductiblePercentChanged()
		{
			this.CommitActionLog("DeductiblePercent");
		}

		private void OnPresBoardMgeAgentChanging(string value)
		{
			this.AddActionLog("PresBoardMgeAgent", this.PresBoardMgeAgent, value, ActionType.Restore);
		}

		private void OnPresBoardMgeAgentChanged()
		{
			this.CommitActionLog("PresBoardMgeAgent");
		}

		/// <summary>
		/// The phone text is logged exactly as assigned; no code here checks or reformats it.
		/// </summary>
		private void OnMgePhoneChanging(string value)
		{
			this.AddActionLog("MgePhone", this.MgePhone, value, ActionType.Restore);
		}

		private void OnMgePhoneChanged()
		{
			this.CommitActionLog("MgePhone");
		}

		private void OnBylawsAttachedChanging(string value)
		{
			this.AddActionLog("BylawsAttached", this.BylawsAttached, value, ActionType.Restore);
		}

		private void OnBylawsAttachedChanged()
		{
			this.CommitActionLog("BylawsAttached");
		}

		private void OnOwnerWillSubordinateChanging(string value)
		{
			this.AddActionLog("OwnerWillSubordinate", this.OwnerWillSubordinate, value, ActionType.Restore);
		}

		private void OnOwnerWillSubordinateChanged()
		{
			this.CommitActionLog("OwnerWillSubordinate");
		}

		private void OnAgencyOfferedChanging(string value)
		{
			this.AddActionLog("AgencyOffered", this.AgencyOffered, value, ActionType.Restore);
		}

		private void OnAgencyOfferedChanged()
		{
			this.CommitActionLog("AgencyOffered");
		}

		private void OnCompensationPaidByChanging(string value)
		{
			this.AddActionLog("CompensationPaidBy", this.CompensationPaidBy, value, ActionType.Restore);
		}

		private void OnCompensationPaidByChanged()
		{
			this.CommitActionLog("CompensationPaidBy");
		}

		private void OnTermsChanging(string value)
		{
			this.AddActionLog("Terms", this.Terms, value, ActionType.Restore);
		}

		private void OnTermsChanged()
		{
			this.CommitActionLog("Terms");
		}

		private void OnLeaseChanging(string value)
		{
			this.AddActionLog("Lease", this.Lease, value, ActionType.Restore);
		}

		private void OnLeaseChanged()
		{
			this.CommitActionLog("Lease");
		}

		private void OnOptionToBuyChanging(string value)
		{
			this.AddActionLog("OptionToBuy", this.OptionToBuy, value, ActionType.Restore);
		}

		private void OnOptionToBuyChanged()
		{
			this.CommitActionLog("OptionToBuy");
		}

		/// <summary>
		/// Setting PermitNumber and then PermitExpireDate produces two independent entries. Each
		/// setter commits its own entry before the next setter starts.
		/// </summary>
		private void OnPermitNumberChanging(string value)
		{
			this.AddActionLog("PermitNumber", this.PermitNumber, value, ActionType.Restore);
		}

		private void OnPermitNumberChanged()
		{
			this.CommitActionLog("PermitNumber");
		}

		/// <summary>
		/// Nullable DateTime equality compares both date and time down to the tick, so changing
		/// only the time of day is a logged change.
		/// </summary>
		private void OnPermitExpireDateChanging(System.Nullable<System.DateTime> value)
		{
			this.AddActionLog("PermitExpireDate", this.PermitExpireDate, value, ActionType.Restore);
		}

		private void OnPermitExpireDateChanged()
		{
			this.CommitActionLog("PermitExpireDate");
		}

		/// <summary>
		/// SecurityDeposit is the last property, in declaration order, that has logging hooks.
		/// </summary>
		private void OnSecurityDepositChanging(string value)
		{
			this.AddActionLog("SecurityDeposit", this.SecurityDeposit, value, ActionType.Restore);
		}

		private void OnSecurityDepositChanged()
		{
			this.CommitActionLog("SecurityDeposit");
		}
    
		/// <summary>
		/// LINQ to SQL needs this public parameterless constructor to create instances when it
		/// loads rows. The constructor does nothing beyond calling OnCreated.
		/// </summary>
		public ContractInformation()
		{
			OnCreated();
		}
    
		/// <summary>
		/// This is the primary key column ContractInformationID. IsDbGenerated makes LINQ to SQL
		/// leave the column out of INSERT statements, and AutoSync.OnInsert reads the new key back
		/// into the id field afterwards. UpdateCheck.Never keeps the column out of the
		/// optimistic-concurrency comparison.
		/// </summary>
		[Column(Name="ContractInformationID", Storage="id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this.id;
			}
			set
			{
				// When the values are equal, the whole sequence is skipped: no log entry, no
				// events and nothing for change tracking to see.
				if ((this.id != value))
				{
					// The order is required. The Changing hook must run before the assignment so
					// it can read the old value. SendPropertyChanging must also run before the
					// assignment, so that a subscribed LINQ to SQL change tracker can copy the
					// original values before they change.
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this.id = value;
					// After the assignment, the event that carries the property name fires, and
					// then OnIdChanged commits the entry. A PropertyChanged handler therefore sees
					// the new value before the commit happens.
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
    
		/// <summary>
		/// The Bit column has no NOT NULL, which is why the property type is bool? rather than
		/// bool.
		/// </summary>
		[Column(Storage="hasFederalFloodInsurance", DbType="Bit")]
		public System.Nullable<bool> HasFederalFloodInsurance
		{
			get
			{
				return this.hasFederalFloodInsurance;
			}
			set
			{
				// Lifted != on bool? is true when exactly one side is null, or when both sides
				// hold different values.
				if ((this.hasFederalFloodInsurance != value))
				{
					this.OnHasFederalFloodInsuranceChanging(value);
					this.SendPropertyChanging();
					this.hasFederalFloodInsurance = value;
					this.SendPropertyChanged("HasFederalFloodInsurance");
					this.OnHasFederalFloodInsuranceChanged();
				}
			}
		}
    
		[Column(Storage="isDesignatedRepresentative", DbType="Bit")]
		public System.Nullable<bool> IsDesignatedRepresentative
		{
			get
			{
				return this.isDesignatedRepresentative;
			}
			set
			{
				if ((this.isDesignatedRepresentative != value))
				{
					this.OnIsDesignatedRepresentativeChanging(value);
					this.SendPropertyChanging();
					this.isDesignatedRepresentative = value;
					this.SendPropertyChanged("IsDesignatedRepresentative");
					this.OnIsDesignatedRepresentativeChanged();
				}
			}
		}
    
		[Column(Storage="isDualAgency", DbType="Bit")]
		public System.Nullable<bool> IsDualAgency
		{
			get
			{
				return this.isDualAgency;
			}
			set
			{
				if ((this.isDualAgency != value))
				{
					this.OnIsDualAgencyChanging(value);
					this.SendPropertyChanging();
					this.isDualAgency = value;
					this.SendPropertyChanged("IsDualAgency");
					this.OnIsDualAgencyChanged();
				}
			}
		}
    
		/// <summary>
		/// NVarChar(max), the only text column in this class without a length limit. Edits are
		/// change-tracked and raise the events, but no action-log entry is written.
		/// </summary>
		[Column(Storage="compensationText", DbType="NVarChar(max)")]
		public string CompensationText
		{
			get
			{
				return this.compensationText;
			}
			set
			{
				if ((this.compensationText != value))
				{
					this.SendPropertyChanging();
					this.compensationText = value;
					this.SendPropertyChanged("CompensationText");
				}
			}
		}
    
		/// <summary>
		/// A database-generated, non-nullable bit. LINQ to SQL does not write this column on insert
		/// or update, and AutoSync.Always reads the column back after each insert or update of this
		/// entity. A value assigned in memory is therefore not what gets stored.
		/// </summary>
		[Column(Storage="compensationAvailable", AutoSync=AutoSync.Always, DbType="bit", IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public bool CompensationAvailable
		{
			get
			{
				return this.compensationAvailable;
			}
			set
			{
				if ((this.compensationAvailable != value))
				{
					this.SendPropertyChanging();
					this.compensationAvailable = value;
					this.SendPropertyChanged("CompensationAvailable");
				}
			}
		}
    
		[Column(Storage="buyerAgencyCompensation", DbType="NVarChar(50)")]
		public string BuyerAgencyCompensation
		{
			get
			{
				return this.buyerAgencyCompensation;
			}
			set
			{
				if ((this.buyerAgencyCompensation != value))
				{
					this.OnBuyerAgencyCompensationChanging(value);
					this.SendPropertyChanging();
					this.buyerAgencyCompensation = value;
					this.SendPropertyChanged("BuyerAgencyCompensation");
					this.OnBuyerAgencyCompensationChanged();
				}
			}
		}
    
		/// <summary>
		/// The column name BMC_CommissionAmount differs from the property name. The
		/// CommissionAmount value goes to an Int column, and CanBeNull=false states that the column
		/// holds no nulls.
		/// </summary>
		[Column(Name="BMC_CommissionAmount", Storage="buyerMemberCompensationCommissionAmount", DbType="Int", CanBeNull=false)]
		public CommissionAmount BuyerMemberCompensationCommissionAmount
		{
			get
			{
				return this.buyerMemberCompensationCommissionAmount;
			}
			set
			{
				if ((this.buyerMemberCompensationCommissionAmount != value))
				{
					this.OnBuyerMemberCompensationCommissionAmountChanging(value);
					this.SendPropertyChanging();
					this.buyerMemberCompensationCommissionAmount = value;
					this.SendPropertyChanged("BuyerMemberCompensationCommissionAmount");
					this.OnBuyerMemberCompensationCommissionAmountChanged();
				}
			}
		}
    
		/// <summary>
		/// NVarChar(50) is the most common text width in this class. The setter accepts a string of
		/// any length; only the column definition caps what can be stored.
		/// </summary>
		[Column(Storage="brokerAgencyCompensation", DbType="NVarChar(50)")]
		public string BrokerAgencyCompensation
		{
			get
			{
				return this.brokerAgencyCompensation;
			}
			set
			{
				if ((this.brokerAgencyCompensation != value))
				{
					this.OnBrokerAgencyCompensationChanging(value);
					this.SendPropertyChanging();
					this.brokerAgencyCompensation = value;
					this.SendPropertyChanged("BrokerAgencyCompensation");
					this.OnBrokerAgencyCompensationChanged();
				}
			}
		}
    
		[Column(Name="SMC_CommisionAmmount", Storage="subMemberCompensationCommisionAmmount", DbType="Int", CanBeNull=false)]
		public CommissionAmount SubMemberCompensationCommisionAmmount
		{
			get
			{
				return this.subMemberCompensationCommisionAmmount;
			}
			set
			{
				if ((this.subMemberCompensationCommisionAmmount != value))
				{
					this.OnSubMemberCompensationCommisionAmmountChanging(value);
					this.SendPropertyChanging();
					this.subMemberCompensationCommisionAmmount = value;
					this.SendPropertyChanged("SubMemberCompensationCommisionAmmount");
					this.OnSubMemberCompensationCommisionAmmountChanged();
				}
			}
		}
    
		[Column(Storage="sellerAgencyCompensation", DbType="NVarChar(50)")]
		public string SellerAgencyCompensation
		{
			get
			{
				return this.sellerAgencyCompensation;
			}
			set
			{
				if ((this.sellerAgencyCompensation != value))
				{
					this.OnSellerAgencyCompensationChanging(value);
					this.SendPropertyChanging();
					this.sellerAgencyCompensation = value;
					this.SendPropertyChanged("SellerAgencyCompensation");
					this.OnSellerAgencyCompensationChanged();
				}
			}
		}
    
		[Column(Name="AC_CommisionAmmount", Storage="additionalCompensationCommisionAmmount", DbType="Int", CanBeNull=false)]
		public CommissionAmount AdditionalCompensationCommisionAmmount
		{
			get
			{
				return this.additionalCompensationCommisionAmmount;
			}
			set
			{
				if ((this.additionalCompensationCommisionAmmount != value))
				{
					this.OnAdditionalCompensationCommisionAmmountChanging(value);
					this.SendPropertyChanging();
					this.additionalCompensationCommisionAmmount = value;
					this.SendPropertyChanged("AdditionalCompensationCommisionAmmount");
					this.OnAdditionalCompensationCommisionAmmountChanged();
				}
			}
		}
    
		[Column(Storage="rentingBrokerCompensation", DbType="NVarChar(50)")]
		public string RentingBrokerCompensation
		{
			get
			{
				return this.rentingBrokerCompensation;
			}
			set
			{
				if ((this.rentingBrokerCompensation != value))
				{
					this.OnRentingBrokerCompensationChanging(value);
					this.SendPropertyChanging();
					this.rentingBrokerCompensation = value;
					this.SendPropertyChanged("RentingBrokerCompensation");
					this.OnRentingBrokerCompensationChanged();
				}
			}
		}
    
		/// <summary>
		/// This is the last of the four CommissionAmount properties; each of the four is mapped to
		/// its own Int column under a prefixed name.
		/// </summary>
		[Column(Name="VRC_CommisionAmmount", Storage="variableRateCompensationCommisionAmmount", DbType="Int", CanBeNull=false)]
		public CommissionAmount VariableRateCompensationCommisionAmmount
		{
			get
			{
				return this.variableRateCompensationCommisionAmmount;
			}
			set
			{
				if ((this.variableRateCompensationCommisionAmmount != value))
				{
					this.OnVariableRateCompensationCommisionAmmountChanging(value);
					this.SendPropertyChanging();
					this.variableRateCompensationCommisionAmmount = value;
					this.SendPropertyChanged("VariableRateCompensationCommisionAmmount");
					this.OnVariableRateCompensationCommisionAmmountChanged();
				}
			}
		}
    
		/// <summary>
		/// NVarChar(1000) is the largest bounded length here; only CompensationText is wider.
		/// </summary>
		[Column(Storage="details", DbType="NVarChar(1000)")]
		public string Details
		{
			get
			{
				return this.details;
			}
			set
			{
				if ((this.details != value))
				{
					this.OnDetailsChanging(value);
					this.SendPropertyChanging();
					this.details = value;
					this.SendPropertyChanged("Details");
					this.OnDetailsChanged();
				}
			}
		}
    
		[Column(Storage="disclosures", DbType="NVarChar(50)")]
		public string Disclosures
		{
			get
			{
				return this.disclosures;
			}
			set
			{
				if ((this.disclosures != value))
				{
					this.OnDisclosuresChanging(value);
					this.SendPropertyChanging();
					this.disclosures = value;
					this.SendPropertyChanged("Disclosures");
					this.OnDisclosuresChanged();
				}
			}
		}
    
		/// <summary>
		/// NVarChar(500); like every text column here, the setter does no length check.
		/// </summary>
		[Column(Storage="documents", DbType="NVarChar(500)")]
		public string Documents
		{
			get
			{
				return this.documents;
			}
			set
			{
				if ((this.documents != value))
				{
					this.OnDocumentsChanging(value);
					this.SendPropertyChanging();
					this.documents = value;
					this.SendPropertyChanged("Documents");
					this.OnDocumentsChanged();
				}
			}
		}
    
		[Column(Storage="possesion", DbType="NVarChar(50)")]
		public string Possesion
		{
			get
			{
				return this.possesion;
			}
			set
			{
				if ((this.possesion != value))
				{
					this.OnPossesionChanging(value);
					this.SendPropertyChanging();
					this.possesion = value;
					this.SendPropertyChanged("Possesion");
					this.OnPossesionChanged();
				}
			}
		}
    
		[Column(Storage="historicDesignation", DbType="NVarChar(50)")]
		public string HistoricDesignation
		{
			get
			{
				return this.historicDesignation;
			}
			set
			{
				if ((this.historicDesignation != value))
				{
					this.OnHistoricDesignationChanging(value);
					this.SendPropertyChanging();
					this.historicDesignation = value;
					this.SendPropertyChanged("HistoricDesignation");
					this.OnHistoricDesignationChanged();
				}
			}
		}
    
		[Column(Storage="leaseClause", DbType="NVarChar(50)")]
		public string LeaseClause
		{
			get
			{
				return this.leaseClause;
			}
			set
			{
				if ((this.leaseClause != value))
				{
					this.OnLeaseClauseChanging(value);
					this.SendPropertyChanging();
					this.leaseClause = value;
					this.SendPropertyChanged("LeaseClause");
					this.OnLeaseClauseChanged();
				}
			}
		}
    
		[Column(Storage="rentIncludes", DbType="NVarChar(50)")]
		public string RentIncludes
		{
			get
			{
				return this.rentIncludes;
			}
			set
			{
				if ((this.rentIncludes != value))
				{
					this.OnRentIncludesChanging(value);
					this.SendPropertyChanging();
					this.rentIncludes = value;
					this.SendPropertyChanged("RentIncludes");
					this.OnRentIncludesChanged();
				}
			}
		}
    
		[Column(Storage="rentalSpecials", DbType="NVarChar(50)")]
		public string RentalSpecials
		{
			get
			{
				return this.rentalSpecials;
			}
			set
			{
				if ((this.rentalSpecials != value))
				{
					this.OnRentalSpecialsChanging(value);
					this.SendPropertyChanging();
					this.rentalSpecials = value;
					this.SendPropertyChanged("RentalSpecials");
					this.OnRentalSpecialsChanged();
				}
			}
		}
    
		[Column(Storage="tenantResponsible", DbType="NVarChar(50)")]
		public string TenantResponsible
		{
			get
			{
				return this.tenantResponsible;
			}
			set
			{
				if ((this.tenantResponsible != value))
				{
					this.OnTenantResponsibleChanging(value);
					this.SendPropertyChanging();
					this.tenantResponsible = value;
					this.SendPropertyChanged("TenantResponsible");
					this.OnTenantResponsibleChanged();
				}
			}
		}
    
		[Column(Storage="tenantRights", DbType="NVarChar(50)")]
		public string TenantRights
		{
			get
			{
				return this.tenantRights;
			}
			set
			{
				if ((this.tenantRights != value))
				{
					this.OnTenantRightsChanging(value);
					this.SendPropertyChanging();
					this.tenantRights = value;
					this.SendPropertyChanged("TenantRights");
					this.OnTenantRightsChanged();
				}
			}
		}
    
		[Column(Storage="federalFloodZone", DbType="NVarChar(50)")]
		public string FederalFloodZone
		{
			get
			{
				return this.federalFloodZone;
			}
			set
			{
				if ((this.federalFloodZone != value))
				{
					this.OnFederalFloodZoneChanging(value);
					this.SendPropertyChanging();
					this.federalFloodZone = value;
					this.SendPropertyChanged("FederalFloodZone");
					this.OnFederalFloodZoneChanged();
				}
			}
		}
    
		[Column(Storage="buyerMemberCompensation", DbType="NVarChar(50)")]
		public string BuyerMemberCompensation
		{
			get
			{
				return this.buyerMemberCompensation;
			}
			set
			{
				if ((this.buyerMemberCompensation != value))
				{
					this.OnBuyerMemberCompensationChanging(value);
					this.SendPropertyChanging();
					this.buyerMemberCompensation = value;
					this.SendPropertyChanged("BuyerMemberCompensation");
					this.OnBuyerMemberCompensationChanged();
				}
			}
		}
    
		/// <summary>
		/// Decimal(18,0) holds whole numbers only. Unlike the Money rent columns, this column has
		/// no room for a fractional part.
		/// </summary>
		[Column(Storage="subMemberCompensation", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> SubMemberCompensation
		{
			get
			{
				return this.subMemberCompensation;
			}
			set
			{
				if ((this.subMemberCompensation != value))
				{
					this.OnSubMemberCompensationChanging(value);
					this.SendPropertyChanging();
					this.subMemberCompensation = value;
					this.SendPropertyChanged("SubMemberCompensation");
					this.OnSubMemberCompensationChanged();
				}
			}
		}
    
		[Column(Storage="additionalCompensation", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> AdditionalCompensation
		{
			get
			{
				return this.additionalCompensation;
			}
			set
			{
				if ((this.additionalCompensation != value))
				{
					this.OnAdditionalCompensationChanging(value);
					this.SendPropertyChanging();
					this.additionalCompensation = value;
					this.SendPropertyChanged("AdditionalCompensation");
					this.OnAdditionalCompensationChanged();
				}
			}
		}
    
		[Column(Storage="variableRateCompensation", DbType="NVarChar(50)")]
		public string VariableRateCompensation
		{
			get
			{
				return this.variableRateCompensation;
			}
			set
			{
				if ((this.variableRateCompensation != value))
				{
					this.OnVariableRateCompensationChanging(value);
					this.SendPropertyChanging();
					this.variableRateCompensation = value;
					this.SendPropertyChanged("VariableRateCompensation");
					this.OnVariableRateCompensationChanged();
				}
			}
		}
    
		/// <summary>
		/// NVarChar(100), ten times the width of the AgencyOffered column.
		/// </summary>
		[Column(Storage="agency", DbType="NVarChar(100)")]
		public string Agency
		{
			get
			{
				return this.agency;
			}
			set
			{
				if ((this.agency != value))
				{
					this.OnAgencyChanging(value);
					this.SendPropertyChanging();
					this.agency = value;
					this.SendPropertyChanged("Agency");
					this.OnAgencyChanged();
				}
			}
		}
    
		/// <summary>
		/// A nullable Bit column; its hooks record null, true and false as distinct values.
		/// </summary>
		[Column(Storage="negotiateDirect", DbType="Bit")]
		public System.Nullable<bool> NegotiateDirect
		{
			get
			{
				return this.negotiateDirect;
			}
			set
			{
				if ((this.negotiateDirect != value))
				{
					this.OnNegotiateDirectChanging(value);
					this.SendPropertyChanging();
					this.negotiateDirect = value;
					this.SendPropertyChanged("NegotiateDirect");
					this.OnNegotiateDirectChanged();
				}
			}
		}
    
		[Column(Storage="ownerFinancing", DbType="NVarChar(50)")]
		public string OwnerFinancing
		{
			get
			{
				return this.ownerFinancing;
			}
			set
			{
				if ((this.ownerFinancing != value))
				{
					this.OnOwnerFinancingChanging(value);
					this.SendPropertyChanging();
					this.ownerFinancing = value;
					this.SendPropertyChanged("OwnerFinancing");
					this.OnOwnerFinancingChanged();
				}
			}
		}
    
		[Column(Storage="openPrivateOrCMA", DbType="NVarChar(50)")]
		public string OpenPrivateOrCMA
		{
			get
			{
				return this.openPrivateOrCMA;
			}
			set
			{
				if ((this.openPrivateOrCMA != value))
				{
					this.OnOpenPrivateOrCMAChanging(value);
					this.SendPropertyChanging();
					this.openPrivateOrCMA = value;
					this.SendPropertyChanged("OpenPrivateOrCMA");
					this.OnOpenPrivateOrCMAChanged();
				}
			}
		}
    
		[Column(Storage="financeRestrictions", DbType="NVarChar(50)")]
		public string FinanceRestrictions
		{
			get
			{
				return this.financeRestrictions;
			}
			set
			{
				if ((this.financeRestrictions != value))
				{
					this.OnFinanceRestrictionsChanging(value);
					this.SendPropertyChanging();
					this.financeRestrictions = value;
					this.SendPropertyChanged("FinanceRestrictions");
					this.OnFinanceRestrictionsChanged();
				}
			}
		}
    
		[Column(Storage="fees", DbType="NVarChar(50)")]
		public string Fees
		{
			get
			{
				return this.fees;
			}
			set
			{
				if ((this.fees != value))
				{
					this.OnFeesChanging(value);
					this.SendPropertyChanging();
					this.fees = value;
					this.SendPropertyChanged("Fees");
					this.OnFeesChanged();
				}
			}
		}
    
		[Column(Storage="otherFees", DbType="NVarChar(50)")]
		public string OtherFees
		{
			get
			{
				return this.otherFees;
			}
			set
			{
				if ((this.otherFees != value))
				{
					this.OnOtherFeesChanging(value);
					this.SendPropertyChanging();
					this.otherFees = value;
					this.SendPropertyChanged("OtherFees");
					this.OnOtherFeesChanged();
				}
			}
		}
    
		[Column(Storage="deductiblePercent", DbType="NVarChar(50)")]
		public string DeductiblePercent
		{
			get
			{
				return this.deductiblePercent;
			}
			set
			{
				if ((this.deductiblePercent != value))
				{
					this.OnDeductiblePercentChanging(value);
					this.SendPropertyChanging();
					this.deductiblePercent = value;
					this.SendPropertyChanged("DeductiblePercent");
					this.OnDeductiblePercentChanged();
				}
			}
		}
    
		[Column(Storage="presBoardMgeAgent", DbType="NVarChar(50)")]
		public string PresBoardMgeAgent
		{
			get
			{
				return this.presBoardMgeAgent;
			}
			set
			{
				if ((this.presBoardMgeAgent != value))
				{
					this.OnPresBoardMgeAgentChanging(value);
					this.SendPropertyChanging();
					this.presBoardMgeAgent = value;
					this.SendPropertyChanged("PresBoardMgeAgent");
					this.OnPresBoardMgeAgentChanged();
				}
			}
		}
    
		[Column(Storage="mgePhone", DbType="NVarChar(50)")]
		public string MgePhone
		{
			get
			{
				return this.mgePhone;
			}
			set
			{
				if ((this.mgePhone != value))
				{
					this.OnMgePhoneChanging(value);
					this.SendPropertyChanging();
					this.mgePhone = value;
					this.SendPropertyChanged("MgePhone");
					this.OnMgePhoneChanged();
				}
			}
		}
    
		[Column(Storage="bylawsAttached", DbType="NVarChar(50)")]
		public string BylawsAttached
		{
			get
			{
				return this.bylawsAttached;
			}
			set
			{
				if ((this.bylawsAttached != value))
				{
					this.OnBylawsAttachedChanging(value);
					this.SendPropertyChanging();
					this.bylawsAttached = value;
					this.SendPropertyChanged("BylawsAttached");
					this.OnBylawsAttachedChanged();
				}
			}
		}
    
		[Column(Storage="ownerWillSubordinate", DbType="NVarChar(50)")]
		public string OwnerWillSubordinate
		{
			get
			{
				return this.ownerWillSubordinate;
			}
			set
			{
				if ((this.ownerWillSubordinate != value))
				{
					this.OnOwnerWillSubordinateChanging(value);
					this.SendPropertyChanging();
					this.ownerWillSubordinate = value;
					this.SendPropertyChanged("OwnerWillSubordinate");
					this.OnOwnerWillSubordinateChanged();
				}
			}
		}
    
		/// <summary>
		/// NVarChar(10), one of the three narrowest text columns, along with MoveInFee and
		/// MoveOutFee.
		/// </summary>
		[Column(Storage="agencyOffered", DbType="NVarChar(10)")]
		public string AgencyOffered
		{
			get
			{
				return this.agencyOffered;
			}
			set
			{
				if ((this.agencyOffered != value))
				{
					this.OnAgencyOfferedChanging(value);
					this.SendPropertyChanging();
					this.agencyOffered = value;
					this.SendPropertyChanged("AgencyOffered");
					this.OnAgencyOfferedChanged();
				}
			}
		}
    
		[Column(Storage="compensationPaidBy", DbType="NVarChar(50)")]
		public string CompensationPaidBy
		{
			get
			{
				return this.compensationPaidBy;
			}
			set
			{
				if ((this.compensationPaidBy != value))
				{
					this.OnCompensationPaidByChanging(value);
					this.SendPropertyChanging();
					this.compensationPaidBy = value;
					this.SendPropertyChanged("CompensationPaidBy");
					this.OnCompensationPaidByChanged();
				}
			}
		}
    
		[Column(Storage="terms", DbType="NVarChar(50)")]
		public string Terms
		{
			get
			{
				return this.terms;
			}
			set
			{
				if ((this.terms != value))
				{
					this.OnTermsChanging(value);
					this.SendPropertyChanging();
					this.terms = value;
					this.SendPropertyChanged("Terms");
					this.OnTermsChanged();
				}
			}
		}
    
		/// <summary>
		/// NVarChar(20), the same width as each RentType column.
		/// </summary>
		[Column(Storage="lease", DbType="NVarChar(20)")]
		public string Lease
		{
			get
			{
				return this.lease;
			}
			set
			{
				if ((this.lease != value))
				{
					this.OnLeaseChanging(value);
					this.SendPropertyChanging();
					this.lease = value;
					this.SendPropertyChanged("Lease");
					this.OnLeaseChanged();
				}
			}
		}
    
		[Column(Storage="optionToBuy", DbType="NVarChar(50)")]
		public string OptionToBuy
		{
			get
			{
				return this.optionToBuy;
			}
			set
			{
				if ((this.optionToBuy != value))
				{
					this.OnOptionToBuyChanging(value);
					this.SendPropertyChanging();
					this.optionToBuy = value;
					this.SendPropertyChanged("OptionToBuy");
					this.OnOptionToBuyChanged();
				}
			}
		}
    
		[Column(Storage="permitNumber", DbType="NVarChar(100)")]
		public string PermitNumber
		{
			get
			{
				return this.permitNumber;
			}
			set
			{
				if ((this.permitNumber != value))
				{
					this.OnPermitNumberChanging(value);
					this.SendPropertyChanging();
					this.permitNumber = value;
					this.SendPropertyChanged("PermitNumber");
					this.OnPermitNumberChanged();
				}
			}
		}
    
		/// <summary>
		/// SQL datetime has a narrower range and coarser precision than .NET DateTime.
		/// DateTime.MinValue does not fit, and a stored time of day is rounded to the column's
		/// precision.
		/// </summary>
		[Column(Storage="permitExpireDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> PermitExpireDate
		{
			get
			{
				return this.permitExpireDate;
			}
			set
			{
				if ((this.permitExpireDate != value))
				{
					this.OnPermitExpireDateChanging(value);
					this.SendPropertyChanging();
					this.permitExpireDate = value;
					this.SendPropertyChanged("PermitExpireDate");
					this.OnPermitExpireDateChanged();
				}
			}
		}
    
		/// <summary>
		/// Stored as text in NVarChar(128) rather than as a number, so no code here does arithmetic
		/// or range checks on it.
		/// </summary>
		[Column(Storage="securityDeposit", DbType="NVarChar(128)")]
		public string SecurityDeposit
		{
			get
			{
				return this.securityDeposit;
			}
			set
			{
				if ((this.securityDeposit != value))
				{
					this.OnSecurityDepositChanging(value);
					this.SendPropertyChanging();
					this.securityDeposit = value;
					this.SendPropertyChanged("SecurityDeposit");
					this.OnSecurityDepositChanged();
				}
			}
		}
    
		/// <summary>
		/// NVarChar(15). This setter and every setter after it raise only the two events and call
		/// no logging hook.
		/// </summary>
		[Column(Storage="seasonalOrYearRoundRental", DbType="NVarChar(15)")]
		public string SeasonalOrYearRoundRental
		{
			get
			{
				return this.seasonalOrYearRoundRental;
			}
			set
			{
				if ((this.seasonalOrYearRoundRental != value))
				{
					this.SendPropertyChanging();
					this.seasonalOrYearRoundRental = value;
					this.SendPropertyChanged("SeasonalOrYearRoundRental");
				}
			}
		}
    
		[Column(Storage="offSeasonRentDescription", DbType="NVarChar(200)")]
		public string OffSeasonRentDescription
		{
			get
			{
				return this.offSeasonRentDescription;
			}
			set
			{
				if ((this.offSeasonRentDescription != value))
				{
					this.SendPropertyChanging();
					this.offSeasonRentDescription = value;
					this.SendPropertyChanged("OffSeasonRentDescription");
				}
			}
		}
    
		/// <summary>
		/// A Money column with four decimal places. Because 1200.5 and 1200.50 compare as equal in
		/// the setter, re-entering the same amount with a different scale raises no events.
		/// </summary>
		[Column(Storage="offSeasonRentAmount", DbType="Money")]
		public System.Nullable<decimal> OffSeasonRentAmount
		{
			get
			{
				return this.offSeasonRentAmount;
			}
			set
			{
				if ((this.offSeasonRentAmount != value))
				{
					this.SendPropertyChanging();
					this.offSeasonRentAmount = value;
					this.SendPropertyChanged("OffSeasonRentAmount");
				}
			}
		}
    
		/// <summary>
		/// The first of six RentType text columns; each has its own setter, and none of them
		/// validates its value.
		/// </summary>
		[Column(Storage="rentType1", DbType="NVarChar(20)")]
		public string RentType1
		{
			get
			{
				return this.rentType1;
			}
			set
			{
				if ((this.rentType1 != value))
				{
					this.SendPropertyChanging();
					this.rentType1 = value;
					this.SendPropertyChanged("RentType1");
				}
			}
		}
    
		[Column(Storage="rentType2", DbType="NVarChar(20)")]
		public string RentType2
		{
			get
			{
				return this.rentType2;
			}
			set
			{
				if ((this.rentType2 != value))
				{
					this.SendPropertyChanging();
					this.rentType2 = value;
					this.SendPropertyChanged("RentType2");
				}
			}
		}
    
		[Column(Storage="rentType3", DbType="NVarChar(20)")]
		public string RentType3
		{
			get
			{
				return this.rentType3;
			}
			set
			{
				if ((this.rentType3 != value))
				{
					this.SendPropertyChanging();
					this.rentType3 = value;
					this.SendPropertyChanged("RentType3");
				}
			}
		}
    
		[Column(Storage="rentType4", DbType="NVarChar(20)")]
		public string RentType4
		{
			get
			{
				return this.rentType4;
			}
			set
			{
				if ((this.rentType4 != value))
				{
					this.SendPropertyChanging();
					this.rentType4 = value;
					this.SendPropertyChanged("RentType4");
				}
			}
		}
    
		[Column(Storage="rentType5", DbType="NVarChar(20)")]
		public string RentType5
		{
			get
			{
				return this.rentType5;
			}
			set
			{
				if ((this.rentType5 != value))
				{
					this.SendPropertyChanging();
					this.rentType5 = value;
					this.SendPropertyChanged("RentType5");
				}
			}
		}
    
		[Column(Storage="rentType6", DbType="NVarChar(20)")]
		public string RentType6
		{
			get
			{
				return this.rentType6;
			}
			set
			{
				if ((this.rentType6 != value))
				{
					this.SendPropertyChanging();
					this.rentType6 = value;
					this.SendPropertyChanged("RentType6");
				}
			}
		}
    
		/// <summary>
		/// The first of the Money amount properties listed after the rent types, all of which
		/// follow the unlogged setter pattern.
		/// </summary>
		[Column(Storage="yearRentAmount", DbType="Money")]
		public System.Nullable<decimal> YearRentAmount
		{
			get
			{
				return this.yearRentAmount;
			}
			set
			{
				if ((this.yearRentAmount != value))
				{
					this.SendPropertyChanging();
					this.yearRentAmount = value;
					this.SendPropertyChanged("YearRentAmount");
				}
			}
		}
    
		[Column(Storage="weeklyRentAmount", DbType="Money")]
		public System.Nullable<decimal> WeeklyRentAmount
		{
			get
			{
				return this.weeklyRentAmount;
			}
			set
			{
				if ((this.weeklyRentAmount != value))
				{
					this.SendPropertyChanging();
					this.weeklyRentAmount = value;
					this.SendPropertyChanged("WeeklyRentAmount");
				}
			}
		}
    
		[Column(Storage="memorialLabourRentAmount", DbType="Money")]
		public System.Nullable<decimal> MemorialLabourRentAmount
		{
			get
			{
				return this.memorialLabourRentAmount;
			}
			set
			{
				if ((this.memorialLabourRentAmount != value))
				{
					this.SendPropertyChanging();
					this.memorialLabourRentAmount = value;
					this.SendPropertyChanged("MemorialLabourRentAmount");
				}
			}
		}
    
		[Column(Storage="juneRentAmount", DbType="Money")]
		public System.Nullable<decimal> JuneRentAmount
		{
			get
			{
				return this.juneRentAmount;
			}
			set
			{
				if ((this.juneRentAmount != value))
				{
					this.SendPropertyChanging();
					this.juneRentAmount = value;
					this.SendPropertyChanged("JuneRentAmount");
				}
			}
		}
    
		[Column(Storage="julyRentAmount", DbType="Money")]
		public System.Nullable<decimal> JulyRentAmount
		{
			get
			{
				return this.julyRentAmount;
			}
			set
			{
				if ((this.julyRentAmount != value))
				{
					this.SendPropertyChanging();
					this.julyRentAmount = value;
					this.SendPropertyChanged("JulyRentAmount");
				}
			}
		}
    
		[Column(Storage="julyAugustRentAmount", DbType="Money")]
		public System.Nullable<decimal> JulyAugustRentAmount
		{
			get
			{
				return this.julyAugustRentAmount;
			}
			set
			{
				if ((this.julyAugustRentAmount != value))
				{
					this.SendPropertyChanging();
					this.julyAugustRentAmount = value;
					this.SendPropertyChanged("JulyAugustRentAmount");
				}
			}
		}
    
		[Column(Storage="augLabourDayRentAmount", DbType="Money")]
		public System.Nullable<decimal> AugLabourDayRentAmount
		{
			get
			{
				return this.augLabourDayRentAmount;
			}
			set
			{
				if ((this.augLabourDayRentAmount != value))
				{
					this.SendPropertyChanging();
					this.augLabourDayRentAmount = value;
					this.SendPropertyChanged("AugLabourDayRentAmount");
				}
			}
		}
    
		/// <summary>
		/// Text of up to 40 characters; no code here parses it as a date or as a flag.
		/// </summary>
		[Column(Storage="available", DbType="NVarChar(40)")]
		public string Available
		{
			get
			{
				return this.available;
			}
			set
			{
				if ((this.available != value))
				{
					this.SendPropertyChanging();
					this.available = value;
					this.SendPropertyChanged("Available");
				}
			}
		}
    
		/// <summary>
		/// A fee held as up to ten characters of text; the setter does no parsing or formatting.
		/// </summary>
		[Column(Storage="moveInFee", DbType="NVarChar(10)")]
		public string MoveInFee
		{
			get
			{
				return this.moveInFee;
			}
			set
			{
				if ((this.moveInFee != value))
				{
					this.SendPropertyChanging();
					this.moveInFee = value;
					this.SendPropertyChanged("MoveInFee");
				}
			}
		}
    
		/// <summary>
		/// The last mapped column in this class; like the others in this trailing group, it is
		/// change-tracked but not logged.
		/// </summary>
		[Column(Storage="moveOutFee", DbType="NVarChar(10)")]
		public string MoveOutFee
		{
			get
			{
				return this.moveOutFee;
			}
			set
			{
				if ((this.moveOutFee != value))
				{
					this.SendPropertyChanging();
					this.moveOutFee = value;
					this.SendPropertyChanged("MoveOutFee");
				}
			}
		}
    
    #region INotifyPropertyChanging Members
    
    /// <summary>
    /// Raised by SendPropertyChanging before every assignment. LINQ to SQL's change tracker
    /// subscribes to this event on entities that implement INotifyPropertyChanging, which lets it
    /// defer copying original values until the first change.
    /// </summary>
    public event PropertyChangingEventHandler PropertyChanging;
    
    #endregion
    
    #region INotifyPropertyChanged Members
    
    /// <summary>
    /// Raised after every assignment with the property's name, for data binding and any other
    /// listeners.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;
    #endregion
    
    /// <summary>
    /// Virtual, so a subclass can replace or extend it. Every setter calls it without a name,
    /// relying on the shared argument object with an empty name.
    /// </summary>
    protected virtual void SendPropertyChanging()
    {
        // When nothing has subscribed, for example on an entity that was never attached to a
        // DataContext, the event is null and nothing is raised.
        if ((this.PropertyChanging != null))
        {
            this.PropertyChanging(this, emptyChangingEventArgs);
        }
    }
    
    /// <summary>
    /// Creates a new argument object on every call, because each one carries a different property
    /// name.
    /// </summary>
    protected virtual void SendPropertyChanged(String propertyName)
    {
        if ((this.PropertyChanged != null))
        {
            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

	/// <summary>
	/// Internal, so only code in this assembly can call it. Only properties with hooks have fed
	/// entries into AddActionLog before this point.
	/// </summary>
	internal void Save()
	{
		// This has to run before the logs are added. For a new row, Id holds the
		// database-generated key only after the insert has been submitted; before that it still
		// holds its int default.
		SetObjectId(Id);
		// Passes the entries collected by the Changing and Changed hooks to
		// AddLogsToCurrentTransaction. This happens after SetObjectId has received the key.
		AddLogsToCurrentTransaction();
	}
	}
}
