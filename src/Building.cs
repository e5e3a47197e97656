/*
 * Maps one row of the dbo.Buildings table to an object through LINQ to SQL attributes, and records
 * edits to its column values through inherited action-log calls. Every column setter follows the
 * same guarded sequence. It compares with the stored field, calls a Changing hook that passes the
 * property name, old value and new value to AddActionLog, and raises PropertyChanging. It then
 * stores the value, raises PropertyChanged, and calls a Changed hook that passes the same name to
 * CommitActionLog. Rooms and Floors are child sets keyed on Id; Window, SpaceDetail, Utility and
 * WallMaterial are single references keyed on nullable id columns. Save passes the Id and logs to
 * the base class, then saves each present related entity.
 */
using ralmeVio.DataCore;
using ralmeVio.Log;
using ralmeVio.Log.DAO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;

namespace ralmeVio.Data.Entities
{
    /// <summary>
    /// LINQ to SQL reads and writes this class against dbo.Buildings. ActionLogBase supplies
    /// AddActionLog, CommitActionLog, SetObjectId and AddLogsToCurrentTransaction, which the hooks
    /// and Save below call. Implementing INotifyPropertyChanging lets a DataContext learn of each
    /// edit from the event raised in the setter, so it does not have to compare full copies to
    /// detect changes.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.Buildings")]
    public class Building : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {
        /// <summary>
        /// A single shared instance that SendPropertyChanging passes for every property. A changing
        /// notification therefore names no particular property, and no new args object is allocated
        /// per edit. Listeners that need the name of the edited property must handle
        /// PropertyChanged, which carries it.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        /// <summary>
        /// Backing store for Id. LINQ to SQL writes it directly through the Storage mapping when it
        /// materializes a row or syncs the generated key after insert. Those writes bypass the
        /// setter, so they run no hook and raise no event.
        /// </summary>
        private int id;
        /// <summary>
        /// Backs the property named YearBuild, spelled differently from this field. The property's
        /// Storage string "yearBuilt" names this field exactly, because LINQ to SQL finds the field
        /// by that string, so renaming the field means editing the attribute too. Like every column
        /// field below, a value loaded from the database lands here without running the setter, so
        /// loading a Building records no action log; only later assignments through the properties
        /// do.
        /// </summary>
        private System.Nullable<int> yearBuilt;
        private string age;
        private string buildingConstructionBalconyAreaUnits;
        private string buildingConstructionBalconyMeasurementSource;
        private System.Nullable<decimal> buildingConstructionBalconyAreaTotal;
        private string buildingConstructionBalconyDescription;

        private string buildingConstructionPorchDescription;

        private System.Nullable<decimal> buildingConstructionPorchAreaTotal;

        private string buildingConstructionDeckDescription;

        private System.Nullable<decimal> buildingConstructionDeckAreaTotal;

        private string buildingConstructionDeckMaterial;

        private string buildingConstructionExteriorFeatures;

        private string buildingConstructionFoundationDetailsSlabDescription;

        private string buildingConstructionFoundationDetailsCrawlSpaceDescription;

        private string buildingConstructionFoundationDetailsBasementDescription;

        private string buildingConstructionFoundationDetailsSumpPumpDescription;

        private string buildingConstructionFoundationDetailsDampnessDescription;

        private string buildingConstructionFoundationDetailsSettlementDescription;

        private string buildingConstructionFoundationDetailsInfestationDescription;

        private string buildingConstructionExterior;

        private string buildingConstructionRoofStyle;

        private string buildingConstructionRoofMaterial;

        private string buildingConstructionRoofAge;

        private string buildingConstructionEnergyInformation;

        private string buildingConstructionConstructionMaterials;

        private string buildingDescriptionPropertyCondition;

        private string buildingDescriptionExistingStructures;

        private System.Nullable<decimal> buildingDescriptionStories;

        private string buildingDesignDevelopmentStatus;

        private string buildingDesignStyle;

        private System.Nullable<bool> buildingDesignIsDisabilityAccessible;

        private string buildingDesignDisabilityFeatures;

        private System.Nullable<decimal> buildingAreaLivingArea;

        private System.Nullable<decimal> buildingAreaUnfinishedArea;

        private System.Nullable<decimal> buildingAreaStorageArea;

        private System.Nullable<decimal> buildingAreaOtherArea;

        /// <summary>
        /// Holds the key that the Window association matches against Window.Id. It is changed only
        /// through WindowId; the Window reference setter further down replaces the entity object
        /// but does not write this field.
        /// </summary>
        private System.Nullable<int> windowId;

        private string buildingUnitFloorOrLevel;

        /// <summary>
        /// Key used by the Utility association as ThisKey and compared with Utility.Id. Null means
        /// no utility row is referenced.
        /// </summary>
        private System.Nullable<int> utilityId;

        private System.Nullable<decimal> buildingAreaTypeLivingArea;

        private System.Nullable<decimal> buildingAreaTypeUnfinishedArea;

        private System.Nullable<decimal> buildingAreaTypeStorageArea;

        private System.Nullable<decimal> buildingAreaTypeOtherArea;

        /// <summary>
        /// Key behind the WallMaterial association, compared with WallMaterial.Id; null leaves
        /// WallMaterial with nothing to load.
        /// </summary>
        private System.Nullable<int> interiorWallMaterialId;

        /// <summary>
        /// The SpaceDetail association uses this attic id as its ThisKey, so SpaceDetail resolves
        /// through the attic column.
        /// </summary>
        private System.Nullable<int> interiorAtticDetailsSpaceDetailsId;

        private System.Nullable<bool> interiorAtticDetailsStairs;

        private System.Nullable<bool> interiorAtticDetailsDropStairs;

        private System.Nullable<bool> interiorAtticDetailsScuttle;

        /// <summary>
        /// No association in this class uses this basement id as ThisKey, so here it is only a
        /// stored nullable number with its own log key.
        /// </summary>
        private System.Nullable<int> interiorBasementDetailsSpaceDetailsId;

        private string interiorBasementDetailsCeilingDescription;

        private string interiorBasementDetailsOutsideEntryDescription;

        private System.Nullable<bool> interiorBasementDetailsFloorDrain;

        private System.Nullable<decimal> interiorBuildingDescriptionCeilingHeight;

        private string interiorBasementType;

        private string interiorInteriorFeatures;

        private string interiorFirePlaceFuelType;

        private string interiorFireplaceDetails;

        private string interiorKitchenType;

        private System.Nullable<bool> interiorSmoking;

        private string interiorCarpet;

        private string interiorWWCarpet;

        private string interiorSkylight;

        private System.Nullable<int> interiorFireplaceNumber;

        private string interiorFinishedBasement;

        private System.Nullable<bool> buildingDescriptionNewConstruction;

        private string buildingDescriptionPoolDescription;

        private string buildingDescriptionTennisCourtDescription;

        private string buildingDescriptionIngroundSprinklers;

        private System.Nullable<bool> buildingDescriptionFurnished;

        private System.Nullable<bool> buildingDescriptionPrivateEntrance;

        private System.Nullable<bool> buildingDescriptionWoodFloors;

        private System.Nullable<bool> buildingDescriptionEatInKitchen;

        private string buildingDescriptionBuildingSize;

        private System.Nullable<int> buildingDescriptionFloorsInBuilding;

        private System.Nullable<int> buildingDescriptionUnitOnFloorNr;

        private string buildingDescriptionElevator;

        private System.Nullable<int> buildingDescriptionFloorsInUnit;

        private string bulkhead;

        private string amenities;

        private string buildingConstructionDevelopment;

        private string buildingName;

        /// <summary>
        /// An int column, so a value written elsewhere with leading zeros keeps only its numeric
        /// value: 0042 is stored and logged as 42.
        /// </summary>
        private System.Nullable<int> taxUnitNumber;
        private string cable;

        /// <summary>
        /// Whole-number column; no range check is applied in this class, so any int, including a
        /// negative value or 150, is stored and logged as given.
        /// </summary>
        private System.Nullable<int> officePerc;

        private System.Nullable<int> vacancyPerc;

        private string floorLoad;

        private string amps;

        private string buildingDescriptionLoadingDock;
        /// <summary>
        /// Created once in the constructor with the attach and detach callbacks and never replaced.
        /// The Rooms setter copies into it with Assign rather than swapping the instance, so the
        /// callbacks stay wired for the object's lifetime.
        /// </summary>
        private EntitySet<Room> _Rooms;

        /// <summary>
        /// Same arrangement as _Rooms, for Floor children: created once with attach_Floors and
        /// detach_Floors, and filled by Assign in the Floors setter.
        /// </summary>
        private EntitySet<Floor> _Floors;

        /// <summary>
        /// Starts as an empty EntityRef, and Window reads and writes its Entity. When the Building
        /// comes from a DataContext with deferred loading, LINQ to SQL supplies the loader, so the
        /// first read of Entity can query the database.
        /// </summary>
        private EntityRef<Window> window;

        private EntityRef<SpaceDetail> spaceDetail;

        private EntityRef<Utility> utility;

        private EntityRef<WallMaterial> wallMaterial;

        /// <summary>
        /// Raised by SendPropertyChanging before any mapped value or reference changes. LINQ to SQL
        /// subscribes to it to capture the original state of the Building before the first edit.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Raised after each stored change, with the property name (for example "Amenities"), not
        /// the database column name.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Runs last in the constructor, after the collections and references exist. Its body is
        /// empty, so construction adds nothing beyond what the constructor itself sets.
        /// </summary>
        private void OnCreated()
        {
        }

        /// <summary>
        /// Runs before the field is written, so this.Id still returns the old key. Changing Id from
        /// 0 to 42 passes ("Id", 0, 42, ActionType.Update) to AddActionLog. A database-generated
        /// key synced after insert goes straight to the field, so this hook fires only for explicit
        /// assignments through the property.
        /// </summary>
        private void OnIdChanging(int value)
        {
            base.AddActionLog("Id", this.Id, value, ActionType.Update);
        }

        /// <summary>
        /// Runs after the new value is stored and PropertyChanged is raised, and passes the same
        /// "Id" key as OnIdChanging. Each Changing/Changed pair in this class uses one identical
        /// key string, so editing one string without the other would give the base class different
        /// names for the two halves of the same edit.
        /// </summary>
        private void OnIdChanged()
        {
            base.CommitActionLog("Id");
        }

        /// <summary>
        /// The key is the property name "YearBuild", not the field name yearBuilt. Moving from null
        /// to 1987 calls AddActionLog with ("YearBuild", null, 1987, ActionType.Update), and
        /// this.YearBuild still returns null at that moment because the write comes later in the
        /// setter.
        /// </summary>
        private void OnYearBuildChanging(System.Nullable<int> value)
        {
            base.AddActionLog("YearBuild", this.YearBuild, value, ActionType.Update);
        }

        private void OnYearBuildChanged()
        {
            base.CommitActionLog("YearBuild");
        }

        private void OnAgeChanging(string value)
        {
            base.AddActionLog("Age", this.Age, value, ActionType.Update);
        }

        private void OnAgeChanged()
        {
            base.CommitActionLog("Age");
        }

        /// <summary>
        /// A string pair: assigning "sq ft" where null was stored logs old null and new "sq ft"
        /// under the key "BuildingConstructionBalconyAreaUnits". Assigning "sq ft" again does not
        /// reach this hook, because the setter's equality guard stops first.
        /// </summary>
        private void OnBuildingConstructionBalconyAreaUnitsChanging(string value)
        {
            base.AddActionLog("BuildingConstructionBalconyAreaUnits", this.BuildingConstructionBalconyAreaUnits, value, ActionType.Update);
        }

        private void OnBuildingConstructionBalconyAreaUnitsChanged()
        {
            base.CommitActionLog("BuildingConstructionBalconyAreaUnits");
        }

        private void OnBuildingConstructionBalconyMeasurementSourceChanging(string value)
        {
            base.AddActionLog("BuildingConstructionBalconyMeasurementSource", this.BuildingConstructionBalconyMeasurementSource, value, ActionType.Update);
        }

        private void OnBuildingConstructionBalconyMeasurementSourceChanged()
        {
            base.CommitActionLog("BuildingConstructionBalconyMeasurementSource");
        }

        /// <summary>
        /// The values passed are nullable decimals. Clearing an area of 40 to null logs old 40 and
        /// new null, and setting 40 to 40.0 never gets here because decimal comparison treats them
        /// as equal.
        /// </summary>
        private void OnBuildingConstructionBalconyAreaTotalChanging(System.Nullable<decimal> value)
        {
            base.AddActionLog("BuildingConstructionBalconyAreaTotal", this.BuildingConstructionBalconyAreaTotal, value, ActionType.Update);
        }

        private void OnBuildingConstructionBalconyAreaTotalChanged()
        {
            base.CommitActionLog("BuildingConstructionBalconyAreaTotal");
        }

        private void OnBuildingConstructionBalconyDescriptionChanging(string value)
        {
            base.AddActionLog("BuildingConstructionBalconyDescription", this.BuildingConstructionBalconyDescription, value, ActionType.Update);
        }

        private void OnBuildingConstructionBalconyDescriptionChanged()
        {
            base.CommitActionLog("BuildingConstructionBalconyDescription");
        }

        private void OnBuildingConstructionPorchDescriptionChanging(string value)
        {
            base.AddActionLog("BuildingConstructionPorchDescription", this.BuildingConstructionPorchDescription, value, ActionType.Update);
        }

        private void OnBuildingConstructionPorchDescriptionChanged()
        {
            base.CommitActionLog("BuildingConstructionPorchDescription");
        }

        private void OnBuildingConstructionPorchAreaTotalChanging(System.Nullable<decimal> value)
        {
            base.AddActionLog("BuildingConstructionPorchAreaTotal", this.BuildingConstructionPorchAreaTotal, value, ActionType.Update);
        }

        private void OnBuildingConstructionPorchAreaTotalChanged()
        {
            base.CommitActionLog("BuildingConstructionPorchAreaTotal");
        }

        private void OnBuildingConstructionDeckDescriptionChanging(string value)
        {
            base.AddActionLog("BuildingConstructionDeckDescription", this.BuildingConstructionDeckDescription, value, ActionType.Update);
        }

        private void OnBuildingConstructionDeckDescriptionChanged()
        {
            base.CommitActionLog("BuildingConstructionDeckDescription");
        }

        private void OnBuildingConstructionDeckAreaTotalChanging(System.Nullable<decimal> value)
        {
            base.AddActionLog("BuildingConstructionDeckAreaTotal", this.BuildingConstructionDeckAreaTotal, value, ActionType.Update);
        }

        private void OnBuildingConstructionDeckAreaTotalChanged()
        {
            base.CommitActionLog("BuildingConstructionDeckAreaTotal");
        }

        private void OnBuildingConstructionDeckMaterialChanging(string value)
        {
            base.AddActionLog("BuildingConstructionDeckMaterial", this.BuildingConstructionDeckMaterial, value, ActionType.Update);
        }

