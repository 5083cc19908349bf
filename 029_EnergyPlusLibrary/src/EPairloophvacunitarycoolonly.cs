/*
 * Writes a cooling-only unitary system that wraps a DX cooling coil. The ten public fields map
 * one-to-one onto output slots 0 to 9 in the order the labels list them. writeout rebuilds both
 * arrays before each write.
 */
using System.IO;
namespace EnergyPlusLibrary
{
    public class EPAirloophvacunitarycoolonly
    {
        public string objecttype= "AirLoopHVAC:UnitaryCoolOnly";
        public string name;
        public string availabilityshcedulename;
        public string DXinletnode;
        public string DXoutletnode;
        public string DXsensornode;
        public string coolingcoilobjecttype;
        public string coolingcoilname;
        public string dehumidificationcontroltype;
        public string runonsensibleload;
        public string runonlatentload;
        /// <summary>
        /// Both arrays are public, so a caller may call setoutputdata and read or change the slots
        /// directly, but writeout overwrites them again before writing.
        /// </summary>
        public string[] outputdata = new string[10];
        public string[] outputdescription = new string[10];
        public void setoutputdata()
        {
            outputdata[0] = name;
            outputdata[1] = availabilityshcedulename;
            outputdata[2] = DXinletnode;
            outputdata[3] = DXoutletnode;
            outputdata[4] = DXsensornode;
            outputdata[5] = coolingcoilobjecttype;
            outputdata[6] = coolingcoilname;
            outputdata[7] = dehumidificationcontroltype;
            outputdata[8] = runonsensibleload;
            outputdata[9] = runonlatentload;
            outputdescription[0] = "Name";
            outputdescription[1] = "Availability Schedule Name";
            outputdescription[2] = "DX Cooling Coil System Inlet Node Name";
            outputdescription[3] = "DX Cooling Coil System Outlet Node Name";
            outputdescription[4] = "DX Cooling Coil System Sensor Node Name";
            outputdescription[5] = "Cooling Coil Object Type";
            outputdescription[6] = "Cooling Coil Name";
            outputdescription[7] = "Dehumidification Control Type";
            outputdescription[8] = "Run on Sensible Load";
            outputdescription[9] = "Run on Latent Load";
        }
        public void writeout(StreamWriter sw)
        {
            setoutputdata();
            basicwriteout writer = new basicwriteout();
            // 9 is one less than the ten slots. Fields such as dehumidificationcontroltype and the
            // run-on flags are written exactly as given, with no mapping from codes.
            writer.write(sw, "AirLoopHVAC:UnitaryCoolOnly", 9, outputdata, outputdescription);
        }
    }
}
