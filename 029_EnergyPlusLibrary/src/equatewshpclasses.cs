/*
 * Builds an independent copy of a water-source heat pump system by creating a fresh instance of
 * each nested type and copying its fields, arrays and sub-objects into it. equatewshpsystem sits
 * at the top of the shown call chain. It copies the system counts and names, then copies each
 * subsystem's supply air loop and outside-air selection, and finally the zone loop and the
 * ground-coupled condenser loop. Each of these calls smaller helpers, down to branches, node lists
 * and coils. Two copy styles recur: loops bounded by a count that is copied into the new object
 * first, and fixed-width loops that visit every slot whatever is in use. Choice objects copy only
 * the variant picked by their integer type code, and some sub-objects are handed to a locally
 * created Equateclass instance.
 */
using System.Linq;



namespace EnergyPlusLibrary
{
    /// <summary>
    /// Contains functions to copy or chop off extra stuff of existing classes to be used in the WSHP system class
    /// </summary>
    public class equatewshpclasses
    {
        /// <summary>
        /// Returns a new system whose fields match l1 and whose nested objects come from the other
        /// copy methods here. The code writes into the new object's arrays without allocating them,
        /// so the watersourceheatpumpsystem constructor must already provide arrays at least as
        /// long as the counts in l1. Otherwise the indexed writes throw NullReferenceException or
        /// IndexOutOfRangeException.
        /// </summary>
        public watersourceheatpumpsystem equatewshpsystem(watersourceheatpumpsystem l1)
        {
            /// <summary>
            /// copy water source heat pump system class
            /// </summary>
            watersourceheatpumpsystem l2 = new watersourceheatpumpsystem();

            // The three counts are copied before any loop because every loop bound below reads
            // them from l2, not l1. If these lines came later, the bounds would be whatever the
            // constructor left in l2.
            l2.nsubsystems = l1.nsubsystems;
            l2.systemname = l1.systemname;
            l2.nzonesserved = l1.nzonesserved;
            // Per-subsystem names, control zones and attached-zone counts share one index. So l1's
            // three arrays must each hold at least nsubsystems entries.
            for (int i = 0; i < l2.nsubsystems; i++) 
            {
                l2.subsystemnames[i] = l1.subsystemnames[i];
                l2.controlzones[i] = l1.controlzones[i];
                l2.nzonesattachedtosubsystems[i] = l1.nzonesattachedtosubsystems[i];
            }

            for (int i = 0; i<l2.nzonesserved; i++)
            {
                l2.zonesservednames[i] = l1.zonesservednames[i];
            }

            // The inner bound for attachedzonenames uses nzonesattachedtosubsystems, which the
            // first loop has already copied, so that loop must run first. Example: nsubsystems = 2
            // and counts {3, 1} copy cells [0,0], [0,1], [0,2] and [1,0], and leave every other
            // cell as constructed.
            for (int i = 0; i < l2.nsubsystems; i++)
            {
                for (int j = 0; j < l2.nzonesattachedtosubsystems[i]; j++)
                {
                    l2.attachedzonenames[i, j] = l1.attachedzonenames[i, j];
                }

                // subsystemattachedtozones is copied as a full nsubsystems by nzonesserved block.
                // For example, 2 subsystems and 4 served zones copy 8 cells.
                for (int j = 0; j < l2.nzonesserved; j++)
                {
                    l2.subsystemattachedtozones[i, j] = l1.subsystemattachedtozones[i, j];
                }
            }

            // Each subsystem's air loop and outside-air selection go through their own copy
            // methods, which build new objects instead of reusing l1's instances.
            for (int i = 0; i < l2.nsubsystems; i++)
            {
                l2.airloop[i] = equatewshpsupplyairloop(l1.airloop[i]);
                l2.outsideair[i] = equateoasystemselection(l1.outsideair[i]);
            }
       

            // The zone loop and the condenser loop are single objects for the whole system, so
            // each is copied once, after the per-subsystem work.
            l2.zoneloop = equatewshpzoneloop(l1.zoneloop);
            l2.condenserloop = equatehpgroundverticalcondenser(l1.condenserloop);
            
            return l2;
        }

        /// <summary>
        /// Copies the ten air loop fields one to one, with no loops or nested copy calls.
        /// equatewshpsupplyairloop calls it for the air loop inside each subsystem.
        /// </summary>
        public EPAirLoopHVAC equateairloophvac(EPAirLoopHVAC l1)
        {
            /// <summary>
            /// copy of "AirloopHVAC" in EP
            /// </summary>
            EPAirLoopHVAC l2 = new EPAirLoopHVAC();
            l2.name = l1.name;
            l2.availabilitymanagerlist = l1.availabilitymanagerlist;
            l2.supplyairflow = l1.supplyairflow;
            l2.airflowautocalc = l1.airflowautocalc;
            l2.branchlistname = l1.branchlistname;
            l2.connectorlist = l1.connectorlist;
            l2.supplysideinletnode = l1.supplysideinletnode;
            l2.demandsideoutletnode = l1.demandsideoutletnode;
            l2.demandsideinletnode = l1.demandsideinletnode;
            l2.supplysideoutletnode = l1.supplysideoutletnode;
            return l2;
        }

        /// <summary>
        /// Copies a cooling coil of the hppe kind. The named settings come first, then a fixed
        /// block of 10 parameters is read whether or not all are in use, so both parameters arrays
        /// must hold at least 10 elements. equatehpcoilchoice calls it for coil type 0, and
        /// equateccpedata also calls it.
        /// </summary>
        public EPcoolingcoilwatertoairhppe equatecoolinghppe(EPcoolingcoilwatertoairhppe c1)
        {
            EPcoolingcoilwatertoairhppe c2 = new EPcoolingcoilwatertoairhppe();
            c2.name = c1.name;
            c2.compressortype = c1.compressortype;
            c2.sourcefluid = c1.sourcefluid;
            c2.refrigerant = c1.refrigerant;
            c2.designsourcesideflowrate = c1.designsourcesideflowrate;
            c2.nomcoilcap = c1.nomcoilcap;
            c2.nomcondensateremovaltime = c1.nomcondensateremovaltime;
            c2.ratioevaptolatent = c1.ratioevaptolatent;
            c2.hipresscutoff = c1.hipresscutoff;
            c2.lopresscutoff = c1.lopresscutoff;
            c2.waterinletnodename = c1.waterinletnodename;
            c2.wateroutletnodename = c1.wateroutletnodename;
            c2.airinletnodename = c1.airinletnodename;
            c2.airoutletnodename = c1.airoutletnodename;

            for (int i = 0; i < 10; i++)
            {
                c2.parameters[i] = c1.parameters[i];
            }

            return c2;
        }

