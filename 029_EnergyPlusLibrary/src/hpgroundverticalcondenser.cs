/*
 * Builds the condenser loop for a vertical ground heat exchanger serving water-source heat pump
 * coils, as a set of linked plant objects. setupnomenclature names every node, branch, pipe,
 * connector, branch list and the loop itself. Each object refers to the others by name, so the
 * same name strings must match across objects. setupnomenclature2 then fills in the coil object
 * types and names on the demand coil branches. writeout prints each object followed by a blank
 * line. The arrays of branches and pipes start with null elements, so the caller must fill them
 * with instances before either setup method runs.
 */
using System.Collections.Generic;

namespace EnergyPlusLibrary
{
    public class hpgroundverticalcondenser
    {
        /// <summary>
        /// Supply nodes come in inlet/outlet pairs, one pair per supply branch: 0-1 inlet, 2-3
        /// bypass, 4-5 heat exchanger, 6-7 outlet.
        /// </summary>
        public string[] supplynodenames = new string[8];
        /// <summary>
        /// Demand nodes pair up the same way over five branches: 0-1 inlet, 2-3 bypass, 4-5 first
        /// cooling coil, 6-7 first heating coil, 8-9 outlet.
        /// </summary>
        public string[] demandnodenames = new string[10];
        /// <summary>
        /// Four nodes per coil beyond the first, so the 100 slots fit at most 25 extra coils.
        /// </summary>
        public string[] additionaldemandnodes = new string[100];

        //component lists
        public EPBranchlist condensersupplybranchlist = new EPBranchlist();
        public EPBranchlist condenserdemandbranchlist = new EPBranchlist();

        public EPBranch[] condensersupplybranches = new EPBranch[4];
        public EPBranch[] condenserdemandbranches = new EPBranch[5];
        /// <summary>
        /// Two branches per coil beyond the first: even index for the cooling coil, odd for the
        /// heating coil.
        /// </summary>
        public EPBranch[] additionaldemandbranches = new EPBranch[100];

        /// <summary>
        /// writeout reads this field to know how many extra branches to print; the setup methods
        /// use their own parameter of the same name instead, so the field has to be set to the same
        /// count separately.
        /// </summary>
        public int nwshpcoils;

        public EPSitegroundtempdeep deepgroundtemp = new EPSitegroundtempdeep();
        public EPconnectorlist condenserdemandconnectorlist = new EPconnectorlist();
        public EPconnectorlist condensersupplyconnectorlist = new EPconnectorlist();
        public EPconnectormixer condensersupplymixer = new EPconnectormixer();
        public EPconnectorsplitter condensersupplysplitter = new EPconnectorsplitter();

        public EPconnectormixer condenserdemandmixer = new EPconnectormixer();
        public EPconnectorsplitter condenserdemandsplitter = new EPconnectorsplitter();

        public pumpchoice pc = new pumpchoice();
        public EPgroundhevertical heatexchanger = new EPgroundhevertical();

        public EPcondenserloop condenserloop = new EPcondenserloop();

        public EPpipeadiabatic[] condensersupplylooppipes = new EPpipeadiabatic[2];
        public EPpipeadiabatic[] condenserdemandlooppipes = new EPpipeadiabatic[3];

        public EPcondenserequipmentlist condensereqlist = new EPcondenserequipmentlist();
        public EPplantequipmentoperationuncontrolled uncontrolledop = new EPplantequipmentoperationuncontrolled();
        public EPcondenserequipoperationscheme condopscheme = new EPcondenserequipoperationscheme();

        /// <summary>
        /// Coil arrays are indexed by coil: entry 0 goes on demand branches 2 and 3, entry i+1 on
        /// extra branches 2i and 2i+1. For 3 coils, ccname[1] and ccname[2] land on extra branches
        /// 0 and 2, so each name array needs at least nwshpcoils entries. setupnomenclature never
        /// sets these types and names, so the two methods can run in either order.
        /// </summary>
        public void setupnomenclature2(string cctype, string[] ccname, string hctype, string[] hcname, int nwshpcoils)
        {
            condenserdemandbranches[2].objecttype[0] = cctype;
            condenserdemandbranches[2].objectname[0] = ccname[0];
            condenserdemandbranches[3].objecttype[0] = hctype;
            condenserdemandbranches[3].objectname[0] = hcname[0];
            if (nwshpcoils > 1)
            {
                for (int i = 0; i < nwshpcoils - 1; i++)
                {
                    additionaldemandbranches[2 * i ].objecttype[0] = cctype;
                    additionaldemandbranches[2 * i ].objectname[0] = ccname[i+1];
                    additionaldemandbranches[2 * i + 1].objecttype[0] = hctype;
                    additionaldemandbranches[2 * i + 1].objectname[0] = hcname[i+1];
                }
            }

        }

