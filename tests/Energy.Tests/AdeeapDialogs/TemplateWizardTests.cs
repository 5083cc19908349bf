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
            foreach (string f in Directory.GetFiles(Path.Combine(dir, "040_WindowsFormsApplication1", "data")))
                File.Copy(f, Path.Combine(work, Path.GetFileName(f)), true);
            Environment.CurrentDirectory = work;
        }

        private static void Call(object o, Type owner, string name) =>
            owner.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { o, EventArgs.Empty });

        private static void Box(Form f, string name, string text) => f.Controls.Find(name, true)[0].Text = text;

        /// <summary>Runs action while answer handles every modal form it opens; returns the warnings shown.</summary>
        private static string Drive(Action action, Action<Form> answer)
        {
            string warnings = "";
            var timer = new Timer { Interval = 20 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.Visible && x.Modal).ToList())
                {
                    if (f.GetType().Name == "RenameWarning") { warnings += f.Controls.Cast<Control>().Aggregate(f.Text, (a, c) => a + c.Text); f.Close(); }
                    else if (Application.OpenForms.Cast<Form>().All(x => x.GetType().Name != "RenameWarning")) answer(f);
                }
            };
            timer.Start();
            try { action(); } finally { timer.Stop(); timer.Dispose(); }
            return warnings;
        }

        private static TemplateDXpackaged Packaged()
        {
            var ts = new TemplateSystem();
            ts.initializesystem1(0, 2, Zones, "System 1", 0);
            return ts.system1[0];
        }

        private static Form100 Editor(TemplateDXpackaged system)
        {
            var form = new Form100();
            var conn = new SystemtoZoneConnections1();
            conn.ZoneConnect[0] = conn.ZoneConnect[1] = true;
            form.SetData(system, "System 1", conn, Zones, 2, true, true, false, 10000, 0);
            return form;
        }

        [Fact]
        public void FullWizardCarriesTheEnteredSetpointIntoTheThermostatObject()
        {
            var form = Editor(Packaged());
            Drive(() => Call(form, typeof(SystemEditorForm), "AllButton_Click"), f =>
            {
                if (f is Form70) Box(f, "constantcoolingsetpoint", "23.5");
                if (f is TemplateStepForm) Call(f, typeof(TemplateStepForm), "button4_Click");
                else Call(f, f.GetType(), "button4_Click");
            });
            Call(form, typeof(SystemEditorForm), "button10_Click");
            Assert.True(form.OKtoggle);
            TemplateDXpackaged result = form.getdata1();
            Assert.Equal(23.5, result.templatethermostat.constantcoolingsetpoint);
            Assert.True(form.getdata2().ZoneConnect[1]);
            string file = Path.GetTempFileName();
            using (var sw = new StreamWriter(file)) result.templatethermostat.writeout(sw);
            Assert.Contains("23.5", File.ReadAllText(file));
        }

        [Fact]
        public void BackFromAStepKeepsItsEdits()
        {
            var form = Editor(Packaged());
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
            thermostat.constantcoolingsetpoint = 24;
            var form = new Form70();
            form.SetData(thermostat, true);
            Box(form, "constantcoolingsetpoint", "warm");
            string warnings = Drive(() => Call(form, typeof(TemplateStepForm), "button4_Click"), f => { });
            Assert.Contains("Please enter a number for constantcoolingsetpoint", warnings);
            Assert.Equal(24, form.GetData().constantcoolingsetpoint);
            Assert.False(form.IsDisposed);
        }

        [Fact]
        public void AssignZonesRefusesASystemWithoutZones()
        {
            var form = new AssignZonesForm();
            form.SetData("System 1", Zones, 2, new SystemtoZoneConnections1());
            string warnings = Drive(() => Call(form, typeof(TemplateStepForm), "button4_Click"), f => { });
            Assert.Contains("at least one zone", warnings);
            ((CheckBox)form.Controls.Find("z1", true)[0]).Checked = true;
            Call(form, typeof(TemplateStepForm), "button4_Click");
            Assert.Equal(new[] { false, true }, form.Getdata().Take(2));
        }
    }
}