        private void OnBuildingConstructionDeckMaterialChanged()
        {
            base.CommitActionLog("BuildingConstructionDeckMaterial");
        }

        private void OnBuildingConstructionExteriorFeaturesChanging(string value)
        {
            base.AddActionLog("BuildingConstructionExteriorFeatures", this.BuildingConstructionExteriorFeatures, value, ActionType.Update);
        }

        private void OnBuildingConstructionExteriorFeaturesChanged()
        {
            base.CommitActionLog("BuildingConstructionExteriorFeatures");
        }

        private void OnBuildingConstructionFoundationDetailsSlabDescriptionChanging(string value)
        {
            base.AddActionLog("BuildingConstructionFoundationDetailsSlabDescription", this.BuildingConstructionFoundationDetailsSlabDescription, value, ActionType.Update);
        }

        private void OnBuildingConstructionFoundationDetailsSlabDescriptionChanged()
        {
            base.CommitActionLog("BuildingConstructionFoundationDetailsSlabDescription");
        }

        private void OnBuildingConstructionFoundationDetailsCrawlSpaceDescriptionChanging(string value)
        {
            base.AddActionLog("BuildingConstructionFoundationDetailsCrawlSpaceDescription", this.BuildingConstructionFoundationDetailsCrawlSpaceDescription, value, ActionType.Update);
        }

        private void OnBuildingConstructionFoundationDetailsCrawlSpaceDescriptionChanged()
        {
            base.CommitActionLog("BuildingConstructionFoundationDetailsCrawlSpaceDescription");
        }

        private void OnBuildingConstructionFoundationDetailsBasementDescriptionChanging(string value)
        {
            base.AddActionLog("BuildingConstructionFoundationDetailsBasementDescription", this.BuildingConstructionFoundationDetailsBasementDescription, value, ActionType.Update);
        }

        private void OnBuildingConstructionFoundationDetailsBasementDescriptionChanged()
        {
            base.CommitActionLog("BuildingConstructionFoundationDetailsBasementDescription");
        }

        private void OnBuildingConstructionFoundationDetailsSumpPumpDescriptionChanging(string value)
        {
            base.AddActionLog("BuildingConstructionFoundationDetailsSumpPumpDescription", this.BuildingConstructionFoundationDetailsSumpPumpDescription, value, ActionType.Update);
        }

        private void OnBuildingConstructionFoundationDetailsSumpPumpDescriptionChanged()
        {
            base.CommitActionLog("BuildingConstructionFoundationDetailsSumpPumpDescription");
        }

        private void OnBuildingConstructionFoundationDetailsDampnessDescriptionChanging(string value)
        {
            base.AddActionLog("BuildingConstructionFoundationDetailsDampnessDescription", this.BuildingConstructionFoundationDetailsDampnessDescription, value, ActionType.Update);
        }

        private void OnBuildingConstructionFoundationDetailsDampnessDescriptionChanged()
        {
            base.CommitActionLog("BuildingConstructionFoundationDetailsDampnessDescription");
        }

        private void OnBuildingConstructionFoundationDetailsSettlementDescriptionChanging(string value)
        {
            base.AddActionLog("BuildingConstructionFoundationDetailsSettlementDescription", this.BuildingConstructionFoundationDetailsSettlementDescription, value, ActionType.Update);
        }

        private void OnBuildingConstructionFoundationDetailsSettlementDescriptionChanged()
        {
            base.CommitActionLog("BuildingConstructionFoundationDetailsSettlementDescription");
        }

        private void OnBuildingConstructionFoundationDetailsInfestationDescriptionChanging(string value)
        {
            base.AddActionLog("BuildingConstructionFoundationDetailsInfestationDescription", this.BuildingConstructionFoundationDetailsInfestationDescription, value, ActionType.Update);
        }

        private void OnBuildingConstructionFoundationDetailsInfestationDescriptionChanged()
        {
            base.CommitActionLog("BuildingConstructionFoundationDetailsInfestationDescription");
        }

        private void OnBuildingConstructionExteriorChanging(string value)
        {
            base.AddActionLog("BuildingConstructionExterior", this.BuildingConstructionExterior, value, ActionType.Update);
        }

        private void OnBuildingConstructionExteriorChanged()
        {
            base.CommitActionLog("BuildingConstructionExterior");
        }

        private void OnBuildingConstructionRoofStyleChanging(string value)
        {
            base.AddActionLog("BuildingConstructionRoofStyle", this.BuildingConstructionRoofStyle, value, ActionType.Update);
        }

        private void OnBuildingConstructionRoofStyleChanged()
        {
            base.CommitActionLog("BuildingConstructionRoofStyle");
        }

        private void OnBuildingConstructionRoofMaterialChanging(string value)
        {
            base.AddActionLog("BuildingConstructionRoofMaterial", this.BuildingConstructionRoofMaterial, value, ActionType.Update);
        }

        private void OnBuildingConstructionRoofMaterialChanged()
        {
            base.CommitActionLog("BuildingConstructionRoofMaterial");
        }

        private void OnBuildingConstructionRoofAgeChanging(string value)
        {
            base.AddActionLog("BuildingConstructionRoofAge", this.BuildingConstructionRoofAge, value, ActionType.Update);
        }

        private void OnBuildingConstructionRoofAgeChanged()
        {
            base.CommitActionLog("BuildingConstructionRoofAge");
        }

        private void OnBuildingConstructionEnergyInformationChanging(string value)
        {
            base.AddActionLog("BuildingConstructionEnergyInformation", this.BuildingConstructionEnergyInformation, value, ActionType.Update);
        }

        private void OnBuildingConstructionEnergyInformationChanged()
        {
            base.CommitActionLog("BuildingConstructionEnergyInformation");
        }

        private void OnBuildingConstructionConstructionMaterialsChanging(string value)
        {
            base.AddActionLog("BuildingConstructionConstructionMaterials", this.BuildingConstructionConstructionMaterials, value, ActionType.Update);
        }

        private void OnBuildingConstructionConstructionMaterialsChanged()
        {
            base.CommitActionLog("BuildingConstructionConstructionMaterials");
        }

        private void OnBuildingDescriptionPropertyConditionChanging(string value)
        {
            base.AddActionLog("BuildingDescriptionPropertyCondition", this.BuildingDescriptionPropertyCondition, value, ActionType.Update);
        }

        private void OnBuildingDescriptionPropertyConditionChanged()
        {
            base.CommitActionLog("BuildingDescriptionPropertyCondition");
        }

        private void OnBuildingDescriptionExistingStructuresChanging(string value)
        {
            base.AddActionLog("BuildingDescriptionExistingStructures", this.BuildingDescriptionExistingStructures, value, ActionType.Update);
        }

        private void OnBuildingDescriptionExistingStructuresChanged()
        {
            base.CommitActionLog("BuildingDescriptionExistingStructures");
        }

        private void OnBuildingDescriptionStoriesChanging(System.Nullable<decimal> value)
        {
            base.AddActionLog("BuildingDescriptionStories", this.BuildingDescriptionStories, value, ActionType.Update);
        }

        private void OnBuildingDescriptionStoriesChanged()
        {
            base.CommitActionLog("BuildingDescriptionStories");
        }

        private void OnBuildingDesignDevelopmentStatusChanging(string value)
        {
            base.AddActionLog("BuildingDesignDevelopmentStatus", this.BuildingDesignDevelopmentStatus, value, ActionType.Update);
        }

        private void OnBuildingDesignDevelopmentStatusChanged()
        {
            base.CommitActionLog("BuildingDesignDevelopmentStatus");
        }

        private void OnBuildingDesignStyleChanging(string value)
        {
            base.AddActionLog("BuildingDesignStyle", this.BuildingDesignStyle, value, ActionType.Update);
        }

        private void OnBuildingDesignStyleChanged()
        {
            base.CommitActionLog("BuildingDesignStyle");
        }

        /// <summary>
        /// A three-state value: null, true and false are each distinct, so null to false is logged
        /// as a real change, as is true back to null.
        /// </summary>
        private void OnBuildingDesignIsDisabilityAccessibleChanging(System.Nullable<bool> value)
        {
            base.AddActionLog("BuildingDesignIsDisabilityAccessible", this.BuildingDesignIsDisabilityAccessible, value, ActionType.Update);
        }

        private void OnBuildingDesignIsDisabilityAccessibleChanged()
        {
            base.CommitActionLog("BuildingDesignIsDisabilityAccessible");
        }

        private void OnBuildingDesignDisabilityFeaturesChanging(string value)
        {
            base.AddActionLog("BuildingDesignDisabilityFeatures", this.BuildingDesignDisabilityFeatures, value, ActionType.Update);
        }

        private void OnBuildingDesignDisabilityFeaturesChanged()
        {
            base.CommitActionLog("BuildingDesignDisabilityFeatures");
        }

        private void OnBuildingAreaLivingAreaChanging(System.Nullable<decimal> value)
        {
            base.AddActionLog("BuildingAreaLivingArea", this.BuildingAreaLivingArea, value, ActionType.Update);
        }

        private void OnBuildingAreaLivingAreaChanged()
        {
            base.CommitActionLog("BuildingAreaLivingArea");
        }

        private void OnBuildingAreaUnfinishedAreaChanging(System.Nullable<decimal> value)
        {
            base.AddActionLog("BuildingAreaUnfinishedArea", this.BuildingAreaUnfinishedArea, value, ActionType.Update);
        }

        private void OnBuildingAreaUnfinishedAreaChanged()
        {
            base.CommitActionLog("BuildingAreaUnfinishedArea");
        }

        private void OnBuildingAreaStorageAreaChanging(System.Nullable<decimal> value)
        {
            base.AddActionLog("BuildingAreaStorageArea", this.BuildingAreaStorageArea, value, ActionType.Update);
        }

        private void OnBuildingAreaStorageAreaChanged()
        {
            base.CommitActionLog("BuildingAreaStorageArea");
        }

        private void OnBuildingAreaOtherAreaChanging(System.Nullable<decimal> value)
        {
            base.AddActionLog("BuildingAreaOtherArea", this.BuildingAreaOtherArea, value, ActionType.Update);
        }

        private void OnBuildingAreaOtherAreaChanged()
        {
            base.CommitActionLog("BuildingAreaOtherArea");
        }

        /// <summary>
        /// Fires only when WindowId itself is assigned. Assigning a different Window object through
        /// the Window property does not call this hook, so such a swap produces no "WindowId" log
        /// entry from this class.
        /// </summary>
        private void OnWindowIdChanging(System.Nullable<int> value)
        {
            base.AddActionLog("WindowId", this.WindowId, value, ActionType.Update);
        }

        private void OnWindowIdChanged()
        {
            base.CommitActionLog("WindowId");
        }

        private void OnBuildingUnitFloorOrLevelChanging(string value)
        {
            base.AddActionLog("BuildingUnitFloorOrLevel", this.BuildingUnitFloorOrLevel, value, ActionType.Update);
        }

        private void OnBuildingUnitFloorOrLevelChanged()
        {
            base.CommitActionLog("BuildingUnitFloorOrLevel");
        }

        /// <summary>
        /// Receives the incoming UtilityId while the field still holds the old key. Replacing 3
        /// with 5 logs ("UtilityId", 3, 5, ActionType.Update), and the Utility reference property
        /// does not route through here.
        /// </summary>
        private void OnUtilityIdChanging(System.Nullable<int> value)
        {
            base.AddActionLog("UtilityId", this.UtilityId, value, ActionType.Update);
        }

        private void OnUtilityIdChanged()
        {
            base.CommitActionLog("UtilityId");
        }

        private void OnBuildingAreaTypeLivingAreaChanging(System.Nullable<decimal> value)
        {
            base.AddActionLog("BuildingAreaTypeLivingArea", this.BuildingAreaTypeLivingArea, value, ActionType.Update);
        }

        private void OnBuildingAreaTypeLivingAreaChanged()
        {
            base.CommitActionLog("BuildingAreaTypeLivingArea");
        }

        private void OnBuildingAreaTypeUnfinishedAreaChanging(System.Nullable<decimal> value)
        {
            base.AddActionLog("BuildingAreaTypeUnfinishedArea", this.BuildingAreaTypeUnfinishedArea, value, ActionType.Update);
        }

        private void OnBuildingAreaTypeUnfinishedAreaChanged()
        {
            base.CommitActionLog("BuildingAreaTypeUnfinishedArea");
        }

        private void OnBuildingAreaTypeStorageAreaChanging(System.Nullable<decimal> value)
        {
            base.AddActionLog("BuildingAreaTypeStorageArea", this.BuildingAreaTypeStorageArea, value, ActionType.Update);
        }

        private void OnBuildingAreaTypeStorageAreaChanged()
        {
            base.CommitActionLog("BuildingAreaTypeStorageArea");
        }

        private void OnBuildingAreaTypeOtherAreaChanging(System.Nullable<decimal> value)
        {
            base.AddActionLog("BuildingAreaTypeOtherArea", this.BuildingAreaTypeOtherArea, value, ActionType.Update);
        }

        private void OnBuildingAreaTypeOtherAreaChanged()
        {
            base.CommitActionLog("BuildingAreaTypeOtherArea");
        }

        /// <summary>
        /// Logs edits to the key column only; a reassignment of the WallMaterial reference property
        /// goes through its own setter, which calls no log hook.
        /// </summary>
        private void OnInteriorWallMaterialIdChanging(System.Nullable<int> value)
        {
            base.AddActionLog("InteriorWallMaterialId", this.InteriorWallMaterialId, value, ActionType.Update);
        }

        private void OnInteriorWallMaterialIdChanged()
        {
            base.CommitActionLog("InteriorWallMaterialId");
        }

        /// <summary>
        /// This key is the one the SpaceDetail association follows, so editing it is the loggable
        /// counterpart of pointing the building at another attic space-detail row.
        /// </summary>
        private void OnInteriorAtticDetailsSpaceDetailsIdChanging(System.Nullable<int> value)
        {
            base.AddActionLog("InteriorAtticDetailsSpaceDetailsId", this.InteriorAtticDetailsSpaceDetailsId, value, ActionType.Update);
        }

        private void OnInteriorAtticDetailsSpaceDetailsIdChanged()
        {
            base.CommitActionLog("InteriorAtticDetailsSpaceDetailsId");
        }

        private void OnInteriorAtticDetailsStairsChanging(System.Nullable<bool> value)
        {
            base.AddActionLog("InteriorAtticDetailsStairs", this.InteriorAtticDetailsStairs, value, ActionType.Update);
        }

        private void OnInteriorAtticDetailsStairsChanged()
        {
            base.CommitActionLog("InteriorAtticDetailsStairs");
        }

        private void OnInteriorAtticDetailsDropStairsChanging(System.Nullable<bool> value)
        {
            base.AddActionLog("InteriorAtticDetailsDropStairs", this.InteriorAtticDetailsDropStairs, value, ActionType.Update);
        }

