/*
 * Holds one SetpointManager:Warmest object as public fields and writes it out. writeout calls
 * setoutput to fill a seven-slot value array and its matching label array, then passes them with
 * the object type and the count 6 to basicwriteout.write. The control variable and strategy are
 * integer codes that become keywords only for code 1.
 */
using System.IO;

namespace EnergyPlusLibrary
{
    public class epsetpointmanagerwarmest
    {
        public string name;
        public int controlvariable;
        public string hvacairloopname;
        public double minsetpointtemp;
        public double maxsetpointtemp;
        public int strategy;
        public string setpointnode;


        private string objecttype = "SetpointManager:Warmest";
        private string[] outputdata = new string[7];
        private string[] outputdescription = new string[7];
        /// <summary>
        /// Created once per object and reused by each setoutput call to format the two
        /// temperatures.
        /// </summary>
        private doubledecision dd = new doubledecision();

        /// <summary>
        /// Default range is 12.0 to 18.0 for the setpoint; the loop name and node stay null until
        /// set.
        /// </summary>
        public epsetpointmanagerwarmest()
        {
            controlvariable = 1;
            strategy = 1;

            minsetpointtemp = 12.0;
            maxsetpointtemp = 18.0;
        }

        private void setoutput()
        {
            outputdescription[0] = "Name";
            outputdescription[1] = "Control Variable";
            outputdescription[2] = "HVAC Air Loop Name";
            outputdescription[3] = "Minimum Setpoint Temperature";
            outputdescription[4] = "Maximum Setpoint Temperature";
            outputdescription[5] = "Strategy";
            outputdescription[6] = "Setpoint Node or NodeList Name";

            outputdata[0] = name;
            // Any code other than 1 leaves slot 1 as it was: null before the first write, or the
            // value from an earlier one, since the array is a field.
            if (controlvariable == 1)
            {
                outputdata[1] = "Temperature";
            }
            outputdata[2] = hvacairloopname;
            outputdata[3] = dd.stringoutput(minsetpointtemp);
            outputdata[4] = dd.stringoutput(maxsetpointtemp);
            if (strategy == 1)
            {
                // Writes the MaximumTemperature keyword as the strategy value; any other code leaves the
                // field null.
                outputdata[5] = "MaximumTemperature";
            }
            outputdata[6] = setpointnode;
        }

        public void writeout(StreamWriter sw)
        {
            setoutput();
            basicwriteout writeout = new basicwriteout();
            // setoutput runs on every write, so the arrays always reflect the current fields.
            writeout.write(sw, objecttype, 6, outputdata, outputdescription);
        }
    }
}
