/*
 * Holds the seven fields of one boiler object and converts them to and from an ordered list of
 * strings. Boiler type and fuel type are stored as integer codes: setoutput turns them into
 * keyword text and setinput turns the text back. Numeric fields go through doubledecision in both
 * directions. writeout rebuilds the output arrays from the current fields and hands them to
 * basicwriteout together with the object type. readin takes a string array from basicreadin and
 * copies it into the fields.
 */
using System;

namespace EnergyPlusLibrary
{
    public class EPTemplatePlantBoiler
    {
        public string name;
        public int boilertype;
        public double capacity;
        public double efficiency;
        public int fueltype;
        public string priority;
        public double sizingfactor;
        private string objecttype = "HVACTemplate:Plant:Boiler";
        /// <summary>
        /// Index i means the same field in outputdata, outputdescription and inputdata, from 0 for
        /// Name to 6 for Sizing Factor.
        /// </summary>
        private string[] outputdata = new string[7];
        private string[] outputdescription = new string[7];
        private string[] inputdata = new string[7];
        
        public EPTemplatePlantBoiler()
        {
            this.name = "";
            this.boilertype = 2; //HotWaterBoiler;
            this.capacity=-1000; //NumericFieldNotSet;
            this.efficiency = 0.8;
            this.fueltype = 0; //Blank;
            this.priority = "";
            this.sizingfactor = 1.0;
        }

        private void setoutput()
        {
            outputdescription[0] = "Name";
            outputdescription[1] = "Boiler Type";
            outputdescription[2] = "Capacity";
            outputdescription[3] = "Efficiency";
            outputdescription[4] = "Fuel Type";
            outputdescription[5] = "Priority";
            outputdescription[6] = "Sizing Factor";

            doubledecision d = new doubledecision();
            outputdata[0] = name;
            // A code outside 0–2 matches no branch, so outputdata[1] keeps what the previous call
            // left there, or null on the first call.
            if (boilertype == 0)
                outputdata[1] = "";
            else if (boilertype == 1)
                outputdata[1] = "DistrictHotWater";
            else if (boilertype == 2)
                outputdata[1] = "HotWaterBoiler";
            outputdata[2] = d.stringoutput(capacity);
            outputdata[3] = d.stringoutput(efficiency);
            // With the constructor default of 0 this slot is written as an empty string. Code 2 is
            // written as NaturalGas, and codes above 8 leave the slot unchanged.
            if (fueltype == 0)
                outputdata[4] = "";
            else if (fueltype == 1)
                outputdata[4] = "Electricity";
            else if (fueltype == 2)
                outputdata[4] = "NaturalGas";
            else if (fueltype == 3)
                outputdata[4] = "PropaneGas";
            else if (fueltype == 4)
                outputdata[4] = "FuelOil#1";
            else if (fueltype == 5)
                outputdata[4] = "FuelOil#2";
            else if (fueltype == 6)
                outputdata[4] = "Coal";
            else if (fueltype == 7)
                outputdata[4] = "Diesel";
            else if (fueltype == 8)
                outputdata[4] = "Gasoline";
            outputdata[5] = priority;
            outputdata[6] = d.stringoutput(sizingfactor);
        }

        private void setinput()
        {
            doubledecision d = new doubledecision();
            name = inputdata[0];
            // The comparisons are exact and case sensitive. A spelling that matches none of them,
            // or a null entry, leaves boilertype at its previous value, for example the
            // constructor's 2.
            if (inputdata[1] == "")
                boilertype = 0;
            else if (inputdata[1] == "DistrictHotWater")
                boilertype = 1;
            else if (inputdata[1] == "HotWaterBoiler")
                boilertype = 2;
            capacity = d.doubleoutput(inputdata[2]);
            efficiency = d.doubleoutput(inputdata[3]);
            // Reading NaturalGas gives code 2, which setoutput writes back as NaturalGas, so
            // recognised keywords round-trip unchanged.
            if (inputdata[4] == "")
                fueltype = 0;
            else if (inputdata[4] == "Electricity")
                fueltype = 1;
            else if (inputdata[4] == "NaturalGas")
                fueltype = 2;
            else if (inputdata[4] == "PropaneGas")
                fueltype = 3;
            else if (inputdata[4] == "FuelOil#1")
                fueltype = 4;
            else if (inputdata[4] == "FuelOil#2")
                fueltype = 5;
            else if (inputdata[4] == "Coal")
                fueltype = 6;
            else if (inputdata[4] == "Diesel")
                fueltype = 7;
            else if (inputdata[4] == "Gasoline")
                fueltype = 8;
            priority = inputdata[5];
            sizingfactor = d.doubleoutput(inputdata[6]);
        }
        public void writeout(System.IO.StreamWriter sw)
        {
            setoutput();
            basicwriteout b = new basicwriteout();
            // The count passed, 6, is the last index of the seven-slot arrays. setoutput has to
            // run first so that the arrays reflect the current fields.
            b.write(sw, objecttype, 6, outputdata, outputdescription);
        }
        public void readin(System.IO.StreamReader sr)
        {
            basicreadin b = new basicreadin();
            // The returned array replaces inputdata and needs at least seven entries, because
            // setinput reads indexes 0 to 6 and would otherwise throw IndexOutOfRangeException.
            inputdata = b.read(sr, 7);

            setinput();
        }
    }
}
