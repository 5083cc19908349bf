/*
 * Holds the seven fields of one chiller object and converts them to and from an ordered list of
 * strings. Chiller type and condenser type are integer codes that setoutput maps to keywords and
 * setinput maps back. The numeric fields pass through doubledecision. writeout and readin link
 * these conversions to basicwriteout and basicreadin, and each fills or reads the shared arrays
 * before the fields are used.
 */
using System;

namespace EnergyPlusLibrary
{
    public class EPTemplatePlantChiller
    {
        public string name;
        public int chillertype;
        public double capacity;
        public double nominalcop;
        public int condensertype;
        public string priority;
        public double sizingfactor;
        private string objecttype = "HVACTemplate:Plant:Chiller";
        private string[] outputdata = new string[7];
        private string[] outputdescription = new string[7];
        private string[] inputdata = new string[7];
        
        public EPTemplatePlantChiller()
        {
            this.name = "";
            this.chillertype = 3; //ElectricReciprocatingChiller;
            this.capacity = -1000; //NumericFieldNotSet;
            // Both -1000 and -999 are stored as plain doubles and reach the output through
            // stringoutput just like any other number.
            this.nominalcop = -999; //AutoSize
            this.condensertype = 1; //WaterCooled;
            this.priority = "";
            this.sizingfactor = 1.0;
        }

        private void setoutput()
        {
            outputdescription[0] = "Name";
            outputdescription[1] = "Chiller Type";
            outputdescription[2] = "Capacity";
            outputdescription[3] = "Nominal COP";
            outputdescription[4] = "Condenser Type";
            outputdescription[5] = "Priority";
            outputdescription[6] = "Sizing Factor";

            doubledecision d = new doubledecision();
            outputdata[0] = name;
            // Code 3, the constructor default, is written as ElectricReciprocatingChiller. A code
            // above 3 matches no branch and leaves outputdata[1] at its previous value, or null on
            // the first call.
            if (chillertype == 0)
                outputdata[1] = "";
            else if (chillertype == 1)
                outputdata[1] = "DistrictChilledWater";
            else if (chillertype==2)
                outputdata[1] = "ElectricCentrifugalChiller";
            else if (chillertype==3)
                outputdata[1] = "ElectricReciprocatingChiller";
            outputdata[2] = d.stringoutput(capacity);
            outputdata[3] = d.stringoutput(nominalcop);
            // The constructor's 1 is written as WaterCooled. Codes 2 and 3 give AirCooled and
            // EvaporativelyCooled.
            if (condensertype == 0)
                outputdata[4] = "";
            else if (condensertype == 1)
                outputdata[4] = "WaterCooled";
            else if (condensertype == 2)
                outputdata[4] = "AirCooled";
            else if (condensertype == 3)
                outputdata[4] = "EvaporativelyCooled";
            outputdata[5] = priority;
            outputdata[6] = d.stringoutput(sizingfactor);
        }

        private void setinput()
        {
            doubledecision d = new doubledecision();
            name = inputdata[0];
            // The match is exact and case sensitive. Unmatched or null text keeps chillertype at
            // its current value, for example 3 on a new instance.
            if (inputdata[1] == "")
                chillertype = 0;
            else if (inputdata[1] == "DistrictChilledWater")
                chillertype = 1;
            else if (inputdata[1] == "ElectricCentrifugalChiller")
                chillertype = 2;
            else if (inputdata[1] == "ElectricReciprocatingChiller")
                chillertype = 3;
            capacity = d.doubleoutput(inputdata[2]);
            nominalcop = d.doubleoutput(inputdata[3]);
            // These keywords are the same text setoutput writes, so codes 0–3 survive a write
            // followed by a read.
            if (inputdata[4] == "")
                condensertype = 0;
            else if (inputdata[4] == "WaterCooled")
                condensertype = 1;
            else if (inputdata[4] == "AirCooled")
                condensertype = 2;
            else if (inputdata[4] == "EvaporativelyCooled")
                condensertype = 3;
            priority = inputdata[5];
            sizingfactor = d.doubleoutput(inputdata[6]);
        }
        public void writeout(System.IO.StreamWriter sw)
        {
            setoutput();
            basicwriteout b = new basicwriteout();
            // The count passed, 6, is the last index of the seven-slot arrays. setoutput has to
            // run first.
            b.write(sw, objecttype, 6, outputdata, outputdescription);
        }
        public void readin(System.IO.StreamReader sr)
        {
            basicreadin b = new basicreadin();
            // The returned array replaces inputdata and needs at least seven entries, or setinput
            // throws IndexOutOfRangeException.
            inputdata = b.read(sr, 7);

            setinput();
        }
    }
}
