/*
 * Defines the gas and electric heating coil objects. Each class copies its public fields into
 * fixed value slots with matching labels in setoutputdata. writeout runs that step, then passes
 * the arrays and object class to basicwriteout; heaterselection picks which of the two is written.
 */
using System.IO;
namespace EnergyPlusLibrary
{
    public class EPcoilheatinggas
    {
        public string objecttype = "Coil:Heating:Gas";
        public string name;
        public string availschedulename;
        public double gasburnerefficiency;
        /// <summary>
        /// Nominal capacity in watts, matching the {W} unit in its label.
        /// </summary>
        public double nomcap;
        public string airinletnode;
        public string airoutletnode;
        public string tempsetpointnodename;
        public double parasiticelecload;
        public string partloadfraccorrelationcurve;
        public double parasiticgasload;
        /// <summary>
        /// The arrays are public, so callers can inspect them after setoutputdata; writeout
        /// refreshes them first, so direct edits are lost on write.
        /// </summary>
        public string[] outputdata=new string[10];
        public string[] outputdescription=new string[10];
        /// <summary>
        /// Until this runs, every slot in both arrays is null.
        /// </summary>
        public void setoutputdata()
        {
            outputdata[0] = name;
            outputdata[1] = availschedulename;
            // Burner efficiency here and the two parasitic loads use plain ToString, so the
            // current thread culture sets the decimal separator. The nominal capacity instead goes
            // through doubledecision.stringoutput.
            outputdata[2] = gasburnerefficiency.ToString();
            doubledecision dec = new doubledecision();
            outputdata[3] = dec.stringoutput(nomcap);
            outputdata[4] = airinletnode;
            outputdata[5] = airoutletnode;
            outputdata[6] = tempsetpointnodename;
            outputdata[7] = parasiticelecload.ToString();
            outputdata[8] = partloadfraccorrelationcurve;
            outputdata[9] = parasiticgasload.ToString();
            outputdescription[0] = "Name";
            outputdescription[1] ="Availability Schedule Name";
            outputdescription[2] = "Gas Burner Efficiency";
            outputdescription[3] = "Nominal Capacity {W}";
            outputdescription[4] = "Air Inlet Node Name";
            outputdescription[5] = "Air Outlet Node Name";
            outputdescription[6] ="Temperature Setpoint Node Name";
            outputdescription[7] = "Parasitic Electric Load {W}";
            outputdescription[8] ="Part Load Fraction Correlation Curve Name";
            outputdescription[9] = "Parasitic Gas Load {W}";
        }
        public void writeout(StreamWriter sw)
        {
            setoutputdata();
            basicwriteout writer = new basicwriteout();
            // 9 is one less than the ten filled slots.
            writer.write(sw, "Coil:Heating:Gas", 9, outputdata, outputdescription);
        }
    }

    /// <summary>
    /// Electric variant with seven fields; unlike the gas coil, both of its numeric fields pass
    /// through doubledecision.stringoutput.
    /// </summary>
    public class EPcoilheatingelec
    {
        public string objecttype="Coil:Heating:Electric";
        public string name;
        public string availschedulename;
        public double efficiency;
        public double nomcap;
        public string airinletnode;
        public string airoutletnode;
        public string tempsetpointnodename;
        public string[] outputdata = new string[7];
        public string[] outputdescription = new string[7];
        public void setoutputdata()
        {
            outputdata[0] = name;
            outputdata[1] = availschedulename;
            doubledecision dec = new doubledecision();
            outputdata[2] = dec.stringoutput(efficiency);
            outputdata[3] = dec.stringoutput(nomcap);
            outputdata[4] = airinletnode;
            outputdata[5] = airoutletnode;
            outputdata[6] = tempsetpointnodename;
            outputdescription[0] = "Name";
            outputdescription[1] = "Availability Schedule Name";
            outputdescription[2] = "Efficiency";
            outputdescription[3]="Nominal Capacity {W}";
            outputdescription[4]="Air Inlet Node Name";
            outputdescription[5]="Air Outlet Node Name";
            outputdescription[6]="Temperature Setpoint Node Name";
        }
        public void writeout(StreamWriter sw)
        {
            setoutputdata();
            basicwriteout writer = new basicwriteout();
            // 6 is one less than the seven filled slots.
            writer.write(sw, "Coil:Heating:Electric", 6, outputdata, outputdescription);
        }
    }  
}
