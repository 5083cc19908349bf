/*
 * Holds the settings of a single-speed heating coil with compressor and defrost settings and turns
 * them into two parallel 22-slot string arrays, with a field value and its label at each index.
 * setoutput copies curve and node names as text and passes numbers through
 * doubledecision.stringoutput. It maps the fan mode, defrost strategy and defrost control from
 * integer codes. Unlike the multi-speed coil, both arrays are public, and the defrost choices fall
 * back to an empty string for unknown codes.
 */
namespace EnergyPlusLibrary
{
    public class EPheatingcoildxsinglespeed
    {
        public string name;                                  //input parameter (Alpha)
        public string availschedname;                        //input parameter (Alpha)
        public double ratedtotalheatcap;                     //input parameter (Numeric)
        public double ratedcop;                              //input parameter (Numeric)
        public double ratedairflowrate;                      //input parameter (Numeric)
        public string airinletnodename;                      //input parameter (Alpha)
        public string airoutletnodename;                     //input parameter (Alpha)
        public string capffoft;                              //input parameter (Alpha)
        public string capfofflow;                            //input parameter (Alpha)
        public string eirfoft;                               //input parameter (Alpha)
        public string eirfofflow;                            //input parameter (Alpha)
        public string plfc;                                  //input parameter (Alpha)
        public string defrostcurve;                          //input parameter (Alpha)
        /// <summary>
        /// 0 writes CyclingFanAndCompressor and 1 ContinuousFanWithCyclingCompressor; any other
        /// code leaves slot 13 unchanged, since this branch has no else.
        /// </summary>
        public int supplyfanopmode;                       //input parameter (Alpha)
        public double minoadbcompressor;                     //input parameter (Numeric)
        public double maxoadbdefrost;                        //input parameter (Numeric)
        public double crankcaseheatercap;                    //input parameter (Numeric)
        public double maxoadbcrankcase;                      //input parameter (Numeric)
        /// <summary>
        /// 0 means ReverseCycle and 1 Resistive; any other value writes an empty string.
        /// </summary>
        public int defroststrategy;                       //input parameter (Alpha)
        /// <summary>
        /// 0 means Timed and 1 OnDemand; any other value writes an empty string.
        /// </summary>
        public int defrostcontrol;                        //input parameter (Alpha)
        public double defrostperiodfrac;                     //input parameter (Numeric)
        public double resistivedefrostheatercap;             //input parameter (Numeric)
        
        /// <summary>
        /// Public, so callers can read the strings directly once setoutput has run; before that
        /// every slot is null.
        /// </summary>
        public string[] outputdata = new string[22];
        public string[] outputdescription = new string[22];

        /// <summary>
        /// Starts both defrost codes at 3, which matches neither 0 nor 1, so unless a caller sets
        /// them setoutput writes empty defrost strategy and control fields. The int default of 0
        /// would instead have meant ReverseCycle and Timed.
        /// </summary>
        public EPheatingcoildxsinglespeed()
        {
            defrostcontrol = 3;
            defroststrategy = 3;
        }

        private void setoutput()
        {
            // Label order differs from the multi-speed coil: rated values come right after the
            // schedule, and the node names follow them.
            outputdescription[0] = "Name";
            outputdescription[1] = "Availability Schedule Name";
            outputdescription[2] = "Rated Total Heating Capacity";
            outputdescription[3] = "Rated COP";
            outputdescription[4] = "Rated Air Flow Rate";
            outputdescription[5] = "Air Inlet Node Name";
            outputdescription[6] = "Air Outlet Node Name";
            outputdescription[7] = "Total Heating Capacity Function of Temperature Curve Name";
            outputdescription[8] = "Total Heating Capacity Function of Flow Fraction Curve Name";
            outputdescription[9] = "Energy Input Ratio Function of Temperature Curve Name";
            outputdescription[10] = "Energy Input Ratio Function of Flow Fraction Curve Name";
            outputdescription[11] = "Part Load Fraction Correlation Curve Name";
            outputdescription[12] = "Defrost Energy Input Ratio Function of Temperature Curve Name";
            outputdescription[13] = "Supply Air Fan Operating Mode";
            outputdescription[14] = "Minimum Outdoor Dry-Bulb Temperature for Compressor Operation";
            outputdescription[15] = "Maximum Outdoor Dry Bulb Temperature for Defrost Operation";
            outputdescription[16] = "Crankcase Heater Capacity";
            outputdescription[17] = "Maximum Outdoor Dry Bulb Temperature for Crankcase Heater Operation";
            outputdescription[18] = "Defrost Strategy";
            outputdescription[19] = "Defrost Control";
            outputdescription[20] = "Defrost Time Period Fraction";
            outputdescription[21] = "Resistive Defrost Heater Capacity";
            
            // Capacity, COP, flow rate, temperature limits, crankcase capacity, defrost fraction
            // and heater capacity go through this formatter; the six curve names are copied as
            // text.
            doubledecision ddobject = new doubledecision();

            outputdata[0] = name;
            outputdata[1] = availschedname;
            outputdata[2] = ddobject.stringoutput(ratedtotalheatcap);
            outputdata[3] = ddobject.stringoutput(ratedcop);
            outputdata[4] = ddobject.stringoutput(ratedairflowrate);
            outputdata[5] = airinletnodename;
            outputdata[6] = airoutletnodename;
            outputdata[7] = capffoft;
            outputdata[8] = capfofflow;
            outputdata[9] = eirfoft;
            outputdata[10] = eirfofflow;
            outputdata[11] = plfc;
            outputdata[12] = defrostcurve;
            if (supplyfanopmode == 0)
            {
                outputdata[13] = "CyclingFanAndCompressor";
            }
            else if (supplyfanopmode == 1)
            {
                outputdata[13] = "ContinuousFanWithCyclingCompressor";
            }
            outputdata[14] = ddobject.stringoutput(minoadbcompressor);
            outputdata[15] = ddobject.stringoutput(maxoadbdefrost);
            outputdata[16] = ddobject.stringoutput(crankcaseheatercap);
            outputdata[17] = ddobject.stringoutput(maxoadbcrankcase);
            if (defroststrategy==0)
            {
                outputdata[18] = "ReverseCycle";
            }
            else if (defroststrategy==1)
            {
                outputdata[18] = "Resistive";
            }
            else
            {
                outputdata[18] = "";
            }
            if (defrostcontrol == 0)
            {
                outputdata[19] = "Timed";
            }
            else if (defrostcontrol == 1)
            {
                outputdata[19] = "OnDemand";
            }
            else
            {
                outputdata[19] = "";
            }
            outputdata[20] = ddobject.stringoutput(defrostperiodfrac);
            outputdata[21] = ddobject.stringoutput(resistivedefrostheatercap);
        }
    }
}
