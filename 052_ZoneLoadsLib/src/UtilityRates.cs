/*
 * Describes one utility rate: flat charges, a ratchet rate, primary and non-primary step sets
 * split by StartPrimary and EndPrimary, and a demand schedule. The constructor zeroes the charges,
 * sets the primary window to 6 through 9 and leaves DemandSched null.
 */
namespace ZoneLoadsLib
{
    public class UtilityRates // StartClass UtilityRatesStruct
    {
        public string RateCode;
        public string RateDescription;
        public int UtilityType;
        public int RateType;
        public double CapacityCharge;
        public double MinimumBill;
        public double FuelAdjustment;
        public double Surcharge;
        public double CustomerCharge;
        public double TransformationCharge;
        public bool HasTransformationCharge;
        public double RatchetRate;
        // Allocate two sets of rates--one for the lower-cost, primary period--usually summer--
        // and one for the higher-cost, nonprimary period--usually the rest.
        public int StartPrimary;
        public int EndPrimary;
        public RateStepSets Primary = new RateStepSets();
        public RateStepSets NonPrimary = new RateStepSets();

        public ElectricDemandDatas DemandSched = new ElectricDemandDatas();

        public UtilityRates()
        {
            UtilityType = 0;
            RateType = 0;
            MinimumBill = 0.0;
            FuelAdjustment = 0.0;
            Surcharge = 0.0;
            CustomerCharge = 0.0;
            TransformationCharge = 0.0;
            CapacityCharge = 0.0;
            RatchetRate = 0.0;
            // This runs right after UtilityType is set to 0, so it is true here, and later changes
            // to UtilityType do not update it.
            HasTransformationCharge = (UtilityType == 0); //Electric

            StartPrimary = 6;
            EndPrimary = 9;
            // This replaces the instance made by the field initializer, so callers must assign
            // DemandSched before reading it.
            DemandSched = null;
        }

        /// <summary>
        /// Steps through 12 months, 3 windows and 24 hours, setting each PeakSetting entry of a
        /// newly made local instance to 0.
        /// </summary>
        public void CreateDemandSchedule()
        {
            int month;
            int window;
            int hour;
            ElectricDemandDatas instance = new ElectricDemandDatas();
            for (month = 0; month < 12; month++)
            {
                for (window = 0; window < 3; window++)
                {
                    for (hour = 0; hour < 24; hour++)
                    {
                        instance.PeakSetting[month, window, hour] = 0;
                    }
                }
            }
        }
    }
}
