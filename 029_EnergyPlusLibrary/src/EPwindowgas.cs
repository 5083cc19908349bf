/*
 * Holds the settings of one gas layer in a window and writes them as a WindowMaterial:Gas object.
 * writeout first runs setoutputdata, which turns each field into text in outputdata next to its
 * label in outputdescription. It then finds the last non-empty field and hands both arrays to
 * basicwriteout. Numbers start at -999 to mark values that were not given.
 */
namespace EnergyPlusLibrary {
    using System;
    using System.IO;

    public class EPwindowgas {
        public string objecttype = "WindowMaterial:Gas";
        public string name;
        /// <summary>
        /// Index into gastypes; 0, the constructor default, is Air.
        /// </summary>
        public int gastype;
        public double thickness;
        public double conductivitya;
        public double conductivityb;
        public double viscositya;
        public double viscosityb;
        public double specifica;
        public double specificb;
        public double molecularw;
        public int totaldata = 10; 
        public int finalentry; 
        /// <summary>
        /// outputdata and outputdescription are parallel: entry i of one is a value and entry i of
        /// the other is its label, so their orders must match.
        /// </summary>
        public string[] outputdata = new string[10];
        public string[] outputdescription = new string[10];

        public enum gastypes {
            Air,
            Argon,
            Krypton,
            Xenon,
            Custom
        };

        /// <summary>
        /// constructor
        /// </summary>
        public EPwindowgas() {
            this.name = "";
            this.gastype = 0;
            // -999 marks a property that was not set; setoutputdata turns each numeric field into
            // text through doubledecision.stringoutput.
            this.thickness = -999;
            this.conductivitya = -999;
            this.conductivityb = -999;
            this.viscositya = -999;
            this.viscosityb = -999;
            this.specifica = -999;
            this.specificb = -999;
            this.molecularw = -999;
        }

        /// <summary>
        /// to set the output data
        /// </summary>
        private void setoutputdata() {

            doubledecision converttostring = new doubledecision();

            outputdata[0] = this.name;
            // A gastype outside 0 to 4 has no enum name, and ToString then gives the number
            // itself, e.g. 7 prints as "7".
            outputdata[1] = ((gastypes)this.gastype).ToString();
            outputdata[2] = converttostring.stringoutput(this.thickness);
            outputdata[3] = converttostring.stringoutput(this.conductivitya);
            outputdata[4] = converttostring.stringoutput(this.conductivityb);
            outputdata[5] = converttostring.stringoutput(this.viscositya);
            outputdata[6] = converttostring.stringoutput(this.viscosityb);
            outputdata[7] = converttostring.stringoutput(this.specifica);
            outputdata[8] = converttostring.stringoutput(this.specificb);
            outputdata[9] = converttostring.stringoutput(this.molecularw);

            outputdescription[0] = "Name";
            outputdescription[1] = "Gas Type";
            outputdescription[2] = "Thickness {m}";
            outputdescription[3] = "Conductivity Coefficient A {W/m-K}";
            outputdescription[4] = "Conductivity Coefficient B {W/m-K2}";
            outputdescription[5] = "Viscosity Coefficient A {g/m-s}";
            outputdescription[6] = "Viscosity Coefficient B {g/m-s-K}";
            outputdescription[7] = "Specific Heat Coefficient A {J/kg-K}";
            outputdescription[8] = "Specific Heat Coefficient B {J/kg-K2}";
            outputdescription[9] = "Molecular Weight";

            for (int i = 9; i >= 0; i--) {
                if (outputdata[i] != "") {
                    finalentry = i;
                }
            }

        } // setoutputdata

        /// <summary>
        /// to setup the write statement
        /// </summary>
        /// <param name="sw"></param>
        /// <param name="output"></param>
        private void writestatement1(StreamWriter sw, int output) {

            sw.Write("     {0},", this.outputdata[output]);
            sw.WriteLine("          !- {0}", this.outputdescription[output]);
        } // writestatement1

        /// <summary>
        /// write statement for last statement
        /// </summary>
        /// <param name="sw"></param>
        /// <param name="output"></param>
        private void writestatement2(StreamWriter sw, int output) {
            sw.Write("     {0};", this.outputdata[output]);
            sw.WriteLine("          !- {0}", this.outputdescription[output]);
            sw.WriteLine();
        } // writestatement2


        /// <summary>
        /// writeout method to write data
        /// </summary>
        /// <param name="sw"></param>
        public void writeout(StreamWriter sw) {

            setoutputdata();
        
			// lastoutput ends as the highest index whose text is non-empty, or 0 if every entry is
			// empty. For example, if only molecular weight is empty, lastoutput is 8 instead of 9.
			int lastoutput = 0;
			for (int i = 0; i < 10; i++) {
				if (this.outputdata[i] != "") {
					lastoutput = i;
				}
			}
			
			basicwriteout usewrite = new basicwriteout();
			
			// objecttype gives the object line, and lastoutput is the index of the final field
			// passed to the writer.
			usewrite.write(sw, this.objecttype, lastoutput, this.outputdata, this.outputdescription);

        } // writeout

        /// <summary>
        /// This sets the optional data
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private string setoptionaldata(double input) {
            string output;
            if (input != -999) {
                output = input.ToString();
            } else {
                output = "";
            }
            return output;
        }

    } // epwindowgas
}
