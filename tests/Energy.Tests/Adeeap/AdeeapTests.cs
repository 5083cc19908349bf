/*
 * Tests that drive the program through its own entry point, windows and dialogs and check the
 * state they leave behind. Each UI test gives Ui.Run a body that builds the main window with
 * Ui.Main and calls its menu and button handlers by reflection, plus an answer that fills in and
 * clicks whichever modal dialog is on top. The answer receives that dialog and how many times it
 * has already been answered, so one answer can play a sequence of steps on the same dialog.
 * Results are copied out of the form's fields inside the body and asserted after Run returns.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EnergyPlusLibrary;
using WindowsFormsApplication1;
using Xunit;

namespace Energy.Tests.Adeeap
{
    /// <summary>
    /// adeeap as the user meets it: the start without the key, then the main window built as Main
    /// builds it behind the check, and its dialogs opened from its own menus and buttons.
    /// </summary>
    public class AdeeapTests
    {
        [Fact]
        public void StartWithoutTheKeyShowsOnlyTheNotAuthenticatedWindow()
        {
            // Main is a non-public static method of Program, so it can only be reached by
            // reflection.
            MethodInfo main = typeof(AAEPForm).Assembly.GetType("WindowsFormsApplication1.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            Ui ui = Ui.Run(() => main.Invoke(null, new object[] { new string[0] }));
            // Ui collects a message box's own text followed by every control's text, so the OK
            // button's caption ends up in the string; removing "OK" and trimming leaves only the
            // message.
            Assert.Equal(new[] { "The security key was not authenticated!" }, ui.Warnings.Select(w => w.Replace("OK", "").Trim()));
        }

        [Fact]
        public void MainWindowOpensWithItsMenusAndTheDefaultBuilding()
        {
            string[] menus = null;
            string title = null;
            Ui.Run(() =>
            {
                // The menus and title are read inside the body because Run disposes every open
                // form before it returns.
                AAEPForm eplus = Ui.Main();
                eplus.Show();
                menus = eplus.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
                title = eplus.Text;
            });
            Assert.Contains("File", menus);
            // The failure message lists the menu texts that were found.
            Assert.True(menus.Length >= 5, string.Join(",", menus));
            Assert.Contains("Detailed Energy and Economics", title);
        }

        [Fact]
        public void SiteSelectionTakesTheChosenWeatherFile()
        {
            // A copy of the bundled Chicago weather file with only its LOCATION header replaced,
            // so the city and the elevation (the last field, 30 m) come from the test.
            string epw = Path.Combine(Path.GetTempPath(), "Testville.epw");
            string[] lines = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WeatherFiles", "CHICAGO.epw"));
            lines[0] = "LOCATION,Testville,TX,USA,TMY3,722000,30.0,-95.0,-6.0,30.0";
            File.WriteAllLines(epw, lines);
            EPWeatherDatas weather = null;
            Ui.Run(() =>
            {
                AAEPForm eplus = Ui.Main();
                Ui.Handler(eplus, "btnSiteSelection_Click");
                weather = Ui.Field<EPWeatherDatas>(eplus, "weatherinput");
            }, (f, n) =>
            {
                Ui.Set(f, "textBox1", epw);
                Ui.Click(f, "OKbutton");
                return true;
            });
            Assert.Equal("Testville", weather.city);
            Assert.Equal(1, weather.type);
            Assert.Equal(33.3, weather.maxdb);
            Assert.Equal(23.7, weather.maxmcwb);
            // Standard-atmosphere pressure at the 30 m elevation: 101325 × (1 − 2.25577e-5 ×
            // 30)^5.2559 ≈ 100965 Pa, compared to 0 decimal places.
            Assert.Equal(101325 * Math.Pow(1 - 2.25577e-5 * 30, 5.2559), weather.oabarometricpressure, 0);
        }

        [Fact]
        public void EconomicsRefuseANonNumericRateAndKeepTheOldOne()
        {
            economicsparameters ep = null;
            Ui ui = Ui.Run(() =>
            {
                AAEPForm eplus = Ui.Main();
                Ui.Handler(eplus, "hourlySystemsToolStripMenuItem_Click");
                Ui.Handler(eplus, "btnEconomics_Click");
                ep = Ui.Field<economicsparameters>(eplus, "ep");
            }, (f, n) =>
            {
                // On the first answer the non-numeric lifespan should raise a warning and leave
                // the dialog open; the second answer, on the same dialog, enters a valid number.
                if (n == 0) Ui.Set(f, "lifespan", "twenty");
                else Ui.Set(f, "lifespan", "25");
                Ui.Click(f, "button1");
                return true;
            });
            Assert.Single(ui.Warnings);
            Assert.Contains("lifespan", ui.Warnings[0]);
            Assert.Equal(25, ep.lifespan);
        }
    
        [Fact]
        public void SystemListAddsRenamesAssignsZonesToAndDeletesSystems()
        {
            SimpleTemplateSystem st = null;
            string[] zones = null;
            string trace = "";
            Ui.Run(() =>
            {
                AAEPForm eplus = Ui.Main();
                Ui.Handler(eplus, "detailedToolStripMenuItem_Click");
                Ui.Handler(eplus, "hourlySystemsToolStripMenuItem_Click");
                Ui.Handler(eplus, "btnSystem_Click");
                st = Ui.Field<SimpleTemplateSystem>(eplus, "st");
                zones = Ui.Field<SimpleBuildingControl>(eplus, "sbc").sbc.zonenames;
            }, (f, n) =>
            {
                // Records each dialog and its answer count so that a failure at the end shows the
                // order in which dialogs were met.
                trace += f.Name + n + " ";
                ListBox list = f.Controls.Find("lbNames", true).OfType<ListBox>().FirstOrDefault();
                // On the list dialog the steps go add, rename the last entry, edit the last entry,
                // delete the first entry, then OK; the dialogs these clicks open are answered by
                // type below.
                if (f is SystemListForm && n == 0) Ui.Click(f, "AddButton");
                else if (f is SystemListForm && n == 1) { list.SelectedIndex = list.Items.Count - 1; Ui.Click(f, "RenameButton"); }
                else if (f is SystemListForm && n == 2) { list.SelectedIndex = list.Items.Count - 1; Ui.Click(f, "EditButton"); }
                else if (f is SystemListForm && n == 3) { list.SelectedIndex = 0; Ui.Click(f, "DeleteButton"); }
                else if (f is SystemListForm) Ui.Click(f, "OKbutton");
                else if (f.Name == "NewSystemForm" || f is ALVEREX.NewSystemForm) { Ui.Set(f, "tbName", "Added"); Ui.Click(f, "OKbutton"); }
                else if (f is ALVEREX.RenameSystemForm) { Ui.Set(f, "tbName", "Core system"); Ui.Click(f, "OKbutton"); }
                else if (f is SimpleSystemAirSystem) Ui.Click(f, "OKbutton");
                else if (f is SystemEditorForm && n == 0) { Ui.Get<ListBox>(f, "lbSteps").SelectedIndex = 0; Ui.Click(f, "EditButton"); }
                else if (f is SystemEditorForm) Ui.Click(f, "button10");
                else if (f is AssignZonesForm)
                {
                    // Only the checkbox named z4 is left checked, so zone index 4 is the only one
                    // connected.
                    foreach (CheckBox c in f.Controls.Find("panel1", true)[0].Controls.OfType<CheckBox>()) c.Checked = c.Name == "z4";
                    Ui.Click(f, "button4");
                }
                else if (f is ALVEREX.DeleteConfirm) Ui.Click(f, "OKbutton");
                else return false;
                // Returning false leaves a dialog unanswered; Ui closes it after about a second
                // and records it in Warnings.
                return true;
            });
            // Collects the names of every system in all 7 categories, using nsystems[t] as each
            // category's count.
            var names = Enumerable.Range(0, 7).SelectMany(t => Enumerable.Range(0, st.nsystems[t]).Select(j => st.systemnames[t, j])).ToList();
            Assert.Equal(new[] { "Core system" }, names);
            // The category that still holds exactly one system is the one whose zone connections
            // are checked.
            int type = Enumerable.Range(0, 7).First(t => st.nsystems[t] == 1);
            bool[] connected = st.zoneconnections[type, 0].ZoneConnect;
            Assert.True(connected[4] && !connected[0], trace);
        }

        [Fact]
        public void ASystemWithAnotherAfterItInItsCategoryConvertsToAnotherType()
        {
            SimpleTemplateSystem st = null;
            int type = -1;
            Ui ui = Ui.Run(() =>
            {
                AAEPForm eplus = Ui.Main();
                Ui.Handler(eplus, "detailedToolStripMenuItem_Click");
                Ui.Handler(eplus, "hourlySystemsToolStripMenuItem_Click");
                Ui.Handler(eplus, "btnSystem_Click");
                st = Ui.Field<SimpleTemplateSystem>(eplus, "st");
            }, (f, n) =>
            {
                // Records the category of the first existing system before adding another, so that
                // the edit can switch to a different type.
                if (f is SystemListForm && n == 0) { type = Ui.Field<SimpleTemplateSystem>(f, "st").systemtype[0]; Ui.Click(f, "AddButton"); }
                else if (f is SystemListForm && n == 1) { Ui.Get<ListBox>(f, "lbNames").SelectedIndex = 0; Ui.Click(f, "EditButton"); }
                else if (f is SystemListForm) Ui.Click(f, "OKbutton");
                else if (f.Name == "NewSystemForm" || f is ALVEREX.NewSystemForm) { Ui.Set(f, "tbName", "Added"); Ui.Click(f, "OKbutton"); }
                else if (f is SimpleSystemAirSystem) { Ui.Set(f, "systemtype", type == 1 ? "0" : "1"); Ui.Click(f, "OKbutton"); }
                else if (f is SystemEditorForm) Ui.Click(f, "button10");
                else return false;
                return true;
            });
            Assert.Empty(ui.Warnings);
            Assert.Equal(new[] { "Added" }, Enumerable.Range(0, st.nsystems[type]).Select(j => st.systemnames[type, j]));
            // After the edit, the system that was changed is expected to be the only one in the
            // other category.
            Assert.Equal(1, st.nsystems[type == 1 ? 0 : 1]);
        }

        [Fact]
        public void DxConstantVolumeReheatSystemWritesAThermostatForEachZone()
        {
            var system = new dxcvreheatsystem();
            // Both loops are set up before the zone loop is written.
            system.setupairloop();
            system.setupzoneloop();
            string file = Path.GetTempFileName();
            using (var sw = new StreamWriter(file)) system.writezoneloop(sw);
            string idf = File.ReadAllText(file);
            // Splitting on the object name yields one more piece than there are occurrences, so
            // subtracting 1 gives the count: one thermostat for each of the 5 zones.
            Assert.Equal(5, idf.Split(new[] { "ZoneControl:Thermostat" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("Zone 5 Thermostat", idf);
        }
    }
}
