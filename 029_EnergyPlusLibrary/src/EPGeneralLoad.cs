/*
 * Holds one equipment load object (electric, gas, hot water, steam or other) and moves it between
 * text and typed fields. On input, readin takes a string array from basicreadin.read, and setinput
 * maps each position to a field, turning the method keyword into a calcmethod code from 0 to 2. On
 * output, writeout prints the keyword picked by loadtype, then calls setoutputdata to refill the
 * parallel outputdata and outputdescription arrays, and then writes one line per field. The
 * versioned overloads add a CO2 generation rate position for gas loads only when the version is
 * exactly 7.0. Because the read count and the field layout depend on loadtype, a subclass
 * constructor must set loadtype before readin or writeout is called.
 */
using System.Globalization;
using System.IO;

namespace EnergyPlusLibrary
{
    public class EPGeneralLoad
    {
        //////////////////////Electric
        public string name;
        public string Zonename;
        public string schedulename;
        public int calcmethod;
        public double designlevel;
        public double wattsperarea;
        public double wattsperperson;
        public double fractionlatent;
        public double fractionradiant;
        public double fractionlost;
        public string enduse;
        public double co2generationrate;

        /// <summary>
        /// Parallel arrays: index i holds a field's text and the label written after "!-" on the
        /// same line. setoutputdata refills both before each write.
        /// </summary>
        public string[] outputdata = new string[12];
        public string[] outputdescription = new string[12];
        public string[,] vertexout = new string[120, 2];

        doubledecision dd = new doubledecision();
        /// <summary>
        /// Holds the strings from the last readin. setinput reads positions 0 to 10, or 0 to 11 for
        /// 7.0 gas loads.
        /// </summary>
        private string[] inputdata = new string[12];

        public int loadtype; //electtric = 0, gas = 1, hotwater = 2, steam = 3, other = 4
        public string loadtypename;


        /// <summary>
        /// The base fill runs first so that indices 0 to 9 are current. Index 10 is then set only
        /// when version equals 7.0 and loadtype is 1; in every other case it keeps whatever it held
        /// before.
        /// </summary>
        private void setoutputdata(double version) //overload for V7.0
        {
            setoutputdata(); //restores the first ten fieldsets

            if (version == 7.0 && loadtype == 1)
            {
                outputdescription[10] = "Carbon Dioxide Generation Rate";
                outputdata[10] = dd.stringoutput(this.co2generationrate);
            }
        }
        private void setoutputdata()
        {
           
            outputdata[0] = this.name;
            outputdata[1] = this.Zonename;
            outputdata[2] = this.schedulename;

            // Exactly one of indices 4 to 6 carries a number, chosen by calcmethod, and the other
            // two are written as empty fields. For example, calcmethod 1 with wattsperarea 10
            // gives "Watts/Area", "", "10", "". A calcmethod outside 0 to 2 leaves indices 3 to 6
            // unchanged from the previous fill.
            if (calcmethod == 0)
            {
                outputdata[3] = "EquipmentLevel";
                outputdata[4] = this.designlevel.ToString(CultureInfo.InvariantCulture);
                outputdata[5] = "";
                outputdata[6] = "";
            }

            else if (calcmethod == 1)
            {
                outputdata[3] = "Watts/Area";
                outputdata[4] = "";
                outputdata[5] = this.wattsperarea.ToString(CultureInfo.InvariantCulture);
                outputdata[6] = "";
            }

            else if (calcmethod == 2)
            {
                outputdata[3] = "Watts/Person";
                outputdata[4] = "";
                outputdata[5] = "";
                outputdata[6] = wattsperperson.ToString(CultureInfo.InvariantCulture);
            }

            // Invariant culture keeps a dot as the decimal separator whatever the machine's
            // locale, so 0.3 is written as "0.3" and not "0,3".
            outputdata[7] = this.fractionlatent.ToString(CultureInfo.InvariantCulture);
            outputdata[8] = this.fractionradiant.ToString(CultureInfo.InvariantCulture);
            outputdata[9] = this.fractionlost.ToString(CultureInfo.InvariantCulture);

            outputdescription[0] = "Name";
            outputdescription[1] = "Zone Name";
            outputdescription[2] = "Schedule Name";
            outputdescription[3] = "Design Level Calculation Method";
            outputdescription[4] = "Design Level {W}";
            outputdescription[5] = "Watts per Zone Floor Area {W/m2}";
            outputdescription[6] = "Watts per Person {W/person}";
            outputdescription[7] = "Fraction Latent";
            outputdescription[8] = "Fraction Radiant";
            outputdescription[9] = "Fraction Lost";
        }

        /// <summary>
        /// Maps a loadtype code to the same keywords writeout prints. Any code outside 0 to 4
        /// returns an empty string.
        /// </summary>
        public string objecttype(int type)
        {
            string keyword = "";
            if (type == 0)
            {
                keyword = "ElectricEquipment";
            }
            else if (type == 1)
            {
                keyword = "GasEquipment";
            }
            else if (type == 2)
            {
                keyword = "HotWaterEquipment";
            }
            else if (type == 3)
            {
                keyword = "SteamEquipment";
            }
            else if (type == 4)
            {
                keyword = "OtherEquipment";
            }
            return keyword;
        }

