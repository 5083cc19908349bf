/*
 * Sets up the zone side of a set of air loops: thermostats, direct-air terminals, zone equipment
 * connections, and supply and return paths. Zones are addressed by index in zonenames, and systems
 * by index in systemnames, with nattachedzones and attachedzonenames giving each system's zones by
 * name. setupnomenclatureadu must run before setupsupplyandreturnpath, because the paths find
 * zones by comparing against the inlet and outlet node names it builds. Zone and system counts are
 * limited by the 100-slot arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EnergyPlusLibrary
{
    public class wshpzoneairloop
    {
        public int nthermostats;//should be same as nzones

        /// <summary>
        /// These arrays, along with equipconnects, start with null elements. The caller must fill
        /// them with instances before the setup methods write to them. adu and equiplist are the
        /// exceptions, since setupnomenclatureadu creates those itself.
        /// </summary>
        public EPzonecontrolthermostat[] roomthermostats = new EPzonecontrolthermostat[100];
        public EPdualthermostatsetpoint[] dualthermostatsetpoints = new EPdualthermostatsetpoint[100];

        public epairterminalsingleductuncontrolled[] adu = new epairterminalsingleductuncontrolled[100];
        public string[] zoneinletnodenames = new string[100];
        public EPZoneHVACequipmentlist[] equiplist = new EPZoneHVACequipmentlist[100];
        public EPzoneHVACequipmentconnections[] equipconnects = new EPzoneHVACequipmentconnections[100];

        public string[] zoneoutletnodenames = new string[100];

        public string[] zoneairnodenmaes = new string[100];

        public EPairloopsupplypath[] supplypath = new EPairloopsupplypath[100];
        public EPairloophvaczonesplitter[] splitter = new EPairloophvaczonesplitter[100];

        public EPairloopreturnpath[] returnpath = new EPairloopreturnpath[100];
        public EPairloophvaczonemixer[] mixer = new EPairloophvaczonemixer[100];

        public string[] demandpathinletnode = new string[100];
        public string[] demandpathoutletnode = new string[100];

        /// <summary>
        /// Makes one dual setpoint object per system and one thermostat per zone. It then points
        /// each zone's thermostat at the setpoint object of the system that lists that zone. Zones
        /// match by exact name.
        /// </summary>
        public void setnomenclaturethermostat(int nzones, int nsystems, string[] zonenames, string[] systemnames, int[] nattachedzones, string[,] attachedzonenames)
        {
            for (int i = 0; i < nsystems; i++)
            {
                dualthermostatsetpoints[i].name = systemnames[i] + " Thermostat Dual Setpoint Control";
            }

            for (int i = 0; i < nzones; i++)
            {
                roomthermostats[i].name = zonenames[i] + " Thermostat";
                roomthermostats[i].zonename = zonenames[i];
                roomthermostats[i].controltypeschedname = "Always 4";
                // Each thermostat carries one control object of type code 3, with the schedule
                // fixed to "Always 4".
                roomthermostats[i].controlobjecttype[0] = 3;
                roomthermostats[i].nobjects = 1;
            }
            //Determine the correct setpoint control method for dual thermostat objects
            for (int j = 0; j < nsystems; j++)
            {
                for (int k = 0; k < nattachedzones[j]; k++)
                {
                    for (int z = 0; z < nzones; z++)
                    {
                        if (attachedzonenames[j, k] == zonenames[z])
                        {
                            roomthermostats[z].controlobjectname[0] = dualthermostatsetpoints[j].name;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the inlet, outlet and air node names for each zone from its name, a direct-air
        /// terminal on the inlet node, and an equipment list holding that terminal with cooling and
        /// heating priority 1. It then fills that zone's equipment connections with these names.
        /// </summary>
        public void setupnomenclatureadu(int nzones, string[] zonenames)
        {
            for (int i = 0; i < nzones; i++)
            {
                zoneinletnodenames[i] = zonenames[i] + " Inlet Node";
                zoneoutletnodenames[i] = zonenames[i] + " Outlet Node";
                zoneairnodenmaes[i] = zonenames[i] + " Node";

                adu[i] = new epairterminalsingleductuncontrolled();
                adu[i].name = zonenames[i] + " Direct Air";
                adu[i].zonesupplyairnodename = zoneinletnodenames[i];

                equiplist[i] = new EPZoneHVACequipmentlist();
                equiplist[i].name = zonenames[i] + " Equipment List";
                equiplist[i].objecttype[0] = adu[i].objecttype;
                equiplist[i].objectname[0] = adu[i].name;
                equiplist[i].coolingpriority[0] = 1;
                equiplist[i].heatingpriority[0] = 1;

                equipconnects[i].zonename = zonenames[i];
                equipconnects[i].zoneequipmentlistname = equiplist[i].name ;
                equipconnects[i].inletnodelist = zoneinletnodenames[i];
                equipconnects[i].zonereturn = zoneoutletnodenames[i];
                equipconnects[i].zoneairnode = zoneairnodenmaes[i];

            }
        }

        /// <summary>
        /// Systems serving more than one zone get a supply path with a zone splitter and a return
        /// path with a zone mixer. A system with one zone is tied straight to that zone's inlet and
        /// outlet nodes. The demand path end nodes are stored by system index either way.
        /// </summary>
        public void setupsupplyandreturnpath(int nzones, int nsystems, string[] zonenames, string[] systemnames, int[] nattachedzones, string[,] attachedzonenames)
        {
            // Counts only the systems that need a splitter, so the path, splitter and mixer arrays
            // are packed. For systems with 3, 1 and 2 zones, systems 0 and 2 use splitter slots 0
            // and 1, while demandpathinletnode uses slots 0, 1 and 2.
            int splittercount = 0;
            for (int i = 0; i < nsystems; i++)
            {//loop through systems
               //determine if we need a splitter or need to directly connect demand path to the a zone equipment component
                if (nattachedzones[i] > 1)
                {
                    //create the parts needed for the demand part
                    supplypath[splittercount] = new EPairloopsupplypath();
                    returnpath[splittercount] = new EPairloopreturnpath();
                    splitter[splittercount] = new EPairloophvaczonesplitter();
                    mixer[splittercount] = new EPairloophvaczonemixer();

                    supplypath[splittercount].name = systemnames[i]+" Supply Path";
                    returnpath[splittercount].name = systemnames[i] + " Return Path";
                    splitter[splittercount].name = systemnames[i] + " Zone Supply Air Splitter";
                    mixer[splittercount].name = systemnames[i] + "Zone Return Air Mixer";

                    supplypath[splittercount].inletnodename = systemnames[i] + " Zone Equipment Inlet Node";
                    supplypath[splittercount].nobjects = 1;
                    supplypath[splittercount].objecttype[0] = splitter[splittercount].objecttype;
                    supplypath[splittercount].objectname[0] = splitter[splittercount].name;

                    returnpath[splittercount].outletnodename = systemnames[i] + " Return Air Mixer Outlet Node";
                    returnpath[splittercount].nobjects = 1;
                    returnpath[splittercount].objecttype[0] = mixer[splittercount].objecttype;
                    returnpath[splittercount].objectname[0] = mixer[splittercount].name;

                    splitter[splittercount].inletnode = supplypath[splittercount].inletnodename;
                    // The splitter and mixer outlets are sized to the zone count, and slot j
                    // follows the system's j-th listed zone.
                    splitter[splittercount].noutletnodes = nattachedzones[i];
                    mixer[splittercount].outletnodename = returnpath[splittercount].outletnodename;
                    mixer[splittercount].ninletnodes = nattachedzones[i];

                    //link the nodes
                    for (int j = 0; j < nattachedzones[i]; j++)
                    {
                        for (int k = 0; k < nzones; k++)
                        {
                            // Matches the whole node name, so zone "Zone1" does not match
                            // "Zone10 Inlet Node".
                            if (zoneinletnodenames[k] == attachedzonenames[i, j] + " Inlet Node")
                            {
                                splitter[splittercount].outletnodes[j] = zoneinletnodenames[k];
                            }
                            if (zoneoutletnodenames[k] == attachedzonenames[i, j] + " Outlet Node")
                            {
                                mixer[splittercount].inletnodes[j] = zoneoutletnodenames[k];
                            }
                        }
                    }
                    // Supply and return paths end on the system's own zone equipment inlet node
                    // and mixer outlet node, not on any zone node.
                    demandpathinletnode[i] = supplypath[splittercount].inletnodename;
                    demandpathoutletnode[i] = returnpath[splittercount].outletnodename;

                    splittercount++;
                }//end if we need a splitter
                
                else
                {
                    // Reads only the first listed zone. If no node matches, the demand path
                    // entries for this system keep their earlier values, which are null at first.
                    for (int k = 0; k < nzones; k++)
                        {
                            if (zoneinletnodenames[k] == attachedzonenames[i,0] + " Inlet Node")
                            {
                                demandpathinletnode[i] = zoneinletnodenames[k];
                            }
                            if (zoneoutletnodenames[k] == attachedzonenames[i, 0] + " Outlet Node")
                            {
                                demandpathoutletnode[i] = zoneoutletnodenames[k];
                            }
                        }//end loop through every zone equipment
                }// end else dont need a splitter
            }//end loop through systems

        }//end setupsupplyand returnpath

    }
}
