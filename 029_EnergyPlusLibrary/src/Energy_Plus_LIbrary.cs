/*
 * Copies HVAC template system descriptions into flat holder objects, one holder class per system
 * sequence, and reads and writes plant and pump-power records as text. Each setup method first
 * copies the zone, boiler, chiller and tower counts from the source system. It then builds loop,
 * thermostat and pump objects through the equate helpers. Next it fills fixed 100-slot arrays zone
 * by zone, and after that copies the system-level fan, coil, economizer and heat-recovery values
 * field by field. Allplants and templatepumppowers each stage their values in string buffers that
 * pass through basicwriteout and basicreadin. GlobalENPCPath holds two paths that any code in the
 * process can read or change.
 */
using System;
using System.Linq;
using System.IO;

namespace EnergyPlusLibrary
{
    /// <summary>
    /// Holds the data of a TemplateDXFanpoweredVAV after setupsequence5data has flattened it. The
    /// per-zone and boiler arrays have 100 slots each, but setup fills only the first nzones or
    /// nboilers of them and leaves the rest null. Code that reads these arrays must therefore stop
    /// its loops at nzones or nboilers.
    /// </summary>
    public class sequence5data
    {
        /// <summary>
        /// This starting instance is replaced by the object that equatethermostat returns during
        /// setup.
        /// </summary>
        public EPTemplateThermostat thermostat = new EPTemplateThermostat();
        public int nzones;
        public int nboilers;
        public bool hw;
        public EPTemplateThermostat[] templatethermostatarray = new EPTemplateThermostat[100];//array of thermostats
        public templateoam[] oams = new templateoam[100];//array of outdoor air requirements per zone
        public templatebaseboard[] baseboards = new templatebaseboard[100];//array of baseboards per zone
        public templatefpb[] fanboxes = new templatefpb[100];//an array of fan on off flows, etc per zone
        public templaterhcoil[] rhcoils = new templaterhcoil[100];//an array of reheat coil properties per zone
        /// <summary>
        /// Holds each zone's primary supply maximum flow and minimum flow fraction, at the same
        /// index as that zone's entry in oams, baseboards, rhcoils and fanboxes.
        /// </summary>
        public vavsupplyairdata[] zonesupplyair = new vavsupplyairdata[100];
        public templatepumppowers pumps = new templatepumppowers();
        public templatevavfan fan = new templatevavfan();
        public templatevavcoil ccoil = new templatevavcoil();
        public templatevavcoil hcoil = new templatevavcoil();
        public templateoa econ = new templateoa();
        public templatehr heatrecov = new templatehr();
        public EPTemplatePlantHotWaterLoop hotwater = new EPTemplatePlantHotWaterLoop();
        public templatereheat hgreheat = new templatereheat();
        public templateboiler[] boilers = new templateboiler[100];
        /// <summary>
        /// Copies the counts first because the loops below depend on them. If nzones or nboilers is
        /// above 100, writing the array slot throws IndexOutOfRangeException. The source arrays
        /// zonevavfanpowered and boilers must have at least nzones and nboilers entries. A second
        /// call builds fresh objects up to the new count, but slots above that count keep the
        /// objects from the earlier call.
        /// </summary>
        public void setupsequence5data(TemplateDXFanpoweredVAV system)
        {
            // The thermostat, hot-water loop and pump objects that this helper builds replace the
            // instances made by the field initializers.
            Equatetemplateclass equatecomplexclass = new Equatetemplateclass();
            hw = system.hotwater;
            nzones = system.nattachedzones;
            thermostat = equatecomplexclass.equatethermostat(system.templatethermostat);
            hotwater = equatecomplexclass.equatehwloop(system.hotwaterloop);
            nboilers = system.nboilers;
            pumps = equatecomplexclass.equatetemplatepumppowers(system.pumppowers);
            // Each pass creates five new objects at index i. The zone name is copied into four of
            // them, so entries at the same index in oams, baseboards, rhcoils and fanboxes
            // describe the same zone.
            for (int i = 0; i < nzones; i++)
            {
                oams[i] = new templateoam();
                baseboards[i] = new templatebaseboard();
                rhcoils[i] = new templaterhcoil();
                fanboxes[i] = new templatefpb();
                zonesupplyair[i] = new vavsupplyairdata();
                //set up oams
                oams[i].outdoorairflowrateperperson = system.zonevavfanpowered[i].outdoorairflowrateperperson;
                oams[i].outdoorairflowrateperzone = system.zonevavfanpowered[i].outdoorairflowrateperzone;
                oams[i].outdoorairflowrateperzonefloorarea = system.zonevavfanpowered[i].outdoorairflowrateperzonefloorarea;
                oams[i].outdoorairmethod = system.zonevavfanpowered[i].outdoorairmethod;
                oams[i].zonename = system.zonevavfanpowered[i].zonename;
                //setup baseboards
                baseboards[i].baseboardtype = system.zonevavfanpowered[i].baseboardheatingtype;
                baseboards[i].schedule = system.zonevavfanpowered[i].baseboardheatingschedule;
                baseboards[i].zonename = system.zonevavfanpowered[i].zonename;
                baseboards[i].capacity = system.zonevavfanpowered[i].baseboardheatingcapacity;
                //setup reheat coils
                rhcoils[i].rhschedule = system.zonevavfanpowered[i].reheatcoilschedule;
                rhcoils[i].rhtype = system.zonevavfanpowered[i].reheatcoiltype;
                rhcoils[i].zonename = system.zonevavfanpowered[i].zonename;
                //setup fan on off boxes
                fanboxes[i].fanpressure = system.zonevavfanpowered[i].fandeltapressure;
                fanboxes[i].flowtype = system.zonevavfanpowered[i].flowtype;
                fanboxes[i].motorefficiency = system.zonevavfanpowered[i].fanmotorefficiency;
                fanboxes[i].totalefficiency = system.zonevavfanpowered[i].fantotalefficiency;
                fanboxes[i].zonename = system.zonevavfanpowered[i].zonename;
                fanboxes[i].secondarysupplymaxflowrate = system.zonevavfanpowered[i].secondarysupplymaxflowrate;
                fanboxes[i].parallelfanonflowfraction = system.zonevavfanpowered[i].parallelfanonflowfraction;
                // The primary maximum flow and minimum fraction go to zonesupplyair, while the
                // secondary flow and the parallel-fan fraction stay with the fan box above.
                zonesupplyair[i].zonesupplyflowrate = system.zonevavfanpowered[i].primarysupplymaxflowrate;
                zonesupplyair[i].zoneminflowfraction = system.zonevavfanpowered[i].primarysupplyminflowfraction;

            }
            // The supply fan settings come from systemvav, and the fan-curve data goes into the
            // nested fan.tf object.
            fan.fancontrol = system.systemvav.supplyfanpartloadpowercoeffs;
            fan.fanposition = system.systemvav.supplyfanplacement;
            fan.fanpress = system.systemvav.supplyfandeltapressure;
            fan.motoreff = system.systemvav.supplyfanmotoreff;
            fan.motorinairstream = system.systemvav.supplyfanmotorinairstream;
            fan.totaleff = system.systemvav.supplyfantotaleff;
            fan.maxflowrate = system.systemvav.supplyfanmaxflow;
            fan.minflowrate = system.systemvav.supplyfanminflow;
            fan.opmodeschedule = system.systemvav.availschedname;
            // Copies exactly five coefficients, so systemvav.fancoefficients and fan.tf.fancoeffs
            // must each have at least five slots, or the copy throws IndexOutOfRangeException.
            for (int i = 0; i < 5; i++)
            {
                fan.tf.fancoeffs[i] = system.systemvav.fancoefficients[i];
            }
            fan.tf.fullfancurve = system.systemvav.fullfancurve;
            fan.tf.minstaticpress = system.systemvav.minstaticpress;
            // In this sequence the cooling coil also receives its COP, rated sensible heat ratio
            // and capacity, not only its schedules and setpoints.
            ccoil.coilavailschedule = system.systemvav.coolingcoilschedule;
            ccoil.coilcontrol = system.systemvav.coolingcoilsetpointresettype;
            ccoil.coilcop = system.systemvav.coolingcoilcop;
            ccoil.coilsetpoint = system.systemvav.coolingcoildesignsetpoint;
            ccoil.coilsetpointschedule = system.systemvav.coolingcoilsetpointshcedule;
            ccoil.coiltype = system.systemvav.coolingcoiltype;
            ccoil.ratedshr = system.systemvav.coolingcoilshr;
            ccoil.coilcapacity = system.systemvav.coolingcoilcap;
            hcoil.coilavailschedule = system.systemvav.heatingcoilschedule;
            hcoil.coilcontrol = system.systemvav.heatingcoilsetpointresettype;
            hcoil.coilsetpoint = system.systemvav.heatingcoildesignsetpoint;
            hcoil.coilsetpointschedule = system.systemvav.heatingcoilsetpointschedule;
            hcoil.coiltype = system.systemvav.heatingcoiltype;
            hcoil.gaseff = system.systemvav.gasheatingcoileff;
            hcoil.coilcapacity = system.systemvav.heatingcoilcap;
            // The hot-gas reheat object takes the dehumidification control type, zone and setpoint
            // together with the reheat percentage.
            hgreheat.controltype = system.systemvav.dehumidificationcontroltype;
            hgreheat.controlzone = system.systemvav.dehumidificationcontrolzone;
            hgreheat.setpoint = system.systemvav.dehumidificationsetpoint;
            hgreheat.reheatlevel = system.systemvav.reheatpercentage;
            //setup economizer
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
            //setup heat recovery
            heatrecov.hrtype = system.systemvav.heatrecoverytype;
            heatrecov.latenthe = system.systemvav.latentheatrecoveryeff;
            heatrecov.sensiblehe = system.systemvav.sensibleheatrecoveryeff;
            // Each boiler gets a new templateboiler holding its efficiency, fuel type and
            // capacity. Slots from nboilers up to 99 stay null.
            for (int i = 0; i < nboilers; i++)
            {
                boilers[i] = new templateboiler();
                boilers[i].boilereff = system.boilers[i].efficiency;
                boilers[i].boilertype = system.boilers[i].fueltype;
                boilers[i].capacity = system.boilers[i].capacity;
            }
        }
    }
    /// <summary>
    /// Holds the data of a TemplateWatercooledVAV. This sequence has no fan-powered boxes, and it
    /// adds a chilled-water loop, an electric chiller, chiller and tower lists, and a preheat coil.
    /// As in sequence5data, only the first nzones, nboilers, nchillers and ntowers slots are
    /// filled.
    /// </summary>
    public class sequence6data
    {
        public EPTemplateThermostat thermostat = new EPTemplateThermostat();
        public int nzones;
        public int nboilers;
        public int nchillers;
        public int ntowers;
        public bool hw;
        public EPTemplateThermostat[] templatethermostatarray = new EPTemplateThermostat[100];//array of thermostats
        public templateoam[] oams = new templateoam[100];//array of outdoor air requirements per zone
        public templatebaseboard[] baseboards = new templatebaseboard[100];//array of baseboards per zone
        public templaterhcoil[] rhcoils = new templaterhcoil[100];//an array of reheat coil properties per zone
        public vavsupplyairdata[] zonesupplyair = new vavsupplyairdata[100];
        public templatevavfan fan = new templatevavfan();
        public templatevavcoil ccoil = new templatevavcoil();
        public templatevavcoil hcoil = new templatevavcoil();
        /// <summary>
        /// Preheat coil; setup fills only its schedules, type, setpoint and gas efficiency.
        /// </summary>
        public templatevavcoil phcoil = new templatevavcoil();
        public templateoa econ = new templateoa();
        public templatehr heatrecov = new templatehr();
        public EPTemplatePlantHotWaterLoop hotwater = new EPTemplatePlantHotWaterLoop();
        public EPTemplatePlantChilledWaterLoop chilledwater = new EPTemplatePlantChilledWaterLoop();
        public templateboiler[] boilers = new templateboiler[100];
        /// <summary>
        /// In each entry, boilereff holds the chiller's nominal COP and boilertype holds its
        /// condenser type.
        /// </summary>
        public templateboiler[] chillers = new templateboiler[100];
        public EPelectricchiller electricchiller = new EPelectricchiller();
        /// <summary>
        /// Holds only the tower type code of each tower, indexed 0 to ntowers - 1.
        /// </summary>
        public int[] towers = new int[100];
        public templatepumppowers pumps = new templatepumppowers();

