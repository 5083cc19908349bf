/*
 * Drives the ALVEREX and adeeap windows through their menus and dialogs, answering each dialog
 * from a handler registered before the click that opens it. Two tests build plants and systems in
 * ALVEREX, then save, reopen and run the calculation. They check which system each plant serves,
 * and that an edit keeping the same assignments leaves the plant results file unchanged. The third
 * test checks that adeeap's New and Open put the menu checks, the form's mode field and the
 * building's mode flag back to simple together.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ALVEREX;
using Energy.Tests.Alverex;
using Xunit;

namespace Energy.Tests
{
    /// <summary>
    /// ALVEREX's plants on their systems and unchanged plant edits; adeeap's mode after New and Open.
    /// </summary>
    public class PlantsAndModesTests
    {
        /// <summary>
        /// Each call makes its own folder, so file names never clash between tests or runs.
        /// </summary>
        static string Temp(string name)
        {
            return Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "pm-" + Guid.NewGuid().ToString("N"))).FullName, name);
        }

        /// <summary>Plants > Edit with the assignments given (plant p serves system serves[p]), OK through the chain.</summary>
        internal static void EditPlants(Gui gui, AAEPForm main, Action<PlantList> first, int[] serves)
        {
            // The PlantList handler registers, in the order they appear, the handlers for the
            // dialogs that EditButton opens, and only then clicks it.
            gui.Expect<PlantList>(pl =>
            {
                first(pl);
                Gui.Get<ListBox>(pl, "lbNames").SelectedIndex = 0;
                gui.Expect<AssignSystemsForm>(a =>
                {
                    var owners = Gui.Get<ComboBox>(a, "cbOwners");
                    var items = Gui.Get<CheckedListBox>(a, "clbItems");
                    // serves[p] is the one system plant p serves: with plant p selected in
                    // cbOwners, only item serves[p] is left checked, which clears any other system
                    // it had.
                    for (int p = 0; p < serves.Length; p++)
                    {
                        owners.SelectedIndex = p;
                        for (int s = 0; s < items.Items.Count; s++) items.SetItemChecked(s, s == serves[p]);
                    }
                    Gui.Click(a, "OKbutton");
                });
                gui.Expect<PlantSystemsParametersForm>(p => Gui.Click(p, "OKbutton"));
                gui.Expect<PlantSpecifications>(s => Gui.Click(s, "OKbutton"));
                Gui.Click(pl, "EditButton");
                Gui.Click(pl, "OKbutton");
            });
            Gui.Menu(main, "plantsToolStripMenuItem");
        }

        [Fact]
        public void AlverexCrossedPlantsAreSavedReopenedAndRunEachOnItsSystem()
        {
            string file = Temp("Crossed.bld");
            Gui.Run(gui =>
            {
                var main = new AAEPForm();
                main.Show();
                gui.Expect<SystemListForm1>(sl =>
                {
                    gui.Name<NewSystemForm>("System 2");
                    Gui.Click(sl, "AddButton");
                    gui.Name<NewSystemForm>("System 3");
                    Gui.Click(sl, "AddButton");
                    Gui.Click(sl, "OKbutton");
                });
                Gui.Menu(main, "systemsToolStripMenuItem");
                EditPlants(gui, main, pl =>
                {
                    gui.Name<NewPlant>("Plant 2");
                    Gui.Click(pl, "AddButton");
                    gui.Name<NewPlant>("Plant 3");
                    Gui.Click(pl, "AddButton");
                }, new[] { 2, 0, 1 });
                gui.SaveAs(file, 0);
                Gui.Menu(main, "saveAsToolStripMenuItem");

                var back = new AAEPForm();
                back.OpenProject(file);
                // For plant p, the indices of the systems its PtoS flags connect, searched over
                // the first 50.
                Func<int, int[]> served = p => Enumerable.Range(0, 50).Where(s => back.bld.plants[p].PtoS.SystemConnect[s]).ToArray();
                // Read back from the file: plant 0 on system 2, plant 1 on system 0, plant 2 on
                // system 1, matching {2, 0, 1} above.
                Assert.Equal(new[] { new[] { 2 }, new[] { 0 }, new[] { 1 } }, Enumerable.Range(0, back.bld.nplants).Select(served));
                back.RunCalculation();
                Assert.True(back.IsCalculated);
            });
            // One PLANT line per plant in the project's M.PLT companion file.
            Assert.Equal(3, File.ReadAllLines(AAEPForm.Companion(file, "M.PLT")).Count(l => l.StartsWith("PLANT ")));
            Assert.StartsWith("#", File.ReadAllLines(file)[1]);
        }

        [Fact]
        public void AlverexPlantEditWithNoChangeLeavesTheDefaultRunAlone()
        {
            string file = Temp("Default.bld");
            string before = null, after = null;
            Gui.Run(gui =>
            {
                var main = new AAEPForm();
                main.Show();
                main.SaveProject(file);
                main.RunCalculation();
                // The results of the first run are the baseline; the edit below keeps plant 0 on
                // system 0.
                before = File.ReadAllText(AAEPForm.Companion(file, "M.PLT"));
                EditPlants(gui, main, pl => { }, new[] { 0 });
                main.RunCalculation();
                after = File.ReadAllText(AAEPForm.Companion(file, "M.PLT"));
            });
            Assert.Contains("COOLING_KWH", before);
            // The whole text must match, so any change the edit made to the plant data would show
            // in the second run's output.
            Assert.Equal(before, after);
        }

        [Fact]
        public void AdeeapNewAndOpenFromDetailedLeaveTheModeTheMenuShows()
        {
            string file = Temp("Office.idf");
            AdeeapRun.Ui.Run((ui, main) =>
            {
                // Menu items and mode fields are looked up on the form by name through Field.
                Func<string, ToolStripMenuItem> item = n => (ToolStripMenuItem)AdeeapRun.Ui.Field(main, n);
                Action simple = () =>
                {
                    Assert.True(item("simpleToolStripMenuItem").Checked && item("simpleToolStripMenuItem").Enabled);
                    Assert.False(item("detailedToolStripMenuItem").Checked);
                    Assert.True((bool)AdeeapRun.Ui.Field(main, "simplemode"));
                    Assert.True(((ZoneLoadsLib.BuildingData)AdeeapRun.Ui.Field(main, "bld")).simplemode);
                };
                ui.File(file);
                AdeeapRun.Ui.Menu(main, "saveAsToolStripMenuItem");
                AdeeapRun.Ui.Menu(main, "detailedToolStripMenuItem");
                ui.Expect("Form106", f => AdeeapRun.Ui.Click(f, "button9"));
                AdeeapRun.Ui.Menu(main, "newToolStripMenuItem");
                // After New, the menu, simplemode and bld.simplemode must all report simple,
                // though detailed was chosen just before.
                simple();
                AdeeapRun.Ui.Menu(main, "detailedToolStripMenuItem");
                ui.File(file);
                // The file was saved before the switch to detailed, and opening it while in
                // detailed mode must again leave everything simple.
                AdeeapRun.Ui.Menu(main, "openToolStripMenuItem");
                simple();
            });
        }
    }
}