        private void OnInteriorAtticDetailsDropStairsChanged()
        {
            base.CommitActionLog("InteriorAtticDetailsDropStairs");
        }

        private void OnInteriorAtticDetailsScuttleChanging(System.Nullable<bool> value)
        {
            base.AddActionLog("InteriorAtticDetailsScuttle", this.InteriorAtticDetailsScuttle, value, ActionType.Update);
        }

        private void OnInteriorAtticDetailsScuttleChanged()
        {
            base.CommitActionLog("InteriorAtticDetailsScuttle");
        }

        private void OnInteriorBasementDetailsSpaceDetailsIdChanging(System.Nullable<int> value)
        {
            base.AddActionLog("InteriorBasementDetailsSpaceDetailsId", this.InteriorBasementDetailsSpaceDetailsId, value, ActionType.Update);
        }

        private void OnInteriorBasementDetailsSpaceDetailsIdChanged()
        {
            base.CommitActionLog("InteriorBasementDetailsSpaceDetailsId");
        }

        private void OnInteriorBasementDetailsCeilingDescriptionChanging(string value)
        {
            base.AddActionLog("InteriorBasementDetailsCeilingDescription", this.InteriorBasementDetailsCeilingDescription, value, ActionType.Update);
        }

        private void OnInteriorBasementDetailsCeilingDescriptionChanged()
        {
            base.CommitActionLog("InteriorBasementDetailsCeilingDescription");
        }

        private void OnInteriorBasementDetailsOutsideEntryDescriptionChanging(string value)
        {
            base.AddActionLog("InteriorBasementDetailsOutsideEntryDescription", this.InteriorBasementDetailsOutsideEntryDescription, value, ActionType.Update);
        }

        private void OnInteriorBasementDetailsOutsideEntryDescriptionChanged()
        {
            base.CommitActionLog("InteriorBasementDetailsOutsideEntryDescription");
        }

        private void OnInteriorBasementDetailsFloorDrainChanging(System.Nullable<bool> value)
        {
            base.AddActionLog("InteriorBasementDetailsFloorDrain", this.InteriorBasementDetailsFloorDrain, value, ActionType.Update);
        }

        private void OnInteriorBasementDetailsFloorDrainChanged()
        {
            base.CommitActionLog("InteriorBasementDetailsFloorDrain");
        }

        private void OnInteriorBuildingDescriptionCeilingHeightChanging(System.Nullable<decimal> value)
        {
            base.AddActionLog("InteriorBuildingDescriptionCeilingHeight", this.InteriorBuildingDescriptionCeilingHeight, value, ActionType.Update);
        }

        private void OnInteriorBuildingDescriptionCeilingHeightChanged()
        {
            base.CommitActionLog("InteriorBuildingDescriptionCeilingHeight");
        }

        private void OnInteriorBasementTypeChanging(string value)
        {
            base.AddActionLog("InteriorBasementType", this.InteriorBasementType, value, ActionType.Update);
        }

        private void OnInteriorBasementTypeChanged()
        {
            base.CommitActionLog("InteriorBasementType");
        }

        private void OnInteriorInteriorFeaturesChanging(string value)
        {
            base.AddActionLog("InteriorInteriorFeatures", this.InteriorInteriorFeatures, value, ActionType.Update);
        }

        private void OnInteriorInteriorFeaturesChanged()
        {
            base.CommitActionLog("InteriorInteriorFeatures");
        }

        private void OnInteriorFirePlaceFuelTypeChanging(string value)
        {
            base.AddActionLog("InteriorFirePlaceFuelType", this.InteriorFirePlaceFuelType, value, ActionType.Update);
        }

        private void OnInteriorFirePlaceFuelTypeChanged()
        {
            base.CommitActionLog("InteriorFirePlaceFuelType");
        }

        private void OnInteriorFireplaceDetailsChanging(string value)
        {
            base.AddActionLog("InteriorFireplaceDetails", this.InteriorFireplaceDetails, value, ActionType.Update);
        }

        private void OnInteriorFireplaceDetailsChanged()
        {
            base.CommitActionLog("InteriorFireplaceDetails");
        }

        private void OnInteriorKitchenTypeChanging(string value)
        {
            base.AddActionLog("InteriorKitchenType", this.InteriorKitchenType, value, ActionType.Update);
        }

        private void OnInteriorKitchenTypeChanged()
        {
            base.CommitActionLog("InteriorKitchenType");
        }

        private void OnInteriorSmokingChanging(System.Nullable<bool> value)
        {
            base.AddActionLog("InteriorSmoking", this.InteriorSmoking, value, ActionType.Update);
        }

        private void OnInteriorSmokingChanged()
        {
            base.CommitActionLog("InteriorSmoking");
        }

        private void OnInteriorCarpetChanging(string value)
        {
            base.AddActionLog("InteriorCarpet", this.InteriorCarpet, value, ActionType.Update);
        }

        private void OnInteriorCarpetChanged()
        {
            base.CommitActionLog("InteriorCarpet");
        }

        private void OnInteriorWWCarpetChanging(string value)
        {
            base.AddActionLog("InteriorWWCarpet", this.InteriorWWCarpet, value, ActionType.Update);
        }

        private void OnInteriorWWCarpetChanged()
        {
            base.CommitActionLog("InteriorWWCarpet");
        }

        private void OnInteriorSkylightChanging(string value)
        {
            base.AddActionLog("InteriorSkylight", this.InteriorSkylight, value, ActionType.Update);
        }

        private void OnInteriorSkylightChanged()
        {
            base.CommitActionLog("InteriorSkylight");
        }

        private void OnInteriorFireplaceNumberChanging(System.Nullable<int> value)
        {
            base.AddActionLog("InteriorFireplaceNumber", this.InteriorFireplaceNumber, value, ActionType.Update);
        }

        private void OnInteriorFireplaceNumberChanged()
        {
            base.CommitActionLog("InteriorFireplaceNumber");
        }

        private void OnInteriorFinishedBasementChanging(string value)
        {
            base.AddActionLog("InteriorFinishedBasement", this.InteriorFinishedBasement, value, ActionType.Update);
        }

        private void OnInteriorFinishedBasementChanged()
        {
            base.CommitActionLog("InteriorFinishedBasement");
        }

        private void OnBuildingDescriptionNewConstructionChanging(System.Nullable<bool> value)
        {
            base.AddActionLog("BuildingDescriptionNewConstruction", this.BuildingDescriptionNewConstruction, value, ActionType.Update);
        }

        private void OnBuildingDescriptionNewConstructionChanged()
        {
            base.CommitActionLog("BuildingDescriptionNewConstruction");
        }

        private void OnBuildingDescriptionPoolDescriptionChanging(string value)
        {
            base.AddActionLog("BuildingDescriptionPoolDescription", this.BuildingDescriptionPoolDescription, value, ActionType.Update);
        }

        private void OnBuildingDescriptionPoolDescriptionChanged()
        {
            base.CommitActionLog("BuildingDescriptionPoolDescription");
        }

        private void OnBuildingDescriptionTennisCourtDescriptionChanging(string value)
        {
            base.AddActionLog("BuildingDescriptionTennisCourtDescription", this.BuildingDescriptionTennisCourtDescription, value, ActionType.Update);
        }

        private void OnBuildingDescriptionTennisCourtDescriptionChanged()
        {
            base.CommitActionLog("BuildingDescriptionTennisCourtDescription");
        }

        private void OnBuildingDescriptionIngroundSprinklersChanging(string value)
        {
            base.AddActionLog("BuildingDescriptionIngroundSprinklers", this.BuildingDescriptionIngroundSprinklers, value, ActionType.Update);
        }

        private void OnBuildingDescriptionIngroundSprinklersChanged()
        {
            base.CommitActionLog("BuildingDescriptionIngroundSprinklers");
        }

        private void OnBuildingDescriptionFurnishedChanging(System.Nullable<bool> value)
        {
            base.AddActionLog("BuildingDescriptionFurnished", this.BuildingDescriptionFurnished, value, ActionType.Update);
        }

        private void OnBuildingDescriptionFurnishedChanged()
        {
            base.CommitActionLog("BuildingDescriptionFurnished");
        }

        private void OnBuildingDescriptionPrivateEntranceChanging(System.Nullable<bool> value)
        {
            base.AddActionLog("BuildingDescriptionPrivateEntrance", this.BuildingDescriptionPrivateEntrance, value, ActionType.Update);
        }

        private void OnBuildingDescriptionPrivateEntranceChanged()
        {
            base.CommitActionLog("BuildingDescriptionPrivateEntrance");
        }

        private void OnBuildingDescriptionWoodFloorsChanging(System.Nullable<bool> value)
        {
            base.AddActionLog("BuildingDescriptionWoodFloors", this.BuildingDescriptionWoodFloors, value, ActionType.Update);
        }

        private void OnBuildingDescriptionWoodFloorsChanged()
        {
            base.CommitActionLog("BuildingDescriptionWoodFloors");
        }

        private void OnBuildingDescriptionEatInKitchenChanging(System.Nullable<bool> value)
        {
            base.AddActionLog("BuildingDescriptionEatInKitchen", this.BuildingDescriptionEatInKitchen, value, ActionType.Update);
        }

        private void OnBuildingDescriptionEatInKitchenChanged()
        {
            base.CommitActionLog("BuildingDescriptionEatInKitchen");
        }

        private void OnBuildingDescriptionBuildingSizeChanging(string value)
        {
            base.AddActionLog("BuildingDescriptionBuildingSize", this.BuildingDescriptionBuildingSize, value, ActionType.Update);
        }

        private void OnBuildingDescriptionBuildingSizeChanged()
        {
            base.CommitActionLog("BuildingDescriptionBuildingSize");
        }

        private void OnBuildingDescriptionFloorsInBuildingChanging(System.Nullable<int> value)
        {
            base.AddActionLog("BuildingDescriptionFloorsInBuilding", this.BuildingDescriptionFloorsInBuilding, value, ActionType.Update);
        }

        private void OnBuildingDescriptionFloorsInBuildingChanged()
        {
            base.CommitActionLog("BuildingDescriptionFloorsInBuilding");
        }

        private void OnBuildingDescriptionUnitOnFloorNrChanging(System.Nullable<int> value)
        {
            base.AddActionLog("BuildingDescriptionUnitOnFloorNr", this.BuildingDescriptionUnitOnFloorNr, value, ActionType.Update);
        }

        private void OnBuildingDescriptionUnitOnFloorNrChanged()
        {
            base.CommitActionLog("BuildingDescriptionUnitOnFloorNr");
        }

        private void OnBuildingDescriptionElevatorChanging(string value)
        {
            base.AddActionLog("BuildingDescriptionElevator", this.BuildingDescriptionElevator, value, ActionType.Update);
        }

        private void OnBuildingDescriptionElevatorChanged()
        {
            base.CommitActionLog("BuildingDescriptionElevator");
        }

        private void OnBuildingDescriptionFloorsInUnitChanging(System.Nullable<int> value)
        {
            base.AddActionLog("BuildingDescriptionFloorsInUnit", this.BuildingDescriptionFloorsInUnit, value, ActionType.Update);
        }

        private void OnBuildingDescriptionFloorsInUnitChanged()
        {
            base.CommitActionLog("BuildingDescriptionFloorsInUnit");
        }

        private void OnBulkheadChanging(string value)
        {
            base.AddActionLog("Bulkhead", this.Bulkhead, value, ActionType.Update);
        }

        private void OnBulkheadChanged()
        {
            base.CommitActionLog("Bulkhead");
        }

        private void OnAmenitiesChanging(string value)
        {
            base.AddActionLog("Amenities", this.Amenities, value, ActionType.Update);
        }

        private void OnAmenitiesChanged()
        {
            base.CommitActionLog("Amenities");
        }

        private void OnBuildingConstructionDevelopmentChanging(string value)
        {
            base.AddActionLog("BuildingConstructionDevelopment", this.BuildingConstructionDevelopment, value, ActionType.Update);
        }

        private void OnBuildingConstructionDevelopmentChanged()
        {
            base.CommitActionLog("BuildingConstructionDevelopment");
        }

        private void OnBuildingNameChanging(string value)
        {
            base.AddActionLog("BuildingName", this.BuildingName, value, ActionType.Update);
        }

        private void OnBuildingNameChanged()
        {
            base.CommitActionLog("BuildingName");
        }

        /// <summary>
        /// The value is an int?, so a change from 42 to null is logged with null as the new value.
        /// </summary>
        private void OnTaxUnitNumberChanging(System.Nullable<int> value)
        {
            base.AddActionLog("TaxUnitNumber", this.TaxUnitNumber, value, ActionType.Update);
        }

        private void OnTaxUnitNumberChanged()
        {
            base.CommitActionLog("TaxUnitNumber");
        }

        private void OnCableChanging(string value)
        {
            base.AddActionLog("Cable", this.Cable, value, ActionType.Update);
        }

        private void OnCableChanged()
        {
            base.CommitActionLog("Cable");
        }

        /// <summary>
        /// Logs whole-number edits such as 25 to 30; fractional percentages cannot reach here
        /// because the property is int?.
        /// </summary>
        private void OnOfficePercChanging(System.Nullable<int> value)
        {
            base.AddActionLog("OfficePerc", this.OfficePerc, value, ActionType.Update);
        }

        private void OnOfficePercChanged()
        {
            base.CommitActionLog("OfficePerc");
        }

        private void OnVacancyPercChanging(System.Nullable<int> value)
        {
            base.AddActionLog("VacancyPerc", this.VacancyPerc, value, ActionType.Update);
        }

        private void OnVacancyPercChanged()
        {
            base.CommitActionLog("VacancyPerc");
        }

        private void OnFloorLoadChanging(string value)
        {
            base.AddActionLog("FloorLoad", this.FloorLoad, value, ActionType.Update);
        }

        private void OnFloorLoadChanged()
        {
            base.CommitActionLog("FloorLoad");
        }

        private void OnAmpsChanging(string value)
        {
            base.AddActionLog("Amps", this.Amps, value, ActionType.Update);
        }

        private void OnAmpsChanged()
        {
            base.CommitActionLog("Amps");
        }

        /// <summary>
        /// The last of the column hooks. Like every Changing hook above, it reads the current
        /// property value as the old value before the setter writes the new one.
        /// </summary>
        private void OnBuildingDescriptionLoadingDockChanging(string value)
        {
            base.AddActionLog("BuildingDescriptionLoadingDock", this.BuildingDescriptionLoadingDock, value, ActionType.Update);
        }

        private void OnBuildingDescriptionLoadingDockChanged()
        {
            base.CommitActionLog("BuildingDescriptionLoadingDock");
        }

