/*
 * Prices a regulator station configuration from list-price tables in a database and exposes the
 * result to COM clients. The constructor opens one database context in _db, built from a data
 * folder read from the registry, and every lookup shares it. PriceRegulatorStationValve fetches
 * the exchange rate and builds the sorted list of charges linked to the regulator series, with
 * each charge's group, sequence numbers and descriptions. It then sends each charge id through a
 * switch to a lookup that matches configuration fields against one price table, and converts the
 * price found. Lookups keep the last matching row and otherwise return a default: -1 for a missing
 * price, 0 for an unselected option, 1.0 for rates and factors.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using Microsoft.Win32;

namespace WelveDex
{
    /// <summary>
    /// The fixed Guid and ProgId let COM clients create this class by name. AutoDual exposes a dual
    /// class interface whose layout follows the public members, so reordering, adding or removing
    /// them changes what early-bound clients see.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("0BC2A80F-AA65-4748-B4AF-4B7F410FB322")]
    [System.Runtime.InteropServices.ProgId("WelveDex.PriceEquipment")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class PriceEquipment : IPriceEquipment
    {
        /// <summary>
        /// OLE DB provider name that GetDbConnString writes into the connection string; the
        /// database file must be in a format this provider can open.
        /// </summary>
        private const string _DBPROVIDER = "Microsoft.Jet.OLEDB.4.0";
        /// <summary>
        /// LANGUAGE_ID selects the language of the group and charge descriptions. The description
        /// lookups match on the id and this language together.
        /// </summary>
        private const int LANGUAGE_ID = 1;
        /// <summary>
        /// Shared database context for every lookup. Only the constructor sets it, and it throws if
        /// opening fails, so a constructed instance always has a context.
        /// </summary>
        private PriceDB _db;

        /// <summary>
        /// Builds one unpriced EquipmentCharge for each charge id linked to the series, then sorts
        /// by group sequence, group id, charge sequence and charge id. Example: charges A (group
        /// seq 2, charge seq 1), B (group seq 1, charge seq 5) and C (group seq 1, charge seq 3)
        /// come out as C, B, A. A series with no linked charges gives an empty list.
        /// </summary>
        internal List<EquipmentCharge> getRegStationChargeList( int regSeries )
        {
            var chargelist = new List<EquipmentCharge>();

            // outer loop - gets all regulator charge ids that apply to this regulator series
            
            var reglst = from r in _db.RegStaSeriesChargeL
                         where r.RegSeriesID == regSeries
                         select r.ChargeID;
            // An id listed twice for the series produces two entries, and each is priced
            // separately later.
            foreach( int chargeid in reglst )
            {
                EquipmentCharge oCharge = new EquipmentCharge();
                // The group id must be fetched first, because the group sequence and group
                // description lookups both key on it; an unknown charge id gives group 0.
                oCharge.chargeGroupID = this.getChargeGroupID(chargeid);
                oCharge.chargeGroupSeq = this.getChargeGroupSeqNo(oCharge.chargeGroupID);
                oCharge.chargeGroupDesc = this.getChargeGroupDesc(oCharge.chargeGroupID);
                oCharge.chargeID = chargeid;
                oCharge.chargeSeq = this.getChargeSeqNo(chargeid);
                oCharge.chargeDesc = this.getChargeDesc(chargeid);
                // -1 marks the charge as not yet priced; PriceRegulatorStationValve replaces it
                // with the looked-up value.
                oCharge.chargeValue = -1;
                chargelist.Add(oCharge);
            }   // end regulator station series list

            // now sort the charges by charge group and charge sequence numbers
            return chargelist.OrderBy(o => o.chargeGroupSeq).ThenBy(o => o.chargeGroupID).ThenBy(o => o.chargeSeq).ThenBy(o => o.chargeID).ToList();
        }
        
        /// <summary>
        /// Maps a charge id to the lookup that prices it for this configuration. The id is read as
        /// a RegStationCharges value, so the table's charge ids and the enum values must agree for
        /// a charge to be priced.
        /// </summary>
        internal int getRegStationChargeValue( RegStationCfg cfg, int chargeid )
        {
            /* the switch here is basically used for surcharges/adders */
            int retval = 0;

            // The cast never fails: an int with no matching enum member simply falls through to
            // the default case.
            switch( (RegStationCharges)chargeid )
            {
                case RegStationCharges.REGSTA_BASE_CHARGE:
                    retval = this.getRegStationBaseCharge( cfg );
                    break;
                case RegStationCharges.REGSTA_THROTTLE_PLATE_ADDER:
                    retval = this.getRegStationThrottlePlateAdder( cfg );
                    break;
                case RegStationCharges.REGSTA_CAPACITY_ADDER:
                    retval = this.getRegStationCapacityAdder( cfg );
                    break;
                case RegStationCharges.REGSTA_TRIM_TYPE_ADDER:
                    retval = this.getRegStationTrimTypeAdder( cfg );
                    break;
                case RegStationCharges.REGSTA_DIAPH_MATL_ADDER:
                    retval = this.getRegStationDiaphragmMatlAdder( cfg );
                    break;
                case RegStationCharges.REGSTA_TUBE_MATL_ADDER:
                    retval = this.getRegStationTubeMatlAdder( cfg );
                    break;
                case RegStationCharges.REGSTA_FASTENER_MATL_ADDER:
                    retval = this.getRegStationFastenerMatlAdder( cfg );
                    break;
                case RegStationCharges.REGSTA_TRAVEL_INDICATOR_ADDER:
                    retval = this.getRegStationTravelIndicatorAdder( cfg );
                    break;
                case RegStationCharges.REGSTA_FLANGE_TAPS_ADDER:
                    retval = this.getRegStationFlangeTapsAdder( cfg );
                    break;
                case RegStationCharges.REGSTA_MOUNTING_CHARGE:
                    retval = this.getRegStationMountingCharge( cfg );
                    break;
                case RegStationCharges.REGSTA_PILOT_MOUNTING_CHARGE:
                    retval = this.getRegStationPilotMountingCharge( cfg );
                    break;
                case RegStationCharges.REGSTA_CONTROLLER_CHARGE:
                    retval = this.getRegStationControllerCharge( cfg );
                    break;
                case RegStationCharges.REGSTA_PILOT_CHARGE:
                    retval = this.getRegStationPilotCharge( cfg );
                    break;
                case RegStationCharges.REGSTA_RESTRICTOR_CHARGE:
                    retval = this.getRegStationRestrictorCharge( cfg );
                    break;
                case RegStationCharges.REGSTA_SWITCH_CHARGE:
                    retval = this.getRegStationSwitchCharge( cfg );
                    break;
                case RegStationCharges.REGSTA_FILTER_CHARGE:
                    retval = this.getRegStationFilterCharge( cfg );
                    break;
                case RegStationCharges.REGSTA_INTERSTAGE_PILOT_CHARGE:
                    retval = this.getRegStationInterstagePilotCharge( cfg );
                    break;
                case RegStationCharges.REGSTA_INTERSTAGE_PILOT_MOUNTING_CHARGE:
                    retval = this.getRegStationInterstagePilotMountingCharge( cfg );
                    break;
                // An id with no lookup costs nothing (0), which is not the same as -1, the result
                // of a lookup that found no price.
                default:
                    retval = 0;
                    break;
            }

            return retval;
        }

        /// <summary>
        /// The base price needs an exact match on seven configuration fields. Returns -1 when no
        /// row matches, and the last row read when several do.
        /// </summary>
        internal int getRegStationBaseCharge(RegStationCfg cfg)
        {
            int retval = -1;

            // Rows with no LP are filtered out here, so the loop's conversion to int only ever
            // sees real values.
            var baseChgs = from r in _db.RegStaChargeBase
                        where r.RegSeriesID == cfg.regSeries
                        && r.RegSizeID == cfg.regSize
                        && r.RatingSystemID == cfg.ratingSys
                        && r.RatingClassID == cfg.ratingClass
                        && r.BodyMatlID == cfg.bodyMatl
                        && r.TrimSizeID == cfg.trimSize
                        && r.EndConnID == cfg.endConn
                        && r.LP != null
                        select r.LP;
            // Each match overwrites retval, so if several rows match, the last one the query
            // returns wins.
            foreach (int lp in baseChgs) {
                retval = lp;
            }
            
            return retval;
        }

        /// <summary>
        /// Keyed on series, trim size, percent capacity and throttle plate style; -1 when no row
        /// matches.
        /// </summary>
        internal int getRegStationThrottlePlateAdder(RegStationCfg cfg)
        {
            int retval = -1;

            var addrChgs = from r in _db.RegStaAdderThrottlePlate
                where r.RegSeriesID == cfg.regSeries
                      && r.TrimSizeID == cfg.trimSize
                      && r.PctCap == cfg.pctCap
                      && r.ThrottlePlateStyleID == cfg.throttlePlate
                      && r.LP != null
                select r.LP;
            foreach ( int lp in addrChgs) {
                retval = lp;
            }

            return retval;
        }

        internal int getRegStationCapacityAdder(RegStationCfg cfg)
        {
            int retval = -1;

            // Capacity adder rows are keyed like the base charge, except that percent capacity
            // replaces regulator size.
            var addrChgs = from r in _db.RegStaAdderCapacity
                where r.RegSeriesID == cfg.regSeries
                      && r.RatingSystemID == cfg.ratingSys
                      && r.RatingClassID == cfg.ratingClass
                      && r.BodyMatlID == cfg.bodyMatl
                      && r.TrimSizeID == cfg.trimSize
                      && r.EndConnID == cfg.endConn
                      && r.PctCap == cfg.pctCap
                      && r.LP != null
                select r.LP;

            foreach (int lp in addrChgs) {
                retval = lp;
            }

            return retval;
        }

        /// <summary>
        /// Trim type adder, keyed on series, regulator size and trim type; -1 when no row matches.
        /// </summary>
        internal int getRegStationTrimTypeAdder( RegStationCfg cfg )
        {
            int retval = -1;

            var addrChgs = from r in _db.RegStaAdderTrimType
                where r.RegSeriesID == cfg.regSeries
                      && r.RegSizeID == cfg.regSize
                      && r.TrimTypeID == cfg.trimType
                      && r.LP != null
                select r.LP;

            foreach (int lp in addrChgs) {
                retval = lp;
            }

            return retval;
        }

        /// <summary>
        /// Diaphragm material adder, keyed on series, trim size and diaphragm material; -1 when no
        /// row matches.
        /// </summary>
        internal int getRegStationDiaphragmMatlAdder( RegStationCfg cfg )
        {
            int retval = -1;

            var addrChgs = from r in _db.RegStaAdderDiaphMatl
                where r.RegSeriesID == cfg.regSeries
                    && r.TrimSizeID == cfg.trimSize
                    && r.DiaphMatlID == cfg.diaphMatl
                    && r.LP != null
                select r.LP;

            foreach (int lp in addrChgs) {
                retval = lp;
            }

            return retval;
        }

        /// <summary>
        /// Tube material adder, keyed on series, trim size and tube material; -1 when no row
        /// matches.
        /// </summary>
        internal int getRegStationTubeMatlAdder( RegStationCfg cfg )
        {
            int retval = -1;

            var addrChgs = from r in _db.RegStaAdderTubeMatl
                where r.RegSeriesID == cfg.regSeries
                      && r.TrimSizeID == cfg.trimSize
                      && r.TubeMatlID == cfg.tubeMatl
                      && r.LP != null
                select r.LP;

            foreach (int lp in addrChgs) {
                retval = lp;
            }

            return retval;
        }

        internal int getRegStationFastenerMatlAdder( RegStationCfg cfg )
        {
            int retval = -1;

            // The configuration's stud material is matched against the table's StudMatlID column.
            var addrChgs = from r in _db.RegStaAdderFastenerMatl
                where r.RegSeriesID == cfg.regSeries
                      && r.TrimSizeID == cfg.trimSize
                      && r.StudMatlID == cfg.studMatl
                      && r.LP != null
                select r.LP;

            foreach (int lp in addrChgs) {
                retval = lp;
            }

            return retval;
        }

        /// <summary>
        /// Travel indicator adder, keyed on series, regulator size and indicator; -1 when no row
        /// matches.
        /// </summary>
        internal int getRegStationTravelIndicatorAdder( RegStationCfg cfg )
        {
            int retval = -1;

            var addrChgs = from r in _db.RegStaAdderTravelIndicator
                where r.RegSeriesID == cfg.regSeries
                      && r.RegSizeID == cfg.regSize
                      && r.TravelIndicatorID == cfg.travelIndicator
                      && r.LP != null
                select r.LP;

            foreach (int lp in addrChgs) {
                retval = lp;
            }

            return retval;
        }

        /// <summary>
        /// Flange taps adder, keyed on series, regulator size and flange taps option; -1 when no
        /// row matches.
        /// </summary>
        internal int getRegStationFlangeTapsAdder( RegStationCfg cfg )
        {
            int retval = -1;

            var addrChgs = from r in _db.RegStaAdderFlangeTaps
                where r.RegSeriesID == cfg.regSeries
                      && r.RegSizeID == cfg.regSize
                      && r.FlangeTapsID == cfg.flangeTaps
                      && r.LP != null
                select r.LP;

            foreach (int lp in addrChgs) {
                retval = lp;
            }

            return retval;
        }

        /// <summary>
        /// Mounting charge depends only on series and mounting position, and has no "not selected"
        /// shortcut.
        /// </summary>
        internal int getRegStationMountingCharge( RegStationCfg cfg )
        {
            int retval = -1;

            var addrChgs = from r in _db.RegStaChargeMounting
                where r.RegSeriesID == cfg.regSeries
                      && r.MountPosID == cfg.mountPos
                      && r.LP != null
                select r.LP;

            foreach (int lp in addrChgs) {
                retval = lp;
            }

            return retval;
        }

        /// <summary>
        /// Pilot mounting charge, keyed on series and regulator size.
        /// </summary>
        internal int getRegStationPilotMountingCharge( RegStationCfg cfg )
        {
            // A pilot series of 0 means no pilot, so it adds nothing instead of reporting a
            // missing price.
            if( cfg.pilotSeries == 0 )
                return 0;

            int retval = -1;

            var addrChgs = from r in _db.RegStaChargePilotMounting
                where r.RegSeriesID == cfg.regSeries
                      && r.RegSizeID == cfg.regSize
                      && r.LP != null
                select r.LP;

            foreach (int lp in addrChgs) {
                retval = lp;
            }

            return retval;
        }

        /// <summary>
        /// Unlike the other lookups, the controller charge ignores the regulator series and keys on
        /// size, rating system, rating class and controller type.
        /// </summary>
        internal int getRegStationControllerCharge( RegStationCfg cfg )
        {
            // A controller type of 0 means no controller, which is priced at 0.
            if( cfg.controllerType == 0 )
                return 0;

            int retval = -1;

            var addrChgs = from r in _db.RegStaChargeController
                where r.RegSizeID == cfg.regSize
                      && r.RatingSystemID == cfg.ratingSys
                      && r.RatingClassID == cfg.ratingClass
                      && r.ControllerTypeID == cfg.controllerType
                      && r.LP != null
                select r.LP;

            foreach (int lp in addrChgs) {
                retval = lp;
            }

            return retval;
        }

        /// <summary>
        /// Main pilot charge, keyed on pilot series, pilot material and spring range; 0 when no
        /// pilot is chosen.
        /// </summary>
        internal int getRegStationPilotCharge( RegStationCfg cfg )
        {
            if( cfg.pilotSeries == 0 )
                return 0;

            int retval = -1;

            var addrChgs = from r in _db.RegStaChargePilot
                where r.PilotSeriesID == cfg.pilotSeries
                      && r.PilotMatlID == cfg.pilotMatl
                      && r.SpringRangeID == cfg.pilotSpringRange
                      && r.LP != null
                select r.LP;

            foreach (int lp in addrChgs) {
                retval = lp;
            }

            return retval;
        }

        /// <summary>
        /// Restrictor charge, keyed on model, material, rotor size and soft goods; a model of 0
        /// means none and costs 0.
        /// </summary>
        internal int getRegStationRestrictorCharge( RegStationCfg cfg )
        {
            if( cfg.restrictorModel == 0 )
                return 0;

            int retval = -1;

            var addrChgs = from r in _db.RegStaChargeRestrictor
                where r.RestrictorModelID == cfg.restrictorModel
                      && r.RestrictorMatlID == cfg.restrictorMatl
                      && r.RotorSizeID == cfg.rotorSize
                      && r.SoftGoodsID == cfg.softGoods
                      && r.LP != null
                select r.LP;

            foreach (int lp in addrChgs) {
                retval = lp;
            }

            return retval;
        }

        /// <summary>
        /// Switch charge, keyed on switch model and type; a model of 0 means no switch and costs 0.
        /// </summary>
        internal int getRegStationSwitchCharge( RegStationCfg cfg )
        {
            if( cfg.switchModel == 0 )
                return 0;

            int retval = -1;

            var addrChgs = from r in _db.RegStaChargeSwitch
                where r.SwitchModelID == cfg.switchModel
                    && r.SwitchTypeID == cfg.switchType
                    && r.LP != null
                select r.LP;

            foreach (int lp in addrChgs) {
                retval = lp;
            }

            return retval;
        }

        /// <summary>
        /// Filter charge, keyed on filter model, material and drain type; a model of 0 means no
        /// filter and costs 0.
        /// </summary>
        internal int getRegStationFilterCharge( RegStationCfg cfg )
        {
            if( cfg.filterModel == 0 )
                return 0;

            int retval = -1;

            var addrChgs = from r in _db.RegStaChargeFilter
                where r.FilterModelID == cfg.filterModel
                    && r.FilterMatlID == cfg.filterMatl
                    && r.DrainTypeID == cfg.drainType
                    && r.LP != null
                select r.LP;

            foreach (int lp in addrChgs) {
                retval = lp;
            }

            return retval;
        }

        /// <summary>
        /// Reads the same pilot price table as the main pilot, but with the interstage pilot's
        /// series, material and spring range.
        /// </summary>
        internal int getRegStationInterstagePilotCharge( RegStationCfg cfg )
        {
            if( cfg.interstagePilotSeries == 0 )
                return 0;

            int retval = -1;

            var addrChgs = from r in _db.RegStaChargePilot
                where r.PilotSeriesID == cfg.interstagePilotSeries
                      && r.PilotMatlID == cfg.interstagePilotMatl
                      && r.SpringRangeID == cfg.interstagePilotSpringRange
                      && r.LP != null
                select r.LP;

            foreach (int lp in addrChgs) {
                retval = lp;
            }

            return retval;
        }

        /// <summary>
        /// Uses the same table and keys as the main pilot mounting charge, so when both pilots are
        /// chosen both mounting charges get the same price.
        /// </summary>
        internal int getRegStationInterstagePilotMountingCharge( RegStationCfg cfg )
        {
            if( cfg.interstagePilotSeries == 0 )
                return 0;

            int retval = -1;

            var addrChgs = from r in _db.RegStaChargePilotMounting
                where r.RegSeriesID == cfg.regSeries
                      && r.RegSizeID == cfg.regSize
                      && r.LP != null
                select r.LP;

            foreach (int lp in addrChgs) {
                retval = lp;
            }

            return retval;
        }

        /// <summary>
        /// Returns the charges and values for the given regulator station configuration
        /// </summary>
        /// <param name="currID">Currency ID</param>
        /// <param name="cfg">regulator station configuration</param>
        /// <returns>Charges and values</returns>
        public EquipmentCharge[] PriceRegulatorStationValve( int currID, ref RegStationCfg cfg ) 
        {
            // The rate is read once for all charges. An unknown currency id gives 1.0, so the
            // prices stay unconverted.
            double exchRate = this.getExchRate( currID );

            // first get a list of the charges applicable to this series
            // and configure them with their corresponding values
            List<EquipmentCharge> charges = this.getRegStationChargeList(cfg.regSeries);
            // The charge objects are updated in place and returned as they stand in the list.
            foreach( EquipmentCharge oCharge in charges )
            {
                // Each raw charge is multiplied by the exchange rate and rounded to a whole
                // number, so converted prices never carry fractions. Example: a raw value of 1250
                // at a rate of 0.7364 gives 920.5, which Math.Round turns into 920 because it
                // rounds halves to even. A lookup that found no price comes back as -1 and is kept
                // as -1, since converted it could round to 0 (-1 * 0.5 gives -0.5, which rounds
                // to 0) and look like a free option.
                oCharge.chargeValue = this.getRegStationChargeValue(cfg, oCharge.chargeID);
                if( oCharge.chargeValue != -1 )
                    oCharge.chargeValue = (int)Math.Round( oCharge.chargeValue * exchRate );
            }

            // The list is copied into an array for the COM caller; entries with -1 had no price
            // row.
            return charges.ToArray();
        
        }   // end PriceRegulatorStationValve

        /// <summary>
        /// Gets the regional country factor.
        /// </summary>
        /// <param name="regionID">The region ID</param>
        /// <param name="cfgID">The configuration ID (1=RETAIL, 2=PARTS, etc.)</param>
        /// <param name="prodID">The product ID (valve, regulator, transmitter).</param>
        /// <returns></returns>
        public double GetRegionCNFactor(int regionID, int cfgID, int prodID)
        {
            // 1.0 is the neutral factor returned when no row matches, so a caller that multiplies
            // by it keeps the price unchanged.
            double cnFactor = 1.0;
            // The cfgID argument is matched against the ProdTypeID column.
            var facts = from r in _db.RegionCNFactor
                        where r.RegionID == regionID
                        && r.ProdTypeID == cfgID
                        && r.ProdID == prodID
                        select r.CNFactor;

            foreach (double factor in facts) {
                cnFactor = factor;
            }
            return cnFactor;
        }

        /// <summary>
        /// gets charge group id given a charge id
        /// </summary>
        /// <param name="chargeid">charge id</param>
        /// <returns>charge group id</returns>
        internal int getChargeGroupID(int chargeid) 
        {
            // 0 is returned when the charge id is not found, and the group lookups then run with
            // group 0.
            int retval = 0;
            var chg = from r in _db.ProdChargeM
                where r.ID == chargeid
                select r.ChargeGroupID;

            foreach (int oresult in chg) {
                retval = oresult;
            }
            return retval;
        }

        internal int getChargeGroupSeqNo(int chargegroupid) 
        {
            // 0 when the group is not found, which sorts such charges ahead of any group with a
            // positive sequence.
            int retval = 0;
            var chg = from r in _db.ProdChargeGroupM
                where r.ID == chargegroupid
                      select r.SeqNo;

            foreach (int oresult in chg) {
                retval = oresult;
            }
            return retval;
        }

        internal string getChargeGroupDesc(int chargegroupid)
        {
            // An empty string is returned when the group has no description in the selected
            // language.
            string retval = string.Empty;
            var chg = from r in _db.ProdChargeGroupLng
                where r.ChargeGroupID == chargegroupid
                      && r.LanguageID == LANGUAGE_ID
                      select r.ChargeGroup;
            foreach (string sresult in chg)
            {
                retval = sresult;
            }
            return retval;
        }

        internal int getChargeSeqNo(int chargeid) 
        {
            // 0 when the charge id is not found; this number orders charges within a group.
            int retval = 0;
            var chg = from r in _db.ProdChargeM
                      where r.ID == chargeid
                      select r.SeqNo;
            foreach (int oresult in chg) {
                retval = oresult;
            }
            return retval;
        }

        internal string getChargeDesc(int chargeid)
        {
            // An empty string is returned when the charge has no description in the selected
            // language.
            string retval = string.Empty;
            var chg = from r in _db.ProdChargeLng
                where r.ChargeID == chargeid
                      && r.LanguageID == LANGUAGE_ID
                      select r.Charge;
            foreach (string sresult in chg)
            {
                retval = sresult;
            }
            return retval;
        }

        internal double getExchRate(int currid) 
        {
            // 1.0 is returned when the currency id is not found, so a missing currency leaves
            // prices unconverted.
            double retval = 1.0;
            var rate = from r in _db.CurrencyM
                where r.ID == currid
                      select r.ExchRate;
            foreach (double oresult in rate) {
                retval = oresult;
            }
            return retval;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="PriceEquipment"/> class.
        /// </summary>
        public PriceEquipment()
        {
            // Opening the database at construction means every later lookup can use _db without a
            // null check.
            try {
                this._db = new PriceDB(this.GetDbConnString());
            }
            catch( Exception ex) {
                // The original failure is kept as the inner exception, so the cause stays visible
                // behind the general message.
                throw new Exception("Error opening pricing database", ex);
            }
        }


        /// <summary>
        /// Reads the data folder from the local machine registry. A missing key, a missing value or
        /// any error while reading yields an empty string.
        /// </summary>
        internal string dbPath()
        {
            string sPath = string.Empty;
            try {
                // OpenSubKey returns null when the key does not exist, which the next check
                // handles; the using block closes the key.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\DORVOZO\ValSpeQ\Paths")) {
                    if (key != null) {
                        object pathKey = key.GetValue("DataPath");

                        if (pathKey != null) {
                            sPath = pathKey.ToString();
                        }
                    }
                }
            }
            catch (Exception) {
                // Access errors are swallowed, so the caller gets the same empty path as when the
                // key is missing.
                sPath = string.Empty;
            }
            return sPath;
        }

        internal string GetDbConnString()
        {
            var sb = new OleDbConnectionStringBuilder();
            sb.Provider = _DBPROVIDER;
            // With an empty folder, Path.Combine returns just the file name, so the database is
            // looked for relative to the process's current directory.
            sb.DataSource = Path.Combine(this.dbPath(), "WELVEDEX.mdb");
            // The indexer sets a provider-specific keyword that the builder has no property for;
            // the builder quotes the value as needed.
            sb["Jet OLEDB:Database Password"] = "<DATABASE_PASSWORD>";
            return sb.ConnectionString;
        }

    }
}
