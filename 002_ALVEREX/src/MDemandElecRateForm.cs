/*
 * Lets the user view and edit a monthly demand electric rate held in a UtilityRates object.
 * SetData copies the caller's values into a private instance, CopyDataIn formats them into the
 * text boxes and month combo boxes, and GetData hands that same instance back. Clicking OK runs
 * CopyDataBack, which parses every box back into the instance and only then sets OKtoggle, so
 * OKtoggle is the caller's signal that the edit was accepted. The ten primary steps are always
 * shown, while checkmonths disables and blanks the ten non-primary steps when January to December
 * is chosen and refills them from the stored data otherwise. Each numeric box has a Validating
 * handler that calls ValidFloatValue with its own range and keeps focus in the box until the text
 * parses within range, and the non-primary boxes also store their value on Leave so it survives
 * that blanking and refilling.
 */
using System;
using System.Windows.Forms;
using ZoneLoadsLib;

namespace ALVEREX
{
    public partial class MDemandElecRateForm : Form
    {
        /// <summary>
        /// Set to false by SetData and by the Cancel handler, and set to true only after
        /// CopyDataBack finishes without throwing; callers read it after the dialog closes to
        /// decide whether GetData's result holds an accepted edit.
        /// </summary>
        public bool OKtoggle;

        // monthly demand
        private UtilityRates theData = new UtilityRates();

        /// <summary>
        /// Only builds the controls and wires their events. SetData must be called before the form
        /// is shown, because until then the combo boxes hold no months and the text boxes are
        /// empty, and empty text cannot be parsed when OK runs CopyDataBack.
        /// </summary>
        public MDemandElecRateForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the caller's rate field by field into the form's own instance rather than keeping
        /// the caller's object, so edits made here are not written into inData. The loop over
        /// indices 0 to 9 requires every step array on both objects to hold at least ten entries.
        /// Demand steps are copied even though no box shows them, so they pass through to GetData
        /// unchanged.
        /// </summary>
        public void SetData(UtilityRates inData)
        {
            // Of these identity fields only RateCode and RateDescription are displayed;
            // UtilityType and RateType are carried across so the returned object keeps them.
            theData.UtilityType = inData.UtilityType;
            theData.RateCode = inData.RateCode;
            theData.RateDescription = inData.RateDescription;
            theData.RateType = inData.RateType;
            // calcs
            theData.CapacityCharge = inData.CapacityCharge;
            theData.MinimumBill = inData.MinimumBill;
            theData.FuelAdjustment = inData.FuelAdjustment;
            theData.Surcharge = inData.Surcharge;
            theData.CustomerCharge = inData.CustomerCharge;
            theData.TransformationCharge = inData.TransformationCharge;
            // HasTransformationCharge and RatchetRate have no control on this form and are copied
            // only so GetData returns them as they were received.
            theData.HasTransformationCharge = inData.HasTransformationCharge;
            theData.RatchetRate = inData.RatchetRate;
            // primary
            theData.StartPrimary = inData.StartPrimary;
            // StartPrimary and EndPrimary are month numbers 1 to 12; setupcomboboxes subtracts one
            // to get the combo index, so 0 shows no selection, while a value below 0 or above 12
            // makes that assignment throw ArgumentOutOfRangeException.
            theData.EndPrimary = inData.EndPrimary; 
            for (int i = 0; i < 10; i++)
            {
                // Index i of EnergyOrPower and PricePerUnit belong together as one step: the
                // amount of that step and its price.
                theData.Primary.Consumption.EnergyOrPower[i] = inData.Primary.Consumption.EnergyOrPower[i];
                theData.Primary.Consumption.PricePerUnit[i] = inData.Primary.Consumption.PricePerUnit[i];
                theData.Primary.Demand.EnergyOrPower[i] = inData.Primary.Demand.EnergyOrPower[i];
                theData.Primary.Demand.PricePerUnit[i] = inData.Primary.Demand.PricePerUnit[i];
                theData.NonPrimary.Consumption.EnergyOrPower[i] = inData.NonPrimary.Consumption.EnergyOrPower[i];
                theData.NonPrimary.Consumption.PricePerUnit[i] = inData.NonPrimary.Consumption.PricePerUnit[i];
                theData.NonPrimary.Demand.EnergyOrPower[i] = inData.NonPrimary.Demand.EnergyOrPower[i];
                theData.NonPrimary.Demand.PricePerUnit[i] = inData.NonPrimary.Demand.PricePerUnit[i];
            }
            // The demand schedule in inData is not carried over; the form's copy gets a fresh
            // ElectricDemandDatas instead.
            theData.DemandSched = new ElectricDemandDatas();
            // Sets every PeakSetting entry to 0, looping 12 by 3 by 24, which is 864 entries, so
            // the returned rate carries a zeroed schedule whatever the input held.
            for (int m = 0; m < 12; m++)
                for (int ap=0; ap<3; ap++)
                    for (int h = 0; h < 24; h++)
                        theData.DemandSched.PeakSetting[m, ap, h] = 0;

            // Cleared before display so that a form given new data does not still report an OK
            // from an earlier edit.
            OKtoggle = false;
            // Must run after theData is fully filled, since CopyDataIn and the checkmonths calls
            // it triggers read every displayed value from theData.
            CopyDataIn();
        }

