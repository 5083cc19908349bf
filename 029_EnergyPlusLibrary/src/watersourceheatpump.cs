/*
 * Builds EnergyPlus object names and node connections for parts of a water-source heat pump air
 * system: four outdoor-air system variants, a per-subsystem supply air loop, and holder types for
 * coils and fans. Each setup method derives object and node names from a system name by appending
 * fixed suffixes, then wires objects together by copying one object's name or node into another's
 * reference field, so a name has to be assigned before it is copied. Integer selectors choose
 * between alternatives: heater type 0 or 1 for the electric or gas heater object, coil type 0 or 1
 * for the two coil sets, and fan placement 0 or 1. Other values leave those parts unset.
 */
namespace EnergyPlusLibrary
{
    /// <summary>
    /// Coil pair used when coil type is 0: a cooling and a heating coil object, each with its own
    /// setpoint choice.
    /// </summary>
    public class coilspe
    {
        public EPcoolingcoilwatertoairhppe ccpe = new EPcoolingcoilwatertoairhppe();
        public setpointchoice ccsetpoint = new setpointchoice();
        public epheatingcoilwatertoairhppe hcpe = new epheatingcoilwatertoairhppe();
        public setpointchoice hcsetpoint = new setpointchoice();
    }




    /// <summary>
    /// Coil pair used when coil type is 1; unlike coilspe it carries no setpoint choices.
    /// </summary>
    public class coilsef
    {
        public epcoolingcoilwatertoairhpef ccef = new epcoolingcoilwatertoairhpef();
        public epheatingcoilwatertoairhpef hcef = new epheatingcoilwatertoairhpef();

    }

    /// <summary>
    /// Holds both coil sets at once; the setup methods in wshpsupplyairloop take the coil type as a
    /// parameter and fill only the matching set, without reading the type field.
    /// </summary>
    public class watertoairhpchoice
    {
        public int type;
        public coilspe coils0 = new coilspe();

        public coilsef coils1 = new coilsef();

    }

    /// <summary>
    /// Base outdoor-air system: one mixer fed directly by the outside air inlet node, one
    /// outdoor-air controller, and one inlet node list. The subclasses place preheat or heat
    /// recovery equipment between that inlet and the mixer.
    /// </summary>
    public class outdoorairsystem
    {
        public EPAirloophvacoutdoorairsystem airsystem = new EPAirloophvacoutdoorairsystem();
        public EPAirloophvacoutdoorairsystemequipmentlist eqlist = new EPAirloophvacoutdoorairsystemequipmentlist();
        public EPOutdoorairmixer oamixer = new EPOutdoorairmixer();
        public EPAirLoopHVACControllerList controllist = new EPAirLoopHVACControllerList();
        public EPOutdooraircontroller outdooraircontroller = new EPOutdooraircontroller();
        public setpointmanagermixedair mixedairsetpointmanager = new setpointmanagermixedair();
        public epnodelist inletnodelist = new epnodelist();
        public outdoorairnodelist oanodelist = new outdoorairnodelist();
        public int setpointmanagertype;

        public string oanode;
        public string mixedairnode;
        public string returnnode;
        public string reliefnode;

