/*
 * Maps rows of the dbo.Approval table to a LINQ to SQL object with a database-generated key and
 * eight text columns. Every setter follows the same sequence: compare with the current value, call
 * the matching partial OnXChanging hook with the incoming value, raise PropertyChanging, write the
 * field, raise PropertyChanged with the property name, then call OnXChanged. Assigning a value
 * equal to the current one skips all hooks and events. The class also derives from ActionLogBase,
 * whose members the hook bodies can call.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.ComponentModel;

namespace ralmeVio.Data.Entities
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Approval")]
	public partial class Approval : ralmeVio.Log.DAO.ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared args instance with an empty property name is sent with every PropertyChanging
		/// event, so handlers of that event cannot tell which property is about to change;
		/// PropertyChanged gets a fresh args object that names the property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing field named as Storage in the column mapping, so LINQ to SQL writes it directly
		/// when loading a row, bypassing the setter and its hooks; the same holds for the other
		/// fields below.
		/// </summary>
		private int id;
		
		private string boardHealthApproved;
		
		private string planningBoardApproved;
		
		private string governmentApprovalPending;
		
		private string otherApprovalNecessary;
		
		private string buildingPermit;
		
		private string specialConditions;
		
		private string varianceNeeded;
		
		private string survey;

		#region Extensibility Method Definitions
		/// <summary>
		/// Partial method declarations: any that no part of the class implements are removed by the
		/// compiler together with every call to them.
		/// </summary>
		partial void OnCreated();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnBoardHealthApprovedChanging(string value);
		partial void OnBoardHealthApprovedChanged();
		partial void OnPlanningBoardApprovedChanging(string value);
		partial void OnPlanningBoardApprovedChanged();
		partial void OnGovernmentApprovalPendingChanging(string value);
		partial void OnGovernmentApprovalPendingChanged();
		partial void OnOtherApprovalNecessaryChanging(string value);
		partial void OnOtherApprovalNecessaryChanged();
		partial void OnBuildingPermitChanging(string value);
		partial void OnBuildingPermitChanged();
		partial void OnSpecialConditionsChanging(string value);
		partial void OnSpecialConditionsChanged();
		partial void OnVarianceNeededChanging(string value);
		partial void OnVarianceNeededChanged();
		partial void OnSurveyChanging(string value);
		partial void OnSurveyChanged();
		#endregion
		
		/// <summary>
		/// Only calls OnCreated; no field is initialised here, so every string starts as null and
		/// Id as 0 until set or loaded.
		/// </summary>
		public Approval()
		{
			OnCreated();
		}
		
		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert makes LINQ to SQL read the generated ApprovalID
		/// back after an insert, and UpdateCheck.Never leaves the key out of the optimistic
		/// concurrency check on updates.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ApprovalID", Storage="id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this.id;
			}
			set
			{
				// Equality guard: assigning the current value raises no events and calls neither
				// hook, so a no-op assignment never reaches the change hooks.
				if ((this.id != value))
				{
					// The Changing hook runs while the field still holds the old value, so it can
					// read both Id and the incoming value; the Changed hook runs only after the
					// write.
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this.id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(20) limits the column to 20 characters, but the setter accepts any length; the
		/// limit only applies when the row is written to the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="boardHealthApproved", DbType="NVarChar(20)")]
		public string BoardHealthApproved
		{
			get
			{
				return this.boardHealthApproved;
			}
			set
			{
				// String != compares contents, so an equal but distinct string instance does not
				// count as a change, while going from null to an empty string does.
				if ((this.boardHealthApproved != value))
				{
					this.OnBoardHealthApprovedChanging(value);
					this.SendPropertyChanging();
					this.boardHealthApproved = value;
					this.SendPropertyChanged("BoardHealthApproved");
					this.OnBoardHealthApprovedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="planningBoardApproved", DbType="NVarChar(20)")]
		public string PlanningBoardApproved
		{
			get
			{
				return this.planningBoardApproved;
			}
			set
			{
				if ((this.planningBoardApproved != value))
				{
					this.OnPlanningBoardApprovedChanging(value);
					this.SendPropertyChanging();
					this.planningBoardApproved = value;
					this.SendPropertyChanged("PlanningBoardApproved");
					this.OnPlanningBoardApprovedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="governmentApprovalPending", DbType="NVarChar(20)")]
		public string GovernmentApprovalPending
		{
			get
			{
				return this.governmentApprovalPending;
			}
			set
			{
				if ((this.governmentApprovalPending != value))
				{
					this.OnGovernmentApprovalPendingChanging(value);
					this.SendPropertyChanging();
					this.governmentApprovalPending = value;
					this.SendPropertyChanged("GovernmentApprovalPending");
					this.OnGovernmentApprovalPendingChanged();
				}
			}
		}
		
		/// <summary>
		/// This column and SpecialConditions allow 50 characters; the other text columns allow 20.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="otherApprovalNecessary", DbType="NVarChar(50)")]
		public string OtherApprovalNecessary
		{
			get
			{
				return this.otherApprovalNecessary;
			}
			set
			{
				if ((this.otherApprovalNecessary != value))
				{
					this.OnOtherApprovalNecessaryChanging(value);
					this.SendPropertyChanging();
					this.otherApprovalNecessary = value;
					this.SendPropertyChanged("OtherApprovalNecessary");
					this.OnOtherApprovalNecessaryChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="buildingPermit", DbType="NVarChar(20)")]
		public string BuildingPermit
		{
			get
			{
				return this.buildingPermit;
			}
			set
			{
				if ((this.buildingPermit != value))
				{
					this.OnBuildingPermitChanging(value);
					this.SendPropertyChanging();
					this.buildingPermit = value;
					this.SendPropertyChanged("BuildingPermit");
					this.OnBuildingPermitChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="specialConditions", DbType="NVarChar(50)")]
		public string SpecialConditions
		{
			get
			{
				return this.specialConditions;
			}
			set
			{
				if ((this.specialConditions != value))
				{
					this.OnSpecialConditionsChanging(value);
					this.SendPropertyChanging();
					this.specialConditions = value;
					this.SendPropertyChanged("SpecialConditions");
					this.OnSpecialConditionsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="varianceNeeded", DbType="NVarChar(20)")]
		public string VarianceNeeded
		{
			get
			{
				return this.varianceNeeded;
			}
			set
			{
				if ((this.varianceNeeded != value))
				{
					this.OnVarianceNeededChanging(value);
					this.SendPropertyChanging();
					this.varianceNeeded = value;
					this.SendPropertyChanged("VarianceNeeded");
					this.OnVarianceNeededChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="survey", DbType="NVarChar(20)")]
		public string Survey
		{
			get
			{
				return this.survey;
			}
			set
			{
				if ((this.survey != value))
				{
					this.OnSurveyChanging(value);
					this.SendPropertyChanging();
					this.survey = value;
					this.SendPropertyChanged("Survey");
					this.OnSurveyChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before a field is written; LINQ to SQL change tracking listens for this event to
		/// keep the original values before the first modification.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raised after the field is written, naming the property; nothing is raised when no
		/// handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
