/*
 * Holds one air-to-air unitary heat pump template record in public fields and converts it to and
 * from a 54-slot array of strings. readin fills inputdata through a basicreadin, and setinput
 * parses each slot into the fields: numeric slots become doubles through a doubledecision, and
 * keyword slots become small integer codes. writeout goes the other way. setoutput turns the
 * fields back into text next to a parallel array of field labels, and a basicwriteout writes them
 * under the object type. writespecial copies the compressor and curve fields into two helper
 * objects, and each helper writes its own record.
 */
using System;
using System.IO;

namespace EnergyPlusLibrary
{
  /// <summary>
  /// Slot i of inputdata, outputdata and outputdescription always refers to the same field. Adding
  /// or moving a field therefore means changing setoutput, setinput, the three array sizes and the
  /// counts passed in writeout and readin together.
  /// </summary>
  public class EPTemplateSystemUnitaryHeatPumpAirToAir
  {
    public string name;
    public string availschedname;
    public string controlzone;
    public double coolingsupplyairflowrate;
    public double heatingsupplyairflowrate;
    public double noloadsupplyairflowrate;
    public string supplyfanopschedule;
    /// <summary>
    /// Integer code for the fan placement keyword: 0 is empty text, 1 is BlowThrough and 2 is
    /// DrawThrough. setoutput and setinput share this table.
    /// </summary>
    public int supplyfanplacement;
    public double supplyfantotaleff;
    public double supplyfandeltapressure;
    public double supplyfanmotoreff;
    public double supplyfanmotorinairstream;
    /// <summary>
    /// Only codes 0 and 1 are recognised, giving empty text and SingleSpeedDX.
    /// </summary>
    public int coolingcoiltype;
    public string coolingcoilschedule;
    public double coolingcoilcap;
    public double coolingcoilshr;
    public double coolingcoilcop;
    public int hpheatingcoiltype;
    public string hpheatingcoilschedule;
    public double hpheatingcoilcap;
    public double hpheatingcoilcop;
    public double hpminoadb;
    public double hpdefrostmaxoadb;
    /// <summary>
    /// Defrost strategy code: 0 is empty text, 1 is ReverseCycle and 2 is Resistive.
    /// hpdefrostcontrol below uses 0 for empty text, 1 for Timed and 2 for OnDemand.
    /// </summary>
    public int hpdefroststrategy;
    public int hpdefrostcontrol;
    public double hpdefrosttimeperiod;
    /// <summary>
    /// Supplementary heating coil code: 0 is empty text, 1 is Electric and 2 is Gas.
    /// </summary>
    public int suppheatingcoiltype;
    public string suppheatingcoilschedule;
    public double suppheatingcoilcap;
    public double suppheatingcoilmaxoadb;
    public double suppgaseff;
    public double suppgasparasiticload;
    public double maxoaflowrate;
    public double minoaflowrate;
    public string minoaschedule;
    /// <summary>
    /// Codes 0 to 8 map in order to the economizer keywords listed in setoutput. economizerlockout
    /// uses its own table from 0 to 3.
    /// </summary>
    public int economizertype;
    public int economizerlockout;
    public double economizermaxlimitdrybulb;
    public double economizermaxlimitenthalpy;
    public double economizermaxlimitdewpoint;
    public double economizerminlimitdrybulb;
    public string supplyplenumname;
    public string returnplenumname;
    /// <summary>
    /// Night cycle code: 0 is empty text, 1 is StayOff, 2 is CycleOnAny and 3 is
    /// CycleOnControlZone.
    /// </summary>
    public int nightcyclecontrol;
    public string nightcyclecontrolzone;
    /// <summary>
    /// Code 1 means the keyword None, which is not the same as code 0's empty text. humidifiertype
    /// follows the same pattern.
    /// </summary>
    public int heatrecoverytype;
    public double sensibleheatrecovereff;
    public double latentheatrecoveryeff;
    public int humidifiertype;
    public string humidifierschedule;
    public double humidifiercapacity;
    public double humidifierratedpower;
    public string humidifercontrolzone;
    public double humidifersetpoint;
    /// <summary>
    /// The five fields from here down are never set by the constructor and never read or written by
    /// setinput or setoutput. They leave the object only through writespecial, and readin does not
    /// change them. On a new object they stay 0 or null until a caller assigns them.
    /// </summary>
    public int compressortype;
    public string plfcurve1;
    public string plfcurve2;
    public double minplr;
    public int elecenthalpycurve;

