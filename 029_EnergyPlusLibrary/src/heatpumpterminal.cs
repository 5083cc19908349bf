/*
 * Builds the linked zone HVAC objects for a single-duct uncontrolled air terminal serving one
 * zone. setupnomenclature derives every object and node name from the zone name and cross-links
 * them. The equipment connection points to the equipment list and the inlet node list, the list
 * names the terminal, and the terminal and the node list share one inlet node.
 */
using System.Collections.Generic;

namespace EnergyPlusLibrary
{
    public class heatpumpterminal
    {
        public epairterminalsingleductuncontrolled terminal = new epairterminalsingleductuncontrolled();
        public EPzoneHVACequipmentconnections equipconnect = new EPzoneHVACequipmentconnections();
        public EPZoneHVACequipmentlist equiplist = new EPZoneHVACequipmentlist();
        public epnodelist zonenodelist = new epnodelist();

        /// <summary>
        /// Null until setupnomenclature runs, and getterminalnodename returns it as is.
        /// </summary>
        public string nodename;

        public string getterminalnodename()
        {
            return nodename;
        }

        public void setupnomenclature(string zonename, string zonenodename, string zonereturnnodename)
        {
            this.equipconnect.zonename = zonename;
            this.equiplist.name = zonename + " Supply Path Equipment List";
            terminal.name = zonename + " Supply Path ADU Terminal";

            this.zonenodelist.name = zonename + " Supply Path Inlet Node List";
            this.nodename = zonename + " Supply Path Inlet Node";

            //filling in the zone connection class
            this.equipconnect.zoneequipmentlistname = this.equiplist.name;
            this.equipconnect.inletnodelist = this.zonenodelist.name;
            this.equipconnect.exhaustnodelist = "";
            this.equipconnect.zoneairnode = zonenodename;
            this.equipconnect.zonereturn = zonereturnnodename;

            //filling in the zone equiplist class
            this.equiplist.numobjects++;
            // The entry goes in the next free slot, so each call adds another entry; for example,
            // the first call sets the count to 1 and fills index 0.
            this.equiplist.objecttype[this.equiplist.numobjects - 1] = terminal.objecttype;
            this.equiplist.objectname[this.equiplist.numobjects - 1] = terminal.name;
            this.equiplist.coolingpriority[this.equiplist.numobjects - 1] = 1;
            this.equiplist.heatingpriority[this.equiplist.numobjects - 1] = 1;

            //filling in terminal
            terminal.availschedname = "";
            // The terminal's supply outlet and the zone's inlet node list name the same node,
            // which joins the terminal to the zone.
            terminal.zonesupplyairnodename = nodename;


            //filling in node list
            this.zonenodelist.nnodes++;
            this.zonenodelist.nodenames[this.zonenodelist.nnodes - 1] = this.nodename;
        }

    }
}
