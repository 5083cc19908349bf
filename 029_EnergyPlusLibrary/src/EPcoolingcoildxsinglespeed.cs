/*
 * Serializes a single-speed DX cooling coil into 31 value and label pairs and writes them with
 * basicwriteout as a Coil:Cooling:DX:SingleSpeed object. setoutput copies the string fields as
 * they are and formats numbers through doubledecision, so -999, -1000 and -1001 become blank,
 * autosize and autocalculate. It also maps the integer codes for fan operating mode, condenser
 * type and compressor type to keyword text. writeout runs setoutput first because the arrays are
 * filled only there, and each call overwrites the mapped slots with current values. The exception
 * is a code outside its mapped range, which leaves that slot as it was.
 */
using System;
using System.IO;

namespace EnergyPlusLibrary
{
    public class EPcoolingcoildxsinglespeed
    {
        /// <summary>
        /// writeout passes its own literal type string, so this field does not affect the output.
        /// </summary>
        public string objecttype = "Coil:Cooling:DX:SingleSpeed";


        public string name;
        public string availabilityschedule;
        /// <summary>
        /// Setting this to -1000 writes "autosize" in slot 2, and -999 leaves the field blank.
        /// </summary>
        public double totalcapacity;
        public double SHR;
        public double COP;
        public double airflow;
        public string inletnode;
        public string outletnode;
        /// <summary>
        /// These curve fields hold names only; only the name strings are written for this coil.
        /// </summary>
        public string coolcapFofT;
        public string coolcapFofflow;
        public string EIRFofT;
        public string EIRFofflow;
        public string PLFcorrcurve;
        /// <summary>
        /// 0 means CyclingFanAndCompressor and 1 means ContinuousFanWithCyclingCompressor, as
        /// mapped in setoutput.
        /// </summary>
        public int supplyairfanopmode;
        public double nomtimecondensateremoval;
        public double ratiomoisurerate;
        public double mincyclingrate;
        public double latentcap;
        public string condenserinletnode;
        /// <summary>
        /// 0 means AirCooled and 1 means EvaporativelyCooled.
        /// </summary>
        public int condensertype;
        public double evapcondensereffectiveness;
        public double evapcondenserairflowrate;
        public double evapcondenserpumppower;
        public double crankcaseheatercap;
        public double maxdrybulbcrankcase;
        public string supplywaterstoragetankname;
        public string condensatetankname;
        /// <summary>
        /// 0, 1 and 2 select OnOffCompressor, HotGasBypass and VariableCapacity.
        /// </summary>
        public int compressortype;
        public string plffplrcurve1name;
        public string plffplrcurve2name;
        public double minratio;

        /// <summary>
        /// There are 31 slots, indices 0 to 30, one per written field, and both arrays persist
        /// between writes.
        /// </summary>
        string[] outputdata = new string[31];
        string[] outputdescription = new string[31];

