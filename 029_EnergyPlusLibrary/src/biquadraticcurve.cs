/*
 * Writes a Curve:Biquadratic object. setoutput fills 13 labels and 13 values from the name, the
 * six coefficients and the minimum and maximum limits for x, y and the curve output. writeout
 * sends them through basicwriteout with 12 as the last index. Values go through doubledecision, so
 * a -999 limit is written as an empty field.
 */
using System.IO;

namespace EnergyPlusLibrary
{
    public class biquadraticcurve
    {
        public string name;
        /// <summary>
        /// The coefficient order is constant, x, x², y, y², x·y, matching labels 1 to 6; for
        /// example, coeffs[5] goes to slot 6.
        /// </summary>
        public double[] coeffs = new double[6];
        /// <summary>
        /// Each limits array is stored as [minimum, maximum], and the three pairs fill slots 7 to
        /// 12 in the order x, y, then output.
        /// </summary>
        public double[] xlimits = new double[2];
        public double[] ylimits = new double[2];
        public double[] flimits = new double[2];

        string[] outputdata = new string[13];
        string[] outputdescription = new string[13];

        private void setoutput() {
            outputdescription[0] = "Name";
            outputdescription[1] = "Coefficient1 Constant";
            outputdescription[2] = "Coefficient2 x";
            outputdescription[3] = "Coefficient3 x**2";
            outputdescription[4] = "Coefficient4 y";
            outputdescription[5] = "Coefficient5 y**2";
            outputdescription[6] = "Coefficient6 x*y";
            outputdescription[7] = "Minimum Value of x";
            outputdescription[8] = "Maximum Value of x";
            outputdescription[9] = "Minimum Value of y";
            outputdescription[10] = "Maximum Value of y";
            outputdescription[11] = "Minimum Curve Output";
            outputdescription[12] = "Maximum Curve Output";

            doubledecision output = new doubledecision();
            outputdata[0] = name;
            outputdata[1] = output.stringoutput(coeffs[0]);
            outputdata[2] = output.stringoutput(coeffs[1]);
            outputdata[3] = output.stringoutput(coeffs[2]);
            outputdata[4] = output.stringoutput(coeffs[3]);
            outputdata[5] = output.stringoutput(coeffs[4]);
            outputdata[6] = output.stringoutput(coeffs[5]);
            outputdata[7] = output.stringoutput(xlimits[0]);
            outputdata[8] = output.stringoutput(xlimits[1]);
            outputdata[9] = output.stringoutput(ylimits[0]);
            outputdata[10] = output.stringoutput(ylimits[1]);
            outputdata[11] = output.stringoutput(flimits[0]);
            outputdata[12] = output.stringoutput(flimits[1]);
        }

        public void writeout(StreamWriter sw) {
            setoutput();
            basicwriteout output = new basicwriteout();

            // 12 is the index of the last of the 13 slots.
            output.write(sw, "Curve:Biquadratic", 12, outputdata, outputdescription);
        }


    }
}
