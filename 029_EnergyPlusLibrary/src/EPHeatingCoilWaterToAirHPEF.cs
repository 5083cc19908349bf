/*
 * Holds the inputs of one Coil:Heating:WaterToAirHeatPump:EquationFit object and flattens them
 * into two parallel 19-entry string arrays, outputdata for values and outputdescription for the
 * labels at the same index. The nine scalar fields come first, then five heating-capacity and five
 * power coefficients, each double formatted by doubledecision.stringoutput.
 */
namespace EnergyPlusLibrary
{
	/// <summary>
	/// Summary description for epheatingcoilwatertoairhpef.
	/// </summary>
	public class epheatingcoilwatertoairhpef
	{
    public string name;
    public string waterinletnodename;
    public string wateroutletnodename;
    public string airinletnodename;
    public string airoutletnodename;
    public double ratedairflowrate;
    public double ratedwaterflowrate;
    public double ratedheatingcap;
    public double ratedheatingpower;
    public string objecttype = "Coil:Heating:WaterToAirHeatPump:EquationFit";
    /// <summary>
    /// Written to slots 9 to 13 in array order.
    /// </summary>
    public double[] heatcapcoeffs = new double[5];
    /// <summary>
    /// Written to slots 14 to 18, directly after the capacity coefficients.
    /// </summary>
    public double[] powcoeffs= new double[5];

    /// <summary>
    /// 19 = 9 scalar fields + 5 + 5 coefficients; changing either coefficient count means changing
    /// this size and the loop offsets below.
    /// </summary>
    private string[] outputdata = new string[19];
    private string[] outputdescription = new string[19];

    private void setoutput()
    {
      outputdescription[0]="Name";
      outputdescription[1]="Water Inlet Node Name";
      outputdescription[2]="Water Outlet Node Name";
      outputdescription[3]="Air Inlet Node Name";
      outputdescription[4]="Air Outlet Node Name";
      outputdescription[5]="Rated Air Flow Rate";
      outputdescription[6]="Rated Water Flow Rate";
      outputdescription[7]="Rated Heating Capacity";
      outputdescription[8]="Rated Heating Power Consumption";
      outputdescription[9]="Heating Capacity Coefficient 1";
      outputdescription[10]="Heating Capacity Coefficient 2";
      outputdescription[11]="Heating Capacity Coefficient 3";
      outputdescription[12]="Heating Capacity Coefficient 4";
      outputdescription[13]="Heating Capacity Coefficient 5";
      outputdescription[14]="Heating Power Consumption Coefficient 1";
      outputdescription[15]="Heating Power Consumption Coefficient 2";
      outputdescription[16]="Heating Power Consumption Coefficient 3";
      outputdescription[17]="Heating Power Consumption Coefficient 4";
      outputdescription[18]="Heating Power Consumption Coefficient 5";

      doubledecision dd=new doubledecision();

      outputdata[0]=name;
      outputdata[1]=waterinletnodename;
      outputdata[2]=wateroutletnodename;
      outputdata[3]=airinletnodename;
      outputdata[4]=airoutletnodename;
      outputdata[5]=dd.stringoutput(ratedairflowrate);
      outputdata[6]=dd.stringoutput(ratedwaterflowrate);
      outputdata[7]=dd.stringoutput(ratedheatingcap);
      outputdata[8]=dd.stringoutput(ratedheatingpower);

      for (int i=0;i<5;i++)
      {
        outputdata[9+i]=dd.stringoutput(heatcapcoeffs[i]);
      }

      for (int i=0;i<5;i++)
      {
        // Offset 14 is 9 + 5, so powcoeffs[4] lands in the final slot 18, labelled "Heating Power
        // Consumption Coefficient 5".
        outputdata[14+i]=dd.stringoutput(powcoeffs[i]);
      }
    }
	}
}
