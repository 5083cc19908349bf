/*
 * Holds one Lights object and moves it between text and typed fields. readin takes 15 strings from
 * basicreadin.read, and setinput maps them by position, turning the method keyword into
 * lightingcalc 0 to 2 and the Yes/No flag into returnairfromplenumtemp 0 or 1. writeout calls
 * setoutputdata to rebuild the parallel outputdata and outputdescription arrays, then writes the
 * "Lights," line and one line per field. The level fields use invariant-culture ToString, while
 * the fraction and coefficient fields go through stringoutput.
 */
using System.Globalization;
using System.IO;

namespace EnergyPlusLibrary
{
    /// <summary>
    /// Holds one Lights object. It reads 15 fields and writes back all 15.
    /// </summary>
    public class EPlights
    {
        /// <summary>
        /// Matches the keyword that writeout prints as a literal. The two are not linked.
        /// </summary>
        public string objecttype = "Lights";

        public string name;
        public string Zonename;
        public string schedulename;
        public int lightingcalc;
        public double lightinglevel;
        public double wattsperarea;
        public double wattsperperson;
        public double returnairfraction;
        public double fractionradiant;
        public double fractionvisible;
        public double fractionreplaceable;
        public string EndUsesubcategory;
        public int returnairfromplenumtemp;
        public double coeff1;
        public double coeff2;
        public int luminarytype;

        /// <summary>
        /// Indices 0 to 14 are filled by setoutputdata.
        /// </summary>
        public string[] outputdata = new string[15];
        public string[] outputdescription = new string[15];
        public string[,] vertexout = new string[120, 2];
        /// <summary>
        /// Holds the fifteen strings from the last read, indexed in the same order as outputdata.
        /// </summary>
        private string[] inputdata = new string[15];

        doubledecision dd = new doubledecision();

        public EPlights()
        {
        }

        private void setoutputdata()
        {
            outputdata[0] = this.name;
            outputdata[1] = this.Zonename;
            outputdata[2] = this.schedulename;

            // These are three separate ifs rather than else-ifs, but since lightingcalc holds one
            // value, at most one matches. Exactly one of indices 4 to 6 gets a number. For
            // example, lightingcalc 2 with 5 W/person gives "Watts/Person", "", "", "5".
            if (this.lightingcalc == 0)
            {
                outputdata[3] = "LightingLevel";
                // Uses ToString with the invariant culture and not dd.stringoutput, unlike the
                // fraction fields, so the two may format numbers differently.
                outputdata[4] = this.lightinglevel.ToString(CultureInfo.InvariantCulture);
                outputdata[5] = "";
                outputdata[6] = "";
            }
            if (this.lightingcalc == 1)
            {
                outputdata[3] = "Watts/Area";
                outputdata[4] = "";
                outputdata[5] = this.wattsperarea.ToString(CultureInfo.InvariantCulture);
                outputdata[6] = "";
            }
            if (this.lightingcalc == 2)
            {
                outputdata[3] = "Watts/Person";
                outputdata[4] = "";
                outputdata[5] = "";
                outputdata[6] = this.wattsperperson.ToString(CultureInfo.InvariantCulture);
            }
            outputdata[7] = dd.stringoutput(this.returnairfraction);
            outputdata[8] = dd.stringoutput(this.fractionradiant);
            outputdata[9] = dd.stringoutput(this.fractionvisible);
            outputdata[10] = dd.stringoutput(this.fractionreplaceable);
            outputdata[11] = this.EndUsesubcategory;
            // Any value other than 1 is written as "No". So a flag that setinput left at 0 because
            // the text was unmatched comes back out as "No".
            outputdata[12] = this.returnairfromplenumtemp == 1 ? "Yes" : "No";
            outputdata[13] = dd.stringoutput(this.coeff1);
            outputdata[14] = dd.stringoutput(this.coeff2);

            // Labels are placed at the same indices as the values above and are written after "!-"
            // on each line.
            outputdescription[0] = "Name";
            outputdescription[1] = "Zone Name";
            outputdescription[2] = "Schedule Name";
            outputdescription[3] = "Design Level Calculation Method";
            outputdescription[4] = "Lighting Level {W}";
            outputdescription[5] = "Watts per Zone Floor Area {W/m2}";
            outputdescription[6] = "Watts per Person {W/person}";
            outputdescription[7] = "Return Air Fraction";
            outputdescription[8] = "Fraction Radiant";
            outputdescription[9] = "Fraction Visible";
            outputdescription[10] = "Fraction Replaceable";
            outputdescription[11] = "End-Use Subcategory";
            outputdescription[12] = "Return Air Fraction Calculated from Plenum Temperature";
            outputdescription[13] = "Return Air Fraction Function of Plenum Temperature Coefficient 1";
            outputdescription[14] = "Return Air Fraction Function of Plenum Temperature Coefficient 2";
        }

