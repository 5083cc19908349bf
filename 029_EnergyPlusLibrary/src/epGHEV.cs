/*
 * Holds the inputs of one ground heat exchanger object together with its g-function table and
 * flattens them into two parallel 222-entry string arrays of values and labels. The first 22 slots
 * carry the scalar fields, and from slot 22 on each g-function data pair takes two consecutive
 * slots, its Ln(T/Ts) value then its G value. Only ndatapairsofgfunction pairs are written, so the
 * tail of both arrays stays untouched when fewer than 100 pairs are used.
 */
using System;

namespace EnergyPlusLibrary
{
  /// <summary>
  /// Summary description for QEPEGHEV.
  /// </summary>
  
  public class epGHEV
  {
    // variables for full
    public double[] gfnlnval = new double[100];
    /// <summary>
    /// Paired by index with gfnlnval; pair i is written only when i is below ndatapairsofgfunction.
    /// </summary>
    public double[] gfngval = new double[100];
    // variables for partial
    public string name;
    public string inletnodename;
    public string outletnodename;
    public double maxflowrate;
    /// <summary>
    /// Written with Convert.ToString rather than doubledecision, as is ndatapairsofgfunction,
    /// because both are integers.
    /// </summary>
    public int nboreholes;
    public double boreholelength;
    public double boreholeradius;
    public double groundthermalconductivity;
    public double groundthermalheatcapacity;
    public double fluidspecificheat;
    public double groundtemperature;
    public double designflowrate;
    public double groutthermalconductivity;
    public double pipethermalconductivity;
    public double fluidthermalconductivity;
    public double fluiddensity;
    public double fluidviscosity;
    public double pipeoutdiameter;
    public double utubedistance;
    public double pipethickness;
    public double maximumlengthofsimulation;
    /// <summary>
    /// Controls how many table pairs setoutput writes; it must stay between 0 and 100, since 22 + 2
    /// * 100 is exactly the 222-entry array size and both source arrays hold 100 values. A value of
    /// 0 or less writes no pairs.
    /// </summary>
    public int ndatapairsofgfunction;
    
    /// <summary>
    /// 222 = 22 scalar slots + 2 slots for each of up to 100 pairs.
    /// </summary>
    private string[] outputdata=new string[222];
    private string[] outputdescription=new string[222];

    void setoutput()
    {
      doubledecision dd=new doubledecision();
      // gather data
      outputdata[0]=name;
      outputdata[1]=inletnodename;
      outputdata[2]=outletnodename;
      outputdata[3]=dd.stringoutput(maxflowrate);
      outputdata[4]=Convert.ToString(nboreholes);
      outputdata[5]=dd.stringoutput(boreholelength);
      outputdata[6]=dd.stringoutput(boreholeradius);
      outputdata[7]=dd.stringoutput(groundthermalconductivity);
      outputdata[8]=dd.stringoutput(groundthermalheatcapacity);
      outputdata[9]=dd.stringoutput(fluidspecificheat);
      outputdata[10]=dd.stringoutput(groundtemperature);
      outputdata[11]=dd.stringoutput(designflowrate);
      outputdata[12]=dd.stringoutput(groutthermalconductivity);
      outputdata[13]=dd.stringoutput(pipethermalconductivity);
      outputdata[14]=dd.stringoutput(fluidthermalconductivity);
      outputdata[15]=dd.stringoutput(fluiddensity);
      outputdata[16]=dd.stringoutput(fluidviscosity);
      outputdata[17]=dd.stringoutput(pipeoutdiameter);
      outputdata[18]=dd.stringoutput(utubedistance);
      outputdata[19]=dd.stringoutput(pipethickness);
      outputdata[20]=dd.stringoutput(maximumlengthofsimulation);
      outputdata[21]=Convert.ToString(ndatapairsofgfunction);
      // Pair i goes to slots 2i+22 and 2i+23; for example i = 2 writes gfnlnval[2] to slot 26 and
      // gfngval[2] to slot 27.
      for(int i=0;i<ndatapairsofgfunction;i++)
      {
        outputdata[2*i+22]=dd.stringoutput(gfnlnval[i]);
        outputdata[2*i+23]=dd.stringoutput(gfngval[i]);
      }

      // Output descriptions
      outputdescription[0]="Name";
      outputdescription[1]="Inlet Node Name";
      outputdescription[2]="Outlet Node Name";
      outputdescription[3]="Maximum Flow Rate";
      outputdescription[4]="Number of Bore Holes";
      outputdescription[5]="Bore Hole Length";
      outputdescription[6]="Bore Hole Radius";
      outputdescription[7]="Ground Thermal Conductivity";
      outputdescription[8]="Ground Thermal Heat Capacity";
      outputdescription[9]="Fluid Specific Heat";
      outputdescription[10]="Ground Temperature";
      outputdescription[11]="Design Flow Rate";
      outputdescription[12]="Grout Thermal Conductivity";
      outputdescription[13]="Pipe Thermal Conductivity";
      outputdescription[14]="Fluid Thermal Conductivity";
      outputdescription[15]="Fluid Density";
      outputdescription[16]="Fluid Viscosity";
      outputdescription[17]="Pipe Out Diameter";
      outputdescription[18]="U-Tube Distance";
      outputdescription[19]="Pipe Thickness";
      outputdescription[20]="Maximum Length of Simulation";
      outputdescription[21]="Number of Data Pairs of the G Function";
      for(int i=0;i<ndatapairsofgfunction;i++)
      {
        // Labels are numbered from 1, so slot 26 is "G-Function Ln(T/Ts) Value 3", matching the
        // data written for i = 2.
        outputdescription[2*i+22]="G-Function Ln(T/Ts) Value "+(i+1);
        outputdescription[2*i+23]="G-Function G Value "+(i+1);
      }
    }
   
  }
}
