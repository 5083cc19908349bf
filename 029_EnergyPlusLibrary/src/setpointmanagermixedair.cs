/*
 * Writes a mixed-air setpoint manager. The name, control variable, reference node, fan inlet and
 * outlet nodes and setpoint node are copied in that order into six value slots with matching
 * labels. These are then passed to basicwriteout with the object class.
 */
using System.IO;
namespace EnergyPlusLibrary
{
    public class setpointmanagermixedair
    {
        public string objecttype= "SetpointManager:MixedAir"; //Mixed air setpoint
        public string name; //for mixed air setpoint
        /// <summary>
        /// This value is written verbatim, so it must already be the keyword expected in the
        /// output; no mapping or check happens here.
        /// </summary>
        public string controlvariable; //for mixed air setpoint temperature,humidityratio or maximumhumidityratio
        public string refsetpointnodename; //for mixed air setpoint returnairnode
        public string faninletnode; //general
        public string fanoutletnode; //general
        public string setpointnode; //for mixedairsetpoint this is mixed air node
        private string[] outputdata = new string[6];
        private string[] outputdescription = new string[6];
        private void setoutput()
        {
            outputdata[0] = name;
            outputdata[1] = controlvariable;
            outputdata[2] = refsetpointnodename;
            outputdata[3] = faninletnode;
            outputdata[4] = fanoutletnode;
            outputdata[5] = setpointnode;
            outputdescription[0] = "Name"; 
            outputdescription[1] = "Control Variable";
            outputdescription[2] = "Reference Setpoint Node Name";
            outputdescription[3] = "Fan Inlet Node Name";
            outputdescription[4] = "Fan Outlet Node Name";
            outputdescription[5] = "Setpoint Node or NodeList Name";
        }
        public void writeout(StreamWriter sw)
        {
            setoutput();
            basicwriteout writer = new basicwriteout();
            // 5 is one less than the six slots filled.
            writer.write(sw, "SetpointManager:MixedAir", 5, outputdata, outputdescription);
        }
    }
}
