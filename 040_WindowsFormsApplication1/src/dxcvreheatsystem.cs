/*
 * Builds and writes an EnergyPlus description of a constant-volume system serving five zones. On
 * the supply side, one air loop runs a supply fan into a cool-only DX unit. On the zone side, a
 * splitter feeds one reheat terminal per zone and a mixer collects the zone returns. All object
 * and node names come from one shared generalnomenclature instance, and two objects are linked
 * only by reusing the same name or the same nodenames index on both ends. setupairloop has that
 * instance build its names and then fills the air loop, setupzoneloop fills the zone side, and
 * writeoutairloop and writezoneloop then print the filled objects to a StreamWriter, so both
 * setups must run before the writes.
 */
namespace WindowsFormsApplication1
{
    public class dxcvreheatsystem
    {

        /// <summary>
        /// Holds the supply-side objects (loop, availability, branch, fan, DX unit, coil, setpoint
        /// manager) that setupairloop fills and writeoutairloop prints.
        /// </summary>
        public EnergyPlusLibrary.termreheatcvairloop dxtermreheatairloop = new EnergyPlusLibrary.termreheatcvairloop();
        /// <summary>
        /// Holds the zone-side objects (paths, splitter, mixer, thermostats, per-zone terminals and
        /// coils) that setupzoneloop fills and writezoneloop prints.
        /// </summary>
        public EnergyPlusLibrary.termreheatcvzoneloop dxtermreheatcvzoneloop = new EnergyPlusLibrary.termreheatcvzoneloop();
        /// <summary>
        /// Names shared by both loops; because both setup methods read this one instance, a name
        /// used on the air side and the zone side is the same string.
        /// </summary>
        public generalnomenclature termreheatnomenclature = new generalnomenclature();



