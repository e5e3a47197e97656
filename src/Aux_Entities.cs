/*
 * Defines the auxiliary lookup entities, one class per kind of reference list (places, utility and
 * building types, sale and lease terms and so on). Each class derives from Aux, declares only an
 * empty public constructor and adds no fields or methods, so all the data and behaviour these
 * types have comes from Aux. Because they share one base, code written against Aux accepts any of
 * them, while their distinct types still stop one list's type being passed where another is
 * expected.
 */
using System.Linq.Expressions;
using Factory_Data = ralmeVio.Data.DataContext.calviNoDataContext;
using ralmeVio.DataCore;

namespace ralmeVio.Data.Entities
{
    #region "Auxiliary Entities"
    /// <summary>
    /// Each empty constructor here implicitly calls Aux's parameterless constructor, so every class
    /// in this region depends on Aux keeping an accessible one; without it none of them would
    /// compile.
    /// </summary>
    public class City : Aux
    {
        public City()
        { 
        }
    }
    public class County : Aux
    {
        public County()
        {
        }
    }
    public class State : Aux
    {
        public State()
        {
        }
    }
    public class Zip : Aux
    {
        /// <summary>
        /// Writing these constructors out changes nothing at run time: if one were omitted, the
        /// compiler would generate the same public, parameterless constructor that calls the base.
        /// </summary>
        public Zip()
        {
        }
    }
    public class CoolingType : Aux
    {
        public CoolingType()
        {
        }
    }
    public class CoolingTypeFuel : Aux
    {
        public CoolingTypeFuel()
        {
        }
    }
    public class HeatingType : Aux
    {
        public HeatingType()
        {
        }
    }
    public class HeatingTypeFuel : Aux
    {
        public HeatingTypeFuel()
        {
        }
    }
    public class Metering : Aux
    {
        public Metering()
        {
        }
    }
    public class RoomCategory : Aux
    {
        public RoomCategory()
        {
        }
    }
    public class Sewer : Aux
    {
        public Sewer()
        {
        }
    }
    public class Water : Aux
    {
        public Water()
        {
        }
    }
    public class WaterHeating : Aux
    {
        public WaterHeating()
        {
        }
    }
    /// <summary>
    /// Adding a member to one of these classes affects only that list's type, whereas a change to
    /// Aux reaches every class in this file at once.
    /// </summary>
    public class ActivityType : Aux
    {
        public ActivityType()
        {
        }
    }
    public class Languages : Aux
    {
        public Languages()
        {
        }
    }
    public class PropertyStyle : Aux
    {
        public PropertyStyle()
        {
        }
    }
    public class TypeSale : Aux
    {
        public TypeSale()
        {
        }
    }
    public class BusinessType : Aux
    {
        public BusinessType()
        {
        }
    }
    public class GarageType : Aux
    {
        public GarageType()
        {
        }
    }
    public class BasementType : Aux
    {
        public BasementType()
        {
        }
    }
    public class PoolType : Aux
    {
        public PoolType()
        {
        }
    }
    public class RentalType : Aux
    {
        public RentalType()
        {
        }
    }
    public class ElectricType : Aux
    {
        public ElectricType()
        {
        }
    }
    public class GasType : Aux
    {
        public GasType()
        {
        }
    }
    public class StreetDir : Aux
    {
        public StreetDir()
        {
        }
    }
    public class StreetSfx : Aux
    {
        public StreetSfx()
        {
        }
    }
    public class Zoning : Aux
    {
        public Zoning()
        {
        }
    }
    public class NrOfFamilies : Aux
    {
        public NrOfFamilies()
        {
        }
    }
    public class DetAtt : Aux
    {
        public DetAtt()
        {
        }
    }
    public class DiningRoom : Aux
    {
        public DiningRoom()
        {
        }
    }
    public class FinishedBsmt : Aux
    {
        public FinishedBsmt()
        {
        }
    }
    public class Driveway : Aux
    {
        public Driveway()
        {
        }
    }
    public class OpenPrivateOrCMA : Aux
    {
        public OpenPrivateOrCMA()
        {
        }
    }
    public class Lease : Aux
    {
        public Lease()
        {
        }
    }
    public class SchoolDistrict : Aux
    {
        public SchoolDistrict()
        {
        }
    }
    public class TypeOwnership : Aux
    {
        public TypeOwnership()
        {
        }
    }
    public class LevelRolling : Aux
    {
        public LevelRolling()
        {
        }
    }
    public class PavedUnpaved : Aux
    {
        public PavedUnpaved()
        {
        }
    }
    public class WoodedCleared : Aux
    {
        public WoodedCleared()
        {
        }
    }
    public class SaleRent : Aux
    {
        public SaleRent()
        {
        }
    }
    public class PropertyTypeOther : Aux
    {
        public PropertyTypeOther()
        {
        }
    }
    public class BankPrivate : Aux
    {
        public BankPrivate()
        {
        }
    }
    /// <summary>
    /// A new lookup kind follows the same shape as Carpet: a public subclass of Aux with a public
    /// parameterless constructor and nothing else.
    /// </summary>
    public class Carpet : Aux
    {
        public Carpet()
        {
        }
    }
    #endregion "Auxiliary Entities"
}
