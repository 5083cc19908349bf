/*
 * Models a DX air-conditioning system as sets of alternative components picked by integer type
 * codes. system wraps one dxhvacsystem and exposes getters that return a fan, heater, terminal
 * heater or cooling coil from the variant matching an index. dxhvacsystem.setupzonenodes derives
 * per-zone node names. setuphvacsystemnomenclature then threads those names through the chosen
 * terminals, supply path, return path, outside-air system and air system, feeding each stage's
 * node names to the next. The return-path classes build mixer or plenum node lists, and the
 * remaining classes hold names or type-selected alternatives.
 */
namespace EnergyPlusLibrary
{
    public class system
    {
        public string systename;
        public int nattachedzones;
        /// <summary>
        /// Five slots, the same size as the array built by gethpterminals.
        /// </summary>
        public string[] attachedzonenames = new string[5];
        public int systemtype = new int();
        public dxhvacsystem dxsystem = new dxhvacsystem();
        public watercooledhvacsystem watersystem = new watercooledhvacsystem();

        /// <summary>
        /// Index mapping: 0 cvblowthrough, 1 cvdrawthrough, 2 hpblowthrough, 3 hpdrawthrough, 4
        /// hpgvblowthrough, 5 hpgvdrawthrough, 6 vavblowthrough, 7 vavdrawthrough. The codes for
        /// the cv, hp and vav variants match the airsystem.systemtype branches in
        /// setuphvacsystemnomenclature. Any other value returns the newly constructed EPFan.
        /// </summary>
        public EPFan getfan(int input)
        {
            EPFan tempfan = new EPFan();
            if (input == 0)
            {
                tempfan = dxsystem.airsystem.cvblowthrough.supplyfan;
            }
            else if (input == 1)
            {
                tempfan = dxsystem.airsystem.cvdrawthrough.supplyfan;
            }
            else if (input == 2)
            {
                tempfan = dxsystem.airsystem.hpblowthrough.supplyfan;
            }
            else if (input == 3)
            {
                tempfan = dxsystem.airsystem.hpdrawthrough.supplyfan;
            }
            else if (input == 4)
            {
                tempfan = dxsystem.airsystem.hpgvblowthrough.supplyfan;
            }
            else if (input == 5)
            {
                tempfan = dxsystem.airsystem.hpgvdrawthrough.supplyfan;
            }
            else if (input == 6)
            {
                tempfan = dxsystem.airsystem.vavblowthrough.supplyfan;
            }
            else if (input == 7)
            {
                tempfan = dxsystem.airsystem.vavdrawthrough.supplyfan;
            }
            return tempfan;
        }
        /// <summary>
        /// Uses the same index scheme as getfan but reads each variant's hs member; unmatched
        /// indices return a fresh heaterselection.
        /// </summary>
        public heaterselection getheater(int input)
        {
            heaterselection tempheater = new heaterselection();
            if (input == 0)
            {
                tempheater = dxsystem.airsystem.cvblowthrough.hs;
            }
            else if (input == 1)
            {
                tempheater = dxsystem.airsystem.cvdrawthrough.hs;
            }
            else if (input == 2)
            {
                tempheater = dxsystem.airsystem.hpblowthrough.hs;
            }
            else if (input == 3)
            {
                tempheater = dxsystem.airsystem.hpdrawthrough.hs;
            }
            else if (input == 4)
            {
                tempheater = dxsystem.airsystem.hpgvblowthrough.hs;
            }
            else if (input == 5)
            {
                tempheater = dxsystem.airsystem.hpgvdrawthrough.hs;
            }
            else if (input == 6)
            {
                tempheater = dxsystem.airsystem.vavblowthrough.hs;
            }
            else if (input == 7)
            {
                tempheater = dxsystem.airsystem.vavdrawthrough.hs;
            }
            return tempheater;
        }
        /// <summary>
        /// Only the cv and vav codes have a reheat terminal here: 0 and 1 both read cvreheat[0],
        /// and 6 and 7 read vavreheat[0], so only the first zone's terminal is returned. That slot
        /// is null until setuphvacsystemnomenclature has created terminals of that kind. Codes 2 to
        /// 5 and any other value return a fresh heaterselection.
        /// </summary>
        public heaterselection getterminalheat(int input)
        {
            heaterselection tempheater = new heaterselection();
            if (input == 0)
            {
                tempheater = dxsystem.terminals.cvreheat[0].hs;
            }
            else if (input == 1)
            {
                tempheater = dxsystem.terminals.cvreheat[0].hs;
            }
            else if (input == 6)
            {
                tempheater = dxsystem.terminals.vavreheat[0].hs;
            }
            else if (input == 7)
            {
                tempheater = dxsystem.terminals.vavreheat[0].hs;
            }
            return tempheater;
        }
        /// <summary>
        /// Builds a new five-slot array holding the terminal of each heatpumpterminal slot; slots
        /// at or beyond nattachedzones stay null. nattachedzones must not exceed 5. Every slot
        /// below it must already exist, as it does after setuphvacsystemnomenclature runs with
        /// terminaltype 2.
        /// </summary>
        public epairterminalsingleductuncontrolled[] gethpterminals()
        {
            epairterminalsingleductuncontrolled[] tempterminal = new epairterminalsingleductuncontrolled[5];
            for (int a = 0; a < nattachedzones; a++)
            {
                tempterminal[a] = dxsystem.terminals.heatpumpterminal[a].terminal;
            }
            return tempterminal;
        }
        /// <summary>
        /// Only codes 0 to 3 have a single-speed DX coil here; 4 to 7 and any other value return a
        /// fresh EPcoolingcoildxsinglespeed.
        /// </summary>
        public EPcoolingcoildxsinglespeed getdxccss(int input)
        {
            EPcoolingcoildxsinglespeed tempccss = new EPcoolingcoildxsinglespeed();
            if (input == 0)
            {
                tempccss = dxsystem.airsystem.cvblowthrough.dxcoil.dxcoilonespeed;
            }
            else if (input == 1)
            {
                tempccss = dxsystem.airsystem.cvdrawthrough.dxcoil.dxcoilonespeed;
            }
            else if (input == 2)
            {
                tempccss = dxsystem.airsystem.hpblowthrough.dxcoil.dxcoilonespeed;
            }
            else if (input == 3)
            {
                tempccss = dxsystem.airsystem.hpdrawthrough.dxcoil.dxcoilonespeed;
            }
            return tempccss;
        }
    }
    public class watercooledhvacsystem
    {

    }
    public class dxhvacsystem
    {
        public dxairsystemselection airsystem = new dxairsystemselection();
        public outsideairsystemselection outsideairsystem = new outsideairsystemselection();
        public zonesupplyselection supplypath = new zonesupplyselection();
        public zonereturnselection returnpath = new zonereturnselection();
        public terminalselection terminals = new terminalselection();
        /// <summary>
        /// Per-zone arrays of 100 slots, filled by setupzonenodes for indices below nzones, so more
        /// than 100 zones would overflow them.
        /// </summary>
        string[] zonenodenames = new string[100];
        string[] zonereturnnodenames = new string[100];
        private int nzones;
        string[] zonenames = new string[100];
        /// <summary>
        /// Filled from each terminal's inlet node and handed to the supply path.
        /// </summary>
        string[] terminalinletnodenames = new string[100];
        /// <summary>
        /// Passed to the plenum return path when returntype is 1.
        /// </summary>
        private string plenumzonename;
        private oaoutnodes oanodes = new oaoutnodes();
        /// <summary>
        /// Passed to the cv and vav reheat terminals, so it must be set before
        /// setuphvacsystemnomenclature.
        /// </summary>
        public int terminalheatertype = new int();
        private string returnpathnode;
        private string supplypathnode;
        /// <summary>
        /// Filled only for the VAV codes 6 and 7, whose fan and setpoint nodes are passed on to the
        /// outside-air system.
        /// </summary>
        private systemoutnodes snodes = new systemoutnodes();
        /// <summary>
        /// Must run before setuphvacsystemnomenclature, which reads these arrays; inzonenames needs
        /// at least innzones entries. Example: zone "Z1" gives the node "Z1Air Node" and the return
        /// node "Z1 Zone Return Node".
        /// </summary>
        public void setupzonenodes(int innzones, string[] inzonenames, bool bplenum)
        {
            nzones = innzones;
            for (int a = 0; a < nzones; a++)
            {
                zonenodenames[a] = inzonenames[a] + "Air Node";
                zonereturnnodenames[a] = inzonenames[a] + " Zone Return Node";
                zonenames[a] = inzonenames[a];
                // Assigned inside the loop, so with zero zones the plenum name stays unset even
                // when bplenum is true.
                if (bplenum)
                {
                    plenumzonename = "Plenum Zone";
                }
            }
        }
        /// <summary>
        /// Preconditions: setupzonenodes has run, and nterminals, terminaltype, supplytype,
        /// returntype, oasystemytpe and airsystem.systemtype are set. The steps are ordered because
        /// each uses names produced earlier. Terminal inlets feed the supply path, and the supply
        /// and return path nodes plus the outside-air nodes feed the air system. For VAV, the air
        /// system's nodes are then fed back into the outside-air system.
        /// </summary>
        public void setuphvacsystemnomenclature()
        {
            // Terminal codes are 0 for cv reheat, 1 for vav reheat and 2 for heat pump; each call
            // replaces the existing terminal objects with new ones. nterminals must not exceed 5,
            // the length of each terminal array.
            if (terminals.terminaltype == 0)
            {
                for (int a = 0; a < terminals.nterminals; a++)
                {
                    terminals.cvreheat[a] = new cvreheatterminal();
                    terminals.cvreheat[a].setupnomenclature(zonenames[a], zonenodenames[a], zonereturnnodenames[a], terminalheatertype);
                    terminalinletnodenames[a] = terminals.cvreheat[a].getterminalnodename();
                }
            }
            else if (terminals.terminaltype == 1)
            {
                for (int a = 0; a < terminals.nterminals; a++)
                {
                    terminals.vavreheat[a] = new vavreheatterminal();
                    terminals.vavreheat[a].setupnomenclature(zonenames[a], zonenodenames[a], zonereturnnodenames[a], terminalheatertype);
                    terminalinletnodenames[a] = terminals.vavreheat[a].getterminalnodename();
                }
            }
            else if (terminals.terminaltype == 2)
            {
                for (int a = 0; a < terminals.nterminals; a++)
                {
                    terminals.heatpumpterminal[a] = new heatpumpterminal();
                    terminals.heatpumpterminal[a].setupnomenclature(zonenames[a], zonenodenames[a], zonereturnnodenames[a]);
                    terminalinletnodenames[a] = terminals.heatpumpterminal[a].getterminalnodename();
                }
            }
            // Both supply codes use the inzonesupplymultizone class, in separate instances; any
            // other code leaves supplypathnode unchanged.
            if (supplypath.supplytype == 0)
            {
                supplypath.singlezone.setupsupplypath(zonenames, nzones, terminalinletnodenames);
                supplypathnode = supplypath.singlezone.getsupplypathinletnode();
            }
            else if (supplypath.supplytype == 1)
            {
                supplypath.multizone.setupsupplypath(zonenames, nzones, terminalinletnodenames);
                supplypathnode = supplypath.multizone.getsupplypathinletnode();
            }
            // Code 1 routes the returns through a plenum and needs plenumzonename from
            // setupzonenodes; other codes leave returnpathnode unchanged.
            if (returnpath.returntype == 0)
            {
                returnpath.returnpathmixermulti.setupreturnpath(zonenames, nzones, zonereturnnodenames);
                returnpathnode = returnpath.returnpathmixermulti.getreturnpathnode();
            }
            else if (returnpath.returntype == 1)
            {
                returnpath.returnpathplenummulti.setupreturnpath(zonenames, nzones, plenumzonename, zonereturnnodenames);
                returnpathnode = returnpath.returnpathplenummulti.getreturnpathnode();
            }
            // The outside-air nodes come from whichever mixing-box variant oasystemytpe selects.
            // With no match, oanodes keeps its previous value, which starts as a fresh oaoutnodes.
            if (outsideairsystem.oasystemytpe == 0)
            {
                oanodes = outsideairsystem.mixingbox.getoanodes();
            }
            else if (outsideairsystem.oasystemytpe == 1)
            {
                oanodes = outsideairsystem.mixingboxpreheat.getoanodes();
            }
            else if (outsideairsystem.oasystemytpe == 2)
            {
                oanodes = outsideairsystem.mixingboxheatrecovery.getoanodes();
            }
            else if (outsideairsystem.oasystemytpe == 3)
            {
                oanodes = outsideairsystem.mixingboxhrandpreheat.getoanodes();
            }
            // Only code 0 also calls setupfancv. Codes 4 and 5 set up no air system in this
            // method.
            if (airsystem.systemtype == 1)
            {
                airsystem.cvdrawthrough.setupnomenclature(oanodes.mixedairnode, oanodes.returnairnode, supplypathnode,
                    returnpathnode, oanodes.oasystemname, oanodes.oasystemtype);
            }
            else if (airsystem.systemtype == 0)
            {
                airsystem.cvblowthrough.setupnomenclature(oanodes.mixedairnode, oanodes.returnairnode, supplypathnode,
                    returnpathnode, oanodes.oasystemname, oanodes.oasystemtype);
                airsystem.cvblowthrough.setupfancv();
            }
            else if (airsystem.systemtype == 7)
            {
                airsystem.vavdrawthrough.setupnomenclature(oanodes.mixedairnode, oanodes.returnairnode, supplypathnode,
                    returnpathnode, oanodes.oasystemname, oanodes.oasystemtype);
                // The VAV variants report their fan and setpoint nodes, which are kept in snodes
                // for the outside-air step below.
                snodes = airsystem.vavdrawthrough.getsysndodes();
            }
            else if (airsystem.systemtype == 6)
            {
                airsystem.vavblowthrough.setupnomenclature(oanodes.mixedairnode, oanodes.returnairnode, supplypathnode,
                    returnpathnode, oanodes.oasystemname, oanodes.oasystemtype);
                snodes = airsystem.vavblowthrough.getsysndodes();
            }

            else if (airsystem.systemtype == 3)
            {
                // The heat-pump variants also receive the outside-air inlet node.
                airsystem.hpdrawthrough.setupnomenclature(oanodes.mixedairnode, oanodes.returnairnode, supplypathnode,
                    returnpathnode, oanodes.oainletnode, oanodes.oasystemname, oanodes.oasystemtype);
            }
            else if (airsystem.systemtype == 2)
            {
                airsystem.hpblowthrough.setupnomenclature(oanodes.mixedairnode, oanodes.returnairnode, supplypathnode,
                    returnpathnode, oanodes.oainletnode, oanodes.oasystemname, oanodes.oasystemtype);
            }
            // Runs after the air-system step because it needs snodes. For VAV, this hands the fan
            // inlet, fan outlet and setpoint nodes to the selected outside-air variant's second
            // naming pass.
            if (airsystem.systemtype == 6 || airsystem.systemtype == 7)
            {
                if (outsideairsystem.oasystemytpe == 0)
                {
                    outsideairsystem.mixingbox.setupnomenclature2(snodes.faninnode, snodes.fanoutnode, snodes.refsetpointnode,
                        snodes.setpointnode);
                }
                else if (outsideairsystem.oasystemytpe == 1)
                {
                    outsideairsystem.mixingboxpreheat.setupnomenclature2(snodes.faninnode, snodes.fanoutnode, snodes.refsetpointnode,
                        snodes.setpointnode);
                }
                else if (outsideairsystem.oasystemytpe == 2)
                {
                    outsideairsystem.mixingboxheatrecovery.setupnomenclature2(snodes.faninnode, snodes.fanoutnode, snodes.refsetpointnode,
                        snodes.setpointnode);
                }
                else if (outsideairsystem.oasystemytpe == 3)
                {
                    outsideairsystem.mixingboxhrandpreheat.setupnomenclature2(snodes.faninnode, snodes.fanoutnode, snodes.refsetpointnode,
                        snodes.setpointnode);
                }
            }
            
        }

    }
    /// <summary>
    /// Builds a return path whose single object is a zone mixer joining every zone return node into
    /// one outlet. nodenames holds the zone return nodes followed by the outlet at index nzones, so
    /// nzones can be at most 100. With 3 zones, indices 0 to 2 are zone nodes and index 3 is
    /// "Return Path Outlet Node".
    /// </summary>
    public class zonereturnmultizone
    {
        public EPairloopreturnpath returnpath = new EPairloopreturnpath();
        public EPairloophvaczonemixer mixer = new EPairloophvaczonemixer();
        string[] nodenames = new string[101];
        int nzones;
        public void setupreturnpath(string[] zonenames, int innzones, string[] zonereturnnodenames)
        {
            nzones = innzones;
            returnpath.name = "Return Path";
            mixer.name = "Return Path Mixer";
            for (int a = 0; a < nzones; a++)
            {
                nodenames[a] = zonereturnnodenames[a];
            }
            nodenames[nzones] = "Return Path Outlet Node";
            returnpath.outletnodename = nodenames[nzones];
            // Each call adds another object entry to the path, so setupreturnpath is meant to run
            // once per instance.
            returnpath.nobjects++;
            returnpath.objecttype[returnpath.nobjects - 1] = mixer.objecttype;
            returnpath.objectname[returnpath.nobjects - 1] = mixer.name;
            mixer.ninletnodes = nzones;
            mixer.outletnodename = nodenames[nzones];
            for (int a = 0; a < nzones; a++)
            {
                mixer.inletnodes[a] = nodenames[a];
            }
        }
        /// <summary>
        /// Valid after setupreturnpath; before it, nzones is 0 and slot 0 is null.
        /// </summary>
        public string getreturnpathnode()
        {
            return nodenames[nzones];
        }
    }
    /// <summary>
    /// Works like the mixer path but with a return plenum. Indices below nzones are zone return
    /// nodes, index nzones is the plenum zone node and nzones+1 is the path outlet, so nzones can
    /// be at most 100. With 2 zones: 0 and 1 are zone nodes, 2 is "Return Plenum Node" and 3 is
    /// "Return Path Outlet Node".
    /// </summary>
    public class zonereturnmultizoneplenum
    {
        public EPairloopreturnpath returnpath = new EPairloopreturnpath();
        public EPairloopHVACreturnplenum returnplenum = new EPairloopHVACreturnplenum();
        string[] nodenames = new string[102];
        int nzones;
        public void setupreturnpath(string[] zonenames, int innzones, string plenumzonename, string[] zonereturnnodenames)
        {
            returnpath.name = "Return Path";
            returnplenum.name = "Return Plenum";
            nzones = innzones;
            for (int a = 0; a < nzones; a++)
            {
                nodenames[a] = zonereturnnodenames[a];
            }
            nodenames[nzones] = "Return Plenum Node";
            nodenames[nzones + 1] = "Return Path Outlet Node";
            returnpath.outletnodename = nodenames[nzones + 1];
            // As in the mixer path, each call adds another object entry.
            returnpath.nobjects++;
            returnpath.objecttype[returnpath.nobjects - 1] = returnplenum.objecttype;
            returnpath.objectname[returnpath.nobjects - 1] = returnplenum.name;
            returnplenum.zonename = plenumzonename;
            returnplenum.zonenodename = nodenames[nzones];
            returnplenum.outletnodename = nodenames[nzones + 1];
            for (int a = 0; a < nzones; a++)
            {
                returnplenum.inletnodename[a] = nodenames[a];
            }
            returnplenum.ninnodes = nzones;
        }
        /// <summary>
        /// Returns the outlet at nzones+1, which the air system receives as its return path node.
        /// </summary>
        public string getreturnpathnode()
        {
            return nodenames[nzones + 1];
        }
    }
    public class oasystemIO
    {
        public oasystemIO() { }
        public string faninnode;
        public string fanoutnode;
        public string refsetpointnode;
        public string setpointnode;
        public string mixedairnode;
        public string oasystemname;
        public string oasystemtype;
        public string returnairnode;
        public string oainletnode;
    }
    public class unitarysystemIO
    {
        public string mixedairnode;
        public string returnairnode;
        public string demandinlet;
        public string demandoutlet;
        public string oasystemname;
        public string oasystemtype;
        public string oainletnode;
        public string faninnode;
        public string fanoutnode;
        public string refsetpointnode;
        public string setpointnode;
    }
    /// <summary>
    /// These IO holders keep names for at most five zones in their arrays.
    /// </summary>
    public class zonesupplypathIO
    {
        public int nzones;
        public string[] zonenames = new string[5];
        public string[] terminalinletnodes = new string[5];
        public string inletnode;
    }
    public class zonereturnpathIO
    {
        public int nzones;
        public string[] zonenames = new string[5];
        public string plenumzonename;
        public string returnairnode;
        public string zonereturnnodename;
    }
    public class terminalIO
    {
        public string zonename;
        public string zonenodename;
        public string zonereturnnodename;
        public int heatertype;
        public string[] terminalinletnode = new string[5];
    }
    /// <summary>
    /// systemtype selects which of these eight variants setuphvacsystemnomenclature configures; the
    /// system getters pick a variant by their own index argument. All eight are constructed up
    /// front.
    /// </summary>
    public class dxairsystemselection
    {
        public int systemtype = new int();
        public dxvavdrawthrough vavdrawthrough = new dxvavdrawthrough();
        public dxcvdrawthrough cvdrawthrough = new dxcvdrawthrough();
        public dxvavblowthrough vavblowthrough = new dxvavblowthrough();
        public dxcvblowthrough cvblowthrough = new dxcvblowthrough();
        public dxhpdrawthrough hpdrawthrough = new dxhpdrawthrough();
        public dxhpblowthrough hpblowthrough = new dxhpblowthrough();
        public hpgroundverticalblowthrough hpgvblowthrough = new hpgroundverticalblowthrough();
        public hpgroundverticaldrawthrough hpgvdrawthrough = new hpgroundverticaldrawthrough();
    }
    public class watercooledcondenserselection
    {
        hpgroundverticalcondenser hpgvcondenser = new hpgroundverticalcondenser();
    }
    /// <summary>
    /// returntype 0 selects the mixer path and 1 selects the plenum path.
    /// </summary>
    public class zonereturnselection
    {
        public int returntype = new int();
        public zonereturnmultizone returnpathmixermulti = new zonereturnmultizone();
        public zonereturnmultizoneplenum returnpathplenummulti = new zonereturnmultizoneplenum();
    }
    /// <summary>
    /// supplytype 0 uses singlezone and 1 uses multizone; both are the same class.
    /// </summary>
    public class zonesupplyselection
    {
        public int supplytype = new int();
        public inzonesupplymultizone multizone = new inzonesupplymultizone();
        public inzonesupplymultizone singlezone = new inzonesupplymultizone();
    }
    /// <summary>
    /// Slots start null. setuphvacsystemnomenclature creates them for indices below nterminals,
    /// only in the array that terminaltype selects.
    /// </summary>
    public class terminalselection
    {
        public int nterminals;
        public int terminaltype = new int();
        public cvreheatterminal[] cvreheat = new cvreheatterminal[5];
        public vavreheatterminal[] vavreheat = new vavreheatterminal[5];
        public heatpumpterminal[] heatpumpterminal = new heatpumpterminal[5];
    }
    /// <summary>
    /// Holds three heat-pump alternatives next to the integer heatpump, in the selector pattern of
    /// the other selection classes.
    /// </summary>
    public class heatpumpchoice
    {
        public int heatpump = new int();
        public EPairtoairhp airtoairhp = new EPairtoairhp();
        public EPairtoairhpmultispeed airtoairhpmulti = new EPairtoairhpmultispeed();
        public EPwatertoairhp watertoairhp = new EPwatertoairhp();
    }
}
