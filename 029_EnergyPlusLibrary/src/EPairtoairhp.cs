/*
 * Holds the settings of a unitary air-to-air heat pump and turns them into two parallel 21-slot
 * string arrays, with a field value and its label at each index. setoutput copies the text fields
 * as they are and passes the numeric fields through doubledecision.stringoutput. It maps the
 * supply fan type, supplemental coil type and fan placement from integer codes to fixed names.
 * Both arrays are private and only setoutput fills them.
 */
using System;
using System.Linq;

namespace EnergyPlusLibrary
{
    public class EPairtoairhp
    {
        /// <summary>
        /// Fixed type name for this object; unlike the fan and coil choices it is a public string,
        /// not derived from a code.
        /// </summary>
        public string objecttype = "AirLoopHVAC:UnitaryHeatPump:AirToAir";

        public string name;                     //input parameter (Alpha)
        public string availschedulename;        //input parameter (Alpha)
        public string airinletnodename;        //input parameter (Alpha)
        public string airoutletnodename;       //input parameter (Alpha)
        public double coolingsupplyairflow;     //input parameter (Numeric)
        public double heatingsupplyairflow;     //input parameter (Numeric)
        public double ventilationsupplyairflow; //input parameter (Numeric)
        public string ControlZone;              //input parameter (Alpha)
        public double controlzonesupplyairfraction; //input parameter (Numeric)
        /// <summary>
        /// Integer code, not text: 0 gives Fan:OnOff and 1 Fan:ConstantVolume in setoutput. These
        /// codes differ from EPFan.fantype, where 1 is constant volume and 3 is on/off.
        /// </summary>
        public int supplyfantype;                //input parameter (Alpha)
        public string SupplyAirFanName;             //input parameter (Alpha)
        public string heatingcoilobjecttype;        //input parameter (Alpha)
        public string heatingcoilobjectname;        //input parameter (Alpha)
        public string coolingcoilobjecttype;        //input parameter (Alpha)
        public string coolingcoilobjectname;        //input parameter (Alpha)
        /// <summary>
        /// 0 selects the electric and 1 the gas supplemental heating coil type name.
        /// </summary>
        public int supplementalheatingcoiltype;  //input parameter (Alpha)
        public string supplementalheatingcoilname;  //input parameter (Alpha)
        public double maxtempsupplemental;      //input parameter (Numeric)
        public double maxdrybulbheateroperation; //input parameter (Numeric)
        /// <summary>
        /// 0 writes BlowThrough and 1 DrawThrough.
        /// </summary>
        public int fanplacement;                 //input parameter (Alpha)
        public string supplyfanschedule;            //input parameter (Alpha)

        private string[] outputdata = new string[21];
        private string[] outputdescription = new string[21];
        
        //output methods
        private void setoutput()
        {

            outputdescription[0] = "Name";
            outputdescription[1] = "Availability Schedule Name";
            outputdescription[2] = "Air Inlet Node Name";
            outputdescription[3] = "Air Outlet Node Name";
            outputdescription[4] = "Supply Air Flow Rate During Cooling Operation";
            outputdescription[5] = "Supply Air Flow Rate During Heating Operation";
            outputdescription[6] = "Supply Air Flow Rate When No Cooling or Heating is Needed";
            outputdescription[7] = "Controlling Zone or Thermostat Location";
            outputdescription[8] = "Fraction of Supply Air Flow That Goes Through the Controlling Zone";
            outputdescription[9] = "Supply Air Fan Object Type";
            outputdescription[10] = "Supply Air Fan Name";
            outputdescription[11] = "Heating Coil Object Type";
            outputdescription[12] = "Heating Coil Name";
            outputdescription[13] = "Cooling Coil Object Type";
            outputdescription[14] = "Cooling Coil Name";
            outputdescription[15] = "Supplemental Heating Coil Object Type";
            outputdescription[16] = "Supplemental Heating Coil Name";
            outputdescription[17] = "Maximum Supply Air Temperature from Supplemental Heater";
            outputdescription[18] = "Maximum Outdoor Dry-Bulb Temperature for Supplemental Heater Operation";
            outputdescription[19] = "Fan Placement";
            outputdescription[20] = "Supply Air Fan Operating Mode Schedule Name";

            outputdata[0] = name;
            outputdata[1] = availschedulename;
            outputdata[2] = airinletnodename;
            outputdata[3] = airoutletnodename;
            // One formatter serves all numeric fields; the three supply flows, the zone fraction
            // and both temperature limits pass through it.
            doubledecision ddobject = new doubledecision();
            outputdata[4] = ddobject.stringoutput(coolingsupplyairflow);
            outputdata[5] = ddobject.stringoutput(heatingsupplyairflow);
            outputdata[6] = ddobject.stringoutput(ventilationsupplyairflow);
            outputdata[7] = ControlZone;
            outputdata[8] = ddobject.stringoutput(controlzonesupplyairfraction);
            // Codes other than 0 or 1 match no branch and leave slot 9 unchanged: null on the
            // first call, or the text from an earlier call, since the arrays are reused.
            if (supplyfantype==0)
            {
                outputdata[9] = "Fan:OnOff";
            }
            else if (supplyfantype==1)
            {
                outputdata[9] = "Fan:ConstantVolume";
            }
            outputdata[10] = SupplyAirFanName;
            // Heating and cooling coil types are taken as free text, unlike the supplemental coil
            // type, which is chosen by code below.
            outputdata[11] = heatingcoilobjecttype;
            outputdata[12] = heatingcoilobjectname;
            outputdata[13] = coolingcoilobjecttype;
            outputdata[14] = coolingcoilobjectname;
            // Same rule as the fan type: an unmatched code keeps slot 15's earlier value.
            if (supplementalheatingcoiltype==0)
            {
                outputdata[15] = "Coil:Heating:Electric";
            }
            else if (supplementalheatingcoiltype==1)
            {
                outputdata[15] = "Coil:Heating:Gas";
            }
            outputdata[16] = supplementalheatingcoilname;
            outputdata[17] = ddobject.stringoutput(maxtempsupplemental);
            outputdata[18] = ddobject.stringoutput(maxdrybulbheateroperation);
            // An unmatched placement code likewise leaves slot 19 as it was.
            if (fanplacement==0)
            {
                outputdata[19] = "BlowThrough";
            }
            else if (fanplacement==1)
            {
                outputdata[19] = "DrawThrough";
            }
            outputdata[20] = supplyfanschedule;
            }
    }
}