        public epheatingcoilwatertoairhppe equateheatinghppe(epheatingcoilwatertoairhppe c1)
        {
            /// <summary>
            /// equates EP class "Waterto.. heat pump.. equation fit heating"
            /// </summary>
            epheatingcoilwatertoairhppe c2 = new epheatingcoilwatertoairhppe();
            // Unlike the cooling hppe copy, this one has no condensate-removal time or
            // evaporation-to-latent ratio, and its parameter block below is one shorter.
            c2.name = c1.name;
            c2.compressortype = c1.compressortype;
            c2.sourcefluid = c1.sourcefluid;
            c2.refrigerant = c1.refrigerant;
            c2.designsourcesideflowrate = c1.designsourcesideflowrate;
            c2.nomcoilcap = c1.nomcoilcap;
            c2.hipresscutoff = c1.hipresscutoff;
            c2.lopresscutoff = c1.lopresscutoff;
            c2.waterinletnodename = c1.waterinletnodename;
            c2.wateroutletnodename = c1.wateroutletnodename;
            c2.airinletnodename = c1.airinletnodename;
            c2.airoutletnodename = c1.airoutletnodename;

            // Nine parameters are copied here against ten for the cooling hppe coil, so the
            // heating parameters arrays need at least 9 elements.
            for (int i = 0; i < 9; i++)
            {
                c2.parameters[i] = c1.parameters[i];
            }

            return c2;
        }

        /// <summary>
        /// Copies a cooling coil of the hpef kind. Rated flows and capacities are copied as they
        /// are, and the curve coefficient arrays are copied over fixed widths.
        /// </summary>
        public epcoolingcoilwatertoairhpef equatecoolinghpef(epcoolingcoilwatertoairhpef c1)
        {
            epcoolingcoilwatertoairhpef c2 = new epcoolingcoilwatertoairhpef();
            c2.name = c1.name;
            c2.waterinletnodename = c1.waterinletnodename;
            c2.wateroutletnodename = c1.wateroutletnodename;
            c2.airinletnodename = c1.airinletnodename;
            c2.airoutletnodename = c1.airoutletnodename;
            c2.ratedairflowrate = c1.ratedairflowrate;
            c2.ratedwaterflowrate = c1.ratedwaterflowrate;
            c2.ratedtotalcoolingcap = c1.ratedtotalcoolingcap;
            c2.ratedsensiblecoolingcap = c1.ratedsensiblecoolingcap;
            c2.ratedcoolingpower = c1.ratedcoolingpower;

            // The total-capacity and power coefficient arrays share one loop of 5, so each needs
            // at least 5 elements on both sides.
            for (int i = 0; i < 5; i++)
            {
                c2.totalcapcoeffs[i] = c1.totalcapcoeffs[i];
                c2.powcoeffs[i] = c1.powcoeffs[i];
            }

            // Sensible-capacity coefficients have 6 entries, one more than the total-capacity and
            // power sets, so this array needs its own loop.
            for (int i = 0; i < 6; i++)
            {
                c2.senscapcoeffs[i] = c1.senscapcoeffs[i];
            }

            c2.nomcondensateremovaltime = c1.nomcondensateremovaltime;
            c2.ratioevaptolatent = c1.ratioevaptolatent;


            return c2;
        }

        /// <summary>
        /// Copies a heating coil of the hpef kind. It has a single heating capacity and power
        /// rating and no sensible split, so only two 5-entry coefficient arrays are copied.
        /// </summary>
        public epheatingcoilwatertoairhpef equateheatinghpef(epheatingcoilwatertoairhpef c1)
        {
            epheatingcoilwatertoairhpef c2 = new epheatingcoilwatertoairhpef();
            c2.name = c1.name;
            c2.waterinletnodename = c1.waterinletnodename;
            c2.wateroutletnodename = c1.wateroutletnodename;
            c2.airinletnodename = c1.airinletnodename;
            c2.airoutletnodename = c1.airoutletnodename;
            c2.ratedairflowrate = c1.ratedairflowrate;
            c2.ratedwaterflowrate = c1.ratedwaterflowrate;
            c2.ratedheatingcap = c1.ratedheatingcap;
            c2.ratedheatingpower = c1.ratedheatingpower;

            for (int i = 0; i < 5; i++)
            {
                c2.heatcapcoeffs[i] = c1.heatcapcoeffs[i];
                c2.powcoeffs[i] = c1.powcoeffs[i];
            }


            return c2;
        }
        

        public watertoairhpchoice equatehpcoilchoice(watertoairhpchoice c1)
        {
            /// <summary>
            /// copies cooling/heating coils from either "Water to air heat pump equation fit" or "Water to air heatpump EER scaled"
            /// </summary>
           watertoairhpchoice c2 = new watertoairhpchoice();
           // The type code is copied first because the branch below reads it from c2.
           c2.type = c1.type;

           // The if tests c2.type and the else-if tests c1.type. Both hold the same value after
           // the assignment above. Type 0 copies the coils0 pair and type 1 copies the coils1
           // pair. Any other value, for example 2, returns an object with only type set. The
           // writes go into c2.coils0 or c2.coils1, so the constructor must create those holders.
           if (c2.type == 0)
           {
               c2.coils0.ccpe = equatecoolinghppe(c1.coils0.ccpe);
               c2.coils0.hcpe = equateheatinghppe(c1.coils0.hcpe);
           }
           else if (c1.type == 1)
           {
               c2.coils1.ccef = equatecoolinghpef(c1.coils1.ccef);
               c2.coils1.hcef = equateheatinghpef(c1.coils1.hcef);
           }
            return c2;

        }

        public EPBranch equatebranch(EPBranch c1)
        {
            /// <summary>
            /// copies branch structure from EP
            /// </summary>
            EPBranch c2 = new EPBranch();
            // Name and flow settings are copied unconditionally, even when every component slot
            // below is empty.
            c2.name = c1.name;
            c2.maxflow = c1.maxflow;
            c2.autosizeflow = c1.autosizeflow;

            // All 11 component slots are always scanned, and a slot is copied only when its
            // objecttype is non-null. When it is, the five parallel arrays at that index move
            // together. Gaps are kept: if slot 2 is null and slot 3 is set, slot 3 is still copied
            // and slot 2 keeps the new branch's default. Source arrays must hold at least 11
            // entries.
            for (int i = 0; i < 11; i++)
            {
                
                    if (c1.objecttype[i] != null)
                    {
                        c2.objecttype[i] = c1.objecttype[i];
                        c2.objectname[i] = c1.objectname[i];
                        c2.inletnode[i] = c1.inletnode[i];
                        c2.outletnode[i] = c1.outletnode[i];
                        c2.branchcontrol[i] = c1.branchcontrol[i];
                    }                
            }

            return c2;
        }
        public EPBranchlist equatebranchlist(EPBranchlist l1)
        {
            /// <summary>
            /// copies branch list from EP
            /// </summary>
            EPBranchlist l2 = new EPBranchlist();
            l2.name = l1.name;
            // nbranches is copied first and bounds the loop. A count of zero or less copies no
            // names. A count larger than either branchnames array throws IndexOutOfRangeException.
            l2.nbranches = l1.nbranches;
            for (int i = 0; i < l2.nbranches; i++)
            {
                l2.branchnames[i] = l1.branchnames[i];
            }
            return l2;
        }

