/*
 * Holds the settings of a multi-speed air-to-air heat pump and turns them into two parallel
 * 36-slot string arrays, with one field value and one label per index. setoutput writes all the
 * labels first, then the values in the same index order. Strings are copied as given, numbers go
 * through one doubledecision instance, and the fan type, fan placement and supplemental coil type
 * are chosen from integer codes. Up to four heating and four cooling speed flows are stored in
 * separate named fields, and all eight are written whatever the speed counts say.
 */
using System;
using System.Linq;

namespace EnergyPlusLibrary
{
    public class EPairtoairhpmultispeed
    {
        public string objecttype = "AirLoopHVAC:UnitaryHeatPump:AirToAir:MultiSpeed";

        public string name;                                 //input parameter (Alpha)
        public string availschedulename;                    //input parameter (Alpha)
        public string airinletnodename;                     //input parameter (Alpha)
        public string airoutletnodename;                    //input parameter (Alpha)
        public string ControlZone;                          //input parameter (Alpha)
        public double controlzonesupplyairfraction;         //input parameter (Numeric)
        /// <summary>
        /// 0 gives Fan:OnOff, 1 Fan:ConstantVolume; other codes set nothing in slot 6.
        /// </summary>
        public int supplyfantype;                           //input parameter (Alpha)
        public string SupplyAirFanName;                     //input parameter (Alpha)
        /// <summary>
        /// 0 writes BlowThrough, 1 DrawThrough into slot 8.
        /// </summary>
        public int fanplacement;                           //input parameter (Alpha)
        public string supplyfanschedule;                    //input parameter (Alpha)
        public string heatingcoilobjecttype;                //input parameter (Alpha)
        public string heatingcoilobjectname;                //input parameter (Alpha)
        /// <summary>
        /// Goes to slot 12, between the heating coil name and the cooling coil type, matching its
        /// label's position.
        /// </summary>
        public double minaoadb;                             //input parameter (Numeric)
        public string coolingcoilobjecttype;                //input parameter (Alpha)
        public string coolingcoilobjectname;                //input parameter (Alpha)
        /// <summary>
        /// 0 writes Coil:Heating:Electric, 1 Coil:Heating:Gas into slot 15.
        /// </summary>
        public int supplementalheatingcoiltype;            //input parameter (Alpha)
        public string supplementalheatingcoilname;          //input parameter (Alpha)
        public double maxtempsupplemental;                  //input parameter (Numeric)
        public double maxdrybulbheateroperation;            //input parameter (Numeric)
        public double auxoncycle;                           //input parameter (Numeric)
        public double auxoffcycle;                          //input parameter (Numeric)
        public double designhrflowrate;                     //input parameter (Numeric)
        public double maxtemphr;                            //input parameter (Numeric)
        public string hrwaterinletnode;                     //input parameter (Alpha)
        public string hrwateroutletnode;                    //input parameter (Alpha)
        /// <summary>
        /// Written to slot 25, after the heat recovery fields rather than next to the other flows.
        /// </summary>
        public double ventilationsupplyairflow;             //input parameter (Numeric)
        /// <summary>
        /// Stored as a double although it counts speeds, so it is formatted by doubledecision like
        /// any other number; nothing here ties it to the four flow fields.
        /// </summary>
        public double nheatingspeeds;                       //input parameter (Numeric)
        public double ncoolingspeeds;                       //input parameter (Numeric)
        /// <summary>
        /// Heating speed flows 1 to 4 map to slots 28 to 31 and cooling flows to 32 to 35, e.g.
        /// coolingairflow2 goes to slot 33.
        /// </summary>
        public double heatingairflow1;                      //input parameter (Numeric)
        public double heatingairflow2;                      //input parameter (Numeric)
        public double heatingairflow3;                      //input parameter (Numeric)
        public double heatingairflow4;                      //input parameter (Numeric)
        public double coolingairflow1;                      //input parameter (Numeric)
        public double coolingairflow2;                      //input parameter (Numeric)
        public double coolingairflow3;                      //input parameter (Numeric)
        public double coolingairflow4;                      //input parameter (Numeric)

        /// <summary>
        /// 36 slots cover indices 0 to 35: 28 fixed fields plus four heating and four cooling speed
        /// flows.
        /// </summary>
        private string[] outputdata = new string[36];
        private string[] outputdescription = new string[36];
        
