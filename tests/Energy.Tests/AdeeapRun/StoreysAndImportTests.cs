/*
 * Drives the adeeap main window through the Ui helper to build default buildings of one to three
 * storeys, change their shape and storeys inside one window, and import generated IDF box models,
 * then checks what the runs wrote. Model writes the input text, Geometry counts what a saved input
 * file holds, and Electricity and SystemAreas read the run's summary and system report from the
 * same temporary folder. Inside each Ui.Run, dialogs are answered by handlers given to ui.Expect,
 * and ui.File supplies the path ahead of each menu that takes a file. Every test gets its own
 * folder, removed in Dispose.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Energy.Tests.AdeeapRun
{
    /// <summary>
    /// adeeap's multi-storey defaults and imported models, from its menus behind the key check:
    /// the storeys of a default building and of an imported one, and an imported model saved,
    /// reopened and run.
    /// </summary>
    public class StoreysAndImportTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test writes its models and run
        /// outputs into a fresh folder with a unique name.
        /// </summary>
        readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "adeeap-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            // The delete is recursive because the runs leave their reports beside the input files.
            Directory.Delete(dir, true);
        }

        /// <summary>A model as another program writes it: n boxes of 10 x 8 x 3 m, 20 m apart, each with its six surfaces and a south window.</summary>
        string Model(int n = 1)
        {
            // Every call writes to the same Box.idf, so a second call in one test would overwrite
            // the first model.
            string model = Path.Combine(dir, "Box.idf");
            var idf = new System.Text.StringBuilder();
            // Each field goes on its own line and the object ends in a semicolon: add("Version",
            // "7.0") gives "  Version," then "     7.0;" and a blank line. This keeps the object's
            // type as the first token of its line, which Geometry relies on.
            Action<string, string> add = (type, fields) => idf.Append("  " + type + ",\n     " + fields.Replace("|", ",\n     ") + ";\n\n");
            add("Version", "7.0");
            // The four walls of the 10 x 8 x 3 m box, each with four vertices. Wall 0 lies in the
            // plane y = 0, where the window is set.
            string[] walls = { "0,0,3|0,0,0|10,0,0|10,0,3", "10,0,3|10,0,0|10,8,0|10,8,3", "10,8,3|10,8,0|0,8,0|0,8,3", "0,8,3|0,8,0|0,0,0|0,0,3" };
            for (int b = 0; b < n; b++)
            {
                // The first box keeps the plain name Box, so a one-box model has exactly the zone
                // the last test expects.
                string box = b == 0 ? "Box" : "Box" + b;
                // The fields follow the IDF Zone object. The x origin 20·b places box 2 at x = 40
                // m, clear of its 10 m wide neighbours. The ceiling height is 3, the volume 240 m3
                // (10 x 8 x 3) and the floor area 80 m2, and the box counts in the total floor
                // area.
                add("Zone", box + "|0|" + 20 * b + "|0|0|1|1|3|240|80|||Yes");
                for (int i = 0; i < 4; i++)
                    add("BuildingSurface:Detailed", box + " Wall " + i + "|Wall|Exterior Wall|" + box + "|Outdoors||SunExposed|WindExposed|autocalculate|4|" + walls[i]);
                add("BuildingSurface:Detailed", box + " Floor|Floor|Slab|" + box + "|Ground||NoSun|NoWind|autocalculate|4|0,0,0|0,8,0|10,8,0|10,0,0");
                add("BuildingSurface:Detailed", box + " Roof|Roof|Roof|" + box + "|Outdoors||SunExposed|WindExposed|autocalculate|4|0,8,3|0,0,3|10,0,3|10,8,3");
                // The window lies on Wall 0 from x 2 to 8 m and z 1 to 2.5 m, a 6 x 1.5 m pane of
                // 9 m2 inside that wall.
                add("FenestrationSurface:Detailed", box + " Window|Window|Glazing|" + box + " Wall 0||autocalculate|||1|4|2,0,2.5|2,0,1|8,0,1|8,0,2.5");
            }
            File.WriteAllText(model, idf.ToString());
            return model;
        }

        /// <summary>The live zones, surfaces and windows of an input file.</summary>
        static int[] Geometry(string file)
        {
            // Lines starting with "!" are IDF comments and are dropped. Every other line is cut at
            // its first comma, so an object line such as "  Zone," counts, while field lines give
            // names or numbers that match none of the types.
            string[] live = File.ReadAllLines(file).Where(l => !l.TrimStart().StartsWith("!")).Select(l => l.Split(',')[0].Trim()).ToArray();
            // Returns zones, detailed surfaces and windows in that order, so one box gives {1, 6,
            // 1} and three boxes give {3, 18, 3}.
            return new[] { live.Count(l => l == "Zone"), live.Count(l => l == "BuildingSurface:Detailed"), live.Count(l => l == "FenestrationSurface:Detailed") };
        }

        /// <summary>Annual electricity (kWh) of plant 1 in the run's summary.</summary>
        double Electricity(string name) => AdeeapRunTests.Summary(Path.Combine(dir, name + ".txt"))[0];

        /// <summary>The floor area (sq ft) of each system in the run's system report, or with fromEnd 4 its supply air (cfm).</summary>
        double[] SystemAreas(string name, int fromEnd = 3) => AdeeapRunTests.SystemAreas(Path.Combine(dir, name + "S.txt"), fromEnd);

        /// <summary>
        /// Runs the default office on one, two and three storeys in one window at a fixed 1,858.06
        /// m2, comparing the system floor area and the electricity per square foot across the runs.
        /// </summary>
        [Fact]
        public void DefaultsOfOneTwoAndThreeStoreysCountEachZoneOnce()
        {
            var perarea = new double[3];
            var areas = new double[3][];
            Ui.Run((ui, main) =>
            {
                for (int n = 1; n <= 3; n++)
                {
                    ui.Building("sqft", "1858.06", "nstoreys", n.ToString(), "g_nstoreys", n.ToString());
                    Ui.Click(main, "btnBuilding");
                    // Only the first run is given a file name. The later runs in the same window
                    // are read back under the same Office name.
                    if (n == 1) ui.File(Path.Combine(dir, "Office.idf"));
                    Ui.Menu(main, "runEnergyPCToolStripMenuItem");
                    areas[n - 1] = SystemAreas("Office");
                    // Electricity is divided by the summed system area, so a count that doubled
                    // the area would also halve this value.
                    perarea[n - 1] = Electricity("Office") / areas[n - 1].Sum();
                }
            });
            // 1,858 m2 is 20,000 sq ft on any number of storeys, each zone on one system once.
            foreach (double[] a in areas) Assert.InRange(a.Sum(), 19900, 20100);
            // Each ratio must stay within a factor of 1.25 either way of the one-storey building,
            // since 0.8 is 1 / 1.25.
            Assert.InRange(perarea[1] / perarea[0], 0.8, 1.25);
            Assert.InRange(perarea[2] / perarea[0], 0.8, 1.25);
        }

        [Fact]
        public void RetailStoreysChangedTwiceInOneWindowRuns()
        {
            Ui.Run((ui, main) =>
            {
                // The storeys go 2, 3 and then back to 1 before anything is run, so only the last
                // building reaches the run.
                foreach (string n in new[] { "2", "3", "1" })
                {
                    ui.Building("buildingtype", "2", "nstoreys", n, "g_nstoreys", n);
                    Ui.Click(main, "btnBuilding");
                }
                ui.File(Path.Combine(dir, "Retail.idf"));
                Ui.Menu(main, "runEnergyPCToolStripMenuItem");
            });
            // The default 10,000 sq ft, on one storey after the changes.
            Assert.InRange(SystemAreas("Retail").Sum(), 9900, 10100);
            Assert.True(Electricity("Retail") > 0);
        }

        /// <summary>
        /// Rebuilds the same building type with g_zonetype 2 five times, changing storeys and then
        /// area, and records the zone count after each build.
        /// </summary>
        [Fact]
        public void RetailLChangedInOneWindowRunsOnItsNewStoreysAndArea()
        {
            var zones = new System.Collections.Generic.List<int>();
            Ui.Run((ui, main) =>
            {
                foreach (string[] c in new[] { new[] { "1", "2000" }, new[] { "2", "2000" }, new[] { "3", "2000" }, new[] { "1", "2000" }, new[] { "1", "1500" } })
                {
                    ui.Building("buildingtype", "2", "g_zonetype", "2", "nstoreys", c[0], "g_nstoreys", c[0], "sqft", c[1]);
                    Ui.Click(main, "btnBuilding");
                    // The zone count is read straight from the sbc field of the main window's
                    // building control.
                    zones.Add(((WindowsFormsApplication1.SimpleBuildingControl)Ui.Field(main, "sbc")).sbc.nzones);
                }
                ui.File(Path.Combine(dir, "RetailL.idf"));
                Ui.Menu(main, "runEnergyPCToolStripMenuItem");
            });
            // Eight zones a storey; the last building's 1,500 m2 is 16,146 sq ft.
            Assert.Equal(new[] { 8, 16, 24, 8, 8 }, zones);
            // The range is 16 sq ft either side of the converted area.
            Assert.InRange(SystemAreas("RetailL").Sum(), 16130, 16162);
            Assert.True(Electricity("RetailL") > 0);
        }

        [Fact]
        public void ThreeStoreyTShapeAndARectangleAfterItRunTheirFloorArea()
        {
            var areas = new double[2];
            var zones = new int[2];
            string file = Path.Combine(dir, "Office.idf");
            Ui.Run((ui, main) =>
            {
                for (int i = 0; i < 2; i++)
                {
                    // g_zonetype 3 builds the first building and 0 the second, both on three
                    // storeys of 2,000 m2.
                    ui.Building("sqft", "2000", "nstoreys", "3", "g_zonetype", i == 0 ? "3" : "0", "g_nstoreys", "3");
                    Ui.Click(main, "btnBuilding");
                    if (i == 0) ui.File(file);
                    Ui.Menu(main, "runEnergyPCToolStripMenuItem");
                    areas[i] = SystemAreas("Office").Sum();
                    // The zones are counted in the file the run wrote, so the second count shows
                    // the rectangle replaced the T rather than adding to it.
                    zones[i] = Geometry(file)[0];
                }
            });
            // 2,000 m2 is 21,528 sq ft: the T on three storeys of ten zones, then the rectangle on three of five.
            Assert.Equal(new[] { 30, 15 }, zones);
            // The window is 22 sq ft either side of 21,528.
            foreach (double a in areas) Assert.InRange(a, 21506, 21550);
        }

        [Fact]
        public void ImportedModelKeepsItsGeometryWhenSavedReopenedAndSavedAgainAndRuns()
        {
            string model = Model(), saved = Path.Combine(dir, "Office.idf"), again = Path.Combine(dir, "Again.idf");
            Ui.Run((ui, main) =>
            {
                ui.File(model);
                Ui.Menu(main, "importBuildingidfToolStripMenuItem");
                // After the import menu, Form158 and then Form22 are each answered with their
                // button4 before the building is rebuilt.
                ui.Expect("Form158", f => Ui.Click(f, "button4"));
                ui.Expect("Form22", f => Ui.Click(f, "button4"));
                // This rebuild after the import is part of what gets saved here; the next test
                // leaves it out.
                Ui.Click(main, "btnBuilding");
                ui.File(saved);
                Ui.Menu(main, "saveAsToolStripMenuItem");
            });
            Assert.Equal(new[] { 1, 6, 1 }, Geometry(saved));
            // A new Ui.Run starts from the file alone, so the geometry must come back from what
            // was saved.
            Ui.Run((ui, main) =>
            {
                ui.File(saved);
                Ui.Menu(main, "openToolStripMenuItem");
                ui.File(again);
                Ui.Menu(main, "saveAsToolStripMenuItem");
                // Checked inside the window, before the reopened copy is run.
                Assert.Equal(new[] { 1, 6, 1 }, Geometry(again));
                ui.File(again);
                Ui.Menu(main, "openToolStripMenuItem");
                Ui.Menu(main, "runEnergyPCToolStripMenuItem");
            });
            // Checked again after the run, so running the reopened model must leave its file's
            // geometry as it was.
            Assert.Equal(new[] { 1, 6, 1 }, Geometry(again));
            // The run is the box's: 80 m2 is 861 sq ft, on one system.
            Assert.Equal(861.1, SystemAreas("Again").Single(), 0);
            Assert.True(Electricity("Again") > 0);
        }

        [Fact]
        public void ImportedModelSavedAndReopenedTwiceWithoutBuildingRunsItsZones()
        {
            // Three boxes 20 m apart, saved under two names, so that the second open reads a file
            // this program wrote itself.
            string model = Model(3), first = Path.Combine(dir, "NoB1.idf"), second = Path.Combine(dir, "NoB2.idf");
            Ui.Run((ui, main) =>
            {
                ui.File(model);
                // No dialogs are answered and btnBuilding is never clicked, so the saved file
                // comes from the import alone.
                Ui.Menu(main, "importBuildingidfToolStripMenuItem");
                ui.File(first);
                Ui.Menu(main, "saveAsToolStripMenuItem");
            });
            // Each stage runs in its own Ui.Run, so only the files carry the model from one stage
            // to the next.
            Ui.Run((ui, main) =>
            {
                ui.File(first);
                Ui.Menu(main, "openToolStripMenuItem");
                ui.File(second);
                Ui.Menu(main, "saveAsToolStripMenuItem");
            });
            Ui.Run((ui, main) =>
            {
                ui.File(second);
                Ui.Menu(main, "openToolStripMenuItem");
                Ui.Menu(main, "runEnergyPCToolStripMenuItem");
            });
            Assert.Equal(new[] { 3, 18, 3 }, Geometry(second));
            // The run is the three boxes': 240 m2 is 2,583 sq ft, on one system of the model's defaults, not the office's 10,001 cfm.
            Assert.Equal(2583.4, SystemAreas("NoB2").Single(), 0);
            // With fromEnd 4 the report gives supply air, and matching the area means 1 cfm per sq
            // ft of the boxes.
            Assert.Equal(2583.4, SystemAreas("NoB2", 4).Single(), 0);
            Assert.True(Electricity("NoB2") > 0);
        }

        [Fact]
        public void FilesWithoutABuildingImportedThenAModelRunsItsZones()
        {
            string text = Path.Combine(dir, "Notes.idf"), version = Path.Combine(dir, "Version.idf"), model = Model(3);
            // A plain text file and a file holding only a Version object give the import no
            // building, before the real model is imported into the same window.
            File.WriteAllText(text, "no building here\nonly text\nthree lines\n");
            File.WriteAllText(version, "  Version,\n     7.0;\n");
            Ui.Run((ui, main) =>
            {
                foreach (string file in new[] { text, version, model })
                {
                    ui.File(file);
                    Ui.Menu(main, "importBuildingidfToolStripMenuItem");
                }
                // The run is given After.idf as its file name without any save first.
                ui.File(Path.Combine(dir, "After.idf"));
                Ui.Menu(main, "runEnergyPCToolStripMenuItem");
            });
            // The three boxes' 2,583 sq ft and their cfm on one system, not 0 sq ft and 1 cfm.
            Assert.Equal(2583.4, SystemAreas("After").Single(), 0);
            Assert.Equal(2583.4, SystemAreas("After", 4).Single(), 0);
        }

        [Fact]
        public void BuildingAfterAnImportIntoATwoStoreyBuildingTakesTheModelsStorey()
        {
            string model = Model();
            EnergyPlusLibrary.SimpleBuildingClass building = null;
            Ui.Run((ui, main) =>
            {
                ui.Building("nstoreys", "2", "g_nstoreys", "2");
                Ui.Click(main, "btnBuilding");
                // After the two-storey build, the import raises Form99, which is answered with
                // button2. Expect returns the helper, so File(model) is chained onto it.
                ui.Expect("Form99", f => Ui.Click(f, "button2")).File(model);
                Ui.Menu(main, "importBuildingidfToolStripMenuItem");
                ui.Expect("Form158", f => Ui.Click(f, "button4"));
                ui.Expect("Form22", f => Ui.Click(f, "button4"));
                Ui.Click(main, "btnBuilding");
                // The building is taken from the window's control after the rebuild and checked
                // once the run has ended.
                building = ((WindowsFormsApplication1.SimpleBuildingControl)Ui.Field(main, "sbc")).sbc;
            });
            Assert.Equal(1, building.basicbuildingdata.nstoreys);
            // Only the first nzones names are compared.
            Assert.Equal(new[] { "Box" }, building.zonenames.Take(building.nzones));
        }
    }
}
