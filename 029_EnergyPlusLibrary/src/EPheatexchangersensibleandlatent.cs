/*
 * Writes an air-to-air sensible and latent heat exchanger as a
 * HeatExchanger:AirToAir:SensibleAndLatent object of 23 fields. setoutput fills the value array
 * from the public fields. It converts numbers through doubledecision and maps the integer codes
 * for outlet temperature control, exchanger type, frost control and economizer lockout to keyword
 * text. It then fills the matching label array. writeout calls setoutput and hands both arrays to
 * basicwriteout, so the current field values are what gets written.
 */
using System;
using System.IO;

namespace EnergyPlusLibrary
{
    public class EPheatexchangersensibleandlatent
    {
        /// <summary>
        /// writeout passes the literal type string, not this field.
        /// </summary>
        public string objecttype = "HeatExchanger:AirToAir:SensibleAndLatent";
        public string name;
        public string availabilityschedule;
        public double nominalsupplyairflowrate;
        /// <summary>
        /// The effectiveness values come as sensible and latent pairs at 100% and 75% flow, heating
        /// first and then cooling, and are written in that order to slots 3 to 10.
        /// </summary>
        public double effsensibleheat100;
        public double efflatentheat100;
        public double effsensibleheat75;
        public double efflatentheat75;
        public double effsensiblecool100;
        public double efflatentcool100;
        public double effsensiblecool75;
        public double efflatentcool75;
        public string supplyairinletnode;
        public string supplyairoutletnode;
        public string exhaustairinletnode;
        public string exhaustairoutletnode;
        public double elecpower;
        /// <summary>
        /// 0 means No and 1 means Yes.
        /// </summary>
        public int outlettempcontrol;
        public int heatexchangertype;
        /// <summary>
        /// Codes 0 to 3 select None, ExhaustAirRecirculation, ExhaustOnly and
        /// MinimumExhaustTemperature.
        /// </summary>
        public int frostcontrol;
        public double thresholdtemp;
        public double defrosttimefraction;
        public double defrosttimerate;
        public int economizerlockout;

        /// <summary>
        /// There are 23 slots, indices 0 to 22, and they are reused on every write.
        /// </summary>
        string[] outputdata = new string[23];
        string[] outputdescription = new string[23];

        private void setoutput() {
            outputdata[0] = name;
            outputdata[1] = availabilityschedule;

            doubledecision output = new doubledecision();

            // A flow rate of -1000 is written as "autosize" and -999 as an empty field.
            outputdata[2] = output.stringoutput(nominalsupplyairflowrate);
            outputdata[3] = output.stringoutput(effsensibleheat100);
            outputdata[4] = output.stringoutput(efflatentheat100);
            outputdata[5] = output.stringoutput(effsensibleheat75);
            outputdata[6] = output.stringoutput(efflatentheat75);
            outputdata[7] = output.stringoutput(effsensiblecool100);
            outputdata[8] = output.stringoutput(efflatentcool100);
            outputdata[9] = output.stringoutput(effsensiblecool75);
            outputdata[10] = output.stringoutput(efflatentcool75);
            outputdata[11] = supplyairinletnode;
            outputdata[12] = supplyairoutletnode;
            outputdata[13] = exhaustairinletnode;
            outputdata[14] = exhaustairoutletnode;
            outputdata[15] = output.stringoutput(elecpower);

            // Codes other than 0 and 1 leave slot 16 as it was, which is null on a first call.
            if (outlettempcontrol == 0)
            {
                outputdata[16] = "No";
            }
            else if (outlettempcontrol == 1)
            {
                outputdata[16] = "Yes";
            }
            // 0 gives Plate and 1 gives Rotary; other codes leave slot 17 unchanged.
            if (heatexchangertype == 0)
            {
                outputdata[17] = "Plate";
            }
            else if (heatexchangertype == 1)
            {
                outputdata[17] = "Rotary";
            }
            // For example, frostcontrol = 2 writes ExhaustOnly. Codes outside 0 to 3 leave slot 18
            // unchanged.
            if (frostcontrol == 0)
            {
                outputdata[18] = "None";
            }
            else if (frostcontrol == 1)
            {
                outputdata[18] = "ExhaustAirRecirculation";
            }
            else if (frostcontrol == 2)
            {
                outputdata[18] = "ExhaustOnly";
            }
            else if (frostcontrol == 3)
            {
                outputdata[18] = "MinimumExhaustTemperature";
            }

            // The threshold and defrost values are written whatever frost control code is set.
            outputdata[19] = output.stringoutput(thresholdtemp);
            outputdata[20] = output.stringoutput(defrosttimefraction);
            outputdata[21] = output.stringoutput(defrosttimerate);

            // 0 gives No and 1 gives Yes; other codes leave slot 22 unchanged.
            if (economizerlockout == 0)
            {
                outputdata[22] = "No";
            }
            else if (economizerlockout == 1)
            {
                outputdata[22] = "Yes";
            }

            //Write the Output Description

            outputdescription[0] = "Name";
            outputdescription[1] = "Availability Schedule Name";
            outputdescription[2] = "Nominal Supply Air Flow Rate";
            outputdescription[3] = "Sensible Effectiveness at 100% Heating Air Flow";
            outputdescription[4] = "Latent Effectiveness at 100% Heating Air Flow";
            outputdescription[5] = "Sensible Effectiveness at 75% Heating Air Flow";
            outputdescription[6] = "Latent Effectiveness at 75% Heating Air Flow";
            outputdescription[7] = "Sensible Effectiveness at 100% Cooling Air Flow";
            outputdescription[8] = "Latent Effectiveness at 100% Cooling Air Flow";
            outputdescription[9] = "Sensible Effectiveness at 75% Cooling Air Flow";
            outputdescription[10] = "Latent Effectiveness at 75% Cooling Air Flow";
            outputdescription[11] = "Supply Air Inlet Node Name";
            outputdescription[12] = "Supply Air Outlet Node Name";
            outputdescription[13] = "Exhaust Air Inlet Node Name";
            outputdescription[14] = "Exhaust Air Outlet Node Name";
            outputdescription[15] = "Nominal Electric Power";
            outputdescription[16] = "Supply Air Outlet Temperature Control";
            outputdescription[17] = "Heat Exchanger Type";
            outputdescription[18] = "Frost Control Type";
            outputdescription[19] = "Threshold Temperature";
            outputdescription[20] = "Initial Defrost Time Fraction";
            outputdescription[21] = "Rate of Defrost Time Fraction Increase";
            outputdescription[22] = "Economizer Lockout";

        }

        public void writeout(StreamWriter sw) {
            setoutput();
            basicwriteout output = new basicwriteout();

            // 22 is the last index of the 23-slot arrays.
            output.write(sw, "HeatExchanger:AirToAir:SensibleAndLatent", 22, outputdata, outputdescription);


        }




    }



}