        /// <summary>
        /// The mixed air node comes from the caller; every other node and object name is built from
        /// systemname, e.g. "AHU1" gives "AHU1 Outside Air Inlet" and "AHU1 OA System".
        /// </summary>
        public void setupnomenclature(string systemname, string mixedairnodein)
        {
            oanode = systemname + " Outside Air Inlet";
            reliefnode = systemname + " Outside Air Relief Air Node";
            mixedairnode = mixedairnodein;
            returnnode = systemname + " Return Air Inlet";

            airsystem.name = systemname + " OA System";
            eqlist.name = systemname + " OA System Eq List";
            oamixer.name = systemname + " OA Mixing Box";
            controllist.listname = systemname + " OA System Control List";
            outdooraircontroller.name = systemname + " OA System Control";
            mixedairsetpointmanager.name = systemname + " MA setpoint manager";
            inletnodelist.name = systemname + " OA Inlet Nodelist";

            // These cross-references copy the names assigned just above, so the naming block must
            // stay ahead of them.
            airsystem.Controllerlistname = controllist.listname;
            airsystem.OutdoorAirEquipmentListname = eqlist.name;
            airsystem.AvailabilityManagerListName = "";

            // The equipment list holds only the mixer, in slot 0.
            eqlist.nobjects = 1;

            eqlist.objecttype[0] = oamixer.objecttype;
            eqlist.objectname[0] = oamixer.name;

            oamixer.mixedairnodename = mixedairnode;
            oamixer.outdoorairstreamnodename = oanode;
            oamixer.reliefairstreamnodename = reliefnode;
            oamixer.returnairstreamnodename = returnnode;

            controllist.controltypes[0] = outdooraircontroller.objecttype;
            controllist.controlnames[0] = outdooraircontroller.name;
            controllist.ncontrols = 1;

            // The controller shares the mixer's relief, return and mixed air nodes and actuates
            // the outside air inlet node.
            outdooraircontroller.reliefairoutletnodename = reliefnode;
            outdooraircontroller.returnairnodename = returnnode;
            outdooraircontroller.mixedairnodename = mixedairnode;
            outdooraircontroller.actuatornodename = oanode;
            outdooraircontroller.Economizercontrolaction = 1;
            // The minimum outdoor air schedule name is fixed, not derived from systemname, so
            // every system built here refers to the same schedule.
            outdooraircontroller.minoutdoorairschedulename = "Min OA Sched";

            inletnodelist.nnodes = 1;

            inletnodelist.nodenames[0] = oanode;

            // The outdoor-air node list refers to the inlet node list by name, which in turn holds
            // the outside air inlet node, so the inlet is declared through two levels of lists.
            oanodelist.nnodelists = 1;
            oanodelist.nodelistnames[0] = inletnodelist.name;


        }
        /// <summary>
        /// Returns a new object filled from fields as they stand at call time, so it gives
        /// meaningful values only after setupnomenclature has run.
        /// </summary>
        public oaoutnodes getoanodes()
        {
            oaoutnodes oan = new oaoutnodes();

            oan.mixedairnode = oamixer.mixedairnodename;
            oan.oasystemname = airsystem.name;
            oan.oasystemtype = airsystem.objecttype;
            oan.returnairnode = returnnode;
            oan.oainletnode = oanode;

            return ( oan );
        }

        /// <summary>
        /// Sets up only the mixed air setpoint manager, for temperature control from
        /// caller-supplied fan and reference nodes. setupnomenclature only names this manager, so
        /// the two calls can come in either order.
        /// </summary>
        public void setupnomenclature2(string faninnode, string fanoutnode,string refsetpointnode,
        string setpointnode)
        {

            mixedairsetpointmanager.controlvariable = "Temperature";
            mixedairsetpointmanager.refsetpointnodename = refsetpointnode;
            mixedairsetpointmanager.faninletnode = faninnode;
            mixedairsetpointmanager.fanoutletnode = fanoutnode;
            mixedairsetpointmanager.setpointnode = setpointnode;
        }
    }




    /// <summary>
    /// Plain fan settings with no behaviour of their own.
    /// </summary>
    public class templatefan
    {
        public string opmodeschedule;
        public int fanposition;
        public double maxflowrate;
        public double totaleff;
        public double motoreff;
        public double motorinairstream;
        public double fanpress;
        public int fancontrol;

        templatefanadditional tf = new templatefanadditional();
    }

    /// <summary>
    /// Adds a fan efficiency curve selector to the template fan settings.
    /// </summary>
    public class wshpfan : templatefan
    {
        public int fanefficiencycurve;
    }



    /// <summary>
    /// Outdoor-air system with a preheat coil ahead of the mixer: air enters at oanode, passes the
    /// heater, and reaches the mixer through mixingboxinletnode.
    /// </summary>
    public class outdoorairsystempreheat : outdoorairsystem
    {
        public string oaoutlet;
        public string mixingboxinletnode;

