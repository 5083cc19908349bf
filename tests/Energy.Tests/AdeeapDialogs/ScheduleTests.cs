/*
 * Checks that a schedule added and edited from a system editor's step ends up both on the system
 * and in the library file Schedules.idf. Work copies the library files into a temp folder, and the
 * run makes that folder the working directory, so the program reads and rewrites those copies.
 * Editor builds the system editor, and Ui.Run drives it. The callback answers each modal form by
 * its type and the number n passed with it, which gives the sequence open list, add, name, edit
 * day, refused save, fixed save.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Energy.Tests.Adeeap;
using EnergyPlusLibrary;
using WindowsFormsApplication1;
using Xunit;

namespace Energy.Tests.AdeeapDialogs
{
    /// <summary>
    /// The schedule list (Form19) as the cooling coil step opens it from a system's editor: a
    /// schedule is added, its hours edited in the day editor (which first refuses a schedule that
    /// leaves day types out), and the library file rewritten.
    /// </summary>
    public class ScheduleTests
    {
        /// <summary>
        /// Copies every .idf beside the test binaries into one shared temp folder and returns that
        /// folder. Overwrite is on, so a rerun replaces any file a previous run rewrote.
        /// </summary>
        private static string Work()
        {
            string work = Path.Combine(Path.GetTempPath(), "adeeapschedules");
            Directory.CreateDirectory(work);
            foreach (string f in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.idf"))
                File.Copy(f, Path.Combine(work, Path.GetFileName(f)), true);
            return work;
        }

        private static Form100 Editor()
        {
            var ts = new TemplateSystem();
            string[] zones = { "Core", "Perimeter" };
            // Only ts.system1[0] is used afterwards; the editor is handed that object and reads it
            // back through getdata1.
            ts.initializesystem1(0, 2, zones, "System 1", 0);
            var conn = new SystemtoZoneConnections1();
            // Only the first of the two zones is connected to the system.
            conn.ZoneConnect[0] = true;
            var form = new Form100();
            form.SetData(ts.system1[0], "System 1", conn, zones, 2, true, true, false, 10000, 0);
            return form;
        }

        [Fact]
        public void AScheduleAddedAndEditedFromTheCoolingCoilReachesTheLibraryFile()
        {
            string work = Work();
            TemplateDXpackaged system = null;
            Ui ui = Ui.Run(() =>
            {
                // This is set inside the run so that every file the dialogs open or save resolves
                // to the copied library files.
                Environment.CurrentDirectory = work;
                Form100 form = Editor();
                // Selecting the step before EditButton_Click makes the editor open that step's
                // dialog.
                Ui.Get<ListBox>(form, "lbSteps").SelectedIndex = 6;
                Ui.Handler(form, "EditButton_Click");
                // Read after the whole modal chain has closed, so it reflects the schedule name
                // chosen in the list.
                system = form.getdata1();
            }, (f, n) =>
            {
                // This is null on forms without a lbNames list; only the Form19 branches use it.
                ListBox names = f.Controls.Find("lbNames", true).OfType<ListBox>().FirstOrDefault();
                // Form19 is met several times: first an existing schedule is edited, then one is
                // added, then the last item in the list (the new one) is edited, and any later
                // visit presses button10.
                if (f is Form74) Ui.Click(f, n == 0 ? "button2" : "button4");
                else if (f is Form19 && n == 0) { names.SelectedIndex = 0; Ui.Click(f, "EditButton"); }
                else if (f is Form19 && n == 1) Ui.Click(f, "AddButton");
                else if (f is Form19 && n == 2) { names.SelectedIndex = names.Items.Count - 1; Ui.Click(f, "EditButton"); }
                else if (f is Form19) Ui.Click(f, "button10");
                else if (f is Form13) { Ui.Set(f, "tbName", "Night Setback"); Ui.Click(f, "button1"); }
                else if (f is Form14) Ui.Click(f, n == 0 ? "EditButton" : "button10");
                else if (f is Form44 && n == 0)
                {
                    // A day page that covers no day type is refused, and the schedule stays open.
                    foreach (CheckBox c in Ui.Get<UserControl2>(f, "userControl21").Controls) { c.Tag = c.Checked; c.Checked = false; }
                    // This save attempt produces the single warning checked at the end; the form
                    // is shown again, and that second visit reaches the branch below.
                    Ui.Click(f, "button10");
                }
                else if (f is Form44)
                {
                    // Restores each day-type box from the Tag stored on the first visit. Without
                    // that visit the Tag is null and the cast throws.
                    foreach (CheckBox c in Ui.Get<UserControl2>(f, "userControl21").Controls) c.Checked = (bool)c.Tag;
                    UserControl1 day = Ui.Get<UserControl1>(f, "userControl11");
                    // These two hours are what the file check later finds as "Until: 6:00" and
                    // "Until: 20:00".
                    Ui.Set(day, "hour0", "6");
                    Ui.Set(day, "hour1", "20");
                    // The handler is called directly because no real pointer moves; without it the
                    // edited hours might not be taken from the day page before saving.
                    Ui.Handler(f, "userControl11_Leave"); // the pointer leaves the day's page
                    Ui.Click(f, "button10");
                }
                else return false;
                // Any form not matched above falls through to the earlier return false, which
                // leaves it to Ui.Run.
                return true;
            });
            // The warning box's "OK" caption is removed and the text trimmed, so only the message
            // itself is compared, and exactly one warning is allowed.
            Assert.Equal(new[] { "The Schedule is not defined for all day types" }, ui.Warnings.Select(w => w.Replace("OK", "").Trim()));
            Assert.Equal("Night Setback", system.systemunitary.coolingcoilschedule);
            string idf = File.ReadAllText(Path.Combine(work, "Schedules.idf"));
            // The check starts at the first occurrence of the new name, so the hour checks cannot
            // be met by a library schedule written earlier. If the name is missing, IndexOf gives
            // -1 and Substring throws.
            string added = idf.Substring(idf.IndexOf("Night Setback"));
            Assert.Contains("Until: 6:00", added);
            Assert.Contains("Until: 20:00", added);
            // The library's own schedules stay as they were.
            Assert.Equal(42, idf.Split(new[] { "Schedule:Compact" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("Office Availability", idf);
        }
    }
}