        /// <summary>
        /// Has the nomenclature build names for five zones, then fills every air-loop object so
        /// that each cross-reference matches. The node path is nodenames[0] into the fan,
        /// nodenames[4] between the fan and the DX unit, and nodenames[1] out of the DX unit. The
        /// demand side of the loop runs from nodenames[2] to nodenames[3].
        /// </summary>
        public void setupairloop()
        {

            // The zone count of five is fixed here and in every loop of this class, which always
            // indexes 0 to 4.
            string[] zones = new string[5];
            zones[0] = "Zone 1";
            zones[1] = "Zone 2";
            zones[2] = "Zone 3";
            zones[3] = "Zone 4";
            zones[4] = "Zone 5";

            // Builds the names read below and in setupzoneloop. The indexes used in this class, up
            // to nodenames[24], require at least 25 node names.
            termreheatnomenclature.setupnomenclaturetermreheat(1, zones);



            // An empty connector list name is written as it stands.
            dxtermreheatairloop.airloop.name = termreheatnomenclature.airloopname;
            dxtermreheatairloop.airloop.connectorlist = "";
            dxtermreheatairloop.airloop.availabilitymanagerlist = termreheatnomenclature.availabilitylistnames[0];
            dxtermreheatairloop.airloop.branchlistname = termreheatnomenclature.branchlistnames[0];
            // Supply inlet 0 is also the fan inlet, and supply outlet 1 is the DX outlet, so the
            // loop's ends coincide with the two ends of the branch below.
            dxtermreheatairloop.airloop.supplysideinletnode = termreheatnomenclature.nodenames[0];
            dxtermreheatairloop.airloop.demandsideoutletnode = termreheatnomenclature.nodenames[3];
            dxtermreheatairloop.airloop.demandsideinletnode = termreheatnomenclature.nodenames[2];
            dxtermreheatairloop.airloop.supplysideoutletnode = termreheatnomenclature.nodenames[1];

            // The list name must equal airloop.availabilitymanagerlist above. Its single scheduled
            // manager entry carries the same name as availmansched, which ties the two objects
            // together.
            dxtermreheatairloop.availabilitylist.name = termreheatnomenclature.availabilitylistnames[0];
            dxtermreheatairloop.availabilitylist.availmantype[0] = "AvailabilityManager:Scheduled";
            dxtermreheatairloop.availabilitylist.availmanname[0] = termreheatnomenclature.availabilitymanagernames[0];
            // The count tells the writer how many availability-manager slots are filled; only slot
            // 0 is set.
            dxtermreheatairloop.availabilitylist.availmanagers = 1;

            dxtermreheatairloop.availmansched.name = termreheatnomenclature.availabilitymanagernames[0];
            dxtermreheatairloop.availmansched.schedulename = "FanAndCoilAvailSched";

            // One branch, whose name matches both the branch list entry and branches.name below.
            dxtermreheatairloop.airloopbranchlist.name = termreheatnomenclature.branchlistnames[0];
            dxtermreheatairloop.airloopbranchlist.branchnames[0] = termreheatnomenclature.airloopbranchnames[0];
            dxtermreheatairloop.airloopbranchlist.nbranches = 1;

            // Components run in flow order, fan then DX unit, and each outlet node is the next
            // component's inlet (0 to 4, then 4 to 1).
            dxtermreheatairloop.branches.name = termreheatnomenclature.airloopbranchnames[0];
            dxtermreheatairloop.branches.maxflow = 0.0;
            dxtermreheatairloop.branches.objecttype[0] = "Fan:ConstantVolume";
            dxtermreheatairloop.branches.objectname[0] = termreheatnomenclature.fannames[0];
            dxtermreheatairloop.branches.inletnode[0] = termreheatnomenclature.nodenames[0];
            dxtermreheatairloop.branches.outletnode[0] = termreheatnomenclature.nodenames[4];
            dxtermreheatairloop.branches.branchcontrol[0] = "ACTIVE";
            // The unitary DX unit takes its inlet from the fan's outlet, node 4, and ends at
            // supply outlet 1.
            dxtermreheatairloop.branches.objecttype[1] = "AirLoopHVAC:UnitaryCoolOnly";
            dxtermreheatairloop.branches.objectname[1] = termreheatnomenclature.dxunitname;
            dxtermreheatairloop.branches.inletnode[1] = termreheatnomenclature.nodenames[4];
            dxtermreheatairloop.branches.outletnode[1] = termreheatnomenclature.nodenames[1];
            dxtermreheatairloop.branches.branchcontrol[1] = "PASSIVE";
            // Only the first ncomponents array entries are meant to be output, so this must change
            // if a component is added or removed.
            dxtermreheatairloop.branches.ncomponents = 2;

            // The name matches branches.objectname[1], and its node pair 4 to 1 must equal that
            // branch entry's nodes.
            dxtermreheatairloop.hvacunitary.name = termreheatnomenclature.dxunitname;
            dxtermreheatairloop.hvacunitary.availabilityshcedulename = "CoolingCoilAvailSched";
            dxtermreheatairloop.hvacunitary.DXinletnode = termreheatnomenclature.nodenames[4];
            dxtermreheatairloop.hvacunitary.DXoutletnode = termreheatnomenclature.nodenames[1];
            // The sensor is placed at supply outlet 1, the same node that the setpoint manager's
            // node list targets.
            dxtermreheatairloop.hvacunitary.DXsensornode = termreheatnomenclature.nodenames[1];
            dxtermreheatairloop.hvacunitary.coolingcoilobjecttype = "Coil:Cooling:DX:SingleSpeed";
            dxtermreheatairloop.hvacunitary.coolingcoilname = termreheatnomenclature.coolingcoilname;

            // The coil uses the unitary unit's node pair 4 to 1 and its availability schedule, and
            // the unit refers to it by coolingcoilname.
            dxtermreheatairloop.coolingcoil.name = termreheatnomenclature.coolingcoilname;
            dxtermreheatairloop.coolingcoil.availabilityschedule = "CoolingCoilAvailSched";
            dxtermreheatairloop.coolingcoil.inletnode = termreheatnomenclature.nodenames[4];
            dxtermreheatairloop.coolingcoil.outletnode = termreheatnomenclature.nodenames[1];

            // The fan's node pair 0 to 4 and its name must match branch component 0.
            dxtermreheatairloop.supplyfan.name = termreheatnomenclature.fannames[0];
            dxtermreheatairloop.supplyfan.availsched = "FanAndCoilAvailSched";
            dxtermreheatairloop.supplyfan.inletnode = termreheatnomenclature.nodenames[0];
            dxtermreheatairloop.supplyfan.outletnode = termreheatnomenclature.nodenames[4];
            // The fan type is set as a code number, passed on as given.
            dxtermreheatairloop.supplyfan.fantype = 1;

            // The temperature setpoint from the named schedule is applied at every node in
            // nodelist[0].
            dxtermreheatairloop.setpointmanager.name = termreheatnomenclature.setpointmanagernames[0];
            dxtermreheatairloop.setpointmanager.controlvariable = "Temperature";
            dxtermreheatairloop.setpointmanager.schedulename = "Seasonal Reset Supply Air Temp Sch";
            dxtermreheatairloop.setpointmanager.setpointnodelist = termreheatnomenclature.airloopnodelistnames[0];

            // Index 0 is the only node list entry created here, and writeoutairloop prints only
            // that entry.
            dxtermreheatairloop.nodelist[0] = new EnergyPlusLibrary.epnodelist();
            dxtermreheatairloop.nodelist[0].name = termreheatnomenclature.airloopnodelistnames[0];
            dxtermreheatairloop.nodelist[0].nodenames[0] = termreheatnomenclature.nodenames[1];
            dxtermreheatairloop.nodelist[0].nnodes = 1;
        }


