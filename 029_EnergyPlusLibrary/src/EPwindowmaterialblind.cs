using System;
using System.IO;

namespace EnergyPlusLibrary
{
    /// <summary>
    /// Container and methods for materials associated with window shading devices.
    /// </summary>
    public class EPwindowmaterialblind
    {
        #region ENUMERATIONS

        /// <summary>
        /// Blind material types
        /// </summary>
        public enum slattypes { Horizontal, Vertical, Blank }

        #endregion

        #region STRUCTURE MEMBERS

        /// <summary>
        /// Material Name:							
        /// </summary>
        public string name;

        /// <summary>
        /// Slat Orientation:							
        /// </summary>
        public int slatorientation;

        /// <summary>
        /// Slat Width: 						
        /// </summary>
        public double slatwidth;

        /// <summary>
        /// Slat Separation: 						
        /// </summary>
        public double slatseparation;

        /// <summary>
        /// Slat Thickness: 						
        /// </summary>
        public double slatthickness;

        /// <summary>
        /// Slat Angle: 						
        /// </summary>
        public double slatangle;

        /// <summary>
        /// Slat Conductivity: 						
        /// </summary>
        public double slatconductivity;

        /// <summary>
        /// Slat Beam Solar Transmittance: 						
        /// </summary>
        public double slatbeamsolartransmittance;

        /// <summary>
        /// Front Side Slat Beam Solar Reflectance: 						
        /// </summary>
        public double frontsidebeamsolarreflectance;

        /// <summary>
        /// Back Side Slat Beam Solar Reflectance: 						
        /// </summary>
        public double backsidebeamsolarreflectance;

        /// <summary>
        /// Slat Diffuse Solar Transmittance: 						
        /// </summary>
        public double slatdiffusesolartransmittance;

        /// <summary>
        /// Front Side Slat Diffuse Solar Reflectance: 						
        /// </summary>
        public double frontsidediffusesolarreflectance;

        /// <summary>
        /// Back Side Slat Diffuse Solar Reflectance: 						
        /// </summary>
        public double backsidediffusesolarreflectance;

        /// <summary>
        /// Slat Beam Visible Transmittance: 						
        /// </summary>
        public double slatbeamvisibletransmittance;

        /// <summary>
        /// Front Side Slat Beam Visible Reflectance: 						
        /// </summary>
        public double frontsidebeamvisiblereflectance;

        /// <summary>
        /// Back Side Slat Beam Visible Reflectance: 						
        /// </summary>
        public double backsidebeamvisiblereflectance;

        /// <summary>
        /// Slat Diffuse Visible Transmittance: 						
        /// </summary>
        public double diffusevisibletransmittance;

        /// <summary>
        /// Front Side Slat Diffuse Visible Reflectance: 						
        /// </summary>
        public double frontsidediffusevisiblereflectance;

        /// <summary>
        /// Back Side Slat Diffuse Visible Reflectance: 						
        /// </summary>
        public double backsidediffusevisiblereflectance;

        /// <summary>
        /// Slat Infrared Hemispherical Transmittance: 						
        /// </summary>
        public double infraredhemisphericaltransmittance;

        /// <summary>
        /// Front Side Slat Infrared Hemispherical Emissivity: 						
        /// </summary>
        public double frontsideinfraredhemiemissivity;

        /// <summary>
        /// Back Side Slat Infrared Hemispherical Emissivity: 						
        /// </summary>
        public double backsideinfraredhemiemissivity;

        /// <summary>
        /// Blind To Glass Distance: 						
        /// </summary>
        public double blindtoglassdistance;

        /// <summary>
        /// Blind Top Opening Multiplier: 						
        /// </summary>
        public double topopening;

        /// <summary>
        /// Blind Bottom Opening Multiplier: 						
        /// </summary>
        public double bottomopening;

        /// <summary>
        /// Blind Left Side Opening Multiplier: 						
        /// </summary>
        public double leftopening;

        /// <summary>
        /// Blind Right Side Opening Multiplier: 						
        /// </summary>
        public double rightopening;

        /// <summary>
        /// Minimum Slat Angle:
        /// </summary>
        public double minangle;

        /// <summary>
        /// Maximum Slat Angle:
        /// </summary>
        public double maxangle;

        #endregion

