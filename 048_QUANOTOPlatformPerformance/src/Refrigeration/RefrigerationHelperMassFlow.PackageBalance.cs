/*
 * Drives refrigeration package balances toward a leaving-temperature setpoint by modulating
 * compressors, for air-to-water, air-to-air and water-to-air packages, plus an air-to-air balance
 * loop that repeats while a head pressure check asks for another pass. Each setpoint method first
 * balances at the current compressor fractions and returns that result unless the mixed indoor
 * leaving temperature can still be moved toward the setpoint by a modulating compressor. Otherwise
 * it balances again at zero fraction, gives both end points to a bounded-bisection SolverManager,
 * and keeps applying the next guessed fraction until the result is within 0.05 °F, the solver
 * stalls, or the pass limit is hit. Compressor fractions and heat exchanger leaving streams are
 * shared state: each balance reads the fractions set just before it, and the caller reads the
 * streams it leaves behind.
 */
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Calculation.Math;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Performance.Refrigeration
{
    internal partial class RefrigerationHelperMassFlow
    {

        /// <summary>
        /// Returns the outputs of the last balance run, so the compressors are left at the fraction
        /// that produced them.
        /// </summary>
        internal static List<RefrigerationPackageAirToWaterIterationOutput> BalanceRefrigerationPackageSetLeavingAirTempA2W(
            UnitOperationMode operatingMode,
            List<IHeatExchangerAirToRefrigerant> indoorHeatExchangers,
            List<IHeatExchangerWaterToRefrigerant> outdoorHeatExchangers,
            List<CompressorBase> compressors,
            List<RefrigerationCircuitIterationInformation> balancePoints,
            BalanceEngineType balanceEngineType,
            double? desiredLeavingAirDB
            )
        {
            // This is a local constant true, so every Clear below runs and only the newest
            // balance's outputs are kept.
            bool cachePreviousIterationOutputs = true;
            //Declare a list to store functions from generalized solver
            var balanceIterations2 = new List<RefrigerationPackageAirToWaterIterationOutput>();

            //Create a set point when var has value, else the set point should be the leaving air from the indoor hx
            //If the set point can't be achieved (not just compressor can go lower than possible) throw exception
            balanceIterations2.AddRange(BalanceRefrigerationPackageAndCondenserA2W(operatingMode, indoorHeatExchangers, outdoorHeatExchangers, compressors, balancePoints, balanceEngineType));

            // Starts from null and folds each indoor coil's leaving air into one mixed point,
            // which is the value compared against the setpoint.
            AirStreamPoint leavingAirStreamIndoorCoils = null;
            indoorHeatExchangers.ForEach(hx => leavingAirStreamIndoorCoils = AirStreamPoint.MixTwoAirStreamPoints(leavingAirStreamIndoorCoils, hx.AirStreamLeaving));

            // Only the first indoor coil decides the direction: isHeating is true when that coil's
            // entering dry bulb is above its leaving dry bulb.
            var isHeating = indoorHeatExchangers.First().AirStreamEntering.DryBulb > indoorHeatExchangers.First().AirStreamLeaving.DryBulb;

            // Returns the first balance unmodified when modulation cannot help. Example with
            // isHeating true: leaving 58 °F against desired 55 °F returns at once, while leaving
            // 52 °F against 55 °F goes on to modulate. A lifted comparison with a null setpoint is
            // false, so a null desired value is caught by the == null test. With no modulating
            // compressor the function also returns here.
            if ((leavingAirStreamIndoorCoils.DryBulb > desiredLeavingAirDB && isHeating) || (leavingAirStreamIndoorCoils.DryBulb < desiredLeavingAirDB && !isHeating) || desiredLeavingAirDB == null || !compressors.Any(x => x.IsModulatingCompressor))
                return balanceIterations2;

            // The throw inside the loop fires only once this count passes iterationLimit, so at
            // most 31 guesses are evaluated.
            int maximumIterations = 0; // panic button increase this from zero back down if need be. 
            int iterationLimit = 30;
            double upperBoundFraction = 1.0;

            SolverManager solver = new SolverManager();
            SolverMethod method = SolverMethod.BoundToleranceBisection;
            double targetTolerance = 0.05;

            // The upper bound becomes the smallest operating fraction among modulating
            // compressors, capped at 1.0. Example: modulating compressors at 0.8 and 0.6 plus a
            // fixed one give 0.6.
            foreach (CompressorBase comp in compressors.Where(x => x.IsModulatingCompressor && x.ModulationFractionOperating < upperBoundFraction))
            {
                upperBoundFraction = comp.ModulationFractionOperating;
            }

            indoorHeatExchangers.ForEach(hx => leavingAirStreamIndoorCoils = AirStreamPoint.MixTwoAirStreamPoints(leavingAirStreamIndoorCoils, hx.AirStreamLeaving));

            double outletAirUpper = leavingAirStreamIndoorCoils.DryBulb;
            // Records the first full-capacity result as the solver's upper end point.
            solver.AddDataPoint(upperBoundFraction, outletAirUpper);

            double lowerBoundFraction = 0.0;

            // Every compressor is set to zero, not only the modulating ones, to find the lower end
            // of the range.
            compressors.ForEach(x => x.SetModulationFraction(lowerBoundFraction));

            if (cachePreviousIterationOutputs)
            {
                balanceIterations2.Clear();
            }

            // After the clear, the list holds only the zero-fraction balance.
            balanceIterations2.AddRange(BalanceRefrigerationPackageAndCondenserA2W(operatingMode, indoorHeatExchangers, outdoorHeatExchangers, compressors, balancePoints, balanceEngineType));

            leavingAirStreamIndoorCoils = null;
            indoorHeatExchangers.ForEach(hx => leavingAirStreamIndoorCoils = AirStreamPoint.MixTwoAirStreamPoints(leavingAirStreamIndoorCoils, hx.AirStreamLeaving));

            double outletAirLower = leavingAirStreamIndoorCoils.DryBulb;

            // If even zero fraction leaves the air short of the setpoint in the same direction,
            // the setpoint lies outside the bracket and bisection cannot reach it, so the method
            // stops with an input error.
            if ((leavingAirStreamIndoorCoils.DryBulb < desiredLeavingAirDB && isHeating) || (leavingAirStreamIndoorCoils.DryBulb > desiredLeavingAirDB && !isHeating))
            {
                string checkHowThisMessageWasntAppending = $"The unit cannot modulate low enough in {operatingMode} mode to achieve the desired temperature of {desiredLeavingAirDB} °F.  " + "Please adjust the desired leaving air temperature.";
                throw new InvalidInputsCalculationException(checkHowThisMessageWasntAppending);
            }

            // With both end points recorded on opposite sides of the setpoint, the bisection
            // method has a bracket to halve.
            solver.AddDataPoint(lowerBoundFraction, outletAirLower);

            // First guess is taken before the loop so each pass can apply it before balancing.
            double guessFraction = solver.GetNextGuess(method, desiredLeavingAirDB.Value);

            bool keepWorking = true;

            do
            {
                // Checked at the top of each pass, so the pass that exceeds the limit throws
                // before rebalancing.
                if (maximumIterations > iterationLimit)
                {
                    throw new InvalidInputsCalculationException($"Compressors could not be successfully modulated to achieve the desired leaving air temperature of {desiredLeavingAirDB} °F.");
                }

                // All compressors receive the same fraction, so fixed-capacity compressors are set
                // too.
                compressors.ForEach(c => c.SetModulationFraction(guessFraction));

                if (cachePreviousIterationOutputs)
                {
                    // Only caching the last solution. 
                    balanceIterations2.Clear();
                }
                balanceIterations2.AddRange(BalanceRefrigerationPackageAndCondenserA2W(operatingMode, indoorHeatExchangers, outdoorHeatExchangers, compressors, balancePoints, balanceEngineType));
                leavingAirStreamIndoorCoils = null;
                indoorHeatExchangers.ForEach(hx => leavingAirStreamIndoorCoils = AirStreamPoint.MixTwoAirStreamPoints(leavingAirStreamIndoorCoils, hx.AirStreamLeaving));
                // The evaluated fraction and its resulting dry bulb become a new point, narrowing
                // the bracket for the next guess.
                solver.AddDataPoint(guessFraction, leavingAirStreamIndoorCoils.DryBulb);
                guessFraction = solver.GetNextGuess(method, desiredLeavingAirDB.Value);

                // Tolerance is judged on the fraction just evaluated, not on the new guess, which
                // is never applied once the loop exits.
                keepWorking = Math.Abs(leavingAirStreamIndoorCoils.DryBulb - desiredLeavingAirDB.Value) > targetTolerance;

                // Stops early when the solver reports almost no change in its recent outputs,
                // returning the last balance even if it is outside the 0.05 °F tolerance; this
                // check runs before the counter increments.
                if (solver.GetBiggestChangeInY(4) < 0.0001)
                {
                    break;
                }
                maximumIterations++;

            } while (keepWorking);

            return balanceIterations2;
        }

        /// <summary>
        /// Same modulation search as the air-to-water version, but each balance also runs the
        /// condenser bank air flow loop, and the thrown exceptions carry the outputs gathered so
        /// far.
        /// </summary>
        internal static List<RefrigerationPackageAirToAirIterationOutput> BalanceRefrigerationPackageSetLeavingAirTempA2A(
            UnitOperationMode operatingMode,
            List<IHeatExchangerAirToRefrigerant> indoorHeatExchangers,
            List<IHeatExchangerAirToRefrigerant> outdoorHeatExchangers,
            List<CompressorBase> compressors,
            List<CondenserBank> condenserBanks,
            List<RefrigerationCircuitIterationInformation> balancePoints,
            PsychrometricPoint outdoorHeatExhangerEnteringAir,
            BalanceEngineType balanceEngineType,
            double? desiredLeavingAirDB,
            double? saturatedCondensingTemperatureSetpoint,
            List<IHeatExchangerWaterToRefrigerant> economizerHeatExchangers)
        {
            // The list returned here is reused and cleared below, so later balances replace its
            // contents rather than adding to the first run.
            bool cachePreviousIterationOutputs = true;
            //Declare a list to store functions from generalized solver
            var balanceIterations2 = BalanceRefrigerationPackageAndCondenserAirFlowA2A(operatingMode, indoorHeatExchangers, outdoorHeatExchangers, compressors, condenserBanks, balancePoints, outdoorHeatExhangerEnteringAir, balanceEngineType, saturatedCondensingTemperatureSetpoint, economizerHeatExchangers);

            //Create a set point when var has value, else the set point should be the leaving air from the indoor hx
            //If the set point can't be achieved (not just compressor can go lower than possible) throw exception

            AirStreamPoint leavingAirStreamIndoorCoils = null;
            indoorHeatExchangers.ForEach(hx => leavingAirStreamIndoorCoils = AirStreamPoint.MixTwoAirStreamPoints(leavingAirStreamIndoorCoils, hx.AirStreamLeaving));

            var firstIndoorHeatExchanger = indoorHeatExchangers.First();
            // Only the first indoor coil decides the direction: entering dry bulb above leaving
            // sets isHeating.
            var isHeating = firstIndoorHeatExchanger.AirStreamEntering.DryBulb > firstIndoorHeatExchanger.AirStreamLeaving.DryBulb;

            // Same early-return rules as the air-to-water version; a null setpoint makes the
            // lifted comparisons false, so the == null test is what returns.
            if ((leavingAirStreamIndoorCoils.DryBulb > desiredLeavingAirDB && isHeating) || (leavingAirStreamIndoorCoils.DryBulb < desiredLeavingAirDB && !isHeating) || desiredLeavingAirDB == null || !compressors.Any(c => c.IsModulatingCompressor))
                return balanceIterations2;

            int maximumIterations = 0; // panic button increase this from zero back down if need be. 
            int iterationLimit = 30;
            double upperBoundFraction = 1.0;

            SolverManager solver = new SolverManager();
            SolverMethod method = SolverMethod.BoundToleranceBisection;
            double targetTolerance = 0.05;

            // Lowest operating fraction among modulating compressors, capped at 1.0, becomes the
            // upper bracket end.
            foreach (CompressorBase comp in compressors)
            {
                if (comp.IsModulatingCompressor && comp.ModulationFractionOperating < upperBoundFraction)
                {
                    upperBoundFraction = comp.ModulationFractionOperating;
                }
            }

            indoorHeatExchangers.ForEach(hx => leavingAirStreamIndoorCoils = AirStreamPoint.MixTwoAirStreamPoints(leavingAirStreamIndoorCoils, hx.AirStreamLeaving));

            double outletAirUpper = leavingAirStreamIndoorCoils.DryBulb;
            solver.AddDataPoint(upperBoundFraction, outletAirUpper);

            double lowerBoundFraction = 0.0;

            // Every compressor is set to zero to evaluate the lower bracket end.
            compressors.ForEach(c => c.SetModulationFraction(lowerBoundFraction));

            if (cachePreviousIterationOutputs)
            {
                balanceIterations2.Clear();
            }

            // Each call may add several outputs, one per head pressure pass, so the list can hold
            // more than one entry per balance.
            balanceIterations2.AddRange(BalanceRefrigerationPackageAndCondenserAirFlowA2A(operatingMode, indoorHeatExchangers, outdoorHeatExchangers, compressors, condenserBanks, balancePoints, outdoorHeatExhangerEnteringAir, balanceEngineType, saturatedCondensingTemperatureSetpoint, economizerHeatExchangers));

            leavingAirStreamIndoorCoils = null;
            indoorHeatExchangers.ForEach(hx => leavingAirStreamIndoorCoils = AirStreamPoint.MixTwoAirStreamPoints(leavingAirStreamIndoorCoils, hx.AirStreamLeaving));

            
            double outletAirLower = leavingAirStreamIndoorCoils.DryBulb;

            if ((leavingAirStreamIndoorCoils.DryBulb < desiredLeavingAirDB && isHeating) || (leavingAirStreamIndoorCoils.DryBulb > desiredLeavingAirDB && !isHeating))
            {
                string checkHowThisMessageWasntAppending = $"The unit cannot modulate low enough in {operatingMode} mode to achieve the desired temperature of {desiredLeavingAirDB} °F.  " + "Please adjust the desired leaving air temperature.";
                // The exception carries the zero-fraction outputs so a caller can inspect the
                // balance that failed to reach the setpoint.
                throw new InvalidInputsCalculationException(checkHowThisMessageWasntAppending)
                {
                    BalanceIterations2 = balanceIterations2
                };
            }

            solver.AddDataPoint(lowerBoundFraction, outletAirLower);

            double guessFraction = solver.GetNextGuess(method, desiredLeavingAirDB.Value);

            bool keepWorking = true;

            do
            {
                if (maximumIterations > iterationLimit)
                {
                    // Carries the outputs of the last evaluated guess, since the list is cleared
                    // before each balance.
                    throw new InvalidInputsCalculationException($"Compressors could not be successfully modulated to achieve the desired leaving air temperature of {desiredLeavingAirDB}")
                    {
                        BalanceIterations2 = balanceIterations2
                    };
                }

                compressors.ForEach(x => x.SetModulationFraction(guessFraction));

                if (cachePreviousIterationOutputs)
                {

                    // Only caching the last solution. 
                    balanceIterations2.Clear();

                }

                balanceIterations2.AddRange(BalanceRefrigerationPackageAndCondenserAirFlowA2A(operatingMode, indoorHeatExchangers, outdoorHeatExchangers, compressors, condenserBanks, balancePoints, outdoorHeatExhangerEnteringAir, balanceEngineType, saturatedCondensingTemperatureSetpoint, economizerHeatExchangers));

                leavingAirStreamIndoorCoils = null;
                indoorHeatExchangers.ForEach(hx => leavingAirStreamIndoorCoils = AirStreamPoint.MixTwoAirStreamPoints(leavingAirStreamIndoorCoils, hx.AirStreamLeaving));

                solver.AddDataPoint(guessFraction, leavingAirStreamIndoorCoils.DryBulb);
                guessFraction = solver.GetNextGuess(method, desiredLeavingAirDB.Value);

                // Tolerance uses the fraction just balanced; the newer guess from GetNextGuess is
                // not applied if the loop ends here.
                keepWorking = Math.Abs(leavingAirStreamIndoorCoils.DryBulb - desiredLeavingAirDB.Value) > targetTolerance;

                // Early exit on a stalled solver happens before the counter increments and may
                // return a result outside tolerance.
                if (solver.GetBiggestChangeInY(4) < 0.0001)
                {
                    break;
                }

                maximumIterations++;

            } while (keepWorking);

            return balanceIterations2;
        }

        /// <summary>
        /// Water-side counterpart: modulates compressors toward a desired indoor leaving water
        /// temperature, mixing leaving water streams instead of air.
        /// </summary>
        internal static List<RefrigerationPackageWaterToAirIterationOutput> BalanceRefrigerationPackageSetLeavingWaterTempW2A(
            UnitOperationMode operatingMode,
            List<IHeatExchangerWaterToRefrigerant> indoorHeatExchangers,
            List<IHeatExchangerAirToRefrigerant> outdoorHeatExchangers,
            List<CompressorBase> compressors,
            List<CondenserBank> condenserBanks,
            List<RefrigerationCircuitIterationInformation> balancePoints,
            PsychrometricPoint outdoorHeatExhangerEnteringAir,
            BalanceEngineType balanceEngineType,
            double? desiredLeavingWaterTemperature,
            double? saturatedCondensingTemperatureSetpoint)
        {
            bool cachePreviousIterationOutputs = true;
            //Declare a list to store functions from generalized solver
            var balanceIterations2 = BalanceRefrigerationPackageAndCondenserAirFlowW2A(operatingMode, indoorHeatExchangers, outdoorHeatExchangers, compressors, condenserBanks, balancePoints, outdoorHeatExhangerEnteringAir, balanceEngineType, saturatedCondensingTemperatureSetpoint);

            //Create a set point when var has value, else the set point should be the leaving air from the indoor hx
            //If the set point can't be achieved (not just compressor can go lower than possible) throw exception

            FluidStreamPoint leavingFluidStreamIndoorCoils = null;
            // Starts from null and folds each indoor heat exchanger's leaving water into one mixed
            // stream for the setpoint comparison.
            indoorHeatExchangers.ForEach(hx => leavingFluidStreamIndoorCoils = FluidStreamPoint.MixTwoFluidStreamPoints(leavingFluidStreamIndoorCoils, hx.WaterLeaving));

            // Direction comes from the first indoor heat exchanger only: water entering warmer
            // than it leaves sets isHeating.
            var isHeating = indoorHeatExchangers.First().WaterEntering.Temperature > indoorHeatExchangers.First().WaterLeaving.Temperature;

            // Returns the first balance when the setpoint is null, no compressor modulates, or the
            // leaving water is already past the setpoint in the isHeating direction.
            if ((leavingFluidStreamIndoorCoils.Temperature > desiredLeavingWaterTemperature && isHeating) || (leavingFluidStreamIndoorCoils.Temperature < desiredLeavingWaterTemperature && !isHeating) || desiredLeavingWaterTemperature == null || !compressors.Any(x => x.IsModulatingCompressor))
                return balanceIterations2;

            int maximumIterations = 0; // panic button increase this from zero back down if need be. 
            int iterationLimit = 30;
            double upperBoundFraction = 1.0;

            SolverManager solver = new SolverManager();
            SolverMethod method = SolverMethod.BoundToleranceBisection;
            double targetTolerance = 0.05;

            // Upper bound is the lowest operating fraction among modulating compressors, at most
            // 1.0.
            foreach (CompressorBase comp in compressors.Where(x => x.IsModulatingCompressor && x.ModulationFractionOperating < upperBoundFraction))
            {
                upperBoundFraction = comp.ModulationFractionOperating;
            }

            indoorHeatExchangers.ForEach(hx => leavingFluidStreamIndoorCoils = FluidStreamPoint.MixTwoFluidStreamPoints(leavingFluidStreamIndoorCoils, hx.WaterLeaving));

            double outletWaterUpper = leavingFluidStreamIndoorCoils.Temperature;
            solver.AddDataPoint(upperBoundFraction, outletWaterUpper);

            double lowerBoundFraction = 0.0;

            // All compressors go to zero fraction to find the lower bracket end.
            compressors.ForEach(c => c.SetModulationFraction(lowerBoundFraction));

            if (cachePreviousIterationOutputs)
            {
                balanceIterations2.Clear();
            }
            
            balanceIterations2.AddRange(BalanceRefrigerationPackageAndCondenserAirFlowW2A(operatingMode, indoorHeatExchangers, outdoorHeatExchangers, compressors, condenserBanks, balancePoints, outdoorHeatExhangerEnteringAir, balanceEngineType, saturatedCondensingTemperatureSetpoint));

            leavingFluidStreamIndoorCoils = null;
            indoorHeatExchangers.ForEach(hx => leavingFluidStreamIndoorCoils = FluidStreamPoint.MixTwoFluidStreamPoints(leavingFluidStreamIndoorCoils, hx.WaterLeaving));

            double outletWaterLower = leavingFluidStreamIndoorCoils.Temperature;

            // If zero fraction still leaves the water short of the setpoint, no fraction in the
            // bracket reaches it, so an input error is thrown.
            if ((leavingFluidStreamIndoorCoils.Temperature < desiredLeavingWaterTemperature && isHeating) || (leavingFluidStreamIndoorCoils.Temperature > desiredLeavingWaterTemperature && !isHeating))
            {
                string checkHowThisMessageWasntAppending = $"The unit cannot modulate low enough in {operatingMode} mode to achieve the desired temperature of {desiredLeavingWaterTemperature} °F.  " + "Please adjust the desired leaving air temperature.";
                throw new InvalidInputsCalculationException(checkHowThisMessageWasntAppending);
            }

            solver.AddDataPoint(lowerBoundFraction, outletWaterLower);

            // Bisection starts from the two recorded end points, which straddle the setpoint.
            double guessFraction = solver.GetNextGuess(method, desiredLeavingWaterTemperature.Value);

            bool keepWorking = true;

            do
            {
                if (maximumIterations > iterationLimit)
                {
                    throw new InvalidInputsCalculationException($"Compressors could not be successfully modulated to achieve the desired leaving air temperature of {desiredLeavingWaterTemperature} °F.");
                }

                // Applies the current guess to every compressor before rebalancing.
                compressors.ForEach(c => c.SetModulationFraction(guessFraction));

                if (cachePreviousIterationOutputs)
                {
                    // Only caching the last solution. 
                    balanceIterations2.Clear();
                }
                balanceIterations2.AddRange(BalanceRefrigerationPackageAndCondenserAirFlowW2A(operatingMode, indoorHeatExchangers, outdoorHeatExchangers, compressors, condenserBanks, balancePoints, outdoorHeatExhangerEnteringAir, balanceEngineType, saturatedCondensingTemperatureSetpoint));
                leavingFluidStreamIndoorCoils = null;
                indoorHeatExchangers.ForEach(hx => leavingFluidStreamIndoorCoils = FluidStreamPoint.MixTwoFluidStreamPoints(leavingFluidStreamIndoorCoils, hx.WaterLeaving));
                // Adds the evaluated fraction and mixed leaving water temperature as a new solver
                // point.
                solver.AddDataPoint(guessFraction, leavingFluidStreamIndoorCoils.Temperature);
                guessFraction = solver.GetNextGuess(method, desiredLeavingWaterTemperature.Value);

                // Within 0.05 °F of the setpoint ends the loop; otherwise the stall check and the
                // pass counter decide.
                keepWorking = Math.Abs(leavingFluidStreamIndoorCoils.Temperature - desiredLeavingWaterTemperature.Value) > targetTolerance;
                if (solver.GetBiggestChangeInY(4) < 0.0001)
                {
                    break;
                }
                maximumIterations++;

            } while (keepWorking);

            return balanceIterations2;
        }

        /// <summary>
        /// Balances an air-to-air package, repeating in cooling mode while CheckHeadPressure
        /// returns true, and returns the output of every pass, not just the last.
        /// </summary>
        internal static List<RefrigerationPackageAirToAirIterationOutput> BalanceRefrigerationPackageAndCondenserAirFlowA2A(
            UnitOperationMode operatingMode,
            List<IHeatExchangerAirToRefrigerant> indoorHeatExchangers,
            List<IHeatExchangerAirToRefrigerant> outdoorHeatExchangers,
            List<CompressorBase> compressors,
            List<CondenserBank> condenserBanks,
            List<RefrigerationCircuitIterationInformation> balancePoints,
            PsychrometricPoint outdoorHeatExhangerEnteringAir,
            BalanceEngineType balanceEngineType,
            double? saturatedCondensingTemperatureSetpoint,
            List<IHeatExchangerWaterToRefrigerant> economizerHeatExchangers)
        {

            // Collects one output per pass; the setpoint methods append this whole list.
            var tempPackageIterations = new List<RefrigerationPackageAirToAirIterationOutput>();

            // Each bank gets a fresh solver so points from an earlier call do not steer this head
            // pressure search.
            condenserBanks.ForEach(b => b.SolverManager = new SolverManager());

            // Air flow restarts from its initial value each call, so every balance begins the head
            // pressure search from the same state.
            condenserBanks.ForEach(b => b.AirFlowActual = b.AirFlowInitialValue);

            bool keepBalancing = true;
            int iteration = 0;

            do
            {

                // Thrown once the counter reaches 31, so at most 31 passes run; the Data entries
                // tag the failure as head pressure control with its target.
                if (iteration > 30)
                {
                    throw new ExceedsIterationLimitsException($"The refrigeration package was unable to balance with the head pressure control set at {saturatedCondensingTemperatureSetpoint} °F.")
                    {
                        BalanceIterations2 = tempPackageIterations,
                        Data =
                        {
                            {"IterationLimitType", "HeadPressureControl"},
                            {"TargetValue", saturatedCondensingTemperatureSetpoint}
                        }
                    };
                }

                var packageIterationOutput = new RefrigerationPackageAirToAirIterationOutput();

                // Reset each pass; only a true result from the head pressure check below sets it
                // false and forces another pass.
                keepBalancing = true;
                bool headPressureConvergenceFailure = false;

                switch (operatingMode)
                {
                    case UnitOperationMode.Cooling:
                        //Run package and condenser bank together
                        packageIterationOutput.RefrigerationBalancingOutput =
                            RefrigerationHelperMassFlow.BalanceRefrigerationSystems(balanceEngineType, operatingMode, outdoorHeatExchangers,
                                indoorHeatExchangers, compressors, balancePoints, null);

                        // Run only in cooling; its result decides whether another pass is needed,
                        // using this pass's balance output and iteration count.
                        headPressureConvergenceFailure = CheckHeadPressure(condenserBanks, outdoorHeatExchangers, outdoorHeatExhangerEnteringAir,
                            packageIterationOutput, saturatedCondensingTemperatureSetpoint, iteration);

                        break;
                    case UnitOperationMode.FreeCoolingAir:
                    case UnitOperationMode.FreeHeatingAir:
                        //Run package and condenser bank together
                        packageIterationOutput.RefrigerationBalancingOutput =
                            RefrigerationHelperMassFlow.BalanceRefrigerationSystems(balanceEngineType, operatingMode, indoorHeatExchangers,
                                outdoorHeatExchangers, compressors, balancePoints, economizerHeatExchangers);
                        break;
                    default:
                        // Any other operating mode is rejected here.
                        throw new NotImplementedException();
                }

                // A true flag means the head pressure check wants another pass, so the loop
                // repeats.
                if (headPressureConvergenceFailure)
                {
                    keepBalancing = false;
                }
                
                // The summary is filled in and stored for every pass, including passes that will
                // be repeated.
                GetComponentSummary(indoorHeatExchangers, outdoorHeatExchangers, compressors, packageIterationOutput);
                //Add outputs to collection
                tempPackageIterations.Add(packageIterationOutput);

                // Counted after storing the output, so the limit check at the top sees how many
                // passes have already run.
                iteration++;

            } while (!keepBalancing);

            return tempPackageIterations;
        }
    }
}
