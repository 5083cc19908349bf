/*
 * Edits one stepped-cost electric rate in a modal dialog. A caller hands a UtilityRates to
 * SetData, which copies it into the form's own theData and pushes it into the header boxes, the
 * two month pickers, the ratchet checkbox and two 40-box step grids, one for primary months and
 * one for non-primary months; the month lists and all box text are filled only there. Every
 * numeric box has a Validating handler that keeps focus in the box while its text is empty,
 * unparsable or outside a fixed range, and flags it through errorProvider1. Choosing January to
 * December as the primary months empties and disables the non-primary grid; any other choice
 * refills it from theData, which the non-primary boxes and the ratchet box update as they lose
 * focus. OK parses every box back into theData and then sets OKtoggle; both buttons report
 * DialogResult.Cancel, so the caller must check OKtoggle before taking GetData.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ZoneLoadsLib;

namespace ALVEREX
{
	/// <summary>
	/// A fixed-size dialog with no maximize or minimize box and no taskbar entry, whose controls
	/// are built in InitializeComponent; all rate data passes through theData between SetData and
	/// GetData.
	/// </summary>
	public class SteppedCostElectric : System.Windows.Forms.Form
	{
		/// <summary>
		/// Container handed to errorProvider1 at construction; Dispose releases it, and the error
		/// icons with it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Working copy of the rate. It is created with the form, overwritten field by field in
		/// SetData, written from the boxes by CopyDataBack and the Leave handlers, and returned as
		/// the same object by GetData.
		/// </summary>
		private UtilityRates theData = new UtilityRates();
		/// <summary>
		/// Becomes true only after OK has parsed every box into theData without an exception;
		/// SetData and Cancel set it false. Both buttons report DialogResult.Cancel, so this flag
		/// is how the caller tells OK from Cancel.
		/// </summary>
		public bool OKtoggle;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox tbTransformationCharge;
		private System.Windows.Forms.TextBox tbCapacityCharge;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox tbCustomerCharge;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox tbSurcharge;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox tbFuelAdjustment;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox tbMinimumBill;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox tbRateCode;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox tbRateName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label48;
		private System.Windows.Forms.Label label49;
		private System.Windows.Forms.TextBox tb10;
		private System.Windows.Forms.TextBox tb9;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.TextBox tb8;
		private System.Windows.Forms.TextBox tb7;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.TextBox tb6;
		private System.Windows.Forms.TextBox tb5;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.TextBox tb4;
		private System.Windows.Forms.TextBox tb3;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.TextBox tb2;
		/// <summary>
		/// tb1 to tb10 hold the ten primary consumption step amounts, the kWh column, with tb1 as
		/// step 1 at EnergyOrPower[0].
		/// </summary>
		private System.Windows.Forms.TextBox tb1;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label17;
		/// <summary>
		/// Both pickers list January to December at indexes 0 to 11; theData stores each month one
		/// higher, so index 0 is month 1.
		/// </summary>
		private System.Windows.Forms.ComboBox cbLastPrimary;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.ComboBox cbFirstPrimary;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label55;
		private System.Windows.Forms.Label label54;
		private System.Windows.Forms.Label label53;
		private System.Windows.Forms.Label label52;
		private System.Windows.Forms.Panel panel3;
		/// <summary>
		/// Percent entry for the demand ratchet, enabled only while cbratchet is checked;
		/// displayratchet clears and disables it when the box is unchecked.
		/// </summary>
		private System.Windows.Forms.TextBox tbratchet;
		private System.Windows.Forms.Label label57;
		private System.Windows.Forms.CheckBox cbratchet;
		private System.Windows.Forms.Label label58;
		/// <summary>
		/// CButton and OKbutton both carry DialogResult.Cancel in InitializeComponent;
		/// OKbutton_Click is what marks acceptance.
		/// </summary>
		private System.Windows.Forms.Button CButton;
		private System.Windows.Forms.Button OKbutton;
		/// <summary>
		/// tb11 to tb40, with tb1 to tb10, make up the primary grid: tb11-20 are consumption step
		/// prices (cents/kWh), tb21-30 demand step amounts (kW) and tb31-40 demand step prices
		/// ($/kW), step n of each column at array index n-1.
		/// </summary>
		private System.Windows.Forms.TextBox tb40;
		private System.Windows.Forms.TextBox tb39;
		private System.Windows.Forms.TextBox tb38;
		private System.Windows.Forms.TextBox tb37;
		private System.Windows.Forms.TextBox tb36;
		private System.Windows.Forms.TextBox tb35;
		private System.Windows.Forms.TextBox tb34;
		private System.Windows.Forms.TextBox tb33;
		private System.Windows.Forms.TextBox tb32;
		private System.Windows.Forms.TextBox tb31;
		private System.Windows.Forms.TextBox tb30;
		private System.Windows.Forms.TextBox tb29;
		private System.Windows.Forms.TextBox tb28;
		private System.Windows.Forms.TextBox tb27;
		private System.Windows.Forms.TextBox tb26;
		private System.Windows.Forms.TextBox tb25;
		private System.Windows.Forms.TextBox tb24;
		private System.Windows.Forms.TextBox tb23;
		private System.Windows.Forms.TextBox tb22;
		private System.Windows.Forms.TextBox tb21;
		private System.Windows.Forms.TextBox tb20;
		private System.Windows.Forms.TextBox tb19;
		private System.Windows.Forms.TextBox tb18;
		private System.Windows.Forms.TextBox tb17;
		private System.Windows.Forms.TextBox tb16;
		private System.Windows.Forms.TextBox tb15;
		private System.Windows.Forms.TextBox tb14;
		private System.Windows.Forms.TextBox tb13;
		private System.Windows.Forms.TextBox tb12;
		private System.Windows.Forms.TextBox tb11;
		/// <summary>
		/// tb41 to tb80 mirror the primary grid for NonPrimary: tb41-50 consumption amounts,
		/// tb51-60 consumption prices, tb61-70 demand amounts, tb71-80 demand prices. Unlike the
		/// primary boxes, each also has a Leave handler that writes straight into theData.
		/// </summary>
		private System.Windows.Forms.TextBox tb80;
		private System.Windows.Forms.TextBox tb79;
		private System.Windows.Forms.TextBox tb78;
		private System.Windows.Forms.TextBox tb77;
		private System.Windows.Forms.TextBox tb76;
		private System.Windows.Forms.TextBox tb75;
		private System.Windows.Forms.TextBox tb74;
		private System.Windows.Forms.TextBox tb73;
		private System.Windows.Forms.TextBox tb72;
		private System.Windows.Forms.TextBox tb71;
		private System.Windows.Forms.TextBox tb70;
		private System.Windows.Forms.TextBox tb69;
		private System.Windows.Forms.TextBox tb68;
		private System.Windows.Forms.TextBox tb67;
		private System.Windows.Forms.TextBox tb66;
		private System.Windows.Forms.TextBox tb65;
		private System.Windows.Forms.TextBox tb64;
		private System.Windows.Forms.TextBox tb63;
		private System.Windows.Forms.TextBox tb62;
		private System.Windows.Forms.TextBox tb61;
		private System.Windows.Forms.TextBox tb60;
		private System.Windows.Forms.TextBox tb59;
		private System.Windows.Forms.TextBox tb58;
		private System.Windows.Forms.TextBox tb57;
		private System.Windows.Forms.TextBox tb56;
		private System.Windows.Forms.TextBox tb55;
		private System.Windows.Forms.TextBox tb54;
		private System.Windows.Forms.TextBox tb53;
		private System.Windows.Forms.TextBox tb52;
		private System.Windows.Forms.TextBox tb51;
		/// <summary>
		/// The labels in this block caption the non-primary grid; checkmonths dims and restores
		/// them together with tb41 to tb80.
		/// </summary>
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.TextBox tb50;
		private System.Windows.Forms.TextBox tb49;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.TextBox tb48;
		private System.Windows.Forms.TextBox tb47;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.TextBox tb46;
		private System.Windows.Forms.TextBox tb45;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.TextBox tb44;
		private System.Windows.Forms.TextBox tb43;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.TextBox tb42;
		private System.Windows.Forms.TextBox tb41;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.Label label42;
		/// <summary>
		/// Shared by all 87 validating handlers; each box keeps its own message, set on failure and
		/// cleared with an empty string on success.
		/// </summary>
		private System.Windows.Forms.ErrorProvider errorProvider1;

		/// <summary>
		/// Builds and wires the controls only; the boxes stay empty and the month lists have no
		/// items until SetData runs.
		/// </summary>
		public SteppedCostElectric()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Loads a rate for editing. Values are copied into theData one field and one array element
		/// at a time rather than keeping inData, so edits made here land in theData. UtilityType,
		/// RateType and HasTransformationCharge have no box on this form and simply pass through to
		/// GetData.
		/// </summary>
		public void SetData(UtilityRates inData)
		{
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
			// Ten steps per column; the step arrays of both objects need at least ten elements or
			// the indexing throws IndexOutOfRangeException.
			for (int i=0;i<10;i++)
			{
				theData.Primary.Consumption.EnergyOrPower[i] = inData.Primary.Consumption.EnergyOrPower[i];
				theData.Primary.Consumption.PricePerUnit[i] = inData.Primary.Consumption.PricePerUnit[i];
				theData.Primary.Demand.EnergyOrPower[i] = inData.Primary.Demand.EnergyOrPower[i];
				theData.Primary.Demand.PricePerUnit[i] = inData.Primary.Demand.PricePerUnit[i];
				theData.NonPrimary.Consumption.EnergyOrPower[i] = inData.NonPrimary.Consumption.EnergyOrPower[i];
				theData.NonPrimary.Consumption.PricePerUnit[i] = inData.NonPrimary.Consumption.PricePerUnit[i];
				theData.NonPrimary.Demand.EnergyOrPower[i] = inData.NonPrimary.Demand.EnergyOrPower[i];
				theData.NonPrimary.Demand.PricePerUnit[i] = inData.NonPrimary.Demand.PricePerUnit[i];
			}
			// theData gets a fresh ElectricDemandDatas instead of inData's schedule, and the loops
			// set all 12 × 3 × 24 = 864 PeakSetting entries to 0, so after SetData the schedule
			// returned by GetData is this zeroed one.
			theData.DemandSched = new ElectricDemandDatas();
			for (int i=0; i<12; i++)
			{
				for (int j=0; j<3; j++)
				{
					for (int k=0; k<24; k++)
					{
						theData.DemandSched.PeakSetting[i,j,k] = 0;
					}
				}
			}
			// Cleared here so a form reused for a second SetData does not still report an earlier
			// OK.
			OKtoggle = false;
			// Must follow the copy, because CopyDataIn reads only theData.
			CopyDataIn();
		}
		/// <summary>
		/// Returns the theData object itself, not a copy. After Cancel it still holds the SetData
		/// values plus whatever the Leave handlers and displayratchet wrote while the dialog was
		/// open, so the caller checks OKtoggle first.
		/// </summary>
		public UtilityRates GetData()
		{
			return theData;
		}
		/// <summary>
		/// Pushes theData into the controls. Numbers use format f3 in the current culture, so 12.5
		/// shows as 12.500; the ratchet percent uses f1 in displayratchet instead.
		/// </summary>
		private void CopyDataIn()
		{
			tbRateName.Text = theData.RateDescription;
			tbRateCode.Text = theData.RateCode;
			tbMinimumBill.Text = theData.MinimumBill.ToString("f3");
			tbFuelAdjustment.Text = theData.FuelAdjustment.ToString("f3");
			tbSurcharge.Text = theData.Surcharge.ToString("f3");
			tbCustomerCharge.Text = theData.CustomerCharge.ToString("f3");
			tbCapacityCharge.Text = theData.CapacityCharge.ToString("f3");
			tbTransformationCharge.Text = theData.TransformationCharge.ToString("f3");
			// Runs before the grids are filled; setting the month selections raises
			// SelectedIndexChanged, which runs checkmonths and fills or clears the non-primary
			// boxes.
			setupcomboboxes();
			// A fresh form starts unchecked, so setting Checked to true raises CheckedChanged and
			// displayratchet runs from there. In the else branch Checked is already false, no
			// event fires, and displayratchet is called directly to clear and disable the ratchet
			// box.
			if (theData.RatchetRate > 0)
			{
				cbratchet.Checked = true;
			}
			else
			{
				cbratchet.Checked = false;
				displayratchet();
			}
			// Setting Text from code raises no Validating, so a stored value outside its allowed
			// range is shown unflagged until the box gains and then loses focus.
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
			tb21.Text = theData.Primary.Demand.EnergyOrPower[0].ToString("f3");
			tb22.Text = theData.Primary.Demand.EnergyOrPower[1].ToString("f3");
			tb23.Text = theData.Primary.Demand.EnergyOrPower[2].ToString("f3");
			tb24.Text = theData.Primary.Demand.EnergyOrPower[3].ToString("f3");
			tb25.Text = theData.Primary.Demand.EnergyOrPower[4].ToString("f3");
			tb26.Text = theData.Primary.Demand.EnergyOrPower[5].ToString("f3");
			tb27.Text = theData.Primary.Demand.EnergyOrPower[6].ToString("f3");
			tb28.Text = theData.Primary.Demand.EnergyOrPower[7].ToString("f3");
			tb29.Text = theData.Primary.Demand.EnergyOrPower[8].ToString("f3");
			tb30.Text = theData.Primary.Demand.EnergyOrPower[9].ToString("f3");
			tb31.Text = theData.Primary.Demand.PricePerUnit[0].ToString("f3");
			tb32.Text = theData.Primary.Demand.PricePerUnit[1].ToString("f3");
			tb33.Text = theData.Primary.Demand.PricePerUnit[2].ToString("f3");
			tb34.Text = theData.Primary.Demand.PricePerUnit[3].ToString("f3");
			tb35.Text = theData.Primary.Demand.PricePerUnit[4].ToString("f3");
			tb36.Text = theData.Primary.Demand.PricePerUnit[5].ToString("f3");
			tb37.Text = theData.Primary.Demand.PricePerUnit[6].ToString("f3");
			tb38.Text = theData.Primary.Demand.PricePerUnit[7].ToString("f3");
			tb39.Text = theData.Primary.Demand.PricePerUnit[8].ToString("f3");
			tb40.Text = theData.Primary.Demand.PricePerUnit[9].ToString("f3");
			// Run once more after the primary grid so the non-primary state matches the final
			// month pair even when no selection changed and no event fired, e.g. StartPrimary 0
			// leaves the index at -1 where it started.
			checkmonths();
		}
		private void CopyDataBack()
		{
			string rateName = tbRateName.Text;
			string withOpeningQuote;
			// Wraps the rate name in single quotes without doubling existing ones. First an
			// opening quote is added if missing: Res becomes 'Res, 'Res stays as it is, and an
			// empty name becomes a lone quote.
			if (rateName.Length == 0 || rateName.Substring(0,1) != "'") 
			{
				StringBuilder sb = new StringBuilder();
				sb.Append("'");
				sb.Append(rateName);
				withOpeningQuote = sb.ToString();
			}
			else withOpeningQuote = rateName;
			string quotedName;
			// Then a closing quote is added if missing. The length check stops a lone quote from
			// counting as both ends: ' becomes '', 'Res becomes 'Res', Res' (already 'Res' after
			// the first step) and 'Res' pass through unchanged.
			if (withOpeningQuote.Length < 2 || withOpeningQuote.Substring(withOpeningQuote.Length-1,1) != "'") 
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(withOpeningQuote);
				sb.Append("'");
				quotedName = sb.ToString();
			}
			else quotedName = withOpeningQuote;
			theData.RateDescription = quotedName;
			// Each header box is parsed as it stands; the range checks run only when a box loses
			// focus, not here, so a loaded value outside its range passes straight through.
			theData.MinimumBill = Convert.ToDouble(tbMinimumBill.Text);
			theData.FuelAdjustment = Convert.ToDouble(tbFuelAdjustment.Text);
			theData.Surcharge = Convert.ToDouble(tbSurcharge.Text);
			theData.CustomerCharge = Convert.ToDouble(tbCustomerCharge.Text);
			theData.CapacityCharge = Convert.ToDouble(tbCapacityCharge.Text);
			theData.TransformationCharge = Convert.ToDouble(tbTransformationCharge.Text);
			// An unchecked ratchet stores 0, which CopyDataIn reads back as unchecked; when it is
			// checked, tbratchet must hold a number or this throws.
			if(cbratchet.Checked == true)
			{
				theData.RatchetRate = Convert.ToDouble(tbratchet.Text);
			}
			else
			{
				theData.RatchetRate = 0;
			}
			// Months are stored one-based: January (index 0) becomes 1 and December (11) becomes
			// 12; with no selection the index -1 stores 0.
			theData.StartPrimary = cbFirstPrimary.SelectedIndex + 1;
			theData.EndPrimary = cbLastPrimary.SelectedIndex + 1;

			// Step n of each primary column goes to array index n-1; every primary box must parse,
			// since these boxes are never cleared or disabled.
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
			theData.Primary.Demand.EnergyOrPower[0] = Convert.ToDouble(tb21.Text);
			theData.Primary.Demand.EnergyOrPower[1] = Convert.ToDouble(tb22.Text);
			theData.Primary.Demand.EnergyOrPower[2] = Convert.ToDouble(tb23.Text);
			theData.Primary.Demand.EnergyOrPower[3] = Convert.ToDouble(tb24.Text);
			theData.Primary.Demand.EnergyOrPower[4] = Convert.ToDouble(tb25.Text);
			theData.Primary.Demand.EnergyOrPower[5] = Convert.ToDouble(tb26.Text);
			theData.Primary.Demand.EnergyOrPower[6] = Convert.ToDouble(tb27.Text);
			theData.Primary.Demand.EnergyOrPower[7] = Convert.ToDouble(tb28.Text);
			theData.Primary.Demand.EnergyOrPower[8] = Convert.ToDouble(tb29.Text);
			theData.Primary.Demand.EnergyOrPower[9] = Convert.ToDouble(tb30.Text);
			theData.Primary.Demand.PricePerUnit[0] = Convert.ToDouble(tb31.Text);
			theData.Primary.Demand.PricePerUnit[1] = Convert.ToDouble(tb32.Text);
			theData.Primary.Demand.PricePerUnit[2] = Convert.ToDouble(tb33.Text);
			theData.Primary.Demand.PricePerUnit[3] = Convert.ToDouble(tb34.Text);
			theData.Primary.Demand.PricePerUnit[4] = Convert.ToDouble(tb35.Text);
			theData.Primary.Demand.PricePerUnit[5] = Convert.ToDouble(tb36.Text);
			theData.Primary.Demand.PricePerUnit[6] = Convert.ToDouble(tb37.Text);
			theData.Primary.Demand.PricePerUnit[7] = Convert.ToDouble(tb38.Text);
			theData.Primary.Demand.PricePerUnit[8] = Convert.ToDouble(tb39.Text);
			theData.Primary.Demand.PricePerUnit[9] = Convert.ToDouble(tb40.Text);

			// Only tb41 decides the branch. checkmonths empties all non-primary boxes when the
			// primary months are January to December, so an empty tb41 zeroes all 40 non-primary
			// values; otherwise every box from tb41 to tb80 must parse.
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
				theData.NonPrimary.Demand.EnergyOrPower[0] = Convert.ToDouble(tb61.Text);
				theData.NonPrimary.Demand.EnergyOrPower[1] = Convert.ToDouble(tb62.Text);
				theData.NonPrimary.Demand.EnergyOrPower[2] = Convert.ToDouble(tb63.Text);
				theData.NonPrimary.Demand.EnergyOrPower[3] = Convert.ToDouble(tb64.Text);
				theData.NonPrimary.Demand.EnergyOrPower[4] = Convert.ToDouble(tb65.Text);
				theData.NonPrimary.Demand.EnergyOrPower[5] = Convert.ToDouble(tb66.Text);
				theData.NonPrimary.Demand.EnergyOrPower[6] = Convert.ToDouble(tb67.Text);
				theData.NonPrimary.Demand.EnergyOrPower[7] = Convert.ToDouble(tb68.Text);
				theData.NonPrimary.Demand.EnergyOrPower[8] = Convert.ToDouble(tb69.Text);
				theData.NonPrimary.Demand.EnergyOrPower[9] = Convert.ToDouble(tb70.Text);
				theData.NonPrimary.Demand.PricePerUnit[0] = Convert.ToDouble(tb71.Text);
				theData.NonPrimary.Demand.PricePerUnit[1] = Convert.ToDouble(tb72.Text);
				theData.NonPrimary.Demand.PricePerUnit[2] = Convert.ToDouble(tb73.Text);
				theData.NonPrimary.Demand.PricePerUnit[3] = Convert.ToDouble(tb74.Text);
				theData.NonPrimary.Demand.PricePerUnit[4] = Convert.ToDouble(tb75.Text);
				theData.NonPrimary.Demand.PricePerUnit[5] = Convert.ToDouble(tb76.Text);
				theData.NonPrimary.Demand.PricePerUnit[6] = Convert.ToDouble(tb77.Text);
				theData.NonPrimary.Demand.PricePerUnit[7] = Convert.ToDouble(tb78.Text);
				theData.NonPrimary.Demand.PricePerUnit[8] = Convert.ToDouble(tb79.Text);
				theData.NonPrimary.Demand.PricePerUnit[9] = Convert.ToDouble(tb80.Text);
			}
			else
			{
				// All forty non-primary entries are set to 0, so when tb41 is empty GetData
				// carries no leftover non-primary steps.
				theData.NonPrimary.Consumption.EnergyOrPower[0] = 0;
				theData.NonPrimary.Consumption.EnergyOrPower[1] = 0;
				theData.NonPrimary.Consumption.EnergyOrPower[2] = 0;
				theData.NonPrimary.Consumption.EnergyOrPower[3] = 0;
				theData.NonPrimary.Consumption.EnergyOrPower[4] = 0;
				theData.NonPrimary.Consumption.EnergyOrPower[5] = 0;
				theData.NonPrimary.Consumption.EnergyOrPower[6] = 0;
				theData.NonPrimary.Consumption.EnergyOrPower[7] = 0;
				theData.NonPrimary.Consumption.EnergyOrPower[8] = 0;
				theData.NonPrimary.Consumption.EnergyOrPower[9] = 0;
				theData.NonPrimary.Consumption.PricePerUnit[0] = 0;
				theData.NonPrimary.Consumption.PricePerUnit[1] = 0;
				theData.NonPrimary.Consumption.PricePerUnit[2] = 0;
				theData.NonPrimary.Consumption.PricePerUnit[3] = 0;
				theData.NonPrimary.Consumption.PricePerUnit[4] = 0;
				theData.NonPrimary.Consumption.PricePerUnit[5] = 0;
				theData.NonPrimary.Consumption.PricePerUnit[6] = 0;
				theData.NonPrimary.Consumption.PricePerUnit[7] = 0;
				theData.NonPrimary.Consumption.PricePerUnit[8] = 0;
				theData.NonPrimary.Consumption.PricePerUnit[9] = 0;
				theData.NonPrimary.Demand.EnergyOrPower[0] = 0;
				theData.NonPrimary.Demand.EnergyOrPower[1] = 0;
				theData.NonPrimary.Demand.EnergyOrPower[2] = 0;
				theData.NonPrimary.Demand.EnergyOrPower[3] = 0;
				theData.NonPrimary.Demand.EnergyOrPower[4] = 0;
				theData.NonPrimary.Demand.EnergyOrPower[5] = 0;
				theData.NonPrimary.Demand.EnergyOrPower[6] = 0;
				theData.NonPrimary.Demand.EnergyOrPower[7] = 0;
				theData.NonPrimary.Demand.EnergyOrPower[8] = 0;
				theData.NonPrimary.Demand.EnergyOrPower[9] = 0;
				theData.NonPrimary.Demand.PricePerUnit[0] = 0;
				theData.NonPrimary.Demand.PricePerUnit[1] = 0;
				theData.NonPrimary.Demand.PricePerUnit[2] = 0;
				theData.NonPrimary.Demand.PricePerUnit[3] = 0;
				theData.NonPrimary.Demand.PricePerUnit[4] = 0;
				theData.NonPrimary.Demand.PricePerUnit[5] = 0;
				theData.NonPrimary.Demand.PricePerUnit[6] = 0;
				theData.NonPrimary.Demand.PricePerUnit[7] = 0;
				theData.NonPrimary.Demand.PricePerUnit[8] = 0;
				theData.NonPrimary.Demand.PricePerUnit[9] = 0;
			}

		}
		/// <summary>
		/// Fills both lists with month names in calendar order, so list index plus one is the
		/// stored month number, then selects the saved months: StartPrimary 5 selects index 4, May.
		/// A stored 0 gives index -1, no selection; a value outside 0 to 12 gives an index ComboBox
		/// rejects with ArgumentOutOfRangeException.
		/// </summary>
		private void setupcomboboxes()
		{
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

			// Each assignment that changes the index raises SelectedIndexChanged and so runs
			// checkmonths; the first runs it while cbLastPrimary has no selection yet, which takes
			// the enabled branch.
			cbFirstPrimary.SelectedIndex = theData.StartPrimary - 1;
			cbLastPrimary.SelectedIndex = theData.EndPrimary - 1;
		}
		/// <summary>
		/// Syncs the ratchet box with the checkbox. When checked, the box and its label are enabled
		/// and show theData.RatchetRate with one decimal, e.g. 80 shows 80.0, or 1.0 when the rate
		/// is 0 or less. When unchecked, the box is emptied and disabled and the rate is zeroed.
		/// </summary>
		private void displayratchet()
		{
			if (cbratchet.Checked == true)
			{
				tbratchet.Enabled = true;
				label57.Enabled = true;
				if (theData.RatchetRate > 0)
				{
					tbratchet.Text = theData.RatchetRate.ToString("f1");
				}
				else
				{
					tbratchet.Text = (1).ToString("f1");
				}
			}
			else if (cbratchet.Checked != true)
			{
				tbratchet.Text = "";
				tbratchet.Enabled = false;
				label57.Enabled = false;
				// Zeroing here means unchecking and then checking again shows 1.0, not the earlier
				// rate; a Cancel after unchecking also leaves the rate at 0 in theData.
				theData.RatchetRate = 0;
			}
		}


		/// <summary>
		/// Raised by user clicks and also by CopyDataIn when it sets Checked to true.
		/// </summary>
		private void cbratchet_CheckedChanged(object sender, EventArgs e)
		{
			displayratchet();
		}

		/// <summary>
		/// Stores a parseable ratchet entry in theData as soon as focus leaves the box; text that
		/// does not parse leaves RatchetRate unchanged.
		/// </summary>
		private void tbratchet_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tbratchet.Text)) theData.RatchetRate = Convert.ToDouble(tbratchet.Text);
		}

		private static bool IsNumber(string text)
		{
			double parsed;
			return double.TryParse(text, out parsed);
		}

		/// <summary>
		/// Both month pickers route to checkmonths, so changing either end re-evaluates the
		/// non-primary grid.
		/// </summary>
		private void cbFirstPrimary_SelectedIndexChanged(object sender, EventArgs e)
		{
			checkmonths();
		}

		/// <summary>
		/// Same as the first picker; the year-round test needs both indexes.
		/// </summary>
		private void cbLastPrimary_SelectedIndexChanged(object sender, EventArgs e)
		{
			checkmonths();
		}
		/// <summary>
		/// Shows or hides the non-primary grid by the primary month pair. Only the exact pair
		/// January (index 0) to December (11) counts as year-round; February to January, for
		/// example, keeps the grid enabled.
		/// </summary>
		private void checkmonths()
		{
			if (cbFirstPrimary.SelectedIndex == 0 && cbLastPrimary.SelectedIndex == 11)
			{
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
				label19.Enabled = false;
				label21.Enabled = false;
				label24.Enabled = false;
				label25.Enabled = false;
				label40.Enabled = false;
				label41.Enabled = false;
				label42.Enabled = false;
				// Disabled boxes cannot take focus, so their Leave and Validating handlers do not
				// run while the grid is empty.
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
				tb61.Enabled = false;
				tb62.Enabled = false;
				tb63.Enabled = false;
				tb64.Enabled = false;
				tb65.Enabled = false;
				tb66.Enabled = false;
				tb67.Enabled = false;
				tb68.Enabled = false;
				tb69.Enabled = false;
				tb70.Enabled = false;
				tb71.Enabled = false;
				tb72.Enabled = false;
				tb73.Enabled = false;
				tb74.Enabled = false;
				tb75.Enabled = false;
				tb76.Enabled = false;
				tb77.Enabled = false;
				tb78.Enabled = false;
				tb79.Enabled = false;
				tb80.Enabled = false;
				// Emptying the boxes, not just disabling them, is what the tb41 test in
				// CopyDataBack uses to zero the non-primary values. theData keeps its NonPrimary
				// values, so moving off the year-round pair later restores them.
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
				tb61.Text = "";
				tb62.Text = "";
				tb63.Text = "";
				tb64.Text = "";
				tb65.Text = "";
				tb66.Text = "";
				tb67.Text = "";
				tb68.Text = "";
				tb69.Text = "";
				tb70.Text = "";
				tb71.Text = "";
				tb72.Text = "";
				tb73.Text = "";
				tb74.Text = "";
				tb75.Text = "";
				tb76.Text = "";
				tb77.Text = "";
				tb78.Text = "";
				tb79.Text = "";
				tb80.Text = "";
			}
			else
			{
				// Any other month pair enables the grid and rewrites every box from
				// theData.NonPrimary in f3, replacing the text shown; values typed earlier survive
				// because each box's Leave handler already stored them in theData.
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
				label19.Enabled = true;
				label21.Enabled = true;
				label24.Enabled = true;
				label25.Enabled = true;
				label40.Enabled = true;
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
				tb61.Enabled = true;
				tb62.Enabled = true;
				tb63.Enabled = true;
				tb64.Enabled = true;
				tb65.Enabled = true;
				tb66.Enabled = true;
				tb67.Enabled = true;
				tb68.Enabled = true;
				tb69.Enabled = true;
				tb70.Enabled = true;
				tb71.Enabled = true;
				tb72.Enabled = true;
				tb73.Enabled = true;
				tb74.Enabled = true;
				tb75.Enabled = true;
				tb76.Enabled = true;
				tb77.Enabled = true;
				tb78.Enabled = true;
				tb79.Enabled = true;
				tb80.Enabled = true;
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
				tb61.Text = theData.NonPrimary.Demand.EnergyOrPower[0].ToString("f3");
				tb62.Text = theData.NonPrimary.Demand.EnergyOrPower[1].ToString("f3");
				tb63.Text = theData.NonPrimary.Demand.EnergyOrPower[2].ToString("f3");
				tb64.Text = theData.NonPrimary.Demand.EnergyOrPower[3].ToString("f3");
				tb65.Text = theData.NonPrimary.Demand.EnergyOrPower[4].ToString("f3");
				tb66.Text = theData.NonPrimary.Demand.EnergyOrPower[5].ToString("f3");
				tb67.Text = theData.NonPrimary.Demand.EnergyOrPower[6].ToString("f3");
				tb68.Text = theData.NonPrimary.Demand.EnergyOrPower[7].ToString("f3");
				tb69.Text = theData.NonPrimary.Demand.EnergyOrPower[8].ToString("f3");
				tb70.Text = theData.NonPrimary.Demand.EnergyOrPower[9].ToString("f3");
				tb71.Text = theData.NonPrimary.Demand.PricePerUnit[0].ToString("f3");
				tb72.Text = theData.NonPrimary.Demand.PricePerUnit[1].ToString("f3");
				tb73.Text = theData.NonPrimary.Demand.PricePerUnit[2].ToString("f3");
				tb74.Text = theData.NonPrimary.Demand.PricePerUnit[3].ToString("f3");
				tb75.Text = theData.NonPrimary.Demand.PricePerUnit[4].ToString("f3");
				tb76.Text = theData.NonPrimary.Demand.PricePerUnit[5].ToString("f3");
				tb77.Text = theData.NonPrimary.Demand.PricePerUnit[6].ToString("f3");
				tb78.Text = theData.NonPrimary.Demand.PricePerUnit[7].ToString("f3");
				tb79.Text = theData.NonPrimary.Demand.PricePerUnit[8].ToString("f3");
				tb80.Text = theData.NonPrimary.Demand.PricePerUnit[9].ToString("f3");
			}
		}

		/// <summary>
		/// CopyDataBack runs first, so if any box fails to parse the exception leaves OKtoggle
		/// false.
		/// </summary>
		private void OKbutton_Click(object sender, EventArgs e)
		{
			CopyDataBack();
			OKtoggle = true;
		}

		/// <summary>
		/// Only clears the flag; theData is not restored, so edits already stored by the Leave
		/// handlers or displayratchet remain in it.
		/// </summary>
		private void CancelButton_Click(object sender, EventArgs e)
		{
			OKtoggle = false;
		}

		/// <summary>
		/// Each non-primary Leave handler writes its box into theData.NonPrimary when focus leaves,
		/// if the text parses; otherwise theData keeps its old value. This is what lets checkmonths
		/// restore typed values after the grid is cleared and refilled. tb41 is consumption step 1
		/// amount, EnergyOrPower[0].
		/// </summary>
		private void tb41_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb41.Text)) theData.NonPrimary.Consumption.EnergyOrPower[0] = Convert.ToDouble(tb41.Text);
		}

		/// <summary>
		/// tb42 goes to consumption step 2 amount, EnergyOrPower[1].
		/// </summary>
		private void tb42_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb42.Text)) theData.NonPrimary.Consumption.EnergyOrPower[1] = Convert.ToDouble(tb42.Text);
		}

		/// <summary>
		/// tb43 goes to consumption step 3 amount, EnergyOrPower[2].
		/// </summary>
		private void tb43_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb43.Text)) theData.NonPrimary.Consumption.EnergyOrPower[2] = Convert.ToDouble(tb43.Text);
		}

		/// <summary>
		/// tb44 goes to consumption step 4 amount, EnergyOrPower[3].
		/// </summary>
		private void tb44_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb44.Text)) theData.NonPrimary.Consumption.EnergyOrPower[3] = Convert.ToDouble(tb44.Text);
		}

		/// <summary>
		/// tb45 goes to consumption step 5 amount, EnergyOrPower[4].
		/// </summary>
		private void tb45_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb45.Text)) theData.NonPrimary.Consumption.EnergyOrPower[4] = Convert.ToDouble(tb45.Text);
		}

		/// <summary>
		/// tb46 goes to consumption step 6 amount, EnergyOrPower[5].
		/// </summary>
		private void tb46_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb46.Text)) theData.NonPrimary.Consumption.EnergyOrPower[5] = Convert.ToDouble(tb46.Text);
		}

		/// <summary>
		/// tb47 goes to consumption step 7 amount, EnergyOrPower[6].
		/// </summary>
		private void tb47_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb47.Text)) theData.NonPrimary.Consumption.EnergyOrPower[6] = Convert.ToDouble(tb47.Text);
		}

		/// <summary>
		/// tb48 goes to consumption step 8 amount, EnergyOrPower[7].
		/// </summary>
		private void tb48_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb48.Text)) theData.NonPrimary.Consumption.EnergyOrPower[7] = Convert.ToDouble(tb48.Text);
		}

		/// <summary>
		/// tb49 goes to consumption step 9 amount, EnergyOrPower[8].
		/// </summary>
		private void tb49_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb49.Text)) theData.NonPrimary.Consumption.EnergyOrPower[8] = Convert.ToDouble(tb49.Text);
		}

		/// <summary>
		/// tb50 goes to consumption step 10 amount, EnergyOrPower[9], the last consumption amount.
		/// </summary>
		private void tb50_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb50.Text)) theData.NonPrimary.Consumption.EnergyOrPower[9] = Convert.ToDouble(tb50.Text);
		}

		/// <summary>
		/// tb51 to tb60 fill the non-primary consumption prices; tb51 is step 1, PricePerUnit[0].
		/// </summary>
		private void tb51_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb51.Text)) theData.NonPrimary.Consumption.PricePerUnit[0] = Convert.ToDouble(tb51.Text);
		}

		/// <summary>
		/// tb52 goes to consumption price step 2, PricePerUnit[1].
		/// </summary>
		private void tb52_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb52.Text)) theData.NonPrimary.Consumption.PricePerUnit[1] = Convert.ToDouble(tb52.Text);
		}

		/// <summary>
		/// tb53 goes to consumption price step 3, PricePerUnit[2].
		/// </summary>
		private void tb53_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb53.Text)) theData.NonPrimary.Consumption.PricePerUnit[2] = Convert.ToDouble(tb53.Text);
		}

		/// <summary>
		/// tb54 goes to consumption price step 4, PricePerUnit[3].
		/// </summary>
		private void tb54_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb54.Text)) theData.NonPrimary.Consumption.PricePerUnit[3] = Convert.ToDouble(tb54.Text);
		}

		/// <summary>
		/// tb55 goes to consumption price step 5, PricePerUnit[4].
		/// </summary>
		private void tb55_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb55.Text)) theData.NonPrimary.Consumption.PricePerUnit[4] = Convert.ToDouble(tb55.Text);
		}

		/// <summary>
		/// tb56 goes to consumption price step 6, PricePerUnit[5].
		/// </summary>
		private void tb56_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb56.Text)) theData.NonPrimary.Consumption.PricePerUnit[5] = Convert.ToDouble(tb56.Text);
		}

		/// <summary>
		/// tb57 goes to consumption price step 7, PricePerUnit[6].
		/// </summary>
		private void tb57_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb57.Text)) theData.NonPrimary.Consumption.PricePerUnit[6] = Convert.ToDouble(tb57.Text);
		}

		/// <summary>
		/// tb58 goes to consumption price step 8, PricePerUnit[7].
		/// </summary>
		private void tb58_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb58.Text)) theData.NonPrimary.Consumption.PricePerUnit[7] = Convert.ToDouble(tb58.Text);
		}

		/// <summary>
		/// tb59 goes to consumption price step 9, PricePerUnit[8].
		/// </summary>
		private void tb59_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb59.Text)) theData.NonPrimary.Consumption.PricePerUnit[8] = Convert.ToDouble(tb59.Text);
		}

		/// <summary>
		/// tb60 goes to consumption price step 10, PricePerUnit[9].
		/// </summary>
		private void tb60_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb60.Text)) theData.NonPrimary.Consumption.PricePerUnit[9] = Convert.ToDouble(tb60.Text);
		}

		/// <summary>
		/// tb61 to tb70 fill the non-primary demand amounts; tb61 is step 1,
		/// Demand.EnergyOrPower[0].
		/// </summary>
		private void tb61_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb61.Text)) theData.NonPrimary.Demand.EnergyOrPower[0] = Convert.ToDouble(tb61.Text);
		}

		/// <summary>
		/// tb62 goes to demand step 2 amount, EnergyOrPower[1].
		/// </summary>
		private void tb62_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb62.Text)) theData.NonPrimary.Demand.EnergyOrPower[1] = Convert.ToDouble(tb62.Text);
		}

		/// <summary>
		/// tb63 goes to demand step 3 amount, EnergyOrPower[2].
		/// </summary>
		private void tb63_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb63.Text)) theData.NonPrimary.Demand.EnergyOrPower[2] = Convert.ToDouble(tb63.Text);
		}

		/// <summary>
		/// tb64 goes to demand step 4 amount, EnergyOrPower[3].
		/// </summary>
		private void tb64_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb64.Text)) theData.NonPrimary.Demand.EnergyOrPower[3] = Convert.ToDouble(tb64.Text);
		}

		/// <summary>
		/// tb65 goes to demand step 5 amount, EnergyOrPower[4].
		/// </summary>
		private void tb65_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb65.Text)) theData.NonPrimary.Demand.EnergyOrPower[4] = Convert.ToDouble(tb65.Text);
		}

		/// <summary>
		/// tb66 goes to demand step 6 amount, EnergyOrPower[5].
		/// </summary>
		private void tb66_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb66.Text)) theData.NonPrimary.Demand.EnergyOrPower[5] = Convert.ToDouble(tb66.Text);
		}

		/// <summary>
		/// tb67 goes to demand step 7 amount, EnergyOrPower[6].
		/// </summary>
		private void tb67_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb67.Text)) theData.NonPrimary.Demand.EnergyOrPower[6] = Convert.ToDouble(tb67.Text);
		}

		/// <summary>
		/// tb68 goes to demand step 8 amount, EnergyOrPower[7].
		/// </summary>
		private void tb68_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb68.Text)) theData.NonPrimary.Demand.EnergyOrPower[7] = Convert.ToDouble(tb68.Text);
		}

		/// <summary>
		/// tb69 goes to demand step 9 amount, EnergyOrPower[8].
		/// </summary>
		private void tb69_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb69.Text)) theData.NonPrimary.Demand.EnergyOrPower[8] = Convert.ToDouble(tb69.Text);
		}

		/// <summary>
		/// tb70 goes to demand step 10 amount, EnergyOrPower[9].
		/// </summary>
		private void tb70_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb70.Text)) theData.NonPrimary.Demand.EnergyOrPower[9] = Convert.ToDouble(tb70.Text);
		}

		/// <summary>
		/// tb71 to tb80 fill the non-primary demand prices; tb71 is step 1, Demand.PricePerUnit[0].
		/// </summary>
		private void tb71_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb71.Text)) theData.NonPrimary.Demand.PricePerUnit[0] = Convert.ToDouble(tb71.Text);
		}

		/// <summary>
		/// tb72 goes to demand price step 2, PricePerUnit[1].
		/// </summary>
		private void tb72_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb72.Text)) theData.NonPrimary.Demand.PricePerUnit[1] = Convert.ToDouble(tb72.Text);
		}

		/// <summary>
		/// tb73 goes to demand price step 3, PricePerUnit[2].
		/// </summary>
		private void tb73_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb73.Text)) theData.NonPrimary.Demand.PricePerUnit[2] = Convert.ToDouble(tb73.Text);
		}

		/// <summary>
		/// tb74 goes to demand price step 4, PricePerUnit[3].
		/// </summary>
		private void tb74_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb74.Text)) theData.NonPrimary.Demand.PricePerUnit[3] = Convert.ToDouble(tb74.Text);
		}

		/// <summary>
		/// tb75 goes to demand price step 5, PricePerUnit[4].
		/// </summary>
		private void tb75_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb75.Text)) theData.NonPrimary.Demand.PricePerUnit[4] = Convert.ToDouble(tb75.Text);
		}

		/// <summary>
		/// tb76 goes to demand price step 6, PricePerUnit[5].
		/// </summary>
		private void tb76_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb76.Text)) theData.NonPrimary.Demand.PricePerUnit[5] = Convert.ToDouble(tb76.Text);
		}

		/// <summary>
		/// tb77 goes to demand price step 7, PricePerUnit[6].
		/// </summary>
		private void tb77_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb77.Text)) theData.NonPrimary.Demand.PricePerUnit[6] = Convert.ToDouble(tb77.Text);
		}

		/// <summary>
		/// tb78 goes to demand price step 8, PricePerUnit[7].
		/// </summary>
		private void tb78_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb78.Text)) theData.NonPrimary.Demand.PricePerUnit[7] = Convert.ToDouble(tb78.Text);
		}

		/// <summary>
		/// tb79 goes to demand price step 9, PricePerUnit[8].
		/// </summary>
		private void tb79_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb79.Text)) theData.NonPrimary.Demand.PricePerUnit[8] = Convert.ToDouble(tb79.Text);
		}

		/// <summary>
		/// tb80 goes to demand price step 10, PricePerUnit[9], the last box of the grid.
		/// </summary>
		private void tb80_Leave(object sender, EventArgs e)
		{
			if (IsNumber(tb80.Text)) theData.NonPrimary.Demand.PricePerUnit[9] = Convert.ToDouble(tb80.Text);
		}

		/// <summary>
		/// Validating handlers 1 to 6 cover the header charges. For tbMinimumBill the accepted
		/// range is 0 to 9999.99 with both ends included; empty or non-numeric text fails as well.
		/// </summary>
		private void FloatValidating1(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tbMinimumBill.Text, 0, 9999.99, out errorMsg))
			{
				// Cancelling keeps focus in the box, so the user cannot move on until the text is
				// valid.
				e.Cancel = true;
				// Selects the whole entry so that typing replaces it.
				tbMinimumBill.Select(0, tbMinimumBill.Text.Length);
				// Shows the error icon with the range message built by ValidFloatValue.
				this.errorProvider1.SetError(tbMinimumBill, errorMsg);
			}
		}

		/// <summary>
		/// The empty message clears only tbMinimumBill's icon; each box keeps its own entry in
		/// errorProvider1.
		/// </summary>
		private void FloatValidated1(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tbMinimumBill, "");
		}

		/// <summary>
		/// Fuel adjustment may be negative: -99.9 to 999.9, so -5 passes and -100 fails.
		/// </summary>
		private void FloatValidating2(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tbFuelAdjustment.Text, -99.9, 999.9, out errorMsg))
			{
				e.Cancel = true;
				tbFuelAdjustment.Select(0, tbFuelAdjustment.Text.Length);
				this.errorProvider1.SetError(tbFuelAdjustment, errorMsg);
			}
		}

		private void FloatValidated2(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tbFuelAdjustment, "");
		}

		/// <summary>
		/// Surcharge accepts -9.9 to 99.9; for example 100 fails with the message Value is not in
		/// the range -9.9 to 99.9.
		/// </summary>
		private void FloatValidating3(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tbSurcharge.Text, -9.9, 99.9, out errorMsg))
			{
				e.Cancel = true;
				tbSurcharge.Select(0, tbSurcharge.Text.Length);
				this.errorProvider1.SetError(tbSurcharge, errorMsg);
			}
		}

		private void FloatValidated3(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tbSurcharge, "");
		}

		/// <summary>
		/// Customer charge accepts 0 to 9999.99, the same range as the minimum bill.
		/// </summary>
		private void FloatValidating4(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tbCustomerCharge.Text, 0, 9999.99, out errorMsg))
			{
				e.Cancel = true;
				tbCustomerCharge.Select(0, tbCustomerCharge.Text.Length);
				this.errorProvider1.SetError(tbCustomerCharge, errorMsg);
			}
		}

		private void FloatValidated4(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tbCustomerCharge, "");
		}

		/// <summary>
		/// Capacity charge accepts 0 to 999.99.
		/// </summary>
		private void FloatValidating5(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tbCapacityCharge.Text, 0, 999.99, out errorMsg))
			{
				e.Cancel = true;
				tbCapacityCharge.Select(0, tbCapacityCharge.Text.Length);
				this.errorProvider1.SetError(tbCapacityCharge, errorMsg);
			}
		}

		private void FloatValidated5(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tbCapacityCharge, "");
		}

		/// <summary>
		/// Transformation charge accepts 0 to 999.99, the same range as the capacity charge.
		/// </summary>
		private void FloatValidating6(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tbTransformationCharge.Text, 0, 999.99, out errorMsg))
			{
				e.Cancel = true;
				tbTransformationCharge.Select(0, tbTransformationCharge.Text.Length);
				this.errorProvider1.SetError(tbTransformationCharge, errorMsg);
			}
		}

		private void FloatValidated6(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tbTransformationCharge, "");
		}

		/// <summary>
		/// From here handler N checks box tb(N-6): handlers 7 to 46 cover tb1 to tb40 and 47 to 86
		/// cover tb41 to tb80, all with the range 0 to 100000000. This one checks tb1, primary
		/// consumption step 1 amount.
		/// </summary>
		private void FloatValidating7(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb1.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb1.Select(0, tb1.Text.Length);
				this.errorProvider1.SetError(tb1, errorMsg);
			}
		}

		/// <summary>
		/// Clears tb1's icon once its text is accepted.
		/// </summary>
		private void FloatValidated7(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb1, "");
		}

		/// <summary>
		/// Checks tb2, primary consumption step 2 amount.
		/// </summary>
		private void FloatValidating8(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb2.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb2.Select(0, tb2.Text.Length);
				this.errorProvider1.SetError(tb2, errorMsg);
			}
		}

		private void FloatValidated8(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb2, "");
		}

		/// <summary>
		/// Checks tb3, primary consumption step 3 amount.
		/// </summary>
		private void FloatValidating9(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb3.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb3.Select(0, tb3.Text.Length);
				this.errorProvider1.SetError(tb3, errorMsg);
			}
		}

		private void FloatValidated9(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb3, "");
		}

		/// <summary>
		/// Checks tb4, primary consumption step 4 amount.
		/// </summary>
		private void FloatValidating10(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb4.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb4.Select(0, tb4.Text.Length);
				this.errorProvider1.SetError(tb4, errorMsg);
			}
		}

		private void FloatValidated10(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb4, "");
		}

		/// <summary>
		/// Checks tb5, primary consumption step 5 amount.
		/// </summary>
		private void FloatValidating11(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb5.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb5.Select(0, tb5.Text.Length);
				this.errorProvider1.SetError(tb5, errorMsg);
			}
		}

		private void FloatValidated11(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb5, "");
		}

		/// <summary>
		/// Checks tb6, primary consumption step 6 amount.
		/// </summary>
		private void FloatValidating12(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb6.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb6.Select(0, tb6.Text.Length);
				this.errorProvider1.SetError(tb6, errorMsg);
			}
		}

		private void FloatValidated12(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb6, "");
		}

		/// <summary>
		/// Checks tb7, primary consumption step 7 amount.
		/// </summary>
		private void FloatValidating13(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb7.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb7.Select(0, tb7.Text.Length);
				this.errorProvider1.SetError(tb7, errorMsg);
			}
		}

		private void FloatValidated13(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb7, "");
		}

		/// <summary>
		/// Checks tb8, primary consumption step 8 amount.
		/// </summary>
		private void FloatValidating14(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb8.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb8.Select(0, tb8.Text.Length);
				this.errorProvider1.SetError(tb8, errorMsg);
			}
		}

		private void FloatValidated14(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb8, "");
		}

		/// <summary>
		/// Checks tb9, primary consumption step 9 amount.
		/// </summary>
		private void FloatValidating15(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb9.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb9.Select(0, tb9.Text.Length);
				this.errorProvider1.SetError(tb9, errorMsg);
			}
		}

		private void FloatValidated15(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb9, "");
		}

		/// <summary>
		/// Checks tb10, primary consumption step 10 amount.
		/// </summary>
		private void FloatValidating16(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb10.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb10.Select(0, tb10.Text.Length);
				this.errorProvider1.SetError(tb10, errorMsg);
			}
		}

		private void FloatValidated16(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb10, "");
		}

		/// <summary>
		/// Checks tb11, primary consumption step 1 price in cents/kWh.
		/// </summary>
		private void FloatValidating17(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb11.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb11.Select(0, tb11.Text.Length);
				this.errorProvider1.SetError(tb11, errorMsg);
			}
		}

		private void FloatValidated17(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb11, "");
		}

		/// <summary>
		/// Checks tb12, primary consumption step 2 price.
		/// </summary>
		private void FloatValidating18(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb12.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb12.Select(0, tb12.Text.Length);
				this.errorProvider1.SetError(tb12, errorMsg);
			}
		}

		private void FloatValidated18(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb12, "");
		}

		/// <summary>
		/// Checks tb13, primary consumption step 3 price.
		/// </summary>
		private void FloatValidating19(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb13.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb13.Select(0, tb13.Text.Length);
				this.errorProvider1.SetError(tb13, errorMsg);
			}
		}

		private void FloatValidated19(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb13, "");
		}

		/// <summary>
		/// Checks tb14, primary consumption step 4 price.
		/// </summary>
		private void FloatValidating20(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb14.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb14.Select(0, tb14.Text.Length);
				this.errorProvider1.SetError(tb14, errorMsg);
			}
		}

		private void FloatValidated20(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb14, "");
		}

		/// <summary>
		/// Checks tb15, primary consumption step 5 price.
		/// </summary>
		private void FloatValidating21(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb15.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb15.Select(0, tb15.Text.Length);
				this.errorProvider1.SetError(tb15, errorMsg);
			}
		}

		private void FloatValidated21(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb15, "");
		}

		/// <summary>
		/// Checks tb16, primary consumption step 6 price.
		/// </summary>
		private void FloatValidating22(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb16.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb16.Select(0, tb16.Text.Length);
				this.errorProvider1.SetError(tb16, errorMsg);
			}
		}

		private void FloatValidated22(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb16, "");
		}

		/// <summary>
		/// Checks tb17, primary consumption step 7 price.
		/// </summary>
		private void FloatValidating23(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb17.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb17.Select(0, tb17.Text.Length);
				this.errorProvider1.SetError(tb17, errorMsg);
			}
		}

		private void FloatValidated23(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb17, "");
		}

		/// <summary>
		/// Checks tb18, primary consumption step 8 price.
		/// </summary>
		private void FloatValidating24(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb18.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb18.Select(0, tb18.Text.Length);
				this.errorProvider1.SetError(tb18, errorMsg);
			}
		}

		private void FloatValidated24(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb18, "");
		}

		/// <summary>
		/// Checks tb19, primary consumption step 9 price.
		/// </summary>
		private void FloatValidating25(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb19.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb19.Select(0, tb19.Text.Length);
				this.errorProvider1.SetError(tb19, errorMsg);
			}
		}

		private void FloatValidated25(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb19, "");
		}

		/// <summary>
		/// Checks tb20, primary consumption step 10 price.
		/// </summary>
		private void FloatValidating26(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb20.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb20.Select(0, tb20.Text.Length);
				this.errorProvider1.SetError(tb20, errorMsg);
			}
		}

		private void FloatValidated26(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb20, "");
		}

		/// <summary>
		/// Checks tb21, primary demand step 1 amount in kW.
		/// </summary>
		private void FloatValidating27(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb21.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb21.Select(0, tb21.Text.Length);
				this.errorProvider1.SetError(tb21, errorMsg);
			}
		}

		private void FloatValidated27(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb21, "");
		}

		/// <summary>
		/// Checks tb22, primary demand step 2 amount.
		/// </summary>
		private void FloatValidating28(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb22.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb22.Select(0, tb22.Text.Length);
				this.errorProvider1.SetError(tb22, errorMsg);
			}
		}

		private void FloatValidated28(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb22, "");
		}

		/// <summary>
		/// Checks tb23, primary demand step 3 amount.
		/// </summary>
		private void FloatValidating29(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb23.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb23.Select(0, tb23.Text.Length);
				this.errorProvider1.SetError(tb23, errorMsg);
			}
		}

		private void FloatValidated29(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb23, "");
		}

		/// <summary>
		/// Checks tb24, primary demand step 4 amount.
		/// </summary>
		private void FloatValidating30(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb24.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb24.Select(0, tb24.Text.Length);
				this.errorProvider1.SetError(tb24, errorMsg);
			}
		}

		private void FloatValidated30(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb24, "");
		}

		/// <summary>
		/// Checks tb25, primary demand step 5 amount.
		/// </summary>
		private void FloatValidating31(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb25.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb25.Select(0, tb25.Text.Length);
				this.errorProvider1.SetError(tb25, errorMsg);
			}
		}

		private void FloatValidated31(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb25, "");
		}

		/// <summary>
		/// Checks tb26, primary demand step 6 amount.
		/// </summary>
		private void FloatValidating32(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb26.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb26.Select(0, tb26.Text.Length);
				this.errorProvider1.SetError(tb26, errorMsg);
			}
		}

		private void FloatValidated32(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb26, "");
		}

		/// <summary>
		/// Checks tb27, primary demand step 7 amount.
		/// </summary>
		private void FloatValidating33(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb27.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb27.Select(0, tb27.Text.Length);
				this.errorProvider1.SetError(tb27, errorMsg);
			}
		}

		private void FloatValidated33(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb27, "");
		}

		/// <summary>
		/// Checks tb28, primary demand step 8 amount.
		/// </summary>
		private void FloatValidating34(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb28.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb28.Select(0, tb28.Text.Length);
				this.errorProvider1.SetError(tb28, errorMsg);
			}
		}

		private void FloatValidated34(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb28, "");
		}

		/// <summary>
		/// Checks tb29, primary demand step 9 amount.
		/// </summary>
		private void FloatValidating35(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb29.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb29.Select(0, tb29.Text.Length);
				this.errorProvider1.SetError(tb29, errorMsg);
			}
		}

		private void FloatValidated35(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb29, "");
		}

		/// <summary>
		/// Checks tb30, primary demand step 10 amount.
		/// </summary>
		private void FloatValidating36(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb30.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb30.Select(0, tb30.Text.Length);
				this.errorProvider1.SetError(tb30, errorMsg);
			}
		}

		private void FloatValidated36(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb30, "");
		}

		/// <summary>
		/// Checks tb31, primary demand step 1 price in $/kW.
		/// </summary>
		private void FloatValidating37(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb31.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb31.Select(0, tb31.Text.Length);
				this.errorProvider1.SetError(tb31, errorMsg);
			}
		}

		private void FloatValidated37(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb31, "");
		}

		/// <summary>
		/// Checks tb32, primary demand step 2 price.
		/// </summary>
		private void FloatValidating38(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb32.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb32.Select(0, tb32.Text.Length);
				this.errorProvider1.SetError(tb32, errorMsg);
			}
		}

		private void FloatValidated38(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb32, "");
		}

		/// <summary>
		/// Checks tb33, primary demand step 3 price.
		/// </summary>
		private void FloatValidating39(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb33.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb33.Select(0, tb33.Text.Length);
				this.errorProvider1.SetError(tb33, errorMsg);
			}
		}

		private void FloatValidated39(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb33, "");
		}

		/// <summary>
		/// Checks tb34, primary demand step 4 price.
		/// </summary>
		private void FloatValidating40(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb34.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb34.Select(0, tb34.Text.Length);
				this.errorProvider1.SetError(tb34, errorMsg);
			}
		}

		private void FloatValidated40(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb34, "");
		}

		/// <summary>
		/// Checks tb35, primary demand step 5 price.
		/// </summary>
		private void FloatValidating41(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb35.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb35.Select(0, tb35.Text.Length);
				this.errorProvider1.SetError(tb35, errorMsg);
			}
		}

		private void FloatValidated41(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb35, "");
		}

		/// <summary>
		/// Checks tb36, primary demand step 6 price.
		/// </summary>
		private void FloatValidating42(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb36.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb36.Select(0, tb36.Text.Length);
				this.errorProvider1.SetError(tb36, errorMsg);
			}
		}

		private void FloatValidated42(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb36, "");
		}

		/// <summary>
		/// Checks tb37, primary demand step 7 price.
		/// </summary>
		private void FloatValidating43(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb37.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb37.Select(0, tb37.Text.Length);
				this.errorProvider1.SetError(tb37, errorMsg);
			}
		}

		private void FloatValidated43(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb37, "");
		}

		/// <summary>
		/// Checks tb38, primary demand step 8 price.
		/// </summary>
		private void FloatValidating44(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb38.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb38.Select(0, tb38.Text.Length);
				this.errorProvider1.SetError(tb38, errorMsg);
			}
		}

		private void FloatValidated44(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb38, "");
		}

		/// <summary>
		/// Checks tb39, primary demand step 9 price.
		/// </summary>
		private void FloatValidating45(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb39.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb39.Select(0, tb39.Text.Length);
				this.errorProvider1.SetError(tb39, errorMsg);
			}
		}

		private void FloatValidated45(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb39, "");
		}

		/// <summary>
		/// Checks tb40, primary demand step 10 price, the last primary box.
		/// </summary>
		private void FloatValidating46(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb40.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb40.Select(0, tb40.Text.Length);
				this.errorProvider1.SetError(tb40, errorMsg);
			}
		}

		private void FloatValidated46(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb40, "");
		}

		/// <summary>
		/// Checks tb41, non-primary consumption step 1 amount. While the grid is disabled for a
		/// January-to-December primary period the box cannot take focus, so its empty text never
		/// reaches this check.
		/// </summary>
		private void FloatValidating47(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb41.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb41.Select(0, tb41.Text.Length);
				this.errorProvider1.SetError(tb41, errorMsg);
			}
		}

		/// <summary>
		/// Clears tb41's icon once its text is accepted.
		/// </summary>
		private void FloatValidated47(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb41, "");
		}

		/// <summary>
		/// Checks tb42, non-primary consumption step 2 amount.
		/// </summary>
		private void FloatValidating48(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb42.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb42.Select(0, tb42.Text.Length);
				this.errorProvider1.SetError(tb42, errorMsg);
			}
		}

		private void FloatValidated48(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb42, "");
		}

		/// <summary>
		/// Checks tb43, non-primary consumption step 3 amount.
		/// </summary>
		private void FloatValidating49(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb43.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb43.Select(0, tb43.Text.Length);
				this.errorProvider1.SetError(tb43, errorMsg);
			}
		}

		private void FloatValidated49(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb43, "");
		}

		/// <summary>
		/// Checks tb44, non-primary consumption step 4 amount.
		/// </summary>
		private void FloatValidating50(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb44.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb44.Select(0, tb44.Text.Length);
				this.errorProvider1.SetError(tb44, errorMsg);
			}
		}

		private void FloatValidated50(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb44, "");
		}

		/// <summary>
		/// Checks tb45, non-primary consumption step 5 amount.
		/// </summary>
		private void FloatValidating51(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb45.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb45.Select(0, tb45.Text.Length);
				this.errorProvider1.SetError(tb45, errorMsg);
			}
		}

		private void FloatValidated51(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb45, "");
		}

		/// <summary>
		/// Checks tb46, non-primary consumption step 6 amount.
		/// </summary>
		private void FloatValidating52(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb46.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb46.Select(0, tb46.Text.Length);
				this.errorProvider1.SetError(tb46, errorMsg);
			}
		}

		private void FloatValidated52(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb46, "");
		}

		/// <summary>
		/// Checks tb47, non-primary consumption step 7 amount.
		/// </summary>
		private void FloatValidating53(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb47.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb47.Select(0, tb47.Text.Length);
				this.errorProvider1.SetError(tb47, errorMsg);
			}
		}

		private void FloatValidated53(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb47, "");
		}

		/// <summary>
		/// Checks tb48, non-primary consumption step 8 amount.
		/// </summary>
		private void FloatValidating54(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb48.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb48.Select(0, tb48.Text.Length);
				this.errorProvider1.SetError(tb48, errorMsg);
			}
		}

		private void FloatValidated54(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb48, "");
		}

		/// <summary>
		/// Checks tb49, non-primary consumption step 9 amount.
		/// </summary>
		private void FloatValidating55(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb49.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb49.Select(0, tb49.Text.Length);
				this.errorProvider1.SetError(tb49, errorMsg);
			}
		}

		private void FloatValidated55(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb49, "");
		}

		/// <summary>
		/// Checks tb50, non-primary consumption step 10 amount.
		/// </summary>
		private void FloatValidating56(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb50.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb50.Select(0, tb50.Text.Length);
				this.errorProvider1.SetError(tb50, errorMsg);
			}
		}

		private void FloatValidated56(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb50, "");
		}

		/// <summary>
		/// Checks tb51, non-primary consumption step 1 price in cents/kWh.
		/// </summary>
		private void FloatValidating57(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb51.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb51.Select(0, tb51.Text.Length);
				this.errorProvider1.SetError(tb51, errorMsg);
			}
		}

		private void FloatValidated57(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb51, "");
		}

		/// <summary>
		/// Checks tb52, non-primary consumption step 2 price.
		/// </summary>
		private void FloatValidating58(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb52.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb52.Select(0, tb52.Text.Length);
				this.errorProvider1.SetError(tb52, errorMsg);
			}
		}

		private void FloatValidated58(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb52, "");
		}

		/// <summary>
		/// Checks tb53, non-primary consumption step 3 price.
		/// </summary>
		private void FloatValidating59(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb53.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb53.Select(0, tb53.Text.Length);
				this.errorProvider1.SetError(tb53, errorMsg);
			}
		}

		private void FloatValidated59(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb53, "");
		}

		/// <summary>
		/// Checks tb54, non-primary consumption step 4 price.
		/// </summary>
		private void FloatValidating60(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb54.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb54.Select(0, tb54.Text.Length);
				this.errorProvider1.SetError(tb54, errorMsg);
			}
		}

		private void FloatValidated60(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb54, "");
		}

		/// <summary>
		/// Checks tb55, non-primary consumption step 5 price.
		/// </summary>
		private void FloatValidating61(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb55.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb55.Select(0, tb55.Text.Length);
				this.errorProvider1.SetError(tb55, errorMsg);
			}
		}

		private void FloatValidated61(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb55, "");
		}

		/// <summary>
		/// Checks tb56, non-primary consumption step 6 price.
		/// </summary>
		private void FloatValidating62(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb56.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb56.Select(0, tb56.Text.Length);
				this.errorProvider1.SetError(tb56, errorMsg);
			}
		}

		private void FloatValidated62(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb56, "");
		}

		/// <summary>
		/// Checks tb57, non-primary consumption step 7 price.
		/// </summary>
		private void FloatValidating63(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb57.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb57.Select(0, tb57.Text.Length);
				this.errorProvider1.SetError(tb57, errorMsg);
			}
		}

		private void FloatValidated63(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb57, "");
		}

		/// <summary>
		/// Checks tb58, non-primary consumption step 8 price.
		/// </summary>
		private void FloatValidating64(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb58.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb58.Select(0, tb58.Text.Length);
				this.errorProvider1.SetError(tb58, errorMsg);
			}
		}

		private void FloatValidated64(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb58, "");
		}

		/// <summary>
		/// Checks tb59, non-primary consumption step 9 price.
		/// </summary>
		private void FloatValidating65(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb59.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb59.Select(0, tb59.Text.Length);
				this.errorProvider1.SetError(tb59, errorMsg);
			}
		}

		private void FloatValidated65(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb59, "");
		}

		/// <summary>
		/// Checks tb60, non-primary consumption step 10 price.
		/// </summary>
		private void FloatValidating66(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb60.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb60.Select(0, tb60.Text.Length);
				this.errorProvider1.SetError(tb60, errorMsg);
			}
		}

		private void FloatValidated66(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb60, "");
		}

		/// <summary>
		/// Checks tb61, non-primary demand step 1 amount in kW.
		/// </summary>
		private void FloatValidating67(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb61.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb61.Select(0, tb61.Text.Length);
				this.errorProvider1.SetError(tb61, errorMsg);
			}
		}

		private void FloatValidated67(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb61, "");
		}

		/// <summary>
		/// Checks tb62, non-primary demand step 2 amount.
		/// </summary>
		private void FloatValidating68(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb62.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb62.Select(0, tb62.Text.Length);
				this.errorProvider1.SetError(tb62, errorMsg);
			}
		}

		private void FloatValidated68(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb62, "");
		}

		/// <summary>
		/// Checks tb63, non-primary demand step 3 amount.
		/// </summary>
		private void FloatValidating69(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb63.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb63.Select(0, tb63.Text.Length);
				this.errorProvider1.SetError(tb63, errorMsg);
			}
		}

		private void FloatValidated69(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb63, "");
		}

		/// <summary>
		/// Checks tb64, non-primary demand step 4 amount.
		/// </summary>
		private void FloatValidating70(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb64.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb64.Select(0, tb64.Text.Length);
				this.errorProvider1.SetError(tb64, errorMsg);
			}
		}

		private void FloatValidated70(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb64, "");
		}

		/// <summary>
		/// Checks tb65, non-primary demand step 5 amount.
		/// </summary>
		private void FloatValidating71(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb65.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb65.Select(0, tb65.Text.Length);
				this.errorProvider1.SetError(tb65, errorMsg);
			}
		}

		private void FloatValidated71(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb65, "");
		}

		/// <summary>
		/// Checks tb66, non-primary demand step 6 amount.
		/// </summary>
		private void FloatValidating72(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb66.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb66.Select(0, tb66.Text.Length);
				this.errorProvider1.SetError(tb66, errorMsg);
			}
		}

		private void FloatValidated72(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb66, "");
		}

		/// <summary>
		/// Checks tb67, non-primary demand step 7 amount.
		/// </summary>
		private void FloatValidating73(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb67.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb67.Select(0, tb67.Text.Length);
				this.errorProvider1.SetError(tb67, errorMsg);
			}
		}

		private void FloatValidated73(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb67, "");
		}

		/// <summary>
		/// Checks tb68, non-primary demand step 8 amount.
		/// </summary>
		private void FloatValidating74(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb68.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb68.Select(0, tb68.Text.Length);
				this.errorProvider1.SetError(tb68, errorMsg);
			}
		}

		private void FloatValidated74(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb68, "");
		}

		/// <summary>
		/// Checks tb69, non-primary demand step 9 amount.
		/// </summary>
		private void FloatValidating75(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb69.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb69.Select(0, tb69.Text.Length);
				this.errorProvider1.SetError(tb69, errorMsg);
			}
		}

		private void FloatValidated75(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb69, "");
		}

		/// <summary>
		/// Checks tb70, non-primary demand step 10 amount.
		/// </summary>
		private void FloatValidating76(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb70.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb70.Select(0, tb70.Text.Length);
				this.errorProvider1.SetError(tb70, errorMsg);
			}
		}

		private void FloatValidated76(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb70, "");
		}

		/// <summary>
		/// Checks tb71, non-primary demand step 1 price in $/kW.
		/// </summary>
		private void FloatValidating77(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb71.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb71.Select(0, tb71.Text.Length);
				this.errorProvider1.SetError(tb71, errorMsg);
			}
		}

		private void FloatValidated77(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb71, "");
		}

		/// <summary>
		/// Checks tb72, non-primary demand step 2 price.
		/// </summary>
		private void FloatValidating78(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb72.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb72.Select(0, tb72.Text.Length);
				this.errorProvider1.SetError(tb72, errorMsg);
			}
		}

		private void FloatValidated78(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb72, "");
		}

		/// <summary>
		/// Checks tb73, non-primary demand step 3 price.
		/// </summary>
		private void FloatValidating79(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb73.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb73.Select(0, tb73.Text.Length);
				this.errorProvider1.SetError(tb73, errorMsg);
			}
		}

		private void FloatValidated79(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb73, "");
		}

		/// <summary>
		/// Checks tb74, non-primary demand step 4 price.
		/// </summary>
		private void FloatValidating80(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb74.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb74.Select(0, tb74.Text.Length);
				this.errorProvider1.SetError(tb74, errorMsg);
			}
		}

		private void FloatValidated80(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb74, "");
		}

		/// <summary>
		/// Checks tb75, non-primary demand step 5 price.
		/// </summary>
		private void FloatValidating81(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb75.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb75.Select(0, tb75.Text.Length);
				this.errorProvider1.SetError(tb75, errorMsg);
			}
		}

		private void FloatValidated81(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb75, "");
		}

		/// <summary>
		/// Checks tb76, non-primary demand step 6 price.
		/// </summary>
		private void FloatValidating82(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb76.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb76.Select(0, tb76.Text.Length);
				this.errorProvider1.SetError(tb76, errorMsg);
			}
		}

		private void FloatValidated82(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb76, "");
		}

		/// <summary>
		/// Checks tb77, non-primary demand step 7 price.
		/// </summary>
		private void FloatValidating83(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb77.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb77.Select(0, tb77.Text.Length);
				this.errorProvider1.SetError(tb77, errorMsg);
			}
		}

		private void FloatValidated83(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb77, "");
		}

		/// <summary>
		/// Checks tb78, non-primary demand step 8 price.
		/// </summary>
		private void FloatValidating84(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb78.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb78.Select(0, tb78.Text.Length);
				this.errorProvider1.SetError(tb78, errorMsg);
			}
		}

		private void FloatValidated84(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb78, "");
		}

		/// <summary>
		/// Checks tb79, non-primary demand step 9 price.
		/// </summary>
		private void FloatValidating85(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb79.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb79.Select(0, tb79.Text.Length);
				this.errorProvider1.SetError(tb79, errorMsg);
			}
		}

		private void FloatValidated85(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb79, "");
		}

		/// <summary>
		/// Checks tb80, non-primary demand step 10 price.
		/// </summary>
		private void FloatValidating86(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tb80.Text, 0, 100000000.0, out errorMsg))
			{
				e.Cancel = true;
				tb80.Select(0, tb80.Text.Length);
				this.errorProvider1.SetError(tb80, errorMsg);
			}
		}

		private void FloatValidated86(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tb80, "");
		}

		/// <summary>
		/// Checks the ratchet percent, 0 to 100. The box is disabled while the checkbox is clear,
		/// so this runs only while a ratchet is in use.
		/// </summary>
		private void FloatValidating87(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errorMsg;
			if (!ValidFloatValue(tbratchet.Text, 0, 100, out errorMsg))
			{
				e.Cancel = true;
				tbratchet.Select(0, tbratchet.Text.Length);
				this.errorProvider1.SetError(tbratchet, errorMsg);
			}
		}

		/// <summary>
		/// Clears the ratchet box's icon once its text is accepted.
		/// </summary>
		private void FloatValidated87(object sender, System.EventArgs e)
		{
			// If all conditions have been met, clear the ErrorProvider of errors.
			errorProvider1.SetError(tbratchet, "");
		}

		/// <summary>
		/// Returns true when val parses as a number within min to max, ends included, and sets
		/// errorMessage to an empty string; otherwise returns false with the same range message for
		/// every kind of failure. The bounds are appended with current-culture formatting, so 0 and
		/// 100000000.0 read Value is not in the range 0 to 100000000.
		/// </summary>
		public bool ValidFloatValue(string val, double min, double max, 
			out string errorMessage)
		{
			StringBuilder sburr = new StringBuilder();
			sburr.Append("Value is not in the range ");
			sburr.Append(min);
			sburr.Append(" to ");
			sburr.Append(max);
			// Empty text fails before any parsing, so no numeric box can be left blank once it has
			// had focus.
			if (val.Length == 0)
			{
				errorMessage = sburr.ToString();
				return false;
			}
			double parsed;
			// The Float style allows a sign, a decimal point and an exponent but no thousands
			// separator, so 1,000 fails here in a culture whose group separator is a comma, even
			// though IsNumber accepts it.
			if (!double.TryParse(val,System.Globalization.NumberStyles.Float,
				System.Globalization.CultureInfo.CurrentCulture,out parsed))
			{
				errorMessage = sburr.ToString();
				return false;
			}
			double value = Convert.ToDouble(val);
			// Both ends are inclusive: 0 and 100000000 pass, while 100000000.5 and -0.1 fail for
			// the step boxes.
			if (value < min || value > max)
			{
				errorMessage = sburr.ToString();
				return false;
			}
			errorMessage = "";
			return true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components, which holds errorProvider1, is released only on explicit disposal; the
			// base call then handles the form and its controls.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panel2 = new System.Windows.Forms.Panel();
			this.label14 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.tbTransformationCharge = new System.Windows.Forms.TextBox();
			this.tbCapacityCharge = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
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
			this.panel1 = new System.Windows.Forms.Panel();
			this.tb80 = new System.Windows.Forms.TextBox();
			this.tb79 = new System.Windows.Forms.TextBox();
			this.tb78 = new System.Windows.Forms.TextBox();
			this.tb77 = new System.Windows.Forms.TextBox();
			this.tb76 = new System.Windows.Forms.TextBox();
			this.tb75 = new System.Windows.Forms.TextBox();
			this.tb74 = new System.Windows.Forms.TextBox();
			this.tb73 = new System.Windows.Forms.TextBox();
			this.tb72 = new System.Windows.Forms.TextBox();
			this.tb71 = new System.Windows.Forms.TextBox();
			this.tb70 = new System.Windows.Forms.TextBox();
			this.tb69 = new System.Windows.Forms.TextBox();
			this.tb68 = new System.Windows.Forms.TextBox();
			this.tb67 = new System.Windows.Forms.TextBox();
			this.tb66 = new System.Windows.Forms.TextBox();
			this.tb65 = new System.Windows.Forms.TextBox();
			this.tb64 = new System.Windows.Forms.TextBox();
			this.tb63 = new System.Windows.Forms.TextBox();
			this.tb62 = new System.Windows.Forms.TextBox();
			this.tb61 = new System.Windows.Forms.TextBox();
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
			this.label19 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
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
			this.label40 = new System.Windows.Forms.Label();
			this.label41 = new System.Windows.Forms.Label();
			this.label42 = new System.Windows.Forms.Label();
			this.tb40 = new System.Windows.Forms.TextBox();
			this.tb39 = new System.Windows.Forms.TextBox();
			this.tb38 = new System.Windows.Forms.TextBox();
			this.tb37 = new System.Windows.Forms.TextBox();
			this.tb36 = new System.Windows.Forms.TextBox();
			this.tb35 = new System.Windows.Forms.TextBox();
			this.tb34 = new System.Windows.Forms.TextBox();
			this.tb33 = new System.Windows.Forms.TextBox();
			this.tb32 = new System.Windows.Forms.TextBox();
			this.tb31 = new System.Windows.Forms.TextBox();
			this.tb30 = new System.Windows.Forms.TextBox();
			this.tb29 = new System.Windows.Forms.TextBox();
			this.tb28 = new System.Windows.Forms.TextBox();
			this.tb27 = new System.Windows.Forms.TextBox();
			this.tb26 = new System.Windows.Forms.TextBox();
			this.tb25 = new System.Windows.Forms.TextBox();
			this.tb24 = new System.Windows.Forms.TextBox();
			this.tb23 = new System.Windows.Forms.TextBox();
			this.tb22 = new System.Windows.Forms.TextBox();
			this.tb21 = new System.Windows.Forms.TextBox();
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
			this.label55 = new System.Windows.Forms.Label();
			this.label54 = new System.Windows.Forms.Label();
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
			this.label20 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.cbLastPrimary = new System.Windows.Forms.ComboBox();
			this.label16 = new System.Windows.Forms.Label();
			this.cbFirstPrimary = new System.Windows.Forms.ComboBox();
			this.label15 = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.tbratchet = new System.Windows.Forms.TextBox();
			this.label57 = new System.Windows.Forms.Label();
			this.cbratchet = new System.Windows.Forms.CheckBox();
			this.label58 = new System.Windows.Forms.Label();
			this.CButton = new System.Windows.Forms.Button();
			this.OKbutton = new System.Windows.Forms.Button();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel2.Controls.Add(this.label14);
			this.panel2.Controls.Add(this.label13);
			this.panel2.Controls.Add(this.label12);
			this.panel2.Controls.Add(this.label11);
			this.panel2.Controls.Add(this.tbTransformationCharge);
			this.panel2.Controls.Add(this.tbCapacityCharge);
			this.panel2.Controls.Add(this.label10);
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
			this.panel2.Size = new System.Drawing.Size(737, 136);
			this.panel2.TabIndex = 202;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(651, 107);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(35, 13);
			this.label14.TabIndex = 21;
			this.label14.Text = "$/kW";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(651, 79);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(35, 13);
			this.label13.TabIndex = 20;
			this.label13.Text = "$/kW";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(651, 53);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(47, 13);
			this.label12.TabIndex = 19;
			this.label12.Text = "$/month";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(396, 105);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(114, 13);
			this.label11.TabIndex = 18;
			this.label11.Text = "Transformation Charge";
			// 
			// tbTransformationCharge
			// 
			this.tbTransformationCharge.Location = new System.Drawing.Point(525, 102);
			this.tbTransformationCharge.Name = "tbTransformationCharge";
			this.tbTransformationCharge.Size = new System.Drawing.Size(120, 20);
			this.tbTransformationCharge.TabIndex = 7;
			this.tbTransformationCharge.Validated += new System.EventHandler(this.FloatValidated6);
			this.tbTransformationCharge.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating6);
			// 
			// tbCapacityCharge
			// 
			this.tbCapacityCharge.Location = new System.Drawing.Point(525, 76);
			this.tbCapacityCharge.Name = "tbCapacityCharge";
			this.tbCapacityCharge.Size = new System.Drawing.Size(120, 20);
			this.tbCapacityCharge.TabIndex = 6;
			this.tbCapacityCharge.Validated += new System.EventHandler(this.FloatValidated5);
			this.tbCapacityCharge.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating5);
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(396, 79);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(85, 13);
			this.label10.TabIndex = 15;
			this.label10.Text = "Capacity Charge";
			// 
			// tbCustomerCharge
			// 
			this.tbCustomerCharge.Location = new System.Drawing.Point(525, 50);
			this.tbCustomerCharge.Name = "tbCustomerCharge";
			this.tbCustomerCharge.Size = new System.Drawing.Size(120, 20);
			this.tbCustomerCharge.TabIndex = 5;
			this.tbCustomerCharge.Validated += new System.EventHandler(this.FloatValidated4);
			this.tbCustomerCharge.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating4);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(396, 53);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(88, 13);
			this.label9.TabIndex = 13;
			this.label9.Text = "Customer Charge";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(254, 107);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(15, 13);
			this.label8.TabIndex = 12;
			this.label8.Text = "%";
			// 
			// tbSurcharge
			// 
			this.tbSurcharge.Location = new System.Drawing.Point(128, 102);
			this.tbSurcharge.Name = "tbSurcharge";
			this.tbSurcharge.Size = new System.Drawing.Size(118, 20);
			this.tbSurcharge.TabIndex = 4;
			this.tbSurcharge.Validated += new System.EventHandler(this.FloatValidated3);
			this.tbSurcharge.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating3);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(11, 105);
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
			this.label6.Size = new System.Drawing.Size(61, 13);
			this.label6.TabIndex = 9;
			this.label6.Text = "cents/kWh";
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
			this.tbRateCode.Location = new System.Drawing.Point(464, 8);
			this.tbRateCode.Name = "tbRateCode";
			this.tbRateCode.Size = new System.Drawing.Size(234, 20);
			this.tbRateCode.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(396, 11);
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
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.tb80);
			this.panel1.Controls.Add(this.tb79);
			this.panel1.Controls.Add(this.tb78);
			this.panel1.Controls.Add(this.tb77);
			this.panel1.Controls.Add(this.tb76);
			this.panel1.Controls.Add(this.tb75);
			this.panel1.Controls.Add(this.tb74);
			this.panel1.Controls.Add(this.tb73);
			this.panel1.Controls.Add(this.tb72);
			this.panel1.Controls.Add(this.tb71);
			this.panel1.Controls.Add(this.tb70);
			this.panel1.Controls.Add(this.tb69);
			this.panel1.Controls.Add(this.tb68);
			this.panel1.Controls.Add(this.tb67);
			this.panel1.Controls.Add(this.tb66);
			this.panel1.Controls.Add(this.tb65);
			this.panel1.Controls.Add(this.tb64);
			this.panel1.Controls.Add(this.tb63);
			this.panel1.Controls.Add(this.tb62);
			this.panel1.Controls.Add(this.tb61);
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
			this.panel1.Controls.Add(this.label19);
			this.panel1.Controls.Add(this.label21);
			this.panel1.Controls.Add(this.label24);
			this.panel1.Controls.Add(this.label25);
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
			this.panel1.Controls.Add(this.label40);
			this.panel1.Controls.Add(this.label41);
			this.panel1.Controls.Add(this.label42);
			this.panel1.Controls.Add(this.tb40);
			this.panel1.Controls.Add(this.tb39);
			this.panel1.Controls.Add(this.tb38);
			this.panel1.Controls.Add(this.tb37);
			this.panel1.Controls.Add(this.tb36);
			this.panel1.Controls.Add(this.tb35);
			this.panel1.Controls.Add(this.tb34);
			this.panel1.Controls.Add(this.tb33);
			this.panel1.Controls.Add(this.tb32);
			this.panel1.Controls.Add(this.tb31);
			this.panel1.Controls.Add(this.tb30);
			this.panel1.Controls.Add(this.tb29);
			this.panel1.Controls.Add(this.tb28);
			this.panel1.Controls.Add(this.tb27);
			this.panel1.Controls.Add(this.tb26);
			this.panel1.Controls.Add(this.tb25);
			this.panel1.Controls.Add(this.tb24);
			this.panel1.Controls.Add(this.tb23);
			this.panel1.Controls.Add(this.tb22);
			this.panel1.Controls.Add(this.tb21);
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
			this.panel1.Controls.Add(this.label55);
			this.panel1.Controls.Add(this.label54);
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
			this.panel1.Controls.Add(this.label20);
			this.panel1.Controls.Add(this.label18);
			this.panel1.Controls.Add(this.label17);
			this.panel1.Controls.Add(this.cbLastPrimary);
			this.panel1.Controls.Add(this.label16);
			this.panel1.Controls.Add(this.cbFirstPrimary);
			this.panel1.Controls.Add(this.label15);
			this.panel1.Location = new System.Drawing.Point(12, 154);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(737, 391);
			this.panel1.TabIndex = 203;
			// 
			// tb80
			// 
			this.tb80.Location = new System.Drawing.Point(640, 347);
			this.tb80.Name = "tb80";
			this.tb80.Size = new System.Drawing.Size(69, 20);
			this.tb80.TabIndex = 81;
			this.tb80.Validated += new System.EventHandler(this.FloatValidated86);
			this.tb80.Leave += new System.EventHandler(this.tb80_Leave);
			this.tb80.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating86);
			// 
			// tb79
			// 
			this.tb79.Location = new System.Drawing.Point(640, 321);
			this.tb79.Name = "tb79";
			this.tb79.Size = new System.Drawing.Size(69, 20);
			this.tb79.TabIndex = 80;
			this.tb79.Validated += new System.EventHandler(this.FloatValidated85);
			this.tb79.Leave += new System.EventHandler(this.tb79_Leave);
			this.tb79.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating85);
			// 
			// tb78
			// 
			this.tb78.Location = new System.Drawing.Point(640, 295);
			this.tb78.Name = "tb78";
			this.tb78.Size = new System.Drawing.Size(69, 20);
			this.tb78.TabIndex = 79;
			this.tb78.Validated += new System.EventHandler(this.FloatValidated84);
			this.tb78.Leave += new System.EventHandler(this.tb78_Leave);
			this.tb78.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating84);
			// 
			// tb77
			// 
			this.tb77.Location = new System.Drawing.Point(640, 269);
			this.tb77.Name = "tb77";
			this.tb77.Size = new System.Drawing.Size(69, 20);
			this.tb77.TabIndex = 78;
			this.tb77.Validated += new System.EventHandler(this.FloatValidated83);
			this.tb77.Leave += new System.EventHandler(this.tb77_Leave);
			this.tb77.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating83);
			// 
			// tb76
			// 
			this.tb76.Location = new System.Drawing.Point(640, 243);
			this.tb76.Name = "tb76";
			this.tb76.Size = new System.Drawing.Size(69, 20);
			this.tb76.TabIndex = 77;
			this.tb76.Validated += new System.EventHandler(this.FloatValidated82);
			this.tb76.Leave += new System.EventHandler(this.tb76_Leave);
			this.tb76.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating82);
			// 
			// tb75
			// 
			this.tb75.Location = new System.Drawing.Point(640, 217);
			this.tb75.Name = "tb75";
			this.tb75.Size = new System.Drawing.Size(69, 20);
			this.tb75.TabIndex = 76;
			this.tb75.Validated += new System.EventHandler(this.FloatValidated81);
			this.tb75.Leave += new System.EventHandler(this.tb75_Leave);
			this.tb75.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating81);
			// 
			// tb74
			// 
			this.tb74.Location = new System.Drawing.Point(640, 191);
			this.tb74.Name = "tb74";
			this.tb74.Size = new System.Drawing.Size(69, 20);
			this.tb74.TabIndex = 75;
			this.tb74.Validated += new System.EventHandler(this.FloatValidated80);
			this.tb74.Leave += new System.EventHandler(this.tb74_Leave);
			this.tb74.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating80);
			// 
			// tb73
			// 
			this.tb73.Location = new System.Drawing.Point(640, 165);
			this.tb73.Name = "tb73";
			this.tb73.Size = new System.Drawing.Size(69, 20);
			this.tb73.TabIndex = 74;
			this.tb73.Validated += new System.EventHandler(this.FloatValidated79);
			this.tb73.Leave += new System.EventHandler(this.tb73_Leave);
			this.tb73.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating79);
			// 
			// tb72
			// 
			this.tb72.Location = new System.Drawing.Point(640, 139);
			this.tb72.Name = "tb72";
			this.tb72.Size = new System.Drawing.Size(69, 20);
			this.tb72.TabIndex = 73;
			this.tb72.Validated += new System.EventHandler(this.FloatValidated78);
			this.tb72.Leave += new System.EventHandler(this.tb72_Leave);
			this.tb72.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating78);
			// 
			// tb71
			// 
			this.tb71.Location = new System.Drawing.Point(640, 113);
			this.tb71.Name = "tb71";
			this.tb71.Size = new System.Drawing.Size(69, 20);
			this.tb71.TabIndex = 72;
			this.tb71.Validated += new System.EventHandler(this.FloatValidated77);
			this.tb71.Leave += new System.EventHandler(this.tb71_Leave);
			this.tb71.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating77);
			// 
			// tb70
			// 
			this.tb70.Location = new System.Drawing.Point(565, 347);
			this.tb70.Name = "tb70";
			this.tb70.Size = new System.Drawing.Size(69, 20);
			this.tb70.TabIndex = 71;
			this.tb70.Validated += new System.EventHandler(this.FloatValidated76);
			this.tb70.Leave += new System.EventHandler(this.tb70_Leave);
			this.tb70.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating76);
			// 
			// tb69
			// 
			this.tb69.Location = new System.Drawing.Point(565, 321);
			this.tb69.Name = "tb69";
			this.tb69.Size = new System.Drawing.Size(69, 20);
			this.tb69.TabIndex = 70;
			this.tb69.Validated += new System.EventHandler(this.FloatValidated75);
			this.tb69.Leave += new System.EventHandler(this.tb69_Leave);
			this.tb69.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating75);
			// 
			// tb68
			// 
			this.tb68.Location = new System.Drawing.Point(565, 295);
			this.tb68.Name = "tb68";
			this.tb68.Size = new System.Drawing.Size(69, 20);
			this.tb68.TabIndex = 69;
			this.tb68.Validated += new System.EventHandler(this.FloatValidated74);
			this.tb68.Leave += new System.EventHandler(this.tb68_Leave);
			this.tb68.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating74);
			// 
			// tb67
			// 
			this.tb67.Location = new System.Drawing.Point(565, 269);
			this.tb67.Name = "tb67";
			this.tb67.Size = new System.Drawing.Size(69, 20);
			this.tb67.TabIndex = 68;
			this.tb67.Validated += new System.EventHandler(this.FloatValidated73);
			this.tb67.Leave += new System.EventHandler(this.tb67_Leave);
			this.tb67.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating73);
			// 
			// tb66
			// 
			this.tb66.Location = new System.Drawing.Point(565, 243);
			this.tb66.Name = "tb66";
			this.tb66.Size = new System.Drawing.Size(69, 20);
			this.tb66.TabIndex = 67;
			this.tb66.Validated += new System.EventHandler(this.FloatValidated72);
			this.tb66.Leave += new System.EventHandler(this.tb66_Leave);
			this.tb66.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating72);
			// 
			// tb65
			// 
			this.tb65.Location = new System.Drawing.Point(565, 217);
			this.tb65.Name = "tb65";
			this.tb65.Size = new System.Drawing.Size(69, 20);
			this.tb65.TabIndex = 66;
			this.tb65.Validated += new System.EventHandler(this.FloatValidated71);
			this.tb65.Leave += new System.EventHandler(this.tb65_Leave);
			this.tb65.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating71);
			// 
			// tb64
			// 
			this.tb64.Location = new System.Drawing.Point(565, 191);
			this.tb64.Name = "tb64";
			this.tb64.Size = new System.Drawing.Size(69, 20);
			this.tb64.TabIndex = 65;
			this.tb64.Validated += new System.EventHandler(this.FloatValidated70);
			this.tb64.Leave += new System.EventHandler(this.tb64_Leave);
			this.tb64.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating70);
			// 
			// tb63
			// 
			this.tb63.Location = new System.Drawing.Point(565, 165);
			this.tb63.Name = "tb63";
			this.tb63.Size = new System.Drawing.Size(69, 20);
			this.tb63.TabIndex = 64;
			this.tb63.Validated += new System.EventHandler(this.FloatValidated69);
			this.tb63.Leave += new System.EventHandler(this.tb63_Leave);
			this.tb63.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating69);
			// 
			// tb62
			// 
			this.tb62.Location = new System.Drawing.Point(565, 139);
			this.tb62.Name = "tb62";
			this.tb62.Size = new System.Drawing.Size(69, 20);
			this.tb62.TabIndex = 63;
			this.tb62.Validated += new System.EventHandler(this.FloatValidated68);
			this.tb62.Leave += new System.EventHandler(this.tb62_Leave);
			this.tb62.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating68);
			// 
			// tb61
			// 
			this.tb61.Location = new System.Drawing.Point(565, 113);
			this.tb61.Name = "tb61";
			this.tb61.Size = new System.Drawing.Size(69, 20);
			this.tb61.TabIndex = 62;
			this.tb61.Validated += new System.EventHandler(this.FloatValidated67);
			this.tb61.Leave += new System.EventHandler(this.tb61_Leave);
			this.tb61.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating67);
			// 
			// tb60
			// 
			this.tb60.Location = new System.Drawing.Point(472, 347);
			this.tb60.Name = "tb60";
			this.tb60.Size = new System.Drawing.Size(69, 20);
			this.tb60.TabIndex = 61;
			this.tb60.Validated += new System.EventHandler(this.FloatValidated66);
			this.tb60.Leave += new System.EventHandler(this.tb60_Leave);
			this.tb60.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating66);
			// 
			// tb59
			// 
			this.tb59.Location = new System.Drawing.Point(472, 321);
			this.tb59.Name = "tb59";
			this.tb59.Size = new System.Drawing.Size(69, 20);
			this.tb59.TabIndex = 60;
			this.tb59.Validated += new System.EventHandler(this.FloatValidated65);
			this.tb59.Leave += new System.EventHandler(this.tb59_Leave);
			this.tb59.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating65);
			// 
			// tb58
			// 
			this.tb58.Location = new System.Drawing.Point(472, 295);
			this.tb58.Name = "tb58";
			this.tb58.Size = new System.Drawing.Size(69, 20);
			this.tb58.TabIndex = 59;
			this.tb58.Validated += new System.EventHandler(this.FloatValidated64);
			this.tb58.Leave += new System.EventHandler(this.tb58_Leave);
			this.tb58.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating64);
			// 
			// tb57
			// 
			this.tb57.Location = new System.Drawing.Point(472, 269);
			this.tb57.Name = "tb57";
			this.tb57.Size = new System.Drawing.Size(69, 20);
			this.tb57.TabIndex = 58;
			this.tb57.Validated += new System.EventHandler(this.FloatValidated63);
			this.tb57.Leave += new System.EventHandler(this.tb57_Leave);
			this.tb57.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating63);
			// 
			// tb56
			// 
			this.tb56.Location = new System.Drawing.Point(472, 243);
			this.tb56.Name = "tb56";
			this.tb56.Size = new System.Drawing.Size(69, 20);
			this.tb56.TabIndex = 57;
			this.tb56.Validated += new System.EventHandler(this.FloatValidated62);
			this.tb56.Leave += new System.EventHandler(this.tb56_Leave);
			this.tb56.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating62);
			// 
			// tb55
			// 
			this.tb55.Location = new System.Drawing.Point(472, 217);
			this.tb55.Name = "tb55";
			this.tb55.Size = new System.Drawing.Size(69, 20);
			this.tb55.TabIndex = 56;
			this.tb55.Validated += new System.EventHandler(this.FloatValidated61);
			this.tb55.Leave += new System.EventHandler(this.tb55_Leave);
			this.tb55.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating61);
			// 
			// tb54
			// 
			this.tb54.Location = new System.Drawing.Point(472, 191);
			this.tb54.Name = "tb54";
			this.tb54.Size = new System.Drawing.Size(69, 20);
			this.tb54.TabIndex = 55;
			this.tb54.Validated += new System.EventHandler(this.FloatValidated60);
			this.tb54.Leave += new System.EventHandler(this.tb54_Leave);
			this.tb54.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating60);
			// 
			// tb53
			// 
			this.tb53.Location = new System.Drawing.Point(472, 165);
			this.tb53.Name = "tb53";
			this.tb53.Size = new System.Drawing.Size(69, 20);
			this.tb53.TabIndex = 54;
			this.tb53.Validated += new System.EventHandler(this.FloatValidated59);
			this.tb53.Leave += new System.EventHandler(this.tb53_Leave);
			this.tb53.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating59);
			// 
			// tb52
			// 
			this.tb52.Location = new System.Drawing.Point(472, 139);
			this.tb52.Name = "tb52";
			this.tb52.Size = new System.Drawing.Size(69, 20);
			this.tb52.TabIndex = 53;
			this.tb52.Validated += new System.EventHandler(this.FloatValidated58);
			this.tb52.Leave += new System.EventHandler(this.tb52_Leave);
			this.tb52.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating58);
			// 
			// tb51
			// 
			this.tb51.Location = new System.Drawing.Point(472, 113);
			this.tb51.Name = "tb51";
			this.tb51.Size = new System.Drawing.Size(69, 20);
			this.tb51.TabIndex = 52;
			this.tb51.Validated += new System.EventHandler(this.FloatValidated57);
			this.tb51.Leave += new System.EventHandler(this.tb51_Leave);
			this.tb51.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating57);
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(653, 97);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(35, 13);
			this.label19.TabIndex = 254;
			this.label19.Text = "$/kW";
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(590, 97);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(24, 13);
			this.label21.TabIndex = 253;
			this.label21.Text = "kW";
			// 
			// label24
			// 
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(477, 97);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(61, 13);
			this.label24.TabIndex = 252;
			this.label24.Text = "cents/kWh";
			// 
			// label25
			// 
			this.label25.AutoSize = true;
			this.label25.Location = new System.Drawing.Point(418, 97);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(30, 13);
			this.label25.TabIndex = 251;
			this.label25.Text = "kWh";
			// 
			// label26
			// 
			this.label26.AutoSize = true;
			this.label26.Location = new System.Drawing.Point(377, 350);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(19, 13);
			this.label26.TabIndex = 250;
			this.label26.Text = "10";
			// 
			// label27
			// 
			this.label27.AutoSize = true;
			this.label27.Location = new System.Drawing.Point(377, 324);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(13, 13);
			this.label27.TabIndex = 249;
			this.label27.Text = "9";
			// 
			// tb50
			// 
			this.tb50.Location = new System.Drawing.Point(397, 347);
			this.tb50.Name = "tb50";
			this.tb50.Size = new System.Drawing.Size(69, 20);
			this.tb50.TabIndex = 51;
			this.tb50.Validated += new System.EventHandler(this.FloatValidated56);
			this.tb50.Leave += new System.EventHandler(this.tb50_Leave);
			this.tb50.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating56);
			// 
			// tb49
			// 
			this.tb49.Location = new System.Drawing.Point(397, 321);
			this.tb49.Name = "tb49";
			this.tb49.Size = new System.Drawing.Size(69, 20);
			this.tb49.TabIndex = 50;
			this.tb49.Validated += new System.EventHandler(this.FloatValidated55);
			this.tb49.Leave += new System.EventHandler(this.tb49_Leave);
			this.tb49.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating55);
			// 
			// label28
			// 
			this.label28.AutoSize = true;
			this.label28.Location = new System.Drawing.Point(377, 298);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(13, 13);
			this.label28.TabIndex = 246;
			this.label28.Text = "8";
			// 
			// label29
			// 
			this.label29.AutoSize = true;
			this.label29.Location = new System.Drawing.Point(377, 272);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(13, 13);
			this.label29.TabIndex = 245;
			this.label29.Text = "7";
			// 
			// tb48
			// 
			this.tb48.Location = new System.Drawing.Point(397, 295);
			this.tb48.Name = "tb48";
			this.tb48.Size = new System.Drawing.Size(69, 20);
			this.tb48.TabIndex = 49;
			this.tb48.Validated += new System.EventHandler(this.FloatValidated54);
			this.tb48.Leave += new System.EventHandler(this.tb48_Leave);
			this.tb48.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating54);
			// 
			// tb47
			// 
			this.tb47.Location = new System.Drawing.Point(397, 269);
			this.tb47.Name = "tb47";
			this.tb47.Size = new System.Drawing.Size(69, 20);
			this.tb47.TabIndex = 48;
			this.tb47.Validated += new System.EventHandler(this.FloatValidated53);
			this.tb47.Leave += new System.EventHandler(this.tb47_Leave);
			this.tb47.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating53);
			// 
			// label30
			// 
			this.label30.AutoSize = true;
			this.label30.Location = new System.Drawing.Point(377, 246);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(13, 13);
			this.label30.TabIndex = 242;
			this.label30.Text = "6";
			// 
			// label31
			// 
			this.label31.AutoSize = true;
			this.label31.Location = new System.Drawing.Point(377, 220);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(13, 13);
			this.label31.TabIndex = 241;
			this.label31.Text = "5";
			// 
			// tb46
			// 
			this.tb46.Location = new System.Drawing.Point(397, 243);
			this.tb46.Name = "tb46";
			this.tb46.Size = new System.Drawing.Size(69, 20);
			this.tb46.TabIndex = 47;
			this.tb46.Validated += new System.EventHandler(this.FloatValidated52);
			this.tb46.Leave += new System.EventHandler(this.tb46_Leave);
			this.tb46.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating52);
			// 
			// tb45
			// 
			this.tb45.Location = new System.Drawing.Point(397, 217);
			this.tb45.Name = "tb45";
			this.tb45.Size = new System.Drawing.Size(69, 20);
			this.tb45.TabIndex = 46;
			this.tb45.Validated += new System.EventHandler(this.FloatValidated51);
			this.tb45.Leave += new System.EventHandler(this.tb45_Leave);
			this.tb45.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating51);
			// 
			// label32
			// 
			this.label32.AutoSize = true;
			this.label32.Location = new System.Drawing.Point(377, 194);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(13, 13);
			this.label32.TabIndex = 238;
			this.label32.Text = "4";
			// 
			// label35
			// 
			this.label35.AutoSize = true;
			this.label35.Location = new System.Drawing.Point(377, 168);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(13, 13);
			this.label35.TabIndex = 237;
			this.label35.Text = "3";
			// 
			// tb44
			// 
			this.tb44.Location = new System.Drawing.Point(397, 191);
			this.tb44.Name = "tb44";
			this.tb44.Size = new System.Drawing.Size(69, 20);
			this.tb44.TabIndex = 45;
			this.tb44.Validated += new System.EventHandler(this.FloatValidated50);
			this.tb44.Leave += new System.EventHandler(this.tb44_Leave);
			this.tb44.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating50);
			// 
			// tb43
			// 
			this.tb43.Location = new System.Drawing.Point(397, 165);
			this.tb43.Name = "tb43";
			this.tb43.Size = new System.Drawing.Size(69, 20);
			this.tb43.TabIndex = 44;
			this.tb43.Validated += new System.EventHandler(this.FloatValidated49);
			this.tb43.Leave += new System.EventHandler(this.tb43_Leave);
			this.tb43.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating49);
			// 
			// label36
			// 
			this.label36.AutoSize = true;
			this.label36.Location = new System.Drawing.Point(377, 142);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(13, 13);
			this.label36.TabIndex = 234;
			this.label36.Text = "2";
			// 
			// label37
			// 
			this.label37.AutoSize = true;
			this.label37.Location = new System.Drawing.Point(377, 116);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(13, 13);
			this.label37.TabIndex = 233;
			this.label37.Text = "1";
			// 
			// tb42
			// 
			this.tb42.Location = new System.Drawing.Point(397, 139);
			this.tb42.Name = "tb42";
			this.tb42.Size = new System.Drawing.Size(69, 20);
			this.tb42.TabIndex = 43;
			this.tb42.Validated += new System.EventHandler(this.FloatValidated48);
			this.tb42.Leave += new System.EventHandler(this.tb42_Leave);
			this.tb42.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating48);
			// 
			// tb41
			// 
			this.tb41.Location = new System.Drawing.Point(397, 113);
			this.tb41.Name = "tb41";
			this.tb41.Size = new System.Drawing.Size(69, 20);
			this.tb41.TabIndex = 42;
			this.tb41.Validated += new System.EventHandler(this.FloatValidated47);
			this.tb41.Leave += new System.EventHandler(this.tb41_Leave);
			this.tb41.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating47);
			// 
			// label40
			// 
			this.label40.AutoSize = true;
			this.label40.Location = new System.Drawing.Point(593, 74);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(77, 13);
			this.label40.TabIndex = 230;
			this.label40.Text = "Demand Steps\r\n";
			this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label41
			// 
			this.label41.AutoSize = true;
			this.label41.Location = new System.Drawing.Point(435, 74);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(98, 13);
			this.label41.TabIndex = 229;
			this.label41.Text = "Consumption Steps\r\n";
			this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label42
			// 
			this.label42.AutoSize = true;
			this.label42.Location = new System.Drawing.Point(522, 46);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(99, 13);
			this.label42.TabIndex = 228;
			this.label42.Text = "NonPrimary Months";
			// 
			// tb40
			// 
			this.tb40.Location = new System.Drawing.Point(273, 347);
			this.tb40.Name = "tb40";
			this.tb40.Size = new System.Drawing.Size(69, 20);
			this.tb40.TabIndex = 41;
			this.tb40.Validated += new System.EventHandler(this.FloatValidated46);
			this.tb40.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating46);
			// 
			// tb39
			// 
			this.tb39.Location = new System.Drawing.Point(273, 321);
			this.tb39.Name = "tb39";
			this.tb39.Size = new System.Drawing.Size(69, 20);
			this.tb39.TabIndex = 40;
			this.tb39.Validated += new System.EventHandler(this.FloatValidated45);
			this.tb39.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating45);
			// 
			// tb38
			// 
			this.tb38.Location = new System.Drawing.Point(273, 295);
			this.tb38.Name = "tb38";
			this.tb38.Size = new System.Drawing.Size(69, 20);
			this.tb38.TabIndex = 39;
			this.tb38.Validated += new System.EventHandler(this.FloatValidated44);
			this.tb38.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating44);
			// 
			// tb37
			// 
			this.tb37.Location = new System.Drawing.Point(273, 269);
			this.tb37.Name = "tb37";
			this.tb37.Size = new System.Drawing.Size(69, 20);
			this.tb37.TabIndex = 38;
			this.tb37.Validated += new System.EventHandler(this.FloatValidated43);
			this.tb37.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating43);
			// 
			// tb36
			// 
			this.tb36.Location = new System.Drawing.Point(273, 243);
			this.tb36.Name = "tb36";
			this.tb36.Size = new System.Drawing.Size(69, 20);
			this.tb36.TabIndex = 37;
			this.tb36.Validated += new System.EventHandler(this.FloatValidated42);
			this.tb36.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating42);
			// 
			// tb35
			// 
			this.tb35.Location = new System.Drawing.Point(273, 217);
			this.tb35.Name = "tb35";
			this.tb35.Size = new System.Drawing.Size(69, 20);
			this.tb35.TabIndex = 36;
			this.tb35.Validated += new System.EventHandler(this.FloatValidated41);
			this.tb35.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating41);
			// 
			// tb34
			// 
			this.tb34.Location = new System.Drawing.Point(273, 191);
			this.tb34.Name = "tb34";
			this.tb34.Size = new System.Drawing.Size(69, 20);
			this.tb34.TabIndex = 35;
			this.tb34.Validated += new System.EventHandler(this.FloatValidated40);
			this.tb34.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating40);
			// 
			// tb33
			// 
			this.tb33.Location = new System.Drawing.Point(273, 165);
			this.tb33.Name = "tb33";
			this.tb33.Size = new System.Drawing.Size(69, 20);
			this.tb33.TabIndex = 34;
			this.tb33.Validated += new System.EventHandler(this.FloatValidated39);
			this.tb33.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating39);
			// 
			// tb32
			// 
			this.tb32.Location = new System.Drawing.Point(273, 139);
			this.tb32.Name = "tb32";
			this.tb32.Size = new System.Drawing.Size(69, 20);
			this.tb32.TabIndex = 33;
			this.tb32.Validated += new System.EventHandler(this.FloatValidated38);
			this.tb32.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating38);
			// 
			// tb31
			// 
			this.tb31.Location = new System.Drawing.Point(273, 113);
			this.tb31.Name = "tb31";
			this.tb31.Size = new System.Drawing.Size(69, 20);
			this.tb31.TabIndex = 32;
			this.tb31.Validated += new System.EventHandler(this.FloatValidated37);
			this.tb31.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating37);
			// 
			// tb30
			// 
			this.tb30.Location = new System.Drawing.Point(198, 347);
			this.tb30.Name = "tb30";
			this.tb30.Size = new System.Drawing.Size(69, 20);
			this.tb30.TabIndex = 31;
			this.tb30.Validated += new System.EventHandler(this.FloatValidated36);
			this.tb30.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating36);
			// 
			// tb29
			// 
			this.tb29.Location = new System.Drawing.Point(198, 321);
			this.tb29.Name = "tb29";
			this.tb29.Size = new System.Drawing.Size(69, 20);
			this.tb29.TabIndex = 30;
			this.tb29.Validated += new System.EventHandler(this.FloatValidated35);
			this.tb29.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating35);
			// 
			// tb28
			// 
			this.tb28.Location = new System.Drawing.Point(198, 295);
			this.tb28.Name = "tb28";
			this.tb28.Size = new System.Drawing.Size(69, 20);
			this.tb28.TabIndex = 29;
			this.tb28.Validated += new System.EventHandler(this.FloatValidated34);
			this.tb28.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating34);
			// 
			// tb27
			// 
			this.tb27.Location = new System.Drawing.Point(198, 269);
			this.tb27.Name = "tb27";
			this.tb27.Size = new System.Drawing.Size(69, 20);
			this.tb27.TabIndex = 28;
			this.tb27.Validated += new System.EventHandler(this.FloatValidated33);
			this.tb27.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating33);
			// 
			// tb26
			// 
			this.tb26.Location = new System.Drawing.Point(198, 243);
			this.tb26.Name = "tb26";
			this.tb26.Size = new System.Drawing.Size(69, 20);
			this.tb26.TabIndex = 27;
			this.tb26.Validated += new System.EventHandler(this.FloatValidated32);
			this.tb26.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating32);
			// 
			// tb25
			// 
			this.tb25.Location = new System.Drawing.Point(198, 217);
			this.tb25.Name = "tb25";
			this.tb25.Size = new System.Drawing.Size(69, 20);
			this.tb25.TabIndex = 26;
			this.tb25.Validated += new System.EventHandler(this.FloatValidated31);
			this.tb25.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating31);
			// 
			// tb24
			// 
			this.tb24.Location = new System.Drawing.Point(198, 191);
			this.tb24.Name = "tb24";
			this.tb24.Size = new System.Drawing.Size(69, 20);
			this.tb24.TabIndex = 25;
			this.tb24.Validated += new System.EventHandler(this.FloatValidated30);
			this.tb24.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating30);
			// 
			// tb23
			// 
			this.tb23.Location = new System.Drawing.Point(198, 165);
			this.tb23.Name = "tb23";
			this.tb23.Size = new System.Drawing.Size(69, 20);
			this.tb23.TabIndex = 24;
			this.tb23.Validated += new System.EventHandler(this.FloatValidated29);
			this.tb23.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating29);
			// 
			// tb22
			// 
			this.tb22.Location = new System.Drawing.Point(198, 139);
			this.tb22.Name = "tb22";
			this.tb22.Size = new System.Drawing.Size(69, 20);
			this.tb22.TabIndex = 23;
			this.tb22.Validated += new System.EventHandler(this.FloatValidated28);
			this.tb22.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating28);
			// 
			// tb21
			// 
			this.tb21.Location = new System.Drawing.Point(198, 113);
			this.tb21.Name = "tb21";
			this.tb21.Size = new System.Drawing.Size(69, 20);
			this.tb21.TabIndex = 22;
			this.tb21.Validated += new System.EventHandler(this.FloatValidated27);
			this.tb21.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating27);
			// 
			// tb20
			// 
			this.tb20.Location = new System.Drawing.Point(108, 347);
			this.tb20.Name = "tb20";
			this.tb20.Size = new System.Drawing.Size(69, 20);
			this.tb20.TabIndex = 21;
			this.tb20.Validated += new System.EventHandler(this.FloatValidated26);
			this.tb20.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating26);
			// 
			// tb19
			// 
			this.tb19.Location = new System.Drawing.Point(108, 321);
			this.tb19.Name = "tb19";
			this.tb19.Size = new System.Drawing.Size(69, 20);
			this.tb19.TabIndex = 20;
			this.tb19.Validated += new System.EventHandler(this.FloatValidated25);
			this.tb19.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating25);
			// 
			// tb18
			// 
			this.tb18.Location = new System.Drawing.Point(108, 295);
			this.tb18.Name = "tb18";
			this.tb18.Size = new System.Drawing.Size(69, 20);
			this.tb18.TabIndex = 19;
			this.tb18.Validated += new System.EventHandler(this.FloatValidated24);
			this.tb18.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating24);
			// 
			// tb17
			// 
			this.tb17.Location = new System.Drawing.Point(108, 269);
			this.tb17.Name = "tb17";
			this.tb17.Size = new System.Drawing.Size(69, 20);
			this.tb17.TabIndex = 18;
			this.tb17.Validated += new System.EventHandler(this.FloatValidated23);
			this.tb17.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating23);
			// 
			// tb16
			// 
			this.tb16.Location = new System.Drawing.Point(108, 243);
			this.tb16.Name = "tb16";
			this.tb16.Size = new System.Drawing.Size(69, 20);
			this.tb16.TabIndex = 17;
			this.tb16.Validated += new System.EventHandler(this.FloatValidated22);
			this.tb16.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating22);
			// 
			// tb15
			// 
			this.tb15.Location = new System.Drawing.Point(108, 217);
			this.tb15.Name = "tb15";
			this.tb15.Size = new System.Drawing.Size(69, 20);
			this.tb15.TabIndex = 16;
			this.tb15.Validated += new System.EventHandler(this.FloatValidated21);
			this.tb15.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating21);
			// 
			// tb14
			// 
			this.tb14.Location = new System.Drawing.Point(108, 191);
			this.tb14.Name = "tb14";
			this.tb14.Size = new System.Drawing.Size(69, 20);
			this.tb14.TabIndex = 15;
			this.tb14.Validated += new System.EventHandler(this.FloatValidated20);
			this.tb14.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating20);
			// 
			// tb13
			// 
			this.tb13.Location = new System.Drawing.Point(108, 165);
			this.tb13.Name = "tb13";
			this.tb13.Size = new System.Drawing.Size(69, 20);
			this.tb13.TabIndex = 14;
			this.tb13.Validated += new System.EventHandler(this.FloatValidated19);
			this.tb13.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating19);
			// 
			// tb12
			// 
			this.tb12.Location = new System.Drawing.Point(108, 139);
			this.tb12.Name = "tb12";
			this.tb12.Size = new System.Drawing.Size(69, 20);
			this.tb12.TabIndex = 13;
			this.tb12.Validated += new System.EventHandler(this.FloatValidated18);
			this.tb12.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating18);
			// 
			// tb11
			// 
			this.tb11.Location = new System.Drawing.Point(108, 113);
			this.tb11.Name = "tb11";
			this.tb11.Size = new System.Drawing.Size(69, 20);
			this.tb11.TabIndex = 12;
			this.tb11.Validated += new System.EventHandler(this.FloatValidated17);
			this.tb11.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating17);
			// 
			// label55
			// 
			this.label55.AutoSize = true;
			this.label55.Location = new System.Drawing.Point(289, 97);
			this.label55.Name = "label55";
			this.label55.Size = new System.Drawing.Size(35, 13);
			this.label55.TabIndex = 108;
			this.label55.Text = "$/kW";
			// 
			// label54
			// 
			this.label54.AutoSize = true;
			this.label54.Location = new System.Drawing.Point(226, 97);
			this.label54.Name = "label54";
			this.label54.Size = new System.Drawing.Size(24, 13);
			this.label54.TabIndex = 107;
			this.label54.Text = "kW";
			// 
			// label53
			// 
			this.label53.AutoSize = true;
			this.label53.Location = new System.Drawing.Point(113, 97);
			this.label53.Name = "label53";
			this.label53.Size = new System.Drawing.Size(61, 13);
			this.label53.TabIndex = 106;
			this.label53.Text = "cents/kWh";
			// 
			// label52
			// 
			this.label52.AutoSize = true;
			this.label52.Location = new System.Drawing.Point(54, 97);
			this.label52.Name = "label52";
			this.label52.Size = new System.Drawing.Size(30, 13);
			this.label52.TabIndex = 105;
			this.label52.Text = "kWh";
			// 
			// label48
			// 
			this.label48.AutoSize = true;
			this.label48.Location = new System.Drawing.Point(13, 350);
			this.label48.Name = "label48";
			this.label48.Size = new System.Drawing.Size(19, 13);
			this.label48.TabIndex = 99;
			this.label48.Text = "10";
			// 
			// label49
			// 
			this.label49.AutoSize = true;
			this.label49.Location = new System.Drawing.Point(13, 324);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(13, 13);
			this.label49.TabIndex = 98;
			this.label49.Text = "9";
			// 
			// tb10
			// 
			this.tb10.Location = new System.Drawing.Point(33, 347);
			this.tb10.Name = "tb10";
			this.tb10.Size = new System.Drawing.Size(69, 20);
			this.tb10.TabIndex = 11;
			this.tb10.Validated += new System.EventHandler(this.FloatValidated16);
			this.tb10.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating16);
			// 
			// tb9
			// 
			this.tb9.Location = new System.Drawing.Point(33, 321);
			this.tb9.Name = "tb9";
			this.tb9.Size = new System.Drawing.Size(69, 20);
			this.tb9.TabIndex = 10;
			this.tb9.Validated += new System.EventHandler(this.FloatValidated15);
			this.tb9.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating15);
			// 
			// label38
			// 
			this.label38.AutoSize = true;
			this.label38.Location = new System.Drawing.Point(13, 298);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(13, 13);
			this.label38.TabIndex = 86;
			this.label38.Text = "8";
			// 
			// label39
			// 
			this.label39.AutoSize = true;
			this.label39.Location = new System.Drawing.Point(13, 272);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(13, 13);
			this.label39.TabIndex = 85;
			this.label39.Text = "7";
			// 
			// tb8
			// 
			this.tb8.Location = new System.Drawing.Point(33, 295);
			this.tb8.Name = "tb8";
			this.tb8.Size = new System.Drawing.Size(69, 20);
			this.tb8.TabIndex = 9;
			this.tb8.Validated += new System.EventHandler(this.FloatValidated14);
			this.tb8.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating14);
			// 
			// tb7
			// 
			this.tb7.Location = new System.Drawing.Point(33, 269);
			this.tb7.Name = "tb7";
			this.tb7.Size = new System.Drawing.Size(69, 20);
			this.tb7.TabIndex = 8;
			this.tb7.Validated += new System.EventHandler(this.FloatValidated13);
			this.tb7.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating13);
			// 
			// label43
			// 
			this.label43.AutoSize = true;
			this.label43.Location = new System.Drawing.Point(13, 246);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(13, 13);
			this.label43.TabIndex = 73;
			this.label43.Text = "6";
			// 
			// label44
			// 
			this.label44.AutoSize = true;
			this.label44.Location = new System.Drawing.Point(13, 220);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(13, 13);
			this.label44.TabIndex = 72;
			this.label44.Text = "5";
			// 
			// tb6
			// 
			this.tb6.Location = new System.Drawing.Point(33, 243);
			this.tb6.Name = "tb6";
			this.tb6.Size = new System.Drawing.Size(69, 20);
			this.tb6.TabIndex = 7;
			this.tb6.Validated += new System.EventHandler(this.FloatValidated12);
			this.tb6.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating12);
			// 
			// tb5
			// 
			this.tb5.Location = new System.Drawing.Point(33, 217);
			this.tb5.Name = "tb5";
			this.tb5.Size = new System.Drawing.Size(69, 20);
			this.tb5.TabIndex = 6;
			this.tb5.Validated += new System.EventHandler(this.FloatValidated11);
			this.tb5.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating11);
			// 
			// label33
			// 
			this.label33.AutoSize = true;
			this.label33.Location = new System.Drawing.Point(13, 194);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(13, 13);
			this.label33.TabIndex = 60;
			this.label33.Text = "4";
			// 
			// label34
			// 
			this.label34.AutoSize = true;
			this.label34.Location = new System.Drawing.Point(13, 168);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(13, 13);
			this.label34.TabIndex = 59;
			this.label34.Text = "3";
			// 
			// tb4
			// 
			this.tb4.Location = new System.Drawing.Point(33, 191);
			this.tb4.Name = "tb4";
			this.tb4.Size = new System.Drawing.Size(69, 20);
			this.tb4.TabIndex = 5;
			this.tb4.Validated += new System.EventHandler(this.FloatValidated10);
			this.tb4.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating10);
			// 
			// tb3
			// 
			this.tb3.Location = new System.Drawing.Point(33, 165);
			this.tb3.Name = "tb3";
			this.tb3.Size = new System.Drawing.Size(69, 20);
			this.tb3.TabIndex = 4;
			this.tb3.Validated += new System.EventHandler(this.FloatValidated9);
			this.tb3.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating9);
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(13, 142);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(13, 13);
			this.label23.TabIndex = 36;
			this.label23.Text = "2";
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(13, 116);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(13, 13);
			this.label22.TabIndex = 35;
			this.label22.Text = "1";
			// 
			// tb2
			// 
			this.tb2.Location = new System.Drawing.Point(33, 139);
			this.tb2.Name = "tb2";
			this.tb2.Size = new System.Drawing.Size(69, 20);
			this.tb2.TabIndex = 3;
			this.tb2.Validated += new System.EventHandler(this.FloatValidated8);
			this.tb2.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating8);
			// 
			// tb1
			// 
			this.tb1.Location = new System.Drawing.Point(33, 113);
			this.tb1.Name = "tb1";
			this.tb1.Size = new System.Drawing.Size(69, 20);
			this.tb1.TabIndex = 2;
			this.tb1.Validated += new System.EventHandler(this.FloatValidated7);
			this.tb1.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating7);
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(229, 74);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(77, 13);
			this.label20.TabIndex = 29;
			this.label20.Text = "Demand Steps\r\n";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(71, 74);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(98, 13);
			this.label18.TabIndex = 27;
			this.label18.Text = "Consumption Steps\r\n";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(158, 46);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(79, 13);
			this.label17.TabIndex = 26;
			this.label17.Text = "Primary Months";
			// 
			// cbLastPrimary
			// 
			this.cbLastPrimary.FormattingEnabled = true;
			this.cbLastPrimary.Location = new System.Drawing.Point(499, 7);
			this.cbLastPrimary.Name = "cbLastPrimary";
			this.cbLastPrimary.Size = new System.Drawing.Size(199, 21);
			this.cbLastPrimary.TabIndex = 1;
			this.cbLastPrimary.SelectedIndexChanged += new System.EventHandler(this.cbLastPrimary_SelectedIndexChanged);
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(396, 10);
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
			// panel3
			// 
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel3.Controls.Add(this.tbratchet);
			this.panel3.Controls.Add(this.label57);
			this.panel3.Controls.Add(this.cbratchet);
			this.panel3.Controls.Add(this.label58);
			this.panel3.Location = new System.Drawing.Point(12, 551);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(377, 88);
			this.panel3.TabIndex = 204;
			// 
			// tbratchet
			// 
			this.tbratchet.Location = new System.Drawing.Point(198, 41);
			this.tbratchet.Name = "tbratchet";
			this.tbratchet.Size = new System.Drawing.Size(70, 20);
			this.tbratchet.TabIndex = 51;
			this.tbratchet.Validated += new System.EventHandler(this.FloatValidated87);
			this.tbratchet.Leave += new System.EventHandler(this.tbratchet_Leave);
			this.tbratchet.Validating += new System.ComponentModel.CancelEventHandler(this.FloatValidating87);
			// 
			// label57
			// 
			this.label57.AutoSize = true;
			this.label57.Location = new System.Drawing.Point(107, 44);
			this.label57.Name = "label57";
			this.label57.Size = new System.Drawing.Size(85, 13);
			this.label57.TabIndex = 50;
			this.label57.Text = "Percent Ratchet";
			// 
			// cbratchet
			// 
			this.cbratchet.AutoSize = true;
			this.cbratchet.Location = new System.Drawing.Point(123, 15);
			this.cbratchet.Name = "cbratchet";
			this.cbratchet.Size = new System.Drawing.Size(107, 17);
			this.cbratchet.TabIndex = 49;
			this.cbratchet.Text = "Demand Ratchet";
			this.cbratchet.UseVisualStyleBackColor = true;
			this.cbratchet.CheckedChanged += new System.EventHandler(this.cbratchet_CheckedChanged);
			// 
			// label58
			// 
			this.label58.AutoSize = true;
			this.label58.Location = new System.Drawing.Point(149, 19);
			this.label58.Name = "label58";
			this.label58.Size = new System.Drawing.Size(0, 13);
			this.label58.TabIndex = 48;
			// 
			// CButton
			// 
			this.CButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CButton.Location = new System.Drawing.Point(618, 573);
			this.CButton.Name = "CButton";
			this.CButton.Size = new System.Drawing.Size(88, 41);
			this.CButton.TabIndex = 206;
			this.CButton.Text = "Cancel";
			this.CButton.UseVisualStyleBackColor = true;
			this.CButton.Click += new System.EventHandler(this.CancelButton_Click);
			// 
			// OKbutton
			// 
			this.OKbutton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.OKbutton.Location = new System.Drawing.Point(478, 573);
			this.OKbutton.Name = "OKbutton";
			this.OKbutton.Size = new System.Drawing.Size(95, 41);
			this.OKbutton.TabIndex = 205;
			this.OKbutton.Text = "OK";
			this.OKbutton.UseVisualStyleBackColor = true;
			this.OKbutton.Click += new System.EventHandler(this.OKbutton_Click);
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// SteppedCostElectric
			// 
			this.AcceptButton = this.OKbutton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.CancelButton = this.CButton;
			this.ClientSize = new System.Drawing.Size(760, 651);
			this.Controls.Add(this.CButton);
			this.Controls.Add(this.OKbutton);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SteppedCostElectric";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Stepped Costs Electric Rate";
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