        /// <summary>
        /// Copies a scheduled availability manager, which holds only a name and a schedule name.
        /// </summary>
        public EPAvailabilityManagerScheduled equateavailmansched(EPAvailabilityManagerScheduled l1)
        {
            EPAvailabilityManagerScheduled l2 = new EPAvailabilityManagerScheduled();
            l2.name = l1.name;
            l2.schedulename = l1.schedulename;
            return l2;
        }
        public EPAvailabilitymanagerlist equateavailmanlist(EPAvailabilitymanagerlist l1)
        {
            EPAvailabilitymanagerlist l2 = new EPAvailabilitymanagerlist();
            l2.name = l1.name;
            // availmanagers is the entry count. The type and name arrays are copied together at
            // the same index, so both must be at least that long on both sides.
            l2.availmanagers = l1.availmanagers;
            for (int i = 0; i < l2.availmanagers; i++)
            {
                l2.availmantype[i] = l1.availmantype[i];
                l2.availmanname[i] = l1.availmanname[i];
            }
            return l2;
        }

        /// <summary>
        /// Builds the per-subsystem supply air loop from the air loop, fan, supplemental heater,
        /// coil choice, heat pump, branch data and availability objects. These parts are
        /// independent of each other, so the order of the calls does not matter.
        /// </summary>
        public wshpsupplyairloop equatewshpsupplyairloop(wshpsupplyairloop l1)
        {
           /// <summary>
           /// copy the essential structure of each air loop to the WSHP system class.
           /// </summary>
            wshpsupplyairloop l2 = new wshpsupplyairloop();
            l2.systemname = l1.systemname;
            l2.airloop = equateairloophvac(l1.airloop);
            // A local Equateclass instance copies the supply fan and the supplemental heater.
            // Every other part goes through methods of this class.
            Equateclass dorveRaClass = new Equateclass();
            l2.supplyfan = dorveRaClass.equatefan(l1.supplyfan);
            l2.suppheat = dorveRaClass.equatehs(l1.suppheat);
            // The coil choice copies only the coil pair selected by its type code, so the unused
            // pair in l2 stays as constructed.
            l2.coils = equatehpcoilchoice(l1.coils);
            l2.heatpump = equatewatertoairhp(l1.heatpump);
            // A single branch and its branch list are copied per air loop. equatebranch reads its
            // argument's fields immediately, so l1.airloopbranch must not be null.
            l2.airloopbranch = equatebranch(l1.airloopbranch);
            l2.airloopbranchlist = equatebranchlist(l1.airloopbranchlist);
            l2.availabilitymanagerscheduled = equateavailmansched(l1.availabilitymanagerscheduled);
            l2.availabilitylist = equateavailmanlist(l1.availabilitylist);

            // Node name fields are copied last. They are plain assignments and depend on no
            // sub-object above.
            l2.inletnode = l1.inletnode;
            l2.outletnode = l1.outletnode;
            l2.ccinletnode = l1.ccinletnode;
            l2.hcinletnode = l1.hcinletnode;
            l2.suppinletnode = l1.suppinletnode;
            l2.faninletnode = l1.faninletnode;
            

            return l2;

        }

        public wshpzoneairloop equatewshpzoneloop(wshpzoneairloop l1)
        {
            /// <summary>
            /// copy the essential structure of zone equipment loop to the WSHP system class
            /// </summary>
            wshpzoneairloop l2 = new wshpzoneairloop();
            // Both loops run over a fixed 100 zone slots and read no zone count. Each helper reads
            // fields of its argument at once, so every one of the 100 entries in each copied
            // source array must be non-null. The target arrays must also hold 100 entries.
            Equateclass dorveRaClass = new Equateclass();
            for (int i = 0; i < 100; i++)
            {
                // Thermostats, dual setpoints and the air terminal units are handed to the local
                // Equateclass instance. Equipment lists and connections use this class's own
                // methods.
                l2.roomthermostats[i] = dorveRaClass.equatethermostat(l1.roomthermostats[i]);
                l2.dualthermostatsetpoints[i] = dorveRaClass.equatedualsetpoint(l1.dualthermostatsetpoints[i]);
                l2.adu[i] = dorveRaClass.equatesingleductuncontrolledterminal(l1.adu[i]);
                l2.zoneinletnodenames[i] = l1.zoneinletnodenames[i];
                l2.zoneoutletnodenames[i] = l1.zoneoutletnodenames[i];
                l2.zoneairnodenmaes[i] = l1.zoneairnodenmaes[i];
                l2.equiplist[i] = equateequiplist(l1.equiplist[i]);
                l2.equipconnects[i] = equateequipconnections(l1.equipconnects[i]);
            }

            // The second pass copies the supply and return paths with their splitter and mixer.
            // Each of these helpers then runs its own count-bounded loop, so a slot whose count is
            // zero yields an object with only its name and node fields set.
            for (int i = 0; i < 100; i++)
            {
                l2.supplypath[i] = equatesupplypath(l1.supplypath[i]);
                l2.splitter[i] = equatezonesplitter(l1.splitter[i]);
                l2.returnpath[i] = equatereturnpath(l1.returnpath[i]);
                l2.mixer[i] = equatezonemixer(l1.mixer[i]);
                l2.demandpathinletnode[i] = l1.demandpathinletnode[i];
                l2.demandpathoutletnode[i] = l1.demandpathoutletnode[i];
            }

            return l2;
        }

        public outsideairsystemselection equateoasystemselection(outsideairsystemselection l1)
        {

            /// <summary>
            /// copy the essential structures of four different selections of Outside air (OA) system
            /// </summary>
            outsideairsystemselection l2 = new outsideairsystemselection();
            // The copied type code picks which of the four outside-air variants to copy.
            l2.oasystemytpe = l1.oasystemytpe;
            // Only the variant matching the code is copied. For example, code 2 copies
            // mixingboxheatrecovery and leaves mixingbox, mixingboxpreheat and
            // mixingboxhrandpreheat as the constructor left them. A code outside 0 to 3 copies
            // none of them.
            if (l2.oasystemytpe == 0)
            {
                l2.mixingbox = equateoasystem(l1.mixingbox);
            }
            else if(l2.oasystemytpe == 1) 
            {
                l2.mixingboxpreheat = equateoasystempreheat(l1.mixingboxpreheat);
            }
            else if (l2.oasystemytpe == 2)
            {
                l2.mixingboxheatrecovery = equateoasystemhr(l1.mixingboxheatrecovery);
            }
            else if (l2.oasystemytpe == 3)
            {
                l2.mixingboxhrandpreheat = equateoasystemhrpreheat(l1.mixingboxhrandpreheat);
            }
            return l2;

        }

