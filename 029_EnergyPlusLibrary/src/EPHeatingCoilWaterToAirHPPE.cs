/*
 * Holds the inputs of one Coil:Heating:WaterToAirHeatPump:ParameterEstimation object and flattens
 * them into two parallel 21-entry string arrays of values and labels. The layout follows the
 * cooling parameter-estimation class except that there are no condensate fields and only nine
 * parameters, so the node names start at slot 8 and the parameters at slot 12 instead of 10 and
 * 14.
 */
using System;

namespace EnergyPlusLibrary
{
	/// <summary>
	/// Summary description for epheatingcoilwatertoairhppe.
	/// </summary>
	public class epheatingcoilwatertoairhppe
	{
    public string name;
    /// <summary>
    /// Same integer code as the cooling variant: 0 gives Reciprocating, 1 Rotary, 2 Scroll.
    /// </summary>
    public int compressortype;
    public string sourcefluid;
    public string refrigerant;
    public double designsourcesideflowrate;
    public double nomcoilcap;
    public double hipresscutoff;
    public double lopresscutoff;
    public string waterinletnodename;
    public string wateroutletnodename;
    public string airinletnodename;
    public string airoutletnodename;
    /// <summary>
    /// Nine values, one fewer than the cooling variant, written to slots 12 to 20.
    /// </summary>
    public double[] parameters = new double[9];
    public string objecttype = "Coil:Heating:WaterToAirHeatPump:ParameterEstimation";

    private string[] outputdata= new string[21];
    private string[] outputdescription= new string[21];

    private void setoutput()
    {
      outputdescription[0]="Name";
      outputdescription[1]="Compressor Type";
      outputdescription[2]="Source Side Fluid Name";
      outputdescription[3]="Refrigerant Type";
      outputdescription[4]="Design Source Side Flow Rate";
      outputdescription[5]="Nominal Heating Coil Capacity";
      outputdescription[6]="High Pressure Cutoff";
      outputdescription[7]="Low Pressure Cutoff";
      outputdescription[8]="Water Inlet Node Name";
      outputdescription[9]="Water Outlet Node Name";
      outputdescription[10]="Air Inlet Node Name";
      outputdescription[11]="Air Outlet Node Name";

      outputdescription[12]="Parameter 1";
      outputdescription[13]="Parameter 2";
      outputdescription[14]="Parameter 3";
      outputdescription[15]="Parameter 4";
      outputdescription[16]="Parameter 5";
      outputdescription[17]="Parameter 6";
      outputdescription[18]="Parameter 7";
      outputdescription[19]="Parameter 8";
      outputdescription[20]="Parameter 9";

      doubledecision dd=new doubledecision();

      outputdata[0]=name;
      // A code outside 0 to 2 leaves outputdata[1] unchanged, which is null on the first call.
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
      outputdata[6]=dd.stringoutput(hipresscutoff);
      outputdata[7]=dd.stringoutput(lopresscutoff);
      outputdata[8]=waterinletnodename;
      outputdata[9]=wateroutletnodename;
      outputdata[10]=airinletnodename;
      outputdata[11]=airoutletnodename;

      // 12 + 9 = 21 fills the arrays exactly; parameters[8] becomes outputdata[20], labelled
      // "Parameter 9".
      for (int i=0;i<9;i++)
      {
        outputdata[12+i]=dd.stringoutput(parameters[i]);
      }

    }
	}
}
