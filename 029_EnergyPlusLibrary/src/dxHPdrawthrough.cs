/*
 * Wires a unitary heat-pump air loop. setupnomenclature names every component, then uses the
 * integer selectors hs.heatertype, dxcoil.coiltype, dxheatingcoil.coiltype and
 * hvacunitaryhp.heatpump to pick which variant inside each selection object gets configured. It
 * chains the variants' node names into one air path: cooling coil, heating coil, fan, supplemental
 * heater and loop outlet. The selectors must be set before the call. The outdoor-air system and
 * the heat pump are appended as the two components of the single branch, and the air loop record
 * points to the list, branch list and nodes set up here.
 */
#region

using System.Collections.Generic;

#endregion

namespace EnergyPlusLibrary
{
    /// <summary>
    ///   This is a "super object" which combines the properties of outdoor air system objects with DX AC and HP objects.  
    /// </summary>
    public class dxhpdrawthrough
    {
        /// <summary>
        /// Internal nodes in air-path order. Slot 0 comes from the caller, slots 1 to 4 are fixed
        /// strings, and each component's outlet is the next one's inlet.
        /// </summary>
        public string[] nodenames = new string[5];
        public EPAirLoopHVAC airloop = new EPAirLoopHVAC();
        public EPAvailabilitymanagerlist availabilitylist = new EPAvailabilitymanagerlist();
        public EPAvailabilityManagerScheduled availmansched = new EPAvailabilityManagerScheduled();
        /// <summary>
        /// heatertype selects elecheater (0) or gasheater (1) as the supplemental heater, and any
        /// other value configures neither.
        /// </summary>
        public heaterselection hs = new heaterselection();
        public heatpumpchoice hvacunitaryhp = new heatpumpchoice();
        public dxcoilselection dxcoil = new dxcoilselection();
        public dxheatingcoilselection dxheatingcoil = new dxheatingcoilselection();
        public EPBranchlist airloopbranchlist = new EPBranchlist();
        /// <summary>
        /// One branch holds both the outdoor-air system and the heat pump.
        /// </summary>
        public EPBranch branches = new EPBranch();
        public EPFan supplyfan = new EPFan();
        /// <summary>
        /// This method specifies what kind of fan is used in conjuction with the ACHP.
        /// </summary>
        public void setupfan()
        {
            // setupnomenclature does not call this, so the fan type is only set when the caller
            // calls setupfan separately.
            supplyfan.fantype = 3;
        }
        /// <summary>
        /// This method sets up the nomenclature of the system overall, so that the user selects the
        /// types of components that they want.  
        /// </summary>
        public void setupnomenclature(string mixedairnode, string returnairnode, string demandinlet,
                                      string demandoutlet, string oainletnode,string oasystemname,string oasystemtype)
        {
            // set all the node names 
            // pretty arbitrary, except for the first 
            nodenames[0] = mixedairnode;
            // Only the mixed-air node depends on the arguments, and every other internal node name
            // is fixed.
            nodenames[1] = "Air Loop Heating Coil Inlet Node";
            nodenames[2] = "Air Loop Supply Fan Inlet Node";
            nodenames[3] = "Supplemental Heating Coil Inlet Node";
            nodenames[4] = "Air Loop Outlet Node";

			// Air loop HVAC object
			airloop.name = "Air Loop";

			// Availability list
			availabilitylist.name = "Air Loop Availability List";

			// Named before it is registered in the availability list, which copies this name.
			availmansched.name = "Air Loop Availability Manager";

            // build up the heater
            // heater choices
            if(hs.heatertype==0)
            {
                // The heater name is copied later into the heat pump's supplemental coil name, so
                // it must be set first.
                hs.elecheater.name = "Air Loop Electric Heater";
            }
            if(hs.heatertype==1)
            {
                hs.gasheater.name = "Air Loop Gas Heater";
            }

            // DX cooling coil choices
            if (dxcoil.coiltype == 0)
            {
                // Every cooling coil variant gets the same name, and only the one matching
                // coiltype 0 to 4 is named.
                dxcoil.dxcoilonespeed.name="Air Loop Cooling Coil";
            }
            if(dxcoil.coiltype==1)
            {
                dxcoil.dxcoiltwospeed.name = "Air Loop Cooling Coil";
            }
            if(dxcoil.coiltype==2)
            {
                dxcoil.dxcoilmultispeed.name = "Air Loop Cooling Coil";
            }
            if(dxcoil.coiltype==3)
            {
                dxcoil.dxcoilwatertoairhpef.name = "Air Loop Cooling Coil";
            }
            if(dxcoil.coiltype==4)
            {
                dxcoil.dxcoilwatertoairhppe.name = "Air Loop Cooling Coil";
            }


            // DX heating coils
            if(dxheatingcoil.coiltype==0)
            {

                // The same applies to the heating coil variants, with coiltype 0 to 3.
                dxheatingcoil.dxheatingcoilonespeeed.name = "Air Loop DX Heating Coil";
            }
            if(dxheatingcoil.coiltype==1)
            {
                dxheatingcoil.dxheatingcoilmultispeed.name = "Air Loop DX Heating Coil";
            }
            if(dxheatingcoil.coiltype==2)
            {
                dxheatingcoil.dxheatingcoilhpef.name = "Air Loop DX Heating Coil";
            }
            if(dxheatingcoil.coiltype==3)
            {
                dxheatingcoil.dxheatingcoilhppe.name = "Air Loop DX Heating Coil";
            }

            // heat pump coil choices
            string unittype = "DX HP System";
            // "DX HP System" is also written as the heat pump's component name on the branch, so
            // both places stay in step through unittype.
            if (hvacunitaryhp.heatpump == 0)
            {
                hvacunitaryhp.airtoairhp.name = unittype;
            }
            if(hvacunitaryhp.heatpump==1)
            {
                hvacunitaryhp.airtoairhpmulti.name = unittype;
            }
            if(hvacunitaryhp.heatpump==2)
            {
                hvacunitaryhp.watertoairhp.name = unittype;
            }

            


            // hookup the air loop fan
            airloopbranchlist.name = "Air Loop Branch List";

            // branch
            branches.name = "Air Loop Branch";

            // fan
            supplyfan.name = "Air Loop Fan";

            // this section generates the generic outdoor part of the air loop.

            airloop.connectorlist = "";
            // The loop refers to the availability list and branch list by name, so those names
            // have to be assigned above this point.
            airloop.availabilitymanagerlist = availabilitylist.name;
            airloop.branchlistname = airloopbranchlist.name;
            // The supply side starts at the return-air node, which is also the outdoor-air
            // system's inlet, and ends at nodenames[4], where the heat pump and supplemental
            // heater discharge.
            airloop.supplysideinletnode = returnairnode;
            airloop.demandsideoutletnode = demandoutlet;
            airloop.demandsideinletnode = demandinlet;
            airloop.supplysideoutletnode = nodenames[4];





            // Appends at the current count. From an empty list the count becomes 1 and slot 0 is
            // written. Calling setupnomenclature again appends a second copy.
            availabilitylist.availmanagers = availabilitylist.availmanagers + 1;
            availabilitylist.availmantype[availabilitylist.availmanagers - 1] = availmansched.objecttype;
            availabilitylist.availmanname[availabilitylist.availmanagers - 1] = availmansched.name;
            availmansched.schedulename = "";

            // configure the branches
            airloopbranchlist.nbranches = airloopbranchlist.nbranches + 1;
            // Appends the branch name in the same way, so each call adds one more entry.
            airloopbranchlist.branchnames[airloopbranchlist.nbranches - 1] = branches.name;
            // The count is raised before indexing. The outdoor-air system takes slot count-1,
            // which is slot 0 when the branch starts empty.
            branches.ncomponents = branches.ncomponents + 1;
            // The first branch component is the outdoor air system, taking air from the return
            // air node to the mixed air node.
            branches.objecttype[branches.ncomponents-1] = oasystemtype;
            branches.objectname[branches.ncomponents-1] = oasystemname;
            // Return air enters the outdoor-air system, and its outlet is the mixed-air node that
            // the heat pump draws from.
            branches.inletnode[branches.ncomponents-1] = returnairnode;
            branches.outletnode[branches.ncomponents - 1] = nodenames[0];
            branches.branchcontrol[branches.ncomponents-1] = "PASSIVE";


            // Maps the heat-pump selector to its object keyword. Values other than 0 to 2 leave
            // hptype at its initial value.
            string hptype = "";
            if (hvacunitaryhp.heatpump == 0)
            {
                hptype = "AirLoopHVAC:UnitaryHeatPump:AirToAir";
            }
            if (hvacunitaryhp.heatpump == 1)
            {
                hptype = "AirLoopHVAC:UnitaryHeatPump:AirToAir:MultiSpeed";
            }
            if (hvacunitaryhp.heatpump == 2)
            {
                hptype = "AirLoopHVAC:UnitaryHeatPump:WatertoAir";
            }

            // heat pump system, branch
            branches.ncomponents = branches.ncomponents + 1;
            // The second branch component is the heat pump, spanning nodenames[0] to nodenames[4]
            // so that it covers all the inner coils and the fan.
            branches.objecttype[branches.ncomponents-1] = hptype;
            branches.objectname[branches.ncomponents-1] = unittype;
            branches.inletnode[branches.ncomponents-1] = nodenames[0];
            branches.outletnode[branches.ncomponents - 1] = nodenames[4];
            branches.branchcontrol[branches.ncomponents-1] = "ACTIVE";


            // DX heat pump coil pass in names
            if(hvacunitaryhp.heatpump==0)
            {
                // mixedairnode is the same value as nodenames[0]. Each heat-pump variant gets
                // supplyfantype 0 and the fan's name, which was assigned earlier in this method.
                hvacunitaryhp.airtoairhp.airinletnodename = mixedairnode;
                hvacunitaryhp.airtoairhp.airoutletnodename = nodenames[4];
                hvacunitaryhp.airtoairhp.supplyfantype = 0;
                hvacunitaryhp.airtoairhp.SupplyAirFanName = supplyfan.name;


            }
            if(hvacunitaryhp.heatpump==1)
            {
                hvacunitaryhp.airtoairhpmulti.airinletnodename = mixedairnode;
                hvacunitaryhp.airtoairhpmulti.airoutletnodename = nodenames[4];
                hvacunitaryhp.airtoairhpmulti.supplyfantype = 0;
                hvacunitaryhp.airtoairhpmulti.SupplyAirFanName = supplyfan.name;

            }
            if(hvacunitaryhp.heatpump==2)
            {
                hvacunitaryhp.watertoairhp.airinletnodename = mixedairnode;
                hvacunitaryhp.watertoairhp.airoutletnodename = nodenames[4];
                hvacunitaryhp.watertoairhp.supplyfantype = 0;
                hvacunitaryhp.watertoairhp.SupplyAirFanName = supplyfan.name;

            }

            // DX supplemental system coil pass in
            if(hs.heatertype==0)
            {
                // supplementalheatingcoiltype is 0 when paired with elecheater and 1 with
                // gasheater, and it is set only on the selected heat-pump variant.
                if(hvacunitaryhp.heatpump==0)
                {
                    hvacunitaryhp.airtoairhp.supplementalheatingcoiltype = 0;
                    hvacunitaryhp.airtoairhp.supplementalheatingcoilname = hs.elecheater.name;
                }
                if(hvacunitaryhp.heatpump==1)
                {
                    hvacunitaryhp.airtoairhpmulti.supplementalheatingcoiltype = 0;
                    hvacunitaryhp.airtoairhpmulti.supplementalheatingcoilname = hs.elecheater.name;
                }
                if(hvacunitaryhp.heatpump==2)
                {
                    hvacunitaryhp.watertoairhp.supplementalheatingcoiltype = 0;
                    hvacunitaryhp.watertoairhp.supplementalheatingcoilname = hs.elecheater.name;
                }
            }
            if(hs.heatertype==1)
            {
                if(hvacunitaryhp.heatpump==0)
                {
                    hvacunitaryhp.airtoairhp.supplementalheatingcoiltype = 1;
                    hvacunitaryhp.airtoairhp.supplementalheatingcoilname = hs.gasheater.name;
                }
                if(hvacunitaryhp.heatpump==1)
                {
                    hvacunitaryhp.airtoairhpmulti.supplementalheatingcoiltype = 1;
                    hvacunitaryhp.airtoairhpmulti.supplementalheatingcoilname = hs.gasheater.name;
                }
                if (hvacunitaryhp.heatpump == 2)
                {
                    hvacunitaryhp.watertoairhp.supplementalheatingcoiltype = 1;
                    hvacunitaryhp.watertoairhp.supplementalheatingcoilname = hs.gasheater.name;
                }
            }

            // heat pump fan placement
            if(hvacunitaryhp.heatpump==0)
            {
                // fanplacement is set to 1 for each of the three heat-pump variants.
                hvacunitaryhp.airtoairhp.fanplacement = 1;
            }
            if(hvacunitaryhp.heatpump==1)
            {
                hvacunitaryhp.airtoairhpmulti.fanplacement = 1;
            }
            if(hvacunitaryhp.heatpump==2)
            {
                hvacunitaryhp.watertoairhp.fanplacement = 1;
            }

            // dx cooling coil pass in
            if (dxcoil.coiltype == 0)
            {
                // The cooling coil is linked only for these pairs: coiltype 0 with heatpump 0, 2
                // with 1, and 3 or 4 with 2. coiltype 1 is never linked, and other pairs leave
                // both the coil and the heat pump's cooling fields untouched.
                if (hvacunitaryhp.heatpump == 0)
                {
                    // This variant takes the keyword from the coil's own objecttype field, while
                    // the multispeed case below writes a literal.
                    hvacunitaryhp.airtoairhp.coolingcoilobjecttype = dxcoil.dxcoilonespeed.objecttype;
                    hvacunitaryhp.airtoairhp.coolingcoilobjectname = dxcoil.dxcoilonespeed.name;
                    dxcoil.dxcoilonespeed.availabilityschedule = "";
                    // The cooling coil spans nodenames[0] to nodenames[1], making it the first
                    // component after the mixed-air node.
                    dxcoil.dxcoilonespeed.inletnode = nodenames[0];
                    dxcoil.dxcoilonespeed.outletnode = nodenames[1];
                }
            }
            if(dxcoil.coiltype==2)
            {
                if(hvacunitaryhp.heatpump==1)
                {
                    hvacunitaryhp.airtoairhpmulti.coolingcoilobjecttype = "Coil:Cooling:DX:MultiSpeed";
                    hvacunitaryhp.airtoairhpmulti.coolingcoilobjectname = dxcoil.dxcoilmultispeed.name;
                    dxcoil.dxcoilmultispeed.availsched = "";
                    dxcoil.dxcoilmultispeed.airinletnode = nodenames[0];
                    dxcoil.dxcoilmultispeed.airoutletnode = nodenames[1];
                }
            }
            if(dxcoil.coiltype==3)
            {
                if(hvacunitaryhp.heatpump==2)
                {
                    // For water-to-air coils the heat pump takes an integer type: 1 for the
                    // dxcoilwatertoairhpef variant and 0 for dxcoilwatertoairhppe.
                    hvacunitaryhp.watertoairhp.coolingcoilobjecttype = 1;
                    hvacunitaryhp.watertoairhp.coolingcoilobjectname = dxcoil.dxcoilwatertoairhpef.name;
                    dxcoil.dxcoilwatertoairhpef.airinletnodename = nodenames[0];
                    dxcoil.dxcoilwatertoairhpef.airoutletnodename = nodenames[1];
                    dxcoil.dxcoilwatertoairhpef.waterinletnodename = "";
                    dxcoil.dxcoilwatertoairhpef.wateroutletnodename = "";
                }
            }
            if(dxcoil.coiltype==4)
            {
                if (hvacunitaryhp.heatpump == 2)
                {
                    hvacunitaryhp.watertoairhp.coolingcoilobjecttype = 0;
                    hvacunitaryhp.watertoairhp.coolingcoilobjectname = dxcoil.dxcoilwatertoairhppe.name;
                    dxcoil.dxcoilwatertoairhppe.airinletnodename = nodenames[0];
                    dxcoil.dxcoilwatertoairhppe.airoutletnodename = nodenames[1];
                    dxcoil.dxcoilwatertoairhppe.sourcefluid = "";
                    dxcoil.dxcoilwatertoairhppe.refrigerant = "";
                    dxcoil.dxcoilwatertoairhppe.waterinletnodename = "";
                    dxcoil.dxcoilwatertoairhppe.wateroutletnodename = "";
                }
            }
            
            // dx heating coil pass in
            if(dxheatingcoil.coiltype==0)
            {
                // Only the heat pump's reference is gated on a matching heatpump value. The coil's
                // own nodes below are set whatever the heat-pump choice is.
                if(hvacunitaryhp.heatpump==0)
                {
                    hvacunitaryhp.airtoairhp.heatingcoilobjecttype = "Coil:Heating:DX:SingleSpeed";
                    hvacunitaryhp.airtoairhp.heatingcoilobjectname = dxheatingcoil.dxheatingcoilonespeeed.name;
                }
                dxheatingcoil.dxheatingcoilonespeeed.availschedname = "";
                // The heating coil spans nodenames[1] to nodenames[2], placing it after the
                // cooling coil and before the fan.
                dxheatingcoil.dxheatingcoilonespeeed.airinletnodename = nodenames[1];
                dxheatingcoil.dxheatingcoilonespeeed.airoutletnodename = nodenames[2];
            }
            if(dxheatingcoil.coiltype==1)
            {
                if (hvacunitaryhp.heatpump == 1)
                {
                    hvacunitaryhp.airtoairhpmulti.heatingcoilobjecttype = "Coil:Heating:DX:MultiSpeed";
                    hvacunitaryhp.airtoairhpmulti.heatingcoilobjectname = dxheatingcoil.dxheatingcoilmultispeed.name;
                }
                dxheatingcoil.dxheatingcoilmultispeed.availschedname = "";
                dxheatingcoil.dxheatingcoilmultispeed.airinletnodename = nodenames[1];
                dxheatingcoil.dxheatingcoilmultispeed.airoutletnodename = nodenames[2];
            }
            if(dxheatingcoil.coiltype==2)
            {
                if (hvacunitaryhp.heatpump == 2)
                {
                    // Again, the integer type is 1 for the hpef variant and 0 for the hppe
                    // variant.
                    hvacunitaryhp.watertoairhp.heatingcoilobjecttype = 1;
                    hvacunitaryhp.watertoairhp.heatingcoilobjectname = dxheatingcoil.dxheatingcoilhpef.name;
                }
                dxheatingcoil.dxheatingcoilhpef.airinletnodename = nodenames[1];
                dxheatingcoil.dxheatingcoilhpef.airoutletnodename = nodenames[2];
            }
            if(dxheatingcoil.coiltype==3)
            {
                if (hvacunitaryhp.heatpump == 2)
                {
                    hvacunitaryhp.watertoairhp.heatingcoilobjecttype = 0;
                    hvacunitaryhp.watertoairhp.heatingcoilobjectname = dxheatingcoil.dxheatingcoilhppe.name;
                }
                dxheatingcoil.dxheatingcoilhppe.airinletnodename = nodenames[1];
                dxheatingcoil.dxheatingcoilhppe.airoutletnodename = nodenames[2];
            }

            // heater pass in
            if (hs.heatertype == 0)
            {
                // The supplemental heater spans nodenames[3] to nodenames[4], and its temperature
                // setpoint node is the loop's supply outlet.
                hs.elecheater.availschedulename = "";
                hs.elecheater.airinletnode = nodenames[3];
                hs.elecheater.airoutletnode = nodenames[4];
                hs.elecheater.tempsetpointnodename = nodenames[4];
            }
            if(hs.heatertype==1)
            {
                hs.gasheater.availschedulename = "";
                hs.gasheater.airinletnode = nodenames[3];
                hs.gasheater.airoutletnode = nodenames[4];
                hs.gasheater.tempsetpointnodename = nodenames[4];
            }

            // supply fans
            supplyfan.availsched = "";
            // The fan sits between the heating coil outlet and the supplemental heater inlet.
            supplyfan.inletnode = nodenames[2];
            supplyfan.outletnode = nodenames[3];


        }

    }
}
