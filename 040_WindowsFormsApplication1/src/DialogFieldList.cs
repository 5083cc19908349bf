using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using ALVEREX;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Shows, in a scrolling panel, one labelled box per public number, whole-number, text or
    /// yes/no field of the objects a dialog is handed (array fields of those kinds get one box per
    /// element), and writes the boxes back. Numbers show as doubledecision writes them: -1000 is
    /// "autosize", -1001 "autocalculate" and -999 an empty box. Each box is named prefix + field
    /// name, with "_" + index for array elements.
    /// </summary>
    internal class DialogFieldList
    {
        private class Entry
        {
            public string caption;
            public Type type;
            public Func<object> get;
            public Action<object> set;
            public Control box;
        }

        private readonly Panel panel;
        private readonly List<Entry> entries = new List<Entry>();
        private readonly EnergyPlusLibrary.doubledecision dd = new EnergyPlusLibrary.doubledecision();
        private int top = 4;
        /// <summary>Names of number boxes that may not be left empty: an empty one is refused as a word is.</summary>
        public string[] filled = new string[0];

        public DialogFieldList(Panel inpanel)
        {
            panel = inpanel;
            panel.AutoScroll = true;
        }

        public void AddHeading(string text)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Font = new System.Drawing.Font(panel.Font, System.Drawing.FontStyle.Bold);
            label.Location = new System.Drawing.Point(4, top + 4);
            label.Text = text;
            panel.Controls.Add(label);
            top += 24;
        }

        /// <summary>
        /// Adds the simple fields of target. Buffers the object writes itself from (outputdata,
        /// outputdescription, inputdata, objecttype) and arrays of more than 50 elements are left out.
        /// </summary>
        public void AddObject(object target, string prefix, string heading)
        {
            if (target == null)
            {
                return;
            }
            if (heading != null)
            {
                AddHeading(heading);
            }
            foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (f.Name == "outputdata" || f.Name == "outputdescription" || f.Name == "inputdata" || f.Name == "objecttype")
                {
                    continue;
                }
                FieldInfo field = f;
                if (IsSimple(f.FieldType))
                {
                    AddValue(prefix + f.Name, f.Name, f.FieldType, () => field.GetValue(target), v => field.SetValue(target, v));
                }
                else if (f.FieldType.IsArray && IsSimple(f.FieldType.GetElementType()))
                {
                    AddArray((Array)f.GetValue(target), prefix + f.Name, f.Name);
                }
            }
        }

        public void AddArray(Array values, string name, string caption)
        {
            if (values == null || values.Length > 50)
            {
                return;
            }
            Type type = values.GetType().GetElementType();
            if (values.Rank == 1)
            {
                for (int i = 0; i < values.Length; i++)
                {
                    int k = i;
                    AddValue(name + "_" + i, caption + " " + (i + 1), type, () => values.GetValue(k), v => values.SetValue(v, k));
                }
            }
            else if (values.Rank == 2)
            {
                for (int i = 0; i < values.GetLength(0); i++)
                {
                    for (int j = 0; j < values.GetLength(1); j++)
                    {
                        int k = i, l = j;
                        AddValue(name + "_" + i + "_" + j, caption + " " + (i + 1) + "," + (j + 1), type, () => values.GetValue(k, l), v => values.SetValue(v, k, l));
                    }
                }
            }
        }

        public void AddValue(string name, string caption, Type type, Func<object> get, Action<object> set)
        {
            Entry entry = new Entry();
            entry.caption = caption;
            entry.type = type;
            entry.get = get;
            entry.set = set;
            Label label = new Label();
            label.Location = new System.Drawing.Point(4, top + 3);
            label.Size = new System.Drawing.Size(220, 16);
            label.Text = caption;
            object value = get();
            if (type == typeof(bool))
            {
                CheckBox check = new CheckBox();
                check.Checked = value != null && (bool)value;
                entry.box = check;
            }
            else
            {
                TextBox text = new TextBox();
                if (type == typeof(double))
                {
                    text.Text = dd.stringoutput((double)value);
                }
                else
                {
                    text.Text = value == null ? "" : value.ToString();
                }
                entry.box = text;
            }
            entry.box.Name = name;
            entry.box.Location = new System.Drawing.Point(228, top);
            entry.box.Size = new System.Drawing.Size(160, 20);
            panel.Controls.Add(label);
            panel.Controls.Add(entry.box);
            entries.Add(entry);
            top += 24;
        }

        /// <summary>
        /// Adds a drop-down list of choices that is not tied to a field; the dialog reads it itself.
        /// </summary>
        public ComboBox AddChoice(string name, string caption, string[] items, int nitems)
        {
            Label label = new Label();
            label.Location = new System.Drawing.Point(4, top + 3);
            label.Size = new System.Drawing.Size(220, 16);
            label.Text = caption;
            ComboBox combo = new ComboBox();
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.Name = name;
            combo.Location = new System.Drawing.Point(228, top);
            combo.Size = new System.Drawing.Size(160, 21);
            for (int i = 0; i < nitems; i++)
            {
                combo.Items.Add(items[i]);
            }
            panel.Controls.Add(label);
            panel.Controls.Add(combo);
            top += 24;
            return combo;
        }

        /// <summary>
        /// Sets every element of every text array field of target to value.
        /// </summary>
        public static void SetAllTexts(object target, string value)
        {
            if (target == null)
            {
                return;
            }
            foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (f.FieldType.IsArray && f.FieldType.GetElementType() == typeof(string))
                {
                    Array a = (Array)f.GetValue(target);
                    if (a == null)
                    {
                        continue;
                    }
                    if (a.Rank == 1)
                    {
                        for (int i = 0; i < a.Length; i++) a.SetValue(value, i);
                    }
                    else
                    {
                        for (int i = 0; i < a.GetLength(0); i++)
                            for (int j = 0; j < a.GetLength(1); j++) a.SetValue(value, i, j);
                    }
                }
            }
        }

        /// <summary>
        /// Stores the boxes (see Read). When a box does not parse, shows why and returns false.
        /// </summary>
        public bool Store()
        {
            string mess = Read();
            if (mess != null)
            {
                RenameWarning rw = new RenameWarning();
                rw.SetData(mess);
                rw.ShowDialog();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks every box first and writes nothing unless all are valid. Returns null when the
        /// values were stored, else the message that names the first bad box.
        /// </summary>
        public string Read()
        {
            object[] values = new object[entries.Count];
            for (int i = 0; i < entries.Count; i++)
            {
                Entry entry = entries[i];
                if (entry.box is CheckBox)
                {
                    values[i] = ((CheckBox)entry.box).Checked;
                    continue;
                }
                string text = entry.box.Text.Trim();
                if (entry.type == typeof(string))
                {
                    values[i] = entry.box.Text;
                }
                else if (entry.type == typeof(double))
                {
                    double number;
                    if (text == "autosize") values[i] = -1000.0;
                    else if (text == "autocalculate") values[i] = -1001.0;
                    else if (text == "" && Array.IndexOf(filled, entry.box.Name) < 0) values[i] = -999.0;
                    else if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number)) values[i] = number;
                    else
                    {
                        entry.box.Focus();
                        return "Please enter a number for " + entry.caption + ".";
                    }
                }
                else
                {
                    int whole;
                    if (!int.TryParse(text, out whole))
                    {
                        entry.box.Focus();
                        return "Please enter a whole number for " + entry.caption + ".";
                    }
                    values[i] = whole;
                }
            }
            for (int i = 0; i < entries.Count; i++)
            {
                entries[i].set(values[i]);
            }
            return null;
        }

        private static bool IsSimple(Type type)
        {
            return type == typeof(double) || type == typeof(int) || type == typeof(string) || type == typeof(bool);
        }
    }
}
