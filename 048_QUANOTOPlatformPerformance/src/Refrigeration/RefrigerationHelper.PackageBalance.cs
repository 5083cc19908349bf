/*
 * Searches for the compressor modulation fraction that brings a refrigeration package's mixed
 * indoor leaving air or water to a requested temperature, and repeats refrigeration balances until
 * head pressure settles. The three SetLeaving methods first run one balance at the current
 * modulation. If that balance already reaches or passes the target and some compressor modulates,
 * they bracket the answer between the lowest operating fraction and zero. They then bisect by
 * writing each guessed fraction to every compressor and rebalancing. The A2A and W2A balances run
 * an inner loop that calls BalanceRefrigerationSystems and CheckHeadPressure until the head
 * pressure is no longer out of tolerance, keeping one output per pass. Compressors, heat
 * exchangers and condenser banks are changed in place and keep the last values written, so the
 * returned outputs match that final state.
 */
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Calculation.Math;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance.Refrigeration
{
    internal partial class RefrigerationHelper
    {
        #region BalanceRefrigerationPackage

        /// <summary>
        /// Air-to-water variant: it targets the mixed dry bulb of air leaving the indoor coils and
        /// rebalances through BalanceRefrigerationPackageAndCondenserA2W. It throws
        /// InvalidInputsCalculationException when zero modulation still passes the target or the
        /// search runs past its iteration limit.
        /// </summary>
        internal static List<RefrigerationPackageAirToWaterIterationOutput> BalanceRefrigerationPackageSetLeavingAirTempA2W(UnitOperationMode operatingMode, List<IHeatExchangerAirToRefrigerant> indoorHeatExchangers, List<IHeatExchangerWaterToRefrigerant> outdoorHeatExchangers, List<Compressor> compressors, List<RefrigerationCircuitIterationInformation> balancePoints, BalanceEngineType balanceEngineType, double? desiredLeavingAirDB)
        {
            // b is always true, so each rebalance below clears the list first and the method
            // returns only the iterations of the final balance, not a history of every guess.
            bool b = true;
            // First balance at the compressors' current modulation; when no search is needed,
            // these outputs are what the method returns.
            List<RefrigerationPackageAirToWaterIterationOutput> refrigerationIterations = BalanceRefrigerationPackageAndCondenserA2W(operatingMode, indoorHeatExchangers, outdoorHeatExchangers, compressors, balancePoints, balanceEngineType).ToList();

            AirStreamPoint leavingAirStreamIndoorCoils = null;
            // Folds every indoor coil's leaving air into one mixed point, starting from null, so
            // several coils are judged by their combined leaving dry bulb.
            indoorHeatExchangers.ForEach(hx => leavingAirStreamIndoorCoils = AirStreamPoint.MixTwoAirStreamPoints(leavingAirStreamIndoorCoils, hx.AirStreamLeaving));

            // Mode is inferred from the first indoor coil only, and equal entering and leaving dry
            // bulb counts as heating. The test below searches only when this balance reaches or
            // passes the target (cooling at or below it, heating at or above it), a target is
            // given and a compressor modulates. With a null target the lifted comparisons are
            // false, so the null check alone skips the search.
            bool isCooling = indoorHeatExchangers.First().AirStreamEntering.DryBulb > indoorHeatExchangers.First().AirStreamLeaving.DryBulb;

            // Return if the full capacity fractional MUA cases result in an unachievable outdoor air leaving temp or the heat/cool compressors are
            //  unmodulatable; we will assume there are no valid cases. Ideally we would be able to pass exit
            //  criteria into the entire broad reaching thing to return if none of the cases are viable. 
            if (!(leavingAirStreamIndoorCoils.DryBulb > desiredLeavingAirDB && isCooling) &&
                !(leavingAirStreamIndoorCoils.DryBulb < desiredLeavingAirDB && !isCooling) &&
                (desiredLeavingAirDB != null && compressors.Any(x => x.IsModulatingCompressor)))
            {
                // The counter is checked before it is incremented, so up to 31 guesses are
                // balanced before the limit exception.
                int iterationCounter = 0, iterationLimit = 30;
                //To achieve the outdoor air leaving conditions required, we're going to need to begin modulating the refrigeration.
                double upperBoundFraction = 1, lowerBoundFraction = 0;
                // The search is done once the mixed leaving dry bulb is within 0.05 °F of the
                // target.
                double tolerance = 0.05;
                // Holds the fraction and temperature pairs that the bisection narrows toward the
                // target.
                SolverManager solverManager = new SolverManager();

                //Determine the design load position. If all compressors are full load, then use 100%
                foreach (Compressor compressor in compressors.Where(x => x.IsModulatingCompressor && x.ModulationFractionOperating < upperBoundFraction))
                {
                    // Where is evaluated lazily and its lambda reads upperBoundFraction as it
                    // changes, so this ends at the smallest fraction below 1 among modulating
                    // compressors. For fractions 0.8, 0.6 and 0.9 it becomes 0.8, then 0.6, and
                    // 0.9 is skipped.
                    upperBoundFraction = compressor.ModulationFractionOperating;
                }

                indoorHeatExchangers.ForEach(hx => leavingAirStreamIndoorCoils = AirStreamPoint.MixTwoAirStreamPoints(leavingAirStreamIndoorCoils, hx.AirStreamLeaving));
                // The upper-bound temperature comes from the indoor leaving air as the first
                // balance left it; no separate balance is run at upperBoundFraction.
                double temperatureAtUpperBound = leavingAirStreamIndoorCoils.DryBulb;
                solverManager.AddDataPoint(upperBoundFraction, temperatureAtUpperBound);

                // Every compressor, modulating or not, is set to zero so the lower bracket shows
                // the leaving temperature at minimum modulation.
                compressors.ForEach(x => x.SetModulationFraction(lowerBoundFraction)); //Set the load fraction to 0 for testing

                if (b) { refrigerationIterations.Clear(); }
                // Clearing before AddRange leaves only this zero-fraction balance in the list.
                refrigerationIterations.AddRange(BalanceRefrigerationPackageAndCondenserA2W(operatingMode, indoorHeatExchangers, outdoorHeatExchangers, compressors, balancePoints, balanceEngineType));

                leavingAirStreamIndoorCoils = null;
                indoorHeatExchangers.ForEach(hx => leavingAirStreamIndoorCoils = AirStreamPoint.MixTwoAirStreamPoints(leavingAirStreamIndoorCoils, hx.AirStreamLeaving));
                // Read from a mix restarted at null after the zero-fraction balance.
                double temperatureAtLowerBound = leavingAirStreamIndoorCoils.DryBulb;
                // Check to see if at minimum modulationleaving water temp is achievable
                if ((leavingAirStreamIndoorCoils.DryBulb < desiredLeavingAirDB && isCooling) ||
                    (leavingAirStreamIndoorCoils.DryBulb > desiredLeavingAirDB && !isCooling))
                {
                    // If zero modulation still leaves cooled air below the target, or heated air
                    // above it, no fraction in the bracket reaches it. For example, cooling to a
                    // 55 °F target with 53 °F leaving at zero throws here.
                    throw new InvalidInputsCalculationException($"The unit cannot modulate low enough in {operatingMode} mode to achieve the desired temperature of {desiredLeavingAirDB} °F.  " +
                        $"Please adjust the desired leaving air temperature.");
                }

                // Added only after the feasibility check, so the two stored temperatures lie on
                // opposite sides of the target or on it.
                solverManager.AddDataPoint(lowerBoundFraction, temperatureAtLowerBound);

                SolverMethod solverMethod = SolverMethod.Bisection;
                // First bisection guess, taken from the two bracketing points toward the target
                // dry bulb.
                double guessFraction = solverManager.GetNextGuess(solverMethod, desiredLeavingAirDB.Value);
                bool exceedsTolerance;


                do
                {
                    // Checked before the balance, so the exception is raised at the start of the
                    // 32nd pass.
                    if (iterationCounter > iterationLimit)
                        throw new InvalidInputsCalculationException($"Compressors could not be successfully modulated to achieve the desired leaving air temperature of {desiredLeavingAirDB} °F.");

                    //Set the guess fraction
                    compressors.ForEach(c => c.SetModulationFraction(guessFraction));

                    if (b) { refrigerationIterations.Clear(); }
                    // Each guess is a full rebalance. Compressors and coils keep this state, so
                    // after the loop they match the last fraction balanced.
                    refrigerationIterations.AddRange(BalanceRefrigerationPackageAndCondenserA2W(operatingMode, indoorHeatExchangers, outdoorHeatExchangers, compressors, balancePoints, balanceEngineType));

                    // Check to see if leaving water temp is between lower bound and upper bound
                    leavingAirStreamIndoorCoils = null;
                    indoorHeatExchangers.ForEach(hx => leavingAirStreamIndoorCoils = AirStreamPoint.MixTwoAirStreamPoints(leavingAirStreamIndoorCoils, hx.AirStreamLeaving));
                    // Temperature produced by guessFraction; recording the pair lets the solver
                    // narrow the bracket.
                    double temperatureAtGuessFraction = (leavingAirStreamIndoorCoils).DryBulb;

                    solverManager.AddDataPoint(guessFraction, temperatureAtGuessFraction);
                    // The next guess is computed before the tolerance test, so when the loop ends
                    // it is never applied and the results belong to the fraction just balanced.
                    guessFraction = solverManager.GetNextGuess(solverMethod, desiredLeavingAirDB.Value);

                    // Tolerance is judged on the temperature just balanced, not on the next guess.
                    exceedsTolerance = System.Math.Abs(leavingAirStreamIndoorCoils.DryBulb - desiredLeavingAirDB.Value) > tolerance;
                    // When the biggest change in temperature the solver reports over recent points
                    // (argument 4) is under 0.0001, further guesses are not moving the result. The
                    // loop then ends without throwing, even if it is still outside tolerance.
                    if (solverManager.GetBiggestChangeInY(4) < 0.0001)
                    {
                        //No change
                        break;
                    }

                    // Incremented after each pass that did not stop on the stall test.
                    iterationCounter++;
                } while (exceedsTolerance);
            }
            // Holds either the first balance, when no search ran, or the last balance of the
            // search.
            return refrigerationIterations;
        }

        /// <summary>
        /// Air-to-air variant of the leaving-air search, with the same bracket, bisection,
        /// tolerance and limits. Each balance goes through
        /// BalanceRefrigerationPackageAndCondenserAirFlowA2A with the condenser banks, outdoor
        /// entering air and saturated condensing setpoint, so in cooling each guess also settles
        /// head pressure.
        /// </summary>
        internal static List<RefrigerationPackageAirToAirIterationOutput> BalanceRefrigerationPackageSetLeavingAirTempA2A(UnitOperationMode operatingMode, List<IHeatExchangerAirToRefrigerant> indoorHeatExchangers, List<IHeatExchangerAirToRefrigerant> outdoorHeatExchangers, List<Compressor> compressors, List<CondenserBank> condenserBanks, List<RefrigerationCircuitIterationInformation> balancePoints, PsychrometricPoint outdoorHeatExhangerEnteringAir, BalanceEngineType balanceEngineType, double? desiredLeavingAirDB, double? saturatedCondensingTemperatureSetpoint)
        {
            // Always true, so the list ends with only the final balance's passes.
            bool b = true;
            // Initial balance at current modulation; in cooling it already includes the
            // head-pressure passes.
            List<RefrigerationPackageAirToAirIterationOutput> refrigerationIterations =
                BalanceRefrigerationPackageAndCondenserAirFlowA2A(operatingMode, indoorHeatExchangers, outdoorHeatExchangers, compressors, condenserBanks, balancePoints, outdoorHeatExhangerEnteringAir, balanceEngineType, saturatedCondensingTemperatureSetpoint);

            AirStreamPoint leavingAirStreamIndoorCoils = null;
            indoorHeatExchangers.ForEach(hx => leavingAirStreamIndoorCoils = AirStreamPoint.MixTwoAirStreamPoints(leavingAirStreamIndoorCoils, hx.AirStreamLeaving));
            // First indoor coil decides the mode, as in the air-to-water search; a null target
            // skips the search below.
            bool isCooling = indoorHeatExchangers.First().AirStreamEntering.DryBulb > indoorHeatExchangers.First().AirStreamLeaving.DryBulb;

            // Return if the full capacity fractional MUA cases result in an unachievable outdoor air leaving temp or the heat/cool compressors are
            //  unmodulatable; we will assume there are no valid cases. Ideally we would be able to pass exit
            //  criteria into the entire broad reaching thing to return if none of the cases are viable. 
            if (!(leavingAirStreamIndoorCoils.DryBulb > desiredLeavingAirDB && isCooling) &&
                !(leavingAirStreamIndoorCoils.DryBulb < desiredLeavingAirDB && !isCooling) &&
                (desiredLeavingAirDB != null && compressors.Any(x => x.IsModulatingCompressor)))
            {
                // Up to 31 guesses before the limit exception.
                int iterationCounter = 0, iterationLimit = 30;
                //To achieve the outdoor air leaving conditions required, we're going to need to begin modulating the refrigeration.
                double upperBoundFraction = 1, lowerBoundFraction = 0;
                double tolerance = 0.05;
                SolverManager solverManager = new SolverManager();

                //Determine the design load position. If all compressors are full load, then use 100%
                foreach (Compressor compressor in compressors.Where(c => c.IsModulatingCompressor && c.ModulationFractionOperating < upperBoundFraction))
                {
                    // Ends at the smallest operating fraction below 1 among modulating
                    // compressors, because the lazily evaluated filter reads the updated bound.
                    upperBoundFraction = compressor.ModulationFractionOperating;
                }

                indoorHeatExchangers.ForEach(hx => leavingAirStreamIndoorCoils = AirStreamPoint.MixTwoAirStreamPoints(leavingAirStreamIndoorCoils, hx.AirStreamLeaving));
                // Taken from the initial balance; no balance is run at the upper-bound fraction
                // itself.
                double temperatureAtUpperBound = leavingAirStreamIndoorCoils.DryBulb;
                solverManager.AddDataPoint(upperBoundFraction, temperatureAtUpperBound);

                // All compressors go to zero for the lower bracket.
                compressors.ForEach(x => x.SetModulationFraction(lowerBoundFraction)); //Set the load fraction to 0 for testing

                if (b) { refrigerationIterations.Clear(); }
                // The inner call resets condenser air flows to their initial values, so every
                // bracket and guess starts its head-pressure search from the same air flow.
                refrigerationIterations.AddRange(BalanceRefrigerationPackageAndCondenserAirFlowA2A(operatingMode, indoorHeatExchangers, outdoorHeatExchangers, compressors, condenserBanks, balancePoints, outdoorHeatExhangerEnteringAir, balanceEngineType, saturatedCondensingTemperatureSetpoint));

                leavingAirStreamIndoorCoils = null;
                indoorHeatExchangers.ForEach(hx => leavingAirStreamIndoorCoils = AirStreamPoint.MixTwoAirStreamPoints(leavingAirStreamIndoorCoils, hx.AirStreamLeaving));
                double temperatureAtLowerBound = leavingAirStreamIndoorCoils.DryBulb;
                // Check to see if at minimum modulationleaving water temp is achievable
                if ((leavingAirStreamIndoorCoils.DryBulb < desiredLeavingAirDB && isCooling) ||
                    (leavingAirStreamIndoorCoils.DryBulb > desiredLeavingAirDB && !isCooling))
                {
                    // Zero modulation already passes the target, so no fraction in the bracket can
                    // reach it.
                    throw new InvalidInputsCalculationException($"The unit cannot modulate low enough in {operatingMode} mode to achieve the desired temperature of {desiredLeavingAirDB} °F.  " +
                        $"Please adjust the desired leaving air temperature.");
                }

                // Stored only once the bracket is known to straddle the target.
                solverManager.AddDataPoint(lowerBoundFraction, temperatureAtLowerBound);

                SolverMethod solverMethod = SolverMethod.Bisection;
                // First bisection guess toward the target dry bulb.
                double guessFraction = solverManager.GetNextGuess(solverMethod, desiredLeavingAirDB.Value);
                bool exceedsTolerance;


                do
                {
                    // Checked before balancing, so the 32nd pass throws.
                    if (iterationCounter > iterationLimit)
                        throw new InvalidInputsCalculationException($"Compressors could not be successfully modulated to achieve the desired leaving air temperature of {desiredLeavingAirDB}");

                    //Set the guess fraction
                    compressors.ForEach(x => x.SetModulationFraction(guessFraction));

                    if (b) { refrigerationIterations.Clear(); }
                    // Full rebalance at the guessed fraction, including head pressure in cooling.
                    refrigerationIterations.AddRange(BalanceRefrigerationPackageAndCondenserAirFlowA2A(operatingMode, indoorHeatExchangers, outdoorHeatExchangers, compressors, condenserBanks, balancePoints, outdoorHeatExhangerEnteringAir, balanceEngineType, saturatedCondensingTemperatureSetpoint));

                    // Check to see if leaving water temp is between lower bound and upper bound
                    leavingAirStreamIndoorCoils = null;
                    indoorHeatExchangers.ForEach(hx => leavingAirStreamIndoorCoils = AirStreamPoint.MixTwoAirStreamPoints(leavingAirStreamIndoorCoils, hx.AirStreamLeaving));
                    // Recorded with guessFraction below to narrow the bracket.
                    double temperatureAtGuessFraction = leavingAirStreamIndoorCoils.DryBulb;

                    solverManager.AddDataPoint(guessFraction, temperatureAtGuessFraction);
                    // Computed before the exit tests, so the last guess is never balanced.
                    guessFraction = solverManager.GetNextGuess(solverMethod, desiredLeavingAirDB.Value);

                    exceedsTolerance = System.Math.Abs(leavingAirStreamIndoorCoils.DryBulb - desiredLeavingAirDB.Value) > tolerance;
                    // Stall exit: the loop stops without an exception when recent temperature
                    // changes are under 0.0001.
                    if (solverManager.GetBiggestChangeInY(4) < 0.0001)
                    {
                        //No change
                        break;
                    }

                    // Counts passes that did not stop on the stall test.
                    iterationCounter++;
                } while (exceedsTolerance);
            }
            // Returns the passes of the last balance run, matching the compressors' final
            // fraction.
            return refrigerationIterations;
        }

        /// <summary>
        /// Water-to-air variant: it targets the mixed temperature of water leaving the indoor heat
        /// exchangers, mixing with FluidStreamPoint and balancing through
        /// BalanceRefrigerationPackageAndCondenserAirFlowW2A. Bracket, 0.05 tolerance and limits
        /// match the air-side searches.
        /// </summary>
        internal static List<RefrigerationPackageWaterToAirIterationOutput> BalanceRefrigerationPackageSetLeavingWaterTempW2A(UnitOperationMode operatingMode, List<IHeatExchangerWaterToRefrigerant> indoorHeatExchangers, List<IHeatExchangerAirToRefrigerant> outdoorHeatExchangers, List<Compressor> compressors, List<CondenserBank> condenserBanks, List<RefrigerationCircuitIterationInformation> balancePoints, PsychrometricPoint outdoorHeatExhangerEnteringAir, BalanceEngineType balanceEngineType, double? desiredLeavingWaterTemperature, double? saturatedCondensingTemperatureSetpoint)
        {
            bool b = true;
            List<RefrigerationPackageWaterToAirIterationOutput> refrigerationIterations = BalanceRefrigerationPackageAndCondenserAirFlowW2A(operatingMode, indoorHeatExchangers, outdoorHeatExchangers, 
                compressors, condenserBanks, balancePoints, outdoorHeatExhangerEnteringAir, balanceEngineType, saturatedCondensingTemperatureSetpoint);

            FluidStreamPoint leavingFluidStreamIndoorCoils = null;
            indoorHeatExchangers.ForEach(hx => leavingFluidStreamIndoorCoils = FluidStreamPoint.MixTwoFluidStreamPoints(leavingFluidStreamIndoorCoils, hx.WaterLeaving));
            // Mode comes from the first indoor exchanger's water; equal entering and leaving
            // temperatures count as heating.
            bool isCooling = indoorHeatExchangers.First().WaterEntering.Temperature > indoorHeatExchangers.First().WaterLeaving.Temperature;

            // Return if the full capacity fractional MUA cases result in an unachievable outdoor air leaving temp or the heat/cool compressors are
            //  unmodulatable; we will assume there are no valid cases. Ideally we would be able to pass exit
            //  criteria into the entire broad reaching thing to return if none of the cases are viable. 
            if (!(leavingFluidStreamIndoorCoils.Temperature > desiredLeavingWaterTemperature && isCooling) &&
                !(leavingFluidStreamIndoorCoils.Temperature < desiredLeavingWaterTemperature && !isCooling) &&
                (desiredLeavingWaterTemperature != null && compressors.Any(c => c.IsModulatingCompressor)))
            {
                int iterationCounter = 0, iterationLimit = 30;
                //To achieve the outdoor air leaving conditions required, we're going to need to begin modulating the refrigeration.
                double upperBoundFraction = 1, lowerBoundFraction = 0;
                double tolerance = 0.05;
                SolverManager solverManager = new SolverManager();

                //Determine the design load position. If all compressors are full load, then use 100%
                foreach (Compressor compressor in compressors.Where(x => x.IsModulatingCompressor && x.ModulationFractionOperating < upperBoundFraction))
                {
                    // Smallest operating fraction below 1 among modulating compressors, or 1 if
                    // none is lower.
                    upperBoundFraction = compressor.ModulationFractionOperating;
                }

                indoorHeatExchangers.ForEach(hx => leavingFluidStreamIndoorCoils = FluidStreamPoint.MixTwoFluidStreamPoints(leavingFluidStreamIndoorCoils, hx.WaterLeaving));
                // Read from the initial balance's water state; no balance runs at this fraction.
                double temperatureAtUpperBound = leavingFluidStreamIndoorCoils.Temperature;
                solverManager.AddDataPoint(upperBoundFraction, temperatureAtUpperBound);

                // Every compressor is set to zero for the lower bracket.
                compressors.ForEach(c => c.SetModulationFraction(lowerBoundFraction)); //Set the load fraction to 0 for testing

                if (b) { refrigerationIterations.Clear(); }
                // This inner call does not reset condenser air flow, so each balance starts from
                // the air flow the previous one left.
                refrigerationIterations.AddRange(BalanceRefrigerationPackageAndCondenserAirFlowW2A(operatingMode, indoorHeatExchangers, outdoorHeatExchangers, compressors, condenserBanks, balancePoints, outdoorHeatExhangerEnteringAir, balanceEngineType, saturatedCondensingTemperatureSetpoint));

                leavingFluidStreamIndoorCoils = null;
                indoorHeatExchangers.ForEach(hx => leavingFluidStreamIndoorCoils = FluidStreamPoint.MixTwoFluidStreamPoints(leavingFluidStreamIndoorCoils, hx.WaterLeaving));
                double temperatureAtLowerBound = leavingFluidStreamIndoorCoils.Temperature;
                // Check to see if at minimum modulationleaving water temp is achievable
                if ((leavingFluidStreamIndoorCoils.Temperature < desiredLeavingWaterTemperature && isCooling) ||
                    (leavingFluidStreamIndoorCoils.Temperature > desiredLeavingWaterTemperature && !isCooling))
                {
                    // Zero modulation already passes the water target, so the bracket holds no
                    // answer.
                    throw new InvalidInputsCalculationException($"The unit cannot modulate low enough in {operatingMode} mode to achieve the desired temperature of {desiredLeavingWaterTemperature} °F.  " +
                        $"Please adjust the desired leaving air temperature.");
                }

                solverManager.AddDataPoint(lowerBoundFraction, temperatureAtLowerBound);

                SolverMethod solverMethod = SolverMethod.Bisection;
                // First bisection guess toward the target water temperature.
                double guessFraction = solverManager.GetNextGuess(solverMethod, desiredLeavingWaterTemperature.Value);
                bool exceedsTolerance;


                do
                {
                    if (iterationCounter > iterationLimit)
                        throw new InvalidInputsCalculationException($"Compressors could not be successfully modulated to achieve the desired leaving air temperature of {desiredLeavingWaterTemperature} °F.");

                    //Set the guess fraction
                    compressors.ForEach(c => c.SetModulationFraction(guessFraction));

                    if (b) { refrigerationIterations.Clear(); }
                    // Rebalance at the guessed fraction, with head pressure checked in every mode.
                    refrigerationIterations.AddRange(BalanceRefrigerationPackageAndCondenserAirFlowW2A(operatingMode, indoorHeatExchangers, outdoorHeatExchangers, compressors, condenserBanks, balancePoints, outdoorHeatExhangerEnteringAir, balanceEngineType, saturatedCondensingTemperatureSetpoint));

                    // Check to see if leaving water temp is between lower bound and upper bound
                    leavingFluidStreamIndoorCoils = null;
                    indoorHeatExchangers.ForEach(hx => leavingFluidStreamIndoorCoils = FluidStreamPoint.MixTwoFluidStreamPoints(leavingFluidStreamIndoorCoils, hx.WaterLeaving));
                    double temperatureAtGuessFraction = leavingFluidStreamIndoorCoils.Temperature;

                    solverManager.AddDataPoint(guessFraction, temperatureAtGuessFraction);
                    guessFraction = solverManager.GetNextGuess(solverMethod, desiredLeavingWaterTemperature.Value);

                    // Judged on the water temperature just balanced.
                    exceedsTolerance = System.Math.Abs(leavingFluidStreamIndoorCoils.Temperature - desiredLeavingWaterTemperature.Value) > tolerance;
                    // Stops without an exception when recent temperature changes are under 0.0001.
                    if (solverManager.GetBiggestChangeInY(4) < 0.0001)
                    {
                        //No change
                        break;
                    }

                    iterationCounter++;
                } while (exceedsTolerance);
            }
            // Returns the passes of the final balance only.
            return refrigerationIterations;
        }

        /// <summary>
        /// Repeats a refrigeration balance until head pressure is within tolerance and returns one
        /// output per pass, in order, the last being the converged pass.
        /// </summary>
        internal static List<RefrigerationPackageAirToAirIterationOutput> BalanceRefrigerationPackageAndCondenserAirFlowA2A(UnitOperationMode operatingMode, List<IHeatExchangerAirToRefrigerant> indoorHeatExchangers,
            List<IHeatExchangerAirToRefrigerant> outdoorHeatExchangers, List<Compressor> compressors, List<CondenserBank> condenserBanks, List<RefrigerationCircuitIterationInformation> balancePoints, PsychrometricPoint outdoorHeatExhangerEnteringAir,
            BalanceEngineType balanceEngineType, double? saturatedCondensingTemperatureSetpoint)
        {
            List<RefrigerationPackageAirToAirIterationOutput> iterationOutputs = new List<RefrigerationPackageAirToAirIterationOutput>();
            // A fresh SolverManager per bank means no data points carry over from an earlier call.
            condenserBanks.ForEach(b => b.SolverManager = new SolverManager());
            // Each call starts every bank at AirFlowInitialValue, so repeated calls from the
            // modulation search begin alike.
            condenserBanks.ForEach(b => b.AirFlowActual = b.AirFlowInitialValue);

            // Reset to true at the top of each pass; only an out-of-tolerance head-pressure result
            // clears it.
            bool converged = true;
            int counter = 0;
            do
            {
                // Passes with counter 0 through 30 run; the 32nd throws before balancing.
                if (counter > 30)
                {
                    ExceedsIterationLimitsException ex = new ExceedsIterationLimitsException($"The refrigeration package was unable to balance with the head pressure control set at {saturatedCondensingTemperatureSetpoint} °F.");
                    // Data entries let callers tell a head-pressure limit apart from other
                    // iteration failures and see the setpoint.
                    ex.Data.Add("IterationLimitType", "HeadPressureControl");
                    ex.Data.Add("TargetValue", saturatedCondensingTemperatureSetpoint);
                    throw ex;
                }

                RefrigerationPackageAirToAirIterationOutput output = new RefrigerationPackageAirToAirIterationOutput();
                converged = true;
                bool isHeadPressureOutsideTolerance = false;
                // The exchanger lists are passed in opposite order by mode: outdoor first for
                // Cooling, indoor first for Heating and CoolingEconomizer.
                switch (operatingMode)
                {
                    case UnitOperationMode.Cooling:
                        output.RefrigerationBalancingOutput = BalanceRefrigerationSystems(balanceEngineType, operatingMode, outdoorHeatExchangers, indoorHeatExchangers, compressors, balancePoints);
                        // Only Cooling checks head pressure, passing the pass count. In the other
                        // two modes the flag stays false, so the loop ends after one pass.
                        isHeadPressureOutsideTolerance = CheckHeadPressure(condenserBanks, outdoorHeatExchangers, outdoorHeatExhangerEnteringAir, output, saturatedCondensingTemperatureSetpoint, counter);
                        break;
                    case UnitOperationMode.Heating:
                    case UnitOperationMode.CoolingEconomizer:
                        output.RefrigerationBalancingOutput = BalanceRefrigerationSystems(balanceEngineType, operatingMode, indoorHeatExchangers, outdoorHeatExchangers, compressors, balancePoints);
                        break;
                    default:
                        // Any other mode fails on the first pass.
                        throw new NotImplementedException();
                }

                if (isHeadPressureOutsideTolerance)
                    converged = false;

                // The summary is written before the output is stored, so each entry reflects the
                // state right after its own pass.
                GetComponentSummary(indoorHeatExchangers, outdoorHeatExchangers, compressors, output);
                iterationOutputs.Add(output);
                counter++;
            } while (!converged);

            return iterationOutputs;
        }

        /// <summary>
        /// Water-to-air counterpart: it allows up to 41 passes and checks head pressure in every
        /// handled mode, not only Cooling.
        /// </summary>
        internal static List<RefrigerationPackageWaterToAirIterationOutput> BalanceRefrigerationPackageAndCondenserAirFlowW2A(UnitOperationMode operatingMode, List<IHeatExchangerWaterToRefrigerant> indoorHeatExchangers,
             List<IHeatExchangerAirToRefrigerant> outdoorHeatExchangers, List<Compressor> compressors, List<CondenserBank> condenserBanks, List<RefrigerationCircuitIterationInformation> balancePoints, PsychrometricPoint outdoorHeatExhangerEnteringAir,
            BalanceEngineType balanceEngineType, double? saturatedCondensingTemperatureSetpoint)
        {
            List<RefrigerationPackageWaterToAirIterationOutput> iterationOutputs = new List<RefrigerationPackageWaterToAirIterationOutput>();
            // Solvers are reset, but AirFlowActual keeps whatever value the banks already hold.
            condenserBanks.ForEach(b => b.SolverManager = new SolverManager());

            bool converged = true;
            int counter = 0;
            do
            {
                RefrigerationPackageWaterToAirIterationOutput output = new RefrigerationPackageWaterToAirIterationOutput();

                converged = true;
                // Passes with counter 0 through 40 run; the 42nd throws before balancing.
                if (counter > 40)
                {
                    ExceedsIterationLimitsException ex = new ExceedsIterationLimitsException($"The refrigeration package was unable to balance with the head pressure control set at {saturatedCondensingTemperatureSetpoint} °F.");
                    ex.Data.Add("IterationLimitType", "HeadPressureControl");
                    ex.Data.Add("TargetValue", saturatedCondensingTemperatureSetpoint);
                    throw ex;
                }

                switch (operatingMode)
                {
                    case UnitOperationMode.Cooling:
                        // Outdoor exchangers come first in Cooling, indoor first in the other
                        // handled modes.
                        output.RefrigerationBalancingOutput = BalanceRefrigerationSystems(balanceEngineType, operatingMode, outdoorHeatExchangers, indoorHeatExchangers, compressors, balancePoints);
                        break;
                    case UnitOperationMode.Heating:
                    case UnitOperationMode.CoolingEconomizer:
                        output.RefrigerationBalancingOutput = BalanceRefrigerationSystems(balanceEngineType, operatingMode, indoorHeatExchangers, outdoorHeatExchangers, compressors, balancePoints);
                        break;
                    default:
                        throw new NotImplementedException();
                }

                // Called after the switch for every handled mode and without the pass count; true
                // means the head pressure is still out of tolerance and another pass runs.
                if (CheckHeadPressure(condenserBanks, outdoorHeatExchangers, outdoorHeatExhangerEnteringAir, output, saturatedCondensingTemperatureSetpoint))
                    converged = false;

                // Captures component state for this pass before storing it.
                GetComponentSummary(indoorHeatExchangers, outdoorHeatExchangers, compressors, output);
                iterationOutputs.Add(output);
                counter++;
            } while (!converged);

            // The last output is the pass where head pressure converged.
            return iterationOutputs;
        }
        #endregion //BalanceRefrigerationPackage
    }
}
