/*
 * Builds the names and node wiring for several packaged-DX air-loop layouts. Each
 * setupnomenclature fills a five-slot nodenames array, names the component objects, and adds one
 * availability manager and one branch to their lists. It then places components on that branch in
 * airflow order, so each component's outlet node is the next one's inlet node. Selector integers
 * (heatertype, coiltype, heatpump, pumptype) pick which of several pre-built objects get names,
 * nodes and output, and a value outside the handled range leaves that part unconfigured.
 * getsysndodes reads nodenames back, so it only returns real names after setupnomenclature has
 * run.
 */
using System.Resources;
using System.Dynamic;
using System.IO;

namespace EnergyPlusLibrary
{
    /// <summary>
    /// Heat-pump air loop with the fan at the front of the chain: mixed air nodenames[0], fan, [1],
    /// cooling coil, [2], DX heating coil, [3], supplemental heater, [4] loop outlet. Fields used
    /// here come from the base class.
    /// </summary>
    public class dxhpblowthrough : dxhpdrawthrough
    {
        /// <summary>
        /// Set heatertype, dxcoil.coiltype, dxheatingcoil.coiltype and hvacunitaryhp.heatpump
        /// before calling, because only the selected variants are named and wired. Call this once:
        /// each call bumps the availability, branch-list and component counters, so a second call
        /// adds a second copy of every entry.
        /// </summary>
        public void setupnomenclature(string mixedairnode, string returnairnode, string demandinlet, string demandoutlet, string oainletnode, string oasystemname, string oasystemtype)
        {
            // Slot 0 is the caller's mixed-air node. Slots 1 to 4 are fixed names for the nodes
            // between fan, cooling coil, DX heating coil, supplemental heater and loop outlet.
            nodenames[0] = mixedairnode;
            nodenames[1] = "Air Loop Cooling Coil Inlet Node";
            nodenames[2] = "Air Loop Heating Coil Inlet Node";
            nodenames[3] = "Supplemental Heating Coil Inlet Node";
            nodenames[4] = "Air Loop Outlet Node";
            airloop.name = "Air Loop";
            availabilitylist.name = "Air Loop Availability List";
            availmansched.name = "Air Loop Availability Manager";
            // Only the selected heater gets a name. With a heatertype other than 0 or 1, no heater
            // is named and every later heater step is skipped.
            if (hs.heatertype == 0)
            {
                hs.elecheater.name = "Air Loop Electric Heater";
            }
            else if (hs.heatertype == 1)
            {
                hs.gasheater.name = "Air Loop Gas Heater";
            }
            // Any coiltype from 0 to 4 gets a name here, but wiring below happens only for
            // matching pairs: 0 with heatpump 0, 2 with 1, and 3 or 4 with 2.
            if (dxcoil.coiltype == 0)
            {
                dxcoil.dxcoilonespeed.name = "Air Loop Cooling Coil";
            }
            else if (dxcoil.coiltype == 1)
            {
                dxcoil.dxcoiltwospeed.name = "Air Loop Cooling Coil";
            }
            else if (dxcoil.coiltype == 2)
            {
                dxcoil.dxcoilmultispeed.name = "Air Loop Cooling Coil";
            }
            else if (dxcoil.coiltype == 3)
            {
                dxcoil.dxcoilwatertoairhpef.name = "Air Loop Cooling Coil";
            }
            else if (dxcoil.coiltype == 4)
            {
                dxcoil.dxcoilwatertoairhppe.name = "Air Loop Cooling Coil";
            }
            // Same pairing rule for the DX heating coil: type 0 goes with heatpump 0, type 1 with
            // 1, and types 2 and 3 with 2.
            if (dxheatingcoil.coiltype == 0)
            {
                dxheatingcoil.dxheatingcoilonespeeed.name = "Air Loop DX Heating Coil";
            }
            else if (dxheatingcoil.coiltype == 1)
            {
                dxheatingcoil.dxheatingcoilmultispeed.name = "Air Loop DX Heating Coil";
            }
            else if (dxheatingcoil.coiltype == 2)
            {
                dxheatingcoil.dxheatingcoilhpef.name = "Air Loop DX Heating Coil";
            }
            else if (dxheatingcoil.coiltype == 3)
            {
                dxheatingcoil.dxheatingcoilhppe.name = "Air Loop DX Heating Coil";
            }
            // One string serves as both the unitary object's name and the branch entry's object
            // name, so the branch points at the unitary object.
            string hpnomenclature = "DX HP System";
            // heatpump selects the unitary variant: 0 air-to-air, 1 multispeed air-to-air, 2
            // water-to-air. The same three-way switch is repeated at every step that touches the
            // unitary object.
            if (hvacunitaryhp.heatpump == 0)
            {
                hvacunitaryhp.airtoairhp.name = hpnomenclature;
            }
            else if (hvacunitaryhp.heatpump == 1)
            {
                hvacunitaryhp.airtoairhpmulti.name = hpnomenclature;
            }
            else if (hvacunitaryhp.heatpump == 2)
            {
                hvacunitaryhp.watertoairhp.name = hpnomenclature;
            }
            airloopbranchlist.name = "Air Loop Branch List";
            branches.name = "Air Loop Branch";
            supplyfan.name = "Air Loop Fan";
            // The empty connector list matches a loop with a single branch, registered in the
            // branch list below.
            airloop.connectorlist = "";
            airloop.availabilitymanagerlist = availabilitylist.name;
            airloop.branchlistname = airloopbranchlist.name;
            // The supply side runs from the return-air node to slot 4. The demand-side inlet and
            // outlet are passed through unchanged from the caller.
            airloop.supplysideinletnode = returnairnode;
            airloop.demandsideoutletnode = demandoutlet;
            airloop.demandsideinletnode = demandinlet;
            airloop.supplysideoutletnode = nodenames[4];
            // The counter is bumped first and then count - 1 is used as the index, so the entry
            // lands in the next free slot. On an empty list, availmanagers goes from 0 to 1 and
            // slot 0 is written.
            availabilitylist.availmanagers++;
            availabilitylist.availmantype[availabilitylist.availmanagers - 1] = availmansched.objecttype;
            availabilitylist.availmanname[availabilitylist.availmanagers - 1] = availmansched.name;
            availmansched.schedulename = "";
            // Same append pattern, registering the one branch built below.
            airloopbranchlist.nbranches++;
            airloopbranchlist.branchnames[airloopbranchlist.nbranches - 1] = branches.name;
            // First branch component: the outdoor-air system, from the caller's oainletnode to the
            // mixed-air node.
            branches.ncomponents++;
            branches.objecttype[branches.ncomponents - 1] = oasystemtype;
            branches.objectname[branches.ncomponents - 1] = oasystemname;
            branches.inletnode[branches.ncomponents - 1] = oainletnode;
            branches.outletnode[branches.ncomponents - 1] = nodenames[0];
            branches.branchcontrol[branches.ncomponents - 1] = "PASSIVE";
            // If heatpump is outside 0 to 2, this stays empty and the branch entry below gets an
            // empty object type.
            string hpobjecttype = "";
            if (hvacunitaryhp.heatpump == 0)
            {
                hpobjecttype = "AirLoopHVAC:UnitaryHeatPump:AirToAir";
            }
            else if (hvacunitaryhp.heatpump == 1)
            {
                hpobjecttype = "AirLoopHVAC:UnitaryHeatPump:AirToAir:MultiSpeed";
            }
            else if (hvacunitaryhp.heatpump == 2)
            {
                hpobjecttype = "AirLoopHVAC:UnitaryHeatPump:WatertoAir";
            }
            // The second and last branch component is the whole unitary heat pump, spanning slot 0
            // to slot 4, and it is the ACTIVE one. The fan, coils and heater are not branch
            // entries; they are linked only through the unitary object's fields set below.
            branches.ncomponents++;
            branches.objecttype[branches.ncomponents - 1] = hpobjecttype;
            branches.objectname[branches.ncomponents - 1] = hpnomenclature;
            branches.inletnode[branches.ncomponents - 1] = nodenames[0];
            branches.outletnode[branches.ncomponents - 1] = nodenames[4];
            branches.branchcontrol[branches.ncomponents - 1] = "ACTIVE";
            // The unitary inlet is the mixedairnode argument, the same value stored in
            // nodenames[0]. The outlet is the loop outlet.
            if (hvacunitaryhp.heatpump == 0)
            {
                hvacunitaryhp.airtoairhp.airinletnodename = mixedairnode;
                hvacunitaryhp.airtoairhp.airoutletnodename = nodenames[4];
                hvacunitaryhp.airtoairhp.supplyfantype = 0;
                hvacunitaryhp.airtoairhp.SupplyAirFanName = supplyfan.name;
            }
            else if (hvacunitaryhp.heatpump == 1)
            {
                hvacunitaryhp.airtoairhpmulti.airinletnodename = mixedairnode;
                hvacunitaryhp.airtoairhpmulti.airoutletnodename = nodenames[4];
                hvacunitaryhp.airtoairhpmulti.supplyfantype = 0;
                hvacunitaryhp.airtoairhpmulti.SupplyAirFanName = supplyfan.name;
            }
            else if (hvacunitaryhp.heatpump == 2)
            {
                hvacunitaryhp.watertoairhp.airinletnodename = mixedairnode;
                hvacunitaryhp.watertoairhp.airoutletnodename = nodenames[4];
                hvacunitaryhp.watertoairhp.supplyfantype = 0;
                hvacunitaryhp.watertoairhp.SupplyAirFanName = supplyfan.name;
            }
            // The supplemental coil type code follows heatertype. Electric (0) stores 0 with the
            // electric heater's name, and gas (1) stores 1 with the gas heater's name.
            if (hs.heatertype == 0)
            {
                if (hvacunitaryhp.heatpump == 0)
                {
                    hvacunitaryhp.airtoairhp.supplementalheatingcoiltype = 0;
                    hvacunitaryhp.airtoairhp.supplementalheatingcoilname = hs.elecheater.name;
                }
                else if (hvacunitaryhp.heatpump == 1)
                {
                    hvacunitaryhp.airtoairhpmulti.supplementalheatingcoiltype = 0;
                    hvacunitaryhp.airtoairhpmulti.supplementalheatingcoilname = hs.elecheater.name;
                }
                else if (hvacunitaryhp.heatpump == 2)
                {
                    hvacunitaryhp.watertoairhp.supplementalheatingcoiltype = 0;
                    hvacunitaryhp.watertoairhp.supplementalheatingcoilname = hs.elecheater.name;
                }
            }
            else if (hs.heatertype == 1)
            {
                if (hvacunitaryhp.heatpump == 0)
                {
                    hvacunitaryhp.airtoairhp.supplementalheatingcoiltype = 1;
                    hvacunitaryhp.airtoairhp.supplementalheatingcoilname = hs.gasheater.name;
                }
                else if (hvacunitaryhp.heatpump == 1)
                {
                    hvacunitaryhp.airtoairhpmulti.supplementalheatingcoiltype = 1;
                    hvacunitaryhp.airtoairhpmulti.supplementalheatingcoilname = hs.gasheater.name;
                }
                else if (hvacunitaryhp.heatpump == 2)
                {
                    hvacunitaryhp.watertoairhp.supplementalheatingcoiltype = 1;
                    hvacunitaryhp.watertoairhp.supplementalheatingcoilname = hs.gasheater.name;
                }
            }
            if (hvacunitaryhp.heatpump == 0)
            {
                hvacunitaryhp.airtoairhp.fanplacement = 0;
            }
            else if (hvacunitaryhp.heatpump == 1)
            {
                hvacunitaryhp.airtoairhpmulti.fanplacement = 0;
            }
            else if (hvacunitaryhp.heatpump == 2)
            {
                hvacunitaryhp.watertoairhp.fanplacement = 0;
            }
            // Cooling coil wiring, slot 1 to slot 2. A pair outside the rule (for example coiltype
            // 0 with heatpump 1) sets nothing here, leaving the unitary cooling-coil fields and
            // the coil's nodes as they were.
            if (dxcoil.coiltype == 0)
            {
                if (hvacunitaryhp.heatpump == 0)
                {
                    hvacunitaryhp.airtoairhp.coolingcoilobjecttype = dxcoil.dxcoilonespeed.objecttype;
                    hvacunitaryhp.airtoairhp.coolingcoilobjectname = dxcoil.dxcoilonespeed.name;
                    dxcoil.dxcoilonespeed.availabilityschedule = "";
                    dxcoil.dxcoilonespeed.inletnode = nodenames[1];
                    dxcoil.dxcoilonespeed.outletnode = nodenames[2];
                }
            }
            else if (dxcoil.coiltype == 2)
            {
                if (hvacunitaryhp.heatpump == 1)
                {
                    // The multispeed branch stores a literal type string, while the single-speed
                    // branch above copies the coil's own objecttype field.
                    hvacunitaryhp.airtoairhpmulti.coolingcoilobjecttype = "Coil:Cooling:DX:MultiSpeed";
                    hvacunitaryhp.airtoairhpmulti.coolingcoilobjectname = dxcoil.dxcoilmultispeed.name;
                    dxcoil.dxcoilmultispeed.availsched = "";
                    dxcoil.dxcoilmultispeed.airinletnode = nodenames[1];
                    dxcoil.dxcoilmultispeed.airoutletnode = nodenames[2];
                }
            }
            else if (dxcoil.coiltype == 3)
            {
                if (hvacunitaryhp.heatpump == 2)
                {
                    // For the water-to-air unitary the cooling coil type is an integer code rather
                    // than a string.
                    hvacunitaryhp.watertoairhp.coolingcoilobjecttype = 1;
                    hvacunitaryhp.watertoairhp.coolingcoilobjectname = dxcoil.dxcoilwatertoairhpef.name;
                    dxcoil.dxcoilwatertoairhpef.airinletnodename = nodenames[1];
                    dxcoil.dxcoilwatertoairhpef.airoutletnodename = nodenames[2];
                    // Only the air side is wired. Water inlet and outlet nodes are left empty for
                    // the caller or another step to fill.
                    dxcoil.dxcoilwatertoairhpef.waterinletnodename = "";
                    dxcoil.dxcoilwatertoairhpef.wateroutletnodename = "";

                }
            }
            else if (dxcoil.coiltype == 4)
            {
                if (hvacunitaryhp.heatpump == 2)
                {
                    hvacunitaryhp.watertoairhp.coolingcoilobjecttype = 0;
                    hvacunitaryhp.watertoairhp.coolingcoilobjectname = dxcoil.dxcoilwatertoairhppe.name;
                    dxcoil.dxcoilwatertoairhppe.airinletnodename = nodenames[1];
                    dxcoil.dxcoilwatertoairhppe.airoutletnodename = nodenames[2];
                    dxcoil.dxcoilwatertoairhppe.sourcefluid = "";
                    dxcoil.dxcoilwatertoairhppe.refrigerant = "";
                    dxcoil.dxcoilwatertoairhppe.waterinletnodename = "";
                    dxcoil.dxcoilwatertoairhppe.wateroutletnodename = "";

                }
            }
            // DX heating coil wiring, slot 2 to slot 3, under the pairing rule noted above.
            if (dxheatingcoil.coiltype == 0)
            {
                if (hvacunitaryhp.heatpump == 0)
                {
                    hvacunitaryhp.airtoairhp.heatingcoilobjecttype = "Coil:Heating:DX:SingleSpeed";
                    hvacunitaryhp.airtoairhp.heatingcoilobjectname = dxheatingcoil.dxheatingcoilonespeeed.name;
                    dxheatingcoil.dxheatingcoilonespeeed.availschedname = "";
                    dxheatingcoil.dxheatingcoilonespeeed.airinletnodename = nodenames[2];
                    dxheatingcoil.dxheatingcoilonespeeed.airoutletnodename = nodenames[3];
                }
            }
            else if (dxheatingcoil.coiltype == 1)
            {
                if (hvacunitaryhp.heatpump == 1)
                {
                    hvacunitaryhp.airtoairhpmulti.heatingcoilobjecttype = "Coil:Heating:DX:MultiSpeed";
                    hvacunitaryhp.airtoairhpmulti.heatingcoilobjectname = dxheatingcoil.dxheatingcoilmultispeed.name;
                    dxheatingcoil.dxheatingcoilmultispeed.availschedname = "";
                    dxheatingcoil.dxheatingcoilmultispeed.airinletnodename = nodenames[2];
                    dxheatingcoil.dxheatingcoilmultispeed.airoutletnodename = nodenames[3];
                }
            }
            else if (dxheatingcoil.coiltype == 2)
            {
                if (hvacunitaryhp.heatpump == 2)
                {
                    hvacunitaryhp.watertoairhp.heatingcoilobjecttype = 0;
                    hvacunitaryhp.watertoairhp.heatingcoilobjectname = dxheatingcoil.dxheatingcoilhpef.name;
                    dxheatingcoil.dxheatingcoilhpef.airinletnodename = nodenames[2];
                    dxheatingcoil.dxheatingcoilhpef.airoutletnodename = nodenames[3];
                }
            }
            else if (dxheatingcoil.coiltype == 3)
            {
                if (hvacunitaryhp.heatpump == 2)
                {
                    hvacunitaryhp.watertoairhp.heatingcoilobjecttype = 1;
                    hvacunitaryhp.watertoairhp.heatingcoilobjectname = dxheatingcoil.dxheatingcoilhppe.name;
                    dxheatingcoil.dxheatingcoilhppe.airinletnodename = nodenames[2];
                    dxheatingcoil.dxheatingcoilhppe.airoutletnodename = nodenames[3];
                }
            }
            // Supplemental heater from slot 3 to the loop outlet. Its temperature setpoint node is
            // the loop outlet as well.
            if (hs.heatertype == 0)
            {
                hs.elecheater.availschedulename = "";
                hs.elecheater.airinletnode = nodenames[3];
                hs.elecheater.airoutletnode = nodenames[4];
                hs.elecheater.tempsetpointnodename = nodenames[4];
            }
            else if (hs.heatertype == 1)
            {
                hs.gasheater.availschedulename = "";
                hs.gasheater.airinletnode = nodenames[3];
                hs.gasheater.airoutletnode = nodenames[4];
                hs.gasheater.tempsetpointnodename = nodenames[4];
            }
            // The fan takes the mixed-air node and feeds slot 1, which puts it ahead of the
            // cooling coil.
            supplyfan.availsched = "";
            supplyfan.inletnode = nodenames[0];
            supplyfan.outletnode = nodenames[1];
        }

    }
    /// <summary>
    /// Declares an hvacunitaryhp member with the same name as the one the inherited
    /// setupnomenclature uses. That inherited method still reads and writes the inherited member,
    /// not this one.
    /// </summary>
    public class hpgroundverticalblowthrough : dxhpblowthrough
    {
        public EPwatertoairhp hvacunitaryhp = new EPwatertoairhp();
        public void setupnomenclature2()
        {

        }
    }
    /// <summary>
    /// Holds both pump objects and uses pumptype (0 constant speed, 1 variable speed) to choose
    /// which one is reported and written.
    /// </summary>
    public class pumpchoice
    {
        public int pumptype;
        public EPconstantspeedpump constantpump = new EPconstantspeedpump();
        public EPvariablespeedpump variablepump = new EPvariablespeedpump();
        /// <summary>
        /// Returns an empty string for any pumptype other than 0 or 1.
        /// </summary>
        public string pumptypeout()
        {
            string typeout = "";
            if (pumptype == 0)
            {
                typeout = "Pump:ConstantSpeed";
            }
            else if (pumptype == 1)
            {
                typeout = "Pump:VariableSpeed";
            }
            return typeout;
        }
        /// <summary>
        /// Writes only the selected pump to the caller's writer. Any other pumptype writes nothing.
        /// </summary>
        public void writeout(StreamWriter sw)
        {
            if (pumptype == 0)
            {
                constantpump.writeout(sw);
            }
            else if (pumptype == 1)
            {
                variablepump.writeout(sw);
            }
        }
    }
    /// <summary>
    /// Cooling-only DX air loop with the fan at the end: mixed air [0], unitary cooling system,
    /// [1], heater, [2], fan, [3] loop outlet. Slot 4 is the outdoor condenser node, which sits
    /// outside the air path. The branch gets four components: outdoor-air system, unitary, heater
    /// and fan.
    /// </summary>
    public class dxvavdrawthrough
    {
        /// <summary>
        /// Slot roles are set by setupnomenclature. Until then every slot is null, because a new
        /// string array starts with nulls.
        /// </summary>
        public string[] nodenames = new string[5];
        public EPAirLoopHVAC airloop = new EPAirLoopHVAC();
        public EPAvailabilitymanagerlist availabilitylist = new EPAvailabilitymanagerlist();
        public EPAvailabilityManagerScheduled availmansched = new EPAvailabilityManagerScheduled();
        public heaterselection hs = new heaterselection();
        public EPAirloophvacunitarycoolonly hvacunitary = new EPAirloophvacunitarycoolonly();
        public dxcoilselection dxcoil = new dxcoilselection();
        /// <summary>
        /// Outdoor node object whose name matches the cooling coil's condenser inlet node.
        /// </summary>
        public outdoorairnode condensernode = new outdoorairnode();
        public EPBranchlist airloopbranchlist = new EPBranchlist();
        public EPBranch branches = new EPBranch();
        public EPFan supplyfan = new EPFan();
        /// <summary>
        /// Scheduled setpoint manager that is pointed at the loop outlet.
        /// </summary>
        public EPSetpointmanagerScheduled setpointmansched = new EPSetpointmanagerScheduled();
        /// <summary>
        /// Sets the same fan type 2 that setupnomenclature assigns anyway.
        /// </summary>
        public void setupfan()
        {
            supplyfan.fantype = 2;
        }
        /// <summary>
        /// Unlike the heat-pump version there is no outdoor-air inlet parameter. The outdoor-air
        /// system's inlet on the branch is the return-air node.
        /// </summary>
        public void setupnomenclature(string mixedairnode, string returnairnode, string demandinlet, string demandoutlet, string oasystemname, string oasystemtype)
        {
            nodenames[0] = mixedairnode;
            nodenames[1] = "Air Loop Heating Coil Inlet Node";
            nodenames[2] = "Air Loop Supply Fan Inlet Node";
            nodenames[3] = "Air Loop Outlet Node";
            // Slot 4 is not part of the air chain. It is shared by the coil's condenser inlet and
            // condensernode.
            nodenames[4] = "Cooling Coil Condenser Node";
            airloop.name = "Air Loop";
            availabilitylist.name = "Air Loop Availability List";
            availmansched.name = "Air Loop Availability Manager";
            setpointmansched.name = "Air Loop Setpoint Manager";
            condensernode.name = nodenames[4];
            if (hs.heatertype == 0)
            {
                hs.elecheater.name = "Air Loop Electric Heater";
            }
            else if (hs.heatertype == 1)
            {
                hs.gasheater.name = "Air Loop Gas Heater";
            }
            if (dxcoil.coiltype == 0)
            {
                dxcoil.dxcoilonespeed.name = "Air Loop Cooling Coil";
            }
            else if (dxcoil.coiltype == 1)
            {
                dxcoil.dxcoiltwospeed.name = "Air Loop Cooling Coil";
            }
            hvacunitary.name = "DX Cooling Coil System";
            airloopbranchlist.name = "Air Loop Branch List";
            branches.name = "Air Loop Branch";
            supplyfan.name = "Air Loop Fan";
            // Overwrites any fan type set before this call. The fan's branch entry below records
            // the type string for the fantype in effect at that point.
            supplyfan.fantype = 2;
            airloop.connectorlist = "";
            airloop.availabilitymanagerlist = availabilitylist.name;
            airloop.branchlistname = airloopbranchlist.name;
            airloop.supplysideinletnode = returnairnode;
            airloop.demandsideoutletnode = demandoutlet;
            airloop.demandsideinletnode = demandinlet;
            airloop.supplysideoutletnode = nodenames[3];
            availabilitylist.availmanagers++;
            availabilitylist.availmantype[availabilitylist.availmanagers - 1] = availmansched.objecttype;
            availabilitylist.availmanname[availabilitylist.availmanagers - 1] = availmansched.name;
            availmansched.schedulename = "";
            airloopbranchlist.nbranches++;
            airloopbranchlist.branchnames[airloopbranchlist.nbranches - 1] = branches.name;
            branches.ncomponents++;
            branches.objecttype[branches.ncomponents - 1] = oasystemtype;
            branches.objectname[branches.ncomponents - 1] = oasystemname;
            // Outdoor-air system: return-air node to mixed-air node.
            branches.inletnode[branches.ncomponents - 1] = returnairnode;
            branches.outletnode[branches.ncomponents - 1] = nodenames[0];
            branches.branchcontrol[branches.ncomponents - 1] = "PASSIVE";
            // The unitary cooling system is the second component, spanning slot 0 to slot 1.
            branches.ncomponents++;
            branches.objecttype[branches.ncomponents - 1] = hvacunitary.objecttype;
            branches.objectname[branches.ncomponents - 1] = hvacunitary.name;
            branches.inletnode[branches.ncomponents - 1] = nodenames[0];
            branches.outletnode[branches.ncomponents - 1] = nodenames[1];
            branches.branchcontrol[branches.ncomponents - 1] = "PASSIVE";
            hvacunitary.availabilityshcedulename = "";
            hvacunitary.DXinletnode = nodenames[0];
            hvacunitary.DXoutletnode = nodenames[1];
            // The sensor node is the unitary outlet, slot 1.
            hvacunitary.DXsensornode = nodenames[1];
            // Only coiltype 0 and 1 are handled. Other values leave the unitary's cooling-coil
            // fields unset.
            if (dxcoil.coiltype == 0)
            {
                hvacunitary.coolingcoilobjecttype = dxcoil.dxcoilonespeed.objecttype;
                hvacunitary.coolingcoilname = dxcoil.dxcoilonespeed.name;
                dxcoil.dxcoilonespeed.availabilityschedule = "";
                dxcoil.dxcoilonespeed.inletnode = nodenames[0];
                dxcoil.dxcoilonespeed.outletnode = nodenames[1];
                // The condenser inlet is slot 4, the same name given to condensernode.
                dxcoil.dxcoilonespeed.condenserinletnode = nodenames[4];
            }
            else if (dxcoil.coiltype == 1)
            {
                hvacunitary.coolingcoilobjecttype = dxcoil.dxcoiltwospeed.objecttype;
                hvacunitary.coolingcoilname = dxcoil.dxcoiltwospeed.name;
                dxcoil.dxcoiltwospeed.availabilityschedule = "";
                dxcoil.dxcoiltwospeed.inletnode = nodenames[0];
                dxcoil.dxcoiltwospeed.outletnode = nodenames[1];
                dxcoil.dxcoiltwospeed.condenserinletnode = nodenames[4];
            }
            condensernode.name = nodenames[4];
            condensernode.heightaboveground = -1;
            // The counter is bumped before the heater check. With a heatertype other than 0 or 1,
            // this slot keeps unset fields and the fan goes into the next slot.
            branches.ncomponents++;
            if (hs.heatertype == 0)
            {
                branches.objecttype[branches.ncomponents - 1] = hs.elecheater.objecttype;
                branches.objectname[branches.ncomponents - 1] = hs.elecheater.name;
                branches.inletnode[branches.ncomponents - 1] = nodenames[1];
                branches.outletnode[branches.ncomponents - 1] = nodenames[2];
                branches.branchcontrol[branches.ncomponents - 1] = "PASSIVE";
                hs.elecheater.availschedulename = "";
                hs.elecheater.airinletnode = nodenames[1];
                hs.elecheater.airoutletnode = nodenames[2];
                // The heater controls to its own outlet, slot 2, which is the fan inlet.
                hs.elecheater.tempsetpointnodename = nodenames[2];
            }
            else if (hs.heatertype == 1)
            {
                branches.objecttype[branches.ncomponents - 1] = hs.gasheater.objecttype;
                branches.objectname[branches.ncomponents - 1] = hs.gasheater.name;
                branches.inletnode[branches.ncomponents - 1] = nodenames[1];
                branches.outletnode[branches.ncomponents - 1] = nodenames[2];
                branches.branchcontrol[branches.ncomponents - 1] = "PASSIVE";
                hs.gasheater.availschedulename = "";
                hs.gasheater.airinletnode = nodenames[1];
                hs.gasheater.airoutletnode = nodenames[2];
                hs.gasheater.tempsetpointnodename = nodenames[2];
            }
            // The fan is the last component, from slot 2 to the loop outlet, and the only ACTIVE
            // one on this branch.
            branches.ncomponents++;
            branches.objecttype[branches.ncomponents - 1] = supplyfan.objecttype(supplyfan.fantype);
            branches.objectname[branches.ncomponents - 1] = supplyfan.name;
            branches.inletnode[branches.ncomponents - 1] = nodenames[2];
            branches.outletnode[branches.ncomponents - 1] = nodenames[3];
            branches.branchcontrol[branches.ncomponents - 1] = "ACTIVE";
            supplyfan.availsched = "";
            supplyfan.inletnode = nodenames[2];
            supplyfan.outletnode = nodenames[3];
            // Temperature setpoints are placed at the loop outlet. The schedule name is left
            // empty.
            setpointmansched.controlvariable = "Temperature";
            setpointmansched.schedulename = "";
            setpointmansched.setpointnodelist = nodenames[3];
        }
        /// <summary>
        /// Returns fan inlet and outlet (slots 2 and 3), the loop outlet as reference node, and the
        /// mixed-air node as setpoint node. Call it after setupnomenclature or every field is null.
        /// </summary>
        public systemoutnodes getsysndodes()
        {
            systemoutnodes returnlist = new systemoutnodes();
            returnlist.faninnode = nodenames[2];
            returnlist.fanoutnode = nodenames[3];

            returnlist.refsetpointnode = nodenames[3];
            returnlist.setpointnode = nodenames[0];
            return returnlist;
        }
    }
    /// <summary>
    /// Same layout as the draw-through VAV loop. setupfancv switches the fan type from 2 to 1.
    /// </summary>
    public class dxcvdrawthrough : dxvavdrawthrough
    {
        public void setupfancv()
        {
            supplyfan.fantype = 1;
        }
    }
    /// <summary>
    /// Reorders the chain so the fan comes right after the outdoor-air system: mixed air [0], fan,
    /// [1], unitary, [2], heater, [3] loop outlet. Its setupnomenclature and getsysndodes hide the
    /// base methods because those are not virtual, so a call through a dxvavdrawthrough-typed
    /// reference runs the draw-through version.
    /// </summary>
    public class dxvavblowthrough : dxvavdrawthrough
    {
        public void setupnomenclature(string mixedairnode, string returnairnode, string demandinlet, string demandoutlet, string oasystemname, string oasystemtype)
        {
            nodenames[0] = mixedairnode;
            nodenames[1] = "Air Loop Cooling Coil Inlet Node";
            nodenames[2] = "Air Loop Heating Coil Inlet Node";
            nodenames[3] = "Air Loop Outlet Node";
            nodenames[4] = "Cooling Coil Condenser Node";
            airloop.name = "Air Loop";
            availabilitylist.name = "Air Loop Availability List";
            availmansched.name = "Air Loop Availability Manager";
            setpointmansched.name = "Air Loop Setpoint Manager";
            condensernode.name = nodenames[4];
            if (hs.heatertype == 0)
            {
                hs.elecheater.name = "Air Loop Electric Heater";
            }
            else if (hs.heatertype == 1)
            {
                hs.gasheater.name = "Air Loop Gas Heater";
            }
            if (dxcoil.coiltype == 0)
            {
                dxcoil.dxcoilonespeed.name = "Air Loop Cooling Coil";
            }
            else if (dxcoil.coiltype == 1)
            {
                dxcoil.dxcoiltwospeed.name = "Air Loop Cooling Coil";
            }
            hvacunitary.name = "DX Cooling Coil System";
            airloopbranchlist.name = "Air Loop Branch List";
            branches.name = "Air Loop Branch";
            supplyfan.name = "Air Loop Fan";
            // This sets fan type 2, as in the draw-through variant. To get type 1, set the fan
            // type after this method runs.
            supplyfan.fantype = 2;
            airloop.connectorlist = "";
            airloop.availabilitymanagerlist = availabilitylist.name;
            airloop.branchlistname = airloopbranchlist.name;
            airloop.supplysideinletnode = returnairnode;
            airloop.demandsideoutletnode = demandoutlet;
            airloop.demandsideinletnode = demandinlet;
            airloop.supplysideoutletnode = nodenames[3];
            availabilitylist.availmanagers++;
            availabilitylist.availmantype[availabilitylist.availmanagers - 1] = availmansched.objecttype;
            availabilitylist.availmanname[availabilitylist.availmanagers - 1] = availmansched.name;
            availmansched.schedulename = "";
            airloopbranchlist.nbranches++;
            airloopbranchlist.branchnames[airloopbranchlist.nbranches - 1] = branches.name;
            // Outdoor-air system first, return-air node to mixed-air node, as in the draw-through
            // layout.
            branches.ncomponents++;
            branches.objecttype[branches.ncomponents - 1] = oasystemtype;
            branches.objectname[branches.ncomponents - 1] = oasystemname;
            branches.inletnode[branches.ncomponents - 1] = returnairnode;
            branches.outletnode[branches.ncomponents - 1] = nodenames[0];
            branches.branchcontrol[branches.ncomponents - 1] = "PASSIVE";
            // The fan is the second component, from mixed air to slot 1, and the only ACTIVE one.
            branches.ncomponents++;
            branches.objecttype[branches.ncomponents - 1] = supplyfan.objecttype(supplyfan.fantype);
            branches.objectname[branches.ncomponents - 1] = supplyfan.name;
            branches.inletnode[branches.ncomponents - 1] = nodenames[0];
            branches.outletnode[branches.ncomponents - 1] = nodenames[1];
            branches.branchcontrol[branches.ncomponents - 1] = "ACTIVE";
            supplyfan.availsched = "";
            supplyfan.inletnode = nodenames[0];
            supplyfan.outletnode = nodenames[1];
            // The unitary cooling system is third, spanning slot 1 to slot 2.
            branches.ncomponents++;
            branches.objecttype[branches.ncomponents - 1] = hvacunitary.objecttype;
            branches.objectname[branches.ncomponents - 1] = hvacunitary.name;
            branches.inletnode[branches.ncomponents - 1] = nodenames[1];
            branches.outletnode[branches.ncomponents - 1] = nodenames[2];
            branches.branchcontrol[branches.ncomponents - 1] = "PASSIVE";
            hvacunitary.availabilityshcedulename = "";
            hvacunitary.DXinletnode = nodenames[1];
            hvacunitary.DXoutletnode = nodenames[2];
            // The sensor node is the unitary outlet, slot 2.
            hvacunitary.DXsensornode = nodenames[2];
            // Only coiltype 0 and 1 are wired. The coil spans slots 1 to 2, and its condenser
            // inlet is slot 4.
            if (dxcoil.coiltype == 0)
            {
                hvacunitary.coolingcoilobjecttype = dxcoil.dxcoilonespeed.objecttype;
                hvacunitary.coolingcoilname = dxcoil.dxcoilonespeed.name;
                dxcoil.dxcoilonespeed.availabilityschedule = "";
                dxcoil.dxcoilonespeed.inletnode = nodenames[1];
                dxcoil.dxcoilonespeed.outletnode = nodenames[2];
                dxcoil.dxcoilonespeed.condenserinletnode = nodenames[4];
            }
            else if (dxcoil.coiltype == 1)
            {
                hvacunitary.coolingcoilobjecttype = dxcoil.dxcoiltwospeed.objecttype;
                hvacunitary.coolingcoilname = dxcoil.dxcoiltwospeed.name;
                dxcoil.dxcoiltwospeed.availabilityschedule = "";
                dxcoil.dxcoiltwospeed.inletnode = nodenames[1];
                dxcoil.dxcoiltwospeed.outletnode = nodenames[2];
                dxcoil.dxcoiltwospeed.condenserinletnode = nodenames[4];
            }
            condensernode.name = nodenames[4];
            condensernode.heightaboveground = -1;
            // The counter is bumped before the heater check, so a heatertype other than 0 or 1
            // leaves this last slot with unset fields.
            branches.ncomponents++;
            if (hs.heatertype == 0)
            {
                branches.objecttype[branches.ncomponents - 1] = hs.elecheater.objecttype;
                branches.objectname[branches.ncomponents - 1] = hs.elecheater.name;
                branches.inletnode[branches.ncomponents - 1] = nodenames[2];
                branches.outletnode[branches.ncomponents - 1] = nodenames[3];
                branches.branchcontrol[branches.ncomponents - 1] = "PASSIVE";
                hs.elecheater.availschedulename = "";
                hs.elecheater.airinletnode = nodenames[2];
                hs.elecheater.airoutletnode = nodenames[3];
                // The heater is last in this layout, so its setpoint node is the loop outlet.
                hs.elecheater.tempsetpointnodename = nodenames[3];
            }
            else if (hs.heatertype == 1)
            {
                branches.objecttype[branches.ncomponents - 1] = hs.gasheater.objecttype;
                branches.objectname[branches.ncomponents - 1] = hs.gasheater.name;
                branches.inletnode[branches.ncomponents - 1] = nodenames[2];
                branches.outletnode[branches.ncomponents - 1] = nodenames[3];
                branches.branchcontrol[branches.ncomponents - 1] = "PASSIVE";
                hs.gasheater.availschedulename = "";
                hs.gasheater.airinletnode = nodenames[2];
                hs.gasheater.airoutletnode = nodenames[3];
                hs.gasheater.tempsetpointnodename = nodenames[3];
            }
            // Same setpoint manager setup as the draw-through layout: temperature at the loop
            // outlet.
            setpointmansched.controlvariable = "Temperature";
            setpointmansched.schedulename = "";
            setpointmansched.setpointnodelist = nodenames[3];
        }
        /// <summary>
        /// Fan inlet and outlet are slots 0 and 1 here. The reference and setpoint nodes match the
        /// draw-through version.
        /// </summary>
        public systemoutnodes getsysndodes()
        {
            systemoutnodes returnlist = new systemoutnodes();
            returnlist.faninnode = nodenames[0];
            returnlist.fanoutnode = nodenames[1];
            returnlist.refsetpointnode = nodenames[3];
            returnlist.setpointnode = nodenames[0];
            return returnlist;
        }
    }
    /// <summary>
    /// Blow-through layout whose setupfancv switches the fan type from 2 to 1.
    /// </summary>
    public class dxcvblowthrough : dxvavblowthrough
    {
        public void setupfancv()
        {
            supplyfan.fantype = 1;
        }
    }
    /// <summary>
    /// Holds four DX heating coil variants. coiltype picks the one dxhpblowthrough names and wires:
    /// 0 single speed, 1 multispeed, 2 and 3 the two water-to-air coils.
    /// </summary>
    public class dxheatingcoilselection
    {
        public int coiltype;
        public EPheatingcoildxsinglespeed dxheatingcoilonespeeed = new EPheatingcoildxsinglespeed();
        public EPheatingcoildxmultispeed dxheatingcoilmultispeed = new EPheatingcoildxmultispeed();
        public epheatingcoilwatertoairhpef dxheatingcoilhpef = new epheatingcoilwatertoairhpef();
        public epheatingcoilwatertoairhppe dxheatingcoilhppe = new epheatingcoilwatertoairhppe();
        public void writeout(StreamWriter sw)
        {
            if (coiltype == 0)
            {
                return;
            }
        }
    }
}
