/*
 * Calculates unit performance by walking the unread chapters of OperationManual and running each
 * requested UnitPerformanceMode over each one, collecting every validation result into
 * PerformanceValidationResult. A chapter that passes is marked read, and its fan step either
 * packages candidate fan assemblies for selection or pushes the chapter's maximum operating point
 * onto the fan already chosen in every mode through UpdateFanAirflowAndStaticPressure and
 * GetFanModule. A chapter that must wait for a fan selection stays unread, so a later call resumes
 * there once FansToSelect marks that fan selected. After the loop, heat staging options are
 * gathered from the heater modules, heat pump electric heat sizing is reconciled across modes, and
 * opening and external pressures are set before the results are returned.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Drawing;
using QUANOTO.Platform.Fluid;
using AirXDLL;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;

namespace QUANOTO.Platform.Performance.Unit
{
    public sealed partial class UnitManager
    {
        /// <summary>
        /// operatingModes is a flag set: a mode takes part only when its OperatingMode flag is
        /// contained in it. Besides returning results, the call marks chapters read, sets
        /// HasPerformanceFailed and can remove entries from Oc and Modes. Results are de-duplicated
        /// by message only, so two results with the same text but different severity collapse to
        /// whichever was added first.
        /// </summary>
        private List<ValidationResult> RunPerformancePrivate(UnitOperationMode operatingModes)
        {
            // Some of this is being tracked by the performance reports
            if (LoggingHelper.IsDebugEnabled(Configuration.Logger))
            {
                // The payload is built only when debug logging is on, so the JSON serialization is
                // skipped otherwise.
                List<string> toDebug = [
                JsonConvert.SerializeObject(Oc),
                Fs1.FullFeatureString
                ];

                // Fs2 is read here only for split units, while the Static logger below guards it
                // with a null-conditional instead.
                if (IsSplit)
                {
                    toDebug.Add(Fs2.FullFeatureString);
                }

                var message = $"Called {nameof(UnitManager)}.{nameof(RunPerformance)} {operatingModes}:\n{string.Join("\n", toDebug)}";
                LoggingHelper.LogDebug(Configuration.Logger, message);
            }

            if (Static.Logger != null)
            {
                Static.Logger.Debug("QUANOTO.PerformanceData.sqlite: {Location}", Static.PerformanceDbFileLocation);
                Static.Logger.Debug("Fs1: {Fs1}", Fs1.FullFeatureString);
                Static.Logger.Debug("Fs2: {Fs2}", Fs2?.FullFeatureString);
                Static.Logger.Debug("OperatingConditions: {@Oc}", Oc);
            }

            // Runs before the count test below, because that test dereferences Oc.
            CheckForNullOC();

            // The unit is rebuilt when there is no Builder, when either list is empty, or when Oc
            // and Modes differ in length. For example, three Oc entries against two modes force
            // ResetUnits and BuildUnit before any chapter is read.
            if (Builder == null || Oc.Count != Modes.Count || Oc.Count == 0 || Modes.Count == 0)
            {
                // will cover just about everything
                ResetUnits();
                BuildUnit();
            }

            // A fresh group per call keeps results from an earlier run out of the failure test and
            // out of the returned list.
            PerformanceValidationResult = new ValidationGroup();

            int packageFanCount = 0;

            // Energy recovery airflow is settled before any chapter runs, and only while an unread
            // chapter still has an energy recovery step. A single-condition run adjusts the
            // outside airflow for the given modes, while a range run sets the desired airflow in
            // the other modes instead.
            if (HasEnergyRecovery
                && OperationManual.Chapters.Exists(c => !c.HasBeenRead
                    && c.Steps.Exists(s => s.ModuleType == ModuleTypeEnum.ENERGY_RECOVERY)))
            {
                if (!operatingModes.HasFlag(UnitOperationMode.RANGE_OF_OPERATING_CONDITIONS))
                {
                    DetermineAndAdjustErvOutsideAirflow(operatingModes);
                }
                else
                {
                    SetEnergyRecoveryDesiredAirflowInOtherModes();
                }
            }

            // The unread chapters are captured once with ToList, so marking a chapter read inside
            // the loop does not disturb the enumeration.
            foreach (OperationChapter chapter in OperationManual.Chapters.Where(c => !c.HasBeenRead).ToList())
            {
                LoggingHelper.LogDebug(Configuration.Logger, "Read chapter " + chapter.Title);
                Static.Logger?.Debug("Read chapter {Chapter}", chapter.Title);

                if (chapter.RunPerformanceAfterFanSelection && FansToSelect.Any(f => !f.HasBeenSelected && f.FanModuleType == chapter.FanModuleType))
                {
                    continue;
                }

                // Each chapter is calculated in every requested mode, and SetHeaterInOtherModes
                // runs right after each mode so the heater chosen there carries into the others
                // before the next mode is calculated.
                foreach (UnitPerformanceMode mode in Modes.Where(m => operatingModes.HasFlag(m.OperatingMode)))
                {
                    mode.CalculateChapterPerformance(chapter);
                    SetHeaterInOtherModes(mode);
                    PerformanceValidationResult.AddValidationResults(mode.ValidationResults);
                }

                // The check runs before the chapter is marked read, so a failing chapter stays
                // unread and every later chapter is skipped. HasPerformanceFailed then also skips
                // the pressure adjustment after the loop.
                if (PerformanceValidationResult.HighestValidationResult == ValidationEnum.FAIL)
                {
                    //Fan Selection Failed
                    this.HasPerformanceFailed = true;
                    break;
                }

                chapter.HasBeenRead = true;

                // A unit without an air tunnel whose feature string has a pump (a chiller) lists its
                // building and recirculating pumps once the chapter has been calculated.
                if (chapter.HasPumpToSelect)
                {
                    PackagePumpsForUISelection();
                }

                // The staging failure is added only when availability exists with an empty
                // MainHeaters list; a null availability or a null list adds nothing. It can be
                // added once per chapter, and the duplicates fall away in the final DistinctBy.
                if (HeatStagingAvailability != null && HeatStagingAvailability.MainHeaters != null &&
                    HeatStagingAvailability.MainHeaters.Count == 0)
                {
                    PerformanceValidationResult.AddValidationResults(ValidationResult.Fail(
                        "The staging requirements required for the electrical heat is not available. Please either change to modulating heat or contact the applications department for assistance."));
                }

                // The heat-pump table runs on the fans already chosen (its supply fan steps are
                // off), so its points select and list no fans.
                if (chapter.HasFanToSelect && operatingModes != UnitOperationMode.HeatPumpTable)
                {
                    // The fan is taken from the cooling mode, so its operating point, its validity
                    // check and the module type used to mark FansToSelect all come from
                    // ModeCooling.
                    var module = GetFanModule(chapter, ModeCooling);

                    var fan = module.FanAssembly.Fan;
                    var fanOperatingPoint = fan.OperatingPointActual;
                    var fanSelectionOption = Configuration.FanSelectionOptions;

                    // The configured option is overridden only when both values are NaN. If only
                    // one of them is NaN, the configured option is kept.
                    if (double.IsNaN(fanOperatingPoint.Airflow_cfm) && double.IsNaN(fanOperatingPoint.StaticPressure_inwg))
                    {
                        // airflow and static pressure aren't initiated yet in cooling.
                        fanSelectionOption = FanSelectionOptions.AUTO_SELECT;
                    }

                    switch (fanSelectionOption)
                    {
                        case FanSelectionOptions.AUTO_SELECT:

                            // This will set up a list of return, exhaust, and supply fans for
                            // a driven consumer to retrieved, even if this chapter is for a
                            // a single selection. Important for getting the MVD accessory for DC/DC
                            PackageFansForUISelection(chapter);

                            if (chapter.FanScope == FanScopeEnum.RETURN_AIR)
                            {
                                // A return fan is picked here only when mixed air must be
                                // calculated and return assemblies exist. The pick uses the
                                // default motor range.
                                if (this.MustCalculateMixedAir() && this.ReturnFanAssemblies != null && this.ReturnFanAssemblies.Count > 0)  //note: ReturnFanAssemblies will be empty when cycle type is OA100
                                {
                                    // Pick return AND supply fan as per return fan, so mixed air is adjusted accordingly
                                    AutoPickFan(ReturnFanAssemblies, FanScopeEnum.RETURN_AIR, AutoFanMotorSelectionBehavior.DefaultMotorRange);
                                }
                            }

                            packageFanCount++;
                            break;
                        // The chapter's maximum operating point is applied to the existing fan in
                        // every mode. The cooling-mode fan is then required to be valid, or the
                        // run stops with InvalidInputsCalculationException. The message prints
                        // airflow with no decimals and pressure with two, so 12345.6 cfm and 1.234
                        // inwg read as 12346 and 1.23.
                        case FanSelectionOptions.INPUTS_ARE_OPERATING_POINT:

                            this.UpdateFanAirflowAndStaticPressure(chapter);

                            if (!fan.IsValid())
                            {
                                throw new InvalidInputsCalculationException(
                                    Fs1,
                                    Fs2,
                                    string.Join(
                                        '\n',
                                        $"The previously selected fan is no longer valid at the new operating point of airflow: {fanOperatingPoint.Airflow_cfm:f0}, TSP: {fanOperatingPoint.StaticPressure_inwg:f2}.",
                                        $"Fan Error: {fan.FanErrorCode}",
                                        $"Fan Model: {fan.Name}",
                                        $"Fan RPM: {fanOperatingPoint.RPM}"
                                    )
                                );
                            }

                            FansToSelect.SingleOrDefault(f => f.FanModuleType == module.Type).HasBeenSelected = true;
                            break;
                        // The operating point is reapplied with no validity check, so an invalid
                        // fan is kept as is.
                        case FanSelectionOptions.KEEP_FAN_CONDITIONS_FIXED:
                            this.UpdateFanAirflowAndStaticPressure(chapter);
                            FansToSelect.SingleOrDefault(f => f.FanModuleType == module.Type).HasBeenSelected = true;
                            break;
                        // The operating point is reapplied first. If the fan is then invalid,
                        // candidates are repackaged and the first assembly of the scope's list is
                        // saved in its place. An empty list throws PlatformException, so the
                        // result depends on the order GetFanAssembliesForSelection returns.
                        case FanSelectionOptions.OPERATING_POINT_NEEDS_MET:
                            UpdateFanAirflowAndStaticPressure(chapter);

                            if (!module.FanAssembly.Fan.IsValid())
                            {
                                this.PackageFansForUISelection(chapter);

                                switch (chapter.FanScope)
                                {
                                    case FanScopeEnum.SUPPLY_AIR:
                                        if (SupplyFanAssemblies == null || SupplyFanAssemblies.Count == 0)
                                        {
                                            throw new PlatformException(Fs1, Fs2, "No supply air fans available");
                                        }

                                        var supplyFan = SupplyFanAssemblies.First();
                                        SaveFan(null, supplyFan, 0, supplyFan.ModuleId);
                                        break;
                                    case FanScopeEnum.RETURN_AIR:
                                        if (ReturnFanAssemblies == null || ReturnFanAssemblies.Count == 0)
                                        {
                                            throw new PlatformException(Fs1, Fs2, "No return air fans available");
                                        }

                                        var returnFan = ReturnFanAssemblies.First();
                                        SaveFan(null, returnFan, 0, returnFan.ModuleId);
                                        break;
                                    case FanScopeEnum.EXHAUST_RELIEF:
                                        if (ExhaustFanAssemblies == null || ExhaustFanAssemblies.Count == 0)
                                        {
                                            throw new PlatformException(Fs1, Fs2, "No exhaust air fans available");
                                        }

                                        var exhaustFan = ExhaustFanAssemblies.First();
                                        SaveFan(null, exhaustFan, 0, exhaustFan.ModuleId);
                                        break;
                                    default:
                                        throw new NotImplementedException($"Received unknown/invalid {nameof(chapter.FanScope)} ({chapter.FanScope}).");
                                }
                            }

                            FansToSelect.SingleOrDefault(f => f.FanModuleType == module.Type).HasBeenSelected = true;
                            break;
                    }

                    _ = FansToSelect.Count;
                }
            }

            // Here we can find out the most optimum stage for a system in case of Gas Heat, Heat Pump or Multi Zone VAV with Multi Temp and Elec Heat
            if ((Fs1.UnitOptions.Has_HeatPump && (Fs1.UnitOptions.Has_ElectricHeat || Fs1.UnitOptions.Has_GasHeat)) ||
                 (Fs1.UnitOptions.Has_MainHeatAsReheat && Fs1.UnitOptions.Has_SimultaneousHeatCool))
            {
                this.AllHeatStagingAvailability = GetAllHeatStagingOptions();
            }

            // Heat pump checks with Electrical heat
            if (!operatingModes.HasFlag(UnitOperationMode.RANGE_OF_OPERATING_CONDITIONS)
                && Fs1.UnitOptions.Has_ElectricHeat
                && Fs1.UnitOptions.Has_AirSourceHeatPump)
            {
                // Single throws unless Oc holds exactly one heating entry, so this block needs
                // exactly one.
                var heatingOC = Oc.Single(c => c.IsHeating);

                // Checking for heating which has a fail validation
                if (PerformanceValidationResult.Contains(ValidationType.MAXIMUM_LIMITATION, ValidationEnum.Fail) ||
                    PerformanceValidationResult.Contains(ValidationType.MINIMUM_LIMITATION, ValidationEnum.Fail))
                {
                    /* If elec heat capacity is exceeding then
                    * 1. Check if we have an emergency heat mode
                    * 2. And If heat pump has a spare capacity to provide more heating
                    * 3. Assign the elec heat then to emergency heat mode
                    * 4. Upsize heat if we meet the circuiting requirement
                    * 5. Remove the additional heating mode
                    */
                    var electricHeaterEM = ModeEmergencyHeat?.ModuleHeat;
                    var electricHeaterHP = ModeHeatPumpTable?.ModuleHeat;
                    var electricHeaterHeat = ModeHeating?.ModuleHeat;
                    // Single throws unless the heating mode has exactly one refrigeration module.
                    // The EXCEPTION_TEMERATURE branch uses the heating, emergency and
                    // refrigeration values without null checks, so it expects all three to be
                    // present.
                    var refrigerationPkg = ModeHeating?.Modules.Single(m => m.Type == ModuleTypeEnum.REFRIGERATION) as IModuleRefrigerationPackage;

                    // Supplement Are there any cases where we can't have a Heat Pump axillary heat mode?
                    if (ModeHeatPumpTable != null)
                    {
                        // EXCEPTION_TEMERATURE copies the emergency heater's name into the heating
                        // mode, marks it as an alternate selection and stops its auto resize. It
                        // then switches both the refrigeration package and the heating Oc entry to
                        // HEAT_PUMP_SIZE and falls into that case, which flags the heat pump table
                        // heater as alternate. Because the Oc entry keeps HEAT_PUMP_SIZE, a later
                        // call goes straight to that case.
                        switch (heatingOC.HeatSizing)
                        {
                            case HeatSizingMode.EXCEPTION_TEMERATURE:
                                electricHeaterHeat.SetSelectedHeater(Fs1, electricHeaterEM.GetHeaterName());
                                electricHeaterHeat.Flags |= ModuleFlag.AlternateSelection;
                                electricHeaterHeat.Flags &= ~ModuleFlag.AutoResize;
                                refrigerationPkg.HeatSizingModeForHeatPump = HeatSizingMode.HEAT_PUMP_SIZE;
                                heatingOC.HeatSizing = HeatSizingMode.HEAT_PUMP_SIZE;
                                goto case HeatSizingMode.HEAT_PUMP_SIZE;
                            case HeatSizingMode.HEAT_PUMP_SIZE:
                                electricHeaterHP.Flags |= ModuleFlag.AlternateSelection;
                                break;
                            // Any other sizing mode is logged to both loggers and ends the run
                            // with an UnexpectedSituation carrying FeatureNotReady.
                            case HeatSizingMode.DEFAULT_SIZING:
                            case HeatSizingMode.HEATING_AMBIENT_TEMP:
                            default:
                                var error = new UnexpectedSituation(Fs1, "Heat sizing method not accounted for.")
                                {
                                    ErrorCode = PlatformExceptionCode.FeatureNotReady,
                                    Information = $"Heating sizing mode {heatingOC.HeatSizing}",
                                    OperatingConditions = Oc,
                                    OperatingMode = UnitOperationMode.DRY_HEATING
                                };
                                LoggingHelper.LogError(Configuration.Logger, error, error.LoggerMessage());
                                Static.Logger?.Error("{Exception}", error.LoggerMessage());
                                throw error;
                        }
                    }
                }
                // when elec heat capacity is less than the min then remove emergencey heat mode 
                else if (heatingOC.HeatSizing == HeatSizingMode.EXCEPTION_TEMERATURE)
                {
                    var emergHeat = Oc.SingleOrDefault(c => c.IsEmergencyHeat);
                    if (emergHeat != null) Oc.Remove(emergHeat);
                    if (ModeEmergencyHeat != null) Modes.Remove(ModeEmergencyHeat);
                }
            }

            if (!HasPerformanceFailed)
            {
                // Should only really apply to a return mode, but can always hit exhaust.
                // Why? Because in the future a user may want to block off the return
                // partially and use more exhaust flow.
                // Will technically never happen only in the unit manual, therefore
                // doing it here once after all selections take place.
                foreach (UnitPerformanceMode mode in Modes.Where(m => operatingModes.HasFlag(m.OperatingMode)))
                {
                    ModuleFan fan = mode.SupplyAirFan;
                    // SingleOrDefault throws if a mode has more than one OPENING module, so a mode
                    // must hold at most one.
                    var opening = mode.Modules.SingleOrDefault(m => m.Type == ModuleTypeEnum.OPENING) as ModuleOpening;

                    if (fan != null && opening != null)
                    {
                        // The difference is moved from the opening's leaving pressure into the
                        // cabinet's air-side drop, which leaves the leaving pressure equal to the
                        // fan's extra drop outside the unit. For example, a leaving pressure of
                        // 0.75 against an extra drop of 0.50 gives a loss of 0.25: the leaving
                        // pressure becomes 0.50 and the cabinet drop grows by 0.25.
                        double pressureLoss = opening.Leaving.AirStreamPoint.RelativePressure_inwg - fan.PressureDropExtraOutsideUnit_inwg;
                        opening.Leaving.AirStreamPoint.RelativePressure_inwg -= pressureLoss;
                        opening.Cabinet.PressureDropAirSide_inwg += pressureLoss;
                    }

                    if (mode.ExhaustAir != null)
                    {
                        // The external connections are refreshed after the opening pressure is
                        // set, exhaust first, then supply, each only when present.
                        mode.UpdateExternalConnection(mode.ExhaustAir);
                    }

                    if (mode.SupplyAir != null)
                    {
                        mode.UpdateExternalConnection(mode.SupplyAir);
                    }
                }
            }

            // Remove any duplicates which might be duplicates due to
            // an auto resize for example
            return PerformanceValidationResult.ValidationResults.DistinctBy(v => v.Message).ToList();
        }

        /// <summary>
        /// Replaces the assembly list for the chapter's scope with fresh candidates. The relief
        /// damper drop is applied to every exhaust candidate, and to return candidates only when
        /// the unit has no exhaust air fan. Supply candidates never get it. An unknown scope throws
        /// NotImplementedException.
        /// </summary>
        private void PackageFansForUISelection(OperationChapter chapter)
        {
            List<FanAssemblyForSelection> fans = GetFanAssembliesForSelection(chapter);
            var pressureDropDamper = FindReliefDamperPressureDrop_inwg();

            switch (chapter.FanScope)
            {
                case FanScopeEnum.SUPPLY_AIR:
                    SupplyFanAssemblies = fans;
                    break;
                case FanScopeEnum.RETURN_AIR:
                    // Check for return air fans only not exhaust air fans in case of Two Fan Configuration
                    if (!Fs1.UnitOptions.Has_EAFan)
                    {
                        // PLATFORM-127: Pressure loss being applied to two return fan (RF1, RF2) selections
                        fans.ForEach(f => f.ReliefDamperPressureDrop_inwg = pressureDropDamper);
                    }

                    ReturnFanAssemblies = fans;
                    break;
                case FanScopeEnum.EXHAUST_RELIEF:
                    fans.ForEach(f => f.ReliefDamperPressureDrop_inwg = pressureDropDamper);
                    ExhaustFanAssemblies = fans;
                    break;
                default:
                    throw new NotImplementedException($"Received unknown/invalid {nameof(chapter.FanScope)} ({chapter.FanScope}).");
            }

            return;
        }

        /// <summary>
        /// Applies the same maximum operating point to this scope's fan in every mode, not only the
        /// requested ones, and sets the motor's operating RPM from the fan's actual point.
        /// RPM.Value throws InvalidOperationException if the fan produced no RPM. Returns the last
        /// mode's module, or null when Modes is empty.
        /// </summary>
        private ModuleFan UpdateFanAirflowAndStaticPressure(OperationChapter chapter)
        {
            FanPointAirStreams ops = GetOperatingPoints(chapter);
            ModuleFan module = null;
            foreach (UnitPerformanceMode mode in Modes)
            {
                module = GetFanModule(chapter, mode);
                FanPointAirStream maxOperatingPoint = ops.GetMaxOperatingPoint();
                module.FanAssembly.Fan.SetOperatingPointAirflowAndStaticPressure(maxOperatingPoint.Airflow_cfm, maxOperatingPoint.StaticPressure_inwg, maxOperatingPoint.AirStream);
                module.FanAssembly.Motor.RpmOperating = module.FanAssembly.Fan.OperatingPointActual.RPM.Value;
            }
            return module;
        }

        /// <summary>
        /// Maps the chapter's fan scope to the matching fan property of the given mode. An unknown
        /// scope throws NotImplementedException.
        /// </summary>
        private static ModuleFan GetFanModule(OperationChapter chapter, UnitPerformanceMode mode)
        {
            ModuleFan module;

            switch (chapter.FanScope)
            {
                case FanScopeEnum.SUPPLY_AIR:
                    module = mode.SupplyAirFan;
                    break;
                case FanScopeEnum.RETURN_AIR:
                    module = mode.ReturnAirFan;
                    break;
                case FanScopeEnum.EXHAUST_RELIEF:
                    module = mode.ExhaustAirFan;
                    break;
                default:
                    throw new NotImplementedException($"Received unknown/invalid {nameof(chapter.FanScope)} ({chapter.FanScope}).");
            }

            return module;
        }

        /// <summary>
        /// Picks the simultaneous heating and cooling mode when main heat is used as reheat, and
        /// the dry heating mode otherwise. It returns that heater's staging availability only if
        /// some main heater has at least one auxiliary heater, and null in every other case.
        /// SingleOrDefault throws if two modes share the operating mode.
        /// </summary>
        private HeatStagingAvailability GetAuxiliaryHeatStagingOptions()
        {
            UnitPerformanceMode mode;
            if (Fs1.UnitOptions.Has_MainHeatAsReheat)
            {
                mode = Modes.SingleOrDefault(m => m.OperatingMode == UnitOperationMode.SIMULTANEOUS_HEATING_COOLING);
            }
            else
            {
                mode = Modes.SingleOrDefault(m => m.OperatingMode == UnitOperationMode.DRY_HEATING);
            }

            if (mode == null)
            {
                return null;
            }

            ModuleHeater module = mode.ModuleHeat;
            if (module == null)
            {
                return null;
            }

            HeatStagingAvailability stageAvailability = null;

            if (module.HeatStagingAvailability != null && module.HeatStagingAvailability.MainHeaters != null)
            {
                if (module.HeatStagingAvailability.MainHeaters.Any(o => o.AuxiliaryHeaters != null && o.AuxiliaryHeaters.Count > 0))
                {
                    stageAvailability = module.HeatStagingAvailability;
                }
            }

            return stageAvailability;
        }

        /// <summary>
        /// Builds the combined staging options in layers. Emergency heat validity is merged first;
        /// the mixed arrangement then replaces that result with the heating mode's merge. An empty
        /// main list falls back to the heat module's own options, and preheat lists are attached
        /// last. Any exception is logged and yields null, as does having no heater data at all.
        /// </summary>
        private HeatStagingAvailability GetAllHeatStagingOptions()
        {
            if (Modes?.Count == 0)
            {
                return null;
            }

            // Main heat used as reheat lives in the cooling mode, so staging is read from
            // ModeCooling in that case and from ModeHeating otherwise.
            UnitPerformanceMode mode = this.Fs1.UnitOptions.Has_MainHeatAsReheat ? this.ModeCooling : this.ModeHeating;

            if (mode == null)
            {
                return null;
            }

            try
            {
                ModuleHeater heatModule = mode.ModuleHeat;
                ModuleHeater preheatModule = mode.ModulePreheat;

                // Data counts as present only when the main heater list exists and its last entry
                // is non-null.
                bool hasData = heatModule?.AllHeatStagingAvailability?.MainHeaters?.LastOrDefault() != null;
                bool hasPreData = preheatModule?.AllHeatStagingAvailability?.MainHeaters?.LastOrDefault() != null;

                if (hasData || hasPreData)
                {
                    var heatStagingAvailability = new HeatStagingAvailability();

                    /*
                     Creating the Mode for Stage Availability when the mode doesn't have Electric Heat.
                     Use case in the Rooftop when we have Gas Heat-Less or EMH Circuit is in off condition for IHGE upsizing
                     */

                    if (ModeEmergencyHeat != null)
                    {
                        heatStagingAvailability = CombineHeatStagingAvailabilityModes(ModeEmergencyHeat, mode);
                    }

                    // When we have Mix Arrangement we need the main heat stages only and not hot deck stages 
                    if (Fs1.UnitOptions.Has_MainHeatAsReheat && Fs1.UnitOptions.Has_SimultaneousHeatCool)
                    {
                        heatStagingAvailability = CombineHeatStagingAvailabilityModes(ModeHeating, mode);
                    }

                    // The fallback keeps the combined object when heatModule is null.
                    if ((heatStagingAvailability?.MainHeaters?.Count == 0))
                    {
                        heatStagingAvailability = heatModule?.AllHeatStagingAvailability ?? heatStagingAvailability;
                    }

                    if (heatStagingAvailability != null && preheatModule != null)
                    {
                        // The preheat lists are copied in only when a result exists and a preheat
                        // module is present.
                        heatStagingAvailability.PreHeaters = preheatModule.AllHeatStagingAvailability.MainHeaters;
                        heatStagingAvailability.DefaultPreHeater = preheatModule.AllHeatStagingAvailability.DefaultHeater;
                        heatStagingAvailability.SelectedPreHeater = preheatModule.AllHeatStagingAvailability.SelectedHeater;
                    }

                    return heatStagingAvailability;
                }
            }
            catch (Exception ex)
            {
                if (ex is PlatformException)
                {
                    Static.Logger?.Error("{Method}: {Exception}", nameof(UnitManager) + "." + nameof(GetAllHeatStagingOptions) + "()", ((PlatformException)ex).LoggerMessage());
                }
                else
                {
                    Static.Logger?.Error("{Method}: {Exception}", nameof(UnitManager) + "." + nameof(GetAllHeatStagingOptions) + "()", ex);
                    Static.Logger?.Debug("Fs1: {Fs1}", Fs1.FullFeatureString);
                    Static.Logger?.Debug("Fs2: {Fs2}", Fs2?.FullFeatureString);
                }
            }

            return null;
        }

        /// <summary>
        /// Starts from Copy() of mode2's staging options and writes mode1's validity onto the
        /// result. The default heater takes mode1's flag, and each main heater takes the flag of
        /// mode1's heater with the same DisplayedHeaterModel. When mode1 has no main heaters, the
        /// copy is returned unchanged.
        /// </summary>
        private static HeatStagingAvailability CombineHeatStagingAvailabilityModes(UnitPerformanceMode mode1, UnitPerformanceMode mode2)
        {
            ModuleHeater module1 = mode1.ModuleHeat;
            HeatStagingAvailability heatStagingAvailability = mode2.ModuleHeat.AllHeatStagingAvailability.Copy();
            if (module1?.AllHeatStagingAvailability?.MainHeaters?.LastOrDefault() != null)
            {
                heatStagingAvailability.DefaultHeater.IsValid = module1.AllHeatStagingAvailability.DefaultHeater.IsValid;

                // Check the value for other modes
                foreach (var heater in heatStagingAvailability.MainHeaters)
                {
                    heater.IsValid = module1.AllHeatStagingAvailability.MainHeaters.FirstOrDefault(h => h.DisplayedHeaterModel == heater.DisplayedHeaterModel).IsValid;

                    // The matching entry in the size group for this heater's HeaterSize gets the
                    // same flag, so both views agree. First throws InvalidOperationException if no
                    // group has that size.
                    var sizeGroupHeater = heatStagingAvailability.MainHeatersBySize.First(s => s.Key == heater.HeaterSize).Value.FirstOrDefault(m => m.DisplayedHeaterModel == heater.DisplayedHeaterModel);
                    if (sizeGroupHeater == null)
                    {
                        // A heater missing from its size group is skipped, and its flag in the
                        // main list stays as just set.
                        continue;
                    }

                    sizeGroupHeater.IsValid = heater.IsValid;
                }
            }

            return heatStagingAvailability;
        }
    }
}
