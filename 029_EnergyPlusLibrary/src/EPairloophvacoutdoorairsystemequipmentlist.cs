/*
 * Writes an outdoor-air equipment list of up to nine components. Slot 0 holds the list name, and
 * each component i fills a type/name pair at slots 2i+1 and 2i+2 with numbered labels built to
 * match.
 */
using System.IO;
namespace EnergyPlusLibrary
{
    public class EPAirloophvacoutdoorairsystemequipmentlist
    {
        public string objectclass = "AirLoopHVAC:OutdoorAirSystem:EquipmentList";
        public string name;
        public int nobjects;
        /// <summary>
        /// A capacity of nine components fixes the 19-slot output arrays (1 + 2 × 9), so nobjects
        /// must stay between 0 and 9.
        /// </summary>
        public string[] objecttype=new string[9];
        public string[] objectname=new string[9];
        private string[] outputdata = new string[19];
        private string[] outputdescription = new string[19];
        private void setoutputdata()
        {
            outputdata[0] = name;
            for (int i = 0; i < nobjects; i++)
            {
                System.Text.StringBuilder s = new System.Text.StringBuilder();
                s.Append("Component ");
                s.Append(i + 1);
                s.Append(" Object Type");
                System.Text.StringBuilder x = new System.Text.StringBuilder();
                x.Append("Component ");
                x.Append(i + 1);
                x.Append(" Name");
                outputdata[(i * 2) + 1] = objecttype[i];
                outputdata[(i * 2) + 2] = objectname[i];
                outputdescription[(i * 2) + 1] = s.ToString();
                outputdescription[(i * 2) + 2] = x.ToString();
            }
        }
        public void writeout(StreamWriter sw)
        {
            setoutputdata();
            basicwriteout writer = new basicwriteout();
            // 2 × (nobjects − 1) + 2 equals 2 × nobjects, the last filled slot. With two
            // components, slots 1 to 4 are filled and 4 is passed.
            writer.write(sw, "AirLoopHVAC:OutdoorAirSystem:EquipmentList", 2 * (nobjects - 1) + 2, outputdata, outputdescription);
        }
    }
}
