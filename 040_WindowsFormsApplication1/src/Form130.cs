/*
 * A dialog that edits which heat pumps (subsystems) serve which zones, held as a boolean matrix of
 * pump rows by zone columns plus a per-pump count of zones. The caller calls SetData, which copies
 * its inputs into the form's fixed arrays, fills the pump-count combo and the zone list, and picks
 * the radio button that fits the data. While the form is open, the combo, list and button handlers
 * write straight into the shared matrix and counts through updateconnections. Next applies the
 * one-pump-per-zone mapping if that mode is chosen and sets forward true, Back sets it false, and
 * the caller then reads the results through GetData1 to GetData3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    public class Form130 : Form
    {
        /// <summary>
        /// Row k, column z is true when zone z is attached to pump k. There is room for 10 pumps
        /// and 100 zones.
        /// </summary>
        private bool[,] subsysattachedtozones = new bool[10,100];
        private string[] zonenames = new string[100];
        /// <summary>
        /// Number of true entries in each matrix row. updateconnections recomputes it for rows
        /// below nsubsystems.
        /// </summary>
        private int[] nzonesattachedtosubsystems = new int[10];
        /// <summary>
        /// True after Next and false after Back, so the caller can tell which way the dialog
        /// closed.
        /// </summary>
        public bool forward;
        private string systemname;
        private int nsubsystems;
        private int nzones;
        /// <summary>
        /// Scratch lists filled by updateconnections from the list's checked items. Nothing in this
        /// form reads them afterwards.
        /// </summary>
        private int[] checkedIndices = new int[100];
        private bool[] zoneChecked = new bool[100];
        private IContainer components;
        private Button button5;
        private Button button6;
        private TextBox textBox1;
        private Button button2;
        private Button button1;
        private Label label2;
        private CheckedListBox checkedListBox1;
        private Label label1;
        private ComboBox comboBox1;
        private Label label3;
        private Label label4;
        private ComboBox comboBox2;
        private GroupBox groupBox1;
        private RadioButton radioButton2;
        private RadioButton radioButton1;

        public Form130()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Callers must pass at most 100 zones and at most min(innzones, 10) pumps. More zones or
        /// pumps overflow the fixed arrays. A pump count above the number of combo items makes the
        /// SelectedIndex assignment in DatatoInterface throw.
        /// </summary>
        public void SetData(string insystemname, bool[,] insubsystemsattachedtozones, int innzones, int innsubsytems, string[] inzonenames, int[] innzonesattachedtosubsystems)
        {
            this.forward = true;
            this.systemname = insystemname;
            this.nsubsystems = innsubsytems;
            this.nzones = innzones;
            for (int i = 0; i < this.nzones; i++)
            {
                this.zoneChecked[i] = false;
                this.checkedIndices[i] = -1;
            }
            for (int j = 0; j < this.nzones; j++)
            {
                this.zonenames[j] = inzonenames[j];
            }
            for (int k = 0; k < this.nsubsystems; k++)
            {
                for (int l = 0; l < this.nzones; l++)
                {
                    this.subsysattachedtozones[k,l] = insubsystemsattachedtozones[k,l];
                }
                this.nzonesattachedtosubsystems[k] = innzonesattachedtosubsystems[k];
            }
            // The combo must be filled before DatatoInterface sets its SelectedIndex. Because
            // nsubsystems already matches that index, comboBox1_SelectedIndexChanged does nothing
            // at that point.
            this.setupcombobox();
            this.setupcheckedlistbox();
            this.DatatoInterface();
        }

        public int GetData1()
        {
            return this.nsubsystems;
        }

        /// <summary>
        /// Returns the form's own array, so later changes made on this form show through to the
        /// caller.
        /// </summary>
        public bool[,] GetData2()
        {
            return this.subsysattachedtozones;
        }

        public int[] GetData3()
        {
            return this.nzonesattachedtosubsystems;
        }

        private void setupcombobox()
        {
            // Item i shows i + 1, so the selected index plus one is the pump count. For example, 4
            // zones give items 1 to 4, and 20 zones give 1 to 10.
            for (int i = 0; i < Math.Min(this.nzones, 10); i++)
            {
                this.comboBox1.Items.Add(i + 1);
            }
        }

        private void setupcheckedlistbox()
        {
            for (int i = 0; i < this.nzones; i++)
            {
                this.checkedListBox1.Items.Add(this.zonenames[i]);
            }
        }

        private void DatatoInterface()
        {
            this.textBox1.Text = this.systemname;
            // A pump count of 0 gives index -1, which leaves the combo with no selection.
            this.comboBox1.SelectedIndex = this.nsubsystems - 1;
            // Checking a radio button fires checkradio, which enables or disables the editing
            // controls for that mode.
            if (this.test1hpperzone())
            {
                this.radioButton1.Checked = true;
                return;
            }
            this.radioButton2.Checked = true;
        }

        private void InterfacetoData()
        {
            // In individual mode the matrix already holds the edits made through
            // updateconnections, so nothing is rewritten here.
            if (this.radioButton1.Checked)
            {
                // One pump per zone maps pump i to zone i. For example, 3 zones give a diagonal of
                // true in a 3x3 block, and each count is 1. The arrays hold ten pumps.
                this.nsubsystems = Math.Min(this.nzones, 10);
                for (int i = 0; i < this.nsubsystems; i++)
                {
                    this.nzonesattachedtosubsystems[i] = 1;
                }
                for (int j = 0; j < this.nsubsystems; j++)
                {
                    for (int k = 0; k < this.nzones; k++)
                    {
                        if (j == k)
                        {
                            this.subsysattachedtozones[j,k] = true;
                        }
                        else
                        {
                            this.subsysattachedtozones[j,k] = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only the counts are checked, not which zone each pump serves. Three pumps serving zones
        /// 2, 0 and 1 still count as one per zone, and zero pumps gives true.
        /// </summary>
        private bool test1hpperzone()
        {
            bool result = true;
            for (int i = 0; i < this.nsubsystems; i++)
            {
                if (this.nzonesattachedtosubsystems[i] != 1)
                {
                    result = false;
                }
            }
            return result;
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            this.checkradio();
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            this.checkradio();
        }

        private void checkradio()
        {
            if (this.radioButton1.Checked)
            {
                this.label3.Enabled = false;
                this.comboBox1.Enabled = false;
                this.label4.Enabled = false;
                this.comboBox2.Enabled = false;
                this.button1.Enabled = false;
                this.button2.Enabled = false;
                this.label2.Enabled = false;
                this.checkedListBox1.Enabled = false;
                return;
            }
            if (this.radioButton2.Checked)
            {
                this.label3.Enabled = true;
                this.comboBox1.Enabled = true;
                this.label4.Enabled = true;
                this.comboBox2.Enabled = true;
                this.button1.Enabled = true;
                this.button2.Enabled = true;
                this.label2.Enabled = true;
                this.checkedListBox1.Enabled = true;
                // Switching to individual mode with no selection defaults to one pump. That change
                // fires comboBox1_SelectedIndexChanged before the pump list is rebuilt again
                // below.
                if (this.comboBox1.SelectedIndex < 0 && this.comboBox1.Items.Count > 0)
                {
                    this.comboBox1.SelectedIndex = 0;
                }
                this.comboBox2.Items.Clear();
                this.nsubsystems = this.comboBox1.SelectedIndex + 1;
                this.setcombobox2();
                // Setting index 0 fires comboBox2_SelectedIndexChanged, which loads pump a's zones
                // into the list.
                this.comboBox2.SelectedIndex = 0;
            }
        }

        private void setcombobox2()
        {
            for (int i = 0; i < this.nsubsystems; i++)
            {
                string item = "WSHP " + this.retrieveletter(i);
                this.comboBox2.Items.Add(item);
            }
        }

        /// <summary>
        /// Maps a pump index to a letter, so 0 gives "a" and 2 gives "c", which setcombobox2 shows
        /// as "WSHP c". With the ten-pump limit only "a" to "j" are reached.
        /// </summary>
        private string retrieveletter(int input)
        {
            string[] letters = new string[]
							{
								"a",
								"b",
								"c",
								"d",
								"e",
								"f",
								"g",
								"h",
								"i",
								"j",
								"k",
								"l",
								"m",
								"n",
								"o",
								"p",
								"q",
								"r",
								"s",
								"t",
								"u",
								"v",
								"w",
								"x",
								"y",
								"z"
							};
            return letters[input];
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The pump list is rebuilt only when the count really changes.
            if (this.comboBox1.SelectedIndex + 1 != this.nsubsystems)
            {
                this.comboBox2.Items.Clear();
                this.nsubsystems = this.comboBox1.SelectedIndex + 1;
                this.setcombobox2();
                this.comboBox2.SelectedIndex = 0;
                // Pumps beyond the new count lose all their zones. For example, going from 4 pumps
                // to 2 clears rows 2 and 3 across all 100 columns.
                for (int i = this.nsubsystems; i < 10; i++)
                {
                    this.nzonesattachedtosubsystems[i] = 0;
                    for (int j = 0; j < 100; j++)
                    {
                        this.subsysattachedtozones[i,j] = false;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the selected pump's row of the matrix as the list's check marks.
        /// </summary>
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = this.comboBox2.SelectedIndex;
            for (int i = 0; i < this.nzones; i++)
            {
                this.checkedListBox1.SetItemChecked(i, false);
                this.checkedListBox1.SetItemChecked(i, this.subsysattachedtozones[selectedIndex,i]);
            }
        }

        /// <summary>
        /// Ticks in the list reach the matrix only when focus leaves the list, or when the Attach
        /// All or Remove All button runs updateconnections.
        /// </summary>
        private void checkedListBox1_Leave(object sender, EventArgs e)
        {
            this.updateconnections();
        }

        /// <summary>
        /// Writes the list's check marks into the selected pump's row. It then takes each of those
        /// zones away from every other pump below nsubsystems and recounts every pump's zones.
        /// </summary>
        private void updateconnections()
        {
            int checkedCount = 0;
            bool[] isChecked = new bool[this.nzones];
            for (int i = 0; i < this.nzones; i++)
            {
                isChecked[i] = false;
            }
            // CheckedIndices are collected in ascending order into the first checkedCount slots of
            // this.checkedIndices. The remaining slots are set to -1.
            System.Collections.IEnumerator enumerator = this.checkedListBox1.CheckedIndices.GetEnumerator();
            while (enumerator.MoveNext())
            {
                this.checkedIndices[checkedCount] = (int)enumerator.Current;
                isChecked[this.checkedIndices[checkedCount]] = true;
                checkedCount++;
            }
            for (int j = checkedCount; j < this.nzones; j++)
            {
                this.checkedIndices[j] = -1;
            }
            for (int k = 0; k < this.nzones; k++)
            {
                this.zoneChecked[k] = isChecked[k];
                // This overwrites the whole row for the selected pump, so unticked zones are
                // detached from it.
                this.subsysattachedtozones[this.comboBox2.SelectedIndex,k] = this.zoneChecked[k];
            }
            for (int l = checkedCount; l < this.nzones; l++)
            {
                this.zoneChecked[l] = false;
            }
            int selectedIndex = this.comboBox2.SelectedIndex;
            // This keeps each zone on at most one of the active pumps. For example, if pump b
            // ticks zone 0 while pump a had it, row a, column 0 becomes false and pump a's count
            // drops by one.
            for (int m = 0; m < this.nzones; m++)
            {
                if (this.subsysattachedtozones[selectedIndex,m])
                {
                    for (int n = 0; n < selectedIndex; n++)
                    {
                        this.subsysattachedtozones[n,m] = false;
                    }
                    for (int n = selectedIndex + 1; n < this.nsubsystems; n++)
                    {
                        this.subsysattachedtozones[n,m] = false;
                    }
                }
            }
            // Counts are rebuilt from the matrix rather than adjusted, so they always match the
            // rows after an edit.
            for (int p = 0; p < this.nsubsystems; p++)
            {
                this.nzonesattachedtosubsystems[p] = 0;
                for (int q = 0; q < this.nzones; q++)
                {
                    if (this.subsysattachedtozones[p,q])
                    {
                        this.nzonesattachedtosubsystems[p]++;
                    }
                }
            }
        }

        /// <summary>
        /// Gives every zone to the selected pump and, through updateconnections, removes all of
        /// them from the other pumps.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.nzones; i++)
            {
                this.checkedListBox1.SetItemChecked(i, true);
            }
            this.updateconnections();
        }

        /// <summary>
        /// Detaches every zone from the selected pump. Other pumps keep their own zones.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.nzones; i++)
            {
                this.checkedListBox1.SetItemChecked(i, false);
            }
            this.updateconnections();
        }

        private void button6_Click(object sender, EventArgs e)
        {
            this.forward = true;
            // Runs before Close so the caller sees the one-per-zone mapping when that mode is
            // chosen.
            this.InterfacetoData();
            base.Close();
        }

        /// <summary>
        /// Leaves InterfacetoData unrun. Edits already written by updateconnections stay in the
        /// arrays the caller can read.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            this.forward = false;
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires their events. The pump-count combo, pump combo, zone list
        /// and the Attach and Remove buttons sit inside groupBox1 with the two mode buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.button5 = new Button();
            this.button6 = new Button();
            this.textBox1 = new TextBox();
            this.button2 = new Button();
            this.button1 = new Button();
            this.label2 = new Label();
            this.checkedListBox1 = new CheckedListBox();
            this.label1 = new Label();
            this.comboBox1 = new ComboBox();
            this.label3 = new Label();
            this.label4 = new Label();
            this.comboBox2 = new ComboBox();
            this.groupBox1 = new GroupBox();
            this.radioButton2 = new RadioButton();
            this.radioButton1 = new RadioButton();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.button5.Location = new Point(120, 324);
            this.button5.Margin = new Padding(4);
            this.button5.Name = "button5";
            this.button5.Size = new Size(155, 57);
            this.button5.TabIndex = 346;
            this.button5.Text = "<- Back";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new EventHandler(this.button5_Click);
            this.button6.Location = new Point(283, 324);
            this.button6.Margin = new Padding(4);
            this.button6.Name = "button6";
            this.button6.Size = new Size(155, 57);
            this.button6.TabIndex = 345;
            this.button6.Text = "Next ->";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new EventHandler(this.button6_Click);
            this.textBox1.Location = new Point(218, 13);
            this.textBox1.Margin = new Padding(4);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(172, 22);
            this.textBox1.TabIndex = 344;
            this.button2.Location = new Point(195, 201);
            this.button2.Margin = new Padding(4);
            this.button2.Name = "button2";
            this.button2.Size = new Size(157, 26);
            this.button2.TabIndex = 343;
            this.button2.Text = "Remove All Zones";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            this.button1.Location = new Point(195, 167);
            this.button1.Margin = new Padding(4);
            this.button1.Name = "button1";
            this.button1.Size = new Size(157, 26);
            this.button1.TabIndex = 342;
            this.button1.Text = "Attach All Zones";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(355, 121);
            this.label2.Margin = new Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(169, 17);
            this.label2.TabIndex = 341;
            this.label2.Text = "Selected Zones to Assign";
            this.checkedListBox1.CheckOnClick = true;
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Location = new Point(360, 142);
            this.checkedListBox1.Margin = new Padding(4);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new Size(164, 123);
            this.checkedListBox1.TabIndex = 340;
            this.checkedListBox1.Leave += new EventHandler(this.checkedListBox1_Leave);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(110, 16);
            this.label1.Margin = new Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(99, 17);
            this.label1.TabIndex = 339;
            this.label1.Text = "System Name:";
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new Point(271, 87);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new Size(88, 24);
            this.comboBox1.TabIndex = 347;
            this.comboBox1.SelectedIndexChanged += new EventHandler(this.comboBox1_SelectedIndexChanged);
            this.label3.AutoSize = true;
            this.label3.Location = new Point(79, 90);
            this.label3.Name = "label3";
            this.label3.Size = new Size(159, 17);
            this.label3.TabIndex = 348;
            this.label3.Text = "Number of Heat Pumps:";
            this.label4.AutoSize = true;
            this.label4.Location = new Point(6, 195);
            this.label4.Name = "label4";
            this.label4.Size = new Size(78, 17);
            this.label4.TabIndex = 349;
            this.label4.Text = "Heat Pump";
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new Point(90, 192);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new Size(88, 24);
            this.comboBox2.TabIndex = 350;
            this.comboBox2.SelectedIndexChanged += new EventHandler(this.comboBox2_SelectedIndexChanged);
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Controls.Add(this.comboBox2);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.comboBox1);
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.checkedListBox1);
            this.groupBox1.Location = new Point(12, 42);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(533, 275);
            this.groupBox1.TabIndex = 351;
            this.groupBox1.TabStop = false;
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new Point(161, 60);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new Size(275, 21);
            this.radioButton2.TabIndex = 352;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "Apply Heat pumps to zones individually";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new EventHandler(this.radioButton2_CheckedChanged);
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new Point(161, 21);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new Size(192, 21);
            this.radioButton1.TabIndex = 351;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "One Heat Pump per Zone";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new EventHandler(this.radioButton1_CheckedChanged);
            base.AutoScaleDimensions = new SizeF(8f, 16f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(554, 389);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.button5);
            base.Controls.Add(this.button6);
            base.Controls.Add(this.textBox1);
            base.Controls.Add(this.label1);
            this.Name = "Form130";
            this.Text = "Heat Pump Assignment";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