    /// <summary>
    /// Header text handed to the writer in writeout. setinput never compares input against it.
    /// </summary>
    private string objecttype=
        "HVACTemplate:System:UnitaryHeatPump:AirToAir";
    /// <summary>
    /// Text values built by setoutput, one per field. They are refilled on every writeout call.
    /// </summary>
    private string[] outputdata=
        new string[54];
    /// <summary>
    /// Labels matching outputdata slot for slot. They are reassigned with the same text on every
    /// setoutput call.
    /// </summary>
    private string[] outputdescription=
        new string[54];
    /// <summary>
    /// Raw slots from the last readin. The array is replaced by whatever bri.read returns, and
    /// setinput indexes up to slot 53, so that result needs at least 54 entries.
    /// </summary>
    private string[] inputdata=
        new string[54];
    /// <summary>
    /// Helper reused across writespecial calls. Its fields are overwritten before each of its
    /// writes.
    /// </summary>
    private templatesystemcompressorcharacteristics tscc=
        new templatesystemcompressorcharacteristics();
    /// <summary>
    /// Curve helper reused like tscc. Its curve type and name are reassigned on each writespecial
    /// call.
    /// </summary>
    private elecenthalpycurve ecc=
        new elecenthalpycurve();

    /// <summary>
    /// Sets defaults that round-trip through setoutput's keyword tables. For example,
    /// supplyfanplacement 2 writes DrawThrough, economizertype 1 writes NoEconomizer and
    /// nightcyclecontrol 2 writes CycleOnAny. Many numeric fields start at -1000.0 or -999.0 and
    /// reach dd.stringoutput unchanged, so their text form depends on that helper.
    /// </summary>
    public EPTemplateSystemUnitaryHeatPumpAirToAir()
    {
      name = "";
      availschedname = "";
      controlzone = "";
      coolingsupplyairflowrate = -1000.0;
      heatingsupplyairflowrate = -1000.0;
      noloadsupplyairflowrate = -1000.0;
      supplyfanopschedule = "Cycling";
      supplyfanplacement = 2;
      supplyfantotaleff = 0.552;
      supplyfandeltapressure = 1000.0;
      supplyfanmotoreff = 0.92;
      supplyfanmotorinairstream = 1.0;
      coolingcoiltype = 1;
      coolingcoilschedule = "";
      coolingcoilcap = -1000.0;
      coolingcoilshr = -1000.0;
      coolingcoilcop = 3.0;
      hpheatingcoiltype = 1;
      // This is the only schedule field with non-empty default text. The other schedule and zone
      // names start empty.
      hpheatingcoilschedule = "Constant";
      hpheatingcoilcap = -1000.0;
      hpheatingcoilcop = 2.75;
      hpminoadb = -8.0;
      hpdefrostmaxoadb = 5.0;
      hpdefroststrategy = 1;
      hpdefrostcontrol = 1;
      hpdefrosttimeperiod = 0.058333;
      suppheatingcoiltype = 1;
      suppheatingcoilschedule = "";
      suppheatingcoilcap = -1000.0;
      suppheatingcoilmaxoadb = 21.0;
      suppgaseff = 0.8;
      suppgasparasiticload = 0.0;
      maxoaflowrate = -1000.0;
      minoaflowrate = -1000.0;
      minoaschedule = "";
      economizertype = 1;
      economizerlockout = 1;
      economizermaxlimitdrybulb = -999.0;
      economizermaxlimitenthalpy = -999.0;
      economizermaxlimitdewpoint = -999.0;
      economizerminlimitdrybulb = -999.0;
      supplyplenumname = "";
      returnplenumname = "";
      nightcyclecontrol = 2;
      nightcyclecontrolzone = "";
      heatrecoverytype = 1;
      sensibleheatrecovereff = 0.7;
      latentheatrecoveryeff = 0.65;
      humidifiertype = 1;
      humidifierschedule = "";
      humidifiercapacity = 0.000001;
      humidifierratedpower = 2690.0;
      humidifercontrolzone = "";
      humidifersetpoint = 30.0;
    }

