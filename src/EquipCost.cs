/*
 * Defines the data shapes for pricing a regulator station. A caller fills a COM-visible
 * configuration struct with selected option IDs and gets back arrays of COM-visible charge rows.
 * LINQ to SQL entity classes map to the price tables, and PriceDB, a DataContext over an OleDb
 * connection, exposes each of them as a queryable Table<T>. Most station price tables are keyed by
 * a composite of option IDs whose column names match fields of RegStationCfg, and they carry a
 * nullable LP value. Further tables hold currency exchange rates, regional factors, and charge
 * groups and charges with sequence numbers and per-language names.
 */
namespace WelveDex
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid fixes the COM class identity, so changing it breaks clients registered against the
    /// old one. AutoDual generates a class interface whose layout follows member order, so adding
    /// or reordering members changes what early-bound COM clients see.
    /// </summary>
    [Guid("EB7FB80A-D8B6-4435-9D06-BA24007834A0"), ClassInterface(ClassInterfaceType.AutoDual), ComVisible(true)]
    public class EquipmentCharge
    {
        /// <summary>
        /// Each charge line carries a group and a charge, each as an ID, a sequence number and a
        /// description. This matches ProdChargeGroupM/ProdChargeGroupLng (ID, SeqNo, ChargeGroup)
        /// and ProdChargeM/ProdChargeLng (ID, SeqNo, Charge).
        /// </summary>
        public int chargeGroupID { get; set; }
        public int chargeGroupSeq { get; set; }
        public string chargeGroupDesc { get; set; }
        public int chargeID { get; set; }
        public int chargeSeq { get; set; }
        public string chargeDesc { get; set; }
        /// <summary>
        /// Integer, unlike the double exchange rates and region factors below, so any value derived
        /// from those must be converted before it is stored here.
        /// </summary>
        public int chargeValue { get; set; }
    }

    /// <summary>
    /// A link table with only key columns and no LP: the existence of a (series, charge) row is its
    /// whole content.
    /// </summary>
    [Table(Name = "REGSTA_SERIES_CHARGE_L")]
    public class RegStaSeriesChargeL
    {
        /// <summary>
        /// In LINQ to SQL every column marked IsPrimaryKey joins one composite key, so identity
        /// here is the pair of both IDs. The private setters let materialization fill the values
        /// while outside code cannot change them.
        /// </summary>
        [Column(Name = "REG_SERIES_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int RegSeriesID { get; private set; }
        [Column(Name = "CHARGE_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int ChargeID { get; private set; }
    }

    /// <summary>
    /// Base price keyed by seven option IDs; a lookup needs every one of them from the
    /// configuration to single out a row by the mapped key.
    /// </summary>
    [Table(Name = "REGSTA_CHARGE_BASE")]
    public class RegStaChargeBase
    {
        [Column(Name = "REG_SERIES_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int RegSeriesID { get; private set; }
        [Column(Name = "REG_SIZE_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int RegSizeID { get; private set; }
        [Column(Name = "RATING_SYSTEM_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int RatingSystemID { get; private set; }
        [Column(Name = "RATING_CLASS_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int RatingClassID { get; private set; }
        [Column(Name = "BODY_MATL_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int BodyMatlID { get; private set; }
        [Column(Name = "TRIM_SIZE_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int TrimSizeID { get; private set; }
        [Column(Name = "END_CONN_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int EndConnID { get; private set; }
        /// <summary>
        /// Nullable because CanBeNull is true: a matching row can exist with no price, so readers
        /// must handle null separately from a missing row.
        /// </summary>
        [Column(Name = "LP", CanBeNull = true)]
        public int? LP { get; private set; }
    }

    /// <summary>
    /// Throttle plate adder keyed by series, trim size, percent capacity and plate style, all four
    /// of which must match.
    /// </summary>
    [Table(Name = "REGSTA_ADDER_THROTTLE_PLATE")]
    public class RegStaAdderThrottlePlate
    {
        [Column(Name = "REG_SERIES_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int RegSeriesID { get; private set; }
        [Column(Name = "TRIM_SIZE_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int TrimSizeID { get; private set; }
        [Column(Name = "PCT_CAP", IsPrimaryKey = true, CanBeNull = false)]
        public int PctCap { get; private set; }
        [Column(Name = "THROTTLE_PLATE_STYLE_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int ThrottlePlateStyleID { get; private set; }
        [Column(Name = "LP", CanBeNull = true)]
        public int? LP { get; private set; }
    }

    /// <summary>
    /// Capacity adder reuses most of the base charge key, drops REG_SIZE_ID and adds PCT_CAP, so it
    /// varies with percent capacity but not with regulator size.
    /// </summary>
    [Table(Name = "REGSTA_ADDER_CAPACITY")]
    public class RegStaAdderCapacity
    {
        [Column(Name = "REG_SERIES_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int RegSeriesID { get; private set; }
        [Column(Name = "RATING_SYSTEM_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int RatingSystemID { get; private set; }
        [Column(Name = "RATING_CLASS_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int RatingClassID { get; private set; }
        [Column(Name = "BODY_MATL_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int BodyMatlID { get; private set; }
        [Column(Name = "TRIM_SIZE_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int TrimSizeID { get; private set; }
        [Column(Name = "END_CONN_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int EndConnID { get; private set; }
        [Column(Name = "PCT_CAP", IsPrimaryKey = true, CanBeNull = false)]
        public int PctCap { get; private set; }
        [Column(Name = "LP", CanBeNull = true)]
        public int? LP { get; private set; }
    }

    /// <summary>
    /// This adder and the travel indicator and flange taps adders below are keyed by series,
    /// regulator size and one option ID. The diaphragm, tube and fastener material adders are keyed
    /// by trim size instead of regulator size.
    /// </summary>
    [Table(Name = "REGSTA_ADDER_TRIM_TYPE")]
    public class RegStaAdderTrimType
    {
        [Column(Name = "REG_SERIES_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int RegSeriesID { get; private set; }
        [Column(Name = "REG_SIZE_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int RegSizeID { get; private set; }
        [Column(Name = "TRIM_TYPE_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int TrimTypeID { get; private set; }
        [Column(Name = "LP", CanBeNull = true)]
        public int? LP { get; private set; }
    }

    [Table(Name = "REGSTA_ADDER_DIAPH_MATL")]
    public class RegStaAdderDiaphMatl
    {
        [Column(Name = "REG_SERIES_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int RegSeriesID { get; private set; }
        [Column(Name = "TRIM_SIZE_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int TrimSizeID { get; private set; }
        [Column(Name = "DIAPH_MATL_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int DiaphMatlID { get; private set; }
        [Column(Name = "LP", CanBeNull = true)]
        public int? LP { get; private set; }
    }

    [Table(Name = "REGSTA_ADDER_TUBE_MATL")]
    public class RegStaAdderTubeMatl
    {
        [Column(Name = "REG_SERIES_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int RegSeriesID { get; private set; }
        [Column(Name = "TRIM_SIZE_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int TrimSizeID { get; private set; }
        [Column(Name = "TUBE_MATL_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int TubeMatlID { get; private set; }
        [Column(Name = "LP", CanBeNull = true)]
        public int? LP { get; private set; }
    }

    [Table(Name = "REGSTA_ADDER_FASTENER_MATL")]
    public class RegStaAdderFastenerMatl
    {
        [Column(Name = "REG_SERIES_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int RegSeriesID { get; private set; }
        [Column(Name = "TRIM_SIZE_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int TrimSizeID { get; private set; }
        /// <summary>
        /// Column is STUD_MATL_ID although the table and class speak of fastener material;
        /// RegStationCfg has a matching studMatl field.
        /// </summary>
        [Column(Name = "STUD_MATL_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int StudMatlID { get; private set; }
        [Column(Name = "LP", CanBeNull = true)]
        public int? LP { get; private set; }
    }

    [Table(Name = "REGSTA_ADDER_TRAVEL_INDICATOR")]
    public class RegStaAdderTravelIndicator
    {
        [Column(Name = "REG_SERIES_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int RegSeriesID { get; private set; }
        [Column(Name = "REG_SIZE_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int RegSizeID { get; private set; }
        [Column(Name = "TRAVEL_INDICATOR_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int TravelIndicatorID { get; private set; }
        [Column(Name = "LP", CanBeNull = true)]
        public int? LP { get; private set; }
    }

    [Table(Name = "REGSTA_ADDER_FLANGE_TAPS")]
    public class RegStaAdderFlangeTaps
    {
        [Column(Name = "REG_SERIES_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int RegSeriesID { get; private set; }
        [Column(Name = "REG_SIZE_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int RegSizeID { get; private set; }
        [Column(Name = "FLANGE_TAPS_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int FlangeTapsID { get; private set; }
        [Column(Name = "LP", CanBeNull = true)]
        public int? LP { get; private set; }
    }

    /// <summary>
    /// Mounting charge depends only on series and mount position.
    /// </summary>
    [Table(Name = "REGSTA_CHARGE_MOUNTING")]
    public class RegStaChargeMounting
    {
        [Column(Name = "REG_SERIES_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int RegSeriesID { get; private set; }
        [Column(Name = "MOUNT_POS_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int MountPosID { get; private set; }
        [Column(Name = "LP", CanBeNull = true)]
        public int? LP { get; private set; }
    }

    /// <summary>
    /// Pilot mounting charge has no pilot option in its key, only series and regulator size.
    /// </summary>
    [Table(Name = "REGSTA_CHARGE_PILOT_MOUNTING")]
    public class RegStaChargePilotMounting
    {
        [Column(Name = "REG_SERIES_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int RegSeriesID { get; private set; }
        [Column(Name = "REG_SIZE_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int RegSizeID { get; private set; }
        [Column(Name = "LP", CanBeNull = true)]
        public int? LP { get; private set; }
    }

    /// <summary>
    /// Controller charge is not keyed by series at all: regulator size, rating system and class,
    /// and controller type.
    /// </summary>
    [Table(Name = "REGSTA_CHARGE_CONTROLLER")]
    public class RegStaChargeController
    {
        [Column(Name = "REG_SIZE_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int RegSizeID { get; private set; }
        [Column(Name = "RATING_SYSTEM_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int RatingSystemID { get; private set; }
        [Column(Name = "RATING_CLASS_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int RatingClassID { get; private set; }
        [Column(Name = "CONTROLLER_TYPE_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int ControllerTypeID { get; private set; }
        [Column(Name = "LP", CanBeNull = true)]
        public int? LP { get; private set; }
    }

    /// <summary>
    /// Pilot charge is keyed only by pilot options. Its three key columns correspond to both the
    /// pilot and interstage pilot field triples of RegStationCfg, so one table can price either.
    /// </summary>
    [Table(Name = "REGSTA_CHARGE_PILOT")]
    public class RegStaChargePilot
    {
        [Column(Name = "PILOT_SERIES_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int PilotSeriesID { get; private set; }
        [Column(Name = "PILOT_MATL_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int PilotMatlID { get; private set; }
        [Column(Name = "SPRING_RANGE_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int SpringRangeID { get; private set; }
        [Column(Name = "LP", CanBeNull = true)]
        public int? LP { get; private set; }
    }

    /// <summary>
    /// The restrictor, switch and filter charges are keyed only by their own model and option IDs,
    /// independent of series and size.
    /// </summary>
    [Table(Name = "REGSTA_CHARGE_RESTRICTOR")]
    public class RegStaChargeRestrictor
    {
        [Column(Name = "RESTRICTOR_MODEL_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int RestrictorModelID { get; private set; }
        [Column(Name = "RESTRICTOR_MATL_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int RestrictorMatlID { get; private set; }
        [Column(Name = "ROTOR_SIZE_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int RotorSizeID { get; private set; }
        [Column(Name = "SOFT_GOODS_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int SoftGoodsID { get; private set; }
        [Column(Name = "LP", CanBeNull = true)]
        public int? LP { get; private set; }
    }

    [Table(Name = "REGSTA_CHARGE_SWITCH")]
    public class RegStaChargeSwitch
    {
        [Column(Name = "SWITCH_MODEL_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int SwitchModelID { get; private set; }
        [Column(Name = "SWITCH_TYPE_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int SwitchTypeID { get; private set; }
        [Column(Name = "LP", CanBeNull = true)]
        public int? LP { get; private set; }
    }

    [Table(Name = "REGSTA_CHARGE_FILTER")]
    public class RegStaChargeFilter
    {
        [Column(Name = "FILTER_MODEL_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int FilterModelID { get; private set; }
        [Column(Name = "FILTER_MATL_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int FilterMatlID { get; private set; }
        [Column(Name = "DRAIN_TYPE_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int DrainTypeID { get; private set; }
        [Column(Name = "LP", CanBeNull = true)]
        public int? LP { get; private set; }
    }

    /// <summary>
    /// LINQ to SQL DataContext: its constructor fills the public Table&lt;T&gt; fields of a derived
    /// context, so none of them is assigned here. Queries against them are translated and run over
    /// the wrapped connection.
    /// </summary>
    public class PriceDB : DataContext
    {
        /// <summary>
        /// Station price tables, declared in the same order as the RegStationCharges entries after
        /// the link table.
        /// </summary>
        public Table<RegStaSeriesChargeL> RegStaSeriesChargeL;
        public Table<RegStaChargeBase> RegStaChargeBase;
        public Table<RegStaAdderThrottlePlate> RegStaAdderThrottlePlate;
        public Table<RegStaAdderCapacity> RegStaAdderCapacity;
        public Table<RegStaAdderTrimType> RegStaAdderTrimType;
        public Table<RegStaAdderDiaphMatl> RegStaAdderDiaphMatl;
        public Table<RegStaAdderTubeMatl> RegStaAdderTubeMatl;
        public Table<RegStaAdderFastenerMatl> RegStaAdderFastenerMatl;
        public Table<RegStaAdderTravelIndicator> RegStaAdderTravelIndicator;
        public Table<RegStaAdderFlangeTaps> RegStaAdderFlangeTaps;
        public Table<RegStaChargeMounting> RegStaChargeMounting;
        public Table<RegStaChargePilotMounting> RegStaChargePilotMounting;
        public Table<RegStaChargeController> RegStaChargeController;
        public Table<RegStaChargePilot> RegStaChargePilot;
        public Table<RegStaChargeRestrictor> RegStaChargeRestrictor;
        public Table<RegStaChargeSwitch> RegStaChargeSwitch;
        public Table<RegStaChargeFilter> RegStaChargeFilter;

        /// <summary>
        /// Shared pricing tables: currency, regional factor, and charge group and charge names.
        /// </summary>
        public Table<CurrencyM> CurrencyM;
        public Table<RegionCNFactor> RegionCNFactor;
        public Table<ProdChargeGroupM> ProdChargeGroupM;
        public Table<ProdChargeGroupLng> ProdChargeGroupLng;
        public Table<ProdChargeM> ProdChargeM;
        public Table<ProdChargeLng> ProdChargeLng;

        /// <summary>
        /// The connection string is handed straight to a new OleDbConnection, which the context
        /// then uses for every query.
        /// </summary>
        public PriceDB(string connectionInfo)
            : base(new System.Data.OleDb.OleDbConnection(connectionInfo))
        {
        }
    }

    [Table(Name = "PRCSYS_CURRENCY_M")]
    public class CurrencyM
    {
        [Column(Name = "ID", IsPrimaryKey = true, CanBeNull = false)]
        public int ID { get; private set; }
        [Column(Name = "CURR_CODE", IsPrimaryKey = false, CanBeNull = false)]
        public string CurrCode { get; private set; }
        [Column(Name = "CURR_NAME", IsPrimaryKey = false, CanBeNull = false)]
        public string CurrName { get; private set; }
        /// <summary>
        /// Double rather than decimal, so conversions carry floating-point rounding.
        /// </summary>
        [Column(Name = "CURR_EXCH_RATE", IsPrimaryKey = false, CanBeNull = false)]
        public double ExchRate { get; private set; }
    }

    /// <summary>
    /// One factor per region, product type and product; a lookup supplies all three to match the
    /// composite key.
    /// </summary>
    [Table(Name = "PRCSYS_REGION_CN_FACTOR")]
    public class RegionCNFactor
    {
        [Column(Name = "REGION_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int RegionID { get; private set; }
        [Column(Name = "PROD_TYPE_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int ProdTypeID { get; private set; }
        [Column(Name = "PROD_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int ProdID { get; private set; }
        [Column(Name = "CN_FACTOR", IsPrimaryKey = false, CanBeNull = false)]
        public double CNFactor { get; private set; }
    }

    /// <summary>
    /// Charge groups carry only an ID and a sort sequence; their display text lives in
    /// ProdChargeGroupLng, keyed by group and language.
    /// </summary>
    [Table(Name = "PROD_CHARGE_GROUP_M")]
    public class ProdChargeGroupM
    {
        [Column(Name = "ID", IsPrimaryKey = true, CanBeNull = false)]
        public int ID { get; private set; }
        [Column(Name = "SEQ_NO", IsPrimaryKey = false, CanBeNull = false)]
        public int SeqNo { get; private set; }
    }

    /// <summary>
    /// One name per charge group per language; a lookup needs both the group ID and a language ID.
    /// </summary>
    [Table(Name = "PROD_CHARGE_GROUP_LNG")]
    public class ProdChargeGroupLng
    {
        [Column(Name = "CHARGE_GROUP_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int ChargeGroupID { get; private set; }
        [Column(Name = "LANGUAGE_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int LanguageID { get; private set; }
        [Column(Name = "CHARGE_GROUP", IsPrimaryKey = false, CanBeNull = false)]
        public string ChargeGroup { get; private set; }
    }

    /// <summary>
    /// Each charge belongs to one group through ChargeGroupID and has its own sequence for ordering
    /// within it.
    /// </summary>
    [Table(Name = "PROD_CHARGE_M")]
    public class ProdChargeM
    {
        [Column(Name = "ID", IsPrimaryKey = true, CanBeNull = false)]
        public int ID { get; private set; }
        [Column(Name = "CHARGE_GROUP_ID", IsPrimaryKey = false, CanBeNull = false)]
        public int ChargeGroupID { get; private set; }
        [Column(Name = "SEQ_NO", IsPrimaryKey = false, CanBeNull = false)]
        public int SeqNo { get; private set; }
    }

    /// <summary>
    /// One name per charge per language, in parallel with ProdChargeGroupLng.
    /// </summary>
    [Table(Name = "PROD_CHARGE_LNG")]
    public class ProdChargeLng
    {
        [Column(Name = "CHARGE_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int ChargeID { get; private set; }
        [Column(Name = "LANGUAGE_ID", IsPrimaryKey = true, CanBeNull = false)]
        public int LanguageID { get; private set; }
        [Column(Name = "CHARGE", IsPrimaryKey = false, CanBeNull = false)]
        public string Charge { get; private set; }
    }

    /// <summary>
    /// The Guid fixes the COM interface identity; changing a method signature or order changes the
    /// vtable that existing clients bind to.
    /// </summary>
    [Guid("BA9BAE41-8355-49EE-B8DF-40713ED91808")]
    [ComVisible(true)]
    public interface IPriceEquipment
    {
        /// <summary>
        /// The configuration is passed by ref, so COM and .NET callers share one struct instance
        /// and any write made inside the implementation is visible to the caller afterwards.
        /// </summary>
        EquipmentCharge[] PriceRegulatorStationValve(int currID, ref RegStationCfg cfg);
        /// <summary>
        /// Returns a double factor; RegionCNFactor is the mapped table with a three-part key of
        /// region, product type and product.
        /// </summary>
        double GetRegionCNFactor(int regionID, int cfgID, int prodID);
    }

    /// <summary>
    /// COM-visible value type whose fields are marshaled in declaration order, so reordering or
    /// inserting fields breaks callers built against the current layout.
    /// </summary>
    [Guid("4BD42BA1-BC89-495A-AD14-7DB9347ED57B"), ComVisible(true)]
    public struct RegStationCfg
    {
        /// <summary>
        /// Each field holds one selected option ID, named after the key column it pairs with in the
        /// station price tables, for example regSeries with REG_SERIES_ID and pctCap with PCT_CAP.
        /// </summary>
        public int regSeries;
        public int regSize;
        public int ratingSys;
        public int ratingClass;
        public int bodyMatl;
        public int trimSize;
        public int endConn;
        public int pctCap;
        public int throttlePlate;
        public int trimType;
        public int diaphMatl;
        public int tubeMatl;
        public int studMatl;
        public int travelIndicator;
        public int flangeTaps;
        public int mountPos;
        public int controllerType;
        public int pilotSeries;
        public int pilotMatl;
        public int pilotSpringRange;
        public int restrictorModel;
        public int restrictorMatl;
        public int rotorSize;
        public int softGoods;
        public int switchModel;
        public int switchType;
        public int filterModel;
        public int filterMatl;
        public int drainType;

        /// <summary>
        /// A second pilot selection with the same three kinds of IDs as pilotSeries, pilotMatl and
        /// pilotSpringRange, the key shape of RegStaChargePilot.
        /// </summary>
        public int interstagePilotSeries;
        public int interstagePilotMatl;
        public int interstagePilotSpringRange;
    }

    /// <summary>
    /// Has no access modifier, so it is internal and not exposed through COM.
    /// </summary>
    enum RegStationCharges
    {
        /// <summary>
        /// The values 197 to 212 run in step with the station price tables declared in PriceDB, one
        /// per table after the link table.
        /// </summary>
        REGSTA_BASE_CHARGE = 197,
        REGSTA_THROTTLE_PLATE_ADDER = 198,
        REGSTA_CAPACITY_ADDER = 199,
        REGSTA_TRIM_TYPE_ADDER = 200,
        REGSTA_DIAPH_MATL_ADDER = 201,
        REGSTA_TUBE_MATL_ADDER = 202,
        REGSTA_FASTENER_MATL_ADDER = 203,
        REGSTA_TRAVEL_INDICATOR_ADDER = 204,
        REGSTA_FLANGE_TAPS_ADDER = 205,
        REGSTA_MOUNTING_CHARGE = 206,
        REGSTA_PILOT_MOUNTING_CHARGE = 207,
        REGSTA_CONTROLLER_CHARGE = 208,
        REGSTA_PILOT_CHARGE = 209,
        REGSTA_RESTRICTOR_CHARGE = 210,
        REGSTA_SWITCH_CHARGE = 211,
        REGSTA_FILTER_CHARGE = 212,

        /// <summary>
        /// The two interstage entries do not continue the run evenly: 213 follows 212, then 218.
        /// </summary>
        REGSTA_INTERSTAGE_PILOT_CHARGE = 213,
        REGSTA_INTERSTAGE_PILOT_MOUNTING_CHARGE = 218,
    }

}
