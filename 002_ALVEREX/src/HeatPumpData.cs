/*
 * Edits the air-to-air heat pump data for one system in a dialog form: a shutoff temperature, a
 * set count from 2 to 10, and up to ten points, each with a temperature, a capacity and a power
 * input. Setdata must be called first. It copies the caller's values into the form's own theData
 * and fills the controls, and the combo box selection sets currentsets and enables only the rows
 * in use. Each text box checks itself through ValidFloatValue when it loses focus, and
 * errorProvider1 marks or clears it. Clicking OK parses every box back into theData and sets
 * OKtoggle, which the caller reads alongside GetData to decide whether to take the edited values.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using ZoneLoadsLib;

namespace ALVEREX
    {
    public partial class HeatPumpData : Form
        {
        /// <summary>
        /// Tells the caller whether the dialog ended through OK. Setdata and the Cancel handler
        /// clear it, and only the OK handler sets it, at which point theData holds the parsed grid.
        /// </summary>
        public bool OKtoggle;
        /// <summary>
        /// The form's working copy. Setdata fills it, InterfaceToSystem overwrites it from the
        /// controls, and GetData hands out this same instance.
        /// </summary>
        DataSysAirtoAirHP theData = new DataSysAirtoAirHP();
        /// <summary>
        /// The point count chosen in the combo box, kept as list index plus 2 so it runs from 2 to
        /// 10. It reaches theData.HPDataSets only when OK is clicked.
        /// </summary>
        int currentsets;
        public HeatPumpData()
            {
            InitializeComponent();
            }
        public void Setdata(DataSysAirtoAirHP inData)
            {
            // Scalar fields are assigned directly, while the grid below is copied cell by cell
            // into theData's own Value array. Later edits in the form therefore write into
            // theData's array rather than into inData's.
            theData.HPDataSets = inData.HPDataSets;
            theData.HPShutOffTemp = inData.HPShutOffTemp;
            theData.SystemName = inData.SystemName;
            // Bounds are fixed at 3 rows (0 temperature, 1 capacity, 2 power) by 10 points. Both
            // Value arrays must be at least that large, or this loop throws
            // IndexOutOfRangeException.
            for (int a = 0; a < 3; a++)
                {
                for (int b = 0; b < 10; b++)
                    {
                    theData.Value[a, b] = inData.Value[a, b];
                    }
                }
            // Cleared before the controls are filled, so a form reused for another system counts
            // as not-OK until the user clicks OK again.
            OKtoggle = false;
            CopyDataIn();
            }
        public DataSysAirtoAirHP GetData()
            {
            // Returns the form's instance itself, not a copy. It holds the values parsed at the
            // last OK click, or the values from Setdata if OK was never clicked.
            return theData;
            }
        private void CopyDataIn()
            {
            sname.Text = theData.SystemName;
            textBox1.Text = theData.HPShutOffTemp.ToString("f2");
            // This call is what sets currentsets and the enabled rows. Without it currentsets
            // would stay 0, and OK would store 0 as the set count.
            setcombobox();
            SystemToInterface();
            }
        /// <summary>
        /// Fills all thirty boxes, including rows disabled by the set count, so unused points keep
        /// their stored values and are written back unchanged on OK. The second Value index is the
        /// point number minus one, so tbCap4 shows Value[1,3].
        /// </summary>
        private void SystemToInterface()
            {
            //Column 1 (Temperature)
            tbTemp1.Text = theData.Value[0,0].ToString("f2");
            tbTemp2.Text = theData.Value[0,1].ToString("f2");
            tbTemp3.Text = theData.Value[0,2].ToString("f2");
            tbTemp4.Text = theData.Value[0,3].ToString("f2");
            tbTemp5.Text = theData.Value[0,4].ToString("f2");
            tbTemp6.Text = theData.Value[0,5].ToString("f2");
            tbTemp7.Text = theData.Value[0,6].ToString("f2");
            tbTemp8.Text = theData.Value[0,7].ToString("f2");
            tbTemp9.Text = theData.Value[0,8].ToString("f2");
            tbTemp10.Text = theData.Value[0,9].ToString("f2");
            //Column 2(Capacity)
            tbCap1.Text = theData.Value[1,0].ToString("f2");
            tbCap2.Text = theData.Value[1,1].ToString("f2");
            tbCap3.Text = theData.Value[1,2].ToString("f2");
            tbCap4.Text = theData.Value[1,3].ToString("f2");
            tbCap5.Text = theData.Value[1,4].ToString("f2");
            tbCap6.Text = theData.Value[1,5].ToString("f2");
            tbCap7.Text = theData.Value[1,6].ToString("f2");
            tbCap8.Text = theData.Value[1,7].ToString("f2");
            tbCap9.Text = theData.Value[1,8].ToString("f2");
            tbCap10.Text = theData.Value[1,9].ToString("f2");
            //Column 3(Power Input)
            tbPower1.Text = theData.Value[2,0].ToString("f2");
            tbPower2.Text = theData.Value[2,1].ToString("f2");
            tbPower3.Text = theData.Value[2,2].ToString("f2");
            tbPower4.Text = theData.Value[2,3].ToString("f2");
            tbPower5.Text = theData.Value[2,4].ToString("f2");
            tbPower6.Text = theData.Value[2,5].ToString("f2");
            tbPower7.Text = theData.Value[2,6].ToString("f2");
            tbPower8.Text = theData.Value[2,7].ToString("f2");
            tbPower9.Text = theData.Value[2,8].ToString("f2");
            tbPower10.Text = theData.Value[2,9].ToString("f2");
            }
        private void InterfaceToSystem()
            {
            //Column 1 (Temperature)
            theData.Value[0,0] = Convert.ToDouble(tbTemp1.Text);
            theData.Value[0,1] = Convert.ToDouble(tbTemp2.Text);
            theData.Value[0,2] = Convert.ToDouble(tbTemp3.Text);
            theData.Value[0,3] = Convert.ToDouble(tbTemp4.Text);
            theData.Value[0,4] = Convert.ToDouble(tbTemp5.Text);
            theData.Value[0,5] = Convert.ToDouble(tbTemp6.Text);
            theData.Value[0,6] = Convert.ToDouble(tbTemp7.Text);
            theData.Value[0,7] = Convert.ToDouble(tbTemp8.Text);
            theData.Value[0,8] = Convert.ToDouble(tbTemp9.Text);
            theData.Value[0,9] = Convert.ToDouble(tbTemp10.Text);
            //Column 2(Capacity)
            theData.Value[1,0] = Convert.ToDouble(tbCap1.Text);
            theData.Value[1,1] = Convert.ToDouble(tbCap2.Text);
            theData.Value[1,2] = Convert.ToDouble(tbCap3.Text);
            theData.Value[1,3] = Convert.ToDouble(tbCap4.Text);
            theData.Value[1,4] = Convert.ToDouble(tbCap5.Text);
            theData.Value[1,5] = Convert.ToDouble(tbCap6.Text);
            theData.Value[1,6] = Convert.ToDouble(tbCap7.Text);
            theData.Value[1,7] = Convert.ToDouble(tbCap8.Text);
            theData.Value[1,8] = Convert.ToDouble(tbCap9.Text);
            theData.Value[1,9] = Convert.ToDouble(tbCap10.Text);
            //Column 3(Power Input)
            theData.Value[2,0] = Convert.ToDouble(tbPower1.Text);
            theData.Value[2,1] = Convert.ToDouble(tbPower2.Text);
            theData.Value[2,2] = Convert.ToDouble(tbPower3.Text);
            theData.Value[2,3] = Convert.ToDouble(tbPower4.Text);
            theData.Value[2,4] = Convert.ToDouble(tbPower5.Text);
            theData.Value[2,5] = Convert.ToDouble(tbPower6.Text);
            theData.Value[2,6] = Convert.ToDouble(tbPower7.Text);
            theData.Value[2,7] = Convert.ToDouble(tbPower8.Text);
            theData.Value[2,8] = Convert.ToDouble(tbPower9.Text);
            theData.Value[2,9] = Convert.ToDouble(tbPower10.Text);
            // The set count comes from the combo box through currentsets, not from any text box,
            // so changing only the count and clicking OK still stores it.
            theData.HPDataSets = currentsets;
            // Parsed last. textBox1 is checked against -50 to 130 when it loses focus.
            theData.HPShutOffTemp = Convert.ToDouble(textBox1.Text);
            }
        /// <summary>
        /// Lists the counts 2 through 10, so list index i means i + 2 sets. HPDataSets must be from
        /// 2 to 10 for the selection to land on an item. Below 1 or above 10, the SelectedIndex
        /// setter throws ArgumentOutOfRangeException.
        /// </summary>
        private void setcombobox()
            {
            comboBox1.Items.Clear();
            for (int a = 2; a < 11; a++)
                {
                comboBox1.Items.Add(a);
                }
            currentsets = theData.HPDataSets;
            // Changing the selection raises comboBox1_SelectedIndexChanged. For example,
            // HPDataSets = 5 selects index 3, and the handler then enables rows 1 to 5 and sets
            // currentsets back to 5.
            comboBox1.SelectedIndex = currentsets -2;
            }

        /// <summary>
        /// Runs on every selection change, including the one made by setcombobox. Points in rows
        /// that become disabled keep their values; they are only locked from editing.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
            {
            enabletext();
            // Example: index 3 gives currentsets 5.
            currentsets = comboBox1.SelectedIndex + 2;
            }
        /// <summary>
        /// Rows 1 and 2 are never touched here, so at least two points stay editable. Row n (3 to
        /// 10) is enabled when SelectedIndex &gt;= n - 2, that is, when the set count is n or more.
        /// For 5 sets (index 3), rows 3 to 5 are enabled and rows 6 to 10 disabled. A disabled box
        /// cannot take focus, so its Validating handler does not run.
        /// </summary>
        private void enabletext()
            {
            // Index 1 means 3 sets, the smallest count that uses row 3.
            if (comboBox1.SelectedIndex >= 1)
                {
                label11.Enabled = true;
                tbTemp3.Enabled = true;
                tbCap3.Enabled = true;
                tbPower3.Enabled = true;
                }
            else
                {
                label11.Enabled = false;
                tbTemp3.Enabled = false;
                tbCap3.Enabled = false;
                tbPower3.Enabled = false;
                }
            if (comboBox1.SelectedIndex >= 2)
                {
                label12.Enabled = true;
                tbTemp4.Enabled = true;
                tbCap4.Enabled = true;
                tbPower4.Enabled = true;
                }
            else
                {
                label12.Enabled = false;
                tbTemp4.Enabled = false;
                tbCap4.Enabled = false;
                tbPower4.Enabled = false;
                }
            if (comboBox1.SelectedIndex >= 3)
                {
                label13.Enabled = true;
                tbTemp5.Enabled = true;
                tbCap5.Enabled = true;
                tbPower5.Enabled = true;
                }
            else
                {
                label13.Enabled = false;
                tbTemp5.Enabled = false;
                tbCap5.Enabled = false;
                tbPower5.Enabled = false;
                }
            if (comboBox1.SelectedIndex >= 4)
                {
                label14.Enabled = true;
                tbTemp6.Enabled = true;
                tbCap6.Enabled = true;
                tbPower6.Enabled = true;
                }
            else
                {
                label14.Enabled = false;
                tbTemp6.Enabled = false;
                tbCap6.Enabled = false;
                tbPower6.Enabled = false;
                }
            if (comboBox1.SelectedIndex >= 5)
                {
                label15.Enabled = true;
                tbTemp7.Enabled = true;
                tbCap7.Enabled = true;
                tbPower7.Enabled = true;
                }
            else
                {
                label15.Enabled = false;
                tbTemp7.Enabled = false;
                tbCap7.Enabled = false;
                tbPower7.Enabled = false;
                }
            if (comboBox1.SelectedIndex >= 6)
                {
                label16.Enabled = true;
                tbTemp8.Enabled = true;
                tbCap8.Enabled = true;
                tbPower8.Enabled = true;
                }
            else
                {
                label16.Enabled = false;
                tbTemp8.Enabled = false;
                tbCap8.Enabled = false;
                tbPower8.Enabled = false;
                }
            if (comboBox1.SelectedIndex >= 7)
                {
                label17.Enabled = true;
                tbTemp9.Enabled = true;
                tbCap9.Enabled = true;
                tbPower9.Enabled = true;
                }
            else
                {
                label17.Enabled = false;
                tbTemp9.Enabled = false;
                tbCap9.Enabled = false;
                tbPower9.Enabled = false;
                }
            // Index 8 is the last list item (10 sets), so == 8 behaves the same as >= 8 here.
            if (comboBox1.SelectedIndex == 8)
                {
                label18.Enabled = true;
                tbTemp10.Enabled = true;
                tbCap10.Enabled = true;
                tbPower10.Enabled = true;
                }
            else
                {
                label18.Enabled = false;
                tbTemp10.Enabled = false;
                tbCap10.Enabled = false;
                tbPower10.Enabled = false;
                }
            }

        /// <summary>
        /// Both buttons carry DialogResult.Cancel in the designer, so the dialog closes either way.
        /// OKtoggle, not the DialogResult, marks the OK path.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
            {
            OKtoggle = true;
            // Overwrites theData in place, the same instance GetData returns.
            InterfaceToSystem();
            }

        /// <summary>
        /// Leaves theData as Setdata filled it, because only OK runs InterfaceToSystem. The Escape
        /// key also reaches here, since this button is the form's CancelButton.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
            {
            OKtoggle = false;
            }
        #region Validation Routines
        /// <summary>
        /// The shutoff temperature accepts -50 to 130 inclusive. On failure, cancelling keeps focus
        /// in the box, selecting the whole text lets the user retype at once, and the ErrorProvider
        /// shows errorMsg beside the box.
        /// </summary>
        private void FloatValidating1(object sender, CancelEventArgs e)
            {
            string errorMsg;
            if (!ValidFloatValue(textBox1.Text, -50.0, 130.0, out errorMsg))
                {
                e.Cancel = true;
                textBox1.Select(0, textBox1.Text.Length);
                this.errorProvider1.SetError(textBox1, errorMsg);
                }
            }
        /// <summary>
        /// Validated fires only after a Validating pass that was not cancelled. Passing an empty
        /// string here removes any icon left by an earlier failure.
        /// </summary>
        private void FloatValidated1(object sender, EventArgs e)
            {
            this.errorProvider1.SetError(textBox1, "");
            }
        /// <summary>
        /// Point temperatures share the range -9 to 99. FloatValidating2 through FloatValidating11
        /// follow this pattern for tbTemp1 to tbTemp10, with the handler number one more than the
        /// point number.
        /// </summary>
        private void FloatValidating2(object sender, CancelEventArgs e)
            {
            string errorMsg;
            if (!ValidFloatValue(tbTemp1.Text, -9.0, 99.0, out errorMsg))
                {
                e.Cancel = true;
                tbTemp1.Select(0, tbTemp1.Text.Length);
                this.errorProvider1.SetError(tbTemp1, errorMsg);
                }
            }
        private void FloatValidated2(object sender, EventArgs e)
            {
            this.errorProvider1.SetError(tbTemp1, "");
            }
        private void FloatValidating3(object sender, CancelEventArgs e)
            {
            string errorMsg;
            if (!ValidFloatValue(tbTemp2.Text, -9.0, 99.0, out errorMsg))
                {
                e.Cancel = true;
                tbTemp2.Select(0, tbTemp2.Text.Length);
                this.errorProvider1.SetError(tbTemp2, errorMsg);
                }
            }
        private void FloatValidated3(object sender, EventArgs e)
            {
            this.errorProvider1.SetError(tbTemp2, "");
            }
        private void FloatValidating4(object sender, CancelEventArgs e)
            {
            string errorMsg;
            if (!ValidFloatValue(tbTemp3.Text, -9.0, 99.0, out errorMsg))
                {
                e.Cancel = true;
                tbTemp3.Select(0, tbTemp3.Text.Length);
                this.errorProvider1.SetError(tbTemp3, errorMsg);
                }
            }
        private void FloatValidated4(object sender, EventArgs e)
            {
            this.errorProvider1.SetError(tbTemp3, "");
            }
        private void FloatValidating5(object sender, CancelEventArgs e)
            {
            string errorMsg;
            if (!ValidFloatValue(tbTemp4.Text, -9.0, 99.0, out errorMsg))
                {
                e.Cancel = true;
                tbTemp4.Select(0, tbTemp4.Text.Length);
                this.errorProvider1.SetError(tbTemp4, errorMsg);
                }
            }
        private void FloatValidated5(object sender, EventArgs e)
            {
            this.errorProvider1.SetError(tbTemp4, "");
            }
        private void FloatValidating6(object sender, CancelEventArgs e)
            {
            string errorMsg;
            if (!ValidFloatValue(tbTemp5.Text, -9.0, 99.0, out errorMsg))
                {
                e.Cancel = true;
                tbTemp5.Select(0, tbTemp5.Text.Length);
                this.errorProvider1.SetError(tbTemp5, errorMsg);
                }
            }
        private void FloatValidated6(object sender, EventArgs e)
            {
            this.errorProvider1.SetError(tbTemp5, "");
            }
        private void FloatValidating7(object sender, CancelEventArgs e)
            {
            string errorMsg;
            if (!ValidFloatValue(tbTemp6.Text, -9.0, 99.0, out errorMsg))
                {
                e.Cancel = true;
                tbTemp6.Select(0, tbTemp6.Text.Length);
                this.errorProvider1.SetError(tbTemp6, errorMsg);
                }
            }
        private void FloatValidated7(object sender, EventArgs e)
            {
            this.errorProvider1.SetError(tbTemp6, "");
            }
        private void FloatValidating8(object sender, CancelEventArgs e)
            {
            string errorMsg;
            if (!ValidFloatValue(tbTemp7.Text, -9.0, 99.0, out errorMsg))
                {
                e.Cancel = true;
                tbTemp7.Select(0, tbTemp7.Text.Length);
                this.errorProvider1.SetError(tbTemp7, errorMsg);
                }
            }
        private void FloatValidated8(object sender, EventArgs e)
            {
            this.errorProvider1.SetError(tbTemp7, "");
            }
        private void FloatValidating9(object sender, CancelEventArgs e)
            {
            string errorMsg;
            if (!ValidFloatValue(tbTemp8.Text, -9.0, 99.0, out errorMsg))
                {
                e.Cancel = true;
                tbTemp8.Select(0, tbTemp8.Text.Length);
                this.errorProvider1.SetError(tbTemp8, errorMsg);
                }
            }
        private void FloatValidated9(object sender, EventArgs e)
            {
            this.errorProvider1.SetError(tbTemp8, "");
            }
        private void FloatValidating10(object sender, CancelEventArgs e)
            {
            string errorMsg;
            if (!ValidFloatValue(tbTemp9.Text, -9.0, 99.0, out errorMsg))
                {
                e.Cancel = true;
                tbTemp9.Select(0, tbTemp9.Text.Length);
                this.errorProvider1.SetError(tbTemp9, errorMsg);
                }
            }
        private void FloatValidated10(object sender, EventArgs e)
            {
            this.errorProvider1.SetError(tbTemp9, "");
            }
        private void FloatValidating11(object sender, CancelEventArgs e)
            {
            string errorMsg;
            if (!ValidFloatValue(tbTemp10.Text, -9.0, 99.0, out errorMsg))
                {
                e.Cancel = true;
                tbTemp10.Select(0, tbTemp10.Text.Length);
                this.errorProvider1.SetError(tbTemp10, errorMsg);
                }
            }
        private void FloatValidated11(object sender, EventArgs e)
            {
            this.errorProvider1.SetError(tbTemp10, "");
            }
        /// <summary>
        /// Capacity boxes tbCap1 to tbCap10 use handlers 12 to 21 with a range of 1 to 100000000,
        /// so a zero or negative capacity is refused.
        /// </summary>
        private void FloatValidating12(object sender, CancelEventArgs e)
            {
            string errorMsg;
            if (!ValidFloatValue(tbCap1.Text, 1.0, 100000000, out errorMsg))
                {
                e.Cancel = true;
                tbCap1.Select(0, tbCap1.Text.Length);
                this.errorProvider1.SetError(tbCap1, errorMsg);
                }
            }
        private void FloatValidated12(object sender, EventArgs e)
            {
            this.errorProvider1.SetError(tbCap1, "");
            }
        private void FloatValidating13(object sender, CancelEventArgs e)
            {
            string errorMsg;
            if (!ValidFloatValue(tbCap2.Text, 1.0, 100000000, out errorMsg))
                {
                e.Cancel = true;
                tbCap2.Select(0, tbCap2.Text.Length);
                this.errorProvider1.SetError(tbCap2, errorMsg);
                }
            }
        private void FloatValidated13(object sender, EventArgs e)
            {
            this.errorProvider1.SetError(tbCap2, "");
            }
        private void FloatValidating14(object sender, CancelEventArgs e)
            {
            string errorMsg;
            if (!ValidFloatValue(tbCap3.Text, 1.0, 100000000, out errorMsg))
                {
                e.Cancel = true;
                tbCap3.Select(0, tbCap3.Text.Length);
                this.errorProvider1.SetError(tbCap3, errorMsg);
                }
            }
        private void FloatValidated14(object sender, EventArgs e)
            {
            this.errorProvider1.SetError(tbCap3, "");
            }
        private void FloatValidating15(object sender, CancelEventArgs e)
            {
            string errorMsg;
            if (!ValidFloatValue(tbCap4.Text, 1.0, 100000000, out errorMsg))
                {
                e.Cancel = true;
                tbCap4.Select(0, tbCap4.Text.Length);
                this.errorProvider1.SetError(tbCap4, errorMsg);
                }
            }
        private void FloatValidated15(object sender, EventArgs e)
            {
            this.errorProvider1.SetError(tbCap4, "");
            }
        private void FloatValidating16(object sender, CancelEventArgs e)
            {
            string errorMsg;
            if (!ValidFloatValue(tbCap5.Text, 1.0, 100000000, out errorMsg))
                {
                e.Cancel = true;
                tbCap5.Select(0, tbCap5.Text.Length);
                this.errorProvider1.SetError(tbCap5, errorMsg);
                }
            }
        private void FloatValidated16(object sender, EventArgs e)
            {
            this.errorProvider1.SetError(tbCap5, "");
            }
        private void FloatValidating17(object sender, CancelEventArgs e)
            {
            string errorMsg;
            if (!ValidFloatValue(tbCap6.Text, 1.0, 100000000, out errorMsg))
                {
                e.Cancel = true;
                tbCap6.Select(0, tbCap6.Text.Length);
                this.errorProvider1.SetError(tbCap6, errorMsg);
                }
            }
        private void FloatValidated17(object sender, EventArgs e)
            {
            this.errorProvider1.SetError(tbCap6, "");
            }
        private void FloatValidating18(object sender, CancelEventArgs e)
            {
            string errorMsg;
            if (!ValidFloatValue(tbCap7.Text, 1.0, 100000000, out errorMsg))
                {
                e.Cancel = true;
                tbCap7.Select(0, tbCap7.Text.Length);
                this.errorProvider1.SetError(tbCap7, errorMsg);
                }
            }
        private void FloatValidated18(object sender, EventArgs e)
            {
            this.errorProvider1.SetError(tbCap7, "");
            }
        private void FloatValidating19(object sender, CancelEventArgs e)
            {
            string errorMsg;
            if (!ValidFloatValue(tbCap8.Text, 1.0, 100000000, out errorMsg))
                {
                e.Cancel = true;
                tbCap8.Select(0, tbCap8.Text.Length);
                this.errorProvider1.SetError(tbCap8, errorMsg);
                }
            }
        private void FloatValidated19(object sender, EventArgs e)
            {
            this.errorProvider1.SetError(tbCap8, "");
            }
        private void FloatValidating20(object sender, CancelEventArgs e)
            {
            string errorMsg;
            if (!ValidFloatValue(tbCap9.Text, 1.0, 100000000, out errorMsg))
                {
                e.Cancel = true;
                tbCap9.Select(0, tbCap9.Text.Length);
                this.errorProvider1.SetError(tbCap9, errorMsg);
                }
            }
        private void FloatValidated20(object sender, EventArgs e)
            {
            this.errorProvider1.SetError(tbCap9, "");
            }
        private void FloatValidating21(object sender, CancelEventArgs e)
            {
            string errorMsg;
            if (!ValidFloatValue(tbCap10.Text, 1.0, 100000000, out errorMsg))
                {
                e.Cancel = true;
                tbCap10.Select(0, tbCap10.Text.Length);
                this.errorProvider1.SetError(tbCap10, errorMsg);
                }
            }
        private void FloatValidated21(object sender, EventArgs e)
            {
            this.errorProvider1.SetError(tbCap10, "");
            }
        /// <summary>
        /// Power boxes tbPower1 to tbPower10 use handlers 22 to 31, with the same 1 to 100000000
        /// range as capacity.
        /// </summary>
        private void FloatValidating22(object sender, CancelEventArgs e)
            {
            string errorMsg;
            if (!ValidFloatValue(tbPower1.Text, 1.0, 100000000, out errorMsg))
                {
                e.Cancel = true;
                tbPower1.Select(0, tbPower1.Text.Length);
                this.errorProvider1.SetError(tbPower1, errorMsg);
                }
            }
        private void FloatValidated22(object sender, EventArgs e)
            {
            this.errorProvider1.SetError(tbPower1, "");
            }
        private void FloatValidating23(object sender, CancelEventArgs e)
            {
            string errorMsg;
            if (!ValidFloatValue(tbPower2.Text, 1.0, 100000000, out errorMsg))
                {
                e.Cancel = true;
                tbPower2.Select(0, tbPower2.Text.Length);
                this.errorProvider1.SetError(tbPower2, errorMsg);
                }
            }
        private void FloatValidated23(object sender, EventArgs e)
            {
            this.errorProvider1.SetError(tbPower2, "");
            }
        private void FloatValidating24(object sender, CancelEventArgs e)
            {
            string errorMsg;
            if (!ValidFloatValue(tbPower3.Text, 1.0, 100000000, out errorMsg))
                {
                e.Cancel = true;
                tbPower3.Select(0, tbPower3.Text.Length);
                this.errorProvider1.SetError(tbPower3, errorMsg);
                }
            }
        private void FloatValidated24(object sender, EventArgs e)
            {
            this.errorProvider1.SetError(tbPower3, "");
            }
        private void FloatValidating25(object sender, CancelEventArgs e)
            {
            string errorMsg;
            if (!ValidFloatValue(tbPower4.Text, 1.0, 100000000, out errorMsg))
                {
                e.Cancel = true;
                tbPower4.Select(0, tbPower4.Text.Length);
                this.errorProvider1.SetError(tbPower4, errorMsg);
                }
            }
        private void FloatValidated25(object sender, EventArgs e)
            {
            this.errorProvider1.SetError(tbPower4, "");
            }
        private void FloatValidating26(object sender, CancelEventArgs e)
            {
            string errorMsg;
            if (!ValidFloatValue(tbPower5.Text, 1.0, 100000000, out errorMsg))
                {
                e.Cancel = true;
                tbPower5.Select(0, tbPower5.Text.Length);
                this.errorProvider1.SetError(tbPower5, errorMsg);
                }
            }
        private void FloatValidated26(object sender, EventArgs e)
            {
            this.errorProvider1.SetError(tbPower5, "");
            }
        private void FloatValidating27(object sender, CancelEventArgs e)
            {
            string errorMsg;
            if (!ValidFloatValue(tbPower6.Text, 1.0, 100000000, out errorMsg))
                {
                e.Cancel = true;
                tbPower6.Select(0, tbPower6.Text.Length);
                this.errorProvider1.SetError(tbPower6, errorMsg);
                }
            }
        private void FloatValidated27(object sender, EventArgs e)
            {
            this.errorProvider1.SetError(tbPower6, "");
            }
        private void FloatValidating28(object sender, CancelEventArgs e)
            {
            string errorMsg;
            if (!ValidFloatValue(tbPower7.Text, 1.0, 100000000, out errorMsg))
                {
                e.Cancel = true;
                tbPower7.Select(0, tbPower7.Text.Length);
                this.errorProvider1.SetError(tbPower7, errorMsg);
                }
            }
        private void FloatValidated28(object sender, EventArgs e)
            {
            this.errorProvider1.SetError(tbPower7, "");
            }
        private void FloatValidating29(object sender, CancelEventArgs e)
            {
            string errorMsg;
            if (!ValidFloatValue(tbPower8.Text, 1.0, 100000000, out errorMsg))
                {
                e.Cancel = true;
                tbPower8.Select(0, tbPower8.Text.Length);
                this.errorProvider1.SetError(tbPower8, errorMsg);
                }
            }
        private void FloatValidated29(object sender, EventArgs e)
            {
            this.errorProvider1.SetError(tbPower8, "");
            }
        private void FloatValidating30(object sender, CancelEventArgs e)
            {
            string errorMsg;
            if (!ValidFloatValue(tbPower9.Text, 1.0, 100000000, out errorMsg))
                {
                e.Cancel = true;
                tbPower9.Select(0, tbPower9.Text.Length);
                this.errorProvider1.SetError(tbPower9, errorMsg);
                }
            }
        private void FloatValidated30(object sender, EventArgs e)
            {
            this.errorProvider1.SetError(tbPower9, "");
            }
        private void FloatValidating31(object sender, CancelEventArgs e)
            {
            string errorMsg;
            if (!ValidFloatValue(tbPower10.Text, 1.0, 100000000, out errorMsg))
                {
                e.Cancel = true;
                tbPower10.Select(0, tbPower10.Text.Length);
                this.errorProvider1.SetError(tbPower10, errorMsg);
                }
            }
        /// <summary>
        /// Last of the Validated handlers. Each one clears the icon on its own box only.
        /// </summary>
        private void FloatValidated31(object sender, EventArgs e)
            {
            this.errorProvider1.SetError(tbPower10, "");
            }
        /// <summary>
        /// Returns true only for text that parses as a double in the current culture and lies
        /// within min to max inclusive. Every failure yields the same message, built before any
        /// check, for example "Value is not in the range -9 to 99" for the temperature boxes.
        /// </summary>
        public Boolean ValidFloatValue(String val, double min, double max, out String errorMessage)
            {
            StringBuilder errMsg = new StringBuilder();
            errMsg.Append("Value is not in the range ");
            errMsg.Append(min);
            errMsg.Append(" to ");
            errMsg.Append(max);
            // Empty text fails before any parsing, so a box cannot be left blank.
            if (val.Length == 0)
                {
                errorMessage = errMsg.ToString();
                return false;
                }
            double ntest;
            // NumberStyles.Float allows a sign, a decimal point, an exponent and surrounding
            // spaces, but no thousands separator. So "1e3" passes as 1000, while "1,000" fails
            // under a culture whose group separator is a comma.
            if (!double.TryParse(val, System.Globalization.NumberStyles.Float,
                   System.Globalization.CultureInfo.CurrentCulture, out ntest))
                {
                errorMessage = errMsg.ToString();
                return false;
                }
            double parsedValue = Convert.ToDouble(val);
            // Both bounds are inclusive: 99 passes for a point temperature, while 99.01 fails.
            if (parsedValue < min || parsedValue > max)
                {
                errorMessage = errMsg.ToString();
                return false;
                }
            errorMessage = "";
            return true;
            }
        #endregion
        }
    }