        /// <summary>
        /// Hides the base setupnomenclature. It repeats the base naming and adds the heater, an
        /// intermediate mixer inlet node and a scheduled preheat setpoint manager. Heater type 0
        /// uses the electric heater object and 1 the gas heater.
        /// </summary>
        public void setupnomenclature(string systemname, string mixedairnodein, int inheatertype)
        {
            oanode = systemname + " Outside Air Inlet";
            reliefnode = systemname + " Outside Air Relief Air Node";
            mixedairnode = mixedairnodein;
            returnnode = systemname + " Return Air Inlet";
            mixingboxinletnode = systemname + " OA Mixing Box Inlet ";

            hs.heatertype = inheatertype;

            if (hs.heatertype == 0)
            {
                hs.elecheater.name = systemname + " OA Preheat Coil";

            }
            else if (hs.heatertype == 1)
            {
                hs.gasheater.name = systemname + " OA Preheat Coil";

            }

            airsystem.name = systemname + " OA System w/Preheat";
            eqlist.name = systemname + " OA System Eq List";
            oamixer.name = systemname + " OA Mixing Box";
            controllist.listname = systemname + " OA System Control List";
            outdooraircontroller.name = systemname + " OA System Control";
            mixedairsetpointmanager.name = systemname + " MA setpoint manager";
            preheatscheduledsetpointmanager.name = systemname + " OA Preheat Air Temp Manager";
            inletnodelist.name = systemname + " OA Inlet Nodelist";

            airsystem.Controllerlistname = controllist.listname;
            airsystem.OutdoorAirEquipmentListname = eqlist.name;
            airsystem.AvailabilityManagerListName = "";

            eqlist.nobjects = 2;

            eqlist.objecttype[0] = oamixer.objecttype;
            eqlist.objectname[0] = oamixer.name;

            eqlist.nobjects = 2;
            // For heater type 0 or 1, slot 0 is rewritten with the heater, so the list runs heater
            // first and then the mixer in slot 1.
            if (hs.heatertype == 0)
            {
                eqlist.objecttype[0] = hs.elecheater.objecttype;
                eqlist.objectname[0] = hs.elecheater.name;
            }
            else if (hs.heatertype == 1)
            {
                eqlist.objecttype[0] = hs.gasheater.objecttype;
                eqlist.objectname[0] = hs.gasheater.name;
            }
            eqlist.objecttype[1] = oamixer.objecttype;
            eqlist.objectname[1] = oamixer.name;


            oamixer.mixedairnodename = mixedairnode;
            // The mixer's outdoor air stream now comes from the heater outlet node, while the
            // controller below still actuates the outside air inlet node.
            oamixer.outdoorairstreamnodename = mixingboxinletnode;
            oamixer.reliefairstreamnodename = reliefnode;
            oamixer.returnairstreamnodename = returnnode;

            controllist.controltypes[0] = outdooraircontroller.objecttype;
            controllist.controlnames[0] = outdooraircontroller.name;
            controllist.ncontrols = 1;

            outdooraircontroller.reliefairoutletnodename = reliefnode;
            outdooraircontroller.returnairnodename = returnnode;
            outdooraircontroller.mixedairnodename = mixedairnode;
            outdooraircontroller.actuatornodename = oanode;
            outdooraircontroller.Economizercontrolaction = 1;
            outdooraircontroller.minoutdoorairschedulename = "Min OA Sched";

            inletnodelist.nnodes = 1;

            inletnodelist.nodenames[0] = oanode;

            oanodelist.nnodelists = 1;
            oanodelist.nodelistnames[0] = inletnodelist.name;
            // The preheat setpoint manager targets the node between the heater and the mixer.
            preheatscheduledsetpointmanager.controlvariable = "Temperature";
            preheatscheduledsetpointmanager.schedulename = "";
            preheatscheduledsetpointmanager.setpointnodelist = mixingboxinletnode;

            // The heater runs from oanode to mixingboxinletnode and controls to the temperature at
            // its own outlet node.
            if (hs.heatertype == 0)
            {
                hs.elecheater.airinletnode = oanode;
                hs.elecheater.airoutletnode = mixingboxinletnode;
                hs.elecheater.tempsetpointnodename = mixingboxinletnode;

            }
            else if (hs.heatertype == 1)
            {
                hs.gasheater.airinletnode = oanode;
                hs.gasheater.airoutletnode = mixingboxinletnode;
                hs.gasheater.tempsetpointnodename = mixingboxinletnode;
            }
        }

        /// <summary>
        /// Heater choice; setupnomenclature sets heatertype and names and wires only the matching
        /// heater object.
        /// </summary>
        public heaterselection hs = new heaterselection();
        public EPSetpointmanagerScheduled preheatscheduledsetpointmanager = new EPSetpointmanagerScheduled();
    }

