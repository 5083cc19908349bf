/*
 * Builds the zone HVAC objects for a reheat air terminal serving one zone, in a variable-volume
 * form and a constant-volume subclass. Each setupnomenclature derives all names from the zone name
 * and links an equipment connection, an equipment list, an air distribution unit, a terminal, a
 * reheat coil and an inlet node list. The heater type picks the electric coil (0) or the gas coil
 * (1), and the chosen coil is placed on the terminal's node chain. Names and nodes exist only
 * after setupnomenclature runs.
 */
using System.Collections.Generic;

namespace EnergyPlusLibrary
{
    public class vavreheatterminal
    {
        public EPzoneHVACequipmentconnections equipconnect = new EPzoneHVACequipmentconnections();
        public EPZoneHVACequipmentlist equiplist = new EPZoneHVACequipmentlist();
        public EPZoneHVACAirDistributionunit airdistributionunit = new EPZoneHVACAirDistributionunit();
        public EPAirTerminalSingleDuctVAVReheat terminalreheat = new EPAirTerminalSingleDuctVAVReheat();
        public heaterselection hs = new heaterselection();
        public epnodelist zonenodelist = new epnodelist();

        /// <summary>
        /// Node chain in air-flow order: [0] is the terminal inlet, [1] lies between the damper and
        /// the reheat coil, and [2] is the terminal outlet, which is also the zone inlet.
        /// </summary>
        public string[] nodenames = new string[3];

        public string getterminalnodename()
        {
            // Returns the upstream inlet node, not the outlet, and is null before
            // setupnomenclature runs.
            return nodenames[0];
        }

        public void setupnomenclature(string zonename, string zonenodename, string zonereturnnodename, int heatertype)
        {
            this.equipconnect.zonename = zonename;
            this.equiplist.name = zonename + " Supply Path Equipment List";
            this.airdistributionunit.name = zonename + " Supply Path Air Distribution Unit";
            terminalreheat.name = zonename + " Supply Path ADU Terminal";
            hs.heatertype = heatertype;
            // Only one heater is named, and any heatertype other than 0 or 1 leaves both coils and
            // the terminal's coil fields unset.
            if (hs.heatertype == 0)
                hs.elecheater.name = zonename + " Supply Path ADU RHCoil";
            else if (hs.heatertype == 1)
                hs.gasheater.name = zonename + " Supply Path ADU RHCoil";

            this.zonenodelist.name = zonename + " Supply Path Inlet Node List";
            this.nodenames[0] = zonename + " Supply Path ADU Inlet Node";
            this.nodenames[1] = zonename + " Supply Path ADU Node";
            this.nodenames[2] = zonename + " Supply Path ADU Outlet Node";

            //filling in the zone connection class
            this.equipconnect.zoneequipmentlistname = this.equiplist.name;
            this.equipconnect.inletnodelist = this.zonenodelist.name;
            this.equipconnect.exhaustnodelist = "";
            this.equipconnect.zoneairnode = zonenodename;
            this.equipconnect.zonereturn = zonereturnnodename;

            //filling in the zone equiplist class
            this.equiplist.numobjects++;
            // The list holds the air distribution unit rather than the terminal, so the zone
            // reaches the terminal through the unit's airterminalname.
            this.equiplist.objecttype[this.equiplist.numobjects - 1] = airdistributionunit.objecttype;
            this.equiplist.objectname[this.equiplist.numobjects - 1] = this.airdistributionunit.name;
            this.equiplist.coolingpriority[this.equiplist.numobjects - 1] = 1;
            this.equiplist.heatingpriority[this.equiplist.numobjects - 1] = 1;

            //filling in air distribution unit
            airdistributionunit.outletnodename = nodenames[2];
            // This terminal type code differs from the constant-volume subclass, which uses 2.
            airdistributionunit.terminalobjecttype = 3;
            airdistributionunit.airterminalname = this.terminalreheat.name;


            //filling in vav reheat terminal
            terminalreheat.availshedulename = "";
            // The damper outlet feeds the coil inlet through nodenames[1], and the coil outlet,
            // terminal outlet and unit outlet all share nodenames[2].
            terminalreheat.damperairoutletnodename = nodenames[1];
            terminalreheat.airinletnodename = nodenames[0];

            if (hs.heatertype == 0)
            {
                // Coil type code 1 goes with the electric heater and 2 with the gas heater.
                terminalreheat.reheatcoilobjectype = 1;
                terminalreheat.reheatcoilname = hs.elecheater.name;
                hs.elecheater.availschedulename = "";
                hs.elecheater.airinletnode = nodenames[1];
                hs.elecheater.airoutletnode = nodenames[2];
            }
            if (hs.heatertype == 1)
            {
                terminalreheat.reheatcoilobjectype = 2;
                terminalreheat.reheatcoilname = hs.gasheater.name;
                hs.gasheater.availschedulename = "";
                hs.gasheater.airinletnode = nodenames[1];
                hs.gasheater.airoutletnode = nodenames[2];
            }

            terminalreheat.airoutletnodename = nodenames[2];
            terminalreheat.damperheatingaction = "Reverse";

            //filling in node list
            this.zonenodelist.nnodes++;
            // Recording the outlet node makes the terminal's output the zone's supply inlet, and
            // each call appends another entry.
            this.zonenodelist.nodenames[this.zonenodelist.nnodes - 1] = this.nodenames[2];
        }
    }

