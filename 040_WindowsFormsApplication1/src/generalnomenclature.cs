/*
 * Builds the object names for one air system by joining a system number and five zone names into
 * fixed text patterns, and keeps them in public string fields and arrays for other code to read.
 * Three setup methods, one for each system layout, fill the same fields. Each starts by copying
 * five zone names and deriving the air-loop and supply-path base names, and builds every other
 * name from those two plus a zone name. Private counts set how many slots each loop writes;
 * nothing changes them, so the remaining array slots stay null. A setup call overwrites only the
 * fields its own layout names, so values from an earlier call on the same object stay in any field
 * the later call skips.
 */
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// One instance holds one system's names at a time; calling a setup method again with another
    /// system number replaces the names that method writes.
    /// </summary>
    public class generalnomenclature
    {
        /// <summary>
        /// Filled by every setup method from the first five caller-supplied zone names, and every
        /// per-zone name below starts with one of them; a null zone name concatenates as an empty
        /// string, so its names begin with a space.
        /// </summary>
        public string[] zonenames = new string[5];

        /// <summary>
        /// Each array here is paired with a private count that sets how many leading slots a setup
        /// loop fills, one in this case, numbered from 1, e.g. "Air Loop 2 Availability List 1";
        /// the array length of 10 is the ceiling for that count.
        /// </summary>
        public string[] availabilitylistnames = new string[10];
        private int numavaillists = 1;

        public string[] branchlistnames = new string[10];
        private int numbranchlists = 1;

        public string[] availabilitymanagernames = new string[10];
        private int nummanagerlists = 1;

        public string[] airloopbranchnames = new string[10];
        private int numairloopbranches = 1;

        public string[] zoneloopbranchnames = new string[10];
        private int numzoneloopbranches = 1;

        /// <summary>
        /// Set to "Air Loop " plus the system number, e.g. 2 gives "Air Loop 2"; it is the prefix
        /// of every loop-level name, so it must be assigned before those loops run.
        /// </summary>
        public string airloopname;
        /// <summary>
        /// "Supply Path " plus the system number; it prefixes the path-level names and sits between
        /// the zone name and the suffix in every per-zone name.
        /// </summary>
        public string supplypathname;

        /// <summary>
        /// All three setup methods set dxunitname and coolingcoilname; only the heat pump method
        /// sets dxheatingcoilname and supplementalheatingcoil, so those stay null after the other
        /// two methods.
        /// </summary>
        public string dxunitname;
        public string coolingcoilname;
        public string dxheatingcoilname;
        public string supplementalheatingcoil;
        public string[] fannames = new string[10];
        private int numfans = 1;
        public string[] setpointmanagernames = new string[10];
        private int nsetpointmanagers = 1;
        public string[] airloopnodelistnames = new string[10];
        private int nairloopnodelists = 1;

        public string[] oanodelistnames = new string[10];
        private int noanodelists = 1;

        public string[] zoneloopnodelistnames = new string[10];
        /// <summary>
        /// Counts of 5 walk zonenames and the length-5 per-zone arrays index for index, so raising
        /// one above 5 makes its loop read past the end and throw IndexOutOfRangeException.
        /// </summary>
        private int nzoneloopnodelists = 5;
        /// <summary>
        /// Thermostat names come from the zone name alone, so they come out the same whatever the
        /// system number.
        /// </summary>
        public string[] thermostatnames = new string[5];
        /// <summary>
        /// Has 40 slots, but the meaning of an index depends on which setup method ran: terminal
        /// reheat and heat pump fill 0–24, VAV fills 0–33, and the per-zone groups start at
        /// different offsets, so a reader must use the layout of the method that was called.
        /// </summary>
        public string[] nodenames = new string[40];

        public string[] thermostatsetpointnames = new string[5];
        /// <summary>
        /// The thermostat-setpoint loops use a literal 3 rather than this field, so the two have to
        /// be kept equal by hand.
        /// </summary>
        private int nthermostatsetpoints = 3;

        public string[] equipmentlistnames = new string[5];
        private int nequipmentlistnames = 5;

        /// <summary>
        /// Only the VAV method sets this, e.g. "Air Loop 2 Heating Coil".
        /// </summary>
        public string airloopheatername;

        public string supplysplittername;

        public string[] adunames = new string[5];
        /// <summary>
        /// Five each, one per zone, for the same reason as the zone node-list count.
        /// </summary>
        private int nadunames = 5;
        public string[] aduterminalnames = new string[5];
        private int naduterminals = 5;
        public string[] rhcoilnames = new string[5];
        private int nrhcoils = 5;

        private int nzones;

        public string[] oasystemnames = new string[10];
        private int noasystems = 1;
        public string[] oaeqlistnames = new string[10];
        private int noaeqlists = 1;
        public string[] oacontrollistnames = new string[10];
        private int noacontrollists = 1;
        public string[] oacontrolname = new string[10];
        private int noacontrols = 1;
        public string[] oamixingboxnames = new string[10];
        private int noamixingboxes = 1;
        /// <summary>
        /// Nothing assigns this, so it keeps its default of 0: the condenser-node loops in the VAV
        /// and heat pump methods run zero times and condensernodenames stays all null.
        /// </summary>
        private int ncondensernodes;
        public string[] condensernodenames = new string[10];

        /// <summary>
        /// Only the terminal reheat method sets these two, e.g. "Supply Path 2 Return Path" and
        /// "Supply Path 2 Mixer".
        /// </summary>
        public string returnpathname;
        public string supplymixername ;

        public string[] masetpointmgrnames = new string[10];
        /// <summary>
        /// One mixed-air setpoint manager name; the VAV and heat pump methods write it.
        /// </summary>
        int nmixedairsetpointmanagers=1;

        /// <summary>
        /// Names a terminal-reheat layout with no outside-air system and fills nodenames 0–24.
        /// inzonenames must have at least five entries or the copy throws IndexOutOfRangeException,
        /// and a null array throws NullReferenceException; entries past the fifth are ignored.
        /// </summary>
        public void setupnomenclaturetermreheat(int systemnumber,
            string[] inzonenames)
        {
            // Copies element references into the class's own array, so later changes to the
            // caller's array do not reach zonenames.
            for (int izone = 0; izone < 5; izone++)
            {
                zonenames[izone] = inzonenames[izone];
            }

            // Concatenating an int uses its text form, so systemnumber 3 gives "Air Loop 3" and -1
            // gives "Air Loop -1".
            airloopname = "Air Loop " + systemnumber;
            supplypathname = "Supply Path "
                + systemnumber;
            // Built from supplypathname, so this has to come after that assignment.
            returnpathname = supplypathname + " Return Path";
            supplymixername = supplypathname + " Mixer";

            // One counter is shared by every loop below; each loop resets it to 0.
            int i;
            for (i = 0; i < numavaillists; i++)
            {
                availabilitylistnames[i] = airloopname +
                    " Availability List " + (i + 1);
            }

            for (i = 0; i < numbranchlists; i++)
            {
                branchlistnames[i] = airloopname +
                    " Branch List " + (i + 1);
            }

            for (i = 0; i < nummanagerlists; i++)
            {
                availabilitymanagernames[i] = airloopname +
                    " Availability Manager " + (i + 1);
            }

            for (i = 0; i < numairloopbranches; i++)
            {
                airloopbranchnames[i] = airloopname +
                    " Branch " + (i + 1);
            }

            for (i = 0; i < numfans; i++)
            {
                fannames[i] = airloopname +
                    " Fan " + (i + 1);
            }

            dxunitname = airloopname + " DX Cooling Coil System";
            coolingcoilname = airloopname + " Cooling Coil";

            for (i = 0; i < nsetpointmanagers; i++)
            {
                setpointmanagernames[i] = airloopname +
                    " Setpoint Manager " + (i + 1);
            }

            for (i = 0; i < nairloopnodelists; i++)
            {
                airloopnodelistnames[i] = airloopname + " Node List " + (i + 1);
            }

            supplysplittername = supplypathname + " Splitter";

            // A literal 5 matches the five zone names copied above.
            for (i = 0; i < 5; i++)
            {
                thermostatnames[i] = zonenames[i] + " Thermostat";
            }

            for (i = 0; i < 3; i++)
            {
                thermostatsetpointnames[i] = supplypathname +
                    " Thermostat Setpoints " + (i + 1);
            }

            // Example: zone "West", system 2 gives "West Supply Path 2 Equipment List".
            for (i = 0; i < nequipmentlistnames; i++)
            {
                equipmentlistnames[i] = zonenames[i] + " " + supplypathname +
                    " Equipment List";
            }

            for (i = 0; i < nzoneloopnodelists; i++)
            {
                zoneloopnodelistnames[i] = zonenames[i] + " " + supplypathname +
                    " Inlet Node List";
            }

            for (i = 0; i < nadunames; i++)
            {
                adunames[i] = zonenames[i] + " " + supplypathname +
                    " Air Distribution Unit";
            }

            for (i = 0; i < naduterminals; i++)
            {
                aduterminalnames[i] = zonenames[i] + " " + supplypathname +
                    " ADU Terminal";
            }

            for (i = 0; i < nrhcoils; i++)
            {
                rhcoilnames[i] = zonenames[i] + " " + supplypathname +
                    " ADU RHCoil";
            }

            // Layout for this method: 0–1 air-loop inlet and outlet, 2–3 supply-path inlet and
            // outlet, 4 cooling-coil inlet; then for zone k, ADU inlet at 5+k, ADU outlet at 10+k,
            // zone air node at 15+k and zone outlet at 20+k.
            nodenames[0] = airloopname + " Inlet Node";
            nodenames[1] = airloopname + " Outlet Node";
            nodenames[2] = supplypathname + " Inlet Node";
            nodenames[3] = supplypathname + " Outlet Node";
            nodenames[4] = airloopname + " Cooling Coil Inlet Node";
            nodenames[5] = zonenames[0] + " " + supplypathname +
                " ADU Inlet Node";
            nodenames[6] = zonenames[1] + " " + supplypathname +
                " ADU Inlet Node";
            nodenames[7] = zonenames[2] + " " + supplypathname +
                " ADU Inlet Node";
            nodenames[8] = zonenames[3] + " " + supplypathname +
                " ADU Inlet Node";
            nodenames[9] = zonenames[4] + " " + supplypathname +
                " ADU Inlet Node";
            nodenames[10] = zonenames[0] + " " + supplypathname +
                " ADU Outlet Node";
            nodenames[11] = zonenames[1] + " " + supplypathname +
                " ADU Outlet Node";
            nodenames[12] = zonenames[2] + " " + supplypathname +
                " ADU Outlet Node";
            nodenames[13] = zonenames[3] + " " + supplypathname +
                " ADU Outlet Node";
            nodenames[14] = zonenames[4] + " " + supplypathname +
                " ADU Outlet Node";
            // Zone air nodes leave out the supply path name, so their names do not change with the
            // system number.
            nodenames[15] = zonenames[0] + " " + " Air Node";
            nodenames[16] = zonenames[1] + " " + " Air Node";
            nodenames[17] = zonenames[2] + " " + " Air Node";
            nodenames[18] = zonenames[3] + " " + " Air Node";
            nodenames[19] = zonenames[4] + " " + " Air Node";
            nodenames[20] = zonenames[0] + " " + supplypathname +
                " Outlet Node";
            nodenames[21] = zonenames[1] + " " + supplypathname +
                " Outlet Node";
            nodenames[22] = zonenames[2] + " " + supplypathname +
                " Outlet Node";
            nodenames[23] = zonenames[3] + " " + supplypathname +
                " Outlet Node";
            nodenames[24] = zonenames[4] + " " + supplypathname +
                " Outlet Node";
        }

        /// <summary>
        /// Names a VAV reheat layout with an outside-air system, a central heating coil and a node
        /// layout in nodenames 0–33. Same input rules as the terminal reheat method. It leaves
        /// returnpathname and supplymixername untouched, so they keep any earlier values.
        /// </summary>
        public void setupnomenclaturevavreheat(int systemnumber,
            string[] inzonenames)
        {
            for (int izone = 0; izone < 5; izone++)
            {
                zonenames[izone] = inzonenames[izone];
            }

            airloopname = "Air Loop " + systemnumber;
            supplypathname = "Supply Path "
                + systemnumber;
            for (int i = 0; i < numavaillists; i++)
            {
                availabilitylistnames[i] = airloopname +
                    " Availability List " + (i + 1);
            }

            for (int i = 0; i < numbranchlists; i++)
            {
                branchlistnames[i] = airloopname +
                    " Branch List " + (i + 1);
            }

            // Slots 0–3 are the loop and path inlets and outlets, 4–5 the outside-air relief and
            // inlet nodes, 6–8 the cooling-coil, heating-coil and fan inlets.
            nodenames[0] = airloopname + " Inlet Node";
            nodenames[1] = airloopname + " Outlet Node";
            nodenames[2] = supplypathname + " Inlet Node";
            nodenames[3] = supplypathname + " Outlet Node";
            nodenames[4] = airloopname + " OA Sys 1 Relief Air Outlet Node";
            nodenames[5] = airloopname + " OA Sys 1 Outside Air Inlet Node";
            nodenames[6] = airloopname + " Cooling Coil Inlet Node";
            nodenames[7] = airloopname + " Heating Coil Inlet Node";
            nodenames[8] = airloopname + " Supply Fan Inlet Node";
            // For zone k: ADU inlet at 9+k, ADU node at 14+k, ADU outlet at 19+k, zone air node at
            // 24+k, zone outlet at 29+k; zone 4's outlet lands at 33, inside the 40 slots.
            nodenames[9] = zonenames[0] + " " + supplypathname +
                " ADU Inlet Node";
            nodenames[10] = zonenames[1] + " " + supplypathname +
                " ADU Inlet Node";
            nodenames[11] = zonenames[2] + " " + supplypathname +
                " ADU Inlet Node";
            nodenames[12] = zonenames[3] + " " + supplypathname +
                " ADU Inlet Node";
            nodenames[13] = zonenames[4] + " " + supplypathname +
                " ADU Inlet Node";
            nodenames[14] = zonenames[0] + " " + supplypathname +
                " ADU Node";
            nodenames[15] = zonenames[1] + " " + supplypathname +
                " ADU Node";
            nodenames[16] = zonenames[2] + " " + supplypathname +
                " ADU Node";
            nodenames[17] = zonenames[3] + " " + supplypathname +
                " ADU Node";
            nodenames[18] = zonenames[4] + " " + supplypathname +
                " ADU Node";
            nodenames[19] = zonenames[0] + " " + supplypathname +
                " ADU Outlet Node";
            nodenames[20] = zonenames[1] + " " + supplypathname +
                " ADU Outlet Node";
            nodenames[21] = zonenames[2] + " " + supplypathname +
                " ADU Outlet Node";
            nodenames[22] = zonenames[3] + " " + supplypathname +
                " ADU Outlet Node";
            nodenames[23] = zonenames[4] + " " + supplypathname +
                " ADU Outlet Node";
            nodenames[24] = zonenames[0] + " Air Node";
            nodenames[25] = zonenames[1] + " Air Node";
            nodenames[26] = zonenames[2] + " Air Node";
            nodenames[27] = zonenames[3] + " Air Node";
            nodenames[28] = zonenames[4] + " Air Node";
            nodenames[29] = zonenames[0] + " " + supplypathname +
                " Outlet Node";
            nodenames[30] = zonenames[1] + " " + supplypathname +
                    " Outlet Node";
            nodenames[31] = zonenames[2] + " " + supplypathname +
                " Outlet Node";
            nodenames[32] = zonenames[3] + " " + supplypathname +
                " Outlet Node";
            nodenames[33] = zonenames[4] + " " + supplypathname +
                " Outlet Node";

            for (int i = 0; i < nummanagerlists; i++)
            {
                availabilitymanagernames[i] = airloopname +
                    " Availability Manager " + (i + 1);
            }

            for (int i = 0; i < numairloopbranches; i++)
            {
                airloopbranchnames[i] = airloopname +
                    " Branch " + (i + 1);
            }
  
            // The outside-air system, equipment list, control list, control, node list and mixing
            // box loops each write one name, since their counts are 1.
            for (int i = 0; i < noasystems; i++)
            {
                oasystemnames[i] = airloopname +
                    " OA System " + (i + 1);
            }

            for (int i = 0; i < noaeqlists; i++)
            {
                oaeqlistnames[i] = airloopname +
                    " OA System Eq List " + (i + 1);
            }
            
            for (int i = 0; i < noacontrollists; i++)
            {
                oacontrollistnames[i] = airloopname +
                    "OA System Control List " + (i + 1);
            }

            for (int i = 0; i < noacontrols; i++)
            {
                oacontrolname[i] = airloopname +
                "OA System Control " + (i + 1);
            }

            for (int i = 0; i < noanodelists; i++)
            {
                oanodelistnames[i] = airloopname +
                    " OA Node List " + (i + 1);
            }

            for (int i = 0; i < nairloopnodelists; i++)
            {
                airloopnodelistnames[i] = airloopname + " Node List " + (i + 1);
            }

            for (int i = 0; i < noamixingboxes; i++)
            {
                oamixingboxnames[i] = airloopname + " OA Mixing Box " + (i + 1);
            }

            dxunitname = airloopname + " DX Cooling Coil System";
            coolingcoilname = airloopname + " Cooling Coil";
            airloopheatername = airloopname + " Heating Coil";

            for (int i = 0; i < nsetpointmanagers; i++)
            {
                setpointmanagernames[i] = airloopname +
                    " Setpoint Manager " + (i + 1);
            }

            // Runs zero times while ncondensernodes is 0.
            for (int i = 0; i < ncondensernodes; i++)
            {
                condensernodenames[i] = airloopname +
                " Cooling Coil Condenser Node " + (i + 1);
            }

            for (int i = 0; i < numfans; i++)
            {
                fannames[i] = airloopname +
                    " Fan " + (i + 1);
            }

            // Runs after the setpoint loop above and writes the same slots, so whatever this loop
            // builds is the final value.
            for (int i = 0; i < nsetpointmanagers; i++)
            {
                setpointmanagernames[i] = airloopname +
                    " Setpoint Manager " + (i + 1);
            }
            for (int i = 0; i < nmixedairsetpointmanagers; i++)
            {
                masetpointmgrnames[i] = airloopname +
                    " Mixed Air Setpoint Manager" + (i + 1);
            }
 
            supplysplittername = supplypathname + " Splitter";

            // Literal 5 and 3 bounds, as in the terminal reheat method.
            for (int i = 0; i < 5; i++)
            {
                thermostatnames[i] = zonenames[i] + " Thermostat";
            }

            for (int i = 0; i < 3; i++)
            {
                thermostatsetpointnames[i] = supplypathname +
                    " Thermostat Setpoints " + (i + 1);
            }

            for (int i = 0; i < nequipmentlistnames; i++)
            {
                equipmentlistnames[i] = zonenames[i] + " " + supplypathname +
                    " Equipment List";
            }

            // Example: zone "West", system 2 gives "West Supply Path 2 Inlet Node List".
            for (int i = 0; i < nzoneloopnodelists; i++)
            {
                zoneloopnodelistnames[i] = zonenames[i] + " " + supplypathname +
                    " Inlet Node List";
            }

            for (int i = 0; i < nadunames; i++)
            {
                adunames[i] = zonenames[i] + " " + supplypathname +
                    " Air Distribution Unit";
            }

            for (int i = 0; i < naduterminals; i++)
            {
                aduterminalnames[i] = zonenames[i] + " " + supplypathname +
                    " ADU Terminal";
            }

            for (int i = 0; i < nrhcoils; i++)
            {
                rhcoilnames[i] = zonenames[i] + " " + supplypathname +
                    " ADU RHCoil";
            }
        }
        /// <summary>
        /// Names an air-to-air heat pump layout: the same outside-air and loop names as the VAV
        /// method, plus a DX heating coil and a supplemental heating coil, with nodenames 0–24. It
        /// fills equipment lists, zone inlet node lists and ADU names, but not ADU terminal, reheat
        /// coil, airloopheatername, returnpathname or supplymixername, so those keep earlier
        /// values.
        /// </summary>
        public void setupnomenclatureairtoairheatpump(int systemnumber,
            string[] inzonenames)
        {
            for (int izone = 0; izone < 5; izone++)
            {
                zonenames[izone] = inzonenames[izone];
            }

            airloopname = "Air Loop " + systemnumber;
            supplypathname = "Supply Path "
                + systemnumber;
            for (int i = 0; i < numavaillists; i++)
            {
                availabilitylistnames[i] = airloopname +
                    " Availability List " + (i + 1);
            }

            for (int i = 0; i < numbranchlists; i++)
            {
                branchlistnames[i] = airloopname +
                    " Branch List " + (i + 1);
            }

            // Slots 0–9 are loop-level nodes, ending with the supplemental heating coil inlet at
            // 9.
            nodenames[0] = airloopname + " Inlet Node";
            nodenames[1] = airloopname + " Outlet Node";
            nodenames[2] = supplypathname + " Inlet Node";
            nodenames[3] = supplypathname + " Outlet Node";
            nodenames[4] = airloopname + " OA Sys 1 Relief Air Outlet Node";
            nodenames[5] = airloopname + " OA Sys 1 Outside Air Inlet Node";
            nodenames[6] = airloopname + " Cooling Coil Inlet Node";
            nodenames[7] = airloopname + " Heating Coil Inlet Node";
            nodenames[8] = airloopname + " Supply Fan Inlet Node";
            nodenames[9] = airloopname + " Supplemental Heating Coil Inlet Node";
            // For zone k: ADU inlet at 10+k, zone air node at 15+k, zone outlet at 20+k; this
            // layout has no ADU outlet nodes.
            nodenames[10] = zonenames[0] + " " + supplypathname +
                " ADU Inlet Node";
            nodenames[11] = zonenames[1] + " " + supplypathname +
                " ADU Inlet Node";
            nodenames[12] = zonenames[2] + " " + supplypathname +
                " ADU Inlet Node";
            nodenames[13] = zonenames[3] + " " + supplypathname +
                " ADU Inlet Node";
            nodenames[14] = zonenames[4] + " " + supplypathname +
                " ADU Inlet Node";
            nodenames[15] = zonenames[0] + " Air Node";
            nodenames[16] = zonenames[1] + " Air Node";
            nodenames[17] = zonenames[2] + " Air Node";
            nodenames[18] = zonenames[3] + " Air Node";
            nodenames[19] = zonenames[4] + " Air Node";
            nodenames[20] = zonenames[0] + " " + supplypathname +
                " Outlet Node";
            nodenames[21] = zonenames[1] + " " + supplypathname +
                " Outlet Node";
            nodenames[22] = zonenames[2] + " " + supplypathname +
                " Outlet Node";
            nodenames[23] = zonenames[3] + " " + supplypathname +
                " Outlet Node";
            nodenames[24] = zonenames[4] + " " + supplypathname +
                " Outlet Node";

            for (int i = 0; i < nummanagerlists; i++)
            {
                availabilitymanagernames[i] = airloopname +
                    " Availability Manager " + (i + 1);
            }

            for (int i = 0; i < numairloopbranches; i++)
            {
                airloopbranchnames[i] = airloopname +
                    " Branch " + (i + 1);
            }

            for (int i = 0; i < noasystems; i++)
            {
                oasystemnames[i] = airloopname +
                    " OA System " + (i + 1);
            }

            for (int i = 0; i < noaeqlists; i++)
            {
                oaeqlistnames[i] = airloopname +
                    " OA System Eq List " + (i + 1);
            }

            for (int i = 0; i < noacontrollists; i++)
            {
                oacontrollistnames[i] = airloopname +
                    "OA System Control List " + (i + 1);
            }

            for (int i = 0; i < noacontrols; i++)
            {
                oacontrolname[i] = airloopname +
                "OA System Control " + (i + 1);
            }

            for (int i = 0; i < noanodelists; i++)
            {
                oanodelistnames[i] = airloopname +
                    " OA Node List " + (i + 1);
            }

            for (int i = 0; i < nairloopnodelists; i++)
            {
                airloopnodelistnames[i] = airloopname + " Node List " + (i + 1);
            }

            for (int i = 0; i < noamixingboxes; i++)
            {
                oamixingboxnames[i] = airloopname + " OA Mixing Box " + (i + 1);
            }

            dxunitname = airloopname + " DX Cooling Coil System";
            coolingcoilname = airloopname + " Cooling Coil";
            // Uses the same suffix as airloopheatername in the VAV method, so both give "Air Loop
            // 2 Heating Coil" for system 2.
            dxheatingcoilname = airloopname + " Heating Coil";
            supplementalheatingcoil = airloopname + "Supplemental Heating Coil";

            for (int i = 0; i < nsetpointmanagers; i++)
            {
                setpointmanagernames[i] = airloopname +
                    " Setpoint Manager " + (i + 1);
            }

            for (int i = 0; i < ncondensernodes; i++)
            {
                condensernodenames[i] = airloopname +
                " Cooling Coil Condenser Node " + (i + 1);
            }

            for (int i = 0; i < numfans; i++)
            {
                fannames[i] = airloopname +
                    " Fan " + (i + 1);
            }

            // Overwrites the slots written by the setpoint loop above, so this loop sets the final
            // value.
            for (int i = 0; i < nsetpointmanagers; i++)
            {
                setpointmanagernames[i] = airloopname +
                    " Setpoint Manager " + (i + 1);
            }
            for (int i = 0; i < nmixedairsetpointmanagers; i++)
            {
                masetpointmgrnames[i] = airloopname +
                    " Mixed Air Setpoint Manager" + (i + 1);
            }

            supplysplittername = supplypathname + " Splitter";

            for (int i = 0; i < 5; i++)
            {
                thermostatnames[i] = zonenames[i] + " Thermostat";
            }

            for (int i = 0; i < 3; i++)
            {
                thermostatsetpointnames[i] = supplypathname +
                    " Thermostat Setpoints " + (i + 1);
            }

            for (int i = 0; i < nequipmentlistnames; i++)
            {
                equipmentlistnames[i] = zonenames[i] + " " + supplypathname +
                    " Equipment List";
            }

            for (int i = 0; i < nzoneloopnodelists; i++)
            {
                zoneloopnodelistnames[i] = zonenames[i] + " " + supplypathname +
                    " Inlet Node List";
            }

            // ADU names are the last thing this method writes.
            for (int i = 0; i < nadunames; i++)
            {
                adunames[i] = zonenames[i] + " " + supplypathname +
                    " Air Distribution Unit";
            }
        }
    }
}
