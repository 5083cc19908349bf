using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Energy.Tests.Alverex
{
    /// <summary>
    /// Runs a test's forms on their own UI thread and answers the modal dialogs the program opens:
    /// each expected dialog is handled, in order, by a timer that fires inside ShowDialog's loop.
    /// </summary>
    internal sealed class Gui
    {
        private readonly Queue<KeyValuePair<Type, Action<Form>>> expected = new Queue<KeyValuePair<Type, Action<Form>>>();

        public static void Run(Action<Gui> body)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                var gui = new Gui();
                var timer = new System.Windows.Forms.Timer { Interval = 30 };
                timer.Tick += (s, e) => gui.Answer();
                timer.Start();
                try { body(gui); }
                catch (Exception ex) { error = ex; }
                finally
                {
                    timer.Stop();
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
                }
                if (error == null && gui.expected.Count > 0) error = new Exception("dialog never opened: " + gui.expected.Peek().Key.Name);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            if (!thread.Join(TimeSpan.FromSeconds(60))) throw new TimeoutException("the forms did not finish");
            if (error != null) throw new Exception(error.Message, error);
        }

        /// <summary>The next dialog of type T that opens is handed to act.</summary>
        public Gui Expect<T>(Action<T> act) where T : Form
        {
            expected.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(T), f => act((T)f)));
            return this;
        }

        /// <summary>The next warning is read into the list and closed.</summary>
        public Gui Warning(List<string> messages)
        {
            return Expect<ALVEREX.RenameWarning>(w => { messages.Add(Get<Label>(w, "label1").Text); Click(w, "OKbutton"); });
        }

        private void Answer()
        {
            if (expected.Count == 0) return;
            var next = expected.Peek();
            Form open = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType() == next.Key && f.Visible);
            if (open == null) return;
            expected.Dequeue();
            open.BeginInvoke((MethodInvoker)(() => next.Value(open)));
        }

        public static T Get<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).First();
        }

        public static void Click(Control parent, string name)
        {
            Get<Button>(parent, name).PerformClick();
        }

        public static void Set(Control parent, string name, string text)
        {
            Get<Control>(parent, name).Text = text;
        }

        public static void Menu(Form form, string name)
        {
            Find((form.MainMenuStrip ?? Get<MenuStrip>(form, "menuStrip1")).Items, name).PerformClick();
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

        /// <summary>
        /// Answers the next Save As dialog (Mono's own file dialog form) with the file type at
        /// typeIndex and the full path as the file name.
        /// </summary>
        public Gui SaveAs(string path, int typeIndex)
        {
            Type dialog = typeof(CommonDialog).GetNestedType("DialogForm", BindingFlags.NonPublic);
            expected.Enqueue(new KeyValuePair<Type, Action<Form>>(dialog, f =>
            {
                // The file-name box also lists earlier names, so the boxes are taken by name.
                object owner = f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                Func<string, object> field = n => typeof(FileDialog).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
                ((ComboBox)field("fileTypeComboBox")).SelectedIndex = typeIndex;
                // The dialog opens in its last folder or, where that is gone (an earlier test's), on the
                // desktop, and refuses to save while its folder is missing.
                System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
                ((ComboBox)field("fileNameComboBox")).Text = path;
                ((Button)field("openSaveButton")).PerformClick();
            }));
            return this;
        }

        /// <summary>Answers a name dialog (NewZone, RenamePlant, ...) with the given name.</summary>
        public Gui Name<T>(string name) where T : Form
        {
            return Expect<T>(f => { Set(f, "tbName", name); Click(f, "OKbutton"); });
        }
    }
}
