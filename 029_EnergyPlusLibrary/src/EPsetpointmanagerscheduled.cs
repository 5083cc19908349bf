/*
 * Writes a SetpointManager:Scheduled record. setoutput copies the four fields into a value array
 * beside matching labels, and writeout passes both arrays to basicwriteout.write.
 */
using System.IO;

namespace EnergyPlusLibrary
{
    public class EPSetpointmanagerScheduled
    {
        /// <summary>
        /// writeout passes its own literal keyword, so changing this field does not change what is
        /// written.
        /// </summary>
        public string objecttype = "SetpointManager:Scheduled";

        public string name;
        public string controlvariable;
        public string schedulename;
        public string setpointnodelist;
        private string[] outputdata = new string[4];
        private string[] outputdescription = new string[4];
        private void setoutput()
        {
            outputdata[0] = name;
            outputdata[1] = controlvariable;
            outputdata[2] = schedulename;
            outputdata[3] = setpointnodelist;

            outputdescription[0] = "Name";
            outputdescription[1] = "Control Variable";
            outputdescription[2] = "Schedule Name";
            outputdescription[3] = "Setpoint Node or NodeList Name";
        }
        public void writeout(StreamWriter sw)
        {
            setoutput();
            basicwriteout qw = new basicwriteout();
            // 3 is the highest index of the four slots.
            qw.write(sw, "SetpointManager:Scheduled", 3, outputdata, outputdescription);
        }
    }
}