    /// <summary>
    /// Copies the current compressor and curve settings into tscc and ecc just before each write,
    /// so edits to the public fields since the last call are picked up. name goes to both helpers,
    /// so both records carry this system's name. The compressor record is written before the curve
    /// record.
    /// </summary>
    public void writespecial(StreamWriter sw)
    {
      tscc.compressortype = compressortype;
      tscc.minplr = minplr;
      tscc.plfcurve1 = plfcurve1;
      tscc.plfcurve2 = plfcurve2;
      tscc.name = name;
      tscc.writespecial(sw);
      // The integer code is passed to the curve helper as is. No keyword mapping happens in this
      // class.
      ecc.curvetype = elecenthalpycurve;
      ecc.name = name;
      ecc.writespecial(sw);
    }

    /// <summary>
    /// Fills outputdescription and outputdata slot by slot. Plain strings are copied, doubles go
    /// through dd.stringoutput, and integer codes map to keywords, with code 0 giving empty text. A
    /// code outside a table matches no branch, so its slot keeps the text from an earlier call, or
    /// null on the first call. For example, coolingcoiltype 2 leaves slot 12 as it was.
    /// </summary>
    private void setoutput()
    {
      outputdescription[0] = "Name";
      outputdescription[1] = "System Availability Schedule Name";
      outputdescription[2] = "Control Zone or Thermostat Location Name";
      outputdescription[3] = "Cooling Supply Air Flow Rate";
      outputdescription[4] = "Heating Supply Air Flow Rate";
      outputdescription[5] = "No Load Supply Air Flow Rate";
      outputdescription[6] = "Supply Fan Operating Mode Schedule Name";
      outputdescription[7] = "Supply Fan Placement";
      outputdescription[8] = "Supply Fan Total Efficiency";
      outputdescription[9] = "Supply Fan Delta Pressure";
      outputdescription[10] = "Supply Fan Motor Efficiency";
      outputdescription[11] = "Supply Fan Motor in Air Stream Fraction";
      outputdescription[12] = "Cooling Coil Type";
      outputdescription[13] = "Cooling Coil Availability Scheudle Name";
      outputdescription[14] = "Cooling Coil Capacity";
      outputdescription[15] = "Cooling Coil Rated Sensible Heat Ratio";
      outputdescription[16] = "Cooling Coil Rated COP";
      outputdescription[17] = "Heat Pump Heating Coil Type";
      outputdescription[18] = "Heat Pump Heating Coil Availability Schedule Name";
      outputdescription[19] = "Heat Pump Heating Coil Rated Capacity";
      outputdescription[20] = "Heat Pump Heating Coil Rated COP";
      outputdescription[21] = "Heat Pump Heating Minimum Outdoor Dry-Bulb Temperature";
      outputdescription[22] = "Heat Pump Defrost Maximum OUtdoor Dry-Bulb Temperature";
      outputdescription[23] = "Heat Pump Defrost Strategy";
      outputdescription[24] = "Heat Pump Defrost Control";
      outputdescription[25] = "Heat Pump Defrost Time Period Fraction";
      outputdescription[26] = "Supplemental Heating Coil Type";
      outputdescription[27] = "Supplemental Heating Coil Availability Schedule Name";
      outputdescription[28] = "Supplemental Heating Coil Capacity";
      outputdescription[29] = "Supplemental Heating Coil Maximum Outdoor Dry-Bulb Temperature";
      outputdescription[30] = "Supplemental Gas Heating Coil Efficiency";
      outputdescription[31] = "Supplemental Gas Heating Coil Parasitic Electric Load";
      outputdescription[32] = "Maximum Outdoor Air Flow Rate";
      outputdescription[33] = "Minimum Outdoor Air Flow Rate";
      outputdescription[34] = "Minimum Outdoor Air Schedule Name";
      outputdescription[35] = "Economizer Type";
      outputdescription[36] = "Economizer Lockout";
      outputdescription[37] = "Economizer Maximum Limit Dry-Bulb Temperature";
      outputdescription[38] = "Economizer Maximum Limit Enthalpy";
      outputdescription[39] = "Economizer Maximum Limit Dewpoint Temperature";
      outputdescription[40] = "Economizer Minimum Limit Dry-Bulb Temperature";
      outputdescription[41] = "Supply Plenum Name";
      outputdescription[42] = "Return Plenum Name";
      outputdescription[43] = "Night Cycle Control";
      outputdescription[44] = "Night Cycle Control Zone Name";
      outputdescription[45] = "Heat Recovery Type";
      outputdescription[46] = "Sensible Heat Recovery Effectiveness";
      outputdescription[47] = "Latent Heat Recovery Effectiveness";
      outputdescription[48] = "Humidifier Type";
      outputdescription[49] = "Humidifer Availability Schedule Name";
      outputdescription[50] = "Humidifier Rated Capacity";
      outputdescription[51] = "Humidifier Rated Electric Power";
      outputdescription[52] = "Humidifier Control Zone Name";
      outputdescription[53] = "Humidifier Setpoint";

      // One formatter is created per call and used for every numeric slot.
      doubledecision dd = new doubledecision();
      outputdata[0] = name;
      outputdata[1] = availschedname;
      outputdata[2] = controlzone;
      outputdata[3] = dd.stringoutput(coolingsupplyairflowrate);
      outputdata[4] = dd.stringoutput(heatingsupplyairflowrate);
      outputdata[5] = dd.stringoutput(noloadsupplyairflowrate);
      outputdata[6] = supplyfanopschedule;
      // This is the same table setinput uses for slot 7, so code 2 written here as DrawThrough
      // reads back as 2.
      if (supplyfanplacement == 0)
      {
        outputdata[7] = "";
      }
      else if (supplyfanplacement == 1)
      {
        outputdata[7] = "BlowThrough";
      }
      else if (supplyfanplacement == 2)
      {
        outputdata[7] = "DrawThrough";
      }
      outputdata[8] = dd.stringoutput(supplyfantotaleff);
      outputdata[9] = dd.stringoutput(supplyfandeltapressure);
      outputdata[10] = dd.stringoutput(supplyfanmotoreff);
      outputdata[11] = dd.stringoutput(supplyfanmotorinairstream);
      // Only two branches exist, so any cooling coil code other than 0 or 1 leaves slot 12
      // unchanged.
      if (coolingcoiltype == 0)
      {
        outputdata[12] = "";
      }
      else if (coolingcoiltype == 1)
      {
        outputdata[12] = "SingleSpeedDX";
      }
      outputdata[13] = coolingcoilschedule;
      outputdata[14] = dd.stringoutput(coolingcoilcap);
      outputdata[15] = dd.stringoutput(coolingcoilshr);
      outputdata[16] = dd.stringoutput(coolingcoilcop);
      if (hpheatingcoiltype == 0)
      {
        outputdata[17] = "";
      }
      else if (hpheatingcoiltype == 1)
      {
        outputdata[17] = "SingleSpeedDXHeatPump";
      }
      outputdata[18] = hpheatingcoilschedule;
      outputdata[19] = dd.stringoutput(hpheatingcoilcap);
      outputdata[20] = dd.stringoutput(hpheatingcoilcop);
      outputdata[21] = dd.stringoutput(hpminoadb);
      outputdata[22] = dd.stringoutput(hpdefrostmaxoadb);
      // Strategy and control are two separate keyword slots, 23 and 24, each with its own table.
      if (hpdefroststrategy == 0)
      {
        outputdata[23] = "";
      }
      else if (hpdefroststrategy == 1)
      {
        outputdata[23] = "ReverseCycle";
      }
      else if (hpdefroststrategy == 2)
      {
        outputdata[23] = "Resistive";
      }
      if (hpdefrostcontrol == 0)
      {
        outputdata[24] = "";
      }
      else if (hpdefrostcontrol == 1)
      {
        outputdata[24] = "Timed";
      }
      else if (hpdefrostcontrol == 2)
      {
        outputdata[24] = "OnDemand";
      }
      outputdata[25] = dd.stringoutput(hpdefrosttimeperiod);
      if (suppheatingcoiltype == 0)
      {
        outputdata[26] = "";
      }
      else if (suppheatingcoiltype == 1)
      {
        outputdata[26] = "Electric";
      }
      else if (suppheatingcoiltype == 2)
      {
        outputdata[26] = "Gas";
      }
      outputdata[27] = suppheatingcoilschedule;
      outputdata[28] = dd.stringoutput(suppheatingcoilcap);
      outputdata[29] = dd.stringoutput(suppheatingcoilmaxoadb);
      outputdata[30] = dd.stringoutput(suppgaseff);
      outputdata[31] = dd.stringoutput(suppgasparasiticload);
      outputdata[32] = dd.stringoutput(maxoaflowrate);
      outputdata[33] = dd.stringoutput(minoaflowrate);
      outputdata[34] = minoaschedule;
      // Codes map in order to the branches below. For example, economizertype 3 writes
      // FixedEnthalpy and 8 writes DifferentialDryBulbAndEnthalpy.
      if (economizertype == 0)
      {
        outputdata[35] = "";
      }
      else if (economizertype == 1)
      {
        outputdata[35] = "NoEconomizer";
      }
      else if (economizertype == 2)
      {
        outputdata[35] = "FixedDryBulb";
      }
      else if (economizertype == 3)
      {
        outputdata[35] = "FixedEnthalpy";
      }
      else if (economizertype == 4)
      {
        outputdata[35] = "DifferentialDryBulb";
      }
      else if (economizertype == 5)
      {
        outputdata[35] = "DifferentialEnthalpy";
      }
      else if (economizertype == 6)
      {
        outputdata[35] = "FixedDewPointAndDryBulb";
      }
      else if (economizertype == 7)
      {
        outputdata[35] = "ElectronicEnthalpy";
      }
      else if (economizertype == 8)
      {
        outputdata[35] = "DifferentialDryBulbAndEnthalpy";
      }
      // Lockout codes 1 to 3 give NoLockout, LockoutWithHeating and LockoutWithCompressor.
      if (economizerlockout == 0)
      {
        outputdata[36] = "";
      }
      else if (economizerlockout == 1)
      {
        outputdata[36] = "NoLockout";
      }
      else if (economizerlockout == 2)
      {
        outputdata[36] = "LockoutWithHeating";
      }
      else if (economizerlockout == 3)
      {
        outputdata[36] = "LockoutWithCompressor";
      }
      outputdata[37] = dd.stringoutput(economizermaxlimitdrybulb);
      outputdata[38] = dd.stringoutput(economizermaxlimitenthalpy);
      outputdata[39] = dd.stringoutput(economizermaxlimitdewpoint);
      outputdata[40] = dd.stringoutput(economizerminlimitdrybulb);
      outputdata[41] = supplyplenumname;
      outputdata[42] = returnplenumname;
      if (nightcyclecontrol == 0)
      {
        outputdata[43] = "";
      }
      else if (nightcyclecontrol == 1)
      {
        outputdata[43] = "StayOff";
      }
      else if (nightcyclecontrol == 2)
      {
        outputdata[43] = "CycleOnAny";
      }
      else if (nightcyclecontrol == 3)
      {
        outputdata[43] = "CycleOnControlZone";
      }
      outputdata[44] = nightcyclecontrolzone;
      // Code 1 writes the word None, while code 0 writes empty text. The humidifier table below
      // behaves the same way.
      if (heatrecoverytype == 0)
      {
        outputdata[45] = "";
      }
      else if (heatrecoverytype == 1)
      {
        outputdata[45] = "None";
      }
      else if (heatrecoverytype == 2)
      {
        outputdata[45] = "Sensible";
      }
      else if (heatrecoverytype == 3)
      {
        outputdata[45] = "Enthalpy";
      }
      outputdata[46] = dd.stringoutput(sensibleheatrecovereff);
      outputdata[47] = dd.stringoutput(latentheatrecoveryeff);
      if (humidifiertype == 0)
      {
        outputdata[48] = "";
      }
      else if (humidifiertype == 1)
      {
        outputdata[48] = "None";
      }
      else if (humidifiertype == 2)
      {
        outputdata[48] = "ElectricSteam";
      }
      outputdata[49] = humidifierschedule;
      outputdata[50] = dd.stringoutput(humidifiercapacity);
      outputdata[51] = dd.stringoutput(humidifierratedpower);
      outputdata[52] = humidifercontrolzone;
      outputdata[53] = dd.stringoutput(humidifersetpoint);
    }

