/*
 * Maps one HVACTemplate:System:Unitary object between typed public fields and parallel arrays of
 * value strings and field labels, then hands those arrays to basicwriteout for output or fills
 * fields from a string array that basicreadin returns. Version 7.0 uses a 47-slot layout. Every
 * other version is written in an older 44-slot layout that lacks the two design supply air
 * temperatures and the economizer dewpoint limit. Integer-coded choices are turned into keyword
 * strings on output and back into codes on input, and doubledecision converts the numeric fields
 * in both directions. writespecial is a separate step that passes the compressor and curve
 * settings to two helper objects, which write their own output.
 */
using System.IO;

namespace EnergyPlusLibrary
{
  /// <summary>
  /// Holds one unitary system as public fields that callers set directly or that readin fills. Each
  /// integer-coded field keeps its code here, and the set methods translate that code to or from
  /// its keyword at a fixed slot index.
  /// </summary>
  public class EPTemplateSystemUnitary
  {
    /// <summary>
    /// Written to slot 0 of both layouts, and also copied into tscc and ecc by writespecial so that
    /// their output carries the same name.
    /// </summary>
    public string name;
    public string availschedname;
    public string controlzone;
    public double supplyfanmaxflowrate;
    public string supplyfanopmodeschedulename;
    public double supplyfantotalefficiency;
    public double supplyfandeltapressure;
    public double supplyfanmotorefficiency;
    public double supplyfanmotorinairstreamfraction;
    /// <summary>
    /// Code 0 writes an empty field, 1 writes "None" and 2 writes "SingleSpeedDX". setinput maps
    /// those same strings back to the same codes.
    /// </summary>
    public int coolingcoiltype;
    public string coolingcoilschedule;
    /// <summary>
    /// Present only in the 7.0 layout, at slot 11. The 44-slot layout neither writes nor reads it,
    /// so outside 7.0 it keeps its constructor value.
    /// </summary>
    public double coolingcoilSAtemp;
    public double coolingcoilcap;
    public double coolingcoilshr;
    public double coolingcoilcop;
    /// <summary>
    /// Code 0 writes an empty field, 1 writes "Electric" and 2 writes "Gas".
    /// </summary>
    public int heatingcoiltype;
    public string heatingcoilschedule;
    /// <summary>
    /// Present only in the 7.0 layout, at slot 17, directly after the heating coil schedule.
    /// </summary>
    public double heatingdesignSAtemp;
    public double heatingcoilcap;
    public double gasheatingcoileff;
    public double gasheatingparasiticelectricload;
    public double maxoaflowrate;
    public double minoaflowrate;
    public string minoaschedule;
    /// <summary>
    /// Codes 0 to 8 map to an empty field, then to "NoEconomizer" through
    /// "DifferentialDryBulbAndEnthalpy", in the order listed in setoutput.
    /// </summary>
    public int economizertype;
    /// <summary>
    /// Code 0 writes an empty field, 1 "NoLockout", 2 "LockoutWithHeating" and 3
    /// "LockoutWithCompressor".
    /// </summary>
    public int economizerlockout;
    public double economizeruppertemplimit;
    public double economizerlowertemplimit;
    public double economizerupperenthalpylimit;
    /// <summary>
    /// Present only in the 7.0 layout, at slot 29. The constructor does not assign it, so it starts
    /// at the double default of 0.0 rather than the -999.0 used by the other economizer limits.
    /// </summary>
    public double economizermaxlimitdewpoint;
    public string supplyplenumname;
    public string returnplenumname;
    /// <summary>
    /// Code 0 writes an empty field, 1 "BlowThrough" and 2 "DrawThrough".
    /// </summary>
    public int supplyfanplacement;
    /// <summary>
    /// Code 0 writes an empty field, 1 "StayOff", 2 "CycleOnAny" and 3 "CycleOnControlZone".
    /// </summary>
    public int nightcyclecontrol;
    public string nightcyclecontrolzone;
    /// <summary>
    /// Code 0 writes an empty field, 1 "None", 2 "Sensible" and 3 "Enthalpy".
    /// </summary>
    public int heatrecoverytype;
    public double sensibleheatrecovereff;
    public double latentheatrecoveryeff;
    /// <summary>
    /// Code 0 writes an empty field, 1 "None", 2 "CoolReheatHeatingCoil" and 3
    /// "CoolReheatDesuperheater".
    /// </summary>
    public int dehumidificationicontroltype;
    public string dehumidificationcontrolzone;
    public double dehumidificationsetpoint;
    /// <summary>
    /// Code 0 writes an empty field, 1 "None" and 2 "ElectricSteam".
    /// </summary>
    public int humidifiertype;
    public string humidifierschedule;
    public double humidifiercapacity;
    public double humidifierratedpower;
    public string humidifercontrolzone;
    public double humidifersetpoint;
    /// <summary>
    /// This field, the two curve names, minplr and elecenthalpycurve are never placed in
    /// outputdata. They reach output only through writespecial. The constructor sets only
    /// plfcurve1, so compressortype, minplr and elecenthalpycurve start at 0 and plfcurve2 starts
    /// as null.
    /// </summary>
    public int compressortype;
    public string plfcurve1;
    public string plfcurve2;
    public double minplr;
    public int elecenthalpycurve;
    public int reheatpercentage;
    /// <summary>
    /// Passed to basicwriteout as the object type for every write, whichever version layout is
    /// chosen.
    /// </summary>
    private string objecttype = "HVACTemplate:System:Unitary";
    /// <summary>
    /// Created once per instance and reused by every writespecial call. Each call overwrites its
    /// compressor fields before it writes.
    /// </summary>
    private templatesystemcompressorcharacteristics tscc = new templatesystemcompressorcharacteristics();
    /// <summary>
    /// Also reused across writespecial calls. Its curve type and name are reassigned each time from
    /// elecenthalpycurve and name.
    /// </summary>
    private elecenthalpycurve ecc = new elecenthalpycurve();
    /// <summary>
    /// Holds the value strings that setoutput fills and writeout passes on. With 48 slots it fits
    /// the 47-slot 7.0 layout and the 44-slot layout; slot 47 is never assigned. The array is
    /// reused, so a slot that the current call skips keeps whatever an earlier call put there.
    /// </summary>
    private string[] outputdata = new string[48];
    /// <summary>
    /// Parallel to outputdata: the label at index i describes the value at the same index, so both
    /// arrays must be filled with the same layout before writing.
    /// </summary>
    private string[] outputdescription = new string[48];
    /// <summary>
    /// Replaced wholesale by the array that basicreadin returns in readin, so this initial 48-slot
    /// array is only used if a set method runs before any read.
    /// </summary>
    private string[] inputdata = new string[48];
    /// <summary>
    /// Shared converter used by both setoutput overloads and by setinput(version). The
    /// parameterless setinput creates its own local one instead.
    /// </summary>
    private doubledecision dd = new doubledecision();
    /// <summary>
    /// Sets the values an object has when no file has been read. Code fields are chosen so that a
    /// default object writes keywords, for example heatingcoiltype 1 writes "Electric", rather than
    /// empty fields.
    /// </summary>
    public EPTemplateSystemUnitary()
    {
      name = "";
      availschedname = "";
      controlzone = "";
      // The same -1000.0 starting value is used for the fan flow rate, the coil capacities, the
      // sensible heat ratio and both outdoor air flow rates. The economizer limits below use
      // -999.0 instead.
      supplyfanmaxflowrate = -1000.0;
      supplyfanopmodeschedulename = "Cycling";
      supplyfantotalefficiency = 0.552;
      supplyfandeltapressure = 1000.0;
      supplyfanmotorefficiency = 0.92;
      supplyfanmotorinairstreamfraction = 1.0;
      coolingcoiltype = 2; //Single Speed DX
      coolingcoilschedule = "Constant";
      coolingcoilcap = -1000.0;
      coolingcoilshr = -1000.0;
      coolingcoilcop = 3.0;
      // Code 1 makes setoutput write "Electric" in the heating coil type slot.
      heatingcoiltype = 1;
      heatingcoilschedule = "Constant";
      heatingcoilcap = -1000.0;
      gasheatingcoileff = 0.8;
      gasheatingparasiticelectricload = 0.0;
      maxoaflowrate = -1000.0;
      minoaflowrate = -1000.0;
      minoaschedule = "";
      economizertype = 1; //No economizer
      // Code 1 writes "NoLockout".
      economizerlockout = 1;
      economizeruppertemplimit = -999.0;
      economizerlowertemplimit = -999.0;
      economizerupperenthalpylimit = -999.0;
      supplyplenumname = "";
      returnplenumname = "";
      supplyfanplacement = 2; //Draw through
      // Code 2 writes "CycleOnAny".
      nightcyclecontrol = 2;
      nightcyclecontrolzone = "";
      // Code 1 writes "None" for heat recovery. The dehumidification and humidifier codes below
      // also start at 1, which likewise writes "None".
      heatrecoverytype = 1;
      sensibleheatrecovereff = 0.7;
      latentheatrecoveryeff = 0.65;
      dehumidificationicontroltype = 1;
      dehumidificationcontrolzone = "";
      dehumidificationsetpoint = 60.0;
      humidifiertype = 1;
      humidifierschedule = "";
      // This capacity and the rated power below are always converted through doubledecision, in
      // both layouts.
      humidifiercapacity = 1.0e-6;
      humidifierratedpower = 2690.0;
      humidifercontrolzone = "";
      humidifersetpoint = 30.0;
      // The only compressor setting given a default. writespecial forwards it to tscc.
      plfcurve1 = "Scrolls_1_STD_1_STD";
      // These two design temperatures reach output only when writeout is called with version 7.0.
      // The 44-slot layout omits them.
      coolingcoilSAtemp = 10.0;
      heatingdesignSAtemp = 40.0;
    }

