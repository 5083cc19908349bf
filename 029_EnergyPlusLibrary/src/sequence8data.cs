/*
 * Copies a water-source heat pump system description into flat, fixed-size arrays, indexed by
 * subsystem (up to 10) and by zone (up to 100). The single method setupsequence8data works through
 * the source in stages: zone and subsystem names with their attachment matrix, thermostats and
 * their dual setpoints, supply air per zone, fans, cooling and heating coils, and outdoor air with
 * any preheat or heat recovery. Later stages read what earlier ones wrote. Supply air reads the
 * attachment matrix, and thermostat matching reads zonenames, so the stage order must be kept.
 * Setpoint names containing "Always" are parsed into constant numbers instead of being kept as
 * schedule names.
 */
using System;
using System.Collections.Generic;

namespace EnergyPlusLibrary
{
    /// <summary>
    /// Holds the converted data. Each array element is filled at the same index it has in the
    /// source object, so subsystem i here is airloop[i] and outsideair[i] there.
    /// </summary>
    public class sequence8data
    {
        /// <summary>
        /// Row is the subsystem index and column is the zone index; an entry is true where that
        /// subsystem serves that zone. Only the first nsubsystems rows and nzones columns are
        /// written.
        /// </summary>
        public bool[,] subsysattachedtozones = new bool[10, 100];


        /// <summary>
        /// Indexed by zone, in the order of the source's zonesservednames; thermostat matching
        /// compares against these names.
        /// </summary>
        public string[] zonenames = new string[100];

        /// <summary>
        /// Number of zones served by each subsystem, copied as given rather than recounted from the
        /// attachment matrix.
        /// </summary>
        public int[] nzonesattachedtosubsystem = new int[10];

        /// <summary>
        /// These counts are copied from the source and bound every loop. They must not exceed 100
        /// zones and 10 subsystems, or the array writes go out of range.
        /// </summary>
        public int nzones;
        public int nsubsystems;

        /// <summary>
        /// thermostats is indexed by thermostat number, while zonehasthermostat and controlzones
        /// are indexed by zone, so the two index spaces need not line up.
        /// </summary>
        public EPTemplateThermostat[] thermostats = new EPTemplateThermostat[100];
        public bool[] zonehasthermostat = new bool[100];
        public string[] controlzones = new string[100];

        public string[] subsystemnames = new string[100];

        public int nthermostats;

        /// <summary>
        /// The arrays from here on are indexed by subsystem. setupsequence8data only sets members
        /// on their elements, so each element must already exist before it runs.
        /// </summary>
        public supplyairio[] supplyairs = new supplyairio[10];

        public bool isvav;

        public wshpfan[] fans = new wshpfan[10];

        public ccpedata[] ccoildata = new ccpedata[10];

        public hcpedata[] hcoildata = new hcpedata[10];

        /// <summary>
        /// hcoils holds the supplemental heating coil for each subsystem. phcoils holds the outdoor
        /// air preheat coil and is filled only for outdoor air types 1 and 3.
        /// </summary>
        public templatevavcoil[] hcoils = new templatevavcoil[10];
        public templatevavcoil[] phcoils = new templatevavcoil[10];

        public templateoa[] oasystem = new templateoa[10];

        /// <summary>
        /// Filled only for outdoor air types 2 and 3.
        /// </summary>
        public templatehr[] heatrecovery = new templatehr[10];

        /// <summary>
        /// A single shared object rather than one per subsystem; setupsequence8data does not fill
        /// it.
        /// </summary>
        public wshpcondpumptemplate condenserpump = new wshpcondpumptemplate();