    /// <summary>
    /// Outdoor-air system with a sensible and latent heat exchanger ahead of the mixer. The supply
    /// side carries outdoor air from oanode to mixingboxinletnode, and the exhaust side takes the
    /// relief node and sends it on to secondaryreliefnode.
    /// </summary>
    public class outdoorairsystemheatrecovery : outdoorairsystem
    {
        public string mixingboxinletnode;
        public string secondaryreliefnode;

        /// <summary>
        /// Hides the base method and rebuilds all the base names. It then adds the exchanger, a
        /// scheduled setpoint manager on the exchanger's supply outlet, and the secondary relief
        /// node.
        /// </summary>
        public void setupnomenclature(string systemname, string mixedairnodein)
        {
            returnnode = systemname + " Return Air Inlet";
            oanode = systemname + " Outside Air Inlet";
            reliefnode = systemname + " Outside Air Relief Air Node";
            mixedairnode = mixedairnodein;
            mixingboxinletnode = systemname + " OA Mixing Box Inlet ";
            secondaryreliefnode = systemname + " OA HR Secondary Relief";

            airsystem.name = systemname + " OA System w/HR";
            eqlist.name = systemname + " OA System Eq List";
            oamixer.name = systemname + " OA Mixing Box";
            controllist.listname = systemname + " OA System Control List";
            outdooraircontroller.name = systemname + " OA System Control";
            mixedairsetpointmanager.name = systemname + " MA setpoint manager";
            hrscheduledsetpointmanager.name = systemname + " HR Setpoint Manager";
            heatexchanger.name = systemname + " OA Heat Recovery";
            inletnodelist.name = systemname + " OA Inlet Nodelist";

            airsystem.Controllerlistname = controllist.listname;
            airsystem.OutdoorAirEquipmentListname = eqlist.name;
            airsystem.AvailabilityManagerListName = "";

            // The exchanger sits in slot 0, ahead of the mixer in slot 1.
            eqlist.nobjects = 2;

            eqlist.objecttype[0] = heatexchanger.objecttype;
            eqlist.objectname[0] = heatexchanger.name;
            eqlist.objecttype[1] = oamixer.objecttype;
            eqlist.objectname[1] = oamixer.name;


            oamixer.mixedairnodename = mixedairnode;
            // The mixer takes outdoor air from the exchanger's supply outlet, not from the outside
            // air inlet node.
            oamixer.outdoorairstreamnodename = mixingboxinletnode;
            oamixer.reliefairstreamnodename = reliefnode;
            oamixer.returnairstreamnodename = returnnode;

            controllist.controltypes[0] = outdooraircontroller.objecttype;
            controllist.controlnames[0] = outdooraircontroller.name;
            controllist.ncontrols = 1;

            outdooraircontroller.reliefairoutletnodename = reliefnode;
            outdooraircontroller.returnairnodename = returnnode;
            outdooraircontroller.mixedairnodename = mixedairnode;
            outdooraircontroller.actuatornodename = oanode;
            outdooraircontroller.Economizercontrolaction = 1;
            outdooraircontroller.minoutdoorairschedulename = "Min OA Sched";

            inletnodelist.nnodes = 1;
            inletnodelist.nodenames[0] = oanode;

            oanodelist.nnodelists = 1;
            oanodelist.nodelistnames[0] = inletnodelist.name;

            hrscheduledsetpointmanager.controlvariable = "Temperature";
            hrscheduledsetpointmanager.schedulename = "";
            // The setpoint manager controls the exchanger's supply outlet, which is also the mixer
            // inlet.
            hrscheduledsetpointmanager.setpointnodelist = mixingboxinletnode;

            // The relief node is both the mixer's relief outlet and the exchanger's exhaust inlet,
            // so relief air passes through the exchanger before leaving at secondaryreliefnode.
            heatexchanger.supplyairinletnode = oanode;
            heatexchanger.supplyairoutletnode = mixingboxinletnode;
            heatexchanger.exhaustairinletnode = reliefnode;
            heatexchanger.exhaustairoutletnode = secondaryreliefnode;

        }
        public EPheatexchangersensibleandlatent heatexchanger = new EPheatexchangersensibleandlatent();
        public EPSetpointmanagerScheduled hrscheduledsetpointmanager = new EPSetpointmanagerScheduled();
    }

