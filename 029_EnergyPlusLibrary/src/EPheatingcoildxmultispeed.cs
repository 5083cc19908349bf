/*
 * Holds the settings of a multi-speed heating coil with compressor and defrost settings, keeping
 * per-speed values in four-element arrays. It turns them into two parallel 57-slot string arrays
 * of values and labels. The 17 fixed fields take indices 0 to 16, and each speed then takes a
 * block of ten indices starting at 17 + 10 × (speed - 1), so four speeds end at index 56. Labels
 * are written for all four speeds, but values only for the first nspeeds speeds.
 */
using System;

namespace EnergyPlusLibrary
{
    public class EPheatingcoildxmultispeed
    {
        //input parameters
        public string name;                   //input parameter (Alpha)
        public string availschedname;         //input parameter (Alpha)
        public string airinletnodename;      //input parameter (Alpha)
        public string airoutletnodename;     //input parameter (Alpha)
        /// <summary>
        /// 0 writes CyclingFanAndCompressor, 1 ContinuousFanWithCyclingCompressor.
        /// </summary>
        public int supplyfanopmode;        //input parameter (Alpha)
        public double minoadbtempcompressor;  //input parameter (Numeric)
        public double crankcaseheatercap;     //input parameter (Numeric)
        public double maxoadbtempcrankcase;   //input parameter (Numeric)
        public string defrostcurve;           //input parameter (Alpha)
        public double maxoadbtmpedefrost;     //input parameter (Numeric)
        /// <summary>
        /// Defrost strategy 0 is ReverseCycle and 1 Resistive; defrost control 0 is Timed and 1
        /// OnDemand.
        /// </summary>
        public int defroststrategy;         //input parameter (Alpha)
        public int defrostcontrol;         //input parameter (Alpha)
        public double defrosttimeperiod;      //input parameter (Numeric)
        public double resistiveheatercap;     //input parameter (Numeric)
        public int applypartloadfraction;  //input parameter (Alpha)
        /// <summary>
        /// Fuel code 0 to 6 selects NaturalGas, Electricity, PropaneGas, Diesel, Gasoline,
        /// FuelOil#1 or FuelOil#2, in that order.
        /// </summary>
        public int fueltype;               //input parameter (Alpha)
        /// <summary>
        /// Number of speeds as a double; setoutput rounds it to an int with Convert.ToInt32 and
        /// fills that many per-speed blocks, so it must lie between 0 and 4.
        /// </summary>
        public double nspeeds;                //input parameter (Numeric)
        /// <summary>
        /// Index i of each per-speed array belongs to speed i + 1; only the first nspeeds entries
        /// are read.
        /// </summary>
        public double[] ratedtotaheatcap = new double[4];   //input parameter (Numeric)
        public double[] ratedcop = new double[4];           //input parameter (Numeric)
        public double[] ratedairflowrate = new double[4];   //input parameter (Numeric)
        public string[] capffoft = new string[4];             //input parameter (Alpha)
        public string[] capfofflow = new string[4];           //input parameter (Alpha)
        public string[] eirfoft = new string[4];              //input parameter (Alpha)
        public string[] eirfofflow = new string[4];           //input parameter (Alpha)
        public string[] plfc = new string[4];                 //input parameter (Alpha)
        public double[] ratedwasteheat = new double[4];     //input parameter (Numeric)
        public string[] wasteheatcurve = new string[4];       //input parameter (Alpha)

        /// <summary>
        /// 57 = 17 fixed fields + 4 speeds × 10 fields per speed.
        /// </summary>
        private string[] outputdata = new string[57];
        private string[] outputdescription = new string[57];
        
