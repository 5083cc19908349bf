/*
 * Builds in memory the EnergyPlus objects for a five-zone variable air volume system with a
 * packaged DX cooling unit, a central gas heater and gas reheat terminals, then writes them as
 * text to a StreamWriter. setupairloop fills the shared nomenclature from five fixed zone names
 * and wires the supply air loop from its node and object names. setupzoneloop reuses that
 * nomenclature for the splitter, thermostats, per-zone terminals and return plenum. Objects refer
 * to each other only by these shared name strings, so each setup method must run before its
 * writer, and setupairloop before setupzoneloop.
 */
using System.Windows.Forms;
using System.IO;
using EnergyPlusLibrary;
using ZoneLoadsLib;

namespace WindowsFormsApplication1
{
    public class dxvavreheatsystem
    {
        public dxvavairloop dxairloop = new dxvavairloop();
        public EPdxvavzoneloop zoneloop = new EPdxvavzoneloop();
        /// <summary>
        /// Single source of node and object names; two objects are joined only by being given the
        /// same entry, for example nodenames[6] is at once the outdoor air mixer outlet, the DX
        /// unit inlet, the heater-side setpoint node and the branch outlet of the outdoor air
        /// system.
        /// </summary>
        public generalnomenclature vavreheatnomenclature = new generalnomenclature();

