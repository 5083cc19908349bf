/*
 * Models an air-to-air refrigeration package. It spreads indoor and outdoor air over its coils,
 * balances each refrigerant system against its compressor, and sums the coil results into package
 * capacities and one mixed leaving air stream. CalculatePerformance records the mode, then runs
 * either the on-path or the off-path; the off-path zeros capacities and only passes air through
 * the indoor coils. The on-path balances each compressor with a mass-flow balancer, or the whole
 * package with a capacity-guess helper, then applies heat-pump integration, validation and an
 * optional reheat package balance. RunPrePerformanceValidation sets the operating-limits flag that
 * gates the on-path, and validation results gathered during a run are kept in a shared group that
 * the post-validation methods return. The staging methods move compressors through a manual
 * staging table one stage at a time.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Constants;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Performance.HeatExchanger;
using QUANOTO.Platform.Performance.Report;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace QUANOTO.Platform.Performance.Refrigeration
{
    internal class RefrigerationPackageAirToAir : IComponentOneAirStream, IRefrigerationPackageAirToAir
    {
        /// <summary>
        /// Stays NaN until assigned, so any arithmetic that reads an unassigned volume gives NaN
        /// rather than a plausible-looking zero.
        /// </summary>
        internal double VolumePerReheatCoil_in3 { get; set; } = double.NaN;
        internal double VolumePerIndoorCoil_in3 { get; set; } = double.NaN;
        /// <summary>
        /// Keyed by refrigeration system, so each system holds at most one volume entry; it starts
        /// empty rather than null.
        /// </summary>
        internal Dictionary<RefrigerationSystemID, RefrigerationCircuitVolume> VolumesPerCircuit_in3 { get; private set; } = new Dictionary<RefrigerationSystemID, RefrigerationCircuitVolume>();
        /// <summary>
        /// The constructor sets these three references; RunPrePerformanceValidation later replaces
        /// Fs and Dao with the arguments it receives.
        /// </summary>
        internal PerformanceConfiguration Config = null;
        internal PerformanceDAO Dao = null;
        internal FeatureString Fs = null;
        private HeatExchangerResistance mHeatExchangerResistance = null;
        /// <summary>
        /// Changing this pushes values out to the coils, but only to coils already in the indoor
        /// and outdoor lists. A coil added later does not get them, so set this after the lists are
        /// filled.
        /// </summary>
        internal HeatExchangerResistance HeatExchangerResistance
        {
            get => mHeatExchangerResistance;
            set
            {
                // Assigning null stores a new default resistance object instead, so the getter
                // never returns null after the first assignment.
                mHeatExchangerResistance = value ?? new HeatExchangerResistance();

                foreach (IHeatExchangerAirToRefrigerant hx in IndoorHeatExchangers)
                {
                    // Only ECatCoil coils take these values, and every such coil gets all four
                    // cooling and heating resistances, indoor and outdoor alike; other coil types
                    // are skipped.
                    if (hx is FinAndTubeRefrigerantHeatExchanger_ECatCoil hxCoil)
                    {
                        hxCoil.CoolingCondenserCoilResistance = mHeatExchangerResistance.CoolingOutdoorHxcResistance;
                        hxCoil.CoolingEvaporatorCoilResistance = mHeatExchangerResistance.CoolingIndoorHxcResistance;
                        hxCoil.HeatingCondenserCoilResistance = mHeatExchangerResistance.HeatingIndoorHxcResistance;
                        hxCoil.HeatingEvaporatorCoilResistance = mHeatExchangerResistance.HeatingOutdoorHxcResistance;
                        hxCoil.UseHeatPumpDerate = mHeatExchangerResistance.UseHeatPumpDerate;
                    }
                }

                // The outdoor list is given exactly the same mapping as the indoor list above, so
                // a coil reads the role that fits its position from the full set.
                foreach (IHeatExchangerAirToRefrigerant hx in OutdoorHeatExchangers )
                {
                    if(hx is FinAndTubeRefrigerantHeatExchanger_ECatCoil hxCoil)
                    {
                        hxCoil.CoolingCondenserCoilResistance = mHeatExchangerResistance.CoolingOutdoorHxcResistance;
                        hxCoil.CoolingEvaporatorCoilResistance = mHeatExchangerResistance.CoolingIndoorHxcResistance;
                        hxCoil.HeatingCondenserCoilResistance = mHeatExchangerResistance.HeatingIndoorHxcResistance;
                        hxCoil.HeatingEvaporatorCoilResistance = mHeatExchangerResistance.HeatingOutdoorHxcResistance;
                        hxCoil.UseHeatPumpDerate = mHeatExchangerResistance.UseHeatPumpDerate;
                    }
                }
            }
        }

        private HeatExchangerResistanceCorrection mHeatExchangerResistanceCorrection = null;
        internal HeatExchangerResistanceCorrection HeatExchangerResistanceCorrection
        {
            get => mHeatExchangerResistanceCorrection;
            set
            {
                // Null is stored but not pushed out, so Edt coils keep whatever correction they
                // were given last.
                mHeatExchangerResistanceCorrection = value;

                if (value is not null)
                {
                    foreach (IHeatExchangerAirToRefrigerant hx in IndoorHeatExchangers)
                    {
                        // Only Edt coils receive the correction; ECatCoil and other types are left
                        // alone.
                        if (hx is FinAndTubeRefrigerantHeatExchanger_Edt hxEdt)
                        {
                            hxEdt.HeatExchangerResistanceCorrection = mHeatExchangerResistanceCorrection;
                        }
                    }

                    foreach (IHeatExchangerAirToRefrigerant hx in OutdoorHeatExchangers)
                    {
                        if (hx is FinAndTubeRefrigerantHeatExchanger_Edt hxEdt)
                        {
                            hxEdt.HeatExchangerResistanceCorrection = mHeatExchangerResistanceCorrection;
                        }
                    }
                }
            }
        }

        #region Interfaces

        //IComponentOneAirStream
        public PsychrometricPoint OutsideAirPoint { get; set; } = null;
        /// <summary>
        /// Set on both paths from the first indoor coil only, then subtracted from the entering
        /// relative pressure to give the leaving pressure.
        /// </summary>
        public double PressureDropAirSide_inwg { get; set; } = 0;

        //IHeatExchangerDXCoolingCapacity
        public double IndoorCapacityLatent_btuHOUR { get; set; } = 0;
        public double IndoorCapacitySensible_btuHOUR { get; set; } = 0;
        public double IndoorCapacityTotal_btuHOUR { get; set; } = 0;
        /// <summary>
        /// NaN until the first run. Both paths then overwrite it; the on-path sets it to the
        /// refrigerant-side total before any heat-pump integration replaces the air-side total.
        /// </summary>
        public double IndoorRefrigerantCapacity_btuHOUR { get; private set; } = double.NaN;
        public List<double> IndoorCircuitCapacitiesLatent_btuHOUR { get; private set; } = new List<double>();
        public List<double> IndoorCircuitCapacitiesSensible_btuHOUR { get; private set; } = new List<double>();
        public List<double> IndoorCircuitCapacitiesTotal_btuHOUR { get; private set; } = new List<double>();
        /// <summary>
        /// Set only in heat-pump modes and zeroed at the start of every on and off run, so it reads
        /// 0 after a cooling run.
        /// </summary>
        public double IndoorCapacityTotalNoDefrost_btuHOUR { get; set; } = 0;

        public double OutdoorCapacityLatent_btuHOUR { get; set; } = 0;
        public double OutdoorCapacitySensible_btuHOUR { get; set; } = 0;
        public double OutdoorCapacityTotal_btuHOUR { get; set; } = 0;


        //IComponentOneAirStream
        AirStreamPoint IComponentOneAirStream.AirStreamEntering { get => AirStreamEnteringIndoorHeatExchanger; set => AirStreamEnteringIndoorHeatExchanger = value; }
        /// <summary>
        /// The interface exposes the leaving stream read-only; the public property below still
        /// allows it to be set.
        /// </summary>
        AirStreamPoint IComponentOneAirStream.AirStreamLeaving { get => AirStreamLeavingIndoorHeatExchanger; }
        public AirStreamPoint AirStreamEnteringIndoorHeatExchanger { get; set; } = null;
        public AirStreamPoint AirStreamLeavingIndoorHeatExchanger { get; set; } = null;
        /// <summary>
        /// Filled only by heat-pump runs. It is recorded before the leaving stream is changed to
        /// integrated conditions.
        /// </summary>
        public AirStreamPoint AirStreamLeavingIndoorHeatExchangerNoDefrost { get; set; } = null;

        //IIndoorSectionAirCooled
        public UnitOperationMode OperatingMode { get; private set; } = UnitOperationMode.Off;
        private UnitOperationMode mActiveModesOfOperation = UnitOperationMode.Off;
        public UnitOperationMode ActiveModesOfOperation
        {
            get => mActiveModesOfOperation;
            set
            {
                mActiveModesOfOperation = value;
                // The mode set reaches indoor coils, outdoor coils and compressors, but not reheat
                // coils or condenser banks. Every one of these lists must be non-null when this is
                // assigned.
                IndoorHeatExchangers.ForEach(hx => hx.ActiveModesOfOperation = value);
                OutdoorHeatExchangers.ForEach(hx => hx.ActiveModesOfOperation = value);
                Compressors.ForEach(c => c.ActiveModesOfOperation = value);
            }
        }

        //IRefrigerationPackageAirToAir
        public bool IsModulatingHotGasReheat { get; set; }
        public bool HasHotGasReheat { get; set; } = false;
        /// <summary>
        /// A separate package instance that the reheat balance works on. When it is null, the
        /// reheat step and its validation are skipped.
        /// </summary>
        public RefrigerationPackageAirToAir ReheatPackage { get; internal set; } = null;
        public double TargetReheatLeavingDryBulb_F { get; set; } = 0;
        public double? TargetIndoorCoilLeavingDryBulb_F { get; set; } = null;
        public bool BypassSelectErrors { get; set; } = false;
        public bool IsWhitelisted { get; set; } = false;
        public bool SizeAuxHeatUsingReheat { get; set; }
        public double CapacityTotalReheatHeatExchanger_btuHOUR { get; set; } = 0;
        /// <summary>
        /// Null until the first on-run; each run replaces it. The mass-flow path updates it in
        /// place, keeping one entry per system id.
        /// </summary>
        public List<RefrigerationPackageAirToAirIterationOutput> RefrigerationPackageIterations { get; set; } = null;
        public AirStreamPoint AirStreamLeavingReheatHeatExchanger { get; set; } = null;
        /// <summary>
        /// True when the active-mode flags include every flag of the current operating mode.
        /// </summary>
        public bool IsComponentActive => ActiveModesOfOperation.HasFlag(OperatingMode);
        /// <summary>
        /// RunPrePerformanceValidation clears this on any Fail or Error result. While it is false,
        /// the package takes the off-path and post-validation returns nothing.
        /// </summary>
        public bool IsWithinOperatingLimits { get; set; } = true;

        //IRefrigerationPackageAirToAirOrIndirect
        public List<IHeatExchangerAirToRefrigerant> IndoorHeatExchangers { get; set; } = null;
        public List<IHeatExchangerAirToRefrigerant> OutdoorHeatExchangers { get; set; } = null;
        public List<IHeatExchangerDxReheat> ReheatHeatExchangers { get; set; } = null;

        // IRefrigerationPackage
        public List<IHeatExchangerWaterToRefrigerant> RefrigerantEconomizers { get; set; } = null;

        //IPipingMassFlow
        public double HeadPressureSetPoint { get; set; } = 0;
        public double HeadPressureDeadBand { get; set; } = 0;
        public double SuctionLineLoss_dF { get; set; } = 0;
        public double DischargeLineLoss_dF { get; set; } = 0;

        //IOutdoorRefrigerationComponents
        public List<CondenserBank> CondenserBanks { get; set; } = null;
        public List<Compressor> Compressors { get; set; } = null;

        //IRefrigerationPackageStep
        public int StageNumberOperating { get; internal set; }
        public RefrigerationStagingManual StagingManual { get; set; } = null;

        #endregion Interfaces

        public BalanceEngineType BalanceEngineType { get; set; }
        /// <summary>
        /// Initialized empty.
        /// </summary>
        internal List<SystemBalance> SystemBalancePoints = new List<SystemBalance>();

        private bool mIsMassFlowSystemBalance = false;
        public bool IsMassFlowSystemBalance
        {
            get => mIsMassFlowSystemBalance;
            internal set
            {
                mIsMassFlowSystemBalance = value;
                // Logger is static, so turning this on resets the logger shared by every instance.
                // Turning it off fills the logger only when it is still null.
                if (value) Logger = RefrigerationHelper.Logger;
                else Logger ??= RefrigerationHelper.Logger;
            }
        }

        /// <summary>
        /// Collects results produced during a run. It is replaced at the start of the on-path
        /// validation and in every off-path run, so it holds only the latest run's findings.
        /// </summary>
        private ValidationGroup MidPerformanceValidation = new ValidationGroup();
        /// <summary>
        /// Shared across all instances; the constructor always runs the IsMassFlowSystemBalance
        /// setter, so it is filled once any package exists.
        /// </summary>
        internal static ILogger Logger = null;

        #region Constructors

        public RefrigerationPackageAirToAir(PerformanceConfiguration config, FeatureString fs, PerformanceDAO dao)
        {
            Config = config;
            Fs = fs;
            Dao = dao;
            IndoorHeatExchangers = new List<IHeatExchangerAirToRefrigerant>();
            OutdoorHeatExchangers = new List<IHeatExchangerAirToRefrigerant>();
            ReheatHeatExchangers = new List<IHeatExchangerDxReheat>();
            CondenserBanks = new List<CondenserBank>();
            Compressors = new List<Compressor>();
            RefrigerantEconomizers = new List<IHeatExchangerWaterToRefrigerant>();

            // Capacity-guess is the default engine. It is passed to the non-mass-flow balance
            // helper and to the reheat balance.
            BalanceEngineType = BalanceEngineType.CapacityGuess;
            // The mass-flow balance is on exactly when the feature string has compressor
            // injection. The on-path can later turn it off for evaporative condensers. Fs must be
            // non-null here.
            IsMassFlowSystemBalance = Fs.UnitOptions.Has_CompressorInjection;
        }

        #endregion Constructors

        #region public methods

        public void CalculatePerformance(UnitOperationMode operatingMode)
        {
            // The mode must be stored first because IsComponentActive compares against it. The
            // off-path still receives the requested mode, which it passes to the reheat
            // calculation.
            OperatingMode = operatingMode;
            if (IsComponentActive && IsWithinOperatingLimits)
            {
                CalculatePerformanceOn();
            }
            else
            {
                CalculatePerformanceOff(operatingMode);
            }
        }

        /// <summary>
        /// Builds the text block put in front of each logged failure. The balancer lines appear
        /// only once a mass-flow balance has started, and they describe the most recently created
        /// balancer, not necessarily the one that failed first.
        /// </summary>
        private StringBuilder CreatePackageExceptionInfo(PlatformException exception = null)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine();
            sb.AppendLine("Attempted Iteration");
            sb.AppendLine("-------------------");
            sb.AppendLine("FS: " + Fs.FullFeatureString);
            sb.AppendLine($"Mode: {this.OperatingMode}");
            sb.AppendLine($"O/A: {this.OutsideAirPoint}");
            sb.AppendLine($"M/A: {this.AirStreamEnteringIndoorHeatExchanger}");

            if (Balancer != null)
            {
                sb.AppendLine($"System: {Balancer.SystemId}");
                sb.AppendLine($"SCT: {Balancer.SCT_F:f2} °F");
                sb.AppendLine($"SET: {Balancer.SET_F:f2} °F");

                if (Balancer.System.Compressor is CompressorVaporOrWetInjection compVap)
                {
                    sb.AppendLine($"Injection State: {compVap.InjectionState}");
                }
            }

            if (exception != null)
            {
                sb.AppendLine();
                // The exception's own logger text is appended only when an exception is given; the
                // generic-exception and failed-run paths call this with none.
                sb.Append(exception.LoggerMessage());
            }

            return sb;
        }

        private void LogException(InvalidInputsCalculationException ex)
        {
            // Logs nothing when the exception carries neither iteration set. The flat
            // BalanceIterations table takes priority, and the per-package BalanceIterations2
            // entries are used only when it is null.
            if (ex.BalanceIterations != null || ex.BalanceIterations2 != null)
            {
                var sb = CreatePackageExceptionInfo(ex);

                if (ex.BalanceIterations != null)
                {
                    sb.Append(DebugReportHelper.GetTextRefrigerationMassFlowBalanceTable(ex.BalanceIterations));
                }
                else
                {
                    foreach (var i in ex.BalanceIterations2)
                    {
                        sb.Append(DebugReportHelper.GetTextRefrigerationMassFlowBalancePackage(i));
                    }
                }

                Logger.Error(ex, sb.ToString());
            }
        }

        private void LogException(ExceedsIterationLimitsException ex)
        {
            // Same rules as the invalid-inputs overload: silent without iterations, and the flat
            // table is preferred over the per-package list.
            if (ex.BalanceIterations != null || ex.BalanceIterations2 != null)
            {
                var sb = CreatePackageExceptionInfo(ex);

                if (ex.BalanceIterations != null)
                {
                    sb.Append(DebugReportHelper.GetTextRefrigerationMassFlowBalanceTable(ex.BalanceIterations));
                }
                else
                {
                    foreach (var i in ex.BalanceIterations2)
                    {
                        sb.Append(DebugReportHelper.GetTextRefrigerationMassFlowBalancePackage(i));
                    }
                }

                Logger.Error(ex, sb.ToString());
            }
        }

        private void LogException(PlatformException ex)
        {
            var sb = CreatePackageExceptionInfo(ex);

            // Falls back to the iteration table held by the current balancer, when one exists and
            // has recorded at least one iteration.
            if (Balancer != null && Balancer.Iterations.Count > 0)
            {
                sb.Append(DebugReportHelper.GetTextRefrigerationMassFlowBalanceTable(Balancer.Iterations));
            }

            Logger.Error(ex, sb.ToString());
        }

        private void LogException(Exception ex)
        {
            // Exceptions outside the platform hierarchy carry no logger message, so only the
            // package header and balancer iterations are written.
            var sb = CreatePackageExceptionInfo();

            if (Balancer != null && Balancer.Iterations.Count > 0)
            {
                sb.Append(DebugReportHelper.GetTextRefrigerationMassFlowBalanceTable(Balancer.Iterations));
            }

            Logger.Error(ex, sb.ToString());
        }

        private void LogFailedRun(ValidationResult validation)
        {
            var sb = CreatePackageExceptionInfo();

            if (Balancer != null && Balancer.Iterations.Count > 0)
            {
                sb.Append(DebugReportHelper.GetTextRefrigerationMassFlowBalanceTable(Balancer.Iterations));
            }

            // The ValidationException is created only to carry the message into the log; it is not
            // thrown.
            Logger.Error(new ValidationException(Fs, validation.Message), sb.ToString());
        }

        /// <summary>
        /// Balancers is replaced at the start of each mass-flow on-run. Balancer always points to
        /// the last balancer created, which the re-balance and logging methods act on.
        /// </summary>
        private List<RefrigerationSystemBalancer_MassFlow> Balancers;
        private RefrigerationSystemBalancer_MassFlow Balancer;

        private void RunMassFlowSystemBalance(RefrigerationSystemID id)
        {
            // The balancer is added to the list before Balance runs, so a balancer that throws is
            // still recorded.
            Balancer = new RefrigerationSystemBalancer_MassFlow(OperatingMode, id, this);
            Balancers.Add(Balancer);

            try
            {
                var output = Balancer.Balance();

                if (RefrigerationPackageIterations.Count > 0)
                {
                    bool exists = false;

                    // The search runs from the end and replaces the first match. A rerun for the
                    // same system, such as after an injection-state switch, overwrites its earlier
                    // output instead of adding a second entry.
                    for (int i = RefrigerationPackageIterations.Count - 1;  i > -1; i--)
                    {
                        if (RefrigerationPackageIterations[i].SystemId == id)
                        {
                            RefrigerationPackageIterations[i] = output;
                            exists = true;
                            break;
                        }
                    }

                    if (!exists)
                    {
                        RefrigerationPackageIterations.Add(output);
                    }
                }
                else
                {
                    RefrigerationPackageIterations.Add(output);
                }
            }
            catch (Exception ex)
            {
                // Each type is tested from most specific to least, so each exception reaches the
                // logging overload that can print its iteration data.
                if (ex is InvalidInputsCalculationException ex0)
                {
                    LogException(ex0);
                }
                else if (ex is ExceedsIterationLimitsException ex1)
                {
                    LogException(ex1);
                }
                else if (ex is PlatformException ex2)
                {
                    LogException(ex2);
                }
                else
                {
                    LogException(ex);
                }

                // The bare throw rethrows the original exception with its stack, so logging never
                // swallows a balance failure.
                throw;
            }
        }

        private void ForceReBalanceWithinEnvelope()
        {
            try
            {
                // Acts on the last balancer created, which in the compressor loop is the one for
                // the compressor just balanced.
                Balancer.ForceReBalanceWithinEnvelope();
            }
            catch (Exception ex)
            {
                if (ex is InvalidInputsCalculationException ex0)
                {
                    LogException(ex0);
                }
                else if (ex is ExceedsIterationLimitsException ex1)
                {
                    LogException(ex1);
                }
                else if (ex is PlatformException ex2)
                {
                    LogException(ex2);
                }
                else
                {
                    LogException(ex);
                }

                throw;
            }
        }

        private bool SwitchInjectionState(Compressor compressor, out CompressorInjectionState state)
        {
            // Only switches an injection compressor whose state is Vapor or Liquid, not Both, and
            // that is outside its envelope for the current mode.
            if (compressor is CompressorVaporOrWetInjection compVap &&
                compVap.InjectionState != CompressorInjectionState.Both &&
                !compVap.IsWithinEnvelope(OperatingMode))
            {
                // Vapor becomes Liquid; any other state that reaches here becomes Vapor.
                if (compVap.InjectionState == CompressorInjectionState.Vapor)
                {
                    state = CompressorInjectionState.Liquid;
                }
                else
                {
                    state = CompressorInjectionState.Vapor;
                }

                // The envelope failure is written to the log as an error, but it is not added to
                // any validation group.
                var validation = ValidationService.CreateCompressorEnvelopeValidation(compressor, false, OperatingMode);
                LogFailedRun(validation);

                return true;
            }

            // When no switch is needed the out value is set only because C# requires it; callers
            // act on it only when the method returns true.
            state = CompressorInjectionState.Vapor;
            return false;
        }

        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            Dao = dao;
            Fs = fs;
            // Fs and Dao are replaced first, so the later on-path validation uses these same
            // instances.
            List<ValidationResult> results = ValidationService.ValidateRefrigerantPackageAirToAirPrePerformance(this, fs, dao);
            // Only Fail and Error block the run; Warn and lower results leave the package within
            // limits.
            IsWithinOperatingLimits = !results.Any(v => v.Status == ValidationEnum.Fail || v.Status == ValidationEnum.Error);

            return results;
        }

        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            var validations = new List<ValidationResult>();
            // Returns an empty list for an inactive or out-of-limits package. Otherwise the fresh
            // service results come first, then whatever the current run stored mid-performance.
            if (IsComponentActive && IsWithinOperatingLimits)
            {
                validations.AddRange(ValidationService.PostComponentPerformanceValidateRefrigerationPackageAirToAir(this, fs, dao));
                validations.AddRange(MidPerformanceValidation.ValidationResults);
            }

            return validations;
        }

        public List<ValidationResult> RunReheatPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            var validations = new List<ValidationResult>();
            if (IsComponentActive && IsWithinOperatingLimits)
            {
                // Validates ReheatPackage with the same rules as the main package and adds this
                // package's mid-performance results, so ReheatPackage must be non-null when the
                // package is active.
                validations.AddRange(ValidationService.PostComponentPerformanceValidateRefrigerationPackageAirToAir(ReheatPackage, fs, dao));
                validations.AddRange(MidPerformanceValidation.ValidationResults);
            }
            
            return validations;
        }

        public void StageDownRefrigerationPackage()
        {
            // Single throws when the current stage number has no entry, or more than one, in the
            // staging table.
            var currentStage = StagingManual.Single(s => s.StageNumberOperating == StageNumberOperating);

            // A package at its minimum stage throws before any compressor or the stage number
            // changes.
            if (StageNumberOperating == StagingManual.StageNumberMinimum)
            {
                throw new InvalidOperationException("The refrigeration package is at its minimum stage.");
            }
            else if (currentStage.RefrigerationSystemsToStage.Count > 0)
            {
                // Each increment of the stage being left is applied as written: Down stages its
                // system's compressor down, Up stages it up. A compressor is matched by the system
                // id on its entering connection, so each system needs exactly one compressor.
                foreach (var stagingIncrement in currentStage.RefrigerationSystemsToStage)
                {
                    if (stagingIncrement.StagingDirection == CompressorStagingDirection.Down)
                    {
                        if (stagingIncrement.TargetCompressor == TargetCompressor.Primary)
                        {
                            // Primary targets stage the matched compressor itself.
                            Compressors.Single(c => c.RefrigerantEnteringConnection.SystemID == stagingIncrement.SystemID).StageDownCompressor();
                        }
                        else if (stagingIncrement.TargetCompressor == TargetCompressor.Tandem1)
                        {
                            // For Tandem1 and Tandem2 targets the matched compressor must be a
                            // CompressorTandem. The tandem is staged first, then the named member.
                            var tandem = Compressors.Single(c => c.RefrigerantEnteringConnection.SystemID == stagingIncrement.SystemID);
                            tandem.StageDownCompressor();

                            (tandem as CompressorTandem).Compressor1.StageDownCompressor();
                        }
                        else if (stagingIncrement.TargetCompressor == TargetCompressor.Tandem2)
                        {
                            var tandem = Compressors.Single(c => c.RefrigerantEnteringConnection.SystemID == stagingIncrement.SystemID);
                            tandem.StageDownCompressor();

                            (tandem as CompressorTandem).Compressor2.StageDownCompressor();
                        }
                    }
                    else if (stagingIncrement.StagingDirection == CompressorStagingDirection.Up)
                    {
                        if (stagingIncrement.TargetCompressor == TargetCompressor.Primary)
                        {
                            Compressors.Single(c => c.RefrigerantEnteringConnection.SystemID == stagingIncrement.SystemID).StageUpCompressor();
                        }
                        else if (stagingIncrement.TargetCompressor == TargetCompressor.Tandem1)
                        {
                            var tandem = Compressors.Single(c => c.RefrigerantEnteringConnection.SystemID == stagingIncrement.SystemID);
                            // Same pairing as the down case: the tandem first, then member 1.
                            tandem.StageUpCompressor();

                            (tandem as CompressorTandem).Compressor1.StageUpCompressor();
                        }
                        else if (stagingIncrement.TargetCompressor == TargetCompressor.Tandem2)
                        {
                            var tandem = Compressors.Single(c => c.RefrigerantEnteringConnection.SystemID == stagingIncrement.SystemID);
                            tandem.StageUpCompressor();

                            (tandem as CompressorTandem).Compressor2.StageUpCompressor();
                        }
                    }
                }
            }

            // The stage number drops only after every increment has been applied. If a Single
            // lookup throws partway through, earlier increments remain applied.
            StageNumberOperating--;
        }

        public void StageUpRefrigerationPackage()
        {
            // A package already at its maximum stage throws before anything changes. The stage
            // number is then incremented before the lookup. If the lookup or the check below
            // throws, it stays incremented.
            if (StageNumberOperating >= StagingManual.StageNumberMaximum) throw new InvalidOperationException("The refrigeration package is at its maximum stage.");
            StageNumberOperating++;
            var currentStage = StagingManual.Single(s => s.StageNumberOperating == StageNumberOperating);

            if (StageNumberOperating == StagingManual.StageNumberMinimum)
            {
                throw new InvalidOperationException("The refrigeration package is at its minimum stage.");
            }
            else if (currentStage.RefrigerationSystemsToStage.Count > 0)
            {
                // The increments of the newly entered stage are applied in reverse. For example,
                // if stepping down from stage 3 to 2 staged system A's primary compressor down,
                // stepping up from 2 to 3 stages it back up.
                foreach (var stagingIncrement in currentStage.RefrigerationSystemsToStage)
                {
                    if (stagingIncrement.StagingDirection == CompressorStagingDirection.Down)
                    {
                        if (stagingIncrement.TargetCompressor == TargetCompressor.Primary)
                        {
                            Compressors.Single(c => c.RefrigerantEnteringConnection.SystemID == stagingIncrement.SystemID).StageUpCompressor();
                        }
                        else if (stagingIncrement.TargetCompressor == TargetCompressor.Tandem1)
                        {
                            var tandem = Compressors.Single(c => c.RefrigerantEnteringConnection.SystemID == stagingIncrement.SystemID);
                            tandem.StageUpCompressor();

                            (tandem as CompressorTandem).Compressor1.StageUpCompressor();
                        }
                        else if (stagingIncrement.TargetCompressor == TargetCompressor.Tandem2)
                        {
                            var tandem = Compressors.Single(c => c.RefrigerantEnteringConnection.SystemID == stagingIncrement.SystemID);
                            tandem.StageUpCompressor();

                            (tandem as CompressorTandem).Compressor2.StageUpCompressor();
                        }
                    }
                    else if (stagingIncrement.StagingDirection == CompressorStagingDirection.Up)
                    {
                        if (stagingIncrement.TargetCompressor == TargetCompressor.Primary)
                        {
                            // An Up increment is undone here by staging down, the mirror of
                            // StageDownRefrigerationPackage.
                            Compressors.Single(c => c.RefrigerantEnteringConnection.SystemID == stagingIncrement.SystemID).StageDownCompressor();
                        }
                        else if (stagingIncrement.TargetCompressor == TargetCompressor.Tandem1)
                        {
                            var tandem = Compressors.Single(c => c.RefrigerantEnteringConnection.SystemID == stagingIncrement.SystemID);
                            tandem.StageDownCompressor();

                            (tandem as CompressorTandem).Compressor1.StageDownCompressor();
                        }
                        else if (stagingIncrement.TargetCompressor == TargetCompressor.Tandem2)
                        {
                            var tandem = Compressors.Single(c => c.RefrigerantEnteringConnection.SystemID == stagingIncrement.SystemID);
                            tandem.StageDownCompressor();

                            (tandem as CompressorTandem).Compressor2.StageDownCompressor();
                        }
                    }
                }
            }
        }

        #endregion public methods

        #region private methods

        /// <summary>
        /// For each injection compressor, builds one heat-pump operating condition from outdoor and
        /// mixed air, with zero flow on the outdoor point and the mixed air's standard volumetric
        /// flow. It gives the compressor that condition and the summed condenser bank air flow. It
        /// must run after the condenser fans are balanced so that sum is current.
        /// </summary>
        private void InitializeInjectionCompressorsHeating()
        {
            foreach (var compressor in Compressors)
            {
                if (compressor is CompressorVaporOrWetInjection compVap)
                {
                    var cond = new OperatingCondition()
                    {
                        OperatingMode = UnitOperationMode.HeatingHeatPump,
                        OutsideAirStreamPoint = new AirStreamPointInput(OutsideAirPoint.DryBulb_F, OutsideAirPoint.WetBulb_F, 0),
                        MixedAirStreamPoint = new AirStreamPointInput(AirStreamEnteringIndoorHeatExchanger.DryBulb_F, AirStreamEnteringIndoorHeatExchanger.WetBulb_F, AirStreamEnteringIndoorHeatExchanger.StandardVolumetricFlowRate)
                    };

                    var conditions = new List<OperatingCondition>(1) { cond };
                    compVap.UpdateOperatingConditions(conditions, CondenserBanks.Sum(cb => cb.AirFlowActual));

                    // Modulation is set from the outdoor dry bulb after the operating conditions
                    // are updated.
                    compVap.SetModulationValue(UnitOperationMode.HeatingHeatPump, OutsideAirPoint.DryBulb_F);
                }
            }
        }

        private void InitializeInjectionCompressorsCooling()
        {
            foreach (var compressor in Compressors)
            {
                if (compressor is CompressorVaporOrWetInjection compVap)
                {
                    // In cooling, only the modulation value is set; no operating condition is
                    // passed.
                    compVap.SetModulationValue(UnitOperationMode.Cooling, OutsideAirPoint.DryBulb_F);
                }
            }
        }

        private void CalculatePerformanceOn()
        {
            // Guards callers that reach this method directly; CalculatePerformance already checks
            // the same flag.
            if (!IsComponentActive) { return; }

            bool isHeatPumpMode = OperatingMode == UnitOperationMode.HeatingHeatPump || OperatingMode == UnitOperationMode.HeatingHeatPumpWithNelsonHoodDefrost;
            // First throws when there is no outdoor coil, and the first coil alone decides whether
            // the condenser counts as evaporative.
            var isCondenserAdiabatic = this.OutdoorHeatExchangers.First().IsEvaporativeCondenser;
            // The mass-flow balance is used only when the outdoor coil is not evaporative. Because
            // the flag is ANDed with itself, a run with an evaporative condenser turns it off for
            // every later run on this instance. The setter keeps the shared Logger set when the
            // flag goes false.
            IsMassFlowSystemBalance = isCondenserAdiabatic == false && IsMassFlowSystemBalance;

            foreach (var cb in CondenserBanks) // Inital air flows can be zero, this assures that the flow is set at some number before starting.
            {
                if (cb.AirFlowActual == 0)
                {
                    // An unset bank starts at half its initial value; for example, an initial
                    // value of 8000 gives 4000. Banks that already have flow keep it from the
                    // previous run.
                    cb.AirFlowActual = cb.AirFlowInitialValue / 2;
                }
            }

            // Outdoor air goes to the coils first, then indoor air, and only then are the
            // condenser fans initialized and balanced against the outdoor coils, so each step
            // reads flows set by the step before it.
            RefrigerationHelper.DistributeCondenserBankAirFlowToOutdoorCoils(OutdoorHeatExchangers, OutsideAirPoint, CondenserBanks);

            if (IsMassFlowSystemBalance)
            {
                RefrigerationHelper.DistributeAirFlow_MassFlow(IndoorHeatExchangers, AirStreamEnteringIndoorHeatExchanger);
            }
            else
            {
                RefrigerationHelper.DistributeAirFlow(IndoorHeatExchangers, AirStreamEnteringIndoorHeatExchanger);
            }

            RefrigerationHelper.InitializeCondenserFanAirFlow(CondenserBanks);
            RefrigerationHelper.BalanceCondenserBankAirFlowsWithFans(CondenserBanks, OutdoorHeatExchangers, OutsideAirPoint);

            // Injection compressors are set up only when the feature string has injection, with
            // heating or cooling values chosen by mode.
            if (Fs.UnitOptions.Has_CompressorInjection)
            {
                if (isHeatPumpMode) { InitializeInjectionCompressorsHeating(); }
                else { InitializeInjectionCompressorsCooling(); }
            }

            if (IsMassFlowSystemBalance)
            {
                RefrigerationPackageIterations = new List<RefrigerationPackageAirToAirIterationOutput>();

                Balancers = new List<RefrigerationSystemBalancer_MassFlow>();

                foreach (var compressor in Compressors)
                {
                    // One balance per compressor, keyed by the system on its leaving connection.
                    RunMassFlowSystemBalance(compressor.RefrigerantLeavingConnection.SystemID);

                    if (isHeatPumpMode)
                    {
                        // In heat-pump modes, a compressor outside its envelope gets one retry
                        // with the other injection state; no more switches follow.
                        if (compressor is CompressorVaporOrWetInjection compVap && SwitchInjectionState(compVap, out var state))
                        {
                            compVap.InjectionState = state;
                            RunMassFlowSystemBalance(compressor.RefrigerantLeavingConnection.SystemID);
                        }
                    }

                    // If the compressor is still outside its envelope after any retry, the last
                    // balancer is forced back inside it. Cooling runs skip this check.
                    if (isHeatPumpMode && !compressor.IsWithinEnvelope(OperatingMode))
                    {
                        ForceReBalanceWithinEnvelope();
                    }
                }
            }
            else
            {
                // The capacity-guess path estimates starting saturated temperatures, superheat and
                // subcooling targets from the air conditions, and seeds the first three iterations
                // from them.
                RefrigerationHelper.GetInitialCompressorValuesA2A(OperatingMode, AirStreamEnteringIndoorHeatExchanger, OutsideAirPoint, isCondenserAdiabatic,
                    out double saturatedEvaporatingTemperature_Init_dF, out double saturatedCondensingTemperature_Init_dF,
                    out double? targetIndoorEvapSuperheat_dF, out double? targetOutdoorCondenserSubcooling_dF,
                    out double compressorCapacityRatio);

                //Set the first three iterations to find slopes
                List<RefrigerationCircuitIterationInformation> refrigerationCircuitIterationInformationInit = RefrigerationHelper.InitializeFirstGuess(
                    saturatedCondensingTemperature_Init_dF, 
                    saturatedEvaporatingTemperature_Init_dF, 
                    SuctionLineLoss_dF, DischargeLineLoss_dF, targetIndoorEvapSuperheat_dF, targetOutdoorCondenserSubcooling_dF, 
                    Compressors, compressorCapacityRatio, isHeatPumpMode ? 0.3 : 10, isHeatPumpMode ? 1 : 1,
                    IndoorHeatExchangers.First().AirStreamEntering.DryBulb_F, OutdoorHeatExchangers.First().AirStreamEntering.DryBulb_F);

                //Set Class Variables
                RefrigerationPackageIterations = RefrigerationHelper.BalanceRefrigerationPackageSetLeavingAirTempA2A(OperatingMode, IndoorHeatExchangers,
                    OutdoorHeatExchangers, Compressors, CondenserBanks, refrigerationCircuitIterationInformationInit, OutsideAirPoint,
                    BalanceEngineType, TargetIndoorCoilLeavingDryBulb_F, HeadPressureSetPoint);
            }

            IndoorCapacityTotalNoDefrost_btuHOUR = 0;
            IndoorRefrigerantCapacity_btuHOUR = 0;
            IndoorCapacityLatent_btuHOUR = 0;
            IndoorCapacitySensible_btuHOUR = 0;
            IndoorCapacityTotal_btuHOUR = 0;

            // Each system id gets one running sum per capacity kind; for example, coil 1 with
            // circuits A and B plus coil 2 with circuit A gives two entries, with A summed across
            // both coils.
            var latentCircuitsList = new Dictionary<RefrigerationSystemID, double>();
            var sensibleCircuitsList = new Dictionary<RefrigerationSystemID, double>();
            var totalCircuitsList = new Dictionary<RefrigerationSystemID, double>();

            foreach (var hxLatent in IndoorHeatExchangers)
            {
                // This algorithm is meant to capture a master list of circuits along with the total capacities as the coils are not the same amount of circuits.

                foreach (var circuit in hxLatent.RefrigerationCircuits)
                {
                    // Only the total dictionary is checked, because all three dictionaries gain
                    // their keys together.
                    if (totalCircuitsList.ContainsKey(circuit.SystemID))
                    {
                        latentCircuitsList[circuit.SystemID] += circuit.CapacityLatent;
                        sensibleCircuitsList[circuit.SystemID] += circuit.CapacitySensible;
                        totalCircuitsList[circuit.SystemID] += circuit.CapacityTotal;
                    }
                    else
                    {
                        latentCircuitsList[circuit.SystemID] = circuit.CapacityLatent;
                        sensibleCircuitsList[circuit.SystemID] = circuit.CapacitySensible;
                        totalCircuitsList[circuit.SystemID] = circuit.CapacityTotal;
                    }
                }

                IndoorCapacityLatent_btuHOUR += hxLatent.CapacityLatent_btuHR;
                IndoorCapacitySensible_btuHOUR += hxLatent.CapacitySensible_btuHR;
                IndoorCapacityTotal_btuHOUR += hxLatent.CapacityTotal_btuHR;
            }

            // Per-circuit lists are ordered by system id, so a given index refers to the same
            // system in all three lists.
            IndoorCircuitCapacitiesLatent_btuHOUR = latentCircuitsList.OrderBy(i => i.Key).Select(i => i.Value).ToList();
            IndoorCircuitCapacitiesSensible_btuHOUR = sensibleCircuitsList.OrderBy(i => i.Key).Select(i => i.Value).ToList();
            IndoorCircuitCapacitiesTotal_btuHOUR = totalCircuitsList.OrderBy(i => i.Key).Select(i => i.Value).ToList();

            // Taken before heat-pump integration so it keeps the refrigerant-side total.
            IndoorRefrigerantCapacity_btuHOUR = IndoorCapacityTotal_btuHOUR;

            AirStreamLeavingIndoorHeatExchanger = null;

            // The leaving stream starts as null and each coil's leaving air is mixed into it in
            // turn. At least one indoor coil is needed, since the lines below read the result and
            // index the first coil.
            foreach (var hx in IndoorHeatExchangers)
            {
                AirStreamLeavingIndoorHeatExchanger = AirStreamPoint.MixTwoAirStreamPoints(AirStreamLeavingIndoorHeatExchanger, hx.AirStreamLeaving);
            }

            PressureDropAirSide_inwg = IndoorHeatExchangers[0].PressureDropAirSide_inwg;
            // For example, an entering relative pressure of 0.50 inwg and a coil drop of 0.30
            // gives a leaving pressure of 0.20 inwg.
            AirStreamLeavingIndoorHeatExchanger.RelativePressure = AirStreamEnteringIndoorHeatExchanger.RelativePressure - PressureDropAirSide_inwg;

            RefrigerationHelper.CalculatedReheatPerformance(OperatingMode, this);

            if (isHeatPumpMode) // This is a Heat Pump
            {
                // The no-defrost values are recorded before the integrated correction replaces
                // capacities and leaving dry bulb.
                IndoorCapacityTotalNoDefrost_btuHOUR = IndoorCapacityTotal_btuHOUR;
                AirStreamLeavingIndoorHeatExchangerNoDefrost = AirStreamLeavingIndoorHeatExchanger.CopyOf();

                double tempIntegratedCapacity_BtuHours = RefrigerationHelper.Sysbal_CalcIntegratedHeatCap(IndoorCapacityTotal_btuHOUR,
                    OutsideAirPoint.DryBulb,
                    AirStreamEnteringIndoorHeatExchanger.DryBulb,
                    AirStreamEnteringIndoorHeatExchanger.WetBulb,
                    AirStreamLeavingIndoorHeatExchanger.DryBulb,
                    AirStreamLeavingIndoorHeatExchanger.WetBulb,
                    AirStreamLeavingIndoorHeatExchanger.Altitude,
                    out double integratedLeavingAir_F,
                    out _);

                // The leaving air is moved to the integrated dry bulb at its current humidity
                // ratio and altitude, so only its temperature changes.
                AirStreamLeavingIndoorHeatExchanger.UpdateConditions(PsychrometricInputOption.HumidityRatio,
                        integratedLeavingAir_F, 
                        AirStreamLeavingIndoorHeatExchanger.HumidityRatio, 
                        AirStreamLeavingIndoorHeatExchanger.Altitude);

                // After integration the whole heating capacity counts as sensible and latent is
                // set to zero.
                IndoorCapacityTotal_btuHOUR = tempIntegratedCapacity_BtuHours;
                IndoorCapacitySensible_btuHOUR = tempIntegratedCapacity_BtuHours;
                IndoorCapacityLatent_btuHOUR = 0;
            }

            OutdoorCapacityLatent_btuHOUR = 0;
            OutdoorCapacitySensible_btuHOUR = 0;
            OutdoorCapacityTotal_btuHOUR = 0;

            // Outdoor capacities are summed across every outdoor coil, with no per-circuit
            // breakdown.
            foreach (var hxOut in OutdoorHeatExchangers)
            {
                OutdoorCapacityLatent_btuHOUR += hxOut.CapacityLatent_btuHR;
                OutdoorCapacitySensible_btuHOUR += hxOut.CapacitySensible_btuHR;
                OutdoorCapacityTotal_btuHOUR += hxOut.CapacityTotal_btuHR;
            }

            var preValidation = new ValidationGroup();
            // Clearing the group first means the post-validation call below returns only fresh
            // service results rather than leftovers from the last run.
            MidPerformanceValidation = new ValidationGroup();
            preValidation.AddValidationResults(RunPostComponentPerformanceValidation(Fs, Dao));

            // An Error outside defrost mode turns the package off. The Off call replaces the
            // validation group, so the results are added back after it; reversing the order would
            // lose them. OperatingMode itself stays unchanged.
            if (preValidation.HighestValidationResult == ValidationEnum.Error && OperatingMode != UnitOperationMode.HeatingHeatPumpWithNelsonHoodDefrost)
            {
                CalculatePerformanceOff(UnitOperationMode.Off);
                MidPerformanceValidation.AddValidationResults(preValidation.ValidationResults);
            }

            // The reheat balance runs even when the Error branch above has just switched the
            // package off.
            if (ReheatPackage != null)
            {
                bool balanceFailed = false;
                
                try
                {
                    RefrigerationHelper.CalculateReheatWithSystemBalance(OperatingMode, ReheatPackage, BalanceEngineType, AirStreamEnteringIndoorHeatExchanger, AirStreamLeavingIndoorHeatExchanger, SuctionLineLoss_dF, DischargeLineLoss_dF);
                }
                catch
                {
                    // A reheat balance exception is not rethrown; it only marks the run as failed,
                    // so reheat validation still runs.
                    balanceFailed = true;
                }

                var reheatValidations = RunReheatPerformanceValidation(Fs, Dao);
                // The replacement is case-sensitive and rewrites only lowercase occurrences in the
                // messages.
                reheatValidations.ForEach(v => v.Message = v.Message.Replace("condenser", "reheat"));

                if (reheatValidations.Any(v => v.Status == ValidationEnum.Fail) || balanceFailed)
                {
                    // Whitelisting is checked before the bypass, so a whitelisted package always
                    // gets the start-up warning. In both of these branches the detailed reheat
                    // results are not stored.
                    if (IsWhitelisted)
                    {
                        var reheatValidation = new ValidationResult
                        {
                            Message = $"The reheat valve max percent will need to be reduced to 70% at startup to prevent nuisance high head pressure trips.",
                            OperatingMode = OperatingMode,
                            Status = ValidationEnum.Warn,
                            Title = "Reheat Validation",
                            ValidationType = ValidationType.PostPerformanceReheat
                        };
                        MidPerformanceValidation.AddValidationResults(reheatValidation);
                    }
                    else if (BypassSelectErrors)
                    {
                        var reheatValidation = new ValidationResult
                        {
                            Message = $"Reheat validation failed, split is not on whitelist. Internal user bypass enabled.",
                            OperatingMode = OperatingMode,
                            Status = ValidationEnum.Warn,
                            Title = "Reheat Validation",
                            ValidationType = ValidationType.PostPerformanceReheat
                        };
                        MidPerformanceValidation.AddValidationResults(reheatValidation);
                    }
                    else
                    {
                        // Without whitelist or bypass, a Fail is recorded and followed by the
                        // detailed reheat results.
                        var reheatValidation = new ValidationResult
                        {
                            Message = $"Reheat failed validation check. Please contact applications for support.",
                            OperatingMode = OperatingMode,
                            Status = ValidationEnum.Fail,
                            Title = "Reheat Validation",
                            ValidationType = ValidationType.PostPerformanceReheat
                        };
                        MidPerformanceValidation.AddValidationResults(reheatValidation);
                        MidPerformanceValidation.AddValidationResults(reheatValidations);
                    }
                }
                else
                {
                    MidPerformanceValidation.AddValidationResults(reheatValidations);
                }
            }
        }

        private void CalculatePerformanceOff(UnitOperationMode operatingMode)
        {
            // With the package off, the indoor air leaves at its entering conditions; only the
            // relative pressure is changed below.
            AirStreamLeavingIndoorHeatExchanger = AirStreamEnteringIndoorHeatExchanger.CopyOf();

            // Air is still spread over the indoor coils so that each coil runs in Off mode with
            // current entering air and reports its air-side pressure drop.
            if (IsMassFlowSystemBalance)
            {
                RefrigerationHelper.DistributeAirFlow_MassFlow(IndoorHeatExchangers, AirStreamEnteringIndoorHeatExchanger);
            }
            else
            {
                RefrigerationHelper.DistributeAirFlow(IndoorHeatExchangers, AirStreamEnteringIndoorHeatExchanger);
            }

            foreach (var hx in IndoorHeatExchangers)
            {
                hx.CalculatePerformance(UnitOperationMode.Off);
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
            // The first coil's air-side drop still applies, because air passes through the coils
            // while the refrigeration is off.
            PressureDropAirSide_inwg = IndoorHeatExchangers[0].PressureDropAirSide_inwg;
            AirStreamLeavingIndoorHeatExchanger.RelativePressure = AirStreamEnteringIndoorHeatExchanger.RelativePressure - PressureDropAirSide_inwg;

            // Reheat is computed with the mode passed in, which is the requested mode from
            // CalculatePerformance or Off from the on-path's Error branch.
            RefrigerationHelper.CalculatedReheatPerformance(operatingMode, this);

            MidPerformanceValidation = new ValidationGroup();
        }

        /// <summary>
        /// Returns true only when the unit has injection, is in one of the two heat-pump modes, and
        /// the highest compressor post-performance result is exactly Fail; an Error result gives
        /// false.
        /// </summary>
        private bool SwitchFromVaporInjection()
        {
            if (Fs.UnitOptions.Has_CompressorInjection)
            {
                if (OperatingMode == UnitOperationMode.HeatingHeatPump
                    || OperatingMode == UnitOperationMode.HeatingHeatPumpWithNelsonHoodDefrost)
                {
                    var validationVap = new ValidationGroup();
                    validationVap.AddValidationResults(ValidationService.RunCompressorPostPerformanceValidation(Fs, Dao, Compressors));

                    if (validationVap.HighestValidationResult == ValidationEnum.Fail)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        #endregion
    }
}
