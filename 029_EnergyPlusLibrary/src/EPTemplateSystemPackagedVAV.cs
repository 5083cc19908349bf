/*
 * Holds the settings of one HVACTemplate:System:PackagedVAV object and converts them to and from a
 * 52-entry string form. Numbers pass through doubledecision, and coded choices are kept as small
 * integers that setoutput and setinput translate to and from keyword text, using the same slot
 * order in both directions. writeout fills the output arrays from the fields and hands them to
 * basicwriteout, while readin takes a string array from basicreadin and parses it back into the
 * fields. writespecial is a separate path: it copies the compressor, fan-curve and enthalpy-curve
 * fields into three helper objects and has each one write its own block in turn.
 */
using System;
using System.IO;

namespace EnergyPlusLibrary
{
    public class EPTemplateSystemPackagedVAV
    {
        /// <summary>
        /// Stored in slot 0 of the arrays, and also copied into every helper object by writespecial
        /// so that each block it writes carries this system's name.
        /// </summary>
        public String name;
        public String availschedname;
        /// <summary>
        /// Numeric slots like this one are formatted by doubledecision.stringoutput on output and
        /// parsed by doubledecision.doubleoutput on input. The constructor starts this one at
        /// -1000, as it does several other flows and capacities.
        /// </summary>
        public Double supplyfanmaxflow;
        public Double supplyfanminflow;
        /// <summary>
        /// Integer code translated by setoutput and setinput: 0 is a blank entry, 1 is BlowThrough
        /// and 2 is DrawThrough.
        /// </summary>
        public int supplyfanplacement;
        public Double supplyfantotaleff;
        public Double supplyfandeltapressure;
        public Double supplyfanmotoreff;
        public Double supplyfanmotorinairstream;
        /// <summary>
        /// Code 0 is blank, 1 is TwoSpeedDX and 2 is TwoSpeedHumidControlDX. Every other coded
        /// field except supplyfanpartloadpowercoeffs follows the same pattern, with 0 for a blank
        /// entry and then 1 upward for the keywords in the order setoutput lists them.
        /// </summary>
        public int coolingcoiltype;
        public String coolingcoilschedule;
        public String coolingcoilsetpointshcedule;
        public Double coolingcoildesignsetpoint;
        public Double coolingcoilcap;
        public Double coolingcoilshr;
        public Double coolingcoilcop;
        public int heatingcoiltype;
        public String heatingcoilschedule;
        public String heatingcoilsetpointschedule;
        public Double heatingcoildesignsetpoint;
        public Double heatingcoilcap;
        public Double gasheatingcoileff;
        public Double gasheatingparasiticload;
        public Double maxoaflowrate;
        public Double minoaflowrate;
        public int minoacontroltype;
        public String minoaschedule;
        public int economizertype;
        public int economizerlockout;
        public Double economizermaxlimitdrybulb;
        public Double economizermaxlimitenthalpy;
        public Double economizermaxlimitdewpoint;
        public Double economizerminlimitdrybulb;
        public String supplyplenumname;
        public String returnplenumname;
        /// <summary>
        /// Unlike the other coded fields, 0 here is the keyword InletVaneDampers. A blank entry is
        /// therefore stored as -1, and setoutput writes any negative value as blank. The
        /// constructor picks 1, which is OutletDampers.
        /// </summary>
        public int supplyfanpartloadpowercoeffs;
        /// <summary>
        /// The constructor's 2 maps to CycleOnAny, while every other coded field defaults to 1.
        /// </summary>
        public int nightcyclecontrol;
        public String nightcyclecontrolzone;
        public int heatrecoverytype;
        public Double sensibleheatrecoveryeff;
        public Double latentheatrecoveryeff;
        public int coolingcoilsetpointresettype;
        public int heatingcoilsetpointresettype;
        public int dehumidificationcontroltype;
        public String dehumidificationcontrolzone;
        public Double dehumidificationsetpoint;
        public int humidifiertype;
        public String humidifierschedule;
        public Double humidifierratedcap;
        public Double humidifierratedelecpower;
        public String humidifiercontrolzone;
        public Double humidifiersetpoint;
        public int reheatpercentage;
        /// <summary>
        /// The fields marked for special are not part of the 52 slots, so readin never sets them
        /// and writeout never writes them; they reach the output only through writespecial. Apart
        /// from minstaticpress and fullfancurve, the constructor leaves them at zero or null.
        /// </summary>
        public int compressortype; //needed for special
        public String plfcurve1;   //needed for special
        public String plfcurve2;   //needed for special
        public Double minplr;      //needed for special
        public int elecenthalpycurve;  //needed for special
        public Double minstaticpress;  //needed for special
        public int fullfancurve;  //needed for special