        public hpgroundverticalcondenser equatehpgroundverticalcondenser(hpgroundverticalcondenser l1)
        {
            /// <summary>
            /// copies the essential structure of the condenser loop to the WSHP system class
            /// </summary>
            hpgroundverticalcondenser l2 = new hpgroundverticalcondenser();

            // Node name arrays are copied over fixed widths of 8, 10 and 100, whatever number is
            // in use. Both sides therefore need arrays at least that long.
            for (int i = 0; i < 8; i++)
            {
                l2.supplynodenames[i] = l1.supplynodenames[i];
            }

            for (int i = 0; i < 10; i++)
            {
                l2.demandnodenames[i] = l1.demandnodenames[i];
            }

            for (int i = 0; i < 100; i++)
            {
                l2.additionaldemandnodes[i] = l1.additionaldemandnodes[i];
            }

            // nwshpcoils is copied as a value only. No loop in this method uses it as a bound.
            l2.nwshpcoils = l1.nwshpcoils;
            l2.condenserdemandbranchlist = equatebranchlist(l1.condenserdemandbranchlist);
            l2.condensersupplybranchlist = equatebranchlist(l1.condensersupplybranchlist);

            // 4 supply branches, 5 demand branches and 100 additional demand branches each go
            // through equatebranch. That method dereferences its argument, so every one of those
            // source slots must hold a branch object.
            for (int i = 0; i < 4; i++)
            {
                l2.condensersupplybranches[i] = equatebranch(l1.condensersupplybranches[i]);
            }

            for (int i = 0; i < 5; i++)
                {
                    l2.condenserdemandbranches[i] = equatebranch(l1.condenserdemandbranches[i]);
                }

            for (int i = 0; i < 100; i++)
            {
                l2.additionaldemandbranches[i] = equatebranch(l1.additionaldemandbranches[i]);
            }
            // The ground temperatures, the connector lists, the pump choice, the ground heat
            // exchanger and the loop settings each come from their own copy method.
            l2.deepgroundtemp = equategroundtempdeep(l1.deepgroundtemp);
            l2.condenserdemandconnectorlist = equateconnectorlist(l1.condenserdemandconnectorlist);
            l2.condensersupplyconnectorlist = equateconnectorlist(l1.condensersupplyconnectorlist);
                   
            // The pump choice copies only the constant or the variable pump, as picked by its
            // pumptype code.
            l2.pc = equatepumpchoice(l1.pc);
            l2.heatexchanger = equategroundhxvertical(l1.heatexchanger);
            l2.condenserloop = equatecondenserloop(l1.condenserloop);

            // The 2 supply-side and 3 demand-side pipe entries are assigned element by element,
            // without a per-field copy method.
            for (int i = 0; i < 2; i++)
            {
                l2.condensersupplylooppipes[i] = l1.condensersupplylooppipes[i];
            }

            for (int i = 0; i < 3; i++)
            {
                l2.condenserdemandlooppipes[i] = l1.condenserdemandlooppipes[i];
            }

            // The equipment list, the uncontrolled operation and the operation scheme are copied
            // last. They are plain copies with no dependency on the objects above.
            l2.condensereqlist = equatecondenserequiplist(l1.condensereqlist);
            l2.uncontrolledop = equateplantuncontrolledop(l1.uncontrolledop);
            l2.condopscheme = equateplantcondenserequipopscheme(l1.condopscheme);
            
            return l2;
        }

        /// <summary>
        /// Copies an uncontrolled plant operation, which holds a name and the name of the equipment
        /// list it runs.
        /// </summary>
        public EPplantequipmentoperationuncontrolled equateplantuncontrolledop(EPplantequipmentoperationuncontrolled l1)
        {
            EPplantequipmentoperationuncontrolled l2 = new EPplantequipmentoperationuncontrolled();
            l2.name = l1.name;
            l2.equipmentlistname = l1.equipmentlistname;
            return l2;
        }



        public EPcondenserequipoperationscheme equateplantcondenserequipopscheme(EPcondenserequipoperationscheme l1)
        {
            EPcondenserequipoperationscheme l2 = new EPcondenserequipoperationscheme();
            l2.name = l1.name;
            // nschemes bounds the loop. The object name, object type and schedule name arrays are
            // copied together at each index, so all three must hold at least nschemes entries.
            l2.nschemes = l1.nschemes;
            for (int i = 0; i < l2.nschemes; i++)
            {
                l2.objectname[i] = l1.objectname[i];
                l2.objecttype[i] = l1.objecttype[i];
                l2.schedulename[i] = l1.schedulename[i];
            }
            return l2;
        }


        public EPcondenserequipmentlist equatecondenserequiplist(EPcondenserequipmentlist l1)
        {
            EPcondenserequipmentlist l2 = new EPcondenserequipmentlist();
            l2.name = l1.name;
            // nobjects is copied first and bounds the loop. The type and name arrays stay paired
            // by index, and a count of zero copies only the list name.
            l2.nobjects = l1.nobjects;
            for (int i = 0; i < l2.nobjects; i++)
            {
                l2.objecttype[i] = l1.objecttype[i];
                l2.objectname[i] = l1.objectname[i];
            }
            return l2;
        }

        /// <summary>
        /// Copies an adiabatic pipe as its name plus its inlet and outlet nodes.
        /// </summary>
        public EPpipeadiabatic equatepipeadiabatic(EPpipeadiabatic l1)
        {
            EPpipeadiabatic l2 = new EPpipeadiabatic();
            l2.name = l1.name;
            l2.inletnode = l1.inletnode;
            l2.outletnode = l1.outletnode;
            return l2;
        }

        /// <summary>
        /// Copies the vertical ground heat exchanger's borehole, ground, grout, pipe and fluid
        /// properties as single values.
        /// </summary>
        public EPgroundhevertical equategroundhxvertical(EPgroundhevertical l1)
        {
            EPgroundhevertical l2 = new EPgroundhevertical();
            l2.name = l1.name;
            l2.inletnode = l1.inletnode;
            l2.outletnode = l1.outletnode;
            l2.maxflowrate = l1.maxflowrate;
            l2.nboreholes = l1.nboreholes;
            l2.boreholelength = l1.boreholelength;
            l2.boreholeradius = l1.boreholeradius;
            l2.groundthermalconductivity = l1.groundthermalconductivity;
            l2.groundthemalheatcap = l1.groundthemalheatcap;
            l2.fluidspecificheat = l1.fluidspecificheat;
            l2.groundtemp = l1.groundtemp;
            l2.designflowrate = l1.designflowrate;
            l2.groutthermalconductivity = l1.groutthermalconductivity;
            l2.pipethermalconductivity = l1.pipethermalconductivity;
            l2.fluidthermalconductivity = l1.fluidthermalconductivity;
            l2.fluiddensity = l1.fluiddensity;
            l2.fluidviscosity = l1.fluidviscosity;
            l2.pipeoutdiameter = l1.pipeoutdiameter;
            l2.utubedistance = l1.utubedistance;
            l2.pipethickness = l1.pipethickness;
            l2.maxlengthsimulation = l1.maxlengthsimulation;
            l2.ndatapairsg = l1.ndatapairsg;
            
            // gfuncln and gfuncg are assigned only when ndatapairsg is at least 1. With 0 or less
            // they keep the new object's defaults.
            for (int i = 0; i < l2.ndatapairsg; i++)
            {
                l2.gfuncln = l1.gfuncln;
                l2.gfuncg = l1.gfuncg;
            }
            return l2;
        }