        /// <summary>
        /// Creates the two EntitySets with this object's callbacks, so adding a Room or Floor
        /// points it back at this building, and leaves the four single references empty. Scalar
        /// fields keep their defaults (Id 0, everything else null), and since no setter runs,
        /// construction records no action log entries.
        /// </summary>
        public Building()
        {
            // The first delegate runs when an item is added and the second when one is removed.
            // Both are bound to this instance, which is why each set is created per object here
            // rather than shared.
            this._Rooms = new EntitySet<Room>(new System.Action<Room>(this.attach_Rooms), new System.Action<Room>(this.detach_Rooms));
            this._Floors = new EntitySet<Floor>(new System.Action<Floor>(this.attach_Floors), new System.Action<Floor>(this.detach_Floors));
            // Assigning default makes each reference start with no entity and no loader; LINQ to
            // SQL replaces the loader when it materializes the object from a query.
            this.window = default(EntityRef<Window>);
            this.spaceDetail = default(EntityRef<SpaceDetail>);
            this.utility = default(EntityRef<Utility>);
            this.wallMaterial = default(EntityRef<WallMaterial>);
            // Called after every holder is in place, so any code placed in OnCreated could use
            // Rooms, Floors and the references safely without null checks on the sets.
            OnCreated();
        }

        /// <summary>
        /// Primary key column BuildingID, Int NOT NULL, generated by the database. After
        /// SubmitChanges inserts the row, AutoSync.OnInsert copies the new identity into the id
        /// field. UpdateCheck.Never leaves this column out of the optimistic-concurrency WHERE
        /// clause, while the columns below keep the default check.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BuildingID", Storage = "id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
        public int Id
        {
            get
            {
                return this.id;
            }
            set
            {
                // Skips everything when the value is unchanged, so setting Id to 42 twice logs and
                // notifies only once.
                if ((this.id != value))
                {
                    // The order matters. The hook reads the old value before the write.
                    // SendPropertyChanging lets the change tracker capture the original state
                    // before it is lost. The event and the Changed hook follow the write, so
                    // listeners and CommitActionLog see the new value.
                    this.OnIdChanging(value);
                    this.SendPropertyChanging();
                    this.id = value;
                    this.SendPropertyChanged("Id");
                    this.OnIdChanged();
                }
            }
        }
        
        /// <summary>
        /// No column Name is given, so the column name defaults to the member name YearBuild. The
        /// nullable int compares with lifted !=: null to null is no change, null to 1990 is a
        /// change, and 1990 to 1990 is no change.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "yearBuilt", DbType = "Int")]
        public System.Nullable<int> YearBuild
        {
            get
            {
                return this.yearBuilt;
            }
            set
            {
                if ((this.yearBuilt != value))
                {
                    this.OnYearBuildChanging(value);
                    this.SendPropertyChanging();
                    this.yearBuilt = value;
                    this.SendPropertyChanged("YearBuild");
                    this.OnYearBuildChanged();
                }
            }
        }
        