        /// <summary>
        /// Sets all four counts before the loops that use them. Any count above 100 throws
        /// IndexOutOfRangeException when the loop writes its slot.
        /// </summary>
        public void setupsequence6data(TemplateWatercooledVAV system)
        {
            hw = system.hotwater;
            nzones = system.nattachedzones;
            nboilers = system.nboilers;
            nchillers = system.nchillers;
            ntowers = system.ntowers;
            Equatetemplateclass templateequate = new Equatetemplateclass();
            // Equateclass is used here only for the electric chiller; the thermostat, loops and
            // pumps come from Equatetemplateclass.
            Equateclass camequate = new Equateclass();
            thermostat = templateequate.equatethermostat(system.templatethermostat);
            hotwater = templateequate.equatehwloop(system.hotwaterloop);
            chilledwater = templateequate.equatecwloop(system.chilledwaterloop);
            pumps = templateequate.equatetemplatepumppowers(system.pumppowers);
            electricchiller = camequate.equateelectricchiller(system.electricchiller);

            // Each pass creates four objects per zone because this system type has no fan box. The
            // zone name ties together the oams, baseboard and reheat-coil entries at each index.
            for (int i = 0; i < nzones; i++)
            {
                oams[i] = new templateoam();
                baseboards[i] = new templatebaseboard();
                rhcoils[i] = new templaterhcoil();
                zonesupplyair[i] = new vavsupplyairdata();
                //set up oams
                oams[i].outdoorairflowrateperperson = system.zonevav[i].outdoorairflowrateperperson;
                oams[i].outdoorairflowrateperzone = system.zonevav[i].outdoorairflowrateperzone;
                oams[i].outdoorairflowrateperzonefloorarea = system.zonevav[i].outdoorairflowrateperzonefloorarea;
                oams[i].outdoorairmethod = system.zonevav[i].outdoorairmethod;
                oams[i].zonename = system.zonevav[i].zonename;
                //setup baseboards
                baseboards[i].baseboardtype = system.zonevav[i].baseboardheatertype;
                baseboards[i].schedule = system.zonevav[i].baseboardheatingschedule;
                baseboards[i].zonename = system.zonevav[i].zonename;
                baseboards[i].capacity = system.zonevav[i].baseboardheatingcap;
                //setup reheat coils
                rhcoils[i].rhdamper = system.zonevav[i].heatingdamperaction;
                rhcoils[i].rhschedule = system.zonevav[i].reheatcoilschedule;
                rhcoils[i].rhtype = system.zonevav[i].reheatcoiltype;
                rhcoils[i].zonename = system.zonevav[i].zonename;
                // Supply maximum flow and minimum flow fraction come from the zone's VAV settings.
                zonesupplyair[i].zonesupplyflowrate = system.zonevav[i].supplyairmaxflowrate;
                zonesupplyair[i].zoneminflowfraction = system.zonevav[i].supplyairminflowfraction;
            }
            fan.fancontrol = system.systemvav.supplyfanpartloadpowercoeffs;
            fan.fanposition = system.systemvav.supplyfanplacement;
            fan.fanpress = system.systemvav.supplyfandeltapressure;
            fan.motoreff = system.systemvav.supplyfanmotoreff;
            fan.motorinairstream = system.systemvav.supplyfanmotorinairstream;
            fan.totaleff = system.systemvav.supplyfantotaleff;
            fan.maxflowrate = system.systemvav.supplyfanmaxflow;
            fan.minflowrate = system.systemvav.supplyfanminflow;
            fan.opmodeschedule = system.systemvav.availschedname;
            for (int i = 0; i < 5; i++)
            {
                fan.tf.fancoeffs[i] = system.systemvav.fancoefficients[i];
            }
            fan.tf.fullfancurve = system.systemvav.fullfancurve;
            fan.tf.minstaticpress = system.systemvav.minstaticpress;
            // The cooling coil here gets its schedule, control type, setpoint, setpoint schedule
            // and type.
            ccoil.coilavailschedule = system.systemvav.coolingcoilschedule;
            ccoil.coilcontrol = system.systemvav.coolingcoilsetpointresettype;
            ccoil.coilsetpoint = system.systemvav.coolingcoildesignsetpoint;
            ccoil.coilsetpointschedule = system.systemvav.coolingcoilsetpointshcedule;
            ccoil.coiltype = system.systemvav.coolingcoiltype;
            hcoil.coilavailschedule = system.systemvav.heatingcoilschedule;
            hcoil.coilcontrol = system.systemvav.heatingcoilsetpointresettype;
            hcoil.coilsetpoint = system.systemvav.heatingcoildesignsetpoint;
            hcoil.coilsetpointschedule = system.systemvav.heatingcoilsetpointschedule;
            hcoil.coiltype = system.systemvav.heatingcoiltype;
            hcoil.gaseff = system.systemvav.gasheatingcoileff;
            // The preheat coil takes its values from the preheat fields of systemvav, so phcoil
            // stays separate from hcoil.
            phcoil.coilavailschedule = system.systemvav.preheatcoilschedule;
            phcoil.coiltype = system.systemvav.preheatcoiltype;
            phcoil.coilsetpoint = system.systemvav.preheatcoildesignsetpoint;
            phcoil.coilsetpointschedule = system.systemvav.preheatcoilsetpointschedule;
            phcoil.gaseff = system.systemvav.gaspreheatcoileff;
            //setup economizer
            econ.econlockout = system.systemvav.economizerlockout;
            econ.econtype = system.systemvav.economizertype;
            econ.lowertemplimit = system.systemvav.economizerlowertemplimit;
            econ.maxoaflowrate = system.systemvav.maxoaflowrate;
            econ.minoaflowrate = system.systemvav.minoaflowrate;
            econ.minoaschedule = system.systemvav.minoaschedule;
            econ.oacontroltype = system.systemvav.minoacontroltype;
            econ.upperenthalpylimit = system.systemvav.economizerupperenthalpylimit;
            econ.uppertemplimit = system.systemvav.economizeruppertemplimit;
            econ.elecenthalpycurve = system.systemvav.elecenthalpycurve;
            //setup heat recovery
            heatrecov.hrtype = system.systemvav.heatrecoverytype;
            heatrecov.latenthe = system.systemvav.latentheatrecoveryeff;
            heatrecov.sensiblehe = system.systemvav.sensibleheatrecoveryeff;
            for (int i = 0; i < nboilers; i++)
            {
                boilers[i] = new templateboiler();
                boilers[i].boilereff = system.boilers[i].efficiency;
                boilers[i].boilertype = system.boilers[i].fueltype;
                boilers[i].capacity = system.boilers[i].capacity;
            }
            // Each chiller is stored in a templateboiler so that chillers and boilers share one
            // shape of data.
            for (int i = 0; i < nchillers; i++)
            {
                chillers[i] = new templateboiler();
                chillers[i].boilereff = system.chillers[i].nominalcop;//use the same class because most of the parameters are the same
                chillers[i].boilertype = system.chillers[i].condensertype;
                chillers[i].capacity = system.chillers[i].capacity;
            }
            // Only the tower type is kept for each tower; system.towers must have at least ntowers
            // entries.
            for (int i = 0; i < ntowers; i++)
            {
                towers[i] = system.towers[i].towertype;
            }
        }
    }
    /// <summary>
    /// Holds the data of a TemplateWatercooledFanpoweredVAV. It combines the fan-powered zone boxes
    /// of sequence5data with the chilled-water plant, chillers and towers of sequence6data. Arrays
    /// have 100 slots, and only the first slots up to each count are filled.
    /// </summary>
    public class sequence7data
    {
        public EPTemplateThermostat thermostat = new EPTemplateThermostat();
        public int nzones;
        public int nboilers;
        public int nchillers;
        public int ntowers;
        public bool hw;
        public EPTemplateThermostat[] templatethermostatarray = new EPTemplateThermostat[100];//array of thermostats
        public templateoam[] oams = new templateoam[100];//array of outdoor air requirements per zone
        public templatebaseboard[] baseboards = new templatebaseboard[100];//array of baseboards per zone
        public templaterhcoil[] rhcoils = new templaterhcoil[100];//an array of reheat coil properties per zone
        public templatefpb[] fanboxes = new templatefpb[100];//an array of fan powered boxes
        public vavsupplyairdata[] zonesupplyair = new vavsupplyairdata[100];
        public templatevavfan fan = new templatevavfan();
        public templatevavcoil ccoil = new templatevavcoil();
        public templatevavcoil hcoil = new templatevavcoil();
        public templatevavcoil phcoil = new templatevavcoil();
        public templateoa econ = new templateoa();
        public templatehr heatrecov = new templatehr();
        public EPTemplatePlantHotWaterLoop hotwater = new EPTemplatePlantHotWaterLoop();
        public EPTemplatePlantChilledWaterLoop chilledwater = new EPTemplatePlantChilledWaterLoop();
        public templateboiler[] boilers = new templateboiler[100];
        public templateboiler[] chillers = new templateboiler[100];
        public EPelectricchiller electricchiller = new EPelectricchiller();
        public int[] towers = new int[100];
        public templatepumppowers pumps = new templatepumppowers();