    /// <summary>
    /// Preheat and heat recovery in series: oanode, heater, oapreheatoutletnode, exchanger supply
    /// side, mixingboxinletnode, then the mixer.
    /// </summary>
    public class outdoorairsystemhrpreheat : outdoorairsystemheatrecovery
    {
        /// <summary>
        /// Node between the preheat coil outlet and the exchanger supply inlet; unlike the other
        /// node fields it is private.
        /// </summary>
        string oapreheatoutletnode;

        /// <summary>
        /// Hides the heat recovery version and rebuilds every name and link itself. Unlike the
        /// parent, its heat recovery setpoint manager controls the preheat outlet node rather than
        /// the mixer inlet. A heater type other than 0 or 1 leaves equipment slot 0 unwritten.
        /// </summary>
        public void setupnomenclature(string systemname, string mixedairnodein, int inheatertype)
        {
            returnnode = systemname + " Return Air Inlet";
            oanode = systemname + " Outside Air Inlet";
            reliefnode = systemname + " Outside Air Relief Air Node";
            mixedairnode = mixedairnodein;
            mixingboxinletnode = systemname + " OA Mixing Box Inlet ";
            secondaryreliefnode = systemname + " OA HR Secondary Relief";
            oapreheatoutletnode = systemname + " OA Preheat Outlet";
            hs.heatertype = inheatertype;

            if (hs.heatertype == 0)
            {
                hs.elecheater.name = systemname + " OA Preheat Coil";

            }
            else if (hs.heatertype == 1)
            {
                hs.gasheater.name = systemname + " OA Preheat Coil";
            }


            airsystem.name = systemname + " OA System w/HR and Preheat";
            eqlist.name = systemname + " OA System Eq List";
            oamixer.name = systemname + " OA Mixing Box";
            controllist.listname = systemname + " OA System Control List";
            outdooraircontroller.name = systemname + " OA System Control";
            mixedairsetpointmanager.name = systemname + " MA setpoint manager";
            hrscheduledsetpointmanager.name = systemname + " OA Temp Manager";
            heatexchanger.name = systemname + " OA Heat Recovery";
            preheatscheduledsetpointmanager.name = systemname + " OA Preheat Air Temp Manager";
            inletnodelist.name = systemname + " OA Inlet Nodelist";

            airsystem.Controllerlistname = controllist.listname;
            airsystem.OutdoorAirEquipmentListname = eqlist.name;
            airsystem.AvailabilityManagerListName = "";

            // Three slots in air-flow order: heater, exchanger, mixer.
            eqlist.nobjects = 3;
            if (hs.heatertype == 0)
            {
                eqlist.objecttype[0] = hs.elecheater.objecttype;
                eqlist.objectname[0] = hs.elecheater.name;
            }
            else if (hs.heatertype == 1)
            {
                eqlist.objecttype[0] = hs.gasheater.objecttype;
                eqlist.objectname[0] = hs.gasheater.name;
            }
            eqlist.objecttype[1] = heatexchanger.objecttype;
            eqlist.objectname[1] = heatexchanger.name;

            eqlist.objecttype[2] = oamixer.objecttype;
            eqlist.objectname[2] = oamixer.name;


            oamixer.mixedairnodename = mixedairnode;
            oamixer.outdoorairstreamnodename = mixingboxinletnode;
            oamixer.reliefairstreamnodename = reliefnode;
            oamixer.returnairstreamnodename = returnnode;

            controllist.controltypes[0] = outdooraircontroller.objecttype;
            controllist.controlnames[0] = outdooraircontroller.name;
            controllist.ncontrols = 1;

            outdooraircontroller.reliefairoutletnodename = reliefnode;
            outdooraircontroller.returnairnodename = returnnode;
            outdooraircontroller.mixedairnodename = mixedairnode;
            outdooraircontroller.actuatornodename = oanode;
            outdooraircontroller.Economizercontrolaction = 1;
            outdooraircontroller.minoutdoorairschedulename = "Min OA Sched";

            inletnodelist.nnodes = 1;

            inletnodelist.nodenames[0] = oanode;

            oanodelist.nnodelists = 1;
            oanodelist.nodelistnames[0] = inletnodelist.name;
            // This manager is named "OA Temp Manager" here and points at the preheat outlet, the
            // node the heater also controls to.
            hrscheduledsetpointmanager.controlvariable = "Temperature";
            hrscheduledsetpointmanager.schedulename = "";
            hrscheduledsetpointmanager.setpointnodelist = oapreheatoutletnode;

            // The exchanger's supply side now starts at the preheat outlet instead of the outside
            // air inlet.
            heatexchanger.supplyairinletnode = oapreheatoutletnode;
            heatexchanger.supplyairoutletnode = mixingboxinletnode;
            heatexchanger.exhaustairinletnode = reliefnode;
            heatexchanger.exhaustairoutletnode = secondaryreliefnode;

            if (hs.heatertype == 0)
            {
                hs.elecheater.airinletnode = oanode;
                hs.elecheater.airoutletnode = oapreheatoutletnode;
                hs.elecheater.tempsetpointnodename = oapreheatoutletnode;

            }
            else if (hs.heatertype == 1)
            {
                hs.gasheater.airinletnode = oanode;
                hs.gasheater.airoutletnode = oapreheatoutletnode;
                hs.gasheater.tempsetpointnodename = oapreheatoutletnode;
            }

        }
        /// <summary>
        /// Named by setupnomenclature, but this method gives it no setpoint node.
        /// </summary>
        public EPSetpointmanagerScheduled preheatscheduledsetpointmanager = new EPSetpointmanagerScheduled();
        public heaterselection hs = new heaterselection();
    }


