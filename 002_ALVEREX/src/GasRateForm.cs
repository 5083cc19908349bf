/*
 * Edits one natural gas rate held in a ZoneLoadsLib.UtilityRates object. SetData copies the
 * caller's rate into the form's private theData, then CopyDataIn fills the text boxes and month
 * combo boxes from it. GetData hands that same private instance back. If the primary months run
 * exactly January to December, checkmonths disables and empties the NonPrimary columns; otherwise
 * it enables them and refills them from theData, and Leave handlers on those boxes store typed
 * values back so they survive that refill. Validating handlers range-check every numeric box
 * through ValidFloatValue and an ErrorProvider, and OK copies all boxes back into theData before
 * setting OKtoggle.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace ALVEREX
{
    /// <summary>
    /// A Windows Forms dialog whose controls exist only after InitializeComponent has run in the
    /// constructor, so SetData must be called on a constructed form before it is shown.
    /// </summary>
    public class GasRateForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// button OK or Cancel (Cancel = false)
        /// </summary>
        public bool OKtoggle;
        #region GasRateForm
        /// <summary>
        /// Registered as the form's CancelButton, so Escape presses it too; its Click handler only
        /// clears OKtoggle and copies nothing back.
        /// </summary>
        private Button CButton;
        /// <summary>
        /// Registered as the form's AcceptButton, so Enter in a single-line box presses it too; its
        /// Click handler copies every box back into theData.
        /// </summary>
        private Button OKbutton;
        /// <summary>
        /// Holds the two month selectors and both tables of ten consumption steps; panel2 holds the
        /// name, code and fixed charges.
        /// </summary>
        private Panel panel1;
        private Label label15;
        private TextBox tbRateCode;
        private Label label2;
        /// <summary>
        /// Rate description; on OK, CopyDataBack wraps its text in single quotes before storing it
        /// in RateDescription.
        /// </summary>
        private TextBox tbRateName;
        private Label label1;
        private Label label18;
        private Label label17;
        /// <summary>
        /// Holds the twelve month names, January at index 0; on OK, EndPrimary is stored as the
        /// selected index plus one.
        /// </summary>
        private ComboBox cbLastPrimary;
        private Label label16;
        /// <summary>
        /// Same month list as cbLastPrimary; on OK, StartPrimary is stored as the selected index
        /// plus one.
        /// </summary>
        private ComboBox cbFirstPrimary;
        /// <summary>
        /// tb1 to tb10 are rows 1 to 10 of the primary quantity column (labelled 1000 cu ft) and
        /// map to Primary.Consumption.EnergyOrPower[0] to [9] in CopyDataIn and CopyDataBack.
        /// </summary>
        private TextBox tb1;
        private TextBox tb10;
        private TextBox tb9;
        private TextBox tb8;
        private TextBox tb7;
        private TextBox tb6;
        private TextBox tb5;
        private TextBox tb4;
        private TextBox tb3;
        private TextBox tb2;
        private Panel panel2;
        private Label label12;
        private TextBox tbCustomerCharge;
        private Label label9;
        private Label label8;
        private TextBox tbSurcharge;
        private Label label7;
        private Label label6;
        private TextBox tbFuelAdjustment;
        private Label label5;
        private Label label4;
        private TextBox tbMinimumBill;
        private Label label3;
        /// <summary>
        /// tb11 to tb20 are the primary price column (cents/1000 cu ft); tb(n+10) sits on the same
        /// row as tbn and maps to PricePerUnit[n-1].
        /// </summary>
        private TextBox tb20;
        private TextBox tb19;
        private TextBox tb18;
        private TextBox tb17;
        private TextBox tb16;
        private TextBox tb15;
        private TextBox tb14;
        private TextBox tb13;
        private TextBox tb12;
        private TextBox tb11;
        private Label label53;
        private Label label52;
        private Label label48;
        private Label label49;
        private Label label38;
        private Label label39;
        private Label label43;
        private Label label44;
        private Label label33;
        private Label label34;
        private Label label23;
        private Label label22;
        private Label label10;
        private Label label11;
        /// <summary>
        /// Shows the range message beside a numeric box whose Validating handler rejected it; the
        /// matching Validated handler removes it by setting an empty string.
        /// </summary>
        private ErrorProvider errorProvider1;
        /// <summary>
        /// tb41 to tb50 form the NonPrimary quantity column, mapped to
        /// NonPrimary.Consumption.EnergyOrPower[0] to [9]; whether tb41 is empty is what
        /// CopyDataBack reads as the NonPrimary table being off.
        /// </summary>
        private TextBox tb41;
        private Label label26;
        private Label label27;
        private TextBox tb50;
        private TextBox tb49;
        private Label label28;
        private Label label29;
        private TextBox tb48;
        private TextBox tb47;
        private Label label30;
        private Label label31;
        private TextBox tb46;
        private TextBox tb45;
        private Label label32;
        private Label label35;
        private TextBox tb44;
        private TextBox tb43;
        private Label label36;
        private Label label37;
        private TextBox tb42;
        private Label label41;
        private Label label42;
        /// <summary>
        /// tb51 to tb60 form the NonPrimary price column; tbN maps to
        /// NonPrimary.Consumption.PricePerUnit[N-51] and sits on the row of tb(N-10).
        /// </summary>
        private TextBox tb60;
        private TextBox tb59;
        private TextBox tb58;
        private TextBox tb57;
        private TextBox tb56;
        private TextBox tb55;
        private TextBox tb54;
        private TextBox tb53;
        private TextBox tb52;
        private TextBox tb51;
        /// <summary>
        /// The form's working rate, created once with the form. SetData overwrites it field by
        /// field, the NonPrimary Leave handlers and CopyDataBack update it, and GetData returns it
        /// as it stands.
        /// </summary>
        private ZoneLoadsLib.UtilityRates theData = new ZoneLoadsLib.UtilityRates();
        #endregion


        /// <summary>
        /// Builds the controls only; every box stays empty until SetData is called.
        /// </summary>
        public GasRateForm()
        {
            // Must run before SetData, because CopyDataIn, setupcomboboxes and checkmonths all
            // write to controls created here.
            InitializeComponent();

        }

        /// <summary>
        /// Copy the data in
        /// </summary>
        /// <param name="inData"></param>
        public void SetData(ZoneLoadsLib.UtilityRates inData)
        {
            // Copies each field into the form's own theData rather than keeping a reference to
            // inData. Fields with no control on this form (utility type, rate type, capacity and
            // transformation charges, ratchet rate) pass through so GetData returns them
            // unchanged.
            theData.UtilityType = inData.UtilityType;
            theData.RateCode = inData.RateCode;
            theData.RateDescription = inData.RateDescription;
            theData.RateType = inData.RateType;
            theData.CapacityCharge = inData.CapacityCharge;
            theData.MinimumBill = inData.MinimumBill;
            theData.FuelAdjustment = inData.FuelAdjustment;
            theData.Surcharge = inData.Surcharge;
            theData.CustomerCharge = inData.CustomerCharge;
            theData.TransformationCharge = inData.TransformationCharge;
            theData.HasTransformationCharge = inData.HasTransformationCharge;
            theData.RatchetRate = inData.RatchetRate;
            theData.StartPrimary = inData.StartPrimary;
            theData.EndPrimary = inData.EndPrimary;
            // The form handles exactly ten steps per table, so indices 0 to 9 are copied; an array
            // with fewer than ten elements in either object makes this loop throw
            // IndexOutOfRangeException.
            for (int i = 0; i < 10; i++)
            {
                theData.Primary.Consumption.EnergyOrPower[i] = inData.Primary.Consumption.EnergyOrPower[i];
                theData.Primary.Consumption.PricePerUnit[i] = inData.Primary.Consumption.PricePerUnit[i];
                // Demand arrays have no controls here; they are copied only so they come back
                // unchanged through GetData.
                theData.Primary.Demand.EnergyOrPower[i] = inData.Primary.Demand.EnergyOrPower[i];
                theData.Primary.Demand.PricePerUnit[i] = inData.Primary.Demand.PricePerUnit[i];
                theData.NonPrimary.Consumption.EnergyOrPower[i] = inData.NonPrimary.Consumption.EnergyOrPower[i];
                theData.NonPrimary.Consumption.PricePerUnit[i] = inData.NonPrimary.Consumption.PricePerUnit[i];
                theData.NonPrimary.Demand.EnergyOrPower[i] = inData.NonPrimary.Demand.EnergyOrPower[i];
                theData.NonPrimary.Demand.PricePerUnit[i] = inData.NonPrimary.Demand.PricePerUnit[i];
            }
            // Cleared so OKtoggle reads false until OK is pressed after this load.
            OKtoggle = false;
            // Runs only after theData is complete, because setupcomboboxes and checkmonths read
            // StartPrimary, EndPrimary and the NonPrimary arrays from it.
            CopyDataIn();
        }
        /// <summary>
        /// retrieve data in the copy
        /// </summary>
        /// <returns></returns>
        public ZoneLoadsLib.UtilityRates GetData()
        {
            // Returns the form's own instance, not a new object. NonPrimary values are stored by
            // the Leave handlers while the user types, so they can appear here even when OK was
            // not pressed; OKtoggle tells the two cases apart.
            return theData;
        }
        /// <summary>
        /// copy the data in from the class to the user interface
        /// </summary>
        private void CopyDataIn()
        {
            // The name is shown exactly as stored, quotes included; CopyDataBack checks both ends
            // before adding quotes, so a quoted name does not gain a second pair.
            tbRateName.Text = theData.RateDescription;
            tbRateCode.Text = theData.RateCode;

            // Amounts show three decimals in the current culture, so 12.5 appears as 12.500 and
            // 1.23456 as 1.235; the value stored back on OK is the rounded one shown.
            tbMinimumBill.Text = theData.MinimumBill.ToString("f3");
            tbFuelAdjustment.Text = theData.FuelAdjustment.ToString("f3");
            tbSurcharge.Text = theData.Surcharge.ToString("f3");
            tbCustomerCharge.Text = theData.CustomerCharge.ToString("f3");

            // Fills and selects the months before the step boxes. Setting each SelectedIndex
            // raises SelectedIndexChanged, which already runs checkmonths.
            setupcomboboxes();
            // Row n of the primary table takes EnergyOrPower[n-1] in tbn and PricePerUnit[n-1] in
            // tb(n+10); only Consumption is shown, not Demand.
            tb1.Text = theData.Primary.Consumption.EnergyOrPower[0].ToString("f3");
            tb2.Text = theData.Primary.Consumption.EnergyOrPower[1].ToString("f3");
            tb3.Text = theData.Primary.Consumption.EnergyOrPower[2].ToString("f3");
            tb4.Text = theData.Primary.Consumption.EnergyOrPower[3].ToString("f3");
            tb5.Text = theData.Primary.Consumption.EnergyOrPower[4].ToString("f3");
            tb6.Text = theData.Primary.Consumption.EnergyOrPower[5].ToString("f3");
            tb7.Text = theData.Primary.Consumption.EnergyOrPower[6].ToString("f3");
            tb8.Text = theData.Primary.Consumption.EnergyOrPower[7].ToString("f3");
            tb9.Text = theData.Primary.Consumption.EnergyOrPower[8].ToString("f3");
            tb10.Text = theData.Primary.Consumption.EnergyOrPower[9].ToString("f3");
            tb11.Text = theData.Primary.Consumption.PricePerUnit[0].ToString("f3");
            tb12.Text = theData.Primary.Consumption.PricePerUnit[1].ToString("f3");
            tb13.Text = theData.Primary.Consumption.PricePerUnit[2].ToString("f3");
            tb14.Text = theData.Primary.Consumption.PricePerUnit[3].ToString("f3");
            tb15.Text = theData.Primary.Consumption.PricePerUnit[4].ToString("f3");
            tb16.Text = theData.Primary.Consumption.PricePerUnit[5].ToString("f3");
            tb17.Text = theData.Primary.Consumption.PricePerUnit[6].ToString("f3");
            tb18.Text = theData.Primary.Consumption.PricePerUnit[7].ToString("f3");
            tb19.Text = theData.Primary.Consumption.PricePerUnit[8].ToString("f3");
            tb20.Text = theData.Primary.Consumption.PricePerUnit[9].ToString("f3");
            // Called directly so the NonPrimary columns match the final pair of months, whether or
            // not setting SelectedIndex raised an event.
            checkmonths();
        }
        /// <summary>
        /// copy the data in the user interface back to the class
        /// </summary>
        private void CopyDataBack()
        {
            string rateName = tbRateName.Text;
            string withOpeningQuote;
            // Adds a leading single quote when the name is empty or does not already start with
            // one: Winter becomes 'Winter, and an empty name becomes a lone quote.
            if (rateName.Length == 0 || rateName.Substring(0, 1) != @"'")
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(@"'");
                sb.Append(rateName);
                withOpeningQuote = sb.ToString();
            }
            else withOpeningQuote = rateName;
            string quotedName;
            // withOpeningQuote is never empty here, because an empty name has just become "'". Taking its last
            // character therefore cannot go out of range.
            if (withOpeningQuote.Substring(withOpeningQuote.Length - 1, 1) != @"'")
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(withOpeningQuote);
                sb.Append(@"'");
                quotedName = sb.ToString();
            }
            else quotedName = withOpeningQuote;
            // Worked cases: Winter gives 'Winter', 'Winter gives 'Winter', Winter' gives 'Winter',
            // and an empty name stays a single quote, because that one character counts as both
            // ends.
            theData.RateDescription = quotedName;
            // These four boxes were range-checked by FloatValidating1 to 4 while being edited; the
            // conversion here applies no range of its own.
            theData.MinimumBill = Convert.ToDouble(tbMinimumBill.Text);
            theData.FuelAdjustment = Convert.ToDouble(tbFuelAdjustment.Text);
            theData.Surcharge = Convert.ToDouble(tbSurcharge.Text);
            theData.CustomerCharge = Convert.ToDouble(tbCustomerCharge.Text);

            // Combo indexes are zero-based and months are stored one-based: January at index 0 is
            // stored as 1, December at 11 as 12, and no selection (-1) as 0.
            theData.StartPrimary = cbFirstPrimary.SelectedIndex + 1;
            theData.EndPrimary = cbLastPrimary.SelectedIndex + 1;
            // Primary table: tb1 to tb10 fill EnergyOrPower[0] to [9] and tb11 to tb20 fill
            // PricePerUnit[0] to [9]; Demand keeps what SetData copied.
            theData.Primary.Consumption.EnergyOrPower[0] = Convert.ToDouble(tb1.Text); ;
            theData.Primary.Consumption.EnergyOrPower[1] = Convert.ToDouble(tb2.Text); ;
            theData.Primary.Consumption.EnergyOrPower[2] = Convert.ToDouble(tb3.Text); ;
            theData.Primary.Consumption.EnergyOrPower[3] = Convert.ToDouble(tb4.Text); ;
            theData.Primary.Consumption.EnergyOrPower[4] = Convert.ToDouble(tb5.Text); ;
            theData.Primary.Consumption.EnergyOrPower[5] = Convert.ToDouble(tb6.Text); ;
            theData.Primary.Consumption.EnergyOrPower[6] = Convert.ToDouble(tb7.Text); ;
            theData.Primary.Consumption.EnergyOrPower[7] = Convert.ToDouble(tb8.Text); ;
            theData.Primary.Consumption.EnergyOrPower[8] = Convert.ToDouble(tb9.Text); ;
            theData.Primary.Consumption.EnergyOrPower[9] = Convert.ToDouble(tb10.Text); ;
            theData.Primary.Consumption.PricePerUnit[0] = Convert.ToDouble(tb11.Text);
            theData.Primary.Consumption.PricePerUnit[1] = Convert.ToDouble(tb12.Text);
            theData.Primary.Consumption.PricePerUnit[2] = Convert.ToDouble(tb13.Text);
            theData.Primary.Consumption.PricePerUnit[3] = Convert.ToDouble(tb14.Text);
            theData.Primary.Consumption.PricePerUnit[4] = Convert.ToDouble(tb15.Text);
            theData.Primary.Consumption.PricePerUnit[5] = Convert.ToDouble(tb16.Text);
            theData.Primary.Consumption.PricePerUnit[6] = Convert.ToDouble(tb17.Text);
            theData.Primary.Consumption.PricePerUnit[7] = Convert.ToDouble(tb18.Text);
            theData.Primary.Consumption.PricePerUnit[8] = Convert.ToDouble(tb19.Text);
            theData.Primary.Consumption.PricePerUnit[9] = Convert.ToDouble(tb20.Text);

            if (tb41.Text != "")    // This is taken to mean that NonPrimary is enabled
            {
                theData.NonPrimary.Consumption.EnergyOrPower[0] = Convert.ToDouble(tb41.Text);
                theData.NonPrimary.Consumption.EnergyOrPower[1] = Convert.ToDouble(tb42.Text);
                theData.NonPrimary.Consumption.EnergyOrPower[2] = Convert.ToDouble(tb43.Text);
                theData.NonPrimary.Consumption.EnergyOrPower[3] = Convert.ToDouble(tb44.Text);
                theData.NonPrimary.Consumption.EnergyOrPower[4] = Convert.ToDouble(tb45.Text);
                theData.NonPrimary.Consumption.EnergyOrPower[5] = Convert.ToDouble(tb46.Text);
                theData.NonPrimary.Consumption.EnergyOrPower[6] = Convert.ToDouble(tb47.Text);
                theData.NonPrimary.Consumption.EnergyOrPower[7] = Convert.ToDouble(tb48.Text);
                theData.NonPrimary.Consumption.EnergyOrPower[8] = Convert.ToDouble(tb49.Text);
                theData.NonPrimary.Consumption.EnergyOrPower[9] = Convert.ToDouble(tb50.Text);
                theData.NonPrimary.Consumption.PricePerUnit[0] = Convert.ToDouble(tb51.Text);
                theData.NonPrimary.Consumption.PricePerUnit[1] = Convert.ToDouble(tb52.Text);
                theData.NonPrimary.Consumption.PricePerUnit[2] = Convert.ToDouble(tb53.Text);
                theData.NonPrimary.Consumption.PricePerUnit[3] = Convert.ToDouble(tb54.Text);
                theData.NonPrimary.Consumption.PricePerUnit[4] = Convert.ToDouble(tb55.Text);
                theData.NonPrimary.Consumption.PricePerUnit[5] = Convert.ToDouble(tb56.Text);
                theData.NonPrimary.Consumption.PricePerUnit[6] = Convert.ToDouble(tb57.Text);
                theData.NonPrimary.Consumption.PricePerUnit[7] = Convert.ToDouble(tb58.Text);
                theData.NonPrimary.Consumption.PricePerUnit[8] = Convert.ToDouble(tb59.Text);
                theData.NonPrimary.Consumption.PricePerUnit[9] = Convert.ToDouble(tb60.Text);
            }
            else
            {
                // With no NonPrimary period, both NonPrimary consumption arrays are stored as zero
                // instead of keeping the values SetData copied or the Leave handlers wrote.
                theData.NonPrimary.Consumption.EnergyOrPower[0] = 0.0;
                theData.NonPrimary.Consumption.EnergyOrPower[1] = 0.0;
                theData.NonPrimary.Consumption.EnergyOrPower[2] = 0.0;
                theData.NonPrimary.Consumption.EnergyOrPower[3] = 0.0;
                theData.NonPrimary.Consumption.EnergyOrPower[4] = 0.0;
                theData.NonPrimary.Consumption.EnergyOrPower[5] = 0.0;
                theData.NonPrimary.Consumption.EnergyOrPower[6] = 0.0;
                theData.NonPrimary.Consumption.EnergyOrPower[7] = 0.0;
                theData.NonPrimary.Consumption.EnergyOrPower[8] = 0.0;
                theData.NonPrimary.Consumption.EnergyOrPower[9] = 0.0;
                theData.NonPrimary.Consumption.PricePerUnit[0] = 0.0;
                theData.NonPrimary.Consumption.PricePerUnit[1] = 0.0;
                theData.NonPrimary.Consumption.PricePerUnit[2] = 0.0;
                theData.NonPrimary.Consumption.PricePerUnit[3] = 0.0;
                theData.NonPrimary.Consumption.PricePerUnit[4] = 0.0;
                theData.NonPrimary.Consumption.PricePerUnit[5] = 0.0;
                theData.NonPrimary.Consumption.PricePerUnit[6] = 0.0;
                theData.NonPrimary.Consumption.PricePerUnit[7] = 0.0;
                theData.NonPrimary.Consumption.PricePerUnit[8] = 0.0;
                theData.NonPrimary.Consumption.PricePerUnit[9] = 0.0;
            }
        }
        /// <summary>
        /// setup and put the month names in each of the
        /// combo box selections and select the correct month
        /// as one of them
        /// </summary>
        private void setupcomboboxes()
        {
            // Clearing first keeps a second SetData call from appending another twelve months;
            // clearing also resets the selection to -1.
            cbFirstPrimary.Items.Clear();
            cbFirstPrimary.Items.Add("January");
            cbFirstPrimary.Items.Add("February");
            cbFirstPrimary.Items.Add("March");
            cbFirstPrimary.Items.Add("April");
            cbFirstPrimary.Items.Add("May");
            cbFirstPrimary.Items.Add("June");
            cbFirstPrimary.Items.Add("July");
            cbFirstPrimary.Items.Add("August");
            cbFirstPrimary.Items.Add("September");
            cbFirstPrimary.Items.Add("October");
            cbFirstPrimary.Items.Add("November");
            cbFirstPrimary.Items.Add("December");

            cbLastPrimary.Items.Clear();
            cbLastPrimary.Items.Add("January");
            cbLastPrimary.Items.Add("February");
            cbLastPrimary.Items.Add("March");
            cbLastPrimary.Items.Add("April");
            cbLastPrimary.Items.Add("May");
            cbLastPrimary.Items.Add("June");
            cbLastPrimary.Items.Add("July");
            cbLastPrimary.Items.Add("August");
            cbLastPrimary.Items.Add("September");
            cbLastPrimary.Items.Add("October");
            cbLastPrimary.Items.Add("November");
            cbLastPrimary.Items.Add("December");
            // StartPrimary 1 to 12 selects January to December. A value of 0 gives -1, meaning no
            // selection, and any other value makes the SelectedIndex setter throw
            // ArgumentOutOfRangeException. Each assignment that changes the index runs checkmonths
            // through the event, at first while cbLastPrimary is still unselected.
            cbFirstPrimary.SelectedIndex = theData.StartPrimary - 1;
            cbLastPrimary.SelectedIndex = theData.EndPrimary - 1;
        }


        /// <summary>
        /// A change of the first month decides again whether a NonPrimary period exists.
        /// </summary>
        private void cbFirstPrimary_SelectedIndexChanged(object sender, EventArgs e)
        {
            checkmonths();
        }

        /// <summary>
        /// Same check after a change of the last month; checkmonths always tests both selections
        /// together.
        /// </summary>
        private void cbLastPrimary_SelectedIndexChanged(object sender, EventArgs e)
        {
            checkmonths();
        }
        /// <summary>
        /// if the firstPrimary month equals the first and the lastPrimary month equals the last
        /// then disable and clear the nonprimary columns. Otherwise set them up.
        /// </summary>
        private void checkmonths()
        {
            // Only the exact pair January (index 0) and December (index 11) counts as a full
            // primary year. February to January also covers twelve months, but indexes 1 and 0
            // fail this test, so the NonPrimary columns stay enabled.
            if ((cbFirstPrimary.SelectedIndex == 0) && (cbLastPrimary.SelectedIndex == 11))
            {
                // Disables the NonPrimary row numbers and headings along with the boxes; label10
                // and label11, the NonPrimary unit labels, keep their state.
                label26.Enabled = false;
                label27.Enabled = false;
                label28.Enabled = false;
                label29.Enabled = false;
                label30.Enabled = false;
                label31.Enabled = false;
                label32.Enabled = false;
                label35.Enabled = false;
                label36.Enabled = false;
                label37.Enabled = false;
                label41.Enabled = false;
                label42.Enabled = false;
                tb41.Enabled = false;
                tb42.Enabled = false;
                tb43.Enabled = false;
                tb44.Enabled = false;
                tb45.Enabled = false;
                tb46.Enabled = false;
                tb47.Enabled = false;
                tb48.Enabled = false;
                tb49.Enabled = false;
                tb50.Enabled = false;
                tb51.Enabled = false;
                tb52.Enabled = false;
                tb53.Enabled = false;
                tb54.Enabled = false;
                tb55.Enabled = false;
                tb56.Enabled = false;
                tb57.Enabled = false;
                tb58.Enabled = false;
                tb59.Enabled = false;
                tb60.Enabled = false;
                // Emptying the text is what later makes CopyDataBack, through tb41, store zeros.
                // theData is not changed here, so selecting other months re-shows the earlier
                // NonPrimary values.
                tb41.Text = "";
                tb42.Text = "";
                tb43.Text = "";
                tb44.Text = "";
                tb45.Text = "";
                tb46.Text = "";
                tb47.Text = "";
                tb48.Text = "";
                tb49.Text = "";
                tb50.Text = "";
                tb51.Text = "";
                tb52.Text = "";
                tb53.Text = "";
                tb54.Text = "";
                tb55.Text = "";
                tb56.Text = "";
                tb57.Text = "";
                tb58.Text = "";
                tb59.Text = "";
                tb60.Text = "";
            }
            else
            {
                // Some month pair other than January to December is selected, so a NonPrimary
                // period exists and its labels and boxes become usable.
                label26.Enabled = true;
                label27.Enabled = true;
                label28.Enabled = true;
                label29.Enabled = true;
                label30.Enabled = true;
                label31.Enabled = true;
                label32.Enabled = true;
                label35.Enabled = true;
                label36.Enabled = true;
                label37.Enabled = true;
                label41.Enabled = true;
                label42.Enabled = true;
                tb41.Enabled = true;
                tb42.Enabled = true;
                tb43.Enabled = true;
                tb44.Enabled = true;
                tb45.Enabled = true;
                tb46.Enabled = true;
                tb47.Enabled = true;
                tb48.Enabled = true;
                tb49.Enabled = true;
                tb50.Enabled = true;
                tb51.Enabled = true;
                tb52.Enabled = true;
                tb53.Enabled = true;
                tb54.Enabled = true;
                tb55.Enabled = true;
                tb56.Enabled = true;
                tb57.Enabled = true;
                tb58.Enabled = true;
                tb59.Enabled = true;
                tb60.Enabled = true;
                // Refills from theData and overwrites whatever the boxes show. A value typed into
                // a NonPrimary box was already stored by that box's Leave handler, so it survives
                // this refresh.
                tb41.Text = theData.NonPrimary.Consumption.EnergyOrPower[0].ToString("f3");
                tb42.Text = theData.NonPrimary.Consumption.EnergyOrPower[1].ToString("f3");
                tb43.Text = theData.NonPrimary.Consumption.EnergyOrPower[2].ToString("f3");
                tb44.Text = theData.NonPrimary.Consumption.EnergyOrPower[3].ToString("f3");
                tb45.Text = theData.NonPrimary.Consumption.EnergyOrPower[4].ToString("f3");
                tb46.Text = theData.NonPrimary.Consumption.EnergyOrPower[5].ToString("f3");
                tb47.Text = theData.NonPrimary.Consumption.EnergyOrPower[6].ToString("f3");
                tb48.Text = theData.NonPrimary.Consumption.EnergyOrPower[7].ToString("f3");
                tb49.Text = theData.NonPrimary.Consumption.EnergyOrPower[8].ToString("f3");
                tb50.Text = theData.NonPrimary.Consumption.EnergyOrPower[9].ToString("f3");
                tb51.Text = theData.NonPrimary.Consumption.PricePerUnit[0].ToString("f3");
                tb52.Text = theData.NonPrimary.Consumption.PricePerUnit[1].ToString("f3");
                tb53.Text = theData.NonPrimary.Consumption.PricePerUnit[2].ToString("f3");
                tb54.Text = theData.NonPrimary.Consumption.PricePerUnit[3].ToString("f3");
                tb55.Text = theData.NonPrimary.Consumption.PricePerUnit[4].ToString("f3");
                tb56.Text = theData.NonPrimary.Consumption.PricePerUnit[5].ToString("f3");
                tb57.Text = theData.NonPrimary.Consumption.PricePerUnit[6].ToString("f3");
                tb58.Text = theData.NonPrimary.Consumption.PricePerUnit[7].ToString("f3");
                tb59.Text = theData.NonPrimary.Consumption.PricePerUnit[8].ToString("f3");
                tb60.Text = theData.NonPrimary.Consumption.PricePerUnit[9].ToString("f3");
            }
        }
        #region Methods to determine if the user input is OK
        private void OKbutton_Click(object sender, EventArgs e)
        {
            // CopyDataBack runs first, so OKtoggle becomes true only when every box converted
            // without throwing.
            CopyDataBack();
            OKtoggle = true;
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            // Cancel leaves theData as it is, except for NonPrimary values already stored by the
            // Leave handlers.
            OKtoggle = false;
        }

        private void tb41_Leave(object sender, EventArgs e)
        {
            // Stores the typed value into theData as soon as focus leaves the box, so checkmonths
            // can re-show it after the months change. Text that double.TryParse rejects, including
            // the empty text checkmonths writes, leaves the stored value unchanged.
            double d;
            if (double.TryParse(tb41.Text, out d)) theData.NonPrimary.Consumption.EnergyOrPower[0] = d;
        }

        private void tb42_Leave(object sender, EventArgs e)
        {
            // Same pattern for row 2 of the NonPrimary quantity column.
            double d;
            if (double.TryParse(tb42.Text, out d)) theData.NonPrimary.Consumption.EnergyOrPower[1] = d;
        }

        private void tb43_Leave(object sender, EventArgs e)
        {
            // Each box tbN from tb41 to tb50 writes NonPrimary.Consumption.EnergyOrPower[N-41].
            double d;
            if (double.TryParse(tb43.Text, out d)) theData.NonPrimary.Consumption.EnergyOrPower[2] = d;
        }

        private void tb44_Leave(object sender, EventArgs e)
        {
            double d;
            if (double.TryParse(tb44.Text, out d)) theData.NonPrimary.Consumption.EnergyOrPower[3] = d;
        }

        private void tb45_Leave(object sender, EventArgs e)
        {
            double d;
            if (double.TryParse(tb45.Text, out d)) theData.NonPrimary.Consumption.EnergyOrPower[4] = d;
        }

        private void tb46_Leave(object sender, EventArgs e)
        {
            double d;
            if (double.TryParse(tb46.Text, out d)) theData.NonPrimary.Consumption.EnergyOrPower[5] = d;
        }

        private void tb47_Leave(object sender, EventArgs e)
        {
            double d;
            if (double.TryParse(tb47.Text, out d)) theData.NonPrimary.Consumption.EnergyOrPower[6] = d;
        }

        private void tb48_Leave(object sender, EventArgs e)
        {
            double d;
            if (double.TryParse(tb48.Text, out d)) theData.NonPrimary.Consumption.EnergyOrPower[7] = d;
        }

        private void tb49_Leave(object sender, EventArgs e)
        {
            double d;
            if (double.TryParse(tb49.Text, out d)) theData.NonPrimary.Consumption.EnergyOrPower[8] = d;
        }

        private void tb50_Leave(object sender, EventArgs e)
        {
            double d;
            // Last quantity row: tb50 writes EnergyOrPower[9].
            if (double.TryParse(tb50.Text, out d)) theData.NonPrimary.Consumption.EnergyOrPower[9] = d;
        }

        private void tb51_Leave(object sender, EventArgs e)
        {
            double d;
            // Price column: tb51 to tb60 write NonPrimary.Consumption.PricePerUnit[0] to [9].
            // WinForms raises Leave before Validating, so these handlers run before the box's
            // range check.
            if (double.TryParse(tb51.Text, out d)) theData.NonPrimary.Consumption.PricePerUnit[0] = d;
        }

        private void tb52_Leave(object sender, EventArgs e)
        {
            double d;
            if (double.TryParse(tb52.Text, out d)) theData.NonPrimary.Consumption.PricePerUnit[1] = d;
        }

        private void tb53_Leave(object sender, EventArgs e)
        {
            double d;
            if (double.TryParse(tb53.Text, out d)) theData.NonPrimary.Consumption.PricePerUnit[2] = d;
        }

        private void tb54_Leave(object sender, EventArgs e)
        {
            double d;
            if (double.TryParse(tb54.Text, out d)) theData.NonPrimary.Consumption.PricePerUnit[3] = d;
        }

        private void tb55_Leave(object sender, EventArgs e)
        {
            double d;
            if (double.TryParse(tb55.Text, out d)) theData.NonPrimary.Consumption.PricePerUnit[4] = d;
        }

        private void tb56_Leave(object sender, EventArgs e)
        {
            double d;
            if (double.TryParse(tb56.Text, out d)) theData.NonPrimary.Consumption.PricePerUnit[5] = d;
        }

        private void tb57_Leave(object sender, EventArgs e)
        {
            double d;
            if (double.TryParse(tb57.Text, out d)) theData.NonPrimary.Consumption.PricePerUnit[6] = d;
        }

        private void tb58_Leave(object sender, EventArgs e)
        {
            double d;
            if (double.TryParse(tb58.Text, out d)) theData.NonPrimary.Consumption.PricePerUnit[7] = d;
        }

        private void tb59_Leave(object sender, EventArgs e)
        {
            double d;
            if (double.TryParse(tb59.Text, out d)) theData.NonPrimary.Consumption.PricePerUnit[8] = d;
        }

        private void tb60_Leave(object sender, EventArgs e)
        {
            double d;
            // Last NonPrimary price row: tb60 writes PricePerUnit[9].
            if (double.TryParse(tb60.Text, out d)) theData.NonPrimary.Consumption.PricePerUnit[9] = d;
        }

        private void FloatValidating1(object sender, CancelEventArgs e)
        {
            string errorMsg;
            // Minimum bill must lie in 0 to 9999.99 inclusive. On failure, e.Cancel keeps focus in
            // the box, all its text is selected so typing replaces it, and errorProvider1 shows
            // the message; 10000, for example, fails with Value is not in the range 0 to 9999.99.
            if (!ValidFloatValue(tbMinimumBill.Text, 0.0, 9999.99, out errorMsg))
            {
                e.Cancel = true;
                tbMinimumBill.Select(0, tbMinimumBill.Text.Length);

                this.errorProvider1.SetError(tbMinimumBill, errorMsg);
            }
        }

        private void FloatValidated1(object sender, System.EventArgs e)
        {
            // Validated follows only a Validating that was not cancelled, so the error icon is
            // removed once the value is accepted.
            errorProvider1.SetError(tbMinimumBill, "");
        }

        private void FloatValidating2(object sender, CancelEventArgs e)
        {
            string errorMsg;
            // Fuel adjustment accepts negatives in -99.9 to 999.9: -5 passes and -100 fails.
            if (!ValidFloatValue(tbFuelAdjustment.Text, -99.9, 999.9, out errorMsg))
            {
                e.Cancel = true;
                tbFuelAdjustment.Select(0, tbFuelAdjustment.Text.Length);

                this.errorProvider1.SetError(tbFuelAdjustment, errorMsg);
            }
        }

        private void FloatValidated2(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tbFuelAdjustment, "");
        }

        private void FloatValidating3(object sender, CancelEventArgs e)
        {
            string errorMsg;
            // Surcharge, labelled as a percentage, allows -9.9 to 99.9, so 100 fails.
            if (!ValidFloatValue(tbSurcharge.Text, -9.9, 99.9, out errorMsg))
            {
                e.Cancel = true;
                tbSurcharge.Select(0, tbSurcharge.Text.Length);

                this.errorProvider1.SetError(tbSurcharge, errorMsg);
            }
        }

        private void FloatValidated3(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tbSurcharge, "");
        }

        private void FloatValidating4(object sender, CancelEventArgs e)
        {
            string errorMsg;
            // Customer charge uses the same 0 to 9999.99 range as the minimum bill.
            if (!ValidFloatValue(tbCustomerCharge.Text, 0.0, 9999.99, out errorMsg))
            {
                e.Cancel = true;
                tbCustomerCharge.Select(0, tbCustomerCharge.Text.Length);

                this.errorProvider1.SetError(tbCustomerCharge, errorMsg);
            }
        }

        private void FloatValidated4(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tbCustomerCharge, "");
        }

        private void FloatValidating7(object sender, CancelEventArgs e)
        {
            string errorMsg;
            // Primary quantity boxes tb1 to tb10 (handlers 7 to 16) and price boxes tb11 to tb20
            // (handlers 17 to 26) all use 0 to 1E8, which the message prints as 100000000.
            if (!ValidFloatValue(tb1.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb1.Select(0, tb1.Text.Length);

                this.errorProvider1.SetError(tb1, errorMsg);
            }
        }

        private void FloatValidated7(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb1, "");
        }

        private void FloatValidating8(object sender, CancelEventArgs e)
        {
            string errorMsg;
            // Row 2 primary quantity, same range and same error handling as tb1.
            if (!ValidFloatValue(tb2.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb2.Select(0, tb2.Text.Length);

                this.errorProvider1.SetError(tb2, errorMsg);
            }
        }

        private void FloatValidated8(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb2, "");
        }

        private void FloatValidating9(object sender, CancelEventArgs e)
        {
            string errorMsg;
            if (!ValidFloatValue(tb3.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb3.Select(0, tb3.Text.Length);

                this.errorProvider1.SetError(tb3, errorMsg);
            }
        }

        private void FloatValidated9(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb3, "");
        }

        private void FloatValidating10(object sender, CancelEventArgs e)
        {
            string errorMsg;
            if (!ValidFloatValue(tb4.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb4.Select(0, tb4.Text.Length);

                this.errorProvider1.SetError(tb4, errorMsg);
            }
        }

        private void FloatValidated10(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb4, "");
        }

        private void FloatValidating11(object sender, CancelEventArgs e)
        {
            string errorMsg;
            if (!ValidFloatValue(tb5.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb5.Select(0, tb5.Text.Length);

                this.errorProvider1.SetError(tb5, errorMsg);
            }
        }

        private void FloatValidated11(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb5, "");
        }

        private void FloatValidating12(object sender, CancelEventArgs e)
        {
            string errorMsg;
            if (!ValidFloatValue(tb6.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb6.Select(0, tb6.Text.Length);

                this.errorProvider1.SetError(tb6, errorMsg);
            }
        }

        private void FloatValidated12(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb6, "");
        }

        private void FloatValidating13(object sender, CancelEventArgs e)
        {
            string errorMsg;
            if (!ValidFloatValue(tb7.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb7.Select(0, tb7.Text.Length);

                this.errorProvider1.SetError(tb7, errorMsg);
            }
        }

        private void FloatValidated13(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb7, "");
        }

        private void FloatValidating14(object sender, CancelEventArgs e)
        {
            string errorMsg;
            if (!ValidFloatValue(tb8.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb8.Select(0, tb8.Text.Length);

                this.errorProvider1.SetError(tb8, errorMsg);
            }
        }

        private void FloatValidated14(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb8, "");
        }

        private void FloatValidating15(object sender, CancelEventArgs e)
        {
            string errorMsg;
            if (!ValidFloatValue(tb9.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb9.Select(0, tb9.Text.Length);

                this.errorProvider1.SetError(tb9, errorMsg);
            }
        }

        private void FloatValidated15(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb9, "");
        }

        private void FloatValidating16(object sender, CancelEventArgs e)
        {
            string errorMsg;
            // Row 10, the last primary quantity box.
            if (!ValidFloatValue(tb10.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb10.Select(0, tb10.Text.Length);

                this.errorProvider1.SetError(tb10, errorMsg);
            }
        }

        private void FloatValidated16(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb10, "");
        }

        private void FloatValidating17(object sender, CancelEventArgs e)
        {
            string errorMsg;
            // First primary price box; prices share the quantity range 0 to 1E8.
            if (!ValidFloatValue(tb11.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb11.Select(0, tb11.Text.Length);

                this.errorProvider1.SetError(tb11, errorMsg);
            }
        }

        private void FloatValidated17(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb11, "");
        }

        private void FloatValidating18(object sender, CancelEventArgs e)
        {
            string errorMsg;
            if (!ValidFloatValue(tb12.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb12.Select(0, tb12.Text.Length);

                this.errorProvider1.SetError(tb12, errorMsg);
            }
        }

        private void FloatValidated18(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb12, "");
        }

        private void FloatValidating19(object sender, CancelEventArgs e)
        {
            string errorMsg;
            if (!ValidFloatValue(tb13.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb13.Select(0, tb13.Text.Length);

                this.errorProvider1.SetError(tb13, errorMsg);
            }
        }

        private void FloatValidated19(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb13, "");
        }

        private void FloatValidating20(object sender, CancelEventArgs e)
        {
            string errorMsg;
            if (!ValidFloatValue(tb14.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb14.Select(0, tb14.Text.Length);

                this.errorProvider1.SetError(tb14, errorMsg);
            }
        }

        private void FloatValidated20(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb14, "");
        }

        private void FloatValidating21(object sender, CancelEventArgs e)
        {
            string errorMsg;
            if (!ValidFloatValue(tb15.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb15.Select(0, tb15.Text.Length);

                this.errorProvider1.SetError(tb15, errorMsg);
            }
        }

        private void FloatValidated21(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb15, "");
        }

        private void FloatValidating22(object sender, CancelEventArgs e)
        {
            string errorMsg;
            if (!ValidFloatValue(tb16.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb16.Select(0, tb16.Text.Length);

                this.errorProvider1.SetError(tb16, errorMsg);
            }
        }

        private void FloatValidated22(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb16, "");
        }

        private void FloatValidating23(object sender, CancelEventArgs e)
        {
            string errorMsg;
            if (!ValidFloatValue(tb17.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb17.Select(0, tb17.Text.Length);

                this.errorProvider1.SetError(tb17, errorMsg);
            }
        }

        private void FloatValidated23(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb17, "");
        }

        private void FloatValidating24(object sender, CancelEventArgs e)
        {
            string errorMsg;
            if (!ValidFloatValue(tb18.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb18.Select(0, tb18.Text.Length);

                this.errorProvider1.SetError(tb18, errorMsg);
            }
        }

        private void FloatValidated24(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb18, "");
        }

        private void FloatValidating25(object sender, CancelEventArgs e)
        {
            string errorMsg;
            if (!ValidFloatValue(tb19.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb19.Select(0, tb19.Text.Length);

                this.errorProvider1.SetError(tb19, errorMsg);
            }
        }

        private void FloatValidated25(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb19, "");
        }

        private void FloatValidating26(object sender, CancelEventArgs e)
        {
            string errorMsg;
            // Row 10, the last primary price box.
            if (!ValidFloatValue(tb20.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb20.Select(0, tb20.Text.Length);

                this.errorProvider1.SetError(tb20, errorMsg);
            }
        }

        private void FloatValidated26(object sender, System.EventArgs e)
        {
            // Clears the error for the last primary price box once it has been accepted.
            errorProvider1.SetError(tb20, "");
        }

        private void FloatValidating47(object sender, CancelEventArgs e)
        {
            string errorMsg;
            // NonPrimary boxes tb41 to tb60 use handlers 47 to 66 with the same 0 to 1E8 range. An
            // empty box fails, so a NonPrimary box left blank while enabled cannot be left.
            if (!ValidFloatValue(tb41.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb41.Select(0, tb41.Text.Length);

                this.errorProvider1.SetError(tb41, errorMsg);
            }
        }

        private void FloatValidated47(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb41, "");
        }

        private void FloatValidating48(object sender, CancelEventArgs e)
        {
            string errorMsg;
            if (!ValidFloatValue(tb42.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb42.Select(0, tb42.Text.Length);

                this.errorProvider1.SetError(tb42, errorMsg);
            }
        }

        private void FloatValidated48(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb42, "");
        }

        private void FloatValidating49(object sender, CancelEventArgs e)
        {
            string errorMsg;
            if (!ValidFloatValue(tb43.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb43.Select(0, tb43.Text.Length);

                this.errorProvider1.SetError(tb43, errorMsg);
            }
        }

        private void FloatValidated49(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb43, "");
        }

        private void FloatValidating50(object sender, CancelEventArgs e)
        {
            string errorMsg;
            if (!ValidFloatValue(tb44.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb44.Select(0, tb44.Text.Length);

                this.errorProvider1.SetError(tb44, errorMsg);
            }
        }

        private void FloatValidated50(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb44, "");
        }

        private void FloatValidating51(object sender, CancelEventArgs e)
        {
            string errorMsg;
            if (!ValidFloatValue(tb45.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb45.Select(0, tb45.Text.Length);

                this.errorProvider1.SetError(tb45, errorMsg);
            }
        }

        private void FloatValidated51(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb45, "");
        }

        private void FloatValidating52(object sender, CancelEventArgs e)
        {
            string errorMsg;
            if (!ValidFloatValue(tb46.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb46.Select(0, tb46.Text.Length);

                this.errorProvider1.SetError(tb46, errorMsg);
            }
        }

        private void FloatValidated52(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb46, "");
        }

        private void FloatValidating53(object sender, CancelEventArgs e)
        {
            string errorMsg;
            if (!ValidFloatValue(tb47.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb47.Select(0, tb47.Text.Length);

                this.errorProvider1.SetError(tb47, errorMsg);
            }
        }

        private void FloatValidated53(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb47, "");
        }

        private void FloatValidating54(object sender, CancelEventArgs e)
        {
            string errorMsg;
            if (!ValidFloatValue(tb48.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb48.Select(0, tb48.Text.Length);

                this.errorProvider1.SetError(tb48, errorMsg);
            }
        }

        private void FloatValidated54(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb48, "");
        }

        private void FloatValidating55(object sender, CancelEventArgs e)
        {
            string errorMsg;
            if (!ValidFloatValue(tb49.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb49.Select(0, tb49.Text.Length);

                this.errorProvider1.SetError(tb49, errorMsg);
            }
        }

        private void FloatValidated55(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb49, "");
        }

        private void FloatValidating56(object sender, CancelEventArgs e)
        {
            string errorMsg;
            if (!ValidFloatValue(tb50.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb50.Select(0, tb50.Text.Length);

                this.errorProvider1.SetError(tb50, errorMsg);
            }
        }

        private void FloatValidated56(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb50, "");
        }

        private void FloatValidating57(object sender, CancelEventArgs e)
        {
            string errorMsg;
            // First NonPrimary price box, same range as the quantities.
            if (!ValidFloatValue(tb51.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb51.Select(0, tb51.Text.Length);

                this.errorProvider1.SetError(tb51, errorMsg);
            }
        }

        private void FloatValidated57(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb51, "");
        }

        private void FloatValidating58(object sender, CancelEventArgs e)
        {
            string errorMsg;
            if (!ValidFloatValue(tb52.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb52.Select(0, tb52.Text.Length);

                this.errorProvider1.SetError(tb52, errorMsg);
            }
        }

        private void FloatValidated58(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb52, "");
        }

        private void FloatValidating59(object sender, CancelEventArgs e)
        {
            string errorMsg;
            if (!ValidFloatValue(tb53.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb53.Select(0, tb53.Text.Length);

                this.errorProvider1.SetError(tb53, errorMsg);
            }
        }

        private void FloatValidated59(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb53, "");
        }

        private void FloatValidating60(object sender, CancelEventArgs e)
        {
            string errorMsg;
            if (!ValidFloatValue(tb54.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb54.Select(0, tb54.Text.Length);

                this.errorProvider1.SetError(tb54, errorMsg);
            }
        }

        private void FloatValidated60(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb54, "");
        }

        private void FloatValidating61(object sender, CancelEventArgs e)
        {
            string errorMsg;
            if (!ValidFloatValue(tb55.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb55.Select(0, tb55.Text.Length);

                this.errorProvider1.SetError(tb55, errorMsg);
            }
        }

        private void FloatValidated61(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb55, "");
        }

        private void FloatValidating62(object sender, CancelEventArgs e)
        {
            string errorMsg;
            if (!ValidFloatValue(tb56.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb56.Select(0, tb56.Text.Length);

                this.errorProvider1.SetError(tb56, errorMsg);
            }
        }

        private void FloatValidated62(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb56, "");
        }

        private void FloatValidating63(object sender, CancelEventArgs e)
        {
            string errorMsg;
            if (!ValidFloatValue(tb57.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb57.Select(0, tb57.Text.Length);

                this.errorProvider1.SetError(tb57, errorMsg);
            }
        }

        private void FloatValidated63(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb57, "");
        }

        private void FloatValidating64(object sender, CancelEventArgs e)
        {
            string errorMsg;
            if (!ValidFloatValue(tb58.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb58.Select(0, tb58.Text.Length);

                this.errorProvider1.SetError(tb58, errorMsg);
            }
        }

        private void FloatValidated64(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb58, "");
        }

        private void FloatValidating65(object sender, CancelEventArgs e)
        {
            string errorMsg;
            if (!ValidFloatValue(tb59.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb59.Select(0, tb59.Text.Length);

                this.errorProvider1.SetError(tb59, errorMsg);
            }
        }

        private void FloatValidated65(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb59, "");
        }

        private void FloatValidating66(object sender, CancelEventArgs e)
        {
            string errorMsg;
            // Last NonPrimary price box; its Validated handler below clears the error once it
            // passes.
            if (!ValidFloatValue(tb60.Text, 0.0, 1E8, out errorMsg))
            {
                e.Cancel = true;
                tb60.Select(0, tb60.Text.Length);

                this.errorProvider1.SetError(tb60, errorMsg);
            }
        }

        private void FloatValidated66(object sender, System.EventArgs e)
        {
            errorProvider1.SetError(tb60, "");
        }

        /// <summary>
        /// Determine if val can be converted a Double and ToString() >= min and <= max
        /// return a message it if is false. Check using the current culture
        /// </summary>
        /// <param name="val"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        public bool ValidFloatValue(string val, double min, double max, out string errorMessage)
        {
            // The same range message is built first and returned for all three failures: empty
            // text, unparsable text and a value outside min to max. Appending a double formats min
            // and max in the current culture.
            StringBuilder sb = new StringBuilder();
            sb.Append("Value is not in the range ");
            sb.Append(min);
            sb.Append(" to ");
            sb.Append(max);
            // Empty text is rejected before parsing, so a blank box never passes, even when 0 is
            // in range.
            if (val.Length == 0)
            {
                errorMessage = sb.ToString();
                return false;
            }
            double d;
            // NumberStyles.Float allows surrounding spaces, a leading sign, a decimal point and an
            // exponent but no thousands separators. So 1e3 parses as 1000, while 1,000 is rejected
            // where the comma separates thousands.
            if (!double.TryParse(val, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out d))
            {
                errorMessage = sb.ToString();
                return false;
            }
            double dt = Convert.ToDouble(val);
            // Both bounds are inclusive: with 0 to 9999.99, 9999.99 passes and 9999.991 fails.
            if ((dt < min) || (dt > max))
            {
                errorMessage = sb.ToString();
                return false;
            }
            else
            {
                // Success returns an empty message; the Validating handlers use the message only
                // on failure.
                errorMessage = "";
                return true;
            }
        }
        #endregion
        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is the container passed to the ErrorProvider in InitializeComponent, so
            // disposing it releases that provider when disposing is true.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Called in both cases so the base Form performs its own cleanup after the container.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.CButton = new System.Windows.Forms.Button();
            this.OKbutton = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.tb60 = new System.Windows.Forms.TextBox();
            this.tb59 = new System.Windows.Forms.TextBox();
            this.tb58 = new System.Windows.Forms.TextBox();
            this.tb57 = new System.Windows.Forms.TextBox();
            this.tb56 = new System.Windows.Forms.TextBox();
            this.tb55 = new System.Windows.Forms.TextBox();
            this.tb54 = new System.Windows.Forms.TextBox();
            this.tb53 = new System.Windows.Forms.TextBox();
            this.tb52 = new System.Windows.Forms.TextBox();
            this.tb51 = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.tb50 = new System.Windows.Forms.TextBox();
            this.tb49 = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.tb48 = new System.Windows.Forms.TextBox();
            this.tb47 = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.tb46 = new System.Windows.Forms.TextBox();
            this.tb45 = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.tb44 = new System.Windows.Forms.TextBox();
            this.tb43 = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.tb42 = new System.Windows.Forms.TextBox();
            this.tb41 = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.tb20 = new System.Windows.Forms.TextBox();
            this.tb19 = new System.Windows.Forms.TextBox();
            this.tb18 = new System.Windows.Forms.TextBox();
            this.tb17 = new System.Windows.Forms.TextBox();
            this.tb16 = new System.Windows.Forms.TextBox();
            this.tb15 = new System.Windows.Forms.TextBox();
            this.tb14 = new System.Windows.Forms.TextBox();
            this.tb13 = new System.Windows.Forms.TextBox();
            this.tb12 = new System.Windows.Forms.TextBox();
            this.tb11 = new System.Windows.Forms.TextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.tb10 = new System.Windows.Forms.TextBox();
            this.tb9 = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.tb8 = new System.Windows.Forms.TextBox();
            this.tb7 = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.tb6 = new System.Windows.Forms.TextBox();
            this.tb5 = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.tb4 = new System.Windows.Forms.TextBox();
            this.tb3 = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.tb2 = new System.Windows.Forms.TextBox();
            this.tb1 = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.cbLastPrimary = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.cbFirstPrimary = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.tbCustomerCharge = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tbSurcharge = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tbFuelAdjustment = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbMinimumBill = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbRateCode = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbRateName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // CButton
            // 
            this.CButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CButton.Location = new System.Drawing.Point(390, 508);
            this.CButton.Name = "CButton";
            this.CButton.Size = new System.Drawing.Size(88, 41);
            this.CButton.TabIndex = 211;
            this.CButton.Text = "Cancel";
            this.CButton.UseVisualStyleBackColor = true;
            this.CButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // OKbutton
            // 
            this.OKbutton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.OKbutton.Location = new System.Drawing.Point(198, 508);
            this.OKbutton.Name = "OKbutton";
            this.OKbutton.Size = new System.Drawing.Size(95, 41);
            this.OKbutton.TabIndex = 210;
            this.OKbutton.Text = "OK";
            this.OKbutton.UseVisualStyleBackColor = true;
            this.OKbutton.Click += new System.EventHandler(this.OKbutton_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.tb60);
            this.panel1.Controls.Add(this.tb59);
            this.panel1.Controls.Add(this.tb58);
            this.panel1.Controls.Add(this.tb57);
            this.panel1.Controls.Add(this.tb56);
            this.panel1.Controls.Add(this.tb55);
            this.panel1.Controls.Add(this.tb54);
            this.panel1.Controls.Add(this.tb53);
            this.panel1.Controls.Add(this.tb52);
            this.panel1.Controls.Add(this.tb51);
            this.panel1.Controls.Add(this.label26);
            this.panel1.Controls.Add(this.label27);
            this.panel1.Controls.Add(this.tb50);
            this.panel1.Controls.Add(this.tb49);
            this.panel1.Controls.Add(this.label28);
            this.panel1.Controls.Add(this.label29);
            this.panel1.Controls.Add(this.tb48);
            this.panel1.Controls.Add(this.tb47);
            this.panel1.Controls.Add(this.label30);
            this.panel1.Controls.Add(this.label31);
            this.panel1.Controls.Add(this.tb46);
            this.panel1.Controls.Add(this.tb45);
            this.panel1.Controls.Add(this.label32);
            this.panel1.Controls.Add(this.label35);
            this.panel1.Controls.Add(this.tb44);
            this.panel1.Controls.Add(this.tb43);
            this.panel1.Controls.Add(this.label36);
            this.panel1.Controls.Add(this.label37);
            this.panel1.Controls.Add(this.tb42);
            this.panel1.Controls.Add(this.tb41);
            this.panel1.Controls.Add(this.label41);
            this.panel1.Controls.Add(this.label42);
            this.panel1.Controls.Add(this.tb20);
            this.panel1.Controls.Add(this.tb19);
            this.panel1.Controls.Add(this.tb18);
            this.panel1.Controls.Add(this.tb17);
            this.panel1.Controls.Add(this.tb16);
            this.panel1.Controls.Add(this.tb15);
            this.panel1.Controls.Add(this.tb14);
            this.panel1.Controls.Add(this.tb13);
            this.panel1.Controls.Add(this.tb12);
            this.panel1.Controls.Add(this.tb11);
            this.panel1.Controls.Add(this.label53);
            this.panel1.Controls.Add(this.label52);
            this.panel1.Controls.Add(this.label48);
            this.panel1.Controls.Add(this.label49);
            this.panel1.Controls.Add(this.tb10);
            this.panel1.Controls.Add(this.tb9);
            this.panel1.Controls.Add(this.label38);
            this.panel1.Controls.Add(this.label39);
            this.panel1.Controls.Add(this.tb8);
            this.panel1.Controls.Add(this.tb7);
            this.panel1.Controls.Add(this.label43);
            this.panel1.Controls.Add(this.label44);
            this.panel1.Controls.Add(this.tb6);
            this.panel1.Controls.Add(this.tb5);
            this.panel1.Controls.Add(this.label33);
            this.panel1.Controls.Add(this.label34);
            this.panel1.Controls.Add(this.tb4);
            this.panel1.Controls.Add(this.tb3);
            this.panel1.Controls.Add(this.label23);
            this.panel1.Controls.Add(this.label22);
            this.panel1.Controls.Add(this.tb2);
            this.panel1.Controls.Add(this.tb1);
            this.panel1.Controls.Add(this.label18);
            this.panel1.Controls.Add(this.label17);
            this.panel1.Controls.Add(this.cbLastPrimary);
            this.panel1.Controls.Add(this.label16);
            this.panel1.Controls.Add(this.cbFirstPrimary);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Location = new System.Drawing.Point(12, 124);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(666, 378);
            this.panel1.TabIndex = 208;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(519, 97);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(86, 13);
            this.label10.TabIndex = 266;
            this.label10.Text = "cents/1000 cu ft";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(445, 97);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(55, 13);
            this.label11.TabIndex = 265;
            this.label11.Text = "1000 cu ft";
            // 
            // tb60
            // 
            this.tb60.Location = new System.Drawing.Point(522, 347);
            this.tb60.Name = "tb60";
            this.tb60.Size = new System.Drawing.Size(83, 20);
            this.tb60.TabIndex = 41;
            this.tb60.Validated += new System.EventHandler(this.FloatValidated66);
            this.tb60.Leave += new System.EventHandler(this.tb60_Leave);
            this.tb60.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating66);
            // 
            // tb59
            // 
            this.tb59.Location = new System.Drawing.Point(522, 321);
            this.tb59.Name = "tb59";
            this.tb59.Size = new System.Drawing.Size(83, 20);
            this.tb59.TabIndex = 40;
            this.tb59.Validated += new System.EventHandler(this.FloatValidated65);
            this.tb59.Leave += new System.EventHandler(this.tb59_Leave);
            this.tb59.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating65);
            // 
            // tb58
            // 
            this.tb58.Location = new System.Drawing.Point(522, 295);
            this.tb58.Name = "tb58";
            this.tb58.Size = new System.Drawing.Size(83, 20);
            this.tb58.TabIndex = 39;
            this.tb58.Validated += new System.EventHandler(this.FloatValidated64);
            this.tb58.Leave += new System.EventHandler(this.tb58_Leave);
            this.tb58.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating64);
            // 
            // tb57
            // 
            this.tb57.Location = new System.Drawing.Point(522, 269);
            this.tb57.Name = "tb57";
            this.tb57.Size = new System.Drawing.Size(83, 20);
            this.tb57.TabIndex = 38;
            this.tb57.Validated += new System.EventHandler(this.FloatValidated63);
            this.tb57.Leave += new System.EventHandler(this.tb57_Leave);
            this.tb57.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating63);
            // 
            // tb56
            // 
            this.tb56.Location = new System.Drawing.Point(522, 243);
            this.tb56.Name = "tb56";
            this.tb56.Size = new System.Drawing.Size(83, 20);
            this.tb56.TabIndex = 37;
            this.tb56.Validated += new System.EventHandler(this.FloatValidated62);
            this.tb56.Leave += new System.EventHandler(this.tb56_Leave);
            this.tb56.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating62);
            // 
            // tb55
            // 
            this.tb55.Location = new System.Drawing.Point(522, 217);
            this.tb55.Name = "tb55";
            this.tb55.Size = new System.Drawing.Size(83, 20);
            this.tb55.TabIndex = 36;
            this.tb55.Validated += new System.EventHandler(this.FloatValidated61);
            this.tb55.Leave += new System.EventHandler(this.tb55_Leave);
            this.tb55.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating61);
            // 
            // tb54
            // 
            this.tb54.Location = new System.Drawing.Point(522, 191);
            this.tb54.Name = "tb54";
            this.tb54.Size = new System.Drawing.Size(83, 20);
            this.tb54.TabIndex = 35;
            this.tb54.Validated += new System.EventHandler(this.FloatValidated60);
            this.tb54.Leave += new System.EventHandler(this.tb54_Leave);
            this.tb54.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating60);
            // 
            // tb53
            // 
            this.tb53.Location = new System.Drawing.Point(522, 165);
            this.tb53.Name = "tb53";
            this.tb53.Size = new System.Drawing.Size(83, 20);
            this.tb53.TabIndex = 34;
            this.tb53.Validated += new System.EventHandler(this.FloatValidated59);
            this.tb53.Leave += new System.EventHandler(this.tb53_Leave);
            this.tb53.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating59);
            // 
            // tb52
            // 
            this.tb52.Location = new System.Drawing.Point(522, 139);
            this.tb52.Name = "tb52";
            this.tb52.Size = new System.Drawing.Size(83, 20);
            this.tb52.TabIndex = 33;
            this.tb52.Validated += new System.EventHandler(this.FloatValidated58);
            this.tb52.Leave += new System.EventHandler(this.tb52_Leave);
            this.tb52.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating58);
            // 
            // tb51
            // 
            this.tb51.Location = new System.Drawing.Point(522, 113);
            this.tb51.Name = "tb51";
            this.tb51.Size = new System.Drawing.Size(83, 20);
            this.tb51.TabIndex = 32;
            this.tb51.Validated += new System.EventHandler(this.FloatValidated57);
            this.tb51.Leave += new System.EventHandler(this.tb51_Leave);
            this.tb51.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating57);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(404, 350);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(19, 13);
            this.label26.TabIndex = 250;
            this.label26.Text = "10";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(404, 324);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(13, 13);
            this.label27.TabIndex = 249;
            this.label27.Text = "9";
            // 
            // tb50
            // 
            this.tb50.Location = new System.Drawing.Point(434, 347);
            this.tb50.Name = "tb50";
            this.tb50.Size = new System.Drawing.Size(82, 20);
            this.tb50.TabIndex = 31;
            this.tb50.Validated += new System.EventHandler(this.FloatValidated56);
            this.tb50.Leave += new System.EventHandler(this.tb50_Leave);
            this.tb50.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating56);
            // 
            // tb49
            // 
            this.tb49.Location = new System.Drawing.Point(434, 321);
            this.tb49.Name = "tb49";
            this.tb49.Size = new System.Drawing.Size(82, 20);
            this.tb49.TabIndex = 30;
            this.tb49.Validated += new System.EventHandler(this.FloatValidated55);
            this.tb49.Leave += new System.EventHandler(this.tb49_Leave);
            this.tb49.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating55);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(404, 298);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(13, 13);
            this.label28.TabIndex = 246;
            this.label28.Text = "8";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(404, 272);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(13, 13);
            this.label29.TabIndex = 245;
            this.label29.Text = "7";
            // 
            // tb48
            // 
            this.tb48.Location = new System.Drawing.Point(434, 295);
            this.tb48.Name = "tb48";
            this.tb48.Size = new System.Drawing.Size(82, 20);
            this.tb48.TabIndex = 29;
            this.tb48.Validated += new System.EventHandler(this.FloatValidated54);
            this.tb48.Leave += new System.EventHandler(this.tb48_Leave);
            this.tb48.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating54);
            // 
            // tb47
            // 
            this.tb47.Location = new System.Drawing.Point(434, 269);
            this.tb47.Name = "tb47";
            this.tb47.Size = new System.Drawing.Size(82, 20);
            this.tb47.TabIndex = 28;
            this.tb47.Validated += new System.EventHandler(this.FloatValidated53);
            this.tb47.Leave += new System.EventHandler(this.tb47_Leave);
            this.tb47.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating53);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(404, 246);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(13, 13);
            this.label30.TabIndex = 242;
            this.label30.Text = "6";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(404, 220);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(13, 13);
            this.label31.TabIndex = 241;
            this.label31.Text = "5";
            // 
            // tb46
            // 
            this.tb46.Location = new System.Drawing.Point(434, 243);
            this.tb46.Name = "tb46";
            this.tb46.Size = new System.Drawing.Size(82, 20);
            this.tb46.TabIndex = 27;
            this.tb46.Validated += new System.EventHandler(this.FloatValidated52);
            this.tb46.Leave += new System.EventHandler(this.tb46_Leave);
            this.tb46.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating52);
            // 
            // tb45
            // 
            this.tb45.Location = new System.Drawing.Point(434, 217);
            this.tb45.Name = "tb45";
            this.tb45.Size = new System.Drawing.Size(82, 20);
            this.tb45.TabIndex = 26;
            this.tb45.Validated += new System.EventHandler(this.FloatValidated51);
            this.tb45.Leave += new System.EventHandler(this.tb45_Leave);
            this.tb45.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating51);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(404, 194);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(13, 13);
            this.label32.TabIndex = 238;
            this.label32.Text = "4";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(404, 168);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(13, 13);
            this.label35.TabIndex = 237;
            this.label35.Text = "3";
            // 
            // tb44
            // 
            this.tb44.Location = new System.Drawing.Point(434, 191);
            this.tb44.Name = "tb44";
            this.tb44.Size = new System.Drawing.Size(82, 20);
            this.tb44.TabIndex = 25;
            this.tb44.Validated += new System.EventHandler(this.FloatValidated50);
            this.tb44.Leave += new System.EventHandler(this.tb44_Leave);
            this.tb44.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating50);
            // 
            // tb43
            // 
            this.tb43.Location = new System.Drawing.Point(434, 165);
            this.tb43.Name = "tb43";
            this.tb43.Size = new System.Drawing.Size(82, 20);
            this.tb43.TabIndex = 24;
            this.tb43.Validated += new System.EventHandler(this.FloatValidated49);
            this.tb43.Leave += new System.EventHandler(this.tb43_Leave);
            this.tb43.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating49);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(404, 142);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(13, 13);
            this.label36.TabIndex = 234;
            this.label36.Text = "2";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(404, 116);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(13, 13);
            this.label37.TabIndex = 233;
            this.label37.Text = "1";
            // 
            // tb42
            // 
            this.tb42.Location = new System.Drawing.Point(434, 139);
            this.tb42.Name = "tb42";
            this.tb42.Size = new System.Drawing.Size(82, 20);
            this.tb42.TabIndex = 23;
            this.tb42.Validated += new System.EventHandler(this.FloatValidated48);
            this.tb42.Leave += new System.EventHandler(this.tb42_Leave);
            this.tb42.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating48);
            // 
            // tb41
            // 
            this.tb41.Location = new System.Drawing.Point(434, 113);
            this.tb41.Name = "tb41";
            this.tb41.Size = new System.Drawing.Size(82, 20);
            this.tb41.TabIndex = 22;
            this.tb41.Validated += new System.EventHandler(this.FloatValidated47);
            this.tb41.Leave += new System.EventHandler(this.tb41_Leave);
            this.tb41.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating47);
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(477, 74);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(98, 13);
            this.label41.TabIndex = 229;
            this.label41.Text = "Consumption Steps\r\n";
            this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(476, 46);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(99, 13);
            this.label42.TabIndex = 228;
            this.label42.Text = "NonPrimary Months";
            // 
            // tb20
            // 
            this.tb20.Location = new System.Drawing.Point(184, 347);
            this.tb20.Name = "tb20";
            this.tb20.Size = new System.Drawing.Size(83, 20);
            this.tb20.TabIndex = 21;
            this.tb20.Validated += new System.EventHandler(this.FloatValidated26);
            this.tb20.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating26);
            // 
            // tb19
            // 
            this.tb19.Location = new System.Drawing.Point(184, 321);
            this.tb19.Name = "tb19";
            this.tb19.Size = new System.Drawing.Size(83, 20);
            this.tb19.TabIndex = 20;
            this.tb19.Validated += new System.EventHandler(this.FloatValidated25);
            this.tb19.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating25);
            // 
            // tb18
            // 
            this.tb18.Location = new System.Drawing.Point(184, 295);
            this.tb18.Name = "tb18";
            this.tb18.Size = new System.Drawing.Size(83, 20);
            this.tb18.TabIndex = 19;
            this.tb18.Validated += new System.EventHandler(this.FloatValidated24);
            this.tb18.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating24);
            // 
            // tb17
            // 
            this.tb17.Location = new System.Drawing.Point(184, 269);
            this.tb17.Name = "tb17";
            this.tb17.Size = new System.Drawing.Size(83, 20);
            this.tb17.TabIndex = 18;
            this.tb17.Validated += new System.EventHandler(this.FloatValidated23);
            this.tb17.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating23);
            // 
            // tb16
            // 
            this.tb16.Location = new System.Drawing.Point(184, 243);
            this.tb16.Name = "tb16";
            this.tb16.Size = new System.Drawing.Size(83, 20);
            this.tb16.TabIndex = 17;
            this.tb16.Validated += new System.EventHandler(this.FloatValidated22);
            this.tb16.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating22);
            // 
            // tb15
            // 
            this.tb15.Location = new System.Drawing.Point(184, 217);
            this.tb15.Name = "tb15";
            this.tb15.Size = new System.Drawing.Size(83, 20);
            this.tb15.TabIndex = 16;
            this.tb15.Validated += new System.EventHandler(this.FloatValidated21);
            this.tb15.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating21);
            // 
            // tb14
            // 
            this.tb14.Location = new System.Drawing.Point(184, 191);
            this.tb14.Name = "tb14";
            this.tb14.Size = new System.Drawing.Size(83, 20);
            this.tb14.TabIndex = 15;
            this.tb14.Validated += new System.EventHandler(this.FloatValidated20);
            this.tb14.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating20);
            // 
            // tb13
            // 
            this.tb13.Location = new System.Drawing.Point(184, 165);
            this.tb13.Name = "tb13";
            this.tb13.Size = new System.Drawing.Size(83, 20);
            this.tb13.TabIndex = 14;
            this.tb13.Validated += new System.EventHandler(this.FloatValidated19);
            this.tb13.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating19);
            // 
            // tb12
            // 
            this.tb12.Location = new System.Drawing.Point(184, 139);
            this.tb12.Name = "tb12";
            this.tb12.Size = new System.Drawing.Size(83, 20);
            this.tb12.TabIndex = 13;
            this.tb12.Validated += new System.EventHandler(this.FloatValidated18);
            this.tb12.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating18);
            // 
            // tb11
            // 
            this.tb11.Location = new System.Drawing.Point(184, 113);
            this.tb11.Name = "tb11";
            this.tb11.Size = new System.Drawing.Size(83, 20);
            this.tb11.TabIndex = 12;
            this.tb11.Validated += new System.EventHandler(this.FloatValidated17);
            this.tb11.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating17);
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(181, 97);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(86, 13);
            this.label53.TabIndex = 106;
            this.label53.Text = "cents/1000 cu ft";
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(109, 97);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(55, 13);
            this.label52.TabIndex = 105;
            this.label52.Text = "1000 cu ft";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(67, 350);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(19, 13);
            this.label48.TabIndex = 99;
            this.label48.Text = "10";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(67, 324);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(13, 13);
            this.label49.TabIndex = 98;
            this.label49.Text = "9";
            // 
            // tb10
            // 
            this.tb10.Location = new System.Drawing.Point(95, 347);
            this.tb10.Name = "tb10";
            this.tb10.Size = new System.Drawing.Size(83, 20);
            this.tb10.TabIndex = 11;
            this.tb10.Validated += new System.EventHandler(this.FloatValidated16);
            this.tb10.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating16);
            // 
            // tb9
            // 
            this.tb9.Location = new System.Drawing.Point(95, 321);
            this.tb9.Name = "tb9";
            this.tb9.Size = new System.Drawing.Size(83, 20);
            this.tb9.TabIndex = 10;
            this.tb9.Validated += new System.EventHandler(this.FloatValidated15);
            this.tb9.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating15);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(67, 298);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(13, 13);
            this.label38.TabIndex = 86;
            this.label38.Text = "8";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(67, 272);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(13, 13);
            this.label39.TabIndex = 85;
            this.label39.Text = "7";
            // 
            // tb8
            // 
            this.tb8.Location = new System.Drawing.Point(95, 295);
            this.tb8.Name = "tb8";
            this.tb8.Size = new System.Drawing.Size(83, 20);
            this.tb8.TabIndex = 9;
            this.tb8.Validated += new System.EventHandler(this.FloatValidated14);
            this.tb8.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating14);
            // 
            // tb7
            // 
            this.tb7.Location = new System.Drawing.Point(95, 269);
            this.tb7.Name = "tb7";
            this.tb7.Size = new System.Drawing.Size(83, 20);
            this.tb7.TabIndex = 8;
            this.tb7.Validated += new System.EventHandler(this.FloatValidated13);
            this.tb7.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating13);
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(67, 246);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(13, 13);
            this.label43.TabIndex = 73;
            this.label43.Text = "6";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(67, 220);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(13, 13);
            this.label44.TabIndex = 72;
            this.label44.Text = "5";
            // 
            // tb6
            // 
            this.tb6.Location = new System.Drawing.Point(95, 243);
            this.tb6.Name = "tb6";
            this.tb6.Size = new System.Drawing.Size(83, 20);
            this.tb6.TabIndex = 7;
            this.tb6.Validated += new System.EventHandler(this.FloatValidated12);
            this.tb6.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating12);
            // 
            // tb5
            // 
            this.tb5.Location = new System.Drawing.Point(95, 217);
            this.tb5.Name = "tb5";
            this.tb5.Size = new System.Drawing.Size(83, 20);
            this.tb5.TabIndex = 6;
            this.tb5.Validated += new System.EventHandler(this.FloatValidated11);
            this.tb5.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating11);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(67, 194);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(13, 13);
            this.label33.TabIndex = 60;
            this.label33.Text = "4";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(67, 168);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(13, 13);
            this.label34.TabIndex = 59;
            this.label34.Text = "3";
            // 
            // tb4
            // 
            this.tb4.Location = new System.Drawing.Point(95, 191);
            this.tb4.Name = "tb4";
            this.tb4.Size = new System.Drawing.Size(83, 20);
            this.tb4.TabIndex = 5;
            this.tb4.Validated += new System.EventHandler(this.FloatValidated10);
            this.tb4.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating10);
            // 
            // tb3
            // 
            this.tb3.Location = new System.Drawing.Point(95, 165);
            this.tb3.Name = "tb3";
            this.tb3.Size = new System.Drawing.Size(83, 20);
            this.tb3.TabIndex = 4;
            this.tb3.Validated += new System.EventHandler(this.FloatValidated9);
            this.tb3.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating9);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(67, 142);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(13, 13);
            this.label23.TabIndex = 36;
            this.label23.Text = "2";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(67, 116);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(13, 13);
            this.label22.TabIndex = 35;
            this.label22.Text = "1";
            // 
            // tb2
            // 
            this.tb2.Location = new System.Drawing.Point(95, 139);
            this.tb2.Name = "tb2";
            this.tb2.Size = new System.Drawing.Size(83, 20);
            this.tb2.TabIndex = 3;
            this.tb2.Validated += new System.EventHandler(this.FloatValidated8);
            this.tb2.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating8);
            // 
            // tb1
            // 
            this.tb1.Location = new System.Drawing.Point(95, 113);
            this.tb1.Name = "tb1";
            this.tb1.Size = new System.Drawing.Size(83, 20);
            this.tb1.TabIndex = 2;
            this.tb1.Validated += new System.EventHandler(this.FloatValidated7);
            this.tb1.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating7);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(137, 74);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(98, 13);
            this.label18.TabIndex = 27;
            this.label18.Text = "Consumption Steps\r\n";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(147, 46);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(79, 13);
            this.label17.TabIndex = 26;
            this.label17.Text = "Primary Months";
            // 
            // cbLastPrimary
            // 
            this.cbLastPrimary.FormattingEnabled = true;
            this.cbLastPrimary.Location = new System.Drawing.Point(453, 7);
            this.cbLastPrimary.Name = "cbLastPrimary";
            this.cbLastPrimary.Size = new System.Drawing.Size(199, 21);
            this.cbLastPrimary.TabIndex = 1;
            this.cbLastPrimary.SelectedIndexChanged += new System.EventHandler(this.cbLastPrimary_SelectedIndexChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(350, 10);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(97, 13);
            this.label16.TabIndex = 24;
            this.label16.Text = "Last Primary Month";
            // 
            // cbFirstPrimary
            // 
            this.cbFirstPrimary.FormattingEnabled = true;
            this.cbFirstPrimary.Location = new System.Drawing.Point(108, 7);
            this.cbFirstPrimary.Name = "cbFirstPrimary";
            this.cbFirstPrimary.Size = new System.Drawing.Size(202, 21);
            this.cbFirstPrimary.TabIndex = 0;
            this.cbFirstPrimary.SelectedIndexChanged += new System.EventHandler(this.cbFirstPrimary_SelectedIndexChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 10);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(96, 13);
            this.label15.TabIndex = 22;
            this.label15.Text = "First Primary Month";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.label12);
            this.panel2.Controls.Add(this.tbCustomerCharge);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.tbSurcharge);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.tbFuelAdjustment);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.tbMinimumBill);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.tbRateCode);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.tbRateName);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Location = new System.Drawing.Point(12, 12);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(666, 106);
            this.panel2.TabIndex = 207;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(605, 79);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(47, 13);
            this.label12.TabIndex = 19;
            this.label12.Text = "$/month";
            // 
            // tbCustomerCharge
            // 
            this.tbCustomerCharge.Location = new System.Drawing.Point(479, 76);
            this.tbCustomerCharge.Name = "tbCustomerCharge";
            this.tbCustomerCharge.Size = new System.Drawing.Size(120, 20);
            this.tbCustomerCharge.TabIndex = 5;
            this.tbCustomerCharge.Validated += new System.EventHandler(this.FloatValidated4);
            this.tbCustomerCharge.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating4);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(350, 79);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(88, 13);
            this.label9.TabIndex = 13;
            this.label9.Text = "Customer Charge";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(607, 55);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(15, 13);
            this.label8.TabIndex = 12;
            this.label8.Text = "%";
            // 
            // tbSurcharge
            // 
            this.tbSurcharge.Location = new System.Drawing.Point(479, 50);
            this.tbSurcharge.Name = "tbSurcharge";
            this.tbSurcharge.Size = new System.Drawing.Size(120, 20);
            this.tbSurcharge.TabIndex = 4;
            this.tbSurcharge.Validated += new System.EventHandler(this.FloatValidated3);
            this.tbSurcharge.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating3);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(352, 53);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 13);
            this.label7.TabIndex = 10;
            this.label7.Text = "Surcharge";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(254, 79);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(86, 13);
            this.label6.TabIndex = 9;
            this.label6.Text = "cents/1000 cu ft";
            // 
            // tbFuelAdjustment
            // 
            this.tbFuelAdjustment.Location = new System.Drawing.Point(128, 76);
            this.tbFuelAdjustment.Name = "tbFuelAdjustment";
            this.tbFuelAdjustment.Size = new System.Drawing.Size(118, 20);
            this.tbFuelAdjustment.TabIndex = 3;
            this.tbFuelAdjustment.Validated += new System.EventHandler(this.FloatValidated2);
            this.tbFuelAdjustment.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating2);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(11, 79);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(82, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Fuel Adjustment";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(257, 53);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "$/month";
            // 
            // tbMinimumBill
            // 
            this.tbMinimumBill.Location = new System.Drawing.Point(128, 50);
            this.tbMinimumBill.Name = "tbMinimumBill";
            this.tbMinimumBill.Size = new System.Drawing.Size(120, 20);
            this.tbMinimumBill.TabIndex = 2;
            this.tbMinimumBill.Validated += new System.EventHandler(this.FloatValidated1);
            this.tbMinimumBill.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating1);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Minimum Bill";
            // 
            // tbRateCode
            // 
            this.tbRateCode.Location = new System.Drawing.Point(420, 8);
            this.tbRateCode.Name = "tbRateCode";
            this.tbRateCode.Size = new System.Drawing.Size(234, 20);
            this.tbRateCode.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(352, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Rate Code:";
            // 
            // tbRateName
            // 
            this.tbRateName.Location = new System.Drawing.Point(81, 8);
            this.tbRateName.Name = "tbRateName";
            this.tbRateName.Size = new System.Drawing.Size(231, 20);
            this.tbRateName.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Rate Name:";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // GasRateForm
            // 
            this.AcceptButton = this.OKbutton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.CButton;
            this.ClientSize = new System.Drawing.Size(690, 555);
            this.Controls.Add(this.CButton);
            this.Controls.Add(this.OKbutton);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GasRateForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Natural Gas Rate";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