        /// <summary>
        /// Wires the supply side as one branch of four components in series: outdoor air system
        /// (node 0 to 6), DX cooling unit (6 to 7), gas heater (7 to 8) and variable-volume fan (8
        /// to 1). Node 0 is the supply inlet, 1 the supply outlet, 2 the demand inlet and 3 the
        /// demand outlet. Only the in-memory objects are filled; nothing is written until
        /// writeoutairloop.
        /// </summary>
        public void setupairloop()
        {
            string[] zonenames = new string[5];
            zonenames[0] = "Zone 1";
            zonenames[1] = "Zone 2";
            zonenames[2] = "Zone 3";
            zonenames[3] = "Zone 4";
            zonenames[4] = "Zone 5";

            // setupzoneloop and writezoneloop use fixed loop bounds of five zones, matching the
            // five names passed here, so the zone count must be changed in all three places
            // together.
            vavreheatnomenclature.setupnomenclaturevavreheat(1, zonenames);

            dxairloop.airloop.name = vavreheatnomenclature.airloopname;
            dxairloop.airloop.connectorlist = "";
            // The same availability manager list is given to the air loop here and to the outdoor
            // air system below.
            dxairloop.airloop.availabilitymanagerlist = vavreheatnomenclature.availabilitylistnames[0];
            dxairloop.airloop.branchlistname = vavreheatnomenclature.branchlistnames[0];
            dxairloop.airloop.supplysideinletnode = vavreheatnomenclature.nodenames[0];
            dxairloop.airloop.demandsideoutletnode = vavreheatnomenclature.nodenames[3];
            dxairloop.airloop.demandsideinletnode = vavreheatnomenclature.nodenames[2];
            dxairloop.airloop.supplysideoutletnode = vavreheatnomenclature.nodenames[1];

            dxairloop.availabilitylist.name = vavreheatnomenclature.availabilitylistnames[0];
            dxairloop.availabilitylist.availmantype[0] = "AvailabilityManager:Scheduled";
            dxairloop.availabilitylist.availmanname[0] = vavreheatnomenclature.availabilitymanagernames[0];
            // Counts such as availmanagers, nbranches, ncontrols and nnodes tell each object how
            // many array slots to treat as filled, so each must match the slots set just above it.
            dxairloop.availabilitylist.availmanagers = 1;

            dxairloop.availmansched.name = vavreheatnomenclature.availabilitymanagernames[0];
            dxairloop.availmansched.schedulename = "FanAndCoilAvailSched";

            dxairloop.airloopbranchlist.name = vavreheatnomenclature.branchlistnames[0];
            dxairloop.airloopbranchlist.branchnames[0] = vavreheatnomenclature.airloopbranchnames[0];
            dxairloop.airloopbranchlist.nbranches = 1;

            dxairloop.branches.name = vavreheatnomenclature.airloopbranchnames[0];
            dxairloop.branches.maxflow = 0.0;
            dxairloop.branches.objecttype[0] = "AirLoopHVAC:OutdoorAirSystem";
            dxairloop.branches.objectname[0] = vavreheatnomenclature.oasystemnames[0];
            dxairloop.branches.inletnode[0] = vavreheatnomenclature.nodenames[0];
            dxairloop.branches.outletnode[0] = vavreheatnomenclature.nodenames[6];
            dxairloop.branches.branchcontrol[0] = "PASSIVE";
            // The count of 4 is set before slots 1 to 3 are filled further down; all four slots
            // must be set before writeoutairloop runs.
            dxairloop.branches.ncomponents = 4;
            
            dxairloop.airsystem.name = vavreheatnomenclature.oasystemnames[0];
            dxairloop.airsystem.Controllerlistname = vavreheatnomenclature.oacontrollistnames[0];
            dxairloop.airsystem.OutdoorAirEquipmentListname = vavreheatnomenclature.oaeqlistnames[0];
            // The outdoor air system names its controller list and equipment list only by string;
            // both are filled just below under the same names.
            dxairloop.airsystem.AvailabilityManagerListName = vavreheatnomenclature.availabilitylistnames[0];

            dxairloop.controllist.listname = vavreheatnomenclature.oacontrollistnames[0];
            dxairloop.controllist.controltypes[0] = "Controller:OutdoorAir";
            dxairloop.controllist.controlnames[0] = vavreheatnomenclature.oacontrolname[0];
            dxairloop.controllist.ncontrols = 1;

            dxairloop.outdooraircontroller.name = vavreheatnomenclature.oacontrolname[0];
            // The controller's relief (4), return (0), mixed (6) and outdoor air (5) nodes repeat
            // those of the outdoor air mixer set below, so the two must be changed together.
            dxairloop.outdooraircontroller.reliefairoutletnodename = vavreheatnomenclature.nodenames[4];
            dxairloop.outdooraircontroller.returnairnodename = vavreheatnomenclature.nodenames[0];
            dxairloop.outdooraircontroller.mixedairnodename = vavreheatnomenclature.nodenames[6];
            dxairloop.outdooraircontroller.actuatornodename = vavreheatnomenclature.nodenames[5];
            dxairloop.outdooraircontroller.Economizercontrolaction = 1;//ModulateFlow
            dxairloop.outdooraircontroller.minoutdoorairschedulename = "Min OA Sched";

            // The outdoor air node list refers by name to nodelist[0], which holds only the
            // outdoor air inlet node 5.
            dxairloop.outnodelist.nodelistnames[0] = vavreheatnomenclature.oanodelistnames[0];
            dxairloop.outnodelist.nnodelists = 1;

            // Node list slots 0 to 2 are created one by one in this method; writeoutairloop writes
            // exactly these three.
            dxairloop.nodelist[0] = new epnodelist();
            dxairloop.nodelist[0].name = vavreheatnomenclature.oanodelistnames[0];
            dxairloop.nodelist[0].nodenames[0] = vavreheatnomenclature.nodenames[5];
            dxairloop.nodelist[0].nnodes = 1;

            dxairloop.eqlist.name = vavreheatnomenclature.oaeqlistnames[0];
            dxairloop.eqlist.objecttype[0] = "OutdoorAir:Mixer";
            dxairloop.eqlist.objectname[0] = vavreheatnomenclature.oamixingboxnames[0];
            dxairloop.eqlist.nobjects = 1;

            dxairloop.oamixer.name = vavreheatnomenclature.oamixingboxnames[0];
            dxairloop.oamixer.mixedairnodename = vavreheatnomenclature.nodenames[6];
            dxairloop.oamixer.outdoorairstreamnodename = vavreheatnomenclature.nodenames[5];
            dxairloop.oamixer.reliefairstreamnodename = vavreheatnomenclature.nodenames[4];
            dxairloop.oamixer.returnairstreamnodename = vavreheatnomenclature.nodenames[0];

            // Slot 1 of the branch runs from the mixed air node 6 to node 7, the same inlet and
            // outlet given to the unitary unit and its cooling coil below.
            dxairloop.branches.objecttype[1] = "AirLoopHVAC:UnitaryCoolOnly";
            dxairloop.branches.objectname[1] = vavreheatnomenclature.dxunitname;
            dxairloop.branches.inletnode[1] = vavreheatnomenclature.nodenames[6];
            dxairloop.branches.outletnode[1] = vavreheatnomenclature.nodenames[7];
            dxairloop.branches.branchcontrol[1] = "PASSIVE";

            dxairloop.hvacunitary.name = vavreheatnomenclature.dxunitname;
            dxairloop.hvacunitary.availabilityshcedulename = "CoolingCoilAvailSched";
            dxairloop.hvacunitary.DXinletnode = vavreheatnomenclature.nodenames[6];
            dxairloop.hvacunitary.DXoutletnode = vavreheatnomenclature.nodenames[7];
            // The unitary unit senses at its own outlet, node 7, which is also the cooling coil
            // outlet.
            dxairloop.hvacunitary.DXsensornode = vavreheatnomenclature.nodenames[7];
            dxairloop.hvacunitary.coolingcoilobjecttype = "Coil:Cooling:DX:TwoSpeed";
            dxairloop.hvacunitary.coolingcoilname = vavreheatnomenclature.coolingcoilname;

            dxairloop.coolingcoil.name = vavreheatnomenclature.coolingcoilname;
            dxairloop.coolingcoil.availabilityschedule = "CoolingCoilAvailSched";
            dxairloop.coolingcoil.inletnode = vavreheatnomenclature.nodenames[6];
            dxairloop.coolingcoil.outletnode = vavreheatnomenclature.nodenames[7];
            // The coil's condenser inlet is tied by name to the condenser node object defined
            // next.
            dxairloop.coolingcoil.condenserinletnode = vavreheatnomenclature.condensernodenames[0];

            dxairloop.condensernode.name = vavreheatnomenclature.condensernodenames[0];
            dxairloop.condensernode.heightaboveground = -1.0;

            dxairloop.branches.objecttype[2] = "Coil:Heating:Gas";
            dxairloop.branches.objectname[2] = vavreheatnomenclature.airloopheatername;
            // Slot 2 takes air from the DX outlet node 7 to node 8, which is in turn the fan inlet
            // in slot 3.
            dxairloop.branches.inletnode[2] = vavreheatnomenclature.nodenames[7];
            dxairloop.branches.outletnode[2] = vavreheatnomenclature.nodenames[8];
            dxairloop.branches.branchcontrol[2] = "PASSIVE";

            dxairloop.gasheater.name = vavreheatnomenclature.airloopheatername;
            dxairloop.gasheater.availschedulename = "ReheatCoilAvailSched";
            dxairloop.gasheater.airinletnode = vavreheatnomenclature.nodenames[7];
            dxairloop.gasheater.airoutletnode = vavreheatnomenclature.nodenames[8];
            // The heater reads its setpoint at its own outlet node 8, one of the nodes the mixed
            // air setpoint manager below sets.
            dxairloop.gasheater.tempsetpointnodename = vavreheatnomenclature.nodenames[8];

            dxairloop.branches.objecttype[3] = "Fan:VariableVolume";
            dxairloop.branches.objectname[3] = vavreheatnomenclature.fannames[0];
            dxairloop.branches.inletnode[3] = vavreheatnomenclature.nodenames[8];
            dxairloop.branches.outletnode[3] = vavreheatnomenclature.nodenames[1];
            // The fan is the last component and the only one marked ACTIVE; the other three slots
            // are PASSIVE.
            dxairloop.branches.branchcontrol[3] = "ACTIVE";

            dxairloop.supplyfan.name = vavreheatnomenclature.fannames[0];
            dxairloop.supplyfan.availsched = "FanAvailSched";
            dxairloop.supplyfan.inletnode = vavreheatnomenclature.nodenames[8];
            dxairloop.supplyfan.outletnode = vavreheatnomenclature.nodenames[1];
            dxairloop.supplyfan.fantype = 2;//var

            // Sets temperature setpoints on nodes 6, 7 and 8 (the list in nodelist[1]) from the
            // reference at supply outlet node 1, with fan inlet 8 and outlet 1 given so that the
            // rise across the fan can be taken off.
            dxairloop.mixedairsetpointmanager.name = vavreheatnomenclature.masetpointmgrnames[0];
            dxairloop.mixedairsetpointmanager.controlvariable = "Temperature";
            dxairloop.mixedairsetpointmanager.refsetpointnodename = vavreheatnomenclature.nodenames[1];
            dxairloop.mixedairsetpointmanager.faninletnode = vavreheatnomenclature.nodenames[8];
            dxairloop.mixedairsetpointmanager.fanoutletnode = vavreheatnomenclature.nodenames[1];
            dxairloop.mixedairsetpointmanager.setpointnode = vavreheatnomenclature.airloopnodelistnames[0];

            dxairloop.nodelist[1] = new epnodelist();
            dxairloop.nodelist[1].name = vavreheatnomenclature.airloopnodelistnames[0];
            dxairloop.nodelist[1].nodenames[0] = vavreheatnomenclature.nodenames[6];
            dxairloop.nodelist[1].nodenames[1] = vavreheatnomenclature.nodenames[7];
            dxairloop.nodelist[1].nodenames[2] = vavreheatnomenclature.nodenames[8];
            dxairloop.nodelist[1].nnodes = 3;

            // This scheduled manager puts the supply air temperature on node 1 through
            // nodelist[2], and node 1 is the reference the mixed air manager reads, so both must
            // name the same node.
            dxairloop.setpointmanager.name = vavreheatnomenclature.setpointmanagernames[0];
            dxairloop.setpointmanager.controlvariable = "Temperature";
            dxairloop.setpointmanager.schedulename = "Seasonal Reset Supply Air Temp Sch";
            dxairloop.setpointmanager.setpointnodelist =  vavreheatnomenclature.airloopnodelistnames[1];

            dxairloop.nodelist[2] = new epnodelist();
            dxairloop.nodelist[2].name = vavreheatnomenclature.airloopnodelistnames[1];
            dxairloop.nodelist[2].nodenames[0] = vavreheatnomenclature.nodenames[1];
            dxairloop.nodelist[2].nnodes = 1;
        }