    /// <summary>
    /// Per-subsystem supply air loop: one branch with a water-to-air heat pump, its supply fan,
    /// cooling and heating coils and a supplemental heater, plus a scheduled availability manager.
    /// setupnomenclatureairloop names the nodes, and setupnomenclaturehp then copies the inlet and
    /// outlet nodes into the heat pump and sets systemname. setupnomenclature1 and 3 build names
    /// from systemname, so they follow setupnomenclaturehp. setupnomenclature4 wires nodes into the
    /// heater and coils chosen by 1 and 3, so it comes last.
    /// </summary>
    public class wshpsupplyairloop
    {

        public EPAirLoopHVAC airloop = new EPAirLoopHVAC();

        public EPFan supplyfan = new EPFan();
        public heaterselection suppheat = new heaterselection();
        public watertoairhpchoice coils = new watertoairhpchoice();
        public EPwatertoairhp heatpump = new EPwatertoairhp();
        public EPBranch airloopbranch = new EPBranch();
        public EPBranchlist airloopbranchlist = new EPBranchlist();
        public EPAvailabilityManagerScheduled availabilitymanagerscheduled = new EPAvailabilityManagerScheduled();
        public EPAvailabilitymanagerlist availabilitylist = new EPAvailabilitymanagerlist();

        public string systemname;
        public string inletnode;
        public string outletnode;
        public string ccinletnode;
        public string hcinletnode;
        public string suppinletnode;
        public string faninletnode;


        /// <summary>
        /// The systemname parameter shadows the field, so this method builds names from the
        /// argument but leaves the systemname field unchanged.
        /// </summary>
        public void setupnomenclatureairloop(string systemname, string demandinlet, string demandoutlet)
        {
            airloop.name = systemname + " Air Loop";
            availabilitylist.name = systemname + " Avail List";
            availabilitymanagerscheduled.name = systemname + "Avail Manager";

            airloopbranchlist.name = systemname + " Air Loop Branches";

            airloopbranch.name = systemname + " Air Loop Main Branch";

            // Node names along the supply branch; which of them the fan and coils use depends on
            // the fan placement given to setupnomenclature4.
            inletnode = systemname + " Air Loop Inlet Node";
            outletnode = systemname + " Air Loop Outlet Node";
            ccinletnode = systemname + " Cooling Coil Inlet Node";
            hcinletnode = systemname + " Heating Coil Inlet Node";
            suppinletnode = systemname + " Supplemental Heat Inlet Node";
            faninletnode = systemname + " Fan Inlet Node";

            airloop.availabilitymanagerlist = availabilitylist.name;
            airloop.branchlistname = airloopbranchlist.name;
            // The supply outlet is this loop's own node, while both demand-side nodes come from
            // the caller; in the system setup they are the zone loop's demand-path nodes for this
            // subsystem.
            airloop.supplysideoutletnode = outletnode;
            airloop.demandsideoutletnode = demandoutlet;
            airloop.demandsideinletnode = demandinlet;

            // One availability manager and one branch, each entered in its list by the name
            // assigned above.
            availabilitylist.availmanagers = 1;
            availabilitylist.availmantype[0] = availabilitymanagerscheduled.objecttype;
            availabilitylist.availmanname[0] = availabilitymanagerscheduled.name;


            airloopbranchlist.nbranches = 1;
            airloopbranchlist.branchnames[0] = airloopbranch.name;


        }