        public void writeout(StreamWriter sw)
        {
            // A loadtype outside 0 to 4 writes no keyword line, but the fields below are still
            // written.
            if (loadtype == 0)
            {
                sw.WriteLine("  ElectricEquipment,");
            }
            else if (loadtype == 1)
            {  
                sw.WriteLine("  GasEquipment,"); 
            }
            else if (loadtype == 2)
            {
                sw.WriteLine("  HotWaterEquipment,");
            }
            else if (loadtype == 3)
            {
                sw.WriteLine("  SteamEquipment,");
            }
            else if (loadtype == 4)
            { 
                sw.WriteLine("  OtherEquipment,");
            }

            // Fields 0 to 8 end with commas and field 9 ends with a semicolon, so this overload
            // closes the object after ten fields. enduse is read in but not written here.
            setoutputdata();
            for (int i = 0; i < 9; i++)
            {
                this.writestatement1(sw, i);
            }
            this.writestatement2(sw, 9);
        }

        public void writeout(StreamWriter sw, double version)
        {
            if (loadtype == 0)
            {
                sw.WriteLine("  ElectricEquipment,");
            }
            else if (loadtype == 1)
            {
                sw.WriteLine("  GasEquipment,");
            }
            else if (loadtype == 2)
            {
                sw.WriteLine("  HotWaterEquipment,");
            }
            else if (loadtype == 3)
            {
                sw.WriteLine("  SteamEquipment,");
            }
            else if (loadtype == 4)
            {
                sw.WriteLine("  OtherEquipment,");
            }

            // The versioned fill adds the CO2 rate at index 10 only for 7.0 gas loads.
            setoutputdata(version);
            for (int i = 0; i < 9; i++)
            {
                this.writestatement1(sw, i);
            }

            // For gas, index 9 becomes a comma line and index 10 closes the object, so eleven
            // fields are written. Every other type closes at index 9.
            if (loadtype == 1)
            {
                this.writestatement1(sw, 9);
                this.writestatement2(sw, 10);
            }

            else
            {
                this.writestatement2(sw, 9);
            }
            
        }

        /// <summary>
        /// Writes one field per line: five spaces, the value, a comma, then the label after "!-".
        /// For example, name "Office" gives "     Office,          !- Name".
        /// </summary>
        private void writestatement1(StreamWriter sw, int output)
        {
            sw.Write("     {0},", outputdata[output]);
            sw.WriteLine("          !- {0}", outputdescription[output]);
        }

        /// <summary>
        /// Same layout as writestatement1, but the semicolon marks the last field of the object.
        /// </summary>
        private void writestatement2(StreamWriter sw, int output)
        {
            sw.Write("     {0};", outputdata[output]);
            sw.WriteLine("          !- {0}", outputdescription[output]);
        }

        public void readin(StreamReader sr)
        {
            basicreadin br = new basicreadin();
            // Reads 11 fields; the versioned overload reads 12 for 7.0 gas so that inputdata[11]
            // holds the end use.
            inputdata = br.read(sr, 11);
            setinput();
        }

        public void readin(StreamReader sr, double version)
        {
            basicreadin br = new basicreadin();
            // The count depends on both version and loadtype. Gas at 7.0 needs twelve fields
            // because the CO2 rate sits ahead of the end use.
            inputdata = br.read(sr, (version == 7.0 && loadtype == 1) ? 12 : 11);
            setinput(version);
        }

        private void setinput()
        {
            name = inputdata[0];
            Zonename = inputdata[1];
            schedulename = inputdata[2];
            // Only these two spellings match. Any other casing leaves calcmethod at its prior
            // value, which is 0 on a new object.
            if (inputdata[3] == "EquipmentLevel" || inputdata[3] == "EQUIPMENTLEVEL")
            {
                calcmethod = 0;
            }
            else if (inputdata[3] == "Watts/Area" || inputdata[3] == "WATTS/AREA")
            {
                calcmethod = 1;
            }
            else if (inputdata[3] == "Watts/Person" || inputdata[3] == "WATTS/PERSON")
            {
                calcmethod = 2;
            }
            doubledecision dd = new doubledecision();
            designlevel = dd.doubleoutput(inputdata[4]);
            wattsperarea = dd.doubleoutput(inputdata[5]);
            wattsperperson = dd.doubleoutput(inputdata[6]);
            fractionlatent = dd.doubleoutput(inputdata[7]);
            fractionradiant = dd.doubleoutput(inputdata[8]);
            fractionlost = dd.doubleoutput(inputdata[9]);
            enduse = inputdata[10];
        }

        private void setinput(double version)
        {
            // Only exactly 7.0 uses the layout that may hold a CO2 rate. Any other version falls
            // back to setinput on the eleven fields that were read.
            if (version == 7.0)
            {
                name = inputdata[0];
                Zonename = inputdata[1];
                schedulename = inputdata[2];
                if (inputdata[3] == "EquipmentLevel" || inputdata[3] == "EQUIPMENTLEVEL")
                {
                    calcmethod = 0;
                }
                else if (inputdata[3] == "Watts/Area" || inputdata[3] == "WATTS/AREA")
                {
                    calcmethod = 1;
                }
                else if (inputdata[3] == "Watts/Person" || inputdata[3] == "WATTS/PERSON")
                {
                    calcmethod = 2;
                }
                doubledecision dd = new doubledecision();
                designlevel = dd.doubleoutput(inputdata[4]);
                wattsperarea = dd.doubleoutput(inputdata[5]);
                wattsperperson = dd.doubleoutput(inputdata[6]);
                fractionlatent = dd.doubleoutput(inputdata[7]);
                fractionradiant = dd.doubleoutput(inputdata[8]);
                fractionlost = dd.doubleoutput(inputdata[9]);

                // Gas puts the CO2 rate at index 10, which moves the end use to index 11. Other
                // types keep the end use at 10, matching the eleven fields that readin asked for.
                if (loadtype==1)
                {
                    co2generationrate = dd.doubleoutput(inputdata[10]);
                    enduse = inputdata[11];

                }
                else
                {
                    enduse = inputdata[10];
                }
            }
            else
            {
                setinput();
            }
        }
    }
}