        //outputs methods
        private void setoutput()
        {
            // Labels must stay in the same index order as the values filled below. The order
            // differs from the single-speed heat pump: fan placement sits at 8, right after the
            // fan name, and the no-load flow sits at 25.
            outputdescription[0] = "Name";
            outputdescription[1] = "Availability Schedule Name";
            outputdescription[2] = "Air Inlet Node Name";
            outputdescription[3] = "Air Outlet Node Name";
            outputdescription[4] = "Controlling Zone or Thermostat Location";
            outputdescription[5] = "Fraction of Supply Air Flow That Goes Through the Controlling Zone";
            outputdescription[6] = "Supply Air Fan Object Type";
            outputdescription[7] = "Supply Air Fan Name";
            outputdescription[8] = "Supply Air Fan Placement";
            outputdescription[9] = "Supply Air Fan Operating Mode Schedule Name";
            outputdescription[10] = "Heating Coil Object Type";
            outputdescription[11] = "Heating Coil Name";
            outputdescription[12] = "Minimum Outdoor Dry-Bulb Temperature for Compressor Operation";
            outputdescription[13] = "Cooling Coil Object Type";
            outputdescription[14] = "Cooling Coil Name";
            outputdescription[15] = "Supplemental Heating Coil Object Type";
            outputdescription[16] = "Supplemental Heating Coil Name";
            outputdescription[17] = "Maximum Supply Air Temperature from Supplemental Heater";
            outputdescription[18] = "Maximum Outdoor Dry-Bulb Temperature for Supplemental Heater Operation";
            outputdescription[19] = "Auxiliary On-Cycle Electric Power";
            outputdescription[20] = "Auiliary Off-Cycle Electric Power";
            outputdescription[21] = "Design Heat Recovery Water Flow Rate";
            outputdescription[22] = "Maximum Temperature for Heat Recovery";
            outputdescription[23] = "Heat Recovery Water Inlet Node Name";
            outputdescription[24] = "Heat Recovery Water Outler Node Name";
            outputdescription[25] = "Supply Air Flow Rate When No Cooling or Heating is Needed";
            outputdescription[26] = "Number of Speeds for Heating";
            outputdescription[27] = "Number of Speeds for Cooling";
            outputdescription[28] = "Speed 1 Supply Air Flow Rate During Heating Operation";
            outputdescription[29] = "Speed 2 Supply Air Flow Rate During Heating Operation";
            outputdescription[30] = "Speed 3 Supply Air Flow Rate During Heating Operation";
            outputdescription[31] = "Speed 4 Supply Air Flow Rate During Heating Operation";
            outputdescription[32] = "Speed 1 Supply Air Flow Rate During Cooling Operation";
            outputdescription[33] = "Speed 2 Supply Air Flow Rate During Cooling Operation";
            outputdescription[34] = "Speed 3 Supply Air Flow Rate During Cooling Operation";
            outputdescription[35] = "Speed 4 Supply Air Flow Rate During Cooling Operation";

            // A single instance formats every numeric field of this object.
            doubledecision ddobject = new doubledecision();

            // String fields are stored as given, so a null field stays null in the array.
            outputdata[0] = name;
            outputdata[1] = availschedulename;
            outputdata[2] = airinletnodename;
            outputdata[3] = airoutletnodename;
            outputdata[4] = ControlZone;
            outputdata[5] = ddobject.stringoutput(controlzonesupplyairfraction);
            // An unmatched code leaves slot 6 null on the first call, or as an earlier call left
            // it, since the arrays persist between calls.
            if (supplyfantype==0)
            {
                outputdata[6] = "Fan:OnOff";
            }
            else if (supplyfantype==1)
            {
                outputdata[6] = "Fan:ConstantVolume";
            }
            outputdata[7] = SupplyAirFanName;
            // Same rule for placement: codes other than 0 or 1 leave slot 8 unchanged.
            if (fanplacement==0)
            {
                outputdata[8] = "BlowThrough";
            }
            else if (fanplacement==1)
            {
                outputdata[8] = "DrawThrough";
            }
            outputdata[9] = supplyfanschedule;
            outputdata[10] = heatingcoilobjecttype;
            outputdata[11] = heatingcoilobjectname;
            outputdata[12] = ddobject.stringoutput(minaoadb);
            outputdata[13] = coolingcoilobjecttype;
            outputdata[14] = coolingcoilobjectname;
            // The supplemental coil type follows the same pattern; the main heating and cooling
            // coil types above are free text.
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
            // Auxiliary powers and the heat recovery flow and temperature go through the
            // formatter; the recovery node names are plain strings.
            outputdata[19] = ddobject.stringoutput(auxoncycle);
            outputdata[20] = ddobject.stringoutput(auxoffcycle);
            outputdata[21] = ddobject.stringoutput(designhrflowrate);
            outputdata[22] = ddobject.stringoutput(maxtemphr);
            outputdata[23] = hrwaterinletnode;
            outputdata[24] = hrwateroutletnode;
            outputdata[25] = ddobject.stringoutput(ventilationsupplyairflow);
            // Speed counts are written as numbers through the same formatter; they do not control
            // how many flow slots are filled.
            outputdata[26] = ddobject.stringoutput(nheatingspeeds);
            outputdata[27] = ddobject.stringoutput(ncoolingspeeds);
            outputdata[28] = ddobject.stringoutput(heatingairflow1);
            outputdata[29] = ddobject.stringoutput(heatingairflow2);
            outputdata[30] = ddobject.stringoutput(heatingairflow3);
            outputdata[31] = ddobject.stringoutput(heatingairflow4);
            outputdata[32] = ddobject.stringoutput(coolingairflow1);
            outputdata[33] = ddobject.stringoutput(coolingairflow2);
            outputdata[34] = ddobject.stringoutput(coolingairflow3);
            outputdata[35] = ddobject.stringoutput(coolingairflow4);
            
        }
    }
}
