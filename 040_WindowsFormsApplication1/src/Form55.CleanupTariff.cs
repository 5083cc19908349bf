/*
 * Prunes the rate entries of the tariff at alltariff[thistotaltariff] that the current choices of
 * seasons, time periods and charge types cannot use, by setting them to null. button1_Click runs
 * stepA and then cleanuptariff. cleanuptariff reads one season array from checkseasons and one
 * time array from checktimes. It then applies the same pruning rule to the consumption layouts and
 * again to the demand layouts, and finally to the tax entries. Entries are nulled in place rather
 * than removed, so each array keeps its length and every remaining entry keeps its slot position.
 * testchanges separately reports whether two rate-part/tariff pairs are different object
 * instances.
 */
using System;
using System.Windows.Forms;
using ZedGraph;

using EnergyPlusLibrary;
using Word1 = Microsoft.Office.Interop.Word;

namespace WindowsFormsApplication1
{
    public partial class Form55 : Form
    {
        /// <summary>
        /// Nine one-shot markers, numbered 6 to 12, 16 and 17. In this file they are assigned only
        /// by setupfirsts, which sets each of them to true.
        /// </summary>
        private bool firsttimethrough6;
        private bool firsttimethrough7;
        private bool firsttimethrough8;
        private bool firsttimethrough9;
        private bool firsttimethrough10;
        private bool firsttimethrough12;
        private bool firsttimethrough16;
        private bool firsttimethrough17;
        private bool firsttimethrough11;

        /// <summary>
        /// Resets every marker to true. The assignments are independent of each other, so their
        /// order does not matter; marker 11 is set in numeric order even though it is declared
        /// last.
        /// </summary>
        private void setupfirsts()
        {

            this.firsttimethrough6 = true;
            this.firsttimethrough7 = true;
            this.firsttimethrough8 = true;
            this.firsttimethrough9 = true;
            this.firsttimethrough10 = true;
            this.firsttimethrough11 = true;
            this.firsttimethrough12 = true;
            this.firsttimethrough16 = true;
            this.firsttimethrough17 = true;
        }

        /// <summary>
        /// Runs stepA to completion before pruning. cleanuptariff reads alltariff[thistotaltariff],
        /// checkseasons and checktimes only at the moment it is called, so it sees whatever state
        /// stepA leaves behind.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            stepA();
            cleanuptariff();
        }