        /// <summary>
        /// Sets the zone that controls the heat pump; it does not depend on the naming methods.
        /// </summary>
        public void setupcontrolzone(string controlzone)
        {
            heatpump.ControlZone = controlzone;
        }

        /// <summary>
        /// Creates a new heater object of the chosen type, 0 electric or 1 gas, which replaces any
        /// earlier object and its node wiring. It then points the heat pump's supplemental coil at
        /// that heater. Any other value changes only suppheat.heatertype.
        /// </summary>
        public void setupnomenclature1(int heatertype)
        {
            suppheat.heatertype = heatertype;
            if (heatertype == 0)
            {
                suppheat.elecheater = new EPcoilheatingelec();
                suppheat.elecheater.name = systemname + " DX Supp Heating Coil Elec";
            }
            else if (heatertype == 1)
            {
                suppheat.gasheater = new EPcoilheatinggas();
                suppheat.gasheater.name = systemname + " DX Supp Heating Coil Gas";
            }
            if (heatertype == 0)
            {
                heatpump.supplementalheatingcoiltype = 0;
                heatpump.supplementalheatingcoilname = suppheat.elecheater.name;
            }
            else if (heatertype == 1)
            {
                heatpump.supplementalheatingcoiltype = 1;
                heatpump.supplementalheatingcoilname = suppheat.gasheater.name;
            }
        }

        /// <summary>
        /// Names the coil pair for coil type 0 or 1 and copies the same type number and names into
        /// the heat pump; the other pair is left untouched.
        /// </summary>
        public void setupnomenclature3(int coiltype)
        {
            if (coiltype == 0)
            {
                coils.coils0.hcpe.name = systemname + " DX Coil Heating Mode";
                coils.coils0.ccpe.name = systemname + " DX Coil Cooling Mode";
            }
            else if (coiltype == 1)
            {
                coils.coils1.ccef.name = systemname + " DX Coil Cooling Mode";
                coils.coils1.hcef.name = systemname + " DX Coil Heating Mode";
            }

            if (coiltype == 0)
            {
                heatpump.heatingcoilobjecttype = 0;
                heatpump.heatingcoilobjectname = coils.coils0.hcpe.name;
                heatpump.coolingcoilobjecttype = 0;
                heatpump.coolingcoilobjectname = coils.coils0.ccpe.name;
            }
            else if (coiltype == 1)
            {
                heatpump.heatingcoilobjecttype = 1;
                heatpump.heatingcoilobjectname = coils.coils1.hcef.name;
                heatpump.coolingcoilobjecttype = 1;
                heatpump.coolingcoilobjectname = coils.coils1.ccef.name;
            }
        }

        /// <summary>
        /// Wires the fan, coils and supplemental heater into the branch. waternodes must hold at
        /// least four names, in order: cooling coil water inlet and outlet, then heating coil water
        /// inlet and outlet.
        /// </summary>
        public void setupnomenclature4(int fanplacement, string[] waternodes, int coiltype,
        int heatertype)