    /// <summary>
    /// Parses inputdata into the fields in the same slot order setoutput uses, so readin followed
    /// by writeout reproduces the keyword text for every recognised value. Keyword slots are
    /// compared with string ==, which is exact and case-sensitive. Text such as blowthrough, or a
    /// keyword with a trailing space, matches nothing, and the integer field keeps its previous
    /// value, which is the constructor default on a fresh object.
    /// </summary>
    private void setinput()
    {
      doubledecision dd = new doubledecision();
      // String fields take the slot as it is, so a null slot makes the field null.
      name = inputdata[0];
      availschedname = inputdata[1];
      controlzone = inputdata[2];
      // How empty or unparseable numeric text turns into a double is decided entirely by
      // dd.doubleoutput.
      coolingsupplyairflowrate = dd.doubleoutput(inputdata[3]);
      heatingsupplyairflowrate = dd.doubleoutput(inputdata[4]);
      noloadsupplyairflowrate = dd.doubleoutput(inputdata[5]);
      supplyfanopschedule = inputdata[6];
      // Empty text sets the code to 0, not to the constructor default of 2. On a later writeout it
      // then goes back out as empty text.
      if (inputdata[7] == "")
      {
        supplyfanplacement = 0;
      }
      else if (inputdata[7] == "BlowThrough")
      {
        supplyfanplacement = 1;
      }
      else if (inputdata[7] == "DrawThrough")
      {
        supplyfanplacement = 2;
      }
      supplyfantotaleff = dd.doubleoutput(inputdata[8]);
      supplyfandeltapressure = dd.doubleoutput(inputdata[9]);
      supplyfanmotoreff = dd.doubleoutput(inputdata[10]);
      supplyfanmotorinairstream = dd.doubleoutput(inputdata[11]);
      // Only empty text and SingleSpeedDX are recognised. Other coil names keep the current code.
      if (inputdata[12] == "")
      {
        coolingcoiltype = 0;
      }
      else if (inputdata[12] == "SingleSpeedDX")
      {
        coolingcoiltype = 1;
      }
      coolingcoilschedule = inputdata[13];
      coolingcoilcap = dd.doubleoutput(inputdata[14]);
      coolingcoilshr = dd.doubleoutput(inputdata[15]);
      coolingcoilcop = dd.doubleoutput(inputdata[16]);
      if (inputdata[17] == "")
      {
        hpheatingcoiltype = 0;
      }
      else if (inputdata[17] == "SingleSpeedDXHeatPump")
      {
        hpheatingcoiltype = 1;
      }
      hpheatingcoilschedule = inputdata[18];
      hpheatingcoilcap = dd.doubleoutput(inputdata[19]);
      hpheatingcoilcop = dd.doubleoutput(inputdata[20]);
      hpminoadb = dd.doubleoutput(inputdata[21]);
      hpdefrostmaxoadb = dd.doubleoutput(inputdata[22]);
      // Defrost strategy and defrost control are parsed independently. An unknown strategy does
      // not affect the control field.
      if (inputdata[23] == "")
      {
        hpdefroststrategy = 0;
      }
      else if (inputdata[23] == "ReverseCycle")
      {
        hpdefroststrategy = 1;
      }
      else if (inputdata[23] == "Resistive")
      {
        hpdefroststrategy = 2;
      }
      if (inputdata[24] == "")
      {
        hpdefrostcontrol = 0;
      }
      else if (inputdata[24] == "Timed")
      {
        hpdefrostcontrol = 1;
      }
      else if (inputdata[24] == "OnDemand")
      {
        hpdefrostcontrol = 2;
      }
      hpdefrosttimeperiod = dd.doubleoutput(inputdata[25]);
      if (inputdata[26] == "")
      {
        suppheatingcoiltype = 0;
      }
      else if (inputdata[26] == "Electric")
      {
        suppheatingcoiltype = 1;
      }
      else if (inputdata[26] == "Gas")
      {
        suppheatingcoiltype = 2;
      }
      suppheatingcoilschedule = inputdata[27];
      suppheatingcoilcap = dd.doubleoutput(inputdata[28]);
      suppheatingcoilmaxoadb = dd.doubleoutput(inputdata[29]);
      suppgaseff = dd.doubleoutput(inputdata[30]);
      suppgasparasiticload = dd.doubleoutput(inputdata[31]);
      maxoaflowrate = dd.doubleoutput(inputdata[32]);
      minoaflowrate = dd.doubleoutput(inputdata[33]);
      minoaschedule = inputdata[34];
      // An economizer keyword such as DifferentialEnthalpy becomes 5. This order must stay in step
      // with the table in setoutput, or round-tripped records will change keyword.
      if (inputdata[35] == "")
      {
        economizertype = 0;
      }
      else if (inputdata[35] == "NoEconomizer")
      {
        economizertype = 1;
      }
      else if (inputdata[35] == "FixedDryBulb")
      {
        economizertype = 2;
      }
      else if (inputdata[35] == "FixedEnthalpy")
      {
        economizertype = 3;
      }
      else if (inputdata[35] == "DifferentialDryBulb")
      {
        economizertype = 4;
      }
      else if (inputdata[35] == "DifferentialEnthalpy")
      {
        economizertype = 5;
      }
      else if (inputdata[35] == "FixedDewPointAndDryBulb")
      {
        economizertype = 6;
      }
      else if (inputdata[35] == "ElectronicEnthalpy")
      {
        economizertype = 7;
      }
      else if (inputdata[35] == "DifferentialDryBulbAndEnthalpy")
      {
        economizertype = 8;
      }
      // The lockout keywords map to 1 to 3, and empty text maps to 0.
      if (inputdata[36] == "")
      {
        economizerlockout = 0;
      }
      else if (inputdata[36] == "NoLockout")
      {
        economizerlockout = 1;
      }
      else if (inputdata[36] == "LockoutWithHeating")
      {
        economizerlockout = 2;
      }
      else if (inputdata[36] == "LockoutWithCompressor")
      {
        economizerlockout = 3;
      }
      economizermaxlimitdrybulb = dd.doubleoutput(inputdata[37]);
      economizermaxlimitenthalpy = dd.doubleoutput(inputdata[38]);
      economizermaxlimitdewpoint = dd.doubleoutput(inputdata[39]);
      economizerminlimitdrybulb = dd.doubleoutput(inputdata[40]);
      supplyplenumname = inputdata[41];
      returnplenumname = inputdata[42];
      if (inputdata[43] == "")
      {
        nightcyclecontrol = 0;
      }
      else if (inputdata[43] == "StayOff")
      {
        nightcyclecontrol = 1;
      }
      else if (inputdata[43] == "CycleOnAny")
      {
        nightcyclecontrol = 2;
      }
      else if (inputdata[43] == "CycleOnControlZone")
      {
        nightcyclecontrol = 3;
      }
      nightcyclecontrolzone = inputdata[44];
      // The word None maps to 1 and empty text maps to 0, mirroring setoutput. The humidifier slot
      // at 48 does the same.
      if (inputdata[45] == "")
      {
        heatrecoverytype = 0;
      }
      else if (inputdata[45] == "None")
      {
        heatrecoverytype = 1;
      }
      else if (inputdata[45] == "Sensible")
      {
        heatrecoverytype = 2;
      }
      else if (inputdata[45] == "Enthalpy")
      {
        heatrecoverytype = 3;
      }
      sensibleheatrecovereff = dd.doubleoutput(inputdata[46]);
      latentheatrecoveryeff = dd.doubleoutput(inputdata[47]);
      if (inputdata[48] == "")
      {
        humidifiertype = 0;
      }
      else if (inputdata[48] == "None")
      {
        humidifiertype = 1;
      }
      else if (inputdata[48] == "ElectricSteam")
      {
        humidifiertype = 2;
      }
      humidifierschedule = inputdata[49];
      humidifiercapacity = dd.doubleoutput(inputdata[50]);
      humidifierratedpower = dd.doubleoutput(inputdata[51]);
      humidifercontrolzone = inputdata[52];
      humidifersetpoint = dd.doubleoutput(inputdata[53]);
    }

    /// <summary>
    /// Rebuilds both arrays from the current fields on every call before writing. The output always
    /// shows the fields as they stand, and no readin is needed beforehand.
    /// </summary>
    public void writeout(StreamWriter sw)
    {
      setoutput();
      basicwriteout bwo = new basicwriteout();
      bwo.write(sw, objecttype, 53, outputdata, outputdescription);
    }

    /// <summary>
    /// Replaces inputdata with the array read for 54 fields, then overwrites the fields from it.
    /// setinput must come after the read, because it works only on inputdata.
    /// </summary>
    public void readin(StreamReader sr)
    {
      basicreadin bri = new basicreadin();
      inputdata = bri.read(sr, 54);
      setinput();
    }
  }
}
