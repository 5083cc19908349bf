/*
 * Holds the inputs of one Pump:ConstantSpeed object and writes them out; there is no reading path.
 * writeout calls setoutput, which fills ten fixed labels and the matching text values, then hands
 * both arrays to basicwriteout with 9 as the index of the last field. Numbers are converted
 * through doubledecision, and the control type is kept as an integer code.
 */
using System;
using System.IO;

namespace EnergyPlusLibrary
{
    public class EPconstantspeedpump
    {
        public string name;
        public string inletnodename;
        public string outletnodename;
        public double ratedflowrate;
        public double ratedpumphead;
        public double ratedpowerconsumption;
        public double motorefficiency;
        public double fracmotorinefficiencies;
        /// <summary>
        /// Code 0 writes Continuous and 1 writes Intermittent, so an int left at its default of 0
        /// gives Continuous.
        /// </summary>
        public int pumpcontrol;
        public string pumpflowrateschedule;

        private string[] outputdata = new string[10];
        private string[] outputdescription = new string[10];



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
		    outputdescription[8] = "Pump Control Type";
		    outputdescription[9] = "Pump Flow Rate Schedule Name";

            // A new converter is made on each call and is used only to turn the doubles into text.
            doubledecision dd = new doubledecision();
            outputdata[0] = name;
            outputdata[1] = inletnodename;
            outputdata[2] = outletnodename;
            outputdata[3] = dd.stringoutput(ratedflowrate);
            outputdata[4] = dd.stringoutput(ratedpumphead);
            outputdata[5] = dd.stringoutput(ratedpowerconsumption);
            outputdata[6] = dd.stringoutput(motorefficiency);
            outputdata[7] = dd.stringoutput(fracmotorinefficiencies);
            // Any other code matches no branch and leaves slot 8 as the previous write left it,
            // which is null on the first write.
            if (pumpcontrol == 0)
            {
                outputdata[8] = "Continuous";
            }
            else if (pumpcontrol == 1)
            {
                outputdata[8] = "Intermittent";
            }
            outputdata[9] = pumpflowrateschedule;

        }



        public void writeout(StreamWriter sw)
        {
            setoutput();
            basicwriteout bwo = new basicwriteout();
            bwo.write(sw, "Pump:ConstantSpeed", 9, outputdata, outputdescription);
        }
    }
}
