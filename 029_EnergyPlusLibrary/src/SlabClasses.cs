/*
 * Holds three input sections for a slab-on-grade model, each with constructor defaults and the
 * same write and read cycle. writeout formats the fields into strings, mostly through
 * doubledecision, and passes them with their descriptions and the section name to basicwriteout.
 * readin takes a fixed number of strings from basicreadin and parses them back into the fields.
 * The section names repeat names used by the basement classes, but these are separate types with
 * their own defaults and slot layouts.
 */
using System.Linq;
namespace EnergyPlusLibrary
{
    /// <summary>
    /// Insulation section of five numbers; slot 4, the vertical-insulation flag Ivins, is kept as a
    /// double and goes through doubledecision rather than being written as True or False.
    /// </summary>
    public class SlabInsulation
    {
        public double Rins;
        public double Dins;
        public double Rvins;
        public double Zvins;
        public double Ivins;
        private string objecttype = "Insulation";
        private string[] outputdata = new string[5];
        private string[] outputdescription = new string[5];
        private string[] inputdata = new string[5];
        public SlabInsulation()
        {
            Rins = 0;
            Dins = 0;
            Rvins = 2;
            Zvins = 2;
            Ivins = 1;
        }
        public void writeout(System.IO.StreamWriter sw)
        {
            setoutput();
            basicwriteout bo = new basicwriteout();
            // 4 is the last index of the five-entry arrays.
            bo.write(sw, objecttype,4, outputdata, outputdescription);
        }
        public void readin(System.IO.StreamReader sr)
        {
            basicreadin bi =  new basicreadin();
            inputdata= bi.read(sr, 5);
            setinput();
        }
        private void setoutput()
        {
            outputdescription[0] = "RINS: R value of under slab insulation {m2-K/W}";
            outputdescription[1] = "DINS: Width of strip of under slab insulation {m}";
            outputdescription[2] = "RVINS: R value of vertical insulation {m2-K/W}";
            outputdescription[3] = "ZVINS: Depth of vertical insulation {m}";
            outputdescription[4] = "IVINS: Flag: Is there vertical insulation";
            doubledecision dd = new doubledecision();
            outputdata[0] = dd.stringoutput(Rins);
            outputdata[1] = dd.stringoutput(Dins);
            outputdata[2] = dd.stringoutput(Rvins);
            outputdata[3] = dd.stringoutput(Zvins);
            outputdata[4] = dd.stringoutput(Ivins);
        }
        private void setinput()
        {
            doubledecision dd = new doubledecision();
            // Slot order matches setoutput: under-slab R value and width, then vertical R value,
            // depth and flag.
            Rins= dd.doubleoutput(inputdata[0]);
            Dins = dd.doubleoutput(inputdata[1]);
            Rvins= dd.doubleoutput(inputdata[2]);
            Zvins = dd.doubleoutput(inputdata[3]);
            Ivins = dd.doubleoutput(inputdata[4]);
        }
    }
    /// <summary>
    /// Equivalent-slab section; it writes the flag as upper-case TRUE or FALSE but reads any of
    /// three spellings of each.
    /// </summary>
    public class SlabEquivSlab
    {
        public double apratio;
        public int equivsizing;
        private string objecttype = "EquivSlab";
        private string[] outputdata = new string[2];
        private string[] outputdescription = new string[2];
        private string[] inputdata = new string[2];

        public SlabEquivSlab()
        {
            apratio = 10.0;
            equivsizing = 1;
        }
        public void writeout(System.IO.StreamWriter sw)
        {
            setoutput();
            basicwriteout bo = new basicwriteout();
            bo.write(sw, objecttype,1, outputdata, outputdescription);
        }
        public void readin(System.IO.StreamReader sr)
        {
            basicreadin bi = new basicreadin();
            inputdata = bi.read(sr, 2);
            setinput();
        }
        private void setoutput()
        {
            doubledecision dd = new doubledecision();
            outputdata[0] = dd.stringoutput(apratio);
            // Only 0 and 1 produce text; other values leave outputdata[1] as it was.
            if (equivsizing == 0)
            {
                outputdata[1] = "FALSE";
            }
            else if (equivsizing == 1)
            {
                outputdata[1] = "TRUE";
            }
            outputdescription[0] = "APRatio: The area to perimeter ratio for this slab {m}";
            outputdescription[1] = "EquivSizing";
        }
        private void setinput()
        {
            doubledecision dd = new doubledecision();
            apratio = dd.doubleoutput(inputdata[0]);
            // Unrecognised text keeps equivsizing at its previous value.
            if (inputdata[1] == "FALSE" || inputdata[1] == "False" || inputdata[1] == "false")
            {
                equivsizing = 0;
            }
            else if (inputdata[1] == "TRUE" || inputdata[1] == "True" || inputdata[1] == "true")
            {
                equivsizing = 1;
            }
        }
        
    }
    /// <summary>
    /// Grid section with slab depth, horizontal clearance and depth below the slab, stored in that
    /// order in slots 0, 1 and 2.
    /// </summary>
    public class SlabEquivAutoGrid
    {
        public double slabdepth;
        public double clearance;
        public double zclearance;
        private string objecttype = "EquivAutoGrid";
        private string[] outputdata= new string[3];
        private string[] outputdescription= new string[3];
        private string[] inputdata = new string[3];
        public SlabEquivAutoGrid()
        {
            slabdepth = 0.1;
            clearance = 15.0;
            zclearance = 10.0;
        }
        public void writeout(System.IO.StreamWriter sw)
        {
            setoutput();
            basicwriteout bo = new basicwriteout();
            // 2 is the last index of the three-entry arrays.
            bo.write(sw, objecttype, 2,outputdata, outputdescription);
        }
        public void readin(System.IO.StreamReader sr)
        {
            basicreadin bi = new basicreadin();
            inputdata= bi.read(sr, 3);
            setinput();
        }
        private void setoutput()
        {
            outputdescription[0] = "SLABDEPTH: Thickness of slab on grade {m}";
            outputdescription[1] = "CLEARANCE: Distance from edge of slab to domain edge {m}";
            outputdescription[2] = "ZCLEARANCE: Depth of region below slab, m";
            doubledecision dd = new doubledecision();
            outputdata[0] = dd.stringoutput(slabdepth);
            outputdata[1] = dd.stringoutput(clearance);
            outputdata[2] = dd.stringoutput(zclearance);
        }
        private void setinput()
        {
            doubledecision dd = new doubledecision();
            slabdepth = dd.doubleoutput(inputdata[0]);
            clearance = dd.doubleoutput(inputdata[1]);
            zclearance = dd.doubleoutput(inputdata[2]);
        }
    }
}