        /// <summary>
        /// Returns the form's own instance, not a copy, so the caller and the form share it. It
        /// holds the values from the last CopyDataBack plus any non-primary values stored by the
        /// Leave handlers, which is why OKtoggle should be checked before using it.
        /// </summary>
        public UtilityRates GetData()
        {
            return (theData);
        }

        /// <summary>
        /// Fills the controls from theData. Numbers use the "f3" format, three decimals with the
        /// current culture's separator, so 12.5 is shown as 12.500 and 0 as 0.000; these strings
        /// parse back to the same value within three decimals.
        /// </summary>
        private void CopyDataIn()
        {
            tbRateName.Text = theData.RateDescription;
            tbRateCode.Text = theData.RateCode;
            // The six rate-level charges go into the upper panel's boxes in the same order their
            // Validating handlers are numbered, FloatValidating1 to FloatValidating6.
            tbMinimumBill.Text = theData.MinimumBill.ToString("f3");
            tbFuelAdjustment.Text = theData.FuelAdjustment.ToString("f3");
            tbSurcharge.Text = theData.Surcharge.ToString("f3");
            tbCustomerCharge.Text = theData.CustomerCharge.ToString("f3");
            tbCapacityCharge.Text = theData.CapacityCharge.ToString("f3");
            tbTransformationCharge.Text = theData.TransformationCharge.ToString("f3");

            // Setting the combo indexes inside setupcomboboxes can raise SelectedIndexChanged, so
            // checkmonths may already run here, before the primary boxes below are filled; it
            // touches only the non-primary boxes, so this order is harmless.
            setupcomboboxes();

            #region Primary
            // tb1 to tb10 hold the primary step amounts (the kWh column) and tb11 to tb20 the
            // matching prices (the cents/kWh column); array index i pairs tb(i+1) with tb(i+11).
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
            #endregion
            // Called explicitly so the non-primary boxes match the final month selection without
            // depending on whether the SelectedIndexChanged events fired during setupcomboboxes.
            checkmonths();
        }// end CopyDataIn()

        private void CopyDataBack()
        {
            #region add quotes
            string rateName = tbRateName.Text;
            string withOpeningQuote;
            // Makes the description start with a single quote. The Length test comes first so
            // Substring(0, 1) is never tried on an empty name; an empty name becomes just one
            // quote character here.
            if (rateName.Length == 0 || rateName.Substring(0, 1) != "'")
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append("'");
                sb.Append(rateName);
                withOpeningQuote = sb.ToString();
            }
            else
                withOpeningQuote = rateName;
            string quotedName;
            // withOpeningQuote always has at least one character here, so Substring(Length - 1, 1) stays in
            // range.
            if (withOpeningQuote.Substring(withOpeningQuote.Length - 1, 1) != "'")
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(withOpeningQuote);
                sb.Append("'");
                quotedName = sb.ToString();
            }
            else
                quotedName = withOpeningQuote;
            // Worked cases: Rate A becomes 'Rate A', a name typed as 'Rate A becomes 'Rate A', a
            // name already quoted at both ends is stored as typed, and an empty box is stored as a
            // single quote because that one character already counts as the closing quote.
            theData.RateDescription = quotedName;
            #endregion
            // These six boxes were range-checked by their Validating handlers: minimum bill and
            // customer charge 0 to 9999.99, fuel adjustment -99.9 to 999.9, surcharge -9.9 to
            // 99.9, capacity and transformation charges 0 to 999.99.
            theData.MinimumBill = Convert.ToDouble(tbMinimumBill.Text);
            theData.FuelAdjustment = Convert.ToDouble(tbFuelAdjustment.Text);
            theData.Surcharge = Convert.ToDouble(tbSurcharge.Text);
            theData.CustomerCharge = Convert.ToDouble(tbCustomerCharge.Text);
            theData.CapacityCharge = Convert.ToDouble(tbCapacityCharge.Text);
            theData.TransformationCharge = Convert.ToDouble(tbTransformationCharge.Text);
            // Combo index 0 to 11 becomes month 1 to 12, the inverse of setupcomboboxes, so index
            // 2 (March) is stored as 3; with no selection the index is -1 and 0 is stored.
            theData.StartPrimary = cbFirstPrimary.SelectedIndex + 1;
            theData.EndPrimary = cbLastPrimary.SelectedIndex + 1;

