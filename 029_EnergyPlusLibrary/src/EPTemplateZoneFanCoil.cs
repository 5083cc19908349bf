/*
 * Holds an HVACTemplate:Zone:FanCoil record for one zone and converts it to and from 19 string
 * slots through basicreadin and basicwriteout, like the other record classes. The constructor
 * gives every field a default, so a new object can be written after setting little more than the
 * zone and thermostat names. Three fields are int codes mapped to keyword tables in setoutput and
 * setinput. Code 0 stands for a blank keyword in each table, so an empty slot reads back as 0 and
 * is written out as an empty string.
 */
using System;
using System.IO;

namespace EnergyPlusLibrary
{
    public class EPTemplateZoneFanCoil
    {
        //constructor
        public EPTemplateZoneFanCoil()
        {
            // Names and schedules start as empty strings rather than null, so they are written as
            // blank slots until assigned.
            zonename = "";
            templatethermostatname = "";
            supplyairmaxflowrate = -1000;
            supplyairsizingfactor = -999;
            outdoorairmethod = 1; //Flow/Person
            outdoorairflowrateperperson = 0.00944;
            outdoorairflowrateperarea = 0;
            outdoorairflowrateperzone = 0;
            availabilityschedule = "";
            // Fan defaults are 0.7 total efficiency, 75 pressure rise, 0.9 motor efficiency and a
            // motor-in-air-stream fraction of 1.
            totalefficiency = 0.7;
            deltapressure = 75;
            motorefficiency = 0.9;
            motorinairstream = 1;
            coolingcoiltype = 1; //ChilledWater
            coolingavailschedule = "";
            coolingcoildesignsetpoint = 14;
            heatingcoiltype = 1; //HotWater
            heatingavailschedule = "";
            heatingcoildesignsetpoint = 50;
  
        }
        //methods
        private void setoutput()
        {
            // Descriptions are filled in on every call, at the same index as the value they label.
            outputdescription[0] = "Zone Name";
            outputdescription[1] = "Template Thermostat Name";
            outputdescription[2] = "Supply Air Maximum Flow Rate";
            outputdescription[3] = "Supply Air Sizing Factor";
            outputdescription[4] = "Outdoor Air Method";
            outputdescription[5] = "Outdoor Air Flow Rate per Person";
            outputdescription[6] = "Outdoor Air Flow Rate per Zone Floor Area";
            outputdescription[7] = "Outdoor Air Flow Rate per Zone";
            outputdescription[8] = "System Availabilitiy Schedule Name";
            outputdescription[9] = "Supply Fan Total Efficiency";
            outputdescription[10] = "Supply Fan Delta Pressure";
            outputdescription[11] = "Supply Fan Motor Efficiency";
            outputdescription[12] = "Supply Fan Motor in Air Stream Fraction";
            outputdescription[13] = "Cooling Coil Type";
            outputdescription[14] = "Cooling Coil Availability Schedule Name";
            outputdescription[15] = "Cooling Coil Design Setpoint";
            outputdescription[16] = "Heating Coil Type";
            outputdescription[17] = "Heating Coil Availability Schedule Name";
            outputdescription[18] = "Heating Coil Design Setpoint";
            
            doubledecision doubledecision = new doubledecision();
            outputdata[0] = zonename;
            outputdata[1] = templatethermostatname;
            outputdata[2] = doubledecision.stringoutput(supplyairmaxflowrate);
            outputdata[3] = doubledecision.stringoutput(supplyairsizingfactor);
            // Outdoor air method codes run from 0 to 5; 0 writes an empty string, and any code
            // above 5 leaves slot 4 unchanged, which is null on the first call.
            if (outdoorairmethod == 0) outputdata[4] = "";
            else if (outdoorairmethod == 1) outputdata[4] = "Flow/Person";
            else if (outdoorairmethod == 2) outputdata[4] = "Flow/Zone";
            else if (outdoorairmethod == 3) outputdata[4] = "Flow/Area";
            else if (outdoorairmethod == 4) outputdata[4] = "Sum";
            else if (outdoorairmethod == 5) outputdata[4] = "Maximum";
            outputdata[5] = doubledecision.stringoutput(outdoorairflowrateperperson);
            outputdata[6] = doubledecision.stringoutput(outdoorairflowrateperarea);
            outputdata[7] = doubledecision.stringoutput(outdoorairflowrateperzone);
            outputdata[8] = availabilityschedule;
            outputdata[9] = doubledecision.stringoutput(totalefficiency);
            outputdata[10] = doubledecision.stringoutput(deltapressure);
            outputdata[11] = doubledecision.stringoutput(motorefficiency);
            outputdata[12] = doubledecision.stringoutput(motorinairstream);
            // Cooling coil codes 0 to 2 use the same scheme, with 0 written as blank.
            if (coolingcoiltype == 0) outputdata[13] = "";
            else if (coolingcoiltype == 1) outputdata[13] = "ChilledWater";
            else if (coolingcoiltype == 2) outputdata[13] = "ChilledWaterDetailedFlatModel";

            outputdata[14] = coolingavailschedule;
            outputdata[15] = doubledecision.stringoutput(coolingcoildesignsetpoint);
            // The heating coil table has only blank (0) and HotWater (1).
            if (heatingcoiltype == 0) outputdata[16] = "";
            else if (heatingcoiltype == 1) outputdata[16] = "HotWater";

            outputdata[17] = heatingavailschedule;
            outputdata[18] = doubledecision.stringoutput(heatingcoildesignsetpoint);
        }
        private void setinput()
        {
            doubledecision doubledecision = new doubledecision();
            zonename = inputdata[0];
            templatethermostatname = inputdata[1];
            // The double slots are parsed by doubledecision.doubleoutput; what it yields for blank
            // text is decided there, not here.
            supplyairmaxflowrate = doubledecision.doubleoutput(inputdata[2]);
            supplyairsizingfactor = doubledecision.doubleoutput(inputdata[3]);
            // Because "" maps to 0, a record with the method left blank round-trips: it is read as
            // 0 and written back as "". An unrecognised keyword keeps the previous code, which is
            // 1 on a fresh object.
            if (inputdata[4] == "") outdoorairmethod = 0;
            else if (inputdata[4] == "Flow/Person") outdoorairmethod = 1;
            else if (inputdata[4] == "Flow/Zone") outdoorairmethod = 2;
            else if (inputdata[4] == "Flow/Area") outdoorairmethod = 3;
            else if (inputdata[4] == "Sum") outdoorairmethod = 4;
            else if (inputdata[4] == "Maximum") outdoorairmethod = 5;
            outdoorairflowrateperperson = doubledecision.doubleoutput(inputdata[5]);
            outdoorairflowrateperarea = doubledecision.doubleoutput(inputdata[6]);
            outdoorairflowrateperzone = doubledecision.doubleoutput(inputdata[7]);
            availabilityschedule = inputdata[8];
            totalefficiency = doubledecision.doubleoutput(inputdata[9]);
            deltapressure = doubledecision.doubleoutput(inputdata[10]);
            motorefficiency = doubledecision.doubleoutput(inputdata[11]);
            motorinairstream = doubledecision.doubleoutput(inputdata[12]);
            // The cooling coil follows the same blank-to-0 rule; an unrecognised keyword keeps the
            // previous code, which is 1 on a fresh object.
            if (inputdata[13] == "") coolingcoiltype = 0; 
            else if (inputdata[13] == "ChilledWater") coolingcoiltype = 1;
            else if (inputdata[13] == "ChilledWaterDetailedFlatModel") coolingcoiltype = 2;

            coolingavailschedule = inputdata[14];
             coolingcoildesignsetpoint = doubledecision.doubleoutput(inputdata[15]);
            if (inputdata[16] == "") heatingcoiltype = 0;
            else if (inputdata[16] == "HotWater") heatingcoiltype = 1;

                heatingavailschedule = inputdata[17];
            heatingcoildesignsetpoint = doubledecision.doubleoutput(inputdata[18]);
        }
        public void writeout(StreamWriter sw)
        {
            this.setoutput();
            basicwriteout basicwriteout = new basicwriteout();
            // Passes 18 for 19 slots, the count-minus-one pairing shared with the other classes,
            // while readin asks for 19.
            basicwriteout.write(sw, objecttype, 18, outputdata, outputdescription);

        }
        public void readin(StreamReader sr)
        {
            basicreadin basicreadin = new basicreadin();
            inputdata = basicreadin.read(sr, 19);
            this.setinput();
        }
        //fields
        string objecttype = "HVACTemplate:Zone:FanCoil";
        string[] outputdata = new string[19];
        string[] outputdescription = new string[19];
        string[] inputdata = new string[19];
        //data variables
        public string zonename;
        public string templatethermostatname;
        public double supplyairmaxflowrate;
        public double supplyairsizingfactor;
        /// <summary>
        /// Code 0 to 5 for the outdoor air method keyword.
        /// </summary>
        public int outdoorairmethod;
        public double outdoorairflowrateperperson;
        public double outdoorairflowrateperarea;
        public double outdoorairflowrateperzone;
        public string availabilityschedule;
        public double totalefficiency;
        public double deltapressure;
        public double motorefficiency;
        public double motorinairstream;
        /// <summary>
        /// Coil type code; 0 is the blank keyword for both coils.
        /// </summary>
        public int coolingcoiltype;
        public string coolingavailschedule;
        public double coolingcoildesignsetpoint;
        public int heatingcoiltype;
        public string heatingavailschedule;
        public double heatingcoildesignsetpoint;
    }
}
