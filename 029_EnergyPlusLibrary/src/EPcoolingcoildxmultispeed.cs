/*
 * Prepares a multi-speed DX cooling coil for output. Its single method, setoutput, fills an
 * 87-slot label array and a matching value array: fifteen coil-wide fields first, then one block
 * of eighteen fields per speed. Integer codes for fan mode, condenser type, the two yes/no flags
 * and fuel type are translated into keyword strings. Numbers pass through
 * doubledecision.stringoutput and curve names are copied as they are. Speeds 1 and 2 are always
 * filled, and speeds 3 and 4 only when nspeeds is 4.
 */
namespace EnergyPlusLibrary
{
    public class EPcoolingcoilDXmultispeed
    {
        public string name;
        public string availsched;
        public string airinletnode;
        public string airoutletnode;
        public int supplyfanopchoice; //0 is cyclingfanandcompressor ;1 is continuousfanwithcyclingcompressor
        public string condenserairinletnodename;
        public int condensertype; //0 is air cooled ; 1 is evaporatively cooled
        /// <summary>
        /// Per-speed values are indexed 0 to 3 for speeds 1 to 4. Each numeric array starts at
        /// zeros, so an unset speed that is written is converted from 0 rather than left empty.
        /// </summary>
        public double[] ratedtotalcoolingcap = new double[4] {0,0,0,0};
        public double[] ratedshr = new double[4] { 0,0,0,0};
        public double[] ratedcop = new double[4] {0,0,0,0};
        public double[] ratedairflowrate = new double[4] {0,0,0,0};
        /// <summary>
        /// Curve names per speed are copied into block offsets 4 to 8 in the order curve1 to
        /// curve5; unset entries stay null.
        /// </summary>
        public string[] curve1 = new string[4];
        public string[] curve2 = new string[4];
        public string[] curve3 = new string[4];
        public string[] curve4 = new string[4];
        public string[] curve5 = new string[4];
        /// <summary>
        /// These remaining per-speed arrays follow the same 0-to-3 speed indexing and feed block
        /// offsets 9 to 17.
        /// </summary>
        public double[] timeforcondensateremoval = new double[4] {0,0,0,0};
        public double[] ratioinitialevapratetosslatentcap = new double[4] {0,0,0,0};
        public double[] maxcyclingrate = new double[4] {0,0,0,0};
        public double[] latentcaptimeconstant = new double[4] {0,0,0,0};
        public double[] ratedwasteheatfrationofinput = new double[4] {0,0,0,0};
        public string[] wasteheatcurve = new string[4];
        public double[] evapcondeffectiveness = new double[4] {0,0,0,0};
        public double[] evapcondenserairflowrate = new double[4] {0,0,0,0};
        public double[] evapcondenserpumppowerconsumption = new double[4] {0,0,0,0};
        public string supplywaterstoragetank;
        public string condensatestoragetank;
        public int applyplf; //0 is no and 1 is yes
        public int applylatentdegradation; //0 is no and 1 is yes
        /// <summary>
        /// The crankcase heater capacity and its outdoor dry-bulb limit feed header slots 11 and 12
        /// through doubledecision.
        /// </summary>
        public double crankcaseheatercap;
        public double maxoadbtempcrankcaseheater;
        public int fueltype; //0 is Natural Gas ; 1 is Electricity ; 2 is Propane GAS ; 3 is Diesel ; 4 is Gasoline ; 5 is FuelOil#1 ; 6 is FuelOil#2
        public int nspeeds; //2 or 4 for now 
        /// <summary>
        /// The per-speed block size of 18 here must match the 18 used in every index expression in
        /// setoutput.
        /// </summary>
        private string[] outputdata = new string[87];//15+(4*18) 
        private string[] outputdescription = new string[87];//15+(4*18) 
        /// <summary>
        /// Labels are written for all four speeds regardless of nspeeds. The data slots for speeds
        /// 3 and 4 are left as they were when nspeeds is 2.
        /// </summary>
        private void setoutput()
        {
            // Header labels occupy slots 0 to 14, in the same order as the header values assigned
            // after the label loop.
            outputdescription[0] = "Name";
            outputdescription[1] = "Availability Schedule Name";
            outputdescription[2] = "Air Inlet Node Name";
            outputdescription[3] = "Air Outlet Node Name";
            outputdescription[4] = "Supply Air Fan Operating Mode";
            outputdescription[5] = "Condenser Air Inlet Node Name";
            outputdescription[6] = "Condenser Type";
            outputdescription[7] = "Supply Water Storage Tank Name";
            outputdescription[8] = "Condensate Collection Water Storage Tank Name";
            outputdescription[9] = "Apply Part Load Fraction to Speeds Greater than 1";
            outputdescription[10] = "Apply Latent Degradation to Speeds Greater than 1";
            outputdescription[11] = "Crankcase Heater Capacity";
            outputdescription[12] = "Maximum Outdoor Dry-Bulb Temperature for Crankcase Heater Operation";
            outputdescription[13] = "Fuel Type";
            outputdescription[14] = "Number of Speeds";
            for (int i = 0; i < 4; i++)//common output data
            {
                // Slot = 15 + 18 × i + offset. For speed 3 (i = 2) the rated COP label lands at 15
                // + 36 + 2 = 53, and speed 4's last field at 15 + 54 + 17 = 86, the final slot.
                outputdescription[(18 * i) + 0 + 15] = "Speed " + (i + 1) + " Rated Total Cooling Capacity";
                outputdescription[(18 * i) + 1 + 15] = "Speed " + (i + 1) + " Rated Sensible Heat Ratio";
                outputdescription[(18 * i) + 2 + 15] = "Speed " + (i + 1) + " Rated COP";
                outputdescription[(18 * i) + 3 + 15] = "Speed " + (i + 1) + " Rated Air Flow Rate";
                outputdescription[(18 * i) + 4 + 15] = "Speed " + (i + 1) + " Total Cooling Capacity Function of Temperature Curve Name";
                outputdescription[(18 * i) + 5 + 15] = "Speed " + (i + 1) + " Total Cooling Capacity Function of Flow Fraction Curve Name";
                outputdescription[(18 * i) + 6 + 15] = "Speed " + (i + 1) + " Energy Input Ratio Function of Temperature Curve Name";
                outputdescription[(18 * i) + 7 + 15] = "Speed " + (i + 1) + " Energy Input Ratio Function of Flow Fraction Curve Name";
                outputdescription[(18 * i) + 8 + 15] = "Speed " + (i + 1) + " Part Load Fraction Correlation Curve Name";
                outputdescription[(18 * i) + 9 + 15] = "Speed " + (i + 1) + " Nominal Time for Condensate Removal to Begin";
                outputdescription[(18 * i) + 10 + 15] = "Speed " + (i + 1) + " Ratio of Initial Moisture Evaporation Rate and Steady State Latent Capacity";
                outputdescription[(18 * i) + 11 + 15] = "Speed " + (i + 1) + " Maximum Cycling Rate";
                outputdescription[(18 * i) + 12 + 15] = "Speed " + (i + 1) + " Latent Capacity Time Constant";
                outputdescription[(18 * i) + 13 + 15] = "Speed " + (i + 1) + " Rated Waste Heat Fraction of Power Input";
                outputdescription[(18 * i) + 14 + 15] = "Speed " + (i + 1) + " Waste Heat Function of Temperature Curve Name";
                outputdescription[(18 * i) + 15 + 15] = "Speed " + (i + 1) + " Evaporative Condenser Effectiveness";
                outputdescription[(18 * i) + 16 + 15] = "Speed " + (i + 1) + " Evaporative Condenser Air Flow Rate";
                outputdescription[(18 * i) + 17 + 15] = "Speed " + (i + 1) + " Rated Evaporative Condenser Pump Power Consumption";
            }
            // A single doubledecision instance converts every numeric field below.
            doubledecision x = new doubledecision();
            outputdata[0] = name;
            outputdata[1] = availsched;
            outputdata[2] = airinletnode;
            outputdata[3] = airoutletnode;
            // Codes other than 0 or 1 leave slot 4 untouched, so it keeps whatever an earlier call
            // wrote, or null on the first call.
            if (supplyfanopchoice == 0) 
            { 
                outputdata[4] = "CyclingFanAndCompressor"; 
            }
            else if (supplyfanopchoice == 1) 
            { 
                outputdata[4] = "ContinuousFanWithCyclingCompressor";
            }
            outputdata[5] = condenserairinletnodename;
            // Only codes 0 and 1 are mapped; any other value leaves slot 6 as it was.
            if (condensertype == 0)
            {
                outputdata[6] = "AirCooled";
            }
            else if (condensertype == 1)
            {
                outputdata[6] = "EvaporativelyCooled";
            }
            outputdata[7] = supplywaterstoragetank;
            outputdata[8] = condensatestoragetank;
            // The two flags map 0 to No and 1 to Yes; other values leave slots 9 and 10 unchanged.
            if (applyplf == 0)
            {
                outputdata[9] = "No";
            }
            else if (applyplf == 1)
            {
                outputdata[9] = "Yes";
            }
            if (applylatentdegradation == 0)
            {
                outputdata[10] = "No";
            }
            else if (applylatentdegradation == 1)
            {
                outputdata[10] = "Yes";
            }
            outputdata[11] = x.stringoutput(crankcaseheatercap);
            outputdata[12] = x.stringoutput(maxoadbtempcrankcaseheater);
            // Fuel codes 0 to 6 map to keyword strings without spaces, such as 1 to Electricity. A
            // code outside that range leaves slot 13 unchanged.
            if (fueltype == 0)
            {
                outputdata[13] = "NaturalGas";
            }
            else if (fueltype == 1)
            {
                outputdata[13] = "Electricity";
            }
            else if (fueltype == 2)
            {
                outputdata[13] = "PropaneGas";
            }
            else if (fueltype == 3)
            {
                outputdata[13] = "Diesel";
            }
            else if (fueltype == 4)
            {
                outputdata[13] = "Gasoline";
            }
            else if (fueltype == 5)
            {
                outputdata[13] = "FuelOil#1";
            }
            else if (fueltype == 6)
            {
                outputdata[13] = "FuelOil#2";
            }
            // Only 2 and 4 are written. Any other nspeeds leaves slot 14 unchanged and also skips
            // the speed 3–4 block below.
            if (nspeeds == 2)
            {
                outputdata[14] = "2";
            }
            else if (nspeeds == 4)
            {
                outputdata[14] = "4";
            }
            // Speeds 1 and 2 occupy slots 15 to 50. For example, speed 2 (i = 1) puts its rated
            // capacity at 15 + 18 = 33.
            for (int i = 0; i < 2; i++)//common output data
            {
                ////first group of speeds
                outputdata[(18 * i) + 0 + 15] = x.stringoutput(ratedtotalcoolingcap[i]); //cooling capacity
                outputdata[(18 * i) + 1 + 15] = x.stringoutput(ratedshr[i]); //shr
                outputdata[(18 * i) + 2 + 15] = x.stringoutput(ratedcop[i]); //rated cop
                outputdata[(18 * i) + 3 + 15] = x.stringoutput(ratedairflowrate[i]); //rated airflow rate
                // Offsets 4 to 8 take the five curve names in order, matching label offsets 4 to 8
                // set in the label loop.
                outputdata[(18 * i) + 4 + 15] = curve1[i];
                outputdata[(18 * i) + 5 + 15] = curve2[i];
                outputdata[(18 * i) + 6 + 15] = curve3[i];
                outputdata[(18 * i) + 7 + 15] = curve4[i];
                outputdata[(18 * i) + 8 + 15] = curve5[i];
                // Offsets 9 to 13 hold the dynamic and waste-heat numbers, 14 the waste heat curve
                // name, and 15 to 17 the evaporative condenser values.
                outputdata[(18 * i) + 9 + 15] = x.stringoutput(timeforcondensateremoval[i]);
                outputdata[(18 * i) + 10 + 15] = x.stringoutput(ratioinitialevapratetosslatentcap[i]);
                outputdata[(18 * i) + 11 + 15] = x.stringoutput(maxcyclingrate[i]);
                outputdata[(18 * i) + 12 + 15] = x.stringoutput(latentcaptimeconstant[i]);
                outputdata[(18 * i) + 13 + 15] = x.stringoutput(ratedwasteheatfrationofinput[i]);
                outputdata[(18 * i) + 14 + 15] = wasteheatcurve[i];
                outputdata[(18 * i) + 15 + 15] = x.stringoutput(evapcondeffectiveness[i]);
                outputdata[(18 * i) + 16 + 15] = x.stringoutput(evapcondenserairflowrate[i]);
                outputdata[(18 * i) + 17 + 15] = x.stringoutput(evapcondenserpumppowerconsumption[i]);
            }
            // Slots 51 to 86 hold speeds 3 and 4: speed 3 runs from 51 to 68 and speed 4 from 69
            // to 86.
            if (nspeeds == 4)
            {
                ////second group
                for (int i = 2; i < 4; i++)
                {
                    // These use the same offsets as the first block, so any change to the field
                    // order must be made in both loops and in the label loop.
                    outputdata[(18 * i) + 0 + 15] = x.stringoutput(ratedtotalcoolingcap[i]); //cooling capacity
                    outputdata[(18 * i) + 1 + 15] = x.stringoutput(ratedshr[i]); //shr
                    outputdata[(18 * i) + 2 + 15] = x.stringoutput(ratedcop[i]); //rated cop
                    outputdata[(18 * i) + 3 + 15] = x.stringoutput(ratedairflowrate[i]); //rated airflow rate
                    outputdata[(18 * i) + 4 + 15] = curve1[i];
                    outputdata[(18 * i) + 5 + 15] = curve2[i];
                    outputdata[(18 * i) + 6 + 15] = curve3[i];
                    outputdata[(18 * i) + 7 + 15] = curve4[i];
                    outputdata[(18 * i) + 8 + 15] = curve5[i];
                    outputdata[(18 * i) + 9 + 15] = x.stringoutput(timeforcondensateremoval[i]);
                    outputdata[(18 * i) + 10 + 15] = x.stringoutput(ratioinitialevapratetosslatentcap[i]);
                    outputdata[(18 * i) + 11 + 15] = x.stringoutput(maxcyclingrate[i]);
                    outputdata[(18 * i) + 12 + 15] = x.stringoutput(latentcaptimeconstant[i]);
                    outputdata[(18 * i) + 13 + 15] = x.stringoutput(ratedwasteheatfrationofinput[i]);
                    outputdata[(18 * i) + 14 + 15] = wasteheatcurve[i];
                    outputdata[(18 * i) + 15 + 15] = x.stringoutput(evapcondeffectiveness[i]);
                    outputdata[(18 * i) + 16 + 15] = x.stringoutput(evapcondenserairflowrate[i]);
                    outputdata[(18 * i) + 17 + 15] = x.stringoutput(evapcondenserpumppowerconsumption[i]);
                }
            }
        }
    }
}
