/*
 * Holds the inputs of one Pump:VariableSpeed object and writes them out; it has no reading path.
 * writeout calls setoutput, which fills fifteen fixed labels and the matching text values, then
 * passes both arrays to basicwriteout with 14 as the last index. Slot i of outputdata always pairs
 * with slot i of outputdescription. Adding a field therefore means growing both arrays, setting a
 * label and a value at the same index, and raising the last index passed to write.
 */
using System;
using System.IO;

namespace EnergyPlusLibrary
{
    public class EPvariablespeedpump
    {
        public string name;
        public string inletnodename;
        public string outletnodename;
        public double ratedflowrate;
        public double ratedpumphead;
        public double ratedpowerconsumption;
        public double motorefficiency;
        public double motorinefficienciestofluidstream;
        /// <summary>
        /// The four part-load curve coefficients, written in order to slots 8 to 11.
        /// </summary>
        public double[] perfcoeffs = new double[4];
        public double minflowrate;
        /// <summary>
        /// Code 0 writes Continuous and 1 writes Intermittent; because an int starts at 0, a pump
        /// whose control type was never set writes Continuous.
        /// </summary>
        public int pumpcontroltype;
        public string pumpflowrateschedule;

        
        private string[] outputdata = new string[15];
        private string[] outputdescription = new string[15];

        private void setoutput()
        {
            outputdescription[0] = "Name";
            outputdescription[1] = "Inlet Node Name"; 
	        outputdescription[2] = "Outlet Node Name";
	        outputdescription[3] = "Rated Flow Rate";
	        outputdescription[4] = "Rated Pump Head";
	        outputdescription[5] = "Rated Power Consumption";
	        outputdescription[6] = "Motor Efficiency";
	        outputdescription[7] = "Fraction of Motor Inefficiencies to Fluid Stream";
	        outputdescription[8] = "Coefficient 1 of the Part Load Performance Curve";
	        outputdescription[9] = "Coefficient 2 of the Part Load Performance Curve";
	        outputdescription[10] = "Coefficient 3 of the Part Load Performance Curve";
	        outputdescription[11] = "Coefficient 4 of the Part Load Performance Curve";
	        outputdescription[12] = "Minimum Flow Rate";
	        outputdescription[13] = "Pump Control Type";
	        outputdescription[14] = "Pump Flow Rate Schedule Name";

            // A new converter is made on each call and is used only to turn the doubles into text.
            doubledecision dd = new doubledecision();
            outputdata[0] = name;
            outputdata[1] = inletnodename;
            outputdata[2] = outletnodename;
            outputdata[3] = dd.stringoutput(ratedflowrate);
            outputdata[4] = dd.stringoutput(ratedpumphead);
            outputdata[5] = dd.stringoutput(ratedpowerconsumption);
            outputdata[6] = dd.stringoutput(motorefficiency);
            outputdata[7] = dd.stringoutput(motorinefficienciestofluidstream);
            outputdata[8] = dd.stringoutput(perfcoeffs[0]);
            outputdata[9] = dd.stringoutput(perfcoeffs[1]);
            outputdata[10] = dd.stringoutput(perfcoeffs[2]);
            outputdata[11] = dd.stringoutput(perfcoeffs[3]);
            outputdata[12] = dd.stringoutput(minflowrate);
            // Any other code leaves slot 13 unchanged, which is null on the first write.
            if (pumpcontroltype == 0)
            {
                outputdata[13] = "Continuous";
            }
            else if (pumpcontroltype == 1)
            {
                outputdata[13] = "Intermittent";
            }
            outputdata[14] = pumpflowrateschedule;
        }

        public void writeout(StreamWriter sw)
        {
            setoutput();
            basicwriteout bwo = new basicwriteout();
            bwo.write(sw, "Pump:VariableSpeed", 14, outputdata, outputdescription);
        }
    }
}
