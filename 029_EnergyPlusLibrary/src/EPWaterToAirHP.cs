/*
 * Holds the inputs of one AirLoopHVAC:UnitaryHeatPump:WaterToAir object and flattens them into two
 * parallel 26-entry string arrays, outputdata for values and outputdescription for the labels at
 * the same index. Names and node names are copied as strings, doubles go through
 * doubledecision.stringoutput, and five integer fields each select a keyword: the fan type, the
 * two heat pump coil types, the supplemental coil type and the fan placement. The heat pump coil
 * keywords are the same strings held in the objecttype fields of the coil classes, and each is
 * followed by the coil name in the next slot.
 */
using System;

namespace EnergyPlusLibrary
{
  /// <summary>
  /// Summary description for EPWaterToAirHP.
  /// </summary>
  public class EPwatertoairhp
  {
    public string name;
    public string availschedname;
    public string airinletnodename;
    public string airoutletnodename;
    public double supplyairflowrate;
    public string ControlZone;
    public double controlzonesupplyairfraction;
    /// <summary>
    /// 0 writes Fan:OnOff, 1 Fan:ConstantVolume.
    /// </summary>
    public int supplyfantype;
    public string SupplyAirFanName;
    /// <summary>
    /// 0 selects the ParameterEstimation heating coil keyword, 1 the EquationFit one;
    /// heatingcoilobjectname is written next to it in slot 10.
    /// </summary>
    public int heatingcoilobjecttype;
    public string heatingcoilobjectname;
    public double heatingcoilconvergence;
    /// <summary>
    /// Same coding as heatingcoilobjecttype: 0 ParameterEstimation, 1 EquationFit, with the name in
    /// slot 13.
    /// </summary>
    public int coolingcoilobjecttype;
    public string coolingcoilobjectname;
    public double coolingcoilconvergence;
    public double maxcyclingrate;
    public double heatpumptimeconstant;
    public double fractionpoweruse;
    public double fandelaytime;
    /// <summary>
    /// 0 writes Coil:Heating:Electric, 1 Coil:Heating:Gas.
    /// </summary>
    public int supplementalheatingcoiltype;
    public string supplementalheatingcoilname;
    public double maxtempsupplemental;
    public double maxdrybulbheateroperation;
    public string outdoorsensornode;
    /// <summary>
    /// 0 writes BlowThrough, 1 DrawThrough.
    /// </summary>
    public int fanplacement;
    public string supplyfanschedule;
    string objecttype = "AirLoopHVAC:UnitaryHeatPump:WaterToAir";
    string[] outputdata = new string[26];
    string[] outputdescription = new string[26];

    private void setoutput()
    {
      outputdescription[0]="Name";
      outputdescription[1]="Availability Schedule Name";
      outputdescription[2]="Air Inlet Node Name";
      outputdescription[3]="Air Outlet Node Name";
      outputdescription[4]="Supply Air Flow Rate";
      outputdescription[5]="Controlling Zone or Thermostat Location";
      outputdescription[6]="Fraction of Supply Air Flow That Goes Through the Controlling Zone";
      outputdescription[7]="Supply Air Fan Object Type";
      outputdescription[8]="Supply Air Fan Name";
      outputdescription[9]="Heating Coil Object Type";
      outputdescription[10]="Heating Coil Name";
      outputdescription[11]="Heating Convergence";
      outputdescription[12]="Cooling Coil Object Type";
      outputdescription[13]="Cooling Coil Name";
      outputdescription[14]="Cooling Convergence";
      outputdescription[15]="Maximum Cycling Rate";
      outputdescription[16]="Heat Pump Time Constant";
      outputdescription[17]="Fraction of On-Cycle Power Use";
      outputdescription[18]="Heat Ppump Fan Delay Time";      
      outputdescription[19]="Supplemental Heating Coil Object Type";
      outputdescription[20]="Supplemental Heating Coil Name";
      outputdescription[21]="Maximum Supply Air Temperature from Supplemental Heater";
      outputdescription[22]="Maximum Outdoor Dry-Bulb Temperature for Supplemental Heater Operation";
      outputdescription[23]="Outdoor Dry-Bulb Temperature Sensor Node Name";
      outputdescription[24]="Fan Placement";
      outputdescription[25]="Supply Air Fan Operating Mode Schedule Name";

      doubledecision dd=new doubledecision();

      // fill object descriptions
      outputdata[0]=name;
      outputdata[1]=availschedname;
      outputdata[2]=airinletnodename;
      outputdata[3]=airoutletnodename;
      outputdata[4]=dd.stringoutput(supplyairflowrate);
      outputdata[5]=ControlZone;
      outputdata[6]=dd.stringoutput(controlzonesupplyairfraction);

      // Each code switch below handles only the values listed; any other code leaves its slot
      // unchanged, which is null the first time setoutput runs.
      if (supplyfantype==0)
      {
        outputdata[7]="Fan:OnOff";
      }
      else if (supplyfantype==1)
      {
        outputdata[7]="Fan:ConstantVolume";
      }

      outputdata[8]=SupplyAirFanName;

      // For example heatingcoilobjecttype 1 writes the same string as
      // epheatingcoilwatertoairhpef.objecttype into slot 9, followed by heatingcoilobjectname in
      // slot 10.
      if (heatingcoilobjecttype==0)
      {
        outputdata[9]="Coil:Heating:WaterToAirHeatPump:ParameterEstimation";
      }
      else if (heatingcoilobjecttype==1)
      {
        outputdata[9]="Coil:Heating:WaterToAirHeatPump:EquationFit";
      }

      outputdata[10]=heatingcoilobjectname;
      outputdata[11]=dd.stringoutput(heatingcoilconvergence);

      if (coolingcoilobjecttype==0)
      {
        outputdata[12]="Coil:Cooling:WaterToAirHeatPump:ParameterEstimation";
      }
      else if (coolingcoilobjecttype==1)
      {
        outputdata[12]="Coil:Cooling:WaterToAirHeatPump:EquationFit";
      }
      outputdata[13]=coolingcoilobjectname;
      outputdata[14]=dd.stringoutput(coolingcoilconvergence);
      outputdata[15]=dd.stringoutput(maxcyclingrate);
      outputdata[16]=dd.stringoutput(heatpumptimeconstant);
      outputdata[17]=dd.stringoutput(fractionpoweruse);
      outputdata[18]=dd.stringoutput(fandelaytime);

      if (supplementalheatingcoiltype==0)
      {
        outputdata[19]="Coil:Heating:Electric";
      }
      else if (supplementalheatingcoiltype==1)
      {
        outputdata[19]="Coil:Heating:Gas";
      }

      outputdata[20]=supplementalheatingcoilname;
      outputdata[21]=dd.stringoutput(maxtempsupplemental);
      outputdata[22]=dd.stringoutput(maxdrybulbheateroperation);
      outputdata[23]=outdoorsensornode;

      // Slot 24 is the only keyword slot here that is not an object type; it is followed by the
      // fan schedule name in the last slot, 25.
      if (fanplacement==0)
      {
        outputdata[24]="BlowThrough";
      }
      else if (fanplacement==1)
      {
        outputdata[24]="DrawThrough";
      }

      outputdata[25]=supplyfanschedule;

    }
  }
}
