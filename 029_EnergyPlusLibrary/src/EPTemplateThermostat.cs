/*
 * Holds an HVACTemplate:Thermostat record, with setpoints given either as schedule names or as
 * constants, and reads and writes it through the shared 5-slot basicreadin/basicwriteout path. The
 * two generator methods each turn one constant setpoint into a compact schedule object that is
 * named after the value and holds it all year. They read only the current constant field, so set
 * that field before calling them.
 */
namespace EnergyPlusLibrary
{
    public class EPTemplateThermostat
    {
        /// <summary>
        /// Defaults are cooling 23.3, heating 20 and both schedule names empty; name is left null,
        /// so setoutput copies a null into slot 0 until it is assigned.
        /// </summary>
        public EPTemplateThermostat()
        {
            heatingsetpointschedule = "";
            coolingsetpoinschedule = "";
            constantcoolingsetpoint = 23.3;
            constantheatingsetpoint = 20;
        }
        public EPcompactschedule generateschedulefromconstantcoolingsetpoint()
        {
            // Builds one period through 31 December, one AllDays entry and one time limit until
            // 24:00 carrying the setpoint, without interpolation, so the value holds all year. It
            // writes index 0 of datedata, dayinfo and times, so those arrays must already exist
            // once each object is constructed.
            EPcompactschedule compactschedule = new EPcompactschedule();
            compactschedule.limitstypename = "Any Number";
            // ToString follows the current culture, so 23.3 may give "Always 23,3" on a machine
            // that uses a comma decimal separator.
            compactschedule.name = "Always " + constantcoolingsetpoint.ToString();
            compactschedule.ndates = 1;
            compactschedule.datedata[0] = new EPthroughdate();
            compactschedule.datedata[0].day = 31;
            compactschedule.datedata[0].month = 12;
            compactschedule.datedata[0].ndays = 1;
            compactschedule.datedata[0].dayinfo[0] = new EPscheduledays();
            compactschedule.datedata[0].dayinfo[0].daytypes = "AllDays";
            compactschedule.datedata[0].dayinfo[0].interpolate = 0;
            compactschedule.datedata[0].dayinfo[0].nlimits = 1;
            compactschedule.datedata[0].dayinfo[0].times[0] = new EPtimelimits();
            compactschedule.datedata[0].dayinfo[0].times[0].hour = 24;
            compactschedule.datedata[0].dayinfo[0].times[0].minute = 0;
            compactschedule.datedata[0].dayinfo[0].times[0].value = constantcoolingsetpoint;
            return compactschedule;
        }
        public EPcompactschedule generateschedulefromconstantheatingsetpoint()
        {
            // Identical to the cooling generator except for the constant used, so change both
            // together.
            EPcompactschedule compactschedule = new EPcompactschedule();
            compactschedule.limitstypename = "Any Number";
            compactschedule.name = "Always " + constantheatingsetpoint.ToString();
            compactschedule.ndates = 1;
            compactschedule.datedata[0] = new EPthroughdate();
            compactschedule.datedata[0].day = 31;
            compactschedule.datedata[0].month = 12;
            compactschedule.datedata[0].ndays = 1;
            compactschedule.datedata[0].dayinfo[0] = new EPscheduledays();
            compactschedule.datedata[0].dayinfo[0].daytypes = "AllDays";
            compactschedule.datedata[0].dayinfo[0].interpolate = 0;
            compactschedule.datedata[0].dayinfo[0].nlimits = 1;
            compactschedule.datedata[0].dayinfo[0].times[0] = new EPtimelimits();
            compactschedule.datedata[0].dayinfo[0].times[0].hour = 24;
            compactschedule.datedata[0].dayinfo[0].times[0].minute = 0;
            compactschedule.datedata[0].dayinfo[0].times[0].value = constantheatingsetpoint;
            return compactschedule;
        }
        //methods
        private void setoutput()
        {
            outputdescription[0] = "Name";
            outputdescription[1] = "Heating Setpoint Schedule Name";
            outputdescription[2] = "Constant Heating Setpoint";
            outputdescription[3] = "Cooling Setpoint Schedule Name";
            outputdescription[4] = "Constant Cooling Setpoint";
            
            doubledecision doubledecision = new doubledecision();
            outputdata[0] = name;
            outputdata[1] = heatingsetpointschedule;
            // The schedule name and the constant are both always emitted, whichever one is
            // actually in use.
            outputdata[2] = doubledecision.stringoutput(constantheatingsetpoint);
            outputdata[3] = coolingsetpoinschedule;
            outputdata[4] = doubledecision.stringoutput(constantcoolingsetpoint);


        }
        private void setinput()
        {
            doubledecision doubledecision = new doubledecision();
            name = inputdata[0];
            heatingsetpointschedule = inputdata[1];
            constantheatingsetpoint = doubledecision.doubleoutput(inputdata[2]);
            coolingsetpoinschedule = inputdata[3];
            constantcoolingsetpoint = doubledecision.doubleoutput(inputdata[4]);
        }
        public void writeout(System.IO.StreamWriter sw)
        {
            this.setoutput();
            basicwriteout basicwriteout = new basicwriteout();
            // Passes 4 for 5 slots, matching the count-minus-one pattern, while readin requests 5.
            basicwriteout.write(sw, objecttype, 4, outputdata, outputdescription);

        }
        public void readin(System.IO.StreamReader sr)
        {
            basicreadin basicreadin = new basicreadin();
            inputdata = basicreadin.read(sr, 5);
            this.setinput();
        }

        //fields
        string objecttype = "HVACTemplate:Thermostat";
        string[] outputdata = new string[5];
        string[] outputdescription = new string[5];
        string[] inputdata = new string[5];
        //data variables
        public string name;
        public string heatingsetpointschedule;
        public string coolingsetpoinschedule;
        public double constantheatingsetpoint;
        public double constantcoolingsetpoint;
    }
}
