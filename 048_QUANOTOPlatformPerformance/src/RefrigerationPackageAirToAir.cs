/*
 * Models an air-to-air refrigeration package made of indoor and outdoor refrigerant coils,
 * compressors, condenser banks and an optional reheat package, and works out its capacities and
 * leaving air for one operating mode. RunPrePerformanceValidation is meant to come first, because
 * it sets IsWithinOperatingLimits; CalculatePerformance then chooses the on path or the off path.
 * The on path spreads airflow over the coils and sets up any injection compressors. It then
 * balances the refrigerant, either with one mass-flow balancer per compressor system or with the
 * helper's leaving-air balance, and sums coil capacities into package totals. Results gathered
 * along the way are kept in MidPerformanceValidation, which the post-performance validation
 * methods add to their output later. All instances share one static logger, which records failed
 * balances together with their iteration tables.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Through IComponentOneAirStream, the generic entering and leaving air points map onto the
    /// indoor coil points, so a caller using that interface sets
    /// AirStreamEnteringIndoorHeatExchanger and reads AirStreamLeavingIndoorHeatExchanger.
    /// </summary>
    internal class RefrigerationPackageAirToAir : IComponentOneAirStream, IRefrigerationPackageAirToAir
    {
        #region IComponentOneAirStream Properties
        public AirStreamPoint AirStreamEnteringIndoorHeatExchanger { get; set; }
        public AirStreamPoint AirStreamLeavingIndoorHeatExchanger { get; set; }
        /// <summary>
        /// Set only on the on path in heating or baseload mode. It holds a copy of the mixed indoor
        /// leaving air taken before the integrated heating adjustment changes the live point.
        /// </summary>
        public AirStreamPoint AirStreamLeavingIndoorHeatExchangerNoDefrost { get; set; }
        AirStreamPoint IComponentOneAirStream.AirStreamEntering { get => AirStreamEnteringIndoorHeatExchanger; set => AirStreamEnteringIndoorHeatExchanger = value; }
        AirStreamPoint IComponentOneAirStream.AirStreamLeaving => AirStreamLeavingIndoorHeatExchanger;
        #endregion

        #region IRefrigerationPackageAirToAir Properties
        public PsychrometricPoint OutsideAirPoint { get; set; }
        public double PressureDropAirSide_inwg { get; set; }
        public double IndoorCapacityLatent_btuHOUR { get; set; }
        public double IndoorCapacitySensible_btuHOUR { get; set; }
        public double IndoorCapacityTotal_btuHOUR { get; set; }
        /// <summary>
        /// Holds the indoor total before the heating integrated capacity replaces
        /// IndoorCapacityTotal_btuHOUR. Both the on path and the off path reset it to zero, so it
        /// stays zero outside heating and baseload.
        /// </summary>
        public double IndoorCapacityTotalNoDefrost_btuHOUR { get; set; } = 0;
        public double OutdoorCapacityLatent_btuHOUR { get; set; }
        public double OutdoorCapacitySensible_btuHOUR { get; set; }
        public double OutdoorCapacityTotal_btuHOUR { get; set; }
        public bool IsModulatingHotGasReheat { get; set; }
        public bool HasHotGasReheat { get; set; }
        public double TargetReheatLeavingDryBulb_F { get; set; }
        /// <summary>
        /// Passed unchanged to the helper's leaving-air balance on the non-mass-flow path; the
        /// mass-flow path does not read it.
        /// </summary>
        public double? TargetIndoorCoilLeavingDryBulb_F { get; set; }
        public double CapacityTotalReheatHeatExchanger_btuHOUR { get; set; }
        /// <summary>
        /// When not null, the on path runs a reheat system balance and a reheat validation against
        /// this package after the main balance.
        /// </summary>
        public RefrigerationPackageAirToAir ReheatPackage { get; internal set; }
        /// <summary>
        /// The on path replaces this list on every run: the mass-flow path builds a fresh list
        /// holding one result per system id, and the other path assigns the helper's returned list.
        /// </summary>
        public List<RefrigerationPackageAirToAirIterationOutput> RefrigerationPackageIterations { get; set; }
        public AirStreamPoint AirStreamLeavingReheatHeatExchanger { get; set; }
        /// <summary>
        /// This flag and IsWhiteListed decide how a failed reheat check is reported. Whitelisting
        /// is tested first and gives a startup warning; the bypass flag gives a different warning;
        /// with neither, a Failed result is added.
        /// </summary>
        public bool BypassSelectErrors { get; set; }
        public bool IsWhiteListed { get; set; }
        public bool SizeAuxHeatUsingReheat { get; set; }
        #endregion

        #region IComponent Properties
        public bool IsComponentActive
        {
            // True when every flag bit of the current OperatingMode is also set in
            // ActiveModesOfOperation. CalculatePerformance stores the mode before reading this, so
            // it always tests the mode being calculated.
            get => ActiveModesOfOperation.HasFlag(OperatingMode);
        }
        #endregion

        #region IRefrigerationPackageAirToSomething Properties
        public double HeadPressureSetPoint { get; set; }
        public double HeadPressureDeadBand { get; set; }
        public double SuctionLineLoss_dF { get; set; }
        public double DischargeLineLoss_dF { get; set; }
        /// <summary>
        /// Starts at zero and changes only through the two staging methods, which use it to find
        /// the current step in StagingManual.
        /// </summary>
        public int StageNumberOperating { get; internal set; } = 0;
        public RefrigerationStagingManual StagingManual { get; set; }
        #endregion

        #region IRefrigerationPackageAirToAir internal Properties
        /// <summary>
        /// Dao, Config and Fs come from the constructor. RunPrePerformanceValidation overwrites Dao
        /// and Fs with its own arguments, and later validation and logging read those replaced
        /// values.
        /// </summary>
        internal QUANOTO.Platform.DataAccess.PerformanceDAO Dao;
        internal QUANOTO.Platform.Domain.Objects.PerformanceConfiguration Config;
        internal QUANOTO.FeatureStrings.FeatureString Fs;

        private HeatExchangerResistance mHeatExchangerResistance;
        /// <summary>
        /// Setting this pushes the four cooling and heating resistances and the heat-pump derate
        /// flag into every ECatCoil exchanger in both coil lists. Indoor and outdoor coils get the
        /// same full set. Only coils already in the lists are updated, so coils added afterward
        /// keep their previous values.
        /// </summary>
        internal HeatExchangerResistance HeatExchangerResistance
        {
            get { return mHeatExchangerResistance; }
            set
            {
                // A null assignment is replaced with a default HeatExchangerResistance, so the
                // getter never returns null after a set and the pushes below cannot fail on a null
                // source.
                mHeatExchangerResistance = value ?? new HeatExchangerResistance();
                foreach (var hx in IndoorHeatExchangers)
                {
                    if (hx is FinAndTubeRefrigerantHeatExchanger_ECatCoil hxEcat)
                    {
                        hxEcat.CoolingCondenserCoilResistance = mHeatExchangerResistance.CoolingOutdoorHxcResistance;
                        hxEcat.CoolingEvaporatorCoilResistance = mHeatExchangerResistance.CoolingIndoorHxcResistance;
                        hxEcat.HeatingCondenserCoilResistance = mHeatExchangerResistance.HeatingIndoorHxcResistance;
                        hxEcat.HeatingEvaporatorCoilResistance = mHeatExchangerResistance.HeatingOutdoorHxcResistance;
                        hxEcat.UseHeatPumpDerate = mHeatExchangerResistance.UseHeatPumpDerate;
                    }
                }
                foreach (var hx in OutdoorHeatExchangers)
                {
                    if (hx is FinAndTubeRefrigerantHeatExchanger_ECatCoil hxEcat)
                    {
                        hxEcat.CoolingCondenserCoilResistance = mHeatExchangerResistance.CoolingOutdoorHxcResistance;
                        hxEcat.CoolingEvaporatorCoilResistance = mHeatExchangerResistance.CoolingIndoorHxcResistance;
                        hxEcat.HeatingCondenserCoilResistance = mHeatExchangerResistance.HeatingIndoorHxcResistance;
                        hxEcat.HeatingEvaporatorCoilResistance = mHeatExchangerResistance.HeatingOutdoorHxcResistance;
                        hxEcat.UseHeatPumpDerate = mHeatExchangerResistance.UseHeatPumpDerate;
                    }
                }
            }
        }

        private HeatExchangerResistanceCorrection mHeatExchangerResistanceCorrection;
        /// <summary>
        /// Pushes the correction object into every Edt exchanger in both coil lists. When null is
        /// assigned, the field becomes null but the coils keep whatever correction they already
        /// had, because the push is skipped.
        /// </summary>
        internal HeatExchangerResistanceCorrection HeatExchangerResistanceCorrection
        {
            get { return mHeatExchangerResistanceCorrection; }
            set
            {
                mHeatExchangerResistanceCorrection = value;
                if (value != null)
                {
                    foreach (var hx in IndoorHeatExchangers)
                    {
                        if (hx is FinAndTubeRefrigerantHeatExchanger_Edt hxEdt)
                        {
                            hxEdt.HeatExchangerResistanceCorrection = mHeatExchangerResistanceCorrection;
                        }
                    }
                    foreach (var hx in OutdoorHeatExchangers)
                    {
                        if (hx is FinAndTubeRefrigerantHeatExchanger_Edt hxEdt)
                        {
                            hxEdt.HeatExchangerResistanceCorrection = mHeatExchangerResistanceCorrection;
                        }
                    }
                }
            }
        }

        private UnitOperationMode mActiveModesOfOperation = UnitOperationMode.off;
        /// <summary>
        /// Setting the modes copies them to every indoor coil, outdoor coil and compressor
        /// currently in the lists. Reheat exchangers and economizers are not updated, and parts
        /// added later are not either, so this should be set after the lists are filled.
        /// </summary>
        public UnitOperationMode ActiveModesOfOperation
        {
            get => mActiveModesOfOperation;
            set
            {
                mActiveModesOfOperation = value;
                IndoorHeatExchangers.ForEach(hx => hx.ActiveModesOfOperation = value);
                OutdoorHeatExchangers.ForEach(hx => hx.ActiveModesOfOperation = value);
                Compressors.ForEach(c => c.ActiveModesOfOperation = value);
            }
        }
        /// <summary>
        /// The order of these coils matters: the first indoor coil supplies the package air-side
        /// pressure drop and the balance's starting temperature, and the first outdoor coil decides
        /// whether the condenser is evaporative.
        /// </summary>
        public List<IHeatExchangerAirToRefrigerant> IndoorHeatExchangers { get; set; }
        public List<IHeatExchangerAirToRefrigerant> OutdoorHeatExchangers { get; set; }
        public List<IHeatExchangerDxReheat> ReheatHeatExchangers { get; set; }
        public List<IHeatExchangerWaterToRefrigerant> RefrigerantEconomizers { get; set; }
        public List<CondenserBank> CondenserBanks { get; set; }
        public List<Compressor> Compressors { get; set; }
        public BalanceEngineType BalanceEngineType { get; set; }
        internal List<QUANOTO.Platform.Entity.SystemBalance> SystemBalancePoints = new List<Entity.SystemBalance>();

        private bool mIsMassFlowSystemBalance = false;
        /// <summary>
        /// The constructor sets this from the compressor-injection option; CalculatePerformanceOn
        /// can later clear it for an evaporative condenser. Both the on path and the off path use
        /// it to choose how entering air is spread over the indoor coils.
        /// </summary>
        public bool IsMassFlowSystemBalance
        {
            get
            {
                return mIsMassFlowSystemBalance;
            }

            // Turning this on points the shared static Logger at the helper logger, and turning it
            // off keeps it set, so another instance turning it off cannot null it for the rest.
            internal set
            {
                mIsMassFlowSystemBalance = value;

                if (value)
                {
                    Logger = RefrigerationHelper.Logger;
                }
                else
                {
                    Logger ??= RefrigerationHelper.Logger;
                }
            }
        }

        /// <summary>
        /// Rebuilt at the start of each mass-flow run and given one balancer per balance attempt.
        /// Balancer always points at the most recent attempt, and that is the one the logging
        /// methods and ForceReBalanceWithinEnvelope use.
        /// </summary>
        private List<RefrigerationSystemBalancer_MassFlow> Balancers;
        private RefrigerationSystemBalancer_MassFlow Balancer;
        /// <summary>
        /// Collects results produced during a calculation: post-validation results that did not
        /// run, and reheat results. Both calculation paths replace it with an empty group, so it
        /// only reflects the latest run.
        /// </summary>
        ValidationGroup MidPerformanceValidation = new ValidationGroup();

        /// <summary>
        /// Static, so all packages share one logger; the IsMassFlowSystemBalance setter is the only
        /// place in this class that assigns it.
        /// </summary>
        internal static Serilog.ILogger Logger;


        /// <summary>
        /// NaN until the first run. The on path sets it to the summed indoor refrigerant-side total
        /// before any heating integration, and the off path sets it to zero.
        /// </summary>
        public double IndoorRefrigerantCapacity_btuHOUR { get; private set; } = double.NaN;
        /// <summary>
        /// The three per-circuit lists are rebuilt on each on-path run, one entry per refrigeration
        /// system id, sorted by id.
        /// </summary>
        public List<double> IndoorCircuitCapacitiesLatent_btuHOUR { get; private set; } = new List<double>();
        public List<double> IndoorCircuitCapacitiesSensible_btuHOUR { get; private set; } = new List<double>();
        public List<double> IndoorCircuitCapacitiesTotal_btuHOUR { get; private set; } = new List<double>();
        public UnitOperationMode OperatingMode { get; private set; } = UnitOperationMode.off;
        public bool IsWithinOperatingLimits { get; set; } = true;
        // in^3 {refrigerant} / {colled_total_face_area}
        internal double VolumePerReheatCoil_in3 { get; set; } = double.NaN;
        internal double VolumePerIndoorCoil_in3 { get; set; } = double.NaN;

        internal Dictionary<RefrigerationSystemId, RefrigerationCircuitVolume> VolumesPerCircuit_in3 { get; private set; } = new Dictionary<RefrigerationSystemId, RefrigerationCircuitVolume>();
        #endregion

        #region Constructor
        /// <summary>
        /// Each coil, compressor, condenser-bank and economizer list starts empty, and the balance
        /// engine defaults to Impactor. Fs must not be null, because the constructor reads its unit
        /// options to decide mass-flow balancing; when that option is on, the shared logger is
        /// pointed at the helper's logger here.
        /// </summary>
        public RefrigerationPackageAirToAir(PerformanceConfiguration config, FeatureString fs, PerformanceDAO dao)
        {
            this.Config = config;
            this.Fs = fs;
            this.Dao = dao;
            IndoorHeatExchangers = new List<IHeatExchangerAirToRefrigerant>();
            OutdoorHeatExchangers = new List<IHeatExchangerAirToRefrigerant>();
            ReheatHeatExchangers = new List<IHeatExchangerDxReheat>();
            CondenserBanks = new List<CondenserBank>();
            Compressors = new List<Compressor>();
            RefrigerantEconomizers = new List<IHeatExchangerWaterToRefrigerant>();
            BalanceEngineType = BalanceEngineType.Impactor;
            IsMassFlowSystemBalance = Fs.UnitOptions.Has_CompressorInjection;
        }
        #endregion

        

        #region IRefrigerationPackageAirToAir Methods
        /// <summary>
        /// The mode is stored before the activity check because IsComponentActive reads
        /// OperatingMode. A package that is inactive or outside its limits still goes through the
        /// off path with the requested mode, which its reheat estimate receives.
        /// </summary>
        public void CalculatePerformance(UnitOperationMode operatingMode)
        {
            this.OperatingMode = operatingMode;

            if (IsComponentActive && IsWithinOperatingLimits)
            {
                CalculatePerformanceOn();
            }
            else
            {
                CalculatePerformanceOff(operatingMode);
            }
        }

        #region Mass Flow Balance
        /// <summary>
        /// Builds the text header attached to every error log: feature string, mode, outside and
        /// mixed air, and, when a balancer exists, its system, SCT and SET to two decimals. The
        /// injection state is added only for injection compressors. The exception's own logger
        /// message is appended last when one is given.
        /// </summary>
        private StringBuilder CreatePackageExceptionInfo(PlatformException exception = null)
        {
            var info = new StringBuilder();
            info.AppendLine();
            info.AppendLine("Attempted Iteration");
            info.AppendLine("-------------------");
            info.AppendLine("FS: " + Fs.FullFeatureString);
            info.AppendLine($"Mode: {OperatingMode}");
            info.AppendLine($"O/A: {OutsideAirPoint}");
            info.AppendLine($"M/A: {AirStreamEnteringIndoorHeatExchanger}");
            if (Balancer != null)
            {
                info.AppendLine($"System: {Balancer.SystemId}");
                info.AppendLine($"SCT: {Balancer.SCT_F:f2} °F");
                info.AppendLine($"SET: {Balancer.SET_F:f2} °F");
                if (Balancer.System.Compressor is CompressorVaporOrWetInjection vc)
                {
                    info.AppendLine($"Injection State: {vc.InjectionState}");
                }
            }

            if (exception != null)
            {
                info.AppendLine();
                info.Append(exception.LoggerMessage());
            }

            return info;
        }

        /// <summary>
        /// Logs only when the exception carries iteration data; without any, this overload writes
        /// nothing. A flat BalanceIterations table is preferred, and the per-package
        /// BalanceIterations2 reports are written only when the flat table is null.
        /// </summary>
        private void LogException(InvalidInputsCalculationException ex)
        {
            if (ex.BalanceIterations != null || ex.BalanceIterations2 != null)
            {
                var error = CreatePackageExceptionInfo(ex);

                if (ex.BalanceIterations != null)
                {
                    error.Append(DebugReportHelper.GetTextRefrigerationMassFlowBalanceTable(ex.BalanceIterations));
                }
                else
                {
                    foreach(var pkg in ex.BalanceIterations2)
                    {
                        error.Append(DebugReportHelper.GetTextRefrigerationMassFlowBalancePackage(pkg));
                    }
                }

                Logger.Error(ex, error.ToString());
            }
        }

        /// <summary>
        /// Same rule as the invalid-inputs overload: nothing is logged without iteration data, and
        /// the flat table wins over the per-package reports.
        /// </summary>
        private void LogException(ExceedsIterationLimitsException ex)
        {
            if (ex.BalanceIterations != null || ex.BalanceIterations2 != null)
            {
                var error = CreatePackageExceptionInfo(ex);

                if (ex.BalanceIterations != null)
                {
                    error.Append(DebugReportHelper.GetTextRefrigerationMassFlowBalanceTable(ex.BalanceIterations));
                }
                else
                {
                    foreach (var pkg in ex.BalanceIterations2)
                    {
                        error.Append(DebugReportHelper.GetTextRefrigerationMassFlowBalancePackage(pkg));
                    }
                }

                Logger.Error(ex, error.ToString());
            }
        }

        /// <summary>
        /// Always logs. The iteration table comes from the current Balancer rather than the
        /// exception, and is added only when that balancer has recorded at least one iteration.
        /// </summary>
        private void LogException(PlatformException ex)
        {
            var error = CreatePackageExceptionInfo(ex);

            if (Balancer != null && Balancer.Iterations.Count > 0)
            {
                error.Append(DebugReportHelper.GetTextRefrigerationMassFlowBalanceTable(Balancer.Iterations));
            }

            Logger.Error(ex, error.ToString());
        }

        /// <summary>
        /// Like the PlatformException overload, but the header carries no exception section,
        /// because a general exception has no logger message. The exception object itself still
        /// goes to the logger.
        /// </summary>
        private void LogException(Exception ex)
        {
            var error = CreatePackageExceptionInfo(null);

            if (Balancer != null && Balancer.Iterations.Count > 0)
            {
                error.Append(DebugReportHelper.GetTextRefrigerationMassFlowBalanceTable(Balancer.Iterations));
            }

            Logger.Error(ex, error.ToString());
        }

        /// <summary>
        /// Wraps the validation message in a ValidationException only so the logger has an
        /// exception to record; nothing is thrown.
        /// </summary>
        private void LogFailedRun(ValidationResult validation)
        {
            var error = CreatePackageExceptionInfo(null);

            if (Balancer != null && Balancer.Iterations.Count > 0)
            {
                error.Append(DebugReportHelper.GetTextRefrigerationMassFlowBalanceTable(Balancer.Iterations));
            }

            Logger.Error(new ValidationException(Fs, validation.Message), error.ToString());
        }

        /// <summary>
        /// Creates and registers a balancer for one system id, then balances it. The result
        /// replaces the newest stored iteration with the same system id, or is appended when none
        /// matches. For example, with results for systems A and B stored, a second run for B
        /// overwrites the B entry, so a rebalance after an injection switch leaves one result per
        /// system.
        /// </summary>
        private void RunMassFlowSystemBalance(RefrigerationSystemId id)
        {
            Balancer = new RefrigerationSystemBalancer_MassFlow(OperatingMode, id, this);
            Balancers.Add(Balancer);

            try
            {
                var result = Balancer.Balance();

                if (RefrigerationPackageIterations.Count > 0)
                {
                    var replaceIteration = false;
                    for (int i = RefrigerationPackageIterations.Count - 1; i > -1; i--)
                    {
                        if (RefrigerationPackageIterations[i].SystemId == id)
                        {
                            RefrigerationPackageIterations[i] = result;
                            replaceIteration = true;
                            break;
                        }
                    }

                    if (!replaceIteration)
                    {
                        RefrigerationPackageIterations.Add(result);
                    }
                }
                else
                {
                    RefrigerationPackageIterations.Add(result);
                }
            }
            catch (Exception ex)
            {
                // The first matching type test picks the logging overload; the bare throw
                // afterwards rethrows the original exception with its stack trace, so a failed
                // balance still ends the whole calculation.
                if (ex is InvalidInputsCalculationException ex1)
                {
                    LogException(ex1);
                }
                else if (ex is ExceedsIterationLimitsException ex2)
                {
                    LogException(ex2);
                }
                else if (ex is PlatformException ex3)
                {
                    LogException(ex3);
                }
                else
                {
                    LogException(ex);
                }

                throw;
            }
        }

        /// <summary>
        /// Works on the latest Balancer, which in the on-path loop is the one just run for the
        /// current compressor.
        /// </summary>
        private void ForceReBalanceWithinEnvelope()
        {
            try
            {
                Balancer.ForceReBalanceWithinEnvelope();
            }
            catch (Exception ex)
            {
                if (ex is InvalidInputsCalculationException ex1)
                {
                    LogException(ex1);
                }
                else if (ex is ExceedsIterationLimitsException ex2)
                {
                    LogException(ex2);
                }
                else if (ex is PlatformException ex3)
                {
                    LogException(ex3);
                }
                else
                {
                    LogException(ex);
                }

                throw;
            }
        }

        /// <summary>
        /// Only an injection compressor that is not in two-phase injection and is outside its
        /// envelope for the current mode switches. Vapor injection becomes wet injection, and any
        /// other such state becomes vapor. The envelope failure is logged as a failed run. When
        /// nothing switches, the out value is VaporInjection and the result is false, so callers
        /// must check the return value before using the state.
        /// </summary>
        private bool SwitchInjectionState(Compressor compressor, out CompressorInjectionState state)
        {
            if (compressor is CompressorVaporOrWetInjection c && c.InjectionState != CompressorInjectionState.TwoPhaseInjection && !c.IsWithinEnvelope(OperatingMode))
            {
                if (c.InjectionState == CompressorInjectionState.VaporInjection)
                {
                    state = CompressorInjectionState.WetInjection;
                }
                else
                {
                    state = CompressorInjectionState.VaporInjection;
                }

                var validation = ValidationService.CreateCompressorEnvelopeValidation(compressor, false, OperatingMode);
                LogFailedRun(validation);

                return true;
            }
            else
            {
                state = CompressorInjectionState.VaporInjection;
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Replaces Dao and Fs, then marks the package out of limits if any result failed or did
        /// not run. An empty result list leaves it within limits. CalculatePerformance reads that
        /// flag.
        /// </summary>
        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            Dao = dao;
            Fs = fs;
            var validation = ValidationService.ValidateRefrigerantPackageAirToAirPrePerformance(this, fs, dao);
            this.IsWithinOperatingLimits = !validation.Any(v => v.Status == ValidationEnum.Failed || v.Status == ValidationEnum.DidNotRun);
            return validation;
        }

        /// <summary>
        /// Returns an empty list for an inactive or out-of-limits package; otherwise it returns the
        /// service's results followed by whatever MidPerformanceValidation holds at the time of the
        /// call.
        /// </summary>
        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            var validation = new List<ValidationResult>();
            if (IsComponentActive && IsWithinOperatingLimits)
            {
                validation.AddRange(ValidationService.PostComponentPerformanceValidateRefrigerationPackageAirToAir(this, fs, dao));
                validation.AddRange(MidPerformanceValidation.ValidationResults);
            }
            return validation;
        }

        /// <summary>
        /// Validates ReheatPackage rather than this package, but still appends this package's
        /// mid-performance results, so any earlier results held there appear in both lists.
        /// </summary>
        public List<ValidationResult> RunReheatPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            var validation = new List<ValidationResult>();
            if (IsComponentActive && IsWithinOperatingLimits)
            {
                validation.AddRange(ValidationService.PostComponentPerformanceValidateRefrigerationPackageAirToAir(ReheatPackage, fs, dao));
                validation.AddRange(MidPerformanceValidation.ValidationResults);
            }
            return validation;
        }

        /// <summary>
        /// Applies the current stage's step as written, then lowers the stage number. Single throws
        /// unless exactly one step matches the current stage and exactly one compressor matches
        /// each system id. A package at its minimum stage throws before anything changes. Lead and
        /// lag targets stage the system's compressor and then its first or second tandem member, so
        /// they need that compressor to be a CompressorTandem.
        /// </summary>
        public void StageDownRefrigerationPackage()
        {
            var stagingStep = StagingManual.Single(s => s.StageNumberOperating == StageNumberOperating);
            if (StageNumberOperating == StagingManual.StageNumberMinimum)
            {
                throw new NotImplementedException();
            }

            if (stagingStep.RefrigerationSystemsToStage.Count > 0)
            {
                foreach (var stagingIncrement in stagingStep.RefrigerationSystemsToStage)
                {
                    if (stagingIncrement.StagingDirection == CompressorStagingDirection.CompressorStagingDown)
                    {
                        if (stagingIncrement.TargetCompressor == TargetCompressor.FullCompressor)
                        {
                            var compressor = Compressors.Single(c => c.Entering.SystemId == stagingIncrement.SystemId);

                            compressor.StageDownCompressor();

                        }
                        else if (stagingIncrement.TargetCompressor == TargetCompressor.LeadCompressor)
                        {
                            var compressor = Compressors.Single(c => c.Entering.SystemId == stagingIncrement.SystemId);

                            compressor.StageDownCompressor();

                            (compressor as CompressorTandem).Compressor1.StageDownCompressor();

                        }
                        else if (stagingIncrement.TargetCompressor == TargetCompressor.LagCompressor)
                        {
                            var compressor = Compressors.Single(c => c.Entering.SystemId == stagingIncrement.SystemId);

                            compressor.StageDownCompressor();

                            (compressor as CompressorTandem).Compressor2.StageDownCompressor();
                        }
                    }
                    else if (stagingIncrement.StagingDirection == CompressorStagingDirection.CompressorStagingUp)
                    {
                        if (stagingIncrement.TargetCompressor == TargetCompressor.FullCompressor)
                        {
                            var compressor = Compressors.Single(c => c.Entering.SystemId == stagingIncrement.SystemId);

                            compressor.StageUpCompressor();
                        }
                        else if (stagingIncrement.TargetCompressor == TargetCompressor.LeadCompressor)
                        {
                            var compressor = Compressors.Single(c => c.Entering.SystemId == stagingIncrement.SystemId);

                            compressor.StageUpCompressor();

                            (compressor as CompressorTandem).Compressor1.StageUpCompressor();
                        }
                        else if (stagingIncrement.TargetCompressor == TargetCompressor.LagCompressor)
                        {
                            var compressor = Compressors.Single(c => c.Entering.SystemId == stagingIncrement.SystemId);

                            compressor.StageUpCompressor();

                            (compressor as CompressorTandem).Compressor2.StageUpCompressor();
                        }
                    }
                }
            }

            
            // The stage number drops only after every increment has been applied, so an exception
            // partway through leaves the number unchanged while some compressors are already
            // staged.
            StageNumberOperating--;
        }

        public void StageUpRefrigerationPackage()
        {
            // A package already at its maximum stage throws before anything changes. The stage
            // number is then raised before the step is looked up, so a throw leaves it already
            // changed. This mirrors the stage-down method with the direction reversed, but it also
            // checks against the minimum stage after incrementing.
            if (StageNumberOperating >= StagingManual.StageNumberMaximum) throw new NotImplementedException();
            StageNumberOperating++;
            var stagingStep = StagingManual.Single(s => s.StageNumberOperating == StageNumberOperating);
            if (StageNumberOperating == StagingManual.StageNumberMinimum)
            {
                throw new NotImplementedException();
            }

            // Step n lists how to move from stage n down to n - 1, so stepping up into n undoes
            // it: Down entries stage compressors up and Up entries stage them down. For example,
            // if step 2 says stage system A down, going from stage 1 to 2 stages A's compressor
            // up. Unlike stage-down, the stage number is never lowered again if an increment
            // throws.
            if (stagingStep.RefrigerationSystemsToStage.Count > 0)
            {
                foreach (var stagingIncrement in stagingStep.RefrigerationSystemsToStage)
                {
                    if (stagingIncrement.StagingDirection == CompressorStagingDirection.CompressorStagingDown)
                    {
                        if (stagingIncrement.TargetCompressor == TargetCompressor.FullCompressor)
                        {
                            var compressor = Compressors.Single(c => c.Entering.SystemId == stagingIncrement.SystemId);

                            compressor.StageUpCompressor();

                        }
                        else if (stagingIncrement.TargetCompressor == TargetCompressor.LeadCompressor)
                        {
                            var compressor = Compressors.Single(c => c.Entering.SystemId == stagingIncrement.SystemId);

                            compressor.StageUpCompressor();

                            (compressor as CompressorTandem).Compressor1.StageUpCompressor();

                        }
                        else if (stagingIncrement.TargetCompressor == TargetCompressor.LagCompressor)
                        {
                            var compressor = Compressors.Single(c => c.Entering.SystemId == stagingIncrement.SystemId);

                            compressor.StageUpCompressor();

                            (compressor as CompressorTandem).Compressor2.StageUpCompressor();
                        }
                    }
                    else if (stagingIncrement.StagingDirection == CompressorStagingDirection.CompressorStagingUp)
                    {
                        if (stagingIncrement.TargetCompressor == TargetCompressor.FullCompressor)
                        {
                            var compressor = Compressors.Single(c => c.Entering.SystemId == stagingIncrement.SystemId);

                            compressor.StageDownCompressor();
                        }
                        else if (stagingIncrement.TargetCompressor == TargetCompressor.LeadCompressor)
                        {
                            var compressor = Compressors.Single(c => c.Entering.SystemId == stagingIncrement.SystemId);

                            compressor.StageDownCompressor();

                            (compressor as CompressorTandem).Compressor1.StageDownCompressor();
                        }
                        else if (stagingIncrement.TargetCompressor == TargetCompressor.LagCompressor)
                        {
                            var compressor = Compressors.Single(c => c.Entering.SystemId == stagingIncrement.SystemId);

                            compressor.StageDownCompressor();

                            (compressor as CompressorTandem).Compressor2.StageDownCompressor();
                        }
                    }
                }
            }

        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Each injection compressor gets a single heating operating condition built from outside
        /// air, with zero flow, and the mixed air entering the indoor coils, with its standard
        /// flow. It also gets the summed condenser-bank airflow, so this must run after the bank
        /// airflows are balanced. Modulation is then set from the outdoor dry bulb.
        /// </summary>
        private void InitializeInjectionCompressorsHeating()
        {
            foreach (var compressor in Compressors)
            {
                if (compressor is CompressorVaporOrWetInjection c)
                {
                    var thisOperatingCondition = new OperatingCondition()
                    {
                        OperatingMode = UnitOperationMode.heating,
                        OutsideAirStreamPoint = new AirStreamPointInput(OutsideAirPoint.DryBulb_F, OutsideAirPoint.WetBulb_F, 0),
                        MixedAirStreamPoint = new AirStreamPointInput(AirStreamEnteringIndoorHeatExchanger.DryBulb_F, AirStreamEnteringIndoorHeatExchanger.WetBulb_F, AirStreamEnteringIndoorHeatExchanger.StandardVolumetricFlowRate),
                    };

                    c.UpdateOperatingConditions(new List<OperatingCondition>() { thisOperatingCondition }, CondenserBanks.Sum(cb => cb.Airflow_acfm));

                    c.SetModulationValue(UnitOperationMode.heating, OutsideAirPoint.DryBulb_F);
                }
            }
        }
        /// <summary>
        /// Cooling only sets modulation from the outdoor dry bulb; no operating condition is given
        /// to the compressor.
        /// </summary>
        private void InitializeInjectionCompressorsCooling()
        {
            foreach (var compressor in Compressors)
            {
                if (compressor is CompressorVaporOrWetInjection c)
                {
                    c.SetModulationValue(UnitOperationMode.cooling, OutsideAirPoint.DryBulb_F);
                }
            }
        }

        private void CalculatePerformanceOn()
        {
            if (!IsComponentActive)
            {
                return;
            }

            // Baseload is treated as heating throughout, including the injection switch, the
            // forced rebalance and the integrated capacity.
            var isHeatingMode = (OperatingMode == UnitOperationMode.heating || OperatingMode == UnitOperationMode.baseload);
            // Only the first outdoor coil is checked, and First throws if the outdoor list is
            // empty.
            var isEvaporativeCondenser = OutdoorHeatExchangers.First().IsEvaporativeCondenser;
            // Mass-flow balancing is turned off for an evaporative condenser even when the unit
            // has compressor injection.
            IsMassFlowSystemBalance = !isEvaporativeCondenser && IsMassFlowSystemBalance;

            foreach (var cb in CondenserBanks)
            {
                // A bank with zero airflow starts at half its initial value, for example 8000 acfm
                // becomes 4000 acfm. A nonzero airflow left from an earlier run is kept as the
                // starting point.
                if (cb.Airflow_acfm == 0)
                {
                    cb.Airflow_acfm = cb.AirflowInitialValue_acfm / 2;
                }
            }

            // Outdoor airflow is spread first and indoor airflow second; the fan initialization
            // and fan balance then adjust bank airflows, which the heating injection setup below
            // sums.
            RefrigerationHelper.DistributeCondenserBankAirflowToOutdoorCoils(OutdoorHeatExchangers, OutsideAirPoint, CondenserBanks);

            if (IsMassFlowSystemBalance)
            {
                RefrigerationHelper.DistributeEnteringAirflow_MassFlow(IndoorHeatExchangers, AirStreamEnteringIndoorHeatExchanger);
            }
            else
            {
                RefrigerationHelper.DistributeEnteringAirflow(IndoorHeatExchangers, AirStreamEnteringIndoorHeatExchanger);
            }

            RefrigerationHelper.InitializeCondenserFanAirflow(CondenserBanks);
            RefrigerationHelper.BalanceCondenserBankAirflowsWithFans(CondenserBanks, OutdoorHeatExchangers, OutsideAirPoint);

            // Keyed to the feature string rather than to IsMassFlowSystemBalance, so injection
            // compressors on an evaporative-condenser unit still get their modulation set even
            // though they are not mass-flow balanced.
            if (Fs.UnitOptions.Has_CompressorInjection)
            {
                if (isHeatingMode)
                {
                    InitializeInjectionCompressorsHeating();
                }
                else
                {
                    InitializeInjectionCompressorsCooling();
                }
            }

            // One balance runs per compressor, using that compressor's leaving system id. In
            // heating, a compressor may be rebalanced once after an injection switch, and is
            // forced back into its envelope if it is still outside it. Any balance exception is
            // logged and rethrown, ending the run.
            if (IsMassFlowSystemBalance)
            {
                RefrigerationPackageIterations = new List<RefrigerationPackageAirToAirIterationOutput>();
                Balancers = new List<RefrigerationSystemBalancer_MassFlow>();
                foreach (var compressor in Compressors)
                {
                    RunMassFlowSystemBalance(compressor.Leaving.SystemId);

                    // Only needed when operating in injection due to an envelope violation
                    if (isHeatingMode)
                    {
                        if (compressor is CompressorVaporOrWetInjection c && SwitchInjectionState(c, out var state))
                        {
                            c.InjectionState = state;
                            RunMassFlowSystemBalance(compressor.Leaving.SystemId);
                        }
                    }

                    // Checked after any injection switch, so the forced rebalance only happens
                    // when the switched state, or the unswitched one, still leaves the compressor
                    // outside its envelope.
                    if (isHeatingMode && !compressor.IsWithinEnvelope(OperatingMode))
                    {
                        ForceReBalanceWithinEnvelope();
                    }
                }
            }
            else
            {
                // Without mass flow, the helper supplies starting SCT and SST, optional
                // head-pressure settings and superheat. InitializeFirstGuess also takes the line
                // losses and the entering dry bulbs of the first indoor and outdoor coils, and the
                // package balance then solves all systems together.
                RefrigerationHelper.GetInitialCompressorValuesA2A(OperatingMode, AirStreamEnteringIndoorHeatExchanger, OutsideAirPoint,
                    isEvaporativeCondenser, out double const_SCT_F, out double const_SST_F, out double? HPSetPoint_F, out double? HPDeadBand_F, out double superHeatForCapacity_F);

                var systemBalanceInformation = RefrigerationHelper.InitializeFirstGuess(const_SST_F, const_SCT_F, SuctionLineLoss_dF, DischargeLineLoss_dF,
                    HPSetPoint_F, HPDeadBand_F, Compressors, superHeatForCapacity_F, isHeatingMode ? .3 : 10, isHeatingMode ? 1 : 1, IndoorHeatExchangers.First().AirStreamEntering.DryBulb_F, OutdoorHeatExchangers.First().AirStreamEntering.DryBulb_F);

                RefrigerationPackageIterations = RefrigerationHelper.BalanceRefrigerationPackageSetLeavingAirTempA2A(this.OperatingMode, this.IndoorHeatExchangers, this.OutdoorHeatExchangers, this.Compressors, this.CondenserBanks, systemBalanceInformation,
                    OutsideAirPoint, BalanceEngineType, TargetIndoorCoilLeavingDryBulb_F, HeadPressureSetPoint);
            }

            // These totals persist on the object between runs, so they are zeroed before the coil
            // sums below.
            IndoorCapacityTotalNoDefrost_btuHOUR = 0;
            IndoorRefrigerantCapacity_btuHOUR = 0;
            IndoorCapacityLatent_btuHOUR = 0;
            IndoorCapacitySensible_btuHOUR = 0;
            IndoorCapacityTotal_btuHOUR = 0;

            // A system id that has circuits on several indoor coils is summed across them. For
            // example, circuit A at 20000 Btu/h on coil 1 and at 15000 Btu/h on coil 2 gives A =
            // 35000. The lists built below are ordered by system id, not by coil order.
            var circuitLatent_btuHOUR = new Dictionary<RefrigerationSystemId, double>();
            var circuitSensible_btuHOUR = new Dictionary<RefrigerationSystemId, double>();
            var circuitTotal_btuHOUR = new Dictionary<RefrigerationSystemId, double>();

            foreach (IHeatExchangerAirToRefrigerant hx in IndoorHeatExchangers)
            {
                foreach (var circuit in hx.RefrigerationCircuits)
                {
                    if (circuitTotal_btuHOUR.ContainsKey(circuit.SystemId))
                    {
                        circuitLatent_btuHOUR[circuit.SystemId] += circuit.CapacityLatent_btuHOUR;
                        circuitSensible_btuHOUR[circuit.SystemId] += circuit.CapacitySensible_btuHOUR;
                        circuitTotal_btuHOUR[circuit.SystemId] += circuit.CapacityTotal_btuHOUR;
                    }
                    else
                    {
                        circuitLatent_btuHOUR[circuit.SystemId] = circuit.CapacityLatent_btuHOUR;
                        circuitSensible_btuHOUR[circuit.SystemId] = circuit.CapacitySensible_btuHOUR;
                        circuitTotal_btuHOUR[circuit.SystemId] = circuit.CapacityTotal_btuHOUR;
                    }
                }

                IndoorCapacityLatent_btuHOUR += hx.CapacityLatent_btuHOUR;
                IndoorCapacitySensible_btuHOUR += hx.CapacitySensible_btuHOUR;
                IndoorCapacityTotal_btuHOUR += hx.CapacityTotal_btuHOUR;
            }

            IndoorCircuitCapacitiesLatent_btuHOUR = circuitLatent_btuHOUR.OrderBy(i => i.Key).Select(i => i.Value).ToList();
            IndoorCircuitCapacitiesSensible_btuHOUR = circuitSensible_btuHOUR.OrderBy(i => i.Key).Select(i => i.Value).ToList();
            IndoorCircuitCapacitiesTotal_btuHOUR = circuitTotal_btuHOUR.OrderBy(i => i.Key).Select(i => i.Value).ToList();
            // Captured before the heating branch replaces the indoor totals with the integrated
            // capacity, so this keeps the refrigerant-side total.
            IndoorRefrigerantCapacity_btuHOUR = IndoorCapacityTotal_btuHOUR;

            // The package leaving air is built by mixing each indoor coil's leaving stream in
            // turn, starting from null.
            AirStreamLeavingIndoorHeatExchanger = null;
            foreach (IHeatExchangerAirToRefrigerant hx in IndoorHeatExchangers)
            {
                AirStreamLeavingIndoorHeatExchanger = AirStreamPoint.MixTwoAirStreamPoints(AirStreamLeavingIndoorHeatExchanger, hx.AirStreamLeaving);
            }

            // Only the first indoor coil's pressure drop is used. The leaving relative pressure is
            // the entering one minus that drop, for example 0.50 - 0.30 = 0.20 inwg.
            PressureDropAirSide_inwg = IndoorHeatExchangers[0].PressureDropAirSide_inwg; // inWC
            AirStreamLeavingIndoorHeatExchanger.RelativePressure = AirStreamEnteringIndoorHeatExchanger.RelativePressure - PressureDropAirSide_inwg;

            // Called after the mixed leaving air and its pressure are set, and before the heating
            // integration changes them.
            RefrigerationHelper.EstimateReheatPerformance(OperatingMode, this);

            if (isHeatingMode)
            {
                // The copy keeps the no-defrost leaving point apart from the live point, which the
                // integrated conditions update in place just below.
                IndoorCapacityTotalNoDefrost_btuHOUR = IndoorCapacityTotal_btuHOUR;
                AirStreamLeavingIndoorHeatExchangerNoDefrost = AirStreamLeavingIndoorHeatExchanger.CopyOf();

                var integratedCapacity = RefrigerationHelper.Sysbal_CalculateIntegratedHeatCapacity(IndoorCapacityTotal_btuHOUR,
                      OutsideAirPoint.DryBulb,
                      AirStreamEnteringIndoorHeatExchanger.DryBulb,
                      AirStreamEnteringIndoorHeatExchanger.WetBulb,
                      AirStreamLeavingIndoorHeatExchanger.DryBulb,
                      AirStreamLeavingIndoorHeatExchanger.WetBulb,
                      AirStreamLeavingIndoorHeatExchanger.Altitude,
                      out var integratedLeavingWetBulb,
                      out var integratedLeavingWetBulb37);
                // Now properly sets the a2a leaving complete values
                AirStreamLeavingIndoorHeatExchanger.UpdateConditions(PsychrometricInputOption.DB__WB, integratedLeavingWetBulb, integratedLeavingWetBulb37, AirStreamLeavingIndoorHeatExchanger.Altitude);
                // In heating the integrated capacity counts entirely as sensible, so latent is
                // forced to zero.
                IndoorCapacityTotal_btuHOUR = integratedCapacity;
                IndoorCapacitySensible_btuHOUR = integratedCapacity;
                IndoorCapacityLatent_btuHOUR = 0;
            }

            // Outdoor totals are zeroed and summed from the outdoor coils' own capacities, which
            // the heating integration above does not change.
            OutdoorCapacityLatent_btuHOUR = 0;
            OutdoorCapacitySensible_btuHOUR = 0;
            OutdoorCapacityTotal_btuHOUR = 0;

            foreach (IHeatExchangerAirToRefrigerant hx in OutdoorHeatExchangers)
            {
                OutdoorCapacityLatent_btuHOUR += hx.CapacityLatent_btuHOUR;
                OutdoorCapacitySensible_btuHOUR += hx.CapacitySensible_btuHOUR;
                OutdoorCapacityTotal_btuHOUR += hx.CapacityTotal_btuHOUR;
            }

            var postValidation = new ValidationGroup();

            // Reset before post validation so the results do not include mid results from an
            // earlier run.
            MidPerformanceValidation = new ValidationGroup();
            postValidation.AddValidationResults(RunPostComponentPerformanceValidation(Fs, Dao));
            // When post validation did not run, outside baseload, the package is recalculated as
            // off. That call replaces MidPerformanceValidation with a new group, so the post
            // results must be added after it for later validation calls to report them.
            if (postValidation.HighestValidationResult == ValidationEnum.DidNotRun && OperatingMode != UnitOperationMode.baseload)
            {
                CalculatePerformanceOff(UnitOperationMode.off);
                MidPerformanceValidation.AddValidationResults(postValidation.ValidationResults);
            }

            // A reheat balance that throws does not stop the run: the error is only flagged, the
            // reheat validation still runs, and the flag counts as a failure below.
            if (ReheatPackage != null)
            {
                var errorOccurred = false;
                try
                {
                    RefrigerationHelper.CalculateReheatWithSystemBalance(OperatingMode, this.ReheatPackage, this.BalanceEngineType, AirStreamEnteringIndoorHeatExchanger,
                        AirStreamLeavingIndoorHeatExchanger, SuctionLineLoss_dF, DischargeLineLoss_dF);
                }
                catch
                {
                    errorOccurred = true;
                }
                var reheatValidation = RunReheatPerformanceValidation(Fs, Dao);

                // Rewords messages from the reheat package's condenser checks so they name reheat;
                // the replacement matches only the lowercase word "condenser".
                reheatValidation.ForEach(v => v.Message = v.Message.Replace("condenser", "reheat"));

                // Failure handling comes in order: whitelisted gives a warning, internal bypass
                // gives a different warning, and otherwise a Failed result is added. Only that
                // last case also keeps the detailed reheat results.
                if (reheatValidation.Any(v => v.Status == ValidationEnum.Failed) || errorOccurred)
                {
                    // White list system bypass
                    if (IsWhiteListed)
                    {
                        var warning = new ValidationResult() { Message = "The reheat valve max percent will need to be reduced to 70% at startup to prevent nuisance high head pressure trips.", OperatingMode = OperatingMode, Status = ValidationEnum.Warning, Title = "Reheat Validation", ValidationType = ValidationType.ReheatValidation };
                        MidPerformanceValidation.AddValidationResults(warning);
                    }
                    // Not whitelisted, and internal user lets ignore this error
                    else if (BypassSelectErrors)
                    {
                        var warning = new ValidationResult() { Message = "Reheat validation failed, split is not on whitelist. Internal user bypass enabled.", OperatingMode = OperatingMode, Status = ValidationEnum.Warning, Title = "Reheat Validation", ValidationType = ValidationType.ReheatValidation };
                        MidPerformanceValidation.AddValidationResults(warning);
                    }
                    // Not whitelisted, normal user
                    else
                    {
                        var error = new ValidationResult() { Message = "Reheat failed validation check. Please contact applications for support.", OperatingMode = OperatingMode, Status = ValidationEnum.Failed, Title = "Reheat Validation", ValidationType = ValidationType.ReheatValidation };
                        MidPerformanceValidation.AddValidationResults(error);
                        MidPerformanceValidation.AddValidationResults(reheatValidation);
                    }
                }
                else
                {
                    // On success the reheat results, including any warnings, are passed through
                    // unchanged.
                    MidPerformanceValidation.AddValidationResults(reheatValidation);
                }
            }
        }

        /// <summary>
        /// The leaving air starts as a copy of the entering air so the entering point is not
        /// changed. The indoor coils are still calculated in off mode, which keeps their pressure
        /// drops current for the package drop taken from the first coil. Every capacity total,
        /// including reheat, is set to zero.
        /// </summary>
        private void CalculatePerformanceOff(UnitOperationMode operatingMode)
        {
            AirStreamLeavingIndoorHeatExchanger = AirStreamEnteringIndoorHeatExchanger.CopyOf();

            if (IsMassFlowSystemBalance)
            {
                RefrigerationHelper.DistributeEnteringAirflow_MassFlow(IndoorHeatExchangers, AirStreamEnteringIndoorHeatExchanger);
            }
            else
            {
                RefrigerationHelper.DistributeEnteringAirflow(IndoorHeatExchangers, AirStreamEnteringIndoorHeatExchanger);
            }

            foreach (IHeatExchangerAirToRefrigerant hx in IndoorHeatExchangers)
            {
                // PERFORMANCE
                hx.CalculatePerformance(UnitOperationMode.off);
            }

            IndoorCapacityLatent_btuHOUR = 0;
            IndoorCapacitySensible_btuHOUR = 0;
            IndoorCapacityTotal_btuHOUR = 0;

            IndoorCapacityTotalNoDefrost_btuHOUR = 0;
            IndoorRefrigerantCapacity_btuHOUR = 0;

            OutdoorCapacityLatent_btuHOUR = 0;
            OutdoorCapacitySensible_btuHOUR = 0;
            OutdoorCapacityTotal_btuHOUR = 0;

            CapacityTotalReheatHeatExchanger_btuHOUR = 0;

            PressureDropAirSide_inwg = IndoorHeatExchangers[0].PressureDropAirSide_inwg; // inWC
            AirStreamLeavingIndoorHeatExchanger.RelativePressure = AirStreamEnteringIndoorHeatExchanger.RelativePressure - PressureDropAirSide_inwg;

            // Receives the requested mode, which is the original mode when called from
            // CalculatePerformance and off when the on path falls back here.
            RefrigerationHelper.EstimateReheatPerformance(operatingMode, this);

            // Cleared last, so any results the on path wants to keep after falling back here must
            // be added after this call returns.
            MidPerformanceValidation = new ValidationGroup();
        }



        #endregion
    }
}
