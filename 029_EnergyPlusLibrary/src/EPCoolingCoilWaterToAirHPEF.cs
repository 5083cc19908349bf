/*
 * Holds the inputs of one Coil:Cooling:WaterToAirHeatPump:EquationFit object in public fields and
 * flattens them into two parallel 28-entry string arrays, where outputdata[i] is a value and
 * outputdescription[i] is its label. Strings are copied as they are, each double is formatted by
 * doubledecision.stringoutput, and the three coefficient arrays fill consecutive slots. The arrays
 * are filled only when setoutput runs, so they reflect the field values at the moment of that
 * call.
 */
namespace EnergyPlusLibrary
{
	/// <summary>
	/// Summary description for epcoolingcoilwatertoairhpef.
	/// </summary>
	public class epcoolingcoilwatertoairhpef
	{
    public string name;
    public string waterinletnodename;
    public string wateroutletnodename;
    public string airinletnodename;
    public string airoutletnodename;
    public double ratedairflowrate;
    public double ratedwaterflowrate;
    public double ratedtotalcoolingcap;
    public double ratedsensiblecoolingcap;
    public double ratedcoolingpower;
    public double nomcondensateremovaltime;
    public double ratioevaptolatent;
    public string objecttype = "Coil:Cooling:WaterToAirHeatPump:EquationFit";
    /// <summary>
    /// Five total-capacity coefficients, written to slots 10 to 14 in array order.
    /// </summary>
    public double[] totalcapcoeffs = new double[5];
    /// <summary>
    /// Six sensible-capacity coefficients, one more than the other two sets, so they take slots 15
    /// to 20 and push the power coefficients to start at 21.
    /// </summary>
    public double[] senscapcoeffs = new double[6];
    public double[] powcoeffs = new double[5];

    /// <summary>
    /// Sized 28 for 10 scalar fields, 16 coefficients and the two condensate fields at the end;
    /// index i here must label the same field as outputdata[i].
    /// </summary>
    private string[] outputdescription = new string[28];
    private string[] outputdata = new string[28];

		private void setoutput()
    {
      outputdescription[0]="Name";
      outputdescription[1]="Water Inlet Node Name";
      outputdescription[2]="Water Outlet Node Name";
      outputdescription[3]="Air Inlet Node Name";
      outputdescription[4]="Air Outlet Node Name";
      outputdescription[5]="Rated Air Flow Rate";
      outputdescription[6]="Rated Water Flow Rate";
      outputdescription[7]="Rated Total Cooling Capacity";
      outputdescription[8]="Rated Sensible Cooling Capacity";
      outputdescription[9]="Rated Cooling Power Consumption";
      outputdescription[10]="Total Cooling Capacity Coefficient 1";
      outputdescription[11]="Total Cooling Capacity Coefficient 2";
      outputdescription[12]="Total Cooling Capacity Coefficient 3";
      outputdescription[13]="Total Cooling Capacity Coefficient 4";
      outputdescription[14]="Total Cooling Capacity Coefficient 5";
      outputdescription[15]="Sensible Cooling Capacity Coefficient 1";
      outputdescription[16]="Sensible Cooling Capacity Coefficient 2";
      outputdescription[17]="Sensible Cooling Capacity Coefficient 3";
      outputdescription[18]="Sensible Cooling Capacity Coefficient 4";
      outputdescription[19]="Sensible Cooling Capacity Coefficient 5";
      outputdescription[20]="Sensible Cooling Capacity Coefficient 6";
      outputdescription[21]="Cooling Power Consumption Coefficient 1";
      outputdescription[22]="Cooling Power Consumption Coefficient 2";
      outputdescription[23]="Cooling Power Consumption Coefficient 3";
      outputdescription[24]="Cooling Power Consumption Coefficient 4";
      outputdescription[25]="Cooling Power Consumption Coefficient 5";
      outputdescription[26]="Nominal Time for Condensate Removal to Begin";
      outputdescription[27]="Ratio of Initial Moisture Evaporation Rate and Steady State Latent Capacity";

      doubledecision dd=new doubledecision();

      outputdata[0]=name;
      outputdata[1]=waterinletnodename;
      outputdata[2]=wateroutletnodename;
      outputdata[3]=airinletnodename;
      outputdata[4]=airoutletnodename;
      outputdata[5]=dd.stringoutput(ratedairflowrate);
      outputdata[6]=dd.stringoutput(ratedwaterflowrate);
      outputdata[7]=dd.stringoutput(ratedtotalcoolingcap);
      outputdata[8]=dd.stringoutput(ratedsensiblecoolingcap);
      outputdata[9]=dd.stringoutput(ratedcoolingpower);

      for (int i=0;i<5;i++)
      {
        outputdata[10+i]=dd.stringoutput(totalcapcoeffs[i]);
      }

      // Starts at 15, right after the five total-capacity slots; for example senscapcoeffs[2]
      // lands in outputdata[17], labelled "Sensible Cooling Capacity Coefficient 3".
      for (int i=0;i<6;i++)
      {
        outputdata[15+i]=dd.stringoutput(senscapcoeffs[i]);
      }
      
      // Starts at 21 = 15 + 6, so a longer senscapcoeffs would mean shifting these slots and the
      // 28-entry array size.
      for (int i=0;i<5;i++)
      {
        outputdata[21+i]=dd.stringoutput(powcoeffs[i]);
      }

        // These two fields are declared before the coefficient arrays but are written last, in
        // slots 26 and 27, so output order is set by these indices and not by field order.
        outputdata[26]=dd.stringoutput(nomcondensateremovaltime);
        outputdata[27]=dd.stringoutput(ratioevaptolatent);
    }
	}
}
