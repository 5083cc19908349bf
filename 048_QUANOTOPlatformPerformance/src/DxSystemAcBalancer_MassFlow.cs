/*
 * Drives one refrigeration system of a package to a balanced state. It runs a DxSystemAc model
 * again and again, moving its SCT and SET values until condenser subcooling and evaporator
 * superheat both fall inside target bands. Initialize picks starting values and targets from the
 * operating mode and the package's balance points. Balance then makes outer passes, each with up
 * to three condenser runs followed by up to three evaporator runs; every run goes through
 * RunSystem and UpdateResults, which score the result and append an iteration record.
 * ForceReBalanceWithinEnvelope continues from that state with looser targets and also demands the
 * compressor envelope check. Both entry points share one iteration counter and end in CreateOutput
 * or an exception carrying the iteration records.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Fluid;
using QUANOTO.Platform.Psychrometric;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// IterationCount is never reset, so Balance and ForceReBalanceWithinEnvelope on the same
    /// instance draw on one shared run budget.
    /// </summary>
    internal sealed class DxSystemAcBalancer_MassFlow
    {
        #region Constructors

        internal DxSystemAcBalancer_MassFlow(UnitOperationMode mode, RefrigerationSystemId id, DxPackageAc package)
        {
            Mode = mode;
            SystemId = id;
            System = new DxSystemAc(mode, id, package);
            // SingleOrDefault yields null when the package has no balance point for this system,
            // and Initialize then keeps the default targets; more than one match throws
            // InvalidOperationException.
            SystemBalance = package.SystemBalancePoints.SingleOrDefault(p => p.SystemId == id);
        }

        #endregion Constructors




        #region Properties

        internal readonly RefrigerationSystemId SystemId;
        internal readonly UnitOperationMode Mode;
        internal readonly DxSystemAc System;
        /// <summary>
        /// Both initial guesses stay NaN until Initialize sets them from the mode and air
        /// conditions.
        /// </summary>
        internal double InitialGuessSCT_F { get; private set; } = double.NaN;
        internal double InitialGuessSET_F { get; private set; } = double.NaN;
        /// <summary>
        /// The discharge line loss is only copied into BalanceResult and is not used in any
        /// calculation here.
        /// </summary>
        internal double LineLossDischarge_dF { get; private set; } = 2.0;
        /// <summary>
        /// The suction line loss converts between suction and evaporator superheat: it is
        /// subtracted from balance-point targets, from the minimum superheat, and added back for
        /// the compressor suction superheat.
        /// </summary>
        internal double LineLossSuction_dF { get; private set; } = 1.5;
        internal double LastSCT_F { get; private set; } = double.NaN;
        internal double LastSET_F { get; private set; } = double.NaN;
        /// <summary>
        /// Valid condenser subcooling runs from this target up to the target plus
        /// ToleranceCondenserSubcooling_dF, 10 to 13 F with the defaults.
        /// </summary>
        internal double TargetCondenserSubcooling_dF { get; private set; } = 10.0;
        internal double ToleranceCondenserSubcooling_dF { get; private set; } = 3.0;
        /// <summary>
        /// Set only by ForceReBalanceWithinEnvelope and never cleared, so from then on
        /// UpdateResults also requires the compressor envelope for convergence.
        /// </summary>
        private bool IsReBalance;
        /// <summary>
        /// These flags are rewritten after every run by UpdateResults, and the converge loops and
        /// Balance read them to decide whether to keep running.
        /// </summary>
        private bool IsEvaporatorConverged;
        private bool IsCondenserConverged;
        private bool IsConverged;
        /// <summary>
        /// Setting the evaporator target also pushes target plus suction line loss to the model, so
        /// a value of 10 sends 11.5 to System.TargetSuctionSuperheat_dF.
        /// </summary>
        internal double TargetEvaporatorSuperheat_dF { 
            get { return m_target_evaporator_superheat; }
            private set
            {
                m_target_evaporator_superheat = value;
                System.TargetSuctionSuperheat_dF = m_target_evaporator_superheat + LineLossSuction_dF;
            }
        }
        private double m_target_evaporator_superheat = 10d;
        internal double ToleranceEvaporatorSH_dF { get; private set; } = 6.0;
        private bool ConvergingCondenser => !ConvergingEvaporator;
        /// <summary>
        /// Records which side the current run is adjusting: ConvergeEvaporator sets it true and
        /// ConvergeCondenser sets it false.
        /// </summary>
        private bool ConvergingEvaporator;
        private readonly SystemBalance SystemBalance;
        internal AirStreamPoint OutsideAir => System.OutsideAir;
        internal AirStreamPoint MixedAir => System.MixedAir;
        /// <summary>
        /// SCT and SET are stored on the model itself, so writing them here changes the inputs of
        /// the next System.Run.
        /// </summary>
        internal double SCT_F { get => System.SCT_F; private set => System.SCT_F = value; }
        internal double SET_F { get => System.SET_F; private set => System.SET_F = value; }
        /// <summary>
        /// Counts model runs, not outer passes; RunSystem is the only place that increments it.
        /// </summary>
        private int IterationCount = 0;
        private const int MaxIterations = 40;
        #endregion Properties


        #region Fields

        internal List<RefrigerationBalanceIterationOutput> Iterations;
        internal RefrigerationBalanceIterationOutput LastIteration;
        internal RefrigerationCircuitIterationInformation BalanceResult;
        /// <summary>
        /// Divides each convergence error before it is applied to SCT or SET, so a larger Step
        /// gives smaller, damped moves; Balance grows it by 0.25 per pass and a rebalance sets it
        /// to 3.
        /// </summary>
        private double Step = 1.75;

        #endregion Fields

        #region Methods


        /// <summary>
        /// Must run before any model run, because it creates Iterations and BalanceResult, which
        /// UpdateResults and the update methods write into.
        /// </summary>
        private void Initialize()
        {
            double target_SH_dF = TargetEvaporatorSuperheat_dF;
            double target_SC_dF = TargetCondenserSubcooling_dF;

            switch(Mode)
            {
                case UnitOperationMode.FrontSeat:
                    // With mixed-air wet bulb 67 F and outside dry bulb 95 F, SET starts at
                    // min(50, 62) = 50 F and SCT at 120 F.
                    InitialGuessSET_F = Math.Min(50.0, MixedAir.WetBulb_F - 5);
                    InitialGuessSCT_F = OutsideAir.DryBulb_F + 25;

                    if (SystemBalance is not null)
                    {
                        // Balance-point superheat is a suction value, so the line loss is taken
                        // off before it becomes the evaporator target.
                        target_SC_dF = SystemBalance.Cooling.CondenserSubcooling_dF;
                        target_SH_dF = SystemBalance.Cooling.SuctionSuperheat_dF - LineLossSuction_dF;
                    }
                    break;
                case UnitOperationMode.BackSeat:
                case UnitOperationMode.EconomizedHeat:
                case UnitOperationMode.HeatPumpTable:
                    // With mixed air at 70 F and outside air at 47 F, SCT starts at 107.5 F and
                    // SET at 39.5 F before any injection adjustment.
                    InitialGuessSCT_F = MixedAir.DryBulb_F + 37.5;
                    InitialGuessSET_F = OutsideAir.DryBulb_F - 7.5;

                    if (System.HasEvi)
                    {
                        // Wet injection below 5 F outside lowers both guesses by 2 and 6 F; any
                        // other active injection raises SCT by 8 F and lowers SET by 8 F.
                        if (System.IsWetInjectionOn && OutsideAir.DryBulb_F < 5)
                        {
                            InitialGuessSCT_F -= 2;
                            InitialGuessSET_F -= 6;
                        }
                        else if ((System.IsWetInjectionOn || System.IsVaporInjectionOn))
                        {
                            InitialGuessSCT_F += 8;
                            InitialGuessSET_F -= 8;
                        }
                    }

                    if(SystemBalance is not null)
                    {
                        // Targets are taken from the first block that matches, in this order:
                        // vapor injection, wet injection, then plain heating; if none applies, the
                        // defaults of 10 F stay.
                        if(System.IsVaporInjectionOn && SystemBalance.VaporInjection is not null)
                        {
                            target_SC_dF = SystemBalance.VaporInjection.CondenserSubcooling_dF;
                            target_SH_dF = SystemBalance.VaporInjection.SuctionSuperheat_dF - LineLossSuction_dF;
                        }
                        else if(System.IsWetInjectionOn && SystemBalance.WetInjection is not null)
                        {
                            target_SC_dF = SystemBalance.WetInjection.CondenserSubcooling_dF;
                            target_SH_dF = SystemBalance.WetInjection.SuctionSuperheat_dF - LineLossSuction_dF;
                        }
                        else if (SystemBalance.Heating is not null)
                        {
                            target_SC_dF = SystemBalance.Heating.CondenserSubcooling_dF;
                            target_SH_dF = SystemBalance.Heating.SuctionSuperheat_dF - LineLossSuction_dF;
                        }
                    }
                    break;
                default:
                    // Any mode outside cooling and the three heating modes stops here, before the
                    // model is touched.
                    throw new NotImplementedException($"Received unhandled/invalid {nameof(UnitOperationMode)} ({Mode}).");
            }

            TargetCondenserSubcooling_dF = target_SC_dF;
            // The evaporator target is applied through its setter, so the model's suction
            // superheat target is updated here as well.
            TargetEvaporatorSuperheat_dF = target_SH_dF;
            SCT_F = InitialGuessSCT_F;
            SET_F = InitialGuessSET_F;
            // Iterations is replaced with a new list, so records from an earlier Balance on this
            // instance are not kept in the next output.
            Iterations = new List<RefrigerationBalanceIterationOutput>();
            BalanceResult = new RefrigerationCircuitIterationInformation(SystemId);
        }

        internal RefrigerationPackageAirToAirIterationOutput Balance()
        {
            // The first run scores the initial guesses, and the loop starts only if that first run
            // is not already inside both bands.
            Initialize();
            RunSystem();

            int previousCount = 0;
            while (!IsConverged && IterationCount < MaxIterations)
            {
                // True when the run count passed n during the previous pass; one pass can add up
                // to six runs and so may cross two thresholds at once.
                bool Reached(int n) => previousCount < n && IterationCount >= n;

                // As the run count reaches 20, 25, 30 and 35 the subcooling target drops by 2 F, never below 1 F.
                // For example, 10 becomes 8, 6, 4 and then 2.
                foreach (int threshold in new[] { 20, 25, 30, 35 }.Where(Reached))
                {
                    TargetCondenserSubcooling_dF = Math.Max(1.0, TargetCondenserSubcooling_dF - 2);
                }
                // After about 25 runs both tolerances widen by 1.5 F, so the superheat band grows
                // from 6 to 7.5 F and the subcooling band from 3 to 4.5 F.
                if (Reached(25))
                {
                    ToleranceEvaporatorSH_dF += 1.5;
                    ToleranceCondenserSubcooling_dF += 1.5;
                }
                previousCount = IterationCount;

                // The condenser is worked first in each pass, and each side skips its runs if its
                // own band is already met.
                ConvergeCondenser();
                ConvergeEvaporator();
                // Growing Step makes later corrections smaller, so the search settles instead of
                // swinging around the band.
                Step += 0.25;
            }

            // The exception carries every iteration record so far, so a caller can inspect how the
            // search moved.
            if (!IsConverged && IterationCount >= MaxIterations)
            {
                // Build an exception that captures the balancing information.
                var exception = new ExceedsIterationLimitsException("The refrigeration system was unable to balance in the allowed number of iterations.")
                {
                    BalanceIterations = Iterations
                };
                exception.OperatingMode = this.Mode;
                throw exception;
            }
            // Connections are refreshed only after convergence, so the output reflects the
            // balanced state.
            System.UpdateRefrigerantConnections();
            return CreateOutput();
        }

        /// <summary>
        /// Must follow Balance, which creates Iterations and BalanceResult. If the shared run count
        /// has already reached 40, no run is made and the exception is thrown at once.
        /// </summary>
        internal RefrigerationPackageAirToAirIterationOutput ForceReBalanceWithinEnvelope()
        {
            // A fixed Step of 3 keeps each correction at a third of the error, smaller than the
            // early moves in Balance.
            Step = 3;
            IsReBalance = true;
            // Flags are cleared so that at least one condenser run and one evaporator run take
            // place under the new rules.
            IsEvaporatorConverged = false;
            IsCondenserConverged = false;
            IsConverged = false;

            // Moving SCT down and SET up by 1.5 F narrows the gap between them before the first
            // new run.
            SCT_F -= 1.5;
            SET_F += 1.5;

            ToleranceCondenserSubcooling_dF += 1;
            ToleranceEvaporatorSH_dF += 1;

            while (!IsConverged && IterationCount < MaxIterations)
            {
                // Each pass shrinks both targets by 15 percent, with floors of 1 F subcooling and
                // 5 F superheat; for example 10 becomes 8.5, then 7.2. The first correction still
                // uses errors scored against the previous targets.
                TargetCondenserSubcooling_dF = Math.Max(1, TargetCondenserSubcooling_dF * 0.85);
                TargetEvaporatorSuperheat_dF = Math.Max(5, TargetEvaporatorSuperheat_dF * 0.85);

                ConvergeCondenser();
                ConvergeEvaporator();
            }

            if (!IsConverged && IterationCount >= MaxIterations)
            {
                // Build an exception that captures the balancing information.
                var exception = new ExceedsIterationLimitsException("The refrigeration system was unable to balance in the allowed number of iterations.")
                {
                    BalanceIterations = Iterations
                };
                exception.OperatingMode = Mode;
                throw exception;
            }
            System.UpdateRefrigerantConnections();
            return CreateOutput();
        }

        internal RefrigerationPackageAirToAirIterationOutput CreateOutput()
        {
            // Turns each heat exchanger into its output record through the shared helper, keeping
            // list order.
            List<HeatExchangerAirToRefrigerantOutput> CreateHxsOutput(List<IHeatExchangerAirToRefrigerant> hxs) => hxs.Select(hx => RefrigerationHelper.GetHeatExchangerAirToRefrigerantOutput(hx, 1)).ToList();

            var output = new RefrigerationPackageAirToAirIterationOutput
            {
                SystemId = SystemId,
                CompressorOutput = new(1) { System.Compressor.ConvertToOutput() },
                IndoorHeatExchangerOutput = CreateHxsOutput(System.IndoorHxs),
                OutdoorHeatExchangerOutput = CreateHxsOutput(System.OutdoorHxs),
                RefrigerationBalancingOutput = Iterations
            };
            return output;
        }

        private void RunSystem()
        {
            // The count is raised before the run, so the first record has LoopID 1.
            IterationCount++;
            System.Run();
            UpdateResults();
        }

        private void UpdateEvaporatorInputs()
        {
            // Evaporator error 6 F with Step 1.75 raises SET by about 3.43 F; too much superheat
            // means SET was too low, so the error is added.
            SET_F += BalanceResult.EvaporatorConvergence / Step;
            BalanceResult.SET_F = SET_F;
        }

        private void UpdateCondenserInputs()
        {
            // Condenser error 5.5 F with Step 1.75 lowers SCT by about 3.14 F; too much subcooling
            // calls for a lower SCT, so the error is subtracted.
            SCT_F -= BalanceResult.CondenserConvergence / Step;
            BalanceResult.SCT_F = SCT_F;
        }

        private void ConvergeCondenser()
        {
            // Allow for a max of 3 iterations trying to converge the condenser
            for (int j = 0; j < 3; j++)
            {
                // Up to three runs per call, stopping early once subcooling is inside its band or
                // the run count is past the limit.
                if (IsCondenserConverged || IterationCount > MaxIterations) { break; }

                ConvergingEvaporator = false;

                UpdateCondenserInputs();

                RunSystem();
            }
        }

        private void ConvergeEvaporator()
        {
            // Allow for a max of 3 iterations trying to converge the evaporator
            for (int j = 0; j < 3; j++)
            {
                // Mirrors ConvergeCondenser, but moves SET.
                if (IsEvaporatorConverged || IterationCount > MaxIterations) { break; }

                ConvergingEvaporator = true;

                UpdateEvaporatorInputs();

                RunSystem();
            }
        }

        /// <summary>
        /// The band is inclusive at both ends: with target 10 and tolerance 3, any value from 10 to
        /// 13 F passes.
        /// </summary>
        private bool IsCondenserSubcoolingValid(double condenserSC_dF)
        {
            bool isTooLow = condenserSC_dF < MinimumCondenserSC_dF;
            bool isTooHigh = condenserSC_dF > MaximumCondenserSC_dF;

            return !isTooLow && !isTooHigh;
        }

        private bool IsEvaporatorSuperheatValid(double evaporatorSH_dF)
        {
            bool isTooLow = evaporatorSH_dF < MinimumEvaporatorSH_dF;
            bool isTooHigh = evaporatorSH_dF > MaximumEvaporatorSH_dF;

            return !isTooLow && !isTooHigh;
        }

        /// <summary>
        /// With a 10 F target, a 1.5 F line loss and tolerance 6, valid superheat spans 8.5 to 14.5
        /// F.
        /// </summary>
        private double MinimumEvaporatorSH_dF => TargetEvaporatorSuperheat_dF - LineLossSuction_dF;
        private double MaximumEvaporatorSH_dF => MinimumEvaporatorSH_dF + ToleranceEvaporatorSH_dF;
        private double MinimumCondenserSC_dF => TargetCondenserSubcooling_dF;
        private double MaximumCondenserSC_dF => MinimumCondenserSC_dF + ToleranceCondenserSubcooling_dF;

        /// <summary>
        /// Scores the run that just finished, fills BalanceResult for the next SCT and SET update,
        /// sets the convergence flags and appends one iteration record.
        /// </summary>
        private void UpdateResults()
        {
            // Helper function
            double CalculateSuperheat_dF(FluidStreamPoint fluid) => (fluid.Temperature_F - fluid.TemperatureSaturation_F);
            // Helper function
            double CalculateSubcooling_dF(FluidStreamPoint fluid) => (fluid.TemperatureSaturation_F - fluid.Temperature_F);

            double compressor_power_btuHR = System.CompressorRefrigerantSidePower_btuHOUR;

            double evaporatorSH_dF = CalculateSuperheat_dF(System.EvaporatorOutlet);
            // The error is measured from 0.5 F above the band's lower edge, so corrections steer
            // the result just inside the band. For example, superheat 15 F against a lower edge of
            // 8.5 F gives 6 F.
            double minEvaporatorSH_dF = MinimumEvaporatorSH_dF + 0.5;
            double EvaporatorConvergence = evaporatorSH_dF - minEvaporatorSH_dF;

            double condenserSC_dF = CalculateSubcooling_dF(System.CondenserOutlet);
            double minCondenserSC_dF = MinimumCondenserSC_dF + 0.5;
            double CondenserConvergence = condenserSC_dF - minCondenserSC_dF;

            double expansionValveInletSC_dF = CalculateSubcooling_dF(System.ExpansionValveInlet);

            // Heat of rejection is evaporator capacity plus compressor refrigerant-side power.
            double total_heat_of_rejection_btuHR = System.CapacityEvaporator_btuHOUR + compressor_power_btuHR;
            // In FrontSeat the indoor coil is the evaporator; in every other mode the condenser
            // capacity is reported as indoor capacity.
            double indoor_capacity_btuHR = Mode == UnitOperationMode.FrontSeat ? System.CapacityEvaporator_btuHOUR : System.CapacityCondenser_btuHOUR;

            BalanceResult.SuctionLineLoss_dF = LineLossSuction_dF;
            BalanceResult.DischargeLineLoss_dF = LineLossDischarge_dF;
            BalanceResult.SCT_F = SCT_F;
            BalanceResult.SET_F = SET_F;

            BalanceResult.CondenserConvergence = CondenserConvergence;
            BalanceResult.CondenserConvergenceFraction = double.NaN;
            BalanceResult.CondenserCapacity_btuHOUR = System.CapacityCondenser_btuHOUR;
            BalanceResult.CondenserMassFlow_lbmHOUR = System.Compressor.MassFlow_lbmHOUR;
            BalanceResult.CondenserSubcooling_dF = condenserSC_dF;

            BalanceResult.EvaporatorConvergence = EvaporatorConvergence;
            BalanceResult.EvaporatorConvergenceFraction = double.NaN;
            BalanceResult.EvaporatorCapacity_btuHOUR = System.CapacityEvaporator_btuHOUR;
            BalanceResult.EvaporatorMassFlow_lbmHOUR = System.MassFlowEvaporator_lbmHOUR;
            BalanceResult.EvaporatorSuperheat_dF = evaporatorSH_dF;

            BalanceResult.SubcoolerCapacity_btuHOUR = System.CapacitySubcooler_btuHOUR;
            BalanceResult.SubcoolerMassFlow_lbmHOUR = System.MassFlowSubcooler_lbmHOUR;
            BalanceResult.SubcoolerSubcooling_dF = expansionValveInletSC_dF;

            BalanceResult.IndoorCapacity_btuHOUR = indoor_capacity_btuHR;

            // Both values are written twice: the private flags drive the loops, and the
            // BalanceResult copies go into the iteration record.
            IsEvaporatorConverged = BalanceResult.IsEvapConverged = IsEvaporatorSuperheatValid(evaporatorSH_dF);
            IsCondenserConverged = BalanceResult.IsCondConverged = IsCondenserSubcoolingValid(condenserSC_dF);

            IsConverged = BalanceResult.IsConverged = BalanceResult.IsEvapConverged && BalanceResult.IsCondConverged;

            BalanceResult.IsCompressorWithinEnvelope = System.IsCompressorWithinEnvelope();

            // During a rebalance the private flags also need the compressor inside its envelope,
            // while BalanceResult.IsConverged still reflects the bands alone.
            if (IsReBalance)
            {
                IsEvaporatorConverged = IsEvaporatorConverged && BalanceResult.IsCompressorWithinEnvelope;
                IsCondenserConverged = IsCondenserConverged && BalanceResult.IsCompressorWithinEnvelope;
                IsConverged = IsConverged && BalanceResult.IsCompressorWithinEnvelope;
            }

            var iterationOutput = new RefrigerationBalanceIterationOutput(this.SystemId)
            {
                LoopID = IterationCount,
                IsMassFlowBalance = true,
                SDT_F = System.Compressor.SaturatedDischargeTemp_F,
                SST_F = System.Compressor.SaturatedSuctionTemp_F,
                InitialGuessSET_F = this.InitialGuessSET_F,
                InitialGuessSCT_F = this.InitialGuessSCT_F,
                SCT_F = this.SCT_F,
                CondenserMassFlow = System.Compressor.MassFlow_lbmHOUR,
                CondenserCapacity = BalanceResult.CondenserCapacity_btuHOUR,
                CondenserSubcooling = condenserSC_dF,
                SubcoolerSaturationTemperature_F = System.SIT_F,
                SubcoolerMassFlow_lbmHOUR = BalanceResult.SubcoolerMassFlow_lbmHOUR,
                SubcoolerCapacity_btuHOUR = BalanceResult.SubcoolerCapacity_btuHOUR,
                SubcoolerSubcooling_dF = expansionValveInletSC_dF,
                SET_F = SET_F,
                EvaporatorMassFlow = System.MassFlowEvaporator_lbmHOUR,
                EvaporatorCapacity = System.CapacityEvaporator_btuHOUR,
                EvaporatorInletQuality = System.EvaporatorInlet.Quality_fraction,
                EvaporatorSuperheat = evaporatorSH_dF,
                EvaporatorConvergence = BalanceResult.EvaporatorConvergence,
                EvaporatorConvergenceFraction = double.NaN,
                CondenserConvergence = BalanceResult.CondenserConvergence,
                CondenserConvergenceFraction = double.NaN,
                CompressorCapacity = compressor_power_btuHR,
                CompressorDischargeSH_F = CalculateSuperheat_dF(System.CompressorDischarge),
                CompressorSuctionSuperheat = evaporatorSH_dF + LineLossSuction_dF,
                CompressorPower_W = System.Compressor.InputPower_W,
                CompressorPower_btuHOUR = compressor_power_btuHR,
                CompressorInletMassFlow = System.CompressorSuction.FlowRateMass_lbmHOUR,
                CompressorOutletMassFlow = System.CompressorDischarge.FlowRateMass_lbmHOUR,
                CompressorHeatOfRejection = total_heat_of_rejection_btuHR,
                TotalHeatOfRejection_btuHOUR = total_heat_of_rejection_btuHR,
                IndoorCapacity_btuHOUR = indoor_capacity_btuHR,
                IsConverged = BalanceResult.IsConverged,
                IsCompressorEnvelopeValid = BalanceResult.IsCompressorWithinEnvelope
            };

            // Solver details are copied only when the first evaporator is the fin-and-tube Edt
            // type; First then throws if that coil has no solver result for this system.
            if(System.Evaporators.First() is FinAndTubeRefrigerantHeatExchanger_Edt evaporator)
            {
                var solverResult = evaporator.SolverResults.First(r => r.SystemId == this.SystemId);
                iterationOutput.EvaporatorMassFlowPerTube_lbmHOUR = solverResult.MassFlowPerTube_lbmHOUR;
                iterationOutput.EvaporatorAverageFluidTwoPhaseHTC_btuHOURFT2R = solverResult.HeatTransferCoefficientAverageFluidTwoPhase_btuHOURFT2R;
                iterationOutput.EvaporatorAverageFluidLiquidHTC_btuHOURFT2R = solverResult.HeatTransferCoefficientAverageFluidLiquid_btuHOURFT2R;
                iterationOutput.EvaporatorAverageFluidVaporHTC_btuHOURFT2R = solverResult.HeatTransferCoefficientAverageFluidVapor_btuHOURFT2R;
                iterationOutput.EvaporatorAverageAirSideHTC_btuHOURFT2R = solverResult.HeatTransferCoefficientAverageAirSide_btuHOURFT2R;
            }
            if(System.Condensers.First() is FinAndTubeRefrigerantHeatExchanger_Edt condenser)
            {
                var solverResult = condenser.SolverResults.First(r => r.SystemId == this.SystemId);
                iterationOutput.CondenserMassFlowPerTube_lbmHOUR = solverResult.MassFlowPerTube_lbmHOUR;
                iterationOutput.CondenserAverageFluidTwoPhaseHTC_btuHOURFT2R = solverResult.HeatTransferCoefficientAverageFluidTwoPhase_btuHOURFT2R;
                iterationOutput.CondenserAverageFluidLiquidHTC_btuHOURFT2R = solverResult.HeatTransferCoefficientAverageFluidLiquid_btuHOURFT2R;
                iterationOutput.CondenserAverageFluidVaporHTC_btuHOURFT2R = solverResult.HeatTransferCoefficientAverageFluidVapor_btuHOURFT2R;
                iterationOutput.CondenserAverageAirSideHTC_btuHOURFT2R = solverResult.HeatTransferCoefficientAverageAirSide_btuHOURFT2R;
            }

            // LastSCT_F and LastSET_F hold the values this run used, since the next update has not
            // happened yet.
            LastSCT_F = SCT_F;
            LastSET_F = SET_F;
            LastIteration = iterationOutput;
            Iterations.Add(iterationOutput);
        }
        #endregion Methods
    }
}
