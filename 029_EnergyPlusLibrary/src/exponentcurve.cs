/*
 * Holds a named three-coefficient curve with limits on x and on the output, and writes it through
 * basicwriteout under the class name Curve:Exponent. writeout first runs setoutput so that the
 * parallel value and label arrays reflect the current fields. It then hands both arrays, the class
 * name and a count to basicwriteout.write.
 */
using System.IO;

namespace EnergyPlusLibrary
{
    public class exponentcurve
    {
        public string name;                //input parameter (Alpha)
        public double coeff1;              //input parameter (Numeric)
        public double coeff2;              //input parameter (Numeric)
        public double coeff3;              //input parameter (Numeric)
        public double minx;                //input parameter (Numeric)
        public double maxx;                //input parameter (Numeric)
        /// <summary>
        /// Declared maximum before minimum, but setoutput writes minf to slot 6 and maxf to slot 7
        /// to match the label order.
        /// </summary>
        public double maxf;                //input parameter (Numeric)
        public double minf;                //input parameter (Numeric)

        private string[] outputdata = new string[8];
        private string[] outputdescription = new string[8];

        private void setoutput()
        {
            outputdescription[0] = "Name";
            outputdescription[1] = "Coefficient1 Constant";
            outputdescription[2] = "Coefficient2 Constant";
            outputdescription[3] = "Coefficient3 Constant";
            outputdescription[4] = "Minimum Value of x";
            outputdescription[5] = "Maximum Value of x";
            outputdescription[6] = "Minimum Curve Output";
            outputdescription[7] = "Maximum Curve Output";

            // All seven numbers share one formatter instance; only the name is copied as text.
            doubledecision ddobject = new doubledecision();

            outputdata[0] = name;
            outputdata[1] = ddobject.stringoutput(coeff1);
            outputdata[2] = ddobject.stringoutput(coeff2);
            outputdata[3] = ddobject.stringoutput(coeff3);
            outputdata[4] = ddobject.stringoutput(minx);
            outputdata[5] = ddobject.stringoutput(maxx);
            outputdata[6] = ddobject.stringoutput(minf);
            outputdata[7] = ddobject.stringoutput(maxf);
        }

        public void writeout(StreamWriter sw)
        {
            setoutput();

            string classname = "Curve:Exponent";
            int count = 7;
            basicwriteout output = new basicwriteout();
            output.write(sw, classname, count, outputdata, outputdescription);
        }
    }
}