    /// <summary>
    /// Copies the current compressor settings and name into tscc, lets it write, then does the same
    /// for ecc with the curve type. Set the fields first, because the values are read at the moment
    /// of the call. This method is independent of writeout and does not touch outputdata.
    /// </summary>
    public void writespecial(StreamWriter sw)
    {
      tscc.compressortype = this.compressortype;
      tscc.minplr = this.minplr;
      tscc.plfcurve1 = this.plfcurve1;
      tscc.plfcurve2 = this.plfcurve2;
      tscc.name = this.name;
      // tscc writes before ecc, so its output always comes first in the stream.
      tscc.writespecial(sw);
      ecc.curvetype = this.elecenthalpycurve;
      ecc.name = this.name;
      ecc.writespecial(sw);
    }

    /// <summary>
    /// Fills both arrays with the 7.0 layout. Compared with the parameterless overload, slots 0 to
    /// 10 match, and later slots shift by one after slot 11, by two after slot 17 and by three
    /// after slot 29. For example, Heating Coil Capacity moves from 16 to 18, and Humidifier
    /// Setpoint moves from 43 to 46.
    /// </summary>
    private void setoutput(double version)
    {
      // The version 7.0 layout has 47 fields because it adds the cooling and heating design supply
      // air temperatures and the economizer dewpoint limit. For any other version neither array is
      // filled; writeout uses setoutput() for those.
      if (version == 7.0)
      {
        this.outputdescription[0] = "Name";
        this.outputdescription[1] = "System Availability Schedule Name";
        this.outputdescription[2] = "Control Zone or Thermostat Location Name";
        this.outputdescription[3] = "Supply Fan Maximum Flow Rate";
        this.outputdescription[4] = "Supply Fan Operating Mode Schedule Name";
        this.outputdescription[5] = "Supply Fan Total Efficiency";
        this.outputdescription[6] = "Supply Fan Delta Pressure";
        this.outputdescription[7] = "Supply Fan Motor Efficiency";
        this.outputdescription[8] = "Supply Fan Motor in Air Stream Fraction";
        this.outputdescription[9] = "Cooling Coil Type";
        this.outputdescription[10] = "Cooling Coil Availability Schedule Name";
        this.outputdescription[11] = "Cooling Design Supply Air Temperature";
        this.outputdescription[12] = "Cooling Coil Capacity";
        this.outputdescription[13] = "Cooling Coil Rated Sensible Heat Ratio";
        this.outputdescription[14] = "Cooling Coil Rated COP";
        this.outputdescription[15] = "Heating Coil Type";
        this.outputdescription[16] = "Heating Coil Availability Schedule Name";
        this.outputdescription[17] = "Heating Design Supply Air Temperature";
        this.outputdescription[18] = "Heating Coil Capacity";
        this.outputdescription[19] = "Gas Heating Coil Efficiency";
        this.outputdescription[20] = "Gas Heating Coil Parasitic Electric Load";
        this.outputdescription[21] = "Maximum Outdoor Air Flow Rate";
        this.outputdescription[22] = "Minimum Outdoor Air Flow Rate";
        this.outputdescription[23] = "Minimum Outdoor Air Schedule Name";
        this.outputdescription[24] = "Economizer Type";
        this.outputdescription[25] = "Economizer Lockout";
        this.outputdescription[26] = "Economizer Upper Temperature Limit";
        this.outputdescription[27] = "Economizer Lower Temperature Limit";
        this.outputdescription[28] = "Economizer Upper Enthalpy Limit";
        this.outputdescription[29] = "Economizer Maximum Limit Dewpoint Temperature";
        this.outputdescription[30] = "Supply Plenum Name";
        this.outputdescription[31] = "Return Plenum Name";
        this.outputdescription[32] = "Supply Fan Placement";
        this.outputdescription[33] = "Night Cycle Control";
        this.outputdescription[34] = "Night Cycle Control Zone Name";
        this.outputdescription[35] = "Heat Recovery Type";
        this.outputdescription[36] = "Sensible Heat Recovery Effectiveness";
        this.outputdescription[37] = "Latent Heat Recovery Effectiveness";
        this.outputdescription[38] = "Dehumidification Control Type";
        this.outputdescription[39] = "Dehumidification Control Zone Name";
        this.outputdescription[40] = "Dehumidification Setpoint";
        this.outputdescription[41] = "Humidifier Type";
        this.outputdescription[42] = "Humidifier Availability Schedule Name";
        this.outputdescription[43] = "Humidifier Rated Capacity";
        this.outputdescription[44] = "Humidifier Rated Electric Power";
        this.outputdescription[45] = "Humidifier Control Zone Name";
        this.outputdescription[46] = "Humidifier Setpoint";
        this.outputdata[0] = this.name;
        this.outputdata[1] = this.availschedname;
        this.outputdata[2] = this.controlzone;
        this.outputdata[3] = dd.stringoutput(this.supplyfanmaxflowrate);
        this.outputdata[4] = this.supplyfanopmodeschedulename;
        this.outputdata[5] = dd.stringoutput(this.supplyfantotalefficiency);
        this.outputdata[6] = dd.stringoutput(this.supplyfandeltapressure);
        this.outputdata[7] = dd.stringoutput(this.supplyfanmotorefficiency);
        this.outputdata[8] = dd.stringoutput(this.supplyfanmotorinairstreamfraction);
        // Each code chain covers only the listed codes. Any other value assigns nothing, so the
        // slot keeps what an earlier call left there, or null on first use.
        if (this.coolingcoiltype == 0) { this.outputdata[9] = ""; }
        else if (this.coolingcoiltype == 1) { this.outputdata[9] = "None"; }
        else if (this.coolingcoiltype == 2) { this.outputdata[9] = "SingleSpeedDX"; }
        this.outputdata[10] = this.coolingcoilschedule;
        // Slot 11 is the first inserted field. Everything from the coil capacity onward is one
        // slot later than in the 44-slot layout.
        this.outputdata[11] = dd.stringoutput(this.coolingcoilSAtemp);
        this.outputdata[12] = dd.stringoutput(this.coolingcoilcap);
        this.outputdata[13] = dd.stringoutput(this.coolingcoilshr);
        this.outputdata[14] = dd.stringoutput(this.coolingcoilcop);
        if (this.heatingcoiltype == 0) { this.outputdata[15] = ""; }
        else if (this.heatingcoiltype == 1) { this.outputdata[15] = "Electric"; }
        else if (this.heatingcoiltype == 2) { this.outputdata[15] = "Gas"; }
        this.outputdata[16] = this.heatingcoilschedule;
        // Second inserted field. From the heating capacity on, slots are two later than in the
        // older layout.
        this.outputdata[17] = dd.stringoutput(this.heatingdesignSAtemp);
        this.outputdata[18] = dd.stringoutput(this.heatingcoilcap);
        this.outputdata[19] = dd.stringoutput(this.gasheatingcoileff);
        this.outputdata[20] = dd.stringoutput(this.gasheatingparasiticelectricload);
        this.outputdata[21] = dd.stringoutput(this.maxoaflowrate);
        this.outputdata[22] = dd.stringoutput(this.minoaflowrate);
        this.outputdata[23] = this.minoaschedule;
        // The codes are tested from 0 upward. The unqualified economizertype in the later branches
        // is the same instance field as this.economizertype.
        if (this.economizertype == 0) { this.outputdata[24] = ""; }
        else if (this.economizertype == 1) { this.outputdata[24] = "NoEconomizer"; }
        else if (this.economizertype == 2) { this.outputdata[24] = "FixedDryBulb"; }
        else if (this.economizertype == 3) { this.outputdata[24] = "FixedEnthalpy"; }
        else if (this.economizertype == 4) { this.outputdata[24] = "DifferentialDryBulb"; }
        else if (economizertype == 5) { this.outputdata[24] = "DifferentialEnthalpy"; }
        else if (economizertype == 6) { this.outputdata[24] = "FixedDewPointAndDryBulb"; }
        else if (economizertype == 7) { this.outputdata[24] = "ElectronicEnthalpy"; }
        else if (economizertype == 8) { this.outputdata[24] = "DifferentialDryBulbAndEnthalpy"; }
        if (this.economizerlockout == 0) { this.outputdata[25] = ""; }
        else if (this.economizerlockout == 1) { this.outputdata[25] = "NoLockout"; }
        else if (this.economizerlockout == 2) { this.outputdata[25] = "LockoutWithHeating"; }
        else if (this.economizerlockout == 3) { this.outputdata[25] = "LockoutWithCompressor"; }
        this.outputdata[26] = dd.stringoutput(this.economizeruppertemplimit);
        this.outputdata[27] = dd.stringoutput(this.economizerlowertemplimit);
        this.outputdata[28] = dd.stringoutput(this.economizerupperenthalpylimit);
        // Third inserted field. From the supply plenum name to the end, slots are three later than
        // in the older layout, for example 27 becomes 30.
        this.outputdata[29] = dd.stringoutput(this.economizermaxlimitdewpoint);
        this.outputdata[30] = this.supplyplenumname;
        this.outputdata[31] = this.returnplenumname;
        if (this.supplyfanplacement == 0) { this.outputdata[32] = ""; }
        else if (this.supplyfanplacement == 1) { this.outputdata[32] = "BlowThrough"; }
        else if (this.supplyfanplacement == 2) { this.outputdata[32] = "DrawThrough"; }
        if (this.nightcyclecontrol == 0) { this.outputdata[33] = ""; }
        else if (this.nightcyclecontrol == 1) { this.outputdata[33] = "StayOff"; }
        else if (this.nightcyclecontrol == 2) { this.outputdata[33] = "CycleOnAny"; }
        else if (this.nightcyclecontrol == 3) { this.outputdata[33] = "CycleOnControlZone"; }
        this.outputdata[34] = this.nightcyclecontrolzone;
        if (this.heatrecoverytype == 0) { this.outputdata[35] = ""; }
        else if (this.heatrecoverytype == 1) { this.outputdata[35] = "None"; }
        else if (this.heatrecoverytype == 2) { this.outputdata[35] = "Sensible"; }
        else if (this.heatrecoverytype == 3) { this.outputdata[35] = "Enthalpy"; }
        this.outputdata[36] = dd.stringoutput(this.sensibleheatrecovereff);
        this.outputdata[37] = dd.stringoutput(this.latentheatrecoveryeff);
        if (this.dehumidificationicontroltype == 0) { this.outputdata[38] = ""; }
        else if (this.dehumidificationicontroltype == 1) { this.outputdata[38] = "None"; }
        else if (this.dehumidificationicontroltype == 2) { this.outputdata[38] = "CoolReheatHeatingCoil"; }
        else if (this.dehumidificationicontroltype == 3) { this.outputdata[38] = "CoolReheatDesuperheater"; }
        // Assigned without this., which is the same instance field.
        this.outputdata[39] = dehumidificationcontrolzone;
        this.outputdata[40] = dd.stringoutput(this.dehumidificationsetpoint);
        if (this.humidifiertype == 0) { this.outputdata[41] = ""; }
        else if (this.humidifiertype == 1) { this.outputdata[41] = "None"; }
        else if (this.humidifiertype == 2) { this.outputdata[41] = "ElectricSteam"; }
        this.outputdata[42] = this.humidifierschedule;
        this.outputdata[43] = dd.stringoutput(this.humidifiercapacity);
        this.outputdata[44] = dd.stringoutput(this.humidifierratedpower);
        this.outputdata[45] = this.humidifercontrolzone;
        // Slot 46 is the last one filled. writeout passes 46 for this layout to match it.
        this.outputdata[46] = dd.stringoutput(this.humidifersetpoint);
      }
    }
    /// <summary>
    /// Fills both arrays with the 44-slot layout used for every version other than 7.0, in slots 0
    /// to 43. coolingcoilSAtemp, heatingdesignSAtemp and economizermaxlimitdewpoint are not
    /// written.
    /// </summary>
    private void setoutput()
    {
      this.outputdescription[0] = "Name";
      this.outputdescription[1] = "System Availability Schedule Name";
      this.outputdescription[2] = "Control Zone or Thermostat Location Name";
      this.outputdescription[3] = "Supply Fan Maximum Flow Rate";
      this.outputdescription[4] = "Supply Fan Operating Mode Schedule Name";
      this.outputdescription[5] = "Supply Fan Total Efficiency";
      this.outputdescription[6] = "Supply Fan Delta Pressure";
      this.outputdescription[7] = "Supply Fan Motor Efficiency";
      this.outputdescription[8] = "Supply Fan Motor in Air Stream Fraction";
      this.outputdescription[9] = "Cooling Coil Type";
      this.outputdescription[10] = "Cooling Coil Availability Schedule Name";
      this.outputdescription[11] = "Cooling Coil Capacity";
      this.outputdescription[12] = "Cooling Coil Rated Sensible Heat Ratio";
      this.outputdescription[13] = "Cooling Coil Rated COP";
      this.outputdescription[14] = "Heating Coil Type";
      this.outputdescription[15] = "Heating Coil Availability Schedule Name";
      this.outputdescription[16] = "Heating Coil Capacity";
      this.outputdescription[17] = "Gas Heating Coil Efficiency";
      this.outputdescription[18] = "Gas Heating Coil Parasitic Electric Load";
      this.outputdescription[19] = "Maximum Outdoor Air Flow Rate";
      this.outputdescription[20] = "Minimum Outdoor Air Flow Rate";
      this.outputdescription[21] = "Minimum Outdoor Air Schedule Name";
      this.outputdescription[22] = "Economizer Type";
      this.outputdescription[23] = "Economizer Lockout";
      this.outputdescription[24] = "Economizer Upper Temperature Limit";
      this.outputdescription[25] = "Economizer Lower Temperature Limit";
      this.outputdescription[26] = "Economizer Upper Enthalpy Limit";
      this.outputdescription[27] = "Supply Plenum Name";
      this.outputdescription[28] = "Return Plenum Name";
      this.outputdescription[29] = "Supply Fan Placement";
      this.outputdescription[30] = "Night Cycle Control";
      this.outputdescription[31] = "Night Cycle Control Zone Name";
      this.outputdescription[32] = "Heat Recovery Type";
      this.outputdescription[33] = "Sensible Heat Recovery Effectiveness";
      this.outputdescription[34] = "Latent Heat Recovery Effectiveness";
      this.outputdescription[35] = "Dehumidification Control Type";
      this.outputdescription[36] = "Dehumidification Control Zone Name";
      this.outputdescription[37] = "Dehumidification Setpoint";
      this.outputdescription[38] = "Humidifier Type";
      this.outputdescription[39] = "Humidifier Availability Schedule Name";
      this.outputdescription[40] = "Humidifier Rated Capacity";
      this.outputdescription[41] = "Humidifier Rated Electric Power";
      this.outputdescription[42] = "Humidifier Control Zone Name";
      this.outputdescription[43] = "Humidifier Setpoint";
      this.outputdata[0] = this.name;
      this.outputdata[1] = this.availschedname;
      this.outputdata[2] = this.controlzone;
      this.outputdata[3] = dd.stringoutput(this.supplyfanmaxflowrate);
      this.outputdata[4] = this.supplyfanopmodeschedulename;
      this.outputdata[5] = dd.stringoutput(this.supplyfantotalefficiency);
      this.outputdata[6] = dd.stringoutput(this.supplyfandeltapressure);
      this.outputdata[7] = dd.stringoutput(this.supplyfanmotorefficiency);
      this.outputdata[8] = dd.stringoutput(this.supplyfanmotorinairstreamfraction);
      // Same code-to-keyword mapping as the 7.0 layout. An unlisted code leaves slot 9 as it was.
      if (this.coolingcoiltype == 0) { this.outputdata[9] = ""; }
      else if (this.coolingcoiltype == 1) { this.outputdata[9] = "None"; }
      else if (this.coolingcoiltype == 2) { this.outputdata[9] = "SingleSpeedDX"; }
      this.outputdata[10] = this.coolingcoilschedule;
      // Without the cooling design temperature, capacity sits at slot 11 here rather than slot 12.
      this.outputdata[11] = dd.stringoutput(this.coolingcoilcap);
      this.outputdata[12] = dd.stringoutput(this.coolingcoilshr);
      this.outputdata[13] = dd.stringoutput(this.coolingcoilcop);
      if (this.heatingcoiltype == 0) { this.outputdata[14] = ""; }
      else if (this.heatingcoiltype == 1) { this.outputdata[14] = "Electric"; }
      else if (this.heatingcoiltype == 2) { this.outputdata[14] = "Gas"; }
      this.outputdata[15] = this.heatingcoilschedule;
      // Heating capacity is at slot 16 here, two earlier than its slot 18 in the 7.0 layout.
      this.outputdata[16] = dd.stringoutput(this.heatingcoilcap);
      this.outputdata[17] = dd.stringoutput(this.gasheatingcoileff);
      this.outputdata[18] = dd.stringoutput(this.gasheatingparasiticelectricload);
      this.outputdata[19] = dd.stringoutput(this.maxoaflowrate);
      this.outputdata[20] = dd.stringoutput(this.minoaflowrate);
      this.outputdata[21] = this.minoaschedule;
      if (this.economizertype == 0) { this.outputdata[22] = ""; }
      else if (this.economizertype == 1) { this.outputdata[22] = "NoEconomizer"; }
      else if (this.economizertype == 2) { this.outputdata[22] = "FixedDryBulb"; }
      else if (this.economizertype == 3) { this.outputdata[22] = "FixedEnthalpy"; }
      else if (this.economizertype == 4) { this.outputdata[22] = "DifferentialDryBulb"; }
      else if (economizertype == 5) { this.outputdata[22] = "DifferentialEnthalpy"; }
      else if (economizertype == 6) { this.outputdata[22] = "FixedDewPointAndDryBulb"; }
      else if (economizertype == 7) { this.outputdata[22] = "ElectronicEnthalpy"; }
      else if (economizertype == 8) { this.outputdata[22] = "DifferentialDryBulbAndEnthalpy"; }
      if (this.economizerlockout == 0) { this.outputdata[23] = ""; }
      else if (this.economizerlockout == 1) { this.outputdata[23] = "NoLockout"; }
      else if (this.economizerlockout == 2) { this.outputdata[23] = "LockoutWithHeating"; }
      else if (this.economizerlockout == 3) { this.outputdata[23] = "LockoutWithCompressor"; }
      this.outputdata[24] = dd.stringoutput(this.economizeruppertemplimit);
      this.outputdata[25] = dd.stringoutput(this.economizerlowertemplimit);
      this.outputdata[26] = dd.stringoutput(this.economizerupperenthalpylimit);
      // Plenum names start at slot 27 here. The 7.0 layout puts them at 30 because of the three
      // inserted fields.
      this.outputdata[27] = this.supplyplenumname;
      this.outputdata[28] = this.returnplenumname;
      if (this.supplyfanplacement == 0) { this.outputdata[29] = ""; }
      else if (this.supplyfanplacement == 1) { this.outputdata[29] = "BlowThrough"; }
      else if (this.supplyfanplacement == 2) { this.outputdata[29] = "DrawThrough"; }
      if (this.nightcyclecontrol == 0) { this.outputdata[30] = ""; }
      else if (this.nightcyclecontrol == 1) { this.outputdata[30] = "StayOff"; }
      else if (this.nightcyclecontrol == 2) { this.outputdata[30] = "CycleOnAny"; }
      else if (this.nightcyclecontrol == 3) { this.outputdata[30] = "CycleOnControlZone"; }
      this.outputdata[31] = this.nightcyclecontrolzone;
      if (this.heatrecoverytype == 0) { this.outputdata[32] = ""; }
      else if (this.heatrecoverytype == 1) { this.outputdata[32] = "None"; }
      else if (this.heatrecoverytype == 2) { this.outputdata[32] = "Sensible"; }
      else if (this.heatrecoverytype == 3) { this.outputdata[32] = "Enthalpy"; }
      this.outputdata[33] = dd.stringoutput(this.sensibleheatrecovereff);
      this.outputdata[34] = dd.stringoutput(this.latentheatrecoveryeff);
      if (this.dehumidificationicontroltype == 0) { this.outputdata[35] = ""; }
      else if (this.dehumidificationicontroltype == 1) { this.outputdata[35] = "None"; }
      else if (this.dehumidificationicontroltype == 2) { this.outputdata[35] = "CoolReheatHeatingCoil"; }
      else if (this.dehumidificationicontroltype == 3) { this.outputdata[35] = "CoolReheatDesuperheater"; }
      this.outputdata[36] = dehumidificationcontrolzone;
      this.outputdata[37] = dd.stringoutput(this.dehumidificationsetpoint);
      if (this.humidifiertype == 0) { this.outputdata[38] = ""; }
      else if (this.humidifiertype == 1) { this.outputdata[38] = "None"; }
      else if (this.humidifiertype == 2) { this.outputdata[38] = "ElectricSteam"; }
      this.outputdata[39] = this.humidifierschedule;
      this.outputdata[40] = dd.stringoutput(this.humidifiercapacity);
      this.outputdata[41] = dd.stringoutput(this.humidifierratedpower);
      this.outputdata[42] = this.humidifercontrolzone;
      // Slot 43 is the last one filled. writeout passes 43 for this layout.
      this.outputdata[43] = dd.stringoutput(this.humidifersetpoint);
    }


