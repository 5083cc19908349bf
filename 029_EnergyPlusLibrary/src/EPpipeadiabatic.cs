/*
 * Holds a Pipe:Adiabatic object's name and its two node names. writeout has setoutput copy the
 * fields and their labels into three-slot arrays, then writes them as one object through
 * basicwriteout.
 */
using System.IO;
 
namespace EnergyPlusLibrary
{
    public class EPpipeadiabatic
    {
        public string name;
        public string inletnode;
        public string outletnode;
        
        private void setoutput()
        {
            outputdescription[0] = "Name";
            outputdescription[1] = "Inlet Node Name";
            outputdescription[2] = "Outlet Node Name";

            outputdata[0] = name;
            outputdata[1] = inletnode;
            outputdata[2] = outletnode;

        }

        public void writeout(StreamWriter sw)
        {
            setoutput();
            basicwriteout bwo = new basicwriteout(); 
            // 2 is the index of the last of the three fields filled in setoutput.
            bwo.write(sw, objecttype, 2, outputdata, outputdescription);
        }
        /// <summary>
        /// Field initializers run before any method, so declaring these after writeout still leaves
        /// the arrays ready when setoutput runs.
        /// </summary>
        private string objecttype = "Pipe:Adiabatic";
        private string[] outputdata = new string[3];
        private string[] outputdescription = new string[3];

    }
}
