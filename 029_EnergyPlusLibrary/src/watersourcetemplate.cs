/*
 * Defines EnergyPlus input objects for water-source systems, each keeping its field values in
 * public members along with an object type name. A private setoutput copies the values, numbers
 * formatted as text, into parallel data and description arrays. The classes with a writeout call
 * setoutput first, then pass both arrays, the type and a count to basicwriteout. The ground heat
 * exchanger adds a variable-length tail of G-function pairs after its fixed fields.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace EnergyPlusLibrary
{
    public class EPsetpointmanagerrabf
    {
        public string name;
        public string controlvariable;
        public string hvacloopname;
        public string tempsetpointschedulename;
        string objecttype = "SetpointManager:ReturnAirBypassFlow";
        string[] outputdata = new string[4];
        string[] outputdescription = new string[4];
        /// <summary>
        /// Index i of outputdata holds the value for the label at index i of outputdescription.
        /// </summary>
        void setoutput()
        {
            outputdescription[0] = "Name";
            outputdescription[1] = "Control Variable";
            outputdescription[2] = "HVAC Air Loop Name";
            outputdescription[3] = "Temperature Setpoint Schedule Name";
            outputdata[0] = name;
            outputdata[1] = controlvariable;
            outputdata[2] = hvacloopname;
            outputdata[3] = tempsetpointschedulename;
        }
    }
    /// <summary>
    /// Fields 0 to 21 are fixed, and G-function pairs follow from index 22.
    /// </summary>
    public class EPgroundhevertical
    {
        public string name;
        public string inletnode;
        public string outletnode;
        public double maxflowrate;
        public double nboreholes;
        public double boreholelength;
        public double boreholeradius;
        public double groundthermalconductivity;
        public double groundthemalheatcap;
        public double fluidspecificheat;
        public double groundtemp;
        public double designflowrate;
        public double groutthermalconductivity;
        public double pipethermalconductivity;
        public double fluidthermalconductivity;
        public double fluiddensity;
        public double fluidviscosity;
        public double pipeoutdiameter;
        public double utubedistance;
        public double pipethickness;
        public double maxlengthsimulation;
        public int ndatapairsg;
        /// <summary>
        /// Holds up to 100 pairs, so ndatapairsg must stay within 0 to 100. The 22 fixed fields
        /// plus 200 pair fields give the 222 slots of the output arrays.
        /// </summary>
        public double[] gfuncln = new double[100];
        public double[] gfuncg = new double[100];
        string objecttype = "GroundHeatExchanger:Vertical";
        string[] outputdata = new string[222];
        string[] outputdescription = new string[222];
        void setoutput()
        {
            outputdescription[0] = "Name";
            outputdescription[1] = "Inlet Node Name";
            outputdescription[2] = "Outlet Node Name";
            outputdescription[3] = "Maximum Flow Rate";
            outputdescription[4] = "Number of Bore Holes";
            outputdescription[5] = "Bore Hole Length";
            outputdescription[6] = "Bore Hole Radius";
            outputdescription[7] = "Ground Thermal Conductivity";
            outputdescription[8] = "Ground Thermal Heat Capacity";
            outputdescription[9] = "Fluid Specific Heat";
            outputdescription[10] = "Ground Temperature";
            outputdescription[11] = "Design Flow Rate";
            outputdescription[12] = "Grout Thermal Conductivity";
            outputdescription[13] = "Pipe Thermal Conductivity";
            outputdescription[14] = "Fluid Thermal Conductivity";
            outputdescription[15] = "Fluid Density";
            outputdescription[16] = "Fluid Viscosity";
            outputdescription[17] = "Pipe Out Diameter";
            outputdescription[18] = "U-Tube Distance";
            outputdescription[19] = "Pipe Thickness";
            outputdescription[20] = "Maximum Length of Simulation";
            outputdescription[21] = "Number of Data Pairs of G Function";
            // doubledecision.stringoutput turns each numeric member into the text stored in
            // outputdata.
            doubledecision dec1 = new doubledecision();
            outputdata[0] = name;
            outputdata[1] = inletnode;
            outputdata[2] = outletnode;
            outputdata[3] = dec1.stringoutput(maxflowrate);
            outputdata[4] = dec1.stringoutput(nboreholes);
            outputdata[5] = dec1.stringoutput(boreholelength);
            outputdata[6] = dec1.stringoutput(boreholeradius);
            outputdata[7] = dec1.stringoutput(groundthermalconductivity);
            outputdata[8] = dec1.stringoutput(groundthemalheatcap);
            outputdata[9] = dec1.stringoutput(fluidspecificheat);
            outputdata[10] = dec1.stringoutput(groundtemp);
            outputdata[11] = dec1.stringoutput(designflowrate);
            outputdata[12] = dec1.stringoutput(groutthermalconductivity);
            outputdata[13] = dec1.stringoutput(pipethermalconductivity);
            outputdata[14] = dec1.stringoutput(fluidthermalconductivity);
            outputdata[15] = dec1.stringoutput(fluiddensity);
            outputdata[16] = dec1.stringoutput(fluidviscosity);
            outputdata[17] = dec1.stringoutput(pipeoutdiameter);
            outputdata[18] = dec1.stringoutput(utubedistance);
            outputdata[19] = dec1.stringoutput(pipethickness);
            outputdata[20] = dec1.stringoutput(maxlengthsimulation);
            outputdata[21] = dec1.stringoutput(Convert.ToDouble(ndatapairsg));
            // Pair a lands at indices 2a+22 and 2a+23, so the first pair is at 22 and 23 and the
            // hundredth at 220 and 221. Labels are numbered from 1.
            for (int a = 0; a < ndatapairsg; a++)
            {
                outputdescription[2 * a + 22] = "G-Function Ln(T/Ts) Value " + (a + 1);
                outputdescription[2 * a + 23] = "G-Function G Value" + (a + 1);
                outputdata[2 * a + 22] = dec1.stringoutput(gfuncln[a]);
                outputdata[2 * a + 23] = dec1.stringoutput(gfuncg[a]);
            }
        }
        public void writeout(StreamWriter sw)
        {
            setoutput();
            basicwriteout bw = new basicwriteout();
            // The count passed is one less than the number of filled fields: 22 fixed fields plus
            // 2 per pair gives 22+2n fields, hence 2n+21. This matches the other writers here,
            // which pass 2 for three fields and 1 for two.
            bw.write(sw, objecttype, ndatapairsg * 2 + 21, outputdata, outputdescription);
        }
    }
    public class EPdualthermostatsetpoint
    {
        public string name;
        public string Heatingsetpointtempschedule;
        public string Coolingsetpointtempschedule;
        public string objecttype = "ThermostatSetpoint:DualSetpoint";
        string[] outputdata = new string[3];
        string[] outputdescription = new string[3];
        void setoutput()
        {
            outputdata[0] = name;
            outputdata[1] = Heatingsetpointtempschedule;
            outputdata[2] = Coolingsetpointtempschedule;
            outputdescription[0] = "Name";
            outputdescription[1] = "Heating Setpoint Temperature Schedule Name";
            outputdescription[2] = "Cooling Setpoint Temperature Schedule Name";
        }
        public void writeout(StreamWriter sw)
        {
            setoutput();
            basicwriteout bw = new basicwriteout();
            // The type name is passed as a literal equal to objecttype, and 2 covers the three
            // fields at indices 0 to 2.
            bw.write(sw, "ThermostatSetpoint:DualSetpoint", 2, outputdata, outputdescription);
        }

    }
    public class epheatingorcoolingthermostatsetpoint
    {
        public string name;
        public string tempschedule;
        public string ojbecttype = "ThermostatSetpoint:SingleHeatingOrCooling";
        string[] outputdata = new string[2];
        string[] outputdescription = new string[2];
        void setoutput()
        {
            outputdata[0] = name;
            outputdata[1] = tempschedule;
            outputdescription[0] = "Name";
            outputdescription[1] = "Setpoint Temperature Schedule Name";
        }
        public void writeout(StreamWriter sw)
        {
            setoutput();
            basicwriteout bw = new basicwriteout();
            // Count 1 covers the two fields at indices 0 and 1.
            bw.write(sw, ojbecttype, 1, outputdata, outputdescription);
        }
    }
    public class EPplantequipmentoperationuncontrolled
    {
        public string name;
        public string equipmentlistname;
        string objecttype = "PlantEquipmentOperation:Uncontrolled";
        string[] outputdescription = new string[2];
        string[] outputdata = new string[2];
        void setoutput()
        {
            outputdescription[0] = "Name";
            outputdescription[1] = "Equipment List Name";
            outputdata[0] = name;
            outputdata[1] = equipmentlistname;
        }
        public void writeout(StreamWriter sw)
        {
            setoutput();
            basicwriteout bw = new basicwriteout();
            // Count 1 covers Name and Equipment List Name.
            bw.write(sw, objecttype, 1, outputdata, outputdescription);
        }
    }
    public class airsystemselection
    {
        public airsystemselection()
        {

        }
       
    }
}
