/*
 * Builds one EPTotalTariff per rate in alltariff from the flat lists held in rtoc. Both are
 * members of Form55 and must be loaded and sized before allocaterateparts is called. For each rate
 * the rate part is set first. The rest of the work compares rtoc entries against that rate part's
 * tariff name and against fixed charge-variable names, which pick the nested group and the array
 * slot each entry lands in. The rate part's flags and type codes decide which groups are searched
 * at all. Each value stored is what an Equateclass method returns for the matching rtoc entry.
 */
namespace WindowsFormsApplication1{
    using System.Windows.Forms;
    using ZedGraph;
    using Microsoft.Office.Interop.Word;
    using EnergyPlusLibrary;

    public partial class Form55 : Form{
            /// <summary>
            /// Builds alltariff from the data held in rtoc, one EPTotalTariff per rate. Each entry
            /// gets its rate parts and the tariff of the same name. It then gets only the charge
            /// groups its rate-part flags switch on: the recurring monthly and minimum variables,
            /// consumption, demand with its ratchet, and taxes. Every lookup scans an rtoc list
            /// keyed on the rate's tariff name without stopping early. When several entries match,
            /// the one latest in the list is what stays.
            /// </summary>
            private void allocaterateparts()
            {
                // One Equateclass instance serves every copy for every rate.
                Equateclass _equateclass=new Equateclass();

                // Requires alltariff to hold at least rtoc.nrates entries, and each rtoc list to
                // hold at least its count (nrates, ntariffs, nvariables, ncharges, nblocks,
                // nratchets). The counts, not the array lengths, bound every loop. A count of zero
                // skips that search and leaves the matching fields unset.
                for (int _loop = 0; _loop < rtoc.nrates; _loop++)
                {
                    // This replaces whatever alltariff held at this index, so each pass builds the
                    // rate from scratch. Entries at index nrates and above are left untouched. The
                    // nested groups written below must already exist with their arrays on the new
                    // object, because this method only writes into them. These are
                    // simpleconsumption, variableconsumption, blockconsumption, simpledemand,
                    // variabledemand, blockdemand, demandratchet and variabletaxes.
                    alltariff[_loop] = new EPTotalTariff();
                    // rp has to be set first because every later lookup, the tariff included, is
                    // keyed on rp.tariffname.
                    alltariff[_loop].rp = _equateclass.equaterateparts(rtoc.rps[_loop]);
                    // This search reads only the name of each tariff entry and runs over all
                    // ntariffs of them for every rate, so a call makes nrates × ntariffs string
                    // comparisons here. A tariff that no rate part names is never read, so
                    // rtoc.tariffs may hold more tariffs than there are rates. Tariffs at index
                    // ntariffs and above are never looked at, even when the array is longer.
                    for (int _tariffloop = 0; _tariffloop < rtoc.ntariffs; _tariffloop++)
                    {
                        // String == compares ordinally and case-sensitively, so names must match
                        // exactly. The loop never breaks, so the last tariff in rtoc.tariffs with
                        // this name wins. If none matches, tariff stays as the EPTotalTariff
                        // constructor left it.
                        if (alltariff[_loop].rp.tariffname == rtoc.tariffs[_tariffloop].name)
                        {
                            // The stored tariff is what equatetariff returns for the matching rtoc
                            // entry. No later step reads it. The variable, charge, block and
                            // ratchet searches below compare against rp.tariffname, so a rate
                            // whose tariff is missing from rtoc.tariffs still gets every charge
                            // group its flags ask for.
                            alltariff[_loop].tariff = _equateclass.equatetariff(rtoc.tariffs[_tariffloop]);

                        }
                    }
                    // recurringcharges[0] controls the monthly charge variable and [1] the minimum
                    // charge variable. Each is named on the rate part as monthvarname or
                    // minvarname.
                    if (alltariff[_loop].rp.recurringcharges[0])
                    {
                        // Assigned before the search so that monthlyvariable holds a new
                        // EPUtilitycostvariable, not the constructor's value, when no variable of
                        // this tariff has the name in monthvarname.
                        alltariff[_loop].monthlyvariable = new EPUtilitycostvariable();
                        // This scan always takes nvariables steps, whatever it finds. Example:
                        // rp.tariffname "T1" and monthvarname "Base", with variables (T1, Base),
                        // (T2, Base), (T1, Base) at indexes 0 to 2. Index 0 stores, index 1 fails
                        // the tariff test, and index 2 stores again, so monthlyvariable ends up
                        // holding the result for index 2.
                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                        {
                            // Matches on tariff name and variable name together, so a variable
                            // with the same name under another tariff is ignored. With several
                            // matches the last one wins.
                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == alltariff[_loop].rp.monthvarname)
                            {
                                // What equatevariable returns replaces the fresh
                                // EPUtilitycostvariable assigned before the loop, and a later
                                // match replaces an earlier one. Nothing in this method reads the
                                // stored variable again, so its contents are not checked here.
                                alltariff[_loop].monthlyvariable = _equateclass.equatevariable(rtoc.variables[_v]);
                            }
                        }
                    }
                    // This is tested on its own, not as an else of the monthly test, so a rate can
                    // carry both variables, one of them or neither. recurringcharges must hold at
                    // least 2 entries for these two reads. When this flag is false,
                    // minimumvariable is not written in this pass and stays as the new
                    // EPTotalTariff made it.
                    if (alltariff[_loop].rp.recurringcharges[1])
                    {
                        // As for the monthly variable, the new record keeps minimumvariable set
                        // when no variable of this tariff has the name in minvarname.
                        alltariff[_loop].minimumvariable = new EPUtilitycostvariable();
                        // The scan has the same shape as the monthly search and is bounded by
                        // nvariables, but it compares against minvarname. Both searches read the
                        // same rtoc.variables list. If minvarname and monthvarname hold the same
                        // string, the two fields are filled from the same entry by two separate
                        // equatevariable calls.
                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                        {
                            // Both conditions must hold. A variable named minvarname but filed
                            // under another tariff is passed over, so two tariffs can each use the
                            // same minimum variable name without their values mixing.
                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == alltariff[_loop].rp.minvarname)
                            {
                                // The stored value is what equatevariable returns for the matched
                                // entry. With two matches under this tariff, the one at the higher
                                // index in rtoc.variables stays, as in the monthly search.
                                alltariff[_loop].minimumvariable = _equateclass.equatevariable(rtoc.variables[_v]);
                            }
                        }
                    }
                    // usagecharges[0] gates consumption charges, [1] demand charges and the
                    // ratchet, and [5] taxes.
                    if (alltariff[_loop].rp.usagecharges[0])
                    {
                        // consumptionratetype picks the layout. 0 fills simpleconsumption from
                        // annual and seasonal charges. 1 fills variableconsumption with monthly
                        // charges and their variables. 2 fills blockconsumption from rtoc.blocks.
                        // Any other value leaves all three as the constructor made them.
                        if (alltariff[_loop].rp.consumptionratetype == 0)
                        {
                            // Type 0 scans every charge of every tariff, ncharges steps per rate,
                            // and filters on tariff name inside the loop. A charge of this tariff
                            // is tested against the chain of names below from top to bottom until
                            // one matches. No name appears in two tests, so the order of the tests
                            // changes only how many comparisons run, not which slot is filled.
                            for (int _c = 0; _c < rtoc.ncharges; _c++)
                            {
                                // Only the tariff name is checked here, and the charge's own name
                                // does the rest. Two rate parts that name the same tariff each
                                // receive the same matching charges, because this filter depends
                                // on nothing else in the rate part.
                                if (alltariff[_loop].rp.tariffname == rtoc.charges[_c].tariffname)
                                {
                                    // Energy, gas, fuel and water names for the same season and
                                    // period go to one slot, so the array is not split by
                                    // commodity. If one tariff has charges of two commodities for
                                    // the same slot, the one later in rtoc.charges overwrites the
                                    // other. A charge whose name is in none of these tests is
                                    // ignored.
                                    if (rtoc.charges[_c].chargevariablename == "AnnualTotalEnergyCharges" || rtoc.charges[_c].chargevariablename == "AnnualTotalGasCharges" || rtoc.charges[_c].chargevariablename == "AnnualTotalFuelCharges" || rtoc.charges[_c].chargevariablename == "AnnualTotalWaterCharges")
                                    {
                                        // Slot = season × 5 + period. Season is Annual 0, Summer
                                        // 1, Winter 2, Spring 3, Autumn 4; period is Total 0, Peak
                                        // 1, OffPeak 2, MidPeak 3, Shoulder 4. WinterOffPeak gives
                                        // 2 × 5 + 2 = 12, and AutumnShoulder gives 4 × 5 + 4 = 24,
                                        // the top slot, so simpleelectric needs at least 25
                                        // entries.
                                        alltariff[_loop].simpleconsumption.simpleelectric[0] = new EPutilitycostsimplecharge();
                                        // Annual Total is season 0 and period 0, so slot 0 × 5 + 0
                                        // = 0. AnnualTotalEnergyCharges, AnnualTotalGasCharges,
                                        // AnnualTotalFuelCharges and AnnualTotalWaterCharges all
                                        // land here.
                                        alltariff[_loop].simpleconsumption.simpleelectric[0] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "AnnualPeakEnergyCharges" || rtoc.charges[_c].chargevariablename == "AnnualPeakGasCharges" || rtoc.charges[_c].chargevariablename == "AnnualPeakFuelCharges" || rtoc.charges[_c].chargevariablename == "AnnualPeakWaterCharges")
                                    {
                                        // Annual Peak is period 1 of season 0, so slot 0 × 5 + 1 =
                                        // 1. The five annual names fill slots 0 to 4 in the order
                                        // Total, Peak, OffPeak, MidPeak, Shoulder.
                                        alltariff[_loop].simpleconsumption.simpleelectric[1] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpleconsumption.simpleelectric[1] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "AnnualOffPeakEnergyCharges" || rtoc.charges[_c].chargevariablename == "AnnualOffPeakGasCharges" || rtoc.charges[_c].chargevariablename == "AnnualOffPeakFuelCharges" || rtoc.charges[_c].chargevariablename == "AnnualOffPeakWaterCharges")
                                    {
                                        // Annual OffPeak is period 2. AnnualOffPeakFuelCharges,
                                        // for example, gives 0 × 5 + 2 = 2.
                                        alltariff[_loop].simpleconsumption.simpleelectric[2] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpleconsumption.simpleelectric[2] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "AnnualMidPeakEnergyCharges" || rtoc.charges[_c].chargevariablename == "AnnualMidPeakGasCharges" || rtoc.charges[_c].chargevariablename == "AnnualMidPeakFuelCharges" || rtoc.charges[_c].chargevariablename == "AnnualMidPeakWaterCharges")
                                    {
                                        // Annual MidPeak gives 0 × 5 + 3 = 3. A tariff that has
                                        // only mid-peak charges leaves slots 0, 1, 2 and 4 as the
                                        // constructor made them.
                                        alltariff[_loop].simpleconsumption.simpleelectric[3] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpleconsumption.simpleelectric[3] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "AnnualShoulderEnergyCharges" || rtoc.charges[_c].chargevariablename == "AnnualShoulderGasCharges" || rtoc.charges[_c].chargevariablename == "AnnualShoulderFuelCharges" || rtoc.charges[_c].chargevariablename == "AnnualShoulderWaterCharges")
                                    {
                                        // Annual Shoulder gives 0 × 5 + 4 = 4, the last annual
                                        // slot. The next test moves on to Summer, which starts at
                                        // 5.
                                        alltariff[_loop].simpleconsumption.simpleelectric[4] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpleconsumption.simpleelectric[4] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "SummerTotalEnergyCharges" || rtoc.charges[_c].chargevariablename == "SummerTotalGasCharges" || rtoc.charges[_c].chargevariablename == "SummerTotalFuelCharges" || rtoc.charges[_c].chargevariablename == "SummerTotalWaterCharges")
                                    {
                                        // Summer uses slots 5 to 9: 1 × 5 plus the period.
                                        alltariff[_loop].simpleconsumption.simpleelectric[5] = new EPutilitycostsimplecharge();
                                        // SummerTotal gives 1 × 5 + 0 = 5. A tariff with both an
                                        // annual total and a summer total fills slots 0 and 5,
                                        // which stay apart because the season index differs.
                                        alltariff[_loop].simpleconsumption.simpleelectric[5] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "SummerPeakEnergyCharges" || rtoc.charges[_c].chargevariablename == "SummerPeakGasCharges" || rtoc.charges[_c].chargevariablename == "SummerPeakFuelCharges" || rtoc.charges[_c].chargevariablename == "SummerPeakWaterCharges")
                                    {
                                        // SummerPeakEnergyCharges and SummerPeakGasCharges both
                                        // give 1 × 5 + 1 = 6.
                                        alltariff[_loop].simpleconsumption.simpleelectric[6] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpleconsumption.simpleelectric[6] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "SummerOffPeakEnergyCharges" || rtoc.charges[_c].chargevariablename == "SummerOffPeakGasCharges" || rtoc.charges[_c].chargevariablename == "SummerOffPeakFuelCharges" || rtoc.charges[_c].chargevariablename == "SummerOffPeakWaterCharges")
                                    {
                                        // Summer OffPeak gives 1 × 5 + 2 = 7.
                                        // SummerOffPeakWaterCharges lands here as well.
                                        alltariff[_loop].simpleconsumption.simpleelectric[7] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpleconsumption.simpleelectric[7] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "SummerMidPeakEnergyCharges" || rtoc.charges[_c].chargevariablename == "SummerMidPeakGasCharges" || rtoc.charges[_c].chargevariablename == "SummerMidPeakFuelCharges" || rtoc.charges[_c].chargevariablename == "SummerMidPeakWaterCharges")
                                    {
                                        // Summer MidPeak gives 1 × 5 + 3 = 8.
                                        alltariff[_loop].simpleconsumption.simpleelectric[8] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpleconsumption.simpleelectric[8] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "SummerShoulderEnergyCharges" || rtoc.charges[_c].chargevariablename == "SummerShoulderGasCharges" || rtoc.charges[_c].chargevariablename == "SummerShoulderFuelCharges" || rtoc.charges[_c].chargevariablename == "SummerShoulderWaterCharges")
                                    {
                                        // Summer Shoulder gives 1 × 5 + 4 = 9, the last summer
                                        // slot before winter starts at 10.
                                        alltariff[_loop].simpleconsumption.simpleelectric[9] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpleconsumption.simpleelectric[9] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "WinterTotalEnergyCharges" || rtoc.charges[_c].chargevariablename == "WinterTotalGasCharges" || rtoc.charges[_c].chargevariablename == "WinterTotalFuelCharges" || rtoc.charges[_c].chargevariablename == "WinterTotalWaterCharges")
                                    {
                                        // Winter uses slots 10 to 14: 2 × 5 plus the period.
                                        alltariff[_loop].simpleconsumption.simpleelectric[10] = new EPutilitycostsimplecharge();
                                        // WinterTotalWaterCharges, like the other three winter
                                        // totals, gives 2 × 5 + 0 = 10.
                                        alltariff[_loop].simpleconsumption.simpleelectric[10] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "WinterPeakEnergyCharges" || rtoc.charges[_c].chargevariablename == "WinterPeakGasCharges" || rtoc.charges[_c].chargevariablename == "WinterPeakFuelCharges" || rtoc.charges[_c].chargevariablename == "WinterPeakWaterCharges")
                                    {
                                        // Winter Peak gives 2 × 5 + 1 = 11. WinterPeakFuelCharges
                                        // lands here too.
                                        alltariff[_loop].simpleconsumption.simpleelectric[11] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpleconsumption.simpleelectric[11] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "WinterOffPeakEnergyCharges" || rtoc.charges[_c].chargevariablename == "WinterOffPeakGasCharges" || rtoc.charges[_c].chargevariablename == "WinterOffPeakFuelCharges" || rtoc.charges[_c].chargevariablename == "WinterOffPeakWaterCharges")
                                    {
                                        alltariff[_loop].simpleconsumption.simpleelectric[12] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpleconsumption.simpleelectric[12] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "WinterMidPeakEnergyCharges" || rtoc.charges[_c].chargevariablename == "WinterMidPeakGasCharges" || rtoc.charges[_c].chargevariablename == "WinterMidPeakFuelCharges" || rtoc.charges[_c].chargevariablename == "WinterMidPeakWaterCharges")
                                    {
                                        // Winter MidPeak gives 2 × 5 + 3 = 13.
                                        alltariff[_loop].simpleconsumption.simpleelectric[13] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpleconsumption.simpleelectric[13] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "WinterShoulderEnergyCharges" || rtoc.charges[_c].chargevariablename == "WinterShoulderGasCharges" || rtoc.charges[_c].chargevariablename == "WinterShoulderFuelCharges" || rtoc.charges[_c].chargevariablename == "WinterShoulderWaterCharges")
                                    {
                                        // Winter Shoulder gives 2 × 5 + 4 = 14, the last winter
                                        // slot.
                                        alltariff[_loop].simpleconsumption.simpleelectric[14] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpleconsumption.simpleelectric[14] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "SpringTotalEnergyCharges" || rtoc.charges[_c].chargevariablename == "SpringTotalGasCharges" || rtoc.charges[_c].chargevariablename == "SpringTotalFuelCharges" || rtoc.charges[_c].chargevariablename == "SpringTotalWaterCharges")
                                    {
                                        // Spring uses slots 15 to 19: 3 × 5 plus the period.
                                        alltariff[_loop].simpleconsumption.simpleelectric[15] = new EPutilitycostsimplecharge();
                                        // SpringTotalFuelCharges gives 3 × 5 + 0 = 15. Spring is
                                        // the first season after winter in this layout, so its
                                        // block starts right after slot 14.
                                        alltariff[_loop].simpleconsumption.simpleelectric[15] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "SpringPeakEnergyCharges" || rtoc.charges[_c].chargevariablename == "SpringPeakGasCharges" || rtoc.charges[_c].chargevariablename == "SpringPeakFuelCharges" || rtoc.charges[_c].chargevariablename == "SpringPeakWaterCharges")
                                    {
                                        // Spring Peak gives 3 × 5 + 1 = 16.
                                        alltariff[_loop].simpleconsumption.simpleelectric[16] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpleconsumption.simpleelectric[16] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "SpringOffPeakEnergyCharges" || rtoc.charges[_c].chargevariablename == "SpringOffPeakGasCharges" || rtoc.charges[_c].chargevariablename == "SpringOffPeakFuelCharges" || rtoc.charges[_c].chargevariablename == "SpringOffPeakWaterCharges")
                                    {
                                        // Spring OffPeak gives 3 × 5 + 2 = 17.
                                        alltariff[_loop].simpleconsumption.simpleelectric[17] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpleconsumption.simpleelectric[17] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "SpringMidPeakEnergyCharges" || rtoc.charges[_c].chargevariablename == "SpringMidPeakGasCharges" || rtoc.charges[_c].chargevariablename == "SpringMidPeakFuelCharges" || rtoc.charges[_c].chargevariablename == "SpringMidPeakWaterCharges")
                                    {
                                        // Spring MidPeak gives 3 × 5 + 3 = 18.
                                        alltariff[_loop].simpleconsumption.simpleelectric[18] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpleconsumption.simpleelectric[18] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "SpringShoulderEnergyCharges" || rtoc.charges[_c].chargevariablename == "SpringShoulderGasCharges" || rtoc.charges[_c].chargevariablename == "SpringShoulderFuelCharges" || rtoc.charges[_c].chargevariablename == "SpringShoulderWaterCharges")
                                    {
                                        // Spring Shoulder gives 3 × 5 + 4 = 19, the last spring
                                        // slot.
                                        alltariff[_loop].simpleconsumption.simpleelectric[19] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpleconsumption.simpleelectric[19] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "AutumnTotalEnergyCharges" || rtoc.charges[_c].chargevariablename == "AutumnTotalGasCharges" || rtoc.charges[_c].chargevariablename == "AutumnTotalFuelCharges" || rtoc.charges[_c].chargevariablename == "AutumnTotalWaterCharges")
                                    {
                                        // Autumn uses slots 20 to 24: 4 × 5 plus the period.
                                        alltariff[_loop].simpleconsumption.simpleelectric[20] = new EPutilitycostsimplecharge();
                                        // AutumnTotalEnergyCharges gives 4 × 5 + 0 = 20, the first
                                        // slot of the last season.
                                        alltariff[_loop].simpleconsumption.simpleelectric[20] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "AutumnPeakEnergyCharges" || rtoc.charges[_c].chargevariablename == "AutumnPeakGasCharges" || rtoc.charges[_c].chargevariablename == "AutumnPeakFuelCharges" || rtoc.charges[_c].chargevariablename == "AutumnPeakWaterCharges")
                                    {
                                        // Autumn Peak gives 4 × 5 + 1 = 21.
                                        alltariff[_loop].simpleconsumption.simpleelectric[21] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpleconsumption.simpleelectric[21] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "AutumnOffPeakEnergyCharges" || rtoc.charges[_c].chargevariablename == "AutumnOffPeakGasCharges" || rtoc.charges[_c].chargevariablename == "AutumnOffPeakFuelCharges" || rtoc.charges[_c].chargevariablename == "AutumnOffPeakWaterCharges")
                                    {
                                        // Autumn OffPeak gives 4 × 5 + 2 = 22.
                                        alltariff[_loop].simpleconsumption.simpleelectric[22] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpleconsumption.simpleelectric[22] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "AutumnMidPeakEnergyCharges" || rtoc.charges[_c].chargevariablename == "AutumnMidPeakGasCharges" || rtoc.charges[_c].chargevariablename == "AutumnMidPeakFuelCharges" || rtoc.charges[_c].chargevariablename == "AutumnMidPeakWaterCharges")
                                    {
                                        // Autumn MidPeak gives 4 × 5 + 3 = 23, one below the top
                                        // slot.
                                        alltariff[_loop].simpleconsumption.simpleelectric[23] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpleconsumption.simpleelectric[23] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "AutumnShoulderEnergyCharges" || rtoc.charges[_c].chargevariablename == "AutumnShoulderGasCharges" || rtoc.charges[_c].chargevariablename == "AutumnShoulderFuelCharges" || rtoc.charges[_c].chargevariablename == "AutumnShoulderWaterCharges")
                                    {
                                        alltariff[_loop].simpleconsumption.simpleelectric[24] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpleconsumption.simpleelectric[24] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "AdditionalEnergyCharge" || rtoc.charges[_c].chargevariablename == "AdditionalGasCharge" || rtoc.charges[_c].chargevariablename == "AdditionalFuelCharge" || rtoc.charges[_c].chargevariablename == "AdditionalWaterCharge")
                                    {
                                        // simple2 takes the additional charge of any commodity,
                                        // and there is one simple2 per group, so the last such
                                        // charge in rtoc.charges wins.
                                        alltariff[_loop].simpleconsumption.simple2 = new EPutilitycostsimplecharge();
                                        // The additional charge is kept outside simpleelectric, so
                                        // it never competes with the 25 seasonal slots. Its names
                                        // end in the singular "Charge", while the slot names end
                                        // in "Charges". A charge named AdditionalEnergyCharges
                                        // therefore matches no test in this chain and is ignored.
                                        alltariff[_loop].simpleconsumption.simple2 = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                }
                            }
                        }
                        else if (alltariff[_loop].rp.consumptionratetype == 1)
                        {
                            // Type 1 walks the same rtoc.charges list as type 0, ncharges steps
                            // per rate, but every name it accepts starts with "Monthly" or
                            // "Additional". A seasonal charge such as SummerTotalEnergyCharges
                            // matches nothing here and is ignored for a type 1 rate.
                            for (int _c = 0; _c < rtoc.ncharges; _c++)
                            {
                                // This is the same tariff filter as type 0. Each monthly charge
                                // that passes it starts an inner scan of all nvariables. A tariff
                                // with k monthly charges therefore costs up to k × nvariables
                                // extra comparisons per rate.
                                if (alltariff[_loop].rp.tariffname == rtoc.charges[_c].tariffname)
                                {
                                    // This first test is a plain if, and so are the Gas, Fuel and
                                    // Water totals and the four Peak tests that follow. The else
                                    // chain starts only after MonthlyPeakWaterCharges. A charge
                                    // named MonthlyTotalEnergyCharges is still checked against
                                    // every later test, and all of them fail for it.
                                    if (rtoc.charges[_c].chargevariablename == "MonthlyTotalEnergyCharges")
                                    {
                                        // variableelectric and monthlycharges share the period
                                        // index: Total 0, Peak 1, OffPeak 2, MidPeak 3, Shoulder
                                        // 4. The charge goes in variableelectric and the variable
                                        // of the matching name goes in monthlycharges at the same
                                        // index, so both arrays need at least 5 entries.
                                        alltariff[_loop].variableconsumption.variableelectric[0] = new EPutilitycostsimplecharge();
                                        // Slot 0 of variableelectric is the Total period. The
                                        // charge is stored before the variable search, so a tariff
                                        // with this charge and no MonthlyTotalEnergyVariable still
                                        // has variableelectric[0] set.
                                        alltariff[_loop].variableconsumption.variableelectric[0] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        // The variable is looked up only once its charge has been
                                        // found. A monthly variable with no matching charge under
                                        // this tariff is never loaded. If the charge is found but
                                        // the variable is not, monthlycharges keeps its earlier
                                        // value.
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            // The variable name is fixed by the branch and not
                                            // read from the rate part. An energy total looks for
                                            // MonthlyTotalEnergyVariable whatever monthvarname or
                                            // minvarname hold.
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyTotalEnergyVariable")
                                            {
                                                // This is stored at index 0, beside the charge in
                                                // variableelectric[0]. The two arrays are filled in
                                                // step but from different rtoc lists, the charge
                                                // from rtoc.charges and the variable from
                                                // rtoc.variables.
                                                alltariff[_loop].variableconsumption.monthlycharges[0] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    // These are separate ifs rather than one else chain. A charge
                                    // has a single name, so at most one branch can match it.
                                    if (rtoc.charges[_c].chargevariablename == "MonthlyTotalGasCharges")
                                    {
                                        // MonthlyTotalGasCharges shares slot 0 with the energy
                                        // total. If both appear under one tariff, the one later in
                                        // rtoc.charges is what variableelectric[0] holds at the
                                        // end.
                                        alltariff[_loop].variableconsumption.variableelectric[0] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variableconsumption.variableelectric[0] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        // Each matching gas total charge starts its own full scan.
                                        // Two such charges under one tariff scan rtoc.variables
                                        // twice, and each scan stores the matching gas variable
                                        // again.
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            // The commodity word in the charge name carries over
                                            // to the variable name: a gas charge looks for a gas
                                            // variable, even though the slot index does not depend
                                            // on the commodity.
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyTotalGasVariable")
                                            {
                                                // This writes monthlycharges[0], the same slot the
                                                // energy, fuel and water totals use.
                                                alltariff[_loop].variableconsumption.monthlycharges[0] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    // MonthlyTotalFuelCharges also goes to slot 0, with its own
                                    // test and its own variable search.
                                    if (rtoc.charges[_c].chargevariablename == "MonthlyTotalFuelCharges")
                                    {
                                        alltariff[_loop].variableconsumption.variableelectric[0] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variableconsumption.variableelectric[0] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        // This scans all nvariables entries, with no early stop,
                                        // for MonthlyTotalFuelVariable under this tariff.
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            // Both the tariff and the fixed name
                                            // MonthlyTotalFuelVariable must match. The fuel
                                            // variable of another tariff is passed over.
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyTotalFuelVariable")
                                            {
                                                alltariff[_loop].variableconsumption.monthlycharges[0] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    // MonthlyTotalWaterCharges is the last of the four totals and
                                    // also fills variableelectric[0].
                                    if (rtoc.charges[_c].chargevariablename == "MonthlyTotalWaterCharges")
                                    {
                                        alltariff[_loop].variableconsumption.variableelectric[0] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variableconsumption.variableelectric[0] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        // This searches for MonthlyTotalWaterVariable, nvariables
                                        // steps each time a water total charge of this tariff is
                                        // met.
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyTotalWaterVariable")
                                            {
                                                alltariff[_loop].variableconsumption.monthlycharges[0] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    // Peak is period 1. MonthlyPeakEnergyCharges goes to
                                    // variableelectric[1], and its variable, when found, goes to
                                    // monthlycharges[1].
                                    if (rtoc.charges[_c].chargevariablename == "MonthlyPeakEnergyCharges")
                                    {
                                        alltariff[_loop].variableconsumption.variableelectric[1] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variableconsumption.variableelectric[1] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        // The inner scan pairs the peak energy charge with
                                        // MonthlyPeakEnergyVariable, the name formed from the
                                        // charge name with "Variable" in place of "Charges".
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyPeakEnergyVariable")
                                            {
                                                alltariff[_loop].variableconsumption.monthlycharges[1] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    // MonthlyPeakGasCharges fills index 1 and looks for
                                    // MonthlyPeakGasVariable.
                                    if (rtoc.charges[_c].chargevariablename == "MonthlyPeakGasCharges")
                                    {
                                        alltariff[_loop].variableconsumption.variableelectric[1] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variableconsumption.variableelectric[1] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            // The variable must be filed under this rate's tariff
                                            // and named MonthlyPeakGasVariable. Otherwise
                                            // monthlycharges[1] is not written by this branch.
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyPeakGasVariable")
                                            {
                                                alltariff[_loop].variableconsumption.monthlycharges[1] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    // MonthlyPeakFuelCharges fills index 1 and is paired with
                                    // MonthlyPeakFuelVariable.
                                    if (rtoc.charges[_c].chargevariablename == "MonthlyPeakFuelCharges")
                                    {
                                        alltariff[_loop].variableconsumption.variableelectric[1] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variableconsumption.variableelectric[1] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyPeakFuelVariable")
                                            {
                                                alltariff[_loop].variableconsumption.monthlycharges[1] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    // The else-if chain that follows hangs off this test. When the
                                    // name is MonthlyPeakWaterCharges the rest of the chain is
                                    // skipped. Every other name walks the chain, where at most one
                                    // test can match it.
                                    if (rtoc.charges[_c].chargevariablename == "MonthlyPeakWaterCharges")
                                    {
                                        // MonthlyPeakWaterCharges fills index 1, like the other
                                        // three peak names.
                                        alltariff[_loop].variableconsumption.variableelectric[1] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variableconsumption.variableelectric[1] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            // This looks for MonthlyPeakWaterVariable under this
                                            // tariff.
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyPeakWaterVariable")
                                            {
                                                alltariff[_loop].variableconsumption.monthlycharges[1] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "MonthlyOffPeakEnergyCharges")
                                    {
                                        // Off-peak is period 2. MonthlyOffPeakEnergyCharges goes
                                        // to variableelectric[2], and MonthlyOffPeakEnergyVariable
                                        // goes to monthlycharges[2].
                                        alltariff[_loop].variableconsumption.variableelectric[2] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variableconsumption.variableelectric[2] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            // The variable test uses the fixed off-peak energy
                                            // name, not a name from the rate part.
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyOffPeakEnergyVariable")
                                            {
                                                alltariff[_loop].variableconsumption.monthlycharges[2] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "MonthlyOffPeakGasCharges")
                                    {
                                        // MonthlyOffPeakGasCharges fills index 2, with
                                        // MonthlyOffPeakGasVariable as its variable.
                                        alltariff[_loop].variableconsumption.variableelectric[2] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variableconsumption.variableelectric[2] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyOffPeakGasVariable")
                                            {
                                                alltariff[_loop].variableconsumption.monthlycharges[2] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "MonthlyOffPeakFuelCharges")
                                    {
                                        // MonthlyOffPeakFuelCharges fills index 2, with
                                        // MonthlyOffPeakFuelVariable as its variable.
                                        alltariff[_loop].variableconsumption.variableelectric[2] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variableconsumption.variableelectric[2] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyOffPeakFuelVariable")
                                            {
                                                alltariff[_loop].variableconsumption.monthlycharges[2] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "MonthlyOffPeakWaterCharges")
                                    {
                                        // MonthlyOffPeakWaterCharges fills index 2, with
                                        // MonthlyOffPeakWaterVariable as its variable.
                                        alltariff[_loop].variableconsumption.variableelectric[2] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variableconsumption.variableelectric[2] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyOffPeakWaterVariable")
                                            {
                                                alltariff[_loop].variableconsumption.monthlycharges[2] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "MonthlyMidPeakEnergyCharges")
                                    {
                                        // Mid-peak is period 3. Energy, gas, fuel and water
                                        // mid-peak charges all write index 3 of both
                                        // variableelectric and monthlycharges.
                                        alltariff[_loop].variableconsumption.variableelectric[3] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variableconsumption.variableelectric[3] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            // This looks for MonthlyMidPeakEnergyVariable.
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyMidPeakEnergyVariable")
                                            {
                                                alltariff[_loop].variableconsumption.monthlycharges[3] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "MonthlyMidPeakGasCharges")
                                    {
                                        // MonthlyMidPeakGasCharges fills index 3 and looks for
                                        // MonthlyMidPeakGasVariable.
                                        alltariff[_loop].variableconsumption.variableelectric[3] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variableconsumption.variableelectric[3] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyMidPeakGasVariable")
                                            {
                                                alltariff[_loop].variableconsumption.monthlycharges[3] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "MonthlyMidPeakFuelCharges")
                                    {
                                        // MonthlyMidPeakFuelCharges fills index 3 and looks for
                                        // MonthlyMidPeakFuelVariable.
                                        alltariff[_loop].variableconsumption.variableelectric[3] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variableconsumption.variableelectric[3] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyMidPeakFuelVariable")
                                            {
                                                alltariff[_loop].variableconsumption.monthlycharges[3] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "MonthlyMidPeakWaterCharges")
                                    {
                                        // MonthlyMidPeakWaterCharges fills index 3 and looks for
                                        // MonthlyMidPeakWaterVariable.
                                        alltariff[_loop].variableconsumption.variableelectric[3] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variableconsumption.variableelectric[3] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyMidPeakWaterVariable")
                                            {
                                                alltariff[_loop].variableconsumption.monthlycharges[3] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "MonthlyShoulderEnergyCharges")
                                    {
                                        // Shoulder is period 4, the top index this rate type
                                        // writes.
                                        alltariff[_loop].variableconsumption.variableelectric[4] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variableconsumption.variableelectric[4] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            // This looks for MonthlyShoulderEnergyVariable under
                                            // this tariff.
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyShoulderEnergyVariable")
                                            {
                                                alltariff[_loop].variableconsumption.monthlycharges[4] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "MonthlyShoulderGasCharges")
                                    {
                                        // MonthlyShoulderGasCharges fills index 4 and looks for
                                        // MonthlyShoulderGasVariable.
                                        alltariff[_loop].variableconsumption.variableelectric[4] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variableconsumption.variableelectric[4] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyShoulderGasVariable")
                                            {
                                                alltariff[_loop].variableconsumption.monthlycharges[4] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "MonthlyShoulderFuelCharges")
                                    {
                                        // MonthlyShoulderFuelCharges fills index 4 and looks for
                                        // MonthlyShoulderFuelVariable.
                                        alltariff[_loop].variableconsumption.variableelectric[4] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variableconsumption.variableelectric[4] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyShoulderFuelVariable")
                                            {
                                                alltariff[_loop].variableconsumption.monthlycharges[4] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "MonthlyShoulderWaterCharges")
                                    {
                                        // MonthlyShoulderWaterCharges fills index 4 and looks for
                                        // MonthlyShoulderWaterVariable. It is the last period
                                        // charge in the chain.
                                        alltariff[_loop].variableconsumption.variableelectric[4] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variableconsumption.variableelectric[4] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyShoulderWaterVariable")
                                            {
                                                alltariff[_loop].variableconsumption.monthlycharges[4] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "AdditionalEnergyCharge")
                                    {
                                        // Each commodity's additional charge has its own test
                                        // here, but all of them write simple2, so only one can
                                        // survive per tariff.
                                        alltariff[_loop].variableconsumption.simple2 = new EPutilitycostsimplecharge();
                                        // No variable search runs for the additional charge,
                                        // unlike the period charges above, so variableconsumption
                                        // gets no monthly values tied to simple2.
                                        alltariff[_loop].variableconsumption.simple2 = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "AdditionalGasCharge")
                                    {
                                        alltariff[_loop].variableconsumption.simple2 = new EPutilitycostsimplecharge();
                                        // AdditionalGasCharge also writes
                                        // variableconsumption.simple2.
                                        alltariff[_loop].variableconsumption.simple2 = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "AdditionalFuelCharge")
                                    {
                                        alltariff[_loop].variableconsumption.simple2 = new EPutilitycostsimplecharge();
                                        // AdditionalFuelCharge writes the same simple2.
                                        alltariff[_loop].variableconsumption.simple2 = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "AdditionalWaterCharge")
                                    {
                                        alltariff[_loop].variableconsumption.simple2 = new EPutilitycostsimplecharge();
                                        // AdditionalWaterCharge, the last test in this chain,
                                        // writes the same simple2 too.
                                        alltariff[_loop].variableconsumption.simple2 = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                }
                            }
                        }

                        else if (alltariff[_loop].rp.consumptionratetype == 2)
                        {
                            // Only rtoc.blocks entries of this tariff are scanned. A block whose
                            // name is in none of these tests is ignored.
                            for (int _bc = 0; _bc < rtoc.nblocks; _bc++)
                            {
                                // Block entries are kept in rtoc.blocks and counted by nblocks,
                                // apart from rtoc.charges, so a block-type rate reads its tiers
                                // only from this list. The filter is on the block's own
                                // tariffname.
                                if (alltariff[_loop].rp.tariffname == rtoc.blocks[_bc].tariffname)
                                {
                                    // Annual blocks go in blockelectric and seasonal blocks in
                                    // summer-, winter-, spring- and autumnblockelectric, each at
                                    // index block number − 1. For example, "BlockWinterGas3" lands
                                    // in winterblockelectric[2]. The commodity does not change the
                                    // slot, so each array needs at least 3 entries.
                                    if (rtoc.blocks[_bc].chargevariablename == "BlockAnnualElectric1")
                                    {
                                        // BlockAnnualElectric1 is block 1 of the annual tiers, so
                                        // index 1 − 1 = 0. The consumption names say Electric,
                                        // while the demand blocks further down use Demand in that
                                        // place.
                                        alltariff[_loop].blockconsumption.blockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.blockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAnnualGas1")
                                    {

                                        // BlockAnnualGas1 shares blockelectric[0] with the
                                        // electric, fuel and water first blocks.
                                        alltariff[_loop].blockconsumption.blockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.blockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAnnualFuel1")
                                    {
                                        // BlockAnnualFuel1 also goes to index 0.
                                        alltariff[_loop].blockconsumption.blockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.blockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAnnualWater1")
                                    {
                                        // BlockAnnualWater1 goes to index 0 and is the last of the
                                        // four first-block names.
                                        alltariff[_loop].blockconsumption.blockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.blockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAnnualElectric2")
                                    {
                                        // Blocks 2 and 3 also raise a flag (annual2, annual3 and
                                        // the seasonal equivalents). They copy the block's
                                        // othersourcevariable into the names array at index block
                                        // number − 2, so block 2 goes to [0] and block 3 to [1].
                                        // Block 1 raises no flag and stores no name. Nothing in
                                        // this method sets a flag back to false.
                                        alltariff[_loop].blockconsumption.blockelectric[1] = new EPutilitycostblockcharge();
                                        // BlockAnnualElectric2 goes to index 2 − 1 = 1.
                                        alltariff[_loop].blockconsumption.blockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]); ;
                                        // annual2 is raised whichever of the four commodity names
                                        // matched, so the flag does not record the commodity.
                                        alltariff[_loop].blockconsumption.annual2 = true;
                                        // othersourcevariable is read from the record just stored
                                        // in blockelectric[1], so this must come after the
                                        // equateblockrate call. Placed earlier, it would read a
                                        // different object.
                                        alltariff[_loop].blockconsumption.blockvariablenames[0] = alltariff[_loop].blockconsumption.blockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAnnualGas2")
                                    {
                                        // BlockAnnualGas2 uses the same index 1, the same annual2
                                        // flag and the same blockvariablenames[0] as the electric
                                        // second block.
                                        alltariff[_loop].blockconsumption.blockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.blockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockconsumption.annual2 = true;
                                        // A later second block of this tariff overwrites both
                                        // blockelectric[1] and blockvariablenames[0]. The stored
                                        // name therefore always comes from whichever block sits in
                                        // index 1 at the end.
                                        alltariff[_loop].blockconsumption.blockvariablenames[0] = alltariff[_loop].blockconsumption.blockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAnnualFuel2")
                                    {
                                        // BlockAnnualFuel2 goes to index 1 and raises annual2.
                                        alltariff[_loop].blockconsumption.blockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.blockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockconsumption.annual2 = true;
                                        alltariff[_loop].blockconsumption.blockvariablenames[0] = alltariff[_loop].blockconsumption.blockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAnnualWater2")
                                    {
                                        // BlockAnnualWater2 goes to index 1 and raises annual2.
                                        alltariff[_loop].blockconsumption.blockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.blockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockconsumption.annual2 = true;
                                        alltariff[_loop].blockconsumption.blockvariablenames[0] = alltariff[_loop].blockconsumption.blockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAnnualElectric3")
                                    {

                                        // A third block goes to index 3 − 1 = 2 in blockelectric,
                                        // raises annual3, and puts its name at index 3 − 2 = 1 in
                                        // blockvariablenames.
                                        alltariff[_loop].blockconsumption.blockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.blockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]); ;
                                        alltariff[_loop].blockconsumption.annual3 = true;
                                        // This reads othersourcevariable from blockelectric[2],
                                        // the record stored two lines up.
                                        alltariff[_loop].blockconsumption.blockvariablenames[1] = alltariff[_loop].blockconsumption.blockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAnnualGas3")
                                    {
                                        // BlockAnnualGas3 goes to index 2 and sets annual3 and
                                        // blockvariablenames[1].
                                        alltariff[_loop].blockconsumption.blockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.blockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockconsumption.annual3 = true;
                                        alltariff[_loop].blockconsumption.blockvariablenames[1] = alltariff[_loop].blockconsumption.blockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAnnualFuel3")
                                    {
                                        // BlockAnnualFuel3 goes to index 2 and sets annual3 and
                                        // blockvariablenames[1].
                                        alltariff[_loop].blockconsumption.blockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.blockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]); ;
                                        alltariff[_loop].blockconsumption.annual3 = true;
                                        alltariff[_loop].blockconsumption.blockvariablenames[1] = alltariff[_loop].blockconsumption.blockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAnnualWater3")
                                    {
                                        // BlockAnnualWater3 goes to index 2 and sets annual3 and
                                        // blockvariablenames[1].
                                        alltariff[_loop].blockconsumption.blockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.blockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockconsumption.annual3 = true;
                                        alltariff[_loop].blockconsumption.blockvariablenames[1] = alltariff[_loop].blockconsumption.blockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSummerElectric1")
                                    {
                                        // BlockSummerElectric1 goes to summerblockelectric[0]. The
                                        // seasonal arrays are separate from blockelectric, so an
                                        // annual first block and a summer first block of one
                                        // tariff are both kept.
                                        alltariff[_loop].blockconsumption.summerblockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.summerblockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSummerGas1")
                                    {
                                        // BlockSummerGas1 goes to summerblockelectric[0].
                                        alltariff[_loop].blockconsumption.summerblockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.summerblockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSummerFuel1")
                                    {
                                        // BlockSummerFuel1 goes to summerblockelectric[0].
                                        alltariff[_loop].blockconsumption.summerblockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.summerblockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSummerWater1")
                                    {
                                        // BlockSummerWater1 goes to summerblockelectric[0].
                                        alltariff[_loop].blockconsumption.summerblockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.summerblockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSummerElectric2")
                                    {
                                        // BlockSummerElectric2 goes to summerblockelectric[1],
                                        // raises summer2, and sets summerblockvariablenames[0].
                                        alltariff[_loop].blockconsumption.summerblockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.summerblockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]); ;
                                        alltariff[_loop].blockconsumption.summer2 = true;
                                        // The seasonal name arrays follow blockvariablenames:
                                        // index 0 for block 2 and index 1 for block 3.
                                        alltariff[_loop].blockconsumption.summerblockvariablenames[0] = alltariff[_loop].blockconsumption.summerblockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSummerGas2")
                                    {
                                        // BlockSummerGas2 goes to summerblockelectric[1] and
                                        // raises summer2.
                                        alltariff[_loop].blockconsumption.summerblockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.summerblockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockconsumption.summer2 = true;
                                        alltariff[_loop].blockconsumption.summerblockvariablenames[0] = alltariff[_loop].blockconsumption.summerblockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSummerFuel2")
                                    {
                                        // BlockSummerFuel2 goes to summerblockelectric[1] and
                                        // raises summer2.
                                        alltariff[_loop].blockconsumption.summerblockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.summerblockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockconsumption.summer2 = true;
                                        alltariff[_loop].blockconsumption.summerblockvariablenames[0] = alltariff[_loop].blockconsumption.summerblockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSummerWater2")
                                    {
                                        // BlockSummerWater2 goes to summerblockelectric[1] and
                                        // raises summer2.
                                        alltariff[_loop].blockconsumption.summerblockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.summerblockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockconsumption.summer2 = true;
                                        alltariff[_loop].blockconsumption.summerblockvariablenames[0] = alltariff[_loop].blockconsumption.summerblockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSummerElectric3")
                                    {
                                        // BlockSummerElectric3 goes to summerblockelectric[2],
                                        // raises summer3, and sets summerblockvariablenames[1].
                                        alltariff[_loop].blockconsumption.summerblockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.summerblockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockconsumption.summer3 = true;
                                        alltariff[_loop].blockconsumption.summerblockvariablenames[1] = alltariff[_loop].blockconsumption.summerblockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSummerGas3")
                                    {
                                        // BlockSummerGas3 goes to summerblockelectric[2] and
                                        // raises summer3.
                                        alltariff[_loop].blockconsumption.summerblockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.summerblockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockconsumption.summer3 = true;
                                        alltariff[_loop].blockconsumption.summerblockvariablenames[1] = alltariff[_loop].blockconsumption.summerblockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSummerFuel3")
                                    {
                                        // BlockSummerFuel3 goes to summerblockelectric[2] and
                                        // raises summer3.
                                        alltariff[_loop].blockconsumption.summerblockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.summerblockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockconsumption.summer3 = true;
                                        alltariff[_loop].blockconsumption.summerblockvariablenames[1] = alltariff[_loop].blockconsumption.summerblockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSummerWater3")
                                    {
                                        // BlockSummerWater3 goes to summerblockelectric[2] and
                                        // raises summer3.
                                        alltariff[_loop].blockconsumption.summerblockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.summerblockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockconsumption.summer3 = true;
                                        alltariff[_loop].blockconsumption.summerblockvariablenames[1] = alltariff[_loop].blockconsumption.summerblockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockWinterElectric1")
                                    {
                                        // BlockWinterElectric1 goes to winterblockelectric[0],
                                        // with no flag and no name.
                                        alltariff[_loop].blockconsumption.winterblockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.winterblockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockWinterGas1")
                                    {
                                        // BlockWinterGas1 goes to winterblockelectric[0].
                                        alltariff[_loop].blockconsumption.winterblockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.winterblockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockWinterFuel1")
                                    {
                                        // BlockWinterFuel1 goes to winterblockelectric[0].
                                        alltariff[_loop].blockconsumption.winterblockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.winterblockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockWinterWater1")
                                    {
                                        // BlockWinterWater1 goes to winterblockelectric[0].
                                        alltariff[_loop].blockconsumption.winterblockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.winterblockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockWinterElectric2")
                                    {
                                        // BlockWinterElectric2 goes to winterblockelectric[1],
                                        // raises winter2, and sets winterblockvariablenames[0].
                                        alltariff[_loop].blockconsumption.winterblockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.winterblockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockconsumption.winter2 = true;
                                        alltariff[_loop].blockconsumption.winterblockvariablenames[0] = alltariff[_loop].blockconsumption.winterblockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockWinterGas2")
                                    {
                                        // BlockWinterGas2 goes to winterblockelectric[1] and
                                        // raises winter2.
                                        alltariff[_loop].blockconsumption.winterblockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.winterblockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockconsumption.winter2 = true;
                                        alltariff[_loop].blockconsumption.winterblockvariablenames[0] = alltariff[_loop].blockconsumption.winterblockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockWinterFuel2")
                                    {
                                        // BlockWinterFuel2 goes to winterblockelectric[1] and
                                        // raises winter2.
                                        alltariff[_loop].blockconsumption.winterblockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.winterblockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockconsumption.winter2 = true;
                                        alltariff[_loop].blockconsumption.winterblockvariablenames[0] = alltariff[_loop].blockconsumption.winterblockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockWinterWater2")
                                    {
                                        // BlockWinterWater2 goes to winterblockelectric[1] and
                                        // raises winter2.
                                        alltariff[_loop].blockconsumption.winterblockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.winterblockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockconsumption.winter2 = true;
                                        alltariff[_loop].blockconsumption.winterblockvariablenames[0] = alltariff[_loop].blockconsumption.winterblockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockWinterElectric3")
                                    {
                                        // BlockWinterElectric3 goes to winterblockelectric[2],
                                        // raises winter3, and sets winterblockvariablenames[1].
                                        alltariff[_loop].blockconsumption.winterblockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.winterblockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockconsumption.winter3 = true;
                                        alltariff[_loop].blockconsumption.winterblockvariablenames[1] = alltariff[_loop].blockconsumption.winterblockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockWinterGas3")
                                    {
                                        // BlockWinterGas3 is the example name above: index 3 − 1 =
                                        // 2.
                                        alltariff[_loop].blockconsumption.winterblockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.winterblockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockconsumption.winter3 = true;
                                        alltariff[_loop].blockconsumption.winterblockvariablenames[1] = alltariff[_loop].blockconsumption.winterblockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockWinterFuel3")
                                    {
                                        // BlockWinterFuel3 goes to winterblockelectric[2] and
                                        // raises winter3.
                                        alltariff[_loop].blockconsumption.winterblockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.winterblockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockconsumption.winter3 = true;
                                        alltariff[_loop].blockconsumption.winterblockvariablenames[1] = alltariff[_loop].blockconsumption.winterblockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockWinterWater3")
                                    {
                                        // BlockWinterWater3 goes to winterblockelectric[2] and
                                        // raises winter3.
                                        alltariff[_loop].blockconsumption.winterblockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.winterblockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockconsumption.winter3 = true;
                                        alltariff[_loop].blockconsumption.winterblockvariablenames[1] = alltariff[_loop].blockconsumption.winterblockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSpringElectric1")
                                    {
                                        // BlockSpringElectric1 goes to springblockelectric[0].
                                        alltariff[_loop].blockconsumption.springblockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.springblockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSpringGas1")
                                    {
                                        // BlockSpringGas1 goes to springblockelectric[0].
                                        alltariff[_loop].blockconsumption.springblockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.springblockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSpringFuel1")
                                    {
                                        // BlockSpringFuel1 goes to springblockelectric[0].
                                        alltariff[_loop].blockconsumption.springblockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.springblockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSpringWater1")
                                    {
                                        // BlockSpringWater1 goes to springblockelectric[0].
                                        alltariff[_loop].blockconsumption.springblockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.springblockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSpringElectric2")
                                    {
                                        // BlockSpringElectric2 goes to springblockelectric[1],
                                        // raises spring2, and sets springblockvariablenames[0].
                                        alltariff[_loop].blockconsumption.springblockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.springblockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockconsumption.spring2 = true;
                                        alltariff[_loop].blockconsumption.springblockvariablenames[0] = alltariff[_loop].blockconsumption.springblockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSpringGas2")
                                    {
                                        // BlockSpringGas2 goes to springblockelectric[1] and
                                        // raises spring2.
                                        alltariff[_loop].blockconsumption.springblockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.springblockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockconsumption.spring2 = true;
                                        alltariff[_loop].blockconsumption.springblockvariablenames[0] = alltariff[_loop].blockconsumption.springblockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSpringFuel2")
                                    {
                                        // BlockSpringFuel2 goes to springblockelectric[1] and
                                        // raises spring2.
                                        alltariff[_loop].blockconsumption.springblockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.springblockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockconsumption.spring2 = true;
                                        alltariff[_loop].blockconsumption.springblockvariablenames[0] = alltariff[_loop].blockconsumption.springblockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSpringWater2")
                                    {
                                        // BlockSpringWater2 goes to springblockelectric[1] and
                                        // raises spring2.
                                        alltariff[_loop].blockconsumption.springblockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.springblockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockconsumption.spring2 = true;
                                        alltariff[_loop].blockconsumption.springblockvariablenames[0] = alltariff[_loop].blockconsumption.springblockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSpringElectric3")
                                    {
                                        // BlockSpringElectric3 goes to springblockelectric[2],
                                        // raises spring3, and sets springblockvariablenames[1].
                                        alltariff[_loop].blockconsumption.springblockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.springblockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockconsumption.spring3 = true;
                                        alltariff[_loop].blockconsumption.springblockvariablenames[1] = alltariff[_loop].blockconsumption.springblockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSpringGas3")
                                    {
                                        // BlockSpringGas3 goes to springblockelectric[2] and
                                        // raises spring3.
                                        alltariff[_loop].blockconsumption.springblockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.springblockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockconsumption.spring3 = true;
                                        alltariff[_loop].blockconsumption.springblockvariablenames[1] = alltariff[_loop].blockconsumption.springblockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSpringFuel3")
                                    {
                                        // BlockSpringFuel3 goes to springblockelectric[2] and
                                        // raises spring3.
                                        alltariff[_loop].blockconsumption.springblockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.springblockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockconsumption.spring3 = true;
                                        alltariff[_loop].blockconsumption.springblockvariablenames[1] = alltariff[_loop].blockconsumption.springblockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSpringWater3")
                                    {
                                        // BlockSpringWater3 goes to springblockelectric[2] and
                                        // raises spring3.
                                        alltariff[_loop].blockconsumption.springblockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.springblockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockconsumption.spring3 = true;
                                        alltariff[_loop].blockconsumption.springblockvariablenames[1] = alltariff[_loop].blockconsumption.springblockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAutumnElectric1")
                                    {
                                        // BlockAutumnElectric1 goes to autumnblockelectric[0].
                                        alltariff[_loop].blockconsumption.autumnblockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.autumnblockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAutumnGas1")
                                    {
                                        // BlockAutumnGas1 goes to autumnblockelectric[0].
                                        alltariff[_loop].blockconsumption.autumnblockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.autumnblockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAutumnFuel1")
                                    {
                                        // BlockAutumnFuel1 goes to autumnblockelectric[0].
                                        alltariff[_loop].blockconsumption.autumnblockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.autumnblockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAutumnWater1")
                                    {
                                        // BlockAutumnWater1 goes to autumnblockelectric[0].
                                        alltariff[_loop].blockconsumption.autumnblockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.autumnblockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAutumnElectric2")
                                    {
                                        // BlockAutumnElectric2 goes to autumnblockelectric[1],
                                        // raises autumn2, and sets autumnblockvariablenames[0].
                                        alltariff[_loop].blockconsumption.autumnblockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.autumnblockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockconsumption.autumn2 = true;
                                        alltariff[_loop].blockconsumption.autumnblockvariablenames[0] = alltariff[_loop].blockconsumption.autumnblockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAutumnGas2")
                                    {
                                        // BlockAutumnGas2 goes to autumnblockelectric[1] and
                                        // raises autumn2.
                                        alltariff[_loop].blockconsumption.autumnblockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.autumnblockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockconsumption.autumn2 = true;
                                        alltariff[_loop].blockconsumption.autumnblockvariablenames[0] = alltariff[_loop].blockconsumption.autumnblockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAutumnFuel2")
                                    {
                                        // BlockAutumnFuel2 goes to autumnblockelectric[1] and
                                        // raises autumn2.
                                        alltariff[_loop].blockconsumption.autumnblockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.autumnblockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockconsumption.autumn2 = true;
                                        alltariff[_loop].blockconsumption.autumnblockvariablenames[0] = alltariff[_loop].blockconsumption.autumnblockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAutumnWater2")
                                    {
                                        // BlockAutumnWater2 goes to autumnblockelectric[1] and
                                        // raises autumn2.
                                        alltariff[_loop].blockconsumption.autumnblockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.autumnblockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockconsumption.autumn2 = true;
                                        alltariff[_loop].blockconsumption.autumnblockvariablenames[0] = alltariff[_loop].blockconsumption.autumnblockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAutumnElectric3")
                                    {
                                        // BlockAutumnElectric3 goes to autumnblockelectric[2],
                                        // raises autumn3, and sets autumnblockvariablenames[1].
                                        alltariff[_loop].blockconsumption.autumnblockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.autumnblockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockconsumption.autumn3 = true;
                                        alltariff[_loop].blockconsumption.autumnblockvariablenames[1] = alltariff[_loop].blockconsumption.autumnblockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAutumnGas3")
                                    {
                                        // BlockAutumnGas3 goes to autumnblockelectric[2] and
                                        // raises autumn3.
                                        alltariff[_loop].blockconsumption.autumnblockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.autumnblockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockconsumption.autumn3 = true;
                                        alltariff[_loop].blockconsumption.autumnblockvariablenames[1] = alltariff[_loop].blockconsumption.autumnblockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAutumnFuel3")
                                    {
                                        // BlockAutumnFuel3 goes to autumnblockelectric[2] and
                                        // raises autumn3.
                                        alltariff[_loop].blockconsumption.autumnblockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.autumnblockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockconsumption.autumn3 = true;
                                        alltariff[_loop].blockconsumption.autumnblockvariablenames[1] = alltariff[_loop].blockconsumption.autumnblockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAutumnWater3")
                                    {
                                        // BlockAutumnWater3 is the last name in the chain. It goes
                                        // to autumnblockelectric[2] and raises autumn3.
                                        alltariff[_loop].blockconsumption.autumnblockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockconsumption.autumnblockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockconsumption.autumn3 = true;
                                        alltariff[_loop].blockconsumption.autumnblockvariablenames[1] = alltariff[_loop].blockconsumption.autumnblockelectric[2].othersourcevariable;
                                    }

                                }
                            }
                            // The additional charge for block pricing is kept in rtoc.charges, not
                            // rtoc.blocks, so it needs this second pass over the charges after the
                            // block pass.
                            for (int _c = 0; _c < rtoc.ncharges; _c++)
                            {
                                // This pass filters rtoc.charges on the same tariff name. It reads
                                // nothing from the blocks just stored, so the order of the two
                                // passes does not change what either one writes.
                                if (alltariff[_loop].rp.tariffname == rtoc.charges[_c].tariffname)
                                {
                                    // Only the four additional-charge names are taken in this
                                    // pass. Seasonal or monthly charges of the same tariff are
                                    // ignored for a block-type rate.
                                    if (rtoc.charges[_c].chargevariablename == "AdditionalEnergyCharge")
                                    {
                                        // All four commodity tests write the same simple2, so only
                                        // the last matching charge in rtoc.charges stays.
                                        alltariff[_loop].blockconsumption.simple2 = new EPutilitycostsimplecharge();
                                        alltariff[_loop].blockconsumption.simple2 = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    // AdditionalGasCharge writes blockconsumption.simple2.
                                    if (rtoc.charges[_c].chargevariablename == "AdditionalGasCharge")
                                    {
                                        alltariff[_loop].blockconsumption.simple2 = new EPutilitycostsimplecharge();
                                        alltariff[_loop].blockconsumption.simple2 = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    // AdditionalFuelCharge writes blockconsumption.simple2.
                                    if (rtoc.charges[_c].chargevariablename == "AdditionalFuelCharge")
                                    {
                                        alltariff[_loop].blockconsumption.simple2 = new EPutilitycostsimplecharge();
                                        alltariff[_loop].blockconsumption.simple2 = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    // AdditionalWaterCharge writes blockconsumption.simple2.
                                    if (rtoc.charges[_c].chargevariablename == "AdditionalWaterCharge")
                                    {
                                        alltariff[_loop].blockconsumption.simple2 = new EPutilitycostsimplecharge();
                                        alltariff[_loop].blockconsumption.simple2 = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                }
                            }

                        }
                    }
                    // usagecharges is read at indexes 0, 1 and 5, so it must hold at least 6
                    // entries. The demand test does not depend on the consumption test, so a rate
                    // can have consumption charges, demand charges, both or neither, each with its
                    // own rate type.
                    if (alltariff[_loop].rp.usagecharges[1])
                    {
                        // demandratetype picks simpledemand (0), variabledemand (1) or blockdemand
                        // (2), the same layouts as consumption. Any other value fills no demand
                        // charge but still reaches the ratchet lookup below.
                        if (alltariff[_loop].rp.demandratetype == 0)
                        {
                            // Type 0 demand scans rtoc.charges the same way type 0 consumption
                            // does, ncharges steps per rate.
                            for (int _c = 0; _c < rtoc.ncharges; _c++)
                            {
                                // The tariff filter is the same as for consumption. Every name
                                // below carries "Demand", so a consumption charge of the same
                                // tariff never reaches a demand slot.
                                if (alltariff[_loop].rp.tariffname == rtoc.charges[_c].tariffname)
                                {
                                    // Same 25-slot mapping as simpleconsumption, season × 5 +
                                    // period, with "Demand" after the commodity in each name. For
                                    // example, SpringPeakGasDemandCharges gives 3 × 5 + 1 = 16.
                                    if (rtoc.charges[_c].chargevariablename == "AnnualTotalDemandCharges" || rtoc.charges[_c].chargevariablename == "AnnualTotalGasDemandCharges" || rtoc.charges[_c].chargevariablename == "AnnualTotalFuelDemandCharges" || rtoc.charges[_c].chargevariablename == "AnnualTotalWaterDemandCharges")
                                    {
                                        // AnnualTotalDemandCharges goes to slot 0 × 5 + 0 = 0 in
                                        // simpledemand. The electric names leave out the commodity
                                        // word, so it is AnnualTotalDemandCharges rather than
                                        // AnnualTotalEnergyDemandCharges.
                                        alltariff[_loop].simpledemand.simpleelectric[0] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpledemand.simpleelectric[0] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "AnnualPeakDemandCharges" || rtoc.charges[_c].chargevariablename == "AnnualPeakGasDemandCharges" || rtoc.charges[_c].chargevariablename == "AnnualPeakFuelDemandCharges" || rtoc.charges[_c].chargevariablename == "AnnualPeakWaterDemandCharges")
                                    {
                                        // Annual Peak demand goes to slot 0 × 5 + 1 = 1.
                                        alltariff[_loop].simpledemand.simpleelectric[1] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpledemand.simpleelectric[1] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "AnnualOffPeakDemandCharges" || rtoc.charges[_c].chargevariablename == "AnnualOffPeakGasDemandCharges" || rtoc.charges[_c].chargevariablename == "AnnualOffPeakFuelDemandCharges" || rtoc.charges[_c].chargevariablename == "AnnualOffPeakWaterDemandCharges")
                                    {
                                        // Annual OffPeak demand goes to slot 2.
                                        alltariff[_loop].simpledemand.simpleelectric[2] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpledemand.simpleelectric[2] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "AnnualMidPeakDemandCharges" || rtoc.charges[_c].chargevariablename == "AnnualMidPeakGasDemandCharges" || rtoc.charges[_c].chargevariablename == "AnnualMidPeakFuelDemandCharges" || rtoc.charges[_c].chargevariablename == "AnnualMidPeakWaterDemandCharges")
                                    {
                                        // Annual MidPeak demand goes to slot 3.
                                        alltariff[_loop].simpledemand.simpleelectric[3] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpledemand.simpleelectric[3] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "AnnualShoulderDemandCharges" || rtoc.charges[_c].chargevariablename == "AnnualShoulderGasDemandCharges" || rtoc.charges[_c].chargevariablename == "AnnualShoulderFuelDemandCharges" || rtoc.charges[_c].chargevariablename == "AnnualShoulderWaterDemandCharges")
                                    {
                                        // Annual Shoulder demand goes to slot 4, the last annual
                                        // slot.
                                        alltariff[_loop].simpledemand.simpleelectric[4] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpledemand.simpleelectric[4] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "SummerTotalDemandCharges" || rtoc.charges[_c].chargevariablename == "SummerTotalGasDemandCharges" || rtoc.charges[_c].chargevariablename == "SummerTotalFuelDemandCharges" || rtoc.charges[_c].chargevariablename == "SummerTotalWaterDemandCharges")
                                    {
                                        // SummerTotalDemandCharges goes to 1 × 5 + 0 = 5.
                                        alltariff[_loop].simpledemand.simpleelectric[5] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpledemand.simpleelectric[5] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "SummerPeakDemandCharges" || rtoc.charges[_c].chargevariablename == "SummerPeakGasDemandCharges" || rtoc.charges[_c].chargevariablename == "SummerPeakFuelDemandCharges" || rtoc.charges[_c].chargevariablename == "SummerPeakWaterDemandCharges")
                                    {
                                        // Summer Peak demand goes to 1 × 5 + 1 = 6.
                                        alltariff[_loop].simpledemand.simpleelectric[6] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpledemand.simpleelectric[6] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "SummerOffPeakDemandCharges" || rtoc.charges[_c].chargevariablename == "SummerOffPeakGasDemandCharges" || rtoc.charges[_c].chargevariablename == "SummerOffPeakFuelDemandCharges" || rtoc.charges[_c].chargevariablename == "SummerOffPeakWaterDemandCharges")
                                    {
                                        // Summer OffPeak demand goes to 1 × 5 + 2 = 7.
                                        alltariff[_loop].simpledemand.simpleelectric[7] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpledemand.simpleelectric[7] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "SummerMidPeakDemandCharges" || rtoc.charges[_c].chargevariablename == "SummerMidPeakGasDemandCharges" || rtoc.charges[_c].chargevariablename == "SummerMidPeakFuelDemandCharges" || rtoc.charges[_c].chargevariablename == "SummerMidPeakWaterDemandCharges")
                                    {
                                        // Summer MidPeak demand goes to 1 × 5 + 3 = 8.
                                        alltariff[_loop].simpledemand.simpleelectric[8] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpledemand.simpleelectric[8] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "SummerShoulderDemandCharges" || rtoc.charges[_c].chargevariablename == "SummerShoulderGasDemandCharges" || rtoc.charges[_c].chargevariablename == "SummerShoulderFuelDemandCharges" || rtoc.charges[_c].chargevariablename == "SummerShoulderWaterDemandCharges")
                                    {
                                        // Summer Shoulder demand goes to 1 × 5 + 4 = 9.
                                        alltariff[_loop].simpledemand.simpleelectric[9] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpledemand.simpleelectric[9] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "WinterTotalDemandCharges" || rtoc.charges[_c].chargevariablename == "WinterTotalGasDemandCharges" || rtoc.charges[_c].chargevariablename == "WinterTotalFuelDemandCharges" || rtoc.charges[_c].chargevariablename == "WinterTotalWaterDemandCharges")
                                    {
                                        // WinterTotalGasDemandCharges and the other winter totals
                                        // go to 2 × 5 + 0 = 10.
                                        alltariff[_loop].simpledemand.simpleelectric[10] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpledemand.simpleelectric[10] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "WinterPeakDemandCharges" || rtoc.charges[_c].chargevariablename == "WinterPeakGasDemandCharges" || rtoc.charges[_c].chargevariablename == "WinterPeakFuelDemandCharges" || rtoc.charges[_c].chargevariablename == "WinterPeakWaterDemandCharges")
                                    {
                                        // Winter Peak demand goes to 2 × 5 + 1 = 11.
                                        alltariff[_loop].simpledemand.simpleelectric[11] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpledemand.simpleelectric[11] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "WinterOffPeakDemandCharges" || rtoc.charges[_c].chargevariablename == "WinterOffPeakGasDemandCharges" || rtoc.charges[_c].chargevariablename == "WinterOffPeakFuelDemandCharges" || rtoc.charges[_c].chargevariablename == "WinterOffPeakWaterDemandCharges")
                                    {
                                        // Winter OffPeak demand goes to 2 × 5 + 2 = 12.
                                        alltariff[_loop].simpledemand.simpleelectric[12] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpledemand.simpleelectric[12] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "WinterMidPeakDemandCharges" || rtoc.charges[_c].chargevariablename == "WinterMidPeakGasDemandCharges" || rtoc.charges[_c].chargevariablename == "WinterMidPeakFuelDemandCharges" || rtoc.charges[_c].chargevariablename == "WinterMidPeakWaterDemandCharges")
                                    {
                                        // Winter MidPeak demand goes to 2 × 5 + 3 = 13.
                                        alltariff[_loop].simpledemand.simpleelectric[13] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpledemand.simpleelectric[13] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "WinterShoulderDemandCharges" || rtoc.charges[_c].chargevariablename == "WinterShoulderGasDemandCharges" || rtoc.charges[_c].chargevariablename == "WinterShoulderFuelDemandCharges" || rtoc.charges[_c].chargevariablename == "WinterShoulderWaterDemandCharges")
                                    {
                                        // Winter Shoulder demand goes to 2 × 5 + 4 = 14.
                                        alltariff[_loop].simpledemand.simpleelectric[14] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpledemand.simpleelectric[14] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "SpringTotalDemandCharges" || rtoc.charges[_c].chargevariablename == "SpringTotalGasDemandCharges" || rtoc.charges[_c].chargevariablename == "SpringTotalFuelDemandCharges" || rtoc.charges[_c].chargevariablename == "SpringTotalWaterDemandCharges")
                                    {
                                        // Spring Total demand goes to 3 × 5 + 0 = 15.
                                        alltariff[_loop].simpledemand.simpleelectric[15] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpledemand.simpleelectric[15] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "SpringPeakDemandCharges" || rtoc.charges[_c].chargevariablename == "SpringPeakGasDemandCharges" || rtoc.charges[_c].chargevariablename == "SpringPeakFuelDemandCharges" || rtoc.charges[_c].chargevariablename == "SpringPeakWaterDemandCharges")
                                    {
                                        alltariff[_loop].simpledemand.simpleelectric[16] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpledemand.simpleelectric[16] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "SpringOffPeakDemandCharges" || rtoc.charges[_c].chargevariablename == "SpringOffPeakGasDemandCharges" || rtoc.charges[_c].chargevariablename == "SpringOffPeakFuelDemandCharges" || rtoc.charges[_c].chargevariablename == "SpringOffPeakWaterDemandCharges")
                                    {
                                        // Spring OffPeak demand goes to 3 × 5 + 2 = 17.
                                        alltariff[_loop].simpledemand.simpleelectric[17] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpledemand.simpleelectric[17] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "SpringMidPeakDemandCharges" || rtoc.charges[_c].chargevariablename == "SpringMidPeakGasDemandCharges" || rtoc.charges[_c].chargevariablename == "SpringMidPeakFuelDemandCharges" || rtoc.charges[_c].chargevariablename == "SpringMidPeakWaterDemandCharges")
                                    {
                                        // Spring MidPeak demand goes to 3 × 5 + 3 = 18.
                                        alltariff[_loop].simpledemand.simpleelectric[18] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpledemand.simpleelectric[18] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "SpringShoulderDemandCharges" || rtoc.charges[_c].chargevariablename == "SpringShoulderGasDemandCharges" || rtoc.charges[_c].chargevariablename == "SpringShoulderFuelDemandCharges" || rtoc.charges[_c].chargevariablename == "SpringShoulderWaterDemandCharges")
                                    {
                                        // Spring Shoulder demand goes to 3 × 5 + 4 = 19.
                                        alltariff[_loop].simpledemand.simpleelectric[19] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpledemand.simpleelectric[19] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "AutumnTotalDemandCharges" || rtoc.charges[_c].chargevariablename == "AutumnTotalGasDemandCharges" || rtoc.charges[_c].chargevariablename == "AutumnTotalFuelDemandCharges" || rtoc.charges[_c].chargevariablename == "AutumnTotalWaterDemandCharges")
                                    {
                                        // Autumn Total demand goes to 4 × 5 + 0 = 20.
                                        alltariff[_loop].simpledemand.simpleelectric[20] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpledemand.simpleelectric[20] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "AutumnPeakDemandCharges" || rtoc.charges[_c].chargevariablename == "AutumnPeakGasDemandCharges" || rtoc.charges[_c].chargevariablename == "AutumnPeakFuelDemandCharges" || rtoc.charges[_c].chargevariablename == "AutumnPeakWaterDemandCharges")
                                    {
                                        // Autumn Peak demand goes to 4 × 5 + 1 = 21.
                                        alltariff[_loop].simpledemand.simpleelectric[21] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpledemand.simpleelectric[21] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "AutumnOffPeakDemandCharges" || rtoc.charges[_c].chargevariablename == "AutumnOffPeakGasDemandCharges" || rtoc.charges[_c].chargevariablename == "AutumnOffPeakFuelDemandCharges" || rtoc.charges[_c].chargevariablename == "AutumnOffPeakWaterDemandCharges")
                                    {
                                        // Autumn OffPeak demand goes to 4 × 5 + 2 = 22.
                                        alltariff[_loop].simpledemand.simpleelectric[22] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpledemand.simpleelectric[22] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "AutumnMidPeakDemandCharges" || rtoc.charges[_c].chargevariablename == "AutumnMidPeakGasDemandCharges" || rtoc.charges[_c].chargevariablename == "AutumnMidPeakFuelDemandCharges" || rtoc.charges[_c].chargevariablename == "AutumnMidPeakWaterDemandCharges")
                                    {
                                        // Autumn MidPeak demand goes to 4 × 5 + 3 = 23.
                                        alltariff[_loop].simpledemand.simpleelectric[23] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpledemand.simpleelectric[23] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "AutumnShoulderDemandCharges" || rtoc.charges[_c].chargevariablename == "AutumnShoulderGasDemandCharges" || rtoc.charges[_c].chargevariablename == "AutumnShoulderFuelDemandCharges" || rtoc.charges[_c].chargevariablename == "AutumnShoulderWaterDemandCharges")
                                    {
                                        // Autumn Shoulder demand goes to 4 × 5 + 4 = 24, the top
                                        // slot, so simpledemand.simpleelectric also needs at least
                                        // 25 entries.
                                        alltariff[_loop].simpledemand.simpleelectric[24] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].simpledemand.simpleelectric[24] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "AdditionalDemandCharge" || rtoc.charges[_c].chargevariablename == "AdditionalGasDemandCharge" || rtoc.charges[_c].chargevariablename == "AdditionalFuelDemandCharge" || rtoc.charges[_c].chargevariablename == "AdditionalWaterDemandCharge")
                                    {
                                        // simple2 on simpledemand takes the additional demand
                                        // charge, and the last matching one in rtoc.charges wins.
                                        alltariff[_loop].simpledemand.simple2 = new EPutilitycostsimplecharge();
                                        // The name is singular here as well,
                                        // AdditionalDemandCharge rather than
                                        // AdditionalDemandCharges. A plural name matches no test
                                        // and is ignored.
                                        alltariff[_loop].simpledemand.simple2 = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                }
                            }
                        }
                        else if (alltariff[_loop].rp.demandratetype == 1)
                        {
                            // Type 1 demand walks rtoc.charges like type 1 consumption, but here
                            // only the four total tests are plain ifs. The else chain hangs off
                            // the water total rather than the peak water test.
                            for (int _c = 0; _c < rtoc.ncharges; _c++)
                            {
                                // This is the same tariff-name filter. Each demand charge that
                                // passes it and matches a period name starts a scan of nvariables
                                // entries.
                                if (alltariff[_loop].rp.tariffname == rtoc.charges[_c].tariffname)
                                {
                                    // Same period indexing as the monthly consumption charges. The
                                    // variable looked up for each charge has a name ending in
                                    // "DemandVariable".
                                    if (rtoc.charges[_c].chargevariablename == "MonthlyTotalDemandCharges")
                                    {
                                        // MonthlyTotalDemandCharges goes to
                                        // variabledemand.variableelectric[0].
                                        alltariff[_loop].variabledemand.variableelectric[0] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variabledemand.variableelectric[0] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        // This looks for MonthlyTotalDemandVariable. As with the
                                        // charge, the electric name has no commodity word.
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyTotalDemandVariable")
                                            {
                                                // This fills variabledemand.monthlycharges[0], kept
                                                // apart from the consumption monthlycharges of the
                                                // same rate.
                                                alltariff[_loop].variabledemand.monthlycharges[0] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    // MonthlyTotalGasDemandCharges also writes index 0 and looks
                                    // for MonthlyTotalGasDemandVariable.
                                    if (rtoc.charges[_c].chargevariablename == "MonthlyTotalGasDemandCharges")
                                    {
                                        alltariff[_loop].variabledemand.variableelectric[0] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variabledemand.variableelectric[0] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyTotalGasDemandVariable")
                                            {
                                                alltariff[_loop].variabledemand.monthlycharges[0] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    // MonthlyTotalFuelDemandCharges also writes index 0 and looks
                                    // for MonthlyTotalFuelDemandVariable.
                                    if (rtoc.charges[_c].chargevariablename == "MonthlyTotalFuelDemandCharges")
                                    {
                                        alltariff[_loop].variabledemand.variableelectric[0] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variabledemand.variableelectric[0] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyTotalFuelDemandVariable")
                                            {
                                                alltariff[_loop].variabledemand.monthlycharges[0] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    // The else chain below is attached to this water test. A water
                                    // total demand charge skips the rest of the chain, and any
                                    // other name walks it.
                                    if (rtoc.charges[_c].chargevariablename == "MonthlyTotalWaterDemandCharges")
                                    {
                                        alltariff[_loop].variabledemand.variableelectric[0] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variabledemand.variableelectric[0] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyTotalWaterDemandVariable")
                                            {
                                                alltariff[_loop].variabledemand.monthlycharges[0] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "MonthlyPeakDemandCharges")
                                    {
                                        // Peak demand is period 1. MonthlyPeakDemandCharges and
                                        // MonthlyPeakDemandVariable fill index 1 of the two
                                        // arrays.
                                        alltariff[_loop].variabledemand.variableelectric[1] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variabledemand.variableelectric[1] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyPeakDemandVariable")
                                            {
                                                alltariff[_loop].variabledemand.monthlycharges[1] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "MonthlyPeakGasDemandCharges")
                                    {
                                        // MonthlyPeakGasDemandCharges fills index 1 and looks for
                                        // MonthlyPeakGasDemandVariable.
                                        alltariff[_loop].variabledemand.variableelectric[1] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variabledemand.variableelectric[1] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyPeakGasDemandVariable")
                                            {
                                                alltariff[_loop].variabledemand.monthlycharges[1] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "MonthlyPeakFuelDemandCharges")
                                    {
                                        // MonthlyPeakFuelDemandCharges fills index 1 and looks for
                                        // MonthlyPeakFuelDemandVariable.
                                        alltariff[_loop].variabledemand.variableelectric[1] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variabledemand.variableelectric[1] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyPeakFuelDemandVariable")
                                            {
                                                alltariff[_loop].variabledemand.monthlycharges[1] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "MonthlyPeakWaterDemandCharges")
                                    {
                                        // MonthlyPeakWaterDemandCharges fills index 1 and looks
                                        // for MonthlyPeakWaterDemandVariable.
                                        alltariff[_loop].variabledemand.variableelectric[1] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variabledemand.variableelectric[1] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyPeakWaterDemandVariable")
                                            {
                                                alltariff[_loop].variabledemand.monthlycharges[1] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "MonthlyOffPeakDemandCharges")
                                    {
                                        // Off-peak demand is period 2, which fills index 2 of
                                        // variableelectric and monthlycharges.
                                        alltariff[_loop].variabledemand.variableelectric[2] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variabledemand.variableelectric[2] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyOffPeakDemandVariable")
                                            {
                                                alltariff[_loop].variabledemand.monthlycharges[2] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "MonthlyOffPeakGasDemandCharges")
                                    {
                                        // MonthlyOffPeakGasDemandCharges fills index 2 and looks
                                        // for MonthlyOffPeakGasDemandVariable.
                                        alltariff[_loop].variabledemand.variableelectric[2] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variabledemand.variableelectric[2] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyOffPeakGasDemandVariable")
                                            {
                                                alltariff[_loop].variabledemand.monthlycharges[2] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "MonthlyOffPeakFuelDemandCharges")
                                    {
                                        // MonthlyOffPeakFuelDemandCharges fills index 2 and looks
                                        // for MonthlyOffPeakFuelDemandVariable.
                                        alltariff[_loop].variabledemand.variableelectric[2] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variabledemand.variableelectric[2] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyOffPeakFuelDemandVariable")
                                            {
                                                alltariff[_loop].variabledemand.monthlycharges[2] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "MonthlyOffPeakWaterDemandCharges")
                                    {
                                        // MonthlyOffPeakWaterDemandCharges fills index 2 and looks
                                        // for MonthlyOffPeakWaterDemandVariable.
                                        alltariff[_loop].variabledemand.variableelectric[2] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variabledemand.variableelectric[2] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyOffPeakWaterDemandVariable")
                                            {
                                                alltariff[_loop].variabledemand.monthlycharges[2] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "MonthlyMidPeakDemandCharges")
                                    {
                                        // Mid-peak demand is period 3, which fills index 3 of both
                                        // arrays.
                                        alltariff[_loop].variabledemand.variableelectric[3] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variabledemand.variableelectric[3] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyMidPeakDemandVariable")
                                            {
                                                alltariff[_loop].variabledemand.monthlycharges[3] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "MonthlyMidPeakGasDemandCharges")
                                    {
                                        // MonthlyMidPeakGasDemandCharges fills index 3 and looks
                                        // for MonthlyMidPeakGasDemandVariable.
                                        alltariff[_loop].variabledemand.variableelectric[3] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variabledemand.variableelectric[3] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyMidPeakGasDemandVariable")
                                            {
                                                alltariff[_loop].variabledemand.monthlycharges[3] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "MonthlyMidPeakFuelDemandCharges")
                                    {
                                        // MonthlyMidPeakFuelDemandCharges fills index 3 and looks
                                        // for MonthlyMidPeakFuelDemandVariable.
                                        alltariff[_loop].variabledemand.variableelectric[3] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variabledemand.variableelectric[3] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyMidPeakFuelDemandVariable")
                                            {
                                                alltariff[_loop].variabledemand.monthlycharges[3] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "MonthlyMidPeakWaterDemandCharges")
                                    {
                                        // MonthlyMidPeakWaterDemandCharges fills index 3 and looks
                                        // for MonthlyMidPeakWaterDemandVariable.
                                        alltariff[_loop].variabledemand.variableelectric[3] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variabledemand.variableelectric[3] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyMidPeakWaterDemandVariable")
                                            {
                                                alltariff[_loop].variabledemand.monthlycharges[3] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "MonthlyShoulderDemandCharges")
                                    {
                                        // Shoulder demand is period 4, the top index, so
                                        // variabledemand's two arrays need at least 5 entries.
                                        alltariff[_loop].variabledemand.variableelectric[4] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variabledemand.variableelectric[4] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyShoulderDemandVariable")
                                            {
                                                alltariff[_loop].variabledemand.monthlycharges[4] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "MonthlyShoulderGasDemandCharges")
                                    {
                                        // MonthlyShoulderGasDemandCharges fills index 4 and looks
                                        // for MonthlyShoulderGasDemandVariable.
                                        alltariff[_loop].variabledemand.variableelectric[4] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variabledemand.variableelectric[4] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyShoulderGasDemandVariable")
                                            {
                                                alltariff[_loop].variabledemand.monthlycharges[4] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "MonthlyShoulderFuelDemandCharges")
                                    {
                                        // MonthlyShoulderFuelDemandCharges fills index 4 and looks
                                        // for MonthlyShoulderFuelDemandVariable.
                                        alltariff[_loop].variabledemand.variableelectric[4] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variabledemand.variableelectric[4] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyShoulderFuelDemandVariable")
                                            {
                                                alltariff[_loop].variabledemand.monthlycharges[4] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "MonthlyShoulderWaterDemandCharges")
                                    {
                                        // MonthlyShoulderWaterDemandCharges fills index 4 and
                                        // looks for MonthlyShoulderWaterDemandVariable.
                                        alltariff[_loop].variabledemand.variableelectric[4] = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variabledemand.variableelectric[4] = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "MonthlyShoulderWaterDemandVariable")
                                            {
                                                alltariff[_loop].variabledemand.monthlycharges[4] = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "AdditionalDemandCharge")
                                    {
                                        // The additional demand charge has no index and no
                                        // variable search. All four commodity names below write
                                        // this one simple2, so the last match in rtoc.charges
                                        // stays.
                                        alltariff[_loop].variabledemand.simple2 = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variabledemand.simple2 = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "AdditionalGasDemandCharge")
                                    {
                                        // AdditionalGasDemandCharge writes variabledemand.simple2.
                                        alltariff[_loop].variabledemand.simple2 = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variabledemand.simple2 = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "AdditionalFuelDemandCharge")
                                    {
                                        // AdditionalFuelDemandCharge writes
                                        // variabledemand.simple2.
                                        alltariff[_loop].variabledemand.simple2 = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variabledemand.simple2 = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    else if (rtoc.charges[_c].chargevariablename == "AdditionalWaterDemandCharge")
                                    {
                                        // AdditionalWaterDemandCharge writes
                                        // variabledemand.simple2.
                                        alltariff[_loop].variabledemand.simple2 = new EPutilitycostsimplecharge();
                                        alltariff[_loop].variabledemand.simple2 = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                }
                            }
                        }
                        else if (alltariff[_loop].rp.demandratetype == 2)
                        {
                            // Only rtoc.blocks entries of this tariff are scanned, and blocks with
                            // unlisted names are ignored.
                            for (int _bc = 0; _bc < rtoc.nblocks; _bc++)
                            {
                                // This uses the same tariff filter on rtoc.blocks as the
                                // consumption block pass. A block-type rate with both consumption
                                // and demand blocks scans rtoc.blocks twice, once for each group.
                                if (alltariff[_loop].rp.tariffname == rtoc.blocks[_bc].tariffname)
                                {
                                    // Same block layout as consumption: index block number − 1,
                                    // with flags and other-source names for blocks 2 and 3 only.
                                    if (rtoc.blocks[_bc].chargevariablename == "BlockAnnualDemand1")
                                    {
                                        // BlockAnnualDemand1 goes to index 0. This test and the
                                        // next three first-block tests are plain ifs, and the else
                                        // chain hangs off BlockAnnualWaterDemand1.
                                        alltariff[_loop].blockdemand.blockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.blockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);

                                    }
                                    // BlockAnnualGasDemand1 goes to blockdemand.blockelectric[0].
                                    if (rtoc.blocks[_bc].chargevariablename == "BlockAnnualGasDemand1")
                                    {

                                        alltariff[_loop].blockdemand.blockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.blockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);

                                    }
                                    // BlockAnnualFuelDemand1 goes to blockdemand.blockelectric[0].
                                    if (rtoc.blocks[_bc].chargevariablename == "BlockAnnualFuelDemand1")
                                    {
                                        alltariff[_loop].blockdemand.blockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.blockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);

                                    }
                                    // The else chain that follows is attached to this water test.
                                    // Any name other than BlockAnnualWaterDemand1 is checked
                                    // against the whole chain, and at most one test matches.
                                    if (rtoc.blocks[_bc].chargevariablename == "BlockAnnualWaterDemand1")
                                    {
                                        alltariff[_loop].blockdemand.blockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.blockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);

                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAnnualDemand2")
                                    {
                                        // BlockAnnualDemand2 goes to blockdemand.blockelectric[1],
                                        // raises annual2 on blockdemand, and sets
                                        // blockvariablenames[0]. These flags belong to blockdemand
                                        // and are apart from the blockconsumption flags with the
                                        // same names.
                                        alltariff[_loop].blockdemand.blockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.blockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.annual2 = true;
                                        alltariff[_loop].blockdemand.blockvariablenames[0] = alltariff[_loop].blockdemand.blockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAnnualGasDemand2")
                                    {
                                        // BlockAnnualGasDemand2 goes to index 1 and raises
                                        // annual2.
                                        alltariff[_loop].blockdemand.blockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.blockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.annual2 = true;
                                        alltariff[_loop].blockdemand.blockvariablenames[0] = alltariff[_loop].blockdemand.blockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAnnualFuelDemand2")
                                    {
                                        // BlockAnnualFuelDemand2 goes to index 1 and raises
                                        // annual2.
                                        alltariff[_loop].blockdemand.blockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.blockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.annual2 = true;
                                        alltariff[_loop].blockdemand.blockvariablenames[0] = alltariff[_loop].blockdemand.blockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAnnualWaterDemand2")
                                    {
                                        // BlockAnnualWaterDemand2 goes to index 1 and raises
                                        // annual2.
                                        alltariff[_loop].blockdemand.blockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.blockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.annual2 = true;
                                        alltariff[_loop].blockdemand.blockvariablenames[0] = alltariff[_loop].blockdemand.blockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAnnualDemand3")
                                    {

                                        // BlockAnnualDemand3 goes to index 2, raises annual3, and
                                        // sets blockvariablenames[1].
                                        alltariff[_loop].blockdemand.blockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.blockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.annual3 = true;
                                        alltariff[_loop].blockdemand.blockvariablenames[1] = alltariff[_loop].blockdemand.blockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAnnualGasDemand3")
                                    {
                                        // BlockAnnualGasDemand3 goes to index 2 and raises
                                        // annual3.
                                        alltariff[_loop].blockdemand.blockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.blockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.annual3 = true;
                                        alltariff[_loop].blockdemand.blockvariablenames[1] = alltariff[_loop].blockdemand.blockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAnnualFuelDemand3")
                                    {
                                        // BlockAnnualFuelDemand3 goes to index 2 and raises
                                        // annual3.
                                        alltariff[_loop].blockdemand.blockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.blockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.annual3 = true;
                                        alltariff[_loop].blockdemand.blockvariablenames[1] = alltariff[_loop].blockdemand.blockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAnnualWaterDemand3")
                                    {
                                        // BlockAnnualWaterDemand3 goes to index 2 and raises
                                        // annual3.
                                        alltariff[_loop].blockdemand.blockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.blockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.annual3 = true;
                                        alltariff[_loop].blockdemand.blockvariablenames[1] = alltariff[_loop].blockdemand.blockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSummerDemand1")
                                    {
                                        // BlockSummerDemand1 goes to
                                        // blockdemand.summerblockelectric[0].
                                        alltariff[_loop].blockdemand.summerblockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.summerblockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSummerGasDemand1")
                                    {
                                        // BlockSummerGasDemand1 goes to summerblockelectric[0].
                                        alltariff[_loop].blockdemand.summerblockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.summerblockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSummerFuelDemand1")
                                    {
                                        // BlockSummerFuelDemand1 goes to summerblockelectric[0].
                                        alltariff[_loop].blockdemand.summerblockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.summerblockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSummerWaterDemand1")
                                    {
                                        // BlockSummerWaterDemand1 goes to summerblockelectric[0].
                                        alltariff[_loop].blockdemand.summerblockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.summerblockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSummerDemand2")
                                    {
                                        // BlockSummerDemand2 goes to summerblockelectric[1],
                                        // raises summer2, and sets summerblockvariablenames[0].
                                        alltariff[_loop].blockdemand.summerblockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.summerblockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.summer2 = true;
                                        alltariff[_loop].blockdemand.summerblockvariablenames[0] = alltariff[_loop].blockdemand.summerblockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSummerGasDemand2")
                                    {
                                        // BlockSummerGasDemand2 goes to index 1 and raises
                                        // summer2.
                                        alltariff[_loop].blockdemand.summerblockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.summerblockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.summer2 = true;
                                        alltariff[_loop].blockdemand.summerblockvariablenames[0] = alltariff[_loop].blockdemand.summerblockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSummerFuelDemand2")
                                    {
                                        // BlockSummerFuelDemand2 goes to index 1 and raises
                                        // summer2.
                                        alltariff[_loop].blockdemand.summerblockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.summerblockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.summer2 = true;
                                        alltariff[_loop].blockdemand.summerblockvariablenames[0] = alltariff[_loop].blockdemand.summerblockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSummerWaterDemand2")
                                    {
                                        // BlockSummerWaterDemand2 goes to index 1 and raises
                                        // summer2.
                                        alltariff[_loop].blockdemand.summerblockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.summerblockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.summer2 = true;
                                        alltariff[_loop].blockdemand.summerblockvariablenames[0] = alltariff[_loop].blockdemand.summerblockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSummerDemand3")
                                    {
                                        // BlockSummerDemand3 goes to summerblockelectric[2],
                                        // raises summer3, and sets summerblockvariablenames[1].
                                        alltariff[_loop].blockdemand.summerblockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.summerblockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.summer3 = true;
                                        alltariff[_loop].blockdemand.summerblockvariablenames[1] = alltariff[_loop].blockdemand.summerblockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSummerGasDemand3")
                                    {
                                        // BlockSummerGasDemand3 goes to index 2 and raises
                                        // summer3.
                                        alltariff[_loop].blockdemand.summerblockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.summerblockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.summer3 = true;
                                        alltariff[_loop].blockdemand.summerblockvariablenames[1] = alltariff[_loop].blockdemand.summerblockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSummerFuelDemand3")
                                    {
                                        // BlockSummerFuelDemand3 goes to index 2 and raises
                                        // summer3.
                                        alltariff[_loop].blockdemand.summerblockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.summerblockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.summer3 = true;
                                        alltariff[_loop].blockdemand.summerblockvariablenames[1] = alltariff[_loop].blockdemand.summerblockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSummerWaterDemand3")
                                    {
                                        // BlockSummerWaterDemand3 goes to index 2 and raises
                                        // summer3.
                                        alltariff[_loop].blockdemand.summerblockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.summerblockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.summer3 = true;
                                        alltariff[_loop].blockdemand.summerblockvariablenames[1] = alltariff[_loop].blockdemand.summerblockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockWinterDemand1")
                                    {
                                        // BlockWinterDemand1 goes to winterblockelectric[0].
                                        alltariff[_loop].blockdemand.winterblockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.winterblockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockWinterGasDemand1")
                                    {
                                        // BlockWinterGasDemand1 goes to winterblockelectric[0].
                                        alltariff[_loop].blockdemand.winterblockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.winterblockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockWinterFuelDemand1")
                                    {
                                        // BlockWinterFuelDemand1 goes to winterblockelectric[0].
                                        alltariff[_loop].blockdemand.winterblockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.winterblockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockWinterWaterDemand1")
                                    {
                                        // BlockWinterWaterDemand1 goes to winterblockelectric[0].
                                        alltariff[_loop].blockdemand.winterblockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.winterblockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockWinterDemand2")
                                    {
                                        // BlockWinterDemand2 goes to winterblockelectric[1],
                                        // raises winter2, and sets winterblockvariablenames[0].
                                        alltariff[_loop].blockdemand.winterblockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.winterblockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.winter2 = true;
                                        alltariff[_loop].blockdemand.winterblockvariablenames[0] = alltariff[_loop].blockdemand.winterblockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockWinterGasDemand2")
                                    {
                                        // BlockWinterGasDemand2 goes to index 1 and raises
                                        // winter2.
                                        alltariff[_loop].blockdemand.winterblockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.winterblockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.winter2 = true;
                                        alltariff[_loop].blockdemand.winterblockvariablenames[0] = alltariff[_loop].blockdemand.winterblockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockWinterFuelDemand2")
                                    {
                                        // BlockWinterFuelDemand2 goes to index 1 and raises
                                        // winter2.
                                        alltariff[_loop].blockdemand.winterblockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.winterblockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.winter2 = true;
                                        alltariff[_loop].blockdemand.winterblockvariablenames[0] = alltariff[_loop].blockdemand.winterblockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockWinterWaterDemand2")
                                    {
                                        // BlockWinterWaterDemand2 goes to index 1 and raises
                                        // winter2.
                                        alltariff[_loop].blockdemand.winterblockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.winterblockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.winter2 = true;
                                        alltariff[_loop].blockdemand.winterblockvariablenames[0] = alltariff[_loop].blockdemand.winterblockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockWinterDemand3")
                                    {
                                        // BlockWinterDemand3 goes to winterblockelectric[2],
                                        // raises winter3, and sets winterblockvariablenames[1].
                                        alltariff[_loop].blockdemand.winterblockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.winterblockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.winter3 = true;
                                        alltariff[_loop].blockdemand.winterblockvariablenames[1] = alltariff[_loop].blockdemand.winterblockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockWinterGasDemand3")
                                    {
                                        // BlockWinterGasDemand3 goes to index 2 and raises
                                        // winter3.
                                        alltariff[_loop].blockdemand.winterblockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.winterblockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.winter3 = true;
                                        alltariff[_loop].blockdemand.winterblockvariablenames[1] = alltariff[_loop].blockdemand.winterblockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockWinterFuelDemand3")
                                    {
                                        // BlockWinterFuelDemand3 goes to index 2 and raises
                                        // winter3.
                                        alltariff[_loop].blockdemand.winterblockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.winterblockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.winter3 = true;
                                        alltariff[_loop].blockdemand.winterblockvariablenames[1] = alltariff[_loop].blockdemand.winterblockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockWinterWaterDemand3")
                                    {
                                        // BlockWinterWaterDemand3 goes to index 2 and raises
                                        // winter3.
                                        alltariff[_loop].blockdemand.winterblockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.winterblockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.winter3 = true;
                                        alltariff[_loop].blockdemand.winterblockvariablenames[1] = alltariff[_loop].blockdemand.winterblockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSpringDemand1")
                                    {
                                        // BlockSpringDemand1 goes to springblockelectric[0].
                                        alltariff[_loop].blockdemand.springblockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.springblockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSpringGasDemand1")
                                    {
                                        // BlockSpringGasDemand1 goes to springblockelectric[0].
                                        alltariff[_loop].blockdemand.springblockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.springblockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSpringFuelDemand1")
                                    {
                                        // BlockSpringFuelDemand1 goes to springblockelectric[0].
                                        alltariff[_loop].blockdemand.springblockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.springblockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSpringWaterDemand1")
                                    {
                                        // BlockSpringWaterDemand1 goes to springblockelectric[0].
                                        alltariff[_loop].blockdemand.springblockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.springblockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSpringDemand2")
                                    {
                                        // BlockSpringDemand2 goes to springblockelectric[1],
                                        // raises spring2, and sets springblockvariablenames[0].
                                        alltariff[_loop].blockdemand.springblockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.springblockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.spring2 = true;
                                        alltariff[_loop].blockdemand.springblockvariablenames[0] = alltariff[_loop].blockdemand.springblockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSpringGasDemand2")
                                    {
                                        // BlockSpringGasDemand2 goes to index 1 and raises
                                        // spring2.
                                        alltariff[_loop].blockdemand.springblockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.springblockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.spring2 = true;
                                        alltariff[_loop].blockdemand.springblockvariablenames[0] = alltariff[_loop].blockdemand.springblockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSpringFuelDemand2")
                                    {
                                        // BlockSpringFuelDemand2 goes to index 1 and raises
                                        // spring2.
                                        alltariff[_loop].blockdemand.springblockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.springblockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.spring2 = true;
                                        alltariff[_loop].blockdemand.springblockvariablenames[0] = alltariff[_loop].blockdemand.springblockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSpringWaterDemand2")
                                    {
                                        // BlockSpringWaterDemand2 goes to index 1 and raises
                                        // spring2.
                                        alltariff[_loop].blockdemand.springblockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.springblockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.spring2 = true;
                                        alltariff[_loop].blockdemand.springblockvariablenames[0] = alltariff[_loop].blockdemand.springblockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSpringDemand3")
                                    {
                                        // BlockSpringDemand3 goes to springblockelectric[2],
                                        // raises spring3, and sets springblockvariablenames[1].
                                        alltariff[_loop].blockdemand.springblockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.springblockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.spring3 = true;
                                        alltariff[_loop].blockdemand.springblockvariablenames[1] = alltariff[_loop].blockdemand.springblockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSpringGasDemand3")
                                    {
                                        // BlockSpringGasDemand3 goes to index 2 and raises
                                        // spring3.
                                        alltariff[_loop].blockdemand.springblockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.springblockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.spring3 = true;
                                        alltariff[_loop].blockdemand.springblockvariablenames[1] = alltariff[_loop].blockdemand.springblockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSpringFuelDemand3")
                                    {
                                        // BlockSpringFuelDemand3 goes to index 2 and raises
                                        // spring3.
                                        alltariff[_loop].blockdemand.springblockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.springblockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.spring3 = true;
                                        alltariff[_loop].blockdemand.springblockvariablenames[1] = alltariff[_loop].blockdemand.springblockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockSpringWaterDemand3")
                                    {
                                        // BlockSpringWaterDemand3 goes to index 2 and raises
                                        // spring3.
                                        alltariff[_loop].blockdemand.springblockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.springblockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.spring3 = true;
                                        alltariff[_loop].blockdemand.springblockvariablenames[1] = alltariff[_loop].blockdemand.springblockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAutumnDemand1")
                                    {
                                        // BlockAutumnDemand1 goes to autumnblockelectric[0].
                                        alltariff[_loop].blockdemand.autumnblockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.autumnblockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAutumnGasDemand1")
                                    {
                                        // BlockAutumnGasDemand1 goes to autumnblockelectric[0].
                                        alltariff[_loop].blockdemand.autumnblockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.autumnblockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAutumnFuelDemand1")
                                    {
                                        // BlockAutumnFuelDemand1 goes to autumnblockelectric[0].
                                        alltariff[_loop].blockdemand.autumnblockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.autumnblockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAutumnWaterDemand1")
                                    {
                                        // BlockAutumnWaterDemand1 goes to autumnblockelectric[0].
                                        alltariff[_loop].blockdemand.autumnblockelectric[0] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.autumnblockelectric[0] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAutumnDemand2")
                                    {
                                        // BlockAutumnDemand2 goes to autumnblockelectric[1],
                                        // raises autumn2, and sets autumnblockvariablenames[0].
                                        alltariff[_loop].blockdemand.autumnblockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.autumnblockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.autumn2 = true;
                                        alltariff[_loop].blockdemand.autumnblockvariablenames[0] = alltariff[_loop].blockdemand.autumnblockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAutumnGasDemand2")
                                    {
                                        // BlockAutumnGasDemand2 goes to index 1 and raises
                                        // autumn2.
                                        alltariff[_loop].blockdemand.autumnblockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.autumnblockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.autumn2 = true;
                                        alltariff[_loop].blockdemand.autumnblockvariablenames[0] = alltariff[_loop].blockdemand.autumnblockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAutumnFuelDemand2")
                                    {
                                        // BlockAutumnFuelDemand2 goes to index 1 and raises
                                        // autumn2.
                                        alltariff[_loop].blockdemand.autumnblockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.autumnblockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.autumn2 = true;
                                        alltariff[_loop].blockdemand.autumnblockvariablenames[0] = alltariff[_loop].blockdemand.autumnblockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAutumnWaterDemand2")
                                    {
                                        // BlockAutumnWaterDemand2 goes to index 1 and raises
                                        // autumn2.
                                        alltariff[_loop].blockdemand.autumnblockelectric[1] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.autumnblockelectric[1] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.autumn2 = true;
                                        alltariff[_loop].blockdemand.autumnblockvariablenames[0] = alltariff[_loop].blockdemand.autumnblockelectric[1].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAutumnDemand3")
                                    {
                                        // BlockAutumnDemand3 goes to autumnblockelectric[2],
                                        // raises autumn3, and sets autumnblockvariablenames[1].
                                        alltariff[_loop].blockdemand.autumnblockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.autumnblockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.autumn3 = true;
                                        alltariff[_loop].blockdemand.autumnblockvariablenames[1] = alltariff[_loop].blockdemand.autumnblockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAutumnGasDemand3")
                                    {
                                        // BlockAutumnGasDemand3 goes to index 2 and raises
                                        // autumn3.
                                        alltariff[_loop].blockdemand.autumnblockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.autumnblockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.autumn3 = true;
                                        alltariff[_loop].blockdemand.autumnblockvariablenames[1] = alltariff[_loop].blockdemand.autumnblockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAutumnFuelDemand3")
                                    {
                                        // BlockAutumnFuelDemand3 goes to index 2 and raises
                                        // autumn3.
                                        alltariff[_loop].blockdemand.autumnblockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.autumnblockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.autumn3 = true;
                                        alltariff[_loop].blockdemand.autumnblockvariablenames[1] = alltariff[_loop].blockdemand.autumnblockelectric[2].othersourcevariable;
                                    }
                                    else if (rtoc.blocks[_bc].chargevariablename == "BlockAutumnWaterDemand3")
                                    {
                                        // BlockAutumnWaterDemand3 is the last name in the chain.
                                        // It goes to index 2 and raises autumn3.
                                        alltariff[_loop].blockdemand.autumnblockelectric[2] = new EPutilitycostblockcharge();
                                        alltariff[_loop].blockdemand.autumnblockelectric[2] = _equateclass.equateblockrate(rtoc.blocks[_bc]);
                                        alltariff[_loop].blockdemand.autumn3 = true;
                                        alltariff[_loop].blockdemand.autumnblockvariablenames[1] = alltariff[_loop].blockdemand.autumnblockelectric[2].othersourcevariable;
                                    }
                                }
                            }
                            // As for consumption blocks, the additional demand charge comes from
                            // rtoc.charges and is read after the block pass.
                            for (int _c = 0; _c < rtoc.ncharges; _c++)
                            {
                                // This reads rtoc.charges again with the tariff filter, after all
                                // demand blocks of this tariff have been placed.
                                if (alltariff[_loop].rp.tariffname == rtoc.charges[_c].tariffname)
                                {
                                    // Only the four additional demand names are taken. The
                                    // additional consumption charges, whose names lack Demand, do
                                    // not match here, so the two simple2 fields stay apart.
                                    if (rtoc.charges[_c].chargevariablename == "AdditionalDemandCharge")
                                    {
                                        alltariff[_loop].blockdemand.simple2 = new EPutilitycostsimplecharge();
                                        alltariff[_loop].blockdemand.simple2 = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    // AdditionalGasDemandCharge writes blockdemand.simple2.
                                    if (rtoc.charges[_c].chargevariablename == "AdditionalGasDemandCharge")
                                    {
                                        alltariff[_loop].blockdemand.simple2 = new EPutilitycostsimplecharge();
                                        alltariff[_loop].blockdemand.simple2 = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    // AdditionalFuelDemandCharge writes blockdemand.simple2.
                                    if (rtoc.charges[_c].chargevariablename == "AdditionalFuelDemandCharge")
                                    {
                                        alltariff[_loop].blockdemand.simple2 = new EPutilitycostsimplecharge();
                                        alltariff[_loop].blockdemand.simple2 = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                    // AdditionalWaterDemandCharge writes blockdemand.simple2.
                                    if (rtoc.charges[_c].chargevariablename == "AdditionalWaterDemandCharge")
                                    {
                                        alltariff[_loop].blockdemand.simple2 = new EPutilitycostsimplecharge();
                                        alltariff[_loop].blockdemand.simple2 = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    }
                                }
                            }
                        }
                        // This ratchet lookup sits inside the demand block, so a rate with
                        // demandratchet set still gets no ratchet unless usagecharges[1] is also
                        // true. It runs for every demandratetype, including values other than 0, 1
                        // and 2 that fill no demand charges.
                        if (alltariff[_loop].rp.demandratchet)
                        {
                            // This scans all nratchets entries of rtoc.ratchets. A rate with
                            // demandratchet set but no ratchet under its tariff keeps
                            // demandratchet.ratchet as it was before the search.
                            for (int _r = 0; _r < rtoc.nratchets; _r++)
                            {
                                // Ratchets are filtered on tariff name alone. No charge-variable
                                // name is tested, so any ratchet of this tariff is taken.
                                if (rtoc.ratchets[_r].tariffname == alltariff[_loop].rp.tariffname)
                                {
                                    // Every ratchet with this tariff name is copied in turn, so
                                    // with more than one the last in rtoc.ratchets ends up in
                                    // ratchet. The monthly multiplier and offset below are written
                                    // only when the ratchet just copied asks for them. A value
                                    // loaded for an earlier ratchet of the same tariff can
                                    // therefore remain next to a later ratchet that uses fixed
                                    // values.
                                    alltariff[_loop].demandratchet.ratchet = _equateclass.equateratchet(rtoc.ratchets[_r]);
                                    // The variable name comes from the ratchet record just copied,
                                    // so these tests must follow the copy.
                                    if (alltariff[_loop].demandratchet.ratchet.variablemultiplier)
                                    {
                                        // This scans nvariables entries for each matching ratchet
                                        // whose variablemultiplier is set.
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            // Matches on tariff name and on the name the ratchet
                                            // gives. If no variable matches, monthlymultiplier
                                            // keeps what it held before.
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == alltariff[_loop].demandratchet.ratchet.variablemultipliername)
                                            {
                                                // This stores what equatevariable returns for the
                                                // variable named by variablemultipliername under
                                                // this tariff.
                                                alltariff[_loop].demandratchet.monthlymultiplier = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                    // This is tested apart from the multiplier, so a ratchet can
                                    // take its multiplier, its offset, both or neither from
                                    // variables.
                                    if (alltariff[_loop].demandratchet.ratchet.variableoffset)
                                    {
                                        // This scans nvariables entries for each matching ratchet
                                        // whose variableoffset is set.
                                        for (int _v = 0; _v < rtoc.nvariables; _v++)
                                        {
                                            // Same rule as the multiplier. If no variable matches
                                            // the offset name, monthlyoffset keeps its earlier
                                            // value.
                                            if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == alltariff[_loop].demandratchet.ratchet.variabloffsetname)
                                            {
                                                // The name searched for comes from the ratchet field
                                                // variabloffsetname, and the result goes to
                                                // monthlyoffset.
                                                alltariff[_loop].demandratchet.monthlyoffset = _equateclass.equatevariable(rtoc.variables[_v]);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Taxes are read only when usagecharges[5] is set. Indexes 2 to 4 of
                    // usagecharges are not read by this method.
                    if (alltariff[_loop].rp.usagecharges[5])
                    {
                        // taxratetype 0 takes one "AnnualUtilityTax" charge into simpletaxes. Type
                        // 1 takes "VariableTaxRate" into variabletaxes, with "VariableTaxVariable"
                        // as its monthly values. Any other value fills no tax.
                        if (alltariff[_loop].rp.taxratetype == 0)
                        {
                            // Type 0 taxes scan all ncharges entries for each rate.
                            for (int _c = 0; _c < rtoc.ncharges; _c++)
                            {
                                // The tariff and the fixed name AnnualUtilityTax are tested
                                // together, so every other charge of this tariff is skipped here.
                                if (alltariff[_loop].rp.tariffname == rtoc.charges[_c].tariffname && rtoc.charges[_c].chargevariablename == "AnnualUtilityTax")
                                {
                                    // simpletaxes sits directly on the tariff, not in a nested
                                    // group. The last "AnnualUtilityTax" for this tariff wins.
                                    alltariff[_loop].simpletaxes = new EPutilitycostsimplecharge();
                                    // This stores what equatesimplerate returns for the tax
                                    // charge.
                                    alltariff[_loop].simpletaxes = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                }
                            }
                        }
                        else if (alltariff[_loop].rp.taxratetype == 1)
                        {
                            // Type 1 taxes also scan all ncharges entries for each rate.
                            for (int _c = 0; _c < rtoc.ncharges; _c++)
                            {
                                // This tests for VariableTaxRate. With several such charges under
                                // one tariff, each one starts its own variable scan and overwrites
                                // the last.
                                if (alltariff[_loop].rp.tariffname == rtoc.charges[_c].tariffname && rtoc.charges[_c].chargevariablename == "VariableTaxRate")
                                {
                                    // Here variableelectric and monthlycharges are single records,
                                    // not the period-indexed arrays used by the consumption and
                                    // demand groups.
                                    alltariff[_loop].variabletaxes.variableelectric = new EPutilitycostsimplecharge();
                                    // This stores what equatesimplerate returns for the tax rate
                                    // charge.
                                    alltariff[_loop].variabletaxes.variableelectric = _equateclass.equatesimplerate(rtoc.charges[_c]);
                                    // This looks for the fixed name VariableTaxVariable under this
                                    // tariff, nvariables steps for each matching tax charge.
                                    for (int _v = 0; _v < rtoc.nvariables; _v++)
                                    {
                                        if (rtoc.variables[_v].tariffname == alltariff[_loop].rp.tariffname && rtoc.variables[_v].name == "VariableTaxVariable")
                                        {
                                            // If this tariff has no "VariableTaxVariable", the
                                            // rate above is still stored and monthlycharges keeps
                                            // its earlier value.
                                            alltariff[_loop].variabletaxes.monthlycharges = _equateclass.equatevariable(rtoc.variables[_v]);
                                        }
                                    }
                                }
                            }
                        }

                    }


                }
            }
    }

}
