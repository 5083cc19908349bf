/*
 * Holds one fan's settings and writes them as a text object with one field per line. writeout
 * first calls setupoutput, which turns the fields into strings in outputdata and puts a label for
 * each in outputdescription at the same index. It then writes a subset of those indices chosen by
 * fantype. Every line except the last ends in a comma and the last ends in a semicolon, so the
 * order of the writestatement calls decides which field closes the object.
 */
using System.IO;
using System.Globalization;

namespace EnergyPlusLibrary
{
    public class EPFan
    {
        /// <summary>
        /// Selects the layout in writeout: 1 constant volume, 2 variable volume, 3 on/off; any
        /// other value makes writeout emit nothing.
        /// </summary>
        public int fantype;
        public string name;     
        public string availsched;               
        public double totalfaneff;              
        public double fanpress;
        public double maxflow;
        public double minflow;
        public double motoreff;
        public double motorinairstream;
        /// <summary>
        /// The five coefficients start at -999 rather than 0, so an unset coefficient reaches
        /// doubledecision.stringoutput as -999.
        /// </summary>
        public double fancoeff1 = -999;             
        public double fancoeff2 = -999;             
        public double fancoeff3 = -999;             
        public double fancoeff4 = -999;             
        public double fancoeff5 = -999;             
        public string inletnode;               
        public string outletnode;              
        public string fprfs;             
        public string ferfs;             
        public int unloadingcurve;
        public double minstatic;
        public double faneff;
        public double belteff;
        public double systemeff;
        public string enduse;
        
        /// <summary>
        /// Parallel arrays: slot i of outputdata holds a field value and slot i of
        /// outputdescription its label; setupoutput fills indices 0 to 17.
        /// </summary>
        private string[] outputdata = new string[21];
        private string[] outputdescription = new string[21];
        
        /// <summary>
        /// Returns the type name for codes 1 to 3 and an empty string for any other code, such as
        /// 0.
        /// </summary>
        public string objecttype(int type)
        {
            string output = "";
            if (type == 1)
            {
                output = "Fan:ConstantVolume";
            }
            else if (type == 2)
            {
                output = "Fan:VariableVolume";
            }
            else if (type == 3)
            {
                output = "Fan:OnOff";
            }
            return output;
        }

        private void setupoutput()
        {
            
            outputdata[0] = name;
            outputdata[1] = availsched;
            // Efficiency and pressure use the plain ToString, not the double formatter, with the
            // invariant culture's number format.
            outputdata[2] = totalfaneff.ToString(CultureInfo.InvariantCulture);
            outputdata[3] = fanpress.ToString(CultureInfo.InvariantCulture);
            // Flows, motor values and coefficients go through doubledecision instead of ToString,
            // so their text follows whatever rules stringoutput applies.
            doubledecision ddecision = new doubledecision();
            outputdata[4] = ddecision.stringoutput(maxflow);
            outputdata[5] = ddecision.stringoutput(minflow);
            outputdata[6] = ddecision.stringoutput(motoreff);
            outputdata[7] = ddecision.stringoutput(motorinairstream);
            outputdata[8] = ddecision.stringoutput(fancoeff1);
            outputdata[9] = ddecision.stringoutput(fancoeff2);
            outputdata[10] = ddecision.stringoutput(fancoeff3);
            outputdata[11] = ddecision.stringoutput(fancoeff4);
            outputdata[12] = ddecision.stringoutput(fancoeff5);
            outputdata[13] = inletnode;
            outputdata[14] = outletnode;
            outputdata[15] = enduse;
            outputdata[16] = fprfs;
            outputdata[17] = ferfs;
            
            outputdescription[0] = "Name";
            outputdescription[1] = "Availability Schedule Name";
            outputdescription[2] = "Fan Efficiency";
            outputdescription[3] = "Pressure Rise {Pa}";
            outputdescription[4] = "Maximum Flow Rate {m3/s}";
            outputdescription[5] = "Minimum Flow Rate {m3/s}";
            outputdescription[6] = "Motor Efficiency";
            outputdescription[7] = "Motor in Airstream Fraction";
            outputdescription[8] = "Fan Coefficient 1";
            outputdescription[9] = "Fan Coefficient 2";
            outputdescription[10] = "Fan Coefficient 3";
            outputdescription[11] = "Fan Coefficient 4";
            outputdescription[12] = "Fan Coefficient 5";
            outputdescription[13] = "Air Inlet Node Name";
            outputdescription[14] = "Air Outlet Node Name";
            outputdescription[15] = "End-Use Subcategory";
            outputdescription[16] = "Fan Power Ratio Function of Speed Ratio Curve Name";
            outputdescription[17] = "Fan Efficiency Ratio Function of Speed Ratio Curve Name";

        }

        public void writeout(StreamWriter sw)
        {
            // Rebuilt on every call, so fields changed since an earlier write are picked up.
            setupoutput();

            if (fantype==1)
            {
                sw.WriteLine("  Fan:ConstantVolume,");
                // Constant volume skips index 5 (minimum flow), the coefficients and the curve
                // names, writing 0-4, 6, 7, 13 and 14, then 15 as the closing field.
                writestatement1(sw, 0);
                writestatement1(sw, 1);
                writestatement1(sw, 2);
                writestatement1(sw, 3);
                writestatement1(sw, 4);
                writestatement1(sw, 6);
                writestatement1(sw, 7);
                writestatement1(sw, 13);
                writestatement1(sw, 14);
                writestatement2(sw, 15);
            }
            else if (fantype==2)
            {
                sw.WriteLine("  Fan:VariableVolume,");
                // Writes indices 0 to 14 in order, including minimum flow and all five
                // coefficients, before the end-use field closes the object.
                for (int i = 0; i< 15; i++)
                {
                    writestatement1(sw, i);
                }
                writestatement2(sw, 15);
            }
            else if (fantype==3)
            {
                sw.WriteLine("  Fan:OnOff,");
                writestatement1(sw, 0);
                writestatement1(sw, 1);
                writestatement1(sw, 2);
                writestatement1(sw, 3);
                writestatement1(sw, 4);
                writestatement1(sw, 6);
                writestatement1(sw, 7);
                writestatement1(sw, 13);
                writestatement1(sw, 14);
                // The on/off layout adds the two speed-ratio curve names after the nodes; the
                // end-use subcategory still comes last because only writestatement2 ends with a
                // semicolon.
                writestatement1(sw, 16);
                writestatement1(sw, 17);
                writestatement2(sw, 15);
            }
        }

        /// <summary>
        /// Write then WriteLine put value and label on one line, e.g. "     0.7,          !- Fan
        /// Efficiency"; a null value formats as empty text.
        /// </summary>
        private void writestatement1(StreamWriter sw, int output)
        {
            sw.Write("     {0},", outputdata[output]);
            sw.WriteLine("          !- {0}", outputdescription[output]);
        }

        /// <summary>
        /// Same layout as writestatement1 but ends the value with a semicolon, so it must be the
        /// last field written for an object.
        /// </summary>
        private void writestatement2(StreamWriter sw, int output)
        {
            sw.Write("     {0};", outputdata[output]);
            sw.WriteLine("          !- {0}", outputdescription[output]);
        }
        
    }
}
