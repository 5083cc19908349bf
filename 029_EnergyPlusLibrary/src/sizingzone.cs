/*
 * Keeps the settings of one Sizing:Zone object with constructor defaults and writes them as 20
 * value-label pairs through basicwriteout. Three integer fields choose keywords, the outdoor air
 * method and the cooling and heating design air flow methods, with 0 writing an empty field in
 * each. writeout calls setoutput before each write, so the arrays reflect the fields at that
 * moment.
 */
using System.IO;

namespace EnergyPlusLibrary
{
  /// <summary>
  /// Summary description for EPSizingZone.
  /// </summary>
  public class sizingzone
  {
    public string zonename;
    public double zonecoolingdesignsupplyairtemp;
    public double zoneheatindesignsupplyairtemp;
    public double zonecoolingsupplyairhumrat;
    public double zoneheatingsupplyairhumrat;
    /// <summary>
    /// 0 writes an empty field, 1 Flow/Person, 2 Flow/Zone, 3 Flow/Area, 4 Sum, 5 Maximum.
    /// </summary>
    public int outdoorairmethod;
    public double outdoorairflowperperson;
    public double outdoorairflowperzonefloorarea;
    public double outdoorairflowperzone;
    public double zonesizingfactor;
    /// <summary>
    /// 0 writes an empty field, 1 DesignDay, 2 Flow/Zone, 3 DesignDayWithLimit;
    /// heatingdesignairflowmethod uses the same coding.
    /// </summary>
    public int coolingdesignairflowmethod;
    public double coolingdesignairflowrate;
    public double coolingminimumairflowperzonefloorarea;
    public double coolingminairflow;
    public double coolingminimumairflowfraction;
    public int heatingdesignairflowmethod;
    public double heatingdesignairflowrate;
    public double heatingmaxairflowperzonefloorarea;
    public double heatingmaxairflow;
    public double heatingmaxairflowfraction;

    private string[] outputdata=new string[20];
    private string[] outputdescription=new string[20];

    /// <summary>
    /// Defaults give 14.0 for the cooling and 50.0 for the heating supply air temperature, 0.008
    /// for both humidity ratios, the Flow/Person outdoor air method with 0.00944 per person, and
    /// DesignDay for both air flow methods.
    /// </summary>
    public sizingzone()
    {
      zonename="";
      zonecoolingdesignsupplyairtemp=14.0;
      zoneheatindesignsupplyairtemp=50.0;
      zonecoolingsupplyairhumrat=.008;
      zoneheatingsupplyairhumrat=.008;
      outdoorairmethod=1;
      outdoorairflowperperson=0.00944;
      outdoorairflowperzonefloorarea=0.0;
      outdoorairflowperzone=0.0;
      // -999.0 here and in the minimum and maximum flow defaults below is passed through
      // doubledecision.stringoutput like any other value; no branch in this class treats it
      // specially.
      zonesizingfactor=-999.0;
      coolingdesignairflowmethod=1;
      coolingdesignairflowrate=0.0;
      coolingminimumairflowperzonefloorarea=-999.0;
      coolingminairflow=-999.0;
      coolingminimumairflowfraction=0.0;
      heatingdesignairflowmethod=1;
      heatingdesignairflowrate=0.0;
      heatingmaxairflowperzonefloorarea=-999.0;
      heatingmaxairflow=-999.0;
      heatingmaxairflowfraction=0.0;
    }