        /// <summary>
        /// Writes each air loop object followed by a blank line, in a fixed order with the three
        /// node lists together after the outdoor node list. The caller owns sw: it is neither
        /// flushed nor closed here.
        /// </summary>
        public void writeoutairloop(StreamWriter sw)
        {
            this.dxairloop.airloop.writeout(sw);
            sw.WriteLine();
            this.dxairloop.availabilitylist.writeout(sw);
            sw.WriteLine();
            this.dxairloop.availmansched.writeout(sw);
            sw.WriteLine();
            this.dxairloop.airloopbranchlist.writeout(sw);
            sw.WriteLine();
            this.dxairloop.branches.writeout(sw);
            sw.WriteLine();
            this.dxairloop.airsystem.writeout(sw);
            sw.WriteLine();
            this.dxairloop.controllist.writeout(sw);
            sw.WriteLine();
            this.dxairloop.outdooraircontroller.writeout(sw);
            sw.WriteLine();
            this.dxairloop.outnodelist.writeout(sw);
            sw.WriteLine();
            // The bound of 3 matches the node list slots 0 to 2 created in setupairloop.
            for (int i = 0; i < 3; i++)
            {
                this.dxairloop.nodelist[i].writeout(sw);
                sw.WriteLine();
            }
            this.dxairloop.eqlist.writeout(sw);
            sw.WriteLine();
            this.dxairloop.oamixer.writeout(sw);
            sw.WriteLine();
            this.dxairloop.hvacunitary.writeout(sw);
            sw.WriteLine();
            this.dxairloop.coolingcoil.writeout(sw);
            sw.WriteLine();
            this.dxairloop.condensernode.writeout(sw);
            sw.WriteLine();
            this.dxairloop.gasheater.writeout(sw);
            sw.WriteLine();
            this.dxairloop.supplyfan.writeout(sw);
            sw.WriteLine();
            this.dxairloop.mixedairsetpointmanager.writeout(sw);
            sw.WriteLine();
            this.dxairloop.setpointmanager.writeout(sw);
            sw.WriteLine();
        }

