using System;
using System.IO;

namespace EnergyPlusLibrary
{
    /// <summary>
    /// Container and methods for materials associated with screen shading devices
    /// </summary>
    public class EPwindowmaterialscreen
    {
        #region ENUMERATIONS

        /// <summary>
        /// Reflected beam transmission method.
        /// </summary>
        public enum methodtypes { ModelAsDiffuse, DoNotModel, ModelAsDirectBeam, Blank }

        #endregion

        #region STRUCTURE MEMBERS
        /// <summary>
        /// Material Name:     						
        /// </summary>
        public string name;

        /// <summary>
        /// Reflected Beam Transmittance Accounting Method in enumeration:              
        /// </summary>
        public int method;

        /// <summary>
        /// Diffuse Solar Reflectance:              
        /// </summary>
        public double diffusesolarreflectance;

        /// <summary>
        /// Diffuse Visible Reflectance:              
        /// </summary>
        public double diffusevisiblereflectance;

        /// <summary>
        /// Thermal Hemispherical Emissivity:              
        /// </summary>
        public double thermalhemiemissivity;

        /// <summary>
        /// Conductivity:              
        /// </summary>
        public double conductivity;

        /// <summary>
        /// Screen Material Spacing:              
        /// </summary>
        public double screenmaterialspacing;

        /// <summary>
        /// Screen Material Diameter:              
        /// </summary>
        public double screenmaterialdiameter;

        /// <summary>
        /// Screen to Glass Distance:              
        /// </summary>
        public double screenglassdistance;

        /// <summary>
        /// Top Opening Multiplier:              
        /// </summary>
        public double topopening;

        /// <summary>
        /// Bottom Opening Multiplier:              
        /// </summary>
        public double bottomopening;

        /// <summary>
        /// Left Side Opening Multiplier:              
        /// </summary>
        public double leftopening;

        /// <summary>
        /// Right Side Opening Multiplier:              
        /// </summary>
        public double rightopening;

        /// <summary>
        /// Angle of Resolution for Screen Transmittance Output Map:              
        /// </summary>
        public int resolution;

        #endregion

        #region METHODS
        /// <summary>
        /// Sets multidimensional arrays of outputdata and description data for filewriting.
        /// </summary>
        private void setoutputdata()
        {
            doubledecision test = new doubledecision();

            outputdata[0] = name;

            // The method codes follow methodtypes order: 0 ModelAsDiffuse, 1 DoNotModel, 2
            // ModelAsDirectBeam, 3 Blank. The default of 0 writes "ModelAsDiffuse", not a blank.
            if (method == 0)
            {
                outputdata[1] = "ModelAsDiffuse";
            }
            else if (method == 1)
            {
                outputdata[1] = "DoNotModel";
            }
            else if (method == 2)
            {
                outputdata[1] = "ModelAsDirectBeam";
            }
            else if (method == 3)
            {
                outputdata[1] = "";
            }

            outputdata[2] = test.stringoutput(diffusesolarreflectance);
            outputdata[3] = test.stringoutput(diffusevisiblereflectance);
            outputdata[4] = test.stringoutput(thermalhemiemissivity);
            outputdata[5] = test.stringoutput(conductivity);
            outputdata[6] = test.stringoutput(screenmaterialspacing);
            outputdata[7] = test.stringoutput(screenmaterialdiameter);
            outputdata[8] = test.stringoutput(screenglassdistance);
            outputdata[9] = test.stringoutput(topopening);
            outputdata[10] = test.stringoutput(bottomopening);
            outputdata[11] = test.stringoutput(leftopening);
            outputdata[12] = test.stringoutput(rightopening);
            // resolution is an int, so it skips doubledecision and is written with
            // Convert.ToString. No -999 marker handling applies to it.
            outputdata[13] = System.Convert.ToString(resolution);

            outputdescription[0] = "Name";
            outputdescription[1] = "Reflected Beam Transmittance Accounting Method";
            outputdescription[2] = "Diffuse Solar Reflectance";
            outputdescription[3] = "Diffuse Visible Reflectance";
            outputdescription[4] = "Thermal Hemispherical Emissivity";
            outputdescription[5] = "Conductivity";
            outputdescription[6] = "Screen Material Spacing";
            outputdescription[7] = "Screen Material Diameter";
            outputdescription[8] = "Screen to Glass Distance";
            outputdescription[9] = "Top Opening Multiplier";
            outputdescription[10] = "Bottom Opening Multiplier";
            outputdescription[11] = "Left Side Opening Multiplier";
            outputdescription[12] = "Right Side Opening Multiplier";
            outputdescription[13] = "Angle of Resolution for Screen Transmittance Output Map";
        }

        /// <summary>
        /// Writes objecttype and member data to IDF file. Requires an open StreamWriter object.
        /// </summary>
        /// <param name="sw"></param>
        public void writeout(StreamWriter sw)
        {
            setoutputdata();
            basicwriteout test = new basicwriteout();
            // 13 goes with 14-slot arrays, matching the one-less count used by the other writers.
            test.write(sw, objecttype, 13, outputdata, outputdescription);
        }
        #endregion

        #region DATA

        /// <summary>
        /// Holds description data to write out to an IDF file.
        /// </summary>
        private string[] outputdescription = new string[14];

        /// <summary>
        /// Holds data to write out to an IDF file.
        /// </summary>
        private string[] outputdata = new string[14];

        /// <summary>
        /// Object type as identified in IDF reference manual.
        /// </summary>
        private string objecttype = "WindowMaterial:Screen";

        #endregion
    }
}
