/*
 * Maps one row of the dbo.Lots table to a LINQ to SQL entity. Every column property sends a change
 * through the same five steps: a Changing hook calls AddActionLog with the property name, the old
 * value and the new value; PropertyChanging is raised; the field is written; PropertyChanged is
 * raised with the name; and a Changed hook calls CommitActionLog with that name. Two association
 * properties link the lot to a Parking row through ParkingId and to a PlanarDimension row through
 * LotSizeLotDimensionId. Save passes the current Id to SetObjectId, adds the gathered logs to the
 * current transaction, and then calls Save on each related entity that is present.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using ralmeVio.DataCore;
using ralmeVio.Log;
using ralmeVio.Log.DAO;

namespace ralmeVio.Data.Entities
{
    /// <summary>
    /// Binds the class to dbo.Lots. ActionLogBase provides AddActionLog, CommitActionLog,
    /// SetObjectId and AddLogsToCurrentTransaction, which the hooks and Save below call. Because
    /// the class implements INotifyPropertyChanging, a LINQ to SQL DataContext is told of an edit
    /// before the field changes, instead of keeping a snapshot of each loaded row to compare later.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.Lots")]
    public  class Lot : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {
            
        /// <summary>
        /// A single args instance is used for every PropertyChanging event, whatever property is
        /// about to change, so no object is allocated per change. The name it carries is the same
        /// for all properties, so a subscriber cannot tell from it which property is changing.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
        /// <summary>
        /// Backing field for Id. The column attribute names it as Storage, so LINQ to SQL writes
        /// loaded and database-generated values straight into it and bypasses the setter. Loading a
        /// row or syncing a new key therefore adds no action log entry. On a new Lot this field
        /// holds 0.
        /// </summary>
        private int id;

        /// <summary>
        /// Key that the PlanarDimension association compares with PlanarDimension.Id; when it is
        /// null there is no dimension row to join.
        /// </summary>
        private System.Nullable<int> lotSizeLotDimensionId;

        /// <summary>
        /// String fields are kept exactly as assigned. This class does no trimming, no check
        /// against the NVarChar width and no substitution for null before the value reaches its
        /// column.
        /// </summary>
        private string lotSizeRange;

        private string topography;

        /// <summary>
        /// Key that the Parking association compares with Parking.Id. It is a separate field from
        /// the parking EntityRef, and each setter shown writes only its own field.
        /// </summary>
        private System.Nullable<int> parkingId;

        /// <summary>
        /// These nullable flags have three states. Null is never treated as false in this class,
        /// and a move from null to false passes the setter's change test.
        /// </summary>
        private System.Nullable<bool> waterFeatureHasWaterAccess;

        private System.Nullable<bool> waterFeatureHasWaterView;

        private System.Nullable<bool> waterFeatureIsNavigable;

        private System.Nullable<bool> waterFeatureIsWaterfront;

        private string waterFeatureBodyName;

        private string waterFeatureDocType;

        /// <summary>
        /// Counts are Nullable&lt;int&gt; with no range check, so a negative count is stored and
        /// logged like any other value.
        /// </summary>
        private System.Nullable<int> waterFeatureDocsTotal;

        private System.Nullable<int> waterFeaturePowerBoatsTotal;

        private System.Nullable<int> waterFeatureNonPowerBoatsTotal;

        /// <summary>
        /// The decimal fields map to Decimal(18,0) columns, which have scale 0, so any digits after
        /// the point assigned here are not kept by the column.
        /// </summary>
        private System.Nullable<decimal> waterFeatureBlocksToWater;

        private System.Nullable<decimal> waterFeatureMeanLowWater;

        private System.Nullable<decimal> waterFeatureWaterFrontage;

        private string waterFeaturePhysicalDockSlipConvey;

        private string lotImprovementPatioStyle;

        private string lotImprovementSidewalkDescription;

        private string lotImprovementSidewalkOwnershipType;

        private string lotImprovementStreetWalkingDescription;

        private string lotImprovementStreetWalkingOwnershipType;

        private string lotImprovementStreetLightingDescription;

        private string lotImprovementStreetLightingOwnershipType;

        /// <summary>
        /// Its column is NVarChar(100), the only string column in this class that is wider than 50
        /// characters.
        /// </summary>
        private string lotImprovementRoadDEscription;

        private string lotImprovementRoadOwnershipType;

        private string lotImprovementDrivewayDecsription;

        private string lotImprovementDrivewayOwnershipType;

        /// <summary>
        /// Maps to a Bit column declared without NOT NULL, hence the nullable type; the same holds
        /// for the two rights flags that follow.
        /// </summary>
        private System.Nullable<bool> lotImprovementCulDeSac;

        private System.Nullable<bool> waterFeatureBeachRights;

        private System.Nullable<bool> waterFeatureDockingRights;

        /// <summary>
        /// Block, LotNumber, LotSizeRange, Topography and PossibleSubdivisions have column
        /// attributes without a Name, so LINQ to SQL maps each of them to a column named exactly
        /// like its property.
        /// </summary>
        private string block;

        private string lotNumber;

        private string waterFeatureWaterFrontDescription;

        /// <summary>
        /// Holds whole acres only, because int has no fractional part; a lot of 2.5 acres has to
        /// arrive already rounded to 2 or 3.
        /// </summary>
        private System.Nullable<int> lotSizeAcres;

        private System.Nullable<int> lotSizeFrontageFeet;

        private string lotSizeMinimumPlotSize;

        private System.Nullable<int> lotSizePlots;

        private string lotImprovementWoodedCleared;

        private string lotImprovementLevelRolling;

        private string possibleSubdivisions;

        private string lotImprovementFence;

        private string lotImprovementPavedUnpaved;

        /// <summary>
        /// Storage for the Parking association. The constructor resets it to the empty struct. When
        /// LINQ to SQL materialises a lot, it may put a deferred-loading reference here instead.
        /// </summary>
        private EntityRef<Parking> parking;

        /// <summary>
        /// Storage for the PlanarDimension association, handled the same way as parking.
        /// </summary>
        private EntityRef<PlanarDimension> planarDimension;

        #region Extensibility Method Definitions
        /// <summary>
        /// Extension point that runs last in the constructor. It is empty, so a new Lot keeps every
        /// field at its type default: 0 for id and null for each string and nullable field.
        /// </summary>
        private void OnCreated()
        {
        }

        /// <summary>
        /// Runs before the id field is written, so the Id getter still returns the old value and
        /// the log receives old then new. For example, assigning 12 to a fresh lot logs 0 and 12.
        /// If AddActionLog throws, the setter stops here and the field keeps its old value.
        /// </summary>
        private void OnIdChanging(int value)
        {
            AddActionLog("Id", Id, value, ActionType.Update);
        }

        /// <summary>
        /// Runs after the field write and both events, so the new value is already in place. The
        /// literal must stay equal to the one in OnIdChanging, because nothing checks at compile
        /// time that the two match.
        /// </summary>
        private void OnIdChanged()
        {
            CommitActionLog("Id");
        }

        /// <summary>
        /// Records the old and new dimension key, for example null and 3 when a dimension is first
        /// linked. Only the LotSizeLotDimensionId setter reaches this hook; the PlanarDimension
        /// association property does not.
        /// </summary>
        private void OnLotSizeLotDimensionIdChanging(System.Nullable<int> value)
        {
            AddActionLog("LotSizeLotDimensionId", LotSizeLotDimensionId, value, ActionType.Update);
        }

        /// <summary>
        /// Runs only after PropertyChanged has been raised, so subscribers to that event see the
        /// new key before CommitActionLog is called.
        /// </summary>
        private void OnLotSizeLotDimensionIdChanged()
        {
            CommitActionLog("LotSizeLotDimensionId");
        }

        /// <summary>
        /// Receives the incoming string before it is assigned. For a change from "1-2" to null,
        /// AddActionLog gets "1-2" as the old value and null as the new one.
        /// </summary>
        private void OnLotSizeRangeChanging(string value)
        {
            AddActionLog("LotSizeRange", LotSizeRange, value, ActionType.Update);
        }

        private void OnLotSizeRangeChanged()
        {
            CommitActionLog("LotSizeRange");
        }

        /// <summary>
        /// Example: setting Topography from "Flat" to "Hilly" calls AddActionLog("Topography",
        /// "Flat", "Hilly", ActionType.Update). After the field is set,
        /// CommitActionLog("Topography") is called.
        /// </summary>
        private void OnTopographyChanging(string value)
        {
            AddActionLog("Topography", Topography, value, ActionType.Update);
        }

        private void OnTopographyChanged()
        {
            CommitActionLog("Topography");
        }

        /// <summary>
        /// The name logged is ParkingId, the key property. Assigning the Parking entity goes
        /// through no hook, so this class records only direct changes to the key.
        /// </summary>
        private void OnParkingIdChanging(System.Nullable<int> value)
        {
            AddActionLog("ParkingId", ParkingId, value, ActionType.Update);
        }

        private void OnParkingIdChanged()
        {
            CommitActionLog("ParkingId");
        }

        /// <summary>
        /// Nullable&lt;bool&gt; values reach AddActionLog unchanged, so a change from null to true
        /// logs null as the old value.
        /// </summary>
        private void OnWaterFeatureHasWaterAccessChanging(System.Nullable<bool> value)
        {
            AddActionLog("WaterFeatureHasWaterAccess", WaterFeatureHasWaterAccess, value, ActionType.Update);
        }

        private void OnWaterFeatureHasWaterAccessChanged()
        {
            CommitActionLog("WaterFeatureHasWaterAccess");
        }

        /// <summary>
        /// Called with the getter's result, so on a new lot the first assignment passes null as the
        /// old value.
        /// </summary>
        private void OnWaterFeatureHasWaterViewChanging(System.Nullable<bool> value)
        {
            AddActionLog("WaterFeatureHasWaterView", WaterFeatureHasWaterView, value, ActionType.Update);
        }

        private void OnWaterFeatureHasWaterViewChanged()
        {
            CommitActionLog("WaterFeatureHasWaterView");
        }

        /// <summary>
        /// Assigning the value the property already holds never reaches this hook, because the
        /// setter's inequality test fails first.
        /// </summary>
        private void OnWaterFeatureIsNavigableChanging(System.Nullable<bool> value)
        {
            AddActionLog("WaterFeatureIsNavigable", WaterFeatureIsNavigable, value, ActionType.Update);
        }

        private void OnWaterFeatureIsNavigableChanged()
        {
            CommitActionLog("WaterFeatureIsNavigable");
        }

        /// <summary>
        /// If AddActionLog throws here, the waterfront flag stays unchanged and neither property
        /// event is raised.
        /// </summary>
        private void OnWaterFeatureIsWaterfrontChanging(System.Nullable<bool> value)
        {
            AddActionLog("WaterFeatureIsWaterfront", WaterFeatureIsWaterfront, value, ActionType.Update);
        }

        private void OnWaterFeatureIsWaterfrontChanged()
        {
            CommitActionLog("WaterFeatureIsWaterfront");
        }

        /// <summary>
        /// The body name is passed as the raw string. A case-only edit such as "lake" to "Lake"
        /// still reaches this hook, because the setter's string comparison is ordinal and
        /// case-sensitive.
        /// </summary>
        private void OnWaterFeatureBodyNameChanging(string value)
        {
            AddActionLog("WaterFeatureBodyName", WaterFeatureBodyName, value, ActionType.Update);
        }

        private void OnWaterFeatureBodyNameChanged()
        {
            CommitActionLog("WaterFeatureBodyName");
        }

        /// <summary>
        /// The old and new document types are passed as strings, and null on either side is passed
        /// through as is.
        /// </summary>
        private void OnWaterFeatureDocTypeChanging(string value)
        {
            AddActionLog("WaterFeatureDocType", WaterFeatureDocType, value, ActionType.Update);
        }

        private void OnWaterFeatureDocTypeChanged()
        {
            CommitActionLog("WaterFeatureDocType");
        }

        /// <summary>
        /// No range check comes before this call, so a move from 1 to -1 is logged exactly like a
        /// move from 1 to 2.
        /// </summary>
        private void OnWaterFeatureDocsTotalChanging(System.Nullable<int> value)
        {
            AddActionLog("WaterFeatureDocsTotal", WaterFeatureDocsTotal, value, ActionType.Update);
        }

        private void OnWaterFeatureDocsTotalChanged()
        {
            CommitActionLog("WaterFeatureDocsTotal");
        }

        /// <summary>
        /// Example: raising the power-boat total from 2 to 3 logs 2 as the old value and 3 as the
        /// new one under WaterFeaturePowerBoatsTotal.
        /// </summary>
        private void OnWaterFeaturePowerBoatsTotalChanging(System.Nullable<int> value)
        {
            AddActionLog("WaterFeaturePowerBoatsTotal", WaterFeaturePowerBoatsTotal, value, ActionType.Update);
        }

        private void OnWaterFeaturePowerBoatsTotalChanged()
        {
            CommitActionLog("WaterFeaturePowerBoatsTotal");
        }

        /// <summary>
        /// Clearing the total from 4 to null counts as a change under the lifted != operator, and
        /// it is logged with null as the new value.
        /// </summary>
        private void OnWaterFeatureNonPowerBoatsTotalChanging(System.Nullable<int> value)
        {
            AddActionLog("WaterFeatureNonPowerBoatsTotal", WaterFeatureNonPowerBoatsTotal, value, ActionType.Update);
        }

        private void OnWaterFeatureNonPowerBoatsTotalChanged()
        {
            CommitActionLog("WaterFeatureNonPowerBoatsTotal");
        }

        /// <summary>
        /// A decimal reaches this hook only when it differs numerically. 2.5 and 2.50 compare equal
        /// in the setter, so switching between them produces no log entry.
        /// </summary>
        private void OnWaterFeatureBlocksToWaterChanging(System.Nullable<decimal> value)
        {
            AddActionLog("WaterFeatureBlocksToWater", WaterFeatureBlocksToWater, value, ActionType.Update);
        }

        private void OnWaterFeatureBlocksToWaterChanged()
        {
            CommitActionLog("WaterFeatureBlocksToWater");
        }

        /// <summary>
        /// Receives the decimal with whatever scale the caller gave, so the logged new value can
        /// hold digits that the Decimal(18,0) column will not keep.
        /// </summary>
        private void OnWaterFeatureMeanLowWaterChanging(System.Nullable<decimal> value)
        {
            AddActionLog("WaterFeatureMeanLowWater", WaterFeatureMeanLowWater, value, ActionType.Update);
        }

        private void OnWaterFeatureMeanLowWaterChanged()
        {
            CommitActionLog("WaterFeatureMeanLowWater");
        }

        /// <summary>
        /// Frontage is logged before the write, so a failure in AddActionLog leaves the previous
        /// frontage in place.
        /// </summary>
        private void OnWaterFeatureWaterFrontageChanging(System.Nullable<decimal> value)
        {
            AddActionLog("WaterFeatureWaterFrontage", WaterFeatureWaterFrontage, value, ActionType.Update);
        }

        private void OnWaterFeatureWaterFrontageChanged()
        {
            CommitActionLog("WaterFeatureWaterFrontage");
        }

        /// <summary>
        /// The dock and slip text is compared ordinally in the setter, so a change in whitespace
        /// alone reaches this hook.
        /// </summary>
        private void OnWaterFeaturePhysicalDockSlipConveyChanging(string value)
        {
            AddActionLog("WaterFeaturePhysicalDockSlipConvey", WaterFeaturePhysicalDockSlipConvey, value, ActionType.Update);
        }

        private void OnWaterFeaturePhysicalDockSlipConveyChanged()
        {
            CommitActionLog("WaterFeaturePhysicalDockSlipConvey");
        }

        /// <summary>
        /// Patio style changes are logged with ActionType.Update, like every other hook here; no
        /// hook in this class passes a different action type.
        /// </summary>
        private void OnLotImprovementPatioStyleChanging(string value)
        {
            AddActionLog("LotImprovementPatioStyle", LotImprovementPatioStyle, value, ActionType.Update);
        }

        private void OnLotImprovementPatioStyleChanged()
        {
            CommitActionLog("LotImprovementPatioStyle");
        }

        /// <summary>
        /// Sidewalk description and sidewalk ownership type have their own hook pairs, so changing
        /// one logs nothing for the other.
        /// </summary>
        private void OnLotImprovementSidewalkDescriptionChanging(string value)
        {
            AddActionLog("LotImprovementSidewalkDescription", LotImprovementSidewalkDescription, value, ActionType.Update);
        }

        private void OnLotImprovementSidewalkDescriptionChanged()
        {
            CommitActionLog("LotImprovementSidewalkDescription");
        }

        private void OnLotImprovementSidewalkOwnershipTypeChanging(string value)
        {
            AddActionLog("LotImprovementSidewalkOwnershipType", LotImprovementSidewalkOwnershipType, value, ActionType.Update);
        }

        private void OnLotImprovementSidewalkOwnershipTypeChanged()
        {
            CommitActionLog("LotImprovementSidewalkOwnershipType");
        }

        /// <summary>
        /// Example: changing the street walking description from null to "Paved" logs null as the
        /// old value and "Paved" as the new one.
        /// </summary>
        private void OnLotImprovementStreetWalkingDescriptionChanging(string value)
        {
            AddActionLog("LotImprovementStreetWalkingDescription", LotImprovementStreetWalkingDescription, value, ActionType.Update);
        }

        private void OnLotImprovementStreetWalkingDescriptionChanged()
        {
            CommitActionLog("LotImprovementStreetWalkingDescription");
        }

        private void OnLotImprovementStreetWalkingOwnershipTypeChanging(string value)
        {
            AddActionLog("LotImprovementStreetWalkingOwnershipType", LotImprovementStreetWalkingOwnershipType, value, ActionType.Update);
        }

        private void OnLotImprovementStreetWalkingOwnershipTypeChanged()
        {
            CommitActionLog("LotImprovementStreetWalkingOwnershipType");
        }

        /// <summary>
        /// Street lighting description and ownership are separate columns, each with its own log
        /// name.
        /// </summary>
        private void OnLotImprovementStreetLightingDescriptionChanging(string value)
        {
            AddActionLog("LotImprovementStreetLightingDescription", LotImprovementStreetLightingDescription, value, ActionType.Update);
        }

        private void OnLotImprovementStreetLightingDescriptionChanged()
        {
            CommitActionLog("LotImprovementStreetLightingDescription");
        }

        private void OnLotImprovementStreetLightingOwnershipTypeChanging(string value)
        {
            AddActionLog("LotImprovementStreetLightingOwnershipType", LotImprovementStreetLightingOwnershipType, value, ActionType.Update);
        }

        private void OnLotImprovementStreetLightingOwnershipTypeChanged()
        {
            CommitActionLog("LotImprovementStreetLightingOwnershipType");
        }

        /// <summary>
        /// The literal passed here must match the one in OnLotImprovementRoadDEscriptionChanged
        /// letter for letter.
        /// </summary>
        private void OnLotImprovementRoadDEscriptionChanging(string value)
        {
            AddActionLog("LotImprovementRoadDEscription", LotImprovementRoadDEscription, value, ActionType.Update);
        }

        private void OnLotImprovementRoadDEscriptionChanged()
        {
            CommitActionLog("LotImprovementRoadDEscription");
        }

        private void OnLotImprovementRoadOwnershipTypeChanging(string value)
        {
            AddActionLog("LotImprovementRoadOwnershipType", LotImprovementRoadOwnershipType, value, ActionType.Update);
        }

        private void OnLotImprovementRoadOwnershipTypeChanged()
        {
            CommitActionLog("LotImprovementRoadOwnershipType");
        }

        /// <summary>
        /// Both hooks for this property pass the name with the same spelling as the property
        /// itself.
        /// </summary>
        private void OnLotImprovementDrivewayDecsriptionChanging(string value)
        {
            AddActionLog("LotImprovementDrivewayDecsription", LotImprovementDrivewayDecsription, value, ActionType.Update);
        }

        private void OnLotImprovementDrivewayDecsriptionChanged()
        {
            CommitActionLog("LotImprovementDrivewayDecsription");
        }

        private void OnLotImprovementDrivewayOwnershipTypeChanging(string value)
        {
            AddActionLog("LotImprovementDrivewayOwnershipType", LotImprovementDrivewayOwnershipType, value, ActionType.Update);
        }

        private void OnLotImprovementDrivewayOwnershipTypeChanged()
        {
            CommitActionLog("LotImprovementDrivewayOwnershipType");
        }

        /// <summary>
        /// Cul-de-sac is a nullable flag, so a change from true to null is logged with null as the
        /// new value.
        /// </summary>
        private void OnLotImprovementCulDeSacChanging(System.Nullable<bool> value)
        {
            AddActionLog("LotImprovementCulDeSac", LotImprovementCulDeSac, value, ActionType.Update);
        }

        private void OnLotImprovementCulDeSacChanged()
        {
            CommitActionLog("LotImprovementCulDeSac");
        }

        /// <summary>
        /// Logged under WaterFeatureBeachRights, the property name, while the column it maps to is
        /// WF_HasBeachRights. A reader of the log therefore sees the property name, not the column
        /// name.
        /// </summary>
        private void OnWaterFeatureBeachRightsChanging(System.Nullable<bool> value)
        {
            AddActionLog("WaterFeatureBeachRights", WaterFeatureBeachRights, value, ActionType.Update);
        }

        private void OnWaterFeatureBeachRightsChanged()
        {
            CommitActionLog("WaterFeatureBeachRights");
        }

        /// <summary>
        /// Likewise logged under the property name WaterFeatureDockingRights rather than its column
        /// name, WF_HasDockingRights.
        /// </summary>
        private void OnWaterFeatureDockingRightsChanging(System.Nullable<bool> value)
        {
            AddActionLog("WaterFeatureDockingRights", WaterFeatureDockingRights, value, ActionType.Update);
        }

        private void OnWaterFeatureDockingRightsChanged()
        {
            CommitActionLog("WaterFeatureDockingRights");
        }

        /// <summary>
        /// Block is text, so a change between "A" and "a" differs in the setter's comparison and is
        /// logged.
        /// </summary>
        private void OnBlockChanging(string value)
        {
            AddActionLog("Block", Block, value, ActionType.Update);
        }

        private void OnBlockChanged()
        {
            CommitActionLog("Block");
        }

        /// <summary>
        /// LotNumber is a string, not a number, so "07" and "7" are different values and a switch
        /// between them is logged.
        /// </summary>
        private void OnLotNumberChanging(string value)
        {
            AddActionLog("LotNumber", LotNumber, value, ActionType.Update);
        }

        private void OnLotNumberChanged()
        {
            CommitActionLog("LotNumber");
        }

        private void OnWaterFeatureWaterFrontDescriptionChanging(string value)
        {
            AddActionLog("WaterFeatureWaterFrontDescription", WaterFeatureWaterFrontDescription, value, ActionType.Update);
        }

        private void OnWaterFeatureWaterFrontDescriptionChanged()
        {
            CommitActionLog("WaterFeatureWaterFrontDescription");
        }

        private void OnLotSizeAcresChanging(System.Nullable<int> value)
        {
            AddActionLog("LotSizeAcres", LotSizeAcres, value, ActionType.Update);
        }

        private void OnLotSizeAcresChanged()
        {
            CommitActionLog("LotSizeAcres");
        }

        /// <summary>
        /// Frontage is stored in whole feet as an int; a change from 60 to 75 logs 60 and then 75.
        /// </summary>
        private void OnLotSizeFrontageFeetChanging(System.Nullable<int> value)
        {
            AddActionLog("LotSizeFrontageFeet", LotSizeFrontageFeet, value, ActionType.Update);
        }

        private void OnLotSizeFrontageFeetChanged()
        {
            CommitActionLog("LotSizeFrontageFeet");
        }

        /// <summary>
        /// Minimum plot size is free text, unlike LotSizePlots, so deciding whether it changed is a
        /// string comparison, not a numeric one.
        /// </summary>
        private void OnLotSizeMinimumPlotSizeChanging(string value)
        {
            AddActionLog("LotSizeMinimumPlotSize", LotSizeMinimumPlotSize, value, ActionType.Update);
        }

        private void OnLotSizeMinimumPlotSizeChanged()
        {
            CommitActionLog("LotSizeMinimumPlotSize");
        }

        private void OnLotSizePlotsChanging(System.Nullable<int> value)
        {
            AddActionLog("LotSizePlots", LotSizePlots, value, ActionType.Update);
        }

        private void OnLotSizePlotsChanged()
        {
            CommitActionLog("LotSizePlots");
        }

        /// <summary>
        /// The wooded or cleared state is a string with a 50-character column. This hook sees it
        /// before any database limit applies.
        /// </summary>
        private void OnLotImprovementWoodedClearedChanging(string value)
        {
            AddActionLog("LotImprovementWoodedCleared", LotImprovementWoodedCleared, value, ActionType.Update);
        }

        private void OnLotImprovementWoodedClearedChanged()
        {
            CommitActionLog("LotImprovementWoodedCleared");
        }

        private void OnLotImprovementLevelRollingChanging(string value)
        {
            AddActionLog("LotImprovementLevelRolling", LotImprovementLevelRolling, value, ActionType.Update);
        }

        private void OnLotImprovementLevelRollingChanged()
        {
            CommitActionLog("LotImprovementLevelRolling");
        }

        /// <summary>
        /// PossibleSubdivisions has no WF_, LS_ or LI_ prefix on either the property or its column,
        /// yet it is logged in the same way.
        /// </summary>
        private void OnPossibleSubdivisionsChanging(string value)
        {
            AddActionLog("PossibleSubdivisions", PossibleSubdivisions, value, ActionType.Update);
        }

        private void OnPossibleSubdivisionsChanged()
        {
            CommitActionLog("PossibleSubdivisions");
        }

        private void OnLotImprovementFenceChanging(string value)
        {
            AddActionLog("LotImprovementFence", LotImprovementFence, value, ActionType.Update);
        }

        private void OnLotImprovementFenceChanged()
        {
            CommitActionLog("LotImprovementFence");
        }

        /// <summary>
        /// Last hook pair. The region holds one Changing hook and one Changed hook for each column
        /// property, and none for the two associations.
        /// </summary>
        private void OnLotImprovementPavedUnpavedChanging(string value)
        {
            AddActionLog("LotImprovementPavedUnpaved", LotImprovementPavedUnpaved, value, ActionType.Update);
        }

        private void OnLotImprovementPavedUnpavedChanged()
        {
            CommitActionLog("LotImprovementPavedUnpaved");
        }
        #endregion

        /// <summary>
        /// Both association fields are set to the empty EntityRef before OnCreated runs, so on a
        /// freshly built lot the association getters return null until an entity is assigned.
        /// </summary>
        public Lot()
        {
            parking = default(EntityRef<Parking>);
            planarDimension = default(EntityRef<PlanarDimension>);
            OnCreated();
        }
  

        /// <summary>
        /// With IsDbGenerated and AutoSync.OnInsert, the database picks the key and LINQ to SQL
        /// copies it into the id field after the insert. UpdateCheck.Never keeps this column out of
        /// the optimistic concurrency comparison on updates.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "LotID", Storage = "id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
        public int Id
        {
            get
            {
                return this.id;
            }
            set
            {
                // Only a real change goes on; assigning the current value again raises no events
                // and adds no log entry.
                if ((this.id != value))
                {
                    // Every column setter uses this fixed order: log hook, PropertyChanging,
                    // write, PropertyChanged, commit hook. Moving the write above OnIdChanging
                    // would make the log record the new value as the old one.
                    this.OnIdChanging(value);
                    // Raised before the write, so a tracking DataContext marks the entity as
                    // modified while the field still holds the old value.
                    this.SendPropertyChanging();
                    // The only write to the field; every step before it sees the old value and
                    // every step after it sees the new one.
                    this.id = value;
                    // The string must equal the property name for data binding to react. It is a
                    // literal, so renaming the property means updating it too.
                    this.SendPropertyChanged("Id");
                    // Runs after PropertyChanged, so if a subscriber to that event throws,
                    // CommitActionLog is not reached even though the field already holds the new
                    // value.
                    this.OnIdChanged();
                }
            }
        }

        /// <summary>
        /// The column name LS_LotDimensionID differs from the property name. LotSizeLotDimensionId
        /// is also the ThisKey of the PlanarDimension association.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "LS_LotDimensionID", Storage = "lotSizeLotDimensionId", DbType = "Int")]
        public System.Nullable<int> LotSizeLotDimensionId
        {
            get
            {
                return this.lotSizeLotDimensionId;
            }
            set
            {
                // Lifted != on Nullable<int>: null against null is equal, but null against 0 is
                // not, so clearing a key that was 0 counts as a change.
                if ((this.lotSizeLotDimensionId != value))
                {
                    this.OnLotSizeLotDimensionIdChanging(value);
                    this.SendPropertyChanging();
                    this.lotSizeLotDimensionId = value;
                    this.SendPropertyChanged("LotSizeLotDimensionId");
                    this.OnLotSizeLotDimensionIdChanged();
                }
            }
        }

        /// <summary>
        /// With no Name given, the column is LotSizeRange; its NVarChar(50) width is enforced only
        /// by the database.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "lotSizeRange", DbType = "NVarChar(50)")]
        public string LotSizeRange
        {
            get
            {
                return this.lotSizeRange;
            }
            set
            {
                // String != compares contents, not references, so assigning an equal string built
                // elsewhere is skipped.
                if ((this.lotSizeRange != value))
                {
                    this.OnLotSizeRangeChanging(value);
                    this.SendPropertyChanging();
                    this.lotSizeRange = value;
                    this.SendPropertyChanged("LotSizeRange");
                    this.OnLotSizeRangeChanged();
                }
            }
        }

        /// <summary>
        /// Like LotSizeRange, Topography has no explicit column name and maps to a 50-character
        /// NVarChar column.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "topography", DbType = "NVarChar(50)")]
        public string Topography
        {
            get
            {
                return this.topography;
            }
            set
            {
                if ((this.topography != value))
                {
                    this.OnTopographyChanging(value);
                    this.SendPropertyChanging();
                    this.topography = value;
                    this.SendPropertyChanged("Topography");
                    this.OnTopographyChanged();
                }
            }
        }
        
        /// <summary>
        /// Maps to the ParkingID column; it is the ThisKey of the Parking association further down.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "ParkingID", Storage = "parkingId", DbType = "Int")]
        public System.Nullable<int> ParkingId
        {
            get
            {
                return this.parkingId;
            }
            set
            {
                // Nothing in this setter touches the parking EntityRef; only the key field, the
                // events and the log hooks are involved.
                if ((this.parkingId != value))
                {
                    this.OnParkingIdChanging(value);
                    this.SendPropertyChanging();
                    this.parkingId = value;
                    this.SendPropertyChanged("ParkingId");
                    this.OnParkingIdChanged();
                }
            }
        }

        /// <summary>
        /// WF_ columns back the WaterFeature properties. A Bit column without NOT NULL maps to
        /// bool?, so null is a value the column can hold.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "WF_HasWaterAccess", Storage = "waterFeatureHasWaterAccess", DbType = "Bit")]
        public System.Nullable<bool> WaterFeatureHasWaterAccess
        {
            get
            {
                return this.waterFeatureHasWaterAccess;
            }
            set
            {
                // For bool?, a change from null to false passes this test and is logged, while
                // true to true is skipped.
                if ((this.waterFeatureHasWaterAccess != value))
                {
                    this.OnWaterFeatureHasWaterAccessChanging(value);
                    this.SendPropertyChanging();
                    this.waterFeatureHasWaterAccess = value;
                    this.SendPropertyChanged("WaterFeatureHasWaterAccess");
                    this.OnWaterFeatureHasWaterAccessChanged();
                }
            }
        }

        /// <summary>
        /// WF_HasWaterView uses the same three-state handling as the water access flag.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "WF_HasWaterView", Storage = "waterFeatureHasWaterView", DbType = "Bit")]
        public System.Nullable<bool> WaterFeatureHasWaterView
        {
            get
            {
                return this.waterFeatureHasWaterView;
            }
            set
            {
                if ((this.waterFeatureHasWaterView != value))
                {
                    this.OnWaterFeatureHasWaterViewChanging(value);
                    this.SendPropertyChanging();
                    this.waterFeatureHasWaterView = value;
                    this.SendPropertyChanged("WaterFeatureHasWaterView");
                    this.OnWaterFeatureHasWaterViewChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "WF_IsNavigable", Storage = "waterFeatureIsNavigable", DbType = "Bit")]
        public System.Nullable<bool> WaterFeatureIsNavigable
        {
            get
            {
                return this.waterFeatureIsNavigable;
            }
            set
            {
                if ((this.waterFeatureIsNavigable != value))
                {
                    this.OnWaterFeatureIsNavigableChanging(value);
                    this.SendPropertyChanging();
                    this.waterFeatureIsNavigable = value;
                    this.SendPropertyChanged("WaterFeatureIsNavigable");
                    this.OnWaterFeatureIsNavigableChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "WF_IsWaterfront", Storage = "waterFeatureIsWaterfront", DbType = "Bit")]
        public System.Nullable<bool> WaterFeatureIsWaterfront
        {
            get
            {
                return this.waterFeatureIsWaterfront;
            }
            set
            {
                if ((this.waterFeatureIsWaterfront != value))
                {
                    this.OnWaterFeatureIsWaterfrontChanging(value);
                    this.SendPropertyChanging();
                    this.waterFeatureIsWaterfront = value;
                    this.SendPropertyChanged("WaterFeatureIsWaterfront");
                    this.OnWaterFeatureIsWaterfrontChanged();
                }
            }
        }

        /// <summary>
        /// WF_BodyName holds up to 50 characters at the database, but the property accepts a string
        /// of any length.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "WF_BodyName", Storage = "waterFeatureBodyName", DbType = "NVarChar(50)")]
        public string WaterFeatureBodyName
        {
            get
            {
                return this.waterFeatureBodyName;
            }
            set
            {
                if ((this.waterFeatureBodyName != value))
                {
                    this.OnWaterFeatureBodyNameChanging(value);
                    this.SendPropertyChanging();
                    this.waterFeatureBodyName = value;
                    this.SendPropertyChanged("WaterFeatureBodyName");
                    this.OnWaterFeatureBodyNameChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "WF_DocType", Storage = "waterFeatureDocType", DbType = "NVarChar(50)")]
        public string WaterFeatureDocType
        {
            get
            {
                return this.waterFeatureDocType;
            }
            set
            {
                if ((this.waterFeatureDocType != value))
                {
                    this.OnWaterFeatureDocTypeChanging(value);
                    this.SendPropertyChanging();
                    this.waterFeatureDocType = value;
                    this.SendPropertyChanged("WaterFeatureDocType");
                    this.OnWaterFeatureDocTypeChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "WF_DocsTotal", Storage = "waterFeatureDocsTotal", DbType = "Int")]
        public System.Nullable<int> WaterFeatureDocsTotal
        {
            get
            {
                return this.waterFeatureDocsTotal;
            }
            set
            {
                if ((this.waterFeatureDocsTotal != value))
                {
                    this.OnWaterFeatureDocsTotalChanging(value);
                    this.SendPropertyChanging();
                    this.waterFeatureDocsTotal = value;
                    this.SendPropertyChanged("WaterFeatureDocsTotal");
                    this.OnWaterFeatureDocsTotalChanged();
                }
            }
        }

        /// <summary>
        /// The integer totals map to Int columns without NOT NULL, which matches the
        /// Nullable&lt;int&gt; property type.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "WF_PowerBoatsTotal", Storage = "waterFeaturePowerBoatsTotal", DbType = "Int")]
        public System.Nullable<int> WaterFeaturePowerBoatsTotal
        {
            get
            {
                return this.waterFeaturePowerBoatsTotal;
            }
            set
            {
                if ((this.waterFeaturePowerBoatsTotal != value))
                {
                    this.OnWaterFeaturePowerBoatsTotalChanging(value);
                    this.SendPropertyChanging();
                    this.waterFeaturePowerBoatsTotal = value;
                    this.SendPropertyChanged("WaterFeaturePowerBoatsTotal");
                    this.OnWaterFeaturePowerBoatsTotalChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "WF_NonPowerBoatsTotal", Storage = "waterFeatureNonPowerBoatsTotal", DbType = "Int")]
        public System.Nullable<int> WaterFeatureNonPowerBoatsTotal
        {
            get
            {
                return this.waterFeatureNonPowerBoatsTotal;
            }
            set
            {
                if ((this.waterFeatureNonPowerBoatsTotal != value))
                {
                    this.OnWaterFeatureNonPowerBoatsTotalChanging(value);
                    this.SendPropertyChanging();
                    this.waterFeatureNonPowerBoatsTotal = value;
                    this.SendPropertyChanged("WaterFeatureNonPowerBoatsTotal");
                    this.OnWaterFeatureNonPowerBoatsTotalChanged();
                }
            }
        }

        /// <summary>
        /// Column WF_BlocksToWater is one of three Decimal(18,0) columns here, along with
        /// WF_MeanLowWater and WF_WaterFrontage.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "WF_BlocksToWater", Storage = "waterFeatureBlocksToWater", DbType = "Decimal(18,0)")]
        public System.Nullable<decimal> WaterFeatureBlocksToWater
        {
            get
            {
                return this.waterFeatureBlocksToWater;
            }
            set
            {
                if ((this.waterFeatureBlocksToWater != value))
                {
                    this.OnWaterFeatureBlocksToWaterChanging(value);
                    this.SendPropertyChanging();
                    this.waterFeatureBlocksToWater = value;
                    this.SendPropertyChanged("WaterFeatureBlocksToWater");
                    this.OnWaterFeatureBlocksToWaterChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "WF_MeanLowWater", Storage = "waterFeatureMeanLowWater", DbType = "Decimal(18,0)")]
        public System.Nullable<decimal> WaterFeatureMeanLowWater
        {
            get
            {
                return this.waterFeatureMeanLowWater;
            }
            set
            {
                if ((this.waterFeatureMeanLowWater != value))
                {
                    this.OnWaterFeatureMeanLowWaterChanging(value);
                    this.SendPropertyChanging();
                    this.waterFeatureMeanLowWater = value;
                    this.SendPropertyChanged("WaterFeatureMeanLowWater");
                    this.OnWaterFeatureMeanLowWaterChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "WF_WaterFrontage", Storage = "waterFeatureWaterFrontage", DbType = "Decimal(18,0)")]
        public System.Nullable<decimal> WaterFeatureWaterFrontage
        {
            get
            {
                return this.waterFeatureWaterFrontage;
            }
            set
            {
                if ((this.waterFeatureWaterFrontage != value))
                {
                    this.OnWaterFeatureWaterFrontageChanging(value);
                    this.SendPropertyChanging();
                    this.waterFeatureWaterFrontage = value;
                    this.SendPropertyChanged("WaterFeatureWaterFrontage");
                    this.OnWaterFeatureWaterFrontageChanged();
                }
            }
        }

        /// <summary>
        /// A text column. The setter's comparison is ordinal, so a value that differs only in
        /// whitespace still counts as a change.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "WF_PhysicalDockSlipConvey", Storage = "waterFeaturePhysicalDockSlipConvey", DbType = "NVarChar(50)")]
        public string WaterFeaturePhysicalDockSlipConvey
        {
            get
            {
                return this.waterFeaturePhysicalDockSlipConvey;
            }
            set
            {
                if ((this.waterFeaturePhysicalDockSlipConvey != value))
                {
                    this.OnWaterFeaturePhysicalDockSlipConveyChanging(value);
                    this.SendPropertyChanging();
                    this.waterFeaturePhysicalDockSlipConvey = value;
                    this.SendPropertyChanged("WaterFeaturePhysicalDockSlipConvey");
                    this.OnWaterFeaturePhysicalDockSlipConveyChanged();
                }
            }
        }

        /// <summary>
        /// LI_ columns back the LotImprovement properties. Every LI_ text column is NVarChar(50)
        /// except LI_RoadDEscription.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "LI_PatioStyle", Storage = "lotImprovementPatioStyle", DbType = "NVarChar(50)")]
        public string LotImprovementPatioStyle
        {
            get
            {
                return this.lotImprovementPatioStyle;
            }
            set
            {
                if ((this.lotImprovementPatioStyle != value))
                {
                    this.OnLotImprovementPatioStyleChanging(value);
                    this.SendPropertyChanging();
                    this.lotImprovementPatioStyle = value;
                    this.SendPropertyChanged("LotImprovementPatioStyle");
                    this.OnLotImprovementPatioStyleChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "LI_SidewalkDescription", Storage = "lotImprovementSidewalkDescription", DbType = "NVarChar(50)")]
        public string LotImprovementSidewalkDescription
        {
            get
            {
                return this.lotImprovementSidewalkDescription;
            }
            set
            {
                if ((this.lotImprovementSidewalkDescription != value))
                {
                    this.OnLotImprovementSidewalkDescriptionChanging(value);
                    this.SendPropertyChanging();
                    this.lotImprovementSidewalkDescription = value;
                    this.SendPropertyChanged("LotImprovementSidewalkDescription");
                    this.OnLotImprovementSidewalkDescriptionChanged();
                }
            }
        }

        /// <summary>
        /// Sidewalk description and ownership type are independent columns; changing one does not
        /// touch the other or its log entry.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "LI_SidewalkOwnershipType", Storage = "lotImprovementSidewalkOwnershipType", DbType = "NVarChar(50)")]
        public string LotImprovementSidewalkOwnershipType
        {
            get
            {
                return this.lotImprovementSidewalkOwnershipType;
            }
            set
            {
                if ((this.lotImprovementSidewalkOwnershipType != value))
                {
                    this.OnLotImprovementSidewalkOwnershipTypeChanging(value);
                    this.SendPropertyChanging();
                    this.lotImprovementSidewalkOwnershipType = value;
                    this.SendPropertyChanged("LotImprovementSidewalkOwnershipType");
                    this.OnLotImprovementSidewalkOwnershipTypeChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "LI_StreetWalkingDescription", Storage = "lotImprovementStreetWalkingDescription", DbType = "NVarChar(50)")]
        public string LotImprovementStreetWalkingDescription
        {
            get
            {
                return this.lotImprovementStreetWalkingDescription;
            }
            set
            {
                if ((this.lotImprovementStreetWalkingDescription != value))
                {
                    this.OnLotImprovementStreetWalkingDescriptionChanging(value);
                    this.SendPropertyChanging();
                    this.lotImprovementStreetWalkingDescription = value;
                    this.SendPropertyChanged("LotImprovementStreetWalkingDescription");
                    this.OnLotImprovementStreetWalkingDescriptionChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "LI_StreetWalkingOwnershipType", Storage = "lotImprovementStreetWalkingOwnershipType", DbType = "NVarChar(50)")]
        public string LotImprovementStreetWalkingOwnershipType
        {
            get
            {
                return this.lotImprovementStreetWalkingOwnershipType;
            }
            set
            {
                if ((this.lotImprovementStreetWalkingOwnershipType != value))
                {
                    this.OnLotImprovementStreetWalkingOwnershipTypeChanging(value);
                    this.SendPropertyChanging();
                    this.lotImprovementStreetWalkingOwnershipType = value;
                    this.SendPropertyChanged("LotImprovementStreetWalkingOwnershipType");
                    this.OnLotImprovementStreetWalkingOwnershipTypeChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "LI_StreetLightingDescription", Storage = "lotImprovementStreetLightingDescription", DbType = "NVarChar(50)")]
        public string LotImprovementStreetLightingDescription
        {
            get
            {
                return this.lotImprovementStreetLightingDescription;
            }
            set
            {
                if ((this.lotImprovementStreetLightingDescription != value))
                {
                    this.OnLotImprovementStreetLightingDescriptionChanging(value);
                    this.SendPropertyChanging();
                    this.lotImprovementStreetLightingDescription = value;
                    this.SendPropertyChanged("LotImprovementStreetLightingDescription");
                    this.OnLotImprovementStreetLightingDescriptionChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "LI_StreetLightingOwnershipType", Storage = "lotImprovementStreetLightingOwnershipType", DbType = "NVarChar(50)")]
        public string LotImprovementStreetLightingOwnershipType
        {
            get
            {
                return this.lotImprovementStreetLightingOwnershipType;
            }
            set
            {
                if ((this.lotImprovementStreetLightingOwnershipType != value))
                {
                    this.OnLotImprovementStreetLightingOwnershipTypeChanging(value);
                    this.SendPropertyChanging();
                    this.lotImprovementStreetLightingOwnershipType = value;
                    this.SendPropertyChanged("LotImprovementStreetLightingOwnershipType");
                    this.OnLotImprovementStreetLightingOwnershipTypeChanged();
                }
            }
        }

        /// <summary>
        /// Column LI_RoadDEscription is NVarChar(100); its setter follows the same five steps as
        /// the 50-character columns.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "LI_RoadDEscription", Storage = "lotImprovementRoadDEscription", DbType = "NVarChar(100)")]
        public string LotImprovementRoadDEscription
        {
            get
            {
                return this.lotImprovementRoadDEscription;
            }
            set
            {
                if ((this.lotImprovementRoadDEscription != value))
                {
                    this.OnLotImprovementRoadDEscriptionChanging(value);
                    this.SendPropertyChanging();
                    this.lotImprovementRoadDEscription = value;
                    this.SendPropertyChanged("LotImprovementRoadDEscription");
                    this.OnLotImprovementRoadDEscriptionChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "LI_RoadOwnershipType", Storage = "lotImprovementRoadOwnershipType", DbType = "NVarChar(50)")]
        public string LotImprovementRoadOwnershipType
        {
            get
            {
                return this.lotImprovementRoadOwnershipType;
            }
            set
            {
                if ((this.lotImprovementRoadOwnershipType != value))
                {
                    this.OnLotImprovementRoadOwnershipTypeChanging(value);
                    this.SendPropertyChanging();
                    this.lotImprovementRoadOwnershipType = value;
                    this.SendPropertyChanged("LotImprovementRoadOwnershipType");
                    this.OnLotImprovementRoadOwnershipTypeChanged();
                }
            }
        }

        /// <summary>
        /// Property, field, column and log literal all use this same spelling, so a rename has to
        /// change all four.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "LI_DrivewayDecsription", Storage = "lotImprovementDrivewayDecsription", DbType = "NVarChar(50)")]
        public string LotImprovementDrivewayDecsription
        {
            get
            {
                return this.lotImprovementDrivewayDecsription;
            }
            set
            {
                if ((this.lotImprovementDrivewayDecsription != value))
                {
                    this.OnLotImprovementDrivewayDecsriptionChanging(value);
                    this.SendPropertyChanging();
                    this.lotImprovementDrivewayDecsription = value;
                    this.SendPropertyChanged("LotImprovementDrivewayDecsription");
                    this.OnLotImprovementDrivewayDecsriptionChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "LI_DrivewayOwnershipType", Storage = "lotImprovementDrivewayOwnershipType", DbType = "NVarChar(50)")]
        public string LotImprovementDrivewayOwnershipType
        {
            get
            {
                return this.lotImprovementDrivewayOwnershipType;
            }
            set
            {
                if ((this.lotImprovementDrivewayOwnershipType != value))
                {
                    this.OnLotImprovementDrivewayOwnershipTypeChanging(value);
                    this.SendPropertyChanging();
                    this.lotImprovementDrivewayOwnershipType = value;
                    this.SendPropertyChanged("LotImprovementDrivewayOwnershipType");
                    this.OnLotImprovementDrivewayOwnershipTypeChanged();
                }
            }
        }

        /// <summary>
        /// LI_CulDeSac is the one Bit column among the LotImprovement properties.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "LI_CulDeSac", Storage = "lotImprovementCulDeSac", DbType = "Bit")]
        public System.Nullable<bool> LotImprovementCulDeSac
        {
            get
            {
                return this.lotImprovementCulDeSac;
            }
            set
            {
                if ((this.lotImprovementCulDeSac != value))
                {
                    this.OnLotImprovementCulDeSacChanging(value);
                    this.SendPropertyChanging();
                    this.lotImprovementCulDeSac = value;
                    this.SendPropertyChanged("LotImprovementCulDeSac");
                    this.OnLotImprovementCulDeSacChanged();
                }
            }
        }

        /// <summary>
        /// Property WaterFeatureBeachRights maps to column WF_HasBeachRights, so a query written
        /// against the property translates to that column.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "WF_HasBeachRights", Storage = "waterFeatureBeachRights", DbType = "Bit")]
        public System.Nullable<bool> WaterFeatureBeachRights
        {
            get
            {
                return this.waterFeatureBeachRights;
            }
            set
            {
                if ((this.waterFeatureBeachRights != value))
                {
                    this.OnWaterFeatureBeachRightsChanging(value);
                    this.SendPropertyChanging();
                    this.waterFeatureBeachRights = value;
                    this.SendPropertyChanged("WaterFeatureBeachRights");
                    this.OnWaterFeatureBeachRightsChanged();
                }
            }
        }

        /// <summary>
        /// Maps to WF_HasDockingRights, another case where property and column names differ beyond
        /// the prefix.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "WF_HasDockingRights", Storage = "waterFeatureDockingRights", DbType = "Bit")]
        public System.Nullable<bool> WaterFeatureDockingRights
        {
            get
            {
                return this.waterFeatureDockingRights;
            }
            set
            {
                if ((this.waterFeatureDockingRights != value))
                {
                    this.OnWaterFeatureDockingRightsChanging(value);
                    this.SendPropertyChanging();
                    this.waterFeatureDockingRights = value;
                    this.SendPropertyChanged("WaterFeatureDockingRights");
                    this.OnWaterFeatureDockingRightsChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "block", DbType = "NVarChar(50)")]
        public string Block
        {
            get
            {
                return this.block;
            }
            set
            {
                if ((this.block != value))
                {
                    this.OnBlockChanging(value);
                    this.SendPropertyChanging();
                    this.block = value;
                    this.SendPropertyChanged("Block");
                    this.OnBlockChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "lotNumber", DbType = "NVarChar(50)")]
        public string LotNumber
        {
            get
            {
                return this.lotNumber;
            }
            set
            {
                // Ordinal comparison: "Lot 7" and "lot 7" differ, so a change of case alone is
                // stored, raises both events and is logged.
                if ((this.lotNumber != value))
                {
                    this.OnLotNumberChanging(value);
                    this.SendPropertyChanging();
                    this.lotNumber = value;
                    this.SendPropertyChanged("LotNumber");
                    this.OnLotNumberChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "WF_WaterFrontDescription", Storage = "waterFeatureWaterFrontDescription", DbType = "NVarChar(50)")]
        public string WaterFeatureWaterFrontDescription
        {
            get
            {
                return this.waterFeatureWaterFrontDescription;
            }
            set
            {
                if ((this.waterFeatureWaterFrontDescription != value))
                {
                    this.OnWaterFeatureWaterFrontDescriptionChanging(value);
                    this.SendPropertyChanging();
                    this.waterFeatureWaterFrontDescription = value;
                    this.SendPropertyChanged("WaterFeatureWaterFrontDescription");
                    this.OnWaterFeatureWaterFrontDescriptionChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "LS_Acres", Storage = "lotSizeAcres", DbType = "Int")]
        public System.Nullable<int> LotSizeAcres
        {
            get
            {
                return this.lotSizeAcres;
            }
            set
            {
                if ((this.lotSizeAcres != value))
                {
                    this.OnLotSizeAcresChanging(value);
                    this.SendPropertyChanging();
                    this.lotSizeAcres = value;
                    this.SendPropertyChanged("LotSizeAcres");
                    this.OnLotSizeAcresChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "LS_FrontageFeet", Storage = "lotSizeFrontageFeet", DbType = "Int")]
        public System.Nullable<int> LotSizeFrontageFeet
        {
            get
            {
                return this.lotSizeFrontageFeet;
            }
            set
            {
                if ((this.lotSizeFrontageFeet != value))
                {
                    this.OnLotSizeFrontageFeetChanging(value);
                    this.SendPropertyChanging();
                    this.lotSizeFrontageFeet = value;
                    this.SendPropertyChanged("LotSizeFrontageFeet");
                    this.OnLotSizeFrontageFeetChanged();
                }
            }
        }

        /// <summary>
        /// LS_MinimumPlotSize is text, while LS_Plots beside it is an Int.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "LS_MinimumPlotSize", Storage = "lotSizeMinimumPlotSize", DbType = "NVarChar(50)")]
        public string LotSizeMinimumPlotSize
        {
            get
            {
                return this.lotSizeMinimumPlotSize;
            }
            set
            {
                if ((this.lotSizeMinimumPlotSize != value))
                {
                    this.OnLotSizeMinimumPlotSizeChanging(value);
                    this.SendPropertyChanging();
                    this.lotSizeMinimumPlotSize = value;
                    this.SendPropertyChanged("LotSizeMinimumPlotSize");
                    this.OnLotSizeMinimumPlotSizeChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "LS_Plots", Storage = "lotSizePlots", DbType = "Int")]
        public System.Nullable<int> LotSizePlots
        {
            get
            {
                return this.lotSizePlots;
            }
            set
            {
                if ((this.lotSizePlots != value))
                {
                    this.OnLotSizePlotsChanging(value);
                    this.SendPropertyChanging();
                    this.lotSizePlots = value;
                    this.SendPropertyChanged("LotSizePlots");
                    this.OnLotSizePlotsChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "LI_WoodedCleared", Storage = "lotImprovementWoodedCleared", DbType = "NVarChar(50)")]
        public string LotImprovementWoodedCleared
        {
            get
            {
                return this.lotImprovementWoodedCleared;
            }
            set
            {
                if ((this.lotImprovementWoodedCleared != value))
                {
                    this.OnLotImprovementWoodedClearedChanging(value);
                    this.SendPropertyChanging();
                    this.lotImprovementWoodedCleared = value;
                    this.SendPropertyChanged("LotImprovementWoodedCleared");
                    this.OnLotImprovementWoodedClearedChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "LI_LevelRolling", Storage = "lotImprovementLevelRolling", DbType = "NVarChar(50)")]
        public string LotImprovementLevelRolling
        {
            get
            {
                return this.lotImprovementLevelRolling;
            }
            set
            {
                if ((this.lotImprovementLevelRolling != value))
                {
                    this.OnLotImprovementLevelRollingChanging(value);
                    this.SendPropertyChanging();
                    this.lotImprovementLevelRolling = value;
                    this.SendPropertyChanged("LotImprovementLevelRolling");
                    this.OnLotImprovementLevelRollingChanged();
                }
            }
        }

        /// <summary>
        /// Unprefixed column named after the property, because the attribute gives no Name.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "possibleSubdivisions", DbType = "NVarChar(50)")]
        public string PossibleSubdivisions
        {
            get
            {
                return this.possibleSubdivisions;
            }
            set
            {
                if ((this.possibleSubdivisions != value))
                {
                    this.OnPossibleSubdivisionsChanging(value);
                    this.SendPropertyChanging();
                    this.possibleSubdivisions = value;
                    this.SendPropertyChanged("PossibleSubdivisions");
                    this.OnPossibleSubdivisionsChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "LI_Fence", Storage = "lotImprovementFence", DbType = "NVarChar(50)")]
        public string LotImprovementFence
        {
            get
            {
                return this.lotImprovementFence;
            }
            set
            {
                if ((this.lotImprovementFence != value))
                {
                    this.OnLotImprovementFenceChanging(value);
                    this.SendPropertyChanging();
                    this.lotImprovementFence = value;
                    this.SendPropertyChanged("LotImprovementFence");
                    this.OnLotImprovementFenceChanged();
                }
            }
        }

        /// <summary>
        /// Last column property. After it come the two associations, which are not columns and have
        /// no column attribute.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "LI_PavedUnpaved", Storage = "lotImprovementPavedUnpaved", DbType = "NVarChar(50)")]
        public string LotImprovementPavedUnpaved
        {
            get
            {
                return this.lotImprovementPavedUnpaved;
            }
            set
            {
                if ((this.lotImprovementPavedUnpaved != value))
                {
                    this.OnLotImprovementPavedUnpavedChanging(value);
                    this.SendPropertyChanging();
                    this.lotImprovementPavedUnpaved = value;
                    this.SendPropertyChanged("LotImprovementPavedUnpaved");
                    this.OnLotImprovementPavedUnpavedChanged();
                }
            }
        }

        /// <summary>
        /// Association Parking_Lot joins ParkingId to Parking.Id, and IsForeignKey marks this side
        /// as the one holding the key.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "Parking_Lot", Storage = "parking", ThisKey = "ParkingId", OtherKey = "Id", IsForeignKey = true)]
        public Parking Parking
        {
            get
            {
                // Reads through the EntityRef, which may load the related row on first access when
                // LINQ to SQL has installed deferred loading.
                return this.parking.Entity;
            }
            // Unlike the column setters, this one calls no Changing or Changed hook, so assigning
            // a Parking adds no action log entry here. Only the two events are raised, with
            // Parking as the changed name.
            set
            {
                if ((this.parking.Entity != value))
                {
                    this.SendPropertyChanging();
                    this.parking.Entity = value;
                    this.SendPropertyChanged("Parking");
                }
            }
        }

        /// <summary>
        /// Association PlanarDimension_Lot joins LotSizeLotDimensionId to PlanarDimension.Id.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "PlanarDimension_Lot", Storage = "planarDimension", ThisKey = "LotSizeLotDimensionId", OtherKey = "Id", IsForeignKey = true)]
        public PlanarDimension PlanarDimension
        {
            get
            {
                return this.planarDimension.Entity;
            }
            // Same pattern as the Parking setter: both events are raised, no log hook runs, and
            // this code does not write LotSizeLotDimensionId.
            set
            {
                if ((this.planarDimension.Entity != value))
                {
                    this.SendPropertyChanging();
                    this.planarDimension.Entity = value;
                    this.SendPropertyChanged("PlanarDimension");
                }
            }
        }

        /// <summary>
        /// Raised by SendPropertyChanging before each field write; a LINQ to SQL DataContext that
        /// tracks this lot subscribes here.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Raised by SendPropertyChanged after each write, carrying the property name; data-binding
        /// clients use it to refresh.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Passes the shared args for every property. When there is no subscriber nothing is
        /// raised, and the setter still writes the field.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Builds a new args object on each call, carrying the name the setter passed in. It is
        /// skipped when there are no subscribers.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        
        /// <summary>
        /// Internal, so only code in the same assembly can call it. The id is handed over before
        /// the logs are added to the transaction, and then each related entity that is present
        /// saves itself.
        /// </summary>
        internal void Save()
        {
            // For a lot that has never been inserted or assigned an Id, the value passed here is
            // 0.
            SetObjectId(Id);
            // Called after SetObjectId so the id is already set when the log entries gathered by
            // the setters are added.
            AddLogsToCurrentTransaction();

            // Reading Parking goes through the EntityRef, so a deferred load can happen here; a
            // lot with no linked parking skips this step.
            if (Parking != null)
                Parking.Save();
            // Checked separately from Parking, so a lot with a dimension but no parking still
            // saves its dimension.
            if (PlanarDimension != null)
                PlanarDimension.Save();
        }
    }

    
}