        /// <summary>
        /// Nulls the unusable entries of the current tariff. It takes three passes: consumption
        /// (gated by usagecharges[0]), demand (gated by usagecharges[1]) and taxes (gated by
        /// usagecharges[5]). In the consumption and demand passes the rate type picks one layout: 0
        /// for simple (five slots per season), 1 for variable (five slots, no seasons) and 2 for
        /// block (three entries per season array). Any other rate type value leaves that pass's
        /// entries untouched. The method writes nothing but nulls, so running it twice gives the
        /// same result as running it once.
        /// </summary>
        private void cleanuptariff()
        {
            // Only the arrays returned by checkseasons and checktimes are read. The code indexes
            // seasons 0 to 4 and flags 0 to 3, so each returned array must have at least that many
            // elements, or an IndexOutOfRangeException is thrown partway through the pruning.
            bool[] flags = new bool[4];
            bool[] seasons = new bool[5];
            seasons = checkseasons();
            flags = checktimes();

            // When consumption charges are on, only the layout chosen by consumptionratetype is
            // pruned. The other two layouts are left as they are. The else branch below clears all
            // three.
            if (alltariff[thistotaltariff].rp.usagecharges[0] == true)
            {
                //  electricity
                if (alltariff[thistotaltariff].rp.consumptionratetype == 0)
                {
                    // Simple layout: simpleelectric holds 25 slots, five per season. Season s owns
                    // slots 5*s to 5*s+4. Slots base and base+1 both depend on flags[0], and
                    // base+2 to base+4 follow flags[1] to flags[3]. The arrays must hold at least
                    // 25 entries.
                    if (seasons[0] == true)
                    {
                        // With flags[0] off, neither of the two flags[0] slots can apply, so both
                        // are cleared.
                        if (flags[0] == false)
                        {
                            alltariff[thistotaltariff].simpleconsumption.simpleelectric[0] = null;
                            alltariff[thistotaltariff].simpleconsumption.simpleelectric[1] = null;

                        }
                        // flags[0] on by itself keeps slot base and clears base+1. For example, if
                        // flags is {true,false,false,false} for season 0, slot 1 is cleared, slot
                        // 0 stays, and slots 2, 3 and 4 are cleared by the checks below.
                        if (flags[0] == true & flags[1] == false & flags[2] == false & flags[3] == false)
                        {
                            alltariff[thistotaltariff].simpleconsumption.simpleelectric[1] = null;
                        }
                        // flags[0] together with any other flag keeps slot base+1 and clears base.
                        // The three flags[0] tests are mutually exclusive, so when flags[0] is on
                        // exactly one of base and base+1 survives.
                        if (flags[0] == true)
                        {
                            // The non-short-circuit | evaluates all three comparisons. For plain
                            // bool comparisons the result is the same as with ||.
                            if ((flags[1] == true | flags[2] == true | flags[3] == true))
                            {
                                alltariff[thistotaltariff].simpleconsumption.simpleelectric[0] = null;
                            }
                        }
                        // Each of flags[1] to flags[3] owns one slot. A flag that is off clears
                        // its slot, whatever flags[0] is.
                        if (flags[1] == false)
                        {
                            alltariff[thistotaltariff].simpleconsumption.simpleelectric[2] = null;
                        }
                        if (flags[2] == false)
                        {
                            alltariff[thistotaltariff].simpleconsumption.simpleelectric[3] = null;
                        }
                        if (flags[3] == false)
                        {
                            alltariff[thistotaltariff].simpleconsumption.simpleelectric[4] = null;
                        }
                    }
                    else
                    {
                        // An inactive season can use none of its five slots, so slots 0 to 4 are
                        // all cleared without looking at flags.
                        for (int i = 0; i < 5; i++)
                        {
                            alltariff[thistotaltariff].simpleconsumption.simpleelectric[i] = null;
                        }


                    }
                    // Season 1 uses slots 5 to 9 under the same rule. For example, flags
                    // {false,false,true,false} clears slots 5, 6, 7 and 9 and keeps only 8.
                    if (seasons[1] == true)
                    {
                        if (flags[0] == false)
                        {
                            alltariff[thistotaltariff].simpleconsumption.simpleelectric[5] = null;
                            alltariff[thistotaltariff].simpleconsumption.simpleelectric[6] = null;
                        }
                        if (flags[0] == true & flags[1] == false & flags[2] == false & flags[3] == false)
                        {
                            alltariff[thistotaltariff].simpleconsumption.simpleelectric[6] = null;
                        }
                        if (flags[0] == true)
                        {
                            if ((flags[1] == true | flags[2] == true | flags[3] == true))
                            {
                                alltariff[thistotaltariff].simpleconsumption.simpleelectric[5] = null;
                            }
                        }
                        if (flags[1] == false)
                        {
                            alltariff[thistotaltariff].simpleconsumption.simpleelectric[7] = null;
                        }
                        if (flags[2] == false)
                        {
                            alltariff[thistotaltariff].simpleconsumption.simpleelectric[8] = null;
                        }
                        if (flags[3] == false)
                        {
                            alltariff[thistotaltariff].simpleconsumption.simpleelectric[9] = null;
                        }
                    }
                    else
                    {
                        for (int i = 5; i < 10; i++)
                        {
                            alltariff[thistotaltariff].simpleconsumption.simpleelectric[i] = null;
                        }

                    }
                    // Season 2 uses slots 10 to 14. Tracing flags {true,true,false,false}: slot 10
                    // is cleared because flags[0] is combined with flags[1]. Slot 11 stays, slot
                    // 12 stays for flags[1], and slots 13 and 14 are cleared because flags[2] and
                    // flags[3] are off.
                    if (seasons[2] == true)
                    {
                        if (flags[0] == false)
                        {
                            alltariff[thistotaltariff].simpleconsumption.simpleelectric[10] = null;
                            alltariff[thistotaltariff].simpleconsumption.simpleelectric[11] = null;
                        }
                        if (flags[0] == true & flags[1] == false & flags[2] == false & flags[3] == false)
                        {
                            alltariff[thistotaltariff].simpleconsumption.simpleelectric[11] = null;
                        }
                        if (flags[0] == true)
                        {
                            if ((flags[1] == true | flags[2] == true | flags[3] == true))
                            {
                                alltariff[thistotaltariff].simpleconsumption.simpleelectric[10] = null;
                            }
                        }
                        if (flags[1] == false)
                        {
                            alltariff[thistotaltariff].simpleconsumption.simpleelectric[12] = null;
                        }
                        if (flags[2] == false)
                        {
                            alltariff[thistotaltariff].simpleconsumption.simpleelectric[13] = null;
                        }
                        if (flags[3] == false)
                        {
                            alltariff[thistotaltariff].simpleconsumption.simpleelectric[14] = null;
                        }
                    }
                    else
                    {
                        for (int i = 10; i < 15; i++)
                        {
                            alltariff[thistotaltariff].simpleconsumption.simpleelectric[i] = null;
                        }

                    }
                    // Season 3 uses slots 15 to 19 with the identical rule.
                    if (seasons[3] == true)
                    {
                        if (flags[0] == false)
                        {
                            alltariff[thistotaltariff].simpleconsumption.simpleelectric[15] = null;
                            alltariff[thistotaltariff].simpleconsumption.simpleelectric[16] = null;
                        }
                        if (flags[0] == true & flags[1] == false & flags[2] == false & flags[3] == false)
                        {
                            alltariff[thistotaltariff].simpleconsumption.simpleelectric[16] = null;
                        }
                        if (flags[0] == true)
                        {
                            if ((flags[1] == true | flags[2] == true | flags[3] == true))
                            {
                                alltariff[thistotaltariff].simpleconsumption.simpleelectric[15] = null;
                            }
                        }
                        if (flags[1] == false)
                        {
                            alltariff[thistotaltariff].simpleconsumption.simpleelectric[17] = null;
                        }
                        if (flags[2] == false)
                        {
                            alltariff[thistotaltariff].simpleconsumption.simpleelectric[18] = null;
                        }
                        if (flags[3] == false)
                        {
                            alltariff[thistotaltariff].simpleconsumption.simpleelectric[19] = null;
                        }
                    }
                    else
                    {
                        for (int i = 15; i < 20; i++)
                        {
                            alltariff[thistotaltariff].simpleconsumption.simpleelectric[i] = null;
                        }
                    }
                    // Season 4 uses the last slots, 20 to 24. This is the reason simpleelectric
                    // needs 25 entries.
                    if (seasons[4] == true)
                    {
                        if (flags[0] == false)
                        {
                            alltariff[thistotaltariff].simpleconsumption.simpleelectric[20] = null;
                            alltariff[thistotaltariff].simpleconsumption.simpleelectric[21] = null;
                        }
                        if (flags[0] == true & flags[1] == false & flags[2] == false & flags[3] == false)
                        {
                            alltariff[thistotaltariff].simpleconsumption.simpleelectric[21] = null;
                        }
                        if (flags[0] == true)
                        {
                            if ((flags[1] == true | flags[2] == true | flags[3] == true))
                            {
                                alltariff[thistotaltariff].simpleconsumption.simpleelectric[20] = null;
                            }
                        }
                        if (flags[1] == false)
                        {
                            alltariff[thistotaltariff].simpleconsumption.simpleelectric[22] = null;
                        }
                        if (flags[2] == false)
                        {
                            alltariff[thistotaltariff].simpleconsumption.simpleelectric[23] = null;
                        }
                        if (flags[3] == false)
                        {
                            alltariff[thistotaltariff].simpleconsumption.simpleelectric[24] = null;
                        }
                    }
                    else
                    {
                        for (int i = 20; i < 25; i++)
                        {
                            alltariff[thistotaltariff].simpleconsumption.simpleelectric[i] = null;
                        }
                    }
                }
                else if (alltariff[thistotaltariff].rp.consumptionratetype == 1)
                {
                    // Variable layout: variableelectric has one set of five slots with no season
                    // split, so seasons is not consulted. The flags rule is the same as for one
                    // simple season with base 0. The array must hold at least five entries.
                    if (flags[0] == false)
                    {
                        alltariff[thistotaltariff].variableconsumption.variableelectric[0] = null;
                        alltariff[thistotaltariff].variableconsumption.variableelectric[1] = null;
                    }
                    if (flags[0] == true & flags[1] == false & flags[2] == false & flags[3] == false)
                    {
                        alltariff[thistotaltariff].variableconsumption.variableelectric[1] = null;
                    }
                    if (flags[0] == true)
                    {
                        if ((flags[1] == true | flags[2] == true | flags[3] == true))
                        {
                            alltariff[thistotaltariff].variableconsumption.variableelectric[0] = null;
                        }
                    }
                    if (flags[1] == false)
                    {
                        alltariff[thistotaltariff].variableconsumption.variableelectric[2] = null;
                    }
                    if (flags[2] == false)
                    {
                        alltariff[thistotaltariff].variableconsumption.variableelectric[3] = null;
                    }
                    if (flags[3] == false)
                    {
                        alltariff[thistotaltariff].variableconsumption.variableelectric[4] = null;
                    }
                }
                else if (alltariff[thistotaltariff].rp.consumptionratetype == 2)
                {
                    // Block layout: each season has its own three-entry array. By the order of the
                    // checks, seasons[0] maps to blockelectric, [1] to summerblockelectric, [2] to
                    // winterblockelectric, [3] to springblockelectric and [4] to
                    // autumnblockelectric. Active seasons keep all three entries, and flags play
                    // no part.
                    if (seasons[0] == false)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            alltariff[thistotaltariff].blockconsumption.blockelectric[i] = null;
                        }
                    }
                    if (seasons[1] == false)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            alltariff[thistotaltariff].blockconsumption.summerblockelectric[i] = null;
                        }
                    }
                    if (seasons[2] == false)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            alltariff[thistotaltariff].blockconsumption.winterblockelectric[i] = null;
                        }
                    }
                    if (seasons[3] == false)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            alltariff[thistotaltariff].blockconsumption.springblockelectric[i] = null;
                        }
                    }
                    if (seasons[4] == false)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            alltariff[thistotaltariff].blockconsumption.autumnblockelectric[i] = null;
                        }
                    }
                }
            }
            else
            {
                // With consumption charges off, every consumption entry in all three layouts is
                // cleared, regardless of consumptionratetype. Each block array must hold at least
                // three entries.
                for (int i = 0; i < 3; i++)
                {
                    alltariff[thistotaltariff].blockconsumption.autumnblockelectric[i] = null;
                    alltariff[thistotaltariff].blockconsumption.blockelectric[i] = null;
                    alltariff[thistotaltariff].blockconsumption.summerblockelectric[i] = null;
                    alltariff[thistotaltariff].blockconsumption.winterblockelectric[i] = null;
                    alltariff[thistotaltariff].blockconsumption.springblockelectric[i] = null;
                }
                // All 25 simple slots, covering every season.
                for (int i = 0; i < 25; i++)
                {
                    alltariff[thistotaltariff].simpleconsumption.simpleelectric[i] = null;
                }
                // All five variable slots.
                for (int i = 0; i < 5; i++)
                {
                    alltariff[thistotaltariff].variableconsumption.variableelectric[i] = null;
                }
            }
            // The demand pass mirrors the consumption pass entry for entry. It uses simpledemand,
            // variabledemand and blockdemand, and demandratetype selects the layout.
            if (alltariff[thistotaltariff].rp.usagecharges[1] == true)
            {
                if (alltariff[thistotaltariff].rp.demandratetype == 0)
                {
                    // Season 0 of the simple demand layout uses slots 0 to 4. The flags[0] pair
                    // and the flags[1] to flags[3] slots follow the same rule as simple
                    // consumption.
                    if (seasons[0] == true)
                    {
                        if (flags[0] == false)
                        {
                            alltariff[thistotaltariff].simpledemand.simpleelectric[0] = null;
                            alltariff[thistotaltariff].simpledemand.simpleelectric[1] = null;
                        }
                        if (flags[0] == true & flags[1] == false & flags[2] == false & flags[3] == false)
                        {
                            alltariff[thistotaltariff].simpledemand.simpleelectric[1] = null;
                        }
                        if (flags[0] == true)
                        {
                            if ((flags[1] == true | flags[2] == true | flags[3] == true))
                            {
                                alltariff[thistotaltariff].simpledemand.simpleelectric[0] = null;
                            }
                        }
                        if (flags[1] == false)
                        {
                            alltariff[thistotaltariff].simpledemand.simpleelectric[2] = null;
                        }
                        if (flags[2] == false)
                        {
                            alltariff[thistotaltariff].simpledemand.simpleelectric[3] = null;
                        }
                        if (flags[3] == false)
                        {
                            alltariff[thistotaltariff].simpledemand.simpleelectric[4] = null;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < 5; i++)
                        {
                            alltariff[thistotaltariff].simpledemand.simpleelectric[i] = null;
                        }


                    }
                    // Season 1 of simple demand uses slots 5 to 9.
                    if (seasons[1] == true)
                    {
                        if (flags[0] == false)
                        {
                            alltariff[thistotaltariff].simpledemand.simpleelectric[5] = null;
                            alltariff[thistotaltariff].simpledemand.simpleelectric[6] = null;
                        }
                        if (flags[0] == true & flags[1] == false & flags[2] == false & flags[3] == false)
                        {
                            alltariff[thistotaltariff].simpledemand.simpleelectric[6] = null;
                        }
                        if (flags[0] == true)
                        {
                            if ((flags[1] == true | flags[2] == true | flags[3] == true))
                            {
                                alltariff[thistotaltariff].simpledemand.simpleelectric[5] = null;
                            }
                        }
                        if (flags[1] == false)
                        {
                            alltariff[thistotaltariff].simpledemand.simpleelectric[7] = null;
                        }
                        if (flags[2] == false)
                        {
                            alltariff[thistotaltariff].simpledemand.simpleelectric[8] = null;
                        }
                        if (flags[3] == false)
                        {
                            alltariff[thistotaltariff].simpledemand.simpleelectric[9] = null;
                        }
                    }
                    else
                    {
                        for (int i = 5; i < 10; i++)
                        {
                            alltariff[thistotaltariff].simpledemand.simpleelectric[i] = null;
                        }

                    }
                    // Season 2 of simple demand uses slots 10 to 14.
                    if (seasons[2] == true)
                    {
                        if (flags[0] == false)
                        {
                            alltariff[thistotaltariff].simpledemand.simpleelectric[10] = null;
                            alltariff[thistotaltariff].simpledemand.simpleelectric[11] = null;
                        }
                        if (flags[0] == true & flags[1] == false & flags[2] == false & flags[3] == false)
                        {
                            alltariff[thistotaltariff].simpledemand.simpleelectric[11] = null;
                        }
                        if (flags[0] == true)
                        {
                            if ((flags[1] == true | flags[2] == true | flags[3] == true))
                            {
                                alltariff[thistotaltariff].simpledemand.simpleelectric[10] = null;
                            }
                        }
                        if (flags[1] == false)
                        {
                            alltariff[thistotaltariff].simpledemand.simpleelectric[12] = null;
                        }
                        if (flags[2] == false)
                        {
                            alltariff[thistotaltariff].simpledemand.simpleelectric[13] = null;
                        }
                        if (flags[3] == false)
                        {
                            alltariff[thistotaltariff].simpledemand.simpleelectric[14] = null;
                        }
                    }
                    else
                    {
                        for (int i = 10; i < 15; i++)
                        {
                            alltariff[thistotaltariff].simpledemand.simpleelectric[i] = null;
                        }

                    }
                    // Season 3 of simple demand uses slots 15 to 19.
                    if (seasons[3] == true)
                    {
                        if (flags[0] == false)
                        {
                            alltariff[thistotaltariff].simpledemand.simpleelectric[15] = null;
                            alltariff[thistotaltariff].simpledemand.simpleelectric[16] = null;
                        }
                        if (flags[0] == true & flags[1] == false & flags[2] == false & flags[3] == false)
                        {
                            alltariff[thistotaltariff].simpledemand.simpleelectric[16] = null;
                        }
                        if (flags[0] == true)
                        {
                            if ((flags[1] == true | flags[2] == true | flags[3] == true))
                            {
                                alltariff[thistotaltariff].simpledemand.simpleelectric[15] = null;
                            }
                        }
                        if (flags[1] == false)
                        {
                            alltariff[thistotaltariff].simpledemand.simpleelectric[17] = null;
                        }
                        if (flags[2] == false)
                        {
                            alltariff[thistotaltariff].simpledemand.simpleelectric[18] = null;
                        }
                        if (flags[3] == false)
                        {
                            alltariff[thistotaltariff].simpledemand.simpleelectric[19] = null;
                        }
                    }
                    else
                    {
                        for (int i = 15; i < 20; i++)
                        {
                            alltariff[thistotaltariff].simpledemand.simpleelectric[i] = null;
                        }
                    }
                    // Season 4 of simple demand uses slots 20 to 24.
                    if (seasons[4] == true)
                    {
                        if (flags[0] == false)
                        {
                            alltariff[thistotaltariff].simpledemand.simpleelectric[20] = null;
                            alltariff[thistotaltariff].simpledemand.simpleelectric[21] = null;
                        }
                        if (flags[0] == true & flags[1] == false & flags[2] == false & flags[3] == false)
                        {
                            alltariff[thistotaltariff].simpledemand.simpleelectric[21] = null;
                        }
                        if (flags[0] == true)
                        {
                            if ((flags[1] == true | flags[2] == true | flags[3] == true))
                            {
                                alltariff[thistotaltariff].simpledemand.simpleelectric[20] = null;
                            }
                        }
                        if (flags[1] == false)
                        {
                            alltariff[thistotaltariff].simpledemand.simpleelectric[22] = null;
                        }
                        if (flags[2] == false)
                        {
                            alltariff[thistotaltariff].simpledemand.simpleelectric[23] = null;
                        }
                        if (flags[3] == false)
                        {
                            alltariff[thistotaltariff].simpledemand.simpleelectric[24] = null;
                        }
                    }
                    else
                    {
                        for (int i = 20; i < 25; i++)
                        {
                            alltariff[thistotaltariff].simpledemand.simpleelectric[i] = null;
                        }
                    }
                }
                else if (alltariff[thistotaltariff].rp.demandratetype == 1)
                {
                    // Variable demand uses five slots with no season split and the same flags
                    // rule. For example, flags {true,false,false,true} clears slots 1, 2 and 3 and
                    // keeps 0 and 4.
                    if (flags[0] == false)
                    {
                        alltariff[thistotaltariff].variabledemand.variableelectric[0] = null;
                        alltariff[thistotaltariff].variabledemand.variableelectric[1] = null;
                    }
                    if (flags[0] == true & flags[1] == false & flags[2] == false & flags[3] == false)
                    {
                        alltariff[thistotaltariff].variabledemand.variableelectric[1] = null;
                    }
                    if (flags[0] == true)
                    {
                        if ((flags[1] == true | flags[2] == true | flags[3] == true))
                        {
                            alltariff[thistotaltariff].variabledemand.variableelectric[0] = null;
                        }
                    }
                    if (flags[1] == false)
                    {
                        alltariff[thistotaltariff].variabledemand.variableelectric[2] = null;
                    }
                    if (flags[2] == false)
                    {
                        alltariff[thistotaltariff].variabledemand.variableelectric[3] = null;
                    }
                    if (flags[3] == false)
                    {
                        alltariff[thistotaltariff].variabledemand.variableelectric[4] = null;
                    }
                }
                else if (alltariff[thistotaltariff].rp.demandratetype == 2)
                {
                    // Block demand: each inactive season has its three entries cleared, and active
                    // seasons are left whole. The season-to-array mapping is the same as for block
                    // consumption.
                    if (seasons[0] == false)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            alltariff[thistotaltariff].blockdemand.blockelectric[i] = null;
                        }
                    }
                    if (seasons[1] == false)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            alltariff[thistotaltariff].blockdemand.summerblockelectric[i] = null;
                        }
                    }
                    if (seasons[2] == false)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            alltariff[thistotaltariff].blockdemand.winterblockelectric[i] = null;
                        }
                    }
                    if (seasons[3] == false)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            alltariff[thistotaltariff].blockdemand.springblockelectric[i] = null;
                        }
                    }
                    if (seasons[4] == false)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            alltariff[thistotaltariff].blockdemand.autumnblockelectric[i] = null;
                        }
                    }
                }
            }
            else
            {
                // With demand charges off, every demand entry in all three layouts is cleared.
                for (int i = 0; i < 3; i++)
                {
                    alltariff[thistotaltariff].blockdemand.autumnblockelectric[i] = null;
                    alltariff[thistotaltariff].blockdemand.blockelectric[i] = null;
                    alltariff[thistotaltariff].blockdemand.summerblockelectric[i] = null;
                    alltariff[thistotaltariff].blockdemand.winterblockelectric[i] = null;
                    alltariff[thistotaltariff].blockdemand.springblockelectric[i] = null;
                }
                for (int i = 0; i < 25; i++)
                {
                    alltariff[thistotaltariff].simpledemand.simpleelectric[i] = null;
                }
                for (int i = 0; i < 5; i++)
                {
                    alltariff[thistotaltariff].variabledemand.variableelectric[i] = null;
                }
                // demandratchet is cleared only here, when demand charges are off. While demand
                // charges are on, it is left untouched by every branch.
                alltariff[thistotaltariff].demandratchet = null;
            }
            // usagecharges[5] alone decides the tax entries. Indices 2 to 4 of usagecharges are
            // not consulted by this method.
            if (alltariff[thistotaltariff].rp.usagecharges[5] == false)
            {
                alltariff[thistotaltariff].simpletaxes = null;
                // This assignment goes through variabletaxes, so variabletaxes must be non-null
                // here, or a NullReferenceException is thrown after all the earlier pruning has
                // already taken effect.
                alltariff[thistotaltariff].variabletaxes.variableelectric = null;
            }
        }
        /// <summary>
        /// Reports a change when either pair refers to different instances. Contents are never
        /// compared, so two separately built RateParts with identical fields still count as
        /// changed. Passing the same instances for both pairs, or null for both sides of each pair,
        /// returns false.
        /// </summary>
        private bool testchanges(RateParts rp1, RateParts rp2, EPUtilitycosttariff t1, EPUtilitycosttariff t2)
        {
            bool hasvaluechanged = false;
            // Casting to object makes both comparisons reference comparisons, so any == operator
            // that RateParts or EPUtilitycosttariff may define is bypassed.
            if ((object)rp1 != (object)rp2 || (object)t1 != (object)t2)
            {
                hasvaluechanged = true;
            }
            return hasvaluechanged;
        }
    }
}