        /// <summary>
        /// Object type keyword passed to basicwriteout together with the data and description
        /// arrays.
        /// </summary>
        private String objecttype = "HVACTemplate:System:PackagedVAV";
        /// <summary>
        /// Always five entries. writespecial copies indexes 0 to 4 into the fan helper, so
        /// assigning a shorter array here makes that loop throw IndexOutOfRangeException.
        /// </summary>
        public Double[] fancoefficients = new Double[5]; //needed for special

        /// <summary>
        /// The three arrays are parallel, so slot i in each holds the same setting. setoutput and
        /// setinput hard-code the same indexes, which means adding a setting requires changing both
        /// methods and the array sizes together.
        /// </summary>
        private String[] outputdata = new String[52];
        private String[] outputdescription = new String[52];
        /// <summary>
        /// Replaced wholesale by readin with the array that basicreadin returns.
        /// </summary>
        private String[] inputdata = new String[52];

        /// <summary>
        /// The helper objects live as long as this instance and are reused by every writespecial
        /// call. Each call overwrites the helper fields this class sets before writing.
        /// </summary>
        private templatesystemcompressorcharacteristics tscc =
            new templatesystemcompressorcharacteristics();
        private templatefanadditional tf = new templatefanadditional();
        private elecenthalpycurve ecc = new elecenthalpycurve();

        /// <summary>
        /// Writes three blocks in a fixed order: compressor characteristics, then fan data, then
        /// the electric enthalpy curve, with a blank line after each of the first two. Each helper
        /// is loaded from this object's fields just before its own write.
        /// </summary>
        public void writespecial(StreamWriter sw)
        {
            tscc.compressortype = compressortype;
            tscc.minplr = minplr;
            tscc.plfcurve1 = plfcurve1;
            tscc.plfcurve2 = plfcurve2;
            tscc.name = name;

            tscc.writespecial(sw);
            sw.WriteLine();

            // Element-wise copy of the values into the helper's own array, so later changes to
            // fancoefficients do not reach tf until the next call.
            for (int i = 0; i < 5; ++i)
            {
                tf.fancoeffs[i] = fancoefficients[i];
            }
            tf.minstaticpress = minstaticpress;
            tf.fullfancurve = fullfancurve;
            // The fan helper receives the name as an argument rather than through a field.
            tf.writespecial(sw, name);
            sw.WriteLine();

            // elecenthalpycurve here is this class's int field, whose name matches the helper's
            // type; its value becomes the helper's curve type.
            ecc.curvetype = elecenthalpycurve;
            ecc.name = name;
            ecc.writespecial(sw);
        }

