/*
 * Runs the whole program from its menus through Ui.Run, whose action receives the runner and the
 * main form. ui.File, ui.Expect and ui.Building are set up before the menu item or button that
 * opens the matching dialog, and Shown lists the messages that were displayed. Each test works in
 * its own temp folder, which Dispose deletes. Tests that rewrite shared files beside the test
 * binary restore them in finally blocks. Summary and SystemAreas read numbers from the text
 * reports that a run writes.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Energy.Tests.AdeeapRun
{
    /// <summary>
    /// adeeap's project and run jobs from its menus, behind the key check: each test builds the
    /// main form as Program.Main does and answers the dialogs the menus open.
    /// </summary>
    public class AdeeapRunTests : IDisposable
    {
        /// <summary>
        /// The Guid makes the folder name unique, and xUnit creates a new instance for each test,
        /// so tests never share a folder.
        /// </summary>
        readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "adeeap-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            // Deletes the folder recursively, together with every project and report file the test
            // wrote there.
            Directory.Delete(dir, true);
        }

        [Fact]
        public void ProjectsOfBothVersionsAreSavedReopenedRenewedAndDeleted()
        {
            string v7 = Path.Combine(dir, "Office.idf"), v31 = Path.Combine(dir, "Old.idf");
            Ui.Run((ui, main) =>
            {
                ui.File(v31);
                Ui.Menu(main, "saveAsToolStripMenuItem");
            }, 3.1);
            Ui.Run((ui, main) =>
            {
                ui.File(v7);
                Ui.Menu(main, "saveAsToolStripMenuItem");
                Assert.Contains("Office.idf", main.Text);
                ui.File(v7);
                Ui.Menu(main, "openToolStripMenuItem");
                // Opening a file sets the program's version field from the file, 7.0 for
                // Office.idf and 3.1 for Old.idf.
                Assert.Equal(7.0, (double)Ui.Field(main, "version"));
                ui.File(v31);
                Ui.Menu(main, "openToolStripMenuItem");
                Assert.Equal(3.1, (double)Ui.Field(main, "version"));
                Assert.Equal("Old.idf", Ui.Field(main, "currentsavefile"));
                // New shows Form106, which is answered with button9; afterwards no save file is
                // current.
                ui.Expect("Form106", f => Ui.Click(f, "button9"));
                Ui.Menu(main, "newToolStripMenuItem");
                Assert.Null(Ui.Field(main, "currentsavefile"));
                // Deleting Old.idf's project files asks for confirmation on Form98. Office.idf and
                // its companion files must remain.
                ui.File(v31).Expect("Form98", f => Ui.Click(f, "OKbutton"));
                Ui.Menu(main, "deleteProjectFilesToolStripMenuItem");
            });
            Assert.Contains("Zone,", File.ReadAllText(v7));
            Assert.False(File.Exists(v31));
            // Saving Office.idf also writes companion files whose names are built from the base
            // name Office.
            Assert.True(File.Exists(Path.Combine(dir, "Office.bld")) && File.Exists(Path.Combine(dir, "Offices.dat")) && File.Exists(Path.Combine(dir, "Officep.dat")));
        }

        [Fact]
        public void ImportedBuildingIsSavedAsTheModelPart()
        {
            string source = Path.Combine(dir, "Office.idf"), imported = Path.Combine(dir, "Imported.idf");
            Ui.Run((ui, main) =>
            {
                ui.File(source);
                Ui.Menu(main, "saveAsToolStripMenuItem");
            });
            Ui.Run((ui, main) =>
            {
                ui.File(source);
                Ui.Menu(main, "importBuildingidfToolStripMenuItem");
                ui.File(imported);
                Ui.Menu(main, "saveAsToolStripMenuItem");
            });
            string text = File.ReadAllText(imported);
            Assert.Contains("END Data From 3D Modeling File", text);
            Assert.Contains("Level_1_Perimeter 1", text);
        }

        [Fact]
        public void BuildingImportedAfterAnOpenReplacesTheOpenedProject()
        {
            string opened = Path.Combine(dir, "Office.idf"), annex = Path.Combine(dir, "Annex.idf"), saved = Path.Combine(dir, "Saved.idf");
            Ui.Run((ui, main) =>
            {
                ui.File(opened);
                Ui.Menu(main, "saveAsToolStripMenuItem");
            });
            // The annex is the saved project with every Level_1_ name prefix changed to Annex_.
            File.WriteAllText(annex, File.ReadAllText(opened).Replace("Level_1_", "Annex_"));
            Ui.Run((ui, main) =>
            {
                ui.File(opened);
                Ui.Menu(main, "openToolStripMenuItem");
                ui.File(annex);
                Ui.Menu(main, "importBuildingidfToolStripMenuItem");
                ui.File(saved);
                Ui.Menu(main, "saveAsToolStripMenuItem");
            });
            // The model part, ahead of what the program writes itself, is the imported building.
            string text = File.ReadAllText(saved);
            // Keeps only the text before the end marker, which is the imported model part.
            text = text.Substring(0, text.IndexOf("END Data From 3D Modeling File"));
            Assert.Contains("Annex_Perimeter 1", text);
            Assert.DoesNotContain("Level_1_", text);
        }

        [Fact]
        public void StartsInSimpleModeAndItsSavedProjectReopensSo()
        {
            string file = Path.Combine(dir, "Office.idf");
            var shown = Ui.Run((ui, main) =>
            {
                // A new project starts with bld.simplemode set.
                Assert.True(((ZoneLoadsLib.BuildingData)Ui.Field(main, "bld")).simplemode);
                ui.File(file);
                Ui.Menu(main, "saveAsToolStripMenuItem");
                ui.File(file);
                Ui.Menu(main, "openToolStripMenuItem");
                Assert.True(((System.Windows.Forms.ToolStripMenuItem)Ui.Field(main, "simpleToolStripMenuItem")).Checked);
            }).Shown;
            // No message mentioning Detailed Mode may have been shown while saving and reopening.
            Assert.DoesNotContain(shown, s => s.Contains("Detailed Mode"));
        }

        /// <summary>Annual electricity (kWh), gas (kBtu) and energy cost of plant 1 in the run's summary.</summary>
        double[] Summary() => Summary(Path.Combine(dir, "Office.txt"));

        internal static double[] Summary(string file)
        {
            // Takes the first line that starts with "Plant 1", splits it on runs of spaces and
            // parses its last three tokens with the invariant culture; for example, "Plant 1 52000
            // 1200 8300" gives {52000, 1200, 8300}.
            string[] t = Array.Find(File.ReadAllLines(file), l => l.StartsWith("Plant 1")).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            return Array.ConvertAll(t.Skip(t.Length - 3).ToArray(), v => double.Parse(v, System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>The floor area (sq ft) of each system in the run's system report, or with fromEnd 4 its supply air (cfm).</summary>
        internal static double[] SystemAreas(string file, int fromEnd = 3)
        {
            // Lines that start with "System " and do not mention supply air are the system rows.
            // Each value is the token fromEnd places from the end of its row, so the default 3
            // takes the third-to-last token.
            return File.ReadAllLines(file).Where(l => l.StartsWith("System ") && !l.Contains("Supply air"))
                .Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).Select(t => double.Parse(t[t.Length - fromEnd], System.Globalization.CultureInfo.InvariantCulture)).ToArray();
        }

        [Fact]
        public void DefaultRunGivesPlausibleEnergyThatFollowsTheBuildingsArea()
        {
            double[] first = null, second = null;
            Ui.Run((ui, main) =>
            {
                ui.File(Path.Combine(dir, "Office.idf"));
                Ui.Menu(main, "runEnergyPCToolStripMenuItem");
                first = Summary();
                // The floor area is changed through the building dialog, and the same project is
                // run again.
                ui.Building("sqft", "1858.06");
                Ui.Click(main, "btnBuilding");
                Ui.Menu(main, "runEnergyPCToolStripMenuItem");
                second = Summary();
            });
            // The default office of 10,001 sq ft uses a few kWh and costs well under a dollar per sq ft a year.
            Assert.InRange(first[0] / 10001, 2, 30);
            // The cost per square foot of the 10,001 sq ft default must fall between 0.1 and 3.
            Assert.InRange(first[2] / 10001, 0.1, 3);
            // Twice the floor area, about twice the energy.
            Assert.InRange(second[0] / first[0], 1.6, 2.4);
        }

        [Fact]
        public void SingleZoneAndMakeUpAirBuildingsAreSavedReopenedAndRunWithLibraryConstructionsAndTheirSystems()
        {
            foreach (int type in new[] { 4, 5 })
            {
                // Type 4 is given an area of 500 and type 5 an area of 2000; each type has its own
                // project and report names.
                string file = Path.Combine(dir, "Type" + type + ".idf"), area = type == 4 ? "500" : "2000", before = null;
                ZoneLoadsLib.BuildingData bld = null;
                Ui.Run((ui, main) =>
                {
                    ui.Building("buildingtype", type.ToString(), "sqft", area);
                    Ui.Click(main, "btnBuilding");
                    ui.File(file);
                    Ui.Menu(main, "saveAsToolStripMenuItem");
                    Ui.Menu(main, "runEnergyPCToolStripMenuItem");
                    // The first run's report is kept to compare, word for word, with the report
                    // from the reopened project.
                    before = File.ReadAllText(Path.Combine(dir, "Type" + type + ".txt"));
                });
                Ui.Run((ui, main) =>
                {
                    ui.File(file);
                    Ui.Menu(main, "openToolStripMenuItem");
                    bld = (ZoneLoadsLib.BuildingData)Ui.Field(main, "bld");
                    Ui.Menu(main, "runEnergyPCToolStripMenuItem");
                });
                // The reopened project runs as it did before it was saved (make-up air: both systems still on a plant).
                Assert.Equal(before, File.ReadAllText(Path.Combine(dir, "Type" + type + ".txt")));
                // Library construction 4 on every surface and window construction 208 on every window (the single zone's; make-up air has none).
                string[] lines = File.ReadAllLines(file);
                // For each surface or window header line, the construction name is taken as the
                // first comma-separated field of the line three below it.
                var constructions = lines.Select((l, i) => l.Trim() == "BuildingSurface:Detailed," || l.Trim() == "FenestrationSurface:Detailed," ? lines[i + 3].Split(',')[0].Trim() : null).Where(c => c != null);
                Assert.Equal(type == 4 ? new[] { "Double Low-E 6mm Argon 13mm Clear 6mm", "Exterior Envelope" } : new[] { "Exterior Envelope" }, constructions.Distinct().OrderBy(c => c));
                // Make-up air: both systems on the one zone, each set up as a make-up-air unit (index 12).
                Assert.Equal(type == 5 ? new[] { 12, 12 } : new[] { 6 }, bld.systems.Take(bld.nsystems).Select(s => s.dsAirSys.systemIndex));
                // The first system's reported area must be between 10.7 and 10.8 times the number
                // entered.
                Assert.InRange(SystemAreas(Path.Combine(dir, "Type" + type + "S.txt"))[0] / double.Parse(area), 10.7, 10.8);
                // The run must give positive electricity and write the table file for plant 1.
                Assert.True(Summary(Path.Combine(dir, "Type" + type + ".txt"))[0] > 0 && File.Exists(Path.Combine(dir, "Type" + type + "_1Table.tab")));
            }
        }

        [Fact]
        public void SiteComesFromTheChosenWeatherFileAndReachesTheRun()
        {
            Ui.Run((ui, main) =>
            {
                // The answer is set before the site button: it picks the weather file in the combo
                // box and confirms.
                ui.Expect("deletewarningform", f =>
                {
                    Ui.Get<System.Windows.Forms.ComboBox>(f, "comboBox1").SelectedItem = "MIAMI.epw";
                    Ui.Click(f, "OKbutton");
                });
                Ui.Click(main, "btnSiteSelection");
                // The chosen site is read from the main form's weatherinput field.
                var weather = (EnergyPlusLibrary.EPWeatherDatas)Ui.Field(main, "weatherinput");
                Assert.StartsWith("Miami", weather.city);
                Assert.InRange(weather.climatezone, 1, 4);
                Assert.InRange(weather.maxdb, 30, 36);
                ui.File(Path.Combine(dir, "Office.idf"));
                Ui.Menu(main, "runEnergyPCToolStripMenuItem");
            });
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // The run's batch and data files beside the binary must name the chosen weather file
            // and city, and dhd.txt must contain the project's zones.
            Assert.Contains("set epwthr=MIAMI", File.ReadAllText(Path.Combine(bin, "RUNEP.BAT")), StringComparison.OrdinalIgnoreCase);
            Assert.Contains("'Miami", File.ReadAllText(Path.Combine(bin, "localdata.txt")));
            Assert.Contains("Level_1_Perimeter 1", File.ReadAllText(Path.Combine(bin, "dhd.txt")));
        }

        [Fact]
        public void PlantsAreAddedAndAssignedAndARunGivesAResultPerPlant()
        {
            Ui.Run((ui, main) =>
            {
                // Bin method is switched on first; the plant button then opens PlantListForm, and
                // each expected form follows in turn.
                Ui.Menu(main, "binMethodToolStripMenuItem");
                ui.Expect("PlantListForm", f =>
                {
                    Ui.Click(f, "AddButton");
                    Ui.Click(f, "EditButton");
                    Ui.Click(f, "OKbutton");
                });
                ui.Expect("NewSystemForm", f =>
                {
                    Ui.Get<System.Windows.Forms.TextBox>(f, "tbName").Text = "Plant 2";
                    Ui.Click(f, "OKbutton");
                });
                ui.Expect("AssignSystemsForm", f =>
                {
                    // button1 and then button4 are pressed on the system assignment form.
                    Ui.Click(f, "button1");
                    Ui.Click(f, "button4");
                });
                ui.Expect("Form95", f =>
                {
                    Ui.Get<System.Windows.Forms.TextBox>(f, "plant1_plantcost").Text = "250000";
                    Ui.Click(f, "OKbutton");
                });
                Ui.Click(main, "btnPlant");
                // After the dialogs, the main form's ap field holds two plants, and the second has
                // the cost entered.
                var ap = (EnergyPlusLibrary.Allplants)Ui.Field(main, "ap");
                Assert.Equal(2, ap.nplants);
                Assert.Equal(250000, ap.plants[1].plantcost);
                // Hourly mode is chosen before the run, which then writes one result set per
                // plant, Office_1 and Office_2.
                Ui.Menu(main, "hourlyToolStripMenuItem");
                ui.File(Path.Combine(dir, "Office.idf"));
                Ui.Menu(main, "runEnergyPCToolStripMenuItem");
            });
            foreach (string f in new[] { "Office_1.csv", "Office_1Table.tab", "Office_2.csv", "Office_2Table.tab", "Office_2Table.html", "OfficeM.PLT", "OfficeS.txt", "OfficeP.txt" })
                Assert.True(File.Exists(Path.Combine(dir, f)), f);
            // The batch file beside the binary ends up pointing at the second plant's output.
            Assert.Contains("set epout=Office_2", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RUNEP.BAT")), StringComparison.OrdinalIgnoreCase);
            // Both reports must begin with or contain the program's report heading.
            Assert.StartsWith("QUANOTO Detailed Energy and Economics Analysis Program Version 1.0.1", File.ReadAllText(Path.Combine(dir, "Office.txt")));
            Assert.Contains("QUANOTO Detailed Energy & Economic Analysis  Version: 1.0.1", File.ReadAllText(Path.Combine(dir, "OfficeS.txt")));
        }

        [Fact]
        public void TariffEditorKeepsADuplicatedRateInTheTariffFiles()
        {
            // Both tariff files are shared beside the binary, so their text is kept and written
            // back in the finally block.
            string bin = AppDomain.CurrentDomain.BaseDirectory, tariffs = Path.Combine(bin, "UtilityTariffs1.idf"), parts = Path.Combine(bin, "rateparts1.txt");
            string oldtariffs = File.ReadAllText(tariffs), oldparts = File.ReadAllText(parts);
            try
            {
                Ui.Run((ui, main) =>
                {
                    Ui.Menu(main, "binMethodToolStripMenuItem");
                    ui.Expect("Form121", f => Ui.Click(f, "button4"));
                    ui.Expect("Form55", f =>
                    {
                        // The selected tariff is duplicated; button10 opens Form13, where the copy
                        // is named Night Rate.
                        Ui.Click(f, "DuplicateButton");
                        Ui.Click(f, "button10");
                    });
                    ui.Expect("Form13", f =>
                    {
                        Ui.Get<System.Windows.Forms.TextBox>(f, "tbName").Text = "Night Rate";
                        Ui.Click(f, "button1");
                    });
                    Ui.Click(main, "btnEconomics");
                });
                string text = File.ReadAllText(tariffs);
                // The original Electric Rate remains alongside the duplicate in both files.
                Assert.Contains("Electric Rate,", text);
                Assert.Contains("Night Rate,", text);
                Assert.Contains("Night Rate,", File.ReadAllText(parts));
            }
            finally
            {
                File.WriteAllText(tariffs, oldtariffs);
                File.WriteAllText(parts, oldparts);
            }
        }

        [Fact]
        public void ReportsAreChosenWrittenToWordAndGraphedFromTheMonthlyResults()
        {
            // The report selection file is shared, so it is restored after the test.
            string selection = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReportSelection.DAT");
            string oldselection = File.ReadAllText(selection);
            double graphed = 0;
            try
            {
                Ui.Run((ui, main) =>
                {
                    ui.Expect("ReportSelectionForm2", f =>
                    {
                        // Unticking report_1 turns the second flag in the saved selection to 0,
                        // giving "1 0 1 1".
                        Ui.Get<System.Windows.Forms.CheckBox>(f, "report_1").Checked = false;
                        Ui.Click(f, "OKbutton");
                    });
                    Ui.Menu(main, "chooseReportsToolStripMenuItem");
                    // The .doc output option is switched on before the run, so each report is also
                    // written as a .doc file.
                    Ui.Menu(main, "outputTodocWord03AndGreaterToolStripMenuItem");
                    ui.File(Path.Combine(dir, "Office.idf"));
                    Ui.Menu(main, "runEnergyPCToolStripMenuItem");
                    ui.Expect("MonthlyDataGraphOutput", f =>
                    {
                        var graph = Ui.Get<ZedGraph.ZedGraphControl>(f, "zedGraphControl1");
                        // Adds up the Y values of the graph's first curve, one point per value
                        // plotted.
                        for (int i = 0; i < graph.GraphPane.CurveList[0].Points.Count; i++) graphed += graph.GraphPane.CurveList[0].Points[i].Y;
                        f.Close();
                    });
                    Ui.Menu(main, "totalElectricEnergyToolStripMenuItem");
                });
                Assert.StartsWith("1 0 1 1", File.ReadAllText(selection));
            }
            finally
            {
                File.WriteAllText(selection, oldselection);
            }
            Assert.Contains("QUANOTO Detailed Energy & Economic Analysis", File.ReadAllText(Path.Combine(dir, "OfficeS.doc")));
            Assert.True(File.Exists(Path.Combine(dir, "OfficeP.doc")) && File.Exists(Path.Combine(dir, "OfficeSUM.doc")));
            string total = Array.Find(File.ReadAllLines(Path.Combine(dir, "OfficeM.PLT")), l => l.StartsWith("TOTAL_ELEC_KWH"));
            double sum = 0;
            // Adds every number on the TOTAL_ELEC_KWH line; the label fails TryParse and is
            // skipped.
            foreach (string v in total.Split(' ')) { double d; if (double.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d)) sum += d; }
            // The graphed total must match the file's total when both are rounded to whole
            // numbers.
            Assert.Equal(sum, graphed, 0);
        }

        [Fact]
        public void ALoadReportBesideTheProjectGetsItsOwnWordDocumentAndTheOthersKeepTheirs()
        {
            // A load report is written beside the project before the run, so the .doc conversion
            // has a file of that kind to pick up.
            File.WriteAllText(Path.Combine(dir, "OfficeL.txt"), "Zone loads report");
            Ui.Run((ui, main) =>
            {
                Ui.Menu(main, "outputTodocWord03AndGreaterToolStripMenuItem");
                ui.File(Path.Combine(dir, "Office.idf"));
                Ui.Menu(main, "runEnergyPCToolStripMenuItem");
            });
            Assert.Contains("Zone loads report", File.ReadAllText(Path.Combine(dir, "OfficeL.doc")));
            Assert.Contains("QUANOTO Detailed Energy & Economic Analysis", File.ReadAllText(Path.Combine(dir, "OfficeS.doc")));
            Assert.True(File.Exists(Path.Combine(dir, "OfficeP.doc")) && File.Exists(Path.Combine(dir, "OfficeSUM.doc")));
        }

        [Fact]
        public void DeletingTheOnlyPlantIsRefusedWithTheProgramsMessage()
        {
            var shown = Ui.Run((ui, main) =>
            {
                Ui.Menu(main, "binMethodToolStripMenuItem");
                ui.Expect("PlantListForm", f =>
                {
                    Ui.Click(f, "DeleteButton");
                    Ui.Click(f, "OKbutton");
                });
                // The delete confirmation is accepted, yet the plant count stays at 1.
                ui.Expect("DeleteConfirm", f => Ui.Click(f, "OKbutton"));
                Ui.Click(main, "btnPlant");
                Assert.Equal(1, (int)Ui.Field(Ui.Field(main, "ap"), "nplants"));
            }).Shown;
            // The refusal comes through the program's own message, which the runner records in
            // Shown.
            Assert.Contains("The building must have at least one Plant!", shown);
        }
    }
}
