/*
 * Holds the inputs of one Coil:Cooling:WaterToAirHeatPump:ParameterEstimation object and flattens
 * them into two parallel 24-entry string arrays, outputdata for values and outputdescription for
 * the labels at the same index. Names and node names are copied as strings, doubles go through
 * doubledecision.stringoutput, the integer compressortype is turned into a word, and the ten
 * parameters fill the last ten slots.
 */
using System;

namespace EnergyPlusLibrary
{
  /// <summary>
  /// Summary description for EPCoolingCoilWaterToAirHPPE.
  /// </summary>
  public class EPcoolingcoilwatertoairhppe
  {
    public string name;
    /// <summary>
    /// Integer code read by setoutput: 0 gives Reciprocating, 1 Rotary, 2 Scroll.
    /// </summary>
    public int compressortype;
    public string sourcefluid;
    public string refrigerant;
    public double designsourcesideflowrate;
    public double nomcoilcap;
    public double nomcondensateremovaltime;
    public double ratioevaptolatent;
    public double hipresscutoff;
    public double lopresscutoff;
    public string waterinletnodename;
    public string wateroutletnodename;
    public string airinletnodename;
    public string airoutletnodename;
    /// <summary>
    /// Ten values written to slots 14 to 23, so parameters[0] appears as "Parameter 1".
    /// </summary>
    public double[] parameters = new double[10];
    public string objecttype = "Coil:Cooling:WaterToAirHeatPump:ParameterEstimation";
    
    private string[] outputdata= new string[24];
    private string[] outputdescription= new string[24];

    private void setoutput()
    {
      outputdescription[0]="Name";
      outputdescription[1]="Compressor Type";
      outputdescription[2]="Source Side Fluid Name";
      outputdescription[3]="Refrigernat Type";
      outputdescription[4]="Design Source Side Flow Rate";
      outputdescription[5]="Nominal Cooling Coil Capacity";
      outputdescription[6]="Nominal Time for Condensate Removal to Begin";
      outputdescription[7]="Ratio of Initial Moisture Evaporation Rate and Steady State Latent Capacity";
      outputdescription[8]="High Pressure Cutoff";
      outputdescription[9]="Low Pressure Cutoff";
      outputdescription[10]="Water Inlet Node Name";
      outputdescription[11]="Water Outlet Node Name";
      outputdescription[12]="Air Inlet Node Name";
      outputdescription[13]="Air Outlet Node Name";

      outputdescription[14]="Parameter 1";
      outputdescription[15]="Parameter 2";
      outputdescription[16]="Parameter 3";
      outputdescription[17]="Parameter 4";
      outputdescription[18]="Parameter 5";
      outputdescription[19]="Parameter 6";
      outputdescription[20]="Parameter 7";
      outputdescription[21]="Parameter 8";
      outputdescription[22]="Parameter 9";
      outputdescription[23]="Parameter 10";
      doubledecision dd=new doubledecision();

      outputdata[0]=name;
      
      // A code other than 0, 1 or 2 matches no branch, and outputdata[1] keeps whatever it held
      // before, which is null the first time setoutput runs.
      if (compressortype==0)
      {
        outputdata[1]="Reciprocating";
      }
      else if (compressortype==1)
      {
        outputdata[1]="Rotary";
      }
      else if (compressortype==2)
      {
        outputdata[1]="Scroll";
      }
      
      outputdata[2]=sourcefluid;
      outputdata[3]=refrigerant;
      outputdata[4]=dd.stringoutput(designsourcesideflowrate);
      outputdata[5]=dd.stringoutput(nomcoilcap);
      outputdata[6]=dd.stringoutput(nomcondensateremovaltime);
      outputdata[7]=dd.stringoutput(ratioevaptolatent);
      outputdata[8]=dd.stringoutput(hipresscutoff);
      outputdata[9]=dd.stringoutput(lopresscutoff);
      outputdata[10]=waterinletnodename;
      outputdata[11]=wateroutletnodename;
      outputdata[12]=airinletnodename;
      outputdata[13]=airoutletnodename;

      // The bound must match both the parameters length and the 24-entry arrays: 14 + 10 fills
      // indices up to 23 exactly.
      for (int i=0;i<10;i++)
      {
        outputdata[14+i]=dd.stringoutput(parameters[i]);
      }

    }
  }
}
