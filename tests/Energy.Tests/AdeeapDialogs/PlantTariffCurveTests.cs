/*
 * Tests the plant, economics, tariff and curve dialogs by starting them inside Ui.Run, either from
 * the main form's handlers or from editors built directly. The second argument to Ui.Run answers
 * each form that appears, choosing what to do by the form's type and by n. Building data is taken
 * from the main form's bld field inside the run, so the assertions after it check the same object
 * the dialogs changed. The tariff test rewrites files beside the test binary and puts their
 * earlier text back in a finally block. The curve test works on copies of the IDF files in a temp
 * folder, so its saved curves never touch the binary folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Energy.Tests.Adeeap;
using EnergyPlusLibrary;
using WindowsFormsApplication1;
using ZoneLoadsLib;
using Xunit;

namespace Energy.Tests.AdeeapDialogs
{
    /// <summary>
    /// adeeap's plant, tariff and economics, and curve dialogs opened from their callers: each is
    /// handed the caller's data, and what is changed in it comes back to the caller.
    /// </summary>
    public class PlantTariffCurveTests
    {
        /// <summary>
        /// Puts value straight into one cell of the named grid, found by row and column; callers
        /// pass numbers as strings, the way a typed entry arrives.
        /// </summary>
        private static void Cell(Form f, string grid, int row, int column, object value) =>
            Ui.Get<DataGridView>(f, grid).Rows[row].Cells[column].Value = value;

        [Fact]
        public void PlantListEditsAssignmentCountsAndCostsOfAnAddedPlant()
        {
            BuildingData bld = null;
            Ui ui = Ui.Run(() =>
            {
                // Hourly is picked before detailed, and both before the plant button, so the plant
                // dialogs that open are the ones for that mode.
                AAEPForm eplus = Ui.Main();
                Ui.Handler(eplus, "hourlyToolStripMenuItem_Click");
                Ui.Handler(eplus, "detailedToolStripMenuItem_Click");
                Ui.Handler(eplus, "btnPlant_Click");
                // bld is read only after the plant handler has returned, so it holds whatever the
                // dialogs wrote back.
                bld = Ui.Field<BuildingData>(eplus, "bld");
            }, (f, n) =>
            {
                // PlantList is answered three ways: on its first appearance a plant is added, on
                // its second the added plant (index 1) is selected and edited, and after that OK
                // closes it.
                if (f is PlantList && n == 0) Ui.Click(f, "AddButton");
                else if (f is PlantList && n == 1) { Ui.Get<ListBox>(f, "lbNames").SelectedIndex = 1; Ui.Click(f, "EditButton"); }
                else if (f is PlantList) Ui.Click(f, "OKbutton");
                else if (f is ALVEREX.NewPlant) { Ui.Set(f, "tbName", "Chillers"); Ui.Click(f, "OKbutton"); }
                else if (f is AssignSystemsForm1)
                {
                    // The system moves from the first plant to the added one, which is shown first.
                    var owners = Ui.Get<ComboBox>(f, "cbOwners");
                    // items lists the systems that can be ticked for the owner shown in cbOwners.
                    var items = Ui.Get<CheckedListBox>(f, "clbItems");
                    Assert.Equal("Chillers", owners.SelectedItem);
                    // Ticks the first system, then reselects owner 0 and checks that the tick is
                    // still reported for it.
                    items.SetItemChecked(0, true);
                    owners.SelectedIndex = 0;
                    Assert.True(items.GetItemChecked(0));
                    items.SetItemChecked(0, false);
                    Ui.Click(f, "OKbutton");
                }
                else if (f is ALVEREX.PlantSystemsParametersForm)
                {
                    // The building has one system, so the systems grid has a single row.
                    Assert.Equal(1, Ui.Get<DataGridView>(f, "gridSystems").Rows.Count);
                    // Row 1 is the added plant; entering 3 here is what later gives
                    // added.dpChillers.nChillers == 3.
                    Cell(f, "gridPlants", 1, 1, "3");
                    // Column 2 of the only system row becomes the added plant's Multiplier[0],
                    // later asserted as 2.
                    Cell(f, "gridSystems", 0, 2, "2");
                    Ui.Click(f, "OKbutton");
                }
                else if (f is ALVEREX.PlantSpecifications)
                {
                    // The added plant's cost field starts at 500000, the same figure the first
                    // plant still has at the end.
                    Assert.Equal("500000", Ui.Get<TextBox>(f, "tbEquipmentCost").Text);
                    Ui.Set(f, "tbEquipmentCost", "750000");
                    Ui.Click(f, "OKbutton");
                }
                else return false;
                // Every handled form returns true; any other form falls through to return false
                // above.
                return true;
            });
            // No warning box may have been shown during the whole run.
            Assert.Empty(ui.Warnings);
            Assert.Equal(2, bld.nplants);
            PlantDatas added = bld.plants[1];
            Assert.Equal("Chillers", bld.pnames[1]);
            // The system's connection has moved: it is off on plant 0 and on for the added plant.
            Assert.False(bld.plants[0].PtoS.SystemConnect[0]);
            Assert.True(added.PtoS.SystemConnect[0]);
            Assert.Equal(2, added.dpParms.Multiplier[0]);
            Assert.Equal(3, added.dpChillers.nChillers);
            // The added chillers are copies of the plant's first one.
            Assert.Equal(added.dpChillers.IndChiller[0].Value[0], added.dpChillers.IndChiller[2].Value[0]);
            // The third chiller carries its own number 3 even though its values were copied from
            // the first.
            Assert.Equal(3, added.dpChillers.IndChiller[2].ChillerNum);
            // 750000 on the added plant and 500000 on plant 0 shows that editing one plant's costs
            // leaves the other plant's unchanged.
            Assert.Equal(750000, added.dpCosts.Value[0]);
            Assert.Equal(500000, bld.plants[0].dpCosts.Value[0]);
        }

        [Fact]
        public void PlantKeepsItsChillerWhileAnyOfItsSystemsHasChilledWaterCooling()
        {
            // Builds two systems on one plant by hand, then checks that the plant's chiller counts
            // are restored.
            BuildingData bld = null;
            Ui.Run(() =>
            {
                AAEPForm eplus = Ui.Main();
                Ui.Handler(eplus, "hourlyToolStripMenuItem_Click");
                Ui.Handler(eplus, "detailedToolStripMenuItem_Click");
                bld = Ui.Field<BuildingData>(eplus, "bld");
                // system 1 has a chilled-water coil, system 2 a DX coil, both on plant 1
                bld.systems[1] = new equateclassforzll().equatesystems(bld.systems[0]);
                bld.systems[1].SetName(bld.snames[1] = "System 2");
                bld.nsystems = 2;
                bld.systems[0].dsCCoil.coilType = 0;
                bld.systems[1].dsCCoil.coilType = 1;
                // Both systems are connected to plant 0.
                bld.plants[0].PtoS.SystemConnect[0] = bld.plants[0].PtoS.SystemConnect[1] = true;
                // Both chiller counts are set to zero so the assertion can only pass if
                // activatesystemblast sets them again.
                bld.plants[0].dpChillers.nChillers = bld.plants[0].dpParms.nChillers = 0;
                // activatesystemblast is private, so it is found by reflection and invoked with
                // true.
                typeof(AAEPForm).GetMethod("activatesystemblast", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(eplus, new object[] { true });
                // bld is read again after the call, so the assertion sees whatever object the form
                // holds at that point.
                bld = Ui.Field<BuildingData>(eplus, "bld");
            });
            // Both counts come back as 1, because one of the two connected systems still has coil
            // type 0.
            Assert.Equal(new[] { 1, 1 }, new[] { bld.plants[0].dpChillers.nChillers, bld.plants[0].dpParms.nChillers });
        }

        [Fact]
        public void EconomicsAndTheTariffWizardKeepEveryStepsEdits()
        {
            // These four shared files are changed by the wizard; their text is read first so the
            // finally block can restore it.
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string[] kept = { "UtilityTariffs1.idf", "rateparts1.txt", Path.Combine("Enpc", "RATEINFO1.DAT"), Path.Combine("Enpc", "DEMAND1.DAT") };
            string[] old = kept.Select(k => File.ReadAllText(Path.Combine(bin, k))).ToArray();
            BuildingData bld = null;
            EPTotalTariff tariff = null;
            // charge counts the appearances of Form64, which decides the rate type chosen on each
            // visit.
            int charge = 0;
            try
            {
                Ui ui = Ui.Run(() =>
                {
                    AAEPForm eplus = Ui.Main();
                    Ui.Handler(eplus, "hourlyToolStripMenuItem_Click");
                    // The first economics click, in hourly mode, opens EconomicParameters; bld is
                    // read straight after it.
                    Ui.Handler(eplus, "btnEconomics_Click");
                    bld = Ui.Field<BuildingData>(eplus, "bld");
                    // Bin method is switched on before the second economics click, which opens the
                    // tariff wizard through Form121.
                    Ui.Handler(eplus, "binMethodToolStripMenuItem_Click");
                    Ui.Handler(eplus, "btnEconomics_Click");
                }, (f, n) =>
                {
                    // The life span of 30 and discount rate of 7.5 are asserted on bld.Econ after
                    // the run.
                    if (f is EconomicParameters) { Ui.Set(f, "LifeSpan", "30"); Ui.Set(f, "DiscountRate", "7.5"); Ui.Click(f, "OKbutton"); }
                    else if (f is Form121) Ui.Click(f, "button4");
                    else if (f is Form55)
                    {
                        // The first tariff is selected, renamed through Form16, and then edited.
                        Ui.Get<ListBox>(f, "lbNames").SelectedIndex = 0;
                        Ui.Click(f, "RenameButton");
                        Ui.Click(f, "EditButton");
                        // The tariff object is taken from the private alltariff array after the
                        // edit and before button10, so it is the instance that was edited.
                        tariff = Ui.Field<EPTotalTariff[]>(f, "alltariff")[0];
                        Ui.Click(f, "button10");
                    }
                    else if (f is Form16) { Ui.Set(f, "tbName", "Day Rate"); Ui.Click(f, "OKbutton"); }
                    else if (f is Form54)
                    {
                        // These five boxes choose which rate parts the wizard will visit.
                        foreach (string part in new[] { "rprecurringcharges_0", "rprecurringcharges_1", "rpusagecharges_1", "rpusagecharges_5", "rpschedules_2" })
                            Ui.Get<CheckBox>(f, part).Checked = true;
                        Ui.Click(f, "button4");
                    }
                    else if (f is Form58) { Ui.Set(f, "demandwindowlength", "2"); Ui.Click(f, "button4"); }
                    else if (f is Form56) { Ui.Set(f, "fixedmonthlycharge", "12.5"); Ui.Click(f, "button4"); }
                    else if (f is Form57) { Ui.Set(f, "minimumtotalcharge", "30"); Ui.Click(f, "button4"); }
                    else if (f is Form64)
                    {
                        // Consumption stays simple; demand is made variable, then (after Back)
                        // block with a ratchet; taxes become monthly.
                        charge++;
                        // On the first visit the type is left unchanged. The second and fourth
                        // visits choose type 1, and the third chooses type 2 with a ratchet.
                        if (charge == 2 || charge == 4) Ui.Set(f, "ratetype", "1");
                        if (charge == 3) { Ui.Set(f, "ratetype", "2"); Ui.Get<CheckBox>(f, "ratchet").Checked = true; }
                        Ui.Click(f, "button4");
                    }
                    else if (f is Form60) { Ui.Set(f, "simpleelectric0_costperunit", "0.12"); Ui.Click(f, "button4"); }
                    else if (f is Form62) { Ui.Set(f, "monthlycharges0_values_0", "9"); Ui.Click(f, "button1"); }
                    else if (f is Form63) { Ui.Set(f, "ratchet_multipliervalue", "0.8"); Ui.Click(f, "button4"); }
                    else if (f is Form61) { Ui.Set(f, "blockelectric0_blockcost_0", "7.25"); Ui.Get<CheckBox>(f, "annual2").Checked = true; Ui.Click(f, "button4"); }
                    else if (f is Form65) { Ui.Set(f, "costperunit", "4.5"); Ui.Click(f, "button4"); }
                    else if (f is Form66) { Ui.Set(f, "values_0", "3.5"); Ui.Click(f, "button4"); }
                    else return false;
                    return true;
                });
                Assert.Empty(ui.Warnings);
                Assert.Equal(30, bld.Econ.LifeSpan);
                Assert.Equal(7.5, bld.Econ.DiscountRate);
                // The variable demand page was left with Back: its edit stays with the tariff.
                Assert.Equal(9, tariff.variabledemand.monthlycharges[0].values[0]);
                string idf = File.ReadAllText(Path.Combine(bin, "UtilityTariffs1.idf"));
                string parts = File.ReadAllText(Path.Combine(bin, "rateparts1.txt"));
                // After the rename the old tariff name no longer appears anywhere in the IDF.
                Assert.DoesNotContain("Electric Rate", idf);
                // Each string is one value entered on a page, with the IDF separator that follows
                // it.
                foreach (string s in new[] { "Day Rate,", "HalfHour,", "12.5,", "30,", "0.12;", "UtilityCost:Ratchet", "0.8,", "UtilityCost:Charge:Block", "7.25,", "4.5;", "3.5," })
                    Assert.Contains(s, idf);
                // The second demand block reads what the first passes on.
                Assert.Equal(2, idf.Split(new[] { "blockannualdemandv1," }, StringSplitOptions.None).Length - 1);
                // rateparts1.txt records the stepped, varying and yes choices made in the wizard.
                foreach (string s in new[] { "SteppedCost,", "Varying,", "Yes;" })
                    Assert.Contains(s, parts);
            }
            finally
            {
                // Runs even when an assertion fails, so later tests see the original tariff files.
                for (int i = 0; i < kept.Length; i++) File.WriteAllText(Path.Combine(bin, kept[i]), old[i]);
            }
        }

        [Fact]
        public void CurveCopAndHeatPumpCoilEditorsHandTheirValuesBack()
        {
            // The IDF files are copied into a temp folder that becomes the working folder, and
            // PerfCurves.idf is later read back from there.
            string work = Path.Combine(Path.GetTempPath(), "adeeapcurves");
            Directory.CreateDirectory(work);
            foreach (string f in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.idf"))
                File.Copy(f, Path.Combine(work, Path.GetFileName(f)), true);
            TemplateDXpackaged system = null;
            ccpedata coil = null;
            Ui ui = Ui.Run(() =>
            {
                // The working folder is set inside the run, so every dialog opened after this
                // point reads and writes the copies.
                Environment.CurrentDirectory = work;
                var curves = new Form31();
                // Form31 is given five empty strings as its data.
                curves.SetData(new[] { "", "", "", "", "" });
                // Choosing item 1 and pressing button3 opens Form32, where coefficient 1 is set to
                // 0.5.
                Ui.Get<ComboBox>(curves, "comboBox4").SelectedIndex = 1;
                Ui.Handler(curves, "button3_Click");

                var ts = new TemplateSystem();
                string[] zones = { "Core" };
                ts.initializesystem1(0, 1, zones, "System 1", 0);
                var conn = new SystemtoZoneConnections1();
                conn.ZoneConnect[0] = true;
                var editor = new Form100();
                editor.SetData(ts.system1[0], "System 1", conn, zones, 1, true, true, false, 10000, 0);
                // Step 6 of the system editor opens Form74, whose button3 leads to Form122, where
                // the EER is entered.
                Ui.Get<ListBox>(editor, "lbSteps").SelectedIndex = 6;
                Ui.Handler(editor, "EditButton_Click");
                // getdata1 is called after the edit, so system holds the values the steps handed
                // back.
                system = editor.getdata1();

                var wshp = new Form134();
                // One system is given a fresh ccpedata; button2 opens Form135 for its coil.
                wshp.SetData(1, new[] { "System 1" }, new[] { new ccpedata() }, true, false);
                Ui.Handler(wshp, "button2_Click");
                coil = wshp.GetData()[0];
            }, (f, n) =>
            {
                if (f is Form32) { Ui.Set(f, "coeffs_1", "0.5"); Ui.Click(f, "OKbutton"); }
                else if (f is Form74) { Ui.Click(f, "button3"); Ui.Click(f, "button4"); }
                else if (f is Form122) { Ui.Set(f, "eer", "11.5"); Ui.Click(f, "OKbutton"); }
                else if (f is Form135) { Ui.Set(f, "nomcoilcap", "12000"); Ui.Click(f, "OKbutton"); }
                else return false;
                return true;
            });
            Assert.Empty(ui.Warnings);
            var file = new readinperfcurves();
            // Reads the saved curve file back, so the check is against what was written to disk
            // rather than what the form still holds.
            file.readinperf(Path.Combine(work, "PerfCurves.idf"));
            Assert.Equal(0.5, file.cubics[0].coeffs[1]);
            // The EER is converted to a COP by dividing by 3.412, the Btu-per-watt-hour factor;
            // 11.5 gives about 3.37, compared to two decimals.
            Assert.Equal(11.5 / 3.412, system.systemunitary.coolingcoilcop, 2);
            Assert.Equal(12000, coil.coil.nomcoilcap);
        }
    }
}
