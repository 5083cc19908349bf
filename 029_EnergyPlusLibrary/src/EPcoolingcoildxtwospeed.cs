/*
 * Writes a two-speed DX cooling coil. setoutputdata copies the public settings into 34 value slots
 * with matching labels. Numbers are converted through doubledecision.stringoutput, and the
 * condenser and compressor codes become keyword strings. writeout runs that step before passing
 * both arrays and the object class to basicwriteout. High-speed settings come first, then the
 * low-speed ones, then the condenser, tank and compressor fields.
 */
using System.IO;
namespace EnergyPlusLibrary
{
    public class EPcoolingcoilDXtwospeed
    {
        /// <summary>
        /// writeout passes the class as a separate literal rather than this field, so the two must
        /// be kept in step if either changes.
        /// </summary>
        public string objecttype = "Coil:Cooling:DX:TwoSpeed"; //object name
        public string name;
        public string availabilityschedule;
        /// <summary>
        /// The high-speed rated values feed slots 2 to 5 in the order capacity, SHR, COP, air flow.
        /// </summary>
        public double highspeedtotalcapacity;
        public double highspeedSHR;
        public double highspeedCOP;
        public double highspeedairflow;
        /// <summary>
        /// Inlet and outlet node names land in slots 6 and 7, between the high-speed ratings and
        /// their curves.
        /// </summary>
        public string inletnode;
        public string outletnode;
        public string coolcapFofT;
        public string coolcapFofflow;
        public string EIRFofT;
        public string EIRFofflow;
        public string PLFcorrcurve;
        public int supplyairfanopmode; //0 is cyclingfanandcompressor ; 1 is continousfanwithclycingcompressor
        public double lowspeedtotalcapacity;
        public double lowspeedSHR;
        public double lowspeedCOP;
        public double lowspeedairflow;
        public string lowspeedcoolcapFofT;
        public string lowspeedEIRFofT;
        public string condenserinletnode;
        public int condensertype; //0 is aircooled ; 1 is evaporatively cooled
        public double evapcondensereffectiveness;
        public double evapcondenserairflowrate;
        public double evapcondenserpumppower;
        public double lowspeedevapcondensereffectiveness;
        public double lowspeedevapcondenserairflowrate;
        public double lowspeedevapcondenserpumppower;
        public string supplywaterstoragetankname;
        public string condensatetankname;
        public int compressortype; //0 is onoffcompressor ; 1 is hotgasbypass ; 3 is variable capacity
        public string plffplrcurve1name;
        public string plffplrcurve2name;
        public double minratio;

        /// <summary>
        /// There are 34 slots, and each index below pairs a value with the label at the same index.
        /// </summary>
        public string[] outputdata=new string[34];
        public string[] outputdescription=new string[34];

