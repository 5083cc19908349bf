/*
 * Prepares rooftop-unit performance runs. First it adjusts the list of operating conditions and a
 * heater feature before the unit is built. Then it copies one operating condition's air states,
 * flow rates, pressures and fluid streams onto a performance mode and onto each module in that
 * mode. UpdateFsAndOcPrebuild runs first: it adds derived modes cloned from the first heating or
 * cooling condition, and swaps a heater feature value between its sea-level and altitude variants.
 * UpdateUnitOperatingConditions picks one of two fill paths by a configuration flag, and both set
 * the outside, return and mixed air before walking the modules. Per-module work goes to
 * PopulateConditions helpers that switch on the module's runtime type. ValidateAirflows and
 * CalculateReturnAirflowFraction check separately that the supply, outside and return airflows
 * balance.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Fluid;
using FluidStreamPoint = QUANOTO.Platform.Calculation.Fluid.FluidStreamPoint;
using FluidType = QUANOTO.Platform.Domain.Enum.FluidType;
using QUANOTO.Platform.Psychrometric;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Rooftop-specific builder: it overrides the pre-build condition update and the per-mode
    /// condition fill, and adds static airflow helpers that do not depend on instance state.
    /// </summary>
    internal class RooftopUnitBuilder : UnitBuilder
    {
        internal RooftopUnitBuilder(Unit.UnitManager um) : base(um) { }

        /// <summary>
        /// Mutates the caller's list in place. Each derived mode is first removed from the list and
        /// then re-added as a fresh clone, so calling this twice leaves one copy of each mode
        /// rather than duplicates. The clone source is found with First, which throws
        /// InvalidOperationException when no condition matches, so the list must hold a heating
        /// condition (and a cooling one when a waterside economizer is present).
        /// </summary>
        internal override void UpdateFsAndOcPrebuild(List<OperatingCondition> oc)
        {
            //Add heat on cooling only if heat pump and electric or gas heat
            if (Fs1.UnitOptions.Has_HeatPump && (Fs1.UnitOptions.Has_ElectricHeat || Fs1.UnitOptions.Has_GasHeat))
            {
                // String.Contains on the semicolon-joined list, so the test is true whenever Gen
                // occurs anywhere in that text, not only when it equals one whole entry.
                if ("RN;RQ;SB;H3;V3".Contains(Fs1.Gen))
                {
                    // Walks backwards so that RemoveAt does not shift the indexes still to be
                    // visited; a forward loop would skip the element after each removal.
                    for (int operatingConditionIndex = oc.Count - 1; operatingConditionIndex >= 0; operatingConditionIndex--)
                    {
                        if (oc[operatingConditionIndex].OperatingMode == UnitOperationMode.HeatingOnCoolingMode)
                        {
                            oc.RemoveAt(operatingConditionIndex);
                        }
                    }

                    // Clone keeps the derived mode separate from the heating condition it copies,
                    // so setting OperatingMode and HeatSizing below leaves the source unchanged.
                    OperatingCondition heatingMode = oc.First(c => c.IsHeating).Clone();
                    heatingMode.OperatingMode = UnitOperationMode.HeatingOnCoolingMode;
                    heatingMode.HeatSizing = HeatSizingMode.HeatSizingCapacityFirst;
                    // Inserted at the front, unlike the ASHP, economizer and preheat modes, which
                    // are appended at the end, so the heating-on-cooling mode comes before every
                    // other condition in list order.
                    oc.Insert(0, heatingMode);
                }
            }

            //Add ASHP mode if option
            if (IsAshp)
            {
                // Same backward remove-then-add pattern as above, so an ASHP mode left from an
                // earlier call is replaced, not duplicated.
                for (int operatingConditionIndex = oc.Count - 1; operatingConditionIndex >= 0; operatingConditionIndex--)
                {
                    if (oc[operatingConditionIndex].OperatingMode == UnitOperationMode.AshpMode)
                    {
                        oc.RemoveAt(operatingConditionIndex);
                    }
                }

                // Cloned from the first heating condition. Only OperatingMode is changed, so every
                // other input, such as temperatures, airflows and altitude, matches that heating
                // condition.
                OperatingCondition ashpMode = oc.First(c => c.IsHeating).Clone();
                ashpMode.OperatingMode = UnitOperationMode.AshpMode;
                oc.Add(ashpMode);
            }

            //Add Waterside Economizer mode if appropriate
            if (Fs1.UnitOptions.Has_WatersideEconomizer)
            {
                // The economizer mode is added only when the first cooling condition asks for
                // standard flow through the economizer. In any other case, an economizer mode
                // already in the list is left as it is.
                OperatingCondition ocCooling = oc.First(c => c.IsCooling);
                if (ocCooling.WatersideEconomizerOperatingMode == WatersideEconomizerOperationMode.StandardThroughEconomizer)
                {
                    for (int operatingConditionIndex = oc.Count - 1; operatingConditionIndex >= 0; operatingConditionIndex--)
                    {
                        if (oc[operatingConditionIndex].OperatingMode == UnitOperationMode.WatersideEconomizerMode)
                        {
                            oc.RemoveAt(operatingConditionIndex);
                        }
                    }

                    // Cloned from the cooling condition, not the heating one, so the economizer
                    // mode carries the cooling airflows and water streams.
                    OperatingCondition watersideEconomizerMode = ocCooling.Clone();
                    watersideEconomizerMode.OperatingMode = UnitOperationMode.WatersideEconomizerMode;
                    oc.Add(watersideEconomizerMode);
                }
            }

            //Add preheat mode to all with preheat, so it can be sized in every machine
            if (Fs1.UnitOptions.Has_MAPreHeat)
            {
                // Only steam or hot-water preheat gets a separate mode. Other preheat types fall
                // through, and no preheat mode is added or removed for them.
                if (Fs1.UnitOptions.Has_SteamPreheat || Fs1.UnitOptions.Has_HotWaterPreheat)
                {
                    OperatingCondition ocHeating = oc.First(c => c.IsHeating);
                    // When the heating condition already uses preheat for main heat sizing, no
                    // separate preheat mode is added, and a preheat mode from an earlier call
                    // stays in the list.
                    if (!ocHeating.UsePreheatForMainHeatSizing)
                    {
                        for (int operatingConditionIndex = oc.Count - 1; operatingConditionIndex >= 0; operatingConditionIndex--)
                        {
                            if (oc[operatingConditionIndex].OperatingMode == UnitOperationMode.PreheatMode)
                            {
                                oc.RemoveAt(operatingConditionIndex);
                            }
                        }

                        // Cloned from the same heating condition that was tested above, so the
                        // preheat mode shares its temperatures and airflows.
                        OperatingCondition preheatMode = ocHeating.Clone();
                        preheatMode.OperatingMode = UnitOperationMode.PreheatMode;
                        oc.Add(preheatMode);
                    }
                }
            }

            //Update the gas heat feature if need
            List<HeaterAltitudeOptions> options = Dao.GetHeaterAltitudeOptions(Fs1);
            // An empty option list means the heater has no altitude variants, and the feature
            // string is left untouched.
            if (options.Count > 0)
            {
                // Only the first option's FeatureCode is used, so every option in the list is
                // compared against that single feature.
                string featureCode = options.First().FeatureCode;

                // Decides by the highest altitude across all conditions. Example: altitudes 500
                // and 2500 give a maximum of 2500, which reaches 2000, so the at-altitude value is
                // chosen for the whole unit, sea-level conditions included.
                if (oc.Max(c => c.Altitude) >= 2000)
                {
                    // Finds the option whose sea-level value is the current feature value and
                    // switches to its altitude value. SingleOrDefault throws if more than one
                    // option matches, and returns null (no change) if none does, for example when
                    // the altitude value is already set.
                    HeaterAltitudeOptions optionUsed = options.SingleOrDefault(o => o.FeatureValueAtSeaLevel == Fs1.FeatureByName(featureCode));
                    if (optionUsed != null)
                    {                        
                        Fs1.SetFeatureByName(featureCode, optionUsed.FeatureValueAtAltitude);
                    }
                }
                else
                {
                    // Reverse of the branch above: a feature currently holding an altitude value
                    // is switched back to the sea-level value once every condition is below 2000.
                    // That way one feature string can move between the two variants across
                    // repeated calls.
                    HeaterAltitudeOptions optionUsed = options.SingleOrDefault(o => o.FeatureValueAtAltitude == Fs1.FeatureByName(featureCode));
                    if (optionUsed != null)
                    {
                        Fs1.SetFeatureByName(featureCode, optionUsed.FeatureValueAtSeaLevel);
                    }
                }
            }
        }

        /// <summary>
        /// Entry point for filling one performance mode from one operating condition. The
        /// configuration flag picks the legacy path (standard flows only, mixed air as the
        /// reference) or the path that honours actual or standard input flows, with space air as
        /// the reference.
        /// </summary>
        internal override void UpdateUnitOperatingConditions(UnitPerformanceMode mode, OperatingCondition oc)
        {
            if (Config.UseE4AirFlowMethodology)
            {
                UpdateUnitOperatingConditions_Legacy(mode, oc);
            }
            else
            {
                UpdateUnitOperatingConditions_AcfmScfm(mode, oc);
            }
        }

        /// <summary>
        /// Legacy fill: air states are set from dry and wet bulb at the condition's altitude, and
        /// all three streams take their flow from the condition's standard volumetric flow rate.
        /// Conditions are set before flow rates, and the flows are set before the module loop
        /// because the heat-wheel case reads them back.
        /// </summary>
        private void UpdateUnitOperatingConditions_Legacy(UnitPerformanceMode mode, OperatingCondition oc)
        {
            mode.OutsideAir.AirStreamPoint.UpdateConditions(PsychrometricInputs.DryBulb_WetBulb, oc.OutsideAirStreamPoint.DryBulb, oc.OutsideAirStreamPoint.WetBulb, oc.Altitude);
            mode.ReturnAir.AirStreamPoint.UpdateConditions(PsychrometricInputs.DryBulb_WetBulb, oc.ReturnAirStreamPoint.DryBulb, oc.ReturnAirStreamPoint.WetBulb, oc.Altitude);
            // Return air sits on the suction side, so its relative pressure is the negated return
            // external static pressure. Example: ESPReturn 0.5 gives -0.5 in. w.g.
            if (mode.ReturnAir.AirStreamPoint is not null) mode.ReturnAir.AirStreamPoint.RelativePressure_inwg = -oc.ESPReturn;

            // When the feature string requires mixed air to be calculated, NaN is passed for both
            // bulbs, so the user's mixed-air temperatures are not applied and only the altitude is
            // set.
            if (Unit.UnitManager.MustCalculateMixedAir(Fs1))
            {
                mode.MixedAir.AirStreamPoint.UpdateConditions(PsychrometricInputs.DryBulb_WetBulb, double.NaN, double.NaN, oc.Altitude);
            }
            else
            {
                mode.MixedAir.AirStreamPoint.UpdateConditions(PsychrometricInputs.DryBulb_WetBulb, oc.MixedAirStreamPoint.DryBulb, oc.MixedAirStreamPoint.WetBulb, oc.Altitude);
            }
            
            // Mixed-air flow is taken from the condition even when its temperatures were left as
            // NaN above.
            mode.MixedAir.AirStreamPoint.UpdateFlowRates(AirStreamPointFlowInput.StandardVolumetricFlowRate, oc.MixedAirStreamPoint.StandardVolumetricFlowRate);
            mode.OutsideAir.AirStreamPoint.UpdateFlowRates(AirStreamPointFlowInput.StandardVolumetricFlowRate, oc.OutsideAirStreamPoint.StandardVolumetricFlowRate);
            mode.ReturnAir.AirStreamPoint.UpdateFlowRates(AirStreamPointFlowInput.StandardVolumetricFlowRate, oc.ReturnAirStreamPoint.StandardVolumetricFlowRate);

            //Build Module conditions
            foreach (Module m in mode.Modules)
            {
                // Every module type must be listed. An unlisted type reaches the default case and
                // throws, so a new module type needs a case here and in the AcfmScfm path.
                switch (m.Type)
                {
                    case ModuleTypeEnum.FilterGroup:
                    case ModuleTypeEnum.OutdoorAirDamper:
                    case ModuleTypeEnum.HumidifierRequestOutput:
                    case ModuleTypeEnum.HumidifierSpace:
                        ModuleOpening moFilter = m as ModuleOpening;
                        if (moFilter.Cabinet is null)
                        {
                            break;
                        }
                        moFilter.Cabinet.AirflowForPressureDrop_acfm = oc.MixedAirStreamPoint.StandardVolumetricFlowRate;
                        break;
                    case ModuleTypeEnum.Preheat:
                    case ModuleTypeEnum.WaterCooledCondenserPackage:
                        PopulateConditionsPreheat(m, oc);
                        break;
                    case ModuleTypeEnum.EnergyRecovery:
                        // Writes to the mode's ERV object, not to the looped module m, so every
                        // EnergyRecovery module in the list sets the same value.
                        mode.ModuleErv.OutsideAir_scfm = oc.OutsideAirStreamPoint.StandardVolumetricFlowRate;
                        break;
                    // Primary gets the part not bypassed and secondary the bypassed part. Example:
                    // ReturnAirBypassFraction 0.2 gives primary 0.8 and secondary 0.2.
                    case ModuleTypeEnum.HeatPipe:
                        (m as ModuleDivertingAir).DesiredLeavingPrimaryMassFlow_fraction = 1 - oc.ReturnAirBypassFraction;
                        (m as ModuleDivertingAir).DesiredLeavingSecondaryMassFlow_fraction = oc.ReturnAirBypassFraction;
                        break;
                    // The as-cast gives null for a module of another class, and that case is
                    // skipped without setting fractions.
                    case ModuleTypeEnum.HeatWheel:
                        ModuleDivertingAir erv = m as ModuleDivertingAir;
                        if (erv is null)
                        {
                            break;
                        }
                        
                        double mixedAirflow = 0;
                        mixedAirflow = mode.MixedAir.AirStreamPoint.Airflow_SCFM;
                        double revisedReturnFraction = 0;
                        // Primary fraction = (mixed − outside) / return, in SCFM. Example: mixed
                        // 10000, outside 3000, return 8000 gives 0.875 primary and 0.125
                        // secondary. With zero return flow the fraction stays 0, so primary is 0
                        // and secondary is 1.
                        if (mode.ReturnAir.AirStreamPoint.Airflow_SCFM > 0)
                        {
                            revisedReturnFraction = (mixedAirflow - mode.OutsideAir.AirStreamPoint.Airflow_SCFM) / mode.ReturnAir.AirStreamPoint.Airflow_SCFM;
                        }
                        erv.DesiredLeavingPrimaryMassFlow_fraction = revisedReturnFraction;
                        erv.DesiredLeavingSecondaryMassFlow_fraction = 1 - revisedReturnFraction;
                        break;
                    case ModuleTypeEnum.EvaporatorFan:
                        ModuleFan fanExhaust = m as ModuleFan;
                        // The OutdoorAir option sizes this fan to the return stream's SCFM. The
                        // ReturnAir option clears the sizing airflow to null. Any other option
                        // value throws.
                        switch (oc.ExhaustFanSizingOption)
                        {
                            case ExhaustFanSizingTypeEnum.OutdoorAir:
                                fanExhaust.AirflowForFanSizing_scfm = mode.ReturnAir.AirStreamPoint.Airflow_SCFM;
                                break;
                            case ExhaustFanSizingTypeEnum.ReturnAir:
                                fanExhaust.AirflowForFanSizing_scfm = null;
                                break;
                            default:
                                throw new NotImplementedException($"Received unknown/invalid {nameof(ModuleTypeEnum)} ({m.Type}).");
                        }
                        break;
                    case ModuleTypeEnum.Compressor:
                        break;
                    // The recirculated airflow used for the damper's pressure drop is the
                    // condition's return standard flow.
                    case ModuleTypeEnum.MixingDamper:
                        (m as ModuleDamperMixing).RecirculatedAirflowForPressureDrop_scfm = oc.ReturnAirStreamPoint.StandardVolumetricFlowRate;
                        break;
                    // Both supply fan types get the same three pressure allowances: dirty filter
                    // inside the unit, supply ESP outside it, and a minimum VAV system pressure.
                    case ModuleTypeEnum.SupplyFan:                        
                    case ModuleTypeEnum.VfdSupplyFan:
                        (m as ModuleFan).PressureDropExtraInsideUnit_inwg = oc.DirtyFilterAllowance;
                        (m as ModuleFan).PressureDropExtraOutsideUnit_inwg = oc.ESPSupply;
                        (m as ModuleFan).PressureDropMinimumVav_inwg = oc.ESPMinVAVSystem;
                        break;
                    // Same split as the heat pipe, but driven by the mixed-air bypass fraction.
                    // Example: 0.3 gives primary 0.7 and secondary 0.3.
                    case ModuleTypeEnum.BypassCoil:
                        (m as ModuleDivertingAir).DesiredLeavingPrimaryMassFlow_fraction = 1 - oc.MixedAirBypassFraction;
                        (m as ModuleDivertingAir).DesiredLeavingSecondaryMassFlow_fraction = oc.MixedAirBypassFraction;
                        break;
                    case ModuleTypeEnum.WaterSensibleCoil:
                        break;
                    case ModuleTypeEnum.WaterCoolingCoil:
                    case ModuleTypeEnum.WaterCoolingSplitterCoil:
                        PopulateConditionsMixedAirCoolingCoil(m, oc);
                        break;
                    case ModuleTypeEnum.DxCoil:
                        PopulateConditionsMixedAirDxCoil(m, oc);
                        break;
                    case ModuleTypeEnum.ReturnAirDamper:
                    case ModuleTypeEnum.ExhaustAirDamper:
                    case ModuleTypeEnum.Condenser:
                        break;
                    case ModuleTypeEnum.HumidifierSupplyAbsorptive:
                    case ModuleTypeEnum.HumidifierSupplyAdiabatic:
                        break;
                    case ModuleTypeEnum.GasElectric:
                        PopulateConditionsMainHeat(m, oc);
                        break;
                    case ModuleTypeEnum.ReturnFan:                    
                    case ModuleTypeEnum.VfdReturnFan:
                        break;
                    default:
                        throw new NotImplementedException($"Received unknown/invalid {nameof(ModuleTypeEnum)} ({m.Type}).");
                }
            }
        }

        /// <summary>
        /// Fill path that accepts either actual or standard input flows. Outside, return and space
        /// (design) air are set from the condition, and mixed-air flow is then copied from the
        /// space air's SCFM, so the space stream must be updated before the mixed stream.
        /// </summary>
        private void UpdateUnitOperatingConditions_AcfmScfm(UnitPerformanceMode mode, OperatingCondition oc)
        {
            // Defaults to actual flow and is switched to a standard flow type only when the
            // condition's inputs are standard air.
            AirStreamPointFlowInput flowType = AirStreamPointFlowInput.ActualVolumetricFlowRate;
            // The local function captures the variable flowType, not its value at this line, so
            // the reassignment below decides which property it reads: acfm for actual input, scfm
            // for either standard type.
            double GetAirflow(AirStreamPointInput air) => flowType == AirStreamPointFlowInput.ActualVolumetricFlowRate ? air.Airflow_acfm : air.Airflow_scfm;

            if (oc.IsStandardAirInputs)
            {
                // Picks the standard-flow input type that the configuration flag selects; in both
                // cases GetAirflow reads the scfm value.
                if (Config.UseScfmInputAtAltitude)
                {
                    flowType = AirStreamPointFlowInput.StandardVolumetricAtAltitude;
                }
                else
                {
                    flowType = AirStreamPointFlowInput.StandardVolumetricFlowRate;
                }
            }

            mode.OutsideAir.AirStreamPoint.UpdateConditions(PsychrometricInputs.DryBulb_WetBulb, oc.OutsideAirStreamPoint.DryBulb, oc.OutsideAirStreamPoint.WetBulb, oc.Altitude);
            mode.OutsideAir.AirStreamPoint.UpdateFlowRates(flowType, GetAirflow(oc.OutsideAirStreamPoint));
            mode.ReturnAir.AirStreamPoint.UpdateConditions(PsychrometricInputs.DryBulb_WetBulb, oc.ReturnAirStreamPoint.DryBulb, oc.ReturnAirStreamPoint.WetBulb, oc.Altitude);
            mode.ReturnAir.AirStreamPoint.UpdateFlowRates(flowType, GetAirflow(oc.ReturnAirStreamPoint));
            if (mode.ReturnAir.AirStreamPoint is not null) mode.ReturnAir.AirStreamPoint.RelativePressure_inwg = -oc.ESPReturn;
            mode.SpaceAir.AirStreamPoint.UpdateConditions(PsychrometricInputs.DryBulb_WetBulb, oc.DesignAirStreamPoint.DryBulb, oc.DesignAirStreamPoint.WetBulb, oc.Altitude);
            mode.SpaceAir.AirStreamPoint.UpdateFlowRates(flowType, GetAirflow(oc.DesignAirStreamPoint));

            // Read back as SCFM after the space stream was converted from its input flow type, so
            // mixed air is always set as standard flow whatever the input type was.
            double supplyAirAcfm = mode.SpaceAir.AirStreamPoint.Airflow_SCFM;
            mode.MixedAir.AirStreamPoint.UpdateFlowRates(AirStreamPointFlowInput.StandardVolumetricFlowRate, supplyAirAcfm);

            // User mixed-air temperatures are applied only when the condition supplies them and
            // the feature string does not force a calculation. Otherwise both bulbs are NaN and
            // only the altitude is set.
            if (oc.IsUserSuppliedMixedAirTemperatures && !Unit.UnitManager.MustCalculateMixedAir(Fs1))
            {
                mode.MixedAir.AirStreamPoint.UpdateConditions(PsychrometricInputs.DryBulb_WetBulb, oc.MixedAirStreamPoint.DryBulb, oc.MixedAirStreamPoint.WetBulb, oc.Altitude);
            }
            else
            {
                mode.MixedAir.AirStreamPoint.UpdateConditions(PsychrometricInputs.DryBulb_WetBulb, double.NaN, double.NaN, oc.Altitude);
            }

            //Build Module conditions
            foreach (Module m in mode.Modules)
            {
                switch (m.Type)
                {
                    // As in the legacy path, this writes to the mode's ERV, not to the looped
                    // module.
                    case ModuleTypeEnum.EnergyRecovery:
                        mode.ModuleErv.OutsideAir_scfm = oc.OutsideAirStreamPoint.StandardVolumetricFlowRate;
                        break;
                    case ModuleTypeEnum.OutdoorAirDamper:
                    case ModuleTypeEnum.FilterGroup:
                    case ModuleTypeEnum.HumidifierRequestOutput:
                    case ModuleTypeEnum.HumidifierSpace:
                        ModuleOpening moFilter = m as ModuleOpening;
                        if (moFilter.Cabinet is null)
                        {
                            break;
                        }
                        // In this path the opening's pressure-drop airflow comes from the design
                        // (space) stream, not from the mixed-air stream used in the legacy path.
                        moFilter.Cabinet.AirflowForPressureDrop_acfm = oc.DesignAirStreamPoint.StandardVolumetricFlowRate;
                        break;
                    case ModuleTypeEnum.MixingDamper:
                        (m as ModuleDamperMixing).RecirculatedAirflowForPressureDrop_scfm = oc.ReturnAirStreamPoint.StandardVolumetricFlowRate;
                        break;
                    case ModuleTypeEnum.SupplyFan:
                    case ModuleTypeEnum.VfdSupplyFan:
                        (m as ModuleFan).PressureDropExtraInsideUnit_inwg = oc.DirtyFilterAllowance;
                        (m as ModuleFan).PressureDropExtraOutsideUnit_inwg = oc.ESPSupply;
                        (m as ModuleFan).PressureDropMinimumVav_inwg = oc.ESPMinVAVSystem;
                        break;
                    case ModuleTypeEnum.EvaporatorFan:
                        ModuleFan fanExhaust = m as ModuleFan;
                        switch (oc.ExhaustFanSizingOption)
                        {
                            case ExhaustFanSizingTypeEnum.OutdoorAir:
                                fanExhaust.AirflowForFanSizing_scfm = mode.ReturnAir.AirStreamPoint.Airflow_SCFM;
                                break;
                            case ExhaustFanSizingTypeEnum.ReturnAir:
                                fanExhaust.AirflowForFanSizing_scfm = null;
                                break;
                            default:
                                throw new NotImplementedException($"Received unknown/invalid {nameof(ExhaustFanSizingTypeEnum)} ({oc.ExhaustFanSizingOption}).");
                        }
                        break;
                    case ModuleTypeEnum.Preheat:
                    case ModuleTypeEnum.WaterCooledCondenserPackage:
                        PopulateConditionsPreheat(m, oc);
                        break;
                    // Same split as in the legacy path, but the mixed flow here is the space-air
                    // SCFM. Example: space 6000, outside 2000, return 5000 gives primary 0.8 and
                    // secondary 0.2.
                    case ModuleTypeEnum.HeatWheel:
                        ModuleDivertingAir erv = m as ModuleDivertingAir;
                        if (erv is not null)
                        {
                            double mixedAirflow = mode.SpaceAir.AirStreamPoint.Airflow_SCFM;
                            double revisedReturnFraction = 0;
                            if (mode.ReturnAir.AirStreamPoint.Airflow_SCFM > 0)
                            {
                                revisedReturnFraction = (mixedAirflow - mode.OutsideAir.AirStreamPoint.Airflow_SCFM) / mode.ReturnAir.AirStreamPoint.Airflow_SCFM;
                            }
                            erv.DesiredLeavingPrimaryMassFlow_fraction = revisedReturnFraction;
                            erv.DesiredLeavingSecondaryMassFlow_fraction = 1 - revisedReturnFraction;
                        }
                        break;
                    case ModuleTypeEnum.BypassCoil:
                        (m as ModuleDivertingAir).DesiredLeavingPrimaryMassFlow_fraction = 1 - oc.MixedAirBypassFraction;
                        (m as ModuleDivertingAir).DesiredLeavingSecondaryMassFlow_fraction = oc.MixedAirBypassFraction;
                        break;
                    case ModuleTypeEnum.HeatPipe:
                        (m as ModuleDivertingAir).DesiredLeavingPrimaryMassFlow_fraction = 1 - oc.ReturnAirBypassFraction;
                        (m as ModuleDivertingAir).DesiredLeavingSecondaryMassFlow_fraction = oc.ReturnAirBypassFraction;
                        break;
                    case ModuleTypeEnum.WaterCoolingCoil:
                    case ModuleTypeEnum.WaterCoolingSplitterCoil:
                        PopulateConditionsMixedAirCoolingCoil(m, oc);
                        break;
                    case ModuleTypeEnum.DxCoil:
                        PopulateConditionsMixedAirDxCoil(m, oc);
                        break;
                    case ModuleTypeEnum.GasElectric:
                        PopulateConditionsMainHeat(m, oc);
                        break;
                    case ModuleTypeEnum.Compressor:
                    case ModuleTypeEnum.WaterSensibleCoil:
                    case ModuleTypeEnum.HumidifierSupplyAbsorptive:
                    case ModuleTypeEnum.HumidifierSupplyAdiabatic:
                    case ModuleTypeEnum.ReturnFan:
                    case ModuleTypeEnum.VfdReturnFan:
                    case ModuleTypeEnum.ReturnAirDamper:
                    case ModuleTypeEnum.ExhaustAirDamper:
                    case ModuleTypeEnum.Condenser:
                        break;
                    default:
                        throw new NotImplementedException($"Received unknown/invalid {nameof(ModuleTypeEnum)} ({m.Type}).");
                }
            }
        }

        /// <summary>
        /// Fills the main heat module by its runtime class. The first matching case wins, so a
        /// module class that fits more than one case takes the earliest one. An unhandled class
        /// throws.
        /// </summary>
        private static void PopulateConditionsMainHeat(Module module, OperatingCondition oc)
        {
            switch (module)
            {
                case ModuleWaterCoil i:
                    // The hot-water stream keeps the condition's flow rate, fluid type,
                    // concentration and temperature; the pressure is passed as the fixed value 30.
                    i.FluidStreamEntering = new FluidStreamPoint(FluidStreamFlowInputOption.VolumetricFlowRate, oc.HotWaterCoilFluidStreamPoint.VolumetricFlowRate, oc.HotWaterCoilFluidStreamPoint.FluidPoint.FluidType, oc.HotWaterCoilFluidStreamPoint.FluidPoint.VolumetricConcentration, FluidPointInputOption.PressureAndTemperature, 30, oc.HotWaterCoilFluidStreamPoint.FluidPoint.Temperature);
                    break;
                case ModuleSteamCoil i:
                    // Steam is given as pressure and quality: the gauge pressure plus 14.7 becomes
                    // absolute psi at sea level, and a quality of 1.0 is saturated vapour.
                    // Example: 15 psig gives 29.7 psia. The volumetric flow 1.0 and concentration
                    // 0 are fixed.
                    i.FluidStreamEntering = new FluidStreamPoint(FluidStreamFlowInputOption.VolumetricFlowRate, 1.0, FluidType.Steam, 0, FluidPointInputOption.PressureAndQuality, oc.SteamCoilPressureGauge_psi + 14.7, 1.0);
                    break;
                case ModuleHeater i:
                    // Heaters take only a target leaving-air temperature and no fluid stream.
                    i.DesiredLeavingAirTemperature_F = oc.HeatDesiredTemperature;
                    break;
                default:
                    throw new NotImplementedException($"Received unknown/invalid {nameof(Module)} ({module.GetType().FullName}).");
            }
        }

        /// <summary>
        /// Mirror of PopulateConditionsMainHeat that reads the preheat fields of the condition. It
        /// serves both Preheat and WaterCooledCondenserPackage modules, so either must resolve to
        /// one of these three classes or it throws.
        /// </summary>
        private static void PopulateConditionsPreheat(Module module, OperatingCondition oc)
        {
            switch (module)
            {
                case ModuleWaterCoil i:
                    i.FluidStreamEntering = new FluidStreamPoint(FluidStreamFlowInputOption.VolumetricFlowRate, oc.HotWaterPreheatCoilFluidStreamPoint.VolumetricFlowRate, oc.HotWaterPreheatCoilFluidStreamPoint.FluidPoint.FluidType, oc.HotWaterPreheatCoilFluidStreamPoint.FluidPoint.VolumetricConcentration, FluidPointInputOption.PressureAndTemperature, 30, oc.HotWaterPreheatCoilFluidStreamPoint.FluidPoint.Temperature);
                    break;
                case ModuleSteamCoil i:
                    i.FluidStreamEntering = new FluidStreamPoint(FluidStreamFlowInputOption.VolumetricFlowRate, 1.0, FluidType.Steam, 0, FluidPointInputOption.PressureAndQuality, oc.SteamPreheatCoilPressureGauge_psi + 14.7, 1.0);
                    break;
                // Besides the target temperature, the heater is told whether electric preheat
                // counts toward main heat sizing, the same flag that earlier decides whether a
                // separate preheat mode is added.
                case ModuleHeater i:
                    i.DesiredLeavingAirTemperature_F = oc.PreheatDesiredTemperature;
                    i.UseElectricPreheatInHeatSizing = oc.UsePreheatForMainHeatSizing;
                    break;
                default:
                    throw new NotImplementedException($"Received unknown/invalid {nameof(Module)} ({module.GetType().FullName}).");
            }
        }

        /// <summary>
        /// Instance method, unlike the other helpers, because it reads IsSplit and the feature
        /// options. Three package classes are handled, and any other class throws.
        /// </summary>
        private void PopulateConditionsMixedAirDxCoil(Module module, OperatingCondition oc)
        {
            switch (module)
            {
                case ModuleDxPackageAc m:
                    DxPackageAc dx = m.Package;
                    // The condenser side works from outside air at the condition's altitude, set
                    // before the line losses and compressor modulation.
                    dx.OutsideAirPoint = new PsychrometricPoint(PsychrometricInputs.DryBulb_WetBulb, oc.OutsideAirStreamPoint.DryBulb, oc.OutsideAirStreamPoint.WetBulb, oc.Altitude);
                    dx.HeadPressureSetPoint = oc.HeadPressureSetPoint;

                    // - Split Condenser Fan Setup
                    double numCondenserBanks = dx.CondenserBanks.Count;

                    // Outdoor fan airflow and power are split evenly across banks, using a double
                    // count so the division is floating-point. Example: 12000 acfm over 3 banks
                    // gives 4000 acfm each. With no banks the loop body never runs.
                    foreach (var cb in dx.CondenserBanks)
                    {
                        // NaN means the condition gives no outdoor fan airflow, and the banks keep
                        // their existing values.
                        if (!double.IsNaN(oc.OutdoorFanAirflow_acfm))
                        {
                            cb.Airflow_acfm = oc.OutdoorFanAirflow_acfm / numCondenserBanks;
                            cb.AirflowInitialValue_acfm = oc.OutdoorFanAirflow_acfm / numCondenserBanks;
                        }

                        // When a fan power is given, the low-ambient power is cleared to null, so
                        // the given initial power is the only fan power the bank holds.
                        if (!double.IsNaN(oc.OutdoorFanPower_W))
                        {
                            cb.FanInputPowerInitialValue = oc.OutdoorFanPower_W / numCondenserBanks;
                            cb.FanInputPower_LowAmbient = null;
                        }
                    }

                    // There is no default case: a mode not listed here, such as heating or
                    // economizer modes, leaves the package's line losses as they were.
                    switch (oc.OperatingMode)
                    {
                        // Cooling uses 1.5 °F for both line losses. For a split unit only the
                        // suction loss is replaced by the condition's value; the discharge loss
                        // keeps 1.5.
                        case UnitOperationMode.IndoorCoolingMode:                            
                            dx.SuctionLineLoss_dF = 1.5;
                            dx.DischargeLineLoss_dF = 1.5;
                            
                            //If split condensing unit
                            if (IsSplit)
                            {
                                dx.SuctionLineLoss_dF = oc.SuctionLineLossSplitSystem;
                            }
                            break;
                        
                        // Dehumidification and ASHP use 2.5 °F losses, with the same split-system
                        // override of the suction loss only.
                        case UnitOperationMode.DehumidificationMode:                            
                        case UnitOperationMode.AshpMode:
                            dx.SuctionLineLoss_dF = 2.5;
                            dx.DischargeLineLoss_dF = 2.5;

                            //If split condensing unit
                            if (IsSplit)
                            {
                                dx.SuctionLineLoss_dF = oc.SuctionLineLossSplitSystem;
                            }
                            break;
                        
                        // Indoor and design modes leave the line losses unchanged.
                        case UnitOperationMode.IndoorMode:                            
                        case UnitOperationMode.DesignMode:
                            break;
                    }

                    // Reheat is optional, and its leaving dry-bulb target is set only when a
                    // reheat section exists.
                    if (dx.Reheat is not null)
                    {
                        dx.Reheat.TargetLeavingAirDryBulb_F = oc.ReheatDesiredTemperature;
                    }

                    // Every compressor in the package gets the same modulation fraction from the
                    // condition.
                    dx.Compressors.ForEach(c => c.SetModulationFraction(oc.CompressorModulationFraction));
                    break;
                // Water-cooled package: the condenser water stream takes its pressure from the
                // condition, unlike the coil streams elsewhere, which are given 30.
                case ModuleDxPackageWc m:
                    DxPackageWc dxWc = m.Package;
                    dxWc.FluidStreamEnteringOutdoorHeatExchanger = new FluidStreamPoint(FluidStreamFlowInputOption.VolumetricFlowRate, oc.WaterCondenserFluidStreamPoint.VolumetricFlowRate,
                        oc.WaterCondenserFluidStreamPoint.FluidPoint.FluidType, oc.WaterCondenserFluidStreamPoint.FluidPoint.VolumetricConcentration, FluidPointInputOption.PressureAndTemperature,
                        oc.WaterCondenserFluidStreamPoint.FluidPoint.Pressure, oc.WaterCondenserFluidStreamPoint.FluidPoint.Temperature);
                    dxWc.HeadPressureSetPoint = double.MinValue;
                    dxWc.SuctionLineLoss_dF = 1.5;
                    dxWc.DischargeLineLoss_dF = 1.5;
                    // Fixed 1.5 °F losses as for air-cooled cooling, with only the suction loss
                    // replaced for split units.
                    if (IsSplit) //Multi-source heat pump
                    {
                        dxWc.SuctionLineLoss_dF = oc.SuctionLineLossSplitSystem;
                    }

                    if (dxWc.Reheat is not null)
                    {
                        dxWc.Reheat.TargetLeavingAirDryBulb_F = oc.ReheatDesiredTemperature;
                    }

                    dxWc.Compressors.ForEach(c => c.SetModulationFraction(oc.CompressorModulationFraction));
                    dxWc.OutsideAirPoint = new PsychrometricPoint(PsychrometricInputs.DryBulb_WetBulb, oc.OutsideAirStreamPoint.DryBulb, oc.OutsideAirStreamPoint.WetBulb, oc.Altitude);
                    break;
                // Air-handler coils are driven by saturated suction temperature rather than air or
                // water inputs, so only the refrigerant and that temperature are needed.
                case ModuleDxAirHandler m:

                    // R410A is checked first, so a feature string that has both options is treated
                    // as R410A. A string with neither throws.
                    FluidType fluidType;
                    // Refrigerant is either R410A or R454B and we need to set the appropriate fluid type for the module
                    if (Fs1.UnitOptions.Has_R410A)
                    {
                        fluidType = FluidType.R410A;
                    }
                    else if (Fs1.UnitOptions.Has_R454B)
                    {
                        fluidType = FluidType.R454B;
                    }
                    else
                    {
                        throw new NotImplementedException("Could not determine refrigerant type for FeatureString " + Fs1.FullFeatureString);
                    }

                    // All array elements and refrigeration circuits share oc.SaturatedSuctionEvaporatorTemperature for the evaporator temperature
                    foreach (var coil in m.Package.IndoorCoils)
                    {
                        foreach (var circuit in coil.RefrigerationCircuits)
                        {
                            // A new FluidStreamPoint is built for each circuit, so no two circuits
                            // share one stream object. Each gets mass flow 1.0 and the shared
                            // suction temperature with a quality of 0.2.
                            circuit.Entering.RefrigerationStreamPoint = new FluidStreamPoint(FluidStreamFlowInputOption.MassFlowRate, 1.0, fluidType, FluidPointInputOption.TemperatureAndQuality, oc.SaturatedSuctionEvaporatorTemperature, 0.2);
                        }
                    }
                    break;
                default:
                    throw new NotImplementedException($"Received unknown/invalid {nameof(Module)} ({module.GetType().FullName}).");
            }
        }

        /// <summary>
        /// Only ModuleWaterCoil modules are handled. Any other module class, or a water-coil type
        /// other than the two listed, returns without change and without throwing.
        /// </summary>
        private static void PopulateConditionsMixedAirCoolingCoil(Module module, OperatingCondition oc)
        {
            if (module is ModuleWaterCoil moduleWater)
            {
                switch (moduleWater.Type)
                {
                    case ModuleTypeEnum.WaterCoolingCoil:
                        moduleWater.FluidStreamEntering = new FluidStreamPoint(FluidStreamFlowInputOption.VolumetricFlowRate, oc.ChilledWaterCoilFluidStreamPoint.VolumetricFlowRate, oc.ChilledWaterCoilFluidStreamPoint.FluidPoint.FluidType, oc.ChilledWaterCoilFluidStreamPoint.FluidPoint.VolumetricConcentration, FluidPointInputOption.PressureAndTemperature, 30, oc.ChilledWaterCoilFluidStreamPoint.FluidPoint.Temperature);
                        break;
                    case ModuleTypeEnum.WaterCoolingSplitterCoil:
                        // The splitter coil uses the economizer water stream when the condition
                        // has one, and otherwise falls back to the chilled-water stream.
                        if (oc.WatersideEconomizerFluidStreamPoint is not null)
                        {
                            moduleWater.FluidStreamEntering = new FluidStreamPoint(FluidStreamFlowInputOption.VolumetricFlowRate, oc.WatersideEconomizerFluidStreamPoint.VolumetricFlowRate, oc.WatersideEconomizerFluidStreamPoint.FluidPoint.FluidType, oc.WatersideEconomizerFluidStreamPoint.FluidPoint.VolumetricConcentration, FluidPointInputOption.PressureAndTemperature, 30, oc.WatersideEconomizerFluidStreamPoint.FluidPoint.Temperature);
                        }
                        else
                        {
                            moduleWater.FluidStreamEntering = new FluidStreamPoint(FluidStreamFlowInputOption.VolumetricFlowRate, oc.ChilledWaterCoilFluidStreamPoint.VolumetricFlowRate, oc.ChilledWaterCoilFluidStreamPoint.FluidPoint.FluidType, oc.ChilledWaterCoilFluidStreamPoint.FluidPoint.VolumetricConcentration, FluidPointInputOption.PressureAndTemperature, 30, oc.ChilledWaterCoilFluidStreamPoint.FluidPoint.Temperature);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Share of the return stream needed so that outside plus return makes up the supply:
        /// (supply − outside) / return, in SCFM. Example: supply 10000, outside 3000, return 8000
        /// gives 0.875. A non-positive return flow gives 0 with no division.
        /// </summary>
        internal static double CalculateReturnAirflowFraction(AirStreamPoint airSupply, AirStreamPoint airOutside, AirStreamPoint airReturn)
        {
            double mixedAirflow = airSupply.Airflow_SCFM;
            double revisedReturnFraction = 0;
            if (airReturn.Airflow_SCFM > 0)
            {
                revisedReturnFraction = (mixedAirflow - airOutside.Airflow_SCFM) / airReturn.Airflow_SCFM;
            }
            return revisedReturnFraction;
        }

        /// <summary>
        /// Always returns a list with exactly one result. The status is worked out from the return
        /// fraction, and the values in the message are shown in SCFM or ACFM to match how the user
        /// entered the airflows.
        /// </summary>
        internal static List<ValidationResult> ValidateAirflows(AirStreamPoint airSupply, AirStreamPoint airOutside, AirStreamPoint airReturn, UnitOperationMode mode, ExhaustFanSizingTypeEnum exhaustFanSizingType, bool isStandardAirInputs, FeatureString fs)
        {
            List<ValidationResult> vrs = new List<ValidationResult>();
            ValidationResult vr = new ValidationResult()
            {
                Title = "Validate airflow sums",
                ValidationType = ValidationType.FullFeatureString,
                OperatingMode = mode,
            };

            // revised return is mixed - outside / return
            double revisedReturnFraction = CalculateReturnAirflowFraction(airSupply, airOutside, airReturn);

            // A fraction from 0 up to, but not including, 1 means the return stream can cover
            // supply minus outside with some left over to exhaust. Because a zero return flow
            // yields 0, that case also passes.
            if ((revisedReturnFraction < 1) && (revisedReturnFraction >= 0))
            {
                // Airflow sums are valid
                vr.Status = ValidationEnum.Passed;
            }
            else
            {
                // Failed is set up front. The branches below add the message, and the equal-to-one
                // branch may set Passed again.
                vr.Status = ValidationEnum.Failed;
                // Negative means outside air exceeds supply. Example: supply 5000, outside 6000,
                // return 4000 gives -0.25, and the message reports 5000 mixed against 6000
                // outside.
                if (revisedReturnFraction < 0)
                {
                    //Report how much to raise MA or lower OA
                    double diffInAirflow = isStandardAirInputs ? airOutside.Airflow_SCFM : airOutside.Airflow_ACFM;
                    double mixedAir = isStandardAirInputs ? airSupply.Airflow_SCFM : airSupply.Airflow_ACFM;
                    string flowUnit = isStandardAirInputs ? "SCFM" : "ACFM";

                    // Values are floored for display. Example: 5000.7 is shown as 5000.
                    diffInAirflow = Math.Floor(diffInAirflow);
                    mixedAir = Math.Floor(mixedAir);

                    vr.Message = $"The mixed air value of {mixedAir} {flowUnit} is less than the outside air of {diffInAirflow} {flowUnit}. " +
                        $"Either raise the mixed air or lower the outside air {flowUnit}.";
                }
                else if (revisedReturnFraction > 1)
                {
                    // Copies are adjusted so that the original stream points passed in are not
                    // modified. Each copy holds the flow that would balance if the other stream
                    // stayed fixed. Example: supply 10000, outside 2000, return 6000 gives 1.33,
                    // so outside needs 4000 or return needs 8000.
                    AirStreamPoint airOutsideCopy = new(airOutside);
                    airOutsideCopy.UpdateFlowRates(AirStreamPointFlowInput.StandardVolumetricFlowRate, airSupply.Airflow_SCFM - airReturn.Airflow_SCFM);

                    AirStreamPoint airReturnCopy = new(airReturn);
                    airReturnCopy.UpdateFlowRates(AirStreamPointFlowInput.StandardVolumetricFlowRate, airSupply.Airflow_SCFM - airOutside.Airflow_SCFM);

                    double outside = isStandardAirInputs ? airOutsideCopy.Airflow_SCFM : airOutsideCopy.Airflow_ACFM;
                    double returnAir = isStandardAirInputs ? airReturnCopy.Airflow_SCFM : airReturnCopy.Airflow_ACFM;
                    string flowUnit = isStandardAirInputs ? "SCFM" : "ACFM";

                    // Round up so we are sure there is not a rounding issue
                    outside = Math.Ceiling(outside);
                    // When inputs are actual air, these values come from the copies' ACFM,
                    // converted at each copy's own state.
                    returnAir = Math.Ceiling(returnAir);

                    vr.Message = $"The sum of the return air and outside air do not meet the supply air requirement. " +
                        $"To meet the requirement adjust the airflows in one of the following ways:" +
                        $"\n- Increase the outside airflow to a value equal to or greater than {outside} {flowUnit}" +
                        $"\n- Increase the return airflow to a value equal to or greater than {returnAir} {flowUnit}.";
                }
                else if (revisedReturnFraction == 1)
                {
                    // A fraction of exactly 1 means all return air goes to supply and none is left
                    // to exhaust. That fails only for units with energy recovery, or with an
                    // exhaust fan not sized on outdoor air; otherwise it passes.
                    if (fs.UnitOptions.Has_EnergyRecovery)
                    {
                        vr.Status = ValidationEnum.Failed;
                        vr.Message = "These airflows provide no exhaust air for the energy recovery. Increase the return air to add airflow for the exhaust side of the energy recovery.";
                    }
                    else if (fs.UnitOptions.Has_EAFan && (exhaustFanSizingType != ExhaustFanSizingTypeEnum.OutdoorAir))
                    {
                        vr.Status = ValidationEnum.Failed;
                        vr.Message = "These airflows provide no exhaust air for the exhaust air fan. Increase the return air to add airflow for the exhaust fan.";
                    }
                    else
                    {
                        vr.Status = ValidationEnum.Passed;
                    }
                }
            }

            // The single result is wrapped in a list.
            vrs.Add(vr);
            return vrs;
        }
    }
}