        /// <summary>
        /// Sets the values a new system starts with. Several numeric fields start at -1000 and the
        /// economizer limits at -999; these go through doubledecision.stringoutput like any other
        /// number, so their written form depends on that helper.
        /// </summary>
        public EPTemplateSystemPackagedVAV()
        {
            name = "";
           availschedname = "";
           supplyfanmaxflow = -1000;
           supplyfanminflow = -1000;
           supplyfanplacement = 1;
           supplyfantotaleff = 0.552;
           supplyfandeltapressure = 1000;
           supplyfanmotoreff = 0.92;
           supplyfanmotorinairstream = 1.0;
           coolingcoiltype = 1;
           coolingcoilschedule = "";
           coolingcoilsetpointshcedule = "";
           coolingcoildesignsetpoint = 12.8;
           coolingcoilcap = -1000;
           coolingcoilshr = -1000;
           coolingcoilcop = 3.0;
           heatingcoiltype = 1;
           heatingcoilschedule = "";
           heatingcoilsetpointschedule = "";
           heatingcoildesignsetpoint = 40;
           heatingcoilcap = -1000;
           gasheatingcoileff = 0.85;
           gasheatingparasiticload = 0.0;
           maxoaflowrate = -1000;
           minoaflowrate = -1000;
           minoacontroltype = 1;
           minoaschedule = "";
           economizertype = 1;
            economizerlockout = 1;
            economizermaxlimitdrybulb = -999;
            economizermaxlimitenthalpy = -999;
            economizermaxlimitdewpoint = -999;
            economizerminlimitdrybulb = -999;
            supplyplenumname = "";
            returnplenumname = "";
            supplyfanpartloadpowercoeffs = 1;
            nightcyclecontrol = 2;
            nightcyclecontrolzone = "";
            heatrecoverytype = 1;
            sensibleheatrecoveryeff = 0.7;
            latentheatrecoveryeff = 0.65;
            coolingcoilsetpointresettype = 1;
            heatingcoilsetpointresettype = 1;
            dehumidificationcontroltype = 1;
            dehumidificationcontrolzone = "";
            dehumidificationsetpoint = 60;
            humidifiertype = 1;
            humidifierschedule = "";
            humidifierratedcap = 1.0E-6;
            humidifierratedelecpower = 2690;
            humidifiercontrolzone = "";
            humidifiersetpoint = 30;
            minstaticpress = 375;
            fullfancurve = 24;
        }

