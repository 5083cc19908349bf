/*
 * Holds a Sizing:Parameters record of three numbers and converts it to and from three string slots
 * through basicreadin and basicwriteout. The defaults are a heating factor of 4, a cooling factor
 * of 3 and 1 timestep. All three fields are doubles, so each one passes through doubledecision in
 * both directions.
 */
namespace EnergyPlusLibrary
{
    public class EPsizingparameters
    {
        public EPsizingparameters()
        {
            heatingsizefactor = 4;
            // sizingfactor is the cooling factor, since setoutput labels slot 1 "Cooling Sizing
            // Factor".
            sizingfactor = 3;
            timesteps = 1;
        }
        //methods
        private void setoutput()
        {
            doubledecision doubledecision = new doubledecision();
            outputdata[0] = doubledecision.stringoutput(heatingsizefactor);
            outputdata[1] = doubledecision.stringoutput(sizingfactor);
            outputdata[2] = doubledecision.stringoutput(timesteps);


            outputdescription[0] = "Heating Sizing Factor";
            outputdescription[1] = "Cooling Sizing Factor";
            outputdescription[2] = "Timesteps in Averaging Window";
       
      
        }
        private void setinput()
        {
            doubledecision doubledecision = new doubledecision();
            heatingsizefactor = doubledecision.doubleoutput(inputdata[0]);
            sizingfactor = doubledecision.doubleoutput(inputdata[1]);
            // Slot order 0, 1, 2 is heating, cooling, timesteps, matching setoutput.
            timesteps = doubledecision.doubleoutput(inputdata[2]);
        }
        public void writeout(System.IO.StreamWriter sw)
        {
            this.setoutput();
            basicwriteout basicwriteout = new basicwriteout();
            // Passes 2 for 3 slots, the count-minus-one value used throughout, while readin
            // requests 3.
            basicwriteout.write(sw, objecttype, 2, outputdata, outputdescription);
        }
        public void readin(System.IO.StreamReader sr)
        {
            basicreadin basicreadin = new basicreadin();
            inputdata = basicreadin.read(sr, 3);
            this.setinput();
        }

        //fields
        string objecttype = "Sizing:Parameters";
        string[] outputdata = new string[3];
        string[] outputdescription = new string[3];
        string[] inputdata = new string[3];
        //data variables
        public double heatingsizefactor;
        public double sizingfactor;
        public double timesteps;
    }
}