        /// <summary>
        /// Copies the condenser loop's settings: fluid, temperature and flow limits, volume, the
        /// supply-side and demand-side node, branch list and connector list names, and the load
        /// distribution scheme. None of them is nested, so there are no loops.
        /// </summary>
        public EPcondenserloop equatecondenserloop(EPcondenserloop l1)
        {
            EPcondenserloop l2 = new EPcondenserloop();
            l2.name = l1.name;
            l2.fluidtype = l1.fluidtype;
            l2.condensereqopschemename = l1.condensereqopschemename;
            l2.condenserlooptempsetpointnodename = l1.condenserlooptempsetpointnodename;
            l2.maxlooptemp = l1.maxlooptemp;
            l2.minlooptemp = l1.minlooptemp;
            l2.maxflowrate = l1.maxflowrate;
            l2.minflowrate = l1.minflowrate;
            l2.condenserloopvolume = l1.condenserloopvolume;
            l2.condensersideinletnodename = l1.condensersideinletnodename;
            l2.condensersideoutletnodename = l1.condensersideoutletnodename;
            l2.condensersidebranchlistname = l1.condensersidebranchlistname;
            l2.condensersideconnectorlistname = l1.condensersideconnectorlistname;
            l2.demandsideinletnodename = l1.demandsideinletnodename;
            l2.demandsideoutletnodename = l1.demandsideoutletnodename;
            l2.condenserdemandsidebranchlistname = l1.condenserdemandsidebranchlistname;
            l2.condenserdemandsideconnectorlistname = l1.condenserdemandsideconnectorlistname;
            l2.loaddistributionscheme = l1.loaddistributionscheme;
            
            return l2;
        }
        /// <summary>
        /// Copies a constant-speed pump's ratings, motor settings, control mode and flow schedule.
        /// equatepumpchoice calls it when pumptype is 0.
        /// </summary>
        public EPconstantspeedpump equatecspeedpump(EPconstantspeedpump l1)
        {
            EPconstantspeedpump l2 = new EPconstantspeedpump();
            l2.name = l1.name;
            l2.inletnodename = l1.inletnodename;
            l2.outletnodename = l1.outletnodename;
            l2.ratedflowrate = l1.ratedflowrate;
            l2.ratedpumphead = l1.ratedpumphead;
            l2.ratedpowerconsumption = l1.ratedpowerconsumption;
            l2.motorefficiency = l1.motorefficiency;
            l2.fracmotorinefficiencies = l1.fracmotorinefficiencies;
            l2.pumpcontrol = l1.pumpcontrol;
            l2.pumpflowrateschedule = l1.pumpflowrateschedule;
            
            return l2;
        }

        /// <summary>
        /// Copies a variable-speed pump. Beyond the ratings it copies a fixed 4-entry performance
        /// coefficient array, a minimum flow rate and the control type. equatepumpchoice calls it
        /// when pumptype is 1.
        /// </summary>
        public EPvariablespeedpump equatevspeedpump(EPvariablespeedpump l1)
        {
            EPvariablespeedpump l2 = new EPvariablespeedpump();
            l2.name = l1.name;
            l2.inletnodename = l1.inletnodename;
            l2.outletnodename = l1.outletnodename;
            l2.ratedflowrate = l1.ratedflowrate;
            l2.ratedpumphead = l1.ratedpumphead;
            l2.ratedpowerconsumption = l1.ratedpowerconsumption;
            l2.motorefficiency = l1.motorefficiency;
            l2.motorinefficienciestofluidstream = l1.motorinefficienciestofluidstream;

            for (int i = 0; i < 4; i++)
            {
                l2.perfcoeffs[i] = l1.perfcoeffs[i];
            }
            l2.minflowrate = l1.minflowrate;
            l2.pumpcontroltype = l1.pumpcontroltype;
            l2.pumpflowrateschedule = l1.pumpflowrateschedule;
            
            return l2;
        }

        public pumpchoice equatepumpchoice(pumpchoice l1)
        {
            /// <summary>
            /// copies both constant and variable speed pumps
            /// </summary>
            pumpchoice l2 = new pumpchoice();
            // The pump type code is copied first because the branch reads it from l2.
            l2.pumptype = l1.pumptype;
            // Code 0 copies constantpump and code 1 copies variablepump. Any other code returns a
            // choice with neither pump copied.
            if (l2.pumptype == 0)
            {
                l2.constantpump = equatecspeedpump(l1.constantpump);              
            }
            else if (l2.pumptype == 1)
            {
                l2.variablepump = equatevspeedpump(l1.variablepump);              
            }
            return l2;
        }

        /// <summary>
        /// A connector mixer joins several inlet branches into one outlet branch. ninletbranches
        /// bounds how many inlet names are copied, so a count of 3 copies indexes 0 to 2.
        /// </summary>
        public EPconnectormixer equateconnectormixer(EPconnectormixer l1)
        {
            EPconnectormixer l2 = new EPconnectormixer();
            l2.name = l1.name;
            l2.outletbranchname = l1.outletbranchname;
            l2.ninletbranches = l1.ninletbranches;
            
            for (int i = 0; i < l2.ninletbranches; i++)
            {
                l2.inletbranchnames[i]=l1.inletbranchnames[i];
            }
            return l2;
        }

        /// <summary>
        /// A connector splitter is the reverse of the mixer: one inlet branch and noutletbranches
        /// outlet names. Those names are copied up to that count.
        /// </summary>
        public EPconnectorsplitter equateconnectorsplitter(EPconnectorsplitter l1)
        {
            EPconnectorsplitter l2 = new EPconnectorsplitter();
            l2.name = l1.name;
            l2.inletbranchname = l1.inletbranchname;
            l2.noutletbranches = l1.noutletbranches;
            
            for (int i = 0; i < l2.noutletbranches; i++)
            {
                l2.outletbranchnames[i] = l1.outletbranchnames[i];
            }

            return l2;
        }

        /// <summary>
        /// Copies a fixed 12-entry temperature array. Both arrays must hold at least 12 values.
        /// </summary>
        public EPSitegroundtempdeep equategroundtempdeep(EPSitegroundtempdeep l1)
        {
            EPSitegroundtempdeep l2 = new EPSitegroundtempdeep();
            for (int i = 0; i < 12; i++)
            {
                l2.monthlydeepgroundtemps[i] = l1.monthlydeepgroundtemps[i];
            }
            return l2;
        }


        /// <summary>
        /// Copies the plain mixing-box outside-air variant, which is code 0 in
        /// equateoasystemselection. The air system, equipment list, mixer, controller list,
        /// setpoint manager and node lists each get a fresh copy, and the node names are assigned
        /// as they are.
        /// </summary>
        public outdoorairsystem equateoasystem(outdoorairsystem l1)
        {

            /// <summary>
            /// copies mixing box oa system
            /// </summary>
            outdoorairsystem l2 = new outdoorairsystem();

            l2.airsystem = equateairloopoasystem(l1.airsystem);
            l2.eqlist = equateoaequiplist(l1.eqlist);
            l2.oamixer = equateoamixer(l1.oamixer);
            l2.controllist = equateairloophvaccontrollist(l1.controllist);
            // Only the outdoor air controller is handed to the local Equateclass instance. The
            // rest use methods of this class.
            Equateclass dorveRaClass = new Equateclass();
            l2.outdooraircontroller = dorveRaClass.equateoacontroller(l1.outdooraircontroller);
            l2.mixedairsetpointmanager = equatesetpointmanagermixedair(l1.mixedairsetpointmanager);
            l2.inletnodelist = equatenodelist(l1.inletnodelist);
            l2.oanodelist = equateoanodelist(l1.oanodelist);
	        l2.setpointmanagertype = l1.setpointmanagertype;
	        l2.oanode = l1.oanode;
	        l2.mixedairnode = l1.mixedairnode;
	        l2.returnnode = l1.returnnode;
            l2.reliefnode = l1.reliefnode;

            return l2;
        }