        /// <summary>
        /// Uses node numbers in blocks of five, one per zone i from 0 to 4: splitter outlets and
        /// terminal inlets 9+i, damper outlets and reheat coil inlets 14+i, terminal and coil
        /// outlets 19+i, zone air nodes 24+i and zone return nodes 29+i. For zone i = 2 this gives
        /// 11, 16, 21, 26 and 31. It reads the nomenclature prepared in setupairloop and does not
        /// set it up itself.
        /// </summary>
        public void setupzoneloop()
        {
            this.zoneloop.supplypath.name = this.vavreheatnomenclature.supplypathname;
            // The supply path starts at node 2, the air loop's demand side inlet, and lists only
            // the splitter.
            this.zoneloop.supplypath.inletnodename = this.vavreheatnomenclature.nodenames[2];
            this.zoneloop.supplypath.objecttype[0] = "AirLoopHVAC:ZoneSplitter";
            this.zoneloop.supplypath.objectname[0] = this.vavreheatnomenclature.supplysplittername;
            this.zoneloop.supplypath.nobjects = 1;

            this.zoneloop.splitter.name = this.vavreheatnomenclature.supplysplittername;
            this.zoneloop.splitter.inletnode = this.vavreheatnomenclature.nodenames[2];
            // Splitter outlets 9 to 13 are the same nodes each terminal below takes as its air
            // inlet (9+i).
            this.zoneloop.splitter.outletnodes[0] = this.vavreheatnomenclature.nodenames[9];
            this.zoneloop.splitter.outletnodes[1] = this.vavreheatnomenclature.nodenames[10];
            this.zoneloop.splitter.outletnodes[2] = this.vavreheatnomenclature.nodenames[11];
            this.zoneloop.splitter.outletnodes[3] = this.vavreheatnomenclature.nodenames[12];
            this.zoneloop.splitter.outletnodes[4] = this.vavreheatnomenclature.nodenames[13];
            this.zoneloop.splitter.noutletnodes = 5;

            int numthermostats = 2;
            // Two slots of each single setpoint thermostat are created, but only slot 0 gets a
            // name and schedule here; writezoneloop writes both slots.
            for (int i = 0; i < numthermostats; i++)
            {
                this.zoneloop.heatingthermostat[i] = new EPthermostatsetpointsingleheating();
                this.zoneloop.coolingthermostat[i] = new EPthermostatsetpointsinglecooling();
            }

            this.zoneloop.heatingthermostat[0].name = this.vavreheatnomenclature.thermostatsetpointnames[1];
            this.zoneloop.heatingthermostat[0].setpointtempschedulename = "Htg-SetP-Sch";
            // Cooling takes thermostatsetpointnames[0], heating [1] and the dual setpoint [2]; the
            // dual thermostat reuses the same two schedule names as the single ones.
            this.zoneloop.coolingthermostat[0].name = this.vavreheatnomenclature.thermostatsetpointnames[0];
            this.zoneloop.coolingthermostat[0].setpointtempschedulename = "Clg-SetP-Sch";
            this.zoneloop.dualthermostat.name = this.vavreheatnomenclature.thermostatsetpointnames[2];
            this.zoneloop.dualthermostat.Heatingsetpointtempschedule = "Htg-SetP-Sch";
            this.zoneloop.dualthermostat.Coolingsetpointtempschedule = "Clg-SetP-Sch";

            int numterminals = 5;
            // Each pass creates fresh objects for zone i, so calling setupzoneloop again replaces
            // the earlier ones instead of adding to them.
            for (int i = 0; i < numterminals; i++)
            {
                this.zoneloop.equipconnects[i] = new EPzoneHVACequipmentconnections();
                this.zoneloop.equiplist[i] = new EPZoneHVACequipmentlist();
                this.zoneloop.airdistributionunits[i] = new EPZoneHVACAirDistributionunit();
                this.zoneloop.terminalreheat[i] = new EPAirTerminalSingleDuctVAVReheat();
                this.zoneloop.reheatcoils[i] = new EPcoilheatinggas();
                this.zoneloop.zonenodelists[i] = new epnodelist();

                this.zoneloop.equipconnects[i].zonename = this.vavreheatnomenclature.zonenames[i];
                this.zoneloop.equipconnects[i].zoneequipmentlistname = this.vavreheatnomenclature.equipmentlistnames[i];
                // The zone inlet is given as a node list, zoneloopnodelistnames[i], whose only
                // node, set at the end of this loop, is the terminal outlet 19+i.
                this.zoneloop.equipconnects[i].inletnodelist = this.vavreheatnomenclature.zoneloopnodelistnames[i];
                this.zoneloop.equipconnects[i].exhaustnodelist = "";
                // Zone air nodes take 24 to 28 and return nodes 29 to 33; the return nodes are the
                // ones the plenum below lists as its inlets.
                this.zoneloop.equipconnects[i].zoneairnode = this.vavreheatnomenclature.nodenames[24 + i];
                this.zoneloop.equipconnects[i].zonereturn = this.vavreheatnomenclature.nodenames[29 + i];

                this.zoneloop.equiplist[i].name = this.vavreheatnomenclature.equipmentlistnames[i];
                this.zoneloop.equiplist[i].objecttype[0] = "ZoneHVAC:AirDistributionUnit";
                this.zoneloop.equiplist[i].objectname[0] = this.vavreheatnomenclature.adunames[i];
                // With one piece of equipment per zone, it is first for both cooling and heating.
                this.zoneloop.equiplist[i].coolingpriority[0] = 1;
                this.zoneloop.equiplist[i].heatingpriority[0] = 1;
                this.zoneloop.equiplist[i].numobjects = 1;

                this.zoneloop.airdistributionunits[i].name = this.vavreheatnomenclature.adunames[i];
                this.zoneloop.airdistributionunits[i].outletnodename = this.vavreheatnomenclature.nodenames[19 + i];
                this.zoneloop.airdistributionunits[i].terminalobjecttype =  3;//"AIRTERMINAL:SINGLEDUCT:VAV:REHEAT";
                this.zoneloop.airdistributionunits[i].airterminalname = this.vavreheatnomenclature.aduterminalnames[i];

                this.zoneloop.terminalreheat[i].name = this.vavreheatnomenclature.aduterminalnames[i];
                this.zoneloop.terminalreheat[i].availshedulename = "ReheatCoilAvailSched";
                // Air goes in at 9+i, through the damper to 14+i and through the reheat coil to
                // 19+i; the reheat coil below repeats 14+i and 19+i, and the distribution unit
                // outlet above is 19+i too.
                this.zoneloop.terminalreheat[i].damperairoutletnodename = this.vavreheatnomenclature.nodenames[14 + i];
                this.zoneloop.terminalreheat[i].airinletnodename = this.vavreheatnomenclature.nodenames[9 + i];
                this.zoneloop.terminalreheat[i].reheatcoilobjectype = 2;//"COIL:HEATING:GAS";
                this.zoneloop.terminalreheat[i].reheatcoilname = this.vavreheatnomenclature.rhcoilnames[i];
                this.zoneloop.terminalreheat[i].airoutletnodename = this.vavreheatnomenclature.nodenames[19 + i];
                this.zoneloop.terminalreheat[i].damperheatingaction = "Reverse";

                this.zoneloop.reheatcoils[i].name = this.vavreheatnomenclature.rhcoilnames[i];
                this.zoneloop.reheatcoils[i].availschedulename = "ReheatCoilAvailSched";
                this.zoneloop.reheatcoils[i].airinletnode = this.vavreheatnomenclature.nodenames[14 + i];
                this.zoneloop.reheatcoils[i].airoutletnode = this.vavreheatnomenclature.nodenames[19 + i];

                this.zoneloop.zonenodelists[i].name = this.vavreheatnomenclature.zoneloopnodelistnames[i];
                this.zoneloop.zonenodelists[i].nodenames[0] = this.vavreheatnomenclature.nodenames[19 + i];
                this.zoneloop.zonenodelists[i].nnodes = 1;
            }
            // The return path and plenum use fixed names rather than nomenclature entries; both
            // must share the name Return-Plenum-1 and outlet node 3, the air loop's demand side
            // outlet.
            this.zoneloop.returnpath.name = "ReturnAirPath1";
            this.zoneloop.returnpath.outletnodename = this.vavreheatnomenclature.nodenames[3];
            this.zoneloop.returnpath.objecttype[0] = "AirLoopHVAC:ReturnPlenum";
            this.zoneloop.returnpath.objectname[0] = "Return-Plenum-1";
            this.zoneloop.returnpath.nobjects = 1;

            this.zoneloop.returnplenum.name = "Return-Plenum-1";
            this.zoneloop.returnplenum.zonename = "PLENUM-1";
            this.zoneloop.returnplenum.zonenodename = "PLENUM-1 Node";
            this.zoneloop.returnplenum.outletnodename = this.vavreheatnomenclature.nodenames[3];
            // Inlets 29 to 33 are the zonereturn nodes set per zone (29+i), so all five zones
            // return into this one plenum.
            this.zoneloop.returnplenum.inletnodename[0] = this.vavreheatnomenclature.nodenames[29];
            this.zoneloop.returnplenum.inletnodename[1] = this.vavreheatnomenclature.nodenames[30];
            this.zoneloop.returnplenum.inletnodename[2] = this.vavreheatnomenclature.nodenames[31];
            this.zoneloop.returnplenum.inletnodename[3] = this.vavreheatnomenclature.nodenames[32];
            this.zoneloop.returnplenum.inletnodename[4] = this.vavreheatnomenclature.nodenames[33];
            this.zoneloop.returnplenum.ninnodes =  5;
        }
        /// <summary>
        /// Writes the zone side in a fixed order: supply path, splitter, five zone thermostats, the
        /// two pairs of single setpoints, the dual setpoint, six objects per zone, then the return
        /// path and plenum. Its loop bounds of 5 and 2 match the slot counts used in setupzoneloop.
        /// </summary>
        public void writezoneloop(StreamWriter sw)
        {
            this.zoneloop.supplypath.writeout(sw);
            sw.WriteLine();
            this.zoneloop.splitter.writeout(sw);
            sw.WriteLine();
            // The five zone thermostats are written with no blank line between them; one blank
            // line follows all five.
            for (int i = 0; i < 5; i++)
            {
                this.zoneloop.zonethermostats[i].writeout(sw);
            }
            sw.WriteLine();
            for (int i = 0; i < 2; i++)
            {
                this.zoneloop.coolingthermostat[i].writeout(sw);
                sw.WriteLine();
                this.zoneloop.heatingthermostat[i].writeout(sw);
                sw.WriteLine();
            }
            this.zoneloop.dualthermostat.writeout(sw);
            sw.WriteLine();
            // The six objects of each zone are written together, so the output is grouped by zone
            // rather than by object type.
            for (int i = 0; i < 5; i++)
            {
                this.zoneloop.equipconnects[i].writeout(sw);
                sw.WriteLine();
                this.zoneloop.equiplist[i].writeout(sw);
                sw.WriteLine();
                this.zoneloop.airdistributionunits[i].writeout(sw);
                sw.WriteLine();
                this.zoneloop.terminalreheat[i].writeout(sw);
                sw.WriteLine();
                this.zoneloop.reheatcoils[i].writeout(sw);
                sw.WriteLine();
                this.zoneloop.zonenodelists[i].writeout(sw);
                sw.WriteLine();
            }
            this.zoneloop.returnpath.writeout(sw);
            sw.WriteLine();
            this.zoneloop.returnplenum.writeout(sw);
            sw.WriteLine();
        }
    }
}
