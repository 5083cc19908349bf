/*
 * Copies sizing results into a PerformanceValues collection under report dictionary keys. The
 * results cover filter banks, energy-recovery filters, the air mixer, sound attenuators and
 * refrigerant piping. Each private static helper takes that collection plus one module's output,
 * returns early when the output is absent, and otherwise adds entries; nothing is returned, so the
 * shared collection is the only state they touch. The filter helpers follow one pattern:
 * bank-level velocity, rating and type, dimensions from the first filter set, and a second set's
 * dimensions when the bank has exactly two sets. In the final-filter and mixed-air-coil helpers
 * the main bank is written before the prefilter, so the main bank's velocity and total quantity
 * take precedence.
 */
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Domain.Method
{
    public partial class PerformanceValuesManager
    {
        /// <summary>
        /// Writes the final filter section: main bank, then prefilter bank, then the module's
        /// filter pressure drop. A bank is skipped when it is null or has no filter sets, which
        /// also keeps the First() calls below off an empty list.
        /// </summary>
        private static void AddFinalFilterValues(PerformanceValues values, ModuleFilterOutput moduleFinalFilter)
        {
            if (moduleFinalFilter == null) { return; }

            if (moduleFinalFilter.MainFilter != null && moduleFinalFilter.MainFilter.FilterSets.Count > 0)
            {
                FilterBankOutput bank = moduleFinalFilter.MainFilter;
                // The first set supplies the depth reported for the whole bank, as well as the
                // set-1 quantity and size.
                FilterOutput filterSet1 = bank.FilterSets.First();

                values.Add(ReportDictionaryUnitInformation.UnitFinalFilterVelocity, bank.Velocity_fpm);
                // The total sums every set, while the per-set keys cover only sets 1 and 2. For
                // sets with quantities 4 and 2, this writes 6 here, 4 for set 1 and 2 for set 2.
                values.Add(ReportDictionaryUnitInformation.UnitFinalFilterQuantity, bank.FilterSets.Sum(f => f.Quantity));
                values.Add(ReportDictionaryUnitInformation.UnitFinalMainFilterEfficiencyRating, bank.DisplayRating);
                values.Add(ReportDictionaryUnitInformation.UnitFinalMainFilterType, bank.DisplayType);
                values.Add(ReportDictionaryUnitInformation.UnitFinalMainFilterDepth, filterSet1.Depth_in);
                values.Add(ReportDictionaryUnitInformation.UnitFinalMainFilter1Quantity, filterSet1.Quantity);
                // The width key is filled from the set's Length_in.
                values.Add(ReportDictionaryUnitInformation.UnitFinalMainFilter1Width, filterSet1.Length_in);
                values.Add(ReportDictionaryUnitInformation.UnitFinalMainFilter1Height, filterSet1.Height_in);

                // Set 2 is detailed only when the bank has exactly two sets. With one set, or with
                // three or more, only set 1 gets per-set keys, though the total above still counts
                // all of them.
                if (moduleFinalFilter.MainFilter.FilterSets.Count == 2)
                {
                    FilterOutput frontFilterSet2 = bank.FilterSets[1];

                    values.Add(ReportDictionaryUnitInformation.UnitFinalMainFilter2Quantity, frontFilterSet2.Quantity);
                    values.Add(ReportDictionaryUnitInformation.UnitFinalMainFilter2Width, frontFilterSet2.Length_in);
                    values.Add(ReportDictionaryUnitInformation.UnitFinalMainFilter2Height, frontFilterSet2.Height_in);
                }
            }

            // The prefilter bank is read the same way as the main bank, but its rating, type and
            // sizes go under the PreFilter keys.
            if (moduleFinalFilter.PreFilter != null && moduleFinalFilter.PreFilter.FilterSets.Count > 0)
            {
                FilterBankOutput bank = moduleFinalFilter.PreFilter;
                FilterOutput filterSet1 = bank.FilterSets.First();

                // The velocity and total-quantity keys are shared by both banks, so the prefilter
                // supplies them only when the main bank did not. With a 450 fpm main bank and a
                // 500 fpm prefilter, the report shows 450. The check depends on the main-bank
                // block running first.
                if (!values.ContainsKey(ReportDictionaryUnitInformation.UnitFinalFilterVelocity)) 
                {
                    values.Add(ReportDictionaryUnitInformation.UnitFinalFilterVelocity, bank.Velocity_fpm);
                    values.Add(ReportDictionaryUnitInformation.UnitFinalFilterQuantity, bank.FilterSets.Sum(f => f.Quantity));
                }

                values.Add(ReportDictionaryUnitInformation.UnitFinalPreFilterEfficiencyRating, bank.DisplayRating);
                values.Add(ReportDictionaryUnitInformation.UnitFinalPreFilterType, bank.DisplayType);
                values.Add(ReportDictionaryUnitInformation.UnitFinalPreFilterDepth, filterSet1.Depth_in);
                values.Add(ReportDictionaryUnitInformation.UnitFinalPreFilter1Quantity, filterSet1.Quantity);
                values.Add(ReportDictionaryUnitInformation.UnitFinalPreFilter1Width, filterSet1.Length_in);
                values.Add(ReportDictionaryUnitInformation.UnitFinalPreFilter1Height, filterSet1.Height_in);

                if (moduleFinalFilter.PreFilter.FilterSets.Count == 2)
                {
                    FilterOutput frontFilterSet2 = bank.FilterSets[1];

                    values.Add(ReportDictionaryUnitInformation.UnitFinalPreFilter2Quantity, frontFilterSet2.Quantity);
                    values.Add(ReportDictionaryUnitInformation.UnitFinalPreFilter2Width, frontFilterSet2.Length_in);
                    values.Add(ReportDictionaryUnitInformation.UnitFinalPreFilter2Height, frontFilterSet2.Height_in);
                }
            }

            // This is added whenever the module exists, even if neither bank had filter sets; in
            // that case the pressure drop appears without any filter detail.
            values.Add(ReportDictionaryStaticPressure.UnitFinalFilterPressureDrop, moduleFinalFilter.PressureDropFilters_inwg);
        }

        /// <summary>
        /// Writes the exhaust-air and outside-air filter banks of the energy recovery module under
        /// separate key sets. Unlike the final and mixed-air helpers, each bank writes its own
        /// velocity, and no total quantity or pressure drop is added.
        /// </summary>
        private static void AddErvFilterValues(PerformanceValues values, ModuleEnergyRecoveryOutput erv)
        {
            // The null-conditional reads make a null erv yield null for both banks. A missing
            // module therefore also returns here, and the dereferences below are reached only with
            // a non-null erv.
            if (erv?.ExhaustAirFilterBank is null
                && erv?.OutsideAirFilterBank is null)
            {
                return;
            }

            // Each bank is still checked on its own, since only one of the two may be present, or
            // a present bank may have no sets.
            if (erv.ExhaustAirFilterBank != null && erv.ExhaustAirFilterBank.FilterSets.Count > 0)
            {
                FilterBankOutput bank = erv.ExhaustAirFilterBank;
                FilterOutput filterSet1 = bank.FilterSets.First();

                values.Add(ReportDictionaryUnitInformation.EnergyRecoveryExhaustFilterVelocity, bank.Velocity_fpm);
                values.Add(ReportDictionaryUnitInformation.EnergyRecoveryExhaustFilterEfficiencyRating, bank.DisplayRating);
                values.Add(ReportDictionaryUnitInformation.EnergyRecoveryExhaustFilterType, bank.DisplayType);
                values.Add(ReportDictionaryUnitInformation.EnergyRecoveryExhaustFilterDepth, filterSet1.Depth_in);
                values.Add(ReportDictionaryUnitInformation.EnergyRecoveryExhaustFilter1Width, filterSet1.Length_in);
                values.Add(ReportDictionaryUnitInformation.EnergyRecoveryExhaustFilter1Height, filterSet1.Height_in);
                values.Add(ReportDictionaryUnitInformation.EnergyRecoveryExhaustFilter1Quantity, filterSet1.Quantity);

                // This follows the same exactly-two rule as the other filters: a second set is
                // written only when the count is 2.
                if (erv.ExhaustAirFilterBank.FilterSets.Count == 2)
                {
                    FilterOutput exhaustAirFilterSet2 = erv.ExhaustAirFilterBank.FilterSets[1];

                    values.Add(ReportDictionaryUnitInformation.EnergyRecoveryExhaustFilter2Width, exhaustAirFilterSet2.Length_in);
                    values.Add(ReportDictionaryUnitInformation.EnergyRecoveryExhaustFilter2Height, exhaustAirFilterSet2.Height_in);
                    values.Add(ReportDictionaryUnitInformation.EnergyRecoveryExhaustFilter2Quantity, exhaustAirFilterSet2.Quantity);
                }
            }

            // The outside-air bank mirrors the exhaust-air block, with its own velocity, rating,
            // type and per-set keys.
            if (erv.OutsideAirFilterBank != null && erv.OutsideAirFilterBank.FilterSets.Count > 0)
            {
                FilterBankOutput bank = erv.OutsideAirFilterBank;
                FilterOutput filterSet1 = bank.FilterSets.First();

                values.Add(ReportDictionaryUnitInformation.EnergyRecoveryOutsideFilterVelocity, bank.Velocity_fpm);
                values.Add(ReportDictionaryUnitInformation.EnergyRecoveryOutsideFilterEfficiencyRating, bank.DisplayRating);
                values.Add(ReportDictionaryUnitInformation.EnergyRecoveryOutsideFilterType, bank.DisplayType);
                values.Add(ReportDictionaryUnitInformation.EnergyRecoveryOutsideFilterDepth, filterSet1.Depth_in);
                values.Add(ReportDictionaryUnitInformation.EnergyRecoveryOutsideFilter1Width, filterSet1.Length_in);
                values.Add(ReportDictionaryUnitInformation.EnergyRecoveryOutsideFilter1Height, filterSet1.Height_in);
                values.Add(ReportDictionaryUnitInformation.EnergyRecoveryOutsideFilter1Quantity, filterSet1.Quantity);

                if (erv.OutsideAirFilterBank.FilterSets.Count == 2)
                {
                    FilterOutput outsideAirFilterSet2 = erv.OutsideAirFilterBank.FilterSets[1];

                    values.Add(ReportDictionaryUnitInformation.EnergyRecoveryOutsideFilter2Width, outsideAirFilterSet2.Length_in);
                    values.Add(ReportDictionaryUnitInformation.EnergyRecoveryOutsideFilter2Height, outsideAirFilterSet2.Height_in);
                    values.Add(ReportDictionaryUnitInformation.EnergyRecoveryOutsideFilter2Quantity, outsideAirFilterSet2.Quantity);
                }
            }
        }

        /// <summary>
        /// Writes the mixed-air coil filter section in the same main-then-prefilter order as the
        /// final filter. Velocity and total quantity go to the UnitFilter keys rather than the
        /// UnitFinalFilter keys, and no pressure drop is written here.
        /// </summary>
        private static void AddMaCoilFilterValues(PerformanceValues values, ModuleFilterOutput moduleFilter)
        {
            if (moduleFilter == null) { return; }

            if (moduleFilter.MainFilter != null && moduleFilter.MainFilter.FilterSets.Count > 0)
            {
                FilterBankOutput bank = moduleFilter.MainFilter;
                FilterOutput filterSet1 = bank.FilterSets.First();

                values.Add(ReportDictionaryUnitInformation.UnitFilterVelocity, bank.Velocity_fpm);
                values.Add(ReportDictionaryUnitInformation.UnitFilterQuantity, bank.FilterSets.Sum(f => f.Quantity));
                values.Add(ReportDictionaryUnitInformation.MixedAirCoilFilterEfficiencyRating, bank.DisplayRating);
                values.Add(ReportDictionaryUnitInformation.MixedAirCoilFilterType, bank.DisplayType);
                values.Add(ReportDictionaryUnitInformation.MixedAirCoilMainFilterDepth, filterSet1.Depth_in);
                values.Add(ReportDictionaryUnitInformation.MixedAirCoilMainFilter1Width, filterSet1.Length_in);
                values.Add(ReportDictionaryUnitInformation.MixedAirCoilMainFilter1Height, filterSet1.Height_in);
                values.Add(ReportDictionaryUnitInformation.MixedAirCoilMainFilter1Quantity, filterSet1.Quantity);

                if (moduleFilter.MainFilter.FilterSets.Count == 2)
                {
                    FilterOutput frontFilterSet2 = moduleFilter.MainFilter.FilterSets[1];

                    values.Add(ReportDictionaryUnitInformation.MixedAirCoilMainFilter2Width, frontFilterSet2.Length_in);
                    values.Add(ReportDictionaryUnitInformation.MixedAirCoilMainFilter2Height, frontFilterSet2.Height_in);
                    values.Add(ReportDictionaryUnitInformation.MixedAirCoilMainFilter2Quantity, frontFilterSet2.Quantity);
                }
            }

            if (moduleFilter.PreFilter != null && moduleFilter.PreFilter.FilterSets.Count > 0)
            {
                FilterBankOutput bank = moduleFilter.PreFilter;
                FilterOutput filterSet1 = bank.FilterSets.First();

                // Falls back to the prefilter's velocity and summed quantity only when the main
                // bank has not already written them. For example, a null main bank and a prefilter
                // with sets of 3 and 3 at 380 fpm gives 380 and 6.
                if (!values.ContainsKey(ReportDictionaryUnitInformation.UnitFilterVelocity))
                {
                    values.Add(ReportDictionaryUnitInformation.UnitFilterVelocity, bank.Velocity_fpm);
                    values.Add(ReportDictionaryUnitInformation.UnitFilterQuantity, bank.FilterSets.Sum(f => f.Quantity));
                }

                values.Add(ReportDictionaryUnitInformation.MixedAirCoilPreFilterEfficiencyRating, bank.DisplayRating);
                values.Add(ReportDictionaryUnitInformation.MixedAirCoilPreFilterType, bank.DisplayType);
                values.Add(ReportDictionaryUnitInformation.MixedAirCoilPreFilterDepth, filterSet1.Depth_in);
                values.Add(ReportDictionaryUnitInformation.MixedAirCoilPreFilter1Width, filterSet1.Length_in);
                values.Add(ReportDictionaryUnitInformation.MixedAirCoilPreFilter1Height, filterSet1.Height_in);
                values.Add(ReportDictionaryUnitInformation.MixedAirCoilPreFilter1Quantity, filterSet1.Quantity);

                if (moduleFilter.PreFilter.FilterSets.Count == 2)
                {
                    FilterOutput frontFilterSet2 = bank.FilterSets[1];

                    values.Add(ReportDictionaryUnitInformation.MixedAirCoilPreFilter2Width, frontFilterSet2.Length_in);
                    values.Add(ReportDictionaryUnitInformation.MixedAirCoilPreFilter2Height, frontFilterSet2.Height_in);
                    values.Add(ReportDictionaryUnitInformation.MixedAirCoilPreFilter2Quantity, frontFilterSet2.Quantity);
                }
            }
        }

        /// <summary>
        /// Writes the outside-air prefilter section from the module's PreFilter only; the module's
        /// MainFilter is not read.
        /// </summary>
        private static void AddOaPreFilterValues(PerformanceValues values, ModuleFilterOutput moduleOaPreFilter)
        {
            // Returns for a missing module or a prefilter with no sets, which also keeps First()
            // below off an empty list.
            if (moduleOaPreFilter == null || moduleOaPreFilter.PreFilter.FilterSets.Count == 0) { return; }

            FilterOutput moduleOaPreFilterSet1 = moduleOaPreFilter.PreFilter.FilterSets.First();

            values.Add(ReportDictionaryUnitInformation.PrefilterVelocity, moduleOaPreFilter.PreFilter.Velocity_fpm);
            // The quantity is the sum over all sets, whereas the per-set keys cover only the first
            // two.
            values.Add(ReportDictionaryUnitInformation.PrefilterQuantity, moduleOaPreFilter.PreFilter.FilterSets.Sum(f => f.Quantity));
            values.Add(ReportDictionaryUnitInformation.OutsideAirPreFilterEfficiencyRating, moduleOaPreFilter.PreFilter.DisplayRating);
            values.Add(ReportDictionaryUnitInformation.OutsideAirPreFilterType, moduleOaPreFilter.PreFilter.DisplayType);
            values.Add(ReportDictionaryUnitInformation.OutsideAirPreFilterDepth, moduleOaPreFilterSet1.Depth_in);
            values.Add(ReportDictionaryUnitInformation.OutsideAirPreFilter1Width, moduleOaPreFilterSet1.Length_in);
            values.Add(ReportDictionaryUnitInformation.OutsideAirPreFilter1Height, moduleOaPreFilterSet1.Height_in);
            values.Add(ReportDictionaryUnitInformation.OutsideAirPreFilter1Quantity, moduleOaPreFilterSet1.Quantity);

            // A second set is detailed only when the prefilter has exactly two sets.
            if (moduleOaPreFilter.PreFilter.FilterSets.Count == 2)
            {
                FilterOutput moduleOaPreFilterSet2 = moduleOaPreFilter.PreFilter.FilterSets[1];

                values.Add(ReportDictionaryUnitInformation.OutsideAirPreFilter2Width, moduleOaPreFilterSet2.Length_in);
                values.Add(ReportDictionaryUnitInformation.OutsideAirPreFilter2Height, moduleOaPreFilterSet2.Height_in);
                values.Add(ReportDictionaryUnitInformation.OutsideAirPreFilter2Quantity, moduleOaPreFilterSet2.Quantity);
            }
        }

        /// <summary>
        /// Only the mixer's total pressure drop is reported; a null mixer adds nothing.
        /// </summary>
        private static void AddAirMixerValues(PerformanceValues values, ModuleAirMixerOutput moduleAirMixer)
        {
            if (moduleAirMixer == null) { return; }

            values.Add(ReportDictionaryStaticPressure.UnitAirMixerPressureDrop, moduleAirMixer.PressureDropTotal_inwg);
        }

        /// <summary>
        /// Reports all attenuators as one pressure drop, the sum of every module's total.
        /// </summary>
        private static void AddSoundAttenuatorValues(PerformanceValues values, IEnumerable<ModuleSoundAttenuatorOutput> moduleSoundAttenuators)
        {
            // With no attenuators the key is left out entirely rather than written as zero.
            if (!moduleSoundAttenuators.Any()) { return; }

            // For two attenuators at 0.15 and 0.20 in. wg, this adds 0.35.
            values.Add(ReportDictionaryStaticPressure.UnitSoundAttenuatorPressureDrop, moduleSoundAttenuators.Sum(m => m.PressureDropTotal_inwg));
        }

        /// <summary>
        /// Writes the split-system line sizing from the unit's piping package. It covers the
        /// suction and liquid lines, plus the hot gas bypass and reheat lines when flagged as
        /// required. Each line reports only the first pipe in its list, and a missing first pipe
        /// skips that line's keys.
        /// </summary>
        private static void AddRefrigerationPipingSizeValues(PerformanceValues values, UnitOutput uo)
        {
            RefrigerationPipingPackage pipingPackage = uo.RefrigerationPipingSizes;
            if (pipingPackage == null)
            {
                return;
            }

            // FirstOrDefault gives null for an empty list, and the check below then skips the
            // suction keys.
            RefrigerationPipe suctionPipe = pipingPackage.Suction.FirstOrDefault();
            if (suctionPipe != null)
            {
                // The elbow quantity is stored as an int for the report.
                values.Add(ReportDictionarySplitSystemLineSizing.SuctionLineElbowQuantity, (int)suctionPipe.ElbowQuantity);
                values.Add(ReportDictionarySplitSystemLineSizing.SuctionLineEquivalentLength_ft, suctionPipe.EquivalentLength);
                // The direction comes from the package flag, not from the pipe: true gives "Up".
                values.Add(ReportDictionarySplitSystemLineSizing.SuctionLineFlowDirection, pipingPackage.IsSuctionFlowUp ? "Up" : "Down");
                values.Add(ReportDictionarySplitSystemLineSizing.SuctionLineLength, suctionPipe.PipeLength);
                values.Add(ReportDictionarySplitSystemLineSizing.SuctionLineMinimumTonsForOilReturn_tons, suctionPipe.MinimumCapcityForOilReturn);
                values.Add(ReportDictionarySplitSystemLineSizing.SuctionLinePipeOutsideDiameter_in, suctionPipe.PipeOutsideDiameter);
                values.Add(ReportDictionarySplitSystemLineSizing.SuctionLineQuantityOfRequiredTraps, suctionPipe.SuctionLineTrapQuantity);
                values.Add(ReportDictionarySplitSystemLineSizing.SuctionLineTemperatureLoss_F, suctionPipe.TemperatureLoss);
                values.Add(ReportDictionarySplitSystemLineSizing.SuctionLineVelocity_fpm, suctionPipe.RefrigerantVelocity_fpm);

                // A heating pipe attached to the suction pipe is reported as the heating discharge
                // line, with the same fields as the suction line. It is reached only when a
                // suction pipe exists.
                RefrigerationPipe suctionHeating = suctionPipe.Heating;
                if (suctionHeating != null)
                {
                    values.Add(ReportDictionarySplitSystemLineSizing.HeatingDischargeLineElbowQuantity, (int)suctionHeating.ElbowQuantity);
                    values.Add(ReportDictionarySplitSystemLineSizing.HeatingDischargeLineEquivalentLength, suctionHeating.EquivalentLength);
                    // The heating discharge direction is the opposite of the suction direction:
                    // IsSuctionFlowUp true writes "Up" for suction and "Down" here.
                    values.Add(ReportDictionarySplitSystemLineSizing.HeatingDischargeLineFlowDirection, pipingPackage.IsSuctionFlowUp ? "Down" : "Up");
                    values.Add(ReportDictionarySplitSystemLineSizing.HeatingDischargeLineLength, suctionHeating.PipeLength);
                    values.Add(ReportDictionarySplitSystemLineSizing.HeatingDischargeLineMinimumTonsForOilReturn, suctionHeating.MinimumCapcityForOilReturn);
                    values.Add(ReportDictionarySplitSystemLineSizing.HeatingDischargeLinePipeOutsideDiameter, suctionHeating.PipeOutsideDiameter);
                    values.Add(ReportDictionarySplitSystemLineSizing.HeatingDischargeLineQuantityOfRequiredTraps, suctionHeating.SuctionLineTrapQuantity);
                    values.Add(ReportDictionarySplitSystemLineSizing.HeatingDischargeLineTemperatureLoss, suctionHeating.TemperatureLoss);
                    values.Add(ReportDictionarySplitSystemLineSizing.HeatingDischargeLineVelocity, suctionHeating.RefrigerantVelocity_fpm);
                }
            }

            // The liquid line is read like the suction line but reports vertical lift and minimum
            // subcooling instead of flow direction, oil-return tons and trap count.
            RefrigerationPipe liquidPipe = pipingPackage.Liquid.FirstOrDefault();
            if (liquidPipe != null)
            {
                values.Add(ReportDictionarySplitSystemLineSizing.LiquidLineElbowQuantity, (int)liquidPipe.ElbowQuantity);
                values.Add(ReportDictionarySplitSystemLineSizing.LiquidLineEquivalentLength_ft, liquidPipe.EquivalentLength);
                // Vertical lift comes from the package, so the liquid line and its heating
                // counterpart below report the same value.
                values.Add(ReportDictionarySplitSystemLineSizing.LiquidLineVerticalLift_ft, pipingPackage.VerticalLift);
                values.Add(ReportDictionarySplitSystemLineSizing.LiquidLineLength, liquidPipe.PipeLength);
                values.Add(ReportDictionarySplitSystemLineSizing.LiquidLineMinimumSubcoolingForVerticalLift_F, liquidPipe.MinimumSubcoolingForVerticalLift);
                values.Add(ReportDictionarySplitSystemLineSizing.LiquidLinePipeOutsideDiameter_in, liquidPipe.PipeOutsideDiameter);
                values.Add(ReportDictionarySplitSystemLineSizing.LiquidLineTemperatureLoss_F, liquidPipe.TemperatureLoss);
                values.Add(ReportDictionarySplitSystemLineSizing.LiquidLineVelocity_fpm, liquidPipe.RefrigerantVelocity_fpm);

                // Despite the local's name, this is the liquid pipe's Heating, reported under the
                // heating liquid line keys and reached only when a liquid pipe exists.
                RefrigerationPipe suctionHeating = liquidPipe.Heating;
                if (suctionHeating != null)
                {
                    values.Add(ReportDictionarySplitSystemLineSizing.HeatingLiquidLineElbowQuantity, (int)suctionHeating.ElbowQuantity);
                    values.Add(ReportDictionarySplitSystemLineSizing.HeatingLiquidLineEquivalentLength, suctionHeating.EquivalentLength);
                    values.Add(ReportDictionarySplitSystemLineSizing.HeatingLiquidLineVerticalLift, pipingPackage.VerticalLift);
                    values.Add(ReportDictionarySplitSystemLineSizing.HeatingLiquidLineLength, suctionHeating.PipeLength);
                    values.Add(ReportDictionarySplitSystemLineSizing.HeatingLiquidLineMinimumSubcoolingForVerticalLift, suctionHeating.MinimumSubcoolingForVerticalLift);
                    values.Add(ReportDictionarySplitSystemLineSizing.HeatingLiquidLinePipeOutsideDiameter, suctionHeating.PipeOutsideDiameter);
                    values.Add(ReportDictionarySplitSystemLineSizing.HeatingLiquidLineTemperatureLoss, suctionHeating.TemperatureLoss);
                    values.Add(ReportDictionarySplitSystemLineSizing.HeatingLiquidLineVelocity, suctionHeating.RefrigerantVelocity_fpm);
                }
            }

            // Hot gas bypass keys are written only when the package flags the line as required and
            // its list has a first pipe. This line has no direction, lift or trap keys.
            if (pipingPackage.HgbLineRequired)
            {
                RefrigerationPipe hgbPipe = pipingPackage.HotGasBypass.FirstOrDefault();
                if (hgbPipe != null)
                {
                    values.Add(ReportDictionarySplitSystemLineSizing.HGBLineElbowQuantity, (int)hgbPipe.ElbowQuantity);
                    values.Add(ReportDictionarySplitSystemLineSizing.HGBLineEquivalentLength_ft, hgbPipe.EquivalentLength);
                    values.Add(ReportDictionarySplitSystemLineSizing.HGBLineLength, hgbPipe.PipeLength);
                    values.Add(ReportDictionarySplitSystemLineSizing.HGBLineMinimumTonsForOilReturn_tons, hgbPipe.MinimumCapcityForOilReturn);
                    values.Add(ReportDictionarySplitSystemLineSizing.HGBLinePipeOutsideDiameter_in, hgbPipe.PipeOutsideDiameter);
                    values.Add(ReportDictionarySplitSystemLineSizing.HGBLineTemperatureLoss_F, hgbPipe.TemperatureLoss);
                    values.Add(ReportDictionarySplitSystemLineSizing.HGBLineVelocity_fpm, hgbPipe.RefrigerantVelocity_fpm);
                }
            }

            // Reheat follows the same two conditions as hot gas bypass and writes the same set of
            // fields.
            if (pipingPackage.ReheatLineRequired)
            {
                RefrigerationPipe reheatPipe = pipingPackage.Reheat.FirstOrDefault();
                if (reheatPipe != null)
                {
                    values.Add(ReportDictionarySplitSystemLineSizing.ReheatLineElbowQuantity, (int)reheatPipe.ElbowQuantity);
                    values.Add(ReportDictionarySplitSystemLineSizing.ReheatLineEquivalentLength_ft, reheatPipe.EquivalentLength);
                    values.Add(ReportDictionarySplitSystemLineSizing.ReheatLineLength, reheatPipe.PipeLength);
                    values.Add(ReportDictionarySplitSystemLineSizing.ReheatLineMinimumTonsForOilReturn_tons, reheatPipe.MinimumCapcityForOilReturn);
                    values.Add(ReportDictionarySplitSystemLineSizing.ReheatLinePipeOutsideDiameter_in, reheatPipe.PipeOutsideDiameter);
                    values.Add(ReportDictionarySplitSystemLineSizing.ReheatLineTemperatureLoss_F, reheatPipe.TemperatureLoss);
                    values.Add(ReportDictionarySplitSystemLineSizing.ReheatLineVelocity_fpm, reheatPipe.RefrigerantVelocity_fpm);
                }
            }
        }
    }
}