        /// <summary>
        /// Copies a scheduled setpoint manager's name, control variable, schedule and setpoint node
        /// list. The preheat and heat-recovery variants use it for their extra setpoint managers.
        /// </summary>
        public EPSetpointmanagerScheduled equatespmanagerscheduled(EPSetpointmanagerScheduled l1)
        {
            EPSetpointmanagerScheduled l2 = new EPSetpointmanagerScheduled();
            l2.name = l1.name;
            l2.controlvariable = l1.controlvariable;
            l2.schedulename = l1.schedulename;
            l2.setpointnodelist = l1.setpointnodelist;
            return l2;
        }

        /// <summary>
        /// Copies the preheat variant, code 1. It has everything the mixing-box copy has, plus a
        /// mixing box inlet node, a preheat heater copied through Equateclass, and a scheduled
        /// setpoint manager for that heater.
        /// </summary>
        public outdoorairsystempreheat equateoasystempreheat(outdoorairsystempreheat l1)
        {

            /// <summary>
            /// copies preheat oa system
            /// </summary>
            outdoorairsystempreheat l2 = new outdoorairsystempreheat();

            l2.airsystem = equateairloopoasystem(l1.airsystem);
            l2.eqlist = equateoaequiplist(l1.eqlist);
            l2.oamixer = equateoamixer(l1.oamixer);
            l2.controllist = equateairloophvaccontrollist(l1.controllist);
            Equateclass dorveRaClass = new Equateclass();
            l2.outdooraircontroller = dorveRaClass.equateoacontroller(l1.outdooraircontroller);
            l2.mixedairsetpointmanager = equatesetpointmanagermixedair(l1.mixedairsetpointmanager);
            l2.inletnodelist = equatenodelist(l1.inletnodelist);
            l2.oanodelist = equateoanodelist(l1.oanodelist);
            l2.setpointmanagertype = l1.setpointmanagertype;
            l2.oanode = l1.oanode;
            l2.mixedairnode = l1.mixedairnode;
            l2.returnnode = l1.returnnode;
            l2.reliefnode = l1.reliefnode;
            l2.mixingboxinletnode = l1.mixingboxinletnode;
            l2.hs = dorveRaClass.equatehs(l1.hs);
            l2.preheatscheduledsetpointmanager = equatespmanagerscheduled(l1.preheatscheduledsetpointmanager);
           
            return l2;
        }

        /// <summary>
        /// Copies the heat-recovery variant, code 2. It adds a secondary relief node, a heat
        /// exchanger copied through Equateclass.equateheatwheel and a scheduled setpoint manager
        /// for it. The shared parts follow, and because every call is independent, their order here
        /// is free.
        /// </summary>
        public outdoorairsystemheatrecovery equateoasystemhr(outdoorairsystemheatrecovery l1)
        {

            /// <summary>
            /// copies heat recovery oa system
            /// </summary>
            outdoorairsystemheatrecovery l2 = new outdoorairsystemheatrecovery();
            l2.mixingboxinletnode = l1.mixingboxinletnode;
            l2.secondaryreliefnode = l1.secondaryreliefnode;
            Equateclass dorveRaClass = new Equateclass();
            l2.heatexchanger = dorveRaClass.equateheatwheel(l1.heatexchanger);
            l2.hrscheduledsetpointmanager = equatespmanagerscheduled(l1.hrscheduledsetpointmanager);
            l2.airsystem = equateairloopoasystem(l1.airsystem);
            l2.eqlist = equateoaequiplist(l1.eqlist);
            l2.oamixer = equateoamixer(l1.oamixer);
            l2.controllist = equateairloophvaccontrollist(l1.controllist);          
            l2.outdooraircontroller = dorveRaClass.equateoacontroller(l1.outdooraircontroller);
            l2.mixedairsetpointmanager = equatesetpointmanagermixedair(l1.mixedairsetpointmanager);
            l2.inletnodelist = equatenodelist(l1.inletnodelist);
            l2.oanodelist = equateoanodelist(l1.oanodelist);
            l2.setpointmanagertype = l1.setpointmanagertype;
            l2.oanode = l1.oanode;
            l2.mixedairnode = l1.mixedairnode;
            l2.returnnode = l1.returnnode;
            l2.reliefnode = l1.reliefnode;
            
            return l2;
        }

        /// <summary>
        /// Copies the combined heat-recovery and preheat variant, code 3. It has the heat-recovery
        /// extras, a second scheduled setpoint manager for preheat and the heater, on top of the
        /// shared outside-air parts.
        /// </summary>
        public outdoorairsystemhrpreheat equateoasystemhrpreheat(outdoorairsystemhrpreheat l1)
        {

            /// <summary>
            /// copies heat recovery preheat oa system
            /// </summary>
            outdoorairsystemhrpreheat l2 = new outdoorairsystemhrpreheat();
            l2.mixingboxinletnode = l1.mixingboxinletnode;
            l2.secondaryreliefnode = l1.secondaryreliefnode;
            Equateclass dorveRaClass = new Equateclass();
            l2.heatexchanger = dorveRaClass.equateheatwheel(l1.heatexchanger);
            l2.hrscheduledsetpointmanager = equatespmanagerscheduled(l1.hrscheduledsetpointmanager);
            l2.preheatscheduledsetpointmanager = equatespmanagerscheduled(l1.preheatscheduledsetpointmanager);
            l2.airsystem = equateairloopoasystem(l1.airsystem);
            l2.eqlist = equateoaequiplist(l1.eqlist);
            l2.oamixer = equateoamixer(l1.oamixer);
            l2.controllist = equateairloophvaccontrollist(l1.controllist);
            l2.outdooraircontroller = dorveRaClass.equateoacontroller(l1.outdooraircontroller);
            l2.mixedairsetpointmanager = equatesetpointmanagermixedair(l1.mixedairsetpointmanager);
            l2.inletnodelist = equatenodelist(l1.inletnodelist);
            l2.oanodelist = equateoanodelist(l1.oanodelist);
            l2.setpointmanagertype = l1.setpointmanagertype;
            l2.oanode = l1.oanode;
            l2.mixedairnode = l1.mixedairnode;
            l2.returnnode = l1.returnnode;
            l2.reliefnode = l1.reliefnode;
            l2.hs = dorveRaClass.equatehs(l1.hs);

            return l2;
        }

        public EPconnectorlist equateconnectorlist(EPconnectorlist l1)
        {
            EPconnectorlist l2 = new EPconnectorlist();
            l2.name = l1.name;
            // A connector list holds a fixed 2 entries. Both are always copied, with type and name
            // kept paired by index.
            for (int i = 0; i < 2; i++)
            {
                l2.objecttype[i] = l1.objecttype[i];
                l2.objectname[i] = l1.objectname[i];
            }
            return l2;
        }