        #region METHODS
        /// <summary>
        /// Sets multidimensional arrays of outputdata and description data for filewriting.
        /// </summary>
        private void setoutputdata()
        {
            // Index 1 uses slattypes order: 0 Horizontal, 1 Vertical, 2 Blank. Unlike the shading
            // control class, 0 here is a real value, not blank, so a default int of 0 writes
            // "Horizontal".
            doubledecision test = new doubledecision();

            outputdata[0] = name;

            // Codes other than 0 to 2 leave outputdata[1] unchanged from the last call.
            if (slatorientation == 0)
            {
                outputdata[1] = "Horizontal";
            }
            else if (slatorientation == 1)
            {
                outputdata[1] = "Vertical";
            }
            else if (slatorientation == 2)
            {
                outputdata[1] = "";
            }

            // Slots 2 to 28 are the 27 numeric fields in the simulator's order for this object.
            // Moving one field shifts every later description out of step with its value.
            outputdata[2] = test.stringoutput(slatwidth);
            outputdata[3] = test.stringoutput(slatseparation);
            outputdata[4] = test.stringoutput(slatthickness);
            outputdata[5] = test.stringoutput(slatangle);
            outputdata[6] = test.stringoutput(slatconductivity);
            outputdata[7] = test.stringoutput(slatbeamsolartransmittance);
            outputdata[8] = test.stringoutput(frontsidebeamsolarreflectance);
            outputdata[9] = test.stringoutput(backsidebeamsolarreflectance);
            outputdata[10] = test.stringoutput(slatdiffusesolartransmittance);
            outputdata[11] = test.stringoutput(frontsidediffusesolarreflectance);
            outputdata[12] = test.stringoutput(backsidediffusesolarreflectance);
            outputdata[13] = test.stringoutput(slatbeamvisibletransmittance);
            outputdata[14] = test.stringoutput(frontsidebeamvisiblereflectance);
            outputdata[15] = test.stringoutput(backsidebeamvisiblereflectance);
            outputdata[16] = test.stringoutput(diffusevisibletransmittance);
            outputdata[17] = test.stringoutput(frontsidediffusevisiblereflectance);
            outputdata[18] = test.stringoutput(backsidediffusevisiblereflectance);
            outputdata[19] = test.stringoutput(infraredhemisphericaltransmittance);
            outputdata[20] = test.stringoutput(frontsideinfraredhemiemissivity);
            outputdata[21] = test.stringoutput(backsideinfraredhemiemissivity);
            outputdata[22] = test.stringoutput(blindtoglassdistance);
            outputdata[23] = test.stringoutput(topopening);
            outputdata[24] = test.stringoutput(bottomopening);
            outputdata[25] = test.stringoutput(leftopening);
            outputdata[26] = test.stringoutput(rightopening);
            outputdata[27] = test.stringoutput(minangle);
            outputdata[28] = test.stringoutput(maxangle);

            // Each description pairs with the outputdata entry at the same index, and the writer
            // emits them side by side.
            outputdescription[0] = "Name";
            outputdescription[1] = "Slat Orientation";
            outputdescription[2] = "Slat Width";
            outputdescription[3] = "Slat Separation";
            outputdescription[4] = "Slat Thickness";
            outputdescription[5] = "Slat Angle";
            outputdescription[6] = "Slat Conductivity";
            outputdescription[7] = "Slat Beam Solar Transmittance";
            outputdescription[8] = "Front Side Slat Beam Solar Reflectance";
            outputdescription[9] = "Back Side Slat Beam Solar Reflectance";
            outputdescription[10] = "Slat Diffuse Solar Transmittance";
            outputdescription[11] = "Front Side Slat Diffuse Solar Reflectance";
            outputdescription[12] = "Back Side Slat Difuse Solar Reflectance";
            outputdescription[13] = "Slat Beam Visible Transmittance";
            outputdescription[14] = "Front Side Slat Beam Visible Reflectance";
            outputdescription[15] = "Back Side Slat Beam Visible Reflectance";
            outputdescription[16] = "Slat Diffuse Visible Transmittance";
            outputdescription[17] = "Front Side Slat Diffuse Bisible Reflectance";
            outputdescription[18] = "Back Side Slat Diffuse Visible Reflectance";
            outputdescription[19] = "Slat Infrared Hemispherical Transmittance";
            outputdescription[20] = "Front Side Slat Infrared Hemispherical Emissivity";
            outputdescription[21] = "Back Side Slat Infrared Hemispherical Emissivity";
            outputdescription[22] = "Blind to Glass Distance";
            outputdescription[23] = "Blind Top Opening Multiplier";
            outputdescription[24] = "Blind Bottom Opening Multiplier";
            outputdescription[25] = "Blind Left Side Opening Multiplier";
            outputdescription[26] = "Blind Right Side Opening Multiplier";
            outputdescription[27] = "Minimum Slat Angle";
            outputdescription[28] = "Maximum Slat Angle";
        }

        /// <summary>
        /// Writes objecttype and member data to IDF file. Requires an open StreamWriter object.
        /// </summary>
        /// <param name="sw"></param>
        public void writeout(StreamWriter sw)
        {
            setoutputdata();
            basicwriteout test = new basicwriteout();
            // 28 is passed with 29-slot arrays, the same one-less pattern as the other writers.
            // basicwriteout decides how it is used, so keep it one below the array length.
            test.write(sw, objecttype, 28, outputdata, outputdescription);
        }
        #endregion

        #region DATA
        /// <summary>
        /// Object type as identified in IDF reference manual.
        /// </summary>
        private string objecttype = "WindowMaterial:Blind";

        /// <summary>
        /// Holds data to write out to an IDF file.
        /// </summary>
        private string[] outputdata = new string[29];

        /// <summary>
        /// Holds description data to write out to an IDF file.
        /// </summary>
        private string[] outputdescription = new string[29];
        #endregion
    }
}