        public void writeout(StreamWriter sw)
        {
            setoutputdata();
            sw.WriteLine("  Lights,");
            // Fourteen comma-terminated fields, then index 14 closed with a semicolon.
            for (int i = 0; i < 14; i++)
            {
                this.writestatement1(sw, i);
            }
            this.writestatement2(sw, 14);
        }

        /// <summary>
        /// Writes one field per line: five spaces, the value, a comma, then the label after "!-".
        /// writestatement2 differs only in using a semicolon to close the object.
        /// </summary>
        private void writestatement1(StreamWriter sw, int output)
        {
            sw.Write("     {0},", outputdata[output]);
            sw.WriteLine("          !- {0}", outputdescription[output]);
        }

        private void writestatement2(StreamWriter sw, int output)
        {
            sw.Write("     {0};", outputdata[output]);
            sw.WriteLine("          !- {0}", outputdescription[output]);
        }

        public void readin(StreamReader sr)
        {
            basicreadin br = new basicreadin();
            // Fifteen fields are read and fifteen written, so an object read here is written back
            // field for field, in the same order.
            inputdata = br.read(sr,15);
            setinput();
        }

        private void setinput()    
        {
            name = inputdata[0];
            Zonename = inputdata[1];
            schedulename = inputdata[2];

            // Accepts two casings for each choice. An
            // unmatched value keeps the previous lightingcalc.
            if (inputdata[3] == "LightingLevel" || inputdata[3] == "LIGHTINGLEVEL")
            {
                lightingcalc = 0;
            }
            else if (inputdata[3] == "Watts/Area" || inputdata[3] == "WATTS/AREA")
            {
                lightingcalc = 1;
            }
            else if (inputdata[3] == "Watts/Person" || inputdata[3] == "WATTS/PERSON")
            {
                lightingcalc = 2;
            }

            // All three level fields are parsed whatever lightingcalc is. Only the one that
            // matches lightingcalc is written back.
            lightinglevel = dd.doubleoutput(inputdata[4]);
            wattsperarea = dd.doubleoutput(inputdata[5]);
            wattsperperson = dd.doubleoutput(inputdata[6]);
            returnairfraction = dd.doubleoutput(inputdata[7]);
            fractionradiant = dd.doubleoutput(inputdata[8]);
            fractionvisible = dd.doubleoutput(inputdata[9]);
            fractionreplaceable = dd.doubleoutput(inputdata[10]);
            EndUsesubcategory = inputdata[11];
            
            // Three casings are accepted. Any other text leaves returnairfromplenumtemp unchanged,
            // which is 0 on a new object.
            if (inputdata[12] == "No" || inputdata[12] == "NO" || inputdata[12] == "no")
            {
                returnairfromplenumtemp = 0;
            }
            else if (inputdata[12] == "Yes" || inputdata[12] == "YES" || inputdata[12] == "yes")
            {
                returnairfromplenumtemp = 1;
            }

            // The two plenum-temperature coefficients are the last positions, 13 and 14, in both
            // the read and the written layout.
            coeff1 = dd.doubleoutput(inputdata[13]);
            coeff2 = dd.doubleoutput(inputdata[14]);

        }
    }
}
