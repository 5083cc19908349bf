/*
 * Holds plain records for HVAC template settings and four sequence classes that fill them from a
 * template system object. Each setupsequenceNdata method copies per-zone settings into fixed
 * 100-slot arrays indexed by zone and system-level settings into single records. Counters such as
 * nzones, nboilers, nchillers and ntowers say how many leading slots were filled.
 * templatefanadditional is the one class with behaviour of its own. Its writespecial writes fan
 * curve data to a StreamWriter, and readinspecial reads the same eight values back, turning the
 * integer fullfancurve code into a label and back again.
 */
using System;
using System.IO;

namespace EnergyPlusLibrary
{
    /// <summary>
    /// Outdoor air settings for one zone. The sequence setup loops create one instance per attached
    /// zone, at the same index as that zone's baseboard record.
    /// </summary>
    public class templateoam
    {
        public String zonename;
        /// <summary>
        /// Integer method code copied as-is from the zone settings; this class does not interpret
        /// it.
        /// </summary>
        public int outdoorairmethod;
        public double outdoorairflowrateperperson;
        public double outdoorairflowrateperzonefloorarea;
        public double outdoorairflowrateperzone;
        public double minsaflowfraction;
    }
    /// <summary>
    /// Baseboard heater settings for one zone, built in the same loop and at the same index as the
    /// zone's templateoam.
    /// </summary>
    public class templatebaseboard
    {
        public String zonename;
        public int baseboardtype;
        public String schedule;
        public double capacity;
    }
    /// <summary>
    /// Fan record used by sequence2data. Instead of one maximum flow it carries separate cooling,
    /// heating and no-load supply flow rates.
    /// </summary>
    public class templatehpfan
    {
        public String opmodeschedule;
        public int fanposition;
        public double coolingflowrate;
        public double heatingflowrate;
        public double noloadflowrate;
        public double totaleff;
        public double motoreff;
        public double motorinairstream;
        public double fanpress;
        public int fancontrol;
        /// <summary>
        /// Created along with the fan, so a new instance always has a templatefanadditional.
        /// </summary>
        templatefanadditional tf = new templatefanadditional();
    }
    /// <summary>
    /// Fan record used by sequence4data, with a maximum and a minimum flow rate instead of per-mode
    /// flows.
    /// </summary>
    public class templatevavfan
    {
        public String opmodeschedule;
        public int fanposition;
        public double maxflowrate;
        public double minflowrate;
        public double totaleff;
        public double motoreff;
        public double motorinairstream;
        public double fanpress;
        /// <summary>
        /// sequence4data fills this from the system's supplyfanpartloadpowercoeffs value.
        /// </summary>
        public int fancontrol;
        /// <summary>
        /// Built with the fan and filled by sequence4data with the five curve coefficients, the
        /// curve code and the minimum static pressure, which writespecial can then output.
        /// </summary>
        public templatefanadditional tf = new templatefanadditional();
    }

