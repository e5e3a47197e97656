/*
 * Maps one row of dbo.Parking to an object whose setters report each change two ways: to the
 * ActionLogBase log through a Changing/Changed hook pair, and to
 * INotifyPropertyChanging/INotifyPropertyChanged listeners. Every setter follows the same order.
 * It returns early on an equal value, logs the old and new value, raises PropertyChanging, stores
 * the field, raises PropertyChanged, and last commits the log entry under the property's name.
 * Save comes after the edits and passes the entity's key and the collected log entries to the base
 * class.
 */
using ralmeVio.DataCore;
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using ralmeVio.Log.DAO;

namespace ralmeVio.Data.Entities
{
	/// <summary>
	/// The table attribute binds the class to dbo.Parking; a property whose column attribute has no
	/// Name maps to a column of its own name, as HasParking, HasGarage or ParkingFacilities do.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Parking")]
	public class Parking : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		
		/// <summary>
		/// Each backing field is named as Storage in its column attribute, so LINQ to SQL reads and
		/// writes the field directly when it loads a row, bypassing the setters and their logging
		/// and events.
		/// </summary>
		private int id;
		
		private System.Nullable<bool> hasParking;
		
		private System.Nullable<bool> hasGarage;
		
		private System.Nullable<int> parkingTotal;
		
		private System.Nullable<int> coveredSpacesTotal;
		
		private System.Nullable<int> openSpacesTotal;
		
		private string parkingSpaceParkingCategory;
		
		private System.Nullable<bool> parkingSpaceIsAttached;
		
		private System.Nullable<int> parkingSpaceRemoteControls;
		
		private string parkingSpaceDescription;
		
		private System.Nullable<decimal> parkingSpaceParkingSpaceArea;
		
		private System.Nullable<int> parkingSpaceParkingSpaces;
		
		private string _GarageType;
		
		private System.Nullable<decimal> _GarageSpaces;
		
		private string _ParkingFacilities;

		/// <summary>
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// event, so listeners learn that the entity is about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// The constructor only calls the empty OnCreated hook, so a new object has Id 0 and every
		/// nullable column null until it is set or loaded.
		/// </summary>
		public Parking()
		{
			OnCreated();
		}
		