        /// <summary>
        /// Fills the zone side from the same termreheatnomenclature and never rebuilds it, so
        /// setupairloop must run first. Per zone i, the path is splitter outlet nodenames[5+i]
        /// through the reheat terminal and coil to nodenames[10+i], which is the zone inlet. Zone
        /// air is nodenames[15+i], and the return nodenames[20+i] feeds the mixer. The mixer leads
        /// out to nodenames[3].
        /// </summary>
        public void setupzoneloop()
        {
            // The supply path starts at demand inlet 2, the air loop's demandsideinletnode, and
            // holds only the splitter.
            dxtermreheatcvzoneloop.supplypath.name = termreheatnomenclature.supplypathname;
            dxtermreheatcvzoneloop.supplypath.inletnodename = termreheatnomenclature.nodenames[2];
            dxtermreheatcvzoneloop.supplypath.objecttype[0] = "AirLoopHVAC:ZoneSplitter";
            dxtermreheatcvzoneloop.supplypath.objectname[0] = termreheatnomenclature.supplysplittername;
            dxtermreheatcvzoneloop.supplypath.nobjects = 1;

            // Outlets 5 to 9 must match each terminal's airinletnode, 5 + i, further down.
            dxtermreheatcvzoneloop.splitter.name = termreheatnomenclature.supplysplittername;
            dxtermreheatcvzoneloop.splitter.inletnode = termreheatnomenclature.nodenames[2];
            dxtermreheatcvzoneloop.splitter.outletnodes[0] = termreheatnomenclature.nodenames[5];
            dxtermreheatcvzoneloop.splitter.outletnodes[1] = termreheatnomenclature.nodenames[6];
            dxtermreheatcvzoneloop.splitter.outletnodes[2] = termreheatnomenclature.nodenames[7];
            dxtermreheatcvzoneloop.splitter.outletnodes[3] = termreheatnomenclature.nodenames[8];
            dxtermreheatcvzoneloop.splitter.outletnodes[4] = termreheatnomenclature.nodenames[9];
            dxtermreheatcvzoneloop.splitter.noutletnodes = 5;

            // One heating and one cooling setpoint object are created, at index 0 only. All five
            // zone thermostats refer to them by name and by assignment.
            dxtermreheatcvzoneloop.heatingthermostat[0] = new EnergyPlusLibrary.EPthermostatsetpointsingleheating();
            dxtermreheatcvzoneloop.coolingthermostat[0] = new EnergyPlusLibrary.EPthermostatsetpointsinglecooling();
            dxtermreheatcvzoneloop.heatingthermostat[0].name = termreheatnomenclature.thermostatsetpointnames[1];
            dxtermreheatcvzoneloop.heatingthermostat[0].setpointtempschedulename = "Heating Setpoints";
            dxtermreheatcvzoneloop.coolingthermostat[0].name = termreheatnomenclature.thermostatsetpointnames[0];
            dxtermreheatcvzoneloop.coolingthermostat[0].setpointtempschedulename = "Cooling Setpoints";
            // Creates the per-zone objects before any loop below sets their fields; writezoneloop
            // reads these same elements.
            for (int i = 0; i < 5; i++)
            {
                dxtermreheatcvzoneloop.equipconnects[i] = new EnergyPlusLibrary.EPzoneHVACequipmentconnections();
                dxtermreheatcvzoneloop.equiplist[i] = new EnergyPlusLibrary.EPZoneHVACequipmentlist();
                dxtermreheatcvzoneloop.airdistributionunits[i] = new EnergyPlusLibrary.EPZoneHVACAirDistributionunit();
                dxtermreheatcvzoneloop.terminalreheat[i] = new EnergyPlusLibrary.EPairterminalsingleductcvreheat();
                dxtermreheatcvzoneloop.reheatcoils[i] = new EnergyPlusLibrary.EPcoilheatinggas();
                dxtermreheatcvzoneloop.zonenodelists[i] = new EnergyPlusLibrary.epnodelist();
                dxtermreheatcvzoneloop.zonethermostats[i] = new EnergyPlusLibrary.EPzonecontrolthermostat();

            }

            for (int i = 0; i < 5; i++)
            {
                dxtermreheatcvzoneloop.equipconnects[i].zonename = termreheatnomenclature.zonenames[i];
                dxtermreheatcvzoneloop.equipconnects[i].zoneequipmentlistname = termreheatnomenclature.equipmentlistnames[i];
                // The inlet node list name here must match zonenodelists[i].name, which lists
                // terminal outlet 10 + i.
                dxtermreheatcvzoneloop.equipconnects[i].inletnodelist = termreheatnomenclature.zoneloopnodelistnames[i];
                dxtermreheatcvzoneloop.equipconnects[i].exhaustnodelist = "";
                // Zone air nodes take slots 15 to 19, so zone 0 gets nodenames[15] and zone 4 gets
                // nodenames[19].
                dxtermreheatcvzoneloop.equipconnects[i].zoneairnode = termreheatnomenclature.nodenames[15 + i];
                // Return nodes take slots 20 to 24, the same nodes listed as the mixer's inlets.
                dxtermreheatcvzoneloop.equipconnects[i].zonereturn = termreheatnomenclature.nodenames[20 + i];
                // Zone i's thermostat switches between the shared heating setpoint (control 1) and
                // cooling setpoint (control 2), and writes both after itself.
                dxtermreheatcvzoneloop.zonethermostats[i].name = termreheatnomenclature.thermostatnames[i];
                dxtermreheatcvzoneloop.zonethermostats[i].zonename = termreheatnomenclature.zonenames[i];
                dxtermreheatcvzoneloop.zonethermostats[i].controltypeschedname = "Zone Control Type Sched";
                // Only controlobjecttype[1] is set to 1 in this code, while nobjects = 2 states
                // that two controls are filled.
                dxtermreheatcvzoneloop.zonethermostats[i].controlobjectname[0] = dxtermreheatcvzoneloop.heatingthermostat[0].name;
                dxtermreheatcvzoneloop.zonethermostats[i].controlobjecttype[1] = 1;
                dxtermreheatcvzoneloop.zonethermostats[i].controlobjectname[1] = dxtermreheatcvzoneloop.coolingthermostat[0].name;
                dxtermreheatcvzoneloop.zonethermostats[i].heatingthermostat = dxtermreheatcvzoneloop.heatingthermostat[0];
                dxtermreheatcvzoneloop.zonethermostats[i].coolingthermostat = dxtermreheatcvzoneloop.coolingthermostat[0];
                dxtermreheatcvzoneloop.zonethermostats[i].nobjects = 2;
            }
            // Each zone's equipment list holds one air distribution unit, and its name matches
            // equipconnects[i].zoneequipmentlistname set above.
            for (int i = 0; i < 5; i++)
            {
                dxtermreheatcvzoneloop.equiplist[i].name = termreheatnomenclature.equipmentlistnames[i];
                dxtermreheatcvzoneloop.equiplist[i].objecttype[0] = "ZoneHVAC:AirDistributionUnit";
                dxtermreheatcvzoneloop.equiplist[i].objectname[0] = termreheatnomenclature.adunames[i];
                // With a single object, priority 1 for cooling and heating makes it the first and
                // only equipment in each mode.
                dxtermreheatcvzoneloop.equiplist[i].coolingpriority[0] = 1;
                dxtermreheatcvzoneloop.equiplist[i].heatingpriority[0] = 1;
                dxtermreheatcvzoneloop.equiplist[i].numobjects = 1;

            }
            // The unit's outlet, nodenames[10+i], must equal its terminal's airoutletnode and the
            // zone inlet node list entry.
            for (int i = 0; i < 5; i++)
            {
                dxtermreheatcvzoneloop.airdistributionunits[i].name = termreheatnomenclature.adunames[i];
                // For zone 2, this gives nodenames[12].
                dxtermreheatcvzoneloop.airdistributionunits[i].outletnodename = termreheatnomenclature.nodenames[10 + i];
                // The terminal type is a code number, passed on as given. The terminal is linked
                // by its name, aduterminalnames[i].
                dxtermreheatcvzoneloop.airdistributionunits[i].terminalobjecttype = 2;
                dxtermreheatcvzoneloop.airdistributionunits[i].airterminalname = termreheatnomenclature.aduterminalnames[i];

            }
            // Each terminal takes air from splitter outlet 5 + i and delivers it at 10 + i. Its
            // reheat coil is named rhcoilnames[i], with a coil type code of 2.
            for (int i = 0; i < 5; i++)
            {
                dxtermreheatcvzoneloop.terminalreheat[i].name = termreheatnomenclature.aduterminalnames[i];
                dxtermreheatcvzoneloop.terminalreheat[i].airoutletnode = termreheatnomenclature.nodenames[i + 10];
                dxtermreheatcvzoneloop.terminalreheat[i].airinletnode = termreheatnomenclature.nodenames[i + 5];
                dxtermreheatcvzoneloop.terminalreheat[i].reheatcoilobjecttype = 2;
                dxtermreheatcvzoneloop.terminalreheat[i].reheatcoilobjectname = termreheatnomenclature.rhcoilnames[i];
            }
            // Each coil uses the same inlet 5 + i and outlet 10 + i as its terminal. For zone 0,
            // that is nodenames[5] to nodenames[10].
            for (int i = 0; i < 5; i++)
            {
                dxtermreheatcvzoneloop.reheatcoils[i].name = termreheatnomenclature.rhcoilnames[i];
                dxtermreheatcvzoneloop.reheatcoils[i].airinletnode = termreheatnomenclature.nodenames[5 + i];
                dxtermreheatcvzoneloop.reheatcoils[i].airoutletnode = termreheatnomenclature.nodenames[i + 10];
            }
            // The list name equals equipconnects[i].inletnodelist, which gives each zone its inlet
            // node.
            for (int i = 0; i < 5; i++)
            {
                dxtermreheatcvzoneloop.zonenodelists[i].name = termreheatnomenclature.zoneloopnodelistnames[i];
                // This list holds the terminal outlet node, 10 + i.
                dxtermreheatcvzoneloop.zonenodelists[i].nodenames[0] = termreheatnomenclature.nodenames[10 + i];
                dxtermreheatcvzoneloop.zonenodelists[i].nnodes = 1;
            }

            // Gathers the five zone return nodes, 20 to 24, into demand outlet 3, the air loop's
            // demandsideoutletnode, which closes the loop.
            dxtermreheatcvzoneloop.mixer.name = termreheatnomenclature.supplymixername;
            dxtermreheatcvzoneloop.mixer.outletnodename = termreheatnomenclature.nodenames[3];
            dxtermreheatcvzoneloop.mixer.inletnodes[0] = termreheatnomenclature.nodenames[20];
            dxtermreheatcvzoneloop.mixer.inletnodes[1] = termreheatnomenclature.nodenames[21];
            dxtermreheatcvzoneloop.mixer.inletnodes[2] = termreheatnomenclature.nodenames[22];
            dxtermreheatcvzoneloop.mixer.inletnodes[3] = termreheatnomenclature.nodenames[23];
            dxtermreheatcvzoneloop.mixer.inletnodes[4] = termreheatnomenclature.nodenames[24];
            dxtermreheatcvzoneloop.mixer.ninletnodes = 5;

            // The return path ends at the same node 3 as the mixer and holds only that mixer,
            // found by its name.
            dxtermreheatcvzoneloop.returnpath.name = termreheatnomenclature.returnpathname;
            dxtermreheatcvzoneloop.returnpath.outletnodename = termreheatnomenclature.nodenames[3];
            dxtermreheatcvzoneloop.returnpath.objecttype[0] = "AirLoopHVAC:ZoneMixer";
            dxtermreheatcvzoneloop.returnpath.objectname[0] = termreheatnomenclature.supplymixername;
            dxtermreheatcvzoneloop.returnpath.nobjects = 1;

        }