        public void setupnomenclature(int nwshpcoils)
        {

            //  Connector:Splitter
            //    Condenser Supply Splitter,                       !- Name
            //    Condenser Supply Inlet Branch,                 !- Inlet_Branch_Name
            //    Condenser Supply Bypass Branch,                !- Outlet_Branch_Name 1
            //    Condenser Supply GHE Branch;                   !- Outlet_Branch_Name 2

            //    Connector:Mixer,
            //    Condenser supply Mixer,                          !-Name
            //    Condenser Supply Outlet Branch,                !-Outlet Branch Name
            //    Condenser Supply Bypass Branch,                !-Inlet Branch Name 1
            //    Condenser Supply GHE Branch;                   !-Outlet Branch Name 2

            supplynodenames[0] = "Condenser Supply Inlet Branch Inlet Node";
            supplynodenames[1] = "Condenser Supply Inlet Branch Outlet Node";
            supplynodenames[2] = "Condenser Supply Bypass Branch Inlet Node";
            supplynodenames[3] = "Condenser Supply Bypass Branch Outlet Node";
            supplynodenames[4] = "Condenser Supply GHE Branch Inlet Node";
            supplynodenames[5] = "Condenser Supply GHE Branch Outlet Node";
            supplynodenames[6] = "Condenser Supply Outlet Branch Inlet Node";
            supplynodenames[7] = "Condenser Supply Outlet Branch Outlet Node";

            demandnodenames[0] = "Condenser Demand Inlet Branch Inlet Node";
            demandnodenames[1] = "Condenser Demand Inlet Branch Outlet Node";
            demandnodenames[2] = "Condenser Demand Bypass Branch Inlet Node";
            demandnodenames[3] = "Condenser Demand Bypass Branch Outlet Node";
            demandnodenames[4] = "Condenser Demand WSHP CC Branch Inlet Node";
            demandnodenames[5] = "Condenser Demand WSHP CC Branch Outlet Node";
            demandnodenames[6] = "Condenser Demand WSHP HC Branch Inlet Node";
            demandnodenames[7] = "Condenser Demand WSHP HC Branch Outlet Node";
            demandnodenames[8] = "Condenser Demand Outlet Branch Inlet Node";
            demandnodenames[9] = "Condenser Demand Outlet Branch Outlet Node";

            if (nwshpcoils > 1)
            {
                for (int i = 0; i < nwshpcoils-1; i++)
                {
                    // Extra coils are numbered from 2. For i = 0 this gives "Condenser Demand WSHP
                    // CC 2 Branch Inlet Node" at slot 0, and the three nodes after it follow.
                    additionaldemandnodes[4*i]="Condenser Demand WSHP CC "+(i+2)+" Branch Inlet Node";
                    additionaldemandnodes[4*i+1]="Condenser Demand WSHP CC "+(i+2)+" Branch Outlet Node";
                    additionaldemandnodes[4*i+2]="Condenser Demand WSHP HC "+(i+2)+" Branch Inlet Node";
                    additionaldemandnodes[4*i+3]="Condenser Demand WSHP HC "+(i+2)+"Branch Outlet Node";
                }
            }


            //  PLANT component
            if (pc.pumptype == 0)//formerly 1, changed to work with most recent version of EIO, constant pump
            {
                pc.constantpump.name = "Condenser Circulating Pump";
                // The pump sits on nodes 0 and 1, the inlet branch pair, as branch 0 names the
                // pump with nodes 0 and 1.
                pc.constantpump.inletnodename = supplynodenames[0];
                pc.constantpump.outletnodename = supplynodenames[1];
            }
            else if (pc.pumptype == 1)//formerly 2, changed to work with most recent version of EIO, variable pump
            {
                pc.variablepump.name = "Condenser Circulating Pump";
                pc.variablepump.inletnodename = supplynodenames[0];
                pc.variablepump.outletnodename = supplynodenames[1];
            }

            //let's assume that a massflow solver is used for condenser loops...no need for plantpumppncontrol

            //Pipes
            condensersupplylooppipes[0].name="Condenser Supply Bypass Branch Pipe";
            condensersupplylooppipes[0].inletnode=supplynodenames[2];
            condensersupplylooppipes[0].outletnode=supplynodenames[3];

            condensersupplylooppipes[1].name="Condenser Supply Inlet Branch Pipe";
            condensersupplylooppipes[1].inletnode=supplynodenames[6];
            condensersupplylooppipes[1].outletnode=supplynodenames[7];

            condenserdemandlooppipes[0].name="Condenser Demand Inlet Branch Pipe";
            condenserdemandlooppipes[0].inletnode=demandnodenames[0];
            condenserdemandlooppipes[0].outletnode=demandnodenames[1];

            condenserdemandlooppipes[1].name="Condenser Demand Bypass Branch Pipe";
            condenserdemandlooppipes[1].inletnode=demandnodenames[2];
            condenserdemandlooppipes[1].outletnode=demandnodenames[3];

            condenserdemandlooppipes[2].name="Condenser Demand Outlet Branch Pipe";
            condenserdemandlooppipes[2].inletnode=demandnodenames[8];
            condenserdemandlooppipes[2].outletnode=demandnodenames[9];

            // The heat exchanger occupies the middle supply node pair 4-5, parallel to the bypass.
            heatexchanger.name="Vertical Ground Heat Exchanger";
            heatexchanger.inletnode=supplynodenames[4];
            heatexchanger.outletnode=supplynodenames[5];

            //branches
            condensersupplybranches[0].name="Condenser Supply Inlet Branch";
            condensersupplybranches[0].ncomponents=1;
            condensersupplybranches[0].objecttype[0] = pc.pumptypeout();
            condensersupplybranches[0].objectname[0]="Condenser Circulating Pump";
            condensersupplybranches[0].inletnode[0] = supplynodenames[0];
            condensersupplybranches[0].outletnode[0] = supplynodenames[1];
            condensersupplybranches[0].branchcontrol[0] = "ACTIVE";

            condensersupplybranches[1].name="Condenser Supply Bypass Branch";
            condensersupplybranches[1].ncomponents=1;
            condensersupplybranches[1].objecttype[0] = "Pipe:Adiabatic";
            condensersupplybranches[1].objectname[0] = condensersupplylooppipes[0].name;
            condensersupplybranches[1].inletnode[0] = supplynodenames[2];
            condensersupplybranches[1].outletnode[0] = supplynodenames[3];
            // The bypass is marked BYPASS, the pump and heat exchanger branches ACTIVE and the
            // outlet branch PASSIVE.
            condensersupplybranches[1].branchcontrol[0] = "BYPASS";

            condensersupplybranches[2].name="Condenser Supply GHE Branch";
            condensersupplybranches[2].ncomponents=1;
            condensersupplybranches[2].objecttype[0] = "GroundHeatExchanger:Vertical";
            condensersupplybranches[2].objectname[0] = heatexchanger.name;
            condensersupplybranches[2].inletnode[0] = supplynodenames[4];
            condensersupplybranches[2].outletnode[0] = supplynodenames[5];
            condensersupplybranches[2].branchcontrol[0] = "ACTIVE";

            condensersupplybranches[3].name="Condenser Supply Outlet Branch";
            condensersupplybranches[3].ncomponents=1;
            condensersupplybranches[3].objecttype[0] = "Pipe:Adiabatic";
            condensersupplybranches[3].objectname[0] = condensersupplylooppipes[1].name;
            condensersupplybranches[3].inletnode[0] = supplynodenames[6];
            condensersupplybranches[3].outletnode[0] = supplynodenames[7];
            condensersupplybranches[3].branchcontrol[0] = "PASSIVE";

            condenserdemandbranches[0].name="Condenser Demand Inlet Branch";
            condenserdemandbranches[0].ncomponents=1;
            condenserdemandbranches[0].objecttype[0] = "Pipe:Adiabatic";
            condenserdemandbranches[0].objectname[0] = condenserdemandlooppipes[0].name;
            condenserdemandbranches[0].inletnode[0] = demandnodenames[0];
            condenserdemandbranches[0].outletnode[0] = demandnodenames[1];

            condenserdemandbranches[1].name="Condenser Demand Bypass Branch";
            condenserdemandbranches[1].ncomponents=1;
            condenserdemandbranches[1].objecttype[0] = "Pipe:Adiabatic";
            condenserdemandbranches[1].objectname[0] = condenserdemandlooppipes[1].name;
            condenserdemandbranches[1].inletnode[0] = demandnodenames[2];
            condenserdemandbranches[1].outletnode[0] = demandnodenames[3];

            // The coil branches get their nodes here; their object type and name come from
            // setupnomenclature2.
            condenserdemandbranches[2].name="Condenser Demand WSHP CC Branch";
            condenserdemandbranches[2].ncomponents=1;
            condenserdemandbranches[2].inletnode[0] = demandnodenames[4];
            condenserdemandbranches[2].outletnode[0] = demandnodenames[5];

            condenserdemandbranches[3].name="Condenser Demand WSHP HC Branch";
            condenserdemandbranches[3].ncomponents=1;
            condenserdemandbranches[3].inletnode[0] = demandnodenames[6];
            condenserdemandbranches[3].outletnode[0] = demandnodenames[7];

            condenserdemandbranches[4].name="Condenser Demand Outlet Branch";
            condenserdemandbranches[4].ncomponents=1;
            condenserdemandbranches[4].objecttype[0] = "Pipe:Adiabatic";
            condenserdemandbranches[4].objectname[0] = condenserdemandlooppipes[2].name;
            condenserdemandbranches[4].inletnode[0] = demandnodenames[8];
            condenserdemandbranches[4].outletnode[0] = demandnodenames[9];


            if (nwshpcoils > 1)
            {
                for (int i = 0; i < nwshpcoils - 1; i++)
                {
                    // Branch names number from 2, matching the node names, so extra branch 2i
                    // names coil i+2.
                    additionaldemandbranches[2*i].name="Condenser Demand WSHP "+(i+2)+" CC Branch";
                    additionaldemandbranches[2*i].ncomponents=1;
                    additionaldemandbranches[2 * i].inletnode[0] = additionaldemandnodes[4*i];
                    additionaldemandbranches[2 * i].outletnode[0] = additionaldemandnodes[4*i+1];

                    additionaldemandbranches[2 * i+1].name = "Condenser Demand WSHP " + (i + 2) + " HC Branch";
                    additionaldemandbranches[2 * i + 1].ncomponents = 1;
                    additionaldemandbranches[2 * i + 1].inletnode[0] = additionaldemandnodes[4 * i+2];
                    additionaldemandbranches[2 * i + 1].outletnode[0] = additionaldemandnodes[4 * i + 3];
                }
            }

            //  Connector:Splitter
            condenserdemandsplitter.name="Condenser Demand Splitter";
            condenserdemandsplitter.inletbranchname=condenserdemandbranches[0].name;
            condenserdemandsplitter.outletbranchnames[0]=condenserdemandbranches[1].name;
            condenserdemandsplitter.outletbranchnames[1]=condenserdemandbranches[2].name;
            condenserdemandsplitter.outletbranchnames[2]=condenserdemandbranches[3].name;

            condenserdemandmixer.name="Condenser Demand Mixer";
            condenserdemandmixer.outletbranchname=condenserdemandbranches[4].name;
            condenserdemandmixer.inletbranchnames[0]=condenserdemandbranches[1].name;
            condenserdemandmixer.inletbranchnames[1]=condenserdemandbranches[2].name;
            condenserdemandmixer.inletbranchnames[2]=condenserdemandbranches[3].name;

            if (nwshpcoils > 1)
            {
                for (int i = 0; i < nwshpcoils - 1; i++)
                {
                    // Extra coil branches follow the first three slots. For nwshpcoils = 3, extra
                    // branches 0-3 fill slots 3 to 6.
                    condenserdemandsplitter.outletbranchnames[2 * i + 3] = additionaldemandbranches[2*i].name;
                    condenserdemandsplitter.outletbranchnames[2 * i + 4] = additionaldemandbranches[2 * i+1].name;

                    condenserdemandmixer.inletbranchnames[2 * i + 3] = additionaldemandbranches[2*i].name;
                    condenserdemandmixer.inletbranchnames[2 * i + 4] = additionaldemandbranches[2 * i+1].name;
                }
            
            }

            // On the supply side the splitter and mixer each join only the bypass and the heat
            // exchanger branches.
            condensersupplysplitter.name="Condenser Supply Splitter";
            condensersupplysplitter.inletbranchname=condensersupplybranches[0].name;
            condensersupplysplitter.outletbranchnames[0]=condensersupplybranches[1].name;
            condensersupplysplitter.outletbranchnames[1]=condensersupplybranches[2].name;

            condensersupplymixer.name="Condenser Supply Mixer";
            condensersupplymixer.outletbranchname=condensersupplybranches[3].name;
            condensersupplymixer.inletbranchnames[0]=condensersupplybranches[1].name;
            condensersupplymixer.inletbranchnames[1]=condensersupplybranches[2].name;

            // Each connector list names its splitter first and its mixer second.
            condenserdemandconnectorlist.name = "Condenser Demand Side Connectors";
            condenserdemandconnectorlist.objecttype[0] = "Connector:Splitter";
            condenserdemandconnectorlist.objectname[0] = condenserdemandsplitter.name;
            condenserdemandconnectorlist.objecttype[1] = "Connector:Mixer";
            condenserdemandconnectorlist.objectname[1] = condenserdemandmixer.name;

            condensersupplyconnectorlist.name="Condenser Supply Side Connectors";
            condensersupplyconnectorlist.objecttype[0] = "Connector:Splitter";
            condensersupplyconnectorlist.objectname[0] = condensersupplysplitter.name;
            condensersupplyconnectorlist.objecttype[1] = "Connector:Mixer";
            condensersupplyconnectorlist.objectname[1] = condensersupplymixer.name;

            //  BRANCHLIST
            condensersupplybranchlist.name="Condenser Supply Side Branches";
            // All four supply branches are listed in index order, pump branch first and outlet
            // branch last.
            condensersupplybranchlist.nbranches=4;

            for (int i = 0; i < condensersupplybranchlist.nbranches; i++)
            {
                condensersupplybranchlist.branchnames[i] = condensersupplybranches[i].name;
            }

            condenserdemandbranchlist.name="Condenser Demand side Branches";
            condenserdemandbranchlist.nbranches=5;
            // Copies only demand branches 0-3 and keeps the outlet branch back, so it can be
            // listed after the extra coil branches.
            for (int i=0; i<condenserdemandbranchlist.nbranches-1; i++)
            {
                condenserdemandbranchlist.branchnames[i]=condenserdemandbranches[i].name;
            }

            for (int i = 0; i <nwshpcoils-1; i++)
            {
                // Extra branches go right after the first four. For nwshpcoils = 3, extra branches
                // 0-3 fill slots 4 to 7.
                condenserdemandbranchlist.branchnames[2*i+condenserdemandbranchlist.nbranches - 1] = additionaldemandbranches[2 * i].name;
                condenserdemandbranchlist.branchnames[2*i+condenserdemandbranchlist.nbranches] = additionaldemandbranches[2 * i + 1].name;
            }
            // The outlet branch goes after all coil branches. For nwshpcoils = 3 it sits at slot 4
            // + 4 = 8, and the count becomes 5 + 4 = 9. With one coil it stays at slot 4 and the
            // count stays 5.
            condenserdemandbranchlist.branchnames[condenserdemandbranchlist.nbranches - 1 + 2 * (nwshpcoils - 1)] = condenserdemandbranches[condenserdemandbranchlist.nbranches - 1].name;
            condenserdemandbranchlist.nbranches = condenserdemandbranchlist.nbranches + 2 * (nwshpcoils - 1);

            //  CONDENSEREQUIPMENTLIST
            //(objective modeling for this component)
            condensereqlist.name = "VGHE Condenser Equipment List";
            condensereqlist.objecttype[0] = "GroundHeatExchanger:Vertical";//"PlantComponent:UserDefined" for ObjexxFCL
            condensereqlist.objectname[0] = heatexchanger.name;

            //  PLANTEQUIPMENTOPERATION
            uncontrolledop.name = "VGHE Condenser Uncontrolled Operation";
            // This second assignment replaces the first, so the operation object carries the
            // equipment list's name, and the operation scheme below refers to it by that name.
            uncontrolledop.name = condensereqlist.name;

            //  CONDENSEREQUIPOPERATIONSCHEME
            condopscheme.name = "VGHE Condenser Operation Scheme";
            condopscheme.objecttype[0]="PlantEquipmentOperation:Uncontrolled";
            condopscheme.objectname[0]=uncontrolledop.name;
            condopscheme.schedulename[0]="";//Always 4

            condenserloop.name="VGHE Condenser Loop";
            condenserloop.fluidtype="Water";//Not used in iddfile, but keeping
            condenserloop.condensereqopschemename="";//fluid type is fluid:1phase, doesn't appear to need an op scheme]
            condenserloop.condenserlooptempsetpointnodename="Ground";//egnineering judgement, Ground is not an option, just Lake water or Builty in Cooling Tower...
            // Loop ends are the outer nodes of the inlet and outlet branches: supply nodes 0 and
            // 7, demand nodes 0 and 9.
            condenserloop.condensersideinletnodename=supplynodenames[0];//"Condenser Supply Inlet Branch Inlet Node";
            condenserloop.condensersideoutletnodename=supplynodenames[7];//"Condenser Supply Outlet Branch Outlet Node";
            // Links the loop to the lists by name, so the lists must have their final names before
            // this point.
            condenserloop.condensersidebranchlistname=condensersupplybranchlist.name;
            condenserloop.condensersideconnectorlistname=condensersupplyconnectorlist.name;
            condenserloop.demandsideinletnodename=demandnodenames[0];//"Condenser Demand Inlet Branch Inlet Node";
            condenserloop.demandsideoutletnodename=demandnodenames[9];//"Condenser Demand Outlet Branch Outlet Node";
            condenserloop.condenserdemandsidebranchlistname=condenserdemandbranchlist.name;
            condenserloop.condenserdemandsideconnectorlistname=condenserdemandconnectorlist.name;
            condenserloop.loaddistributionscheme="Sequential";//Not used in iddfile, but keeping

        }