        /// <summary>
        /// Copies a mixed-air setpoint manager: its reference setpoint node, the fan inlet and
        /// outlet nodes, and the node it controls.
        /// </summary>
        public setpointmanagermixedair equatesetpointmanagermixedair(setpointmanagermixedair l1)
        {

            /// <summary>
            /// copies mixed air setpointmanager parameters
            /// </summary>
            setpointmanagermixedair l2 = new setpointmanagermixedair();
            l2.name = l1.name;
            l2.controlvariable = l1.controlvariable;
            l2.refsetpointnodename = l1.refsetpointnodename;
            l2.faninletnode = l1.faninletnode;
            l2.fanoutletnode = l1.fanoutletnode;
            l2.setpointnode = l1.setpointnode;
            return l2;
        }


        /// <summary>
        /// Copies the outside air system header. It holds only names that refer to the controller
        /// list, the equipment list and the availability manager list, which are copied separately.
        /// </summary>
        public EPAirloophvacoutdoorairsystem equateairloopoasystem(EPAirloophvacoutdoorairsystem l1)
        {
            /// <summary>
            /// copies main oa system
            /// </summary>
            EPAirloophvacoutdoorairsystem l2 = new EPAirloophvacoutdoorairsystem();
            l2.name = l1.name;
            l2.Controllerlistname = l1.Controllerlistname;
            l2.OutdoorAirEquipmentListname = l1.OutdoorAirEquipmentListname;
            l2.AvailabilityManagerListName = l1.AvailabilityManagerListName;

            return l2;
        }

        public EPAirloophvacoutdoorairsystemequipmentlist equateoaequiplist(EPAirloophvacoutdoorairsystemequipmentlist l1)
        {
            EPAirloophvacoutdoorairsystemequipmentlist l2 = new EPAirloophvacoutdoorairsystemequipmentlist();
            l2.name = l1.name;
            // nobjects bounds the copy. Name and type are taken at the same index, so both source
            // arrays must hold that many entries.
            l2.nobjects = l1.nobjects;
            for (int i = 0; i < l2.nobjects; i++)
            {
                l2.objectname[i] = l1.objectname[i];
                l2.objecttype[i] = l1.objecttype[i];
            }
            return l2;
        }

        /// <summary>
        /// Copies the outdoor air mixer as its name and its four node names: outdoor, relief,
        /// return and mixed air.
        /// </summary>
        public EPOutdoorairmixer equateoamixer (EPOutdoorairmixer l1)
        {

            /// <summary>
            /// copies mixer parameters.
            /// </summary>
            EPOutdoorairmixer l2 = new EPOutdoorairmixer();
            l2.name = l1.name;
            l2.outdoorairstreamnodename = l1.outdoorairstreamnodename;
            l2.reliefairstreamnodename = l1.reliefairstreamnodename;
            l2.returnairstreamnodename = l1.returnairstreamnodename;
            l2.mixedairnodename = l1.mixedairnodename;
            return l2;
        }

        public EPAirLoopHVACControllerList equateairloophvaccontrollist(EPAirLoopHVACControllerList l1)
        {
            EPAirLoopHVACControllerList l2 = new EPAirLoopHVACControllerList();
            l2.listname = l1.listname;
            // ncontrols bounds the loop. A count of 2 copies controlnames and controltypes at
            // indexes 0 and 1 and leaves later slots as constructed.
            l2.ncontrols = l1.ncontrols;
            for (int i = 0; i < l2.ncontrols; i++)
            {
                l2.controlnames[i] = l1.controlnames[i];
                l2.controltypes[i] = l1.controltypes[i];
            }
            return l2;
        }


        public EPairloopsupplypath equatesupplypath(EPairloopsupplypath l1)
        {
            /// <summary>
            /// copies supply path (from main AHU to the variable volume box)
            /// </summary>
            EPairloopsupplypath l2 = new EPairloopsupplypath();
            l2.name = l1.name;
            l2.inletnodename = l1.inletnodename;
            // nobjects bounds how many path components are copied. The inlet node name is copied
            // even when the count is 0.
            l2.nobjects = l1.nobjects;
            for (int i = 0; i < l2.nobjects; i++)
            {
                l2.objectname[i] = l1.objectname[i];
                l2.objecttype[i] = l1.objecttype[i];
            }
            return l2;
        }


        /// <summary>
        /// Copies a zone's equipment connection fields one to one, with no count or loop.
        /// </summary>
        public EPzoneHVACequipmentconnections equateequipconnections(EPzoneHVACequipmentconnections l1)
        {
            EPzoneHVACequipmentconnections l2 = new EPzoneHVACequipmentconnections();
            l2.zonename=l1.zonename;
            l2.zoneequipmentlistname = l1.zoneequipmentlistname;
            l2.inletnodelist = l1.inletnodelist;
            l2.exhaustnodelist = l1.exhaustnodelist;
            l2.zoneairnode = l1.zoneairnode;
            l2.zonereturn = l1.zonereturn;
            return l2;
        }

        public EPairloopreturnpath equatereturnpath(EPairloopreturnpath l1)
        {
            /// <summary>
            /// copies return path (from room to EA/main AHU)
            /// </summary>
            EPairloopreturnpath l2 = new EPairloopreturnpath();
            l2.name = l1.name;
            l2.outletnodename = l1.outletnodename;
            // As in the supply path copy, nobjects bounds the component copy, and the outlet node
            // is copied whatever the count.
            l2.nobjects = l1.nobjects;
            for (int i = 0; i < l2.nobjects; i++)
            {
                l2.objecttype[i] = l1.objecttype[i];
                l2.objectname[i] = l1.objectname[i];
            }
            return l2;
        }

        /// <summary>
        /// Wraps the hppe cooling coil copy and adds the setpoint schedule, setpoint value, control
        /// and setpoint type stored beside the coil.
        /// </summary>
        public ccpedata equateccpedata(ccpedata c1)
        {
            ccpedata c2 = new ccpedata();
            c2.coil = equatecoolinghppe(c1.coil);
            c2.coilsetpointschedule = c1.coilsetpointschedule;
            c2.coilsetpoint = c1.coilsetpoint;
            c2.coilcontrol = c1.coilcontrol;
            c2.setpointtype = c1.setpointtype;
       

            return c2;
        }


        /// <summary>
        /// The heating counterpart of equateccpedata, built on equateheatinghppe.
        /// </summary>
        public hcpedata equatehcpedata(hcpedata c1)
        {
            hcpedata c2 = new hcpedata();
            c2.coil = equateheatinghppe(c1.coil);
            c2.coilsetpointschedule = c1.coilsetpointschedule;
            c2.coilsetpoint = c1.coilsetpoint;
            c2.coilcontrol = c1.coilcontrol;
            c2.setpointtype = c1.setpointtype;

            return c2;
        }

        public EPairloophvaczonemixer equatezonemixer(EPairloophvaczonemixer l1)
        {
            EPairloophvaczonemixer l2 = new EPairloophvaczonemixer();
            l2.name = l1.name;
            l2.outletnodename = l1.outletnodename;
            // ninletnodes is copied first and bounds the loop. A zone mixer with 4 inlets copies
            // inletnodes[0] to inletnodes[3].
            l2.ninletnodes = l1.ninletnodes;

            for (int i = 0; i < l2.ninletnodes; i++)
            {
                l2.inletnodes[i]=l1.inletnodes[i];
            }
            return l2;
        }


