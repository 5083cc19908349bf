/*
 * Serialises one outdoor-air mixer to an output stream. writeout first copies the name and the
 * four node names into a five-slot value array alongside matching field labels. It then hands both
 * arrays to basicwriteout with the object class.
 */
using System.IO;
namespace EnergyPlusLibrary
{
    public class EPOutdoorairmixer
    {
        public string objecttype = "OutdoorAir:Mixer";
        public string name;
        public string mixedairnodename;
        public string outdoorairstreamnodename;
        public string reliefairstreamnodename;
        public string returnairstreamnodename;
        /// <summary>
        /// The value and label arrays are parallel, so index i of one pairs with index i of the
        /// other. Both are refilled on every writeout, so later edits to the public fields are
        /// picked up.
        /// </summary>
        private string[] outputdata = new string[5];
        private string[] outputdescription = new string[5];
        private void setoutputdata()
        {
            outputdata[0] = name;
            outputdata[1] = mixedairnodename;
            outputdata[2] = outdoorairstreamnodename;
            outputdata[3] = reliefairstreamnodename;
            outputdata[4] = returnairstreamnodename;
            outputdescription[0] = "Name";
            outputdescription[1] = "MIxed Air Node Name";
            outputdescription[2] = "Outdoor Air Stream Node Name";
            outputdescription[3] = "Relief Air Stream Node Name";
            outputdescription[4] = "Return Air Stream Node Name";
        }
        public void writeout(StreamWriter sw)
        {
            setoutputdata();
            basicwriteout writer = new basicwriteout();
            // The count argument 4 is one less than the five filled slots, matching the other
            // writers in these files.
            writer.write(sw, "OutdoorAir:Mixer", 4, outputdata, outputdescription);
        }
    }
}
