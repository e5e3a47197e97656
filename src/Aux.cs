/*
 * Maps rows of one LINQ to SQL table that holds many kinds of lookup values, and builds the
 * queries, word lists and caches that read and change them. Each mapped property setter runs the
 * same steps: a changing hook records an action log entry, listeners are told, the field is
 * stored, listeners are told again, and a changed hook commits the log entry. EntitySets and the
 * Parent reference keep both sides of each link in step through attach and detach callbacks. The
 * static helpers query through Factory, cache results with CacheUtil under string keys, and fall
 * back to rows from other sites or with no site when the asked-for site has none. ClearCache drops
 * some of those keys after a save or delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using ralmeVio.DataCore;
using ralmeVio.Data.DataContext;
using ralmeVio.Log.DAO;
using ralmeVio.Log;

namespace ralmeVio.Data.Entities
{
    // LINQ to SQL reads the discriminator column (the Type property) and creates the subclass
    // whose Code matches the stored value; code "1" and any code not listed here produce a plain
    // Aux because of IsDefault. A new subclass needs its own mapping line with a code no other
    // line uses.
    [Table(Name = "dbo.Aux")]
    [InheritanceMapping(Code = "1", Type = typeof(Aux), IsDefault = true)]
    [InheritanceMapping(Code = "5", Type = typeof(City))]
    [InheritanceMapping(Code = "4", Type = typeof(County))]
    [InheritanceMapping(Code = "3", Type = typeof(State))]
    [InheritanceMapping(Code = "6", Type = typeof(Zip))]
    [InheritanceMapping(Code = "7", Type = typeof(CoolingType))]
    [InheritanceMapping(Code = "8", Type = typeof(CoolingTypeFuel))]
    [InheritanceMapping(Code = "9", Type = typeof(HeatingType))]
    [InheritanceMapping(Code = "10", Type = typeof(HeatingTypeFuel))]
    [InheritanceMapping(Code = "11", Type = typeof(Metering))]
    [InheritanceMapping(Code = "12", Type = typeof(RoomCategory))]
    [InheritanceMapping(Code = "13", Type = typeof(Sewer))]
    [InheritanceMapping(Code = "14", Type = typeof(Water))]
    [InheritanceMapping(Code = "15", Type = typeof(WaterHeating))]
    [InheritanceMapping(Code = "16", Type = typeof(ActivityType))]
    [InheritanceMapping(Code = "17", Type = typeof(Languages))]
    [InheritanceMapping(Code = "18", Type = typeof(PropertyStyle))]
    [InheritanceMapping(Code = "19", Type = typeof(TypeSale))]
    [InheritanceMapping(Code = "20", Type = typeof(BusinessType))]
    [InheritanceMapping(Code = "30", Type = typeof(GarageType))]
    [InheritanceMapping(Code = "22", Type = typeof(BasementType))]
    [InheritanceMapping(Code = "23", Type = typeof(PoolType))]
    [InheritanceMapping(Code = "24", Type = typeof(RentalType))]
    [InheritanceMapping(Code = "25", Type = typeof(ElectricType))]
    [InheritanceMapping(Code = "26", Type = typeof(GasType))]
    [InheritanceMapping(Code = "27", Type = typeof(StreetDir))]
    [InheritanceMapping(Code = "28", Type = typeof(StreetSfx))]
    [InheritanceMapping(Code = "29", Type = typeof(Zoning))]
    [InheritanceMapping(Code = "31", Type = typeof(NrOfFamilies))]
    [InheritanceMapping(Code = "40", Type = typeof(DetAtt))]
    [InheritanceMapping(Code = "32", Type = typeof(DiningRoom))]
    [InheritanceMapping(Code = "34", Type = typeof(FinishedBsmt))]
    [InheritanceMapping(Code = "35", Type = typeof(Driveway))]
    [InheritanceMapping(Code = "33", Type = typeof(OpenPrivateOrCMA))]
    [InheritanceMapping(Code = "36", Type = typeof(Lease))]
    [InheritanceMapping(Code = "41", Type = typeof(SchoolDistrict))]
    [InheritanceMapping(Code = "44", Type = typeof(TypeOwnership))]
    [InheritanceMapping(Code = "45", Type = typeof(LevelRolling))]
    [InheritanceMapping(Code = "46", Type = typeof(PavedUnpaved))]
    [InheritanceMapping(Code = "47", Type = typeof(WoodedCleared))]
    [InheritanceMapping(Code = "48", Type = typeof(SaleRent))]
    [InheritanceMapping(Code = "49", Type = typeof(PropertyTypeOther))]
    [InheritanceMapping(Code = "50", Type = typeof(BankPrivate))]
    [InheritanceMapping(Code = "51", Type = typeof(Carpet))]
    public class Aux : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {

        // One shared args object with an empty property name serves every PropertyChanging raise,
        // so no object is allocated per change; listeners cannot tell from it which property is
        // changing.
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        // Backing field for the database-generated key; it stays 0 until the row is inserted.
        private int id;

        // Backing field for the discriminator value that chooses the subclass when the row is
        // loaded.
        private AuxType auxType;

        private string name;

        // Nullable number that the list queries pass to OrderBy next to Name.
        private System.Nullable<int> weight;

        // Foreign key to the parent row in the same table; the Parent setter writes this field
        // directly.
        private System.Nullable<int> parentId;

        private string shortName;

        // Owning site; the list and name lookups fall back to rows where this is null, or to any
        // site, when the asked-for site has no rows.
        private System.Nullable<int> siteId;

        // Setting this through MlsId writes no action log entry, unlike the other mapped columns.
        private System.Nullable<int> mlsId;

        // Utility rows whose MeteringId equals this row's Id.
        private EntitySet<Utility> meterings;

        // Aux rows whose ParentId equals this row's Id; it is the other side of the Parent
        // reference.
        private EntitySet<Aux> childs;

        // Room rows whose CategoryId equals this row's Id.
        private EntitySet<Room> _Rooms;

        // Reference to the row named by parentId, loaded or assigned through the Parent property.
        private EntityRef<Aux> parent;

        // Runs before the field changes, so this.Id still holds the old value and the log entry
        // gets both old and new; an equal value writes nothing.
        private void OnIdChanging(int value)
        {
            if (this.Id != value)
            {
                AddActionLog("Id", this.Id, value, ActionType.Change);
            }

        }

        // Runs after the new value is stored; it commits the pending entry that OnIdChanging added
        // under the same property name.
        private void OnIdChanged()
        {
            CommitActionLog("Id");
        }
        // The discriminator gets the same log steps as the other columns; the old and new AuxType
        // values go into the entry.
        private void OnTypeChanging(AuxType value)
        {
            if (this.Type != value)
            {
                AddActionLog("Type", this.Type, value, ActionType.Change);
            }
        }

        // Pairs with OnTypeChanging: the entry is committed only once the field holds the new
        // value.
        private void OnTypeChanged()
        {
            CommitActionLog("Type");
        }

        // String compare uses value equality, so setting the same text again adds no entry.
        private void OnNameChanging(string value)
        {
            if (this.Name != value)
            {
                AddActionLog("Name", this.Name, value, ActionType.Change);
            }

        }

        // Commits the "Name" entry after the stored value and the change events are done.
        private void OnNameChanged()
        {
            CommitActionLog("Name");
        }

        // Nullable compare: null to null is equal and adds nothing, while null to 0 differs and is
        // logged.
        private void OnWeightChanging(System.Nullable<int> value)
        {
            if (this.Weight != value)
            {
                AddActionLog("Weight", this.Weight, value, ActionType.Change);
            }

        }

        // Commits the "Weight" entry added by OnWeightChanging.
        private void OnWeightChanged()
        {
            CommitActionLog("Weight");
        }

        // Only a change made through the ParentId setter reaches this hook; the Parent setter
        // writes the field directly and skips it.
        private void OnParentIdChanging(System.Nullable<int> value)
        {
            if (this.ParentId != value)
            {
                AddActionLog("ParentId", this.ParentId, value, ActionType.Change);
            }

        }

        // Commits the "ParentId" entry after the new key is stored.
        private void OnParentIdChanged()
        {
            CommitActionLog("ParentId");
        }
        // Logs old and new short names only when they differ.
        private void OnShortNameChanging(string value)
        {
            if (this.ShortName != value)
            {
                AddActionLog("ShortName", this.ShortName, value, ActionType.Change);
            }
        }

        // Commits the "ShortName" entry.
        private void OnShortNameChanged()
        {
            CommitActionLog("ShortName");
        }

        // Logs a move of the row to another site, including to or from null.
        private void OnSiteIdChanging(System.Nullable<int> value)
        {
            if (this.SiteId != value)
            {
                AddActionLog("SiteId", this.SiteId, value, ActionType.Change);
            }

        }

        // Commits the "SiteId" entry.
        private void OnSiteIdChanged()
        {
            CommitActionLog("SiteId");
        }
        // Each EntitySet gets attach and detach callbacks, so adding a row to a collection sets
        // that row's reference back to this one and removing it clears that reference. The parent
        // reference starts empty, so LINQ to SQL can load it later or a caller can assign it.
        public Aux()
        {
            this.meterings = new EntitySet<Utility>(new Action<Utility>(this.attachmeterings), new Action<Utility>(this.detachmeterings));
            this.childs = new EntitySet<Aux>(new Action<Aux>(this.attachchilds), new Action<Aux>(this.detachchilds));


            this._Rooms = new EntitySet<Room>(new Action<Room>(this.attach_Rooms), new Action<Room>(this.detach_Rooms));
            this.parent = default(EntityRef<Aux>);
        }

        // IsDbGenerated with AutoSync.OnInsert copies the key the database makes back into the
        // object after insert; until then Id is 0, which is how SaveOrUpdateEntity tells a new row
        // from an existing one.
        [Column(Name = "ID", Storage = "id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
        public int Id
        {
            get
            {
                return this.id;
            }
            set
            {
                // Order matters: the changing hook must read the old value, the changing event
                // must come before the field is written, and the commit must come after it.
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

        // IsDiscriminator makes this the column that picks the subclass; changing it on a loaded
        // object does not change the object's CLR type, only what the row becomes when it is read
        // again.
        [Column(Storage = "auxType", DbType = "Int", CanBeNull = true, UpdateCheck = UpdateCheck.Never, IsDiscriminator = true)]
        public AuxType Type
        {
            get
            {
                return this.auxType;
            }
            set
            {
                // An equal value skips the hooks and events, so no empty log entries are made.
                if (this.auxType != value)
                {
                    this.OnTypeChanging(value);
                    this.SendPropertyChanging();
                    this.auxType = value;
                    this.SendPropertyChanged("Type");
                    this.OnTypeChanged();
                }
            }
        }

        // Mapped to NVarChar(50); UpdateCheck.Never keeps this column out of the optimistic
        // concurrency check on update.
        [Column(Storage = "name", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                // Same order as the Id setter: log, notify, store, notify, commit.
                if ((this.name != value))
                {
                    this.OnNameChanging(value);
                    this.SendPropertyChanging();
                    this.name = value;
                    this.SendPropertyChanged("Name");
                    this.OnNameChanged();
                }
            }
        }

        // Nullable int column; a null weight is a valid stored value.
        [Column(Storage = "weight", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<int> Weight
        {
            get
            {
                return this.weight;
            }
            set
            {
                // Nullable inequality covers null on either side.
                if ((this.weight != value))
                {
                    this.OnWeightChanging(value);
                    this.SendPropertyChanging();
                    this.weight = value;
                    this.SendPropertyChanged("Weight");
                    this.OnWeightChanged();
                }
            }
        }

        // Setting this key does not change the loaded Parent object or the parent's Childs
        // collection; only the Parent setter keeps both sides in step.
        [Column(Name = "ParentID", Storage = "parentId", DbType = "int", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<int> ParentId
        {
            get
            {
                return this.parentId;
            }
            set
            {
                // Same log, notify, store, notify, commit order as the other columns.
                if ((this.parentId != value))
                {
                    this.OnParentIdChanging(value);
                    this.SendPropertyChanging();
                    this.parentId = value;
                    this.SendPropertyChanged("ParentId");
                    this.OnParentIdChanged();
                }
            }
        }

        // Mapped to NVarChar(50) and left out of the concurrency check.
        [Column(Storage = "shortName", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
        public string ShortName
        {
            get
            {
                return this.shortName;
            }
            set
            {
                // Same log, notify, store, notify, commit order.
                if ((this.shortName != value))
                {
                    this.OnShortNameChanging(value);
                    this.SendPropertyChanging();
                    this.shortName = value;
                    this.SendPropertyChanged("ShortName");
                    this.OnShortNameChanged();
                }
            }
        }

        // With no UpdateCheck given, this column keeps LINQ to SQL's default check, so it takes
        // part in the concurrency check on update, unlike the columns marked Never.
        [Column(Storage = "siteId", DbType = "int")]
        public System.Nullable<int> SiteId
        {
            get
            {
                return this.siteId;
            }
            set
            {
                // Same log, notify, store, notify, commit order.
                if ((this.siteId != value))
                {
                    this.OnSiteIdChanging(value);
                    this.SendPropertyChanging();
                    this.siteId = value;
                    this.SendPropertyChanged("SiteId");
                    this.OnSiteIdChanged();
                }
            }
        }

        // Also keeps the default update check.
        [Column(Storage = "mlsId", DbType = "int")]
        public System.Nullable<int> MlsId
        {
            get
            {
                return this.mlsId;
            }
            set
            {
                // Only the events are raised here; no changing or changed hook runs, so no action
                // log entry is made.
                if ((this.mlsId != value))
                {
                    this.SendPropertyChanging();
                    this.mlsId = value;
                    this.SendPropertyChanged("MlsId");
                }
            }
        }

        // Assign replaces the contents; rows that leave go through detachmeterings and rows that
        // join go through attachmeterings.
        [Association(Name = "Aux_Utility", Storage = "meterings", ThisKey = "Id", OtherKey = "MeteringId")]
        public EntitySet<Utility> Meterings
        {
            get
            {
                return this.meterings;
            }
            set
            {
                this.meterings.Assign(value);
            }
        }

        // Self-association on the same table: children are rows whose ParentID equals this Id.
        [Association(Name = "Aux_Aux", Storage = "childs", ThisKey = "Id", OtherKey = "ParentId")]
        public EntitySet<Aux> Childs
        {
            get
            {
                return this.childs;
            }
            set
            {
                this.childs.Assign(value);
            }
        }

        // Assign runs detach_Rooms and attach_Rooms for the rows that leave and join.
        [Association(Name = "Aux_Room", Storage = "_Rooms", ThisKey = "Id", OtherKey = "CategoryId")]
        public EntitySet<Room> Rooms
        {
            get
            {
                return this._Rooms;
            }
            set
            {
                this._Rooms.Assign(value);
            }
        }

        // IsForeignKey makes this the side that owns ParentID; the setter below also updates the
        // parentId field and the Childs collections on both parents.
        [Association(Name = "Aux_Aux", Storage = "parent", ThisKey = "ParentId", OtherKey = "Id", IsForeignKey = true)]
        public Aux Parent
        {
            get
            {
                return this.parent.Entity;
            }
            set
            {
                Aux previousValue = this.parent.Entity;
                // The HasLoadedOrAssignedValue test lets the first assignment run even when it
                // equals the current empty value, so the reference counts as assigned afterwards.
                if (((previousValue != value) 
                            || (this.parent.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before Remove on purpose: Remove calls
                        // detachchilds, which sets Parent to null again; previousValue is then
                        // null, the value is null and the reference is already assigned, so that
                        // nested call does nothing and cannot recurse.
                        this.parent.Entity = null;
                        previousValue.Childs.Remove(this);
                    }
                    // Assigning before Add ends the loop the same way: attachchilds sets Parent to
                    // value, which now equals the stored entity, so the nested call returns at
                    // once.
                    this.parent.Entity = value;
                    if ((value != null))
                    {
                        value.Childs.Add(this);
                        // The field is written directly, so no ParentId log entry and no ParentId
                        // change event are raised; the key comes from the parent's current Id.
                        this.parentId = value.Id;
                    }
                    else
                    {
                        // A null parent leaves a null foreign key.
                        this.parentId = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Parent");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        // Virtual so subclasses can change how listeners are told; it always sends the shared args
        // with no property name.
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        // Unlike the changing event, each raise carries the property name in a new args object.
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        // EntitySet calls this when a Utility joins Meterings; it sets the back reference to this
        // row.
        private void attachmeterings(Utility entity)
        {
            this.SendPropertyChanging();
            entity.Metering = this;
        }

        // Called when a Utility leaves Meterings; it clears the back reference.
        private void detachmeterings(Utility entity)
        {
            this.SendPropertyChanging();
            entity.Metering = null;
        }

        // Called when a row joins Childs; setting the child's Parent would add the child again,
        // but the Parent setter's equality guard stops that second pass.
        private void attachchilds(Aux entity)
        {
            this.SendPropertyChanging();
            entity.Parent = this;
        }

        // Called when a row leaves Childs; the child's Parent setter then finds the reference
        // already cleared and does nothing more.
        private void detachchilds(Aux entity)
        {
            this.SendPropertyChanging();
            entity.Parent = null;
        }


        // Called when a Room joins Rooms; it points the room's RoomCategory at this row.
        private void attach_Rooms(Room entity)
        {
            this.SendPropertyChanging();
            entity.RoomCategory = this;
        }

        // Called when a Room leaves Rooms; it clears RoomCategory.
        private void detach_Rooms(Room entity)
        {
            this.SendPropertyChanging();
            entity.RoomCategory = null;
        }

        // Returns the string that the context method RewriteExpressionFromAux writes into its ref
        // argument for this site and type. The delegate builds the value cached under a key made
        // of both numbers, for example "RewriteExpressionFromAux_SiteId:3_AuxType:27" for site 3
        // and type 27.
        public static string RewriteExpressionFromAux(int siteId, int auxType)
        {
            var caching = new CacheUtil();
            var cacheKey = string.Format("RewriteExpressionFromAux_SiteId:{0}_AuxType:{1}", siteId, auxType);
            var retVal = string.Empty;

            retVal = caching.GetFromCache<string>(cacheKey, () =>
            {
                var factory = new Factory();
                string q = "";
                factory.FactoryContext.RewriteExpressionFromAux(siteId, auxType, ref q);
                retVal = q;
                return retVal;
            });

            return retVal;
        }

        #region Dictionaries Methods

        // Builds a lookup from lower-cased variants of each stored name back to the stored name.
        // Every name gives its lower-cased form, the form with dots removed, and for names with a
        // space the forms with spaces turned into hyphens. For example, "St. Louis" gives "st.
        // louis", "st louis", "st.-louis" and "st-louis", all mapping to "St. Louis".
        public static Dictionary<string, string> DecodeDictionaryFromAux(int auxType, int siteId)
        {
            var caching = new CacheUtil();
            var cacheKey = string.Format("DecodeDictionaryFromAux_AuxType:{0}_SiteId:{1}", auxType, siteId);
            var retVal = new Dictionary<string, string>();

            retVal = caching.GetFromCache<Dictionary<string, string>>(cacheKey, () =>
            {
                var context = new Factory();
                // Names of the given type for the site, each once.
                var values = context.FactoryContext.Auxes.Where(a => a.Type == (AuxType)auxType && a.SiteId == siteId).Select(a => a.Name).Distinct().ToList();
                // Names that contain "s. ", "e. ", "w. " or "n. " are also added with those pieces
                // spelled out as South, East, West and North; for example "w. end" becomes "West
                // end" and gets its own set of variant keys.
                var nValues = context.FactoryContext.Auxes.Where(a => a.Type == (AuxType)auxType && a.SiteId == siteId && (a.Name.Contains("s. ") || a.Name.Contains("e. ") || a.Name.Contains("w. ") || a.Name.Contains("n. ")))
                    .Select(a => a.Name.Replace("s. ", "South ").Replace("e. ", "East ").Replace("w. ", "West ").Replace("n. ", "North ")).Distinct().ToList();

                // When the site has no names of this type, both lists are rebuilt from all rows of
                // the type, whatever their site.
                if (values.Count() < 1)
                {
                    values = context.FactoryContext.Auxes.Where(a => a.Type == (AuxType)auxType).Select(a => a.Name).Distinct().ToList();
                    nValues = context.FactoryContext.Auxes.Where(a => a.Type == (AuxType)auxType && (a.Name.Contains("s. ") || a.Name.Contains("e. ") || a.Name.Contains("w. ") || a.Name.Contains("n. ")))
                        .Select(a => a.Name.Replace("s. ", "South ").Replace("e. ", "East ").Replace("w. ", "West ").Replace("n. ", "North ")).Distinct().ToList();
                }

                // The expanded names come after the stored ones, so a stored name keeps any key
                // that both would produce.
                values.AddRange(nValues);

                foreach (var item in values)
                {
                    // Each key is added only if missing, so the first name to produce a variant
                    // owns it and later duplicates are skipped without error.
                    if (!retVal.ContainsKey(item.ToLower()))
                    {
                        retVal.Add(item.ToLower(), item);
                    }
                    
                    // Dropping dots lets "st louis" find "St. Louis"; for a name without dots this
                    // key equals the one above and is skipped.
                    if (!retVal.ContainsKey(item.Replace(".", "").ToLower()))
                    {
                        retVal.Add(item.Replace(".", "").ToLower(), item);
                    }

                    // Hyphen variants are only made for names that contain a space.
                    if (item.Contains(" ") && !retVal.ContainsKey(item.Replace(" ", "-").ToLower()))
                    {
                        retVal.Add(item.Replace(" ", "-").ToLower(), item);
                    }

                    if (item.Contains(" ") && !retVal.ContainsKey(item.Replace(".", "").Replace(" ", "-").ToLower()))
                    {
                        retVal.Add(item.Replace(".", "").Replace(" ", "-").ToLower(), item);
                    }
                }

                return retVal;
            });

            return retVal;
        }

        // Uses the same keys as DecodeDictionaryFromAux but maps each one to the name with spaces
        // turned into hyphens and dots removed. For "St. Louis", all four keys ("st. louis", "st
        // louis", "st.-louis", "st-louis") map to "St-Louis". Its cache key has its own prefix, so
        // the two dictionaries are cached apart.
        public static Dictionary<string, string> RewriteDictionaryFromAux(int auxType, int siteId)
        {
            var caching = new CacheUtil();
            var cacheKey = string.Format("RewriteDictionaryFromAux_AuxType:{0}_{1}", auxType, siteId);
            var retVal = new Dictionary<string, string>();

            retVal = caching.GetFromCache<Dictionary<string, string>>(cacheKey, () =>
            {
                var context = new Factory();
                // Same site query and same fallback to all sites as in DecodeDictionaryFromAux.
                var values = context.FactoryContext.Auxes.Where(a => a.Type == (AuxType)auxType && a.SiteId == siteId).Select(a => a.Name).Distinct().ToList();
                var nValues = context.FactoryContext.Auxes.Where(a => a.Type == (AuxType)auxType && a.SiteId == siteId && (a.Name.Contains("s. ") || a.Name.Contains("e. ") || a.Name.Contains("w. ") || a.Name.Contains("n. ")))
                    .Select(a => a.Name.Replace("s. ", "South ").Replace("e. ", "East ").Replace("w. ", "West ").Replace("n. ", "North ")).Distinct().ToList();

                if (values.Count() < 1)
                {
                    values = context.FactoryContext.Auxes.Where(a => a.Type == (AuxType)auxType).Select(a => a.Name).Distinct().ToList();
                    nValues = context.FactoryContext.Auxes.Where(a => a.Type == (AuxType)auxType && (a.Name.Contains("s. ") || a.Name.Contains("e. ") || a.Name.Contains("w. ") || a.Name.Contains("n. ")))
                        .Select(a => a.Name.Replace("s. ", "South ").Replace("e. ", "East ").Replace("w. ", "West ").Replace("n. ", "North ")).Distinct().ToList();
                }

                values.AddRange(nValues);

                // The first name to produce a key keeps it; later names that give the same key are
                // skipped.
                foreach (var item in values)
                {
                    if (!retVal.ContainsKey(item.ToLower()))
                    {
                        // Hyphens first, then dots removed, so "St. Louis" gives "St.-Louis" and
                        // then "St-Louis".
                        retVal.Add(item.ToLower(), item.Replace(" ", "-").Replace(".", ""));
                    }

                    if (!retVal.ContainsKey(item.Replace(".", "").ToLower()))
                    {
                        // Dots removed first, then hyphens; the value matches the line above for
                        // the same name.
                        retVal.Add(item.Replace(".", "").ToLower(), item.Replace(".", "").Replace(" ", "-"));
                    }

                    if (item.Contains(" ") && !retVal.ContainsKey(item.Replace(" ", "-").ToLower()))
                    {
                        retVal.Add(item.Replace(" ", "-").ToLower(), item.Replace(" ", "-").Replace(".", ""));
                    }

                    if (item.Contains(" ") && !retVal.ContainsKey(item.Replace(".", "").Replace(" ", "-").ToLower()))
                    {
                        retVal.Add(item.Replace(".", "").Replace(" ", "-").ToLower(), item.Replace(".", "").Replace(" ", "-"));
                    }
                }

                return retVal;
            });

            return retVal;
        }
        
        // Returns the plain name list for the type and site followed by the expanded South, East,
        // West or North forms, with the same fallback to all sites when the site has none. Each
        // list has no repeats within itself, but a name can appear in both.
        public static List<string> GetDictionary(AuxType auxType, int siteId)
        {
            var caching = new CacheUtil();
            var cacheKey = string.Format("GetDictionary_AuxType:{0}_{1}", auxType, siteId);
            var retVal = new List<string>();

            return caching.GetFromCache<List<string>>(cacheKey, () =>
            {
                var context = new Factory();
                var values = context.FactoryContext.Auxes.Where(a => a.Type == auxType && a.SiteId == siteId).Select(a => a.Name).Distinct().ToList();
                var nValues = context.FactoryContext.Auxes.Where(a => a.Type == auxType && a.SiteId == siteId && (a.Name.Contains("s. ") || a.Name.Contains("e. ") || a.Name.Contains("w. ") || a.Name.Contains("n. ")))
                    .Select(a => a.Name.Replace("s. ", "South ").Replace("e. ", "East ").Replace("w. ", "West ").Replace("n. ", "North ")).Distinct().ToList();

                if (values.Count() < 1)
                {
                    values = context.FactoryContext.Auxes.Where(a => a.Type == auxType).Select(a => a.Name).Distinct().ToList();
                    nValues = context.FactoryContext.Auxes.Where(a => a.Type == auxType && (a.Name.Contains("s. ") || a.Name.Contains("e. ") || a.Name.Contains("w. ") || a.Name.Contains("n. ")))
                        .Select(a => a.Name.Replace("s. ", "South ").Replace("e. ", "East ").Replace("w. ", "West ").Replace("n. ", "North ")).Distinct().ToList();
                }

                values.AddRange(nValues);
                return values;
            });
        }

        // Returns each name of State rows once, across all sites, under one fixed cache key; the
        // TEntity argument plays no part in the query or the key.
        public static List<string> GetStates<TEntity>() where TEntity : Aux
        {
            var caching = new CacheUtil();
            var cacheKey = string.Format("States_AuxType:{0}", AuxType.State.ToString());
            var retVal = new List<string>();

            retVal = caching.GetFromCache<List<string>>(cacheKey, () =>
            {
            var factory = new Factory();
            var state = factory.FactoryContext.Auxes.Where(a => a.Type == AuxType.State).Select(a => a.Name).Distinct();
            if (state.Count() < 1)
            {
                state = factory.FactoryContext.Auxes.Where(a => a.Type == AuxType.State).Select(a => a.Name).Distinct();
            }

                // Contains on the list keeps the names unique as they are copied into retVal.
                foreach (var item in state)
                {
                    if (!retVal.Contains(item))
                    {
                        retVal.Add(item);
                    }
                }

                return retVal;
            });
            return retVal;
        }

        #endregion

        #region Queries Methods
        // An int parent id and no site; it goes to the two-argument nullable overload and on to
        // the full List.
        public static IEnumerable<TEntity> List<TEntity>(int parent) where TEntity : Aux
        {
            return List<TEntity>(parent, default(int?));
        }

        // A null parent reaches List(Aux parent), which passes a null parent id, so the full List
        // returns rows with no site.
        public static IEnumerable<TEntity> List<TEntity>() where TEntity : Aux
        {
            return List<TEntity>(null);
        }

        // No parent and the given site; the full List tries that site first and then falls back to
        // rows with no site.
        public static IEnumerable<TEntity> ListBySite<TEntity>(int siteId) where TEntity : Aux
        {
            return Aux.List<TEntity>(default(int?), siteId);
        }

        // Uses the parent's Id, or no parent filter when parent is null.
        public static IEnumerable<TEntity> List<TEntity>(Aux parent) where TEntity : Aux
        {
            return List<TEntity>(parent != null ? parent.Id : default(int?), default(int?));
        }
        
        // Adds an empty criteria string and no page id, then goes through the four-argument
        // overload to the full List.
        public static IEnumerable<TEntity> List<TEntity>(Aux parent, int? siteId) where TEntity : Aux
        {
            return List<TEntity>(parent, siteId, string.Empty, default(int?));
        }

        // Passes the MLS id to the full List; with no parent, the parent id is null.
        public static IEnumerable<TEntity> List<TEntity>(Aux parent, int? siteId, int? mlsId) where TEntity : Aux
        {
            return parent != null ? List<TEntity>(parent.Id, siteId, string.Empty, default(int?), mlsId) : List<TEntity>(default(int?), siteId, string.Empty, default(int?), mlsId);
        }

        // The last step before the full List: the parent becomes its Id and the MLS id is null.
        public static IEnumerable<TEntity> List<TEntity>(Aux parent, int? siteId, string defaultCriteria, int? pageId) where TEntity : Aux
        {
            return parent != null ? List<TEntity>(parent.Id, siteId, defaultCriteria, pageId, default(int?)) : List<TEntity>(default(int?), siteId, defaultCriteria, pageId, default(int?));
        }

        // Returns one page of rows with the total count. The page index counts from zero: page 2
        // with size 20 skips 40 rows and takes 20, and a negative product is raised to 0. An
        // auxType of 0 adds no type filter.
        public static CustomDataSource GetAuxex(string querystr, int auxType, string siteId, List<OrderByStruct> orderBy, int curentPageIndex, int pageSize)
        {
            
            int startRowIndex = Math.Max(pageSize * curentPageIndex, 0);
            var auxes = new Factory().FactoryContext.Auxes.AsQueryable();
            if (auxType != 0)
                auxes = auxes.Where(q => q.Type.Equals(((AuxType)Enum.Parse(typeof(AuxType), auxType.ToString())).ToString()));

            // The string "0" selects rows with no site; any other value is parsed as an int inside
            // the query, so text that is not a number fails when the query runs.
            if (siteId == "0")
            {
                auxes = auxes.Where(q => q.SiteId == null);
            }
            else
            {
                auxes = auxes.Where(q => q.SiteId.HasValue && q.SiteId.Value.Equals(Int32.Parse(siteId)));
            }

            // Criteria and ordering are added before counting, so the total is every matching row
            // and not just the page.
            var result = auxes.AddCriteriaTree(querystr, true).AddOrder(orderBy, true);
            int totalrowCount = result.Count();
            return new CustomDataSource(result.Skip(startRowIndex).Take(pageSize).ToList(), totalrowCount);
        }

        #endregion

        // Not cached. With a site, returns the parent's children for that site, or all its
        // children when the site has none; with no site, all its children.
        public static IEnumerable<Aux> ListByParentId(Aux parent, int? siteId)
        {
            IEnumerable<Aux> result;
            var factory = new Factory();
            if (siteId.HasValue)
            {
                result = factory.FactoryContext.Auxes.Where(a => a.Parent == parent && a.SiteId == siteId).OrderBy(a => a.Name).OrderBy(a => a.Weight).ToList();

                if (result.Count() < 1)
                {
                    result = factory.FactoryContext.Auxes.Where(a => a.Parent == parent).OrderBy(a => a.Name).OrderBy(a => a.Weight).ToList();
                }
            }
            else
            {
                result = factory.FactoryContext.Auxes.Cast<Aux>().Where(a => a.Parent == parent).OrderBy(a => a.Name).OrderBy(a => a.Weight).ToList();
            }
            
            return result;
        }

        // Full List with empty criteria, no page and no MLS id.
        public static IEnumerable<TEntity> List<TEntity>(int? parentId, int? siteId) where TEntity : Aux
        {
            return List<TEntity>(parentId, siteId, string.Empty, default(int?), default(int?));
        }       
        
        // Cached list of one subclass, keyed by type name, then parent id, site id and MLS id when
        // given, then page id and criteria when both are given. For City with parent 12 and site 3
        // the key is the City type's full name followed by "_12_3". Inside, each branch tries the
        // narrowest match first and widens only when the result is empty.
        public static IEnumerable<TEntity> List<TEntity>(int? parentId, int? siteId, string defaultCriteria, int? pageId, int? mlsId) where TEntity : Aux
        {
            var caching = new CacheUtil();
            var cacheKey = string.Empty;

            // A parent id and a site id both add "_n" with no label, so ClearCache's parent and
            // site keys have the same shape.
            if (parentId.HasValue)
                cacheKey = string.Format("{0}_{1}", typeof(TEntity).FullName, parentId);
            else
                cacheKey = string.Format("{0}", typeof(TEntity).FullName);

            if (siteId.HasValue)
                cacheKey = cacheKey + string.Format("_{0}", siteId);

            if (mlsId.HasValue)
                cacheKey = cacheKey + string.Format("_{0}", mlsId);

            // The page and filter part is added only when both are present.
            if (pageId.HasValue && !string.IsNullOrEmpty(defaultCriteria))
                cacheKey = cacheKey + string.Format("_PageId:{0}_Filter:{1}", pageId, defaultCriteria);

            IEnumerable<TEntity> retVal = caching.GetFromCache<IEnumerable<TEntity>>(cacheKey, () =>
            {
                var factory = new Factory();
                if (parentId.HasValue)
                {
                    if (siteId.HasValue)
                    {
                        // Parent and site given: first the parent's children of this subclass on
                        // that site, with the default criteria applied.
                        retVal = factory.FactoryContext.Auxes.Cast<Aux>().Where(a => a is TEntity && a.Parent.Id == parentId && a.SiteId == siteId).OrderBy(a => a.Name).OrderBy(a => a.Weight).Select(a => a as TEntity).AddCriteriaTree(defaultCriteria, true).ToList();

                        // No rows for the site: with an MLS id, the parent's children with that
                        // MLS id on any site are tried next.
                        if (retVal.Count() < 1)
                        {
                            if (mlsId.HasValue)
                            {
                                IQueryable<TEntity> retValWithMlsId = factory.FactoryContext.Auxes.Cast<Aux>().Where(a => a is TEntity && a.Parent.Id == parentId && a.MlsId == mlsId).OrderBy(a => a.Name).OrderBy(a => a.Weight).Select(a => a as TEntity).AddCriteriaTree(defaultCriteria, true);                                
                                retVal = retValWithMlsId.ToList();
                            }

                            // Still empty: the parent's children that have no MLS id.
                            if (retVal.Count() < 1)
                            {
                                IQueryable<TEntity> retValWithoutMlsId = factory.FactoryContext.Auxes.Cast<Aux>().Where(a => a is TEntity && a.Parent.Id == parentId && a.MlsId == null).OrderBy(a => a.Name).OrderBy(a => a.Weight).Select(a => a as TEntity).AddCriteriaTree(defaultCriteria, true);                                
                                retVal = retValWithoutMlsId.ToList();
                            }
                        }
                    }
                    else
                    {
                        // Parent but no site: all children of the subclass, narrowed to the MLS id
                        // when one is given, with no fallback.
                        if (!mlsId.HasValue)
                        {
                            IQueryable<TEntity> retVal1 = factory.FactoryContext.Auxes.Cast<Aux>().Where(a => a is TEntity && a.Parent.Id == parentId).OrderBy(a => a.Name).OrderBy(a => a.Weight).Select(a => a as TEntity).AddCriteriaTree(defaultCriteria, true);                                                            
                            retVal = retVal1.ToList();
                        }
                        else
                        {
                            IQueryable<TEntity> retVal1 = factory.FactoryContext.Auxes.Cast<Aux>().Where(a => a is TEntity && a.Parent.Id == parentId && a.MlsId == mlsId).OrderBy(a => a.Name).OrderBy(a => a.Weight).Select(a => a as TEntity).AddCriteriaTree(defaultCriteria, true);                                                            
                            retVal = retVal1.ToList();
                        }
                    }

                    return retVal;
                }
                
                // Site but no parent: the site's rows first, then rows with no site and that MLS
                // id, then rows with no site and no MLS id.
                if (siteId.HasValue)
                {
                    retVal = factory.FactoryContext.Auxes.Cast<Aux>().Where(a => a is TEntity && a.SiteId == siteId).OrderBy(a => a.Name).OrderBy(a => a.Weight).Select(a => a as TEntity).AddCriteriaTree(defaultCriteria, true).ToList();

                    if (retVal.Count() < 1)
                    {
                        if (mlsId.HasValue)
                        {
                            IQueryable<TEntity> retValWithMlsId = factory.FactoryContext.Auxes.Cast<Aux>().Where(a => a is TEntity && a.SiteId == null && a.MlsId == mlsId).OrderBy(a => a.Name).OrderBy(a => a.Weight).Select(a => a as TEntity).AddCriteriaTree(defaultCriteria, true);                            
                            retVal = retValWithMlsId.ToList();
                        }

                        if (retVal.Count() < 1)
                        {
                            IQueryable<TEntity> retValWithoutMlsId = factory.FactoryContext.Auxes.Cast<Aux>().Where(a => a is TEntity && a.SiteId == null && a.MlsId == null).OrderBy(a => a.Name).OrderBy(a => a.Weight).Select(a => a as TEntity).AddCriteriaTree(defaultCriteria, true);                            
                            retVal = retValWithoutMlsId.ToList();
                        }
                    }

                    return retVal;
                }
                // Neither parent nor site: only rows with no site, narrowed to the MLS id when one
                // is given.
                if (!mlsId.HasValue)
                {
                    IQueryable<TEntity> retValWithoutMl = factory.FactoryContext.Auxes.Cast<Aux>().Where(a => a is TEntity && a.SiteId == null).OrderBy(a => a.Name).OrderBy(a => a.Weight).Select(a => a as TEntity).AddCriteriaTree(defaultCriteria, true);                            
                    retVal = retValWithoutMl.ToList();
                }
                else
                {
                    IQueryable<TEntity> retValWithMlsId = factory.FactoryContext.Auxes.Cast<Aux>().Where(a => a is TEntity && a.SiteId == null && a.MlsId == mlsId).OrderBy(a => a.Name).OrderBy(a => a.Weight).Select(a => a as TEntity).AddCriteriaTree(defaultCriteria, true);   
                    retVal = retValWithMlsId.ToList();
                }
                return retVal;
            });

            return retVal;
        }

        // Cached per type, site and criteria string; returns rows of that type on the site
        // matching the criteria, with no fallback to other sites. TEntity only has to be a class,
        // so a type that is not an Aux row gives an empty list.
        public static IList<TEntity> ListByCriteriaString<TEntity>(int siteId, string criteriaString) where TEntity : class
        {
            IList<TEntity> retVal = null;

            var caching = new CacheUtil();
            var cacheKey = string.Format("{0}_{1}_{2}", typeof(TEntity).FullName, siteId, criteriaString);

            retVal = caching.GetFromCache<IList<TEntity>>(cacheKey, () =>
            {
                var factory = new Factory();
                IList<TEntity> val = factory.FactoryContext.Auxes.Where(a => a is TEntity && a.SiteId == (siteId)).AddCriteriaTree(criteriaString).OrderBy(a => a.Name).Select(a => a as TEntity).ToList();
                return val;
            });

            return retVal;
        }

        // Count with no parent, which counts every row of the type on any site.
        public static int Count<TEntity>() where TEntity : class
        {
            return Count<TEntity>(default(Aux));
        }

        // Loads the parent row through Factory.GetEntity by Id and counts its children of the
        // type.
        public static int Count<TEntity>(int parent) where TEntity : class
        {
            return Count<TEntity>(Factory.GetEntity<Aux, int>(parent));
        }

        // Not cached; with a parent it counts the parent's rows of the type, otherwise every row
        // of the type on any site.
        public static int Count<TEntity>(Aux parent) where TEntity : class
        {
            var retVal = 0;
            var factory = new Factory();
            if (parent != null)
                retVal = factory.FactoryContext.Auxes.Cast<Aux>().Where(a => a is TEntity && a.Parent == parent).Count();
            else
                retVal = factory.FactoryContext.Auxes.Cast<Aux>().Where(a => a is TEntity).Count();
            return retVal;
        }

        // Cached under the Aux full name and the id; the result may be any mapped subclass.
        // GetEntityByIdNoCache runs the same query without the cache.
        public static Aux GetEntityById(int id)
        {
            Aux retVal = null;
            var caching = new CacheUtil();
            retVal = caching.GetFromCache<Aux>(string.Format("{0}_{1}", typeof(Aux).FullName, id), () =>
            {
                var factory = new Factory();
                var entity = factory.FactoryContext.Auxes.Cast<Aux>().Where(a => a is Aux && a.Id == id).Select(a => a as Aux);
                return entity.FirstOrDefault();
            });
            return retVal;
        }

        // Same query as GetEntityById but always read from the database.
        public static Aux GetEntityByIdNoCache(int id)
        {
            var factory = new Factory();
            var entity = factory.FactoryContext.Auxes.Cast<Aux>().Where(a => a is Aux && a.Id == id).Select(a => a as Aux);
            return entity.FirstOrDefault();
        }

        // First row of the type with exactly this name on any site; no order is given, so with the
        // same name on several sites the choice is not fixed.
        public static TEntity GetEntityByName<TEntity>(string name) where TEntity : Aux
        {
            var factory = new Factory();
            var entity = factory.FactoryContext.Auxes.Cast<Aux>().Where(a => a is TEntity && a.Name.Equals(name)).Select(a => a as TEntity);
            return entity.FirstOrDefault();
        }


        // With a site, the row on that site wins; otherwise the first row with the name, ordered
        // by SiteId. With no site, the block below takes the first match by name on any site.
        public static TEntity GetEntityByName<TEntity>(string name, int? siteId) where TEntity : Aux
        {
            TEntity retVal;
            if (siteId.HasValue)
            {
                var factory = new Factory();
                var entity = factory.FactoryContext.Auxes.Cast<Aux>().Where(a => a is TEntity && a.Name.Equals(name) && a.SiteId.Equals(siteId)).Select(a => a as TEntity);
                retVal = entity.FirstOrDefault();
                if (retVal == null)
                {
                    var entity2 = factory.FactoryContext.Auxes.Cast<Aux>().Where(a => a is TEntity && a.Name.Equals(name)).Select(a => a as TEntity).OrderBy(a => a.SiteId);
                    retVal = entity2.FirstOrDefault();
                }

                return retVal;
            }
            {
                var factory = new Factory();
                var entity = factory.FactoryContext.Auxes.Cast<Aux>().Where(a => a is TEntity && a.Name.Equals(name)).Select(a => a as TEntity);
                retVal = entity.FirstOrDefault();
                return retVal;
            }
        }

        // Matches on name and on the stored discriminator value.
        public static TEntity GetEntityByName<TEntity>(string name, AuxType auxType) where TEntity : Aux
        {
            var factory = new Factory();
            var entity = factory.FactoryContext.Auxes.Cast<Aux>().Where(a => a is TEntity && a.Name.Equals(name) && a.Type.Equals(auxType)).Select(a => a as TEntity);
            return entity.FirstOrDefault();
        }

        // A row with Id 0 is queued for insert; otherwise only SubmitChanges runs. Caches are
        // cleared after the submit, using TEntity's full name, so the caller must pass the same
        // type it lists with for the right keys to be dropped.
        public static void SaveOrUpdateEntity<TEntity>(Aux auxEntity) where TEntity : Aux
        {
            var factory = new Factory();
            if (auxEntity.Id.Equals(0))
            {
                factory.FactoryContext.Auxes.InsertOnSubmit(auxEntity);
            }

            Factory.SubmitChanges();
            ClearCache<TEntity>(auxEntity);
        }

        // The row is read again by Id, and its stored SiteId and ParentId are used to clear caches
        // before it is removed and the change submitted.
        public static void Delete<TEntity>(Aux auxEntity) where TEntity : Aux
        {
            var factory = new Factory();
            var junk = Factory.GetEntity<Aux, int>(auxEntity.Id);
            ClearCache<TEntity>(junk);
            Factory.Remove(junk);
            Factory.SubmitChanges();
        }

        // Removes the type's bare key, then the keys with the parent id, with the site id, and
        // with both, when those values exist. Keys that also hold an MLS id or a page filter are
        // left in place.
        private static void ClearCache<TEntity>(Aux auxEntity)
        {
            int? siteId = auxEntity.SiteId;
            int? parentId = auxEntity.ParentId;
            var caching = new CacheUtil();
            var cacheKey = string.Format("{0}", typeof(TEntity).FullName);
            caching.RemoveFromCache(cacheKey);

            if (parentId.HasValue)
            {
                cacheKey = string.Format("{0}_{1}", typeof(TEntity).FullName, parentId);
                caching.RemoveFromCache(cacheKey);
            }

            if (siteId.HasValue)
            {
                cacheKey = string.Format("{0}_{1}", typeof(TEntity).FullName, siteId);
                caching.RemoveFromCache(cacheKey);
            }

            if (parentId.HasValue && siteId.HasValue)
            {
                cacheKey = string.Format("{0}_{1}_{2}", typeof(TEntity).FullName, parentId, siteId);
                caching.RemoveFromCache(cacheKey);
            }
        }
        // Adds this row's logs to the current transaction, then calls Save on the parent, if any.
        internal void Save()
        {
            // The row's Id is set on the logs before they join the current transaction; each
            // parent up the chain then does the same.
            SetObjectId(this.Id);
            this.AddLogsToCurrentTransaction();
            if (this.Parent != null)
                this.Parent.Save();
        }

        public static List<string> ListEligibleCityNames(string countyName, int siteId)
        {
            //get global list (includes cities in master and all sites)
            var globalCountyRecord = GetEntityByName<County>(countyName);
            // The global county's children of type City on every site, since no site is given.
            var globalCities = List<City>(globalCountyRecord).Select(c => c.Name);
            //get sites cities
            var siteCounty = GetEntityByName<County>(countyName, siteId);
            // The site's county, falling back to any site, then its cities on the site; when there
            // are none, List falls back to cities with no MLS id.
            var siteCities = List<City>(siteCounty, siteId).Select(c => c.Name);

            //return all after remove siteCities
            return globalCities.Except(siteCities).ToList();
        }

        public static void InsertCityForSite(string cityName, string countyName, int siteId)
        {
            // The county lookup falls back to another site when the site has no county with that
            // name.
            var county = GetEntityByName<County>(countyName, siteId);
            var city = new City();
            city.Type = AuxType.Town;
            city.Name = cityName;
            // Setting Parent also adds the city to the county's Childs through the Parent setter.
            city.Parent = county;
            city.SiteId = siteId;
            // Saved first so the city is inserted and has an Id before zips are tied to it.
            SaveOrUpdateEntity<City>(city);

            // Zips come from the first city with this name on any site, and each zip name is
            // copied as a new Zip under the new city, submitted one at a time.
            var zips = List<Zip>(GetEntityByName<City>(cityName)).ToList();

            foreach (Zip z in zips)
            {
                SaveOrUpdateEntity<Zip>(new Zip
                {
                    Type = AuxType.Zip,
                    Name = z.Name,
                    Parent = city,
                    SiteId = siteId
                });
            }
        }

        public static void RemoveCityForSite(string cityName, int siteId)
        {
            var name = GetEntityByName<City>(cityName, siteId);
            // The name lookup can fall back to another site's city, so deletion only happens when
            // the row found belongs to this site.
            if (name.SiteId == siteId)
            {
                // Zips are deleted before the city, each through Delete so its caches are cleared.
                var zips = List<Zip>(name);
                foreach (Zip z in zips)
                {
                    Delete<Zip>(z);
                }

                Delete<City>(name);
            }
        }
    }
}
