/*
 * Holds the twenty-one settings of one chilled water loop, which cover pumps, operation schemes,
 * setpoints, condenser control and an outdoor-temperature setpoint reset. It converts them to and
 * from an ordered list of strings. Six of the fields are integer codes: setoutput maps each code
 * to a keyword and setinput maps the keyword back to the same code. Temperatures and pump heads go
 * through doubledecision, while schedule and scheme names are copied as they are. writeout must
 * fill the arrays before basicwriteout receives them, and readin must receive the array from
 * basicreadin before setinput distributes it.
 */
using System;

namespace EnergyPlusLibrary
{
    public class EPTemplatePlantChilledWaterLoop
    {
        public string name;
        public string pumpschedulename;
        public int pumpcontroltype;
        public int chillerplantopschemetype;
        public string chillerequipopschemename;
        public string chilledwatersetpointschedule;
        public double chilledwatersetpoint;
        public int chilledwaterpumpconfig;
        public double primarychilledwaterpumphead;
        public double secondarychilledwaterpumphead;
        public int condenserplantopscheme;
        public string condenserequipopschemename;
        public int condenserwatertempcontroltype;
        public string condenserwatersetpointschedule;
        public double condenserwatersetpoint;
        public double condenserwaterpumphead;
        public int chilledwatersetpointresettype;
        public double chilledwatersetpointatodblow;
        public double chilledwaterresetodblow;
        public double chilledwatersetpointodbhigh;
        public double chilledwaterresetodbhigh;
        private string objecttype = "HVACTemplate:Plant:ChilledWaterLoop";
        /// <summary>
        /// All three arrays share one layout: index 0 is Name, 6 the design setpoint, 16 the reset
        /// type, and 17–20 the four outdoor dry-bulb reset values.
        /// </summary>
        private string[] outputdata=new string[21];
        private string[] outputdescription=new string[21];
        private string[] inputdata = new string[21];
        
        public EPTemplatePlantChilledWaterLoop()
        {
            // A new instance writes Intermittent pump control, Default for both operation schemes,
            // ConstantPrimaryNoSecondary and reset type None. Condenser temperature control starts
            // at 0, so it is written blank.
            this.name = "";
            this.pumpschedulename = "";
            this.pumpcontroltype = 1; //Intermittent;
            this.chillerplantopschemetype = 1; //Default;
            this.chillerequipopschemename = "";
            this.chilledwatersetpointschedule = "";
            this.chilledwatersetpoint = 7.22;
            this.chilledwaterpumpconfig = 1; //Constant primary no secondary;
            this.primarychilledwaterpumphead = 179352.0;
            this.secondarychilledwaterpumphead = 179352.0;
            this.condenserplantopscheme = 1; //Default;
            this.condenserequipopschemename = "";
            this.condenserwatertempcontroltype = 0; //Undefined;
            this.condenserwatersetpointschedule = "";
            this.condenserwatersetpoint = 29.4;
            this.condenserwaterpumphead = 179352.0;
            this.chilledwatersetpointresettype = 1; //none;
            this.chilledwatersetpointatodblow = 12.2;
            this.chilledwaterresetodblow = 15.6;
            this.chilledwatersetpointodbhigh = 6.7;
            this.chilledwaterresetodbhigh = 26.7;
        }