        /// <summary>
        /// Rebuilds both output arrays from the current field values on every call. Description
        /// slots get fixed labels. Each data slot is filled in one of three ways: a string field is
        /// copied as is, a number is formatted by stringoutput, or a coded integer is turned into
        /// its keyword by the if-chains below.
        /// </summary>
        private void setoutput()
        {
            outputdescription[0] = "Name";
            outputdescription[1] = "System Availability Schedule Name";
            outputdescription[2] = "Supply Fan Maximum Flow Rate";
            outputdescription[3] = "Supply Fan Minimum Flow Rate";
            outputdescription[4] = "Supply Fan Placement";
            outputdescription[5] = "Supply Fan Total Efficiency";
            outputdescription[6] = "Supply Fan Delta Pressure";
            outputdescription[7] = "Supply Fan Motor Efficiency";
            outputdescription[8] = "Supply Fan Motor in Air Stream Fraction";
            outputdescription[9] = "Cooling Coil Type";
            outputdescription[10] = "Cooling Coil Availability Schedule Name";
            outputdescription[11] = "Cooling Coil Setpoint Schedule Name";
            outputdescription[12] = "Cooling Coil Design Setpoint";
            outputdescription[13] = "Cooling Coil Capacity";
            outputdescription[14] = "Cooling Coil Rated Sensible Heat Ratio";
            outputdescription[15] = "Cooling Coil Rated COP";
            outputdescription[16] = "Heating Coil Type";
            outputdescription[17] = "Heating Coil Availability Schedule Name";
            outputdescription[18] = "Heating Coil Setpoint Schedule Name";
            outputdescription[19] = "Heating Coil Design Setpoint";
            outputdescription[20] = "Heating Coil Capacity";
            outputdescription[21] = "Gas Heating Coil Efficiency";
            outputdescription[22] = "Gas Heating Coil Parasitic Electric Load";
            outputdescription[23] = "Maximum Outdoor Air Flow Rate";
            outputdescription[24] = "Minimum Outdoor Air Flow Rate";
            outputdescription[25] = "Minimum Outdoor Air Control Type";
            outputdescription[26] = "Minimum Outdoor Air Schedule Name";
            outputdescription[27] = "Economizer Type";
            outputdescription[28] = "Economizer Lockout";
            outputdescription[29] = "Economizer Maximum Limit Dry-Bulb Temperature";
            outputdescription[30] = "Economizer Maximum Limit Enthalpy";
            outputdescription[31] = "Economizer Maximum Limit Dewpoint Temperature";
            outputdescription[32] = "Economizer Minimum Limit Dry-Bulb Temperature";
            outputdescription[33] = "Supply Plenum Name";
            outputdescription[34] = "Return Plenum Name";
            outputdescription[35] = "Supply Fan Part-Load Power Coefficients";
            outputdescription[36] = "Night Cycle Control";
            outputdescription[37] = "Night Cycle Control Zone Name";
            outputdescription[38] = "Heat Recovery Type";
            outputdescription[39] = "Sensible Heat Recovery Effectiveness";
            outputdescription[40] = "Latent Heat Recovery Effectiveness";
            outputdescription[41] = "Cooling Coil Setpoint Reset Type";
            outputdescription[42] = "Heating Coil Setpoint Reset Type";
            outputdescription[43] = "Dehumidification Control Type";
            outputdescription[44] = "Dehumidification Control Zone Name";
            outputdescription[45] = "Dehumidification Setpoint";
            outputdescription[46] = "Humidifier Type";
            outputdescription[47] = "Humidifier Availability Schedule Name";
            outputdescription[48] = "Humidifier Rated Capacity";
            outputdescription[49] = "Humidifier Rated Electric Power";
            outputdescription[50] = "Humidifier Control Zone Name";
            outputdescription[51] = "Humidifier Setpoint";

            // A single formatter instance serves every numeric slot in this call.
            doubledecision a = new doubledecision();

            outputdata[0] = name;
            outputdata[1] = availschedname;
            outputdata[2] = a.stringoutput(supplyfanmaxflow);
            outputdata[3] = a.stringoutput(supplyfanminflow);
            // Each if-chain maps a code to a keyword and has no final else. A code outside the
            // listed range, such as supplyfanplacement = 5, leaves the slot with whatever an
            // earlier call put there, or null on the first call.
            if (supplyfanplacement == 0)
            {
                outputdata[4] = "";
            }
            else if (supplyfanplacement == 1)
            {
                outputdata[4] = "BlowThrough";
            }
            else if (supplyfanplacement == 2)
            {
                outputdata[4] = "DrawThrough";
            }
            outputdata[5] = a.stringoutput(supplyfantotaleff);
            outputdata[6] = a.stringoutput(supplyfandeltapressure);
            outputdata[7] = a.stringoutput(supplyfanmotoreff);
            outputdata[8] = a.stringoutput(supplyfanmotorinairstream);
            // Example: coolingcoiltype 2 gives TwoSpeedHumidControlDX, and the constructor default
            // of 1 gives TwoSpeedDX.
            if (coolingcoiltype == 0)
            {
                outputdata[9] = "";
            }
            else if (coolingcoiltype == 1)
            {
                outputdata[9] = "TwoSpeedDX";
            }
            else if (coolingcoiltype == 2)
            {
                outputdata[9] = "TwoSpeedHumidControlDX";
            }
            outputdata[10] = coolingcoilschedule;
            outputdata[11] = coolingcoilsetpointshcedule;
            outputdata[12] = a.stringoutput(coolingcoildesignsetpoint);
            outputdata[13] = a.stringoutput(coolingcoilcap);
            outputdata[14] = a.stringoutput(coolingcoilshr);
            outputdata[15] = a.stringoutput(coolingcoilcop);
            // Five codes, 0 to 4. The constructor's 1 writes the keyword None, which differs from
            // code 0, which writes a blank.
            if (heatingcoiltype == 0)
            {
                outputdata[16] = "";
            }
            else if (heatingcoiltype == 1)
            {
                outputdata[16] = "None";
            }
            else if (heatingcoiltype == 2)
            {
                outputdata[16] = "Electric";
            }
            else if (heatingcoiltype == 3)
            {
                outputdata[16] = "Gas";
            }
            else if (heatingcoiltype == 4)
            {
                outputdata[16] = "HotWater";
            }
            outputdata[17] = heatingcoilschedule;
            outputdata[18] = heatingcoilsetpointschedule;
            outputdata[19] = a.stringoutput(heatingcoildesignsetpoint);
            outputdata[20] = a.stringoutput(heatingcoilcap);
            outputdata[21] = a.stringoutput(gasheatingcoileff);
            outputdata[22] = a.stringoutput(gasheatingparasiticload);
            outputdata[23] = a.stringoutput(maxoaflowrate);
            outputdata[24] = a.stringoutput(minoaflowrate);
            if (minoacontroltype == 0)
            {
                outputdata[25] = "";
            }
            else if (minoacontroltype == 1)
            {
                outputdata[25] = "ProportionalMinimum";
            }
            else if (minoacontroltype == 2)
            {
                outputdata[25] = "FixedMinimum";
            }
            outputdata[26] = minoaschedule;
            // Nine economizer codes, 0 to 8, where 0 is blank and 1 is NoEconomizer. These
            // keywords must match the ones in setinput exactly, because setinput compares strings
            // case-sensitively.
            if (economizertype == 0)
            {
                outputdata[27] = "";
            }
            else if (economizertype == 1)
            {
                outputdata[27] = "NoEconomizer";
            }
            else if (economizertype == 2)
            {
                outputdata[27] = "FixedDryBulb";
            }
            else if (economizertype == 3)
            {
                outputdata[27] = "FixedEnthalpy";
            }
            else if (economizertype == 4)
            {
                outputdata[27] = "DifferentialDryBulb";
            }
            else if (economizertype == 5)
            {
                outputdata[27] = "DifferentialEnthalpy";
            }
            else if (economizertype == 6)
            {
                outputdata[27] = "FixedDewPointAndDryBulb";
            }
            else if (economizertype == 7)
            {
                outputdata[27] = "ElectronicEnthalpy";
            }
            else if (economizertype == 8)
            {
                outputdata[27] = "DifferentialDryBulbAndEnthalpy";
            }
            if (economizerlockout == 0)
            {
                outputdata[28] = "";
            }
            else if (economizerlockout == 1)
            {
                outputdata[28] = "NoLockout";
            }
            else if (economizerlockout == 2)
            {
                outputdata[28] = "LockoutWithHeating";
            }
            else if (economizerlockout == 3)
            {
                outputdata[28] = "LockoutWithCompressor";
            }
            outputdata[29] = a.stringoutput(economizermaxlimitdrybulb);
            outputdata[30] = a.stringoutput(economizermaxlimitenthalpy);
            outputdata[31] = a.stringoutput(economizermaxlimitdewpoint);
            outputdata[32] = a.stringoutput(economizerminlimitdrybulb);
            outputdata[33] = supplyplenumname;
            outputdata[34] = returnplenumname;
            // The test is < 0 rather than == 0, so the -1 from setinput, and any other negative
            // code, write a blank.
            if (supplyfanpartloadpowercoeffs < 0)
            {
                outputdata[35] = "";
            }
            else if (supplyfanpartloadpowercoeffs == 0)
            {
                outputdata[35] = "InletVaneDampers";
            }
            else if (supplyfanpartloadpowercoeffs == 1)
            {
                outputdata[35] = "OutletDampers";
            }
            else if (supplyfanpartloadpowercoeffs == 2)
            {
                outputdata[35] = "VariableSpeedMotor";
            }
            else if (supplyfanpartloadpowercoeffs == 3)
            {
                // This keyword must match setinput character for character, including the dots and
                // the hyphen, or a write-then-read round trip loses the value.
                outputdata[35] = "ASHRAE90.1-2004AppendixG";
            }
            if (nightcyclecontrol == 0)
            {
                outputdata[36] = "";
            }
            else if (nightcyclecontrol == 1)
            {
                outputdata[36] = "StayOff";
            }
            else if (nightcyclecontrol == 2)
            {
                outputdata[36] = "CycleOnAny";
            }
            else if (nightcyclecontrol == 3)
            {
                outputdata[36] = "CycleOnControlZone";
            }
            else if (nightcyclecontrol == 4)
            {
                outputdata[36] = "CycleOnAnyZoneFansOnly";
            }
            outputdata[37] = nightcyclecontrolzone;
            if (heatrecoverytype == 0)
            {
                outputdata[38] = "";
            }
            else if (heatrecoverytype == 1)
            {
                outputdata[38] = "None";
            }
            else if (heatrecoverytype == 2)
            {
                outputdata[38] = "Sensible";
            }
            else if (heatrecoverytype == 3)
            {
                outputdata[38] = "Enthalpy";
            }
            outputdata[39] = a.stringoutput(sensibleheatrecoveryeff);
            outputdata[40] = a.stringoutput(latentheatrecoveryeff);
            // Cooling has three reset options after blank, while heating in the next chain has
            // two. The same keyword OutdoorAirTemperatureReset is therefore code 3 here and code 2
            // for heating.
            if (coolingcoilsetpointresettype == 0)
            {
                outputdata[41] = "";
            }
            else if (coolingcoilsetpointresettype == 1)
            {
                outputdata[41] = "None";
            }
            else if (coolingcoilsetpointresettype == 2)
            {
                outputdata[41] = "Warmest";
            }
            else if (coolingcoilsetpointresettype == 3)
            {
                outputdata[41] = "OutdoorAirTemperatureReset";
            }
            if (heatingcoilsetpointresettype == 0)
            {
                outputdata[42] = "";
            }
            else if (heatingcoilsetpointresettype == 1)
            {
                outputdata[42] = "None";
            }
            else if (heatingcoilsetpointresettype == 2)
            {
                outputdata[42] = "OutdoorAirTemperatureReset";
            }
            if (dehumidificationcontroltype == 0)
            {
                outputdata[43] = "";
            }
            else if (dehumidificationcontroltype == 1)
            {
                outputdata[43] = "None";
            }
            else if (dehumidificationcontroltype == 2)
            {
                outputdata[43] = "CoolReheat";
            }
            outputdata[44] = dehumidificationcontrolzone;
            outputdata[45] = a.stringoutput(dehumidificationsetpoint);
            if (humidifiertype == 0)
            {
                outputdata[46] = "";
            }
            else if (humidifiertype == 1)
            {
                outputdata[46] = "None";
            }
            else if (humidifiertype == 2)
            {
                outputdata[46] = "ElectricSteam";
            }
            outputdata[47] = humidifierschedule;
            outputdata[48] = a.stringoutput(humidifierratedcap);
            outputdata[49] = a.stringoutput(humidifierratedelecpower);
            outputdata[50] = humidifiercontrolzone;
            // Slot 51 is the last one. Every slot from 0 to 51 is assigned on this call only when
            // each coded field is within its listed range.
            outputdata[51] = a.stringoutput(humidifiersetpoint);
        }