        /// <summary>
        /// Values are filled first and labels second; the two arrays line up by index, so a field
        /// added to one needs the same index in the other.
        /// </summary>
        private void setoutput() {

            outputdata[0] = name;
            outputdata[1] = availabilityschedule;

            doubledecision output = new doubledecision();

            // Numbers are written with invariant formatting, so a capacity of 10500.5 is written
            // as "10500.5" whatever the culture.
            outputdata[2] = output.stringoutput(totalcapacity);
            outputdata[3] = output.stringoutput(SHR);
            outputdata[4] = output.stringoutput(COP);
            outputdata[5] = output.stringoutput(airflow);
            outputdata[6] = inletnode;
            outputdata[7] = outletnode;
            outputdata[8] = coolcapFofT;
            outputdata[9] = coolcapFofflow;
            outputdata[10] = EIRFofT;
            outputdata[11] = EIRFofflow;
            outputdata[12] = PLFcorrcurve;

            // Any fan mode other than 0 or 1 leaves slot 13 unchanged, which means null on a first
            // call.
            if (supplyairfanopmode == 0)
            {
                outputdata[13] = "CyclingFanAndCompressor";
            }
            else if (supplyairfanopmode == 1)
            {
                outputdata[13] = "ContinuousFanWithCyclingCompressor";
            }

            outputdata[14] = output.stringoutput(nomtimecondensateremoval);
            outputdata[15] = output.stringoutput(ratiomoisurerate);
            outputdata[16] = output.stringoutput(mincyclingrate);
            outputdata[17] = output.stringoutput(latentcap);
            outputdata[18] = condenserinletnode;

            // Codes other than 0 and 1 leave slot 19 unchanged.
            if (condensertype == 0)
            {
                outputdata[19] = "AirCooled";
            }
            else if (condensertype == 1)
            {
                outputdata[19] = "EvaporativelyCooled";
            }

            outputdata[20] = output.stringoutput(evapcondensereffectiveness);
            outputdata[21] = output.stringoutput(evapcondenserairflowrate);
            outputdata[22] = output.stringoutput(evapcondenserpumppower);
            outputdata[23] = output.stringoutput(crankcaseheatercap);
            outputdata[24] = output.stringoutput(maxdrybulbcrankcase);
            outputdata[25] = supplywaterstoragetankname;
            outputdata[26] = condensatetankname;

            // Codes outside 0 to 2 leave slot 27 unchanged.
            if (compressortype == 0)
            {
                outputdata[27] = "OnOffCompressor";
            }
            else if (compressortype == 1)
            {
                outputdata[27] = "HotGasBypass";
            }
            else if (compressortype == 2)
            {
                outputdata[27] = "VariableCapacity";
            }
            outputdata[28] = plffplrcurve1name;
            outputdata[29] = plffplrcurve2name;
            // This is the last slot, index 30, which is the count writeout passes on.
            outputdata[30] = output.stringoutput(minratio);

            
            //Write the Output Description
           

            outputdescription[0] = "Name";
            outputdescription[1] = "Availability Schedule Name";
            outputdescription[2] = "Rated Total Cooling Capacity {W}";
            outputdescription[3] = "Rated Sensible Heat Ratio";
            outputdescription[4] = "Rated COP";
            outputdescription[5] = "Rated Air Flow Rate {m3/s}";

            outputdescription[6] = "Air Inlet Node Name";
            outputdescription[7] = "Air Outlet Node Name";
            outputdescription[8] = "Total Cooling Capacity Function of Temperature Curve Name";
            outputdescription[9] = "Total Cooling Capacity Function of Flow Fraction Curve Name";
            outputdescription[10] = "Energy Input Ratio Function of Temperature Curve Name";
            outputdescription[11] = "Energy Input RAtio Function of Flow Fraction Curve Name";
            outputdescription[12] = "Part Load Fraction Correlation Curve Name";
            outputdescription[13] = "Supply Air Fan Operating Mode";
            outputdescription[14] = "Nominal Time for Condensate Removal to Begin {s}";
            outputdescription[15] = "Ratio of Initial Moisture Evaporation rate and Steady State Latent Capacity";
            outputdescription[16] = "Maximum Cycling Rate {cycles/hr}";
            outputdescription[17] = "Latent Capacity Time Constant {s}";
            outputdescription[18] = "Condenser Air Inlet Node Name";
            outputdescription[19] = "Condenser Type";
            outputdescription[20] = "Evaporative Condenser Effectiveness";
            outputdescription[21] = "Evaporative Condenser Air Flow Rate {m3/s}";
            outputdescription[22] = "Evaporative Condenser Pump Rated Power Consumption {W}";
            outputdescription[23] = "Crankcase Heater Capacity";
            outputdescription[24] = "Maximum Outdoor Dry-Bulb Temperature for Crankcase Heater Operation {C}";
            outputdescription[25] = "Supply Water Storage Tank Name";
            outputdescription[26] = "Condensate Collection Water Storage Tank Name";
            outputdescription[27] = "Compressor Type";
            outputdescription[28] = "PLFFPLR Curve 1 Name";
            outputdescription[29] = "PLFFPLR Curve 2 Name";
            outputdescription[30] = "Minimum Part Load Ratio";


        }
        

        public void writeout(StreamWriter sw) {
            setoutput();
            basicwriteout output = new basicwriteout();

            // 30 is the final index of the 31-slot arrays.
            output.write(sw, "Coil:Cooling:DX:SingleSpeed", 30, outputdata, outputdescription);


        }

    }




}
