/*
 * Writes an outdoor-air system object whose four fields are its name and the names of its
 * controller list, equipment list and availability manager list. writeout refreshes the value and
 * label arrays from the public fields before passing them on, so field changes made between calls
 * reach each write.
 */
using System.IO;
namespace EnergyPlusLibrary
{
    public class EPAirloophvacoutdoorairsystem
    {
        public string objecttype= "AirLoopHVAC:OutdoorAirSystem";
        public string name;
        public string Controllerlistname;
        public string OutdoorAirEquipmentListname;
        public string AvailabilityManagerListName;
        private string[] outputdata = new string[4];
        private string[] outputdescription = new string[4];
        private void setupoutput()
        {
            outputdata[0] = name;
            outputdata[1] = Controllerlistname;
            outputdata[2] = OutdoorAirEquipmentListname;
            outputdata[3] = AvailabilityManagerListName;
            outputdescription[0] = "Name";
            outputdescription[1] = "Controller List Name";
            outputdescription[2] = "Outdoor Air Equipment List Name";
            outputdescription[3] = "Availability Manager List Name";
        }
        public void writeout(StreamWriter sw)
        {
            setupoutput();
            basicwriteout writer = new basicwriteout();
            // 3 is one less than the four slots filled above.
            writer.write(sw, "AirLoopHVAC:OutdoorAirSystem", 3, outputdata, outputdescription);
        }
    }
}
