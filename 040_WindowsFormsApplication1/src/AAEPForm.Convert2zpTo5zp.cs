/*
 * Builds each air system's zone airflow data from the selected zone layout, turning the layout's
 * floor areas into supply and exhaust figures. The method loops over every system in bld, connects
 * it to all layout zones, and reads two pairs of default rates from that system's existing zone 0
 * and zone 1 entries. It then branches on the layout's zone type and story count to decide which
 * indices are perimeter, core or basement. Areas come from sbc.sbc.zoneareas in square metres and
 * are converted to square feet before the rates are applied. Entries in bld.zones are shared by
 * all systems, while dsZoneParms and nZones belong to each system.
 */
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using ZedGraph;

namespace WindowsFormsApplication1
{
    public partial class AAEPForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Copies the selected layout's zones onto every air system and sets each zone's area,
        /// supply, exhaust and multiplier. Existing parameter entries are reused, and entries are
        /// created only where they are null. The rates read from zones 0 and 1 are the values
        /// stored before this call runs, so running it again starts from whatever it wrote the
        /// previous time.
        /// </summary>
        private void convert2zpto5zpdefault()
        {
            // j indexes the air systems and k the zones. k is reused by every zone loop below, and
            // each loop sets its own start value, so no loop depends on where the previous one
            // stopped.
            int j, k;
            // supcfm and excfm hold the core defaults taken from zone 0 of the current system.
            // They are reloaded at the top of every system pass, so each system uses only its own
            // stored values.
            double supcfm, excfm;
            // multiplier is the whole-number zone multiplier copied from zone 0. It goes to core
            // and generic zones; basements ignore it and get 1.
            int multiplier;

            // supcfm2 and excfm2 are the perimeter defaults from zone 1. They are reset to zero on
            // each system pass before being read, so a one-zone layout never carries perimeter
            // rates over from the previous system.
            double supcfm2, excfm2;
            // multiplier2 is the perimeter multiplier from zone 1, applied to every perimeter
            // index in the typed layouts.
            int multiplier2;
            
                
                // Each system is filled independently from its own stored zone 0 and zone 1 rates.
                for (j = 0; j < bld.nsystems; j++)
                {
                    // The building zone count and names are reassigned on every pass of the system
                    // loop. They are the same on each pass, so only the per-system data below
                    // differs between systems.
                    bld.nzones = sbc.sbc.nzones;
                    // Names are copied index for index from the layout, so bld.znames must already
                    // hold at least sbc.sbc.nzones slots. With a zone count of zero, nothing is
                    // copied.
                    for (int i = 0; i < sbc.sbc.nzones; i++)
                    {
                        bld.znames[i] = sbc.sbc.zonenames[i];
                    }

                    // This loop is bounded by the layout's zone count, not by the system's nZones.
                    // It therefore covers the layout's zones even when the branches below set
                    // nZones to a different value.
                    for (k = 0; k < sbc.sbc.nzones; k++)
                    {
                        // Every layout zone is connected to every system. Missing parameter
                        // entries are created here so that the reads from index 0 and 1 and the
                        // writes below find an object. This is done only up to the layout's zone
                        // count, and the fixed indices used later assume the layout supplies at
                        // least that many entries.
                        bld.systems[j].StoZ.ZoneConnect[k] = true;
                        // An existing entry is kept as it is, so whatever it already holds is what
                        // the default-rate reads below pick up. Only a null slot receives a fresh
                        // object.
                        if (bld.systems[j].dsZoneParms[k] == null)
                            bld.systems[j].dsZoneParms[k] = new ZoneLoadsLib.DataSysZoneParms();
                    }
                    // Zone 0's stored parameters act as the default rates for core, basement and
                    // single-zone entries. They are read before any zone is rewritten below, so
                    // later writes to zone 0 cannot change the rates used for the other zones in
                    // this system.
                    supcfm = bld.systems[j].dsZoneParms[0].SupplyCFM;
                    // Both values read here are used as rates, not totals: the SupplyCFM value is
                    // multiplied by square feet and the ExhaustCFM value by the occupant sum. For
                    // example, a stored SupplyCFM of 1.0 on a 500 ft² core zone yields 500 cfm.
                    excfm = bld.systems[j].dsZoneParms[0].ExhaustCFM;
                    // If the layout reports no zones, the connect loop creates no entries, so
                    // these reads depend on index 0 already existing from earlier data.
                    multiplier = bld.systems[j].dsZoneParms[0].Multiplier;

                    // These rates stay at zero for a one-zone layout, so any zone that used them
                    // would get zero supply, zero exhaust and a multiplier of 0.
                    supcfm2 = 0;
                    excfm2 = 0;
                    multiplier2 = 0;
                    // This test guards only the reads from index 1. The same count is tested again
                    // just below, to choose between the multi-zone branches and the one-zone
                    // branch.
                    if (sbc.sbc.nzones > 1)
                    {
                        // Zone 1's stored parameters act as the default rates for perimeter zones.
                        // They are read only when there is more than one zone, because a one-zone
                        // layout has no zone 1 entry to read.
                        supcfm2 = bld.systems[j].dsZoneParms[1].SupplyCFM;
                        // An entry created by the connect loop is read here like any other, so a
                        // system with no earlier zone 1 data gets its perimeter rates from a
                        // freshly constructed object.
                        excfm2 = bld.systems[j].dsZoneParms[1].ExhaustCFM;
                        multiplier2 = bld.systems[j].dsZoneParms[1].Multiplier;
                    }

                    // A zone count above one selects the layout branches and a count of exactly
                    // one selects the single-zone branch. A count of zero or below falls through
                    // both, leaving nZones and every per-zone value from earlier data; only the
                    // connection flags, names and default reads above have run.
                    if (sbc.sbc.nzones > 1)
                    {
                        // Zone type -1 is a generic layout: every zone gets the core rates and the
                        // core multiplier, with no perimeter split.
                        if (sbc.sbc.zbg.zonetype == -1)
                        {
                            // area is reassigned for every zone before use, so its starting value
                            // of zero never reaches a result.
                            double area = 0;
                            // For the generic layout, the system's zone count simply mirrors the
                            // layout's. The loop below therefore covers exactly the layout's zones
                            // and the entries created by the connect loop.
                            bld.systems[j].nZones = sbc.sbc.nzones;
                            for (k = 0; k < bld.systems[j].nZones; k++)
                            {
                                // bld.zones holds one entry per zone for the whole building, not
                                // one per system, so every system pass writes the same entries.
                                // The area is the same each time, and the values left behind are
                                // those written during the last system's pass.
                                if (bld.zones[k] == null)
                                    bld.zones[k] = new ZoneLoadsLib.ZoneDatas();

                                // 10.764 converts square metres to square feet, so SupplyCFM is in
                                // cfm when the per-square-foot rate is. For example, 100 m²
                                // becomes 1076.4 ft², and a rate of 0.8 gives 861.12 cfm.
                                area = sbc.sbc.zoneareas[k] * 10.764;
                                // Value[0] keeps the floor area in square feet on the building
                                // zone. The supply line below uses the same local value, not this
                                // field.
                                bld.zones[k].Value[0] = area;
                                // Supply airflow is the floor area in square feet times the
                                // per-square-foot rate taken from zone 0.
                                bld.systems[j].dsZoneParms[k].SupplyCFM = area * supcfm;
                                // cfmPerSqFoot records the rate that produced SupplyCFM, so
                                // dividing SupplyCFM by the area gives it back; for example,
                                // 861.12 / 1076.4 = 0.8.
                                bld.systems[j].dsZoneParms[k].cfmPerSqFoot = supcfm;
                                bld.systems[j].dsZoneParms[k].Multiplier = multiplier;
                                // The zone-0 exhaust value is stored as the per-person rate, which
                                // is why the exhaust line multiplies it by occupants rather than
                                // by area.
                                bld.systems[j].dsZoneParms[k].cfmPerPerson = excfm;
                                // The occupant sum is stored on the building zone before exhaust
                                // is computed from it. Exhaust is the per-person rate times that
                                // sum, so the occupant figure must be in place first.
                                bld.zones[k].PeopleSum = cfmperpersoncalc(k);
                                // For example, an exhaust rate of 15 and an occupant sum of 12
                                // give an ExhaustCFM of 180. A zero occupant sum gives zero
                                // exhaust whatever the rate.
                                bld.systems[j].dsZoneParms[k].ExhaustCFM = excfm * bld.zones[k].PeopleSum;
                            }
                        }
                        // Zone type 0 lays out each story as four perimeter zones followed by one
                        // core zone. Indices 0 to 3, 5 to 8 and 10 to 13 are perimeter, and 4, 9
                        // and 14 are core. A basement takes the next index after the last core
                        // zone.
                        if (sbc.sbc.zbg.zonetype == 0)
                        {
                            double area = 0;
                            // This layout takes its story count from the fzb object, while zone
                            // types 2 and 3 read theirs from bc.lsb and bc.tsb. A story count of
                            // zero or below matches none of the three cases, so nZones and the
                            // zone data stay as they were.
                            if (sbc.sbc.fzb.nstories == 1)
                            {
                                // One story gives 5 zones, or 6 with a basement.
                                bld.systems[j].nZones = 5;
                                // Only indices 0 to 3 are perimeter on one story. The loop stops
                                // before the core at index 4, which is filled separately with the
                                // core rates.
                                for (k = 0; k < 4; k++)
                                {
                                    if (bld.zones[k] == null)
                                        bld.zones[k] = new ZoneLoadsLib.ZoneDatas();

                                    // Each zone's area is read by index from the layout's area
                                    // array, so the array must hold an entry for every index the
                                    // layout uses. On one story with a basement, that means up to
                                    // index 5.
                                    area = sbc.sbc.zoneareas[k] * 10.764;
                                    bld.zones[k].Value[0] = area;
                                    // Perimeter zones use the rates and multiplier read from zone
                                    // 1.
                                    bld.systems[j].dsZoneParms[k].SupplyCFM = area * supcfm2;
                                    bld.systems[j].dsZoneParms[k].cfmPerSqFoot = supcfm2;
                                    bld.systems[j].dsZoneParms[k].Multiplier = multiplier2;
                                    bld.systems[j].dsZoneParms[k].cfmPerPerson = excfm2;
                                    // The occupant sum is stored before it is read for exhaust.
                                    // For example, an occupant sum of 8 with a perimeter exhaust
                                    // rate of 20 gives 160.
                                    bld.zones[k].PeopleSum = cfmperpersoncalc(k);
                                    bld.systems[j].dsZoneParms[k].ExhaustCFM = excfm2 * bld.zones[k].PeopleSum;
                                }
                                // The core zone is filled after the perimeter loop but at its own
                                // index, so the order between the two does not change either
                                // result.
                                if (bld.zones[4] == null)
                                    bld.zones[4] = new ZoneLoadsLib.ZoneDatas();

                                area = sbc.sbc.zoneareas[4] * 10.764;
                                bld.zones[4].Value[0] = area;
                                // The core zone uses the rates and multiplier read from zone 0.
                                bld.systems[j].dsZoneParms[4].SupplyCFM = area * supcfm;
                                bld.systems[j].dsZoneParms[4].cfmPerSqFoot = supcfm;
                                bld.systems[j].dsZoneParms[4].cfmPerPerson = excfm;
                                bld.zones[4].PeopleSum = cfmperpersoncalc(4);
                                // Core exhaust uses the zone-0 per-person rate. If zone 0 held an
                                // exhaust of zero, every core and basement in this system gets
                                // zero exhaust.
                                bld.systems[j].dsZoneParms[4].ExhaustCFM = excfm * bld.zones[4].PeopleSum;
                                // The core multiplier is written last here, after exhaust. No
                                // other line in this block reads it, so its position does not
                                // affect the computed airflows.
                                bld.systems[j].dsZoneParms[4].Multiplier = multiplier;
                                // The basement always gets multiplier 1 rather than the core
                                // multiplier. The count is first incremented and then set to 6, so
                                // it ends at 6 either way.
                                if (sbc.sbc.fzb.basementtrue)
                                {
                                    bld.systems[j].nZones++;
                                    if (bld.zones[5] == null)
                                        bld.zones[5] = new ZoneLoadsLib.ZoneDatas();

                                    area = sbc.sbc.zoneareas[5] * 10.764;
                                    bld.zones[5].Value[0] = area;
                                    bld.systems[j].nZones = 6;
                                    // The basement takes the core rates, so a core supply rate of
                                    // 1.0 and 50 m² give it 538.2 cfm of supply.
                                    bld.systems[j].dsZoneParms[5].SupplyCFM = area * supcfm;
                                    bld.systems[j].dsZoneParms[5].cfmPerSqFoot = supcfm;
                                    bld.systems[j].dsZoneParms[5].cfmPerPerson = excfm;
                                    bld.zones[5].PeopleSum = cfmperpersoncalc(5);
                                    bld.systems[j].dsZoneParms[5].ExhaustCFM = excfm * bld.zones[5].PeopleSum;
                                    // The fixed multiplier of 1 is used for the basement in every
                                    // typed layout and story count in this method, so a basement
                                    // is counted once.
                                    bld.systems[j].dsZoneParms[5].Multiplier = 1;
                                }
                            }
                            else if (sbc.sbc.fzb.nstories == 2)
                            {
                                // Two stories give 10 zones, or 11 with a basement at index 10.
                                bld.systems[j].nZones = 10;
                                // On two stories the perimeter indices come in two groups of four,
                                // 0 to 3 and 5 to 8, with the first floor's core at 4 between
                                // them. Two separate loops are therefore needed instead of one run
                                // from 0 to 8.
                                for (k = 0; k < 4; k++)
                                {
                                    if (bld.zones[k] == null)
                                        bld.zones[k] = new ZoneLoadsLib.ZoneDatas();

                                    area = sbc.sbc.zoneareas[k] * 10.764;
                                    bld.zones[k].Value[0] = area;
                                    bld.systems[j].dsZoneParms[k].SupplyCFM = area * supcfm2;
                                    bld.systems[j].dsZoneParms[k].cfmPerSqFoot = supcfm2;
                                    bld.systems[j].dsZoneParms[k].cfmPerPerson = excfm2;
                                    bld.zones[k].PeopleSum = cfmperpersoncalc(k);
                                    bld.systems[j].dsZoneParms[k].ExhaustCFM = excfm2 * bld.zones[k].PeopleSum;
                                    bld.systems[j].dsZoneParms[k].Multiplier = multiplier2;
                                }
                                // The second floor's perimeter starts at index 5, after the first
                                // floor's core, and ends before 9, which is the second floor's
                                // core.
                                for (k = 5; k < 9; k++)
                                {
                                    if (bld.zones[k] == null)
                                        bld.zones[k] = new ZoneLoadsLib.ZoneDatas();

                                    area = sbc.sbc.zoneareas[k] * 10.764;
                                    bld.zones[k].Value[0] = area;
                                    bld.systems[j].dsZoneParms[k].SupplyCFM = area * supcfm2;
                                    bld.systems[j].dsZoneParms[k].cfmPerSqFoot = supcfm2;
                                    bld.systems[j].dsZoneParms[k].cfmPerPerson = excfm2;
                                    bld.zones[k].PeopleSum = cfmperpersoncalc(k);
                                    bld.systems[j].dsZoneParms[k].ExhaustCFM = excfm2 * bld.zones[k].PeopleSum;
                                    bld.systems[j].dsZoneParms[k].Multiplier = multiplier2;
                                }
                                // Cores 4 and 9 are filled after both perimeter loops. Neither
                                // overlaps a perimeter index, so each zone in this branch is
                                // written once.
                                if (bld.zones[4] == null)
                                    bld.zones[4] = new ZoneLoadsLib.ZoneDatas();

                                area = sbc.sbc.zoneareas[4] * 10.764;
                                bld.zones[4].Value[0] = area;
                                bld.systems[j].dsZoneParms[4].SupplyCFM = area * supcfm;
                                bld.systems[j].dsZoneParms[4].cfmPerSqFoot = supcfm;
                                bld.systems[j].dsZoneParms[4].cfmPerPerson = excfm;
                                bld.zones[4].PeopleSum = cfmperpersoncalc(4);
                                bld.systems[j].dsZoneParms[4].ExhaustCFM = excfm * bld.zones[4].PeopleSum;
                                bld.systems[j].dsZoneParms[4].Multiplier = multiplier;
                                if (bld.zones[9] == null)
                                    bld.zones[9] = new ZoneLoadsLib.ZoneDatas();

                                // Zone 9 repeats the core steps of zone 4 with its own area and
                                // occupant sum, so two cores with equal areas get equal supply.
                                area = sbc.sbc.zoneareas[9] * 10.764;
                                bld.zones[9].Value[0] = area;
                                bld.systems[j].dsZoneParms[9].SupplyCFM = area * supcfm;
                                bld.systems[j].dsZoneParms[9].cfmPerSqFoot = supcfm;
                                bld.systems[j].dsZoneParms[9].cfmPerPerson = excfm;
                                bld.zones[9].PeopleSum = cfmperpersoncalc(9);
                                bld.systems[j].dsZoneParms[9].ExhaustCFM = excfm * bld.zones[9].PeopleSum;
                                bld.systems[j].dsZoneParms[9].Multiplier = multiplier;
                                if (sbc.sbc.fzb.basementtrue)
                                {
                                    // With a basement, the count is set straight to 11, without
                                    // the increment used on one story. The basement sits at index
                                    // 10, right after the second core.
                                    bld.systems[j].nZones = 11;
                                    if (bld.zones[10] == null)
                                        bld.zones[10] = new ZoneLoadsLib.ZoneDatas();

                                    area = sbc.sbc.zoneareas[10] * 10.764;
                                    bld.zones[10].Value[0] = area;
                                    bld.systems[j].dsZoneParms[10].SupplyCFM = area * supcfm;
                                    bld.systems[j].dsZoneParms[10].cfmPerSqFoot = supcfm;
                                    bld.systems[j].dsZoneParms[10].cfmPerPerson = excfm;
                                    bld.zones[10].PeopleSum = cfmperpersoncalc(10);
                                    bld.systems[j].dsZoneParms[10].ExhaustCFM = excfm * bld.zones[10].PeopleSum;
                                    bld.systems[j].dsZoneParms[10].Multiplier = 1;
                                }
                            }
                            else if (sbc.sbc.fzb.nstories >= 3)
                            {
                                // Three or more stories are modelled as three stories, 15 zones,
                                // and the multiplier on the middle floors stands in for any extra
                                // stories.
                                bld.systems[j].nZones = 15;
                                // A count of four or more stories takes this same branch, so it
                                // fills the same fifteen indices as three stories.
                                for (k = 0; k < 4; k++)
                                {
                                    if (bld.zones[k] == null)
                                        bld.zones[k] = new ZoneLoadsLib.ZoneDatas();

                                    area = sbc.sbc.zoneareas[k] * 10.764;
                                    bld.zones[k].Value[0] = area;
                                    bld.systems[j].dsZoneParms[k].SupplyCFM = area * supcfm2;
                                    bld.systems[j].dsZoneParms[k].cfmPerSqFoot = supcfm2;
                                    bld.systems[j].dsZoneParms[k].cfmPerPerson = excfm2;
                                    bld.zones[k].PeopleSum = cfmperpersoncalc(k);
                                    bld.systems[j].dsZoneParms[k].ExhaustCFM = excfm2 * bld.zones[k].PeopleSum;
                                    bld.systems[j].dsZoneParms[k].Multiplier = multiplier2;
                                }
                                // The second perimeter group again skips core index 4 and stops
                                // before 9.
                                for (k = 5; k < 9; k++)
                                {
                                    if (bld.zones[k] == null)
                                        bld.zones[k] = new ZoneLoadsLib.ZoneDatas();

                                    area = sbc.sbc.zoneareas[k] * 10.764;
                                    bld.zones[k].Value[0] = area;
                                    bld.systems[j].dsZoneParms[k].SupplyCFM = area * supcfm2;
                                    bld.systems[j].dsZoneParms[k].cfmPerSqFoot = supcfm2;
                                    bld.systems[j].dsZoneParms[k].cfmPerPerson = excfm2;
                                    bld.zones[k].PeopleSum = cfmperpersoncalc(k);
                                    bld.systems[j].dsZoneParms[k].ExhaustCFM = excfm2 * bld.zones[k].PeopleSum;
                                    bld.systems[j].dsZoneParms[k].Multiplier = multiplier2;
                                }
                                // The third group of perimeter zones, 10 to 13, keeps the
                                // perimeter rates and the perimeter multiplier, like the
                                // perimeter groups on the floors below.
                                for (k = 10; k < 14; k++)
                                {
                                    if (bld.zones[k] == null)
                                        bld.zones[k] = new ZoneLoadsLib.ZoneDatas();

                                    area = sbc.sbc.zoneareas[k] * 10.764;
                                    bld.zones[k].Value[0] = area;
                                    bld.systems[j].dsZoneParms[k].SupplyCFM = area * supcfm2;
                                    bld.systems[j].dsZoneParms[k].cfmPerSqFoot = supcfm2;
                                    bld.systems[j].dsZoneParms[k].cfmPerPerson = excfm2;
                                    bld.zones[k].PeopleSum = cfmperpersoncalc(k);
                                    bld.systems[j].dsZoneParms[k].ExhaustCFM = excfm2 * bld.zones[k].PeopleSum;
                                    bld.systems[j].dsZoneParms[k].Multiplier = multiplier2;
                                }
                                // Core zones on each floor use the core rates and the core
                                // multiplier.
                                if (bld.zones[4] == null)
                                    bld.zones[4] = new ZoneLoadsLib.ZoneDatas();

                                // Cores 4, 9 and 14 are each written once, after all three
                                // perimeter loops have finished.
                                area = sbc.sbc.zoneareas[4] * 10.764;
                                bld.zones[4].Value[0] = area;
                                bld.systems[j].dsZoneParms[4].SupplyCFM = area * supcfm;
                                bld.systems[j].dsZoneParms[4].cfmPerSqFoot = supcfm;
                                bld.systems[j].dsZoneParms[4].cfmPerPerson = excfm;
                                bld.zones[4].PeopleSum = cfmperpersoncalc(4);
                                bld.systems[j].dsZoneParms[4].ExhaustCFM = excfm * bld.zones[4].PeopleSum;
                                bld.systems[j].dsZoneParms[4].Multiplier = multiplier;
                                if (bld.zones[9] == null)
                                    bld.zones[9] = new ZoneLoadsLib.ZoneDatas();

                                area = sbc.sbc.zoneareas[9] * 10.764;
                                bld.zones[9].Value[0] = area;
                                bld.systems[j].dsZoneParms[9].SupplyCFM = area * supcfm;
                                bld.systems[j].dsZoneParms[9].cfmPerSqFoot = supcfm;
                                bld.systems[j].dsZoneParms[9].cfmPerPerson = excfm;
                                bld.zones[9].PeopleSum = cfmperpersoncalc(9);
                                bld.systems[j].dsZoneParms[9].ExhaustCFM = excfm * bld.zones[9].PeopleSum;
                                bld.systems[j].dsZoneParms[9].Multiplier = multiplier;
                                // Index 14 is the last core and the highest index this branch
                                // writes without a basement. The layout's area array and the
                                // system's parameter entries must reach at least that far.
                                if (bld.zones[14] == null)
                                    bld.zones[14] = new ZoneLoadsLib.ZoneDatas();

                                area = sbc.sbc.zoneareas[14] * 10.764;
                                bld.zones[14].Value[0] = area;
                                bld.systems[j].dsZoneParms[14].SupplyCFM = area * supcfm;
                                bld.systems[j].dsZoneParms[14].cfmPerSqFoot = supcfm;
                                bld.systems[j].dsZoneParms[14].cfmPerPerson = excfm;
                                bld.zones[14].PeopleSum = cfmperpersoncalc(14);
                                bld.systems[j].dsZoneParms[14].ExhaustCFM = excfm * bld.zones[14].PeopleSum;
                                bld.systems[j].dsZoneParms[14].Multiplier = multiplier;
                                // With a basement, the zone count becomes 16 and the basement sits
                                // at index 15.
                                if (sbc.sbc.fzb.basementtrue)
                                {
                                    // The count is set straight to 16, so the basement at 15 is
                                    // the only zone added beyond the three stories.
                                    bld.systems[j].nZones = 16;
                                    if (bld.zones[15] == null)
                                        bld.zones[15] = new ZoneLoadsLib.ZoneDatas();

                                    area = sbc.sbc.zoneareas[15] * 10.764;
                                    bld.zones[15].Value[0] = area;
                                    bld.systems[j].dsZoneParms[15].SupplyCFM = area * supcfm;
                                    bld.systems[j].dsZoneParms[15].cfmPerSqFoot = supcfm;
                                    bld.systems[j].dsZoneParms[15].cfmPerPerson = excfm;
                                    bld.zones[15].PeopleSum = cfmperpersoncalc(15);
                                    bld.systems[j].dsZoneParms[15].ExhaustCFM = excfm * bld.zones[15].PeopleSum;
                                    bld.systems[j].dsZoneParms[15].Multiplier = 1;
                                }
                            }
                        }
                        // Zone type 2 places six perimeter zones and then two core zones per
                        // story, eight per story in all. A basement follows the last story.
                        if (sbc.sbc.zbg.zonetype == 2)
                        {
                            double area = 0;
                            // This layout takes its story count and basement flag from bc.lsb
                            // instead of fzb, so the values on fzb play no part here.
                            if (sbc.sbc.bc.lsb.nstories == 1)
                            {
                                // One story gives 8 zones: indices 0 to 5 are perimeter and 6 and
                                // 7 are core. With a basement there are 9 zones, with the basement
                                // at 8.
                                bld.systems[j].nZones = 8;
                                // Perimeter indices 0 to 5 get the zone-1 rates. The loop stops at
                                // 6, where the two cores start.
                                for (k = 0; k < 6; k++)
                                {
                                    if (bld.zones[k] == null)
                                        bld.zones[k] = new ZoneLoadsLib.ZoneDatas();

                                    area = sbc.sbc.zoneareas[k] * 10.764;
                                    bld.zones[k].Value[0] = area;
                                    bld.systems[j].dsZoneParms[k].SupplyCFM = area * supcfm2;
                                    bld.systems[j].dsZoneParms[k].cfmPerSqFoot = supcfm2;
                                    bld.systems[j].dsZoneParms[k].Multiplier = multiplier2;
                                    bld.systems[j].dsZoneParms[k].cfmPerPerson = excfm2;
                                    bld.zones[k].PeopleSum = cfmperpersoncalc(k);
                                    bld.systems[j].dsZoneParms[k].ExhaustCFM = excfm2 * bld.zones[k].PeopleSum;
                                }
                                // The two cores at 6 and 7 follow the perimeter run directly, so
                                // one short loop covers both. For example, cores of 200 m² each at
                                // a core rate of 0.5 get 1076.4 cfm each.
                                for (k = 6; k < 8; k++)
                                {
                                    if (bld.zones[k] == null)
                                        bld.zones[k] = new ZoneLoadsLib.ZoneDatas();

                                    area = sbc.sbc.zoneareas[k] * 10.764;
                                    bld.zones[k].Value[0] = area;
                                    bld.systems[j].dsZoneParms[k].SupplyCFM = area * supcfm;
                                    bld.systems[j].dsZoneParms[k].cfmPerSqFoot = supcfm;
                                    bld.systems[j].dsZoneParms[k].Multiplier = multiplier;
                                    bld.systems[j].dsZoneParms[k].cfmPerPerson = excfm;
                                    bld.zones[k].PeopleSum = cfmperpersoncalc(k);
                                    bld.systems[j].dsZoneParms[k].ExhaustCFM = excfm * bld.zones[k].PeopleSum;
                                }
                                // This basement flag comes from the same layout object as the
                                // story count. The count is incremented and then set to 9, so it
                                // ends at 9 either way.
                                if (sbc.sbc.bc.lsb.basmenttrue)
                                {
                                    bld.systems[j].nZones++;
                                    if (bld.zones[8] == null)
                                        bld.zones[8] = new ZoneLoadsLib.ZoneDatas();

                                    area = sbc.sbc.zoneareas[8] * 10.764;
                                    bld.zones[8].Value[0] = area;
                                    bld.systems[j].nZones = 9;
                                    bld.systems[j].dsZoneParms[8].SupplyCFM = area * supcfm;
                                    bld.systems[j].dsZoneParms[8].cfmPerSqFoot = supcfm;
                                    bld.systems[j].dsZoneParms[8].cfmPerPerson = excfm;
                                    bld.zones[8].PeopleSum = cfmperpersoncalc(8);
                                    bld.systems[j].dsZoneParms[8].ExhaustCFM = excfm * bld.zones[8].PeopleSum;
                                    bld.systems[j].dsZoneParms[8].Multiplier = 1;
                                }
                            }
                            else if (sbc.sbc.bc.lsb.nstories == 2)
                            {
                                // Two stories give 16 zones: 0 to 5 and 8 to 13 are perimeter, and
                                // 6, 7, 14 and 15 are core.
                                bld.systems[j].nZones = 16;
                                // The single run from 0 to 13 gives perimeter values to the twelve
                                // perimeter zones. It also writes them to the two first-floor
                                // cores in between, which hold perimeter values only until the
                                // next loop.
                                for (k = 0; k < 14; k++)
                                {
                                    if (bld.zones[k] == null)
                                        bld.zones[k] = new ZoneLoadsLib.ZoneDatas();

                                    area = sbc.sbc.zoneareas[k] * 10.764;
                                    bld.zones[k].Value[0] = area;
                                    bld.systems[j].dsZoneParms[k].SupplyCFM = area * supcfm2;
                                    bld.systems[j].dsZoneParms[k].cfmPerSqFoot = supcfm2;
                                    bld.systems[j].dsZoneParms[k].Multiplier = multiplier2;
                                    bld.systems[j].dsZoneParms[k].cfmPerPerson = excfm2;
                                    bld.zones[k].PeopleSum = cfmperpersoncalc(k);
                                    bld.systems[j].dsZoneParms[k].ExhaustCFM = excfm2 * bld.zones[k].PeopleSum;
                                }
                                // This loop runs after the 0 to 13 loop and rewrites zones 6 and 7
                                // with the core rates and multiplier. The step order therefore
                                // decides which rates those two zones end up with.
                                for (k = 6; k < 8; k++)
                                {
                                    if (bld.zones[k] == null)
                                        bld.zones[k] = new ZoneLoadsLib.ZoneDatas();

                                    area = sbc.sbc.zoneareas[k] * 10.764;
                                    bld.zones[k].Value[0] = area;
                                    // Each pass recomputes area, supply, occupants and exhaust
                                    // from scratch, so the perimeter values left by the previous
                                    // loop are fully replaced, not combined.
                                    bld.systems[j].dsZoneParms[k].SupplyCFM = area * supcfm;
                                    bld.systems[j].dsZoneParms[k].cfmPerSqFoot = supcfm;
                                    bld.systems[j].dsZoneParms[k].cfmPerPerson = excfm;
                                    bld.zones[k].PeopleSum = cfmperpersoncalc(k);
                                    bld.systems[j].dsZoneParms[k].ExhaustCFM = excfm * bld.zones[k].PeopleSum;
                                    bld.systems[j].dsZoneParms[k].Multiplier = multiplier;
                                }
                                // The second floor's cores at 14 and 15 lie past the end of the
                                // perimeter run, so they are written only once.
                                for (k = 14; k < 16; k++)
                                {
                                    if (bld.zones[k] == null)
                                        bld.zones[k] = new ZoneLoadsLib.ZoneDatas();

                                    area = sbc.sbc.zoneareas[k] * 10.764;
                                    bld.zones[k].Value[0] = area;
                                    bld.systems[j].dsZoneParms[k].SupplyCFM = area * supcfm;
                                    bld.systems[j].dsZoneParms[k].cfmPerSqFoot = supcfm;
                                    bld.systems[j].dsZoneParms[k].cfmPerPerson = excfm;
                                    bld.zones[k].PeopleSum = cfmperpersoncalc(k);
                                    bld.systems[j].dsZoneParms[k].ExhaustCFM = excfm * bld.zones[k].PeopleSum;
                                    bld.systems[j].dsZoneParms[k].Multiplier = multiplier;
                                }
                                // With a basement, the zone count becomes 17 and the basement sits
                                // at index 16.
                                if (sbc.sbc.bc.lsb.basmenttrue)
                                {
                                    bld.systems[j].nZones = 17;
                                    if (bld.zones[16] == null)
                                        bld.zones[16] = new ZoneLoadsLib.ZoneDatas();

                                    area = sbc.sbc.zoneareas[16] * 10.764;
                                    bld.zones[16].Value[0] = area;
                                    bld.systems[j].dsZoneParms[16].SupplyCFM = area * supcfm;
                                    bld.systems[j].dsZoneParms[16].cfmPerSqFoot = supcfm;
                                    bld.systems[j].dsZoneParms[16].cfmPerPerson = excfm;
                                    bld.zones[16].PeopleSum = cfmperpersoncalc(16);
                                    bld.systems[j].dsZoneParms[16].ExhaustCFM = excfm * bld.zones[16].PeopleSum;
                                    bld.systems[j].dsZoneParms[16].Multiplier = 1;
                                }
                            }
                            else if (sbc.sbc.bc.lsb.nstories >= 3)
                            {
                                // Three or more stories are capped at three modelled stories, 24
                                // zones, with core pairs at 6 to 7, 14 to 15 and 22 to 23.
                                bld.systems[j].nZones = 24;
                                // The run from 0 to 21 covers the perimeter indices of all three
                                // floors: 0 to 5, 8 to 13 and 16 to 21. It also passes over the
                                // first two floors' core pairs, which the following loops rewrite.
                                for (k = 0; k < 22; k++)
                                {
                                    if (bld.zones[k] == null)
                                        bld.zones[k] = new ZoneLoadsLib.ZoneDatas();

                                    area = sbc.sbc.zoneareas[k] * 10.764;
                                    bld.zones[k].Value[0] = area;
                                    bld.systems[j].dsZoneParms[k].SupplyCFM = area * supcfm2;
                                    bld.systems[j].dsZoneParms[k].cfmPerSqFoot = supcfm2;
                                    bld.systems[j].dsZoneParms[k].cfmPerPerson = excfm2;
                                    bld.zones[k].PeopleSum = cfmperpersoncalc(k);
                                    bld.systems[j].dsZoneParms[k].ExhaustCFM = excfm2 * bld.zones[k].PeopleSum;
                                    bld.systems[j].dsZoneParms[k].Multiplier = multiplier2;
                                }
                                // This loop runs after the 0 to 21 loop and rewrites zones 6 and 7
                                // with the core rates, so those two zones keep the core values.
                                for (k = 6; k < 8; k++)
                                {
                                    if (bld.zones[k] == null)
                                        bld.zones[k] = new ZoneLoadsLib.ZoneDatas();

                                    area = sbc.sbc.zoneareas[k] * 10.764;
                                    bld.zones[k].Value[0] = area;
                                    bld.systems[j].dsZoneParms[k].SupplyCFM = area * supcfm;
                                    bld.systems[j].dsZoneParms[k].cfmPerSqFoot = supcfm;
                                    bld.systems[j].dsZoneParms[k].cfmPerPerson = excfm;
                                    bld.zones[k].PeopleSum = cfmperpersoncalc(k);
                                    bld.systems[j].dsZoneParms[k].ExhaustCFM = excfm * bld.zones[k].PeopleSum;
                                    bld.systems[j].dsZoneParms[k].Multiplier = multiplier;
                                }
                                // Zones 14 and 15 get the core rates after the bulk loop. On three
                                // or more stories, 14 and 15 fall inside the 0 to 21 range and are
                                // rewritten here.
                                for (k = 14; k < 16; k++)
                                {
                                    if (bld.zones[k] == null)
                                        bld.zones[k] = new ZoneLoadsLib.ZoneDatas();

                                    area = sbc.sbc.zoneareas[k] * 10.764;
                                    bld.zones[k].Value[0] = area;
                                    bld.systems[j].dsZoneParms[k].SupplyCFM = area * supcfm;
                                    bld.systems[j].dsZoneParms[k].cfmPerSqFoot = supcfm;
                                    bld.systems[j].dsZoneParms[k].cfmPerPerson = excfm;
                                    bld.zones[k].PeopleSum = cfmperpersoncalc(k);
                                    bld.systems[j].dsZoneParms[k].ExhaustCFM = excfm * bld.zones[k].PeopleSum;
                                    bld.systems[j].dsZoneParms[k].Multiplier = multiplier;
                                }
                                // The third floor's core pair at 22 and 23 lies beyond the
                                // perimeter run, so this loop is the only one that writes it.
                                for (k = 22; k < 24; k++)
                                {
                                    if (bld.zones[k] == null)
                                        bld.zones[k] = new ZoneLoadsLib.ZoneDatas();

                                    area = sbc.sbc.zoneareas[k] * 10.764;
                                    bld.zones[k].Value[0] = area;
                                    bld.systems[j].dsZoneParms[k].SupplyCFM = area * supcfm;
                                    bld.systems[j].dsZoneParms[k].cfmPerSqFoot = supcfm;
                                    bld.systems[j].dsZoneParms[k].cfmPerPerson = excfm;
                                    bld.zones[k].PeopleSum = cfmperpersoncalc(k);
                                    bld.systems[j].dsZoneParms[k].ExhaustCFM = excfm * bld.zones[k].PeopleSum;
                                    bld.systems[j].dsZoneParms[k].Multiplier = multiplier;
                                }
                                // With a basement, the zone count becomes 25 and the basement sits
                                // at index 24.
                                if (sbc.sbc.bc.lsb.basmenttrue)
                                {
                                    bld.systems[j].nZones = 25;
                                    if (bld.zones[24] == null)
                                        bld.zones[24] = new ZoneLoadsLib.ZoneDatas();

                                    area = sbc.sbc.zoneareas[24] * 10.764;
                                    bld.zones[24].Value[0] = area;
                                    bld.systems[j].dsZoneParms[24].SupplyCFM = area * supcfm;
                                    bld.systems[j].dsZoneParms[24].cfmPerSqFoot = supcfm;
                                    bld.systems[j].dsZoneParms[24].cfmPerPerson = excfm;
                                    bld.zones[24].PeopleSum = cfmperpersoncalc(24);
                                    bld.systems[j].dsZoneParms[24].ExhaustCFM = excfm * bld.zones[24].PeopleSum;
                                    bld.systems[j].dsZoneParms[24].Multiplier = 1;
                                }
                            }
                        }
                        // Zone type 3 places eight perimeter zones and then two core zones per
                        // story, ten per story in all.
                        if (sbc.sbc.zbg.zonetype == 3)
                        {
                            double area = 0;
                            // Zone type 3 reads its story count and basement flag from bc.tsb. A
                            // count of zero or below matches no case here and leaves nZones
                            // unchanged.
                            if (sbc.sbc.bc.tsb.nstories == 1)
                            {
                                // One story gives 10 zones: indices 0 to 7 are perimeter and 8 and
                                // 9 are core. With a basement there are 11 zones, with the
                                // basement at 10.
                                bld.systems[j].nZones = 10;
                                // Eight perimeter zones come first on this layout, so the
                                // perimeter loop runs to 8 before the core pair.
                                for (k = 0; k < 8; k++)
                                {
                                    if (bld.zones[k] == null)
                                        bld.zones[k] = new ZoneLoadsLib.ZoneDatas();

                                    area = sbc.sbc.zoneareas[k] * 10.764;
                                    bld.zones[k].Value[0] = area;
                                    bld.systems[j].dsZoneParms[k].SupplyCFM = area * supcfm2;
                                    bld.systems[j].dsZoneParms[k].cfmPerSqFoot = supcfm2;
                                    bld.systems[j].dsZoneParms[k].Multiplier = multiplier2;
                                    bld.systems[j].dsZoneParms[k].cfmPerPerson = excfm2;
                                    bld.zones[k].PeopleSum = cfmperpersoncalc(k);
                                    bld.systems[j].dsZoneParms[k].ExhaustCFM = excfm2 * bld.zones[k].PeopleSum;
                                }
                                // Core zones here take the zone-0 rates. With 100 m² and a core
                                // rate of 0.6, a core gets 645.84 cfm.
                                for (k = 8; k < 10; k++)
                                {
                                    if (bld.zones[k] == null)
                                        bld.zones[k] = new ZoneLoadsLib.ZoneDatas();

                                    area = sbc.sbc.zoneareas[k] * 10.764;
                                    bld.zones[k].Value[0] = area;
                                    bld.systems[j].dsZoneParms[k].SupplyCFM = area * supcfm;
                                    bld.systems[j].dsZoneParms[k].cfmPerSqFoot = supcfm;
                                    bld.systems[j].dsZoneParms[k].Multiplier = multiplier;
                                    bld.systems[j].dsZoneParms[k].cfmPerPerson = excfm;
                                    bld.zones[k].PeopleSum = cfmperpersoncalc(k);
                                    bld.systems[j].dsZoneParms[k].ExhaustCFM = excfm * bld.zones[k].PeopleSum;
                                }
                                // The count is incremented and then set to 11, so it ends at 11
                                // either way.
                                if (sbc.sbc.bc.tsb.basementtrue)
                                {
                                    bld.systems[j].nZones++;
                                    if (bld.zones[10] == null)
                                        bld.zones[10] = new ZoneLoadsLib.ZoneDatas();

                                    area = sbc.sbc.zoneareas[10] * 10.764;
                                    bld.zones[10].Value[0] = area;
                                    bld.systems[j].nZones = 11;
                                    bld.systems[j].dsZoneParms[10].SupplyCFM = area * supcfm;
                                    bld.systems[j].dsZoneParms[10].cfmPerSqFoot = supcfm;
                                    bld.systems[j].dsZoneParms[10].cfmPerPerson = excfm;
                                    bld.zones[10].PeopleSum = cfmperpersoncalc(10);
                                    bld.systems[j].dsZoneParms[10].ExhaustCFM = excfm * bld.zones[10].PeopleSum;
                                    bld.systems[j].dsZoneParms[10].Multiplier = 1;
                                }
                            }
                            else if (sbc.sbc.bc.tsb.nstories == 2)
                            {
                                // Two stories give 20 zones, with core pairs at 8 to 9 and 18 to
                                // 19.
                                bld.systems[j].nZones = 20;
                                // The run from 0 to 17 covers both floors' perimeter indices, 0 to
                                // 7 and 10 to 17. It also writes the first floor's core pair,
                                // which is rewritten next.
                                for (k = 0; k < 18; k++)
                                {
                                    if (bld.zones[k] == null)
                                        bld.zones[k] = new ZoneLoadsLib.ZoneDatas();

                                    area = sbc.sbc.zoneareas[k] * 10.764;
                                    bld.zones[k].Value[0] = area;
                                    bld.systems[j].dsZoneParms[k].SupplyCFM = area * supcfm2;
                                    bld.systems[j].dsZoneParms[k].cfmPerSqFoot = supcfm2;
                                    bld.systems[j].dsZoneParms[k].Multiplier = multiplier2;
                                    bld.systems[j].dsZoneParms[k].cfmPerPerson = excfm2;
                                    bld.zones[k].PeopleSum = cfmperpersoncalc(k);
                                    bld.systems[j].dsZoneParms[k].ExhaustCFM = excfm2 * bld.zones[k].PeopleSum;
                                }
                                // This loop runs after the 0 to 17 loop and rewrites zones 8 and 9
                                // with the core rates and multiplier.
                                for (k = 8; k < 10; k++)
                                {
                                    if (bld.zones[k] == null)
                                        bld.zones[k] = new ZoneLoadsLib.ZoneDatas();

                                    area = sbc.sbc.zoneareas[k] * 10.764;
                                    bld.zones[k].Value[0] = area;
                                    bld.systems[j].dsZoneParms[k].SupplyCFM = area * supcfm;
                                    bld.systems[j].dsZoneParms[k].cfmPerSqFoot = supcfm;
                                    bld.systems[j].dsZoneParms[k].cfmPerPerson = excfm;
                                    bld.zones[k].PeopleSum = cfmperpersoncalc(k);
                                    bld.systems[j].dsZoneParms[k].ExhaustCFM = excfm * bld.zones[k].PeopleSum;
                                    bld.systems[j].dsZoneParms[k].Multiplier = multiplier;
                                }
                                // The second floor's cores at 18 and 19 are beyond the perimeter
                                // run and are written only here.
                                for (k = 18; k < 20; k++)
                                {
                                    if (bld.zones[k] == null)
                                        bld.zones[k] = new ZoneLoadsLib.ZoneDatas();

                                    area = sbc.sbc.zoneareas[k] * 10.764;
                                    bld.zones[k].Value[0] = area;
                                    bld.systems[j].dsZoneParms[k].SupplyCFM = area * supcfm;
                                    bld.systems[j].dsZoneParms[k].cfmPerSqFoot = supcfm;
                                    bld.systems[j].dsZoneParms[k].cfmPerPerson = excfm;
                                    bld.zones[k].PeopleSum = cfmperpersoncalc(k);
                                    bld.systems[j].dsZoneParms[k].ExhaustCFM = excfm * bld.zones[k].PeopleSum;
                                    bld.systems[j].dsZoneParms[k].Multiplier = multiplier;
                                }
                                // With a basement, the zone count becomes 21 and the basement sits
                                // at index 20.
                                if (sbc.sbc.bc.tsb.basementtrue)
                                {
                                    bld.systems[j].nZones = 21;
                                    if (bld.zones[20] == null)
                                        bld.zones[20] = new ZoneLoadsLib.ZoneDatas();

                                    area = sbc.sbc.zoneareas[20] * 10.764;
                                    bld.zones[20].Value[0] = area;
                                    bld.systems[j].dsZoneParms[20].SupplyCFM = area * supcfm;
                                    bld.systems[j].dsZoneParms[20].cfmPerSqFoot = supcfm;
                                    bld.systems[j].dsZoneParms[20].cfmPerPerson = excfm;
                                    bld.zones[20].PeopleSum = cfmperpersoncalc(20);
                                    bld.systems[j].dsZoneParms[20].ExhaustCFM = excfm * bld.zones[20].PeopleSum;
                                    bld.systems[j].dsZoneParms[20].Multiplier = 1;
                                }
                            }
                            else if (sbc.sbc.bc.tsb.nstories >= 3)
                            {
                                // Three or more stories are capped at 30 zones, with core pairs at
                                // 8 to 9, 18 to 19 and 28 to 29.
                                bld.systems[j].nZones = 30;
                                // The run from 0 to 27 spans the perimeter of all three floors, 0
                                // to 7, 10 to 17 and 20 to 27, plus the first two floors' core
                                // pairs. The three loops after it give the core values to 8 and 9,
                                // 18 and 19, and 28 and 29.
                                for (k = 0; k < 28; k++)
                                {
                                    if (bld.zones[k] == null)
                                        bld.zones[k] = new ZoneLoadsLib.ZoneDatas();

                                    area = sbc.sbc.zoneareas[k] * 10.764;
                                    bld.zones[k].Value[0] = area;
                                    bld.systems[j].dsZoneParms[k].SupplyCFM = area * supcfm2;
                                    bld.systems[j].dsZoneParms[k].cfmPerSqFoot = supcfm2;
                                    bld.systems[j].dsZoneParms[k].cfmPerPerson = excfm2;
                                    bld.zones[k].PeopleSum = cfmperpersoncalc(k);
                                    bld.systems[j].dsZoneParms[k].ExhaustCFM = excfm2 * bld.zones[k].PeopleSum;
                                    bld.systems[j].dsZoneParms[k].Multiplier = multiplier2;
                                }
                                // This loop runs after the 0 to 27 loop and rewrites zones 8 and 9
                                // with the core rates.
                                for (k = 8; k < 10; k++)
                                {
                                    if (bld.zones[k] == null)
                                        bld.zones[k] = new ZoneLoadsLib.ZoneDatas();

                                    area = sbc.sbc.zoneareas[k] * 10.764;
                                    bld.zones[k].Value[0] = area;
                                    bld.systems[j].dsZoneParms[k].SupplyCFM = area * supcfm;
                                    bld.systems[j].dsZoneParms[k].cfmPerSqFoot = supcfm;
                                    bld.systems[j].dsZoneParms[k].cfmPerPerson = excfm;
                                    bld.zones[k].PeopleSum = cfmperpersoncalc(k);
                                    bld.systems[j].dsZoneParms[k].ExhaustCFM = excfm * bld.zones[k].PeopleSum;
                                    bld.systems[j].dsZoneParms[k].Multiplier = multiplier;
                                }
                                // Zones 18 and 19 lie inside the earlier 0 to 27 range and are
                                // rewritten here with the core rates.
                                for (k = 18; k < 20; k++)
                                {
                                    if (bld.zones[k] == null)
                                        bld.zones[k] = new ZoneLoadsLib.ZoneDatas();

                                    area = sbc.sbc.zoneareas[k] * 10.764;
                                    bld.zones[k].Value[0] = area;
                                    bld.systems[j].dsZoneParms[k].SupplyCFM = area * supcfm;
                                    bld.systems[j].dsZoneParms[k].cfmPerSqFoot = supcfm;
                                    bld.systems[j].dsZoneParms[k].cfmPerPerson = excfm;
                                    bld.zones[k].PeopleSum = cfmperpersoncalc(k);
                                    bld.systems[j].dsZoneParms[k].ExhaustCFM = excfm * bld.zones[k].PeopleSum;
                                    bld.systems[j].dsZoneParms[k].Multiplier = multiplier;
                                }
                                // The top core pair at 28 and 29 is written only here. With a
                                // basement the highest index used becomes 30, so the layout's
                                // arrays and the system's entries must reach that far.
                                for (k = 28; k < 30; k++)
                                {
                                    if (bld.zones[k] == null)
                                        bld.zones[k] = new ZoneLoadsLib.ZoneDatas();

                                    area = sbc.sbc.zoneareas[k] * 10.764;
                                    bld.zones[k].Value[0] = area;
                                    bld.systems[j].dsZoneParms[k].SupplyCFM = area * supcfm;
                                    bld.systems[j].dsZoneParms[k].cfmPerSqFoot = supcfm;
                                    bld.systems[j].dsZoneParms[k].cfmPerPerson = excfm;
                                    bld.zones[k].PeopleSum = cfmperpersoncalc(k);
                                    bld.systems[j].dsZoneParms[k].ExhaustCFM = excfm * bld.zones[k].PeopleSum;
                                    bld.systems[j].dsZoneParms[k].Multiplier = multiplier;
                                }
                                // With a basement, the zone count becomes 31 and the basement sits
                                // at index 30.
                                if (sbc.sbc.bc.tsb.basementtrue)
                                {
                                    bld.systems[j].nZones = 31;
                                    if (bld.zones[30] == null)
                                        bld.zones[30] = new ZoneLoadsLib.ZoneDatas();

                                    area = sbc.sbc.zoneareas[30] * 10.764;
                                    bld.zones[30].Value[0] = area;
                                    bld.systems[j].dsZoneParms[30].SupplyCFM = area * supcfm;
                                    bld.systems[j].dsZoneParms[30].cfmPerSqFoot = supcfm;
                                    bld.systems[j].dsZoneParms[30].cfmPerPerson = excfm;
                                    bld.zones[30].PeopleSum = cfmperpersoncalc(30);
                                    bld.systems[j].dsZoneParms[30].ExhaustCFM = excfm * bld.zones[30].PeopleSum;
                                    bld.systems[j].dsZoneParms[30].Multiplier = 1;
                                }
                            }
                        }

                    }
                    else if (sbc.sbc.nzones == 1)
                    {
                        // A one-zone office uses the core rates with multiplier 1. Exhaust is the
                        // per-person rate times the occupant sum returned for zone 0.
                        if (sbc.sbc.basicbuildingdata.buildingtype == 4) // office
                        {
                            // Only building types 4 and 5 have their own one-zone cases. Any other
                            // type reaches only the zone-type test below, and if that does not
                            // match either, zone 0 keeps its previous values.
                            if (bld.zones[0] == null)
                                bld.zones[0] = new ZoneLoadsLib.ZoneDatas();

                            double area = sbc.sbc.zoneareas[0] * 10.764;
                            bld.zones[0].Value[0] = area;
                            // The office case fixes nZones at 1, while the shop case below leaves
                            // nZones as it was.
                            bld.systems[j].nZones = 1;
                            bld.systems[j].dsZoneParms[0].SupplyCFM = area * supcfm;
                            bld.systems[j].dsZoneParms[0].cfmPerSqFoot = supcfm;
                            // Multiplier 1 here replaces the zone-0 multiplier read at the top of
                            // the pass, unless the generic block below rewrites it.
                            bld.systems[j].dsZoneParms[0].Multiplier = 1;
                            bld.systems[j].dsZoneParms[0].cfmPerPerson = excfm;
                            // The exhaust on the next line is computed from the stored occupant
                            // field, so this assignment must stay before it.
                            bld.zones[0].PeopleSum = cfmperpersoncalc(0);
                            bld.systems[j].dsZoneParms[0].ExhaustCFM = excfm * bld.zones[0].PeopleSum;
                        }
                        // A one-zone shop uses the per-square-foot rate as its per-person value,
                        // and sets exhaust equal to supply. For example, 1000 ft² at 1.0 gives
                        // 1000 cfm for both supply and exhaust.
                        if (sbc.sbc.basicbuildingdata.buildingtype == 5) // retail
                        {
                            if (bld.zones[0] == null)
                                bld.zones[0] = new ZoneLoadsLib.ZoneDatas();

                            double area = sbc.sbc.zoneareas[0] * 10.764;
                            bld.zones[0].Value[0] = area;
                            bld.systems[j].dsZoneParms[0].SupplyCFM = area * supcfm;
                            bld.systems[j].dsZoneParms[0].cfmPerSqFoot = supcfm;
                            bld.systems[j].dsZoneParms[0].Multiplier = 1;
                            bld.systems[j].dsZoneParms[0].cfmPerPerson = supcfm;
                            // The occupant sum is still computed and stored on the building zone,
                            // but the shop's exhaust comes from supply, so it does not depend on
                            // that sum.
                            bld.zones[0].PeopleSum = cfmperpersoncalc(0);
                            // This line reads SupplyCFM after it was set earlier in this block, so
                            // within this block exhaust equals the freshly computed supply.
                            bld.systems[j].dsZoneParms[0].ExhaustCFM = bld.systems[j].dsZoneParms[0].SupplyCFM;
                        }
                        // This block runs after the office and shop cases when the zone type is
                        // -1. It then rewrites zone 0 with the core multiplier and per-person
                        // exhaust, so the final values for that zone depend on this order.
                        if (sbc.sbc.zbg.zonetype == -1) // for one zone
                        {
                            double area = 0;
                            // Here the count is one, so the loop runs once, for index 0 only.
                            bld.systems[j].nZones = sbc.sbc.nzones;
                            for (k = 0; k < bld.systems[j].nZones; k++)
                            {
                                if (bld.zones[k] == null)
                                    bld.zones[k] = new ZoneLoadsLib.ZoneDatas();

                                area = sbc.sbc.zoneareas[k] * 10.764;
                                bld.zones[k].Value[0] = area;
                                bld.systems[j].dsZoneParms[k].SupplyCFM = area * supcfm;
                                bld.systems[j].dsZoneParms[k].cfmPerSqFoot = supcfm;
                                // For the generic one-zone case the multiplier comes from zone 0
                                // as read at the top of the pass, which may differ from the 1 set
                                // by the office or shop case.
                                bld.systems[j].dsZoneParms[k].Multiplier = multiplier;
                                bld.systems[j].dsZoneParms[k].cfmPerPerson = excfm;
                                bld.zones[k].PeopleSum = cfmperpersoncalc(k);
                                // With an occupant sum of 4 and an exhaust rate of 20, the zone's
                                // exhaust becomes 80 cfm. This replaces the shop's supply-equal
                                // value if that case ran first.
                                bld.systems[j].dsZoneParms[k].ExhaustCFM = excfm * bld.zones[k].PeopleSum;
                            }
                        }
                    }
                }
        }
    }
}