		/// <summary>
		/// The key is generated by the database: AutoSync.OnInsert has LINQ to SQL copy the new
		/// value back after an insert, and UpdateCheck.Never leaves the key out of optimistic
		/// concurrency checks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ParkingID", Storage="id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this.id;
			}
			set
			{
				// An equal value returns here, so assigning the current value raises no events and
				// writes no log entry.
				if ((this.id != value))
				{
					// The Changing hook runs before the field is written, so the Id getter inside
					// it still returns the old value for the log.
					this.OnIdChanging(value);
					// LINQ to SQL change tracking listens for PropertyChanging to take its
					// snapshot of the original values, which is why the event must come before the
					// assignment and not after it.
					this.SendPropertyChanging();
					this.id = value;
					this.SendPropertyChanged("Id");
					// The commit comes after the PropertyChanged listeners, so if a handler
					// throws, the entry has been added but CommitActionLog is never reached for
					// it.
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="hasParking", DbType="Bit")]
		public System.Nullable<bool> HasParking
		{
			get
			{
				return this.hasParking;
			}
			set
			{
				// The nullable comparison is lifted: null against null counts as equal and skips
				// the body, while null against false counts as different, so going from null to
				// false is logged as a change.
				if ((this.hasParking != value))
				{
					// For example, setting HasParking from null to true logs "HasParking" with old
					// value null and new value true, and it is committed once the field holds
					// true.
					this.OnHasParkingChanging(value);
					this.SendPropertyChanging();
					this.hasParking = value;
					this.SendPropertyChanged("HasParking");
					this.OnHasParkingChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="hasGarage", DbType="Bit")]
		public System.Nullable<bool> HasGarage
		{
			get
			{
				return this.hasGarage;
			}
			set
			{
				if ((this.hasGarage != value))
				{
					this.OnHasGarageChanging(value);
					this.SendPropertyChanging();
					this.hasGarage = value;
					this.SendPropertyChanged("HasGarage");
					this.OnHasGarageChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="parkingTotal", DbType="Int")]
		public System.Nullable<int> ParkingTotal
		{
			get
			{
				return this.parkingTotal;
			}
			set
			{
				if ((this.parkingTotal != value))
				{
					this.OnParkingTotalChanging(value);
					this.SendPropertyChanging();
					this.parkingTotal = value;
					this.SendPropertyChanged("ParkingTotal");
					this.OnParkingTotalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="coveredSpacesTotal", DbType="Int")]
		public System.Nullable<int> CoveredSpacesTotal
		{
			get
			{
				return this.coveredSpacesTotal;
			}
			set
			{
				if ((this.coveredSpacesTotal != value))
				{
					this.OnCoveredSpacesTotalChanging(value);
					this.SendPropertyChanging();
					this.coveredSpacesTotal = value;
					this.SendPropertyChanged("CoveredSpacesTotal");
					this.OnCoveredSpacesTotalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="openSpacesTotal", DbType="Int")]
		public System.Nullable<int> OpenSpacesTotal
		{
			get
			{
				return this.openSpacesTotal;
			}
			set
			{
				if ((this.openSpacesTotal != value))
				{
					this.OnOpenSpacesTotalChanging(value);
					this.SendPropertyChanging();
					this.openSpacesTotal = value;
					this.SendPropertyChanged("OpenSpacesTotal");
					this.OnOpenSpacesTotalChanged();
				}
			}
		}
		
		/// <summary>
		/// Columns with the PS_ prefix in the database appear here under names starting with
		/// ParkingSpace; this one is NVarChar(50), and the setter does no length check, so the
		/// length is left to the database on submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="PS_ParkingCategory", Storage="parkingSpaceParkingCategory", DbType="NVarChar(50)")]
		public string ParkingSpaceParkingCategory
		{
			get
			{
				return this.parkingSpaceParkingCategory;
			}
			set
			{
				// Strings are compared by value here, so assigning an equal string held in a
				// different instance is a no-op.
				if ((this.parkingSpaceParkingCategory != value))
				{
					this.OnParkingSpaceParkingCategoryChanging(value);
					this.SendPropertyChanging();
					this.parkingSpaceParkingCategory = value;
					this.SendPropertyChanged("ParkingSpaceParkingCategory");
					this.OnParkingSpaceParkingCategoryChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="PS_IsAttached", Storage="parkingSpaceIsAttached", DbType="Bit")]
		public System.Nullable<bool> ParkingSpaceIsAttached
		{
			get
			{
				return this.parkingSpaceIsAttached;
			}
			set
			{
				if ((this.parkingSpaceIsAttached != value))
				{
					this.OnParkingSpaceIsAttachedChanging(value);
					this.SendPropertyChanging();
					this.parkingSpaceIsAttached = value;
					this.SendPropertyChanged("ParkingSpaceIsAttached");
					this.OnParkingSpaceIsAttachedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="PS_RemoteControls", Storage="parkingSpaceRemoteControls", DbType="Int")]
		public System.Nullable<int> ParkingSpaceRemoteControls
		{
			get
			{
				return this.parkingSpaceRemoteControls;
			}
			set
			{
				if ((this.parkingSpaceRemoteControls != value))
				{
					this.OnParkingSpaceRemoteControlsChanging(value);
					this.SendPropertyChanging();
					this.parkingSpaceRemoteControls = value;
					this.SendPropertyChanged("ParkingSpaceRemoteControls");
					this.OnParkingSpaceRemoteControlsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="PS_Description", Storage="parkingSpaceDescription", DbType="NVarChar(250)")]
		public string ParkingSpaceDescription
		{
			get
			{
				return this.parkingSpaceDescription;
			}
			set
			{
				if ((this.parkingSpaceDescription != value))
				{
					this.OnParkingSpaceDescriptionChanging(value);
					this.SendPropertyChanging();
					this.parkingSpaceDescription = value;
					this.SendPropertyChanged("ParkingSpaceDescription");
					this.OnParkingSpaceDescriptionChanged();
				}
			}
		}
		
		/// <summary>
		/// The column keeps one digit after the point, so a value such as 12.35 set here comes back
		/// from the database with only one decimal digit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="PS_ParkingSpaceArea", Storage="parkingSpaceParkingSpaceArea", DbType="Decimal(18,1)")]
		public System.Nullable<decimal> ParkingSpaceParkingSpaceArea
		{
			get
			{
				return this.parkingSpaceParkingSpaceArea;
			}
			set
			{
				if ((this.parkingSpaceParkingSpaceArea != value))
				{
					this.OnParkingSpaceParkingSpaceAreaChanging(value);
					this.SendPropertyChanging();
					this.parkingSpaceParkingSpaceArea = value;
					this.SendPropertyChanged("ParkingSpaceParkingSpaceArea");
					this.OnParkingSpaceParkingSpaceAreaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="PS_ParkingSpaces", Storage="parkingSpaceParkingSpaces", DbType="Int")]
		public System.Nullable<int> ParkingSpaceParkingSpaces
		{
			get
			{
				return this.parkingSpaceParkingSpaces;
			}
			set
			{
				if ((this.parkingSpaceParkingSpaces != value))
				{
					this.OnParkingSpaceParkingSpacesChanging(value);
					this.SendPropertyChanging();
					this.parkingSpaceParkingSpaces = value;
					this.SendPropertyChanged("ParkingSpaceParkingSpaces");
					this.OnParkingSpaceParkingSpacesChanged();
				}
			}
		}
		
		/// <summary>
		/// Maps to the ELT_GarageType column; the DbType gives NVarchar with no length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ELT_GarageType", Storage="_GarageType", DbType="NVarchar")]
		public string GarageType
		{
			get
			{
				return this._GarageType;
			}
			set
			{
				if ((this._GarageType != value))
				{
					this.OnGarageTypeChanging(value);
					this.SendPropertyChanging();
					this._GarageType = value;
					this.SendPropertyChanged("GarageType");
					this.OnGarageTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// GarageSpaces is a decimal with one place, unlike the int ParkingSpaceParkingSpaces, so a
		/// fractional count such as 1.5 can be stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ELT_GarageSpaces", Storage="_GarageSpaces", DbType="Decimal(18,1)")]
		public System.Nullable<decimal> GarageSpaces
		{
			get
			{
				return this._GarageSpaces;
			}
			set
			{
				if ((this._GarageSpaces != value))
				{
					this.OnGarageSpacesChanging(value);
					this.SendPropertyChanging();
					this._GarageSpaces = value;
					this.SendPropertyChanged("GarageSpaces");
					this.OnGarageSpacesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParkingFacilities", DbType="NVarChar(50)")]
		public string ParkingFacilities
		{
			get
			{
				return this._ParkingFacilities;
			}
			set
			{
				if ((this._ParkingFacilities != value))
				{
					this.OnParkingFacilitiesChanging(value);
					this.SendPropertyChanging();
					this._ParkingFacilities = value;
					this.SendPropertyChanged("ParkingFacilities");
					this.OnParkingFacilitiesChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// With no subscriber the null check skips the call entirely; otherwise every change raises
		/// the same empty-name args object.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike SendPropertyChanging, a new args object carrying the property name is built on
		/// each call, so PropertyChanged listeners can tell which property changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void OnCreated() {}
		
		/// <summary>
		/// Each Changing hook passes AddActionLog the property name, the current and still old
		/// getter value, the incoming value and ActionType.Modified. The matching Changed hook
		/// calls CommitActionLog with the same name string, so the two strings must stay identical.
		/// </summary>
		private void OnIdChanging(int value) {
			AddActionLog("Id", Id, value, Log.ActionType.Modified);
		}
		
		private void OnIdChanged() {
			CommitActionLog("Id");
		}
		
		private void OnHasParkingChanging(System.Nullable<bool> value) {
			AddActionLog("HasParking", HasParking, value, Log.ActionType.Modified);
		}
		
		private void OnHasParkingChanged() {
			CommitActionLog("HasParking");
		}
		
		private void OnHasGarageChanging(System.Nullable<bool> value) {
			AddActionLog("HasGarage", HasGarage, value, Log.ActionType.Modified);
		}
		
		private void OnHasGarageChanged() {
			CommitActionLog("HasGarage");
		}
		
		private void OnParkingTotalChanging(System.Nullable<int> value) {
			AddActionLog("ParkingTotal", ParkingTotal, value, Log.ActionType.Modified);
		}
		
		private void OnParkingTotalChanged() {
			CommitActionLog("ParkingTotal");
		}
		
		private void OnCoveredSpacesTotalChanging(System.Nullable<int> value) {
			AddActionLog("CoveredSpacesTotal", CoveredSpacesTotal, value, Log.ActionType.Modified);
		}
		
		private void OnCoveredSpacesTotalChanged() {
			CommitActionLog("CoveredSpacesTotal");
		}
		
		private void OnOpenSpacesTotalChanging(System.Nullable<int> value) {
			AddActionLog("OpenSpacesTotal", OpenSpacesTotal, value, Log.ActionType.Modified);
		}
		
		private void OnOpenSpacesTotalChanged() {
			CommitActionLog("OpenSpacesTotal");
		}
		
		private void OnParkingSpaceParkingCategoryChanging(string value) {
			AddActionLog("ParkingSpaceParkingCategory", ParkingSpaceParkingCategory, value, Log.ActionType.Modified);
		}
		
		private void OnParkingSpaceParkingCategoryChanged() {
			CommitActionLog("ParkingSpaceParkingCategory");
		}
		
		private void OnParkingSpaceIsAttachedChanging(System.Nullable<bool> value) {
			AddActionLog("ParkingSpaceIsAttached", ParkingSpaceIsAttached, value, Log.ActionType.Modified);
		}
		
		private void OnParkingSpaceIsAttachedChanged() {
			CommitActionLog("ParkingSpaceIsAttached");
		}
		
		private void OnParkingSpaceRemoteControlsChanging(System.Nullable<int> value) {
			AddActionLog("ParkingSpaceRemoteControls", ParkingSpaceRemoteControls, value, Log.ActionType.Modified);
		}
		
		private void OnParkingSpaceRemoteControlsChanged() {
			CommitActionLog("ParkingSpaceRemoteControls");
		}
		
		private void OnParkingSpaceDescriptionChanging(string value) {
			AddActionLog("ParkingSpaceDescription", ParkingSpaceDescription, value, Log.ActionType.Modified);
		}
		
		private void OnParkingSpaceDescriptionChanged() {
			CommitActionLog("ParkingSpaceDescription");
		}
		
		private void OnParkingSpaceParkingSpaceAreaChanging(System.Nullable<decimal> value) {
			AddActionLog("ParkingSpaceParkingSpaceArea", ParkingSpaceParkingSpaceArea, value, Log.ActionType.Modified);
		}
		
		private void OnParkingSpaceParkingSpaceAreaChanged() {
			CommitActionLog("ParkingSpaceParkingSpaceArea");
		}
		
		private void OnParkingSpaceParkingSpacesChanging(System.Nullable<int> value) {
			AddActionLog("ParkingSpaceParkingSpaces", ParkingSpaceParkingSpaces, value, Log.ActionType.Modified);
		}
		
		private void OnParkingSpaceParkingSpacesChanged() {
			CommitActionLog("ParkingSpaceParkingSpaces");
		}
		
		/// <summary>
		/// Reads the old value through the getter, like the other hooks, because the field has not
		/// been replaced yet.
		/// </summary>
		private void OnGarageTypeChanging(string value) {
			AddActionLog("GarageType", this.GarageType, value, Log.ActionType.Modified);
		}
		
		private void OnGarageTypeChanged() {
			CommitActionLog("GarageType");
		}
		
		private void OnGarageSpacesChanging(System.Nullable<decimal> value) {
			AddActionLog("GarageSpaces", GarageSpaces, value, Log.ActionType.Modified);
		}
		
		private void OnGarageSpacesChanged() {
			CommitActionLog("GarageSpaces");
		}
		
		private void OnParkingFacilitiesChanging(string value) {
			AddActionLog("ParkingFacilities", ParkingFacilities, value, Log.ActionType.Modified);
		}
		
		private void OnParkingFacilitiesChanged() {
			CommitActionLog("ParkingFacilities");
		}

		/// <summary>
		/// Save hands the current Id to SetObjectId before AddLogsToCurrentTransaction, so the key
		/// is set on the base before the collected entries are passed on; for an entity not yet
		/// inserted, Id is still 0 here.
		/// </summary>
		internal void Save() {
			SetObjectId(Id);
			AddLogsToCurrentTransaction();
		}
	}
}