        /// <summary>
        /// Prints the zone side in a fixed order: supply path, splitter, the five zone thermostats,
        /// the shared setpoints, then each zone's six objects together, then the mixer and return
        /// path. Every object is followed by one blank line. setupzoneloop must run first, because
        /// it creates the per-zone elements that are printed here.
        /// </summary>
        public void writezoneloop(System.IO.StreamWriter sw)
        {
            dxtermreheatcvzoneloop.supplypath.writeout(sw);
            sw.WriteLine();
            dxtermreheatcvzoneloop.splitter.writeout(sw);
            sw.WriteLine();
            for (int i = 0; i < 5; i++)
            {
                dxtermreheatcvzoneloop.zonethermostats[i].writeout(sw);
                sw.WriteLine();
            }
            // Runs only for i = 0, the one heating and cooling setpoint pair created. The cooling
            // setpoint is written before the heating setpoint.
            for (int i = 0; i < 1; i++)
            {
                dxtermreheatcvzoneloop.coolingthermostat[i].writeout(sw);
                sw.WriteLine();
                dxtermreheatcvzoneloop.heatingthermostat[i].writeout(sw);
                sw.WriteLine();
            }
            // Each zone's six objects (connections, equipment list, distribution unit, terminal,
            // reheat coil, inlet node list) are written together before the next zone.
            for (int i = 0; i < 5; i++)
            {
                dxtermreheatcvzoneloop.equipconnects[i].writeout(sw);
                sw.WriteLine();
                dxtermreheatcvzoneloop.equiplist[i].writeout(sw);
                sw.WriteLine();
                dxtermreheatcvzoneloop.airdistributionunits[i].writeout(sw);
                sw.WriteLine();
                dxtermreheatcvzoneloop.terminalreheat[i].writeout(sw);
                sw.WriteLine();
                dxtermreheatcvzoneloop.reheatcoils[i].writeout(sw);
                sw.WriteLine();
                dxtermreheatcvzoneloop.zonenodelists[i].writeout(sw);
                sw.WriteLine();
            }
            dxtermreheatcvzoneloop.mixer.writeout(sw);
            sw.WriteLine();
            dxtermreheatcvzoneloop.returnpath.writeout(sw);
            sw.WriteLine();

        }


