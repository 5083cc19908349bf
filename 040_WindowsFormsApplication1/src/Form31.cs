/*
 * Lets the user pick five cooling performance curves by name, two from the biquadratic list and
 * three from the cubic list, each in its own combo box, and edit or create any of them in a Form32
 * dialog. SetData copies the caller's names in, reloads every curve from PerfCurves.idf through
 * rpf and selects the matching entries, and GetData hands the chosen names back after OK. Each box
 * holds "None" at index 0, the loaded curve names at 1..n, and a free "New ... Curve" placeholder
 * at n+1 when fewer than 20 curves of that kind exist. Saving an edit writes all curves back to
 * the file, rebuilds the boxes from it and restores their selections.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Shown modally after SetData. The OK button sets OKtoggle and DialogResult.OK, while the
    /// Cancel button closes the dialog without setting either.
    /// </summary>
    public class Form31 : Form
    {
        public Form31() {InitializeComponent();}
        /// <summary>
        /// True only while SetData is filling and selecting the boxes.
        /// </summary>
        bool firsttimethrough;
        /// <summary>
        /// False from each SetData call until OK is pressed, so a caller can check it before
        /// reading GetData.
        /// </summary>
        public bool OKtoggle;
        /// <summary>
        /// Slots in order: 0 and 2 are biquadratic names from comboBox2 and comboBox5; 1, 3 and 4
        /// are cubic names from comboBox4, comboBox7 and comboBox8.
        /// </summary>
        string[] coolingcurves = new string[5];
        /// <summary>
        /// Holds the biquadratics and cubics arrays read from PerfCurves.idf. Edits are stored
        /// here, and the whole set is then written back to the file.
        /// </summary>
        readinperfcurves rpf = new readinperfcurves();
        /// <summary>
        /// Placeholder suffixes: index 0 is empty, and 1..19 are " 1" to " 19".
        /// </summary>
        string[] numberstring = new string[20];
        /// <summary>
        /// Counts of non-null curves found by the last setupcomboboxes call. They fix where the
        /// loaded names and the placeholder sit in each box.
        /// </summary>
        int nbiquadratics, ncubics;

        private System.ComponentModel.IContainer components = null;
        private Button button9;
        private Label label2;
        private Button button10;
        private Button button11;
        private ComboBox comboBox2;
        private Button button1;
        private Label label6;
        private ComboBox comboBox4;
        private Label label7;
        private Button button3;
        private ComboBox comboBox5;
        private Button button4;
        private Label label8;
        private ComboBox comboBox7;
        private Label label9;
        private Button button6;
        private ComboBox comboBox8;
        private Label label10;
        private Button button7;

        /// <summary>
        /// Restore Defaults reruns SetData with fixed names, which also reloads the file and resets
        /// OKtoggle. The sixth, null entry is never read, since SetData copies only five.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            string[] a = {"HPACCoolCapFT", "HPACCoolCapFFF", "HPACCOOLEIRFT", "HPACCOOLEIRFFF", "HPACCOOLPLFFPLR", null};
            SetData(a);
        }
        /// <summary>
        /// Needs an array of at least five entries. The order matters: setupcomboboxes rebuilds the
        /// lists and counts, newcurves appends the placeholders, and only then can indices be
        /// chosen. A non-empty name that matches no loaded curve leaves its box at index -1 after
        /// the clear, and storecurve then leaves that slot unchanged.
        /// </summary>
        public void SetData(string[] incoolingurves)
        {
            OKtoggle = false;

            for (int i = 0; i < 5; i++)
            {
                coolingcurves[i] = incoolingurves[i];
            }
            firsttimethrough = true;
            setupcomboboxes();
            newcurves();
            // Box index i + 1 stands for array entry i because "None" holds index 0. If two curves
            // share a name, the later one ends up selected.
            for (int i = 0; i < nbiquadratics; i++)
            {
                if (coolingcurves[0] == rpf.biquadratics[i].name) { comboBox2.SelectedIndex = i + 1; }
                if (coolingcurves[2] == rpf.biquadratics[i].name) { comboBox5.SelectedIndex = i + 1; }
            }
            for (int i = 0; i < ncubics; i++)
            {
                if (coolingcurves[1] == rpf.cubics[i].name) { comboBox4.SelectedIndex = i + 1; }
                if (coolingcurves[3] == rpf.cubics[i].name) { comboBox7.SelectedIndex = i + 1; }
                if (coolingcurves[4] == rpf.cubics[i].name) { comboBox8.SelectedIndex = i + 1; }
            }
            // Blank or null names select "None".
            if (coolingcurves[0] == "" || coolingcurves[0] == null) { comboBox2.SelectedIndex = 0; }
            if (coolingcurves[1] == "" || coolingcurves[1] == null) { comboBox4.SelectedIndex = 0; }
            if (coolingcurves[2] == "" || coolingcurves[2] == null) { comboBox5.SelectedIndex = 0; }
            if (coolingcurves[3] == "" || coolingcurves[3] == null) { comboBox7.SelectedIndex = 0; }
            if (coolingcurves[4] == "" || coolingcurves[4] == null) { comboBox8.SelectedIndex = 0; }
            firsttimethrough = false;
        }
        /// <summary>
        /// Returns the internal array itself rather than a copy, so a later SetData or OK press
        /// changes what the caller holds.
        /// </summary>
        public string[] GetData() { return coolingcurves; }
        private void setupnumberstring()
        {
            numberstring[0] = "";
            for (int i = 1; i < 20; i++)
            {
                numberstring[i] = " " + i;
            }
        }
        /// <summary>
        /// Appends to each group of boxes a placeholder name that no curve of that kind already
        /// uses, trying the bare name first and then the suffixes " 1", " 2" and so on. For
        /// example, with "New Cubic Curve" and "New Cubic Curve 1" loaded, the cubic boxes get "New
        /// Cubic Curve 2". Fewer than 20 curves means at most 19 names can collide, so l stays
        /// within numberstring's 20 entries. At 20 or more curves no placeholder is added, and
        /// those boxes end at index n.
        /// </summary>
        private void newcurves()
        {
            setupnumberstring();
            if (nbiquadratics < 20)
            {
                bool found = false;
                int l = 0;
                string newstring = "";
                while (!found)
                {
                    string newcurve = "New Biquadratic Curve" + numberstring[l];
                    bool curvefound = false;
                    for (int i = 0; i < nbiquadratics; i++)
                    {
                        if (newcurve == rpf.biquadratics[i].name) { curvefound = true; }
                    }
                    if (curvefound) { l++; }
                    else
                    {
                        found = true;
                        newstring = newcurve;
                    }
                }
                comboBox2.Items.Add(newstring);
                comboBox5.Items.Add(newstring);
            }
            if (ncubics < 20)
            {
                bool found = false;
                int l = 0;
                string newstring = "";
                while (!found)
                {
                    string newcurve = "New Cubic Curve" + numberstring[l];
                    bool curvefound = false;
                    for (int i = 0; i < ncubics; i++)
                    {
                        if (newcurve == rpf.cubics[i].name) { curvefound = true; }
                    }
                    if (curvefound) { l++; }
                    else
                    {
                        found = true;
                        newstring = newcurve;
                    }
                }
                comboBox4.Items.Add(newstring);
                comboBox7.Items.Add(newstring);
                comboBox8.Items.Add(newstring);
            }
        }
        /// <summary>
        /// Recreates PerfCurves.idf in the working directory, overwriting it, from every curve held
        /// in rpf. The using block closes the writer, so setupcomboboxes can reread the file right
        /// afterwards.
        /// </summary>
        private void writeperfcurves()
        {
            using (System.IO.StreamWriter file = System.IO.File.CreateText("PerfCurves.idf"))
            {
                rpf.writeoutperfcurves(file);
            }
        }
        /// <summary>
        /// Clears all five boxes, adds "None" at index 0 and rereads PerfCurves.idf, so the lists
        /// always match the file. Only non-null array entries are listed and counted, so box index
        /// k maps to array entry k - 1 only while those entries fill the array from its start.
        /// Selections are lost here, which is why callers save and restore the indices.
        /// </summary>
        private void setupcomboboxes()
        {

            comboBox2.Items.Clear();
            comboBox4.Items.Clear();
            comboBox5.Items.Clear();
            comboBox7.Items.Clear();
            comboBox8.Items.Clear();
            nbiquadratics = 0;
            ncubics = 0;
            comboBox2.Items.Add("None");
            comboBox4.Items.Add("None");
            comboBox5.Items.Add("None");
            comboBox7.Items.Add("None");
            comboBox8.Items.Add("None");
            rpf.readinperf("PerfCurves.idf");
            for (int l = 0; l < rpf.biquadratics.Length; l++)
            {
                if (rpf.biquadratics[l] != null)
                {
                    comboBox2.Items.Add(rpf.biquadratics[l].name);
                    comboBox5.Items.Add(rpf.biquadratics[l].name);
                    nbiquadratics++;
                }
            }
            for (int l = 0; l < rpf.cubics.Length; l++)
            {
                if (rpf.cubics[l] != null)
                {
                    comboBox4.Items.Add(rpf.cubics[l].name);
                    comboBox7.Items.Add(rpf.cubics[l].name);
                    comboBox8.Items.Add(rpf.cubics[l].name);
                    ncubics++;
                }
            }
        }

        /// <summary>
        /// Edits the curve chosen in comboBox2. Index 1..n opens the existing biquadratic in
        /// Form32, and index 0 (None) does nothing. Index n + 1 is the placeholder: a blank curve
        /// named after it is edited and, on OK, stored in the first free slot at position n.
        /// comboBox5 shares the same list, so both boxes' selections are saved and restored.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (comboBox2.SelectedIndex > 0)
            {
                if (comboBox2.SelectedIndex <= nbiquadratics)
                {
                    Form32 f32 = new Form32();
                    f32.SetData(rpf.biquadratics[comboBox2.SelectedIndex - 1]);
                    f32.ShowDialog();
                    if (f32.OKtoggle)
                    {
                        // The edited curve is kept only when Form32 reports OK; otherwise the
                        // changes are dropped.
                        rpf.biquadratics[comboBox2.SelectedIndex - 1] = f32.GetData();
                        writeperfcurves();
                        int firstindex = comboBox2.SelectedIndex;
                        int secondindex = comboBox5.SelectedIndex;
                        setupcomboboxes();
                        // Called before the indices are restored, because it appends the
                        // placeholder at index n+1, which a box may have shown.
                        newcurves();
                        comboBox2.SelectedIndex = firstindex;
                        comboBox5.SelectedIndex = secondindex;
                    }
                }
                else if (comboBox2.SelectedIndex == nbiquadratics + 1)
                {
                    biquadraticcurve bc = new biquadraticcurve();
                    bc.name = comboBox2.Items[comboBox2.SelectedIndex].ToString();
                    Form32 f32 = new Form32();
                    f32.SetData(bc);
                    f32.ShowDialog();
                    if (f32.OKtoggle)
                    {
                        bc = f32.GetData();
                        // After this, the count read back from the file is n + 1. The saved
                        // placeholder index then points at the new curve itself, so selections can
                        // be restored before newcurves appends the next placeholder.
                        rpf.biquadratics[nbiquadratics] = bc;
                        writeperfcurves();
                        int firstindex = comboBox2.SelectedIndex;
                        int secondindex = comboBox5.SelectedIndex;
                        setupcomboboxes();
                        comboBox2.SelectedIndex = firstindex;
                        comboBox5.SelectedIndex = secondindex;
                        newcurves();
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as button1_Click for the cubic list in comboBox4, reading results back with
        /// GetData2. comboBox7 and comboBox8 share the list, so all three selections are kept
        /// across the rebuild.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (comboBox4.SelectedIndex > 0)
            {
                if (comboBox4.SelectedIndex <= ncubics)
                {
                    Form32 f32 = new Form32();
                    f32.SetData((rpf.cubics[comboBox4.SelectedIndex - 1]));
                    f32.ShowDialog();
                    if (f32.OKtoggle)
                    {
                        rpf.cubics[comboBox4.SelectedIndex - 1] = f32.GetData2();
                        writeperfcurves();
                        int firstindex = comboBox4.SelectedIndex;
                        int secondindex = comboBox7.SelectedIndex;
                        int thirdindex = comboBox8.SelectedIndex;
                        setupcomboboxes();
                        newcurves();
                        comboBox4.SelectedIndex = firstindex;
                        comboBox7.SelectedIndex = secondindex;
                        comboBox8.SelectedIndex = thirdindex;
                    }
                }
                else if (comboBox4.SelectedIndex == ncubics + 1)
                {
                    cubiccurve bc = new cubiccurve();
                    bc.name = comboBox4.Items[comboBox4.SelectedIndex].ToString();
                    Form32 f32 = new Form32();
                    f32.SetData(bc);
                    f32.ShowDialog();
                    if (f32.OKtoggle)
                    {
                        bc = f32.GetData2();
                        rpf.cubics[ncubics] = bc;
                        writeperfcurves();
                        int firstindex = comboBox4.SelectedIndex;
                        int secondindex = comboBox7.SelectedIndex;
                        int thirdindex = comboBox8.SelectedIndex;
                        setupcomboboxes();
                        comboBox4.SelectedIndex = firstindex;
                        comboBox7.SelectedIndex = secondindex;
                        comboBox8.SelectedIndex = thirdindex;
                        newcurves();
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as button1_Click, driven by comboBox5's selection.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            if (comboBox5.SelectedIndex > 0)
            {
                if (comboBox5.SelectedIndex <= nbiquadratics)
                {
                    Form32 f32 = new Form32();
                    f32.SetData(rpf.biquadratics[comboBox5.SelectedIndex - 1]);
                    f32.ShowDialog();
                    if (f32.OKtoggle)
                    {
                        rpf.biquadratics[comboBox5.SelectedIndex - 1] = f32.GetData();
                        writeperfcurves();
                        int firstindex = comboBox2.SelectedIndex;
                        int secondindex = comboBox5.SelectedIndex;
                        setupcomboboxes();
                        newcurves();
                        comboBox2.SelectedIndex = firstindex;
                        comboBox5.SelectedIndex = secondindex;
                    }
                }
                else if (comboBox5.SelectedIndex == nbiquadratics + 1)
                {
                    biquadraticcurve bc = new biquadraticcurve();
                    bc.name = comboBox5.Items[comboBox5.SelectedIndex].ToString();
                    Form32 f32 = new Form32();
                    f32.SetData(bc);
                    f32.ShowDialog();
                    if (f32.OKtoggle)
                    {
                        bc = f32.GetData();
                        rpf.biquadratics[nbiquadratics] = bc;
                        writeperfcurves();
                        int firstindex = comboBox2.SelectedIndex;
                        int secondindex = comboBox5.SelectedIndex;
                        setupcomboboxes();
                        comboBox2.SelectedIndex = firstindex;
                        comboBox5.SelectedIndex = secondindex;
                        newcurves();
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as button3_Click, driven by comboBox7's selection.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            if (comboBox7.SelectedIndex > 0)
            {
                if (comboBox7.SelectedIndex <= ncubics)
                {
                    Form32 f32 = new Form32();
                    f32.SetData(rpf.cubics[comboBox7.SelectedIndex - 1]);
                    f32.ShowDialog();
                    if (f32.OKtoggle)
                    {
                        rpf.cubics[comboBox7.SelectedIndex - 1] = f32.GetData2();
                        writeperfcurves();
                        int firstindex = comboBox4.SelectedIndex;
                        int secondindex = comboBox7.SelectedIndex;
                        int thirdindex = comboBox8.SelectedIndex;
                        setupcomboboxes();
                        newcurves();
                        comboBox4.SelectedIndex = firstindex;
                        comboBox7.SelectedIndex = secondindex;
                        comboBox8.SelectedIndex = thirdindex;
                    }
                }
                else if (comboBox7.SelectedIndex == ncubics + 1)
                {
                    cubiccurve bc = new cubiccurve();
                    bc.name = comboBox7.Items[comboBox7.SelectedIndex].ToString();
                    Form32 f32 = new Form32();
                    f32.SetData(bc);
                    f32.ShowDialog();
                    if (f32.OKtoggle)
                    {
                        bc = f32.GetData2();
                        rpf.cubics[ncubics] = bc;
                        writeperfcurves();
                        int firstindex = comboBox4.SelectedIndex;
                        int secondindex = comboBox7.SelectedIndex;
                        int thirdindex = comboBox8.SelectedIndex;
                        setupcomboboxes();
                        comboBox4.SelectedIndex = firstindex;
                        comboBox7.SelectedIndex = secondindex;
                        comboBox8.SelectedIndex = thirdindex;
                        newcurves();
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as button3_Click, driven by comboBox8's selection.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            if (comboBox8.SelectedIndex > 0)
            {
                if (comboBox8.SelectedIndex <= ncubics)
                {
                    Form32 f32 = new Form32();
                    f32.SetData(rpf.cubics[comboBox8.SelectedIndex - 1]);
                    f32.ShowDialog();
                    if (f32.OKtoggle)
                    {
                        rpf.cubics[comboBox8.SelectedIndex - 1] = f32.GetData2();
                        writeperfcurves();
                        int firstindex = comboBox4.SelectedIndex;
                        int secondindex = comboBox7.SelectedIndex;
                        int thirdindex = comboBox8.SelectedIndex;
                        setupcomboboxes();
                        newcurves();
                        comboBox4.SelectedIndex = firstindex;
                        comboBox7.SelectedIndex = secondindex;
                        comboBox8.SelectedIndex = thirdindex;
                    }
                }
                else if (comboBox8.SelectedIndex == ncubics + 1)
                {
                    cubiccurve bc = new cubiccurve();
                    bc.name = comboBox8.Items[comboBox8.SelectedIndex].ToString();
                    Form32 f32 = new Form32();
                    f32.SetData(bc);
                    f32.ShowDialog();
                    if (f32.OKtoggle)
                    {
                        bc = f32.GetData2();
                        rpf.cubics[ncubics] = bc;
                        writeperfcurves();
                        int firstindex = comboBox4.SelectedIndex;
                        int secondindex = comboBox7.SelectedIndex;
                        int thirdindex = comboBox8.SelectedIndex;
                        setupcomboboxes();
                        comboBox4.SelectedIndex = firstindex;
                        comboBox7.SelectedIndex = secondindex;
                        comboBox8.SelectedIndex = thirdindex;
                        newcurves();
                    }
                }
            }
        }

        /// <summary>
        /// Index 0 stores an empty name. A positive index stores the shown text, which may be a
        /// placeholder name never saved to the file. Index -1 leaves the slot as it was.
        /// </summary>
        private void storecurve(int slot, ComboBox box)
        {
            if (box.SelectedIndex == 0) { coolingcurves[slot] = ""; }
            else if (box.SelectedIndex > 0) { coolingcurves[slot] = box.Items[box.SelectedIndex].ToString(); }
        }

        /// <summary>
        /// Stores all five choices in slot order, then sets OKtoggle and DialogResult.OK, which
        /// closes the modal dialog.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            storecurve(0, comboBox2);
            storecurve(1, comboBox4);
            storecurve(2, comboBox5);
            storecurve(3, comboBox7);
            storecurve(4, comboBox8);
            OKtoggle = true;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Disposes the designer container when one exists, then lets the base form dispose itself
        /// and its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls; each row pairs a label, a combo box and an Edit button.
        /// The Cancel button carries DialogResult.Cancel, so pressing it closes the dialog without
        /// touching coolingcurves or OKtoggle.
        /// </summary>
        private void InitializeComponent()
        {
            this.button9 = new Button();
            this.label2 = new Label();
            this.button10 = new Button();
            this.button11 = new Button();
            this.comboBox2 = new ComboBox();
            this.button1 = new Button();
            this.label6 = new Label();
            this.comboBox4 = new ComboBox();
            this.label7 = new Label();
            this.button3 = new Button();
            this.comboBox5 = new ComboBox();
            this.button4 = new Button();
            this.label8 = new Label();
            this.comboBox7 = new ComboBox();
            this.label9 = new Label();
            this.button6 = new Button();
            this.comboBox8 = new ComboBox();
            this.label10 = new Label();
            this.button7 = new Button();
            this.SuspendLayout();
            //
            // button9
            //
            this.button9.Location = new Point(141, 187);
            this.button9.Name = "button9";
            this.button9.Size = new Size(125, 19);
            this.button9.TabIndex = 325;
            this.button9.Text = "Restore Defaults";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new EventHandler(this.button9_Click);
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new Point(138, 9);
            this.label2.Name = "label2";
            this.label2.Size = new Size(142, 13);
            this.label2.TabIndex = 318;
            this.label2.Text = "Adjustment Curves (Variable)";
            //
            // button10
            //
            this.button10.Location = new Point(87, 221);
            this.button10.Name = "button10";
            this.button10.Size = new Size(88, 41);
            this.button10.TabIndex = 317;
            this.button10.Text = "OK";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new EventHandler(this.button10_Click);
            //
            // button11
            //
            this.button11.DialogResult = DialogResult.Cancel;
            this.button11.Location = new Point(226, 221);
            this.button11.Name = "button11";
            this.button11.Size = new Size(88, 41);
            this.button11.TabIndex = 316;
            this.button11.Text = "Cancel";
            this.button11.UseVisualStyleBackColor = true;
            //
            // comboBox2
            //
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new Point(153, 37);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new Size(109, 21);
            this.comboBox2.TabIndex = 328;
            //
            // button1
            //
            this.button1.Location = new Point(268, 35);
            this.button1.Name = "button1";
            this.button1.Size = new Size(120, 23);
            this.button1.TabIndex = 327;
            this.button1.Text = "Edit curve";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            //
            // label6
            //
            this.label6.AutoSize = true;
            this.label6.Location = new Point(9, 40);
            this.label6.Name = "label6";
            this.label6.Size = new Size(122, 13);
            this.label6.TabIndex = 326;
            this.label6.Text = "Cooling Capacity (Temp)";
            //
            // comboBox4
            //
            this.comboBox4.FormattingEnabled = true;
            this.comboBox4.Location = new Point(153, 64);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new Size(109, 21);
            this.comboBox4.TabIndex = 331;
            //
            // label7
            //
            this.label7.AutoSize = true;
            this.label7.Location = new Point(9, 68);
            this.label7.Name = "label7";
            this.label7.Size = new Size(132, 13);
            this.label7.TabIndex = 330;
            this.label7.Text = "Cooling Capacity (Air Flow)";
            //
            // button3
            //
            this.button3.Location = new Point(268, 64);
            this.button3.Name = "button3";
            this.button3.Size = new Size(120, 22);
            this.button3.TabIndex = 329;
            this.button3.Text = "Edit Curve";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click);
            //
            // comboBox5
            //
            this.comboBox5.FormattingEnabled = true;
            this.comboBox5.Location = new Point(153, 91);
            this.comboBox5.Name = "comboBox5";
            this.comboBox5.Size = new Size(109, 21);
            this.comboBox5.TabIndex = 334;
            //
            // button4
            //
            this.button4.Location = new Point(268, 92);
            this.button4.Name = "button4";
            this.button4.Size = new Size(120, 22);
            this.button4.TabIndex = 333;
            this.button4.Text = "Edit Curve";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new EventHandler(this.button4_Click);
            //
            // label8
            //
            this.label8.AutoSize = true;
            this.label8.Location = new Point(9, 94);
            this.label8.Name = "label8";
            this.label8.Size = new Size(116, 13);
            this.label8.TabIndex = 332;
            this.label8.Text = "EIR Adjustment (Temp)";
            //
            // comboBox7
            //
            this.comboBox7.FormattingEnabled = true;
            this.comboBox7.Location = new Point(153, 118);
            this.comboBox7.Name = "comboBox7";
            this.comboBox7.Size = new Size(109, 21);
            this.comboBox7.TabIndex = 336;
            //
            // label9
            //
            this.label9.AutoSize = true;
            this.label9.Location = new Point(9, 121);
            this.label9.Name = "label9";
            this.label9.Size = new Size(126, 13);
            this.label9.TabIndex = 335;
            this.label9.Text = "EIR Adjustment (Air Flow)";
            //
            // button6
            //
            this.button6.Location = new Point(268, 118);
            this.button6.Name = "button6";
            this.button6.Size = new Size(120, 22);
            this.button6.TabIndex = 337;
            this.button6.Text = "Edit curve";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new EventHandler(this.button6_Click);
            //
            // comboBox8
            //
            this.comboBox8.FormattingEnabled = true;
            this.comboBox8.Location = new Point(153, 145);
            this.comboBox8.Name = "comboBox8";
            this.comboBox8.Size = new Size(109, 21);
            this.comboBox8.TabIndex = 339;
            //
            // label10
            //
            this.label10.AutoSize = true;
            this.label10.Location = new Point(9, 148);
            this.label10.Name = "label10";
            this.label10.Size = new Size(79, 13);
            this.label10.TabIndex = 338;
            this.label10.Text = "PLF Correlation";
            //
            // button7
            //
            this.button7.Location = new Point(268, 145);
            this.button7.Name = "button7";
            this.button7.Size = new Size(120, 23);
            this.button7.TabIndex = 340;
            this.button7.Text = "Edit curve";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new EventHandler(this.button7_Click);
            //
            // Form31
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(400, 278);
            this.Controls.Add(this.comboBox8);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.button7);
            this.Controls.Add(this.comboBox7);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.comboBox5);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.comboBox4);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.button9);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button10);
            this.Controls.Add(this.button11);
            this.Name = "Form31";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Form31";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