    private void setoutput()
    {

      doubledecision dd=new doubledecision();

      outputdata[0]=zonename;
      outputdata[1]=dd.stringoutput(zonecoolingdesignsupplyairtemp);
      outputdata[2]=dd.stringoutput(zoneheatindesignsupplyairtemp);
      outputdata[3]=dd.stringoutput(zonecoolingsupplyairhumrat);
      outputdata[4]=dd.stringoutput(zoneheatingsupplyairhumrat);
      // A code outside 0 to 5 matches no branch and leaves outputdata[5] unchanged, null on the
      // first call; the two flow method switches below behave the same for codes outside 0 to 3.
      if (outdoorairmethod==0)
      {
        outputdata[5]="";
      }
      else if (outdoorairmethod==1)
      {
        outputdata[5]="Flow/Person";
      }
      else if (outdoorairmethod==2)
      {
        outputdata[5]="Flow/Zone";
      }
      else if (outdoorairmethod==3)
      {
        outputdata[5]="Flow/Area";
      }
      else if (outdoorairmethod==4)
      {
        outputdata[5]="Sum";
      }
      else if (outdoorairmethod==5)
      {
        outputdata[5]="Maximum";
      }
      outputdata[6]=dd.stringoutput(outdoorairflowperperson);
      outputdata[7]=dd.stringoutput(outdoorairflowperzonefloorarea);
      outputdata[8]=dd.stringoutput(outdoorairflowperzone);
      outputdata[9]=dd.stringoutput(zonesizingfactor);
      // With the default code 1 this writes DesignDay to slot 10, and slot 11 is still filled from
      // coolingdesignairflowrate whatever the method.
      if (coolingdesignairflowmethod==0)
      {
        outputdata[10]="";
      }
      else if (coolingdesignairflowmethod==1)
      {
        outputdata[10]="DesignDay";
      }
      else if (coolingdesignairflowmethod==2)
      {
        outputdata[10]="Flow/Zone";
      }
      else if (coolingdesignairflowmethod==3)
      {
        outputdata[10]="DesignDayWithLimit";
      }
      outputdata[11]=dd.stringoutput(coolingdesignairflowrate);
      outputdata[12]=dd.stringoutput(coolingminimumairflowperzonefloorarea);
      outputdata[13]=dd.stringoutput(coolingminairflow);
      outputdata[14]=dd.stringoutput(coolingminimumairflowfraction);
      if (heatingdesignairflowmethod==0)
      {
        outputdata[15]="";
      }
      else if (heatingdesignairflowmethod==1)
      {
        outputdata[15]="DesignDay";
      }
      else if (heatingdesignairflowmethod==2)
      {
        outputdata[15]="Flow/Zone";
      }
      else if (heatingdesignairflowmethod==3)
      {
        outputdata[15]="DesignDayWithLimit";
      }
      outputdata[16]=dd.stringoutput(heatingdesignairflowrate);
      outputdata[17]=dd.stringoutput(heatingmaxairflowperzonefloorarea);
      outputdata[18]=dd.stringoutput(heatingmaxairflow);
      outputdata[19]=dd.stringoutput(heatingmaxairflowfraction);

      // outputdescriptions
      outputdescription[0]="Zone Name";
      outputdescription[1]="Zone Cooling Design Supply Air Temperature";
      outputdescription[2]="Zone Heating Design Supply Air Temperature";
      outputdescription[3]="Zone Cooling Design Supply Air Humidity Ratio";
      outputdescription[4]="Zone Heating Design Supply Air Humidity Ratio";
      outputdescription[5]="Outdoor Air Method";
      outputdescription[6]="Outdoor Air Flow per Person";
      outputdescription[7]="Outdoor Air Flow per Zone Floor Area";
      outputdescription[8]="Outdoor Air Flow per Zone";
      outputdescription[9]="Zone Sizing Factor";
      outputdescription[10]="Cooling Design Air Flow Method";
      outputdescription[11]="Cooling Design Air Flow Rate";
      outputdescription[12]="Cooling Minimum Air Flow per Zone Floor Area";
      outputdescription[13]="Cooling Minimum Air Flow";
      outputdescription[14]="Cooling Minimum Air Flow Fraction";
      outputdescription[15]="Heating Design Air Flow Method";
      outputdescription[16]="Heating Design Air Flow Rate";
      outputdescription[17]="Heating Maximum Air Flow per Zone Floor Area";
      outputdescription[18]="Heating Maximum Air Flow";
      outputdescription[19]="Heating Maximum Air Flow Fraction";

    }
    /// <summary>
    /// 19 equals the highest index of the twenty entries.
    /// </summary>
    public void writeout(System.IO.StreamWriter sw)
    {
      setoutput();
      basicwriteout bwo=new basicwriteout();
      bwo.write(sw,"Sizing:Zone",19,outputdata,outputdescription);
    }
  }
}