    /// <summary>
    /// Reads inputdata as the 44-slot layout, the mirror image of the parameterless setoutput, with
    /// the same slot numbers. It needs at least 44 entries in inputdata and leaves the three
    /// 7.0-only fields untouched.
    /// </summary>
    private void setinput()
    {
      // This local converter hides the field dd for the rest of the method. It is a separate
      // instance.
      doubledecision dd = new doubledecision();
      this.name = this.inputdata[0];
      this.availschedname = this.inputdata[1];
      this.controlzone = this.inputdata[2];
      this.supplyfanmaxflowrate = dd.doubleoutput(this.inputdata[3]);
      this.supplyfanopmodeschedulename = this.inputdata[4];
      this.supplyfantotalefficiency = dd.doubleoutput(this.inputdata[5]);
      this.supplyfandeltapressure = dd.doubleoutput(this.inputdata[6]);
      this.supplyfanmotorefficiency = dd.doubleoutput(this.inputdata[7]);
      this.supplyfanmotorinairstreamfraction = dd.doubleoutput(this.inputdata[8]);
      // String == is an exact, case-sensitive comparison. An unlisted keyword matches no branch,
      // so the code field keeps its previous value, either the constructor default or what an
      // earlier read set.
      if (this.inputdata[9] == "") { this.coolingcoiltype = 0; }
      else if (this.inputdata[9] == "None") { this.coolingcoiltype = 1; }
      else if (this.inputdata[9] == "SingleSpeedDX") { this.coolingcoiltype = 2; }
      this.coolingcoilschedule = this.inputdata[10];
      this.coolingcoilcap = dd.doubleoutput(this.inputdata[11]);
      this.coolingcoilshr = dd.doubleoutput(this.inputdata[12]);
      this.coolingcoilcop = dd.doubleoutput(this.inputdata[13]);
      // "Electric" gives 1 and "Gas" gives 2; any other text leaves heatingcoiltype unchanged.
      if (this.inputdata[14] == "") { this.heatingcoiltype = 0; }
      else if (this.inputdata[14] == "Electric") { this.heatingcoiltype = 1; }
      else if (this.inputdata[14] == "Gas") { this.heatingcoiltype = 2; }
      this.heatingcoilschedule = this.inputdata[15];
      this.heatingcoilcap = dd.doubleoutput(this.inputdata[16]);
      this.gasheatingcoileff = dd.doubleoutput(this.inputdata[17]);
      this.gasheatingparasiticelectricload = dd.doubleoutput(this.inputdata[18]);
      this.maxoaflowrate = dd.doubleoutput(this.inputdata[19]);
      this.minoaflowrate = dd.doubleoutput(this.inputdata[20]);
      this.minoaschedule = this.inputdata[21];
      // The keyword order here must stay the same as in setoutput, so that a value written and
      // read back yields the same code, for example "FixedEnthalpy" becomes 3.
      if (this.inputdata[22] == "") { this.economizertype = 0; }
      else if (this.inputdata[22] == "NoEconomizer") { this.economizertype = 1; }
      else if (this.inputdata[22] == "FixedDryBulb") { this.economizertype = 2; }
      else if (this.inputdata[22] == "FixedEnthalpy") { this.economizertype = 3; }
      else if (this.inputdata[22] == "DifferentialDryBulb") { this.economizertype = 4; }
      else if (this.inputdata[22] == "DifferentialEnthalpy") { this.economizertype = 5; }
      else if (this.inputdata[22] == "FixedDewPointAndDryBulb") { this.economizertype = 6; }
      else if (this.inputdata[22] == "ElectronicEnthalpy") { this.economizertype = 7; }
      else if (this.inputdata[22] == "DifferentialDryBulbAndEnthalpy") { this.economizertype = 8; }
      if (this.inputdata[23] == "") { this.economizerlockout = 0; }
      else if (this.inputdata[23] == "NoLockout") { this.economizerlockout = 1; }
      else if (this.inputdata[23] == "LockoutWithHeating") { this.economizerlockout = 2; }
      else if (this.inputdata[23] == "LockoutWithCompressor") { this.economizerlockout = 3; }
      this.economizeruppertemplimit = dd.doubleoutput(this.inputdata[24]);
      this.economizerlowertemplimit = dd.doubleoutput(this.inputdata[25]);
      this.economizerupperenthalpylimit = dd.doubleoutput(this.inputdata[26]);
      this.supplyplenumname = this.inputdata[27];
      this.returnplenumname = this.inputdata[28];
      if (this.inputdata[29] == "") { this.supplyfanplacement = 0; }
      else if (this.inputdata[29] == "BlowThrough") { this.supplyfanplacement = 1; }
      else if (this.inputdata[29] == "DrawThrough") { this.supplyfanplacement = 2; }
      if (this.inputdata[30] == "") { this.nightcyclecontrol = 0; }
      else if (this.inputdata[30] == "StayOff") { this.nightcyclecontrol = 1; }
      else if (this.inputdata[30] == "CycleOnAny") { this.nightcyclecontrol = 2; }
      else if (this.inputdata[30] == "CycleOnControlZone") { this.nightcyclecontrol = 3; }
      this.nightcyclecontrolzone = this.inputdata[31];
      if (this.inputdata[32] == "") { this.heatrecoverytype = 0; }
      else if (this.inputdata[32] == "None") { this.heatrecoverytype = 1; }
      else if (this.inputdata[32] == "Sensible") { this.heatrecoverytype = 2; }
      else if (this.inputdata[32] == "Enthalpy") { this.heatrecoverytype = 3; }
      this.sensibleheatrecovereff = dd.doubleoutput(this.inputdata[33]);
      this.latentheatrecoveryeff = dd.doubleoutput(this.inputdata[34]);
      if (this.inputdata[35] == "") { this.dehumidificationicontroltype = 0; }
      else if (this.inputdata[35] == "None") { this.dehumidificationicontroltype = 1; }
      else if (this.inputdata[35] == "CoolReheatHeatingCoil") { this.dehumidificationicontroltype = 2; }
      else if (this.inputdata[35] == "CoolReheatDesuperheater") { this.dehumidificationicontroltype = 3; }
      this.dehumidificationcontrolzone = this.inputdata[36];
      this.dehumidificationsetpoint = dd.doubleoutput(this.inputdata[37]);
      if (this.inputdata[38] == "") { this.humidifiertype = 0; }
      else if (this.inputdata[38] == "None") { this.humidifiertype = 1; }
      else if (this.inputdata[38] == "ElectricSteam") { this.humidifiertype = 2; }
      this.humidifierschedule = this.inputdata[39];
      this.humidifiercapacity = dd.doubleoutput(this.inputdata[40]);
      this.humidifierratedpower = dd.doubleoutput(this.inputdata[41]);
      this.humidifercontrolzone = this.inputdata[42];
      this.humidifersetpoint = dd.doubleoutput(this.inputdata[43]);
    }

