/*
 * Holds the fourteen settings of one hot water loop, covering pump control, operation scheme,
 * design setpoint, pump configuration and an outdoor-temperature setpoint reset. It converts them
 * to and from an ordered list of strings. Four integer fields are codes that setoutput maps to
 * keywords and setinput maps back. Temperatures and head go through doubledecision, and names are
 * copied unchanged. writeout fills the arrays before calling basicwriteout, and readin takes
 * basicreadin's array before setinput copies it into the fields.
 */
using System;

namespace EnergyPlusLibrary
{
    public class EPTemplatePlantHotWaterLoop
    {
        public string name;
        public string pumpschedulename;
        public int pumpcontroltype;
        public int hotwaterplantopschemetype;
        public string hotwaterplanteqopschemename;
        public string hotwatersetpointschedule;
        public double hotwaterdesignsetpoint;
        public int hotwaterpumpconfig;
        public double hotwaterpumpratedhead;
        public int hotwatersetpointresettype;
        public double hotwatersetpointodblow;
        public double hotwaterresetodblow;
        public double hotwatersetpointodbhigh;
        public double hotwaterresetodbhigh;

        private string objecttype = "HVACTemplate:Plant:HotWaterLoop";
        /// <summary>
        /// The three arrays share one index layout: 0 is Name, 6 the design setpoint, 7 the pump
        /// configuration, 9 the reset type and 10–13 the outdoor dry-bulb reset values.
        /// </summary>
        private string[] outputdata=new string[14];
        private string[] outputdescription=new string[14];
        private string[] inputdata = new string[14];
        
        public EPTemplatePlantHotWaterLoop()
        {
            this.name = "";
            this.pumpschedulename = "";
            this.pumpcontroltype = 1; //Intermittent;
            this.hotwaterplantopschemetype = 1; //Default;
            this.hotwaterplanteqopschemename = "";
            this.hotwatersetpointschedule = "";
            this.hotwaterdesignsetpoint = 82.0;
            // setoutput writes code 1 as ConstantFlow.
            this.hotwaterpumpconfig = 1; //Constant primary no secondary;
            this.hotwaterpumpratedhead = 179352.0;
            this.hotwatersetpointresettype = 1; //none;
            this.hotwatersetpointodblow = 82.2;
            this.hotwaterresetodblow = -6.7;
            this.hotwatersetpointodbhigh = 65.6;
            this.hotwaterresetodbhigh = 10.0;
        }

        private void setoutput()
        {
            outputdescription[0] = "Name";
            outputdescription[1] = "Pump Schedule Name";
            outputdescription[2] = "Pump Control Type";
            outputdescription[3] = "Hot Water Plant Operation Scheme Type";
            outputdescription[4] = "Hot Water Plant Equipment Operation Schemes Name";
            outputdescription[5] = "Hot Water Setpoint Schedule Name";
            outputdescription[6] = "Hot Water Design Setpoint";
            outputdescription[7] = "Hot Water Pump Configuration";
            outputdescription[8] = "Hot Water Pump Rated Head";
            outputdescription[9] = "Hot Water Setpoint Reset Type";
            outputdescription[10] = "Hot Water Setpoint at Outdoor Dry-Bulb Low";
            outputdescription[11] = "Hot Water Reset Outdoor Dry-Bulb Low";
            outputdescription[12] = "Hot Water Setpoint at Outdoor Dry-Bulb High";
            // The labels are rewritten on every call in the same order as outputdata, so changing
            // an index means changing both arrays and setinput.
            outputdescription[13] = "HotWater Reset OUtdoor Dry-Bulb High";

            doubledecision d = new doubledecision();
            outputdata[0] = name;
            outputdata[1] = pumpschedulename;
            // A code matching no branch leaves outputdata[2] at its value from the previous call,
            // or null on the first call. The other code chains in this method work the same way.
            if (pumpcontroltype == 0)
                outputdata[2] = "";
            else if (pumpcontroltype == 1)
                outputdata[2] = "Intermittent";
            else if (pumpcontroltype == 2)
                outputdata[2] = "Continuous";
            if (hotwaterplantopschemetype == 0)
                outputdata[3] = "";
            else if (hotwaterplantopschemetype == 1)
                outputdata[3] = "Default";
            else if (hotwaterplantopschemetype == 2)
                outputdata[3] = "UserDefined";
            outputdata[4] = hotwaterplanteqopschemename;
            outputdata[5] = hotwatersetpointschedule;
            outputdata[6] = d.stringoutput(hotwaterdesignsetpoint);
            // Only two pump layouts are coded here: 1 gives ConstantFlow and 2 gives VariableFlow.
            if (hotwaterpumpconfig == 0)
                outputdata[7] = "";
            else if (hotwaterpumpconfig == 1)
                outputdata[7] = "ConstantFlow";
            else if (hotwaterpumpconfig == 2)
                outputdata[7] = "VariableFlow";
            outputdata[8] = d.stringoutput(hotwaterpumpratedhead);
            // Slots 10–13 are written whatever this code is. With the defaults they hold 82.2 at
            // an outdoor dry-bulb of -6.7 and 65.6 at 10.0.
            if (hotwatersetpointresettype == 0)
                outputdata[9] = "";
            else if (hotwatersetpointresettype == 1)
                outputdata[9] = "None";
            else if (hotwatersetpointresettype == 2)
                outputdata[9] = "OutdoorAirTemperatureReset";
            outputdata[10] = d.stringoutput(hotwatersetpointodblow);
            outputdata[11] = d.stringoutput(hotwaterresetodblow);
            outputdata[12] = d.stringoutput(hotwatersetpointodbhigh);
            outputdata[13] = d.stringoutput(hotwaterresetodbhigh);
        }