        /// <summary>
        /// The labels are rewritten on every call in the same order as outputdata, so a change to
        /// one array's indexes has to be made in the other two as well.
        /// </summary>
        private void setoutput()
        {
            outputdescription[0] = "Name";
            outputdescription[1] = "Pump Schedule Name";
            outputdescription[2] = "Pump Control Type";
            outputdescription[3] = "Chiller Plant Operation Scheme Type";
            outputdescription[4] = "Chiller Plant Equipment Operation Schemes Name";
            outputdescription[5] = "Chilled Water Setpoint Schedule Name";
            outputdescription[6] = "Chilled Water Design Setpoint";
            outputdescription[7] = "Chilled Water Pump Configuration";
            outputdescription[8] = "Primary Chilled Water Pump Rated Head";
            outputdescription[9] = "Secondary Chilled Water Pump Rated Head";
            outputdescription[10] = "Condenser Plant Operation Scheme Type";
            outputdescription[11] = "Condenser Equipment Operation Schemes Name";
            outputdescription[12] = "Condenser Water Temperature Control Type";
            outputdescription[13] = "Condenser Water Setpoint Schedule Name";
            outputdescription[14] = "Condenser Water Design Setpoint";
            outputdescription[15] = "Condenser Water Pump Rated Head";
            outputdescription[16] = "Chilled Water Setpoint Reset Type";
            outputdescription[17] = "Chilled Water Setpoint at Outdoor Dry-Bulb Low";
            outputdescription[18] = "Chilled Water Reset Outdoor Dry-Bulb Low";
            outputdescription[19] = "Chilled Water Setpoint at Outdoor Dry-Bulb High";
            outputdescription[20] = "Chilled Water Reset OUtdoor Dry-Bulb High";

            doubledecision d = new doubledecision();
            outputdata[0] = name;
            outputdata[1] = pumpschedulename;
            // A code matching no branch, such as 3 here, leaves outputdata[2] at its value from
            // the previous call, or null on the first call. Every code-to-keyword chain in this
            // method behaves this way.
            if (pumpcontroltype == 0)
                outputdata[2] = "";
            else if (pumpcontroltype == 1)
                outputdata[2] = "Intermittent";
            else if (pumpcontroltype == 2)
                outputdata[2] = "Continuous";
            // Codes 1 and 2 select Default or UserDefined. The scheme name in slot 4 is written
            // whichever code is chosen.
            if (chillerplantopschemetype == 0)
                outputdata[3] = "";
            else if (chillerplantopschemetype == 1)
                outputdata[3] = "Default";
            else if (chillerplantopschemetype == 2)
                outputdata[3] = "UserDefined";
            outputdata[4] = chillerequipopschemename;
            outputdata[5] = chilledwatersetpointschedule;
            outputdata[6] = d.stringoutput(chilledwatersetpoint);
            // There are four pump layouts, coded 1–4. For example, code 3 is written as
            // ConstantPrimaryVariableSecondary, and setinput maps that same text back to 3.
            if (chilledwaterpumpconfig == 0)
                outputdata[7] = "";
            else if (chilledwaterpumpconfig == 1)
                outputdata[7] = "ConstantPrimaryNoSecondary";
            else if (chilledwaterpumpconfig == 2)
                outputdata[7] = "VariablePrimaryNoSecondary";
            else if (chilledwaterpumpconfig == 3)
                outputdata[7] = "ConstantPrimaryVariableSecondary";
            else if (chilledwaterpumpconfig == 4)
                outputdata[7] = "VariablePrimaryConstantSecondary";
            outputdata[8] = d.stringoutput(primarychilledwaterpumphead);
            outputdata[9] = d.stringoutput(secondarychilledwaterpumphead);
            if (condenserplantopscheme == 0)
                outputdata[10] = "";
            else if (condenserplantopscheme == 1)
                outputdata[10] = "Default";
            else if (condenserplantopscheme == 2)
                outputdata[10] = "UserDefined";
            outputdata[11] = condenserequipopschemename;
            // Code 1 is written as OutdoorWetBulbTemperature and code 2 as SpecifiedSetpoint. The
            // condenser setpoint and its schedule in slots 13 and 14 are written whatever the code
            // is.
            if (condenserwatertempcontroltype == 0)
                outputdata[12] = "";
            else if (condenserwatertempcontroltype == 1)
                outputdata[12] = "OutdoorWetBulbTemperature";
            else if (condenserwatertempcontroltype == 2)
                outputdata[12] = "SpecifiedSetpoint";
            outputdata[13] = condenserwatersetpointschedule;
            outputdata[14] = d.stringoutput(condenserwatersetpoint);
            outputdata[15] = d.stringoutput(condenserwaterpumphead);
            // The four outdoor dry-bulb values in slots 17–20 are written whether this code is 1
            // (None) or 2 (OutdoorAirTemperatureReset).
            if (chilledwatersetpointresettype == 0)
                outputdata[16] = "";
            else if (chilledwatersetpointresettype == 1)
                outputdata[16] = "None";
            else if (chilledwatersetpointresettype == 2)
                outputdata[16] = "OutdoorAirTemperatureReset";
            // With the defaults, the setpoint is 12.2 at an outdoor dry-bulb of 15.6 and 6.7 at
            // 26.7, written in slots 17–20 in that order.
            outputdata[17] = d.stringoutput(chilledwatersetpointatodblow);
            outputdata[18] = d.stringoutput(chilledwaterresetodblow);
            outputdata[19] = d.stringoutput(chilledwatersetpointodbhigh);
            outputdata[20] = d.stringoutput(chilledwaterresetodbhigh);
        }

