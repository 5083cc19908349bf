/*
 * Tests the HVAC template editors by building systems with TemplateSystem, opening the editors
 * with SetData, and pressing their steps' handlers through reflection. The constructor copies the
 * program's data folder to a temp folder and makes it the working folder; Dispose returns to the
 * folder that was current before. Most tests answer the steps through Ui.Run. Drive is a smaller
 * runner: a timer collects and closes RenameWarning boxes as text and passes other modal forms to
 * answer. The theory enters one distinct number in each step and checks that the IDF text written
 * by the system contains every one.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EnergyPlusLibrary;
using WindowsFormsApplication1;
using Xunit;

namespace Energy.Tests.AdeeapDialogs
{
    /// <summary>
    /// Drives adeeap's HVAC template dialogs as a user would: a timer answers each modal step the
    /// wizard opens (edits it, then presses Next or Back) and closes warning boxes.
    /// </summary>
    public class TemplateWizardTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the working folder
        /// from before the switch to the temp copy.
        /// </summary>
        private readonly string folder = Environment.CurrentDirectory;

        public void Dispose() => Environment.CurrentDirectory = folder;

        private static readonly string[] Zones = { "Core", "Perimeter" };

        public TemplateWizardTests()
        {
            // The steps read the library files from the working folder, as beside the exe.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "040_WindowsFormsApplication1"))) dir = Path.GetDirectoryName(dir);
            string work = Path.Combine(Path.GetTempPath(), "adeeapdialogs");
            Directory.CreateDirectory(work);
            // Copies every data file, overwriting any copy left by an earlier test.
            foreach (string f in Directory.GetFiles(Path.Combine(dir, "040_WindowsFormsApplication1", "data")))
                File.Copy(f, Path.Combine(work, Path.GetFileName(f)), true);
            Environment.CurrentDirectory = work;
        }

        /// <summary>
        /// Event handlers are private and declared on a base class such as SystemEditorForm or
        /// TemplateStepForm, so the caller names the type that declares the handler. The form is
        /// passed as sender, with EventArgs.Empty.
        /// </summary>
        private static void Call(object o, Type owner, string name) =>
            owner.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { o, EventArgs.Empty });

        /// <summary>
        /// Searches all nested controls and sets the text of the first match; if no control has
        /// that name, the [0] index throws.
        /// </summary>
        private static void Box(Form f, string name, string text) => f.Controls.Find(name, true)[0].Text = text;

        /// <summary>Runs action while answer handles every modal form it opens; returns the warnings shown.</summary>
        private static string Drive(Action action, Action<Form> answer)
        {
            string warnings = "";
            // A Windows Forms timer ticks on the UI thread's message loop, so it keeps firing
            // while a modal dialog's own loop runs inside action.
            var timer = new Timer { Interval = 20 };
            timer.Tick += (s, e) =>
            {
                // The list is copied first because closing forms inside the loop changes
                // Application.OpenForms.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.Visible && x.Modal).ToList())
                {
                    // The warning text is the form's title followed by the text of each of its
                    // direct controls, appended to earlier warnings.
                    if (f.GetType().Name == "RenameWarning") { warnings += f.Controls.Cast<Control>().Aggregate(f.Text, (a, c) => a + c.Text); f.Close(); }
                    else if (Application.OpenForms.Cast<Form>().All(x => x.GetType().Name != "RenameWarning")) answer(f);
                }
            };
            timer.Start();
            // The timer is stopped and disposed even if action throws.
            try { action(); } finally { timer.Stop(); timer.Dispose(); }
            return warnings;
        }

        private static TemplateDXpackaged Packaged()
        {
            var ts = new TemplateSystem();
            // The packaged system is set up for both zones in Zones.
            ts.initializesystem1(0, 2, Zones, "System 1", 0);
            return ts.system1[0];
        }

        private static Form100 Editor(TemplateDXpackaged system)
        {
            var form = new Form100();
            var conn = new SystemtoZoneConnections1();
            // Both zones are connected to the system before it is handed to the editor.
            conn.ZoneConnect[0] = conn.ZoneConnect[1] = true;
            form.SetData(system, "System 1", conn, Zones, 2, true, true, false, 10000, 0);
            return form;
        }

        // Fields the template objects don't write: the packaged coil's outdoor limit is the heat
        // pump's, and pump powers go into the expanded file after ExpandObjects. A box showing an
        // earlier step's entry (the condenser loop again) is passed over.
        private static readonly string[] Unwritten = { "maxoadb", "tower pump power" };

        /// <summary>
        /// Walks every step of one system type's whole wizard (type = SystemListForm's category
        /// row, fan coils through the wizard's own fan coil branch), entering a distinctive number
        /// in each step's first number box, and checks the IDF text the system writes holds them.
        /// </summary>
        [Theory]
        [InlineData(0), InlineData(1), InlineData(2), InlineData(3), InlineData(4), InlineData(5), InlineData(6)]
        public void EachSystemTypesWizardCarriesEveryStepsEntryIntoItsIdfObjects(int type)
        {
            // Each case builds one system type and its editor, and a write step that writes the
            // system's IDF text. Types 0 and 3 write with 7.0 and also write their thermostat.
            var ts = new TemplateSystem();
            var conn = new SystemtoZoneConnections1();
            conn.ZoneConnect[0] = conn.ZoneConnect[1] = true;
            SystemEditorForm editor = null;
            Action<StreamWriter> write = null;
            Action run = null;
            switch (type)
            {
                case 0: ts.initializesystem1(0, 2, Zones, "S", 0); var f0 = new Form100(); f0.SetData(ts.system1[0], "S", conn, Zones, 2, true, true, false, 1e4, 0); editor = f0; write = sw => { f0.getdata1().writeout(sw, 7.0); f0.getdata1().templatethermostat.writeout(sw); }; break;
                case 1: ts.initializesystem2(0, 2, Zones, "S"); var f1 = new Form101(); f1.SetData(ts.system2[0], "S", conn, Zones, 2, true, true, false, 1e4, 0); editor = f1; write = sw => f1.getdata1().writeout(sw); break;
                case 2:
                    ts.initializesystem3(0, 2, Zones);
                    var stc = new SystemTemplateControl();
                    stc.setsystemtype(3, true, 2, Zones, true, 1e4, 0);
                    // Type 2 has no editor form; the control's importsystem result is stored back
                    // in ts.system3, so write sees the edited system.
                    run = () => ts.system3 = stc.importsystem(ts.system3, 1);
                    write = sw => ts.system3[0].writeout(sw); break;
                case 3: ts.initializesystem4(0, 2, Zones, "S"); var f3 = new Form102(); f3.SetData(ts.system4[0], "S", conn, Zones, 2, true, true, false, 1e4, 0); editor = f3; write = sw => { f3.getdata1().writeout(sw, 7.0); f3.getdata1().templatethermostat.writeout(sw); }; break;
                case 4: ts.initializesystem5(0, 2, Zones, "S"); var f4 = new Form103(); f4.SetData(ts.system5[0], "S", conn, Zones, 2, true, true, false, 1e4, 0); editor = f4; write = sw => f4.getdata1().writeout(sw); break;
                case 5: ts.initializesystem6(0, 2, Zones, "S"); var f5 = new Form104(); f5.SetData(ts.system6[0], "S", conn, Zones, 2, true, true, false, 1e4, 0); editor = f5; write = sw => f5.getdata1().writeout(sw); break;
                default: ts.initializesystem7(0, 2, Zones, "S"); var f6 = new Form105(); f6.SetData(ts.system7[0], "S", conn, Zones, 2, true, true, false, 1e4, 0); editor = f6; write = sw => f6.getdata1().writeout(sw); break;
            }
            // entered maps the form name and box name to the number typed there, so any value
            // missing from the IDF can be reported by where it was entered.
            var entered = new System.Collections.Generic.Dictionary<string, string>();
            var ui = Energy.Tests.Adeeap.Ui.Run(() =>
            {
                // For editor types, AllButton_Click is pressed first and then forceclick.
                if (editor != null) { Call(editor, typeof(SystemEditorForm), "AllButton_Click"); editor.forceclick(); }
                else run();
            }, (f, n) =>
            {
                var step = f as TemplateStepForm;
                FieldInfo list = typeof(DialogFieldList).GetField("entries", BindingFlags.NonPublic | BindingFlags.Instance);
                // Only on a step's first appearance (n == 0), it picks the first number box whose
                // caption is not in Unwritten and whose text is not already a value that was
                // entered. The private entries list and each entry's public type, caption and box
                // fields are read through reflection.
                object number = step == null || n > 0 ? null : ((System.Collections.IEnumerable)list.GetValue(step.fields)).Cast<object>()
                    .FirstOrDefault(e => (Type)e.GetType().GetField("type").GetValue(e) == typeof(double) && !Unwritten.Contains(e.GetType().GetField("caption").GetValue(e))
                        && !entered.ContainsValue(((Control)e.GetType().GetField("box").GetValue(e)).Text));
                if (number != null)
                {
                    var box = (Control)number.GetType().GetField("box").GetValue(number);
                    // Values are 10.73, 11.73 and so on, rising with the count, so the third box
                    // filled gets 12.73 and no two values are the same.
                    box.Text = (10 + entered.Count) + ".73";
                    entered[f.Name + " " + box.Name] = box.Text;
                }
                // Next is pressed on every form, including later visits where no number is
                // entered.
                Energy.Tests.Adeeap.Ui.Handler(f, "button4_Click");
                return true;
            });
            Assert.Empty(ui.Warnings);
            // At least one number box must have been filled, or the final check would pass with
            // nothing checked.
            Assert.NotEmpty(entered);
            string file = Path.GetTempFileName();
            using (var sw = new StreamWriter(file)) write(sw);
            string idf = File.ReadAllText(file);
            // Lists each missing entry as key = value, so a failure names the step and box whose
            // number was not written.
            Assert.Empty(entered.Where(e => !idf.Contains(e.Value)).Select(e => e.Key + " = " + e.Value));
        }

        [Fact]
        public void HeatPumpWizardServesAZoneTickedInItsZoneStep()
        {
            var ts = new TemplateSystem();
            // The heat pump starts with one attached zone, and only zone 0 is connected.
            ts.initializesystem2(0, 1, Zones, "S");
            var conn = new SystemtoZoneConnections1();
            conn.ZoneConnect[0] = true;
            var form = new Form101();
            form.SetData(ts.system2[0], "S", conn, Zones, 2, true, true, false, 1e4, 0);
            var ui = Energy.Tests.Adeeap.Ui.Run(() => Call(form, typeof(SystemEditorForm), "AllButton_Click"), (f, n) =>
            {
                // Ticking z1 in the zone step adds Perimeter, which raises the attached zones to
                // 2.
                if (f is AssignZonesForm) ((CheckBox)f.Controls.Find("z1", true)[0]).Checked = true;
                Energy.Tests.Adeeap.Ui.Handler(f, "button4_Click");
                return true;
            });
            Assert.Empty(ui.Warnings);
            Assert.Equal(2, form.getdata1().nattachedzones);
            Assert.Equal("Perimeter", form.getdata1().zoneunitary[1].zonename);
        }

        [Fact]
        public void HeatPumpSystemIsReadBackAsAProjectOpens()
        {
            // A heat pump as SystemListForm makes one, from a packaged system.
            TemplateDXheatpump system = new Equatetemplateclass().equateheatpumpwithdxpackaged(Packaged());
            string file = Path.GetTempFileName();
            using (var sw = new StreamWriter(file)) system.writeout(sw);
            var st = new SimpleTemplateSystem();
            // Reads the written text back as version 3.1; the heat pump is counted in nsystems[1]
            // and named in row 1 of systemnames.
            using (var sr = new StreamReader(file)) st.readintemplatesystems(sr, 3.1);
            Assert.Equal(1, st.nsystems[1]);
            Assert.Equal("System 1", st.systemnames[1, 0]);
        }

        [Fact]
        public void BackFromAStepKeepsItsEdits()
        {
            var form = Editor(Packaged());
            // Step 1 is selected, and its form gets 19 in the heating setpoint box before Back
            // (button1) is pressed.
            form.Controls.Find("lbSteps", true).OfType<ListBox>().First().SelectedIndex = 1;
            Drive(() => Call(form, typeof(SystemEditorForm), "EditButton_Click"), f =>
            {
                Box(f, "constantheatingsetpoint", "19");
                Call(f, typeof(TemplateStepForm), "button1_Click");
            });
            Assert.Equal(19, form.getdata1().templatethermostat.constantheatingsetpoint);
        }

        [Fact]
        public void NonNumericEntryIsRefusedAndTheStepStaysOpen()
        {
            var thermostat = new EPTemplateThermostat();
            // The starting value of 24 must still be there after "warm" is refused.
            thermostat.constantcoolingsetpoint = 24;
            var form = new Form70();
            form.SetData(thermostat, true);
            Box(form, "constantcoolingsetpoint", "warm");
            string warnings = Drive(() => Call(form, typeof(TemplateStepForm), "button4_Click"), f => { });
            Assert.Contains("Please enter a number for constantcoolingsetpoint", warnings);
            Assert.Equal(24, form.GetData().constantcoolingsetpoint);
            // The form is not disposed, so the step has stayed open after the refusal.
            Assert.False(form.IsDisposed);
        }

        [Fact]
        public void AssignZonesRefusesASystemWithoutZones()
        {
            var form = new AssignZonesForm();
            // Empty connections mean no zone is ticked, so the first Next shows the warning.
            form.SetData("System 1", Zones, 2, new SystemtoZoneConnections1());
            string warnings = Drive(() => Call(form, typeof(TemplateStepForm), "button4_Click"), f => { });
            Assert.Contains("at least one zone", warnings);
            ((CheckBox)form.Controls.Find("z1", true)[0]).Checked = true;
            Call(form, typeof(TemplateStepForm), "button4_Click");
            // Once z1 is ticked, Next succeeds and Getdata reports zone 0 off and zone 1 on.
            Assert.Equal(new[] { false, true }, form.Getdata().Take(2));
        }
    }
}
