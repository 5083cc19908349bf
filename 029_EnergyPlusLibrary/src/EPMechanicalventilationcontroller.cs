/*
 * Builds a Controller:MechanicalVentilation object as two parallel string arrays, one for field
 * values and one for field labels, and hands them to basicwriteout. A caller fills the public
 * fields and sets nzones to the number of zone rows in use, then calls writeout, which rebuilds
 * both arrays through setoutput before writing. The first four slots hold the header fields, and
 * each zone takes six more slots after them, so the 304-slot arrays fit exactly 50 zones (4 + 6 ×
 * 50). Numeric values pass through doubledecision, so the sentinel values come out as blank,
 * autosize or autocalculate text.
 */
using System.Linq;
using System.Text;
using System.IO;

namespace EnergyPlusLibrary
{
    public class EPMechanicalventilationcontroller
    {

        /// <summary>
        /// writeout passes its own literal type string, so changing this field does not change what
        /// is written.
        /// </summary>
        public string objecttype = "Controller:MechanicalVentilation";

        public string name;
        public string availsched;
        public int zoneoutdoorairmethod;
        public int systemoutdoorairmethod;
        public int nzones;
        /// <summary>
        /// The per-zone arrays share one index, from 0 to nzones - 1, and their size of 50 matches
        /// the capacity of the output arrays.
        /// </summary>
        public string[] zonename = new string[50];
        public double[] ventilationratearea = new double[50];
        public double[] ventilationrateocc = new double[50];
        public double[] coolingeffectiveness = new double[50];
        public double[] heatingeffectiveness = new double[50];
        public string[] effectivenessschedule = new string[50];

        /// <summary>
        /// These arrays are fields and are reused across calls, so slots that a call does not set
        /// keep what an earlier call put there.
        /// </summary>
        string[] outputdata = new string[304];
        string[] outputdescription = new string[304];

        private void setoutput() {
            //This sets the output for the part of the object before the list of zones for ventilation requirements is specified
            outputdata[0] = name;
            outputdata[1] = availsched;

            // Codes other than 0 and 1 leave slot 2 untouched, which means null on a first call.
            if (zoneoutdoorairmethod == 0)
            {
                outputdata[2] = "Maximum";
            }
            else if (zoneoutdoorairmethod == 1)
            {
                outputdata[2] = "Sum";
            }

            // Only 0 (ZoneSum) and 1 (VRP) are mapped; any other code leaves slot 3 as it was.
            if (systemoutdoorairmethod == 0)
            {
                outputdata[3] = "ZoneSum";
            }
            else if (systemoutdoorairmethod == 1)
            {
                outputdata[3] = "VRP";
            }


            outputdescription[0] = "Name";
            outputdescription[1] = "Availability Schedule Name";
            outputdescription[2] = "Zone Outdoor Air Method";
            outputdescription[3] = "System Outdoor Air Method";

            //this sets the output for the part of the object with the list of zones requiring ventilation 


            for (int i = 0; i < nzones; i++)
            {

                // Zone i starts at slot 4 + 6i. For example, i = 1 puts the name in slot 10 and
                // the schedule name in slot 15. An nzones above 50 throws IndexOutOfRangeException
                // once i reaches 50.
                outputdata[(6 * i) + 4] = zonename[i];
                doubledecision output = new doubledecision();
                outputdata[(6 * i) + 5] = output.stringoutput(ventilationratearea[i]);
                outputdata[(6 * i) + 6] = output.stringoutput(ventilationrateocc[i]);
                outputdata[(6 * i) + 7] = output.stringoutput(coolingeffectiveness[i]);
                outputdata[(6 * i) + 8] = output.stringoutput(heatingeffectiveness[i]);
                outputdata[(6 * i) + 9] = effectivenessschedule[i];

                // The labels number zones from 1, so i = 0 gives "Zone 1 Name" and "Ventilation
                // Rate per Occupant 1".
                StringBuilder nameTitle = new StringBuilder();
                nameTitle.Append("Zone ");
                nameTitle.Append(i + 1);
                nameTitle.Append(" Name");
                StringBuilder areaRateTitle = new StringBuilder();
                areaRateTitle.Append("Ventilation Rate per Unit Floor Area ");
                areaRateTitle.Append(i + 1);
                StringBuilder occupantRateTitle = new StringBuilder();
                occupantRateTitle.Append("Ventilation Rate per Occupant ");
                occupantRateTitle.Append(i + 1);
                StringBuilder coolingTitle = new StringBuilder();
                coolingTitle.Append("Zone Air Distribution Effectiveness in Cooling Mode ");
                coolingTitle.Append(i + 1);
                StringBuilder heatingTitle = new StringBuilder();
                heatingTitle.Append("Zone Air Distribution Effectiveness in Heating Mode ");
                heatingTitle.Append(i + 1);
                StringBuilder scheduleTitle = new StringBuilder();
                scheduleTitle.Append("Zone Air Distribution Effectiveness Schedule Name ");
                scheduleTitle.Append(i + 1);

                outputdescription[(6 * i) + 4] = nameTitle.ToString();
                outputdescription[(6 * i) + 5] = areaRateTitle.ToString();
                outputdescription[(6 * i) + 6] = occupantRateTitle.ToString();
                outputdescription[(6 * i) + 7] = coolingTitle.ToString();
                outputdescription[(6 * i) + 8] = heatingTitle.ToString();
                outputdescription[(6 * i) + 9] = scheduleTitle.ToString();


            }

        }

        public void writeout(StreamWriter sw) {
            // setoutput must run first, because the arrays are filled only there.
            setoutput();
            basicwriteout output = new basicwriteout();
            // The count is the index of the last filled slot. With nzones = 2 it is 6 × 1 + 9 =
            // 15, the schedule name of zone 2; with nzones = 0 it is 3, the System Outdoor Air
            // Method slot.
            output.write(sw, "Controller:MechanicalVentilation", (6 * (nzones - 1)) + 9, outputdata, outputdescription);



        }

    }

}
