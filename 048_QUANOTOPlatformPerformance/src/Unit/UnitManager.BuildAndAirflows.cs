using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Drawing;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Extension;
using QUANOTO.Platform.Psychrometric;
using QUANOTO.Platform.Services;
using QUANOTO.Platform.DataAccess;
using AirXDLL;

namespace QUANOTO.Platform.Performance.Unit
{
    /// <summary>
    /// Manages the building, execution, and validation of a single building unit (rooftop).
    /// </summary>
    /// <remarks>
    /// This can be a single package unit, a split system, or a dual duct system.
    /// </remarks>
    public sealed partial class UnitManager
    {
        private void DetermineAndAdjustErvOutsideAirflow(UnitOperationMode operatingModes)
        {
            // Only the modes whose operating-mode flag is present in the requested set are
            // processed.
            foreach (var mode in Modes.Where(m => operatingModes.HasFlag(m.OperatingMode)))
            {
                // Determine the ERV OA here by looping fans only, and don't consider other connections.
                foreach (var c in OperationManual.Chapters)
                {
                    // Only the first chapter that holds a supply fan is evaluated in the trimmed
                    // form. The break below ends the chapter loop for this mode as soon as that
                    // chapter is handled.
                    if (c.Steps.Exists(s => s.ModuleType == Platform.Domain.Enum.ModuleTypeEnum.FanSupply))
                    {
                        // Clone the chapter
                        var clone = new OperationChapter(c);

                        // Remove everything after supply fan
                        var fanIndex = clone.Steps.IndexOf(s => s.ModuleType == Platform.Domain.Enum.ModuleTypeEnum.FanSupply);
                        // Keeps the chapter up to and including the supply fan. With 6 steps and
                        // the fan at index 2, it removes 3 steps starting at index 3, so the three
                        // downstream steps are dropped from the clone.
                        clone.Steps.RemoveRange(fanIndex + 1, clone.Steps.Count - fanIndex - 1);

                        // Turn off the supply fan step
                        clone.Steps[fanIndex].IsOn = false;

                        // Call CalculateChapterPerformance with the limited set
                        mode.CalculateChapterPerformance(clone);

                        // Determine ERV OA
                        var erv_oa = mode.ModuleErv.CalculateRequiredOutsideAir(mode.OperatingMode);
                        // Writes the outside airflow that the ERV requires back onto the mode's
                        // outside-air point, treating it as standard SCFM.
                        mode.OutsideAir.AirStreamPoint.UpdateFlowRates(AirStreamPointFlowInput.ScfmStd, erv_oa);

                        // Restore the supply fan step.
                        clone.Steps[fanIndex].IsOn = true;
                        // Turning the fan step back on only affects the clone. The chapter in the
                        // manual was never altered, because every change was made on the copy.
                        break;
                    }
                    else
                    {
                        // Chapters met before the supply-fan chapter are calculated in full. After
                        // each one, the selected heaters are removed from every mode, not only the
                        // current one.
                        mode.CalculateChapterPerformance(c);

                        // Remove the selected heaters from the heater modules in all modes.
                        foreach (UnitPerformanceMode m in Modes)
                        {
                            foreach (var module in m.Modules)
                            {
                                // Both conditions must hold: the module must be a ModuleHeater
                                // instance and its Type must be Heater. A ModuleHeater that
                                // reports a different Type is left untouched.
                                if (module is ModuleHeater h && module.Type == ModuleTypeEnum.Heater)
                                { h.RemoveSelectedHeaters(); }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the heater in other modes.
        /// </summary>
        private void SetHeaterInOtherModes(UnitPerformanceMode mode)
        {
            // Heater selection spreads outward only from heating modes, emergency-heat modes, or
            // units whose main heat also serves as reheat.
            if (mode.IsEmergencyHeat || mode.IsHeating || mode.Fs1.UnitOptions.Has_MainHeatAsReheat)
            {
                // ToList() since the Last Stand test fails within foreach loop
                foreach (var module in mode.Modules.Where(m => m.Flags.HasFlag(ModuleFlag.HeaterSelected) && m is ModuleHeater).Cast<ModuleHeater>().ToList())
                {
                    // Every other mode must contain a module with the same Id. Single throws when
                    // there is none or more than one, and the `as` cast yields null when that
                    // module is not a heater.
                    foreach (var model in Modes.Where(m => m.OperatingMode != mode.OperatingMode))
                    {

                        var heaterModule = model.Modules.Single(m => m.Id == module.Id) as ModuleHeater;
                        // A heater already chosen in the other mode is kept. Only modes that have
                        // no selection yet take this mode's heater.
                        if (!heaterModule.Flags.HasFlag(ModuleFlag.HeaterSelected))
                        {
                            var heaterName = module.GetHeaterName();

                            // There can be cases when there is no heater installed, e.g. MH-Option with an electric reheat.
                            if (!string.IsNullOrEmpty(heaterName))
                            {
                                // The heater is set using Fs1, not the mode's own feature string.
                                heaterModule.SetSelectedHeater(Fs1, heaterName);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get the desired airflow from the cooling mode.
        /// </summary>
        /// <returns></returns>
        private double? GetEnergyRecoveryDesiredAirflow_SCFM()
        {
            // Requires the cooling mode to exist and to have an ERV module with energy-recovery
            // data. The null-forgiving operators do not guard against nulls, so a missing one
            // fails with a null reference.
            var moduleErv = ModeCooling.ModuleErv!;
            return moduleErv.EnergyRecovery!.Station2Target_scfm;
        }

        /// <summary>
        /// Sets the desired airflow from the cooling mode in other modes.
        /// </summary>
        private void SetEnergyRecoveryDesiredAirflowInOtherModes()
        {
            // Copies the cooling-mode ERV target only when both a heat-pump-table mode and a
            // cooling mode were built. When either is missing, nothing is copied.
            if (ModeHeatPumpTable != null && ModeCooling != null)
            {
                var moduleErv = ModeCooling.ModuleErv!;
                ModeHeatPumpTable.ModuleErv!.EnergyRecovery.Station2Target_scfm = moduleErv.EnergyRecovery!.Station2Target_scfm;
            }
        }

        /// <summary>
        /// Gets the operating points.
        /// </summary>
        /// <param name="chapter"></param>
        /// <returns></returns>
        private FanPointAirStreams GetOperatingPoints(OperationChapter chapter)
        {
            var operatingPoints = new FanPointAirStreams();

            // In cooling-only mode the fan is sized from the cooling mode alone. Oc is then
            // reduced to a single condition, the `min` one, and `max` is ignored.
            if (UnitPerformanceFlags.PickFanFromCoolingModeOnly)
            {
                var mode = ModeCooling;
                if (mode != null)
                {
                    OperatingCondition.GetConditions(Oc, out var min, out var max);
                    operatingPoints.AddRange(GetFanOperatingPoint(mode.Modules, chapter, mode.OperatingMode, Configuration, min));
                }
            }
            else
            {
                foreach (var mode in Modes)
                {
                    // Expects exactly one operating condition per mode, so a duplicate or missing
                    // condition throws.
                    var oc = Oc.Single(c => c.OperatingMode == mode.OperatingMode);
                    operatingPoints.AddRange(GetFanOperatingPoint(mode.Modules, chapter, mode.OperatingMode, Configuration, oc));
                }
            }

            return operatingPoints;
        }

        /// <summary>
        /// Gets the fan assembly list to be evaluated for final fan selection.
        /// </summary>
        private List<FanAssemblyForSelection> GetFanAssembliesForSelection(OperationChapter chapter)
        {
            // Only the cooling and emergency-heat points take part in fan sizing. Points from
            // other modes are collected but discarded here.
            var modes = GetOperatingPoints(chapter).Where(p => p.ModeUsedForFanSizing == UnitOperationMode.Cooling || p.ModeUsedForFanSizing == UnitOperationMode.EmergencyHeat).ToList();
            var fans = new List<FanAssemblyForSelection>(modes.Count);
            var all = new Dictionary<UnitOperationMode, List<FanAssemblyForSelection>>(modes.Count);

            // Each sizing mode may appear only once. A second point with the same mode, for
            // example from a second fan module, makes Dictionary.Add throw.
            foreach (var mode in modes)
            {
                // The band-size margin is always read from the first operating condition, whatever
                // the mode.
                var margin = Oc[0].MinimumBandSize;
                all.Add(mode.ModeUsedForFanSizing, FanManager.GetAvailableFans(
                    Fs1, chapter.FanScope, mode.StaticPressure_inwg, mode.Airflow_cfm, mode.MinimumVavBoxStaticPressure_inwg,
                    mode.AirStream, mode.ModeUsedForFanSizing, mode.ModuleId, Dao, Configuration, margin, mode.HasVFDBypass));
            }

            if (LoggingHelper.IsVerboseEnabled(Configuration.Logger))
            {
                LoggingHelper.LogVerbose(Configuration.Logger, "Fans for selection:");
                foreach (var item in all)
                {
                    UnitOperationMode mode = item.Key;
                    List<FanAssemblyForSelection> assemblies = item.Value;
                    if (assemblies.Count > 0)
                    {
                        var p = assemblies.First().Fan.OperatingPointActual;
                        LoggingHelper.LogVerbose(Configuration.Logger, $"{mode} - " + $"{p.Airflow_cfm:f0} ACFM / {p.StaticPressure_inwg:f2} in. w.g.");
                    }
                    foreach (var fan in assemblies)
                    {
                        LoggingHelper.LogVerbose(Configuration.Logger, $"{mode} - " + $"{fan.Fan.Quantity} x {fan.Fan.Description} @ {fan.Fan.OperatingPointActual.RPM:f0} rpm / " +
                            $"{fan.Fan.OperatingPointActual.Power_bhp:f1} bhp / Eff: {fan.Fan.OperatingPointActual.Efficiency:f3}");
                    }
                }
            }

            if (UnitPerformanceFlags.PickFanFromCoolingModeOnly)
            {
                // Throws KeyNotFoundException when no cooling point was produced, for example when
                // the chapter's fan module is absent from the cooling mode.
                return all[UnitOperationMode.Cooling];
            }
            else
            {
                // A fan assembly counts as common only when the same description and quantity
                // appear in every mode's list. Anonymous types compare by value, so Intersect
                // matches on those two fields. First throws if no sizing point was found at all.
                var commonFans = all.First().Value.Select(x => new { x.Fan.Description, x.Fan.Quantity }).ToList();
                all.ForEach(fan => commonFans = commonFans.Intersect(fan.Value.Select(x => new { x.Fan.Description, x.Fan.Quantity })).ToList());

                foreach (var common in commonFans)
                {
                    // When several modes offer the same common assembly, the entry with the
                    // highest brake horsepower is kept, so the assembly chosen is the one with the
                    // heaviest duty.
                    var fan = all.SelectMany(azl => azl.Value.Where(x => x.Fan.Description == common.Description && x.Fan.Quantity == common.Quantity)).OrderBy(x => x.Fan.OperatingPointActual.Power_bhp).Last();
                    fans.Add(fan);
                }

                return fans;
            }
        }

        /// <summary>
        /// Finds the relief damper pressure drop.
        /// </summary>
        /// <returns></returns>
        private double FindReliefDamperPressureDrop_inwg()
        {
            var damperModule = ModeCooling.Modules.FirstOrDefault(m => m.Type == Domain.Enum.ModuleTypeEnum.DamperRelief) as ModuleOpening;

            double p = 0;
            // When there is no relief damper, or the damper has no data, the pressure drop is
            // treated as zero.
            if (damperModule?.Damper != null)
            {
                p = damperModule.Damper.PressureDropAirSide_inwg;
            }

            return p;
        }

        /// <summary>
        /// Retrieves a list of fan operating points based on the specified modules, fan chapter, and performance
        /// configuration.
        /// </summary>
        /// <param name="modules">The collection of modules that may include a fan to extract operating point data from.</param>
        /// <param name="fanChapter">The chapter of the manual containing the last module before the fan.</param>
        /// <returns>A list of fan operating points, or an empty list if no fan is found in the specified modules.</returns>

        private static List<FanPointAirStream> GetFanOperatingPoint(
            List<Module> modules,
            OperationChapter fanChapter,
            UnitOperationMode modeUsedForFanSizing,
            PerformanceConfiguration performanceConfiguration,
            OperatingCondition oc)
        {
            // When no fan module is present, the empty list is returned before lastModule is used,
            // so a missing last module only matters once a fan exists.
            var lastModule = FindLastModule(modules, fanChapter);
            var fan = modules.SingleOrDefault(m => m.Type == fanChapter.FanModuleType) as ModuleFan;
            if (fan == null)
            { return new List<FanPointAirStream>(); }

            var lmc = lastModule.LeavingConnections.First();
            // The pressure leaving the last module is negative relative to the fan inlet. Negating
            // it and adding the external drop gives the static pressure the fan must overcome. For
            // example, -1.2 in. w.g. plus 0.5 gives 1.7 in. w.g.
            double p = (-1.0 * lmc.AirStreamPoint.RelativePressure_inwg) + fan.PressureDropExtraOutsideUnit_inwg;
            // Copies the entering air point so that the flow update below does not change the
            // fan's own connection.
            var ap = new QUANOTO.Platform.Psychrometric.AirStreamPoint(fan.EnteringConnections.First().AirStreamPoint);

            if (performanceConfiguration.UseE4AirFlowMethodology == true)
            {
                // Under the E4 methodology the flow rates are recomputed from SCFM, so the ACFM
                // read below follows from that recalculation.
                ap.UpdateFlowRates(Platform.Psychrometric.AirStreamPointFlowInput.Scfm, ap.Airflow_SCFM);
            }

            // An unknown fan scope throws rather than defaulting to no bypass.
            bool hasVfdBypass = fanChapter.FanScope switch
            {
                Domain.Enum.FanScopeEnum.Supply => oc.HasSupplyFanVFDBypass,
                Domain.Enum.FanScopeEnum.Return => oc.HasReturnFanVFDBypass,
                Domain.Enum.FanScopeEnum.Exhaust => oc.HasExhaustFanVFDBypass,
                _ => throw new NotImplementedException($"Received unknown/invalid {nameof(fanChapter.FanScope)} ({fanChapter.FanScope})."),
            };

            var fanPoint = new FanPointAirStream(){
                Airflow_cfm = ap.Airflow_ACFM, 
                StaticPressure_inwg = p, 
                AirStream = ap,
                MinimumVavBoxStaticPressure_inwg = fan.PressureDropMinimumVav_inwg, 
                ModeUsedForFanSizing = modeUsedForFanSizing,
                ModuleId = fan.Id, 
                HasVFDBypass = hasVfdBypass
            };

            if (fan.AirflowForFanSizing_scfm.HasValue)
            {
                // An explicit sizing airflow overrides the computed ACFM, even though this value
                // is in SCFM.
                fanPoint.Airflow_cfm = fan.AirflowForFanSizing_scfm.Value;
            }

            return [fanPoint];
        }

        /// <summary>
        /// This should only be called if not from IsNew.
        /// </summary>
        private void InitializeUnitManager(FeatureString fs1, FeatureString? fs2, List<OperatingCondition> oc, PerformanceDAO? dao = null)
        {
            // New instances are built from the full feature string, so later edits to Fs1 and Fs2
            // do not reach the caller's objects. The Original copies stay as a separate baseline.
            Fs1 = FeatureString.CreateInstance(fs1.FullFeatureString);
            Fs1Original = FeatureString.CreateInstance(fs1.FullFeatureString);
            Fs2 = fs2 == null ? null : FeatureString.CreateInstance(fs2.FullFeatureString);
            Fs2Original = fs2 == null ? null : FeatureString.CreateInstance(fs2.FullFeatureString);

            // Ensure logging objects are initialized when not in IsNew state
            if (Static.IsRunningFromEcat)
            {
                // Logging messages in static classes not using IsNew must initialize logger object
                var logPath = Path.Combine(Path.GetDirectoryName(Static.PerformanceDbFileLocation)!, "Platform");

                // Each logger is created only the first time. Later runs reuse the existing static
                // instance.
                Static.Logger ??= Static.CreateLogger(logPath, "Platform");
                RefrigerationHelper.Logger ??= Static.CreateLogger(logPath, "MassFlowBalance");
            }

            // If we are internal, we give preference to internal speed.  Else, we use the setting in the Configuration (set by user).
            if (IsInternal)
            { UseMassFlowSystemBalance = UseMassFlowSystemBalance || HasCompressorInjection(); }
            else
            { UseMassFlowSystemBalance = HasCompressorInjection(); }

            // Airflows are converted before the conditions are cloned, so both Oc and OcOriginal
            // hold the converted values.
            CalculateAirflows(oc);
            CloneAndReplaceOperatingConditions(oc);

            // Initialize some properties, if needed
            Dao ??= dao ?? new PerformanceDAO();

            if (Modes == null)
            { Modes = new List<UnitPerformanceMode>(4); }
            else
            { Modes.Clear(); }

            // Initialize or clear some properties, if needed
            FansToSelect.Clear();
            // Clearing the fan assemblies makes the next run select fans again instead of reusing
            // results from earlier feature strings.
            SupplyFanAssemblies = null!;
            ReturnFanAssemblies = null!;
            ExhaustFanAssemblies = null!;

            HasPerformanceFailed = false;

            PerformanceValidationResult?.Reset();

            AllHeatStagingAvailability = null;
        }

        /// <summary>
        /// Clones the operating conditions and replaces them in the object.
        /// </summary>
        /// <param name="oc">The operating conditions.</param>
        private void CloneAndReplaceOperatingConditions(List<OperatingCondition> oc)
        {
            // Copy all the operating conditions
            Oc = new(oc.Count);
            OcOriginal = new(oc.Count);
            // Sorting by operating mode gives Oc a fixed order, so Oc[0] and the order in which
            // modes are built do not depend on the caller's list order.
            foreach (var o in oc.OrderBy(c => c.OperatingMode))
            {
                Oc.Add(o.Clone());
                OcOriginal.Add(o.Clone());
            }
        }

        /// <summary>
        /// Calculate the real mass flows.
        /// </summary>
        private void CalculateAirflows(List<OperatingCondition> oc)
        { CalculateAirflows(oc, Configuration); }

        /// <summary>
        /// Calculate the real mass flows.
        /// </summary>
        internal static void CalculateAirflows(List<OperatingCondition> oc, PerformanceConfiguration config)
        {
            // Under the E4 methodology the input flows are left unchanged and converted later at
            // each fan point.
            if (config.UseE4AirFlowMethodology == true)
            { return; }

            // Use the altitude from the first condition. Any condition could have 
            // been the one used for external static pressure. There is a validation
            // check to make sure the altitudes are the same for all the conditions.
            int altitude = oc.First().Altitude;

            // Chooses whether the entered SCFM is standard or corrected to altitude. The same
            // choice decides which SCFM value is written back.
            AirStreamPointFlowInput inputOption = config.UseScfmInputAtAltitude ? AirStreamPointFlowInput.ScfmAltitude : AirStreamPointFlowInput.ScfmStd;

            // Define local functions for processing a single airstream point.
            void UpdateAcfm(AirStreamPointInput point)
            {
                if (point is null)
                { return; }

                var af = point.ConvertToAirStreamPoint(inputOption, altitude);
                point.ActualVolumetricFlowRate = af.Airflow_ACFM;
            }

            void UpdateScfm(AirStreamPointInput point)
            {
                if (point is null)
                { return; }

                var af = point.ConvertToAirStreamPoint(inputOption, altitude);
                double scfm = config.UseScfmInputAtAltitude ? af.Airflow_SCFMa : af.Airflow_SCFM;
                point.StandardVolumetricFlowRate = scfm;
            }

            // Process each operating condition
            foreach (var c in oc)
            {
                // When standard flows are entered, the actual flow is derived. Otherwise the
                // standard flow is derived from the actual flow.
                if (c.IsStandardAirInputs)
                {
                    UpdateAcfm(c.OutsideAirStreamPoint);
                    // The mixed-air point is converted only when both its dry-bulb and wet-bulb
                    // temperatures are known, because the conversion depends on the air state.
                    if (c.MixedAirStreamPoint != null && !double.IsNaN(c.MixedAirStreamPoint.DryBulb) && !double.IsNaN(c.MixedAirStreamPoint.WetBulb))
                    {
                        UpdateAcfm(c.MixedAirStreamPoint);
                    }

                    UpdateAcfm(c.ReturnAirStreamPoint);
                    UpdateAcfm(c.DesignAirStreamPoint);
                }
                else
                {
                    UpdateScfm(c.OutsideAirStreamPoint);
                    if (c.MixedAirStreamPoint != null && !double.IsNaN(c.MixedAirStreamPoint.DryBulb) && !double.IsNaN(c.MixedAirStreamPoint.WetBulb))
                    {
                        UpdateScfm(c.MixedAirStreamPoint);
                    }

                    UpdateScfm(c.ReturnAirStreamPoint);
                    UpdateScfm(c.DesignAirStreamPoint);
                }
            }
        }

        /// <summary>
        /// Resets the operation manual.
        /// </summary>
        private void ResetOperationManual()
        {
            OperationManual?.Chapters.ForEach(c => c.HasBeenRead = false);
            FansToSelect.ForEach(f => f.HasBeenSelected = false);

            // Only performance-based selection discards the fan assemblies between runs. The
            // airflow-based options keep them so the same fans are reused.
            switch (Configuration.FanSelectionOptions)
            {
                case FanSelectionOptions.Performance:
                    SupplyFanAssemblies = null!;
                    ReturnFanAssemblies = null!;
                    ExhaustFanAssemblies = null!;
                    break;
                case FanSelectionOptions.Airflow:
                case FanSelectionOptions.AirflowWithMotorBand:
                case FanSelectionOptions.AirflowWithMotorBandAndSelectedPulley:
                    break;
                default:
                    throw new NotImplementedException($"Received unknown/invalid {nameof(FanSelectionOptions)} ({Configuration.FanSelectionOptions}).");
            }

            // Unlike initialization, this assumes the validation result already exists.
            PerformanceValidationResult.Reset();
            HasPerformanceFailed = false;
        }

        private UnitBuilder CreateUnitBuilder()
        {
            UnitBuilder builder;
            if (Fs1.UnitOptions.Has_CondensingUnitOnly == true)
            { builder = new CondensingUnitBuilder(this); }
            else
            { builder = new RooftopUnitBuilder(this); }
            return builder;
        }

        private void BuildUnitPerformanceMode(OperatingCondition oc, Dictionary<QUANOTO.Platform.Domain.Enum.UnitOperationMode, Result<UnitPerformanceMode>> modes)
        {
            try
            {
                // Create the mode builder
                UnitPerformanceModeService modeBuilder = new(this, BuilderData, oc);

                // Build the mode
                UnitPerformanceMode mode;
                switch (oc.OperatingMode)
                {
                    case Platform.Domain.Enum.UnitOperationMode.Cooling:
                    case Platform.Domain.Enum.UnitOperationMode.Heating:
                    case Platform.Domain.Enum.UnitOperationMode.EmergencyHeat:
                    case Platform.Domain.Enum.UnitOperationMode.HeatPumpTable:
                    case Platform.Domain.Enum.UnitOperationMode.Dehumidification:
                    case Platform.Domain.Enum.UnitOperationMode.Ventilation:
                        mode = modeBuilder.Build();
                        break;
                    default:
                        throw new NotImplementedException($"Received unknown/invalid {nameof(Platform.Domain.Enum.UnitOperationMode)} ({oc.OperatingMode}).");
                }

                mode.UpdateModuleOperatingConditions(oc);
                modes[oc.OperatingMode] = Result<UnitPerformanceMode>.Success(mode);
            }
            catch (Exception ex)
            {
                modes[oc.OperatingMode] = Result<UnitPerformanceMode>.Failure(ex);
            }
        }

        /// <summary>
        /// Builds the unit (always) and assigns the performance modes.
        /// </summary>
        internal void BuildUnit()
        {
            UpdateFsAndOcPrebuild();

            // Create the builder to use throughout this method
            Builder = CreateUnitBuilder();

            // Get a UnitBuilderData object that contains all of the data needed to build a unit
            BuilderData = GetUnitBuilderData();

            // Create the performance modes concurrently. The results are saved in
            // a dictionary so we can check for exceptions from the concurrent tasks.
            Dictionary<QUANOTO.Platform.Domain.Enum.UnitOperationMode, Result<UnitPerformanceMode>> modes = new(Oc.Count);
            // Every key is added before the parallel step, so the workers only overwrite existing
            // entries and never grow the dictionary while others are running.
            Oc.ForEach(c => modes[c.OperatingMode] = null!);
            // Each build catches its own exception and stores it, so one failing mode does not
            // stop the others.
            Oc.ForEachParallel(c => BuildUnitPerformanceMode(c, modes));

            // Push the unit modes onto the unit
            foreach (var c in Oc)
            {
                // Exceptions are rethrown in Oc order, so the first failing mode in sorted order
                // is the one reported.
                var mode = modes[c.OperatingMode];
                if (mode.HasException)
                { throw mode.Exception!; }
                Modes.Add(mode.Value!);
            }

            // Get Cooling, Heating, Emergency Heat, and Heat Pump Table
            UnitPerformanceMode.GetModes(Modes, out var cm, out var hm, out var em, out var hpm);
            ModeCooling = cm; ModeHeating = hm; ModeEmergencyHeat = em; ModeHeatPumpTable = hpm;

            // The operation manual and fan sizing depend on the cooling mode, so a unit built
            // without one cannot go further.
            if (ModeCooling == null)
            { throw new UnexpectedSituation(Fs1, Fs2, "No cooling mode was built"); }

            OperationManual = ModeCooling.CreateOperationManual();

            // Add fan models for which fan assemblies will be selected
            foreach (var type in UnitBuilder.FanModuleTypes)
            {
                // Fans to select are taken from the modules of the cooling mode only.
                if (ModeCooling.Modules.Any(m => m.Type == type))
                { FansToSelect.Add(new FanToSelect(type)); }
            }
        }

        /// <summary>
        /// Gets the unit builder data through the FeatureStrings.
        /// </summary>
        /// <returns></returns>
        private UnitBuilderData GetUnitBuilderData()
        {
            // Get all data for the build
            UnitBuilderData data = new PerformanceDataService(Fs1, Fs2, Dao).GetUnitBuilderData();

            // Validation
            if (Fs1.UnitOptions.Has_CondensingUnitOnly == true)
            {
                // A condensing unit only needs condensing-unit system data. The reheat and DX
                // checks below do not apply to it.
                if (data.SystemsCu.Count == 0)
                { throw new DataNullException(Fs1, "No data available to create an air-cooled condensing unit."); }
            }
            else
            {
                if (Fs1.UnitOptions.Has_HGReheat == true || Fs1.UnitOptions.Has_ModulatingHotGasReheat == true)
                {
                    if (data.Reheat is null)
                    { throw new DataNullException(Fs1, Fs2, "No data available to create a reheat package. " + Fs1.FullFeatureString + ", " + Fs2?.FullFeatureString); }
                }

                // For a split unit, Fs2 can be null, so the message adds nothing for the second
                // string.
                if (IsSplit)
                {
                    // The fs2 can be null for split performance.
                    if (data.Systems is null || data.Systems.Count == 0)
                    { throw new DataNullException(Fs1, Fs2, "No data available to create a DX package. " + Fs1.FullFeatureString + ", " + Fs2?.FullFeatureString); }
                }
                else if (Fs1.UnitOptions.Has_DXAirHandler)
                {
                    if (data.SystemsAh is null || data.SystemsAh.Count == 0)
                    { throw new DataNullException(Fs1, "No data available to create a DX air handler. " + Fs1.FullFeatureString); }
                }
                else if (Fs1.UnitOptions.Has_CompressorizedCooling)
                {
                    if (data.Systems is null || data.Systems.Count == 0)
                    { throw new DataNullException(Fs1, "No data available to create a DX package. " + Fs1.FullFeatureString); }
                }
            }

            return data;
        }
    }
}
