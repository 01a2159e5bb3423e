/*
 * Runs PriceEquipment against SQLite databases that each test builds in a fresh temporary folder
 * from the WELVEDEX.sql schema beside the test assembly, plus the rows it needs. The library is
 * pointed at a database either through the working directory or through a DataPath value in the
 * registry, so each test sets one of these before constructing PriceEquipment. Dispose puts the
 * working directory back and deletes every folder that was made. Because that state is
 * process-wide, tests run one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Mono.Data.Sqlite;
using WelveDex;
using Xunit;

// Every test points the library at its own database through the working directory or the
// registry, which are process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WelveDex.Tests
{
    public class PriceEquipmentTests : IDisposable
    {
        /// <summary>
        /// Key under HKEY_LOCAL_MACHINE whose DataPath value names the folder to open; creating it
        /// needs write access to that hive.
        /// </summary>
        private const string PathsKey = @"Software\DORVOZO\ValSpeQ\Paths";
        /// <summary>
        /// Captured when the class is constructed, before Open changes the directory, so that
        /// Dispose can restore it.
        /// </summary>
        private readonly string _startDir = Environment.CurrentDirectory;
        /// <summary>
        /// Every folder from MakeDatabase, deleted recursively in Dispose.
        /// </summary>
        private readonly List<string> _folders = new List<string>();

        public void Dispose()
        {
            Environment.CurrentDirectory = this._startDir;
            foreach (string folder in this._folders)
                Directory.Delete(folder, true);
        }

        /// <summary>Makes WELVEDEX.mdb in a new folder from the shipped schema plus the given rows.</summary>
        private string MakeDatabase(string rows)
        {
            // The "N" format gives 32 hex digits without hyphens, so every call gets a distinct
            // folder name.
            string folder = Path.Combine(Path.GetTempPath(), "welvedex-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            this._folders.Add(folder);
            string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WELVEDEX.sql"));
            // The file keeps the .mdb name the library looks for, but this SqliteConnection writes
            // it as a SQLite database.
            using (var con = new SqliteConnection("Data Source=" + Path.Combine(folder, "WELVEDEX.mdb")))
            {
                con.Open();
                using (var cmd = con.CreateCommand())
                {
                    // Schema and rows go in one command text, so each inserted row must end with a
                    // semicolon for the statements to run in sequence.
                    cmd.CommandText = schema + rows;
                    cmd.ExecuteNonQuery();
                }
            }
            return folder;
        }

        /// <summary>Opens the pricing database found in the working directory.</summary>
        private IPriceEquipment Open(string rows)
        {
            // The directory must be set before the constructor runs, because that is when the
            // library locates its database.
            Environment.CurrentDirectory = this.MakeDatabase(rows);
            return new PriceEquipment();
        }

        /// <summary>
        /// One factor row for region 1, configuration 2 and product 3; {0} is the factor.
        /// </summary>
        private const string Factor = "INSERT INTO PRCSYS_REGION_CN_FACTOR VALUES (1, 2, 3, {0});";

        [Fact]
        public void OpensTheDatabaseInTheRegistryDataPathElseInTheWorkingDirectory()
        {
            // Two databases with different factors, 1.25 and 0.75, show which one was opened.
            string registered = this.MakeDatabase(string.Format(Factor, "1.25"));
            Environment.CurrentDirectory = this.MakeDatabase(string.Format(Factor, "0.75"));
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(PathsKey))
            {
                key.SetValue("DataPath", registered);
                // The finally block removes DataPath even when the assert fails, so later tests
                // fall back to the working directory.
                try {
                    Assert.Equal(1.25, new PriceEquipment().GetRegionCNFactor(1, 2, 3));
                }
                finally {
                    key.DeleteValue("DataPath");
                }
            }
            // With DataPath gone, the database in the working directory is used and 0.75 is
            // expected.
            Assert.Equal(0.75, new PriceEquipment().GetRegionCNFactor(1, 2, 3));
        }

        [Fact]
        public void RegionFactorIsTheOneOnFileElseOne()
        {
            IPriceEquipment pricer = this.Open(string.Format(Factor, "1.25"));

            Assert.Equal(1.25, pricer.GetRegionCNFactor(1, 2, 3));
            // Swapping the configuration and product ids matches no row, so the default of 1.0 is
            // expected.
            Assert.Equal(1.0, pricer.GetRegionCNFactor(1, 3, 2));
        }

        [Fact]
        public void PricesEveryChargeKindInSequenceOrderConvertedAndRoundedHalfToEven()
        {
            // Currency 2 converts at 1.5; group 40 has sequence 1 and group 50 has sequence 2.
            var rows = new List<string>
            {
                "INSERT INTO PRCSYS_CURRENCY_M VALUES (2, 'EUR', 'Euro', 1.5);",
                "INSERT INTO PROD_CHARGE_GROUP_M VALUES (40, 1);",
                "INSERT INTO PROD_CHARGE_GROUP_M VALUES (50, 2);",
                "INSERT INTO PROD_CHARGE_GROUP_LNG VALUES (40, 1, 'Even');",
                "INSERT INTO PROD_CHARGE_GROUP_LNG VALUES (50, 1, 'Odd');",
            };
            // Each charge kind, its group by even or odd id, its sequence in reverse id order.
            int[] kinds = { 197, 198, 199, 200, 201, 202, 203, 204, 205, 206, 207, 208, 209, 210, 211, 212, 213, 218 };
            foreach (int id in kinds)
            {
                rows.Add(string.Format("INSERT INTO REGSTA_SERIES_CHARGE_L VALUES (1, {0});", id));
                // Sequence 300 - id reverses the id order, for example 218 becomes 82 and 197
                // becomes 103.
                rows.Add(string.Format("INSERT INTO PROD_CHARGE_M VALUES ({0}, {1}, {2});", id, id % 2 == 0 ? 40 : 50, 300 - id));
                rows.Add(string.Format("INSERT INTO PROD_CHARGE_LNG VALUES ({0}, 1, 'C{0}');", id));
            }
            // Descriptions in language 2, stored after those in language 1.
            rows.Add("INSERT INTO PROD_CHARGE_GROUP_LNG VALUES (40, 2, 'Gerade');");
            rows.Add("INSERT INTO PROD_CHARGE_LNG VALUES (218, 2, 'Zwischenstufe');");
            // For each table, the row that the configuration selects, then one differing in its
            // last key that it doesn't.
            string[] priced =
            {
                "REGSTA_CHARGE_BASE VALUES (1, 2, 3, 4, 5, 6, {0}, {1})|7|101",
                "REGSTA_ADDER_THROTTLE_PLATE VALUES (1, 6, 8, {0}, {1})|9|103",
                "REGSTA_ADDER_CAPACITY VALUES (1, 3, 4, 5, 6, 7, {0}, {1})|8|105",
                "REGSTA_ADDER_TRIM_TYPE VALUES (1, 2, {0}, {1})|10|107",
                "REGSTA_ADDER_DIAPH_MATL VALUES (1, 6, {0}, {1})|11|109",
                "REGSTA_ADDER_TUBE_MATL VALUES (1, 6, {0}, {1})|12|111",
                "REGSTA_ADDER_FASTENER_MATL VALUES (1, 6, {0}, {1})|13|113",
                "REGSTA_ADDER_TRAVEL_INDICATOR VALUES (1, 2, {0}, {1})|14|115",
                "REGSTA_ADDER_FLANGE_TAPS VALUES (1, 2, {0}, {1})|15|117",
                "REGSTA_CHARGE_MOUNTING VALUES (1, {0}, {1})|16|119",
                "REGSTA_CHARGE_PILOT_MOUNTING VALUES (1, {0}, {1})|2|121",
                "REGSTA_CHARGE_CONTROLLER VALUES (2, 3, 4, {0}, {1})|17|123",
                "REGSTA_CHARGE_PILOT VALUES (18, 19, {0}, {1})|20|125",
                "REGSTA_CHARGE_RESTRICTOR VALUES (21, 22, 23, {0}, {1})|24|127",
                "REGSTA_CHARGE_SWITCH VALUES (25, {0}, {1})|26|129",
                "REGSTA_CHARGE_FILTER VALUES (27, 28, {0}, {1})|29|131",
                "REGSTA_CHARGE_PILOT VALUES (30, 31, {0}, {1})|32|133",
            };
            // Each entry is split into an insert template, the key value that the configuration
            // selects, and a list price. A second row, keyed 100 higher and priced 9999, must
            // never be picked; if it were, 14998 or 14999 would appear.
            foreach (string[] p in priced.Select(p => p.Split('|')))
            {
                rows.Add("INSERT INTO " + string.Format(p[0], p[1], p[2]) + ";");
                rows.Add("INSERT INTO " + string.Format(p[0], int.Parse(p[1]) + 100, 9999) + ";");
            }
            IPriceEquipment pricer = this.Open(string.Join("\n", rows));
            // Each field value matches a key column in the selected rows above, for example pilot
            // 18, 19, 20 and interstage pilot 30, 31, 32 for the two REGSTA_CHARGE_PILOT rows.
            var cfg = new RegStationCfg
            {
                regSeries = 1, regSize = 2, ratingSys = 3, ratingClass = 4, bodyMatl = 5, trimSize = 6,
                endConn = 7, pctCap = 8, throttlePlate = 9, trimType = 10, diaphMatl = 11, tubeMatl = 12,
                studMatl = 13, travelIndicator = 14, flangeTaps = 15, mountPos = 16, controllerType = 17,
                pilotSeries = 18, pilotMatl = 19, pilotSpringRange = 20, restrictorModel = 21,
                restrictorMatl = 22, rotorSize = 23, softGoods = 24, switchModel = 25, switchType = 26,
                filterModel = 27, filterMatl = 28, drainType = 29, interstagePilotSeries = 30,
                interstagePilotMatl = 31, interstagePilotSpringRange = 32,
            };

            // Prices are converted with currency 2. Rounding is half to even, so 131 * 1.5 = 196.5
            // gives 196, while 133 * 1.5 = 199.5 gives 200.
            EquipmentCharge[] charges = pricer.PriceRegulatorStationValve(2, ref cfg);

            // The language 1 texts are expected, even though language 2 rows exist for group 40
            // and charge 218.
            var expected = new[]
            {
                // group 40 (seq 1), even ids: LP * 1.5, halves to even
                "1 Even 82 C218 218 182", "1 Even 88 C212 212 196", "1 Even 90 C210 210 190",
                "1 Even 92 C208 208 184", "1 Even 94 C206 206 178", "1 Even 96 C204 204 172",
                "1 Even 98 C202 202 166", "1 Even 100 C200 200 160", "1 Even 102 C198 198 154",
                // group 50 (seq 2), odd ids
                "2 Odd 87 C213 213 200", "2 Odd 89 C211 211 194", "2 Odd 91 C209 209 188",
                "2 Odd 93 C207 207 182", "2 Odd 95 C205 205 176", "2 Odd 97 C203 203 170",
                "2 Odd 99 C201 201 164", "2 Odd 101 C199 199 158", "2 Odd 103 C197 197 152",
            };
            // Compares the whole ordered sequence: group sequence first, then charge sequence
            // within the group.
            Assert.Equal(expected, charges.Select(c => string.Join(" ", c.chargeGroupSeq, c.chargeGroupDesc,
                c.chargeSeq, c.chargeDesc, c.chargeID, c.chargeValue)));
            // The group id follows from parity, as it was inserted.
            Assert.All(charges, c => Assert.Equal(c.chargeID % 2 == 0 ? 40 : 50, c.chargeGroupID));
        }

        [Fact]
        public void MissingPricesZeroSelectorsUnknownChargesAndUnknownCurrency()
        {
            // A capacity row with all-zero keys and a NULL list price, and a mounting row for
            // mountPos 0 priced 7.
            var rows = new List<string>
            {
                "INSERT INTO PRCSYS_CURRENCY_M VALUES (2, 'EUR', 'Euro', 0.5);",
                "INSERT INTO REGSTA_ADDER_CAPACITY VALUES (1, 0, 0, 0, 0, 0, 0, NULL);",
                "INSERT INTO REGSTA_CHARGE_MOUNTING VALUES (1, 0, 7);",
            };
            // Charge 214 is linked but has no pricing case. No PROD_CHARGE_M rows exist, yet a
            // charge is still expected for each linked id.
            int[] linked = { 197, 199, 206, 207, 208, 209, 210, 211, 212, 213, 214, 218 };
            rows.AddRange(linked.Select(id => string.Format("INSERT INTO REGSTA_SERIES_CHARGE_L VALUES (1, {0});", id)));
            IPriceEquipment pricer = this.Open(string.Join("\n", rows));
            // Only regSeries is set, so every other selector is 0 and matches the zero-keyed rows.
            var cfg = new RegStationCfg { regSeries = 1 };

            // Currency 99 is not on file. ToDictionary throws on a repeated chargeID, so this also
            // checks that each charge comes back once.
            Dictionary<int, int> values = pricer.PriceRegulatorStationValve(99, ref cfg).ToDictionary(c => c.chargeID, c => c.chargeValue);

            var expected = new Dictionary<int, int>
            {
                { 197, -1 },    // no base price on file
                { 199, -1 },    // a row whose LP is null
                { 206, 7 },     // unknown currency: unconverted
                { 207, 0 }, { 209, 0 },     // pilotSeries 0
                { 208, 0 },     // controllerType 0
                { 210, 0 },     // restrictorModel 0
                { 211, 0 },     // switchModel 0
                { 212, 0 },     // filterModel 0
                { 213, 0 }, { 218, 0 },     // interstagePilotSeries 0
                { 214, 0 },     // no case for this charge id
            };
            // Dictionary equality ignores order, so this checks only the values for each id.
            Assert.Equal(expected, values);
            // At a rate of 0.5, no price on file still gives -1, not -0.5 rounded to 0.
            Assert.Equal(-1, pricer.PriceRegulatorStationValve(2, ref cfg).Single(c => c.chargeID == 197).chargeValue);
        }
    }
}
