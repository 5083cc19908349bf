/*
 * Holds the properties of one window shade layer and writes them as a WindowMaterial:Shade object.
 * writeout calls setoutputdata, which fills fifteen labels and value strings in parallel arrays.
 * It then passes the arrays to basicwriteout with 14, the index of the last field, so all fifteen
 * go to the writer.
 */
namespace EnergyPlusLibrary {
    using System.IO;

    public class EPwindowmaterialshade {
        /// <summary>
        /// Private, so only writeout reads it.
        /// </summary>
        private string objecttype = "WindowMaterial:Shade";
        /// <summary>
        /// With no constructor, name starts as null and every numeric field starts at 0, not the
        /// -999 unset marker the other material classes use.
        /// </summary>
        public string name;
        public double solartransmittance;
        public double solarreflectance;
        public double visibletransmittance;
        public double visiblereflectance;
        public double thermalhemiemissivity;
        public double thermaltransmittance;
        public double thickness;
        public double conductivity;
        public double shadetoglassdistance;
        public double topopening;
        public double bottomopening;
        public double leftopening;
        public double rightopening;
        public double airflow;
        /// <summary>
        /// Both arrays are private and rebuilt on each writeout, so callers set the public fields
        /// rather than these.
        /// </summary>
        private string[] outputdata = new string[15];
        private string[] outputdescription = new string[15];

        /// <summary>
        /// sets up the output data to be written
        /// </summary>
        private void setoutputdata() {

            doubledecision converttostring = new doubledecision();

            // Labels are set before values here; only the matching index matters, e.g. index 9
            // pairs "Shade to Glass Distance" with shadetoglassdistance.
            this.outputdescription[0] = "Name";
            this.outputdescription[1] = "Solar Transmittance";
            this.outputdescription[2] = "Solar Reflectance";
            this.outputdescription[3] = "Visible Transmittance";
            this.outputdescription[4] = "Visible Reflectance";
            this.outputdescription[5] = "Thermal Hemispherical Emissivity";
            this.outputdescription[6] = "Thermal Transmittance";
            this.outputdescription[7] = "Thickness";
            this.outputdescription[8] = "Conductivity";
            this.outputdescription[9] = "Shade to Glass Distance";
            this.outputdescription[10] = "Top Opening Multiplier";
            this.outputdescription[11] = "Bottom Opening Multiplier";
            this.outputdescription[12] = "Left-Side Opening Multiplier";
            this.outputdescription[13] = "Right-Side Opening Multiplier";
            this.outputdescription[14] = "Airflow Permeability";

            this.outputdata[0] = this.name;
            this.outputdata[1] = converttostring.stringoutput(this.solartransmittance);
            this.outputdata[2] = converttostring.stringoutput(this.solarreflectance);
            this.outputdata[3] = converttostring.stringoutput(this.visibletransmittance);
            this.outputdata[4] = converttostring.stringoutput(this.visiblereflectance);
            this.outputdata[5] = converttostring.stringoutput(this.thermalhemiemissivity);
            this.outputdata[6] = converttostring.stringoutput(this.thermaltransmittance);
            this.outputdata[7] = converttostring.stringoutput(this.thickness);
            this.outputdata[8] = converttostring.stringoutput(this.conductivity);
            this.outputdata[9] = converttostring.stringoutput(this.shadetoglassdistance);
            this.outputdata[10] = converttostring.stringoutput(this.topopening);
            this.outputdata[11] = converttostring.stringoutput(this.bottomopening);
            this.outputdata[12] = converttostring.stringoutput(this.leftopening);
            this.outputdata[13] = converttostring.stringoutput(this.rightopening);
            this.outputdata[14] = converttostring.stringoutput(this.airflow);

        } // setoutputdata

        /// <summary>
        /// writeout method to write data
        /// </summary>
        /// <param name="sw"></param>
        public void writeout(StreamWriter sw) {

			setoutputdata();
			
			basicwriteout usewrite = new basicwriteout();
			
			// 14 is the last index of the fifteen-entry arrays.
			usewrite.write(sw, this.objecttype, 14, this.outputdata, this.outputdescription);
        } // writeout

    } // epwindowmaterialshade class

} // namespace