        /// <summary>
        /// Free text limited to NVarChar(10), with no value derived from YearBuild or anything else
        /// in this class. "about 30" fits within the declared width, while a longer phrase exceeds
        /// it. String != compares content, so an equal string in a different instance counts as no
        /// change.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "age", DbType = "NVarChar(10)")]
        public string Age
        {
            get
            {
                return this.age;
            }
            set
            {
                if ((this.age != value))
                {
                    this.OnAgeChanging(value);
                    this.SendPropertyChanging();
                    this.age = value;
                    this.SendPropertyChanged("Age");
                    this.OnAgeChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BC_BalconyAreaUnits, NVarChar(50). No member here reads this text, so units and
        /// BuildingConstructionBalconyAreaTotal are independent: changing the units string converts
        /// no stored total.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BC_BalconyAreaUnits", Storage = "buildingConstructionBalconyAreaUnits", DbType = "NVarChar(50)")]
        public string BuildingConstructionBalconyAreaUnits
        {
            get
            {
                return this.buildingConstructionBalconyAreaUnits;
            }
            set
            {
                if ((this.buildingConstructionBalconyAreaUnits != value))
                {
                    this.OnBuildingConstructionBalconyAreaUnitsChanging(value);
                    this.SendPropertyChanging();
                    this.buildingConstructionBalconyAreaUnits = value;
                    this.SendPropertyChanged("BuildingConstructionBalconyAreaUnits");
                    this.OnBuildingConstructionBalconyAreaUnitsChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BC_BalconyMeasurementSource, NVarChar(50). Setting a stored value back to null
        /// counts as a change, and it is logged with null as the new value and notified like any
        /// other edit.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BC_BalconyMeasurementSource", Storage = "buildingConstructionBalconyMeasurementSource", DbType = "NVarChar(50)")]
        public string BuildingConstructionBalconyMeasurementSource
        {
            get
            {
                return this.buildingConstructionBalconyMeasurementSource;
            }
            set
            {
                if ((this.buildingConstructionBalconyMeasurementSource != value))
                {
                    this.OnBuildingConstructionBalconyMeasurementSourceChanging(value);
                    this.SendPropertyChanging();
                    this.buildingConstructionBalconyMeasurementSource = value;
                    this.SendPropertyChanged("BuildingConstructionBalconyMeasurementSource");
                    this.OnBuildingConstructionBalconyMeasurementSourceChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BC_BalconyAreaTotal, Decimal(18,0). The column has scale 0, so it keeps no digits
        /// after the decimal point, and 12.5m exists with its fraction only in memory. Decimal !=
        /// compares numerically, so replacing 12m with 12.0m is no change and logs nothing.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BC_BalconyAreaTotal", Storage = "buildingConstructionBalconyAreaTotal", DbType = "Decimal(18,0)")]
        public System.Nullable<decimal> BuildingConstructionBalconyAreaTotal
        {
            get
            {
                return this.buildingConstructionBalconyAreaTotal;
            }
            set
            {
                if ((this.buildingConstructionBalconyAreaTotal != value))
                {
                    this.OnBuildingConstructionBalconyAreaTotalChanging(value);
                    this.SendPropertyChanging();
                    this.buildingConstructionBalconyAreaTotal = value;
                    this.SendPropertyChanged("BuildingConstructionBalconyAreaTotal");
                    this.OnBuildingConstructionBalconyAreaTotalChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BC_BalconyDescription, NVarChar(250). The setter does no trimming or length
        /// check, so whatever string is assigned is logged exactly as given, even when it exceeds
        /// the declared 250 characters.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BC_BalconyDescription", Storage = "buildingConstructionBalconyDescription", DbType = "NVarChar(250)")]
        public string BuildingConstructionBalconyDescription
        {
            get
            {
                return this.buildingConstructionBalconyDescription;
            }
            set
            {
                if ((this.buildingConstructionBalconyDescription != value))
                {
                    this.OnBuildingConstructionBalconyDescriptionChanging(value);
                    this.SendPropertyChanging();
                    this.buildingConstructionBalconyDescription = value;
                    this.SendPropertyChanged("BuildingConstructionBalconyDescription");
                    this.OnBuildingConstructionBalconyDescriptionChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BC_PorchDescription, NVarChar(250). For old null and new "covered", the setter
        /// calls AddActionLog with ("BuildingConstructionPorchDescription", null, "covered",
        /// ActionType.Update), writes the field, and then calls CommitActionLog with the same key.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BC_PorchDescription", Storage = "buildingConstructionPorchDescription", DbType = "NVarChar(250)")]
        public string BuildingConstructionPorchDescription
        {
            get
            {
                return this.buildingConstructionPorchDescription;
            }
            set
            {
                if ((this.buildingConstructionPorchDescription != value))
                {
                    this.OnBuildingConstructionPorchDescriptionChanging(value);
                    this.SendPropertyChanging();
                    this.buildingConstructionPorchDescription = value;
                    this.SendPropertyChanged("BuildingConstructionPorchDescription");
                    this.OnBuildingConstructionPorchDescriptionChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BC_PorchAreaTotal, Decimal(18,0). Assigning null over 80 is a change, because 80
        /// != null is true, and it is logged with old 80 and new null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BC_PorchAreaTotal", Storage = "buildingConstructionPorchAreaTotal", DbType = "Decimal(18,0)")]
        public System.Nullable<decimal> BuildingConstructionPorchAreaTotal
        {
            get
            {
                return this.buildingConstructionPorchAreaTotal;
            }
            set
            {
                if ((this.buildingConstructionPorchAreaTotal != value))
                {
                    this.OnBuildingConstructionPorchAreaTotalChanging(value);
                    this.SendPropertyChanging();
                    this.buildingConstructionPorchAreaTotal = value;
                    this.SendPropertyChanged("BuildingConstructionPorchAreaTotal");
                    this.OnBuildingConstructionPorchAreaTotalChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BC_DeckDescription, NVarChar(250). The deck material is held separately in
        /// BuildingConstructionDeckMaterial, so editing both records two separate keys, each with
        /// its own Changing/Changed pair.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BC_DeckDescription", Storage = "buildingConstructionDeckDescription", DbType = "NVarChar(250)")]
        public string BuildingConstructionDeckDescription
        {
            get
            {
                return this.buildingConstructionDeckDescription;
            }
            set
            {
                if ((this.buildingConstructionDeckDescription != value))
                {
                    this.OnBuildingConstructionDeckDescriptionChanging(value);
                    this.SendPropertyChanging();
                    this.buildingConstructionDeckDescription = value;
                    this.SendPropertyChanged("BuildingConstructionDeckDescription");
                    this.OnBuildingConstructionDeckDescriptionChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BC_DeckAreaTotal, Decimal(18,0). It follows the same comparison as the other area
        /// totals: 200m to 200.00m is no change, and 200m to 201m is logged.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BC_DeckAreaTotal", Storage = "buildingConstructionDeckAreaTotal", DbType = "Decimal(18,0)")]
        public System.Nullable<decimal> BuildingConstructionDeckAreaTotal
        {
            get
            {
                return this.buildingConstructionDeckAreaTotal;
            }
            set
            {
                if ((this.buildingConstructionDeckAreaTotal != value))
                {
                    this.OnBuildingConstructionDeckAreaTotalChanging(value);
                    this.SendPropertyChanging();
                    this.buildingConstructionDeckAreaTotal = value;
                    this.SendPropertyChanged("BuildingConstructionDeckAreaTotal");
                    this.OnBuildingConstructionDeckAreaTotalChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BC_DeckMaterial, NVarChar(250). String comparison is ordinal and case-sensitive,
        /// so "Cedar" to "cedar" is a change that is logged and notified.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BC_DeckMaterial", Storage = "buildingConstructionDeckMaterial", DbType = "NVarChar(250)")]
        public string BuildingConstructionDeckMaterial
        {
            get
            {
                return this.buildingConstructionDeckMaterial;
            }
            set
            {
                if ((this.buildingConstructionDeckMaterial != value))
                {
                    this.OnBuildingConstructionDeckMaterialChanging(value);
                    this.SendPropertyChanging();
                    this.buildingConstructionDeckMaterial = value;
                    this.SendPropertyChanged("BuildingConstructionDeckMaterial");
                    this.OnBuildingConstructionDeckMaterialChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BC_ExteriorFeatures, NVarChar(250), separate from BuildingConstructionExterior
        /// further down. Editing one leaves the other and its log key untouched.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BC_ExteriorFeatures", Storage = "buildingConstructionExteriorFeatures", DbType = "NVarChar(250)")]
        public string BuildingConstructionExteriorFeatures
        {
            get
            {
                return this.buildingConstructionExteriorFeatures;
            }
            set
            {
                if ((this.buildingConstructionExteriorFeatures != value))
                {
                    this.OnBuildingConstructionExteriorFeaturesChanging(value);
                    this.SendPropertyChanging();
                    this.buildingConstructionExteriorFeatures = value;
                    this.SendPropertyChanged("BuildingConstructionExteriorFeatures");
                    this.OnBuildingConstructionExteriorFeaturesChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BC_FD_SlabDescription, NVarChar(250). The BC_FD_ prefix marks this column and the
        /// six that follow as foundation descriptions. Each is an independent nullable text column
        /// logged under its full property name.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BC_FD_SlabDescription", Storage = "buildingConstructionFoundationDetailsSlabDescription", DbType = "NVarChar(250)")]
        public string BuildingConstructionFoundationDetailsSlabDescription
        {
            get
            {
                return this.buildingConstructionFoundationDetailsSlabDescription;
            }
            set
            {
                if ((this.buildingConstructionFoundationDetailsSlabDescription != value))
                {
                    this.OnBuildingConstructionFoundationDetailsSlabDescriptionChanging(value);
                    this.SendPropertyChanging();
                    this.buildingConstructionFoundationDetailsSlabDescription = value;
                    this.SendPropertyChanged("BuildingConstructionFoundationDetailsSlabDescription");
                    this.OnBuildingConstructionFoundationDetailsSlabDescriptionChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BC_FD_CrawlSpaceDescription, NVarChar(250). It has no link to the slab or
        /// basement descriptions, so filling it in clears or checks none of them.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BC_FD_CrawlSpaceDescription", Storage = "buildingConstructionFoundationDetailsCrawlSpaceDescription", DbType = "NVarChar(250)")]
        public string BuildingConstructionFoundationDetailsCrawlSpaceDescription
        {
            get
            {
                return this.buildingConstructionFoundationDetailsCrawlSpaceDescription;
            }
            set
            {
                if ((this.buildingConstructionFoundationDetailsCrawlSpaceDescription != value))
                {
                    this.OnBuildingConstructionFoundationDetailsCrawlSpaceDescriptionChanging(value);
                    this.SendPropertyChanging();
                    this.buildingConstructionFoundationDetailsCrawlSpaceDescription = value;
                    this.SendPropertyChanged("BuildingConstructionFoundationDetailsCrawlSpaceDescription");
                    this.OnBuildingConstructionFoundationDetailsCrawlSpaceDescriptionChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BC_FD_BasementDescription, NVarChar(250). It is distinct from the Interior
        /// basement properties, such as InteriorBasementType, which map to their own I_ columns and
        /// log keys.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BC_FD_BasementDescription", Storage = "buildingConstructionFoundationDetailsBasementDescription", DbType = "NVarChar(250)")]
        public string BuildingConstructionFoundationDetailsBasementDescription
        {
            get
            {
                return this.buildingConstructionFoundationDetailsBasementDescription;
            }
            set
            {
                if ((this.buildingConstructionFoundationDetailsBasementDescription != value))
                {
                    this.OnBuildingConstructionFoundationDetailsBasementDescriptionChanging(value);
                    this.SendPropertyChanging();
                    this.buildingConstructionFoundationDetailsBasementDescription = value;
                    this.SendPropertyChanged("BuildingConstructionFoundationDetailsBasementDescription");
                    this.OnBuildingConstructionFoundationDetailsBasementDescriptionChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BC_FD_SumpPumpDescription, NVarChar(250). Null and a non-null text are different
        /// states, so clearing it is logged as a change to null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BC_FD_SumpPumpDescription", Storage = "buildingConstructionFoundationDetailsSumpPumpDescription", DbType = "NVarChar(250)")]
        public string BuildingConstructionFoundationDetailsSumpPumpDescription
        {
            get
            {
                return this.buildingConstructionFoundationDetailsSumpPumpDescription;
            }
            set
            {
                if ((this.buildingConstructionFoundationDetailsSumpPumpDescription != value))
                {
                    this.OnBuildingConstructionFoundationDetailsSumpPumpDescriptionChanging(value);
                    this.SendPropertyChanging();
                    this.buildingConstructionFoundationDetailsSumpPumpDescription = value;
                    this.SendPropertyChanged("BuildingConstructionFoundationDetailsSumpPumpDescription");
                    this.OnBuildingConstructionFoundationDetailsSumpPumpDescriptionChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BC_FD_DampnessDescription, NVarChar(250). It is set and logged like the other
        /// foundation columns, with the key
        /// "BuildingConstructionFoundationDetailsDampnessDescription".
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BC_FD_DampnessDescription", Storage = "buildingConstructionFoundationDetailsDampnessDescription", DbType = "NVarChar(250)")]
        public string BuildingConstructionFoundationDetailsDampnessDescription
        {
            get
            {
                return this.buildingConstructionFoundationDetailsDampnessDescription;
            }
            set
            {
                if ((this.buildingConstructionFoundationDetailsDampnessDescription != value))
                {
                    this.OnBuildingConstructionFoundationDetailsDampnessDescriptionChanging(value);
                    this.SendPropertyChanging();
                    this.buildingConstructionFoundationDetailsDampnessDescription = value;
                    this.SendPropertyChanged("BuildingConstructionFoundationDetailsDampnessDescription");
                    this.OnBuildingConstructionFoundationDetailsDampnessDescriptionChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BC_FD_SettlementDescription, NVarChar(250). The log key is the full property
        /// name, not the shorter column name BC_FD_SettlementDescription.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BC_FD_SettlementDescription", Storage = "buildingConstructionFoundationDetailsSettlementDescription", DbType = "NVarChar(250)")]
        public string BuildingConstructionFoundationDetailsSettlementDescription
        {
            get
            {
                return this.buildingConstructionFoundationDetailsSettlementDescription;
            }
            set
            {
                if ((this.buildingConstructionFoundationDetailsSettlementDescription != value))
                {
                    this.OnBuildingConstructionFoundationDetailsSettlementDescriptionChanging(value);
                    this.SendPropertyChanging();
                    this.buildingConstructionFoundationDetailsSettlementDescription = value;
                    this.SendPropertyChanged("BuildingConstructionFoundationDetailsSettlementDescription");
                    this.OnBuildingConstructionFoundationDetailsSettlementDescriptionChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BC_FD_InfestationDescription, NVarChar(250), the last of the BC_FD_ foundation
        /// group.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BC_FD_InfestationDescription", Storage = "buildingConstructionFoundationDetailsInfestationDescription", DbType = "NVarChar(250)")]
        public string BuildingConstructionFoundationDetailsInfestationDescription
        {
            get
            {
                return this.buildingConstructionFoundationDetailsInfestationDescription;
            }
            set
            {
                if ((this.buildingConstructionFoundationDetailsInfestationDescription != value))
                {
                    this.OnBuildingConstructionFoundationDetailsInfestationDescriptionChanging(value);
                    this.SendPropertyChanging();
                    this.buildingConstructionFoundationDetailsInfestationDescription = value;
                    this.SendPropertyChanged("BuildingConstructionFoundationDetailsInfestationDescription");
                    this.OnBuildingConstructionFoundationDetailsInfestationDescriptionChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BC_Exterior, NVarChar(250), kept apart from BC_ExteriorFeatures. Each of the two
        /// has its own hooks and log key.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BC_Exterior", Storage = "buildingConstructionExterior", DbType = "NVarChar(250)")]
        public string BuildingConstructionExterior
        {
            get
            {
                return this.buildingConstructionExterior;
            }
            set
            {
                if ((this.buildingConstructionExterior != value))
                {
                    this.OnBuildingConstructionExteriorChanging(value);
                    this.SendPropertyChanging();
                    this.buildingConstructionExterior = value;
                    this.SendPropertyChanged("BuildingConstructionExterior");
                    this.OnBuildingConstructionExteriorChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BC_RoofStyle, NVarChar(250), independent of BuildingConstructionRoofMaterial and
        /// BuildingConstructionRoofAge.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BC_RoofStyle", Storage = "buildingConstructionRoofStyle", DbType = "NVarChar(250)")]
        public string BuildingConstructionRoofStyle
        {
            get
            {
                return this.buildingConstructionRoofStyle;
            }
            set
            {
                if ((this.buildingConstructionRoofStyle != value))
                {
                    this.OnBuildingConstructionRoofStyleChanging(value);
                    this.SendPropertyChanging();
                    this.buildingConstructionRoofStyle = value;
                    this.SendPropertyChanged("BuildingConstructionRoofStyle");
                    this.OnBuildingConstructionRoofStyleChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BC_RoofMaterial, NVarChar(250). Whitespace is compared as part of the string, so
        /// "slate" to "slate " counts as a change.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BC_RoofMaterial", Storage = "buildingConstructionRoofMaterial", DbType = "NVarChar(250)")]
        public string BuildingConstructionRoofMaterial
        {
            get
            {
                return this.buildingConstructionRoofMaterial;
            }
            set
            {
                if ((this.buildingConstructionRoofMaterial != value))
                {
                    this.OnBuildingConstructionRoofMaterialChanging(value);
                    this.SendPropertyChanging();
                    this.buildingConstructionRoofMaterial = value;
                    this.SendPropertyChanged("BuildingConstructionRoofMaterial");
                    this.OnBuildingConstructionRoofMaterialChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BC_RoofAge, NVarChar(10). The roof age is stored as text, not a number, so "12"
        /// and "12 yrs" are different values, and nothing here computes it from a year.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BC_RoofAge", Storage = "buildingConstructionRoofAge", DbType = "NVarChar(10)")]
        public string BuildingConstructionRoofAge
        {
            get
            {
                return this.buildingConstructionRoofAge;
            }
            set
            {
                if ((this.buildingConstructionRoofAge != value))
                {
                    this.OnBuildingConstructionRoofAgeChanging(value);
                    this.SendPropertyChanging();
                    this.buildingConstructionRoofAge = value;
                    this.SendPropertyChanged("BuildingConstructionRoofAge");
                    this.OnBuildingConstructionRoofAgeChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BC_EnergyInformation, NVarChar(250). The free text is logged whole on every
        /// change, so a one-character edit sends both full strings to AddActionLog.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BC_EnergyInformation", Storage = "buildingConstructionEnergyInformation", DbType = "NVarChar(250)")]
        public string BuildingConstructionEnergyInformation
        {
            get
            {
                return this.buildingConstructionEnergyInformation;
            }
            set
            {
                if ((this.buildingConstructionEnergyInformation != value))
                {
                    this.OnBuildingConstructionEnergyInformationChanging(value);
                    this.SendPropertyChanging();
                    this.buildingConstructionEnergyInformation = value;
                    this.SendPropertyChanged("BuildingConstructionEnergyInformation");
                    this.OnBuildingConstructionEnergyInformationChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BC_ConstructionMaterials, NVarChar(250). The doubled word in the property name is
        /// kept exactly in the log key "BuildingConstructionConstructionMaterials".
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BC_ConstructionMaterials", Storage = "buildingConstructionConstructionMaterials", DbType = "NVarChar(250)")]
        public string BuildingConstructionConstructionMaterials
        {
            get
            {
                return this.buildingConstructionConstructionMaterials;
            }
            set
            {
                if ((this.buildingConstructionConstructionMaterials != value))
                {
                    this.OnBuildingConstructionConstructionMaterialsChanging(value);
                    this.SendPropertyChanging();
                    this.buildingConstructionConstructionMaterials = value;
                    this.SendPropertyChanged("BuildingConstructionConstructionMaterials");
                    this.OnBuildingConstructionConstructionMaterialsChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BD_PropertyCondition, NVarChar(250). This is the first of the BD_ columns, which
        /// back the BuildingDescription properties.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BD_PropertyCondition", Storage = "buildingDescriptionPropertyCondition", DbType = "NVarChar(250)")]
        public string BuildingDescriptionPropertyCondition
        {
            get
            {
                return this.buildingDescriptionPropertyCondition;
            }
            set
            {
                if ((this.buildingDescriptionPropertyCondition != value))
                {
                    this.OnBuildingDescriptionPropertyConditionChanging(value);
                    this.SendPropertyChanging();
                    this.buildingDescriptionPropertyCondition = value;
                    this.SendPropertyChanged("BuildingDescriptionPropertyCondition");
                    this.OnBuildingDescriptionPropertyConditionChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BD_ExistingStructures, NVarChar(250), a free-text column with no related lookup
        /// in this class.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BD_ExistingStructures", Storage = "buildingDescriptionExistingStructures", DbType = "NVarChar(250)")]
        public string BuildingDescriptionExistingStructures
        {
            get
            {
                return this.buildingDescriptionExistingStructures;
            }
            set
            {
                if ((this.buildingDescriptionExistingStructures != value))
                {
                    this.OnBuildingDescriptionExistingStructuresChanging(value);
                    this.SendPropertyChanging();
                    this.buildingDescriptionExistingStructures = value;
                    this.SendPropertyChanged("BuildingDescriptionExistingStructures");
                    this.OnBuildingDescriptionExistingStructuresChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BD_Stories, Decimal(18,0), exposed as decimal?. In memory it can hold 1.5, but
        /// the column's scale 0 keeps no fractional part, so a half story does not survive storage
        /// as 1.5.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BD_Stories", Storage = "buildingDescriptionStories", DbType = "Decimal(18,0)")]
        public System.Nullable<decimal> BuildingDescriptionStories
        {
            get
            {
                return this.buildingDescriptionStories;
            }
            set
            {
                if ((this.buildingDescriptionStories != value))
                {
                    this.OnBuildingDescriptionStoriesChanging(value);
                    this.SendPropertyChanging();
                    this.buildingDescriptionStories = value;
                    this.SendPropertyChanged("BuildingDescriptionStories");
                    this.OnBuildingDescriptionStoriesChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BG_DevelopmentStatus, NVarChar(250). The BG_ prefix backs the BuildingDesign
        /// properties.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BG_DevelopmentStatus", Storage = "buildingDesignDevelopmentStatus", DbType = "NVarChar(250)")]
        public string BuildingDesignDevelopmentStatus
        {
            get
            {
                return this.buildingDesignDevelopmentStatus;
            }
            set
            {
                if ((this.buildingDesignDevelopmentStatus != value))
                {
                    this.OnBuildingDesignDevelopmentStatusChanging(value);
                    this.SendPropertyChanging();
                    this.buildingDesignDevelopmentStatus = value;
                    this.SendPropertyChanged("BuildingDesignDevelopmentStatus");
                    this.OnBuildingDesignDevelopmentStatusChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BG_Style, NVarChar(50), narrower than most description columns here.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BG_Style", Storage = "buildingDesignStyle", DbType = "NVarChar(50)")]
        public string BuildingDesignStyle
        {
            get
            {
                return this.buildingDesignStyle;
            }
            set
            {
                if ((this.buildingDesignStyle != value))
                {
                    this.OnBuildingDesignStyleChanging(value);
                    this.SendPropertyChanging();
                    this.buildingDesignStyle = value;
                    this.SendPropertyChanged("BuildingDesignStyle");
                    this.OnBuildingDesignStyleChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BG_IsDisabilityAccessible, Bit, exposed as bool?. Null, false and true are three
        /// distinct stored states.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BG_IsDisabilityAccessible", Storage = "buildingDesignIsDisabilityAccessible", DbType = "Bit")]
        public System.Nullable<bool> BuildingDesignIsDisabilityAccessible
        {
            get
            {
                return this.buildingDesignIsDisabilityAccessible;
            }
            set
            {
                if ((this.buildingDesignIsDisabilityAccessible != value))
                {
                    this.OnBuildingDesignIsDisabilityAccessibleChanging(value);
                    this.SendPropertyChanging();
                    this.buildingDesignIsDisabilityAccessible = value;
                    this.SendPropertyChanged("BuildingDesignIsDisabilityAccessible");
                    this.OnBuildingDesignIsDisabilityAccessibleChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BG_DisabilityFeatures, NVarChar(250). It is not tied to
        /// BuildingDesignIsDisabilityAccessible: either can be set without the other, and the
        /// setter checks neither.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BG_DisabilityFeatures", Storage = "buildingDesignDisabilityFeatures", DbType = "NVarChar(250)")]
        public string BuildingDesignDisabilityFeatures
        {
            get
            {
                return this.buildingDesignDisabilityFeatures;
            }
            set
            {
                if ((this.buildingDesignDisabilityFeatures != value))
                {
                    this.OnBuildingDesignDisabilityFeaturesChanging(value);
                    this.SendPropertyChanging();
                    this.buildingDesignDisabilityFeatures = value;
                    this.SendPropertyChanged("BuildingDesignDisabilityFeatures");
                    this.OnBuildingDesignDisabilityFeaturesChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BA_LivingArea, Decimal(18,0). No total of the BA_ areas is computed in this
        /// class, so each area is stored and logged on its own.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BA_LivingArea", Storage = "buildingAreaLivingArea", DbType = "Decimal(18,0)")]
        public System.Nullable<decimal> BuildingAreaLivingArea
        {
            get
            {
                return this.buildingAreaLivingArea;
            }
            set
            {
                if ((this.buildingAreaLivingArea != value))
                {
                    this.OnBuildingAreaLivingAreaChanging(value);
                    this.SendPropertyChanging();
                    this.buildingAreaLivingArea = value;
                    this.SendPropertyChanged("BuildingAreaLivingArea");
                    this.OnBuildingAreaLivingAreaChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BA_UnfinishedArea, Decimal(18,0). It follows the same numeric equality as the
        /// other areas, so 300m to 300.0m is not a change.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BA_UnfinishedArea", Storage = "buildingAreaUnfinishedArea", DbType = "Decimal(18,0)")]
        public System.Nullable<decimal> BuildingAreaUnfinishedArea
        {
            get
            {
                return this.buildingAreaUnfinishedArea;
            }
            set
            {
                if ((this.buildingAreaUnfinishedArea != value))
                {
                    this.OnBuildingAreaUnfinishedAreaChanging(value);
                    this.SendPropertyChanging();
                    this.buildingAreaUnfinishedArea = value;
                    this.SendPropertyChanged("BuildingAreaUnfinishedArea");
                    this.OnBuildingAreaUnfinishedAreaChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BA_StorageArea, Decimal(18,0). A negative value is not rejected by the setter and
        /// would be logged like any other.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BA_StorageArea", Storage = "buildingAreaStorageArea", DbType = "Decimal(18,0)")]
        public System.Nullable<decimal> BuildingAreaStorageArea
        {
            get
            {
                return this.buildingAreaStorageArea;
            }
            set
            {
                if ((this.buildingAreaStorageArea != value))
                {
                    this.OnBuildingAreaStorageAreaChanging(value);
                    this.SendPropertyChanging();
                    this.buildingAreaStorageArea = value;
                    this.SendPropertyChanged("BuildingAreaStorageArea");
                    this.OnBuildingAreaStorageAreaChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BA_OtherArea, Decimal(18,0), the last of the four BA_ area columns.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BA_OtherArea", Storage = "buildingAreaOtherArea", DbType = "Decimal(18,0)")]
        public System.Nullable<decimal> BuildingAreaOtherArea
        {
            get
            {
                return this.buildingAreaOtherArea;
            }
            set
            {
                if ((this.buildingAreaOtherArea != value))
                {
                    this.OnBuildingAreaOtherAreaChanging(value);
                    this.SendPropertyChanging();
                    this.buildingAreaOtherArea = value;
                    this.SendPropertyChanged("BuildingAreaOtherArea");
                    this.OnBuildingAreaOtherAreaChanged();
                }
            }
        }
        
        /// <summary>
        /// Column WindowID, Int. The Window association reads this value as ThisKey, so setting it
        /// to 9 makes the next load of Window look for a Window whose Id is 9.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "WindowID", Storage = "windowId", DbType = "Int")]
        public System.Nullable<int> WindowId
        {
            get
            {
                return this.windowId;
            }
            set
            {
                if ((this.windowId != value))
                {
                    this.OnWindowIdChanging(value);
                    this.SendPropertyChanging();
                    this.windowId = value;
                    this.SendPropertyChanged("WindowId");
                    this.OnWindowIdChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BU_FloorOrLevel, NVarChar(50). Text rather than a number, so values like "2" and
        /// "Ground" are both accepted; it is separate from the int floor counts further down.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BU_FloorOrLevel", Storage = "buildingUnitFloorOrLevel", DbType = "NVarChar(50)")]
        public string BuildingUnitFloorOrLevel
        {
            get
            {
                return this.buildingUnitFloorOrLevel;
            }
            set
            {
                if ((this.buildingUnitFloorOrLevel != value))
                {
                    this.OnBuildingUnitFloorOrLevelChanging(value);
                    this.SendPropertyChanging();
                    this.buildingUnitFloorOrLevel = value;
                    this.SendPropertyChanged("BuildingUnitFloorOrLevel");
                    this.OnBuildingUnitFloorOrLevelChanged();
                }
            }
        }
        
        /// <summary>
        /// Column UtilityID, Int, the ThisKey of the Utility association. Null means the Utility
        /// reference has nothing to load.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "UtilityID", Storage = "utilityId", DbType = "Int")]
        public System.Nullable<int> UtilityId
        {
            get
            {
                return this.utilityId;
            }
            set
            {
                if ((this.utilityId != value))
                {
                    this.OnUtilityIdChanging(value);
                    this.SendPropertyChanging();
                    this.utilityId = value;
                    this.SendPropertyChanged("UtilityId");
                    this.OnUtilityIdChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BAT_LivingArea, Decimal(18,0). This is a separate column from BA_LivingArea, and
        /// nothing here copies one into the other, so the two can hold different numbers.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BAT_LivingArea", Storage = "buildingAreaTypeLivingArea", DbType = "Decimal(18,0)")]
        public System.Nullable<decimal> BuildingAreaTypeLivingArea
        {
            get
            {
                return this.buildingAreaTypeLivingArea;
            }
            set
            {
                if ((this.buildingAreaTypeLivingArea != value))
                {
                    this.OnBuildingAreaTypeLivingAreaChanging(value);
                    this.SendPropertyChanging();
                    this.buildingAreaTypeLivingArea = value;
                    this.SendPropertyChanged("BuildingAreaTypeLivingArea");
                    this.OnBuildingAreaTypeLivingAreaChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BAT_UnfinishedArea, Decimal(18,0), independent of BA_UnfinishedArea in the same
        /// way.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BAT_UnfinishedArea", Storage = "buildingAreaTypeUnfinishedArea", DbType = "Decimal(18,0)")]
        public System.Nullable<decimal> BuildingAreaTypeUnfinishedArea
        {
            get
            {
                return this.buildingAreaTypeUnfinishedArea;
            }
            set
            {
                if ((this.buildingAreaTypeUnfinishedArea != value))
                {
                    this.OnBuildingAreaTypeUnfinishedAreaChanging(value);
                    this.SendPropertyChanging();
                    this.buildingAreaTypeUnfinishedArea = value;
                    this.SendPropertyChanged("BuildingAreaTypeUnfinishedArea");
                    this.OnBuildingAreaTypeUnfinishedAreaChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BAT_StorageArea, Decimal(18,0), logged under "BuildingAreaTypeStorageArea".
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BAT_StorageArea", Storage = "buildingAreaTypeStorageArea", DbType = "Decimal(18,0)")]
        public System.Nullable<decimal> BuildingAreaTypeStorageArea
        {
            get
            {
                return this.buildingAreaTypeStorageArea;
            }
            set
            {
                if ((this.buildingAreaTypeStorageArea != value))
                {
                    this.OnBuildingAreaTypeStorageAreaChanging(value);
                    this.SendPropertyChanging();
                    this.buildingAreaTypeStorageArea = value;
                    this.SendPropertyChanged("BuildingAreaTypeStorageArea");
                    this.OnBuildingAreaTypeStorageAreaChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BAT_OtherArea, Decimal(18,0), the last of the BAT_ group.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BAT_OtherArea", Storage = "buildingAreaTypeOtherArea", DbType = "Decimal(18,0)")]
        public System.Nullable<decimal> BuildingAreaTypeOtherArea
        {
            get
            {
                return this.buildingAreaTypeOtherArea;
            }
            set
            {
                if ((this.buildingAreaTypeOtherArea != value))
                {
                    this.OnBuildingAreaTypeOtherAreaChanging(value);
                    this.SendPropertyChanging();
                    this.buildingAreaTypeOtherArea = value;
                    this.SendPropertyChanged("BuildingAreaTypeOtherArea");
                    this.OnBuildingAreaTypeOtherAreaChanged();
                }
            }
        }
        
        /// <summary>
        /// Column I_WallMaterialID, Int, the ThisKey of the WallMaterial association, compared with
        /// WallMaterial.Id.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "I_WallMaterialID", Storage = "interiorWallMaterialId", DbType = "Int")]
        public System.Nullable<int> InteriorWallMaterialId
        {
            get
            {
                return this.interiorWallMaterialId;
            }
            set
            {
                if ((this.interiorWallMaterialId != value))
                {
                    this.OnInteriorWallMaterialIdChanging(value);
                    this.SendPropertyChanging();
                    this.interiorWallMaterialId = value;
                    this.SendPropertyChanged("InteriorWallMaterialId");
                    this.OnInteriorWallMaterialIdChanged();
                }
            }
        }
        
        /// <summary>
        /// Column I_AD_SpaceDetailsID, Int. This is the key the SpaceDetail reference follows, so
        /// changing it retargets SpaceDetail the next time that reference is loaded.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "I_AD_SpaceDetailsID", Storage = "interiorAtticDetailsSpaceDetailsId", DbType = "Int")]
        public System.Nullable<int> InteriorAtticDetailsSpaceDetailsId
        {
            get
            {
                return this.interiorAtticDetailsSpaceDetailsId;
            }
            set
            {
                if ((this.interiorAtticDetailsSpaceDetailsId != value))
                {
                    this.OnInteriorAtticDetailsSpaceDetailsIdChanging(value);
                    this.SendPropertyChanging();
                    this.interiorAtticDetailsSpaceDetailsId = value;
                    this.SendPropertyChanged("InteriorAtticDetailsSpaceDetailsId");
                    this.OnInteriorAtticDetailsSpaceDetailsIdChanged();
                }
            }
        }
        
        /// <summary>
        /// Column I_AD_Stairs, Bit. Stairs, DropStairs and Scuttle are three independent flags;
        /// setting one to true clears neither of the others.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "I_AD_Stairs", Storage = "interiorAtticDetailsStairs", DbType = "Bit")]
        public System.Nullable<bool> InteriorAtticDetailsStairs
        {
            get
            {
                return this.interiorAtticDetailsStairs;
            }
            set
            {
                if ((this.interiorAtticDetailsStairs != value))
                {
                    this.OnInteriorAtticDetailsStairsChanging(value);
                    this.SendPropertyChanging();
                    this.interiorAtticDetailsStairs = value;
                    this.SendPropertyChanged("InteriorAtticDetailsStairs");
                    this.OnInteriorAtticDetailsStairsChanged();
                }
            }
        }
        
        /// <summary>
        /// Column I_AD_DropStairs, Bit, stored and logged independently of
        /// InteriorAtticDetailsStairs.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "I_AD_DropStairs", Storage = "interiorAtticDetailsDropStairs", DbType = "Bit")]
        public System.Nullable<bool> InteriorAtticDetailsDropStairs
        {
            get
            {
                return this.interiorAtticDetailsDropStairs;
            }
            set
            {
                if ((this.interiorAtticDetailsDropStairs != value))
                {
                    this.OnInteriorAtticDetailsDropStairsChanging(value);
                    this.SendPropertyChanging();
                    this.interiorAtticDetailsDropStairs = value;
                    this.SendPropertyChanged("InteriorAtticDetailsDropStairs");
                    this.OnInteriorAtticDetailsDropStairsChanged();
                }
            }
        }
        
        /// <summary>
        /// Column I_AD_Scuttle, Bit, the third independent attic access flag.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "I_AD_Scuttle", Storage = "interiorAtticDetailsScuttle", DbType = "Bit")]
        public System.Nullable<bool> InteriorAtticDetailsScuttle
        {
            get
            {
                return this.interiorAtticDetailsScuttle;
            }
            set
            {
                if ((this.interiorAtticDetailsScuttle != value))
                {
                    this.OnInteriorAtticDetailsScuttleChanging(value);
                    this.SendPropertyChanging();
                    this.interiorAtticDetailsScuttle = value;
                    this.SendPropertyChanged("InteriorAtticDetailsScuttle");
                    this.OnInteriorAtticDetailsScuttleChanged();
                }
            }
        }
        
        /// <summary>
        /// Column I_BD_SPaceDetailsID. The Name string is used exactly as written, with its capital
        /// P. No association in this class follows this key.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "I_BD_SPaceDetailsID", Storage = "interiorBasementDetailsSpaceDetailsId", DbType = "Int")]
        public System.Nullable<int> InteriorBasementDetailsSpaceDetailsId
        {
            get
            {
                return this.interiorBasementDetailsSpaceDetailsId;
            }
            set
            {
                if ((this.interiorBasementDetailsSpaceDetailsId != value))
                {
                    this.OnInteriorBasementDetailsSpaceDetailsIdChanging(value);
                    this.SendPropertyChanging();
                    this.interiorBasementDetailsSpaceDetailsId = value;
                    this.SendPropertyChanged("InteriorBasementDetailsSpaceDetailsId");
                    this.OnInteriorBasementDetailsSpaceDetailsIdChanged();
                }
            }
        }
        
        /// <summary>
        /// Column I_BD_CeilingDescription, NVarChar(50), a basement text column with a narrower
        /// width than the BC_FD_ descriptions.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "I_BD_CeilingDescription", Storage = "interiorBasementDetailsCeilingDescription", DbType = "NVarChar(50)")]
        public string InteriorBasementDetailsCeilingDescription
        {
            get
            {
                return this.interiorBasementDetailsCeilingDescription;
            }
            set
            {
                if ((this.interiorBasementDetailsCeilingDescription != value))
                {
                    this.OnInteriorBasementDetailsCeilingDescriptionChanging(value);
                    this.SendPropertyChanging();
                    this.interiorBasementDetailsCeilingDescription = value;
                    this.SendPropertyChanged("InteriorBasementDetailsCeilingDescription");
                    this.OnInteriorBasementDetailsCeilingDescriptionChanged();
                }
            }
        }
        
        /// <summary>
        /// Column I_BD_OutsideEntryDescription, NVarChar(50).
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "I_BD_OutsideEntryDescription", Storage = "interiorBasementDetailsOutsideEntryDescription", DbType = "NVarChar(50)")]
        public string InteriorBasementDetailsOutsideEntryDescription
        {
            get
            {
                return this.interiorBasementDetailsOutsideEntryDescription;
            }
            set
            {
                if ((this.interiorBasementDetailsOutsideEntryDescription != value))
                {
                    this.OnInteriorBasementDetailsOutsideEntryDescriptionChanging(value);
                    this.SendPropertyChanging();
                    this.interiorBasementDetailsOutsideEntryDescription = value;
                    this.SendPropertyChanged("InteriorBasementDetailsOutsideEntryDescription");
                    this.OnInteriorBasementDetailsOutsideEntryDescriptionChanged();
                }
            }
        }
        
        /// <summary>
        /// Column I_BD_FloorDrain, Bit, a three-state flag like the other Bit columns.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "I_BD_FloorDrain", Storage = "interiorBasementDetailsFloorDrain", DbType = "Bit")]
        public System.Nullable<bool> InteriorBasementDetailsFloorDrain
        {
            get
            {
                return this.interiorBasementDetailsFloorDrain;
            }
            set
            {
                if ((this.interiorBasementDetailsFloorDrain != value))
                {
                    this.OnInteriorBasementDetailsFloorDrainChanging(value);
                    this.SendPropertyChanging();
                    this.interiorBasementDetailsFloorDrain = value;
                    this.SendPropertyChanged("InteriorBasementDetailsFloorDrain");
                    this.OnInteriorBasementDetailsFloorDrainChanged();
                }
            }
        }
        
        /// <summary>
        /// Column I_BD_CeilingHeight maps to a property named
        /// InteriorBuildingDescriptionCeilingHeight. Decimal(18,0) keeps no fraction, so a height
        /// of 8.5 is not stored as 8.5.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "I_BD_CeilingHeight", Storage = "interiorBuildingDescriptionCeilingHeight", DbType = "Decimal(18,0)")]
        public System.Nullable<decimal> InteriorBuildingDescriptionCeilingHeight
        {
            get
            {
                return this.interiorBuildingDescriptionCeilingHeight;
            }
            set
            {
                if ((this.interiorBuildingDescriptionCeilingHeight != value))
                {
                    this.OnInteriorBuildingDescriptionCeilingHeightChanging(value);
                    this.SendPropertyChanging();
                    this.interiorBuildingDescriptionCeilingHeight = value;
                    this.SendPropertyChanged("InteriorBuildingDescriptionCeilingHeight");
                    this.OnInteriorBuildingDescriptionCeilingHeightChanged();
                }
            }
        }
        
        /// <summary>
        /// Column I_BasementType, NVarChar(50), separate from InteriorFinishedBasement and from
        /// BC_FD_BasementDescription.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "I_BasementType", Storage = "interiorBasementType", DbType = "NVarChar(50)")]
        public string InteriorBasementType
        {
            get
            {
                return this.interiorBasementType;
            }
            set
            {
                if ((this.interiorBasementType != value))
                {
                    this.OnInteriorBasementTypeChanging(value);
                    this.SendPropertyChanging();
                    this.interiorBasementType = value;
                    this.SendPropertyChanged("InteriorBasementType");
                    this.OnInteriorBasementTypeChanged();
                }
            }
        }
        
        /// <summary>
        /// Column I_InteriorFeatures, NVarChar(500), the widest of the interior text columns.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "I_InteriorFeatures", Storage = "interiorInteriorFeatures", DbType = "NVarChar(500)")]
        public string InteriorInteriorFeatures
        {
            get
            {
                return this.interiorInteriorFeatures;
            }
            set
            {
                if ((this.interiorInteriorFeatures != value))
                {
                    this.OnInteriorInteriorFeaturesChanging(value);
                    this.SendPropertyChanging();
                    this.interiorInteriorFeatures = value;
                    this.SendPropertyChanged("InteriorInteriorFeatures");
                    this.OnInteriorInteriorFeaturesChanged();
                }
            }
        }
        
        /// <summary>
        /// Column I_FirePlaceFuelType, NVarChar(50). It has no link to InteriorFireplaceNumber, so
        /// a fuel type can be set while the number is null or 0.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "I_FirePlaceFuelType", Storage = "interiorFirePlaceFuelType", DbType = "NVarChar(50)")]
        public string InteriorFirePlaceFuelType
        {
            get
            {
                return this.interiorFirePlaceFuelType;
            }
            set
            {
                if ((this.interiorFirePlaceFuelType != value))
                {
                    this.OnInteriorFirePlaceFuelTypeChanging(value);
                    this.SendPropertyChanging();
                    this.interiorFirePlaceFuelType = value;
                    this.SendPropertyChanged("InteriorFirePlaceFuelType");
                    this.OnInteriorFirePlaceFuelTypeChanged();
                }
            }
        }
        
        /// <summary>
        /// Column I_FireplaceDetails, NVarChar(250), free text logged whole on each change.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "I_FireplaceDetails", Storage = "interiorFireplaceDetails", DbType = "NVarChar(250)")]
        public string InteriorFireplaceDetails
        {
            get
            {
                return this.interiorFireplaceDetails;
            }
            set
            {
                if ((this.interiorFireplaceDetails != value))
                {
                    this.OnInteriorFireplaceDetailsChanging(value);
                    this.SendPropertyChanging();
                    this.interiorFireplaceDetails = value;
                    this.SendPropertyChanged("InteriorFireplaceDetails");
                    this.OnInteriorFireplaceDetailsChanged();
                }
            }
        }
        
        /// <summary>
        /// Column I_KitchenType, NVarChar(50), independent of the BuildingDescriptionEatInKitchen
        /// flag.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "I_KitchenType", Storage = "interiorKitchenType", DbType = "NVarChar(50)")]
        public string InteriorKitchenType
        {
            get
            {
                return this.interiorKitchenType;
            }
            set
            {
                if ((this.interiorKitchenType != value))
                {
                    this.OnInteriorKitchenTypeChanging(value);
                    this.SendPropertyChanging();
                    this.interiorKitchenType = value;
                    this.SendPropertyChanged("InteriorKitchenType");
                    this.OnInteriorKitchenTypeChanged();
                }
            }
        }
        
        /// <summary>
        /// Column I_Smoking, Bit. Null is distinct from false and is logged as its own state.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "I_Smoking", Storage = "interiorSmoking", DbType = "Bit")]
        public System.Nullable<bool> InteriorSmoking
        {
            get
            {
                return this.interiorSmoking;
            }
            set
            {
                if ((this.interiorSmoking != value))
                {
                    this.OnInteriorSmokingChanging(value);
                    this.SendPropertyChanging();
                    this.interiorSmoking = value;
                    this.SendPropertyChanged("InteriorSmoking");
                    this.OnInteriorSmokingChanged();
                }
            }
        }
        
        /// <summary>
        /// Column I_Carpet, NVarChar(50). It is stored as text, not a flag.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "I_Carpet", Storage = "interiorCarpet", DbType = "NVarChar(50)")]
        public string InteriorCarpet
        {
            get
            {
                return this.interiorCarpet;
            }
            set
            {
                if ((this.interiorCarpet != value))
                {
                    this.OnInteriorCarpetChanging(value);
                    this.SendPropertyChanging();
                    this.interiorCarpet = value;
                    this.SendPropertyChanged("InteriorCarpet");
                    this.OnInteriorCarpetChanged();
                }
            }
        }
        
        /// <summary>
        /// Column I_WWCarpet, NVarChar(50), separate from I_Carpet with its own log key.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "I_WWCarpet", Storage = "interiorWWCarpet", DbType = "NVarChar(50)")]
        public string InteriorWWCarpet
        {
            get
            {
                return this.interiorWWCarpet;
            }
            set
            {
                if ((this.interiorWWCarpet != value))
                {
                    this.OnInteriorWWCarpetChanging(value);
                    this.SendPropertyChanging();
                    this.interiorWWCarpet = value;
                    this.SendPropertyChanged("InteriorWWCarpet");
                    this.OnInteriorWWCarpetChanged();
                }
            }
        }
        
        /// <summary>
        /// Column I_Skylight, NVarChar(50), text rather than a Bit, so "yes" and "Yes" are
        /// different values.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "I_Skylight", Storage = "interiorSkylight", DbType = "NVarChar(50)")]
        public string InteriorSkylight
        {
            get
            {
                return this.interiorSkylight;
            }
            set
            {
                if ((this.interiorSkylight != value))
                {
                    this.OnInteriorSkylightChanging(value);
                    this.SendPropertyChanging();
                    this.interiorSkylight = value;
                    this.SendPropertyChanged("InteriorSkylight");
                    this.OnInteriorSkylightChanged();
                }
            }
        }
        
        /// <summary>
        /// Column I_FireplaceNumber, Int. No range check is applied, so 0, negative numbers and
        /// large counts are all stored and logged.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "I_FireplaceNumber", Storage = "interiorFireplaceNumber", DbType = "Int")]
        public System.Nullable<int> InteriorFireplaceNumber
        {
            get
            {
                return this.interiorFireplaceNumber;
            }
            set
            {
                if ((this.interiorFireplaceNumber != value))
                {
                    this.OnInteriorFireplaceNumberChanging(value);
                    this.SendPropertyChanging();
                    this.interiorFireplaceNumber = value;
                    this.SendPropertyChanged("InteriorFireplaceNumber");
                    this.OnInteriorFireplaceNumberChanged();
                }
            }
        }
        
        /// <summary>
        /// Column I_FinishedBasement, NVarChar(50). It is text, not a Bit, unlike the basement
        /// floor-drain flag.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "I_FinishedBasement", Storage = "interiorFinishedBasement", DbType = "NVarChar(50)")]
        public string InteriorFinishedBasement
        {
            get
            {
                return this.interiorFinishedBasement;
            }
            set
            {
                if ((this.interiorFinishedBasement != value))
                {
                    this.OnInteriorFinishedBasementChanging(value);
                    this.SendPropertyChanging();
                    this.interiorFinishedBasement = value;
                    this.SendPropertyChanged("InteriorFinishedBasement");
                    this.OnInteriorFinishedBasementChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BD_NewConstruction, Bit, not derived from YearBuild or Age.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BD_NewConstruction", Storage = "buildingDescriptionNewConstruction", DbType = "Bit")]
        public System.Nullable<bool> BuildingDescriptionNewConstruction
        {
            get
            {
                return this.buildingDescriptionNewConstruction;
            }
            set
            {
                if ((this.buildingDescriptionNewConstruction != value))
                {
                    this.OnBuildingDescriptionNewConstructionChanging(value);
                    this.SendPropertyChanging();
                    this.buildingDescriptionNewConstruction = value;
                    this.SendPropertyChanged("BuildingDescriptionNewConstruction");
                    this.OnBuildingDescriptionNewConstructionChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BD_PoolDescription, NVarChar(200).
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BD_PoolDescription", Storage = "buildingDescriptionPoolDescription", DbType = "NVarChar(200)")]
        public string BuildingDescriptionPoolDescription
        {
            get
            {
                return this.buildingDescriptionPoolDescription;
            }
            set
            {
                if ((this.buildingDescriptionPoolDescription != value))
                {
                    this.OnBuildingDescriptionPoolDescriptionChanging(value);
                    this.SendPropertyChanging();
                    this.buildingDescriptionPoolDescription = value;
                    this.SendPropertyChanged("BuildingDescriptionPoolDescription");
                    this.OnBuildingDescriptionPoolDescriptionChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BD_TennisCourtDescription, NVarChar(50).
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BD_TennisCourtDescription", Storage = "buildingDescriptionTennisCourtDescription", DbType = "NVarChar(50)")]
        public string BuildingDescriptionTennisCourtDescription
        {
            get
            {
                return this.buildingDescriptionTennisCourtDescription;
            }
            set
            {
                if ((this.buildingDescriptionTennisCourtDescription != value))
                {
                    this.OnBuildingDescriptionTennisCourtDescriptionChanging(value);
                    this.SendPropertyChanging();
                    this.buildingDescriptionTennisCourtDescription = value;
                    this.SendPropertyChanged("BuildingDescriptionTennisCourtDescription");
                    this.OnBuildingDescriptionTennisCourtDescriptionChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BD_IngroundSprinklers, NVarChar(50), stored as text.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BD_IngroundSprinklers", Storage = "buildingDescriptionIngroundSprinklers", DbType = "NVarChar(50)")]
        public string BuildingDescriptionIngroundSprinklers
        {
            get
            {
                return this.buildingDescriptionIngroundSprinklers;
            }
            set
            {
                if ((this.buildingDescriptionIngroundSprinklers != value))
                {
                    this.OnBuildingDescriptionIngroundSprinklersChanging(value);
                    this.SendPropertyChanging();
                    this.buildingDescriptionIngroundSprinklers = value;
                    this.SendPropertyChanged("BuildingDescriptionIngroundSprinklers");
                    this.OnBuildingDescriptionIngroundSprinklersChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BD_Furnished, Bit.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BD_Furnished", Storage = "buildingDescriptionFurnished", DbType = "Bit")]
        public System.Nullable<bool> BuildingDescriptionFurnished
        {
            get
            {
                return this.buildingDescriptionFurnished;
            }
            set
            {
                if ((this.buildingDescriptionFurnished != value))
                {
                    this.OnBuildingDescriptionFurnishedChanging(value);
                    this.SendPropertyChanging();
                    this.buildingDescriptionFurnished = value;
                    this.SendPropertyChanged("BuildingDescriptionFurnished");
                    this.OnBuildingDescriptionFurnishedChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BD_PrivateEntrance, Bit.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BD_PrivateEntrance", Storage = "buildingDescriptionPrivateEntrance", DbType = "Bit")]
        public System.Nullable<bool> BuildingDescriptionPrivateEntrance
        {
            get
            {
                return this.buildingDescriptionPrivateEntrance;
            }
            set
            {
                if ((this.buildingDescriptionPrivateEntrance != value))
                {
                    this.OnBuildingDescriptionPrivateEntranceChanging(value);
                    this.SendPropertyChanging();
                    this.buildingDescriptionPrivateEntrance = value;
                    this.SendPropertyChanged("BuildingDescriptionPrivateEntrance");
                    this.OnBuildingDescriptionPrivateEntranceChanged();
                }
            }
        }
        
        /// <summary>
        /// Maps to column BC_WoodFloors, with the BC_ prefix, even though the property sits with
        /// the BuildingDescription group. The log key is still the property name
        /// "BuildingDescriptionWoodFloors".
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BC_WoodFloors", Storage = "buildingDescriptionWoodFloors", DbType = "Bit")]
        public System.Nullable<bool> BuildingDescriptionWoodFloors
        {
            get
            {
                return this.buildingDescriptionWoodFloors;
            }
            set
            {
                if ((this.buildingDescriptionWoodFloors != value))
                {
                    this.OnBuildingDescriptionWoodFloorsChanging(value);
                    this.SendPropertyChanging();
                    this.buildingDescriptionWoodFloors = value;
                    this.SendPropertyChanged("BuildingDescriptionWoodFloors");
                    this.OnBuildingDescriptionWoodFloorsChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BD_EatInKitchen, Bit.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BD_EatInKitchen", Storage = "buildingDescriptionEatInKitchen", DbType = "Bit")]
        public System.Nullable<bool> BuildingDescriptionEatInKitchen
        {
            get
            {
                return this.buildingDescriptionEatInKitchen;
            }
            set
            {
                if ((this.buildingDescriptionEatInKitchen != value))
                {
                    this.OnBuildingDescriptionEatInKitchenChanging(value);
                    this.SendPropertyChanging();
                    this.buildingDescriptionEatInKitchen = value;
                    this.SendPropertyChanged("BuildingDescriptionEatInKitchen");
                    this.OnBuildingDescriptionEatInKitchenChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BD_BuildingSize, NVarChar(50). It is text, so no arithmetic is done on it here.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BD_BuildingSize", Storage = "buildingDescriptionBuildingSize", DbType = "NVarChar(50)")]
        public string BuildingDescriptionBuildingSize
        {
            get
            {
                return this.buildingDescriptionBuildingSize;
            }
            set
            {
                if ((this.buildingDescriptionBuildingSize != value))
                {
                    this.OnBuildingDescriptionBuildingSizeChanging(value);
                    this.SendPropertyChanging();
                    this.buildingDescriptionBuildingSize = value;
                    this.SendPropertyChanged("BuildingDescriptionBuildingSize");
                    this.OnBuildingDescriptionBuildingSizeChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BD_FloorsInBuilding, Int. It is not checked against the number of Floor children
        /// in Floors; the two can differ.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BD_FloorsInBuilding", Storage = "buildingDescriptionFloorsInBuilding", DbType = "Int")]
        public System.Nullable<int> BuildingDescriptionFloorsInBuilding
        {
            get
            {
                return this.buildingDescriptionFloorsInBuilding;
            }
            set
            {
                if ((this.buildingDescriptionFloorsInBuilding != value))
                {
                    this.OnBuildingDescriptionFloorsInBuildingChanging(value);
                    this.SendPropertyChanging();
                    this.buildingDescriptionFloorsInBuilding = value;
                    this.SendPropertyChanged("BuildingDescriptionFloorsInBuilding");
                    this.OnBuildingDescriptionFloorsInBuildingChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BD_UnitOnFloorNr, Int. It is not compared with
        /// BuildingDescriptionFloorsInBuilding, so a unit floor of 12 in an 8-floor building is
        /// accepted.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BD_UnitOnFloorNr", Storage = "buildingDescriptionUnitOnFloorNr", DbType = "Int")]
        public System.Nullable<int> BuildingDescriptionUnitOnFloorNr
        {
            get
            {
                return this.buildingDescriptionUnitOnFloorNr;
            }
            set
            {
                if ((this.buildingDescriptionUnitOnFloorNr != value))
                {
                    this.OnBuildingDescriptionUnitOnFloorNrChanging(value);
                    this.SendPropertyChanging();
                    this.buildingDescriptionUnitOnFloorNr = value;
                    this.SendPropertyChanged("BuildingDescriptionUnitOnFloorNr");
                    this.OnBuildingDescriptionUnitOnFloorNrChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BD_Elevator, NVarChar(50), text rather than a flag.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BD_Elevator", Storage = "buildingDescriptionElevator", DbType = "NVarChar(50)")]
        public string BuildingDescriptionElevator
        {
            get
            {
                return this.buildingDescriptionElevator;
            }
            set
            {
                if ((this.buildingDescriptionElevator != value))
                {
                    this.OnBuildingDescriptionElevatorChanging(value);
                    this.SendPropertyChanging();
                    this.buildingDescriptionElevator = value;
                    this.SendPropertyChanged("BuildingDescriptionElevator");
                    this.OnBuildingDescriptionElevatorChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BD_FloorsInUnit, Int, independent of the other floor counts.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BD_FloorsInUnit", Storage = "buildingDescriptionFloorsInUnit", DbType = "Int")]
        public System.Nullable<int> BuildingDescriptionFloorsInUnit
        {
            get
            {
                return this.buildingDescriptionFloorsInUnit;
            }
            set
            {
                if ((this.buildingDescriptionFloorsInUnit != value))
                {
                    this.OnBuildingDescriptionFloorsInUnitChanging(value);
                    this.SendPropertyChanging();
                    this.buildingDescriptionFloorsInUnit = value;
                    this.SendPropertyChanged("BuildingDescriptionFloorsInUnit");
                    this.OnBuildingDescriptionFloorsInUnitChanged();
                }
            }
        }
        
        /// <summary>
        /// No Name is given, so the column is named Bulkhead after the member, NVarChar(50).
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "bulkhead", DbType = "NVarChar(50)")]
        public string Bulkhead
        {
            get
            {
                return this.bulkhead;
            }
            set
            {
                if ((this.bulkhead != value))
                {
                    this.OnBulkheadChanging(value);
                    this.SendPropertyChanging();
                    this.bulkhead = value;
                    this.SendPropertyChanged("Bulkhead");
                    this.OnBulkheadChanged();
                }
            }
        }
        
        /// <summary>
        /// Column Amenities, NVarChar(800), the widest text column in this class. On each edit,
        /// both full strings are passed to AddActionLog.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "amenities", DbType = "NVarChar(800)")]
        public string Amenities
        {
            get
            {
                return this.amenities;
            }
            set
            {
                if ((this.amenities != value))
                {
                    this.OnAmenitiesChanging(value);
                    this.SendPropertyChanging();
                    this.amenities = value;
                    this.SendPropertyChanged("Amenities");
                    this.OnAmenitiesChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BC_Development, NVarChar(100). It is separate from BG_DevelopmentStatus.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BC_Development", Storage = "buildingConstructionDevelopment", DbType = "NVarChar(100)")]
        public string BuildingConstructionDevelopment
        {
            get
            {
                return this.buildingConstructionDevelopment;
            }
            set
            {
                if ((this.buildingConstructionDevelopment != value))
                {
                    this.OnBuildingConstructionDevelopmentChanging(value);
                    this.SendPropertyChanging();
                    this.buildingConstructionDevelopment = value;
                    this.SendPropertyChanged("BuildingConstructionDevelopment");
                    this.OnBuildingConstructionDevelopmentChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BuildingName, NVarChar(100), named after the member.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "buildingName", DbType = "NVarChar(100)")]
        public string BuildingName
        {
            get
            {
                return this.buildingName;
            }
            set
            {
                if ((this.buildingName != value))
                {
                    this.OnBuildingNameChanging(value);
                    this.SendPropertyChanging();
                    this.buildingName = value;
                    this.SendPropertyChanged("BuildingName");
                    this.OnBuildingNameChanged();
                }
            }
        }
        
        /// <summary>
        /// Column TaxUnitNumber, Int, named after the member.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "taxUnitNumber", DbType = "Int")]
        public System.Nullable<int> TaxUnitNumber
        {
            get
            {
                return this.taxUnitNumber;
            }
            set
            {
                if ((this.taxUnitNumber != value))
                {
                    this.OnTaxUnitNumberChanging(value);
                    this.SendPropertyChanging();
                    this.taxUnitNumber = value;
                    this.SendPropertyChanged("TaxUnitNumber");
                    this.OnTaxUnitNumberChanged();
                }
            }
        }
        
        /// <summary>
        /// Column Cable, NVarChar(10). It is short text, not a flag.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "cable", DbType = "NVarChar(10)")]
        public string Cable
        {
            get
            {
                return this.cable;
            }
            set
            {
                if ((this.cable != value))
                {
                    this.OnCableChanging(value);
                    this.SendPropertyChanging();
                    this.cable = value;
                    this.SendPropertyChanged("Cable");
                    this.OnCableChanged();
                }
            }
        }
        
        /// <summary>
        /// Column OfficePerc, Int, named after the member, and not related to VacancyPerc by any
        /// check in this class.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "officePerc", DbType = "Int")]
        public System.Nullable<int> OfficePerc
        {
            get
            {
                return this.officePerc;
            }
            set
            {
                if ((this.officePerc != value))
                {
                    this.OnOfficePercChanging(value);
                    this.SendPropertyChanging();
                    this.officePerc = value;
                    this.SendPropertyChanged("OfficePerc");
                    this.OnOfficePercChanged();
                }
            }
        }
        
        /// <summary>
        /// Column VacancyPerc, Int. OfficePerc plus VacancyPerc is never checked, so 70 and 50
        /// together are accepted.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "vacancyPerc", DbType = "Int")]
        public System.Nullable<int> VacancyPerc
        {
            get
            {
                return this.vacancyPerc;
            }
            set
            {
                if ((this.vacancyPerc != value))
                {
                    this.OnVacancyPercChanging(value);
                    this.SendPropertyChanging();
                    this.vacancyPerc = value;
                    this.SendPropertyChanged("VacancyPerc");
                    this.OnVacancyPercChanged();
                }
            }
        }
        
        /// <summary>
        /// Column FloorLoad, NVarChar(50). It is text, so units travel inside the string.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "floorLoad", DbType = "NVarChar(50)")]
        public string FloorLoad
        {
            get
            {
                return this.floorLoad;
            }
            set
            {
                if ((this.floorLoad != value))
                {
                    this.OnFloorLoadChanging(value);
                    this.SendPropertyChanging();
                    this.floorLoad = value;
                    this.SendPropertyChanged("FloorLoad");
                    this.OnFloorLoadChanged();
                }
            }
        }
        
        /// <summary>
        /// Column Amps, NVarChar(50). It is stored as text, not a number.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "amps", DbType = "NVarChar(50)")]
        public string Amps
        {
            get
            {
                return this.amps;
            }
            set
            {
                if ((this.amps != value))
                {
                    this.OnAmpsChanging(value);
                    this.SendPropertyChanging();
                    this.amps = value;
                    this.SendPropertyChanged("Amps");
                    this.OnAmpsChanged();
                }
            }
        }
        
        /// <summary>
        /// Column BD_LoadingDock, NVarChar(10). This is the last column property.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BD_LoadingDock", Storage = "buildingDescriptionLoadingDock", DbType = "NVarChar(10)")]
        public string BuildingDescriptionLoadingDock
        {
            get
            {
                return this.buildingDescriptionLoadingDock;
            }
            set
            {
                if ((this.buildingDescriptionLoadingDock != value))
                {
                    this.OnBuildingDescriptionLoadingDockChanging(value);
                    this.SendPropertyChanging();
                    this.buildingDescriptionLoadingDock = value;
                    this.SendPropertyChanged("BuildingDescriptionLoadingDock");
                    this.OnBuildingDescriptionLoadingDockChanged();
                }
            }
        }
        
        /// <summary>
        /// One-to-many on Building.Id = Room.BuildingID. The getter returns the live EntitySet,
        /// which loads on first use when the Building came from a DataContext. The setter calls
        /// Assign, which empties the set and adds each given room; that runs detach_Rooms and
        /// attach_Rooms, so every affected room's Building is updated.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "Building_Room", Storage = "_Rooms", ThisKey = "Id", OtherKey = "BuildingID")]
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
        
        /// <summary>
        /// The same pattern for floors, except OtherKey is "BuildingId" with a lowercase d, while
        /// rooms use "BuildingID". Each OtherKey names a member on its own child class, so it must
        /// match that class's spelling.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "Building_Floor", Storage = "_Floors", ThisKey = "Id", OtherKey = "BuildingId")]
        public EntitySet<Floor> Floors
        {
            get
            {
                return this._Floors;
            }
            set
            {
                this._Floors.Assign(value);
            }
        }
        
        /// <summary>
        /// IsForeignKey marks Buildings.WindowID as the side that holds the key. The getter may
        /// trigger a deferred load. The setter swaps the referenced entity and raises both events.
        /// It calls neither WindowId hook and does not assign WindowId itself, so a swap adds no
        /// action log entry here.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "Window_Building", Storage = "window", ThisKey = "WindowId", OtherKey = "Id", IsForeignKey = true)]
        public Window Window
        {
            get
            {
                return this.window.Entity;
            }
            set
            {
                if ((this.window.Entity != value))
                {
                    // Notifies before the swap, as the column setters do, so the change tracker
                    // sees the Building as modified before the reference changes.
                    this.SendPropertyChanging();
                    this.window.Entity = value;
                    this.SendPropertyChanged("Window");
                }
            }
        }
        
        /// <summary>
        /// Follows InteriorAtticDetailsSpaceDetailsId only. The basement space-details id has no
        /// reference property, so SpaceDetail always means the attic row.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "SpaceDetail_Building", Storage = "spaceDetail", ThisKey = "InteriorAtticDetailsSpaceDetailsId", OtherKey = "Id", IsForeignKey = true)]
        public SpaceDetail SpaceDetail
        {
            get
            {
                return this.spaceDetail.Entity;
            }
            set
            {
                if ((this.spaceDetail.Entity != value))
                {
                    this.SendPropertyChanging();
                    this.spaceDetail.Entity = value;
                    this.SendPropertyChanged("SpaceDetail");
                }
            }
        }
        
        /// <summary>
        /// Keyed on UtilityId, compared with Utility.Id. Like Window, the setter changes only the
        /// entity object and raises events, with no log hooks.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "Utility_Building", Storage = "utility", ThisKey = "UtilityId", OtherKey = "Id", IsForeignKey = true)]
        public Utility Utility
        {
            get
            {
                return this.utility.Entity;
            }
            set
            {
                if ((this.utility.Entity != value))
                {
                    this.SendPropertyChanging();
                    this.utility.Entity = value;
                    this.SendPropertyChanged("Utility");
                }
            }
        }
        
        /// <summary>
        /// Keyed on InteriorWallMaterialId, compared with WallMaterial.Id. Replacing the object
        /// goes through no Changing or Changed hook, so no action log entry is made here.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "WallMaterial_Building", Storage = "wallMaterial", ThisKey = "InteriorWallMaterialId", OtherKey = "Id", IsForeignKey = true)]
        public WallMaterial WallMaterial
        {
            get
            {
                return this.wallMaterial.Entity;
            }
            set
            {
                if ((this.wallMaterial.Entity != value))
                {
                    this.SendPropertyChanging();
                    this.wallMaterial.Entity = value;
                    this.SendPropertyChanged("WallMaterial");
                }
            }
        }
        /// <summary>
        /// Raises PropertyChanging with the shared args when there is a subscriber, and does
        /// nothing otherwise. Because it is virtual, a subclass can change the notification for
        /// every property and reference at once.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Builds new args on each call carrying the property name, for example "Age", rather than
        /// column names such as BC_RoofAge. With no subscriber it returns without allocating.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        
        /// <summary>
        /// Called by the Rooms EntitySet when a room is added, directly or through Assign. It
        /// raises this building's PropertyChanging first, then points the room's Building at this
        /// object, so the room and the set agree.
        /// </summary>
        private void attach_Rooms(Room entity)
        {
            this.SendPropertyChanging();
            entity.Building = this;
        }
        
        /// <summary>
        /// Called when a room leaves the set. It raises PropertyChanging and sets the room's
        /// Building to null, so the removed room no longer refers to this building.
        /// </summary>
        private void detach_Rooms(Room entity)
        {
            this.SendPropertyChanging();
            entity.Building = null;
        }
        /// <summary>
        /// The counterpart of attach_Rooms for Floors: it notifies first, then sets the floor's
        /// Building to this object.
        /// </summary>
        private void attach_Floors(Floor entity)
        {
            this.SendPropertyChanging();
            entity.Building = this;
        }
        
        /// <summary>
        /// Clears the removed floor's Building after notifying, mirroring detach_Rooms.
        /// </summary>
        private void detach_Floors(Floor entity)
        {
            this.SendPropertyChanging();
            entity.Building = null;
        }

        /// <summary>
        /// Internal, so only code in this assembly can call it. It first passes the current Id to
        /// SetObjectId, then calls AddLogsToCurrentTransaction, both inherited. For a Building not
        /// yet inserted, Id is still 0 here, because the generated key only arrives through
        /// AutoSync on insert.
        /// </summary>
        internal void Save()
        {
            this.SetObjectId(this.Id);
            this.AddLogsToCurrentTransaction();
            // Each single related entity is saved only when present. Reading these properties can
            // trigger deferred loads, so Save may query the database for references that were
            // never touched in memory.
            if(this.Window != null) this.Window.Save();
            if(this.SpaceDetail != null) this.SpaceDetail.Save();
            if(this.Utility != null) this.Utility.Save();
            if(this.WallMaterial != null) this.WallMaterial.Save();
            // Rooms are saved before Floors, each set in its enumeration order. Enumerating a set
            // that has not been loaded loads it first, so an untouched set is still fetched and
            // each child's Save is still called.
            if (this.Rooms != null)
            {
                foreach (var Room in this.Rooms)
                {
                    Room.Save();
                }
            }
            if (this.Floors != null)
            {
                foreach (var Floor in this.Floors)
                {
                    Floor.Save();
                }
            }
        }

        /// <summary>
        /// Returns a new List, a snapshot: rooms added to or removed from Rooms afterwards are not
        /// reflected in it. The result only ever contains rooms already in Rooms; an empty set
        /// gives an empty list.
        /// </summary>
        public List<Room> GetRooms()
        {
            // For each room, it reads oe.Building and compares its Id with this Id. With Id 7 and
            // three rooms added through Rooms, attach_Rooms set each Building to this object, so
            // each Building.Id is 7 and all three are kept.
            return this.Rooms.Where(oe => oe.Building.Id.Equals(this.Id)).ToList();
        }
    }
}