    /// <summary>
    /// Reads inputdata as the 47-slot 7.0 layout, using the same slots as setoutput(7.0). The whole
    /// body is inside the version check, so for any other version no field is assigned.
    /// </summary>
    private void setinput(double version)
    {
      if (version == 7.0)
      {
        this.name = this.inputdata[0];
        this.availschedname = this.inputdata[1];
        this.controlzone = this.inputdata[2];
        this.supplyfanmaxflowrate = dd.doubleoutput(this.inputdata[3]);
        this.supplyfanopmodeschedulename = this.inputdata[4];
        this.supplyfantotalefficiency = dd.doubleoutput(this.inputdata[5]);
        this.supplyfandeltapressure = dd.doubleoutput(this.inputdata[6]);
        this.supplyfanmotorefficiency = dd.doubleoutput(this.inputdata[7]);
        this.supplyfanmotorinairstreamfraction = dd.doubleoutput(this.inputdata[8]);
        // An empty string gives code 0, which setoutput writes back as an empty field, so a blank
        // entry survives a read and write.
        if (this.inputdata[9] == "") { this.coolingcoiltype = 0; }
        else if (this.inputdata[9] == "None") { this.coolingcoiltype = 1; }
        else if (this.inputdata[9] == "SingleSpeedDX") { this.coolingcoiltype = 2; }
        this.coolingcoilschedule = this.inputdata[10];
        // The 7.0-only cooling design temperature comes from slot 11, which shifts the coil
        // capacity, SHR and COP to slots 12 to 14.
        this.coolingcoilSAtemp = dd.doubleoutput(this.inputdata[11]);
        this.coolingcoilcap = dd.doubleoutput(this.inputdata[12]);
        this.coolingcoilshr = dd.doubleoutput(this.inputdata[13]);
        this.coolingcoilcop = dd.doubleoutput(this.inputdata[14]);
        if (this.inputdata[15] == "") { this.heatingcoiltype = 0; }
        else if (this.inputdata[15] == "Electric") { this.heatingcoiltype = 1; }
        else if (this.inputdata[15] == "Gas") { this.heatingcoiltype = 2; }
        this.heatingcoilschedule = this.inputdata[16];
        // The heating design temperature at slot 17 pushes the heating capacity to slot 18.
        this.heatingdesignSAtemp = dd.doubleoutput(this.inputdata[17]);
        this.heatingcoilcap = dd.doubleoutput(this.inputdata[18]);
        this.gasheatingcoileff = dd.doubleoutput(this.inputdata[19]);
        this.gasheatingparasiticelectricload = dd.doubleoutput(this.inputdata[20]);
        this.maxoaflowrate = dd.doubleoutput(this.inputdata[21]);
        this.minoaflowrate = dd.doubleoutput(this.inputdata[22]);
        this.minoaschedule = this.inputdata[23];
        if (this.inputdata[24] == "") { this.economizertype = 0; }
        else if (this.inputdata[24] == "NoEconomizer") { this.economizertype = 1; }
        else if (this.inputdata[24] == "FixedDryBulb") { this.economizertype = 2; }
        else if (this.inputdata[24] == "FixedEnthalpy") { this.economizertype = 3; }
        else if (this.inputdata[24] == "DifferentialDryBulb") { this.economizertype = 4; }
        else if (this.inputdata[24] == "DifferentialEnthalpy") { this.economizertype = 5; }
        else if (this.inputdata[24] == "FixedDewPointAndDryBulb") { this.economizertype = 6; }
        else if (this.inputdata[24] == "ElectronicEnthalpy") { this.economizertype = 7; }
        else if (this.inputdata[24] == "DifferentialDryBulbAndEnthalpy") { this.economizertype = 8; }
        if (this.inputdata[25] == "") { this.economizerlockout = 0; }
        else if (this.inputdata[25] == "NoLockout") { this.economizerlockout = 1; }
        else if (this.inputdata[25] == "LockoutWithHeating") { this.economizerlockout = 2; }
        else if (this.inputdata[25] == "LockoutWithCompressor") { this.economizerlockout = 3; }
        this.economizeruppertemplimit = dd.doubleoutput(this.inputdata[26]);
        this.economizerlowertemplimit = dd.doubleoutput(this.inputdata[27]);
        this.economizerupperenthalpylimit = dd.doubleoutput(this.inputdata[28]);
        // The dewpoint limit is read from slot 29, so the plenum names that follow come from slots
        // 30 and 31.
        this.economizermaxlimitdewpoint = dd.doubleoutput(this.inputdata[29]);
        this.supplyplenumname = this.inputdata[30];
        this.returnplenumname = this.inputdata[31];
        if (this.inputdata[32] == "") { this.supplyfanplacement = 0; }
        else if (this.inputdata[32] == "BlowThrough") { this.supplyfanplacement = 1; }
        else if (this.inputdata[32] == "DrawThrough") { this.supplyfanplacement = 2; }
        if (this.inputdata[33] == "") { this.nightcyclecontrol = 0; }
        else if (this.inputdata[33] == "StayOff") { this.nightcyclecontrol = 1; }
        else if (this.inputdata[33] == "CycleOnAny") { this.nightcyclecontrol = 2; }
        else if (this.inputdata[33] == "CycleOnControlZone") { this.nightcyclecontrol = 3; }
        this.nightcyclecontrolzone = this.inputdata[34];
        if (this.inputdata[35] == "") { this.heatrecoverytype = 0; }
        else if (this.inputdata[35] == "None") { this.heatrecoverytype = 1; }
        else if (this.inputdata[35] == "Sensible") { this.heatrecoverytype = 2; }
        else if (this.inputdata[35] == "Enthalpy") { this.heatrecoverytype = 3; }
        this.sensibleheatrecovereff = dd.doubleoutput(this.inputdata[36]);
        this.latentheatrecoveryeff = dd.doubleoutput(this.inputdata[37]);
        if (this.inputdata[38] == "") { this.dehumidificationicontroltype = 0; }
        else if (this.inputdata[38] == "None") { this.dehumidificationicontroltype = 1; }
        else if (this.inputdata[38] == "CoolReheatHeatingCoil") { this.dehumidificationicontroltype = 2; }
        else if (this.inputdata[38] == "CoolReheatDesuperheater") { this.dehumidificationicontroltype = 3; }
        this.dehumidificationcontrolzone = this.inputdata[39];
        this.dehumidificationsetpoint = dd.doubleoutput(this.inputdata[40]);
        if (this.inputdata[41] == "") { this.humidifiertype = 0; }
        else if (this.inputdata[41] == "None") { this.humidifiertype = 1; }
        else if (this.inputdata[41] == "ElectricSteam") { this.humidifiertype = 2; }
        this.humidifierschedule = this.inputdata[42];
        this.humidifiercapacity = dd.doubleoutput(this.inputdata[43]);
        this.humidifierratedpower = dd.doubleoutput(this.inputdata[44]);
        this.humidifercontrolzone = this.inputdata[45];
        // Slot 46 is the last one read. The array must therefore hold at least 47 entries, which
        // is the count readin requests.
        this.humidifersetpoint = dd.doubleoutput(this.inputdata[46]);
      }
    }
    /// <summary>
    /// Chooses the layout by exact comparison with 7.0, fills the arrays through the matching
    /// setoutput, and writes them with objecttype. The arrays are rebuilt on every call, so field
    /// changes made between calls are picked up.
    /// </summary>
    public void writeout(StreamWriter sw, double version)
    {
      // A new writer helper is created on each call. This class keeps no state of its own between
      // writes.
      basicwriteout bwo = new basicwriteout();
      if (version == 7.0)
      {
        this.setoutput(version);
        // 46 is the highest slot that setoutput(7.0) fills, just as 43 below is for the older
        // layout.
        bwo.write(sw, this.objecttype, 46, this.outputdata, this.outputdescription);
      }
      else
      {
        // Any other version writes the older 44-field layout, slots 0 to 43.
        this.setoutput();
        bwo.write(sw, this.objecttype, 43, this.outputdata, this.outputdescription);
      }
    }
    /// <summary>
    /// Reads one object's values from the stream into inputdata and then converts them into fields
    /// through setinput(version).
    /// </summary>
    public void readin(StreamReader sr, double version)
    {
      // read in the parameters
      basicreadin bri = new basicreadin();
      // Always asks for 47 values, the 7.0 width, and replaces inputdata with the returned array.
      this.inputdata = bri.read(sr, 47);
      // The version passed here decides the slot layout used to interpret the values that were
      // just read.
      this.setinput(version);
    }

  }
}
