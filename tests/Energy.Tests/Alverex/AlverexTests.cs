/*
 * Drives the ALVEREX main form, AAEPForm, through its menus and dialogs and checks what reaches
 * its project model, bld. Each test builds its form through Main inside a Gui.Run body. A handler
 * for a dialog is queued with Expect<T> (or with Name, SaveAs or Warning) before the menu item or
 * button that raises that dialog. A dialog that opens further dialogs gets its own expectations
 * queued inside its handler. The checks read bld directly, read a second AAEPForm that reopened
 * the saved file, read companion files written beside the project, or read the warning texts that
 * Warning collected.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ALVEREX;
using Xunit;
using ZedGraph;

namespace Energy.Tests.Alverex
{
    public class AlverexTests
    {
        /// <summary>
        /// Returns a path for name inside a new folder under the temp directory, named alv- plus a
        /// GUID in its 32-hex-digit N format, so two calls never share a folder and a project's
        /// companion files stay beside it.
        /// </summary>
        static string Temp(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "alv-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        /// <summary>
        /// Builds and shows a fresh main form within the body Gui.Run drives; forms built later
        /// only to reopen a saved file are left unshown.
        /// </summary>
        static AAEPForm Main()
        {
            var main = new AAEPForm();
            main.Show();
            return main;
        }

        /// <summary>
        /// Edits the zone, system and plant lists, saves, and checks that a second form reading the
        /// file sees every edit.
        /// </summary>
        [Fact]
        public void ZonesSystemsAndPlantsEditedSavedAndReopened()
        {
            string file = Temp("Office.bld");
            // The companion-file check after this call runs once the body and all its dialogs have
            // finished.
            Gui.Run(gui =>
            {
                var main = Main();
                // The ZoneList handler is queued before the Zones menu click below; inside it,
                // each Name or Expect is queued before the button that raises its dialog.
                gui.Expect<ZoneList>(zl =>
                {
                    gui.Name<NewZone>("East");
                    Gui.Click(zl, "AddButton");
                    gui.Name<NewZone>("West");
                    Gui.Click(zl, "AddButton");
                    // The rename leaves the first zone named Core, as the reopened names and the
                    // area on zones[0] show.
                    gui.Name<RenameZone>("Core");
                    Gui.Click(zl, "RenameButton");
                    gui.Expect<ZoneDescription>(d => { Gui.Set(d, "tbArea", "2500"); Gui.Set(d, "tbPeople", "20"); Gui.Click(d, "OKbutton"); });
                    Gui.Click(zl, "EditButton");
                    // After two adds the list holds three zones, so index 2 is the third, West,
                    // and the confirmed delete leaves Core and East.
                    Gui.Get<ListBox>(zl, "lbNames").SelectedIndex = 2;
                    gui.Expect<DeleteConfirm>(c => Gui.Click(c, "OKbutton"));
                    Gui.Click(zl, "DeleteButton");
                    Gui.Click(zl, "OKbutton");
                });
                Gui.Menu(main, "zonesToolStripMenuItem");
                gui.Expect<SystemListForm1>(sl =>
                {
                    // AHU-2 is added and the existing system renamed AHU-1, so the saved order is
                    // AHU-1, AHU-2.
                    gui.Name<NewSystemForm>("AHU-2");
                    Gui.Click(sl, "AddButton");
                    gui.Name<RenameSystemForm>("AHU-1");
                    Gui.Click(sl, "RenameButton");
                    Gui.Click(sl, "OKbutton");
                });
                Gui.Menu(main, "systemsToolStripMenuItem");
                gui.Expect<PlantList>(pl =>
                {
                    gui.Name<NewPlant>("Plant B");
                    Gui.Click(pl, "AddButton");
                    gui.Name<RenamePlant>("Plant A");
                    Gui.Click(pl, "RenameButton");
                    // Index 1 is the added Plant B, so deleting it leaves Plant A alone.
                    Gui.Get<ListBox>(pl, "lbNames").SelectedIndex = 1;
                    gui.Expect<DeleteConfirm>(c => Gui.Click(c, "OKbutton"));
                    Gui.Click(pl, "DeleteButton");
                    Gui.Click(pl, "OKbutton");
                });
                Gui.Menu(main, "plantsToolStripMenuItem");
                // Reopening into a separate form proves that the edits survive the file and are
                // not just held in memory.
                main.SaveProject(file);

                var reopened = new AAEPForm();
                reopened.OpenProject(file);
                var b = reopened.bld;
                // Take cuts each name array to its count, so only the names in use are compared.
                Assert.Equal(new[] { "Core", "East" }, b.znames.Take(b.nzones));
                Assert.Equal(2500, b.zones[0].Value[0]);
                Assert.Equal(20, b.zones[0].PeopleSum);
                Assert.Equal(new[] { "AHU-1", "AHU-2" }, b.snames.Take(b.nsystems));
                Assert.Equal(new[] { "Plant A" }, b.pnames.Take(b.nplants));
            });
            // The systems' companion file, named by AAEPForm.Companion from the project path,
            // stores the added name in single quotes.
            Assert.Contains("'AHU-2'", File.ReadAllLines(AAEPForm.Companion(file, "s.dat")));
        }

        [Fact]
        public void FileNewRestoresTheDefaultProject()
        {
            Gui.Run(gui =>
            {
                var main = Main();
                // Moves the first zone's area off its default, so the reset shows: it is 5 before
                // File > New and 10000 after.
                main.bld.zones[0].Value[0] = 5;
                // File > New asks for confirmation first; OK lets it rebuild the default project.
                gui.Expect<GenerateNewClarificationForm>(c => Gui.Click(c, "OKbutton"));
                Gui.Menu(main, "newToolStripMenuItem");
                Assert.Equal(10000, main.bld.zones[0].Value[0]);
            });
        }

        /// <summary>
        /// Edits the default plant without adding a chiller, then checks that the Chiller menu only
        /// shows a warning.
        /// </summary>
        [Fact]
        public void ChillerMenuOnAPlantWithoutChillersWarnsInsteadOfOpeningTheForm()
        {
            var messages = new List<string>();
            Gui.Run(gui =>
            {
                var main = Main();
                gui.Expect<PlantList>(pl =>
                {
                    // Editing a plant walks three dialogs in a row, and each is accepted as it
                    // stands.
                    gui.Expect<AssignSystemsForm>(a => Gui.Click(a, "OKbutton"));
                    gui.Expect<PlantSystemsParametersForm>(p => Gui.Click(p, "OKbutton"));
                    gui.Expect<PlantSpecifications>(s => Gui.Click(s, "OKbutton"));
                    Gui.Click(pl, "EditButton");
                    Gui.Click(pl, "OKbutton");
                });
                Gui.Menu(main, "plantsToolStripMenuItem");
                // The plant still has no chillers, which is the condition for the warning.
                Assert.Equal(0, main.bld.plants[0].dpChillers.nChillers);
                // Warning is armed just before the menu click, so the text of the message box that
                // the click raises lands in messages, which is checked after Gui.Run ends.
                gui.Warning(messages);
                Gui.Menu(main, "chillerToolStripMenuItem");
            });
            Assert.Equal(new[] { "There are no chillers in this plant!" }, messages);
        }

        [Fact]
        public void WeatherSitePickedInForm10ChangesTheProjectsWeather()
        {
            Gui.Run(gui =>
            {
                var main = Main();
                // The default project starts on the CHICAGO site.
                Assert.Equal("CHICAGO", main.bld.Wth.WeatherName);
                gui.Expect<Form10>(f =>
                {
                    var states = Gui.Get<ComboBox>(f, "comboBox1");
                    // The state is picked by its text rather than a fixed index; the first site
                    // listed under Florida is the one the asserts expect, MIAMI.
                    states.SelectedIndex = states.Items.IndexOf("Florida");
                    Gui.Get<ComboBox>(f, "comboBox2").SelectedIndex = 0;
                    Gui.Click(f, "button1");
                });
                Gui.Menu(main, "weatherToolStripMenuItem");
                Assert.Equal("MIAMI", main.bld.Wth.WeatherName);
                Assert.Equal("Miami, FL", main.bld.Wth.FullName);
                // the hottest hour of MIAMI.WTH is 89.0 F, read less the form's 2 F
                Assert.Equal(87.0, main.bld.Wth.OutsideDryBulbMax, 1);
            });
        }

        [Fact]
        public void RunWritesEngineInputAndTheGraphsShowItsResults()
        {
            // The run's outputs and the saved graph images are all written beside this file.
            string file = Temp("Run.bld");
            Gui.Run(gui =>
            {
                var main = Main();
                // The defaults' supply air is 1 cfm per sq ft of the zone.
                Assert.Equal(main.bld.zones[0].Value[0], main.bld.systems[0].dsZoneParms[0].SupplyCFM);
                // Saving first gives the project the path whose companion file, M.PLT, is read
                // after each run.
                main.SaveProject(file);
                main.RunCalculation();
                Assert.True(main.IsCalculated);
                gui.Expect<MonthlyDataGraphOutput>(g =>
                {
                    // The first curve is the plant's monthly bar series; Points[6] is July and
                    // Points[0] is January.
                    var bars = (BarItem)g.GetData().GraphPane.CurveList[0];
                    Assert.Equal("Plant 1", bars.Label.Text);
                    // July cooling exceeds January cooling in Chicago
                    Assert.True(bars.Points[6].Y > bars.Points[0].Y);
                    // SaveAs is queued with the image path before the graph's Save menu item opens
                    // its file dialog.
                    gui.SaveAs(Path.Combine(Path.GetDirectoryName(file), "monthly.png"), 1);
                    Gui.Menu(g, "saveToolStripMenuItem");
                    g.Close();
                });
                Gui.Menu(main, "monthlyGraph2ToolStripMenuItem");
                gui.Expect<PieGraphOutput>(g =>
                {
                    var pane = g.GetData1().GraphPane;
                    Assert.Equal("Plant 1", pane.Title.Text.Trim());
                    // The plant's pie holds five curves.
                    Assert.Equal(5, pane.CurveList.Count);
                    gui.SaveAs(Path.Combine(Path.GetDirectoryName(file), "pie.png"), 1);
                    Gui.Menu(g, "saveToolStripMenuItem");
                    g.Close();
                });
                Gui.Menu(main, "pieGraphToolStripMenuItem");

                // More supply air gives more fan energy.
                string first = File.ReadAllLines(AAEPForm.Companion(file, "M.PLT"))[2];
                // Doubling the first zone's supply air must double FAN_KWH; for example, a first
                // run of 1200 must give 2400, compared to one decimal place.
                main.bld.systems[0].dsZoneParms[0].SupplyCFM *= 2;
                main.RunCalculation();
                string second = File.ReadAllLines(AAEPForm.Companion(file, "M.PLT"))[2];
                // Line index 2 is the file's third line, and Split(' ')[1] is the first figure
                // after its label.
                Assert.StartsWith("FAN_KWH", first);
                Assert.Equal(2 * double.Parse(first.Split(' ')[1]), double.Parse(second.Split(' ')[1]), 1);

                // With the doubled air the plant burns gas in winter, priced by G1, the project's second
                // rate: doubling its price raises the plant's cost.
                Func<double> cost = () => File.ReadAllLines(AAEPForm.Companion(file, "M.PLT")).Single(l => l.StartsWith("TOTAL_COST")).Split(' ').Skip(1).Sum(double.Parse);
                double before = cost();
                // Urate[1] is the gas utility, the one whose default rate is named Natural gas in
                // the rate-editor test.
                main.bld.aard.Urate[1].Rate[0].Primary.Consumption.PricePerUnit[0] *= 2;
                main.RunCalculation();
                Assert.True(cost() > before);
            });
            // Saving a graph writes a PNG image; the pie chart numbers its file after its plant.
            foreach (string image in new[] { "monthly.png", "pie[1].png" })
            {
                // Bytes 1 to 3 of every PNG file are the ASCII letters PNG, after the leading 0x89
                // byte of the signature.
                Assert.Equal("PNG", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(Path.Combine(Path.GetDirectoryName(file), image)), 1, 3));
            }
        }

        /// <summary>
        /// Checks that the New Zone and Zone Description dialogs refuse bad input with their
        /// messages and leave the project unchanged.
        /// </summary>
        [Fact]
        public void EmptyOrNonNumericFieldIsRefusedWithTheFormsMessage()
        {
            var messages = new List<string>();
            Gui.Run(gui =>
            {
                var main = Main();
                gui.Expect<ZoneList>(zl =>
                {
                    gui.Expect<NewZone>(n =>
                    {
                        // OK refuses the empty name and shows a message box; button9 then leaves
                        // the dialog, and the zone count stays at one.
                        Gui.Set(n, "tbName", "");
                        gui.Warning(messages);
                        Gui.Click(n, "OKbutton");
                        Gui.Click(n, "button9");
                    });
                    Gui.Click(zl, "AddButton");
                    gui.Expect<ZoneDescription>(d =>
                    {
                        // "big" fails the number check, so the first zone's area stays at the
                        // default 10000.
                        Gui.Set(d, "tbArea", "big");
                        gui.Warning(messages);
                        Gui.Click(d, "OKbutton");
                        Gui.Click(d, "button9");
                    });
                    Gui.Click(zl, "EditButton");
                    Gui.Click(zl, "OKbutton");
                });
                Gui.Menu(main, "zonesToolStripMenuItem");
                Assert.Equal(1, main.bld.nzones);
                Assert.Equal(10000, main.bld.zones[0].Value[0]);
            });
            Assert.Equal(new[] { "You must enter a name (or choose Cancel).", "Floor area must be a number." }, messages);
        }

        [Fact]
        public void SystemAndPlantEditChainsReachTheProject()
        {
            Gui.Run(gui =>
            {
                var main = Main();
                gui.Expect<SystemListForm1>(sl =>
                {
                    gui.Expect<AssignZonesForm>(a => Gui.Click(a, "OKbutton"));
                    // Cell 6 of the first row holds the zone's supply air, read back as 5000 CFM.
                    gui.Expect<SystemZoneParametersForm>(z => { Gui.Get<DataGridView>(z, "gridParms").Rows[0].Cells[6].Value = "5000"; Gui.Click(z, "OKbutton"); });
                    gui.Expect<SystemTypeForm>(t => { Gui.Set(t, "tbRoomTemp", "72"); Gui.Click(t, "OKbutton"); });
                    Gui.Click(sl, "EditButton");
                    Gui.Click(sl, "OKbutton");
                });
                Gui.Menu(main, "systemsToolStripMenuItem");
                gui.Expect<PlantList>(pl =>
                {
                    gui.Expect<AssignSystemsForm>(a => Gui.Click(a, "OKbutton"));
                    // Cell 2 of the first plant row sets the boiler count, read back as nBoilers =
                    // 2.
                    gui.Expect<PlantSystemsParametersForm>(p => { Gui.Get<DataGridView>(p, "gridPlants").Rows[0].Cells[2].Value = "2"; Gui.Click(p, "OKbutton"); });
                    gui.Expect<PlantSpecifications>(s => { Gui.Set(s, "tbEquipmentCost", "123456"); Gui.Click(s, "OKbutton"); });
                    Gui.Click(pl, "EditButton");
                    Gui.Click(pl, "OKbutton");
                });
                Gui.Menu(main, "plantsToolStripMenuItem");
                var b = main.bld;
                Assert.Equal(5000, b.systems[0].dsZoneParms[0].SupplyCFM);
                // The room temperature typed as 72 is stored as SetPoint[1] of the first air loop.
                Assert.Equal(72, b.systems[0].dsAirSys.Air1.SetPoint[1]);
                Assert.True(b.plants[0].PtoS.SystemConnect[0]);
                Assert.Equal(2, b.plants[0].dpBoilers.nBoilers);
                Assert.Equal(123456, b.plants[0].dpCosts.Value[0]);
                Assert.Equal("E1", b.plants[0].dpCosts.UtilityCode[0]);
            });
        }

        [Fact]
        public void TimeOfDayRateEditedInUtilityRatesIsSavedAndReadBack()
        {
            string file = Temp("Rates.bld");
            Gui.Run(gui =>
            {
                var main = Main();
                gui.Expect<UtilityRatesForm>(u =>
                {
                    // Electric, then the first rate-type radio and the first listed rate; button2
                    // then opens the editor for that type, here time-of-day.
                    Gui.Get<RadioButton>(u, "rbElectric").Checked = true;
                    Gui.Get<RadioButton>(u, "radioButton1").Checked = true;
                    Gui.Get<ComboBox>(u, "comboBox1").SelectedIndex = 0;
                    gui.Expect<TimeofDayElectric>(t =>
                    {
                        Gui.Set(t, "tbPeakEnergy", "0.25");
                        Gui.Set(t, "tbPeakStart", "8");
                        Gui.Set(t, "tbPeakEnd", "20");
                        Gui.Click(t, "OKbutton");
                    });
                    Gui.Click(u, "button2");
                    Gui.Click(u, "OKbutton");
                });
                Gui.Menu(main, "ratesToolStripMenuItem");
                // Heat recovery is checked against the original form's project, not the reopened
                // one.
                gui.Expect<HeatRecovery>(h => { Gui.Get<RadioButton>(h, "rbHeatWheel").Checked = true; Gui.Set(h, "tbSensible", "0.6"); Gui.Click(h, "button1"); });
                Gui.Menu(main, "heatRecoveryToolStripMenuItem");
                main.SaveProject(file);
                var back = new AAEPForm();
                back.OpenProject(file);
                var e1 = back.bld.aard.Urate[0].Rate[0];
                Assert.Equal(0.25, e1.Primary.Consumption.PricePerUnit[0]);
                // A peak from 8 to 20 marks hours 8 through 19: hour 7 reads 0, hours 8 and 19
                // read 1, and hour 20 reads 0, so the end hour is exclusive.
                Assert.Equal(new[] { 0, 1, 1 }, new[] { e1.DemandSched.PeakSetting[5, 0, 7], e1.DemandSched.PeakSetting[5, 0, 8], e1.DemandSched.PeakSetting[5, 0, 19] });
                Assert.Equal(0, e1.DemandSched.PeakSetting[5, 0, 20]);
                Assert.Equal(RecovTypes.HeatWheel, main.bld.systems[0].dsHRecov.recovType);
                Assert.Equal(0.6, main.bld.systems[0].dsHRecov.Exchanger.Value[0]);
            });
        }
            /// <summary>
            /// Creates or edits one rate of each kind through its own editor, then checks every
            /// minimum bill after a save and reopen.
            /// </summary>
            [Fact]
        public void EachRateEditorOpensFromUtilityRatesAndItsRatesAreSaved()
        {
            string file = Temp("Editors.bld");
            Gui.Run(gui =>
            {
                var main = Main();
                gui.Expect<UtilityRatesForm>(u =>
                {
                    // New stepped, monthly and annual electric rates and a new oil rate, each then modified in its own editor.
                    void Edit<T>(string kind, string radio, string name, string bill) where T : Form
                    {
                        Gui.Get<RadioButton>(u, kind).Checked = true;
                        // Oil and gas have no type radio. A null name skips button1, so the
                        // existing gas rate is edited rather than a new one created.
                        if (radio != null) Gui.Get<RadioButton>(u, radio).Checked = true;
                        if (name != null)
                        {
                            gui.Expect<NewUtilityRateForm>(n => { Gui.Set(n, "tbName", name); Gui.Click(n, "button1"); });
                            Gui.Click(u, "button1");
                        }
                        gui.Expect<T>(f => { Gui.Set(f, "tbMinimumBill", bill); Gui.Click(f, "OKbutton"); });
                        Gui.Click(u, "button2");
                    }
                    Edit<SteppedCostElectric>("rbElectric", "radioButton2", "Stepped", "11");
                    Edit<MDemandElecRateForm>("rbElectric", "radioButton3", "Monthly", "12");
                    Edit<AnnualDemandElectricRateForm>("rbElectric", "radioButton4", "Annual", "13");
                    Edit<OilRateForm>("rbOil", null, "Fuel oil", "14");
                    Edit<GasRateForm>("rbGas", null, null, "15");
                    Gui.Click(u, "OKbutton");
                });
                Gui.Menu(main, "ratesToolStripMenuItem");
                main.SaveProject(file);
                var back = new AAEPForm();
                back.OpenProject(file);
                var rates = back.bld.aard.Urate;
                // Descriptions are stored in quotes, so the lookups include the single quotes;
                // Single also fails if a name appears twice.
                Func<int, string, double> bill = (k, name) => rates[k].Rate.Take(rates[k].nRates).Single(r => r.RateDescription == name).MinimumBill;
                Assert.Equal(new double[] { 11, 12, 13, 14, 15 }, new[] { bill(0, "'Stepped'"), bill(0, "'Monthly'"), bill(0, "'Annual'"), bill(2, "'Fuel oil'"), bill(1, "'Natural gas'") });
                // The default electric rate plus the three new ones gives four.
                Assert.Equal(4, rates[0].nRates);
            });
        }

        [Fact]
        public void EmptiedRateBoxAndMissingRateTypeLeaveTheRatesWhole()
        {
            Gui.Run(gui =>
            {
                var main = Main();
                gui.Expect<UtilityRatesForm>(u =>
                {
                    // Leaving an emptied non-primary box, as a user tabbing away does, keeps the dialog open.
                    Gui.Get<RadioButton>(u, "rbGas").Checked = true;
                    gui.Expect<GasRateForm>(f =>
                    {
                        // The emptied tb41 is left by moving ActiveControl to tb42, as tabbing
                        // away does, before the editor is closed through CButton.
                        Gui.Get<ComboBox>(f, "cbFirstPrimary").SelectedIndex = 4;
                        f.ActiveControl = Gui.Get<TextBox>(f, "tb41");
                        Gui.Set(f, "tb41", "");
                        f.ActiveControl = Gui.Get<TextBox>(f, "tb42");
                        Gui.Click(f, "CButton");
                    });
                    Gui.Click(u, "button2");
                    // Gas clears the electric rate types: a new electric rate then has no type and is not counted.
                    Gui.Get<RadioButton>(u, "rbElectric").Checked = true;
                    Gui.Get<RadioButton>(u, "radioButton2").Checked = true;
                    Gui.Get<RadioButton>(u, "rbGas").Checked = true;
                    Gui.Get<RadioButton>(u, "rbElectric").Checked = true;
                    gui.Expect<NewUtilityRateForm>(n => { Gui.Set(n, "tbName", "Untyped"); Gui.Click(n, "button1"); });
                    Gui.Click(u, "button1");
                    Gui.Click(u, "OKbutton");
                });
                // The count is read before the menu opens the dialog, so an untyped rate that got
                // counted would show as one more.
                int before = main.bld.aard.Urate[0].nRates;
                Gui.Menu(main, "ratesToolStripMenuItem");
                Assert.Equal(before, main.bld.aard.Urate[0].nRates);
            });
        }

        [Fact]
        public void ComponentDialogsPickTheirPartLoadTablesAndReachTheProject()
        {
            string file = Temp("Parts.bld");
            Gui.Run(gui =>
            {
                var main = Main();
                // The default plant serves a DX system and has no chiller: a chilled-water coil gives it one on Plants > Edit.
                gui.Expect<SimpleCoolingCoilForm>(f => { Gui.Get<RadioButton>(f, "rbChilledWater").Checked = true; Gui.Click(f, "button5"); });
                Gui.Menu(main, "coolingCoilToolStripMenuItem");
                // Runs the Plants > Edit chain for plant 0 with no extra list actions, so the
                // Chiller menu then has a chiller to open.
                PlantsAndModesTests.EditPlants(gui, main, pl => { }, new[] { 0 });
                gui.Expect<SimpleChillerForm>(f => { Gui.Get<RadioButton>(f, "rbCentrifugal").Checked = true; Gui.Click(f, "OKbutton"); });
                Gui.Menu(main, "chillerToolStripMenuItem");
                gui.Expect<SimpleCoolingCoilForm>(f => { Gui.Get<RadioButton>(f, "rbAirCooled").Checked = true; Gui.Get<RadioButton>(f, "rbScrew").Checked = true; Gui.Click(f, "button5"); });
                Gui.Menu(main, "coolingCoilToolStripMenuItem");
                gui.Expect<SimpleFanSelection>(f => { Gui.Get<RadioButton>(f, "rbAirfoilFan").Checked = true; Gui.Get<RadioButton>(f, "rbVFD").Checked = true; Gui.Click(f, "button1"); });
                Gui.Menu(main, "fanToolStripMenuItem");
                gui.Expect<SimpleHeatRecoveryForm>(f => { Gui.Get<RadioButton>(f, "rbPlate").Checked = true; Gui.Click(f, "button1"); });
                Gui.Menu(main, "simpleHeatRecoveryToolStripMenuItem");
                gui.Expect<HeatPumpData>(f => { Gui.Set(f, "tbCap1", "42"); Gui.Click(f, "button5"); });
                Gui.Menu(main, "heatPumpToolStripMenuItem");
                gui.Expect<SimpleOutsdieAirControl>(f => { Gui.Get<RadioButton>(f, "rbEnthalpyEconomizer").Checked = true; Gui.Click(f, "button1"); });
                Gui.Menu(main, "outsideAirToolStripMenuItem");

                var chillers = main.bld.plants[0].dpChillers;
                // Centrifugal is stored as compressor type 2, together with the 'Centrifugal'
                // part-load table.
                Assert.Equal(2, chillers.IndChiller[0].compressortype);
                Assert.Equal("'Centrifugal'", chillers.DXPLRatios.dxplrname);
                var sys = main.bld.systems[0];
                // The air-cooled screw coil gives coil type 1 and the 'Two Screw' table.
                Assert.Equal(1, sys.dsCCoil.coilType);
                Assert.Equal("'Two Screw'", sys.dsCCoil.DX.DXPLRatios.dxplrname);
                // The airfoil fan with VFD gives fan type 1, control type 4 and the AF-VFD-FAN
                // table.
                Assert.Equal("AF-VFD-FAN", sys.dsFan.PLRatios.plrname.Trim());
                Assert.Equal(new[] { 1, 4 }, new[] { sys.dsFan.fanType, sys.dsFan.controlType });
                Assert.Equal(RecovTypes.Plate, sys.dsHRecov.recovType);
                // Plate recovery sets an effectiveness of 0.65 even though the test types none.
                Assert.Equal(0.65, sys.dsHRecov.Exchanger.Value[0]);
                // The 42 entered in tbCap1 lands in HeatPump.Value[1, 0].
                Assert.Equal(42, sys.dsCCoil.HeatPump.Value[1, 0]);
                // The enthalpy economizer is stored as outside-air control type 4.
                Assert.Equal(4, sys.dsOutsideAir.controlType);
                // The fan's table carries its type and control through a save and reopen.
                main.SaveProject(file);
                var back = new AAEPForm();
                back.OpenProject(file);
                Assert.Equal(new[] { 1, 4 }, new[] { back.bld.systems[0].dsFan.fanType, back.bld.systems[0].dsFan.controlType });
                // A scroll chiller keeps its stored kW/ton through the dialog.
                chillers.IndChiller[0].compressortype = 4;
                chillers.IndChiller[0].chHeatRej.KWTonValue[0] = 0.5;
                gui.Expect<SimpleChillerForm>(f => Gui.Click(f, "OKbutton"));
                Gui.Menu(main, "chillerToolStripMenuItem");
                Assert.Equal(0.5, main.bld.plants[0].dpChillers.IndChiller[0].chHeatRej.KWTonValue[0]);
            });
        }
    }
}