        public void setoutputdata()
        {
            outputdata[0] = name;
            outputdata[1] = availabilityschedule;
            // One doubledecision instance formats every numeric field, unlike the gas heating
            // coil, which mixes it with plain ToString.
            doubledecision d = new doubledecision();
            outputdata[2] = d.stringoutput(highspeedtotalcapacity);
            outputdata[3] = d.stringoutput(highspeedSHR);
            outputdata[4] = d.stringoutput(highspeedCOP);
            outputdata[5] = d.stringoutput(highspeedairflow);
            outputdata[6] = inletnode;
            outputdata[7] = outletnode;
            // Slots 8 to 12 take the five high-speed curve names unchanged, null if not set.
            outputdata[8] = coolcapFofT;
            outputdata[9] = coolcapFofflow;
            outputdata[10] = EIRFofT;
            outputdata[11] = EIRFofflow;
            outputdata[12] = PLFcorrcurve;
            outputdata[13] = "";
            // Low-speed ratings occupy slots 14 to 19: capacity, SHR, COP, air flow, then the two
            // temperature curves.
            outputdata[14] = d.stringoutput(lowspeedtotalcapacity);
            outputdata[15] = d.stringoutput(lowspeedSHR);
            outputdata[16] = d.stringoutput(lowspeedCOP);
            outputdata[17] = d.stringoutput(lowspeedairflow);
            outputdata[18] = lowspeedcoolcapFofT;
            outputdata[19] = lowspeedEIRFofT;
            outputdata[20] = condenserinletnode;
            // Only codes 0 and 1 are mapped; any other condensertype leaves slot 21 holding its
            // previous value, or null on the first call.
            if(condensertype==0)
            {
                outputdata[21] = "AirCooled";
            }
            else if(condensertype==1)
            {
                outputdata[21] = "EvaporativelyCooled";
            }
            // Slots 22 to 24 hold the high-speed evaporative condenser effectiveness, air flow and
            // pump power, and slots 25 to 27 the low-speed ones, matching the label order.
            outputdata[22] = d.stringoutput(evapcondensereffectiveness);
            outputdata[23] = d.stringoutput(evapcondenserairflowrate);
            outputdata[24] = d.stringoutput(evapcondenserpumppower);
            outputdata[25] = d.stringoutput(lowspeedevapcondensereffectiveness);
            outputdata[26] = d.stringoutput(lowspeedevapcondenserairflowrate);
            outputdata[27] = d.stringoutput(lowspeedevapcondenserpumppower);
            outputdata[28] = supplywaterstoragetankname;
            outputdata[29] = condensatetankname;
            // Only codes 0, 1 and 3 are mapped; any other value leaves slot 30 as it was.
            if(compressortype==0)
            {
                outputdata[30] = "OnOffCompressor";
            }
            else if(compressortype==1)
            {
                outputdata[30] = "HotGasBypass";
            }
            else if(compressortype==3)
            {
                outputdata[30] = "VariableCapacity";
            }
            // The two PLFFPLR curve names and the minimum part load ratio fill the last three
            // slots, 31 to 33.
            outputdata[31] = plffplrcurve1name;
            outputdata[32] = plffplrcurve2name;
            outputdata[33] = d.stringoutput(minratio);
            // Labels are reassigned on every call, and their order must stay aligned with the
            // value slots above.
            outputdescription[0] ="Name"; 
            outputdescription[1] = "Availability Schedule Name";
            outputdescription[2] = "Rated High Speed Total Cooling Capacity {W}";
            outputdescription[3] = "Rated High Speed Sensible Heat Ratio";
            outputdescription[4] = "Rated High Speed COP";
            outputdescription[5] = "Rated High Speed Air Flow Rate {m3/s}";
            outputdescription[6] = "Air Inlet Node Name";
            outputdescription[7] = "Air Outlet Node Name";
            outputdescription[8] = "Total Cooling Capacity Function of Temperature Curve Name";
            outputdescription[9] = "Total Cooling Capacity Function of Flow Fraction Curve Name";
            outputdescription[10] = "Energy Input Ratio Function of Temperature Curve Name";
            outputdescription[11] = "Energy Input Ratio Function of Flow Fraction Curve Name";
            outputdescription[12] = "Part Load Fraction Correlation Curve Name";
            outputdescription[13] = "Supply Air Fan Operating Mode";
            outputdescription[14] = "Rated Low Speed Total Cooling Capacity {W}";
            outputdescription[15] = "Rated Low Speed Sensible Heat Ratio";
            outputdescription[16] = "Rated Low Speed COP";
            outputdescription[17] = "Rated Low Speed Air Flow Rate {m3/s}";
            outputdescription[18] = "Low Speed Total Cooling Capacity Function of Temperature Curve Name";
            outputdescription[19] = "Low Speed Energy Input Ratio Function of Temperature Curve Name";
            outputdescription[20] = "Condenser Air Inlet Node Name";
            outputdescription[21] = "Condenser Type";
            outputdescription[22] = "High Speed Evaporative Condenser Effectiveness";
            outputdescription[23] = "High Speed Evaporative Condenser Air Flow Rate";
            outputdescription[24] = "High Speed Evaporative Condenser Pump Rated Power Consumption";
            outputdescription[25] = "Low Speed Evaporative Condenser Effectiveness";
            outputdescription[26] = "Low Speed Evaporative Condenser Air Flow Rate";
            outputdescription[27] = "Low Speed Evaporative Condenser Pump Rated Power Consumption";
            outputdescription[28] = "Supply Water Storage Tank Name";
            outputdescription[29] = "Condensate Collection Water Storage Tank Name";
            outputdescription[30] = "Compressor Type";
            outputdescription[31] = "PLFFPLR Curve 1 Name";
            outputdescription[32] = "PLFFPLR Curve 2 Name";
            outputdescription[33] = "Minimum Part Load Ratio";

        }
        public void writeout(StreamWriter sw)
        {
            setoutputdata();
            basicwriteout writer = new basicwriteout();
            // 33 is one less than the 34 slots, the last index filled.
            writer.write(sw, "Coil:Cooling:DX:TwoSpeed", 33, outputdata, outputdescription);
        }
    }
}