        public EPairloophvaczonesplitter equatezonesplitter(EPairloophvaczonesplitter l1)
        {
            EPairloophvaczonesplitter l2 = new EPairloophvaczonesplitter();
            l2.name = l1.name;
            l2.inletnode = l1.inletnode;
            // noutletnodes bounds the loop, so the splitter copy mirrors the mixer copy with one
            // inlet and many outlets.
            l2.noutletnodes = l1.noutletnodes;

            for (int i = 0; i < l2.noutletnodes; i++)
            {
                l2.outletnodes[i] = l1.outletnodes[i];
            }
            return l2;
        }


        public EPZoneHVACequipmentlist equateequiplist(EPZoneHVACequipmentlist l1)
        {
            EPZoneHVACequipmentlist l2 = new EPZoneHVACequipmentlist();
            l2.name = l1.name;
            // numobjects bounds a copy of four parallel arrays: type, name, cooling priority and
            // heating priority. All four must hold at least that many entries on both sides.
            l2.numobjects = l1.numobjects;

            for (int i = 0; i < l2.numobjects; i++)
            {
                l2.objecttype[i]=l1.objecttype[i];
                l2.objectname[i] = l1.objectname[i];
                l2.coolingpriority[i] = l1.coolingpriority[i];
                l2.heatingpriority[i] = l1.heatingpriority[i];
            }
            return l2;
        }


        public epnodelist equatenodelist(epnodelist l1)
        {
            epnodelist l2 = new epnodelist();
            l2.name = l1.name;
            // nnodes is copied first and limits the loop, so node names past that count are not
            // copied.
            l2.nnodes = l1.nnodes;

            for (int i = 0; i < l2.nnodes; i++)
            {
                l2.nodenames[i]=l1.nodenames[i];
            }
            return l2;
        }

        public outdoorairnodelist equateoanodelist(outdoorairnodelist l1)
        {
            outdoorairnodelist l2 = new outdoorairnodelist();
            // Only the count and the node list names are copied. This type has no name field of
            // its own here.
            l2.nnodelists = l1.nnodelists;
            for (int i = 0; i < l2.nnodelists; i++ )
            {
                l2.nodelistnames[i] = l1.nodelistnames[i];
            }

            return l2;
        }

        /// <summary>
        /// Copies the fan's control, efficiency curve, position, pressure, flow, efficiencies,
        /// motor placement and schedule as single values, with no nested objects.
        /// </summary>
        public wshpfan equatewshpfan(wshpfan f1)
        {
            /// <summary>
            /// copies essential fan parameters
            /// </summary>
            wshpfan f2 = new wshpfan();
            f2.fancontrol = f1.fancontrol;
            f2.fanefficiencycurve = f1.fanefficiencycurve;
            f2.fanposition = f1.fanposition;
            f2.fanpress = f1.fanpress;
            f2.maxflowrate = f1.maxflowrate;
            f2.motoreff = f1.motoreff;
            f2.motorinairstream = f1.motorinairstream;
            f2.opmodeschedule = f1.opmodeschedule;
            f2.totaleff = f1.totaleff;
            return f2;
        }

        /// <summary>
        /// used in WSHP system class
        /// </summary>
        public EPwatertoairhp equatewatertoairhp(EPwatertoairhp c1)
        {
            /// <summary>
            /// copies water to air heat pump. Not all features are copied. The main features are copied.
            /// </summary>
            EPwatertoairhp c2 = new EPwatertoairhp();
            // Copies the heat pump's settings, its air nodes, its control zone fields and its
            // references to the fan and coils. Coils are referred to here only by type and name
            // fields. The coil objects themselves come from the coils field that
            // equatewshpsupplyairloop copies.
            c2.name = c1.name;
            c2.availschedname = c1.availschedname;
            c2.airinletnodename = c1.airinletnodename;
            c2.airoutletnodename = c1.airoutletnodename;   
            c2.supplyairflowrate = c1.supplyairflowrate;          
            c2.ControlZone = c1.ControlZone;
            c2.controlzonesupplyairfraction = c1.controlzonesupplyairfraction;
            c2.supplyfantype = c1.supplyfantype;
            c2.SupplyAirFanName = c1.SupplyAirFanName;
            c2.heatingcoilobjecttype = c1.heatingcoilobjecttype;
            c2.heatingcoilobjectname = c1.heatingcoilobjectname;
            c2.heatingcoilconvergence = c1.heatingcoilconvergence;
            c2.coolingcoilobjecttype = c1.coolingcoilobjecttype;
            c2.coolingcoilobjectname = c1.coolingcoilobjectname;
            c2.coolingcoilconvergence = c1.coolingcoilconvergence;
            c2.maxcyclingrate = c1.maxcyclingrate;
            c2.heatpumptimeconstant = c1.heatpumptimeconstant;
            c2.fractionpoweruse = c1.fractionpoweruse;
            c2.fandelaytime = c1.fandelaytime;
            c2.supplementalheatingcoiltype = c1.supplementalheatingcoiltype;
            c2.supplementalheatingcoilname = c1.supplementalheatingcoilname;
            c2.maxtempsupplemental = c1.maxtempsupplemental;
            c2.maxdrybulbheateroperation = c1.maxdrybulbheateroperation;
            c2.outdoorsensornode = c1.outdoorsensornode;
            c2.fanplacement = c1.fanplacement;
            c2.supplyfanschedule = c1.supplyfanschedule;

            return c2;
        }

        public supplyairio equatesupplyairio(supplyairio l1)
        {
            /// <summary>
            /// copies parameters for water source heat pump system class that are not copied in details from EP.           
            /// </summary>
            supplyairio l2 = new supplyairio();
                 
            // The design flow rate is copied once. The two per-zone arrays are then copied over a
            // fixed 100 slots with no count, so both sides need at least 100 entries in each
            // array.
            l2.designsupplyairflowrate=l1.designsupplyairflowrate;
            for (int i=0; i<100; i++)
            {
                 l2.zonesupplyairflowrate[i]=l1.zonesupplyairflowrate[i];
                 l2.subsysattachedtozones[i]=l1.subsysattachedtozones[i];
            }
            return l2;
        }

        public wshpcondpumptemplate equatecondpump(wshpcondpumptemplate p1)
        {
            /// <summary>
            /// copies template constant speed pump of WSHP classes template condenser pump.
            /// </summary>
            wshpcondpumptemplate p2 = new wshpcondpumptemplate();
            // Copies the template condenser pump's power, type, configuration, control type, head
            // and schedule as single values.
            p2.condenserpumppower=p1.condenserpumppower;
            p2.condenserpumptype=p1.condenserpumptype;
            p2.pumpconfig=p1.pumpconfig;
            p2.pumpcontroltype=p1.pumpcontroltype;
            p2.pumphead=p1.pumphead;
            p2.pumpschedule=p1.pumpschedule;
            
            return p2;
        }



    }
    
}
