/*
 * Holds outdoor-air node definitions and plain records used to pass node names between builders.
 * outdoorairnode and outdoorairnodelist each fill parallel value and label arrays and hand them to
 * basicwriteout. oaoutnodes and systemoutnodes only carry strings and have no behaviour of their
 * own.
 */
using System.IO;
namespace EnergyPlusLibrary
{
    public class outdoorairnode
    {
        public string name;
        public double heightaboveground;
        private string[] outputdata = new string[2];
        private string[] outputdescription = new string[2];
        public string objecttype = "OutdoorAir:Node";
        public void setoutput()
        {
            outputdata[0] = name;
            // InvariantCulture keeps a period as the decimal separator whatever the machine
            // locale, so 10.5 is written as 10.5 rather than 10,5.
            outputdata[1] = heightaboveground.ToString(System.Globalization.CultureInfo.InvariantCulture);
            outputdescription[0] = "Name";
            outputdescription[1] = "Height Above Ground {m}";
        }
        public void writeout(StreamWriter sw)
        {
            setoutput();
            basicwriteout writer = new basicwriteout();
            writer.write(sw, "OutdoorAir:Node", 1, outputdata, outputdescription);
        }
    }
    public class outdoorairnodelist
    {
        public int nnodelists;
        /// <summary>
        /// Holds up to 25 entries, and nnodelists must not exceed that, since the output arrays
        /// share the same size and slot i maps directly to nodelistnames[i].
        /// </summary>
        public string[] nodelistnames=new string[25];
        private string[] outputdata = new string[25];
        private string[] outputdescription = new string[25];
        public string objecttype = "OutdoorAir:NodeList";
        private void setoutput()
        {
            for (int i = 0; i < nnodelists; i++)
            {
                System.Text.StringBuilder s = new System.Text.StringBuilder();
                s.Append("Node or NodeList Name ");
                s.Append(i + 1);
                outputdata[i] = nodelistnames[i];
                outputdescription[i] = s.ToString();
            }
        }
        public void writeout(StreamWriter sw)
        {
            setoutput();
            basicwriteout writer = new basicwriteout();
            // With three names, slots 0 to 2 are filled and 2 is passed.
            writer.write(sw, "OutdoorAir:NodeList", nnodelists - 1, outputdata, outputdescription);
        }
    }
    public class oaoutnodes
    {
        public string mixedairnode; //mixed air node of system
        public string oasystemname; //name of oa system  in question
        public string oasystemtype; //type of oa sytem e.g. airloophvacunitarycoolonly etc
        public string returnairnode; //return air node
        public string oainletnode; //oa sytem inlet node
    }
    public class systemoutnodes
    {
        public string faninnode;
        public string fanoutnode;
        public string refsetpointnode;
        public string setpointnode;
    }
}