        private void setinput()
        {
            doubledecision d = new doubledecision();
            name = inputdata[0];
            pumpschedulename = inputdata[1];
            // The tests are exact and case sensitive. Unmatched or null text keeps pumpcontroltype
            // at its current value, for example 1 on a new instance.
            if (inputdata[2] == "")
                pumpcontroltype = 0;
            else if (inputdata[2] == "Intermittent")
                pumpcontroltype = 1;
            else if (inputdata[2] == "Continuous")
                pumpcontroltype = 2;
            if (inputdata[3] == "")
                hotwaterplantopschemetype = 0;
            else if (inputdata[3] == "Default")
                hotwaterplantopschemetype = 1;
            else if (inputdata[3] == "UserDefined")
                hotwaterplantopschemetype = 2;
            hotwaterplanteqopschemename = inputdata[4];
            hotwatersetpointschedule = inputdata[5];
            hotwaterdesignsetpoint = d.doubleoutput(inputdata[6]);
            // Reading VariableFlow gives 2, which setoutput writes back as VariableFlow. Any other
            // non-empty text keeps the existing code.
            if (inputdata[7] == "")
                hotwaterpumpconfig = 0;
            else if (inputdata[7] == "ConstantFlow")
                hotwaterpumpconfig = 1;
            else if (inputdata[7] == "VariableFlow")
                hotwaterpumpconfig = 2;
            hotwaterpumpratedhead = d.doubleoutput(inputdata[8]);
            // The four reset temperatures that follow are parsed whatever reset type was read.
            if (inputdata[9] == "")
                hotwatersetpointresettype = 0;
            else if (inputdata[9] == "None")
                hotwatersetpointresettype = 1;
            else if (inputdata[9] == "OutdoorAirTemperatureReset")
                hotwatersetpointresettype = 2;
            hotwatersetpointodblow = d.doubleoutput(inputdata[10]);
            hotwaterresetodblow = d.doubleoutput(inputdata[11]);
            hotwatersetpointodbhigh = d.doubleoutput(inputdata[12]);
            hotwaterresetodbhigh = d.doubleoutput(inputdata[13]);
        }
        public void writeout(System.IO.StreamWriter sw)
        {
            setoutput();
            basicwriteout b = new basicwriteout();
            // The count passed, 13, is the last index of the fourteen-slot arrays. setoutput has
            // to run first so that the arrays match the fields.
            b.write(sw, objecttype, 13, outputdata, outputdescription);
        }
        public void readin(System.IO.StreamReader sr)
        {
            basicreadin b = new basicreadin();
            // The array from basicreadin replaces inputdata and needs at least fourteen entries,
            // since setinput reads indexes 0 to 13.
            inputdata = b.read(sr, 14);

            setinput();
        }
    }
}
