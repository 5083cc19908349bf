/*
 * Holds an HVACTemplate:Zone:IdealLoadsAirSystem record of just a zone name and a thermostat
 * template name, read and written through the same two-slot path as the larger record classes.
 * There is no constructor, so both names start null and setoutput copies them into outputdata as
 * they are.
 */
using System.IO;

namespace EnergyPlusLibrary
{
    public class EPTemplateZoneIdealLoadsAirSystem
    {
        //methods
        private void setoutput()
        {
            outputdescription[0] = "Zone Name";
            outputdescription[1] = "Template Thermostat Name";
            outputdata[0] = zonename;
            outputdata[1] = Templatethermostatname;


        }
        private void setinput()
        {
            zonename = inputdata[0];
            Templatethermostatname = inputdata[1];
        }
        public void writeout(StreamWriter sw)
        {
            this.setoutput();
            basicwriteout basicwriteout = new basicwriteout();
            // Passes 1 for 2 slots, the usual count-minus-one value.
            basicwriteout.write(sw, objecttype, 1, outputdata, outputdescription);

        }
        public void readin(StreamReader sr)
        {
            basicreadin basicreadin = new basicreadin();
            inputdata = basicreadin.read(sr, 2);
            this.setinput();
        }

        //fields
        string objecttype = "HVACTemplate:Zone:IdealLoadsAirSystem";
        string[] outputdata = new string[2];
        string[] outputdescription = new string[2];
        string[] inputdata = new string[2];
        //data variables
        public string zonename;
        public string Templatethermostatname;
    }
}