        {
            heatpump.fanplacement = fanplacement;
            // Placement 0 puts the fan first: inletnode, fan, ccinletnode. The coils follow, then
            // the heater from suppinletnode to outletnode. Placement 1 puts the heater outlet at
            // faninletnode and the fan last, ending at outletnode.
            if (fanplacement == 0)
            {
                supplyfan.inletnode = inletnode;
                supplyfan.outletnode = ccinletnode;
                if (heatertype == 0)
                {
                    suppheat.elecheater.airinletnode = suppinletnode;
                    suppheat.elecheater.airoutletnode = outletnode;
                }
                else if (heatertype == 1)
                {
                    suppheat.gasheater.airinletnode = suppinletnode;
                    suppheat.gasheater.airoutletnode = outletnode;
                }
            }
            else if (fanplacement == 1)
            {
                supplyfan.inletnode = faninletnode;
                supplyfan.outletnode = outletnode;
                if (heatertype == 0)
                {
                    suppheat.elecheater.airinletnode = suppinletnode;
                    suppheat.elecheater.airoutletnode = faninletnode;
                }
                else if (heatertype == 1)
                {
                    suppheat.gasheater.airinletnode = suppinletnode;
                    suppheat.gasheater.airoutletnode = faninletnode;
                }
            }

            if (fanplacement == 0)
            {
                // Fan first: the cooling coil starts at the fan outlet ccinletnode, feeds the
                // heating coil at hcinletnode, which feeds the heater at suppinletnode.
                if (coiltype == 0)
                {
                    coils.coils0.ccpe.airinletnodename = ccinletnode;
                    coils.coils0.ccpe.airoutletnodename = hcinletnode;
                    coils.coils0.hcpe.airinletnodename = hcinletnode;
                    coils.coils0.hcpe.airoutletnodename = suppinletnode;
                    coils.coils0.ccpe.waterinletnodename = waternodes[0];
                    coils.coils0.ccpe.wateroutletnodename = waternodes[1];
                    coils.coils0.hcpe.waterinletnodename = waternodes[2];
                    coils.coils0.hcpe.wateroutletnodename = waternodes[3];

                }
                else if (coiltype == 1)
                {
                    coils.coils1.ccef.airinletnodename = ccinletnode;
                    coils.coils1.ccef.airoutletnodename = hcinletnode;
                    coils.coils1.hcef.airinletnodename = hcinletnode;
                    coils.coils1.hcef.airoutletnodename = suppinletnode;
                    coils.coils1.ccef.waterinletnodename = waternodes[0];
                    coils.coils1.ccef.wateroutletnodename = waternodes[1];
                    coils.coils1.hcef.waterinletnodename = waternodes[2];
                    coils.coils1.hcef.wateroutletnodename = waternodes[3];

                }
            }
            else if (fanplacement == 1)
            {
                // Fan last: the cooling coil takes air straight from the loop inlet node, and
                // ccinletnode is left unused.
                if (coiltype == 0)
                {
                    coils.coils0.ccpe.airinletnodename = inletnode;
                    coils.coils0.ccpe.airoutletnodename = hcinletnode;
                    coils.coils0.hcpe.airinletnodename = hcinletnode;
                    coils.coils0.hcpe.airoutletnodename = suppinletnode;
                    coils.coils0.ccpe.waterinletnodename = waternodes[0];
                    coils.coils0.ccpe.wateroutletnodename = waternodes[1];
                    coils.coils0.hcpe.waterinletnodename = waternodes[2];
                    coils.coils0.hcpe.wateroutletnodename = waternodes[3];


                }
                else if (coiltype == 1)
                {
                    coils.coils1.ccef.airinletnodename = inletnode;
                    coils.coils1.ccef.airoutletnodename = hcinletnode;
                    coils.coils1.hcef.airinletnodename = hcinletnode;
                    coils.coils1.hcef.airoutletnodename = suppinletnode;
                    coils.coils1.ccef.waterinletnodename = waternodes[0];
                    coils.coils1.ccef.wateroutletnodename = waternodes[1];
                    coils.coils1.hcef.waterinletnodename = waternodes[2];
                    coils.coils1.hcef.wateroutletnodename = waternodes[3];
                }
            }


        }

        /// <summary>
        /// Sets systemname, so it must come before setupnomenclature1 and 3. It reads inletnode and
        /// outletnode, so it must follow setupnomenclatureairloop. The fan type and supply fan type
        /// values are fixed codes passed to the objects.
        /// </summary>
        public void setupnomenclaturehp(string insystemname)
        {
            systemname = insystemname;
            heatpump.name = systemname + " Heat Pump";
            supplyfan.fantype = 3;
            supplyfan.name = systemname + " Supply Fan";
            heatpump.airinletnodename = inletnode;
            heatpump.airoutletnodename = outletnode;
            heatpump.supplyfantype = 0;
            heatpump.SupplyAirFanName = supplyfan.name;

            // Both coil convergence tolerances are fixed at 0.001.
            heatpump.heatingcoilconvergence = 0.001;
            heatpump.coolingcoilconvergence = 0.001;
        }
    }




    /// <summary>
    /// Condenser pump settings as plain values with no behaviour of their own.
    /// </summary>
    public class wshpcondpumptemplate
    {
        public string pumpschedule;
        public int pumpcontroltype;
        public int pumpconfig;
        public double pumphead;
        public double condenserpumppower;
        public int condenserpumptype;
    }





}
