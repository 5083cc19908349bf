/*
 * Loads a time-of-day electric rate into text fields, checks each number against its range, and
 * writes the charges, prices, season months and a weekday peak-hour schedule back into the same
 * rate object. SetData makes sure the rate has a demand schedule, then derives the on-peak hour
 * range shown from the January weekday settings. AcceptFields rebuilds that schedule from the hour
 * range for all twelve months, so any other pattern of peak hours is replaced by one block per
 * day. Nothing is written until every number passes.
 */
using System;
using System.Windows.Forms;
using ZoneLoadsLib;

namespace ALVEREX
{
    /// <summary>
    /// Edits a time-of-day electric rate: its charges, the on-peak (primary) and off-peak
    /// (non-primary) energy and demand prices, the months of the peak season (StartPrimary to
    /// EndPrimary) and the weekday on-peak hours, written into DemandSched for every month.
    /// </summary>
    public class TimeofDayElectric : FieldsDialog
    {
        private UtilityRates theData;
        private TextBox tbDescription;
        private TextBox tbCustomerCharge;
        private TextBox tbMinimumBill;
        private TextBox tbPeakEnergy;
        private TextBox tbOffPeakEnergy;
        private TextBox tbPeakDemand;
        private TextBox tbOffPeakDemand;
        private TextBox tbStartMonth;
        private TextBox tbEndMonth;
        private TextBox tbPeakStart;
        private TextBox tbPeakEnd;

        public TimeofDayElectric()
        {
            Text = "Time of Day Electric Rate";
            tbDescription = AddField("tbDescription", "Description");
            tbCustomerCharge = AddField("tbCustomerCharge", "Customer charge, $/month");
            tbMinimumBill = AddField("tbMinimumBill", "Minimum bill, $/month");
            tbPeakEnergy = AddField("tbPeakEnergy", "On-peak energy, $/kWh");
            tbOffPeakEnergy = AddField("tbOffPeakEnergy", "Off-peak energy, $/kWh");
            tbPeakDemand = AddField("tbPeakDemand", "On-peak demand, $/kW");
            tbOffPeakDemand = AddField("tbOffPeakDemand", "Off-peak demand, $/kW");
            tbStartMonth = AddField("tbStartMonth", "Peak season first month (1-12)");
            tbEndMonth = AddField("tbEndMonth", "Peak season last month (1-12)");
            tbPeakStart = AddField("tbPeakStart", "Weekday on-peak from hour (0-23)");
            tbPeakEnd = AddField("tbPeakEnd", "Weekday on-peak to hour (1-24)");
        }

        public void SetData(UtilityRates inData)
        {
            theData = inData;
            // Creating the schedule here lets the hour scan below and the writes in AcceptFields
            // rely on DemandSched being present.
            if (theData.DemandSched == null)
            {
                theData.DemandSched = new ElectricDemandDatas();
            }
            tbDescription.Text = theData.RateDescription;
            tbCustomerCharge.Text = theData.CustomerCharge.ToString();
            tbMinimumBill.Text = theData.MinimumBill.ToString();
            tbPeakEnergy.Text = theData.Primary.Consumption.PricePerUnit[0].ToString();
            tbOffPeakEnergy.Text = theData.NonPrimary.Consumption.PricePerUnit[0].ToString();
            tbPeakDemand.Text = theData.Primary.Demand.PricePerUnit[0].ToString();
            tbOffPeakDemand.Text = theData.NonPrimary.Demand.PricePerUnit[0].ToString();
            tbStartMonth.Text = theData.StartPrimary.ToString();
            tbEndMonth.Text = theData.EndPrimary.ToString();
            // The on-peak hours shown are the first run of peak hours on a January weekday.
            int first = -1, last = -1;
            // first keeps the earliest peak hour and last the latest. Peak hours 8 to 11 and 14 to
            // 17 therefore show as 8 to 18, with the gap included.
            for (int h = 0; h < 24; h++)
            {
                if (theData.DemandSched.PeakSetting[0, 0, h] > 0)
                {
                    if (first < 0)
                    {
                        first = h;
                    }
                    last = h;
                }
            }
            tbPeakStart.Text = (first < 0 ? 0 : first).ToString();
            // The end hour is exclusive, one past the last peak hour. Peak hours 12 to 17 show as
            // 12 and 18, and no peak hours at all show as 0 and 0.
            tbPeakEnd.Text = (first < 0 ? 0 : last + 1).ToString();
            OKtoggle = false;
        }

        public UtilityRates GetData()
        {
            return theData;
        }

        protected override bool AcceptFields()
        {
            double customer, minimum, peakenergy, offpeakenergy, peakdemand, offpeakdemand, startmonth, endmonth, peakstart, peakend;
            // peakstart is checked before peakend because it is peakend's lower bound, so the end
            // can equal the start but never fall below it. The two season months have no required
            // order.
            if (!FieldCheck.Number(tbCustomerCharge.Text, "Customer charge", 0, 1.0e+06, out customer) ||
                !FieldCheck.Number(tbMinimumBill.Text, "Minimum bill", 0, 1.0e+06, out minimum) ||
                !FieldCheck.Number(tbPeakEnergy.Text, "On-peak energy price", 0, 100, out peakenergy) ||
                !FieldCheck.Number(tbOffPeakEnergy.Text, "Off-peak energy price", 0, 100, out offpeakenergy) ||
                !FieldCheck.Number(tbPeakDemand.Text, "On-peak demand price", 0, 1000, out peakdemand) ||
                !FieldCheck.Number(tbOffPeakDemand.Text, "Off-peak demand price", 0, 1000, out offpeakdemand) ||
                !FieldCheck.Number(tbStartMonth.Text, "Peak season first month", 1, 12, out startmonth) ||
                !FieldCheck.Number(tbEndMonth.Text, "Peak season last month", 1, 12, out endmonth) ||
                !FieldCheck.Number(tbPeakStart.Text, "On-peak first hour", 0, 23, out peakstart) ||
                !FieldCheck.Number(tbPeakEnd.Text, "On-peak last hour", peakstart, 24, out peakend))
            {
                return false;
            }
            // The description is taken as typed, with no check.
            theData.RateDescription = tbDescription.Text;
            theData.CustomerCharge = customer;
            theData.MinimumBill = minimum;
            // Only the first price block, PricePerUnit[0], is set for energy and demand.
            theData.Primary.Consumption.PricePerUnit[0] = peakenergy;
            theData.NonPrimary.Consumption.PricePerUnit[0] = offpeakenergy;
            theData.Primary.Demand.PricePerUnit[0] = peakdemand;
            theData.NonPrimary.Demand.PricePerUnit[0] = offpeakdemand;
            theData.StartPrimary = (int)startmonth;
            theData.EndPrimary = (int)endmonth;
            // Every month gets the same weekday hours regardless of the peak season, and only
            // index 0 of PeakSetting's second dimension is written.
            for (int m = 0; m < 12; m++)
            {
                for (int h = 0; h < 24; h++)
                {
                    // Hours are cut to whole numbers and the end is excluded: 8 to 20 marks hours
                    // 8 through 19 as peak, and equal start and end mark none.
                    theData.DemandSched.PeakSetting[m, 0, h] = (h >= (int)peakstart && h < (int)peakend) ? 1 : 0;
                }
            }
            return true;
        }
    }
}