    /// <summary>
    /// Constant-volume variant that hides the base node array, terminal and methods with new
    /// members rather than overriding them. Calls made through a vavreheatterminal reference run
    /// the base methods on the base fields and leave these fields unset.
    /// </summary>
    public class cvreheatterminal : vavreheatterminal
    {
        /// <summary>
        /// Only two nodes: the reheat coil sits directly between the terminal inlet [0] and the
        /// outlet [1], with no damper node between them.
        /// </summary>
        public new string[] nodenames = new string[2];
        public new EPairterminalsingleductcvreheat terminalreheat = new EPairterminalsingleductcvreheat();

        public new string getterminalnodename()
        {
            return nodenames[0];
        }

        public new void setupnomenclature(string zonename, string zonenodename, string zonereturnnodename, int heatertype)
        {
            nodenames[0] = zonename + " Supply Path ADU Inlet Node";
            nodenames[1] = zonename + " Supply Path ADU Outlet Node";
            // The connection, list and node-list wiring matches the base method; only the node
            // chain and the terminal fields differ.
            this.equipconnect.zonename = zonename;
            this.equiplist.name = zonename + " Supply Path Equipment List";
            this.airdistributionunit.name = zonename + " Supply Path Air Distribution Unit";
            this.terminalreheat.name = zonename + " Supply Path ADU Terminal";
            hs.heatertype = heatertype;
            if (hs.heatertype == 0)
                hs.elecheater.name = zonename + " Supply Path ADU RHCoil";
            else if (hs.heatertype == 1)
                hs.gasheater.name = zonename + " Supply Path ADU RHCoil";
            this.zonenodelist.name = zonename + " Supply Path Inlet Node List";

            //filling in zone connection class
            this.equipconnect.zoneequipmentlistname = this.equiplist.name;
            this.equipconnect.inletnodelist = this.zonenodelist.name;
            this.equipconnect.exhaustnodelist = "";
            this.equipconnect.zoneairnode = zonenodename;
            this.equipconnect.zonereturn = zonereturnnodename;

            //filling in the zone equiplist class
            this.equiplist.numobjects++;
            this.equiplist.objecttype[this.equiplist.numobjects - 1] = airdistributionunit.objecttype;
            this.equiplist.objectname[this.equiplist.numobjects - 1] = this.airdistributionunit.name;
            this.equiplist.coolingpriority[this.equiplist.numobjects - 1] = 1;
            this.equiplist.heatingpriority[this.equiplist.numobjects - 1] = 1;

            //filling in air distribution unit
            airdistributionunit.outletnodename = nodenames[1];
            airdistributionunit.terminalobjecttype = 2;
            airdistributionunit.airterminalname = this.terminalreheat.name;


            //filling in EPairterminalsingleductcvreheat
            terminalreheat.airinletnode = nodenames[0];
            terminalreheat.airoutletnode = nodenames[1];


            // The chosen coil spans the whole terminal, taking inlet [0] and outlet [1], so the
            // coil and the terminal share both nodes.
            if (hs.heatertype == 0)
            {
                terminalreheat.reheatcoilobjecttype = 1;
                terminalreheat.reheatcoilobjectname = hs.elecheater.name;
                hs.elecheater.availschedulename = "";
                hs.elecheater.airinletnode = nodenames[0];
                hs.elecheater.airoutletnode = nodenames[1];
            }
            if (hs.heatertype == 1)
            {
                terminalreheat.reheatcoilobjecttype = 2;
                terminalreheat.reheatcoilobjectname = hs.gasheater.name;
                hs.gasheater.availschedulename = "";
                hs.gasheater.airinletnode = nodenames[0];
                hs.gasheater.airoutletnode = nodenames[1];
            }

            //filling in node list
            this.zonenodelist.nnodes++;
            // The outlet node [1] becomes the zone inlet, as nodenames[2] does in the base class.
            this.zonenodelist.nodenames[this.zonenodelist.nnodes - 1] = this.nodenames[1];
        }

    }

}
