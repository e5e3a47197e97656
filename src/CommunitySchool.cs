/*
 * Maps one row of dbo.CommunitySchools through LINQ to SQL and keeps a change log of its scalar
 * columns. Each scalar setter hands the property name with the old and new value to AddActionLog,
 * raises PropertyChanging and PropertyChanged around storing the field, then calls CommitActionLog
 * with the same name. The Remark and Community associations load lazily through EntityRef; the
 * Community setter also keeps the parent's CommunitySchools collection and communityId in step.
 * Save stamps the row id and moves pending logs into the current transaction, then does the same
 * for any Remark. Static services build queries through Factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using ralmeVio.DataCore;
using ralmeVio.Data.DataContext;
using ralmeVio.Log;
using ralmeVio.Log.DAO;

namespace ralmeVio.Data.Entities
{
    /// <summary>
    /// CommunitySchool Data Entity
    /// </summary>
    [Table(Name = "dbo.CommunitySchools")]
    public partial class CommunitySchool : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {
        /// <summary>
        /// Backing fields named by the Storage settings below; LINQ to SQL writes these directly
        /// when it loads a row, so loading bypasses the setters and their logging.
        /// </summary>
        private int id;
        private int communityId;
        private string name;
        private SchoolCategory schoolCategory;
        private int? district;
        private int? descriptionId;
        /// <summary>
        /// EntityRef holds the associated entity and loads it from the database on first access of
        /// Entity.
        /// </summary>
        private EntityRef<Remark> _Remark;
        private EntityRef<Community> community;

        private void OnCreated()
        {
        }

        /// <summary>
        /// Runs before the field is assigned, so Id still returns the old value and the log gets
        /// both values.
        /// </summary>
        private void OnIdChanging(int value)
        {
            AddActionLog("Id", Id, value, ActionType.Update);
        }

        private void OnIdChanged()
        {
            CommitActionLog("Id");
        }

        private void OnCommunityIdChanging(int value)
        {
            AddActionLog("CommunityId", CommunityId, value, ActionType.Update);
        }

        private void OnCommunityIdChanged()
        {
            CommitActionLog("CommunityId");
        }

        private void OnSchoolNameChanging(string value)
        {
            AddActionLog("SchoolName", SchoolName, value, ActionType.Update);
        }

        private void OnSchoolNameChanged()
        {
            CommitActionLog("SchoolName");
        }

        private void OnSchoolCategoryChanging(SchoolCategory value)
        {
            AddActionLog("SchoolCategory", this.SchoolCategory, value, ActionType.Update);
        }

        private void OnSchoolCategoryChanged()
        {
            CommitActionLog("SchoolCategory");
        }

        private void OnDistrictNumberChanging(int? value)
        {
            AddActionLog("DistrictNumber", DistrictNumber, value, ActionType.Update);
        }

        private void OnDistrictNumberChanged()
        {
            CommitActionLog("DistrictNumber");
        }

        private void OnDescriptionIdChanging(int? value)
        {
            AddActionLog("DescriptionId", DescriptionId, value, ActionType.Update);
        }

        private void OnDescriptionIdChanged()
        {
            CommitActionLog("DescriptionId");
        }

        /// <summary>
        /// Both references start empty and unloaded, which the Community setter checks through
        /// HasLoadedOrAssignedValue.
        /// </summary>
        public CommunitySchool()
        {
            this._Remark = default(EntityRef<Remark>);
            this.community = default(EntityRef<Community>);
            OnCreated();
        }

        /// <summary>
        /// The database generates this key and AutoSync.OnInsert reads it back after insert;
        /// UpdateCheck.Never leaves it out of the optimistic concurrency check.
        /// </summary>
        [Column(Name = "CommunitySchoolsID", Storage = "id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
        public int Id
        {
            get
            {
                return this.id;
            }

            set
            {
                // Assigning the current value does nothing, so no log entry and no events are
                // produced.
                if (this.id != value)
                {
                    // The changing hook and SendPropertyChanging come before the assignment so
                    // listeners, including the DataContext, still see the original value.
                    this.OnIdChanging(value);
                    this.SendPropertyChanging();
                    this.id = value;
                    this.SendPropertyChanged("Id");
                    this.OnIdChanged();
                }
            }
        }

        /// <summary>
        /// Foreign key to the community; the Community setter below can also write this field
        /// directly.
        /// </summary>
        [Column(Name = "CommunityID", Storage = "communityId", DbType = "Int NOT NULL")]
        public int CommunityId
        {
            get
            {
                return this.communityId;
            }

            set
            {
                if (this.communityId != value)
                {
                    this.OnCommunityIdChanging(value);
                    this.SendPropertyChanging();
                    this.communityId = value;
                    this.SendPropertyChanged("CommunityId");
                    this.OnCommunityIdChanged();
                }
            }
        }

        [Column(Storage = "name", DbType = "NVarChar(150)")]
        public string SchoolName
        {
            get
            {
                return this.name;
            }

            set
            {
                // String inequality compares contents, so assigning an equal string that is a
                // different instance is not treated as a change.
                if (this.name != value)
                {
                    this.OnSchoolNameChanging(value);
                    this.SendPropertyChanging();
                    this.name = value;
                    this.SendPropertyChanged("SchoolName");
                    this.OnSchoolNameChanged();
                }
            }
        }

        /// <summary>
        /// The enum is stored as its int value in the column.
        /// </summary>
        [Column(Storage = "schoolCategory", DbType = "int", CanBeNull = true)]
        public SchoolCategory SchoolCategory
        {
            get
            {
                return this.schoolCategory;
            }

            set
            {
                if (this.schoolCategory != value)
                {
                    this.OnSchoolCategoryChanging(value);
                    this.SendPropertyChanging();
                    this.schoolCategory = value;
                    this.SendPropertyChanged("SchoolCategory");
                    this.OnSchoolCategoryChanged();
                }
            }
        }

        [Column(Storage = "district", DbType = "int")]
        public int? DistrictNumber
        {
            get
            {
                return this.district;
            }

            set
            {
                // Lifted comparison of nullables: null to 5 counts as a change, null to null does
                // not.
                if (this.district != value)
                {
                    this.OnDistrictNumberChanging(value);
                    this.SendPropertyChanging();
                    this.district = value;
                    this.SendPropertyChanged("DistrictNumber");
                    this.OnDistrictNumberChanged();
                }
            }
        }

        [Column(Name = "DescriptionID", Storage = "descriptionId", DbType = "Int")]
        public int? DescriptionId
        {
            get
            {
                return this.descriptionId;
            }

            set
            {
                if (this.descriptionId != value)
                {
                    this.OnDescriptionIdChanging(value);
                    this.SendPropertyChanging();
                    this.descriptionId = value;
                    this.SendPropertyChanged("DescriptionId");
                    this.OnDescriptionIdChanged();
                }
            }
        }

        /// <summary>
        /// Joins DescriptionId to Remark.Id; this setter only swaps the loaded entity and raises
        /// events, so it makes no action-log entry.
        /// </summary>
        [Association(Name = "Remark_CommunitySchool", Storage = "_Remark", ThisKey = "DescriptionId", OtherKey = "Id", IsForeignKey = true)]
        public Remark Remark
        {
            get
            {
                return this._Remark.Entity;
            }

            set
            {
                if (this._Remark.Entity != value)
                {
                    this.SendPropertyChanging();
                    this._Remark.Entity = value;
                    this.SendPropertyChanged("Remark");
                }
            }
        }

        [Association(Name = "Community_CommunitySchool", Storage = "community", ThisKey = "CommunityId", OtherKey = "Id", IsForeignKey = true)]
        public Community Community
        {
            get
            {
                return this.community.Entity;
            }

            set
            {
                Community previousValue = this.community.Entity;
                // The second test lets the first assignment run even when the new value equals the
                // empty default, marking the reference as assigned.
                if (previousValue != value || this.community.HasLoadedOrAssignedValue == false)
                {
                    this.SendPropertyChanging();
                    // Detaches from the old community's collection first so the school does not
                    // stay listed under two communities.
                    if (previousValue != null)
                    {
                        this.community.Entity = null;
                        previousValue.CommunitySchools.Remove(this);
                    }

                    this.community.Entity = value;
                    if (value != null)
                    {
                        value.CommunitySchools.Add(this);
                        // Writes the field directly, bypassing the CommunityId setter, so moving
                        // to another community records no CommunityId log entry or CommunityId
                        // change events.
                        this.communityId = value.Id;
                    }
                    else
                    {
                        // Clearing the community resets the key to 0.
                        this.communityId = default(int);
                    }

                    this.SendPropertyChanged("Community");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Sends the shared empty-name args instead of the property name, so no allocation happens
        /// per change.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Sets the object id before moving logs so the entries are tied to this row; after an
        /// insert Id holds the value AutoSync read back.
        /// </summary>
        internal void Save()
        {
            SetObjectId(Id);
            AddLogsToCurrentTransaction();
            // Reading Remark may load it from the database; when DescriptionId matches no row it
            // stays null and only this entity's logs are saved.
            if (Remark != null)
            {
                Remark.Save();
            }
        }

        #region Services

        /// <summary>
        /// Each call makes a new Factory; the query is deferred and runs against that factory's
        /// context when enumerated.
        /// </summary>
        public static IQueryable<CommunitySchool> AllCommunitySchools()
        {
            Factory factory = new Factory();
            return factory.FactoryContext.CommunitySchools;
        }

        /// <summary>
        /// This method is used to get school district ONLY.
        /// </summary>
        /// <param name="propertyId">Listing</param>
        /// <returns>School district</returns>
        public static CommunitySchool GetSchoolDistrict(int propertyId)
        {
            // Selects the property by id, expands to every school of its community, keeps only
            // SchoolDistrict rows and takes one. For a community with an elementary school and two
            // district rows, the district row returned first is chosen. Take(1) keeps
            // SingleOrDefault from throwing on several matches, and it returns null when there are
            // none.
            return Factory.GetEntities<Property>(null)
                         .Where(p => p.Id == propertyId)
                         .SelectMany(p => p.Community.CommunitySchools,
                         (p, cs) => new { p, cs }
                         ).Where(h => h.cs.SchoolCategory == SchoolCategory.SchoolDistrict).Select(h => h.cs).Take(1).SingleOrDefault();
        }

        #endregion

        /// <summary>
        /// One static instance shared by all entities and reused by every SendPropertyChanging
        /// call.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