    /// <summary>
    /// Fan curve data that can be written out and read back. writespecial and setinputspecial must
    /// keep the same label for each fullfancurve code, or a written file will not read back to the
    /// same code.
    /// </summary>
    public class templatefanadditional
    {
        /// <summary>
        /// Written as the MinStatic value and read back from input slot 6.
        /// </summary>
        public double minstaticpress;
        /// <summary>
        /// Curve code from 0 to 27, and the index of a label in writespecial's chain. For example,
        /// code 20 is written as "Vaneaxial with VFD".
        /// </summary>
        public int fullfancurve;
        /// <summary>
        /// Exactly five coefficients: index 0 is written as Coeff1 and index 4 as Coeff5.
        /// sequence4data copies exactly five values into this array.
        /// </summary>
        public double[] fancoeffs = new double[5];
        /// <summary>
        /// Replaced by writespecial with the equipment name it is given, and by setinputspecial
        /// with input slot 0.
        /// </summary>
        public string name;
        /// <summary>
        /// Input buffer of eight strings. readinspecial replaces it with what read2 returns, and
        /// setinputspecial reads slots 0 to 7 in the order writespecial writes them.
        /// </summary>
        String[] inputspecial = new String[8];
         /// <summary>
         /// Turns the curve code into its label, then writes a FanCharacteristics header line
         /// followed by eight labelled values: name, five coefficients, minimum static pressure and
         /// curve label. The stream stays open, so the caller owns it.
         /// </summary>
         public void writespecial(StreamWriter sw, string equipmentname)
         {
             string t = "";
             // Each branch sets the label for one code. A code outside 0 to 27 matches no branch,
             // so t keeps the value it was given when declared.
             if (fullfancurve == 0)
             {
                t = "EPlus airfoil inlet vane dampers";
             }
             else if (fullfancurve == 1)
             {
                 t = "EPlus airfoil discharge damper";
             }
             else if (fullfancurve == 2)
             {
                 t = "EPlus airfoil vfd";
             }
             else if (fullfancurve == 3)
             {
                 t = "Airfoil Ashrae 90.1 Appendix G";
             }
             else if (fullfancurve == 4)
             {
                 t = "EPlus axial inlet vane dampers";
             }
             else if (fullfancurve == 5)
             {
                 t = "EPlus axial discharge damper";
             }
             else if (fullfancurve == 6)
             {
                 t = "EPlus axial vfd";
             }
             else if (fullfancurve == 7)
             {
                 t = "Axial Ashrae 90.1 Appendix G";
             }
             else if (fullfancurve == 8)
             {
                 t = "EPlus plug fan inlet vane dampers";
             }
             else if (fullfancurve == 9)
             {
                 t = "EPlus plug fan vfd";
             }
             else if (fullfancurve == 10)
             {
                 t = "Plug fan Ashrae 90.1 Appendix G";
             }
             else if (fullfancurve == 11)
             {
                 t = "EPlus forward curved inlet vane dampers";
             }
             else if (fullfancurve == 12)
             {
                 t = "EPlus forward curved discharge damper";
             }
             else if (fullfancurve == 13)
             {
                 t = "EPlus forward curved vfd";
             }
             else if (fullfancurve == 14)
             {
                 t = "Forward curved Ashrae 90.1 Appendix G";
             }
             else if (fullfancurve == 15)
             {
                 t = "Air Foil Inlet Vane";
             }
             else if (fullfancurve == 16)
             {
                 t = "Air Foil Discharge Damper";
             }
             else if (fullfancurve == 17)
             {
                 t = "Air Foil VFD";
             }
             else if (fullfancurve == 18)
             {
                 t = "Controllable Pitch Vaneaxial";
             }
             else if (fullfancurve == 19)
             {
                 t = "Vaneaxial with discharge damper";
             }
             else if (fullfancurve == 20)
             {
                 t = "Vaneaxial with VFD";
             }
             else if (fullfancurve == 21)
             {
                 t = "Plug Fan - Variable width";
             }
             else if (fullfancurve == 22)
             {
                 t = "2 Plug Fans - Variable width";
             }
             else if (fullfancurve == 23)
             {
                 t = "Plug Fan Inlet Vane";
             }
             else if (fullfancurve == 24)
             {
                 t = "Plug Fan VFD";
             }
             else if (fullfancurve == 25)
             {
                 t = "Forward Curved Inlet Vane";
             }
             else if (fullfancurve == 26)
             {
                 t = "Forward Curved Discharge Dampers";
             }
             else if (fullfancurve == 27)
             {
                 t = "Forward Curved VFD";
             }
             // Each double goes through doubledecision.stringoutput, the same helper family that
             // setinputspecial uses to parse the values back.
             doubledecision d = new doubledecision();
             // Writing also changes the name field, so after this call it holds equipmentname.
             name = equipmentname;
             
             sw.WriteLine("!- FanCharacteristics");
             sw.WriteLine("!- EquipmentName, {0}", name);
             sw.WriteLine("!- Coeff1, {0}", d.stringoutput(fancoeffs[0]));
             sw.WriteLine("!- Coeff2, {0}", d.stringoutput(fancoeffs[1]));
             sw.WriteLine("!- Coeff3, {0}", d.stringoutput(fancoeffs[2]));
             sw.WriteLine("!- Coeff4, {0}", d.stringoutput(fancoeffs[3]));
             sw.WriteLine("!- Coeff5, {0}", d.stringoutput(fancoeffs[4]));
             sw.WriteLine("!- MinStatic, {0}", d.stringoutput(minstaticpress));
             // The curve label is written last. This matches slot 7, which setinputspecial
             // compares against the same label strings.
             sw.WriteLine("!- FanCurve, {0}", t);
         }
         /// <summary>
         /// Reading takes two steps: read2 fetches eight values, then setinputspecial sets the
         /// fields from them. The order matters because setinputspecial only looks at inputspecial.
         /// </summary>
         public void readinspecial(StreamReader sr)
         {
            basicreadin bre = new basicreadin();
             // If read2 returns fewer than eight entries, the later access to slot 7 throws
             // IndexOutOfRangeException.
             inputspecial = bre.read2(sr, 8);
             setinputspecial();
         }
         /// <summary>
         /// Sets name, the coefficients and the minimum static pressure from slots 0 to 6, then
         /// turns the slot 7 label back into a curve code.
         /// </summary>
         private void setinputspecial()
         {
             doubledecision d = new doubledecision();
             {
                name = inputspecial[0];
                // Slots 1 to 5 fill coefficient indices 0 to 4, one position lower, because slot 0
                // holds the name.
                fancoeffs[0] = d.doubleoutput(inputspecial[1]);
                fancoeffs[1] = d.doubleoutput(inputspecial[2]);
                fancoeffs[2] = d.doubleoutput(inputspecial[3]);
                fancoeffs[3] = d.doubleoutput(inputspecial[4]);
                fancoeffs[4] = d.doubleoutput(inputspecial[5]);
                minstaticpress = d.doubleoutput(inputspecial[6]);
                // The string == comparison is exact and case-sensitive, so labels must match
                // writespecial's text. "Vaneaxial with VFD" gives 20, but "vaneaxial with vfd"
                // matches nothing. A null slot matches nothing and does not throw. If no label
                // matches, fullfancurve keeps its previous value.
                if(inputspecial[7] == "EPlus airfoil inlet vane dampers")
                {
                    fullfancurve = 0;
                    // The method returns as soon as a label matches. The labels are all different,
                    // so the order of the checks does not change the result.
                    return;
                }
                else if(inputspecial[7] == "EPlus airfoil discharge damper")
                {
                    fullfancurve = 1;
                    return;
                }
                else if(inputspecial[7] == "EPlus airfoil vfd")
                {
                    fullfancurve = 2;
                    return;
                }
                else if(inputspecial[7] == "Airfoil Ashrae 90.1 Appendix G")
                {
                    fullfancurve = 3;
                    return;
                }
                else if(inputspecial[7] == "EPlus axial inlet vane dampers")
                {
                    fullfancurve = 4;
                    return;
                }
                else if(inputspecial[7] == "EPlus axial discharge damper")
                {
                    fullfancurve = 5;
                    return;
                }
                else if(inputspecial[7] == "EPlus axial vfd")
                {
                    fullfancurve = 6;
                    return;
                }
                else if(inputspecial[7] == "Axial Ashrae 90.1 Appendix G")
                {
                    fullfancurve = 7;
                    return;
                }
                else if(inputspecial[7] == "EPlus plug fan inlet vane dampers")
                {
                    fullfancurve = 8;
                    return;
                }
                else if(inputspecial[7] == "EPlus plug fan vfd")
                {
                    fullfancurve = 9;
                    return;
                }
                else if(inputspecial[7] == "Plug fan Ashrae 90.1 Appendix G")
                {
                    fullfancurve = 10;
                    return;
                }
                else if(inputspecial[7] == "EPlus forward curved inlet vane dampers")
                {
                    fullfancurve = 11;
                    return;
                }
                else if(inputspecial[7] == "EPlus forward curved discharge damper")
                {
                    fullfancurve = 12;
                    return;
                }
                else if(inputspecial[7] == "EPlus forward curved vfd")
                {
                    fullfancurve = 13;
                    return;
                }
                else if(inputspecial[7] == "Forward curved Ashrae 90.1 Appendix G")
                {
                    fullfancurve = 14;
                    return;
                }
                else if(inputspecial[7] == "Air Foil Inlet Vane")
                {
                    fullfancurve = 15;
                    return;
                }
                else if(inputspecial[7] == "Air Foil Discharge Damper")
                {
                    fullfancurve = 16;
                    return;
                }
                else if(inputspecial[7] == "Air Foil VFD")
                {
                    fullfancurve = 17;
                    return;
                }
                else if(inputspecial[7] == "Controllable Pitch Vaneaxial")
                {
                    fullfancurve = 18;
                    return;
                }
                else if(inputspecial[7] == "Vaneaxial with discharge damper")
                {
                    fullfancurve = 19;
                    return;
                }
                else if(inputspecial[7] == "Vaneaxial with VFD")
                {
                    fullfancurve = 20;
                    return;
                }
                else if(inputspecial[7] == "Plug Fan - Variable width")
                {
                    fullfancurve = 21;
                    return;
                }
                else if(inputspecial[7] == "2 Plug Fans - Variable width")
                {
                    fullfancurve = 22;
                    return;
                }
                else if(inputspecial[7] == "Plug Fan Inlet Vane")
                {
                    fullfancurve = 23;
                    return;
                }
                else if(inputspecial[7] == "Plug Fan VFD")
                {
                    fullfancurve = 24;
                    return;
                }
                else if(inputspecial[7] == "Forward Curved Inlet Vane")
                {
                    fullfancurve = 25;
                    return;
                }
                else if(inputspecial[7] == "Forward Curved Discharge Dampers")
                {
                    fullfancurve = 26;
                    return;
                }
                else if(inputspecial[7] == "Forward Curved VFD")
                {
                    fullfancurve = 27;
                    return;
                }
             }
         }
    }
    /// <summary>
    /// Cooling coil settings shared by sequence1data and sequence2data, both of which copy every
    /// field from the system's unitary settings.
    /// </summary>
    public class templatecoil
    {
        public String coilschedule;
        public double coilcop;
        public String plfequation1;
        /// <summary>
        /// Compressor type code, copied as-is from the system settings.
        /// </summary>
        public int compressor;
        public String plfequation2;
        public double minratio;
        public double coilcapacity;
        public double ratedshr;
    }
    /// <summary>
    /// Heating coil settings. In sequence2data it holds the supplementary heating coil, and maxoadb
    /// is set only there.
    /// </summary>
    public class templatehc
    {
        public int coiltype;
        public String coilschedule;
        public double maxoadb;
        public double gasheateff;
        public double hcoilcapacity;
    }
    /// <summary>
    /// Outdoor air and economizer settings. Only sequence4data sets oacontroltype, and only
    /// sequence2data and sequence4data set maxlimitdewpoint.
    /// </summary>
    public class templateoa
    {
        public double maxoaflowrate;
        public double minoaflowrate;
        public int oacontroltype;
        public String minoaschedule;
        public int econtype;
        public int econlockout;
        /// <summary>
        /// sequence2data and sequence4data fill the upper and lower limits from the system's
        /// maximum and minimum dry-bulb limits.
        /// </summary>
        public double uppertemplimit;
        public double lowertemplimit;
        public double maxlimitdewpoint;
        public double upperenthalpylimit;
        public int elecenthalpycurve;
    }
    /// <summary>
    /// Heat recovery type with its sensible and latent effectiveness values.
    /// </summary>
    public class templatehr
    {
        public int hrtype;
        public double sensiblehe;
        public double latenthe;
    }
    /// <summary>
    /// Heat pump heating coil and defrost settings, filled only by sequence2data.
    /// </summary>
    public class templatehp
    {
        public String hpschedule;
        public double coilcop;
        public double minoadb;
        public double hpdefrostmax;
        public int defroststrategy;
        public int defrostcontrol;
        /// <summary>
        /// Filled from the system's hpdefrosttimeperiod value.
        /// </summary>
        public double defrosttimefraction;
        public double heatpumpratedcapacity;
    }
    /// <summary>
    /// Reheat coil settings for one zone, built per zone by sequence4data next to that zone's air
    /// and baseboard records.
    /// </summary>
    public class templaterhcoil
    {
        public String zonename;
        public String rhschedule;
        public int rhtype;
        public int rhdamper;
    }
    public class templatefpb
    {
        public int flowtype;
        public double totalefficiency;
        public double fanpressure;
        public double motorefficiency;
        public String zonename;
        public double secondarysupplymaxflowrate;
        public double parallelfanonflowfraction;
    }
    /// <summary>
    /// VAV coil settings. sequence4data keeps two instances, ccoil and hcoil. Compressor, COP, PLF
    /// and SHR fields are set only on ccoil, and gaseff only on hcoil.
    /// </summary>
    public class templatevavcoil
    {
        public String coilavailschedule;
        public String coilsetpointschedule;
        public double coilsetpoint;
        public double coilcop;
        public int coilcontrol;
        public int coiltype;
        public double gaseff;
        public String plfequation1;
        public int compressor;
        public String plfequation2;
        public double minratio;
        public double coilcapacity;
        public double ratedshr;
    }
    /// <summary>
    /// Dehumidification reheat control: control type, control zone, setpoint and reheat level, the
    /// last taken from the system's reheat percentage.
    /// </summary>
    public class templatereheat
    {
        public int controltype;
        public String controlzone;
        public double setpoint;
        public int reheatlevel;
    }
    /// <summary>
    /// Boiler settings. sequence3data also reuses this class for chillers, storing each chiller's
    /// nominal COP and condenser type in these fields.
    /// </summary>
    public class templateboiler
    {
        public int boilertype;
        public double boilereff;
        public double capacity;
    }
    /// <summary>
    /// Data for a packaged DX system, filled by setupsequence1data from a TemplateDXpackaged
    /// object.
    /// </summary>
    public class sequence1data
    {
        public EPTemplateThermostat thermostat = new EPTemplateThermostat();
        /// <summary>
        /// Per-zone arrays have a fixed length of 100. Only slots below nzones are filled, and the
        /// rest stay null or zero.
        /// </summary>
        public EPTemplateThermostat[] templatethermostatarray = new EPTemplateThermostat[100];
        public templateoam[] oams = new templateoam[100];
        public templatebaseboard[] baseboards = new templatebaseboard[100];
        public templatefan fan = new templatefan();
        public double[] zonesupplyflowrate = new double[100];
        public templatecoil coil = new templatecoil();
        public templatehc hcoil = new templatehc();
        public templateoa econ = new templateoa();
        public templatehr heatrecov = new templatehr();
        public templatereheat hgreheat = new templatereheat();
        /// <summary>
        /// Number of filled zone slots, set from the system's attached zone count.
        /// </summary>
        public int nzones;
        /// <summary>
        /// Copies the thermostat, per-zone settings and system-level unitary settings into this
        /// object. Callers must run it before reading the arrays, which start out empty.
        /// </summary>
        public void setupsequence1data(TemplateDXpackaged system)
        {
            Equatetemplateclass etc = new Equatetemplateclass();
            thermostat = etc.equatethermostat(system.templatethermostat);
            nzones = system.nattachedzones;
            // Reads zoneunitary[i] for each attached zone. A count above 100 throws
            // IndexOutOfRangeException when the loop reaches slot 100.
            for (int i = 0; i < system.nattachedzones; i++)
            {
                // New records are created on every call, so calling again replaces the earlier
                // ones instead of changing them.
                oams[i] = new templateoam();
                baseboards[i] = new templatebaseboard();
                oams[i].zonename = system.zoneunitary[i].zonename;
                oams[i].outdoorairmethod = system.zoneunitary[i].outdoorairmethod;
                oams[i].outdoorairflowrateperperson = system.zoneunitary[i].oaflowrateperperson;
                oams[i].outdoorairflowrateperzonefloorarea = system.zoneunitary[i].oaflowrateperzonefloorarea;
                oams[i].outdoorairflowrateperzone = system.zoneunitary[i].oaflowrateperzone;
                baseboards[i].zonename = system.zoneunitary[i].zonename;
                baseboards[i].schedule = system.zoneunitary[i].baseboardschedule;
                baseboards[i].baseboardtype = system.zoneunitary[i].baseboardheatingtype;
                baseboards[i].capacity = system.zoneunitary[i].baseboardheatingcap;
                // Maximum supply air flow for each zone, kept in a plain array at the same index
                // as the zone's records.
                zonesupplyflowrate[i] = system.zoneunitary[i].supplyairmaxflow;
            }
            // System-level settings come from systemunitary, one field at a time, into the fan,
            // cooling coil, reheat, heating coil, economizer and heat recovery records.
            fan.fanposition = system.systemunitary.supplyfanplacement;
            fan.fanpress = system.systemunitary.supplyfandeltapressure;
            fan.motoreff = system.systemunitary.supplyfanmotorefficiency;
            fan.motorinairstream = system.systemunitary.supplyfanmotorinairstreamfraction;
            fan.opmodeschedule = system.systemunitary.supplyfanopmodeschedulename;
            fan.totaleff = system.systemunitary.supplyfantotalefficiency;
            fan.maxflowrate = system.systemunitary.supplyfanmaxflowrate;
            coil.coilcop = system.systemunitary.coolingcoilcop;
            coil.coilschedule = system.systemunitary.coolingcoilschedule;
            coil.compressor = system.systemunitary.compressortype;
            coil.plfequation1 = system.systemunitary.plfcurve1;
            coil.plfequation2 = system.systemunitary.plfcurve2;
            coil.minratio = system.systemunitary.minplr;
            coil.coilcapacity = system.systemunitary.coolingcoilcap;
            coil.ratedshr = system.systemunitary.coolingcoilshr;
            // Dehumidification settings go into the reheat record.
            hgreheat.controltype = system.systemunitary.dehumidificationicontroltype;
            hgreheat.controlzone = system.systemunitary.dehumidificationcontrolzone;
            hgreheat.setpoint = system.systemunitary.dehumidificationsetpoint;
            hgreheat.reheatlevel = system.systemunitary.reheatpercentage;
            hcoil.coilschedule = system.systemunitary.heatingcoilschedule;
            hcoil.coiltype = system.systemunitary.heatingcoiltype;
            hcoil.gasheateff = system.systemunitary.gasheatingcoileff;
            hcoil.hcoilcapacity = system.systemunitary.heatingcoilcap;
            econ.maxoaflowrate = system.systemunitary.maxoaflowrate;
            econ.minoaflowrate = system.systemunitary.minoaflowrate;
            econ.minoaschedule = system.systemunitary.minoaschedule;
            econ.econtype = system.systemunitary.economizertype;
            econ.econlockout = system.systemunitary.economizerlockout;
            econ.uppertemplimit = system.systemunitary.economizeruppertemplimit;
            econ.lowertemplimit = system.systemunitary.economizerlowertemplimit;
            econ.upperenthalpylimit = system.systemunitary.economizerupperenthalpylimit;
            econ.elecenthalpycurve = system.systemunitary.elecenthalpycurve;
            heatrecov.hrtype = system.systemunitary.heatrecoverytype;
            heatrecov.latenthe = system.systemunitary.latentheatrecoveryeff;
            heatrecov.sensiblehe = system.systemunitary.sensibleheatrecovereff;
        }
    }
    /// <summary>
    /// Data for a DX heat pump system, filled by setupsequence2data from a TemplateDXheatpump
    /// object. It adds a heat pump record, and its fan uses per-mode flow rates.
    /// </summary>
    public class sequence2data
    {
        public EPTemplateThermostat thermostat = new EPTemplateThermostat();
        public EPTemplateThermostat[] templatethermostatarray = new EPTemplateThermostat[100];
        public templateoam[] oams = new templateoam[100];
        public templatebaseboard[] baseboards = new templatebaseboard[100];
        public templatehpfan fan = new templatehpfan();
        public double[] zonesupplyflowrate = new double[100];
        public templatecoil coil = new templatecoil();
        public templatehc hcoil = new templatehc();
        public templateoa econ = new templateoa();
        public templatehr heatrecov = new templatehr();
        public templatehp heatpump = new templatehp();
        public templatereheat hgreheat = new templatereheat();
        public int nzones;
        /// <summary>
        /// Uses the same per-zone loop as sequence1data, but takes system-level values from
        /// heatpumpunitary.
        /// </summary>
        public void setupsequence2data(TemplateDXheatpump system)
        {
            Equatetemplateclass etc = new Equatetemplateclass();
            thermostat = etc.equatethermostat(system.templatethermostat);
            nzones = system.nattachedzones;
            // Attached zone counts above 100 throw IndexOutOfRangeException, the same as in
            // sequence1data.
            for (int i = 0; i < system.nattachedzones; i++)
            {
                oams[i] = new templateoam();
                baseboards[i] = new templatebaseboard();
                oams[i].zonename = system.zoneunitary[i].zonename;
                oams[i].outdoorairmethod = system.zoneunitary[i].outdoorairmethod;
                oams[i].outdoorairflowrateperperson = system.zoneunitary[i].oaflowrateperperson;
                oams[i].outdoorairflowrateperzonefloorarea = system.zoneunitary[i].oaflowrateperzonefloorarea;
                oams[i].outdoorairflowrateperzone = system.zoneunitary[i].oaflowrateperzone;
                baseboards[i].zonename = system.zoneunitary[i].zonename;
                baseboards[i].schedule = system.zoneunitary[i].baseboardschedule;
                baseboards[i].baseboardtype = system.zoneunitary[i].baseboardheatingtype;
                baseboards[i].capacity = system.zoneunitary[i].baseboardheatingcap;
                zonesupplyflowrate[i] = system.zoneunitary[i].supplyairmaxflow;
            }
            fan.fanposition = system.heatpumpunitary.supplyfanplacement;
            fan.fanpress = system.heatpumpunitary.supplyfandeltapressure;
            fan.motoreff = system.heatpumpunitary.supplyfanmotoreff;
            fan.motorinairstream = system.heatpumpunitary.supplyfanmotorinairstream;
            fan.opmodeschedule = system.heatpumpunitary.supplyfanopschedule;
            fan.totaleff = system.heatpumpunitary.supplyfantotaleff;
            // Cooling, heating and no-load flows are kept apart here, where the packaged system
            // has one maximum flow.
            fan.coolingflowrate = system.heatpumpunitary.coolingsupplyairflowrate;
            fan.heatingflowrate = system.heatpumpunitary.heatingsupplyairflowrate;
            fan.noloadflowrate = system.heatpumpunitary.noloadsupplyairflowrate;
            coil.coilcop = system.heatpumpunitary.coolingcoilcop;
            coil.coilschedule = system.heatpumpunitary.coolingcoilschedule;
            coil.compressor = system.heatpumpunitary.compressortype;
            coil.plfequation1 = system.heatpumpunitary.plfcurve1;
            coil.plfequation2 = system.heatpumpunitary.plfcurve2;
            coil.minratio = system.heatpumpunitary.minplr;
            coil.coilcapacity = system.heatpumpunitary.coolingcoilcap;
            coil.ratedshr = system.heatpumpunitary.coolingcoilshr;
            // The heating coil record gets the supplementary heating coil settings, including its
            // maximum outdoor dry-bulb temperature.
            hcoil.coilschedule = system.heatpumpunitary.suppheatingcoilschedule;
            hcoil.coiltype = system.heatpumpunitary.suppheatingcoiltype;
            hcoil.maxoadb = system.heatpumpunitary.suppheatingcoilmaxoadb;
            hcoil.gasheateff = system.heatpumpunitary.suppgaseff;
            hcoil.hcoilcapacity = system.heatpumpunitary.suppheatingcoilcap;
            econ.maxoaflowrate = system.heatpumpunitary.maxoaflowrate;
            econ.minoaflowrate = system.heatpumpunitary.minoaflowrate;
            econ.minoaschedule = system.heatpumpunitary.minoaschedule;
            econ.econtype = system.heatpumpunitary.economizertype;
            econ.econlockout = system.heatpumpunitary.economizerlockout;
            econ.uppertemplimit = system.heatpumpunitary.economizermaxlimitdrybulb;
            econ.lowertemplimit = system.heatpumpunitary.economizerminlimitdrybulb;
            econ.upperenthalpylimit = system.heatpumpunitary.economizermaxlimitenthalpy;
            econ.maxlimitdewpoint = system.heatpumpunitary.economizermaxlimitdewpoint;
            econ.elecenthalpycurve = system.heatpumpunitary.elecenthalpycurve;
            heatrecov.hrtype = system.heatpumpunitary.heatrecoverytype;
            heatrecov.latenthe = system.heatpumpunitary.latentheatrecoveryeff;
            heatrecov.sensiblehe = system.heatpumpunitary.sensibleheatrecovereff;
            // The heat pump heating coil and defrost settings fill the templatehp record.
            heatpump.coilcop = system.heatpumpunitary.hpheatingcoilcop;
            heatpump.defrostcontrol = system.heatpumpunitary.hpdefrostcontrol;
            heatpump.defroststrategy = system.heatpumpunitary.hpdefroststrategy;
            heatpump.defrosttimefraction = system.heatpumpunitary.hpdefrosttimeperiod;
            heatpump.hpdefrostmax = system.heatpumpunitary.hpdefrostmaxoadb;
            heatpump.hpschedule = system.heatpumpunitary.hpheatingcoilschedule;
            heatpump.minoadb = system.heatpumpunitary.hpminoadb;
            heatpump.heatpumpratedcapacity = system.heatpumpunitary.hpheatingcoilcap;
        }
    }
    /// <summary>
    /// Data for a fan coil system with hot water and chilled water plant loops. setupsequence3data
    /// fills it from a TemplateFanCoilSystem.
    /// </summary>
    public class sequence3data
    {
        public EPTemplateThermostat thermostat = new EPTemplateThermostat();
        public EPTemplateThermostat[] templatethermostatarray = new EPTemplateThermostat[100];
        public EPTemplateZoneFanCoil[] fancoils = new EPTemplateZoneFanCoil[100];
        public EPTemplatePlantChilledWaterLoop chilledwater = new EPTemplatePlantChilledWaterLoop();
        public templateboiler[] boilers = new templateboiler[100];
        public EPTemplatePlantHotWaterLoop hotwater = new EPTemplatePlantHotWaterLoop();
        /// <summary>
        /// Chillers are stored as templateboiler records: boilereff holds the nominal COP and
        /// boilertype holds the condenser type.
        /// </summary>
        public templateboiler[] chillers = new templateboiler[100];
        /// <summary>
        /// Each cooling tower is stored only as its integer tower type.
        /// </summary>
        public int[] towers = new int[100];
        public int nzones;
        /// <summary>
        /// Each count says how many leading slots of the matching array are filled.
        /// </summary>
        public int nboilers;
        public int nchillers;
        public int ntowers;

