using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Energy.Tests.AdeeapRun
{
    /// <summary>
    /// Runs adeeap's main form on its own UI thread as Program.Main builds it (behind the key
    /// check) and answers the modal dialogs it opens, in order, from a timer; any other modal
    /// window (a warning or message box) is read into Shown and closed, so no test can hang.
    /// </summary>
    internal sealed class Ui
    {
        private readonly Queue<KeyValuePair<string, Action<Form>>> expected = new Queue<KeyValuePair<string, Action<Form>>>();
        public readonly List<string> Shown = new List<string>();

        public static Ui Run(Action<Ui, WindowsFormsApplication1.AAEPForm> body, double version = 7.00)
        {
            var ui = new Ui();
            Exception error = null;
            var thread = new Thread(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 40 };
                timer.Tick += (s, e) => ui.Answer();
                timer.Start();
                try
                {
                    Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
                    // xunit runs a shadow copy of adeeap, and Mono looks for kernel32's stand-in beside it.
                    string native = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(WindowsFormsApplication1.AAEPForm).Assembly.Location), "libkernel32.dll.so");
                    if (!System.IO.File.Exists(native)) System.IO.File.Copy("libkernel32.dll.so", native);
                    var main = new WindowsFormsApplication1.AAEPForm();
                    main.setupweather();
                    main.setversion(version);
                    main.Show();
                    body(ui, main);
                }
                catch (Exception ex) { error = ex; }
                finally
                {
                    timer.Stop();
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
                }
                if (error == null && ui.expected.Count > 0) error = new Exception("never opened: " + ui.expected.Peek().Key + "; shown: " + string.Join(" | ", ui.Shown));
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            if (!thread.Join(TimeSpan.FromSeconds(240))) throw new TimeoutException("the forms did not finish");
            if (error != null) throw new Exception(error.ToString() + " shown: " + string.Join(" | ", ui.Shown), error);
            return ui;
        }

        /// <summary>The next modal window whose type is named name is handed to act.</summary>
        public Ui Expect(string name, Action<Form> act)
        {
            expected.Enqueue(new KeyValuePair<string, Action<Form>>(name, act));
            return this;
        }

        /// <summary>Answers the next Building dialog: its boxes set (name, text, name, text, ...), then OK.</summary>
        public Ui Building(params string[] boxes)
        {
            return Expect("SimpleBuildingForm", f =>
            {
                for (int i = 0; i < boxes.Length; i += 2) Get<Control>(f, boxes[i]).Text = boxes[i + 1];
                Click(f, "button4");
            });
        }

        /// <summary>Answers the next file dialog with path (Open or Save).</summary>
        public Ui File(string path)
        {
            return Expect("DialogForm", f =>
            {
                object dialog = f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                // The dialog opens in its last folder or, where that is gone (an earlier test's), on the
                // desktop, and refuses to save while its folder is missing.
                System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
                Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Field<Button>(dialog, "openSaveButton").PerformClick();
            });
        }

        private static T Field<T>(object o, string name)
        {
            return (T)typeof(FileDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private void Answer()
        {
            foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
            {
                if (expected.Count > 0 && open.GetType().Name == expected.Peek().Key)
                {
                    var act = expected.Dequeue().Value;
                    open.BeginInvoke((MethodInvoker)(() => act(open)));
                    return;
                }
                if (open.GetType().Name == "RenameWarning" || open.GetType().Name == "MessageBoxForm")
                {
                    Shown.Add(string.Join(" ", Controls(open).Select(c => c.Text).Where(t => t != "" && t != "OK")));
                    open.BeginInvoke((MethodInvoker)(() => open.Close()));
                    return;
                }
            }
        }

        public static IEnumerable<Control> Controls(Control c)
        {
            foreach (Control k in c.Controls)
            {
                yield return k;
                foreach (Control d in Controls(k)) yield return d;
            }
        }

        public static T Get<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).First();
        }

        public static void Click(Control parent, string name)
        {
            Get<Button>(parent, name).PerformClick();
        }

        public static void Menu(Form form, string name)
        {
            Find(form.MainMenuStrip.Items, name).PerformClick();
        }

        private static ToolStripItem Find(ToolStripItemCollection items, string name)
        {
            foreach (ToolStripItem item in items)
            {
                if (item.Name == name) return item;
                var menu = item as ToolStripMenuItem;
                var found = menu == null ? null : Find(menu.DropDownItems, name);
                if (found != null) return found;
            }
            return null;
        }

        public static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);
        }
    }
}
