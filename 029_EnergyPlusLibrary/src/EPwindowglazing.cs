/*
 * Holds the optical and thermal properties of one glass pane and writes them as a
 * WindowMaterial:Glazing object. writeout calls setoutputdata to fill sixteen value strings and
 * their labels in parallel arrays. It then passes both arrays to basicwriteout with 15 as the last
 * index, so every field is handed on. Numeric properties start at -999 to mark values that were
 * not given, and the two enum-backed integers are printed by their enum names.
 */
namespace EnergyPlusLibrary {
    using System;
    using System.IO;

    public class EPwindowglazing {
        public string objecttype = "WindowMaterial:Glazing";
        public int totaldata = 16;
        public string name;
        /// <summary>
        /// Index into opticaldatatype; the default 0 is SpectralAverage.
        /// </summary>
        public int opticaldata;
        public string spectraldataset;
        public double thickness;
        public double solartransmittance;
        public double frontsidesolarreflect;
        public double backsidesolarreflect;
        public double visibletransmittance;
        public double frontvisiblereflect;
        public double backvisiblereflect;
        public double infraredtransmittance;
        public double frontinfraredemissivity;
        public double backinfraredemissivity;
        public double conductivity;
        public double dirtcorrect;
        /// <summary>
        /// Index into diffusedecision; the default 2 (BLANK) prints as an empty field.
        /// </summary>
        public int solardiffuse;
        /// <summary>
        /// Value text and labels share the indexes 0 to 15, in field order.
        /// </summary>
        public string[] outputdata = new string[16];
        public string[] outputdescription = new string[16];
        public int finalentry;

        public enum opticaldatatype {
            SpectralAverage,
            Spectral
        };

        public enum diffusedecision {
            No,
            Yes,
            BLANK
        }


        /// <summary>
        /// constructor
        /// </summary>
        public EPwindowglazing() {
            this.name = "";
            this.opticaldata = 0;
            this.spectraldataset = "";
            // -999 is the unset marker for every numeric property here.
            this.thickness = -999;
            this.solartransmittance = -999;
            this.frontsidesolarreflect = -999;
            this.backsidesolarreflect = -999;
            this.visibletransmittance = -999;
            this.frontvisiblereflect = -999;
            this.backvisiblereflect = -999;
            this.infraredtransmittance = -999;
            this.frontinfraredemissivity = -999;
            this.backinfraredemissivity = -999;
            this.conductivity = -999;
            this.dirtcorrect = -999;
            this.solardiffuse = 2;
        }

        /// <summary>
        /// to set the output data
        /// </summary>
        private void setoutputdata() {

            doubledecision converttostring = new doubledecision();

            this.outputdata[0] = this.name;
            // The enum cast prints the member name, e.g. 1 becomes "Spectral"; a value outside the
            // enum prints as its number.
            this.outputdata[1] = ((opticaldatatype)this.opticaldata).ToString();
            this.outputdata[2] = this.spectraldataset;
            this.outputdata[3] = converttostring.stringoutput(this.thickness);
            this.outputdata[4] = converttostring.stringoutput(this.solartransmittance);
            this.outputdata[5] = converttostring.stringoutput(this.frontsidesolarreflect);
            this.outputdata[6] = converttostring.stringoutput(this.backsidesolarreflect);
            this.outputdata[7] = converttostring.stringoutput(this.visibletransmittance);
            this.outputdata[8] = converttostring.stringoutput(this.frontvisiblereflect);
            this.outputdata[9] = converttostring.stringoutput(this.backvisiblereflect);
            this.outputdata[10] = converttostring.stringoutput(this.infraredtransmittance);
            this.outputdata[11] = converttostring.stringoutput(this.frontinfraredemissivity);
            this.outputdata[12] = converttostring.stringoutput(this.backinfraredemissivity);
            this.outputdata[13] = converttostring.stringoutput(this.conductivity);
            this.outputdata[14] = converttostring.stringoutput(this.dirtcorrect);

            string tempstring;
            // BLANK's name is replaced by an empty string, so the Solar Diffusing field is written
            // with no value; "No" and "Yes" pass through unchanged.
            tempstring = ((diffusedecision)this.solardiffuse).ToString();
            if (tempstring == "BLANK") {
                tempstring = "";
            }
            this.outputdata[15] = tempstring;

            this.outputdescription[0] = "Name";
            this.outputdescription[1] = "Optical Data Type";
            this.outputdescription[2] = "Window Glass Spectral Data Set Name";
            this.outputdescription[3] = "Thickness {m}";
            this.outputdescription[4] = "Solar Transmittance at Normal Incidence";
            this.outputdescription[5] = "Front Side Solar Reflectance at Normal Incidence";
            this.outputdescription[6] = "Back Side Solar Reflectance at Normal Incidence";
            this.outputdescription[7] = "Visible Transmittance at Normal Incidence";
            this.outputdescription[8] = "Front Side Visible Reflectance at Normal Incidence";
            this.outputdescription[9] = "Back Side Visible Reflectance at Normal Incidence";
            this.outputdescription[10] = "Infrared Transmittance at Normal Incidence";
            this.outputdescription[11] = "Front Side Infrared Hemispherical Emissivity";
            this.outputdescription[12] = "Back Side Infrared Hemispherical Emissivity";
            this.outputdescription[13] = "Conductivity {W/m-K}";
            this.outputdescription[14] = "Dirt Correction Factor for Solar and Visible Transmittance";
            this.outputdescription[15] = "Solar Diffusing";

            for (int i = 15; i >= 0; i--) {
                if (outputdata[i] != "") {
                    finalentry = i;
                }
            }
        }

        /// <summary>
        /// this sets the optional data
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

        /// <summary>
        /// writeout method to write data
        /// </summary>
        /// <param name="sw"></param>
        public void writeout(StreamWriter sw) {

			setoutputdata();
			
			basicwriteout usewrite = new basicwriteout();
			
			// 15 is the index of the last field, Solar Diffusing, so the writer gets all sixteen
			// entries even when trailing ones are empty. The gas class works differently: it
			// passes the index of its last non-empty field.
			usewrite.write(sw, this.objecttype, 15, this.outputdata, this.outputdescription);

        } // writeout

        /// <summary>
        /// write statement for the first "x" lines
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


    }
}