        /// <summary>
        /// Sets the counts first, because the loops below use these fields as their limits. It then
        /// copies the thermostat and both plant loops, and fills the per-zone and per-equipment
        /// arrays.
        /// </summary>
        public void setupsequence3data(TemplateFanCoilSystem system)
        {
            nzones = system.nattachedzones;
            nboilers = system.nboilers;
            nchillers = system.nchillers;
            ntowers = system.ntowers;
            Equatetemplateclass etmc = new Equatetemplateclass();
            thermostat = etmc.equatethermostat(system.templatethermostat);
            hotwater = etmc.equatehwloop(system.hotwaterloop);
            chilledwater = etmc.equatecwloop(system.chilledwaterloop);

            for (int i = 0; i < nzones; i++)
            {
                fancoils[i] = new EPTemplateZoneFanCoil();
                // The slot ends up holding the object returned by equatefancoil for that zone.
                fancoils[i] = etmc.equatefancoil(system.zonefancoil[i]);
            }
            // Copies only efficiency and fuel type for each boiler. Counts above 100 throw
            // IndexOutOfRangeException.
            for (int i = 0; i < nboilers; i++)
            {
                boilers[i] = new templateboiler();
                boilers[i].boilereff = system.boilers[i].efficiency;
                boilers[i].boilertype = system.boilers[i].fueltype;
            }
            for (int i = 0; i < nchillers; i++)
            {
                chillers[i] = new templateboiler();
                // The chiller's COP and condenser type go into the boiler fields described above.
                chillers[i].boilereff = system.chillers[i].nominalcop;
                chillers[i].boilertype = system.chillers[i].condensertype;
            }
            for (int i = 0; i < ntowers; i++)
            {
                towers[i] = system.towers[i].towertype;
            }
        }
    }
    /// <summary>
    /// Supply air for one VAV zone: the maximum flow rate and the minimum flow fraction.
    /// </summary>
    public class vavsupplyairdata
    {
        public double zonesupplyflowrate;
        public double zoneminflowfraction;
    }
    /// <summary>
    /// Data for a DX VAV system that may use hot water, filled by setupsequence4data from a
    /// TemplateDXVAV object.
    /// </summary>
    public class sequence4data
    {
        public EPTemplateThermostat thermostat = new EPTemplateThermostat();
        public EPTemplateThermostat[] templatethermostatarray = new EPTemplateThermostat[100];
        public templateoam[] oams = new templateoam[100];
        public templatebaseboard[] baseboards = new templatebaseboard[100];
        public templaterhcoil[] rhcoils = new templaterhcoil[100];
        public vavsupplyairdata[] zonesupplyair = new vavsupplyairdata[100];
        public templatevavfan fan = new templatevavfan();
        public templatevavcoil ccoil = new templatevavcoil();
        public templatevavcoil hcoil = new templatevavcoil();
        public templateoa econ = new templateoa();
        public templatehr heatrecov = new templatehr();
        public templatepumppowers pumps = new templatepumppowers();
        public EPTemplatePlantHotWaterLoop hotwater = new EPTemplatePlantHotWaterLoop();
        public templatereheat hgreheat = new templatereheat();
        public templateboiler[] boilers = new templateboiler[100];
        public int nzones;
        public int nboilers;
        /// <summary>
        /// Copied from the system's hotwater flag so the caller can tell whether the hot water loop
        /// and boiler data apply.
        /// </summary>
        public bool hw;
        /// <summary>
        /// Copies the hot water flag, counts, thermostat, hot water loop and pump powers first. It
        /// then fills four per-zone records per zone, followed by the fan, both coils, economizer,
        /// reheat, heat recovery and boilers.
        /// </summary>
        public void setupsequence4data(TemplateDXVAV system)
        {
            Equatetemplateclass etmc = new Equatetemplateclass();
            hw= system.hotwater;
            nzones = system.nattachedzones;
            thermostat = etmc.equatethermostat(system.templatethermostat);
            hotwater = etmc.equatehwloop(system.hotwaterloop);
            nboilers = system.nboilers;
            pumps = etmc.equatetemplatepumppowers(system.pumppowers);
            
            // Each zone gets outdoor air, baseboard, reheat coil and supply air records at the
            // same index, all built from zonevav[i].
            for (int i = 0; i < nzones; i++)
            {
                oams[i] = new templateoam();
                baseboards[i] = new templatebaseboard();
                rhcoils[i] = new templaterhcoil();
                zonesupplyair[i] = new vavsupplyairdata();
                oams[i].outdoorairflowrateperperson = system.zonevav[i].outdoorairflowrateperperson;
                oams[i].outdoorairflowrateperzone= system.zonevav[i].outdoorairflowrateperzone;
                oams[i].outdoorairflowrateperzonefloorarea = system.zonevav[i].outdoorairflowrateperzonefloorarea;
                oams[i].outdoorairmethod = system.zonevav[i].outdoorairmethod;
                oams[i].zonename = system.zonevav[i].zonename;
                baseboards[i].baseboardtype = system.zonevav[i].baseboardheatertype;
                baseboards[i].schedule = system.zonevav[i].baseboardheatingschedule;
                baseboards[i].zonename = system.zonevav[i].zonename;
                baseboards[i].capacity = system.zonevav[i].baseboardheatingcap;
                rhcoils[i].rhdamper = system.zonevav[i].heatingdamperaction;
                rhcoils[i].rhschedule = system.zonevav[i].reheatcoilschedule;
                rhcoils[i].rhtype = system.zonevav[i].reheatcoiltype;
                rhcoils[i].zonename = system.zonevav[i].zonename;
                zonesupplyair[i].zonesupplyflowrate = system.zonevav[i].supplyairmaxflowrate;
                zonesupplyair[i].zoneminflowfraction = system.zonevav[i].supplyairminflowfraction;
            }
            // fancontrol is filled from the part-load power coefficient setting, not from a field
            // named for control.
            fan.fancontrol = system.systemvav.supplyfanpartloadpowercoeffs;
            fan.fanposition = system.systemvav.supplyfanplacement;
            fan.fanpress = system.systemvav.supplyfandeltapressure;
            fan.motoreff = system.systemvav.supplyfanmotoreff;
            fan.motorinairstream = system.systemvav.supplyfanmotorinairstream;
            fan.totaleff = system.systemvav.supplyfantotaleff;
            fan.maxflowrate = system.systemvav.supplyfanmaxflow;
            fan.minflowrate = system.systemvav.supplyfanminflow;
            // Copies exactly five coefficients into fan.tf, so the system's fancoefficients array
            // must have at least five entries.
            for(int i = 0; i< 5; i++)
            {
                fan.tf.fancoeffs[i] = system.systemvav.fancoefficients[i];
            }
            // The curve code is copied as-is. writespecial gives a label only for codes 0 to 27.
            fan.tf.fullfancurve= system.systemvav.fullfancurve;
            fan.tf.minstaticpress= system.systemvav.minstaticpress;
            // The fan's operating mode schedule is filled from the system's availability schedule
            // name.
            fan.opmodeschedule = system.systemvav.availschedname;
            // Cooling coil settings, including the setpoint reset type, design setpoint and
            // setpoint schedule, go into ccoil.
            ccoil.coilavailschedule = system.systemvav.coolingcoilschedule;
            ccoil.coilcontrol = system.systemvav.coolingcoilsetpointresettype;
            ccoil.coilcop = system.systemvav.coolingcoilcop;
            ccoil.coilsetpoint = system.systemvav.coolingcoildesignsetpoint;
            ccoil.coilsetpointschedule = system.systemvav.coolingcoilsetpointshcedule;
            ccoil.coiltype = system.systemvav.coolingcoiltype;
            ccoil.ratedshr = system.systemvav.coolingcoilshr;
            ccoil.coilcapacity = system.systemvav.coolingcoilcap;
            ccoil.compressor = system.systemvav.compressortype;
            ccoil.minratio = system.systemvav.minplr;
            ccoil.plfequation1 = system.systemvav.plfcurve1;
            ccoil.plfequation2 = system.systemvav.plfcurve2;
            // Heating coil settings go into hcoil, using the same setpoint fields as ccoil plus
            // the gas efficiency.
            hcoil.coilavailschedule = system.systemvav.heatingcoilschedule;
            hcoil.coilcontrol = system.systemvav.heatingcoilsetpointresettype;
            hcoil.coilsetpoint = system.systemvav.heatingcoildesignsetpoint;
            hcoil.coilsetpointschedule = system.systemvav.heatingcoilsetpointschedule;
            hcoil.coiltype = system.systemvav.heatingcoiltype;
            hcoil.gaseff = system.systemvav.gasheatingcoileff;
            hcoil.coilcapacity = system.systemvav.heatingcoilcap;
            // Economizer settings include the minimum outdoor air control type, which the other
            // sequences do not set.
            econ.econlockout = system.systemvav.economizerlockout;
            econ.econtype = system.systemvav.economizertype;
            econ.lowertemplimit = system.systemvav.economizerminlimitdrybulb;
            econ.maxlimitdewpoint = system.systemvav.economizermaxlimitdewpoint;
            econ.maxoaflowrate = system.systemvav.maxoaflowrate;
            econ.minoaflowrate = system.systemvav.minoaflowrate;
            econ.minoaschedule = system.systemvav.minoaschedule;
            econ.oacontroltype = system.systemvav.minoacontroltype;
            econ.upperenthalpylimit = system.systemvav.economizermaxlimitenthalpy;
            econ.uppertemplimit = system.systemvav.economizermaxlimitdrybulb;
            econ.elecenthalpycurve = system.systemvav.elecenthalpycurve;
            hgreheat.controltype = system.systemvav.dehumidificationcontroltype;
            hgreheat.controlzone = system.systemvav.dehumidificationcontrolzone;
            hgreheat.setpoint = system.systemvav.dehumidificationsetpoint;
            hgreheat.reheatlevel = system.systemvav.reheatpercentage;
            heatrecov.hrtype = system.systemvav.heatrecoverytype;
            heatrecov.latenthe = system.systemvav.latentheatrecoveryeff;
            heatrecov.sensiblehe = system.systemvav.sensibleheatrecoveryeff;
            // Unlike sequence3data, each boiler's capacity is copied too. A boiler count above 100
            // throws IndexOutOfRangeException.
            for(int i = 0; i< nboilers; i++)
            {
                boilers[i] = new templateboiler();
                boilers[i].boilereff = system.boilers[i].efficiency;
                boilers[i].boilertype = system.boilers[i].fueltype;
                boilers[i].capacity = system.boilers[i].capacity;
            }
        }

    }
}
