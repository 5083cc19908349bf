using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WindowsFormsApplication1;

namespace Energy.Tests.Adeeap
{
    /// <summary>
    /// Runs a test on its own UI thread and answers the modal dialogs the program opens: a timer
    /// hands the newest open dialog to the test's answer (with how often it was answered before).
    /// Warnings and message boxes are read into Warnings and closed; a dialog the answer does not
    /// take is closed after a second and named in Warnings, and the whole run has a time limit,
    /// so a forgotten dialog fails the test instead of hanging it.
    /// </summary>
    internal sealed class Ui
    {
        public readonly List<string> Warnings = new List<string>();
        private readonly Func<Form, int, bool> answer;
        private readonly Dictionary<Form, int> answered = new Dictionary<Form, int>();
        private readonly HashSet<Form> running = new HashSet<Form>();
        private int idle;

        private Ui(Func<Form, int, bool> answer)
        {
            this.answer = answer;
        }

        public static Ui Run(Action body, Func<Form, int, bool> answer = null, int seconds = 40)
        {
            var ui = new Ui(answer ?? ((f, n) => false));
            string folder = Environment.CurrentDirectory;
            Exception error = null;
            var thread = new Thread(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 25 };
                timer.Tick += (s, e) => ui.Tick();
                timer.Start();
                try { body(); }
                catch (Exception ex) { error = ex; }
                finally
                {
                    timer.Stop();
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            bool done = thread.Join(TimeSpan.FromSeconds(seconds));
            Environment.CurrentDirectory = folder;
            if (!done)
                throw new TimeoutException("the forms did not finish: " + string.Join(" / ", ui.Warnings));
            if (error != null) throw new Exception(error.Message + " / " + string.Join(" / ", ui.Warnings), error);
            return ui;
        }

        private void Tick()
        {
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !f.IsDisposed && (f.Modal || Warning(f)));
            if (top == null) { idle = 0; return; }
            if (Warning(top))
            {
                Warnings.Add(Text(top));
                top.Close();
                return;
            }
            if (running.Contains(top)) return;
            int n;
            answered.TryGetValue(top, out n);
            running.Add(top);
            top.BeginInvoke((MethodInvoker)(() =>
            {
                bool took;
                try { took = answer(top, n); }
                finally { running.Remove(top); }
                if (took) { answered[top] = n + 1; idle = 0; }
                else if (++idle > 40) { Warnings.Add("unanswered " + top.Name); idle = 0; top.Close(); }
            }));
        }

        private static bool Warning(Form f)
        {
            string kind = f.GetType().Name;
            return kind == "RenameWarning" || kind == "MessageBoxForm";
        }

        /// <summary>The texts a warning or message box shows.</summary>
        private static string Text(Form f)
        {
            FieldInfo msg = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            string text = msg != null ? (string)msg.GetValue(f) : "";
            return f.Controls.Cast<Control>().Aggregate(text, (a, c) => a + c.Text);
        }

        public static T Get<T>(Control parent, string name) where T : Control
        {
            Control[] found = parent.Controls.Find(name, true);
            if (found.Length == 0) throw new Exception(parent.Name + " has no " + name);
            return (T)found[0];
        }

        public static void Set(Control parent, string name, string text)
        {
            Get<Control>(parent, name).Text = text;
        }

        public static void Click(Control parent, string name)
        {
            Get<Button>(parent, name).PerformClick();
        }

        /// <summary>Calls a form's own handler (a menu item's or a button's Click) as a click does.</summary>
        public static void Handler(object form, string name)
        {
            MethodInfo m = null;
            for (Type t = form.GetType(); m == null && t != null; t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            m.Invoke(form, new object[] { form, EventArgs.Empty });
        }

        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// The main window as Program builds it behind the key check, in the program's folder
        /// (where the build puts the data files).
        /// </summary>
        public static AAEPForm Main()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            var eplus = new AAEPForm();
            eplus.setupweather();
            eplus.setversion(7.00);
            return eplus;
        }
    }
}
