/*
 * Holds one SetpointManager:OutdoorAirReset object as public fields and writes it out. writeout
 * first calls setoutput, which copies each field into a value array with a matching label array,
 * then passes both arrays, the object type and the count 11 to basicwriteout.write. Numbers are
 * formatted by doubledecision.stringoutput, and the control variable is an integer code turned
 * into a keyword.
 */
using System.IO;

namespace EnergyPlusLibrary
{
    public class epsetpointmanageroutdoorairreset
    {
        public string name;
        public int controlvariable;
        public double setpointatoalowtemp;
        public double oalowtemp;
        public double setpointatoahightemp;
        public double oahightemp;
        public string setpointnode;
        public string schedulename;
        public double setpointatoalowtemp2;
        public double oalowtemp2;
        public double setpointatoahightemp2;
        public double oahightemp2;

        private string objecttype = "SetpointManager:OutdoorAirReset";
        /// <summary>
        /// Labels and values pair up by index: slot k of outputdescription labels slot k of
        /// outputdata.
        /// </summary>
        private string[] outputdescription = new string[12];
        private string[] outputdata = new string[12];

        /// <summary>
        /// Only the control code and the first low/high pair get defaults; the second pair stays 0
        /// and the names stay null until the caller sets them.
        /// </summary>
        public epsetpointmanageroutdoorairreset()
        {
            controlvariable = 1;
            setpointatoalowtemp = 18.0;
            oalowtemp = 15.6;
            setpointatoahightemp = 12.8;
            oahightemp = 26.7;
        }

        private void setoutput()
        {
            doubledecision dd = new doubledecision();

            outputdescription[0] = "Name";
            outputdescription[1] = "Control Variable";
            outputdescription[2] = "Setpoint at Outdoor Low Temperature";
            outputdescription[3] = "Outdoor Low Temperature";
            outputdescription[4] = "Setpoint at Outdoor High Temperature";
            outputdescription[5] = "Outdoor High Temperature";
            outputdescription[6] = "Setpoint Node or NodeList Name";
            outputdescription[7] = "Schedule Name";
            outputdescription[8] = "Setpoint at Outdoor Low Temperature 2";
            outputdescription[9] = "Outdoor Low Temperature 2";
            outputdescription[10] = "Setpoint at Outdoor High Temperature";
            outputdescription[11] = "Outdoor High Temperature 2";

            outputdata[0] = name;

            // Only code 1 maps to a keyword. Since outputdata is a field, any other code leaves
            // slot 1 as it was: null before the first write, or the earlier value after one.
            if (controlvariable == 1)
            {
                outputdata[1] = "Temperature";
            }

            outputdata[2] = dd.stringoutput(setpointatoalowtemp);
            outputdata[3] = dd.stringoutput(oalowtemp);
            outputdata[4] = dd.stringoutput(setpointatoahightemp);
            outputdata[5] = dd.stringoutput(oahightemp);
            outputdata[6] = setpointnode;
            outputdata[7] = schedulename;
            // The second pair is written even if never set, formatted from its default 0.
            outputdata[8] = dd.stringoutput(setpointatoalowtemp2);
            outputdata[9] = dd.stringoutput(oalowtemp2);
            outputdata[10] = dd.stringoutput(setpointatoahightemp2);
            outputdata[11] = dd.stringoutput(oahightemp2);
        }

        public void writeout(StreamWriter sw)
        {
            // The arrays are rebuilt on every call, so field changes made between writes show up
            // in the output.
            setoutput();
            basicwriteout writeout = new basicwriteout();
            writeout.write(sw, objecttype, 11, outputdata, outputdescription);
        }
    }
}
