/*
 * Sets up the building's air systems, their zones and the central plant, and copies choices from
 * the system-editing dialogs back into the shared model. initialize3systems writes preset layouts
 * straight into the `st` system data and the `ap` plant list. activatesimplesystemblast and
 * activatesystemblast either show a dialog or, when asked to use defaults, read its data back
 * without showing it; accepted results go into `bld`. The plants are then reconciled with the
 * connected systems: a chiller or boiler is added or removed according to each connected system's
 * coil types, with anycooling and anyheating checking the whole plant. compfan1 and compfan2 turn
 * fan start and stop hours into a day schedule of up to three segments. The methods share form
 * state (`st`, `sbc`, `ap`, `bld`, `whichgroundtemp`, `soilpropsfromweather`, `madechanges`) and
 * write it in place.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using EnergyPlusLibrary;
using ZoneLoadsLib;
using CommandLib;
using Microsoft.Office.Interop.Word;
using ZedGraph;
using ALVEREX;

namespace WindowsFormsApplication1
{
    public partial class AAEPForm : Form
    {
        #region 3 SYSTEMS
        /// <summary>
        /// Fills a preset layout. Arguments 0 and 2 build three systems of five zones each (zones
        /// 0–4, 5–9 and 10–14); arguments 1 and 3 add a fourth, System B, serving zone 15. The
        /// branches for 0 and 2 are the same, as are those for 1 and 3. Any other value changes
        /// nothing. `sbc.sbc.zonenames` must hold at least 15 names, or 16 for arguments 1 and 3,
        /// or the copies below throw IndexOutOfRangeException.
        /// </summary>
        private void initialize3systems(int argument)
        {
            int i;
            // Each list has five slots to match the zone count of 5 passed to initializesystem1
            // for that system.
            string[] system1Zones = new string[5];
            string[] system2Zones = new string[5];
            string[] system3Zones = new string[5];
            // One slot, filled only by the four-system layouts, where it holds the single zone of
            // System B.
            string[] systemBZones = new string[1];

            if (argument == 0)
            {
                // Every write in this method uses index 0 of `nsystems` and the first row of
                // `systemnames` and `zoneconnections`, so only that first slot is set up.
                st.nsystems[0] = 3;
                st.systemnames[0, 0] = "System 1";
                st.systemnames[0, 1] = "System 2";
                st.systemnames[0, 2] = "System 3";
                st.systemtype[0] = 0;
                st.systemtype[1] = 0;
                st.systemtype[2] = 0;

                // A new connection object replaces any earlier one at this slot, so zone flags
                // left from a previous layout are not kept.
                st.zoneconnections[0, 0] = new EnergyPlusLibrary.SystemtoZoneConnections1();
                st.zoneconnections[0, 0].ZoneConnect[0] = true;
                st.zoneconnections[0, 0].ZoneConnect[1] = true;
                st.zoneconnections[0, 0].ZoneConnect[2] = true;
                st.zoneconnections[0, 0].ZoneConnect[3] = true;
                st.zoneconnections[0, 0].ZoneConnect[4] = true;

                // The names are copied in the same order as the flags set just above, so name k in
                // this list belongs to zone flag k.
                for (i = 0; i < 5; i++)
                {
                    system1Zones[i] = sbc.sbc.zonenames[i];
                }

                st.zoneconnections[0, 1] = new EnergyPlusLibrary.SystemtoZoneConnections1();
                st.zoneconnections[0, 1].ZoneConnect[5] = true;
                st.zoneconnections[0, 1].ZoneConnect[6] = true;
                st.zoneconnections[0, 1].ZoneConnect[7] = true;
                st.zoneconnections[0, 1].ZoneConnect[8] = true;
                st.zoneconnections[0, 1].ZoneConnect[9] = true;

                for (i = 0; i < 5; i++)
                {
                    system2Zones[i] = sbc.sbc.zonenames[i + 5];
                }

                st.zoneconnections[0, 2] = new EnergyPlusLibrary.SystemtoZoneConnections1();
                st.zoneconnections[0, 2].ZoneConnect[10] = true;
                st.zoneconnections[0, 2].ZoneConnect[11] = true;
                st.zoneconnections[0, 2].ZoneConnect[12] = true;
                st.zoneconnections[0, 2].ZoneConnect[13] = true;
                st.zoneconnections[0, 2].ZoneConnect[14] = true;

                for (i = 0; i < 5; i++)
                {
                    system3Zones[i] = sbc.sbc.zonenames[i + 10];
                }

                // initializesystem1 gets the system index, the zone count, the zone names, the
                // system name and the building type. It is called only after the names and zone
                // lists are filled, because both are passed in.
                st.ts.initializesystem1(0, 5, system1Zones, st.systemnames[0, 0], sbc.sbc.basicbuildingdata.buildingtype);
                st.ts.initializesystem1(1, 5, system2Zones, st.systemnames[0, 1], sbc.sbc.basicbuildingdata.buildingtype);
                st.ts.initializesystem1(2, 5, system3Zones, st.systemnames[0, 2], sbc.sbc.basicbuildingdata.buildingtype);

                //Initialize the PlanttoSystemConnections info
                ap.nplants = 1;
                // The plant is replaced with a new object and marked as serving each of the three
                // systems through row 0 of its system-connection grid.
                ap.plants[0] = new EnergyPlusLibrary.plantclass();
                ap.plants[0].plantname = "Plant 1";
                ap.plants[0].ptos.SystemConnect[0, 0] = true;
                ap.plants[0].ptos.SystemConnect[0, 1] = true;
                ap.plants[0].ptos.SystemConnect[0, 2] = true;

                // Returning here keeps the rest of the method from running for this argument.
                return;
            }

            //This is basically indentical to the "3 Systems + SystemB" blast template
            //except the equipment files are substituted for these zone names
            if (argument == 1)
            {
                // This layout has four systems, so the count is 4 and System B takes index 3 in
                // every per-system array.
                st.nsystems[0] = 4;
                st.systemnames[0, 0] = "System 1";
                st.systemnames[0, 1] = "System 2";
                st.systemnames[0, 2] = "System 3";
                st.systemnames[0, 3] = "System B";
                st.systemtype[0] = 0;
                st.systemtype[1] = 0;
                st.systemtype[2] = 0;
                st.systemtype[3] = 0;

                // Systems 1 to 3 get the same zone split as the three-system layout: five
                // consecutive zones each, starting at zones 0, 5 and 10.
                st.zoneconnections[0, 0] = new EnergyPlusLibrary.SystemtoZoneConnections1();
                st.zoneconnections[0, 0].ZoneConnect[0] = true;
                st.zoneconnections[0, 0].ZoneConnect[1] = true;
                st.zoneconnections[0, 0].ZoneConnect[2] = true;
                st.zoneconnections[0, 0].ZoneConnect[3] = true;
                st.zoneconnections[0, 0].ZoneConnect[4] = true;

                for (i = 0; i < 5; i++)
                {
                    system1Zones[i] = sbc.sbc.zonenames[i];
                }

                st.zoneconnections[0, 1] = new EnergyPlusLibrary.SystemtoZoneConnections1();
                st.zoneconnections[0, 1].ZoneConnect[5] = true;
                st.zoneconnections[0, 1].ZoneConnect[6] = true;
                st.zoneconnections[0, 1].ZoneConnect[7] = true;
                st.zoneconnections[0, 1].ZoneConnect[8] = true;
                st.zoneconnections[0, 1].ZoneConnect[9] = true;

                for (i = 0; i < 5; i++)
                {
                    system2Zones[i] = sbc.sbc.zonenames[i + 5];
                }

                st.zoneconnections[0, 2] = new EnergyPlusLibrary.SystemtoZoneConnections1();
                st.zoneconnections[0, 2].ZoneConnect[10] = true;
                st.zoneconnections[0, 2].ZoneConnect[11] = true;
                st.zoneconnections[0, 2].ZoneConnect[12] = true;
                st.zoneconnections[0, 2].ZoneConnect[13] = true;
                st.zoneconnections[0, 2].ZoneConnect[14] = true;

                for (i = 0; i < 5; i++)
                {
                    system3Zones[i] = sbc.sbc.zonenames[i + 10];
                }

                // System B is connected only to zone 15, the zone that follows the three blocks of
                // five.
                st.zoneconnections[0, 3] = new EnergyPlusLibrary.SystemtoZoneConnections1();
                st.zoneconnections[0, 3].ZoneConnect[15] = true;
                systemBZones[0] = sbc.sbc.zonenames[15];

                // The three five-zone systems are set up just as in the three-system layout,
                // before System B.
                st.ts.initializesystem1(0, 5, system1Zones, st.systemnames[0, 0], sbc.sbc.basicbuildingdata.buildingtype);
                st.ts.initializesystem1(1, 5, system2Zones, st.systemnames[0, 1], sbc.sbc.basicbuildingdata.buildingtype);
                st.ts.initializesystem1(2, 5, system3Zones, st.systemnames[0, 2], sbc.sbc.basicbuildingdata.buildingtype);
                // System B is set up with a zone count of 1, matching the one-entry systemBZones.
                st.ts.initializesystem1(3, 1, systemBZones, st.systemnames[0, 3], sbc.sbc.basicbuildingdata.buildingtype);

                //Initialize the PlanttoSystemConnections info
                ap.nplants = 1;
                // The new plant is connected to all four systems, including System B at column 3.
                ap.plants[0] = new EnergyPlusLibrary.plantclass();
                ap.plants[0].plantname = "Plant 1";
                ap.plants[0].ptos.SystemConnect[0, 0] = true;
                ap.plants[0].ptos.SystemConnect[0, 1] = true;
                ap.plants[0].ptos.SystemConnect[0, 2] = true;
                ap.plants[0].ptos.SystemConnect[0, 3] = true;

                return;
            }

            // Builds the same three-system layout as argument 0.
            if (argument == 2)
            {
                st.nsystems[0] = 3;
                st.systemnames[0, 0] = "System 1";
                st.systemnames[0, 1] = "System 2";
                st.systemnames[0, 2] = "System 3";
                st.systemtype[0] = 0;
                st.systemtype[1] = 0;
                st.systemtype[2] = 0;

                st.zoneconnections[0, 0] = new EnergyPlusLibrary.SystemtoZoneConnections1();
                st.zoneconnections[0, 0].ZoneConnect[0] = true;
                st.zoneconnections[0, 0].ZoneConnect[1] = true;
                st.zoneconnections[0, 0].ZoneConnect[2] = true;
                st.zoneconnections[0, 0].ZoneConnect[3] = true;
                st.zoneconnections[0, 0].ZoneConnect[4] = true;

                for (i = 0; i < 5; i++)
                {
                    system1Zones[i] = sbc.sbc.zonenames[i];
                }

                st.zoneconnections[0, 1] = new EnergyPlusLibrary.SystemtoZoneConnections1();
                st.zoneconnections[0, 1].ZoneConnect[5] = true;
                st.zoneconnections[0, 1].ZoneConnect[6] = true;
                st.zoneconnections[0, 1].ZoneConnect[7] = true;
                st.zoneconnections[0, 1].ZoneConnect[8] = true;
                st.zoneconnections[0, 1].ZoneConnect[9] = true;

                for (i = 0; i < 5; i++)
                {
                    system2Zones[i] = sbc.sbc.zonenames[i + 5];
                }

                st.zoneconnections[0, 2] = new EnergyPlusLibrary.SystemtoZoneConnections1();
                st.zoneconnections[0, 2].ZoneConnect[10] = true;
                st.zoneconnections[0, 2].ZoneConnect[11] = true;
                st.zoneconnections[0, 2].ZoneConnect[12] = true;
                st.zoneconnections[0, 2].ZoneConnect[13] = true;
                st.zoneconnections[0, 2].ZoneConnect[14] = true;

                for (i = 0; i < 5; i++)
                {
                    system3Zones[i] = sbc.sbc.zonenames[i + 10];
                }

                st.ts.initializesystem1(0, 5, system1Zones, st.systemnames[0, 0], sbc.sbc.basicbuildingdata.buildingtype);
                st.ts.initializesystem1(1, 5, system2Zones, st.systemnames[0, 1], sbc.sbc.basicbuildingdata.buildingtype);
                st.ts.initializesystem1(2, 5, system3Zones, st.systemnames[0, 2], sbc.sbc.basicbuildingdata.buildingtype);

                //Initialize the PlanttoSystemConnections info
                ap.nplants = 1;
                ap.plants[0] = new EnergyPlusLibrary.plantclass();
                ap.plants[0].plantname = "Plant 1";
                ap.plants[0].ptos.SystemConnect[0, 0] = true;
                ap.plants[0].ptos.SystemConnect[0, 1] = true;
                ap.plants[0].ptos.SystemConnect[0, 2] = true;

                return;
            }

            //This is basically indentical to the "3 Systems + SystemB" blast template
            //except the equipment files are substituted for these zone names
            if (argument == 3)
            {
                // Builds the same four-system layout as argument 1, with System B serving zone 15.
                st.nsystems[0] = 4;
                st.systemnames[0, 0] = "System 1";
                st.systemnames[0, 1] = "System 2";
                st.systemnames[0, 2] = "System 3";
                st.systemnames[0, 3] = "System B";
                st.systemtype[0] = 0;
                st.systemtype[1] = 0;
                st.systemtype[2] = 0;
                st.systemtype[3] = 0;

                st.zoneconnections[0, 0] = new EnergyPlusLibrary.SystemtoZoneConnections1();
                st.zoneconnections[0, 0].ZoneConnect[0] = true;
                st.zoneconnections[0, 0].ZoneConnect[1] = true;
                st.zoneconnections[0, 0].ZoneConnect[2] = true;
                st.zoneconnections[0, 0].ZoneConnect[3] = true;
                st.zoneconnections[0, 0].ZoneConnect[4] = true;

                for (i = 0; i < 5; i++)
                {
                    system1Zones[i] = sbc.sbc.zonenames[i];
                }

                st.zoneconnections[0, 1] = new EnergyPlusLibrary.SystemtoZoneConnections1();
                st.zoneconnections[0, 1].ZoneConnect[5] = true;
                st.zoneconnections[0, 1].ZoneConnect[6] = true;
                st.zoneconnections[0, 1].ZoneConnect[7] = true;
                st.zoneconnections[0, 1].ZoneConnect[8] = true;
                st.zoneconnections[0, 1].ZoneConnect[9] = true;

                for (i = 0; i < 5; i++)
                {
                    system2Zones[i] = sbc.sbc.zonenames[i + 5];
                }

                st.zoneconnections[0, 2] = new EnergyPlusLibrary.SystemtoZoneConnections1();
                st.zoneconnections[0, 2].ZoneConnect[10] = true;
                st.zoneconnections[0, 2].ZoneConnect[11] = true;
                st.zoneconnections[0, 2].ZoneConnect[12] = true;
                st.zoneconnections[0, 2].ZoneConnect[13] = true;
                st.zoneconnections[0, 2].ZoneConnect[14] = true;

                for (i = 0; i < 5; i++)
                {
                    system3Zones[i] = sbc.sbc.zonenames[i + 10];
                }

                st.zoneconnections[0, 3] = new EnergyPlusLibrary.SystemtoZoneConnections1();
                st.zoneconnections[0, 3].ZoneConnect[15] = true;
                systemBZones[0] = sbc.sbc.zonenames[15];

                st.ts.initializesystem1(0, 5, system1Zones, st.systemnames[0, 0], sbc.sbc.basicbuildingdata.buildingtype);
                st.ts.initializesystem1(1, 5, system2Zones, st.systemnames[0, 1], sbc.sbc.basicbuildingdata.buildingtype);
                st.ts.initializesystem1(2, 5, system3Zones, st.systemnames[0, 2], sbc.sbc.basicbuildingdata.buildingtype);
                st.ts.initializesystem1(3, 1, systemBZones, st.systemnames[0, 3], sbc.sbc.basicbuildingdata.buildingtype);

                //Initialize the PlanttoSystemConnections info
                ap.nplants = 1;
                ap.plants[0] = new EnergyPlusLibrary.plantclass();
                ap.plants[0].plantname = "Plant 1";
                ap.plants[0].ptos.SystemConnect[0, 0] = true;
                ap.plants[0].ptos.SystemConnect[0, 1] = true;
                ap.plants[0].ptos.SystemConnect[0, 2] = true;
                ap.plants[0].ptos.SystemConnect[0, 3] = true;

                return;
            }
        }
        #endregion

        #region ACTIVATE SIMPLE SYSTEM BLAST
        /// <summary>
        /// Edits the systems through SimpleSystemTypeForm. Steps: first make each system's
        /// ground-temperature choice agree with its cooling coil's 12-month WW schedule; then show
        /// the dialog unless `dfault` is true; then, if accepted, rewrite the schedules, update
        /// ground-source coils, clear plant links past the system count, and add or remove default
        /// chillers and boilers. In `whichgroundtemp`, 0 means the 50.0 default schedule and 1 to 3
        /// mean row value−1 of `soilpropsfromweather.meangroundtemps`.
        /// </summary>
        private void activatesimplesystemblast(bool dfault)
        {
            int i, j, k;
            Boolean OKtoggle;

            //Check to see if a uniquely defined set of ground temps are used, if not default to 3
            for (i = 0; i < bld.nsystems; i++)
            {
                // The choice says "default", yet the first month is not 50.0, so the schedule has
                // been changed elsewhere. The code tries to find which of the three
                // ground-temperature rows it matches. Only month 0 is compared with 50.0.
                if (whichgroundtemp[i] == 0)
                {
                    if (bld.systems[i].dsCCoil.WWSched.data[0] != 50.0)
                    {
                        // Holds one flag per ground-temperature row; a flag is 1 when all 12
                        // months of the schedule equal that row.
                        int[] usesys = new int[3];
                        for (j = 0; j < 3; j++)
                        {
                            // Month 0 is checked first, and only then are months 1 to 11 compared.
                            if (bld.systems[i].dsCCoil.WWSched.data[0] == soilpropsfromweather.meangroundtemps[j, 0])
                            {
                                bool allmatch = true;
                                for (k = 1; k < 12; k++)
                                {
                                    if (bld.systems[i].dsCCoil.WWSched.data[k] !=
                                        soilpropsfromweather.meangroundtemps[j, k]) allmatch = false;
                                }
                                if (allmatch) usesys[j] = 1;
                            }
                        }

                        // Counts the matching rows. `whichone` ends on the last match, so if rows
                        // 0 and 2 both match, row 2 wins and the choice becomes 3.
                        int concount = 0;
                        int whichone = -1;
                        for (j = 0; j < 3; j++)
                        {
                            if (usesys[j] > 0)
                            {
                                concount = concount + 1;
                                whichone = j;
                            }
                        }

                        if (concount > 0)
                        {
                            whichgroundtemp[i] = whichone + 1;
                        }

                        // When no row matches, the choice stays 0. The changed schedule is then
                        // overwritten with 50.0 if the dialog is accepted.
                        if (concount == 0)
                        {
                            whichgroundtemp[i] = 0;
                        }
                    }
                }

                // This block runs after the one above, on the value that block may have just set.
                // A value set there came from a row whose month 0 equals the schedule, so this
                // block leaves it alone. It acts only on an older nonzero choice.
                if (whichgroundtemp[i] > 0)
                {
                    // Only month 0 is compared. If it agrees with the chosen row, the choice is
                    // kept even when later months differ.
                    if (bld.systems[i].dsCCoil.WWSched.data[0] !=
                        soilpropsfromweather.meangroundtemps[whichgroundtemp[i] - 1, 0])
                    {
                        // This repeats the 12-month match above, so an outdated choice is moved to
                        // the last row the schedule fully matches.
                        int[] usesys = new int[3];
                        for (j = 0; j < 3; j++)
                        {
                            if (bld.systems[i].dsCCoil.WWSched.data[0] == soilpropsfromweather.meangroundtemps[j, 0])
                            {
                                bool allmatch = true;
                                for (k = 1; k < 12; k++)
                                {
                                    if (bld.systems[i].dsCCoil.WWSched.data[k] !=
                                        soilpropsfromweather.meangroundtemps[j, k]) allmatch = false;
                                }
                                if (allmatch) usesys[j] = 1;
                            }
                        }

                        int concount = 0;
                        int whichone = -1;
                        for (j = 0; j < 3; j++)
                        {
                            if (usesys[j] > 0)
                            {
                                concount = concount + 1;
                                whichone = j;
                            }
                        }

                        if (concount > 0)
                        {
                            whichgroundtemp[i] = whichone + 1;
                        }

                        if (concount == 0)
                        {
                            // With no row matching, the choice falls back to 0, the 50.0 default.
                            whichgroundtemp[i] = 0;
                        }
                    }
                }
            }
            // The dialog gets the system and zone names, the systems, their counts, a literal 0,
            // this form's size and the current ground-temperature choices.
            SimpleSystemTypeForm dlg = new SimpleSystemTypeForm();

            dlg.SetData (bld.snames, bld.znames, bld.systems, bld.nzones, bld.nsystems, 0, Size, whichgroundtemp);

            //This determines whether or not to default to prevent showing the dialog
            OKtoggle = false;
            // With `dfault` set, the dialog is never shown. Its data are read back anyway, and
            // `OKtoggle` makes the code below treat that as acceptance.
            if (dfault == true)
            {
                OKtoggle = true;
            }
            else
            {
                dlg.Activate();
                dlg.Focus();
                dlg.ShowDialog();
            }

            // Results are applied only if the user pressed OK or defaults were requested.
            // Otherwise `bld` and `madechanges` are left as they were.
            if (dlg.OKtoggle == true || OKtoggle == true)
            {
                // The dialog's systems array and ground-temperature choices replace the form's
                // own. The loop below needs both to agree in length with `bld.nsystems`.
                bld.systems = dlg.GetData();
                whichgroundtemp = dlg.GetData2();

                // Each system's 12-month WW schedule is rebuilt from its ground-temperature
                // choice. This is why the matching above runs before the dialog: the dialog then
                // starts from the choice that fits the current schedule.
                for (i = 0; i < bld.nsystems; i++)
                {
                    // Choice 0 fills all 12 months with 50.0.
                    if (whichgroundtemp[i] == 0)
                    {
                        for (j = 0; j < 12; j++)
                            bld.systems[i].dsCCoil.WWSched.data[j] = 50.0;
                    }
                    else
                    {
                        // `runvar` counts the months whose ground temperature is exactly 0.0. Only
                        // a full count of 12 means the whole row is empty.
                        int runvar = 0;
                        for (j = 0; j < 12; j++)
                        {
                            if (soilpropsfromweather.meangroundtemps[whichgroundtemp[i] - 1, j] == 0.0) runvar = runvar + 1;
                        }

                        // A row of all zeros is treated as having no data, so the 50.0 default is
                        // used instead. A row with even one nonzero month is copied as it is,
                        // zeros included.
                        if (runvar == 12)
                        {
                            for (j = 0; j < 12; j++)
                                bld.systems[i].dsCCoil.WWSched.data[j] = 50.0;
                        }
                        else
                        {
                            // Copies the chosen row, row whichgroundtemp−1, month by month into
                            // the schedule.
                            for (j = 0; j < 12; j++)
                                bld.systems[i].dsCCoil.WWSched.data[j] =
                                    soilpropsfromweather.meangroundtemps[whichgroundtemp[i] - 1, j];
                        }
                    }
                    // For ground-source cooling coils, `alphas[0]` is set to the soil diffusivity
                    // from the weather data. Other coil types keep their value.
                    if (bld.systems[i].dsCCoil.coilType == (int)ConstantsWindow.iCoolingCoils.GroundSource)
                    {
                        if (bld.systems[i].dsCCoil.vgshpcoeff.alphas[0] != soilpropsfromweather.diffusivity)
                            bld.systems[i].dsCCoil.vgshpcoeff.alphas[0] = soilpropsfromweather.diffusivity;
                    }
                }

                //Eliminate any possible plant to system connections
                for (i = 0; i < bld.nplants; i++)
                {
                    // Only connection slots 0 to 9 are looked at here. Slots from `bld.nsystems`
                    // up to 9 are set false, so a plant keeps no link to a system index that no
                    // longer exists. If there are more than 10 systems, this clears nothing.
                    for (j = 0; j < 10; j++)
                    {
                        if (j >= bld.nsystems) bld.plants[i].PtoS.SystemConnect[j] = false;
                    }
                }

                // For each plant, each system it is connected to is checked in turn, adding or
                // removing a default chiller and boiler. A system's effect therefore depends on
                // what earlier systems in the loop already did to the same plant.
                for (i = 0; i < bld.nplants; i++)
                {
                    for (j = 0; j < bld.nsystems; j++)
                    {
                        if (bld.plants[i].PtoS.SystemConnect[j])
                        {

                            //If any systems have cooling and there's no chiller defined, add one by default
                            if ((bld.systems[j]).dsCCoil.coilType == (int)ConstantsWindow.iCoolingCoils.ChilledWater && (bld.plants[i]).dpChillers.nChillers == 0)
                            {
                                // The chiller count is written in two places, `dpChillers` and
                                // `dpParms`, and both are kept equal here and wherever it is
                                // reset.
                                bld.plants[i].dpChillers.nChillers = 1;
                                bld.plants[i].dpParms.nChillers = 1;
                                bld.plants[i].dpChillers.IndChiller[0].chillerType = 1;  //water-cooled
                                bld.plants[i].dpChillers.IndChiller[0].compressortype = 4; //reciprocating
                                // Heat-rejection Value[2] is the system's SetPoint[1] minus its
                                // supply temperature difference minus 10. For example, a set point
                                // of 75 and a difference of 20 give 45.
                                bld.plants[i].dpChillers.IndChiller[0].chHeatRej.Value[2] =
                                    bld.systems[j].dsAirSys.Air1.SetPoint[1] - bld.systems[j].dsAirSys.SupplyTempDiff -
                                    10.0;
                                // Capacity is 12000 times the building tonnage (12000 Btu/h per
                                // ton of refrigeration). For example, 50 tons gives 600000.
                                bld.plants[i].dpChillers.IndChiller[0].Value[1] = 12000.0 * bld.tons;
                                bld.plants[i].dpChillers.IndChiller[0].chHeatRej.KWTonValue[3] = 0.075;
                                bld.plants[i].dpChillers.IndChiller[0].chDrive.driveType = 0; //electric motor driven
                                bld.plants[i].dpChillers.IndChiller[0].chHeatRej.heatrejType = 0; //open single speed
                                bld.plants[i].dpChillers.IndChiller[0].chHeatRej.KWTonValue[0] = 1.0;
                            }

                            //If all the systems don't have cooling and a chiller is defined, reset to 0
                            if ((bld.systems[j]).dsCCoil.coilType != (int)ConstantsWindow.iCoolingCoils.ChilledWater && (bld.plants[i]).dpChillers.nChillers > 0 && !anycooling(i))
                            {
                                bld.plants[i].dpChillers.nChillers = 0;
                                bld.plants[i].dpParms.nChillers = 0;
                            }

                            //If any systems have heating and there's no boiler defined, add one by default
                            if ((bld.plants[i]).dpBoilers.nBoilers == 0)
                            {
                                // The coil that decides boiler need depends on the air-system
                                // index. Indices 0, 1, 8 and 9 use the heating coil (`dsHCoil`);
                                // 2–7 and 10–14 use the reheat coil (`dsRHCoil`). A coil type of 2
                                // or more adds one boiler. An index outside 0–14 never adds one.
                                if ((bld.systems[j]).dsAirSys.systemIndex == 0)
                                {
                                    if ((bld.systems[j]).dsHCoil.coilType >= 2)
                                    {
                                        bld.plants[i].dpBoilers.nBoilers = 1;
                                        bld.plants[i].dpParms.nBoilers = 1;
                                    }
                                }
                                else if ((bld.systems[j]).dsAirSys.systemIndex == 1)
                                {
                                    if ((bld.systems[j]).dsHCoil.coilType >= 2)
                                    {
                                        bld.plants[i].dpBoilers.nBoilers = 1;
                                        bld.plants[i].dpParms.nBoilers = 1;
                                    }
                                }
                                else if ((bld.systems[j]).dsAirSys.systemIndex == 2)
                                {
                                    if ((bld.systems[j]).dsRHCoil.coilType >= 2)
                                    {
                                        bld.plants[i].dpBoilers.nBoilers = 1;
                                        bld.plants[i].dpParms.nBoilers = 1;
                                    }
                                }
                                else if ((bld.systems[j]).dsAirSys.systemIndex == 3)
                                {
                                    if ((bld.systems[j]).dsRHCoil.coilType >= 2)
                                    {
                                        bld.plants[i].dpBoilers.nBoilers = 1;
                                        bld.plants[i].dpParms.nBoilers = 1;
                                    }
                                }
                                else if ((bld.systems[j]).dsAirSys.systemIndex == 4)
                                {
                                    if ((bld.systems[j]).dsRHCoil.coilType >= 2)
                                    {
                                        bld.plants[i].dpBoilers.nBoilers = 1;
                                        bld.plants[i].dpParms.nBoilers = 1;
                                    }
                                }
                                else if ((bld.systems[j]).dsAirSys.systemIndex == 5)
                                {
                                    if ((bld.systems[j]).dsRHCoil.coilType >= 2)
                                    {
                                        bld.plants[i].dpBoilers.nBoilers = 1;
                                        bld.plants[i].dpParms.nBoilers = 1;
                                    }
                                }
                                else if ((bld.systems[j]).dsAirSys.systemIndex == 6)
                                {
                                    if ((bld.systems[j]).dsRHCoil.coilType >= 2)
                                    {
                                        bld.plants[i].dpBoilers.nBoilers = 1;
                                        bld.plants[i].dpParms.nBoilers = 1;
                                    }
                                }
                                else if ((bld.systems[j]).dsAirSys.systemIndex == 7)
                                {
                                    if ((bld.systems[j]).dsRHCoil.coilType >= 2)
                                    {
                                        bld.plants[i].dpBoilers.nBoilers = 1;
                                        bld.plants[i].dpParms.nBoilers = 1;
                                    }
                                }
                                else if ((bld.systems[j]).dsAirSys.systemIndex == 8)
                                {
                                    // Indices 8 and 9 go back to the main heating coil, like 0 and
                                    // 1.
                                    if ((bld.systems[j]).dsHCoil.coilType >= 2)
                                    {
                                        bld.plants[i].dpBoilers.nBoilers = 1;
                                        bld.plants[i].dpParms.nBoilers = 1;
                                    }
                                }
                                else if ((bld.systems[j]).dsAirSys.systemIndex == 9)
                                {
                                    if ((bld.systems[j]).dsHCoil.coilType >= 2)
                                    {
                                        bld.plants[i].dpBoilers.nBoilers = 1;
                                        bld.plants[i].dpParms.nBoilers = 1;
                                    }
                                }
                                else if ((bld.systems[j]).dsAirSys.systemIndex == 10)
                                {
                                    // Indices 10 to 14 use the reheat coil, like 2 to 7.
                                    if ((bld.systems[j]).dsRHCoil.coilType >= 2)
                                    {
                                        bld.plants[i].dpBoilers.nBoilers = 1;
                                        bld.plants[i].dpParms.nBoilers = 1;
                                    }
                                }
                                else if ((bld.systems[j]).dsAirSys.systemIndex == 11)
                                {
                                    if ((bld.systems[j]).dsRHCoil.coilType >= 2)
                                    {
                                        bld.plants[i].dpBoilers.nBoilers = 1;
                                        bld.plants[i].dpParms.nBoilers = 1;
                                    }
                                }
                                else if ((bld.systems[j]).dsAirSys.systemIndex == 12)
                                {
                                    if ((bld.systems[j]).dsRHCoil.coilType >= 2)
                                    {
                                        bld.plants[i].dpBoilers.nBoilers = 1;
                                        bld.plants[i].dpParms.nBoilers = 1;
                                    }
                                }
                                else if ((bld.systems[j]).dsAirSys.systemIndex == 13)
                                {
                                    if ((bld.systems[j]).dsRHCoil.coilType >= 2)
                                    {
                                        bld.plants[i].dpBoilers.nBoilers = 1;
                                        bld.plants[i].dpParms.nBoilers = 1;
                                    }
                                }
                                else if ((bld.systems[j]).dsAirSys.systemIndex == 14)
                                {
                                    if ((bld.systems[j]).dsRHCoil.coilType >= 2)
                                    {
                                        bld.plants[i].dpBoilers.nBoilers = 1;
                                        bld.plants[i].dpParms.nBoilers = 1;
                                    }
                                }

                                // A newly added boiler is sized at 12000 times the tonnage. This
                                // sits inside the no-boiler branch, so an existing boiler's
                                // capacity is never changed here.
                                if ((bld.plants[i]).dpBoilers.nBoilers == 1)
                                {
                                    bld.plants[i].dpBoilers.IndBoiler[0].Value[1] = bld.tons * 12000.0;
                                }
                            }

                            //If all the systems don't have heating and a boiler is defined, reset to 0
                            if ((bld.plants[i]).dpBoilers.nBoilers != 0 && !anyheating(i))
                            {
                                // Uses the same index-to-coil rule as the add branch, with the
                                // opposite test (coil type below 2).
                                if ((bld.systems[j]).dsAirSys.systemIndex == 0)
                                {
                                    if ((bld.systems[j]).dsHCoil.coilType < 2)
                                    {
                                        bld.plants[i].dpBoilers.nBoilers = 0;
                                        bld.plants[i].dpParms.nBoilers = 0;
                                    }
                                }
                                else if ((bld.systems[j]).dsAirSys.systemIndex == 1)
                                {
                                    if ((bld.systems[j]).dsHCoil.coilType < 2)
                                    {
                                        bld.plants[i].dpBoilers.nBoilers = 0;
                                        bld.plants[i].dpParms.nBoilers = 0;
                                    }
                                }
                                else if ((bld.systems[j]).dsAirSys.systemIndex == 2)
                                {
                                    if ((bld.systems[j]).dsRHCoil.coilType < 2)
                                    {
                                        bld.plants[i].dpBoilers.nBoilers = 0;
                                        bld.plants[i].dpParms.nBoilers = 0;
                                    }
                                }
                                else if ((bld.systems[j]).dsAirSys.systemIndex == 3)
                                {
                                    if ((bld.systems[j]).dsRHCoil.coilType < 2)
                                    {
                                        bld.plants[i].dpBoilers.nBoilers = 0;
                                        bld.plants[i].dpParms.nBoilers = 0;
                                    }
                                }
                                else if ((bld.systems[j]).dsAirSys.systemIndex == 4)
                                {
                                    if ((bld.systems[j]).dsRHCoil.coilType < 2)
                                    {
                                        bld.plants[i].dpBoilers.nBoilers = 0;
                                        bld.plants[i].dpParms.nBoilers = 0;
                                    }
                                }
                                else if ((bld.systems[j]).dsAirSys.systemIndex == 5)
                                {
                                    if ((bld.systems[j]).dsRHCoil.coilType < 2)
                                    {
                                        bld.plants[i].dpBoilers.nBoilers = 0;
                                        bld.plants[i].dpParms.nBoilers = 0;
                                    }
                                }
                                else if ((bld.systems[j]).dsAirSys.systemIndex == 6)
                                {
                                    if ((bld.systems[j]).dsRHCoil.coilType < 2)
                                    {
                                        bld.plants[i].dpBoilers.nBoilers = 0;
                                        bld.plants[i].dpParms.nBoilers = 0;
                                    }
                                }
                                else if ((bld.systems[j]).dsAirSys.systemIndex == 7)
                                {
                                    if ((bld.systems[j]).dsRHCoil.coilType < 2)
                                    {
                                        bld.plants[i].dpBoilers.nBoilers = 0;
                                        bld.plants[i].dpParms.nBoilers = 0;
                                    }
                                }
                                else if ((bld.systems[j]).dsAirSys.systemIndex == 8)
                                {
                                    if ((bld.systems[j]).dsHCoil.coilType < 2)
                                    {
                                        bld.plants[i].dpBoilers.nBoilers = 0;
                                        bld.plants[i].dpParms.nBoilers = 0;
                                    }
                                }
                                else if ((bld.systems[j]).dsAirSys.systemIndex == 9)
                                {
                                    if ((bld.systems[j]).dsHCoil.coilType < 2)
                                    {
                                        bld.plants[i].dpBoilers.nBoilers = 0;
                                        bld.plants[i].dpParms.nBoilers = 0;
                                    }
                                }
                                else if ((bld.systems[j]).dsAirSys.systemIndex == 10)
                                {
                                    if ((bld.systems[j]).dsRHCoil.coilType < 2)
                                    {
                                        bld.plants[i].dpBoilers.nBoilers = 0;
                                        bld.plants[i].dpParms.nBoilers = 0;
                                    }
                                }
                                else if ((bld.systems[j]).dsAirSys.systemIndex == 11)
                                {
                                    if ((bld.systems[j]).dsRHCoil.coilType < 2)
                                    {
                                        bld.plants[i].dpBoilers.nBoilers = 0;
                                        bld.plants[i].dpParms.nBoilers = 0;
                                    }
                                }
                                else if ((bld.systems[j]).dsAirSys.systemIndex == 12)
                                {
                                    if ((bld.systems[j]).dsRHCoil.coilType < 2)
                                    {
                                        bld.plants[i].dpBoilers.nBoilers = 0;
                                        bld.plants[i].dpParms.nBoilers = 0;
                                    }
                                }
                                else if ((bld.systems[j]).dsAirSys.systemIndex == 13)
                                {
                                    if ((bld.systems[j]).dsRHCoil.coilType < 2)
                                    {
                                        bld.plants[i].dpBoilers.nBoilers = 0;
                                        bld.plants[i].dpParms.nBoilers = 0;
                                    }
                                }
                                else if ((bld.systems[j]).dsAirSys.systemIndex == 14)
                                {
                                    if ((bld.systems[j]).dsRHCoil.coilType < 2)
                                    {
                                        bld.plants[i].dpBoilers.nBoilers = 0;
                                        bld.plants[i].dpParms.nBoilers = 0;
                                    }
                                }
                            }
                        }
                    }
                }
                // `madechanges` is set only on the accepted path, even if no value above actually
                // changed.
                madechanges = true;
            }
        }
        #endregion

        /// <summary>
        /// Returns true if any system connected to plant `p` has a chilled-water cooling coil. Only
        /// system indices below `bld.nsystems` are checked, so stale connection flags past that
        /// count are ignored.
        /// </summary>
        private bool anycooling(int p)
        {
            for (int s = 0; s < bld.nsystems; s++)
            {
                if (bld.plants[p].PtoS.SystemConnect[s] && (bld.systems[s]).dsCCoil.coilType == (int)ConstantsWindow.iCoolingCoils.ChilledWater) return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true if any system connected to plant `p` has a heating coil of type 2 or more,
        /// using the same rule as the boiler branches for picking the heating or reheat coil by
        /// air-system index.
        /// </summary>
        private bool anyheating(int p)
        {
            for (int s = 0; s < bld.nsystems; s++)
            {
                // Systems not linked to this plant are skipped before their coils are read.
                if (!bld.plants[p].PtoS.SystemConnect[s]) continue;
                var idx = (bld.systems[s]).dsAirSys.systemIndex;
                // Indices 0, 1, 8 and 9 are judged by the main heating coil.
                if ((idx == 0 || idx == 1 || idx == 8 || idx == 9) && (bld.systems[s]).dsHCoil.coilType >= 2) return true;
                // The other indices from 2 to 14 are judged by the reheat coil. An index outside
                // 0–14 never counts as heating.
                if (idx >= 2 && idx <= 14 && idx != 8 && idx != 9 && (bld.systems[s]).dsRHCoil.coilType >= 2) return true;
            }
            return false;
        }

        #region ACTIVATE SYSTEM BLAST
        /// <summary>
        /// Edits the full system list through SystemListForm1, which gets the whole building and
        /// the soil data. When accepted, the system count, systems, names and plants are all
        /// replaced from the dialog. Plant links past the new count are cleared and default
        /// chillers are added or removed. Unlike the simple editor, this path does not touch
        /// boilers or ground-temperature schedules.
        /// </summary>
        private void activatesystemblast(bool dfault)
        {
            int i, j;
            Boolean OKtoggle;
            SystemListForm1 slf1 = new SystemListForm1();

            // The dialog gets the building object itself, not separate arrays, along with this
            // form's size and the soil properties from the weather data.
            slf1.SetData(bld, Size, soilpropsfromweather);

            //This determines whether or not to default to prevent showing the dialog
            OKtoggle = false;
            // As in the simple editor, `dfault` reads the dialog's data back without showing it
            // and treats that as acceptance.
            if (dfault == true)
            {
                OKtoggle = true;
            }
            else
            {
                slf1.Activate();
                slf1.Focus();
                slf1.ShowDialog();
            }

            if (slf1.OKtoggle == true || OKtoggle == true)
            {
                // The new system count is read first, since the loops below use it to bound the
                // systems array and to decide which plant links to clear.
                bld.nsystems = slf1.GetData1();
                bld.systems = slf1.GetData2();
                bld.snames = slf1.GetData3();
                // `bld.nplants` is not read back from the dialog. The plant loops below use the
                // current count with the returned plants array, so the array must have at least
                // that many entries.
                bld.plants = slf1.GetData4();

                // Connection slots 0 to 49 are checked here, and any slot at or past the system
                // count is set false.
                for (i = 0; i < bld.nplants; i++)
                {
                    for (j = 0; j < 50; j++)
                    {
                        if (j >= bld.nsystems) //counts number of systems
                        {
                            bld.plants[i].PtoS.SystemConnect[j] = false;
                        }
                    }
                }

                for (i = 0; i < bld.nplants; i++)
                {
                    // Only links below the new system count are looked at, and these are the ones
                    // the dialog returned.
                    for (j = 0; j < bld.nsystems; j++)
                    {
                        if (bld.plants[i].PtoS.SystemConnect[j] == true)
                        {

                            //If any systems have cooling and there's no chiller defined, add one by default
                            if ((bld.systems[j]).dsCCoil.coilType == (int)ConstantsWindow.iCoolingCoils.ChilledWater && (bld.plants[i]).dpChillers.nChillers == 0)
                            {
                                bld.plants[i].dpParms.nChillers = 1;
                                bld.plants[i].dpChillers.nChillers = 1;
                                bld.plants[i].dpChillers.IndChiller[0].chillerType = 1;  //water-cooled
                                bld.plants[i].dpChillers.IndChiller[0].compressortype = 4; //reciprocating
                                // The same derivation as the simple editor: set point minus supply
                                // temperature difference minus 10, so a set point of 75 with a
                                // difference of 20 gives 45.
                                bld.plants[i].dpChillers.IndChiller[0].chHeatRej.Value[2] =
                                    bld.systems[j].dsAirSys.Air1.SetPoint[1] - bld.systems[j].dsAirSys.SupplyTempDiff -
                                    10.0;
                                bld.plants[i].dpChillers.IndChiller[0].Value[1] = 12000.0 * bld.tons;
                                bld.plants[i].dpChillers.IndChiller[0].chHeatRej.KWTonValue[3] = 0.075;
                                bld.plants[i].dpChillers.IndChiller[0].chDrive.driveType = 0; //electric motor driven
                                bld.plants[i].dpChillers.IndChiller[0].chHeatRej.heatrejType = 0; //open single speed
                                bld.plants[i].dpChillers.IndChiller[0].chHeatRej.KWTonValue[0] = 1.0;
                            }

                            //If all the systems don't have cooling and a chiller is defined, reset to 0
                            if ((bld.systems[j]).dsCCoil.coilType != (int)ConstantsWindow.iCoolingCoils.ChilledWater && (bld.plants[i]).dpChillers.nChillers > 0 && !anycooling(i))
                            {
                                bld.plants[i].dpParms.nChillers = 0;
                                bld.plants[i].dpChillers.nChillers = 0;
                            }
                        }
                    }
                }
                // `madechanges` is set only when the dialog result was accepted.
                madechanges = true;
            }
        }
        #endregion

        #region THERMOSTAT FUNCTIONS
        /// <summary>
        /// Builds a daily schedule for a fan that runs within one day. `limits` holds the end hour
        /// of each segment and `vals` holds the value used up to that hour. `nlimits` says how many
        /// segments are used, and unused slots stay 0. For example, start 7 and stop 18 give limits
        /// 7, 18, 24 with values unoccupied, occupied, unoccupied. Hours are rounded by
        /// Convert.ToInt32, which rounds halves to even (6.5 gives 6, 7.5 gives 8).
        /// </summary>
        private convthermostat compfan1(double fanstart, double fanstop, double valocc, double valunocc)
        {
            int nlimits = 3;
            int v1 = 0;
            int v2 = 0;
            int v3 = 0;
            double v1occ = 0;
            double v2occ = 0;
            double v3occ = 0;
            // A stop before hour 24 means the fan turns off during the day, which gives a trailing
            // unoccupied segment.
            if (fanstop < 24.0)
            {
                // A start at hour 0 means the day opens occupied. For example, stop 18 gives two
                // segments: occupied until hour 18, then unoccupied until 24.
                if (fanstart == 0.0)
                {
                    nlimits = 2;
                    v1 = Convert.ToInt32(fanstop);
                    v2 = 24;
                    v1occ = valocc;
                    v2occ = valunocc;
                    v3 = 0;
                    v3occ = 0;
                }
                else
                {
                    // A start after midnight gives three segments: unoccupied until the start,
                    // occupied until the stop, then unoccupied until 24.
                    nlimits = 3;
                    v1 = Convert.ToInt32(fanstart);
                    v2 = Convert.ToInt32(fanstop);
                    v3 = 24;
                    v1occ = valunocc;
                    v2occ = valocc;
                    v3occ = valunocc;
                }
            }
            else
            {
                // A stop at or after hour 24 means the fan stays on to the end of the day.
                if (fanstart == 0.0)
                {
                    // Start 0 with stop 24 or later gives one occupied segment covering the whole
                    // day.
                    nlimits = 1;
                    v1 = 24;
                    v1occ = valocc;
                    v2 = 0;
                    v2occ = 0;
                    v3 = 0;
                    v3occ = 0;
                }
                else
                {
                    // A later start with a stop at 24 or later gives two segments: unoccupied
                    // until the start, then occupied until 24.
                    nlimits = 2;
                    v1 = Convert.ToInt32(fanstart);
                    v2 = 24;
                    v1occ = valunocc;
                    v2occ = valocc;
                    v3 = 0;
                    v3occ = 0;
                }
            }

            // All three slots are written whatever `nlimits` is. Readers of the result must rely
            // on `nlimits`, not on zero entries.
            convthermostat th = new convthermostat();
            th.nlimits = nlimits;
            th.limits[0] = v1;
            th.limits[1] = v2;
            th.limits[2] = v3;
            th.vals[0] = v1occ;
            th.vals[1] = v2occ;
            th.vals[2] = v3occ;

            return th;
        }

        /// <summary>
        /// Builds a schedule for a fan period that wraps past midnight, with the stop hour before
        /// the start hour. The day is occupied until the stop, unoccupied until the start, then
        /// occupied again until 24. For example, start 20 and stop 6 give limits 6, 20, 24 with
        /// values occupied, unoccupied, occupied. The branches of compfan1 are not used here, so a
        /// stop of 0 still yields a first segment ending at hour 0.
        /// </summary>
        private convthermostat compfan2(double fanstart, double fanstop, double valocc, double valunocc)
        {
            int nlimits = 3;
            int v1 = 0;
            int v2 = 0;
            int v3 = 0;
            double v1occ = 0;
            double v2occ = 0;
            double v3occ = 0;

            // The count is always three, since a wrapped period splits the day into three parts.
            nlimits = 3;
            v1 = Convert.ToInt32(fanstop);
            v2 = Convert.ToInt32(fanstart);
            v3 = 24;
            v1occ = valocc;
            v2occ = valunocc;
            v3occ = valocc;

            // Packs the three limits and values into a new schedule object, in the same layout
            // compfan1 uses.
            convthermostat th = new convthermostat();
            th.nlimits = nlimits;
            th.limits[0] = v1;
            th.limits[1] = v2;
            th.limits[2] = v3;
            th.vals[0] = v1occ;
            th.vals[1] = v2occ;
            th.vals[2] = v3occ;

            return th;
        }
        #endregion
    }
}