        private void setinput()
        {
            doubledecision d = new doubledecision();
            name = inputdata[0];
            pumpschedulename = inputdata[1];
            // The keyword tests are exact and case sensitive. Text matching no branch, or a null
            // entry, leaves the code unchanged, so a new instance reading continuous in lower case
            // keeps pumpcontroltype 1.
            if (inputdata[2] == "")
                pumpcontroltype = 0;
            else if (inputdata[2] == "Intermittent")
                pumpcontroltype = 1;
            else if (inputdata[2] == "Continuous")
                pumpcontroltype = 2;
            if (inputdata[3] == "")
                chillerplantopschemetype = 0;
            else if (inputdata[3] == "Default")
                chillerplantopschemetype = 1;
            else if (inputdata[3] == "UserDefined")
                chillerplantopschemetype = 2;
            chillerequipopschemename = inputdata[4];
            chilledwatersetpointschedule = inputdata[5];
            chilledwatersetpoint = d.doubleoutput(inputdata[6]);
            // Each keyword here is exactly the text setoutput writes for the same code, so the
            // four configurations round-trip from 1–4 to text and back to 1–4.
            if (inputdata[7] == "")
                chilledwaterpumpconfig = 0;
            else if (inputdata[7] == "ConstantPrimaryNoSecondary")
                chilledwaterpumpconfig = 1;
            else if (inputdata[7] == "VariablePrimaryNoSecondary")
                chilledwaterpumpconfig = 2;
            else if (inputdata[7] == "ConstantPrimaryVariableSecondary")
                chilledwaterpumpconfig = 3;
            else if (inputdata[7] == "VariablePrimaryConstantSecondary")
                chilledwaterpumpconfig = 4;
            primarychilledwaterpumphead = d.doubleoutput(inputdata[8]);
            secondarychilledwaterpumphead = d.doubleoutput(inputdata[9]);
            if (inputdata[10] == "")
                condenserplantopscheme = 0;
            else if (inputdata[10] == "Default")
                condenserplantopscheme = 1;
            else if (inputdata[10] == "UserDefined")
                condenserplantopscheme = 2;
            condenserequipopschemename = inputdata[11];
            // An empty entry sets the code to 0, the same value the constructor uses, while an
            // unrecognised entry keeps the existing code.
            if (inputdata[12] == "")
                condenserwatertempcontroltype = 0;
            else if (inputdata[12] == "OutdoorWetBulbTemperature")
                condenserwatertempcontroltype = 1;
            else if (inputdata[12] == "SpecifiedSetpoint")
                condenserwatertempcontroltype = 2;
            condenserwatersetpointschedule = inputdata[13];
            condenserwatersetpoint = d.doubleoutput(inputdata[14]);
            condenserwaterpumphead = d.doubleoutput(inputdata[15]);
            if (inputdata[16] == "")
                chilledwatersetpointresettype = 0;
            else if (inputdata[16] == "None")
                chilledwatersetpointresettype = 1;
            else if (inputdata[16] == "OutdoorAirTemperatureReset")
                chilledwatersetpointresettype = 2;
            // These four numeric slots are parsed through doubledecision whatever reset type was
            // read into index 16.
            chilledwatersetpointatodblow = d.doubleoutput(inputdata[17]);
            chilledwaterresetodblow = d.doubleoutput(inputdata[18]);
            chilledwatersetpointodbhigh = d.doubleoutput(inputdata[19]);
            chilledwaterresetodbhigh = d.doubleoutput(inputdata[20]);
        }
        public void writeout(System.IO.StreamWriter sw)
        {
            setoutput();
            basicwriteout b = new basicwriteout();
            // The count passed, 20, is the last index of the 21-slot arrays. setoutput runs first
            // so the arrays match the current fields.
            b.write(sw, objecttype, 20, outputdata, outputdescription);
        }
        public void readin(System.IO.StreamReader sr)
        {
            basicreadin b = new basicreadin();
            // The array from basicreadin replaces inputdata and needs at least 21 entries, since
            // setinput reads indexes 0 to 20 and would otherwise throw IndexOutOfRangeException.
            inputdata = b.read(sr, 21);

            setinput();
        }
    }
}
