/*
 * Holds the nine fields of one cooling tower object and converts them to and from an ordered list
 * of strings. Only the tower type is an integer code, mapped to a keyword by setoutput and back by
 * setinput. The capacities, fan powers and sizing factor go through doubledecision. writeout fills
 * the arrays and passes them to basicwriteout, and readin copies basicreadin's array into the
 * fields.
 */
using System;

namespace EnergyPlusLibrary
{
    public class EPTemplatePlantTower
    {
        public string name;
        public int towertype;
        public double highspeednomcap;
        public double highspeedfanpower;
        public double lowspeednomcap;
        public double lowspeedfanpower;
        public double freeconvectioncap;
        public string priority;
        public double sizingfactor;
        private string objecttype = "HVACTemplate:Plant:Tower";
        private string[] outputdata = new string[9];
        private string[] outputdescription = new string[9];
        private string[] inputdata = new string[9];

        public EPTemplatePlantTower()
        {
            this.name = "";
            // With type code 0 the Tower Type slot is written blank. The five capacity and power
            // values that follow are all stored as -1000.
            this.towertype = 0; //Blank;
            this.highspeednomcap = -1000; //NumericFieldNotSet;
            this.highspeedfanpower = -1000; //NumericFieldNotSet;
            this.lowspeednomcap = -1000; //NumericFieldNotSet;
            this.lowspeedfanpower = -1000; //NumericFieldNotSet;
            this.freeconvectioncap = -1000; //NumericFieldNotSet;
            this.priority = "";
            this.sizingfactor = 1;
        }

        private void setoutput()
        {
            outputdescription[0] = "Name";
            outputdescription[1] = "Tower Type";
            outputdescription[2] = "High Speed Nominal Capacity";
            outputdescription[3] = "High Speed Fan Power";
            outputdescription[4] = "Low Speed Nominal Capacity";
            outputdescription[5] = "Low Speed Fan Power";
            outputdescription[6] = "Free Convection Capacity";
            outputdescription[7] = "Priority";
            outputdescription[8] = "Sizing Factor";

            doubledecision d = new doubledecision();
            outputdata[0] = name;
            // Code 1 gives SingleSpeed and code 2 gives TwoSpeed. Any other code leaves
            // outputdata[1] at its previous value, or null on the first call.
            if (towertype == 0)
                outputdata[1] = "";
            else if (towertype == 1)
                outputdata[1] = "SingleSpeed";
            else if (towertype == 2)
                outputdata[1] = "TwoSpeed";
            // The low-speed values in slots 4 and 5 are written even when the type is SingleSpeed.
            outputdata[2] = d.stringoutput(highspeednomcap);
            outputdata[3] = d.stringoutput(highspeedfanpower);
            outputdata[4] = d.stringoutput(lowspeednomcap);
            outputdata[5] = d.stringoutput(lowspeedfanpower);
            outputdata[6] = d.stringoutput(freeconvectioncap);
            outputdata[7] = priority;
            outputdata[8] = d.stringoutput(sizingfactor);
        }

        private void setinput()
        {
            doubledecision d = new doubledecision();
            name = inputdata[0];
            // The match is exact and case sensitive. Unmatched or null text keeps towertype at its
            // current value.
            if (inputdata[1] == "")
                towertype = 0;
            else if (inputdata[1] == "SingleSpeed")
                towertype = 1;
            else if (inputdata[1] == "TwoSpeed")
                towertype = 2;
            // Each of the five numeric slots is parsed on its own through doubledecision, whatever
            // tower type was read.
            highspeednomcap = d.doubleoutput(inputdata[2]);
            highspeedfanpower = d.doubleoutput(inputdata[3]);
            lowspeednomcap = d.doubleoutput(inputdata[4]);
            lowspeedfanpower = d.doubleoutput(inputdata[5]);

            freeconvectioncap = d.doubleoutput(inputdata[6]);
            priority = inputdata[7];
            sizingfactor = d.doubleoutput(inputdata[8]);
        }
        public void writeout(System.IO.StreamWriter sw)
        {
            setoutput();
            basicwriteout b = new basicwriteout();
            // The count passed, 8, is the last index of the nine-slot arrays. setoutput has to run
            // first so that the arrays match the fields.
            b.write(sw, objecttype, 8, outputdata, outputdescription);
        }
        public void readin(System.IO.StreamReader sr)
        {
            basicreadin b = new basicreadin();
            // The returned array replaces inputdata and needs at least nine entries, or setinput
            // throws IndexOutOfRangeException.
            inputdata = b.read(sr, 9);

            setinput();
        }

    }
}
