/*
 * Models a water-cooled direct-expansion refrigeration package whose indoor air coils, outdoor
 * water heat exchangers and compressors are solved together for one operating mode.
 * CalculatePerformance records the mode and then takes one of two paths. If the package is active
 * in that mode, it balances the refrigerant loop through RefrigerationHelper and aggregates the
 * coil results. Otherwise it copies the entering air and water to the leaving side with zero
 * capacity. Both paths hand the package to DxReheat and then subtract the reheat air-side pressure
 * drop from the leaving air. The staging methods walk StagingManual one step at a time using
 * StageNumberOperating as the lookup key, so that number must match a step before staging is
 * called.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Fluid;
using FluidStreamPoint = QUANOTO.Platform.Calculation.Fluid.FluidStreamPoint;
using QUANOTO.Platform.Psychrometric;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// During staging, compressors are found by the SystemId on their entering state, and indoor
    /// coil circuits are grouped by system id when capacities are totalled.
    /// </summary>
    internal sealed class DxPackageWc : IRefrigerationPackageAirToWater
    {
        #region declarations internal       
        internal readonly PerformanceConfiguration Config;
        internal readonly QUANOTO.Platform.DataAccess.PerformanceDAO Dao;
        internal readonly FeatureString Fs1;        
        internal readonly FeatureString Fs2;        
        /// <summary>
        /// Read after DxReheat.EstimateReheatPerformance has run on this package; when it is null,
        /// its air-side pressure drop counts as zero.
        /// </summary>
        internal DxReheat Reheat;
        internal readonly BalanceEngineType BalanceEngineType;
        /// <summary>
        /// Set only in the constructor, from whether a second feature string was supplied.
        /// </summary>
        internal readonly bool IsSplit;
        #endregion

        #region properties private
        /// <summary>
        /// With this default, IsComponentActive is true for a cooling calculation until the setter
        /// assigns other modes.
        /// </summary>
        private UnitOperationMode activeModesOfOperation = UnitOperationMode.Cooling;
        #endregion

        #region properties interface        
        public UnitOperationMode ActiveModesOfOperation
        {
            get
            {
                return activeModesOfOperation;
            }
            // Also pushes the same value to every indoor heat exchanger, outdoor heat exchanger
            // and compressor already in the lists; items added afterwards keep their own setting.
            set
            {
                activeModesOfOperation = value;
                this.IndoorHeatExchangers.ForEach(hx => hx.ActiveModesOfOperation = value);
                this.OutdoorHeatExchangers.ForEach(hx => hx.ActiveModesOfOperation = value);
                this.Compressors.ForEach(c => c.ActiveModesOfOperation = value);
            }
        }
        public UnitOperationMode OperatingMode { get; private set; } = UnitOperationMode.Cooling;
        /// <summary>
        /// True when the mode being calculated is among the flags in ActiveModesOfOperation, which
        /// is why CalculatePerformance stores OperatingMode before reading this.
        /// </summary>
        public bool IsComponentActive { get { return this.ActiveModesOfOperation.HasFlag(this.OperatingMode); } }
        /// <summary>
        /// The current position in StagingManual; the staging methods change it by one and look up
        /// the step whose StageNumberOperating equals it.
        /// </summary>
        public int StageNumberOperating { get; internal set; }
        public RefrigerationStagingManual StagingManual { get; set; }
        /// <summary>
        /// Replaced on each active calculation by the record the balance routine returns; an off
        /// calculation leaves the previous list in place.
        /// </summary>
        public List<RefrigerationPackageAirToWaterIterationOutput> RefrigerationPackageIterations { get; set; }

        // IComponentOneAirStream
        AirStreamPoint IComponentOneAirStream.AirStreamEntering { get { return this.AirStreamEnteringIndoorHeatExchanger; } set { this.AirStreamEnteringIndoorHeatExchanger = value; } }
        /// <summary>
        /// Through the one-air-stream interface the leaving air is read-only, while the entering
        /// setter writes the indoor coil's entering stream.
        /// </summary>
        AirStreamPoint IComponentOneAirStream.AirStreamLeaving { get { return this.AirStreamLeavingIndoorHeatExchanger; } }
        public AirStreamPoint AirStreamEnteringIndoorHeatExchanger { get; set; }
        public AirStreamPoint AirStreamLeavingIndoorHeatExchanger { get; set; }
        internal PsychrometricPoint OutsideAirPoint { get; set; }
        public FluidStreamPoint FluidStreamEnteringOutdoorHeatExchanger { get; set; }
        public FluidStreamPoint FluidStreamLeavingOutdoorHeatExhanger { get; set; }        
        public double PressureDropAirSide_inwg { get; set; }
        public double PressureDropWaterSide_psi { get; set; }
        public double PressureDropWaterSide_ft { get; set; }

        /// <summary>
        /// NaN until the first calculation, then the summed indoor coil total before reheat is
        /// estimated, or zero when the package is off.
        /// </summary>
        public double IndoorRefrigerantCapacity_btuHOUR { get; private set; } = double.NaN;
        public double IndoorCapacityLatent_btuHOUR { get; set; }
        public double IndoorCapacitySensible_btuHOUR { get; set; }
        public double IndoorCapacityTotal_btuHOUR { get; set; }     
        public double OutdoorCapacityLatent_btuHOUR { get; set; }
        public double OutdoorCapacitySensible_btuHOUR { get; set; }
        public double OutdoorCapacityTotal_btuHOUR { get; set; }

        /// <summary>
        /// Per-system indoor capacities, rebuilt on each active calculation in ascending system id
        /// order; an off calculation leaves them unchanged.
        /// </summary>
        public List<double> IndoorCircuitCapacitiesLatent_btuHOUR { get; private set; } = new List<double>();
        public List<double> IndoorCircuitCapacitiesSensible_btuHOUR { get; private set; } = new List<double>();
        public List<double> IndoorCircuitCapacitiesTotal_btuHOUR { get; private set; } = new List<double>();

        public bool HasHotGasReheat { get; set; }
        public bool HasModulatingHotGasReheat { get; set; }
        public bool SizeAuxHeatUsingReheat { get; set; }
        public double? TargetIndoorCoilLeavingDryBulb { get; set; }

        public double MaximumOperatingPressure_psig { get; set; }
        public double HeadPressureSetPoint { get; set; }
        public double HeadPressureDeadBand { get; set; }
        public double SuctionLineLoss_dF { get; set; }
        public double DischargeLineLoss_dF { get; set; }

        public List<IHeatExchangerAirToRefrigerant> IndoorHeatExchangers { get; set; }
        public List<IHeatExchangerWaterToRefrigerant> OutdoorHeatExchangers { get; set; }
        public List<Compressor> Compressors { get; set; }
        #endregion

        #region fields
        /// <summary>
        /// Starts at -1, but the constructor always overwrites it with the systems argument.
        /// </summary>
        internal readonly int SystemQuantity = -1;
        #endregion

        #region constructor
        /// <summary>
        /// The component lists start empty and must be filled before any calculation or staging,
        /// since the calculations read the first heat exchanger of each list.
        /// </summary>
        public DxPackageWc(PerformanceConfiguration config, FeatureString fs1, FeatureString fs2, QUANOTO.Platform.DataAccess.PerformanceDAO dao, int systems)
        {
            this.Config = config;
            this.Fs1 = fs1;
            this.Fs2 = fs2;
            this.Dao = dao;
            // systems is used only as the initial list capacity, so a negative value makes the
            // List constructor throw ArgumentOutOfRangeException.
            this.IndoorHeatExchangers = new List<IHeatExchangerAirToRefrigerant>(systems);
            this.OutdoorHeatExchangers = new List<IHeatExchangerWaterToRefrigerant>(systems);
            this.Compressors = new List<Compressor>(systems);
              
            this.SystemQuantity = systems;
            // The balance always uses the Newton engine; nothing else assigns this readonly field.
            this.BalanceEngineType = BalanceEngineType.Newton;
            this.IsSplit = this.Fs2 != null;
        }
        #endregion

        #region methods 
        /// <summary>
        /// Returns an empty list without reading its arguments, so pre-performance validation
        /// reports nothing for this package.
        /// </summary>
        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, QUANOTO.Platform.DataAccess.PerformanceDAO dao)
        {
            return new List<ValidationResult>();
        }
        /// <summary>
        /// Validation reads this package's results, which is why CalculatePerformanceOn calls it
        /// only after every capacity and leaving stream is set.
        /// </summary>
        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, QUANOTO.Platform.DataAccess.PerformanceDAO dao)
        {
            return ValidationService.PostComponentPerformanceValidateRefrigerationPackageAirToWater(this, fs, dao);
        }
        public void CalculatePerformance(UnitOperationMode operatingMode)
        {
            this.OperatingMode = operatingMode;

            if (IsComponentActive)
            {
                this.CalculatePerformanceOn(operatingMode);
            }
            else
            {
                this.CalculatePerformanceOff(operatingMode);
            }
        }
        /// <summary>
        /// Moves one step down by applying the compressor changes recorded on the step being left,
        /// then decrementing StageNumberOperating. Example: at stage 3 with minimum 1, step 3's
        /// increments are applied and the stage becomes 2.
        /// </summary>
        public void StageDownRefrigerationPackage()
        {
            // Single throws if no step, or more than one step, carries the current number; this
            // lookup runs before the minimum check.
            RefrigerationStagingStep currentStepInfo = this.StagingManual.Single(s => s.StageNumberOperating == this.StageNumberOperating);

            // At the minimum nothing changes and StageNumberOperating keeps its value when the
            // exception escapes.
            if (this.StageNumberOperating == this.StagingManual.StageNumberMinimum) throw new NotImplementedException("Cannot stage down DX package (package is already at minimum stage).");

            if (currentStepInfo.RefrigerationSystemsToStage.Count > 0)
            {
                // Here directions apply as written: Unstage lowers and Stage raises the matched
                // compressor. StageUpRefrigerationPackage applies the same step's entries
                // inverted.
                foreach (var stagingIncrement in currentStepInfo.RefrigerationSystemsToStage)
                {
                    if (stagingIncrement.StagingDirection == CompressorStagingDirection.Unstage)
                    {
                        // Changes only the compressor whose entering SystemId matches; a system id
                        // must occur on exactly one compressor or Single throws.
                        if (stagingIncrement.TargetCompressor == TargetCompressor.Compressor)
                        {
                            this.Compressors
                                .Single(c => c.Entering.SystemId == stagingIncrement.SystemId)
                                .StageDownCompressor();
                        }
                        else if (stagingIncrement.TargetCompressor == TargetCompressor.Compressor1)
                        {
                            // For Compressor1 and Compressor2 targets, the matched compressor must
                            // be a CompressorTandem, and both the tandem and the named member are
                            // stepped in the same direction.
                            var compressorResult = this.Compressors
                                .Single(c => c.Entering.SystemId == stagingIncrement.SystemId);

                            compressorResult.StageDownCompressor();
                            (compressorResult as CompressorTandem).Compressor1.StageDownCompressor();
                        }
                        else if (stagingIncrement.TargetCompressor == TargetCompressor.Compressor2)
                        {
                            var compressorResult = this.Compressors
                                .Single(c => c.Entering.SystemId == stagingIncrement.SystemId);

                            compressorResult.StageDownCompressor();
                            (compressorResult as CompressorTandem).Compressor2.StageDownCompressor();
                        }
                    }
                    else if (stagingIncrement.StagingDirection == CompressorStagingDirection.Stage)
                    {
                        // Mirrors the Unstage branch, calling StageUpCompressor on the same
                        // targets.
                        if (stagingIncrement.TargetCompressor == TargetCompressor.Compressor)
                        {
                            this.Compressors
                                .Single(c => c.Entering.SystemId == stagingIncrement.SystemId)
                                .StageUpCompressor();
                        }
                        else if (stagingIncrement.TargetCompressor == TargetCompressor.Compressor1)
                        {
                            var currentCompressorState = this.Compressors
                                .Single(c => c.Entering.SystemId == stagingIncrement.SystemId);

                            currentCompressorState.StageUpCompressor();
                            (currentCompressorState as CompressorTandem).Compressor1.StageUpCompressor();
                        }
                        else if (stagingIncrement.TargetCompressor == TargetCompressor.Compressor2)
                        {
                            var currentCompressorState = this.Compressors
                                .Single(c => c.Entering.SystemId == stagingIncrement.SystemId);

                            currentCompressorState.StageUpCompressor();
                            (currentCompressorState as CompressorTandem).Compressor2.StageUpCompressor();
                        }
                    }
                }
            }

            // Runs only after every increment succeeded; if a compressor call throws, the stage
            // number is unchanged while compressors handled earlier in the loop have already
            // changed.
            this.StageNumberOperating--;
        }
        /// <summary>
        /// Moves one step up by incrementing StageNumberOperating first, then applying the entered
        /// step's increments with reversed directions, so one recorded step serves both directions.
        /// Example: from stage 2 with maximum 4, the stage becomes 3, and step 3's Unstage entries
        /// raise their compressors.
        /// </summary>
        public void StageUpRefrigerationPackage()
        {
            if (this.StageNumberOperating >= this.StagingManual.StageNumberMaximum) throw new NotImplementedException("Cannot stage up DX package (package is already at maximum stage).");
            // Incremented before the lookup and the next check, so if either throws, the stage
            // number stays raised.
            this.StageNumberOperating++;

            RefrigerationStagingStep currentStepInfo = this.StagingManual.Single(s => s.StageNumberOperating == this.StageNumberOperating);

            // After the increment, this equals the minimum only when the package started one step
            // below it, and that case throws.
            if (this.StageNumberOperating == this.StagingManual.StageNumberMinimum) throw new NotImplementedException("Cannot stage up DX package (package is already at maximum stage).");

            if (currentStepInfo.RefrigerationSystemsToStage.Count > 0)
            {
                foreach (RefrigerationSystemStagingIncrement stagingIncrement in currentStepInfo.RefrigerationSystemsToStage)
                {
                    // Unstage entries call StageUpCompressor and Stage entries call
                    // StageDownCompressor, the reverse of StageDownRefrigerationPackage, which
                    // applies these same entries when leaving this step downward.
                    if (stagingIncrement.StagingDirection == CompressorStagingDirection.Unstage)
                    {
                        if (stagingIncrement.TargetCompressor == TargetCompressor.Compressor)
                        {
                            this.Compressors
                                .Single(c => c.Entering.SystemId == stagingIncrement.SystemId)
                                .StageUpCompressor();
                        }
                        else if (stagingIncrement.TargetCompressor == TargetCompressor.Compressor1)
                        {
                            var compressorResult = this.Compressors
                                .Single(c => c.Entering.SystemId == stagingIncrement.SystemId);

                            compressorResult.StageUpCompressor();
                            (compressorResult as CompressorTandem).Compressor1.StageUpCompressor();
                        }
                        else if (stagingIncrement.TargetCompressor == TargetCompressor.Compressor2)
                        {
                            var compressorResult = this.Compressors
                                .Single(c => c.Entering.SystemId == stagingIncrement.SystemId);

                            compressorResult.StageUpCompressor();
                            (compressorResult as CompressorTandem).Compressor2.StageUpCompressor();
                        }
                    }
                    else if (stagingIncrement.StagingDirection == CompressorStagingDirection.Stage)
                    {
                        if (stagingIncrement.TargetCompressor == TargetCompressor.Compressor)
                        {
                            this.Compressors
                                .Single(c => c.Entering.SystemId == stagingIncrement.SystemId)
                                .StageDownCompressor();
                        }
                        else if (stagingIncrement.TargetCompressor == TargetCompressor.Compressor1)
                        {
                            var compressorResult = this.Compressors
                                .Single(c => c.Entering.SystemId == stagingIncrement.SystemId);

                            compressorResult.StageDownCompressor();
                            (compressorResult as CompressorTandem).Compressor1.StageDownCompressor();
                        }
                        else if (stagingIncrement.TargetCompressor == TargetCompressor.Compressor2)
                        {
                            var compressorResult = this.Compressors
                                .Single(c => c.Entering.SystemId == stagingIncrement.SystemId);

                            compressorResult.StageDownCompressor();
                            (compressorResult as CompressorTandem).Compressor2.StageDownCompressor();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Estimates refrigerant mass-flow and discharge-pressure bounds from the entering air and
        /// water, then splits both entering streams among the heat exchangers. It then builds a
        /// first compressor guess and lets the balance routine solve all components together.
        /// Results are gathered from the heat exchangers, reheat is estimated, and the package is
        /// revalidated.
        /// </summary>
        private void CalculatePerformanceOn(UnitOperationMode operatingMode)
        {
            double refrigerantMassFlowRateLowerBound_lbmHr, refrigerantMassFlowRateUpperBound_lbmHr;
            double? dischargePressureLowerBound_psig, dischargePressureUpperBound_psig;
            // The discharge pressure bounds are nullable and are passed on to InitializeFirstGuess
            // exactly as the helper returns them.
            RefrigerationHelper.GetInitialCompressorValuesA2W(operatingMode, this.AirStreamEnteringIndoorHeatExchanger, this.FluidStreamEnteringOutdoorHeatExchanger, out refrigerantMassFlowRateLowerBound_lbmHr, out refrigerantMassFlowRateUpperBound_lbmHr, out dischargePressureLowerBound_psig, out dischargePressureUpperBound_psig);

            // The water and air splits run before the first guess and the balance.
            RefrigerationHelper.DistributeWaterFlow(this.OutdoorHeatExchangers, this.FluidStreamEnteringOutdoorHeatExchanger);
            RefrigerationHelper.DistributeEnteringAirflow(this.IndoorHeatExchangers, this.AirStreamEnteringIndoorHeatExchanger);

            // The line losses and pressure bounds form the starting compressor state that the
            // balance routine iterates from.
            var initialCompressorsInformation = RefrigerationHelper.InitializeFirstGuess(refrigerantMassFlowRateUpperBound_lbmHr, refrigerantMassFlowRateLowerBound_lbmHr, this.SuctionLineLoss_dF, this.DischargeLineLoss_dF, dischargePressureLowerBound_psig, dischargePressureUpperBound_psig, this.Compressors, 1, 1, 1, 500, -500 );

            // Passes TargetIndoorCoilLeavingDryBulb through; the iteration history returned is
            // kept on RefrigerationPackageIterations.
            this.RefrigerationPackageIterations = RefrigerationHelper.BalanceRefrigerationPackageSetLeavingAirTempA2W(operatingMode, this.IndoorHeatExchangers, this.OutdoorHeatExchangers, this.Compressors, initialCompressorsInformation, this.BalanceEngineType, TargetIndoorCoilLeavingDryBulb);

            this.AirStreamLeavingIndoorHeatExchanger = null;
            // The leaving air is rebuilt from null by adding each coil's leaving stream with the
            // AirStreamPoint addition operator, so the first addition starts from a null operand.
            this.IndoorHeatExchangers.ForEach(hx => this.AirStreamLeavingIndoorHeatExchanger += hx.AirStreamLeaving);
            // The leaving water is mixed pairwise in list order with MixTwoFluidStreamPoints,
            // starting from null.
            this.FluidStreamLeavingOutdoorHeatExhanger = null;
            foreach (IHeatExchangerWaterToRefrigerant hxResult in this.OutdoorHeatExchangers)
            {
                this.FluidStreamLeavingOutdoorHeatExhanger = FluidStreamPoint.MixTwoFluidStreamPoints(this.FluidStreamLeavingOutdoorHeatExhanger, hxResult.WaterLeaving);
            }
            // Pressure drops come from the first heat exchanger of each list, not a sum or
            // average, so both lists must be non-empty or indexing throws
            // ArgumentOutOfRangeException.
            this.PressureDropAirSide_inwg = IndoorHeatExchangers[0].PressureDropAirSide_inwg;
            this.PressureDropWaterSide_psi = OutdoorHeatExchangers[0].PressureDropWaterSide_psi;
            this.PressureDropWaterSide_ft = OutdoorHeatExchangers[0].PressureDropWaterSide_ft;

            // Example: entering at 0.5 inwg with a 0.3 inwg coil drop gives 0.2 inwg leaving,
            // before any reheat drop is removed below.
            this.AirStreamLeavingIndoorHeatExchanger.RelativePressure_inwg = this.AirStreamEnteringIndoorHeatExchanger.RelativePressure_inwg - this.PressureDropAirSide_inwg;

            this.IndoorCapacityLatent_btuHOUR = 0;
            this.IndoorCapacitySensible_btuHOUR = 0;
            this.IndoorCapacityTotal_btuHOUR = 0;

            // Keyed by system id, so circuits of one system spread over several coils add into one
            // entry. Example: system circuits of 10,000 and 12,000 btu/h on two coils yield
            // 22,000.
            Dictionary<RefrigerationSystemId, double> circuitCapacitiesTotal_btuHOUR = new Dictionary<RefrigerationSystemId, double>();
            Dictionary<RefrigerationSystemId, double> circuitCapacitiesSensible_btuHOUR = new Dictionary<RefrigerationSystemId, double>();
            Dictionary<RefrigerationSystemId, double> circuitCapacitiesLatent_btuHOUR = new Dictionary<RefrigerationSystemId, double>();

            foreach(IHeatExchangerAirToRefrigerant solutionHxResult in this.IndoorHeatExchangers)
            {
                foreach (RefrigerationCircuit circuit in solutionHxResult.RefrigerationCircuits)
                {
                    // Only the total dictionary is checked, but all three are written together, so
                    // their keys always match.
                    if (circuitCapacitiesTotal_btuHOUR.ContainsKey(circuit.SystemId))
                    {
                        circuitCapacitiesLatent_btuHOUR[circuit.SystemId] += circuit.CapacityLatent_btuHOUR;
                        circuitCapacitiesSensible_btuHOUR[circuit.SystemId] += circuit.CapacitySensible_btuHOUR;
                        circuitCapacitiesTotal_btuHOUR[circuit.SystemId] += circuit.CapacityTotal_btuHOUR;
                    }
                    else
                    {
                        circuitCapacitiesLatent_btuHOUR[circuit.SystemId] = circuit.CapacityLatent_btuHOUR;
                        circuitCapacitiesSensible_btuHOUR[circuit.SystemId] = circuit.CapacitySensible_btuHOUR;
                        circuitCapacitiesTotal_btuHOUR[circuit.SystemId] = circuit.CapacityTotal_btuHOUR;
                    }
                }

                this.IndoorCapacityLatent_btuHOUR += solutionHxResult.CapacityLatent_btuHOUR;
                this.IndoorCapacitySensible_btuHOUR += solutionHxResult.CapacitySensible_btuHOUR;
                this.IndoorCapacityTotal_btuHOUR += solutionHxResult.CapacityTotal_btuHOUR;
            }

            // Ordering by key makes list position follow system id order rather than the order in
            // which coils were visited.
            this.IndoorCircuitCapacitiesLatent_btuHOUR = circuitCapacitiesLatent_btuHOUR.OrderBy(i => i.Key).Select(i => i.Value).ToList();
            this.IndoorCircuitCapacitiesSensible_btuHOUR = circuitCapacitiesSensible_btuHOUR.OrderBy(i => i.Key).Select(i => i.Value).ToList();
            this.IndoorCircuitCapacitiesTotal_btuHOUR = circuitCapacitiesTotal_btuHOUR.OrderBy(i => i.Key).Select(i => i.Value).ToList();

            // Captured before reheat is estimated, so it holds the coil-only total.
            this.IndoorRefrigerantCapacity_btuHOUR = this.IndoorCapacityTotal_btuHOUR;

            // Reheat is estimated only after coil capacities and leaving air are set; this static
            // call receives the whole package.
            DxReheat.EstimateReheatPerformance(this, operatingMode);

            // The reheat drop comes off the leaving air after the coil drop. Example: 0.2 inwg
            // leaving with a 0.05 inwg reheat drop gives 0.15 inwg.
            this.AirStreamLeavingIndoorHeatExchanger.RelativePressure_inwg -= this.Reheat?.PressureDropAirSide_inwg ?? 0;

            this.OutdoorCapacityLatent_btuHOUR = 0;
            this.OutdoorCapacitySensible_btuHOUR = 0;
            this.OutdoorCapacityTotal_btuHOUR = 0;

            // Outdoor totals are summed from the water heat exchangers alone, with no reheat
            // contribution.
            foreach(IHeatExchangerWaterToRefrigerant solutionHxResult in this.OutdoorHeatExchangers)
            {
                this.OutdoorCapacityLatent_btuHOUR += solutionHxResult.CapacityLatent_btuHOUR;
                this.OutdoorCapacitySensible_btuHOUR += solutionHxResult.CapacitySensible_btuHOUR;
                this.OutdoorCapacityTotal_btuHOUR += solutionHxResult.CapacityTotal_btuHOUR;
            }

            //post component performance validation happens here as we have the final results with the component in its active state
            ValidationGroup vg = new ValidationGroup(this.RunPostComponentPerformanceValidation(this.Fs1, this.Dao));
            // Validation runs only on active results and uses Fs1.
            if(vg.HighestValidationResult == ValidationEnum.Invalid)
            {
                // Invalid results fall back to the off state, recomputed for cooling whatever mode
                // was requested. OperatingMode keeps the requested value, and
                // RefrigerationPackageIterations and the circuit lists keep the values from the
                // rejected balance.
                CalculatePerformanceOff(UnitOperationMode.Cooling);
            }
        }
        /// <summary>
        /// Off state: leaving air and water start from what entered, and all capacities are zero.
        /// Only the indoor coils are recalculated, and the air-side pressure drop is then read from
        /// the first coil and combined with reheat.
        /// </summary>
        private void CalculatePerformanceOff(UnitOperationMode operatingMode)
        {
            // The water-side pressure drops are not updated on this path, so they keep whatever
            // values were set earlier.
            this.AirStreamLeavingIndoorHeatExchanger = new AirStreamPoint(this.AirStreamEnteringIndoorHeatExchanger);
            this.FluidStreamLeavingOutdoorHeatExhanger = this.FluidStreamEnteringOutdoorHeatExchanger.CopyOf();

            // Only airflow is split here; outdoor heat exchangers and compressors are not
            // calculated in the off state.
            RefrigerationHelper.DistributeEnteringAirflow(this.IndoorHeatExchangers, this.AirStreamEnteringIndoorHeatExchanger);

            foreach(IHeatExchangerAirToRefrigerant hx in this.IndoorHeatExchangers)
            {
                hx.CalculatePerformance(operatingMode);
            }

            this.IndoorCapacityLatent_btuHOUR = 0;
            this.IndoorCapacitySensible_btuHOUR = 0;
            this.IndoorCapacityTotal_btuHOUR = 0;
            // Zero here, unlike the NaN default, marks a calculated off state.
            this.IndoorRefrigerantCapacity_btuHOUR = 0;

            this.OutdoorCapacityLatent_btuHOUR = 0;
            this.OutdoorCapacitySensible_btuHOUR = 0;
            this.OutdoorCapacityTotal_btuHOUR = 0;

            // Reheat is still estimated with the package off, starting from the leaving air copied
            // above.
            DxReheat.EstimateReheatPerformance(this, operatingMode);

            this.PressureDropAirSide_inwg = IndoorHeatExchangers[0].PressureDropAirSide_inwg;

            this.AirStreamLeavingIndoorHeatExchanger.RelativePressure_inwg = this.AirStreamEnteringIndoorHeatExchanger.RelativePressure_inwg - this.PressureDropAirSide_inwg;
            // Same two-step subtraction as the active path: entering 0.5 inwg with drops of 0.3
            // and 0.05 leaves 0.15 inwg.
            this.AirStreamLeavingIndoorHeatExchanger.RelativePressure_inwg -= this.Reheat?.PressureDropAirSide_inwg ?? 0;
        }
        #endregion
    }
}