        /// <summary>
        /// Prints the objects in a fixed order, each followed by a blank line. The fixed loop
        /// counts 4, 5, 2 and 3 match the sizes of the branch and pipe arrays. Extra coil branches
        /// are printed in pairs, cooling then heating, from the nwshpcoils field. deepgroundtemp is
        /// printed as it stands, since neither setup method assigns it.
        /// </summary>
        public void writeout(System.IO.StreamWriter sw)
        {
            //PLANTLOOPANDSUPPLYSIDE
            condensersupplybranchlist.writeout(sw);//Condenser Supply Side Branches
            sw.WriteLine();
            condenserdemandbranchlist.writeout(sw);//"Condenser Demand side Branches
            sw.WriteLine();

            for (int i = 0; i < 4; i++)
            {
                condensersupplybranches[i].writeout(sw);
                sw.WriteLine();
            }//end loop through plant branches

            for (int i = 0; i < 5; i++)
            {
                condenserdemandbranches[i].writeout(sw);
                sw.WriteLine();
            }//end loop through condenser branches

            // Prints nothing when the field is 1 or less.
            for (int i = 0; i < nwshpcoils-1; i++)
            {
                additionaldemandbranches[2*i].writeout(sw);
                sw.WriteLine();
                additionaldemandbranches[2*i+1].writeout(sw);
                sw.WriteLine();
            }//end loop through additional condenser branches

            deepgroundtemp.writeout(sw);
            sw.WriteLine();
            condenserdemandconnectorlist.writeout(sw);
            sw.WriteLine();
            condensersupplyconnectorlist.writeout(sw);
            sw.WriteLine();
            condensersupplymixer.writeout(sw);
            sw.WriteLine();
            condensersupplysplitter.writeout(sw);
            sw.WriteLine();
            condenserdemandmixer.writeout(sw);
            sw.WriteLine();
            condenserdemandsplitter.writeout(sw);
            sw.WriteLine();
            // pc decides which of its pump objects to print.
            pc.writeout(sw);
            sw.WriteLine();
            heatexchanger.writeout(sw);
            sw.WriteLine();

            //CONDENSER_LOOP
            condenserloop.writeout(sw);
            sw.WriteLine();
            for (int i = 0; i < 2; i++)
            {
                condensersupplylooppipes[i].writeout(sw);
                sw.WriteLine();

            }
            for (int i = 0; i < 3; i++)
            {
                condenserdemandlooppipes[i].writeout(sw);
                sw.WriteLine();

            }

            //  CONDENSEREQUIPMENTLIST
            condensereqlist.writeout(sw);
            sw.WriteLine();

            //  PLANTEQUIPMENTOPERATION
            uncontrolledop.writeout(sw);
            sw.WriteLine();

            //  CONDENSEREQUIPMENTOPERATION
            condopscheme.writeout(sw);
            sw.WriteLine();
        }
    }
}