        /// <summary>
        /// Follows the same order as setupsequence6data: counts, then equate helpers, then the zone
        /// loop, then the system-level fields, then the plant lists. Counts above 100 throw
        /// IndexOutOfRangeException.
        /// </summary>
        public void setupsequence7data(TemplateWatercooledFanpoweredVAV system)
        {
            hw = system.hotwater;
            nzones = system.nattachedzones;
            nboilers = system.nboilers;
            nchillers = system.nchillers;
            ntowers = system.ntowers;
            Equatetemplateclass templateequate = new Equatetemplateclass();
            Equateclass camequate = new Equateclass();
            thermostat = templateequate.equatethermostat(system.templatethermostat);
            hotwater = templateequate.equatehwloop(system.hotwaterloop);
            chilledwater = templateequate.equatecwloop(system.chilledwaterloop);
            electricchiller = camequate.equateelectricchiller(system.electricchiller);
            pumps = templateequate.equatetemplatepumppowers(system.pumppowers);
            // Each pass creates five objects per zone, including a fan box. Zone data comes from
            // zonevavfanpowered rather than zonevav.
            for (int i = 0; i < nzones; i++)
            {
                oams[i] = new templateoam();
                baseboards[i] = new templatebaseboard();
                rhcoils[i] = new templaterhcoil();
                fanboxes[i] = new templatefpb();
                zonesupplyair[i] = new vavsupplyairdata();
                //set up oams
                oams[i].outdoorairflowrateperperson = system.zonevavfanpowered[i].outdoorairflowrateperperson;
                oams[i].outdoorairflowrateperzone = system.zonevavfanpowered[i].outdoorairflowrateperzone;
                oams[i].outdoorairflowrateperzonefloorarea = system.zonevavfanpowered[i].outdoorairflowrateperzonefloorarea;
                oams[i].outdoorairmethod = system.zonevavfanpowered[i].outdoorairmethod;
                oams[i].zonename = system.zonevavfanpowered[i].zonename;
                //setup baseboards
                baseboards[i].baseboardtype = system.zonevavfanpowered[i].baseboardheatingtype;
                baseboards[i].schedule = system.zonevavfanpowered[i].baseboardheatingschedule;
                baseboards[i].zonename = system.zonevavfanpowered[i].zonename;
                baseboards[i].capacity = system.zonevavfanpowered[i].baseboardheatingcapacity;
                //setup reheat coils
                rhcoils[i].rhschedule = system.zonevavfanpowered[i].reheatcoilschedule;
                rhcoils[i].rhtype = system.zonevavfanpowered[i].reheatcoiltype;
                rhcoils[i].zonename = system.zonevavfanpowered[i].zonename;
                //setup fan on off boxes
                fanboxes[i].fanpressure = system.zonevavfanpowered[i].fandeltapressure;
                fanboxes[i].flowtype = system.zonevavfanpowered[i].flowtype;
                fanboxes[i].motorefficiency = system.zonevavfanpowered[i].fanmotorefficiency;
                fanboxes[i].totalefficiency = system.zonevavfanpowered[i].fantotalefficiency;
                fanboxes[i].zonename = system.zonevavfanpowered[i].zonename;
                fanboxes[i].parallelfanonflowfraction = system.zonevavfanpowered[i].parallelfanonflowfraction;
                fanboxes[i].secondarysupplymaxflowrate = system.zonevavfanpowered[i].secondarysupplymaxflowrate;
                // As in sequence5data, the primary flows go to zonesupplyair and the secondary
                // flow goes to the fan box.
                zonesupplyair[i].zonesupplyflowrate = system.zonevavfanpowered[i].primarysupplymaxflowrate;
                zonesupplyair[i].zoneminflowfraction = system.zonevavfanpowered[i].primarysupplyminflowfraction;

            }
            fan.fancontrol = system.systemvav.supplyfanpartloadpowercoeffs;
            fan.fanposition = system.systemvav.supplyfanplacement;
            fan.fanpress = system.systemvav.supplyfandeltapressure;
            fan.motoreff = system.systemvav.supplyfanmotoreff;
            fan.motorinairstream = system.systemvav.supplyfanmotorinairstream;
            fan.totaleff = system.systemvav.supplyfantotaleff;
            fan.maxflowrate = system.systemvav.supplyfanmaxflow;
            fan.minflowrate = system.systemvav.supplyfanminflow;
            fan.opmodeschedule = system.systemvav.availschedname;
            for (int i = 0; i < 5; i++)
            {
                fan.tf.fancoeffs[i] = system.systemvav.fancoefficients[i];
            }
            fan.tf.fullfancurve = system.systemvav.fullfancurve;
            fan.tf.minstaticpress = system.systemvav.minstaticpress;
            ccoil.coilavailschedule = system.systemvav.coolingcoilschedule;
            ccoil.coilcontrol = system.systemvav.coolingcoilsetpointresettype;
            ccoil.coilsetpoint = system.systemvav.coolingcoildesignsetpoint;
            ccoil.coilsetpointschedule = system.systemvav.coolingcoilsetpointshcedule;
            ccoil.coiltype = system.systemvav.coolingcoiltype;
            hcoil.coilavailschedule = system.systemvav.heatingcoilschedule;
            hcoil.coilcontrol = system.systemvav.heatingcoilsetpointresettype;
            hcoil.coilsetpoint = system.systemvav.heatingcoildesignsetpoint;
            hcoil.coilsetpointschedule = system.systemvav.heatingcoilsetpointschedule;
            hcoil.coiltype = system.systemvav.heatingcoiltype;
            hcoil.gaseff = system.systemvav.gasheatingcoileff;
            phcoil.coilavailschedule = system.systemvav.preheatcoilschedule;
            phcoil.coiltype = system.systemvav.preheatcoiltype;
            phcoil.coilsetpoint = system.systemvav.preheatcoildesignsetpoint;
            phcoil.coilsetpointschedule = system.systemvav.preheatcoilsetpointschedule;
            // The preheat gas efficiency is taken from gaspreheatcoileff here, as in sequence6data.
            phcoil.gaseff = system.systemvav.gaspreheatcoileff;
            //setup economizer
            econ.econlockout = system.systemvav.economizerlockout;
            econ.econtype = system.systemvav.economizertype;
            econ.lowertemplimit = system.systemvav.economizerlowertemplimit;
            econ.maxoaflowrate = system.systemvav.maxoaflowrate;
            econ.minoaflowrate = system.systemvav.minoaflowrate;
            econ.minoaschedule = system.systemvav.minoaschedule;
            econ.oacontroltype = system.systemvav.minoacontroltype;
            econ.upperenthalpylimit = system.systemvav.economizerupperenthalpylimit;
            econ.uppertemplimit = system.systemvav.economizeruppertemplimit;
            econ.elecenthalpycurve = system.systemvav.elecenthalpycurve;
            //setup heat recovery
            heatrecov.hrtype = system.systemvav.heatrecoverytype;
            heatrecov.latenthe = system.systemvav.latentheatrecoveryeff;
            heatrecov.sensiblehe = system.systemvav.sensibleheatrecoveryeff;
            for (int i = 0; i < nboilers; i++)
            {
                boilers[i] = new templateboiler();
                boilers[i].boilereff = system.boilers[i].efficiency;
                boilers[i].boilertype = system.boilers[i].fueltype;
                boilers[i].capacity = system.boilers[i].capacity;
            }
            // Chillers are stored in templateboiler entries: nominal COP goes into boilereff and
            // condenser type into boilertype.
            for (int i = 0; i < nchillers; i++)
            {
                chillers[i] = new templateboiler();
                chillers[i].boilereff = system.chillers[i].nominalcop;//use the same class because most of the parameters are the same
                chillers[i].boilertype = system.chillers[i].condensertype;
                chillers[i].capacity = system.chillers[i].capacity;
            }
            // Stores only each tower's type code.
            for (int i = 0; i < ntowers; i++)
            {
                towers[i] = system.towers[i].towertype;
            }
        }
    }
    /// <summary>
    /// One plant record with a name, a cost, an annual maintenance figure and four economic rate
    /// names. The rate names are written and read as rate1 to rate4 by Allplants.
    /// </summary>
    public class plantclass
    {
        public string plantname;
        public double plantcost;
        public double annualmaintenance;
        public string[] attachedeconrates = new string[4];
        /// <summary>
        /// Not part of the Allplants text record, so a plant that is read back in starts with a
        /// new, empty connection object.
        /// </summary>
        public PlanttoSystemConnections ptos = new PlanttoSystemConnections();
    }
    /// <summary>
    /// Holds up to ten plants, selected by an index that the caller passes in. Writing and reading
    /// go through three seven-entry string buffers, which are reused and overwritten on every call.
    /// </summary>
    public class Allplants
    {
        public int nplants;
        public plantclass[] plants = new plantclass[10];
        /// <summary>
        /// The order is name, cost, maintenance, then the four rates; setoutput and setinput both
        /// use this order.
        /// </summary>
        string[] outputdata = new string[7];
        string[] outputdescription = new string[7];
        string[] inputdata = new string[7];
        /// <summary>
        /// plants[plantnum] must already exist, or the first field access throws
        /// NullReferenceException. plantnum must be between 0 and 9.
        /// </summary>
        void setoutput(int plantnum)
        {
            outputdescription[0] = "plant name";
            outputdescription[1] = "plant cost";
            outputdescription[2] = "maint cost";
            outputdescription[3] = "rate1";
            outputdescription[4] = "rate2";
            outputdescription[5] = "rate3";
            outputdescription[6] = "rate4";
            doubledecision datadecision = new doubledecision();
            outputdata[0] = plants[plantnum].plantname;
            // Cost and maintenance are turned into text by doubledecision.stringoutput, and
            // setinput turns them back with doubleoutput.
            outputdata[1] = datadecision.stringoutput(plants[plantnum].plantcost);
            outputdata[2] = datadecision.stringoutput(plants[plantnum].annualmaintenance);
            outputdata[3] = plants[plantnum].attachedeconrates[0];
            outputdata[4] = plants[plantnum].attachedeconrates[1];
            outputdata[5] = plants[plantnum].attachedeconrates[2];
            outputdata[6] = plants[plantnum].attachedeconrates[3];
        }
        /// <summary>
        /// Always puts a new plantclass at the index, so any plant already in that slot is replaced
        /// together with its ptos connections.
        /// </summary>
        void setinput(int plantnum)
        {
            doubledecision datadecision = new doubledecision();
            plants[plantnum] = new plantclass();
            plants[plantnum].plantname = inputdata[0];
            plants[plantnum].plantcost = datadecision.doubleoutput(inputdata[1]);
            plants[plantnum].annualmaintenance = datadecision.doubleoutput(inputdata[2]);
            plants[plantnum].attachedeconrates[0] = inputdata[3];
            plants[plantnum].attachedeconrates[1] = inputdata[4];
            plants[plantnum].attachedeconrates[2] = inputdata[5];
            plants[plantnum].attachedeconrates[3] = inputdata[6];


        }
        /// <summary>
        /// setoutput must run first because write2 reads the shared buffers. The "Allplant" tag is
        /// the same text that readinap looks for in marker lines.
        /// </summary>
        public void writetout(StreamWriter sw, int which)
        {
            setoutput(which);
            basicwriteout bo = new basicwriteout();
            bo.write2(sw, "Allplant", 6, outputdata, outputdescription);
        }
        /// <summary>
        /// Reads to the end of the stream. Every line that starts with "!" and contains "Allplant"
        /// starts a readin into the same slot. For example, with two such marker lines,
        /// plants[which] ends up holding the values read after the second one.
        /// </summary>
        public void readinap(StreamReader sr, int which)
        {
            string line;
            while ((line = sr.ReadLine()) != null)
            {
                if (line.StartsWith("!") && line.Contains("Allplant"))
                {
                    // readin reads from the reader's current position, which is the line after the
                    // marker. Lines consumed there are not checked again as markers.
                    readin(sr, which);
                }
            }
        }
        /// <summary>
        /// Reads seven values from the current stream position, then rebuilds plants[which] from
        /// them. It can also be called directly when the reader is already past the header.
        /// </summary>
        public void readin(StreamReader sr, int which)
        {
            basicreadin bo = new basicreadin();
            inputdata = bo.read2(sr, 7);
            setinput(which);
        }
    }
    /// <summary>
    /// Holds the pump powers and type codes for the chiller, boiler and tower pumps and the tower
    /// fan. It writes and reads them as a nine-field text record under the tag "WaterPumpPowers".
    /// </summary>
    public class templatepumppowers
    {
        public string name = "";
        public double chillerpumppower;
        public int chillerpumptype;
        public double boilerpumppower;
        public int boilerpumptype;
        public double towerpumppower;
        public int towerpumptype;
        public double towerfanpower;
        public int towerfantype;
        string[] outputdata = new string[9];
        string[] outputdescription = new string[9];
        string[] inputdata = new string[9];
        //pp constructor
        public templatepumppowers()
        {
            name = "";
            chillerpumppower = -1000;
            chillerpumptype = 1;
            boilerpumppower = -1000;
            boilerpumptype = 1;
            towerpumppower = -1000;
            towerpumptype = 1;
            towerfanpower = -1000;
            towerfantype = 1;
        }
        /// <summary>
        /// Index order must match setinput: the name, then a power and type pair each for the
        /// chiller pump, boiler pump, tower pump and tower fan.
        /// </summary>
        void setoutput()
        {
            doubledecision result = new doubledecision();
            outputdata[0] = name;
            // Powers are formatted through doubledecision, while type codes use plain int
            // ToString.
            outputdata[1] = result.stringoutput(chillerpumppower);
            outputdata[2] = chillerpumptype.ToString();
            outputdata[3] = result.stringoutput(boilerpumppower);
            outputdata[4] = boilerpumptype.ToString();
            outputdata[5] = result.stringoutput(towerpumppower);
            outputdata[6] = towerpumptype.ToString();
            outputdata[7] = result.stringoutput(towerfanpower);
            outputdata[8] = towerfantype.ToString();
            outputdescription[0] = "Name";
            outputdescription[1] = "Chiller Pump Power";
            outputdescription[2] = "Chiller Pump Type";
            outputdescription[3] = "Boiler Pump Power";
            outputdescription[4] = "Boiler Pump Type";
            outputdescription[5] = "Cooling Tower Pump Power";
            outputdescription[6] = "Cooling Tower Pump Type";
            outputdescription[7] = "Cooling Tower Fan Power";
            outputdescription[8] = "Cooling Tower Fan Type";



        }
        /// <summary>
        /// Rebuilds the buffers from the current fields before handing them to write2.
        /// </summary>
        public void writeout(StreamWriter sw)
        {
            setoutput();
            basicwriteout bo = new basicwriteout();
            bo.write2(sw, "WaterPumpPowers", 8, outputdata, outputdescription);
        }
        /// <summary>
        /// Convert.ToInt32 throws FormatException on text that is not a whole number, such as
        /// "1.5", and returns 0 for a null entry.
        /// </summary>
        void setinput()
        {
            doubledecision result = new doubledecision();
            name = inputdata[0];
            chillerpumppower = result.doubleoutput(inputdata[1]);
            chillerpumptype = Convert.ToInt32(inputdata[2]);
            boilerpumppower = result.doubleoutput(inputdata[3]);
            boilerpumptype = Convert.ToInt32(inputdata[4]);
            towerpumppower = result.doubleoutput(inputdata[5]);
            towerpumptype = Convert.ToInt32(inputdata[6]);
            towerfanpower = result.doubleoutput(inputdata[7]);
            towerfantype = Convert.ToInt32(inputdata[8]);
        }
        /// <summary>
        /// Replaces inputdata with the nine values that read2 returns, then copies them into the
        /// fields. The name is taken as it stands.
        /// </summary>
        public void readin(StreamReader sr)
        {
            basicreadin bo = new basicreadin();
            inputdata = bo.read2(sr, 9);
            setinput();
        }
    }
    /// <summary>
    /// Two process-wide paths that any code can set. They are null until assigned.
    /// </summary>
    public static class GlobalENPCPath
    {
        public static string globalenpcpath;
        public static string gloabalaeeappath;
    }
}