            #region Primary
            // The primary boxes have no Leave handlers, so their values reach theData only here
            // when OK is clicked.
            theData.Primary.Consumption.EnergyOrPower[0] = Convert.ToDouble(tb1.Text);
            theData.Primary.Consumption.EnergyOrPower[1] = Convert.ToDouble(tb2.Text);
            theData.Primary.Consumption.EnergyOrPower[2] = Convert.ToDouble(tb3.Text);
            theData.Primary.Consumption.EnergyOrPower[3] = Convert.ToDouble(tb4.Text);
            theData.Primary.Consumption.EnergyOrPower[4] = Convert.ToDouble(tb5.Text);
            theData.Primary.Consumption.EnergyOrPower[5] = Convert.ToDouble(tb6.Text);
            theData.Primary.Consumption.EnergyOrPower[6] = Convert.ToDouble(tb7.Text);
            theData.Primary.Consumption.EnergyOrPower[7] = Convert.ToDouble(tb8.Text);
            theData.Primary.Consumption.EnergyOrPower[8] = Convert.ToDouble(tb9.Text);
            theData.Primary.Consumption.EnergyOrPower[9] = Convert.ToDouble(tb10.Text);


            // Prices are stored exactly as typed, with no unit conversion; the displayed unit is
            // cents/kWh.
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
            #endregion
            #region Nonprimary
            // tb41 stands for the whole non-primary block: checkmonths blanks and disables all
            // twenty boxes together when January to December is chosen, so an empty tb41 means the
            // block is switched off and every non-primary step and price is set to 0, while text
            // in tb41 means all twenty boxes are parsed.
            if (tb41.Text != "")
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
                // Zeroing also overwrites any values the Leave handlers stored earlier, so a rate
                // saved with all twelve months primary keeps no non-primary consumption steps; the
                // non-primary demand steps are not touched.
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
            #endregion
        }// end CopyDataBack()

        /// <summary>
        /// Adds the twelve month names to each combo box in calendar order, so an item's index is
        /// its month number minus one, then selects the months stored in theData. Assigning
        /// SelectedIndex a new value raises SelectedIndexChanged and so runs checkmonths; at the
        /// first assignment cbLastPrimary has no selection yet, so that call takes checkmonths'
        /// enabling branch.
        /// </summary>
        private void setupcomboboxes()
        {
            #region Add Items to Combo Boxes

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

            // StartPrimary 5 selects index 4, May; the assignment throws
            // ArgumentOutOfRangeException for an index below -1 or above 11.
            cbFirstPrimary.SelectedIndex = theData.StartPrimary - 1;
            cbLastPrimary.SelectedIndex = theData.EndPrimary - 1;
            #endregion
        } // end setupcomboboxes()

        /// <summary>
        /// Re-evaluates the non-primary block whenever the first month changes, including the
        /// changes made by setupcomboboxes while loading.
        /// </summary>
        private void cbFirstPrimary_SelectedIndexChanged(object sender, EventArgs e)
        {
            checkmonths();
        }

        /// <summary>
        /// Both ends of the month range feed the single test in checkmonths, so a change to either
        /// one can switch the non-primary block on or off.
        /// </summary>
        private void cbLastPrimary_SelectedIndexChanged(object sender, EventArgs e)
        {
            checkmonths();
        }

        /// <summary>
        /// Only the exact pair January (index 0) and December (index 11) counts as all months
        /// primary; then the non-primary labels and twenty boxes are disabled and emptied. Any
        /// other pair, such as March to October or February to January, enables them and reloads
        /// their text from theData.NonPrimary, replacing whatever the boxes held. Values typed
        /// earlier survive a switch to January to December and back because the Leave handlers
        /// already wrote them into theData.
        /// </summary>
        private void checkmonths()
        {
            if (cbFirstPrimary.SelectedIndex == 0 && cbLastPrimary.SelectedIndex == 11)
            {
                // disable non Primary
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
                label24.Enabled = false;
                label25.Enabled = false;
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
                // Blanking is more than display: the empty tb41 is the flag CopyDataBack tests.
                // Disabled boxes cannot take focus, so their empty text never reaches the
                // Validating handlers, which would reject it.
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
                // enable non Primay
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
                label24.Enabled = true;
                label25.Enabled = true;
                label41.Enabled = true;
                label42.Enabled = true;
                // Boxes are enabled before their text is restored, so the user can edit every step
                // as soon as a non-year-round range is picked.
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

                // The refill uses the same "f3" format as CopyDataIn, so a value stored as 250
                // reappears as 250.000.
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
        } // end checkmonths()

        /// <summary>
        /// CopyDataBack runs first so that OKtoggle becomes true only if every box parsed; an
        /// exception thrown by CopyDataBack leaves OKtoggle false.
        /// </summary>
        private void OKbutton_Click(object sender, EventArgs e)
        {
            CopyDataBack();
            OKtoggle = true;
        }// end OKbutton_Click()

        /// <summary>
        /// Only clears OKtoggle; theData is not restored, so non-primary values already stored by
        /// the Leave handlers stay in the object GetData returns.
        /// </summary>
        private void CancelButton_Click(object sender, System.EventArgs e)
        {
            OKtoggle = false;
        } // end cancelButton_Click()

        #region leave
        /// <summary>
        /// Stores the first non-primary step amount as soon as tb41 loses focus, so the value stays
        /// in theData when checkmonths later blanks and refills the box. TryParse uses the current
        /// culture; text that fails to parse, including empty text, leaves the stored value
        /// unchanged. Leave is raised before Validating, so a value that parses but lies outside
        /// the range, such as -5, is stored here even though Validating then keeps focus in the
        /// box.
        /// </summary>
        private void tb41_Leave(object sender, EventArgs e)
        {
            double value;
            // No range check is applied here, unlike ValidFloatValue.
            if (Double.TryParse(tb41.Text, out value))
                theData.NonPrimary.Consumption.EnergyOrPower[0] = value;
        }

        /// <summary>
        /// tb42 feeds step amount index 1 in the same way.
        /// </summary>
        private void tb42_Leave(object sender, EventArgs e)
        {
            double value;
            if (Double.TryParse(tb42.Text, out value))
                theData.NonPrimary.Consumption.EnergyOrPower[1] = value;
        }

        /// <summary>
        /// tb43 feeds step amount index 2.
        /// </summary>
        private void tb43_Leave(object sender, EventArgs e)
        {
            double value;
            if (Double.TryParse(tb43.Text, out value))
                theData.NonPrimary.Consumption.EnergyOrPower[2] = value;
        }

        /// <summary>
        /// tb44 feeds step amount index 3.
        /// </summary>
        private void tb44_Leave(object sender, EventArgs e)
        {
            double value;
            if (Double.TryParse(tb44.Text, out value))
                theData.NonPrimary.Consumption.EnergyOrPower[3] = value;
        }

        /// <summary>
        /// tb45 feeds step amount index 4.
        /// </summary>
        private void tb45_Leave(object sender, EventArgs e)
        {
            double value;
            if (Double.TryParse(tb45.Text, out value))
                theData.NonPrimary.Consumption.EnergyOrPower[4] = value;
        }

        /// <summary>
        /// tb46 feeds step amount index 5.
        /// </summary>
        private void tb46_Leave(object sender, EventArgs e)
        {
            double value;
            if (Double.TryParse(tb46.Text, out value))
                theData.NonPrimary.Consumption.EnergyOrPower[5] = value;
        }

        /// <summary>
        /// tb47 feeds step amount index 6.
        /// </summary>
        private void tb47_Leave(object sender, EventArgs e)
        {
            double value;
            if (Double.TryParse(tb47.Text, out value))
                theData.NonPrimary.Consumption.EnergyOrPower[6] = value;
        }

        /// <summary>
        /// tb48 feeds step amount index 7.
        /// </summary>
        private void tb48_Leave(object sender, EventArgs e)
        {
            double value;
            if (Double.TryParse(tb48.Text, out value))
                theData.NonPrimary.Consumption.EnergyOrPower[7] = value;
        }

        /// <summary>
        /// tb49 feeds step amount index 8.
        /// </summary>
        private void tb49_Leave(object sender, EventArgs e)
        {
            double value;
            if (Double.TryParse(tb49.Text, out value))
                theData.NonPrimary.Consumption.EnergyOrPower[8] = value;
        }

        /// <summary>
        /// tb50 feeds the last step amount, index 9, ending the amount column.
        /// </summary>
        private void tb50_Leave(object sender, EventArgs e)
        {
            double value;
            if (Double.TryParse(tb50.Text, out value))
                theData.NonPrimary.Consumption.EnergyOrPower[9] = value;
        }

        /// <summary>
        /// tb51 to tb60 follow the same pattern for the non-primary prices, tb51 mapping to
        /// PricePerUnit index 0 and tb60 to index 9.
        /// </summary>
        private void tb51_Leave(object sender, EventArgs e)
        {
            double value;
            if (Double.TryParse(tb51.Text, out value))
                theData.NonPrimary.Consumption.PricePerUnit[0] = value;
        }

        /// <summary>
        /// tb52 feeds price index 1.
        /// </summary>
        private void tb52_Leave(object sender, EventArgs e)
        {
            double value;
            if (Double.TryParse(tb52.Text, out value))
                theData.NonPrimary.Consumption.PricePerUnit[1] = value;
        }

        /// <summary>
        /// tb53 feeds price index 2.
        /// </summary>
        private void tb53_Leave(object sender, EventArgs e)
        {
            double value;
            if (Double.TryParse(tb53.Text, out value))
                theData.NonPrimary.Consumption.PricePerUnit[2] = value;
        }

        /// <summary>
        /// tb54 feeds price index 3.
        /// </summary>
        private void tb54_Leave(object sender, EventArgs e)
        {
            double value;
            if (Double.TryParse(tb54.Text, out value))
                theData.NonPrimary.Consumption.PricePerUnit[3] = value;
        }

        /// <summary>
        /// tb55 feeds price index 4.
        /// </summary>
        private void tb55_Leave(object sender, EventArgs e)
        {
            double value;
            if (Double.TryParse(tb55.Text, out value))
                theData.NonPrimary.Consumption.PricePerUnit[4] = value;
        }

        /// <summary>
        /// tb56 feeds price index 5.
        /// </summary>
        private void tb56_Leave(object sender, EventArgs e)
        {
            double value;
            if (Double.TryParse(tb56.Text, out value))
                theData.NonPrimary.Consumption.PricePerUnit[5] = value;
        }

        /// <summary>
        /// tb57 feeds price index 6.
        /// </summary>
        private void tb57_Leave(object sender, EventArgs e)
        {
            double value;
            if (Double.TryParse(tb57.Text, out value))
                theData.NonPrimary.Consumption.PricePerUnit[6] = value;
        }

        /// <summary>
        /// tb58 feeds price index 7.
        /// </summary>
        private void tb58_Leave(object sender, EventArgs e)
        {
            double value;
            if (Double.TryParse(tb58.Text, out value))
                theData.NonPrimary.Consumption.PricePerUnit[7] = value;
        }

        /// <summary>
        /// tb59 feeds price index 8.
        /// </summary>
        private void tb59_Leave(object sender, EventArgs e)
        {
            double value;
            if (Double.TryParse(tb59.Text, out value))
                theData.NonPrimary.Consumption.PricePerUnit[8] = value;
        }

        /// <summary>
        /// tb60 feeds the last price, index 9.
        /// </summary>
        private void tb60_Leave(object sender, EventArgs e)
        {
            double value;
            if (Double.TryParse(tb60.Text, out value))
                theData.NonPrimary.Consumption.PricePerUnit[9] = value;
        }
        #endregion

        /// <summary>
        /// Every Validating handler has this shape: on failure, setting Cancel keeps focus in the
        /// box, the whole text is selected so typing replaces it, and errorProvider1 shows the
        /// range message beside the box. The minimum bill must lie in 0 to 9999.99 inclusive, so
        /// 10000 is rejected.
        /// </summary>
        private void FloatValidating1(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tbMinimumBill.Text, 0.0, 9999.99, out errorMessage))
            {
                e.Cancel = true;
                tbMinimumBill.Select(0, this.tbMinimumBill.Text.Length);
                this.errorProvider1.SetError(tbMinimumBill, errorMessage);
            }
        } // end FloatValidating()

        /// <summary>
        /// Validated runs only after Validating passed, so clearing the message here removes an
        /// error left by an earlier failed attempt.
        /// </summary>
        private void FloatValidated1(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tbMinimumBill, "");
        } // end FloatValidated()

        /// <summary>
        /// Fuel adjustment is the first range allowing negatives: -99.9 to 999.9, so -50 passes and
        /// -100 fails.
        /// </summary>
        private void FloatValidating2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tbFuelAdjustment.Text, -99.9, 999.9, out errorMessage))
            {
                e.Cancel = true;
                tbFuelAdjustment.Select(0, this.tbFuelAdjustment.Text.Length);
                this.errorProvider1.SetError(tbFuelAdjustment, errorMessage);
            }
        } // end FloatValidating()

        /// <summary>
        /// Clears the fuel adjustment error once its text passes.
        /// </summary>
        private void FloatValidated2(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tbFuelAdjustment, "");
        } // end FloatValidated()

        /// <summary>
        /// Surcharge range is -9.9 to 99.9; both ends are inclusive, so 99.9 passes and 100 fails.
        /// </summary>
        private void FloatValidating3(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tbSurcharge.Text, -9.9, 99.9, out errorMessage))
            {
                e.Cancel = true;
                tbSurcharge.Select(0, this.tbSurcharge.Text.Length);
                this.errorProvider1.SetError(tbSurcharge, errorMessage);
            }
        } // end FloatValidating()

        /// <summary>
        /// Clears the surcharge error once its text passes.
        /// </summary>
        private void FloatValidated3(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tbSurcharge, "");
        } // end FloatValidated()

        /// <summary>
        /// Customer charge shares the minimum bill's range, 0 to 9999.99.
        /// </summary>
        private void FloatValidating4(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tbCustomerCharge.Text, 0.0, 9999.99, out errorMessage))
            {
                e.Cancel = true;
                tbCustomerCharge.Select(0, this.tbCustomerCharge.Text.Length);
                this.errorProvider1.SetError(tbCustomerCharge, errorMessage);
            }
        } // end FloatValidating()

        /// <summary>
        /// Clears the customer charge error once its text passes.
        /// </summary>
        private void FloatValidated4(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tbCustomerCharge, "");
        } // end FloatValidated()

        /// <summary>
        /// Capacity charge range is 0 to 999.99, so 1000 fails.
        /// </summary>
        private void FloatValidating5(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tbCapacityCharge.Text, 0.0, 999.99, out errorMessage))
            {
                e.Cancel = true;
                tbCapacityCharge.Select(0, this.tbCapacityCharge.Text.Length);
                this.errorProvider1.SetError(tbCapacityCharge, errorMessage);
            }
        } // end FloatValidating()

        /// <summary>
        /// Clears the capacity charge error once its text passes.
        /// </summary>
        private void FloatValidated5(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tbCapacityCharge, "");
        } // end FloatValidated()

        /// <summary>
        /// Transformation charge uses 0 to 999.99 and is checked whatever HasTransformationCharge
        /// holds, since this form does not read that flag.
        /// </summary>
        private void FloatValidating6(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tbTransformationCharge.Text, 0.0, 999.99, out errorMessage))
            {
                e.Cancel = true;
                tbTransformationCharge.Select(0, this.tbTransformationCharge.Text.Length);
                this.errorProvider1.SetError(tbTransformationCharge, errorMessage);
            }
        } // end FloatValidating()

        /// <summary>
        /// Clears the transformation charge error once its text passes.
        /// </summary>
        private void FloatValidated6(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tbTransformationCharge, "");
        } // end FloatValidated()
        
        #region Primary Step Validation
        /// <summary>
        /// FloatValidating7 to FloatValidating16 check the primary step amounts tb1 to tb10, and 17
        /// to 26 the primary prices tb11 to tb20; all accept 0 to 100000000 inclusive, so a
        /// negative step or price is rejected.
        /// </summary>
        private void FloatValidating7(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb1.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb1.Select(0, this.tb1.Text.Length);
                this.errorProvider1.SetError(tb1, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated7(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb1, "");
        } // end FloatValidated()

        /// <summary>
        /// tb2, primary step amount index 1.
        /// </summary>
        private void FloatValidating8(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb2.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb2.Select(0, this.tb2.Text.Length);
                this.errorProvider1.SetError(tb2, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated8(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb2, "");
        } // end FloatValidated()

        /// <summary>
        /// tb3, primary step amount index 2.
        /// </summary>
        private void FloatValidating9(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb3.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb3.Select(0, this.tb3.Text.Length);
                this.errorProvider1.SetError(tb3, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated9(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb3, "");
        } // end FloatValidated()

        /// <summary>
        /// tb4, primary step amount index 3.
        /// </summary>
        private void FloatValidating10(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb4.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb4.Select(0, this.tb4.Text.Length);
                this.errorProvider1.SetError(tb4, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated10(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb4, "");
        } // end FloatValidated()

        /// <summary>
        /// tb5, primary step amount index 4.
        /// </summary>
        private void FloatValidating11(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb5.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb5.Select(0, this.tb5.Text.Length);
                this.errorProvider1.SetError(tb5, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated11(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb5, "");
        } // end FloatValidated()

        /// <summary>
        /// tb6, primary step amount index 5.
        /// </summary>
        private void FloatValidating12(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb6.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb6.Select(0, this.tb6.Text.Length);
                this.errorProvider1.SetError(tb6, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated12(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb6, "");
        } // end FloatValidated()

        /// <summary>
        /// tb7, primary step amount index 6.
        /// </summary>
        private void FloatValidating13(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb7.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb7.Select(0, this.tb7.Text.Length);
                this.errorProvider1.SetError(tb7, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated13(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb7, "");
        } // end FloatValidated()

        /// <summary>
        /// tb8, primary step amount index 7.
        /// </summary>
        private void FloatValidating14(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb8.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb8.Select(0, this.tb8.Text.Length);
                this.errorProvider1.SetError(tb8, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated14(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb8, "");
        } // end FloatValidated()

        /// <summary>
        /// tb9, primary step amount index 8.
        /// </summary>
        private void FloatValidating15(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb9.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb9.Select(0, this.tb9.Text.Length);
                this.errorProvider1.SetError(tb9, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated15(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb9, "");
        } // end FloatValidated()

        /// <summary>
        /// tb10, the last primary step amount, index 9.
        /// </summary>
        private void FloatValidating16(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb10.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb10.Select(0, this.tb10.Text.Length);
                this.errorProvider1.SetError(tb10, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated16(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb10, "");
        } // end FloatValidated()

        /// <summary>
        /// tb11 begins the primary price column, PricePerUnit index 0, with the same 0 to 100000000
        /// range as the amounts.
        /// </summary>
        private void FloatValidating17(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb11.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb11.Select(0, this.tb11.Text.Length);
                this.errorProvider1.SetError(tb11, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated17(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb11, "");
        } // end FloatValidated()

        /// <summary>
        /// tb12, primary price index 1.
        /// </summary>
        private void FloatValidating18(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb12.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb12.Select(0, this.tb12.Text.Length);
                this.errorProvider1.SetError(tb12, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated18(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb12, "");
        } // end FloatValidated()

        /// <summary>
        /// tb13, primary price index 2.
        /// </summary>
        private void FloatValidating19(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb13.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb13.Select(0, this.tb13.Text.Length);
                this.errorProvider1.SetError(tb13, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated19(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb13, "");
        } // end FloatValidated()

        /// <summary>
        /// tb14, primary price index 3.
        /// </summary>
        private void FloatValidating20(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb14.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb14.Select(0, this.tb14.Text.Length);
                this.errorProvider1.SetError(tb14, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated20(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb14, "");
        } // end FloatValidated()

        /// <summary>
        /// tb15, primary price index 4.
        /// </summary>
        private void FloatValidating21(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb15.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb15.Select(0, this.tb15.Text.Length);
                this.errorProvider1.SetError(tb15, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated21(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb15, "");
        } // end FloatValidated()

        /// <summary>
        /// tb16, primary price index 5.
        /// </summary>
        private void FloatValidating22(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb16.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb16.Select(0, this.tb16.Text.Length);
                this.errorProvider1.SetError(tb16, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated22(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb16, "");
        } // end FloatValidated()

        /// <summary>
        /// tb17, primary price index 6.
        /// </summary>
        private void FloatValidating23(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb17.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb17.Select(0, this.tb17.Text.Length);
                this.errorProvider1.SetError(tb17, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated23(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb17, "");
        } // end FloatValidated()

        /// <summary>
        /// tb18, primary price index 7.
        /// </summary>
        private void FloatValidating24(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb18.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb18.Select(0, this.tb18.Text.Length);
                this.errorProvider1.SetError(tb18, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated24(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb18, "");
        } // end FloatValidated()

        /// <summary>
        /// tb19, primary price index 8.
        /// </summary>
        private void FloatValidating25(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb19.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb19.Select(0, this.tb19.Text.Length);
                this.errorProvider1.SetError(tb19, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated25(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb19, "");
        } // end FloatValidated()

        /// <summary>
        /// tb20, the last primary price, index 9.
        /// </summary>
        private void FloatValidating26(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb20.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb20.Select(0, this.tb20.Text.Length);
                this.errorProvider1.SetError(tb20, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated26(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb20, "");
        } // end FloatValidated()
        #endregion Primary Step Validation

        #region nonprimary step validation
        /// <summary>
        /// FloatValidating47 to 56 check tb41 to tb50 and 57 to 66 check tb51 to tb60, with the
        /// same 0 to 100000000 range. While checkmonths has these boxes disabled they cannot take
        /// focus, so these handlers never run on the blanked text.
        /// </summary>
        private void FloatValidating47(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb41.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb41.Select(0, this.tb41.Text.Length);
                this.errorProvider1.SetError(tb41, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated47(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb41, "");
        } // end FloatValidated()

        /// <summary>
        /// tb42, non-primary step amount index 1.
        /// </summary>
        private void FloatValidating48(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb42.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb42.Select(0, this.tb42.Text.Length);
                this.errorProvider1.SetError(tb42, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated48(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb42, "");
        } // end FloatValidated()

        /// <summary>
        /// tb43, non-primary step amount index 2.
        /// </summary>
        private void FloatValidating49(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb43.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb43.Select(0, this.tb43.Text.Length);
                this.errorProvider1.SetError(tb43, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated49(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb43, "");
        } // end FloatValidated()

        /// <summary>
        /// tb44, non-primary step amount index 3.
        /// </summary>
        private void FloatValidating50(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb44.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb44.Select(0, this.tb44.Text.Length);
                this.errorProvider1.SetError(tb44, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated50(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb44, "");
        } // end FloatValidated()

        /// <summary>
        /// tb45, non-primary step amount index 4.
        /// </summary>
        private void FloatValidating51(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb45.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb45.Select(0, this.tb45.Text.Length);
                this.errorProvider1.SetError(tb45, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated51(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb45, "");
        } // end FloatValidated()

        /// <summary>
        /// tb46, non-primary step amount index 5.
        /// </summary>
        private void FloatValidating52(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb46.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb46.Select(0, this.tb46.Text.Length);
                this.errorProvider1.SetError(tb46, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated52(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb46, "");
        } // end FloatValidated()

        /// <summary>
        /// tb47, non-primary step amount index 6.
        /// </summary>
        private void FloatValidating53(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb47.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb47.Select(0, this.tb47.Text.Length);
                this.errorProvider1.SetError(tb47, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated53(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb47, "");
        } // end FloatValidated()

        /// <summary>
        /// tb48, non-primary step amount index 7.
        /// </summary>
        private void FloatValidating54(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb48.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb48.Select(0, this.tb48.Text.Length);
                this.errorProvider1.SetError(tb48, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated54(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb48, "");
        } // end FloatValidated()

        /// <summary>
        /// tb49, non-primary step amount index 8.
        /// </summary>
        private void FloatValidating55(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb49.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb49.Select(0, this.tb49.Text.Length);
                this.errorProvider1.SetError(tb49, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated55(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb49, "");
        } // end FloatValidated()

        /// <summary>
        /// tb50, the last non-primary step amount, index 9.
        /// </summary>
        private void FloatValidating56(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb50.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb50.Select(0, this.tb50.Text.Length);
                this.errorProvider1.SetError(tb50, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated56(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb50, "");
        } // end FloatValidated()

        /// <summary>
        /// tb51 begins the non-primary price column, PricePerUnit index 0.
        /// </summary>
        private void FloatValidating57(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb51.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb51.Select(0, this.tb51.Text.Length);
                this.errorProvider1.SetError(tb51, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated57(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb51, "");
        } // end FloatValidated()

        /// <summary>
        /// tb52, non-primary price index 1.
        /// </summary>
        private void FloatValidating58(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb52.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb52.Select(0, this.tb52.Text.Length);
                this.errorProvider1.SetError(tb52, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated58(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb52, "");
        } // end FloatValidated()

        /// <summary>
        /// tb53, non-primary price index 2.
        /// </summary>
        private void FloatValidating59(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb53.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb53.Select(0, this.tb53.Text.Length);
                this.errorProvider1.SetError(tb53, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated59(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb53, "");
        } // end FloatValidated()

        /// <summary>
        /// tb54, non-primary price index 3.
        /// </summary>
        private void FloatValidating60(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb54.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb54.Select(0, this.tb54.Text.Length);
                this.errorProvider1.SetError(tb54, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated60(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb54, "");
        } // end FloatValidated()

        /// <summary>
        /// tb55, non-primary price index 4.
        /// </summary>
        private void FloatValidating61(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb55.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb55.Select(0, this.tb55.Text.Length);
                this.errorProvider1.SetError(tb55, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated61(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb55, "");
        } // end FloatValidated()

        /// <summary>
        /// tb56, non-primary price index 5.
        /// </summary>
        private void FloatValidating62(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb56.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb56.Select(0, this.tb56.Text.Length);
                this.errorProvider1.SetError(tb56, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated62(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb56, "");
        } // end FloatValidated()

        /// <summary>
        /// tb57, non-primary price index 6.
        /// </summary>
        private void FloatValidating63(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb57.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb57.Select(0, this.tb57.Text.Length);
                this.errorProvider1.SetError(tb57, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated63(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb57, "");
        } // end FloatValidated()

        /// <summary>
        /// tb58, non-primary price index 7.
        /// </summary>
        private void FloatValidating64(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb58.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb58.Select(0, this.tb58.Text.Length);
                this.errorProvider1.SetError(tb58, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated64(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb58, "");
        } // end FloatValidated()

        /// <summary>
        /// tb59, non-primary price index 8.
        /// </summary>
        private void FloatValidating65(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb59.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb59.Select(0, this.tb59.Text.Length);
                this.errorProvider1.SetError(tb59, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated65(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb59, "");
        } // end FloatValidated()

        /// <summary>
        /// tb60, the last non-primary price, index 9.
        /// </summary>
        private void FloatValidating66(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;
            if (!ValidFloatValue(tb60.Text, 0.0, 100000000.0, out errorMessage))
            {
                e.Cancel = true;
                tb60.Select(0, this.tb60.Text.Length);
                this.errorProvider1.SetError(tb60, errorMessage);
            }
        } // end FloatValidating()

        private void FloatValidated66(object sender, System.EventArgs e)
        {
            //Clear the error, if any, in the error provider.
            this.errorProvider1.SetError(tb60, "");
        } // end FloatValidated()
        #endregion nonprimary step validation

        /// <summary>
        /// Returns true with an empty message when val parses as a number from min to max
        /// inclusive, and false otherwise, giving the same range message whatever the cause. The
        /// message is built before any check and writes the numbers in the current culture, so min
        /// 0 and max 9999.99 give "Value is not in the range 0 to 9999.99", and max 100000000.0
        /// appears as 100000000.
        /// </summary>
        public bool ValidFloatValue(string val, double min, double max, out string errorMessage)
        {
            #region error message
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("Value is not in the range ");
            sb.Append(min);
            sb.Append(" to ");
            sb.Append(max);
            #endregion
            // Empty text fails before any parsing, so a cleared box cannot be left while it is
            // enabled.
            if (val.Length == 0)
            {
                errorMessage = sb.ToString();
                return false;
            }

            double temp;
            // NumberStyles.Float accepts surrounding white space, a leading sign, a decimal point
            // and an exponent but not thousands separators, so in a culture with a period as
            // decimal point "1e3" passes as 1000 while "1,000" fails.
            if (!Double.TryParse(val, System.Globalization.NumberStyles.Float,
                System.Globalization.CultureInfo.CurrentCulture, out temp))
            {
                errorMessage = sb.ToString();
                return false;
            }

            double tempValue = Convert.ToDouble(val);
            // Both ends are inclusive: with 0 to 999.99, 999.99 passes and 999.991 fails, as does
            // -0.01.
            if (tempValue < min || tempValue > max)
            {
                errorMessage = sb.ToString();
                return false;
            }

            // A passing value sets an empty message, which the Validating callers never display
            // since they only use the message on failure.
            errorMessage = "";
            return (true);
        } // end ValidFloatValue()
    } // end class
} // end namespace
