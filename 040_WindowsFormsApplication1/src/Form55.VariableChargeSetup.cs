/*
 * Builds the charge objects for one tariff, alltariff[thistotaltariff], filling its demand and
 * consumption charge slots. setupsimpledemand and setupvariableconsumption read which time-of-use
 * periods are in use through checktimes. For demand, setupsimpledemand also reads which seasons
 * are in use through checkseasons. Each then calls the matching slot builders and ends with an
 * "extra" builder that always runs. Every slot builder creates a fresh EPutilitycostsimplecharge,
 * copies rp.tariffname, sets fixed season, category and source codes, and picks a charge-variable
 * name from rp.ratetype: case 0 gives the base name, and cases 1 to 3 insert Gas, Fuel or Water.
 * The variable builders also create a matching EPUtilitycostvariable in the same index, named
 * after the charge's variablecostname, with twelve monthly values set to zero. Every builder
 * writes into whichever tariff thistotaltariff points at, so that index must be set before any of
 * them runs.
 */
using System.Windows.Forms;
using ZedGraph;
using Microsoft.Office.Interop.Word;
using System.Security.Principal;
using CommandLib;
using ZoneLoadsLib;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    public partial class Form55 : Form
    {
        /// <summary>
        /// Builds the autumn mid-peak demand charge in fixed slot 23 of
        /// simpledemand.simpleelectric. setupsimpledemand calls it only when presentseason[4] and
        /// present[2] are both set, and counts it toward nsimple. Calling it again replaces the
        /// object in slot 23 rather than adding another one.
        /// </summary>
        private void setupsimpledemandautumn3()
        {

            // A new object is assigned on each call, so any earlier object in slot 23 is dropped
            // along with all of its field values.
            alltariff[thistotaltariff].simpledemand.simpleelectric[23] = new EPutilitycostsimplecharge();
            alltariff[thistotaltariff].simpledemand.simpleelectric[23].tariffname = alltariff[thistotaltariff].rp.tariffname;
            // Season 4 matches the presentseason index that setupsimpledemand tests before it
            // calls any autumn builder.
            alltariff[thistotaltariff].simpledemand.simpleelectric[23].season = 4;
            // Category 1 is shared by the simpledemand entries in this file, including simple2.
            // The variableconsumption and variabledemand entries set 0 instead.
            alltariff[thistotaltariff].simpledemand.simpleelectric[23].categoryvariable = 1;
            // The rate starts at zero; nothing in this method sets a non-zero cost per unit.
            alltariff[thistotaltariff].simpledemand.simpleelectric[23].costperunit = 0;
            // Source 9 is the same value setupvcd3 gives the monthly mid-peak demand entry. It is
            // one above the 8 that setupvc3 uses for mid-peak consumption, the same
            // demand-equals-consumption-plus-one pairing seen throughout this file.
            alltariff[thistotaltariff].simpledemand.simpleelectric[23].sourcevariable = 9;

            // Only rate types 0 to 3 assign a name; any other value leaves chargevariablename as
            // the constructor set it. For example, ratetype 1 gives
            // "AutumnMidPeakGasDemandCharges".
            switch (alltariff[thistotaltariff].rp.ratetype)
            {
                case 0:
                    alltariff[thistotaltariff].simpledemand.simpleelectric[23].chargevariablename = "AutumnMidPeakDemandCharges";
                    break;
                case 1:
                    alltariff[thistotaltariff].simpledemand.simpleelectric[23].chargevariablename = "AutumnMidPeakGasDemandCharges";
                    break;
                case 2:
                    alltariff[thistotaltariff].simpledemand.simpleelectric[23].chargevariablename = "AutumnMidPeakFuelDemandCharges";
                    break;
                case 3:
                    alltariff[thistotaltariff].simpledemand.simpleelectric[23].chargevariablename = "AutumnMidPeakWaterDemandCharges";
                    break;
            }

        }

        /// <summary>
        /// Builds the autumn shoulder demand charge in fixed slot 24 of
        /// simpledemand.simpleelectric. setupsimpledemand calls it when presentseason[4] and
        /// present[3] are both set. Apart from the slot, the source code and the names, its fields
        /// match setupsimpledemandautumn3.
        /// </summary>
        private void setupsimpledemandautumn4()
        {

            // Slot 24 sits next to the mid-peak slot 23, so both autumn period charges can exist
            // at once when present[2] and present[3] are both set.
            alltariff[thistotaltariff].simpledemand.simpleelectric[24] = new EPutilitycostsimplecharge();
            alltariff[thistotaltariff].simpledemand.simpleelectric[24].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].simpledemand.simpleelectric[24].season = 4;
            alltariff[thistotaltariff].simpledemand.simpleelectric[24].categoryvariable = 1;
            alltariff[thistotaltariff].simpledemand.simpleelectric[24].costperunit = 0;
            // Source 5 is one above the 4 that setupvc4 uses for shoulder consumption, following
            // the same pairing as the other demand and consumption sources here.
            alltariff[thistotaltariff].simpledemand.simpleelectric[24].sourcevariable = 5;

            // Rate type 3, for example, gives "AutumnShoulderWaterDemandCharges". Values outside 0
            // to 3 assign no name.
            switch (alltariff[thistotaltariff].rp.ratetype)
            {
                case 0:
                    alltariff[thistotaltariff].simpledemand.simpleelectric[24].chargevariablename = "AutumnShoulderDemandCharges";
                    break;
                case 1:
                    alltariff[thistotaltariff].simpledemand.simpleelectric[24].chargevariablename = "AutumnShoulderGasDemandCharges";
                    break;
                case 2:
                    alltariff[thistotaltariff].simpledemand.simpleelectric[24].chargevariablename = "AutumnShoulderFuelDemandCharges";
                    break;
                case 3:
                    alltariff[thistotaltariff].simpledemand.simpleelectric[24].chargevariablename = "AutumnShoulderWaterDemandCharges";
                    break;
            }

        }

        
        /// <summary>
        /// Builds the additional demand charge in simpledemand.simple2, a single field kept apart
        /// from the simpleelectric slots. setupsimpledemand calls it last on both the standard-year
        /// and seasonal paths, so every run ends with a fresh simple2. It is not counted in
        /// nsimple.
        /// </summary>
        private void setupsimpledemandextra()
        {
            alltariff[thistotaltariff].simpledemand.simple2 = new EPutilitycostsimplecharge();
            alltariff[thistotaltariff].simpledemand.simple2.tariffname = alltariff[thistotaltariff].rp.tariffname;
            // Season 0 here matches the season given to the whole-tariff consumption and demand
            // entries built by the setupvc and setupvcd methods, unlike the 4 used by the autumn
            // entries.
            alltariff[thistotaltariff].simpledemand.simple2.season = 0;
            alltariff[thistotaltariff].simpledemand.simple2.categoryvariable = 1;
            alltariff[thistotaltariff].simpledemand.simple2.costperunit = 0;
            // Source 1 is the same value setupvcd1 gives the total monthly demand entry.
            alltariff[thistotaltariff].simpledemand.simple2.sourcevariable = 1;

            // Rate type 2, for example, gives "AdditionalFuelDemandCharge". An out-of-range rate
            // type leaves the name unset.
            switch (alltariff[thistotaltariff].rp.ratetype)
            {
                case 0:
                    alltariff[thistotaltariff].simpledemand.simple2.chargevariablename = "AdditionalDemandCharge";
                    break;
                case 1:
                    alltariff[thistotaltariff].simpledemand.simple2.chargevariablename = "AdditionalGasDemandCharge";
                    break;
                case 2:
                    alltariff[thistotaltariff].simpledemand.simple2.chargevariablename = "AdditionalFuelDemandCharge";
                    break;
                case 3:
                    alltariff[thistotaltariff].simpledemand.simple2.chargevariablename = "AdditionalWaterDemandCharge";
                    break;
            }
        }

        /// <summary>
        /// Decides which demand charge slots to build for the current tariff and stores how many
        /// were built in simpledemand.nsimple. If presentseason[0] is set, one standard-year set is
        /// built and the seasonal flags are ignored. Otherwise a set is built for each season
        /// flagged from 1 to 4, and every season uses the same period flags from checktimes. The
        /// autumn builders write fixed slots 23 and 24, so nsimple is a count of charges, not a
        /// bound on the slots in use.
        /// </summary>
        private void setupsimpledemand()
        {
            bool[] present = new bool[4];
            bool[] presentseason = new bool[5];
            // Only indexes 1 to 3 of the period flags are read here. When all three are false the
            // tariff has no time-of-use split, and the plain first charge is built instead of its
            // "1p" variant.
            present = checktimes();
            // Index 0 of the season flags selects the standard-year path; indexes 1 to 4 select
            // the summer, winter, spring and autumn blocks, in that order.
            presentseason = checkseasons();

            if (presentseason[0]) //everything is for standard year
            {
                // The count starts at 1 because exactly one of setupsimpledemand1 or
                // setupsimpledemand1p always runs on this path. For example, with present[1] and
                // present[3] set, the count ends at 1 + 1 + 1 = 3.
                int simplenumber = 1;
                // The "1p" builder is chosen as soon as any of the three period flags is set, so
                // the two first-charge builders never both run.
                if (!present[1] && !present[2] && !present[3])
                {
                    setupsimpledemand1();
                }
                else
                {
                    setupsimpledemand1p();
                }
                // Each period flag adds one builder call and one to the count, independently of
                // the other flags.
                if (present[1])
                {
                    simplenumber += 1;
                    setupsimpledemand2();
                }
                if (present[2])
                {
                    simplenumber += 1;
                    setupsimpledemand3();
                }
                if (present[3])
                {
                    simplenumber += 1;
                    setupsimpledemand4();
                }
                // Both paths overwrite nsimple, so a value left by an earlier tariff setup is
                // never kept.
                alltariff[thistotaltariff].simpledemand.nsimple = simplenumber;
            }
            else
            {
                // The count starts at 0 because this path may build nothing. If presentseason[1]
                // to [4] are all false, nsimple ends at 0 and only the extra charge is built.
                int simplenumber = 0;
                // Each present season adds one for its first charge plus one per set period flag.
                // For example, summer and autumn with only present[2] set gives (1 + 1) + (1 + 1)
                // = 4.
                if (presentseason[1])
                {
                    // This increment counts whichever first-charge builder runs for summer,
                    // whether the plain one or the "1p" variant.
                    simplenumber++;
                    if (!present[1] && !present[2] && !present[3])
                    {
                        setupsimpledemandsummer1();
                    }
                    else
                    {
                        setupsimpledemandsummer1p();
                    }
                    // These are the same period flags every other season reads; no season has its
                    // own set of periods.
                    if (present[1])
                    {
                        simplenumber += 1;
                        setupsipmledemandsummer2();
                    }
                    if (present[2])
                    {
                        simplenumber += 1;
                        setupsipmledemandsummer3();
                    }
                    if (present[3])
                    {
                        simplenumber += 1;
                        setupsipmledemandsummer4();
                    }
                }

                // The winter block follows the summer pattern: one first charge, then one charge
                // per set period flag.
                if (presentseason[2])
                {
                    simplenumber++;
                    // The unbraced if/else still picks exactly one winter first-charge builder.
                    if (!present[1] && !present[2] && !present[3])
                        setupsipmledemandwinter1();
                    else
                        setupsipmledemandwinter1p();
                    if (present[1])
                    {
                        simplenumber += 1;
                        setupsipmledemandwinter2();
                    }
                    if (present[2])
                    {
                        simplenumber += 1;
                        setupsipmledemandwinter3();
                    }
                    if (present[3])
                    {
                        simplenumber += 1;
                        setupsipmledemandwinter4();
                    }
                }
                // The spring block follows the same counting as summer and winter.
                if (presentseason[3])
                {
                    simplenumber++;
                    if (!present[1] && !present[2] && !present[3])
                    {
                        setupsimpledemandspring1();
                    }
                    else
                    {
                        setupsimpledemandspring1p();
                    }
                    if (present[1])
                    {
                        simplenumber += 1;
                        setupsimpledemandspring2();
                    }
                    if (present[2])
                    {
                        simplenumber += 1;
                        setupsimpledemandspring3();
                    }
                    if (present[3])
                    {
                        simplenumber += 1;
                        setupsimpledemandspring4();
                    }
                }
                // The autumn block calls the two builders defined above for present[2] and
                // present[3], which fill slots 23 and 24.
                if (presentseason[4])
                {
                    simplenumber++;
                    // As in winter, exactly one of the two autumn first-charge builders runs.
                    if (!present[1] && !present[2] && !present[3])
                        setupsimpledemandautumn1();
                    else
                        setupsimpledemandautumn1p();
                    if (present[1])
                    {
                        simplenumber += 1;
                        setupsimpledemandautumn2();
                    }
                    if (present[2])
                    {
                        simplenumber += 1;
                        setupsimpledemandautumn3();
                    }
                    if (present[3])
                    {
                        simplenumber += 1;
                        setupsimpledemandautumn4();
                    }
                }
                // Reached only on the seasonal path. The standard-year branch has already stored
                // its own count.
                alltariff[thistotaltariff].simpledemand.nsimple = simplenumber;
            }
            // Runs after either path, so simple2 is rebuilt even when the seasonal path built no
            // charges.
            setupsimpledemandextra();
        }

        /// <summary>
        /// Builds the whole-tariff monthly consumption charge and its variable, both in index 0.
        /// setupvariableconsumption calls either this or setupvc1p, never both, so each run
        /// refreshes only one of indexes 0 and 1.
        /// </summary>
        private void setupvc1()
        {

            // variableelectric and monthlycharges share an index, which pairs each charge with its
            // monthly variable.
            alltariff[thistotaltariff].variableconsumption.variableelectric[0] = new EPutilitycostsimplecharge();
            alltariff[thistotaltariff].variableconsumption.variableelectric[0].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].variableconsumption.variableelectric[0].categoryvariable = 0;
            alltariff[thistotaltariff].variableconsumption.variableelectric[0].season = 0;
            // Unlike the simple charges, these entries set variablecost to true and never touch
            // costperunit. Their variablecostname names the monthlycharges entry built at the end
            // of the method.
            alltariff[thistotaltariff].variableconsumption.variableelectric[0].variablecost = true;
            // Source 0 is one below the 1 that setupvcd1 uses for the matching total demand entry.
            alltariff[thistotaltariff].variableconsumption.variableelectric[0].sourcevariable = 0;


            // Both names are set in the same case. Rate type 0, for example, gives
            // "MonthlyTotalEnergyCharges" and "MonthlyTotalEnergyVariable". Any other value leaves
            // both names unset, and the variable below then copies whatever variablecostname
            // already holds.
            switch (alltariff[thistotaltariff].rp.ratetype)
            {
                case 0:
                    alltariff[thistotaltariff].variableconsumption.variableelectric[0].chargevariablename = "MonthlyTotalEnergyCharges";
                    alltariff[thistotaltariff].variableconsumption.variableelectric[0].variablecostname = "MonthlyTotalEnergyVariable";
                    break;
                case 1:
                    alltariff[thistotaltariff].variableconsumption.variableelectric[0].chargevariablename = "MonthlyTotalGasCharges";
                    alltariff[thistotaltariff].variableconsumption.variableelectric[0].variablecostname = "MonthlyTotalGasVariable";
                    break;
                case 2:
                    alltariff[thistotaltariff].variableconsumption.variableelectric[0].chargevariablename = "MonthlyTotalFuelCharges";
                    alltariff[thistotaltariff].variableconsumption.variableelectric[0].variablecostname = "MonthlyTotalFuelVariable";
                    break;
                case 3:
                    alltariff[thistotaltariff].variableconsumption.variableelectric[0].chargevariablename = "MonthlyTotalWaterCharges";
                    alltariff[thistotaltariff].variableconsumption.variableelectric[0].variablecostname = "MonthlyTotalWaterVariable";
                    break;
            }

            // A new variable object replaces any earlier one in index 0, so its monthly values are
            // rebuilt from scratch.
            alltariff[thistotaltariff].variableconsumption.monthlycharges[0] = new EPUtilitycostvariable();
            alltariff[thistotaltariff].variableconsumption.monthlycharges[0].tariffname = alltariff[thistotaltariff].rp.tariffname;
            // This must run after the switch: the variable takes its name from the charge, and
            // that shared name is what links the two.
            alltariff[thistotaltariff].variableconsumption.monthlycharges[0].name = alltariff[thistotaltariff].variableconsumption.variableelectric[0].variablecostname;
            // The loop covers months 0 to 11. It assumes the constructor gave values at least 12
            // elements; a shorter array would throw IndexOutOfRangeException.
            for (int iq = 0; iq < 12; iq++)
            {
                alltariff[thistotaltariff].variableconsumption.monthlycharges[0].values[iq] = 0.0;
            }
        }

        /// <summary>
        /// Builds the peak consumption charge and its variable in index 1. setupvariableconsumption
        /// uses it instead of setupvc1 whenever any period flag is set.
        /// </summary>
        private void setupvc1p()
        {

            alltariff[thistotaltariff].variableconsumption.variableelectric[1] = new EPutilitycostsimplecharge();
            alltariff[thistotaltariff].variableconsumption.variableelectric[1].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].variableconsumption.variableelectric[1].categoryvariable = 0;
            alltariff[thistotaltariff].variableconsumption.variableelectric[1].season = 0;
            alltariff[thistotaltariff].variableconsumption.variableelectric[1].variablecost = true;
            // Source 2 is one below the 3 that setupvcd1p uses for peak demand.
            alltariff[thistotaltariff].variableconsumption.variableelectric[1].sourcevariable = 2;


            // Rate type 2, for example, gives "MonthlyPeakFuelCharges" and
            // "MonthlyPeakFuelVariable".
            switch (alltariff[thistotaltariff].rp.ratetype)
            {
                case 0:
                    alltariff[thistotaltariff].variableconsumption.variableelectric[1].chargevariablename = "MonthlyPeakEnergyCharges";
                    alltariff[thistotaltariff].variableconsumption.variableelectric[1].variablecostname = "MonthlyPeakEnergyVariable";
                    break;
                case 1:
                    alltariff[thistotaltariff].variableconsumption.variableelectric[1].chargevariablename = "MonthlyPeakGasCharges";
                    alltariff[thistotaltariff].variableconsumption.variableelectric[1].variablecostname = "MonthlyPeakGasVariable";
                    break;
                case 2:
                    alltariff[thistotaltariff].variableconsumption.variableelectric[1].chargevariablename = "MonthlyPeakFuelCharges";
                    alltariff[thistotaltariff].variableconsumption.variableelectric[1].variablecostname = "MonthlyPeakFuelVariable";
                    break;
                case 3:
                    alltariff[thistotaltariff].variableconsumption.variableelectric[1].chargevariablename = "MonthlyPeakWaterCharges";
                    alltariff[thistotaltariff].variableconsumption.variableelectric[1].variablecostname = "MonthlyPeakWaterVariable";
                    break;
            }

            // Index 1 holds the variable named after the peak charge above.
            alltariff[thistotaltariff].variableconsumption.monthlycharges[1] = new EPUtilitycostvariable();
            alltariff[thistotaltariff].variableconsumption.monthlycharges[1].tariffname = alltariff[thistotaltariff].rp.tariffname;
            // This copies the variable name chosen by the switch, so the switch has to run first.
            alltariff[thistotaltariff].variableconsumption.monthlycharges[1].name = alltariff[thistotaltariff].variableconsumption.variableelectric[1].variablecostname;
            // All twelve monthly values start at zero, whatever a previous setup left in this
            // index.
            for (int iq = 0; iq < 12; iq++)
            {
                alltariff[thistotaltariff].variableconsumption.monthlycharges[1].values[iq] = 0.0;
            }
        }

        /// <summary>
        /// Builds the off-peak consumption charge and its variable in index 2.
        /// setupvariableconsumption calls it when present[1] is set.
        /// </summary>
        private void setupvc2()
        {

            alltariff[thistotaltariff].variableconsumption.variableelectric[2] = new EPutilitycostsimplecharge();
            alltariff[thistotaltariff].variableconsumption.variableelectric[2].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].variableconsumption.variableelectric[2].categoryvariable = 0;
            alltariff[thistotaltariff].variableconsumption.variableelectric[2].season = 0;
            alltariff[thistotaltariff].variableconsumption.variableelectric[2].variablecost = true;
            // Source 6 pairs with the 7 that setupvcd2 uses for off-peak demand.
            alltariff[thistotaltariff].variableconsumption.variableelectric[2].sourcevariable = 6;


            // Rate type 3, for example, gives "MonthlyOffPeakWaterCharges" and
            // "MonthlyOffPeakWaterVariable".
            switch (alltariff[thistotaltariff].rp.ratetype)
            {
                case 0:
                    alltariff[thistotaltariff].variableconsumption.variableelectric[2].chargevariablename = "MonthlyOffPeakEnergyCharges";
                    alltariff[thistotaltariff].variableconsumption.variableelectric[2].variablecostname = "MonthlyOffPeakEnergyVariable";
                    break;
                case 1:
                    alltariff[thistotaltariff].variableconsumption.variableelectric[2].chargevariablename = "MonthlyOffPeakGasCharges";
                    alltariff[thistotaltariff].variableconsumption.variableelectric[2].variablecostname = "MonthlyOffPeakGasVariable";
                    break;
                case 2:
                    alltariff[thistotaltariff].variableconsumption.variableelectric[2].chargevariablename = "MonthlyOffPeakFuelCharges";
                    alltariff[thistotaltariff].variableconsumption.variableelectric[2].variablecostname = "MonthlyOffPeakFuelVariable";
                    break;
                case 3:
                    alltariff[thistotaltariff].variableconsumption.variableelectric[2].chargevariablename = "MonthlyOffPeakWaterCharges";
                    alltariff[thistotaltariff].variableconsumption.variableelectric[2].variablecostname = "MonthlyOffPeakWaterVariable";
                    break;
            }

            alltariff[thistotaltariff].variableconsumption.monthlycharges[2] = new EPUtilitycostvariable();
            alltariff[thistotaltariff].variableconsumption.monthlycharges[2].tariffname = alltariff[thistotaltariff].rp.tariffname;
            // This is name-linked to the off-peak charge in index 2 in the same way as the other
            // indexes.
            alltariff[thistotaltariff].variableconsumption.monthlycharges[2].name = alltariff[thistotaltariff].variableconsumption.variableelectric[2].variablecostname;
            for (int iq = 0; iq < 12; iq++)
            {
                alltariff[thistotaltariff].variableconsumption.monthlycharges[2].values[iq] = 0.0;
            }
        }

        /// <summary>
        /// Builds the mid-peak consumption charge and its variable in index 3.
        /// setupvariableconsumption calls it when present[2] is set.
        /// </summary>
        private void setupvc3()
        {

            alltariff[thistotaltariff].variableconsumption.variableelectric[3] = new EPutilitycostsimplecharge();
            alltariff[thistotaltariff].variableconsumption.variableelectric[3].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].variableconsumption.variableelectric[3].categoryvariable = 0;
            alltariff[thistotaltariff].variableconsumption.variableelectric[3].season = 0;
            alltariff[thistotaltariff].variableconsumption.variableelectric[3].variablecost = true;
            // Source 8 is one below the 9 used by both setupvcd3 and the autumn mid-peak demand
            // charge.
            alltariff[thistotaltariff].variableconsumption.variableelectric[3].sourcevariable = 8;


            // Rate type 1, for example, gives "MonthlyMidPeakGasCharges" and
            // "MonthlyMidPeakGasVariable".
            switch (alltariff[thistotaltariff].rp.ratetype)
            {
                case 0:
                    alltariff[thistotaltariff].variableconsumption.variableelectric[3].chargevariablename = "MonthlyMidPeakEnergyCharges";
                    alltariff[thistotaltariff].variableconsumption.variableelectric[3].variablecostname = "MonthlyMidPeakEnergyVariable";
                    break;
                case 1:
                    alltariff[thistotaltariff].variableconsumption.variableelectric[3].chargevariablename = "MonthlyMidPeakGasCharges";
                    alltariff[thistotaltariff].variableconsumption.variableelectric[3].variablecostname = "MonthlyMidPeakGasVariable";
                    break;
                case 2:
                    alltariff[thistotaltariff].variableconsumption.variableelectric[3].chargevariablename = "MonthlyMidPeakFuelCharges";
                    alltariff[thistotaltariff].variableconsumption.variableelectric[3].variablecostname = "MonthlyMidPeakFuelVariable";
                    break;
                case 3:
                    alltariff[thistotaltariff].variableconsumption.variableelectric[3].chargevariablename = "MonthlyMidPeakWaterCharges";
                    alltariff[thistotaltariff].variableconsumption.variableelectric[3].variablecostname = "MonthlyMidPeakWaterVariable";
                    break;
            }

            alltariff[thistotaltariff].variableconsumption.monthlycharges[3] = new EPUtilitycostvariable();
            alltariff[thistotaltariff].variableconsumption.monthlycharges[3].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].variableconsumption.monthlycharges[3].name = alltariff[thistotaltariff].variableconsumption.variableelectric[3].variablecostname;
            for (int iq = 0; iq < 12; iq++)
            {
                alltariff[thistotaltariff].variableconsumption.monthlycharges[3].values[iq] = 0.0;
            }
        }

        /// <summary>
        /// Builds the shoulder consumption charge and its variable in index 4.
        /// setupvariableconsumption calls it when present[3] is set.
        /// </summary>
        private void setupvc4()
        {

            alltariff[thistotaltariff].variableconsumption.variableelectric[4] = new EPutilitycostsimplecharge();
            alltariff[thistotaltariff].variableconsumption.variableelectric[4].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].variableconsumption.variableelectric[4].categoryvariable = 0;
            alltariff[thistotaltariff].variableconsumption.variableelectric[4].season = 0;
            alltariff[thistotaltariff].variableconsumption.variableelectric[4].variablecost = true;
            // Source 4 is one below the 5 used by the autumn shoulder demand charge.
            alltariff[thistotaltariff].variableconsumption.variableelectric[4].sourcevariable = 4;


            // Rate type 0, for example, gives "MonthlyShoulderEnergyCharges" and
            // "MonthlyShoulderEnergyVariable".
            switch (alltariff[thistotaltariff].rp.ratetype)
            {
                case 0:
                    alltariff[thistotaltariff].variableconsumption.variableelectric[4].chargevariablename = "MonthlyShoulderEnergyCharges";
                    alltariff[thistotaltariff].variableconsumption.variableelectric[4].variablecostname = "MonthlyShoulderEnergyVariable";
                    break;
                case 1:
                    alltariff[thistotaltariff].variableconsumption.variableelectric[4].chargevariablename = "MonthlyShoulderGasCharges";
                    alltariff[thistotaltariff].variableconsumption.variableelectric[4].variablecostname = "MonthlyShoulderGasVariable";
                    break;
                case 2:
                    alltariff[thistotaltariff].variableconsumption.variableelectric[4].chargevariablename = "MonthlyShoulderFuelCharges";
                    alltariff[thistotaltariff].variableconsumption.variableelectric[4].variablecostname = "MonthlyShoulderFuelVariable";
                    break;
                case 3:
                    alltariff[thistotaltariff].variableconsumption.variableelectric[4].chargevariablename = "MonthlyShoulderWaterCharges";
                    alltariff[thistotaltariff].variableconsumption.variableelectric[4].variablecostname = "MonthlyShoulderWaterVariable";
                    break;
            }

            alltariff[thistotaltariff].variableconsumption.monthlycharges[4] = new EPUtilitycostvariable();
            alltariff[thistotaltariff].variableconsumption.monthlycharges[4].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].variableconsumption.monthlycharges[4].name = alltariff[thistotaltariff].variableconsumption.variableelectric[4].variablecostname;
            for (int iq = 0; iq < 12; iq++)
            {
                alltariff[thistotaltariff].variableconsumption.monthlycharges[4].values[iq] = 0.0;
            }
        }

        /// <summary>
        /// Builds the additional consumption charge in variableconsumption.simple2. It has a cost
        /// per unit of zero and no paired variable, and setupvariableconsumption always calls it
        /// last.
        /// </summary>
        private void setupvariableextra()
        {

            alltariff[thistotaltariff].variableconsumption.simple2 = new EPutilitycostsimplecharge();
            alltariff[thistotaltariff].variableconsumption.simple2.tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].variableconsumption.simple2.season = 0;
            // Category 0 and source 0 match setupvc1's total consumption entry. The demand-side
            // extra uses 1 and 1 instead.
            alltariff[thistotaltariff].variableconsumption.simple2.categoryvariable = 0;
            alltariff[thistotaltariff].variableconsumption.simple2.costperunit = 0;
            alltariff[thistotaltariff].variableconsumption.simple2.sourcevariable = 0;
            // Rate type 1, for example, gives "AdditionalGasCharge"; values outside 0 to 3 assign
            // no name.
            switch (alltariff[thistotaltariff].rp.ratetype)
            {
                case 0:
                    alltariff[thistotaltariff].variableconsumption.simple2.chargevariablename = "AdditionalEnergyCharge";
                    break;
                case 1:
                    alltariff[thistotaltariff].variableconsumption.simple2.chargevariablename = "AdditionalGasCharge";
                    break;
                case 2:
                    alltariff[thistotaltariff].variableconsumption.simple2.chargevariablename = "AdditionalFuelCharge";
                    break;
                case 3:
                    alltariff[thistotaltariff].variableconsumption.simple2.chargevariablename = "AdditionalWaterCharge";
                    break;
            }
        }

        /// <summary>
        /// Consumption counterpart of setupsimpledemand, without seasons. It builds one first
        /// charge, one entry for each set period flag, and then the extra charge, but stores no
        /// count. For example, with only present[2] set it fills index 1 (peak) and index 3
        /// (mid-peak) plus simple2. Indexes 0, 2 and 4 keep whatever an earlier run left in them.
        /// </summary>
        private void setupvariableconsumption()
        {
            bool[] present = new bool[4];
            // Only indexes 1 to 3 of the returned flags are read.
            present = checktimes();
            // Exactly one of setupvc1 or setupvc1p runs, chosen the same way as the demand first
            // charge.
            if (!present[1] && !present[2] && !present[3])
            {
                setupvc1();
            }
            else
            {
                setupvc1p();
            }
            // Each period flag maps to one fixed index: flag 1 to index 2, flag 2 to index 3, flag
            // 3 to index 4.
            if (present[1])
            {
                setupvc2();
            }
            if (present[2])
            {
                setupvc3();
            }
            if (present[3])
            {
                setupvc4();
            }
            // The extra charge is rebuilt on every call, whatever the period flags are.
            setupvariableextra();
        }

        /// <summary>
        /// Demand counterpart of setupvc1: it fills index 0 of variabledemand with the total demand
        /// charge and its variable. Category stays 0 here, as in the consumption entries, not the 1
        /// used by simpledemand.
        /// </summary>
        private void setupvcd1()
        {

            alltariff[thistotaltariff].variabledemand.variableelectric[0] = new EPutilitycostsimplecharge();
            alltariff[thistotaltariff].variabledemand.variableelectric[0].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].variabledemand.variableelectric[0].categoryvariable = 0;
            alltariff[thistotaltariff].variabledemand.variableelectric[0].season = 0;
            alltariff[thistotaltariff].variabledemand.variableelectric[0].variablecost = true;
            // Source 1 is one above setupvc1's 0 and equals the source used by the additional
            // demand charge.
            alltariff[thistotaltariff].variabledemand.variableelectric[0].sourcevariable = 1;


            // Rate type 0, for example, gives "MonthlyTotalDemandCharges" and
            // "MonthlyTotalDemandVariable". The variable name below is copied from this result.
            switch (alltariff[thistotaltariff].rp.ratetype)
            {
                case 0:
                    alltariff[thistotaltariff].variabledemand.variableelectric[0].chargevariablename = "MonthlyTotalDemandCharges";
                    alltariff[thistotaltariff].variabledemand.variableelectric[0].variablecostname = "MonthlyTotalDemandVariable";
                    break;
                case 1:
                    alltariff[thistotaltariff].variabledemand.variableelectric[0].chargevariablename = "MonthlyTotalGasDemandCharges";
                    alltariff[thistotaltariff].variabledemand.variableelectric[0].variablecostname = "MonthlyTotalGasDemandVariable";
                    break;
                case 2:
                    alltariff[thistotaltariff].variabledemand.variableelectric[0].chargevariablename = "MonthlyTotalFuelDemandCharges";
                    alltariff[thistotaltariff].variabledemand.variableelectric[0].variablecostname = "MonthlyTotalFuelDemandVariable";
                    break;
                case 3:
                    alltariff[thistotaltariff].variabledemand.variableelectric[0].chargevariablename = "MonthlyTotalWaterDemandCharges";
                    alltariff[thistotaltariff].variabledemand.variableelectric[0].variablecostname = "MonthlyTotalWaterDemandVariable";
                    break;
            }

            alltariff[thistotaltariff].variabledemand.monthlycharges[0] = new EPUtilitycostvariable();
            alltariff[thistotaltariff].variabledemand.monthlycharges[0].tariffname = alltariff[thistotaltariff].rp.tariffname;
            // This must come after the switch so the variable takes the name just chosen.
            alltariff[thistotaltariff].variabledemand.monthlycharges[0].name = alltariff[thistotaltariff].variabledemand.variableelectric[0].variablecostname;
            // The twelve monthly entries are zeroed, again assuming values holds at least 12
            // elements.
            for (int iq = 0; iq < 12; iq++)
            {
                alltariff[thistotaltariff].variabledemand.monthlycharges[0].values[iq] = 0.0;
            }
        }

        /// <summary>
        /// Fills index 1 of variabledemand with the peak demand charge and its variable, mirroring
        /// setupvc1p.
        /// </summary>
        private void setupvcd1p()
        {

            alltariff[thistotaltariff].variabledemand.variableelectric[1] = new EPutilitycostsimplecharge();
            alltariff[thistotaltariff].variabledemand.variableelectric[1].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].variabledemand.variableelectric[1].categoryvariable = 0;
            alltariff[thistotaltariff].variabledemand.variableelectric[1].season = 0;
            alltariff[thistotaltariff].variabledemand.variableelectric[1].variablecost = true;
            // Source 3 is one above setupvc1p's 2.
            alltariff[thistotaltariff].variabledemand.variableelectric[1].sourcevariable = 3;

            // Rate type 2, for example, gives "MonthlyPeakFuelDemandCharges" and
            // "MonthlyPeakFuelDemandVariable".
            switch (alltariff[thistotaltariff].rp.ratetype)
            {
                case 0:
                    alltariff[thistotaltariff].variabledemand.variableelectric[1].chargevariablename = "MonthlyPeakDemandCharges";
                    alltariff[thistotaltariff].variabledemand.variableelectric[1].variablecostname = "MonthlyPeakDemandVariable";
                    break;
                case 1:
                    alltariff[thistotaltariff].variabledemand.variableelectric[1].chargevariablename = "MonthlyPeakGasDemandCharges";
                    alltariff[thistotaltariff].variabledemand.variableelectric[1].variablecostname = "MonthlyPeakGasDemandVariable";
                    break;
                case 2:
                    alltariff[thistotaltariff].variabledemand.variableelectric[1].chargevariablename = "MonthlyPeakFuelDemandCharges";
                    alltariff[thistotaltariff].variabledemand.variableelectric[1].variablecostname = "MonthlyPeakFuelDemandVariable";
                    break;
                case 3:
                    alltariff[thistotaltariff].variabledemand.variableelectric[1].chargevariablename = "MonthlyPeakWaterDemandCharges";
                    alltariff[thistotaltariff].variabledemand.variableelectric[1].variablecostname = "MonthlyPeakWaterDemandVariable";
                    break;
            }

            alltariff[thistotaltariff].variabledemand.monthlycharges[1] = new EPUtilitycostvariable();
            alltariff[thistotaltariff].variabledemand.monthlycharges[1].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].variabledemand.monthlycharges[1].name = alltariff[thistotaltariff].variabledemand.variableelectric[1].variablecostname;
            for (int iq = 0; iq < 12; iq++)
            {
                alltariff[thistotaltariff].variabledemand.monthlycharges[1].values[iq] = 0.0;
            }
        }

        /// <summary>
        /// Fills index 2 of variabledemand with the off-peak demand charge and its variable,
        /// mirroring setupvc2.
        /// </summary>
        private void setupvcd2()
        {

            alltariff[thistotaltariff].variabledemand.variableelectric[2] = new EPutilitycostsimplecharge();
            alltariff[thistotaltariff].variabledemand.variableelectric[2].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].variabledemand.variableelectric[2].categoryvariable = 0;
            alltariff[thistotaltariff].variabledemand.variableelectric[2].season = 0;
            alltariff[thistotaltariff].variabledemand.variableelectric[2].variablecost = true;
            // Source 7 is one above setupvc2's 6.
            alltariff[thistotaltariff].variabledemand.variableelectric[2].sourcevariable = 7;


            // Rate type 3, for example, gives "MonthlyOffPeakWaterDemandCharges" and
            // "MonthlyOffPeakWaterDemandVariable".
            switch (alltariff[thistotaltariff].rp.ratetype)
            {
                case 0:
                    alltariff[thistotaltariff].variabledemand.variableelectric[2].chargevariablename = "MonthlyOffPeakDemandCharges";
                    alltariff[thistotaltariff].variabledemand.variableelectric[2].variablecostname = "MonthlyOffPeakDemandVariable";
                    break;
                case 1:
                    alltariff[thistotaltariff].variabledemand.variableelectric[2].chargevariablename = "MonthlyOffPeakGasDemandCharges";
                    alltariff[thistotaltariff].variabledemand.variableelectric[2].variablecostname = "MonthlyOffPeakGasDemandVariable";
                    break;
                case 2:
                    alltariff[thistotaltariff].variabledemand.variableelectric[2].chargevariablename = "MonthlyOffPeakFuelDemandCharges";
                    alltariff[thistotaltariff].variabledemand.variableelectric[2].variablecostname = "MonthlyOffPeakFuelDemandVariable";
                    break;
                case 3:
                    alltariff[thistotaltariff].variabledemand.variableelectric[2].chargevariablename = "MonthlyOffPeakWaterDemandCharges";
                    alltariff[thistotaltariff].variabledemand.variableelectric[2].variablecostname = "MonthlyOffPeakWaterDemandVariable";
                    break;
            }

            alltariff[thistotaltariff].variabledemand.monthlycharges[2] = new EPUtilitycostvariable();
            alltariff[thistotaltariff].variabledemand.monthlycharges[2].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].variabledemand.monthlycharges[2].name = alltariff[thistotaltariff].variabledemand.variableelectric[2].variablecostname;
            for (int iq = 0; iq < 12; iq++)
            {
                alltariff[thistotaltariff].variabledemand.monthlycharges[2].values[iq] = 0.0;
            }
        }

        /// <summary>
        /// Fills index 3 of variabledemand with the mid-peak demand charge and its variable,
        /// mirroring setupvc3.
        /// </summary>
        private void setupvcd3()
        {

            alltariff[thistotaltariff].variabledemand.variableelectric[3] = new EPutilitycostsimplecharge();
            alltariff[thistotaltariff].variabledemand.variableelectric[3].tariffname = alltariff[thistotaltariff].rp.tariffname;
            alltariff[thistotaltariff].variabledemand.variableelectric[3].categoryvariable = 0;
            alltariff[thistotaltariff].variabledemand.variableelectric[3].season = 0;
            alltariff[thistotaltariff].variabledemand.variableelectric[3].variablecost = true;
            // Source 9 is shared with the autumn mid-peak simple demand charge in slot 23, and is
            // one above setupvc3's 8.
            alltariff[thistotaltariff].variabledemand.variableelectric[3].sourcevariable = 9;


            // Rate type 1, for example, gives "MonthlyMidPeakGasDemandCharges" and
            // "MonthlyMidPeakGasDemandVariable".
            switch (alltariff[thistotaltariff].rp.ratetype)
            {
                case 0:
                    alltariff[thistotaltariff].variabledemand.variableelectric[3].chargevariablename = "MonthlyMidPeakDemandCharges";
                    alltariff[thistotaltariff].variabledemand.variableelectric[3].variablecostname = "MonthlyMidPeakDemandVariable";
                    break;
                case 1:
                    alltariff[thistotaltariff].variabledemand.variableelectric[3].chargevariablename = "MonthlyMidPeakGasDemandCharges";
                    alltariff[thistotaltariff].variabledemand.variableelectric[3].variablecostname = "MonthlyMidPeakGasDemandVariable";
                    break;
                case 2:
                    alltariff[thistotaltariff].variabledemand.variableelectric[3].chargevariablename = "MonthlyMidPeakFuelDemandCharges";
                    alltariff[thistotaltariff].variabledemand.variableelectric[3].variablecostname = "MonthlyMidPeakFuelDemandVariable";
                    break;
                case 3:
                    alltariff[thistotaltariff].variabledemand.variableelectric[3].chargevariablename = "MonthlyMidPeakWaterDemandCharges";
                    alltariff[thistotaltariff].variabledemand.variableelectric[3].variablecostname = "MonthlyMidPeakWaterDemandVariable";
                    break;
            }

            alltariff[thistotaltariff].variabledemand.monthlycharges[3] = new EPUtilitycostvariable();
            alltariff[thistotaltariff].variabledemand.monthlycharges[3].tariffname = alltariff[thistotaltariff].rp.tariffname;
            // Index 3 of monthlycharges takes its name from index 3 of variableelectric, keeping
            // the pair linked by name.
            alltariff[thistotaltariff].variabledemand.monthlycharges[3].name = alltariff[thistotaltariff].variabledemand.variableelectric[3].variablecostname;
            for (int iq = 0; iq < 12; iq++)
            {
                alltariff[thistotaltariff].variabledemand.monthlycharges[3].values[iq] = 0.0;
            }
        }
    }
}
