/*
 * Holds one ZoneBaseboard:OutdoorTemperatureControlled object, reading nine text fields and
 * writing eight back. readin takes the string array from basicreadin.read, and setinput copies it
 * into the fields by position, parsing the numeric ones with doubleoutput. writeout refills
 * outputdata and outputdescription, prints the keyword line, and then writes each field with its
 * label.
 */
using System.Globalization;
using System.IO;

namespace EnergyPlusLibrary
{
    public class EPbaseboard
    {
        /// <summary>
        /// Same keyword that writeout prints as a literal string. The two are not linked, so
        /// changing one does not change the other.
        /// </summary>
        public string objecttype = "ZoneBaseboard:OutdoorTemperatureControlled";

        public string name;
        public string Zonename;
        public string schedulename;
        public double lowtempcap;
        public double lowtemp;
        public double hightempcap;
        public double hightemp;
        public double fractionradiant;
        public string enduse;

        public string[] outputdata = new string[9];
        public string[] outputdescription = new string[9];
        /// <summary>
        /// Holds the nine strings from the last read. The end use is at index 8.
        /// </summary>
        private string[] inputdata = new string[9];

        public EPbaseboard()
        {
        }

        private void setoutputdata()
        {
           
            outputdata[0] = this.name;
            outputdata[1] = this.Zonename;
            outputdata[2] = this.schedulename;
            outputdata[3] = this.lowtempcap.ToString(CultureInfo.InvariantCulture);
            outputdata[4] = this.lowtemp.ToString(CultureInfo.InvariantCulture);
            outputdata[5] = this.hightempcap.ToString(CultureInfo.InvariantCulture);
            outputdata[6] = this.hightemp.ToString(CultureInfo.InvariantCulture);
            outputdata[7] = this.fractionradiant.ToString(CultureInfo.InvariantCulture);

            outputdescription[0] = "Name";
            outputdescription[1] = "Zone Name";
            outputdescription[2] = "Schedule Name";
            outputdescription[3] = "Capacity at Low Temperature {W}";
            outputdescription[4] = "Low Temperature {C}";
            outputdescription[5] = "Capacity at High Temperature {W}";
            outputdescription[6] = "High Temperature {C}";
            outputdescription[7] = "Fraction Radiant";
        }

        public void writeout(StreamWriter sw)
        {
            setoutputdata();
            sw.WriteLine("  ZoneBaseboard:OutdoorTemperatureControlled,");
            // Indices 0 to 6 end with commas and index 7 ends with a semicolon. So enduse, though
            // read, is never written back.
            for (int i = 0; i < 7; i++)
            {
                this.writestatement1(sw, i);
            }
            this.writestatement2(sw, 7);
        }

        private void writestatement1(StreamWriter sw, int output)
        {
            sw.Write("     {0},", outputdata[output]);
            sw.WriteLine("          !- {0}", outputdescription[output]);
        }

        /// <summary>
        /// For example, fractionradiant 0.2 is written as "     0.2;          !- Fraction Radiant",
        /// which ends the object.
        /// </summary>
        private void writestatement2(StreamWriter sw, int output)
        {
            sw.Write("     {0};", outputdata[output]);
            sw.WriteLine("          !- {0}", outputdescription[output]);
        }

        public void readin(StreamReader sr)
        {
            basicreadin br = new basicreadin();
            inputdata = br.read(sr, 9);
            setinput();
        }

        private void setinput()
        {
            name = inputdata[0];
            Zonename = inputdata[1];
            schedulename = inputdata[2];
            // doubledecision is used only for parsing; output uses invariant-culture ToString.
            doubledecision dd = new doubledecision();
            lowtempcap = dd.doubleoutput(inputdata[3]);
            lowtemp = dd.doubleoutput(inputdata[4]);
            hightempcap = dd.doubleoutput(inputdata[5]);
            hightemp = dd.doubleoutput(inputdata[6]);
            fractionradiant = dd.doubleoutput(inputdata[7]);
            enduse = inputdata[8];
                       
        }

    }
}