        /// <summary>
        /// Call this once the source system is fully populated. It reads the counts first, then
        /// fills each stage in a fixed order; entries beyond the counts keep their earlier values.
        /// </summary>
        public void setupsequence8data(watersourceheatpumpsystem systemin)
        {
            nsubsystems = systemin.nsubsystems;
            nzones = systemin.nzonesserved;

            // controlzones is copied at the same zone index as the names, so both arrays stay
            // aligned.
            for (int i = 0; i < nzones; i++)
            {
                this.zonenames[i] = systemin.zonesservednames[i];
                this.controlzones[i] = systemin.controlzones[i];
            }
            for (int i = 0; i < nsubsystems; i++)
            {
                this.nzonesattachedtosubsystem[i] = systemin.nzonesattachedtosubsystems[i];
                this.subsystemnames[i] = systemin.subsystemnames[i];
                for (int j = 0; j < nzones; j++)
                {
                    // Only the first nzones columns of each row are copied, so columns for zones
                    // beyond the count keep their earlier values.
                    this.subsysattachedtozones[i, j] = systemin.subsystemattachedtozones[i, j];
                }
            }

            //setup thermostats
            //note in sequence7 there must be a thermostat object 
            //for every control zone so matching the number of thermostats 
            //to the number of control zones should be sufficient
            nthermostats = systemin.zoneloop.nthermostats;
            // Clear the flags first, so that a zone with no matching thermostat ends up false even
            // if this object was filled before.
            for (int i = 0; i < nzones; i++)
            {
                this.zonehasthermostat[i] = false;
            }
            for (int i = 0; i < nthermostats; i++)
            {
                for (int j = 0; j < nzones; j++)
                {
                    // Matching uses exact, case-sensitive string equality. A thermostat whose zone
                    // name matches several zones marks them all, and one that matches none marks
                    // nothing.
                    if (systemin.zoneloop.roomthermostats[i].zonename == zonenames[j])
                    {
                        this.zonehasthermostat[j] = true;
                    }
                }
                // The thermostat is stored at its own index i, not at the zone index of the match.
                this.thermostats[i].name = systemin.zoneloop.roomthermostats[i].name;
                //loop over the dual setpoint thermostat controls to find the relevant schedules
                for (int j = 0; j < systemin.zoneloop.nthermostats; j++)
                {
                    // The inner loop runs over nthermostats entries of dualthermostatsetpoints, so
                    // that list must be at least as long as the thermostat list. Only the first
                    // control object name is compared, and if several setpoints share that name,
                    // the last match wins.
                    if (systemin.zoneloop.roomthermostats[i].controlobjectname[0] == systemin.zoneloop.dualthermostatsetpoints[j].name)
                    {
                        //as long as combining constant and scheduled options into the same array
                        //need to check for what type it is and follow appropriate procedure
                        //set up to still handle constant temperature types
                        if (systemin.zoneloop.dualthermostatsetpoints[j].Coolingsetpointtempschedule.Contains("Always"))
                        {
                            // A name containing "Always" anywhere, not only at the start, is
                            // treated as a constant setpoint. Its first seven characters are
                            // removed and the rest is parsed as a number.
                            string temp = systemin.zoneloop.dualthermostatsetpoints[j].Coolingsetpointtempschedule;
                            // The length check keeps Remove from throwing on a short name. A
                            // six-character name such as "Always" itself is passed to the parser
                            // unchanged.
                            if (temp.Length >= 7) temp = temp.Remove(0, 7);
                            doubledecision conversion = new doubledecision();
                            double constant = conversion.doubleoutput(temp);
                            thermostats[i].constantcoolingsetpoint = constant;
                        }
                        else
                        {
                            // Otherwise the name is kept as a schedule reference, and the constant
                            // field is left untouched.
                            thermostats[i].coolingsetpoinschedule = systemin.zoneloop.dualthermostatsetpoints[j].Coolingsetpointtempschedule;
                        }
                        // Heating follows the same rule independently, so a thermostat can pair a
                        // constant cooling setpoint with a heating schedule.
                        if (systemin.zoneloop.dualthermostatsetpoints[j].Heatingsetpointtempschedule.Contains("Always"))
                        {
                            string temp = systemin.zoneloop.dualthermostatsetpoints[j].Heatingsetpointtempschedule;
                            if (temp.Length >= 7) temp = temp.Remove(0, 7);
                            doubledecision conversion = new doubledecision();
                            double constant = conversion.doubleoutput(temp);
                            thermostats[i].constantheatingsetpoint = constant;
                        }
                        else
                        {
                            
                            thermostats[i].heatingsetpointschedule = systemin.zoneloop.dualthermostatsetpoints[j].Heatingsetpointtempschedule;
                        }
                    }
                }
            }
            //setup supplyairio
            for (int i = 0; i < nsubsystems; i++)
            {
                // The design flow comes from the subsystem's air loop; the per-zone flows come
                // from the zone loop below.
                supplyairs[i].designsupplyairflowrate = systemin.airloop[i].airloop.supplyairflow;
                for (int j = 0; j < nzones; j++)
                {
                    //load the existing variable create a new one with the same info but make it so that when
                    //it is non false it is less than or equal to design supply air flow
                    supplyairs[i].subsysattachedtozones[j] = subsysattachedtozones[i, j]; 
                    // The per-zone flow is read from adu[j], the entry at the zone's own index.
                    // The air distribution units must therefore be listed in zone order, with one
                    // per zone. Zones that are not attached keep whatever flow they had before.
                    if (supplyairs[i].subsysattachedtozones[j] == true)
                    {
                        //assumes there are enough ADUs for the zone
                        //also assumes that we are always using ADUs with the zoning
                        supplyairs[i].zonesupplyairflowrate[j] = systemin.zoneloop.adu[j].maxairflowrate;
                    }
                }
            }

            //setup wshpfan
            for (int i = 0; i < nsubsystems; i++)
            {
                // Efficiencies, pressure and maximum flow come from the air loop's supply fan,
                // while position and operating-mode schedule come from its heat pump object.
                fans[i].motoreff = systemin.airloop[i].supplyfan.motoreff;
                fans[i].totaleff = systemin.airloop[i].supplyfan.totalfaneff;
                fans[i].motorinairstream = systemin.airloop[i].supplyfan.motorinairstream;
                fans[i].fanposition = systemin.airloop[i].heatpump.fanplacement;
                fans[i].fanpress = systemin.airloop[i].supplyfan.fanpress;
                fans[i].opmodeschedule = systemin.airloop[i].heatpump.supplyfanschedule;
                fans[i].maxflowrate = systemin.airloop[i].supplyfan.maxflow;
            }

            //setup cooling coil
            for (int i = 0; i < nsubsystems; i++)
            {
                // The source setpoint type counts from zero and is shifted by one. Type 0 becomes
                // control 1 (scheduled or constant), 1 becomes 2 (reads
                // setpointwarmest.minsetpointtemp), and 2 becomes 3 (reads
                // setpointoareset.setpointatoahightemp). Any other value leaves the setpoint
                // fields unset.
                ccoildata[i].coilcontrol = systemin.airloop[i].coils.coils0.ccsetpoint.setpointtype + 1;
                if (ccoildata[i].coilcontrol == 1)
                {
                    if(systemin.airloop[i].coils.coils0.ccsetpoint.setpointscheduled.schedulename.Contains("Always"))
                    {
                        // setpointtype false means coilsetpoint holds a constant; true means
                        // coilsetpointschedule holds a schedule name.
                        ccoildata[i].setpointtype = false;
                        // Unlike the thermostat branch, there is no length check here. The
                        // schedule name must be at least seven characters long, or Remove throws
                        // ArgumentOutOfRangeException.
                        string temp = systemin.airloop[i].coils.coils0.ccsetpoint.setpointscheduled.schedulename.Remove(0, 7);
                        doubledecision conversion = new doubledecision();
                        ccoildata[i].coilsetpoint = conversion.doubleoutput(temp);
                    }
                    else
                    {
                        ccoildata[i].setpointtype = true;
                        ccoildata[i].coilsetpointschedule = systemin.airloop[i].coils.coils0.ccsetpoint.setpointscheduled.schedulename;
                    }
                }
                else if (ccoildata[i].coilcontrol == 2)
                {
                    ccoildata[i].setpointtype = false;
                    ccoildata[i].coilsetpoint = systemin.airloop[i].coils.coils0.ccsetpoint.setpointwarmest.minsetpointtemp;
                }
                else if (ccoildata[i].coilcontrol == 3)
                {
                    ccoildata[i].setpointtype = false;
                    ccoildata[i].coilsetpoint = systemin.airloop[i].coils.coils0.ccsetpoint.setpointoareset.setpointatoahightemp;
                }
                // Both coil ratings are converted in this cooling loop, so hcoildata is filled
                // here and not in the heating loop below.
                equatewshpclasses equaterating = new equatewshpclasses();
                ccoildata[i].coil = equaterating.equatecoolinghppe(systemin.airloop[i].coils.coils0.ccpe);
                hcoildata[i].coil = equaterating.equateheatinghppe(systemin.airloop[i].coils.coils0.hcpe);
            }

            //set up heating coils
            //A3 - \field heating coil type in cooling mode 
            //A4 - \field Heating Coil Control Type 
            //A5 - \field heating coil setpoint
            //N7 - \field heat coil setpoint
            //A6 - \field heat coil sch name
            for (int i = 0; i < nsubsystems; i++)
            {
                // Heater type 0 maps to coil type 1, and type 1 maps to coil type 2; only coil
                // type 2 carries a burner efficiency. Any other heater type leaves the coil type
                // and schedule unset.
                if (systemin.airloop[i].suppheat.heatertype == 0) //electric
                {
                    hcoils[i].coiltype = 1;
                    hcoils[i].coilavailschedule = systemin.airloop[i].suppheat.elecheater.availschedulename;
                }
                else if (systemin.airloop[i].suppheat.heatertype == 1) //gas
                {
                    hcoils[i].coiltype = 2;
                    hcoils[i].coilavailschedule = systemin.airloop[i].suppheat.gasheater.availschedulename;
                    hcoils[i].gaseff = systemin.airloop[i].suppheat.gasheater.gasburnerefficiency;
                }
                // Uses the same zero-to-one shift as the cooling coil, but only controls 1 and 2
                // are handled, and control 2 reads the outdoor air reset setpoint. No setpointtype
                // flag is set for heating coils.
                hcoils[i].coilcontrol = systemin.airloop[i].coils.coils0.hcsetpoint.setpointtype + 1;
                if (hcoils[i].coilcontrol == 1)
                {
                    if(systemin.airloop[i].coils.coils0.hcsetpoint.setpointscheduled.schedulename.Contains("Always"))
                    {
                        // Same seven-character removal as the cooling coil, with the same minimum
                        // name length.
                        string temp = systemin.airloop[i].coils.coils0.hcsetpoint.setpointscheduled.schedulename.Remove(0, 7);
                        doubledecision conversion = new doubledecision();
                        hcoils[i].coilsetpoint = conversion.doubleoutput(temp);
                    }
                    else
                    {
                        hcoils[i].coilsetpointschedule = systemin.airloop[i].coils.coils0.hcsetpoint.setpointscheduled.schedulename;
                    }
                    
                }
                else if (hcoils[i].coilcontrol == 2)
                {
                    hcoils[i].coilsetpoint = systemin.airloop[i].coils.coils0.hcsetpoint.setpointoareset.setpointatoahightemp;
                }
            }

            //set up outdoor air system
            for (int i = 0; i < nsubsystems; i++)
            {
                // The outdoor air type selects which mixing box object supplies the ten controller
                // fields: 0 plain, 1 with preheat, 2 with heat recovery, 3 with both. Any other
                // value leaves this subsystem's outdoor air entries unset.
                if (systemin.outsideair[i].oasystemytpe == 0) //noheatrecovery
                {
                    oasystem[i].econlockout = systemin.outsideair[i].mixingbox.outdooraircontroller.lockouttype;
                    oasystem[i].econtype = systemin.outsideair[i].mixingbox.outdooraircontroller.economizercontroltype;
                    oasystem[i].lowertemplimit = systemin.outsideair[i].mixingbox.outdooraircontroller.Econminlimitdrybulbtemp;
                    oasystem[i].maxoaflowrate = systemin.outsideair[i].mixingbox.outdooraircontroller.maxoutdoorairflow;
                    oasystem[i].minoaflowrate = systemin.outsideair[i].mixingbox.outdooraircontroller.minoutdoorairflow;
                    oasystem[i].minoaschedule = systemin.outsideair[i].mixingbox.outdooraircontroller.minoutdoorairschedulename;
                    oasystem[i].upperenthalpylimit = systemin.outsideair[i].mixingbox.outdooraircontroller.Econmaxlimitenthalpy;
                    oasystem[i].uppertemplimit = systemin.outsideair[i].mixingbox.outdooraircontroller.Econmaxlimitdrybulb;
                    oasystem[i].oacontroltype = systemin.outsideair[i].mixingbox.outdooraircontroller.minlimittype;
                    oasystem[i].maxlimitdewpoint = systemin.outsideair[i].mixingbox.outdooraircontroller.Econmaxdewpoint;
                }
                else if (systemin.outsideair[i].oasystemytpe == 1) //withpreheat
                {
                    //oa system equipment
                    if (systemin.outsideair[i].mixingboxpreheat.hs.heatertype == 0)
                    {
                        // Preheat coils use the same heater mapping as the supplemental heating
                        // coil: heater 0 gives coil type 1, and heater 1 gives coil type 2 with an
                        // efficiency.
                        phcoils[i].coiltype = 1;
                        phcoils[i].coilavailschedule = systemin.outsideair[i].mixingboxpreheat.hs.elecheater.availschedulename;
                    }
                    else if (systemin.outsideair[i].mixingboxpreheat.hs.heatertype == 1)
                    {
                        phcoils[i].coiltype = 2;
                        phcoils[i].coilavailschedule = systemin.outsideair[i].mixingboxpreheat.hs.gasheater.availschedulename;
                        phcoils[i].gaseff = systemin.outsideair[i].mixingboxpreheat.hs.gasheater.gasburnerefficiency;
                    }
                    // The same ten controller fields as type 0, read from the preheat mixing box
                    // instead.
                    oasystem[i].econlockout = systemin.outsideair[i].mixingboxpreheat.outdooraircontroller.lockouttype;
                    oasystem[i].econtype = systemin.outsideair[i].mixingboxpreheat.outdooraircontroller.economizercontroltype;
                    oasystem[i].lowertemplimit = systemin.outsideair[i].mixingboxpreheat.outdooraircontroller.Econminlimitdrybulbtemp;
                    oasystem[i].maxoaflowrate = systemin.outsideair[i].mixingboxpreheat.outdooraircontroller.maxoutdoorairflow;
                    oasystem[i].minoaflowrate = systemin.outsideair[i].mixingboxpreheat.outdooraircontroller.minoutdoorairflow;
                    oasystem[i].minoaschedule = systemin.outsideair[i].mixingboxpreheat.outdooraircontroller.minoutdoorairschedulename;
                    oasystem[i].upperenthalpylimit = systemin.outsideair[i].mixingboxpreheat.outdooraircontroller.Econmaxlimitenthalpy;
                    oasystem[i].uppertemplimit = systemin.outsideair[i].mixingboxpreheat.outdooraircontroller.Econmaxlimitdrybulb;
                    oasystem[i].oacontroltype = systemin.outsideair[i].mixingboxpreheat.outdooraircontroller.minlimittype;
                    oasystem[i].maxlimitdewpoint = systemin.outsideair[i].mixingboxpreheat.outdooraircontroller.Econmaxdewpoint;
                }
                else if (systemin.outsideair[i].oasystemytpe == 2) //withheatrecovery
                {
                    oasystem[i].econlockout = systemin.outsideair[i].mixingboxheatrecovery.outdooraircontroller.lockouttype;
                    oasystem[i].econtype = systemin.outsideair[i].mixingboxheatrecovery.outdooraircontroller.economizercontroltype;
                    oasystem[i].lowertemplimit = systemin.outsideair[i].mixingboxheatrecovery.outdooraircontroller.Econminlimitdrybulbtemp;
                    oasystem[i].maxoaflowrate = systemin.outsideair[i].mixingboxheatrecovery.outdooraircontroller.maxoutdoorairflow;
                    oasystem[i].minoaflowrate = systemin.outsideair[i].mixingboxheatrecovery.outdooraircontroller.minoutdoorairflow;
                    oasystem[i].minoaschedule = systemin.outsideair[i].mixingboxheatrecovery.outdooraircontroller.minoutdoorairschedulename;
                    oasystem[i].upperenthalpylimit = systemin.outsideair[i].mixingboxheatrecovery.outdooraircontroller.Econmaxlimitenthalpy;
                    oasystem[i].uppertemplimit = systemin.outsideair[i].mixingboxheatrecovery.outdooraircontroller.Econmaxlimitdrybulb;
                    oasystem[i].oacontroltype = systemin.outsideair[i].mixingboxheatrecovery.outdooraircontroller.minlimittype;
                    oasystem[i].maxlimitdewpoint = systemin.outsideair[i].mixingboxheatrecovery.outdooraircontroller.Econmaxdewpoint;

                    // A positive efflatentcool100 selects type 2, otherwise type 1. For example,
                    // 0.65 gives 2, while 0.0 or any negative value gives 1.
                    if (systemin.outsideair[i].mixingboxheatrecovery.heatexchanger.efflatentcool100 > 0.0)
                    {
                        heatrecovery[i].hrtype = 2;
                    }
                    else
                    {
                        heatrecovery[i].hrtype = 1;
                    }
                    // Both effectiveness values are copied whatever the type, so a type 1 entry
                    // still carries its latent value of zero or below.
                    heatrecovery[i].latenthe = systemin.outsideair[i].mixingboxheatrecovery.heatexchanger.efflatentcool100;
                    heatrecovery[i].sensiblehe = systemin.outsideair[i].mixingboxheatrecovery.heatexchanger.effsensiblecool100;
                }
                else if (systemin.outsideair[i].oasystemytpe == 3) //with heat recovery and preheat
                {
                    //oa system equipment
                    if (systemin.outsideair[i].mixingboxhrandpreheat.hs.heatertype == 0)
                    {
                        // Same preheat mapping as type 1, but read from the combined mixing box.
                        phcoils[i].coiltype = 1;
                        phcoils[i].coilavailschedule = systemin.outsideair[i].mixingboxhrandpreheat.hs.elecheater.availschedulename;
                    }
                    else if (systemin.outsideair[i].mixingboxhrandpreheat.hs.heatertype == 1)
                    {
                        phcoils[i].coiltype = 2;
                        phcoils[i].coilavailschedule = systemin.outsideair[i].mixingboxhrandpreheat.hs.gasheater.availschedulename;
                        phcoils[i].gaseff = systemin.outsideair[i].mixingboxhrandpreheat.hs.gasheater.gasburnerefficiency;
                    }
                    oasystem[i].econlockout = systemin.outsideair[i].mixingboxhrandpreheat.outdooraircontroller.lockouttype;
                    oasystem[i].econtype = systemin.outsideair[i].mixingboxhrandpreheat.outdooraircontroller.economizercontroltype;
                    oasystem[i].lowertemplimit = systemin.outsideair[i].mixingboxhrandpreheat.outdooraircontroller.Econminlimitdrybulbtemp;
                    oasystem[i].maxoaflowrate = systemin.outsideair[i].mixingboxhrandpreheat.outdooraircontroller.maxoutdoorairflow;
                    oasystem[i].minoaflowrate = systemin.outsideair[i].mixingboxhrandpreheat.outdooraircontroller.minoutdoorairflow;
                    oasystem[i].minoaschedule = systemin.outsideair[i].mixingboxhrandpreheat.outdooraircontroller.minoutdoorairschedulename;
                    oasystem[i].upperenthalpylimit = systemin.outsideair[i].mixingboxhrandpreheat.outdooraircontroller.Econmaxlimitenthalpy;
                    oasystem[i].uppertemplimit = systemin.outsideair[i].mixingboxhrandpreheat.outdooraircontroller.Econmaxlimitdrybulb;
                    oasystem[i].oacontroltype = systemin.outsideair[i].mixingboxhrandpreheat.outdooraircontroller.minlimittype;
                    oasystem[i].maxlimitdewpoint = systemin.outsideair[i].mixingboxhrandpreheat.outdooraircontroller.Econmaxdewpoint;

                    // Same type choice as outdoor air type 2, read from the combined mixing box's
                    // heat exchanger.
                    if (systemin.outsideair[i].mixingboxhrandpreheat.heatexchanger.efflatentcool100 > 0.0)
                    {
                        heatrecovery[i].hrtype = 2;
                    }
                    else
                    {
                        heatrecovery[i].hrtype = 1;
                    }
                    heatrecovery[i].latenthe = systemin.outsideair[i].mixingboxhrandpreheat.heatexchanger.efflatentcool100;
                    heatrecovery[i].sensiblehe = systemin.outsideair[i].mixingboxhrandpreheat.heatexchanger.effsensiblecool100;
                }
            }

        }
    }
}