        /// <summary>
        /// Inverse of setoutput: it reads inputdata by the same indexes, copying strings, parsing
        /// numbers with doubledecision.doubleoutput and turning keywords back into codes. It needs
        /// inputdata to hold at least 52 entries; a shorter array throws IndexOutOfRangeException.
        /// </summary>
        private void setinput()
        {
            doubledecision a = new doubledecision();

            // String fields are taken directly from their slots, so an empty or null slot becomes
            // the field's value.
            name = inputdata[0];
            availschedname = inputdata[1];
            supplyfanmaxflow = a.doubleoutput(inputdata[2]);
            supplyfanminflow = a.doubleoutput(inputdata[3]);
            // These comparisons use == on strings, which is exact and case-sensitive. Text that
            // matches no branch, such as blowthrough in lower case or a null slot, leaves the
            // field at its constructor default or its earlier value.
            if (inputdata[4] == "")
            {
                supplyfanplacement = 0;
            }
            else if (inputdata[4] == "BlowThrough")
            {
                supplyfanplacement = 1;
            }
            else if (inputdata[4] == "DrawThrough")
            {
                supplyfanplacement = 2;
            }
            supplyfantotaleff = a.doubleoutput(inputdata[5]);
            supplyfandeltapressure = a.doubleoutput(inputdata[6]);
            supplyfanmotoreff = a.doubleoutput(inputdata[7]);
            supplyfanmotorinairstream = a.doubleoutput(inputdata[8]);
            if (inputdata[9] == "")
            {
                coolingcoiltype = 0;
            }
            else if (inputdata[9] == "TwoSpeedDX")
            {
                coolingcoiltype = 1;
            }
            else if (inputdata[9] == "TwoSpeedHumidControlDX")
            {
                coolingcoiltype = 2;
            }
            coolingcoilschedule = inputdata[10];
            coolingcoilsetpointshcedule = inputdata[11];
            coolingcoildesignsetpoint = a.doubleoutput(inputdata[12]);
            coolingcoilcap = a.doubleoutput(inputdata[13]);
            coolingcoilshr = a.doubleoutput(inputdata[14]);
            coolingcoilcop = a.doubleoutput(inputdata[15]);
            if (inputdata[16] == "")
            {
                heatingcoiltype = 0;
            }
            else if (inputdata[16] == "None")
            {
                heatingcoiltype = 1;
            }
            else if (inputdata[16] == "Electric")
            {
                heatingcoiltype = 2;
            }
            else if (inputdata[16] == "Gas")
            {
                heatingcoiltype = 3;
            }
            else if (inputdata[16] == "HotWater")
            {
                heatingcoiltype = 4;
            }
            heatingcoilschedule = inputdata[17];
            heatingcoilsetpointschedule = inputdata[18];
            heatingcoildesignsetpoint = a.doubleoutput(inputdata[19]);
            heatingcoilcap = a.doubleoutput(inputdata[20]);
            gasheatingcoileff = a.doubleoutput(inputdata[21]);
            gasheatingparasiticload = a.doubleoutput(inputdata[22]);
            maxoaflowrate = a.doubleoutput(inputdata[23]);
            minoaflowrate = a.doubleoutput(inputdata[24]);
            if (inputdata[25] == "")
            {
                minoacontroltype = 0;
            }
            else if (inputdata[25] == "ProportionalMinimum")
            {
                minoacontroltype = 1;
            }
            else if (inputdata[25] == "FixedMinimum")
            {
                minoacontroltype = 2;
            }
            minoaschedule = inputdata[26];
            if (inputdata[27] == "")
            {
                economizertype = 0;
            }
            else if (inputdata[27] == "NoEconomizer")
            {
                economizertype = 1;
            }
            else if (inputdata[27] == "FixedDryBulb")
            {
                economizertype = 2;
            }
            else if (inputdata[27] == "FixedEnthalpy")
            {
                economizertype = 3;
            }
            else if (inputdata[27] == "DifferentialDryBulb")
            {
                economizertype = 4;
            }
            else if (inputdata[27] == "DifferentialEnthalpy")
            {
                economizertype = 5;
            }
            else if (inputdata[27] == "FixedDewPointAndDryBulb")
            {
                economizertype = 6;
            }
            else if (inputdata[27] == "ElectronicEnthalpy")
            {
                economizertype = 7;
            }
            else if (inputdata[27] == "DifferentialDryBulbAndEnthalpy")
            {
                economizertype = 8;
            }
            if (inputdata[28] == "")
            {
                economizerlockout = 0;
            }
            else if (inputdata[28] == "NoLockout")
            {
                economizerlockout = 1;
            }
            else if (inputdata[28] == "LockoutWithHeating")
            {
                economizerlockout = 2;
            }
            else if (inputdata[28] == "LockoutWithCompressor")
            {
                economizerlockout = 3;
            }
            economizermaxlimitdrybulb = a.doubleoutput(inputdata[29]);
            economizermaxlimitenthalpy = a.doubleoutput(inputdata[30]);
            economizermaxlimitdewpoint = a.doubleoutput(inputdata[31]);
            economizerminlimitdrybulb = a.doubleoutput(inputdata[32]);
            supplyplenumname = inputdata[33];
            returnplenumname = inputdata[34];
            if (inputdata[35] == "")
            {
                // Blank maps to -1 here, not 0, because 0 is InletVaneDampers; setoutput turns -1
                // back into a blank.
                supplyfanpartloadpowercoeffs = -1;
            }
            else if (inputdata[35] == "InletVaneDampers")
            {
                supplyfanpartloadpowercoeffs = 0;
            }
            else if (inputdata[35] == "OutletDampers")
            {
                supplyfanpartloadpowercoeffs = 1;
            }
            else if (inputdata[35] == "VariableSpeedMotor")
            {
                supplyfanpartloadpowercoeffs = 2;
            }
            else if (inputdata[35] == "ASHRAE90.1-2004AppendixG")
            {
                supplyfanpartloadpowercoeffs = 3;
            }
            if (inputdata[36] == "")
            {
                nightcyclecontrol = 0;
            }
            else if (inputdata[36] == "StayOff")
            {
                nightcyclecontrol = 1;
            }
            else if (inputdata[36] == "CycleOnAny")
            {
                nightcyclecontrol = 2;
            }
            else if (inputdata[36] == "CycleOnControlZone")
            {
                nightcyclecontrol = 3;
            }
            else if (inputdata[36] == "CycleOnAnyZoneFansOnly")
            {
                nightcyclecontrol = 4;
            }
            nightcyclecontrolzone = inputdata[37];
            if (inputdata[38] == "")
            {
                heatrecoverytype = 0;
            }
            else if (inputdata[38] == "None")
            {
                heatrecoverytype = 1;
            }
            else if (inputdata[38] == "Sensible")
            {
                heatrecoverytype = 2;
            }
            else if (inputdata[38] == "Enthalpy")
            {
                heatrecoverytype = 3;
            }
            sensibleheatrecoveryeff = a.doubleoutput(inputdata[39]);
            latentheatrecoveryeff = a.doubleoutput(inputdata[40]);
            if (inputdata[41] == "")
            {
                coolingcoilsetpointresettype = 0;
            }
            else if (inputdata[41] == "None")
            {
                coolingcoilsetpointresettype = 1;
            }
            else if (inputdata[41] == "Warmest")
            {
                coolingcoilsetpointresettype = 2;
            }
            else if (inputdata[41] == "OutdoorAirTemperatureReset")
            {
                coolingcoilsetpointresettype = 3;
            }
            if (inputdata[42] == "")
            {
                heatingcoilsetpointresettype = 0;
            }
            else if (inputdata[42] == "None")
            {
                heatingcoilsetpointresettype = 1;
            }
            else if (inputdata[42] == "OutdoorAirTemperatureReset")
            {
                // Heating uses code 2 for OutdoorAirTemperatureReset, whereas the cooling chain
                // above uses 3 for the same text.
                heatingcoilsetpointresettype = 2;
            }
            if (inputdata[43] == "")
            {
                dehumidificationcontroltype = 0;
            }
            else if (inputdata[43] == "None")
            {
                dehumidificationcontroltype = 1;
            }
            else if (inputdata[43] == "CoolReheat")
            {
                dehumidificationcontroltype = 2;
            }
            dehumidificationcontrolzone = inputdata[44];
            dehumidificationsetpoint = a.doubleoutput(inputdata[45]);
            if (inputdata[46] == "")
            {
                humidifiertype = 0;
            }
            else if (inputdata[46] == "None")
            {
                humidifiertype = 1;
            }
            else if (inputdata[46] == "ElectricSteam")
            {
                humidifiertype = 2;
            }
            humidifierschedule = inputdata[47];
            humidifierratedcap = a.doubleoutput(inputdata[48]);
            humidifierratedelecpower = a.doubleoutput(inputdata[49]);
            humidifiercontrolzone = inputdata[50];
            humidifiersetpoint = a.doubleoutput(inputdata[51]);
        }

        /// <summary>
        /// Calls setoutput first so that the arrays reflect the current fields, then passes the
        /// object type and both arrays to a new basicwriteout.
        /// </summary>
        public void writeout(StreamWriter sw)
        {
            setoutput();

            basicwriteout a = new basicwriteout();
            a.write(sw, objecttype, 51, outputdata, outputdescription);
        }

        /// <summary>
        /// Asks basicreadin.read for 52 values and uses the result as the new inputdata, which
        /// setinput then parses into the fields. The fields marked for special are outside the 52
        /// slots and keep their current values.
        /// </summary>
        public void readin(StreamReader sr)
        {
            basicreadin a = new basicreadin();
            inputdata = a.read(sr, 52);
            setinput();
        }
    }
}