        /// <summary>
        /// Prints the air-loop objects filled by setupairloop in a fixed order, with one blank line
        /// after each. The branch is printed before its node list, DX unit, cooling coil, fan and
        /// setpoint manager.
        /// </summary>
        public void writeoutairloop(System.IO.StreamWriter sw)
        {
            dxtermreheatairloop.airloop.writeout(sw);
            sw.WriteLine();
            dxtermreheatairloop.availabilitylist.writeout(sw);
            sw.WriteLine();
            dxtermreheatairloop.availmansched.writeout(sw);
            sw.WriteLine();
            dxtermreheatairloop.airloopbranchlist.writeout(sw);
            sw.WriteLine();
            dxtermreheatairloop.branches.writeout(sw);
            sw.WriteLine();
            // nodelist[0] is created in setupairloop, so this call needs that method to have run.
            dxtermreheatairloop.nodelist[0].writeout(sw);
            sw.WriteLine();
            dxtermreheatairloop.hvacunitary.writeout(sw);
            sw.WriteLine();
            dxtermreheatairloop.coolingcoil.writeout(sw);
            sw.WriteLine();
            dxtermreheatairloop.supplyfan.writeout(sw);
            sw.WriteLine();
            dxtermreheatairloop.setpointmanager.writeout(sw);
            sw.WriteLine();

        }
    }
}
