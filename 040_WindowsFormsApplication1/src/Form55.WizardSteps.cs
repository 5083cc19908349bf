/*
 * Runs a wizard of modal dialog pages that edits the tariff entry at alltariff[thistotaltariff].
 * Each step method shows its page, or skips it when the rate parts don't call for it, and then
 * calls the next or previous step itself. Navigation is therefore a chain of nested calls that
 * only unwinds when a step calls nothing further. Going forward, the pages run stepA, step1,
 * step2, step3, step4 (consumption), step5 (demand) and step13 (tax); the last three pick a rate
 * type and then run detail pages that return true for forward. After pages that can change which
 * charges, rate types, seasons or time periods apply, checkchanges compares the before and after
 * state and runs setup methods for tariff sections that are now needed but still null. seasonstest
 * builds an "n of m" label from the five season flags.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    public partial class Form55 : Form
    {
        /// <summary>
        /// Compares the rate parts and tariff from before a page (rp1, t1) with those after it
        /// (rp2, t2). When testchanges reports a change, it fills in every section of the current
        /// tariff entry that rp2 now needs and that is still null. It never clears or rebuilds a
        /// section that already exists, so data entered earlier for a season or period that is
        /// later deselected stays in place. Only rp2's flags choose what gets set up. rp1 matters
        /// only through testchanges and the ratchet test at the end.
        /// </summary>
        private void checkchanges(RateParts rp1, RateParts rp2, EPUtilitycosttariff t1, EPUtilitycosttariff t2)
        {
            bool[] times = new bool[4];
            bool[] seasons = new bool[5];

            // The branch comments below read times as all-day, on-peak, mid-peak, off-peak
            // (indexes 0 to 3) and seasons as all-year, summer, winter, spring, autumn (indexes 0
            // to 4). Both arrays come from the form's current selections, not from rp1 or rp2.
            seasons = checkseasons();
            times = checktimes();
            // When testchanges returns false, the method does nothing, not even the ratchet check
            // at the end.
            if (testchanges(rp1, rp2, t1, t2))
            {
                // usagecharges index 0 is consumption, index 1 is demand and index 5 is tax, the
                // same meaning stepA and steps 4, 5 and 13 give them.
                if (rp2.usagecharges[0])//consumption
                {
                    // simpleelectric uses five slots per season: all-year 0 to 4, summer 5 to 9,
                    // winter 10 to 14, spring 15 to 19, autumn 20 to 24. Within a season, offset 0
                    // is all-day alone, 1 is all-day alongside peak periods, 2 on-peak, 3 mid-peak
                    // and 4 off-peak. For example, winter mid-peak is slot 10 + 3 = 13.
                    if (rp2.consumptionratetype == 0)//simple
                    {
                        // When all-year is selected, the individual season flags are never read.
                        // They are only looked at in the else branch.
                        if (seasons[0])//allyear
                        {
                            // An all-day selection uses exactly one of two slots. Offset 1 is used
                            // when any peak period is also selected, otherwise offset 0. With
                            // times {true, false, true, false}, slot 1 and then slot 3 (mid-peak)
                            // are set up.
                            if (times[0])//all
                            {
                                if (times[1] || times[2] || times[3])//onpeak mdpeak offpeak
                                {
                                    // The null check makes each setup call run only once per slot.
                                    // A slot that is already filled keeps its values when this
                                    // method runs again after a later page.
                                    if (alltariff[thistotaltariff].simpleconsumption.simpleelectric[1] == null)
                                    {
                                        setupsimple1p();
                                    }
                                }
                                else//all
                                {
                                    if (alltariff[thistotaltariff].simpleconsumption.simpleelectric[0] == null)
                                    {
                                        setupsimple1();
                                    }
                                }
                            }
                            // The period checks are separate ifs, not else-ifs, so every selected
                            // period gets its own slot alongside the all-day one.
                            if (times[1])//onpeak
                            {
                                if (alltariff[thistotaltariff].simpleconsumption.simpleelectric[2] == null)
                                {
                                    setupsimple2();
                                }
                            }
                            if (times[2])//mdpeak
                            {
                                if (alltariff[thistotaltariff].simpleconsumption.simpleelectric[3] == null)
                                {
                                    setupsimple3();
                                }
                            }
                            if (times[3])//offpeak
                            {
                                if (alltariff[thistotaltariff].simpleconsumption.simpleelectric[4] == null)
                                {
                                    setupsimple4();
                                }
                            }
                        }
                        else
                        {
                            // The seasons are not exclusive either. Summer, winter, spring and
                            // autumn are each checked, so any mix of them gets its own five-slot
                            // group.
                            if (seasons[1])//summer
                            {
                                if (times[0])//all
                                {
                                    if (times[1] || times[2] || times[3])//onpeak mdpeak offpeak
                                    {
                                        if (alltariff[thistotaltariff].simpleconsumption.simpleelectric[6] == null)
                                        {
                                            setupsimplesummer1p();
                                        }
                                    }
                                    else//all
                                    {
                                        if (alltariff[thistotaltariff].simpleconsumption.simpleelectric[5] == null)
                                        {
                                            setupsimplesummer1();
                                        }
                                    }
                                }
                                if (times[1])//onpeak
                                {
                                    if (alltariff[thistotaltariff].simpleconsumption.simpleelectric[7] == null)
                                    {
                                        setupsimplesummer2();
                                    }
                                }
                                if (times[2])//mdpeak
                                {
                                    if (alltariff[thistotaltariff].simpleconsumption.simpleelectric[8] == null)
                                    {
                                        setupsimplesummer3();
                                    }
                                }
                                if (times[3])//offpeak
                                {
                                    if (alltariff[thistotaltariff].simpleconsumption.simpleelectric[9] == null)
                                    {
                                        setupsimplesummer4();
                                    }
                                }
                            }
                            if (seasons[2])//winter
                            {
                                if (times[0])//all
                                {
                                    if (times[1] || times[2] || times[3])//onpeak mdpeak offpeak
                                    {
                                        if (alltariff[thistotaltariff].simpleconsumption.simpleelectric[11] == null)
                                        {
                                            setupsimplewinter1p();
                                        }
                                    }
                                    else//all
                                    {
                                        if (alltariff[thistotaltariff].simpleconsumption.simpleelectric[10] == null)
                                        {
                                            setupsimplewinter1();
                                        }
                                    }
                                }
                                if (times[1])//onpeak
                                {
                                    if (alltariff[thistotaltariff].simpleconsumption.simpleelectric[12] == null)
                                    {
                                        setupsimplewinter2();
                                    }
                                }
                                if (times[2])//mdpeak
                                {
                                    if (alltariff[thistotaltariff].simpleconsumption.simpleelectric[13] == null)
                                    {
                                        setupsimplewinter3();
                                    }
                                }
                                if (times[3])//offpeak
                                {
                                    if (alltariff[thistotaltariff].simpleconsumption.simpleelectric[14] == null)
                                    {
                                        setupsimplewinter4();
                                    }
                                }
                            }
                            if (seasons[3])//spring
                            {
                                if (times[0])//all
                                {
                                    if (times[1] || times[2] || times[3])//onpeak mdpeak offpeak
                                    {
                                        if (alltariff[thistotaltariff].simpleconsumption.simpleelectric[16] == null)
                                        {
                                            setupsimplespring1p();
                                        }
                                    }
                                    else//all
                                    {
                                        if (alltariff[thistotaltariff].simpleconsumption.simpleelectric[15] == null)
                                        {
                                            setupsimplespring1();
                                        }
                                    }
                                }
                                if (times[1])//onpeak
                                {
                                    if (alltariff[thistotaltariff].simpleconsumption.simpleelectric[17] == null)
                                    {
                                        setupsimplespring2();
                                    }
                                }
                                if (times[2])//mdpeak
                                {
                                    if (alltariff[thistotaltariff].simpleconsumption.simpleelectric[18] == null)
                                    {
                                        setupsimplespring3();
                                    }
                                }
                                if (times[3])//offpeak
                                {
                                    if (alltariff[thistotaltariff].simpleconsumption.simpleelectric[19] == null)
                                    {
                                        setupsimplespring4();
                                    }
                                }
                            }
                            if (seasons[4] == true)//autumn
                            {
                                if (times[0])//all
                                {
                                    if (times[1] || times[2] || times[3])//onpeak mdpeak offpeak
                                    {
                                        if (alltariff[thistotaltariff].simpleconsumption.simpleelectric[21] == null)
                                        {
                                            setupsimpleautumn1p();
                                        }
                                    }
                                    else//all
                                    {
                                        if (alltariff[thistotaltariff].simpleconsumption.simpleelectric[20] == null)
                                        {
                                            setupsimpleautumn1();
                                        }
                                    }
                                }
                                if (times[1])//onpeak
                                {
                                    if (alltariff[thistotaltariff].simpleconsumption.simpleelectric[22] == null)
                                    {
                                        setupsimpleautumn2();
                                    }
                                }
                                if (times[2])//mdpeak
                                {
                                    if (alltariff[thistotaltariff].simpleconsumption.simpleelectric[23] == null)
                                    {
                                        setupsimpleautumn3();
                                    }
                                }
                                if (times[3])//offpeak
                                {
                                    if (alltariff[thistotaltariff].simpleconsumption.simpleelectric[24] == null)
                                    {
                                        setupsimpleautumn4();
                                    }
                                }
                            }
                        }
                        // This extra section is checked once for simple consumption, whatever
                        // seasons or periods are selected. It counts as missing when
                        // simple2.tariffname is null.
                        if (alltariff[thistotaltariff].simpleconsumption.simple2.tariffname == null)
                        {
                            setupsimpleextra();
                        }
                    }
                    else if (rp2.consumptionratetype == 1)//variable
                    {
                        // Variable consumption is split only by time period. Its slots 0 to 4
                        // follow the all-year offsets above, and the season flags are not used.
                        if (times[0])//all
                        {
                            if (times[1] || times[2] || times[3])//onpeak mdpeak offpeak
                            {
                                if (alltariff[thistotaltariff].variableconsumption.variableelectric[1] == null)
                                {
                                    setupvc1p();
                                }
                            }
                            else//all
                            {
                                if (alltariff[thistotaltariff].variableconsumption.variableelectric[0] == null)
                                {
                                    setupvc1();
                                }
                            }
                        }
                        if (times[1])//onpeak
                        {
                            if (alltariff[thistotaltariff].variableconsumption.variableelectric[2] == null)
                            {
                                setupvc2();
                            }
                        }
                        if (times[2])//mdpeak
                        {
                            if (alltariff[thistotaltariff].variableconsumption.variableelectric[3] == null)
                            {
                                setupvc3();
                            }
                        }
                        if (times[3])//offpeak
                        {
                            if (alltariff[thistotaltariff].variableconsumption.variableelectric[4] == null)
                            {
                                setupvc4();
                            }
                        }
                        // The extra variable section is tested and set up the same way as the
                        // simple one, through simple2.tariffname.
                        if (alltariff[thistotaltariff].variableconsumption.simple2.tariffname == null)
                        {
                            setupvariableextra();
                        }
                    }
                    else if (rp2.consumptionratetype == 2)//block
                    {
                        // Block consumption keeps one array per season and tests only element 0 of
                        // each as the sign that the season's blocks exist. All-year with an empty
                        // first block gets setupblockconsumption1. Otherwise each selected season
                        // is checked on its own.
                        if (seasons[0] && alltariff[thistotaltariff].blockconsumption.blockelectric[0] == null)//allseason
                        {
                            setupblockconsumption1();
                        }
                        else
                        {
                            if (seasons[1])//summer
                            {
                                if (alltariff[thistotaltariff].blockconsumption.summerblockelectric[0] == null)
                                {
                                    setupblockconsumption2();
                                }
                            }
                            if (seasons[2])//winter
                            {
                                if (alltariff[thistotaltariff].blockconsumption.winterblockelectric[0] == null)
                                {
                                    setupblockconsumption3();
                                }
                            }
                            if (seasons[3])//spring
                            {
                                if (alltariff[thistotaltariff].blockconsumption.springblockelectric[0] == null)
                                {
                                    setupblockconsumption4();
                                }
                            }
                            if (seasons[4])//autumn
                            {
                                if (alltariff[thistotaltariff].blockconsumption.autumnblockelectric[0] == null)
                                {
                                    setupblockconsumption5();
                                }
                            }

                        }
                        // As with the other rate types, the extra block section is set up when its
                        // simple2.tariffname is null.
                        if (alltariff[thistotaltariff].blockconsumption.simple2.tariffname == null)
                        {
                            setupblockconsumptionextra();
                        }
                    }
                }
                // Demand mirrors consumption: simpledemand, variabledemand and blockdemand use the
                // same slot layouts, season rules and extra-section tests as their consumption
                // counterparts.
                if (rp2.usagecharges[1])//demand
                {
                    if (rp2.demandratetype == 0)//simple
                    {
                        if (seasons[0])//allseason
                        {
                            if (times[0])//all
                            {
                                if (times[1] || times[2] || times[3])//onpeak mdpeak offpeak
                                {
                                    if (alltariff[thistotaltariff].simpledemand.simpleelectric[1] == null)
                                    {
                                        setupsimpledemand1p();
                                    }
                                }
                                else//all
                                {
                                    if (alltariff[thistotaltariff].simpledemand.simpleelectric[0] == null)
                                    {
                                        setupsimpledemand1();
                                    }
                                }
                            }
                            if (times[1])//onpeak
                            {
                                if (alltariff[thistotaltariff].simpledemand.simpleelectric[2] == null)
                                {
                                    setupsimpledemand2();
                                }
                            }
                            if (times[2])//mdpeak
                            {
                                if (alltariff[thistotaltariff].simpledemand.simpleelectric[3] == null)
                                {
                                    setupsimpledemand3();
                                }
                            }
                            if (times[3])//offpeak
                            {
                                if (alltariff[thistotaltariff].simpledemand.simpleelectric[4] == null)
                                {
                                    setupsimpledemand4();
                                }
                            }
                        }
                        else
                        {
                            // Same season-by-season layout as simple consumption: summer 5 to 9,
                            // winter 10 to 14, spring 15 to 19, autumn 20 to 24, each with the
                            // same five offsets.
                            if (seasons[1])//summer
                            {
                                if (times[0])//all
                                {
                                    if (times[1] || times[2] || times[3])//onpeak mdpeak offpeak
                                    {
                                        if (alltariff[thistotaltariff].simpledemand.simpleelectric[6] == null)
                                        {
                                            setupsimpledemandsummer1p();
                                        }
                                    }
                                    else//all
                                    {
                                        if (alltariff[thistotaltariff].simpledemand.simpleelectric[5] == null)
                                        {
                                            setupsimpledemandsummer1();
                                        }
                                    }
                                }
                                if (times[1])//onpeak
                                {
                                    if (alltariff[thistotaltariff].simpledemand.simpleelectric[7] == null)
                                    {
                                        setupsipmledemandsummer2();
                                    }
                                }
                                if (times[2])//mdpeak
                                {
                                    if (alltariff[thistotaltariff].simpledemand.simpleelectric[8] == null)
                                    {
                                        setupsipmledemandsummer3();
                                    }
                                }
                                if (times[3])//offpeak
                                {
                                    if (alltariff[thistotaltariff].simpledemand.simpleelectric[9] == null)
                                    {
                                        setupsipmledemandsummer4();
                                    }
                                }
                            }
                            if (seasons[2])//winter
                            {
                                if (times[0])//all
                                {
                                    if (times[1] || times[2] || times[3])//onpeak mdpeak offpeak
                                    {
                                        if (alltariff[thistotaltariff].simpledemand.simpleelectric[11] == null)
                                        {
                                            setupsipmledemandwinter1p();
                                        }
                                    }
                                    else//all
                                    {
                                        if (alltariff[thistotaltariff].simpledemand.simpleelectric[10] == null)
                                        {
                                            setupsipmledemandwinter1();
                                        }
                                    }
                                }
                                if (times[1])//onpeak
                                {
                                    if (alltariff[thistotaltariff].simpledemand.simpleelectric[12] == null)
                                    {
                                        setupsipmledemandwinter2();
                                    }
                                }
                                if (times[2])//mdpeak
                                {
                                    if (alltariff[thistotaltariff].simpledemand.simpleelectric[13] == null)
                                    {
                                        setupsipmledemandwinter3();
                                    }
                                }
                                if (times[3])//offpeak
                                {
                                    if (alltariff[thistotaltariff].simpledemand.simpleelectric[14] == null)
                                    {
                                        setupsipmledemandwinter4();
                                    }
                                }
                            }
                            if (seasons[3])//spring
                            {
                                if (times[0])//all
                                {
                                    if (times[1] || times[2] || times[3])//onpeak mdpeak offpeak
                                    {
                                        if (alltariff[thistotaltariff].simpledemand.simpleelectric[16] == null)
                                        {
                                            setupsimpledemandspring1p();
                                        }
                                    }
                                    else//all
                                    {
                                        if (alltariff[thistotaltariff].simpledemand.simpleelectric[15] == null)
                                        {
                                            setupsimpledemandspring1();
                                        }
                                    }
                                }
                                if (times[1])//onpeak
                                {
                                    if (alltariff[thistotaltariff].simpledemand.simpleelectric[17] == null)
                                    {
                                        setupsimpledemandspring2();
                                    }
                                }
                                if (times[2])//mdpeak
                                {
                                    if (alltariff[thistotaltariff].simpledemand.simpleelectric[18] == null)
                                    {
                                        setupsimpledemandspring3();
                                    }
                                }
                                if (times[3])//offpeak
                                {
                                    if (alltariff[thistotaltariff].simpledemand.simpleelectric[19] == null)
                                    {
                                        setupsimpledemandspring4();
                                    }
                                }
                            }
                            if (seasons[4])//autumn
                            {
                                if (times[0])//all
                                {
                                    if (times[1] || times[2] || times[3])//onpeak mdpeak offpeak
                                    {
                                        if (alltariff[thistotaltariff].simpledemand.simpleelectric[21] == null)
                                        {
                                            setupsimpledemandautumn1p();
                                        }
                                    }
                                    else//all
                                    {
                                        if (alltariff[thistotaltariff].simpledemand.simpleelectric[20] == null)
                                        {
                                            setupsimpledemandautumn1();
                                        }
                                    }
                                }
                                if (times[1])//onpeak
                                {
                                    if (alltariff[thistotaltariff].simpledemand.simpleelectric[22] == null)
                                    {
                                        setupsimpledemandautumn2();
                                    }
                                }
                                if (times[2])//mdpeak
                                {
                                    if (alltariff[thistotaltariff].simpledemand.simpleelectric[23] == null)
                                    {
                                        setupsimpledemandautumn3();
                                    }
                                }
                                if (times[3])//offpeak
                                {
                                    if (alltariff[thistotaltariff].simpledemand.simpleelectric[24] == null)
                                    {
                                        setupsimpledemandautumn4();
                                    }
                                }
                            }
                        }
                        // The extra simple demand section is checked once, after all season slots.
                        if (alltariff[thistotaltariff].simpledemand.simple2.tariffname == null)
                        {
                            setupsimpledemandextra();
                        }
                    }
                    else if (rp2.demandratetype == 1)//variable
                    {
                        // Variable demand, like variable consumption, is split only by time period
                        // into slots 0 to 4.
                        if (times[0])//all
                        {
                            if (times[1] || times[2] || times[3])//onpeak mdpeak offpeak
                            {
                                if (alltariff[thistotaltariff].variabledemand.variableelectric[1] == null)
                                {
                                    setupvcd1p();
                                }
                            }
                            else//all
                            {
                                if (alltariff[thistotaltariff].variabledemand.variableelectric[0] == null)
                                {
                                    setupvcd1();
                                }
                            }
                        }
                        if (times[1])//onpeak
                        {
                            if (alltariff[thistotaltariff].variabledemand.variableelectric[2] == null)
                            {
                                setupvcd2();
                            }
                        }
                        if (times[2])//mdpeak
                        {
                            if (alltariff[thistotaltariff].variabledemand.variableelectric[3] == null)
                            {
                                setupvcd3();
                            }
                        }
                        if (times[3])//offpeak
                        {
                            if (alltariff[thistotaltariff].variabledemand.variableelectric[4] == null)
                            {
                                setupvcd4();
                            }
                        }
                        if (alltariff[thistotaltariff].variabledemand.simple2.tariffname == null)
                        {
                            setupvariabledemandextra();
                        }
                    }
                    else if (rp2.demandratetype == 2)//block
                    {
                        // Block demand follows the block consumption rule: all-year with an empty
                        // first block, otherwise each selected season whose first element is null.
                        if (seasons[0] && alltariff[thistotaltariff].blockdemand.blockelectric[0] == null)//allseason
                        {
                            setupblockdemand1();
                        }
                        else
                        {
                            if (seasons[1])//summer
                            {
                                if (alltariff[thistotaltariff].blockdemand.summerblockelectric[0] == null)
                                {
                                    setupblockdemand2();
                                }
                            }
                            if (seasons[2])//winter
                            {
                                if (alltariff[thistotaltariff].blockdemand.winterblockelectric[0] == null)
                                {
                                    setupblockdemand3();
                                }
                            }
                            if (seasons[3])//spring
                            {
                                if (alltariff[thistotaltariff].blockdemand.springblockelectric[0] == null)
                                {
                                    setupblockdemand4();
                                }
                            }
                            if (seasons[4])//autumn
                            {
                                if (alltariff[thistotaltariff].blockdemand.autumnblockelectric[0] == null)
                                {
                                    setupblockdemand5();
                                }
                            }
                        }
                        if (alltariff[thistotaltariff].blockdemand.simple2.tariffname == null)
                        {
                            setupblockdemandextra();
                        }
                    }
                }
                // Tax rate type 0 sets up simple taxes and type 1 sets up variable taxes, each
                // only when its tariffname is null. Any other tax rate type sets up nothing.
                if (rp2.usagecharges[5])//tax
                {
                    if (rp2.taxratetype == 0)
                    {
                        if (alltariff[thistotaltariff].simpletaxes.tariffname == null)
                        {
                            setupsimpletaxes();
                        }
                    }
                    else if (rp2.taxratetype == 1)
                    {
                        if (alltariff[thistotaltariff].variabletaxes.variableelectric.tariffname == null)
                        {
                            setupvariabletaxes();
                        }
                    }
                }
                // Ratchet data is set up only when the ratchet goes from off in rp1 to on in rp2.
                // If it stays on or is switched off, nothing happens here.
                if (!rp1.demandratchet && rp2.demandratchet)
                {
                    setupratchet();
                }
            }
        }
        /// <summary>
        /// First wizard page. It edits which charge parts apply, tidies the rate types so they
        /// agree with those choices, and sets up any newly needed sections. It then continues to
        /// step1 only if the dialog was left forward.
        /// </summary>
        private void stepA()
        {

            RateParts tempasnd = new RateParts();
            EPUtilitycosttariff temptariff = new EPUtilitycosttariff();
            // These values from eq are taken before the dialog runs, so they act as the before
            // state handed to checkchanges.
            tempasnd = eq.equaterateparts(alltariff[thistotaltariff].rp);
            temptariff = eq.equatetariff(alltariff[thistotaltariff].tariff);
            Form54 frm54 = new Form54();
            frm54.setData(si, alltariff[thistotaltariff].tariff, alltariff[thistotaltariff].rp);
            frm54.ShowDialog();
            // The entry's rate parts and tariff are replaced by what Form54 returns, through
            // GetData for rp and GetData2 for tariff.
            alltariff[thistotaltariff].rp = frm54.GetData();
            alltariff[thistotaltariff].tariff = frm54.GetData2();
            
            // A charge that is switched on but still has rate type 3 (marked none in the comments)
            // is moved to type 0. Later steps and checkchanges then see a rate type they handle.
            // For example, ticking consumption on a fresh entry with type 3 gives type 0, so step4
            // leads to the simple page.
            if (alltariff[thistotaltariff].rp.usagecharges[0] == true)//consumption
            {
                if (alltariff[thistotaltariff].rp.consumptionratetype == 3)//none
                {
                    alltariff[thistotaltariff].rp.consumptionratetype = 0;
                }
            }
            if (alltariff[thistotaltariff].rp.usagecharges[1] == true)//demand
            {
                if (alltariff[thistotaltariff].rp.demandratetype == 3)//none
                {
                    alltariff[thistotaltariff].rp.demandratetype = 0;
                }
            }
            if (alltariff[thistotaltariff].rp.usagecharges[5] == true)//tax
            {
                if (alltariff[thistotaltariff].rp.taxratetype == 3)//none
                {
                    alltariff[thistotaltariff].rp.taxratetype = 0;
                }
            }
            // A charge that is switched off is forced to type 3, so no setup or detail page is
            // chosen for it. This replaces whatever type it had before.
            if (alltariff[thistotaltariff].rp.usagecharges[0] == false)//consumption
            {
                alltariff[thistotaltariff].rp.consumptionratetype = 3;
            }
            if (alltariff[thistotaltariff].rp.usagecharges[1] == false)//demand
            {
                alltariff[thistotaltariff].rp.demandratetype = 3;
                // Turning demand off also clears the ratchet, so checkchanges and step5 don't act
                // on a ratchet for a charge that is off.
                alltariff[thistotaltariff].rp.demandratchet = false;
            }
            if (alltariff[thistotaltariff].rp.usagecharges[5] == false)//tax
            {
                alltariff[thistotaltariff].rp.taxratetype = 3;
            }
            // checkchanges runs after the normalizing above, so setup follows the final rate types
            // rather than the raw dialog values.
            checkchanges(tempasnd, alltariff[thistotaltariff].rp, temptariff, alltariff[thistotaltariff].tariff);
            // Any exit other than forward returns from stepA. Since this is the first page, that
            // ends the wizard and unwinds the call chain.
            if (frm54.forward == true)
            {
                step1(true);
            }

        }
        /// <summary>
        /// Schedule page. It is shown only when one of the first three schedule flags is set,
        /// otherwise it is skipped in the direction of travel. forwarddirection matters only for
        /// the skip.
        /// </summary>
        private void step1(bool forwarddirection)
        {

            if (alltariff[thistotaltariff].rp.schedules[0] == true ||
                alltariff[thistotaltariff].rp.schedules[1] == true ||
                alltariff[thistotaltariff].rp.schedules[2] == true)
            {
                // Before state for checkchanges, captured the same way as in stepA.
                RateParts tempasnd = new RateParts();
                EPUtilitycosttariff temptariff = new EPUtilitycosttariff();
                tempasnd = eq.equaterateparts(alltariff[thistotaltariff].rp);
                temptariff = eq.equatetariff(alltariff[thistotaltariff].tariff);
                Form58 frm58 = new Form58();
                // Form58 gets both tariff and rp, but only the tariff is read back. rp2 in the
                // checkchanges call below is the entry's unchanged rate parts.
                frm58.SetData(si, alltariff[thistotaltariff].tariff, alltariff[thistotaltariff].rp);
                frm58.ShowDialog();
                alltariff[thistotaltariff].tariff = frm58.GetData();
                checkchanges(tempasnd, alltariff[thistotaltariff].rp, temptariff, alltariff[thistotaltariff].tariff);

                // Going back from this page reopens stepA, which shows the first page again.
                if (frm58.forward == true)
                {
                    step2(true);
                }
                else
                {
                    stepA();
                }
            }
            else
            {
                // When skipped, the wizard keeps moving the way it came: forward to step2, or back
                // to stepA.
                if (forwarddirection == true)
                {
                    step2(true);
                }
                else
                {
                    stepA();
                }
            }
        }
        /// <summary>
        /// Monthly charge page. It is shown only when recurringcharges[0] is set. Otherwise the
        /// monthly fields are reset and the page is skipped in the direction of travel.
        /// </summary>
        private void step2(bool forwarddirection)
        {
            if (alltariff[thistotaltariff].rp.recurringcharges[0] == true)
            {
                Form56 frm56 = new Form56();
                // monthlyvariable is passed in alongside the tariff so the dialog starts from the
                // values entered earlier.
                frm56.SetData(alltariff[thistotaltariff].tariff, alltariff[thistotaltariff].monthlyvariable);
                frm56.ShowDialog();
                alltariff[thistotaltariff].tariff = frm56.GetData();
                // monthlyvariable is read back only when the returned tariff marks the monthly
                // charge as variable. Otherwise the entry keeps its previous monthlyvariable
                // unchanged.
                if (alltariff[thistotaltariff].tariff.variablemonthly == true)
                {
                    alltariff[thistotaltariff].monthlyvariable = frm56.GetData2();
                }
                if (frm56.forward == true)
                {
                    // pass is false, so step3 actually evaluates its own page instead of jumping
                    // ahead.
                    step3(true, false);
                }
                else
                {
                    step1(false);
                }
            }
            else
            {
                // With the monthly charge switched off, these three tariff fields are overwritten.
                // Values from an earlier pass through the page do not carry over.
                alltariff[thistotaltariff].tariff.fixedmonthlycharge = -999;
                alltariff[thistotaltariff].tariff.variablemonthly = false;
                alltariff[thistotaltariff].tariff.variablemonthlycharge = "";
                if (forwarddirection == true)
                {
                    step3(true, false);
                }
                else
                {
                    step1(false);
                }
            }
        }
        /// <summary>
        /// Minimum charge page, built like step2 on recurringcharges[1]. pass set to true skips the
        /// page outright and goes forward to step4. step4 uses this when one of its detail pages is
        /// left backward, so the rate-type picker shows again.
        /// </summary>
        private void step3(bool forwarddirection, bool pass)
        {
            // Trace: a consumption detail page left backward makes step4 call step3(false, true),
            // which calls step4(true, false), which shows the consumption picker again.
            if (!pass == true)
            {
                if (alltariff[thistotaltariff].rp.recurringcharges[1] == true)
                {
                    Form57 frm57 = new Form57();
                    frm57.SetData(alltariff[thistotaltariff].tariff, alltariff[thistotaltariff].minimumvariable);
                    frm57.ShowDialog();
                    alltariff[thistotaltariff].tariff = frm57.GetData();
                    // minimumvariable is read back only when the tariff marks the minimum charge
                    // as variable, the same rule step2 uses for monthlyvariable.
                    if (alltariff[thistotaltariff].tariff.variableminimum == true)
                    {
                        alltariff[thistotaltariff].minimumvariable = frm57.GetData2();
                    }
                    if (frm57.forward == true)
                    {
                        step4(true, false);
                    }
                    else
                    {
                        step2(false);
                    }
                }
                else
                {
                    // With the minimum charge switched off, its three fields are reset the same
                    // way step2 resets the monthly ones.
                    alltariff[thistotaltariff].tariff.minimumtotalcharge = -999;
                    alltariff[thistotaltariff].tariff.variableminimum = false;
                    alltariff[thistotaltariff].tariff.variableminimumcharge = "";
                    if (forwarddirection == true)
                    {
                        step4(true, false);
                    }
                    else
                    {
                        step2(false);
                    }
                }
            }
            else
            {
                step4(true, false);
            }
        }
        /// <summary>
        /// Consumption page. When consumption is on, the Form64 picker chooses the rate type and
        /// the matching detail page follows. When it is off, the page is skipped in the direction
        /// of travel. pass set to true goes straight to step5, which step5 uses to reshow its
        /// demand picker.
        /// </summary>
        private void step4(bool forwarddirection, bool pass)
        {
            if (!pass == true)
            {
                if (alltariff[thistotaltariff].rp.usagecharges[0] == true)//consumption
                {
                    bool tempswitch = false;
                    Form64 frm64 = new Form64();
                    // Form64 is shared by consumption, demand and tax. Its fourth argument matches
                    // the usagecharges index of the charge (0 here, 1 in step5, 5 in step13).
                    frm64.SetData(alltariff[thistotaltariff].rp.consumptionratetype, false, 1, 0);
                    frm64.ShowDialog();
                    EnergyPlusLibrary.ChargeComponentType tempcharge = new EnergyPlusLibrary.ChargeComponentType();
                    tempcharge = frm64.GetData();
                    // Only the rate type is kept from the picker. Consumption has no ratchet, so
                    // the ratchet value is ignored.
                    alltariff[thistotaltariff].rp.consumptionratetype = tempcharge.ratetype;
                    if (frm64.forward == true)
                    {
                        if (alltariff[thistotaltariff].rp.consumptionratetype == 0)//simple
                        {
                            // The section for the chosen type is created if the null test says it
                            // is missing, so the detail page always gets an object.
                            if (constantnulltest(alltariff[thistotaltariff].simpleconsumption) == true)
                            {
                                setupsimpleconsumption();
                            }
                            // step6 reports true when its page was left forward and false when it
                            // was left back.
                            tempswitch = step6();
                        }
                        else if (alltariff[thistotaltariff].rp.consumptionratetype == 1)//variable
                        {
                            if (variablenulltest(alltariff[thistotaltariff].variableconsumption) == true)
                            {
                                setupvariableconsumption();
                            }
                            tempswitch = step8();
                        }
                        else if (alltariff[thistotaltariff].rp.consumptionratetype == 2)//block
                        {
                            if (blocknulltest(alltariff[thistotaltariff].blockconsumption) == true)
                            {
                                setupblockconsumption();
                            }
                            // bswitch starts true so step10 runs at least once. Each call returns
                            // the updated blockreturn, and the loop ends when step10 sets bswitch
                            // to false. tempswitch takes the direction from the last pass.
                            bool tempa = true;
                            int tempn = 7;
                            bool dir = true;
                            blockreturn temblock = new blockreturn();
                            temblock.bswitch = tempa;
                            temblock.inum = tempn;
                            temblock.direction = dir;

                            while (tempa == true)
                            {
                                temblock = step10(temblock);
                                tempa = temblock.bswitch;
                                tempswitch = temblock.direction;
                            }
                        }
                        // tempswitch also stays false when the rate type is not 0, 1 or 2. In that
                        // case step3(false, true) brings the picker straight back instead of
                        // moving on.
                        if (tempswitch == true)
                        {
                            step5(true, false);
                        }
                        else
                        {
                            step3(false, true);
                        }
                    }
                    else
                    {
                        // Going back from the picker itself is a plain backward move. step3 shows
                        // the minimum page or keeps stepping back.
                        step3(false, false);
                    }
                }
                else
                {
                    if (forwarddirection == true)
                    {
                        step5(true, false);
                    }
                    else
                    {
                        step3(false, false);
                    }
                }
            }
            else
            {
                // Reached through step5's back path. The consumption page is passed over and the
                // demand page is shown again.
                step5(true, false);
            }
        }
        /// <summary>
        /// Demand page. It works like step4, but the picker also returns a ratchet flag. Each rate
        /// type has a version with and without ratchet, and the ratchet page (step12) comes before
        /// the detail page. pass set to true goes straight to step13.
        /// </summary>
        private void step5(bool forwarddirection, bool pass)
        {
            if (!pass == true)
            {
                if (alltariff[thistotaltariff].rp.usagecharges[1] == true)//demand
                {
                    bool tempswitch = false;
                    // The flag from before the dialog is kept so a switch from off to on can be
                    // detected once the picker returns.
                    bool demandratchet = alltariff[thistotaltariff].rp.demandratchet;
                    Form64 frm64 = new Form64();
                    frm64.SetData(alltariff[thistotaltariff].rp.demandratetype, alltariff[thistotaltariff].rp.demandratchet, 0, 1);
                    frm64.ShowDialog();
                    EnergyPlusLibrary.ChargeComponentType tempcharge = new EnergyPlusLibrary.ChargeComponentType();
                    tempcharge = frm64.GetData();
                    alltariff[thistotaltariff].rp.demandratetype = tempcharge.ratetype;
                    alltariff[thistotaltariff].rp.demandratchet = tempcharge.ratchet;
                    
                    // Ratchet data is set up as soon as the ratchet is newly turned on, whether
                    // the picker was left forward or back.
                    if (alltariff[thistotaltariff].rp.demandratchet == true && demandratchet == false)
                    {
                        setupratchet();
                    }

                    if (frm64.forward == true)
                    {
                        // The six branches cover rate types 0, 1 and 2, each with ratchet off and
                        // on. Any other combination leaves tempswitch false, which reshows the
                        // picker through step4.
                        if (alltariff[thistotaltariff].rp.demandratetype == 0 && alltariff[thistotaltariff].rp.demandratchet == false)//simple
                        {
                            if (constantnulltest(alltariff[thistotaltariff].simpledemand) == true)
                            {
                                setupsimpledemand();
                            }
                            tempswitch = step7();
                        }
                        else if (alltariff[thistotaltariff].rp.demandratetype == 0 && alltariff[thistotaltariff].rp.demandratchet == true)//simple & rachet
                        {
                            if (constantnulltest(alltariff[thistotaltariff].simpledemand) == true)
                            {
                                setupsimpledemand();
                            }
                            // Even when the ratchet was already on, its data is created here if it
                            // is still null, so step12 has something to edit.
                            if (alltariff[thistotaltariff].demandratchet == null)
                            {
                                setupratchet();
                            }
                            // Trace: step12 forward, then step7 back, loops to step12 again.
                            // step12 back leaves the loop with tempswitch false and returns to the
                            // picker. Only step12 forward followed by step7 forward moves on.
                            bool showratchetpage = true;
                            while (showratchetpage == true)
                            {
                                if (step12() == true)
                                {
                                    tempswitch = step7();
                                    if (tempswitch == true)
                                    {
                                        showratchetpage = false;
                                    }
                                    else
                                    {
                                        showratchetpage = true;
                                    }
                                }
                                else
                                {
                                    tempswitch = false;
                                    showratchetpage = false;
                                }
                            }
                        }
                        else if (alltariff[thistotaltariff].rp.demandratetype == 1 && alltariff[thistotaltariff].rp.demandratchet == false)//variable
                        {
                            if (variablenulltest(alltariff[thistotaltariff].variabledemand) == true)
                            {
                                setupvariabledemand();
                            }
                            // Variable demand without ratchet goes straight to its detail page. A
                            // false result brings the picker back.
                            tempswitch = step9();
                        }
                        else if (alltariff[thistotaltariff].rp.demandratetype == 1 && alltariff[thistotaltariff].rp.demandratchet == true)//variable & rachet
                        {
                            if (variablenulltest(alltariff[thistotaltariff].variabledemand) == true)
                            {
                                setupvariabledemand();
                            }
                            if (alltariff[thistotaltariff].demandratchet == null)
                            {
                                setupratchet();
                            }
                            // Same ratchet-then-detail loop as the simple case, with step9 as the
                            // detail page.
                            bool showratchetpage = true;
                            while (showratchetpage == true)
                            {
                                if (step12() == true)
                                {
                                    tempswitch = step9();
                                    if (tempswitch == true)
                                    {
                                        showratchetpage = false;
                                    }
                                    else
                                    {
                                        showratchetpage = true;
                                    }
                                }
                                else
                                {
                                    tempswitch = false;
                                    showratchetpage = false;
                                }
                            }
                        }
                        else if (alltariff[thistotaltariff].rp.demandratetype == 2 && alltariff[thistotaltariff].rp.demandratchet == false)//block
                        {
                            if (blocknulltest(alltariff[thistotaltariff].blockdemand) == true)
                            {
                                setupblockdemand();
                            }
                            // Block demand runs the same repeat-until-bswitch-false loop as block
                            // consumption, using step11.
                            bool tempa = true;
                            int tempn = 7;
                            bool dir = true;
                            blockreturn temblock = new blockreturn();
                            temblock.bswitch = tempa;
                            temblock.inum = tempn;
                            temblock.direction = dir;

                            while (tempa == true)
                            {
                                temblock = step11(temblock);
                                tempa = temblock.bswitch;
                                tempswitch = temblock.direction;
                            }
                        }
                        else if (alltariff[thistotaltariff].rp.demandratetype == 2 && alltariff[thistotaltariff].rp.demandratchet == true)//block & rachet
                        {
                            if (blocknulltest(alltariff[thistotaltariff].blockdemand) == true)
                            {
                                setupblockdemand();
                            }
                            if (alltariff[thistotaltariff].demandratchet == null)
                            {
                                setupratchet();
                            }
                            // Each time step12 is left forward, the block loop starts over from a
                            // fresh blockreturn. Backing out of the block pages returns to the
                            // ratchet page.
                            bool showratchetpage = true;
                            while (showratchetpage == true)
                            {
                                if (step12() == true)
                                {
                                    bool tempa = true;
                                    int tempn = 7;
                                    bool dir = true;
                                    blockreturn temblock = new blockreturn();
                                    temblock.bswitch = tempa;
                                    temblock.inum = tempn;
                                    temblock.direction = dir;

                                    while (tempa == true)
                                    {
                                        temblock = step11(temblock);
                                        tempa = temblock.bswitch;
                                        tempswitch = temblock.direction;
                                    }
                                    if (tempswitch == true)
                                    {
                                        showratchetpage = false;
                                    }
                                    else
                                    {
                                        showratchetpage = true;
                                    }
                                }
                                else
                                {
                                    tempswitch = false;
                                    showratchetpage = false;
                                }
                            }

                        }
                        // Forward goes to the tax page. Otherwise step4(false, true) immediately
                        // calls step5(true, false), so the demand picker shows again.
                        if (tempswitch == true)
                        {
                            step13(true, false);
                        }
                        else
                        {
                            step4(false, true);
                        }
                    }
                    else
                    {
                        // Backing out of the demand picker itself goes back to step4, which shows
                        // the consumption page or keeps stepping back.
                        step4(false, false);
                    }
                }
                else
                {
                    if (forwarddirection == true)
                    {
                        step13(true, false);
                    }
                    else
                    {
                        step4(false, false);
                    }
                }
            }
            else
            {
                // Reached through step13's back path. The demand page is passed over and the tax
                // picker is shown again.
                step13(true,false);
            }
        }
        /// <summary>
        /// Tax page and last step. Tax rate type 0 leads to step16 and type 1 to step17. When the
        /// detail page is left forward, or tax is off while moving forward, step13 calls nothing
        /// further, so the wizard ends and the whole call chain unwinds.
        /// </summary>
        private void step13(bool forwarddirection, bool pass)
        {
            if (alltariff[thistotaltariff].rp.usagecharges[5] == true)//tax
            {
                bool tempswitch = false;
                Form64 frm64 = new Form64();
                // The fourth argument 5 is the usagecharges index for tax.
                frm64.SetData(alltariff[thistotaltariff].rp.taxratetype, false, 2, 5);
                frm64.ShowDialog();
                EnergyPlusLibrary.ChargeComponentType tempcharge = new EnergyPlusLibrary.ChargeComponentType();
                tempcharge = frm64.GetData();
                alltariff[thistotaltariff].rp.taxratetype = tempcharge.ratetype;
                if (frm64.forward == true)
                {
                    if (alltariff[thistotaltariff].rp.taxratetype == 0)
                    {
                        // This tests simpletaxes itself for null, while checkchanges tests its
                        // tariffname. Either can lead to setupsimpletaxes.
                        if (alltariff[thistotaltariff].simpletaxes == null)
                        {
                            setupsimpletaxes();
                        }
                        tempswitch = step16();
                    }
                    else if (alltariff[thistotaltariff].rp.taxratetype == 1)
                    {
                        if (alltariff[thistotaltariff].variabletaxes.variableelectric == null)
                        {
                            setupvariabletaxes();
                        }
                        tempswitch = step17();
                    }
                    // A false result, including from a tax rate type other than 0 or 1, goes
                    // through step5(false, true) back into step13 and reshows the tax picker.
                    if (tempswitch == false)
                    {
                        step5(false, true);
                    }
                }
                else
                {
                    step5(false, false);
                }
            }
            else
            {
                // When tax is off, a forward move ends the wizard here. Only a backward move goes
                // on to step5.
                if (forwarddirection == false)
                {
                    step5(false, false);
                }
            }
         }
        /// <summary>
        /// Simple consumption detail page. It returns true only when Form60 was left forward, and
        /// it stores the dialog's result either way.
        /// </summary>
        private bool step6()
        {
            
            bool[] times = new bool[4];
            bool[] seasons = new bool[5];
            // times and seasons are read fresh each time the page opens, so they reflect the
            // current selections.
            times = checktimes();
            seasons = checkseasons();           
            // Setup runs only on the first visit. The flag is cleared below whatever way the page
            // is left, so later visits show the values as the dialog left them.
            if (firsttimethrough6 == true)
            {
                setupsimpleconsumption();
            }
            Form60 frm60 = new Form60();
            // The final argument 0 marks consumption. step7 passes 1 to the same form for demand.
            frm60.SetData(si, alltariff[thistotaltariff].tariff, alltariff[thistotaltariff].rp, alltariff[thistotaltariff].simpleconsumption, times, seasons, 0);
            frm60.ShowDialog();
            alltariff[thistotaltariff].simpleconsumption = frm60.GetData();
            firsttimethrough6 = false;
            if (frm60.forward == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Simple tax detail page. Only costperunit is passed to Form65 and read back. The rest of
        /// simpletaxes is untouched here.
        /// </summary>
        private bool step16()
        {
            // First-visit setup, cleared after the dialog in the same way as step6.
            if (firsttimethrough16 == true)
            {
                setupsimpletaxes();
            }
            Form65 frm65 = new Form65();
            frm65.SetData(alltariff[thistotaltariff].simpletaxes.costperunit, 0);
            frm65.ShowDialog();
            alltariff[thistotaltariff].simpletaxes.costperunit = frm65.GetData();
            firsttimethrough16 = false;
            if (frm65.forward == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Simple demand detail page. It is step6 over simpledemand with mode 1, and it has its own
        /// first-time flag.
        /// </summary>
        private bool step7()
        {

            bool[] times = new bool[4];
            bool[] seasons = new bool[5];
            times = checktimes();
            seasons = checkseasons();
            if (firsttimethrough7 == true)
            {
                setupsimpledemand();
            }
            Form60 frm60 = new Form60();
            frm60.SetData(si, alltariff[thistotaltariff].tariff, alltariff[thistotaltariff].rp, alltariff[thistotaltariff].simpledemand, times, seasons, 1);
            frm60.ShowDialog();
            alltariff[thistotaltariff].simpledemand = frm60.GetData();
            firsttimethrough7 = false;
            if (frm60.forward == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Variable tax detail page. Form66 edits only variabletaxes.monthlycharges.values, which
        /// is written back whatever way the page is left.
        /// </summary>
        private bool step17()
        {
            if (firsttimethrough17 == true)
            {
                setupvariabletaxes();
            }
            Form66 frm66 = new Form66();
            frm66.SetData(alltariff[thistotaltariff].variabletaxes.monthlycharges.values);
            frm66.ShowDialog();
            alltariff[thistotaltariff].variabletaxes.monthlycharges.values = frm66.GetData();
            firsttimethrough17 = false;
            if (frm66.forward == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Variable consumption detail page. Form62 gets the time flags but no seasons, matching
        /// how checkchanges lays out variable slots by period only. The final argument 0 marks
        /// consumption.
        /// </summary>
        private bool step8()
        {

            bool[] times = new bool[4];
            times = checktimes();
            if (firsttimethrough8 == true)
            {
                setupvariableconsumption();
            }
            Form62 frm62 = new Form62();
            frm62.SetData(si, alltariff[thistotaltariff].tariff, alltariff[thistotaltariff].rp, alltariff[thistotaltariff].variableconsumption, times, 0);
            frm62.ShowDialog();
            alltariff[thistotaltariff].variableconsumption = frm62.GetData();
            firsttimethrough8 = false;
            if (frm62.forward == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Variable demand detail page. It is step8 over variabledemand with mode 1, and has its
        /// own first-time flag.
        /// </summary>
        private bool step9()
        {

            bool[] times = new bool[4];
            times = checktimes();
            if (firsttimethrough9 == true)
            {
                setupvariabledemand();
            }
            Form62 frm62 = new Form62();
            frm62.SetData(si, alltariff[thistotaltariff].tariff, alltariff[thistotaltariff].rp, alltariff[thistotaltariff].variabledemand, times, 1);
            frm62.ShowDialog();
            alltariff[thistotaltariff].variabledemand = frm62.GetData();
            firsttimethrough9 = false;
            if (frm62.forward == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Builds a page label "position of count" for season innumber (0 to 4) among the selected
        /// seasons. innumber 0 always gives "1 of 1". For any other value the label uses that
        /// season's rank among the selected flags.
        /// </summary>
        private string seasonstest(bool[] inseasons, int innumber)
        {
            bool[] seasons = new bool[5];
            // A null array leaves all five flags false. A shorter array fills only its length, and
            // entries past index 4 are ignored.
            if (inseasons != null)
            {
                Array.Copy(inseasons, seasons, Math.Min(inseasons.Length, seasons.Length));
            }
            string label;
            int selectedCount = 0;
            int[] seasonPositions = new int[5];

            if (seasons[0])
            {
                // All-year takes the first position but does not fill a ranked slot, because
                // innumber 0 returns before seasonPositions is read.
                seasonPositions[0]++;
                selectedCount++;
            }
            // Each selected season gets the running count as its rank. For {false, true, false,
            // true, false}, summer is 1 and spring is 2, so innumber 3 gives "2 of 2".
            if (seasons[1])
            {
                selectedCount++;
                seasonPositions[1] = selectedCount;
            }
            if (seasons[2])
            {
                selectedCount++;
                seasonPositions[2] = selectedCount;
            }
            if (seasons[3])
            {
                selectedCount++;
                seasonPositions[3] = selectedCount;
            }
            if (seasons[4])
            {
                selectedCount++;
                seasonPositions[4] = selectedCount;
            }

            // All-year is handled apart, and its label does not depend on any other flag.
            if (innumber == 0)
            {
                label = "1 of 1";
            }
            else
            {
                System.Text.StringBuilder pagetext = new System.Text.StringBuilder();

                // An unselected season keeps rank 0, so winter in the example above gives "0 of
                // 2". When all-year is also set it is counted too: {true, true, false, false,
                // false} with innumber 1 gives "2 of 2". An innumber outside 0 to 4 throws
                // IndexOutOfRangeException here.
                pagetext.Append(seasonPositions[innumber]);
                pagetext.Append(" of ");
                pagetext.Append(selectedCount);

                label = pagetext.ToString();
            }
            return label;
        }
    }
}