        //output methods
        private void setoutput()
        {
            outputdescription[0] = "Name";
            outputdescription[1] = "Availability Schedule Name";
            outputdescription[2] = "Air Inlet Node Name";
            outputdescription[3] = "Air Outlet Node Name";
            outputdescription[4] = "Supply Air Fan Operating Mode";
            outputdescription[5] = "Minimum Outdoor Dry Bulb Temperature for Compressor Operation";
            outputdescription[6] = "Crankcase Heater Capacity";
            outputdescription[7] = "Maximum Outdoor Dry Bulb Temperature For Crankcase Heater Operation";
            outputdescription[8] = "Defrost Energy Input Ratio Function of Temperature Curve Name";
            outputdescription[9] = "Maximum Outdoor Dry Bulb Temperature for Defrost Operation";
            outputdescription[10] = "Defrost Strategy";
            outputdescription[11] = "Defrost Control";
            outputdescription[12] = "Defrost Time Period Fraction";
            outputdescription[13] = "Resistive Defrost Heater Capacity";
            outputdescription[14] = "Apply Part Load Fraction to Speeds Greater than 1";
            outputdescription[15] = "Fuel Type";
            outputdescription[16] = "Number of Speeds";

            // Base labels without the speed prefix; the loop below prepends "Speed n " to each.
            string sp1heattotalcapaFT = "Rated Total Heating Capacity";
            string sp1heattotalcopfT = "Rated COP";
            string sp1heatairflow = "Rated Air Flow Rate";
            string sp1heattotalcapaFFT = "Total Heating Capacity Function of Temperature Curve Name";
            string sp1heattotalcapFflow = "Total Heating Capacity Function fo Flow Fraction Curve Name";
            string sp1heateirFT = "Energy Input Ratio Function of Temperature Curve Name";
            string sp1heateirFflow = "Energy Input Ratio Function of Flow Fraction Curve Name";
            string sp1heatpartload = "Part Load Fraction Correlation Curve Name";
            string sp1heatpower = "Rated Waste Heat Fraction of Power Input";
            string sp1heatwasteheatFT = "Waste Heat Function of Temperature Curve Name";

            // The loop below rewrites these same ten slots with identical text for i = 0, so a
            // label change must be made in the base label strings to take effect.
            outputdescription[17] = "Speed 1 Rated Total Heating Capacity";
            outputdescription[18] = "Speed 1 Rated COP";
            outputdescription[19] = "Speed 1 Rated Air Flow Rate";
            outputdescription[20] = "Speed 1 Total Heating Capacity Function of Temperature Curve Name";
            outputdescription[21] = "Speed 1 Total Heating Capacity Function fo Flow Fraction Curve Name";
            outputdescription[22] = "Speed 1 Energy Input Ratio Function of Temperature Curve Name";
            outputdescription[23] = "Speed 1 Energy Input Ratio Function of Flow Fraction Curve Name";
            outputdescription[24] = "Speed 1 Part Load Fraction Correlation Curve Name";
            outputdescription[25] = "Speed 1 Rated Waste Heat Fraction of Power Input";
            outputdescription[26] = "Speed 1 Waste Heat Function of Temperature Curve Name";

            /*--Start of duplicate output settings for new nspeed parameter--*/

            string[] speeds = new string[4];
            // Each prefix ends in a space, so concatenation gives e.g. "Speed 2 Rated COP".
            speeds[0] = "Speed 1 ";
            speeds[1] = "Speed 2 ";
            speeds[2] = "Speed 3 ";
            speeds[3] = "Speed 4 ";
            // Fills ten labels per speed at offset 10 × i; e.g. speed 3 (i = 2) puts its Rated COP
            // label at 18 + 20 = 38, and speed 4's last label lands at 26 + 30 = 56, the final
            // slot.
            for(int i=0; i<4; i++)
            {
                outputdescription[17+(10*i)] = speeds[i] + sp1heattotalcapaFT;
                outputdescription[18+(10*i)] = speeds[i] + sp1heattotalcopfT;
                outputdescription[19+(10*i)] = speeds[i] + sp1heatairflow;
                outputdescription[20+(10*i)] = speeds[i] + sp1heattotalcapaFFT;
                outputdescription[21+(10*i)] = speeds[i] + sp1heattotalcapFflow;
                outputdescription[22+(10*i)] = speeds[i] + sp1heateirFT;
                outputdescription[23+(10*i)] = speeds[i] + sp1heateirFflow;
                outputdescription[24+(10*i)] = speeds[i] + sp1heatpartload;
                outputdescription[25+(10*i)] = speeds[i] + sp1heatpower;
                outputdescription[26+(10*i)] = speeds[i] + sp1heatwasteheatFT;
            }
            /*--End of duplicate output settings for new nspeed parameter--*/

            doubledecision ddobject = new doubledecision();

            outputdata[0] = name;
            outputdata[1] = availschedname;
            outputdata[2] = airinletnodename;
            outputdata[3] = airoutletnodename;
            // Integer codes with no matching branch leave their slot untouched: null on the first
            // call, or the text from an earlier call, since the arrays persist. This holds for the
            // fan mode, defrost strategy, defrost control, part-load flag and fuel type.
            if (supplyfanopmode == 0)
            {
                outputdata[4] = "CyclingFanAndCompressor";
            }
            else if (supplyfanopmode == 1)
            {
                outputdata[4] = "ContinuousFanWithCyclingCompressor";
            }
            outputdata[5] = ddobject.stringoutput(minoadbtempcompressor);
            outputdata[6] = ddobject.stringoutput(crankcaseheatercap);
            outputdata[7] = ddobject.stringoutput(maxoadbtempcrankcase);
            outputdata[8] = defrostcurve;
            outputdata[9] = ddobject.stringoutput(maxoadbtmpedefrost);
            if (defroststrategy==0)
            {
                outputdata[10] = "ReverseCycle";
            }
            else if (defroststrategy==1)
            {
                outputdata[10] = "Resistive";
            }
            if (defrostcontrol==0)
            {
                outputdata[11] = "Timed";
            }
            else if (defrostcontrol==1)
            {
                outputdata[11] = "OnDemand";
            }
            outputdata[12] = ddobject.stringoutput(defrosttimeperiod);
            outputdata[13] = ddobject.stringoutput(resistiveheatercap);
            // 0 writes No and 1 Yes.
            if (applypartloadfraction==0)
            {
                outputdata[14] = "No";
            }
            else if (applypartloadfraction==1)
            {
                outputdata[14] = "Yes";
            }
            if (fueltype==0)
            {
                outputdata[15] = "NaturalGas";
            }
            else if (fueltype==1)
            {
                outputdata[15] = "Electricity";
            }
            else if (fueltype==2)
            {
                outputdata[15] = "PropaneGas";
            }
            else if (fueltype==3)
            {
                outputdata[15] = "Diesel";
            }
            else if (fueltype==4)
            {
                outputdata[15] = "Gasoline";
            }
            else if (fueltype==5)
            {
                outputdata[15] = "FuelOil#1";
            }
            else if (fueltype==6)
            {
                outputdata[15] = "FuelOil#2";
            }
            outputdata[16] = ddobject.stringoutput(nspeeds);
            // Convert.ToInt32 rounds half to even, so 2.5 becomes 2 and 3.5 becomes 4. A value
            // below 1 fills no speed blocks, and a value above 4 throws IndexOutOfRangeException
            // when i reaches 4 on the four-element arrays.
            int nsp = Convert.ToInt32(nspeeds);
            // For nsp = 2, values go to indices 17-36, and slots 37-56 keep their labels with null
            // values, or values left by an earlier call with more speeds.
            for (int i=0; i<nsp; i++)
            {
                outputdata[17+(10*i)] = ddobject.stringoutput(ratedtotaheatcap[i]);
                outputdata[18+(10*i)] = ddobject.stringoutput(ratedcop[i]);
                outputdata[19+(10*i)] = ddobject.stringoutput(ratedairflowrate[i]);
                // Curve names are copied as given; only capacity, COP, air flow and waste heat
                // fraction go through the formatter.
                outputdata[20+(10*i)] = capffoft[i];
                outputdata[21+(10*i)] = capfofflow[i];
                outputdata[22+(10*i)] = eirfoft[i];
                outputdata[23+(10*i)] = eirfofflow[i];
                outputdata[24+(10*i)] = plfc[i];
                outputdata[25+(10*i)] = ddobject.stringoutput(ratedwasteheat[i]);
                outputdata[26+(10*i)] = wasteheatcurve[i];
            }
        }
    }
}
