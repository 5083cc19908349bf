/*
 * Drives the refrigerant-side balance of a unit by repeatedly adjusting each system's saturated
 * evaporating and condensing temperature guesses until the components agree, and builds the
 * compressor staging order those systems run in. Every balance method follows the same loop: reset
 * the guesses, run the components in order (compressors, then condensers, then evaporators),
 * compute convergence, record the pass, and stop when balanced or throw
 * ExceedsIterationLimitsException after 41 passes. The classic methods step by scaled convergence
 * values, while the derivative methods take finite-difference Newton steps. Balance points and
 * component collections are shared mutable state that every performance run rewrites.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Extension;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Performance.HeatExchanger;
using QUANOTO.FeatureStrings;
using Newtonsoft.Json;
using System.Collections;

namespace QUANOTO.Platform.Performance.Refrigeration
{
    partial class RefrigerationHelperMassFlow
    {
        /// <summary>
        /// Writes one blow-through evaporator temperature, computed from the air handler's Size
        /// feature, into every indoor exchanger that is an ECatCoil, and returns the same package
        /// it was given.
        /// </summary>
        private static T AdjustBlowThroughEvaporatorTemperatureGuess<T>(FeatureString fsAirHandler, T package)
            where T : IRefrigerationPackageAirToSomething
        {
            // If the Size feature does not parse, TryParse leaves size at 0 and the result is
            // 52.368; for a size of 100 it is -5.26316 + 52.368 = 47.10484.
            int size;
            Int32.TryParse(fsAirHandler.FeatureByName("Size"), out size);
            double blowThroughSST = (-0.0526316 * size + 52.368);
            package.IndoorHeatExchangerList.Where(hxc => hxc is FinAndTubeRefrigerantHeatExchanger_ECatCoil).ToList().ForEach(hxc =>
            {
                (hxc as FinAndTubeRefrigerantHeatExchanger_ECatCoil).BlowThroughEvaporatorTemperature = blowThroughSST;
            });
            return package;
        }

        /// <summary>
        /// Builds the ordered list of staging steps, one system per step. With no sequence it is
        /// generated from each compressor's maximum stage count; with a sequence, each '|' group
        /// becomes one step.
        /// </summary>
        private static RefrigerationStagingManual StagingInstructionsGet(List<CompressorBase> compressors, CompressorStaging stagingSequence)
        {
            RefrigerationStagingManual stagingInstructions = new RefrigerationStagingManual();
            int count = 0;
            #region Compressors
            // Automatic staging needs at least one compressor, because Max throws on an empty
            // sequence.
            if (stagingSequence == null)
            {
                // Round i lists every compressor that still has a stage number i+1 available, so
                // compressors with more stages repeat in later rounds.
                var max = compressors.Max(c => c.StageNumberMaximum);
                for (var i = 0; i < max; i++)
                {
                    // Sorting by entering system ID fixes the order within a round. Example: A
                    // with two stages and B with one gives A(1), B(2), then A(3) before the first
                    // step is dropped.
                    var staggered = compressors.Where(comp => comp.StageNumberMaximum >= i + 1).OrderBy(c => c.RefrigerantEnteringConnection.SystemID);
                    foreach (var staged in staggered)
                    {
                        count = count + 1;
                        var step = new RefrigerationStagingStep
                        {
                            RefrigerationSystemsToStage
                                = new List<RefrigerationSystemStagingIncrement> { new RefrigerationSystemStagingIncrement(staged.RefrigerantEnteringConnection.SystemID) },
                            StageNumberOperating = count
                        };
                        // StageNumberMaximum follows the last step added, so it ends equal to the
                        // step count.
                        stagingInstructions.Add(step);
                        stagingInstructions.StageNumberMaximum = count;
                    }
                }
                // The first generated step is dropped and every later step is renumbered down by
                // one. In the example above this leaves B(1), A(2) with a maximum of 2.
                stagingInstructions.RemoveAt(0);
                stagingInstructions.ForEach(c => c.StageNumberOperating -= 1);
                stagingInstructions.StageNumberMaximum -= 1;
            }
            else
            {
                // The groups are applied from last to first. For "a,b|c" the list becomes ["c",
                // "a,b"], giving step 1 from ["c"] and step 2 from ["a", "b"].
                List<string> halfStepsReversed = stagingSequence.StagingOrder.Split('|').ToList();
                halfStepsReversed.Reverse();
                foreach (string st in halfStepsReversed)
                {
                    count = count + 1;
                    // The comma-separated parts of one group form the list of system entries for
                    // that step.
                    RefrigerationStagingStep step = new RefrigerationStagingStep(st.Split(',').ToList()) { StageNumberOperating = count };
                    stagingInstructions.Add(step);
                    stagingInstructions.StageNumberMaximum = count;
                }
            }
            #endregion Compressors
            return stagingInstructions;
        }

        #region Classic Refrigeration Convergence Logic Balance Functions
        // Maintain the original function for backward compatibility with ECAT Simple
        private static List<RefrigerationBalanceIterationOutput> BalanceRefrigerationSystemsEcatSimple(
            UnitOperationMode operatingMode, IEnumerable<IHeatExchangerRefrigerant> condensers, IEnumerable<IHeatExchangerRefrigerant> evaporators,
            IEnumerable<CompressorBase> compressors, List<RefrigerationCircuitIterationInformation> balancePoints, List<IHeatExchangerWaterToRefrigerant> economizerHeatExchangers)
        {
            // Counts passes and is also the 1-based iteration number handed to DebugData.
            int iterationLimit = 0;
            // These hold the last convergence fractions written in the heating branch, so the next
            // sign test can detect a change of direction. They are overwritten point by point as
            // well as pass by pass.
            double previousConvergenceCond = 0;
            double previousConvergenceEvap = 0;
            List<RefrigerationBalanceIterationOutput> balanceIterations = new List<RefrigerationBalanceIterationOutput>();

            ResetToFirstGuess(balancePoints);


            while (true)
            {
                // Run and measure come first, so even the first guesses are evaluated and recorded
                // before any adjustment.
                SystemPerformanceRun(balancePoints, operatingMode, condensers, evaporators, compressors, economizerHeatExchangers);
                CalculateConvergenceBasedOnMassFlow(condensers, evaporators, compressors, balancePoints);
                balanceIterations.AddRange(DebugData(balancePoints, ++iterationLimit, condensers, evaporators, compressors));
                // Balance is checked before the limit, so a balance reached on pass 41 is still
                // returned. Pass 42 is never reached.
                if (IsEverythingBalanced(balancePoints))
                {
                    break;
                }
                else if (iterationLimit > 40)
                {
                    var exceeds_exception = new ExceedsIterationLimitsException(ExceededIterationsMessage)
                    {
                        BalanceIterations = balanceIterations
                    };
                    // The data entry tags which limit was hit, and the recorded passes travel with
                    // the exception.
                    exceeds_exception.Data.Add("IterationLimitType", "RefrigerationSystemBalance");

                    throw exceeds_exception;
                }

                // Only the three listed modes are handled; any other mode throws
                // NotImplementedException on the first unbalanced pass.
                foreach (RefrigerationCircuitIterationInformation point in balancePoints)
                {
                    switch (operatingMode)
                    {
                        case UnitOperationMode.Cooling:
                            {
                                if (!point.IsEvapConverged)
                                {
                                    // In cooling, the evaporating guess moves by a fifth of the
                                    // evaporator convergence. The condensing guess moves by the
                                    // fraction divided by 0.07, so a fraction of 0.07 shifts it by
                                    // 1°.
                                    point.SaturatedEvaporatingTemperature = point.SaturatedEvaporatingTemperature + point.EvaporatorConvergence / 5;
                                }
                                if (!point.IsConverged)
                                {
                                    point.SaturatedCondensingTemperature = point.SaturatedCondensingTemperature + point.CondenserConvergenceFraction / (.07);
                                }
                                break;
                            }
                        case UnitOperationMode.PreHeat:
                        case UnitOperationMode.Reheat:
                            {
                                // These are the recorded entries at indices iterationLimit-1 and
                                // iterationLimit-2, clamped at 0, which feed the secant step
                                // below.
                                var test = balanceIterations[Math.Max(iterationLimit - 1, 0)];
                                var testa = balanceIterations[Math.Max(iterationLimit - 2, 0)];
                                if (!point.IsEvapConverged)
                                {
                                    point.SaturatedEvaporatingTemperature = point.SaturatedEvaporatingTemperature + point.EvaporatorConvergence / 3; // For Heat Pump simulation
                                    // A negative product means the evaporator fraction changed
                                    // sign since the last stored value. The basic step is then
                                    // replaced by a secant estimate: T1 - f1*(T2 - T1)/(fprev -
                                    // f1). For T1=40, f1=-0.1, T2=44 and fprev=0.1 this gives 40 +
                                    // 0.4/0.2 = 42.
                                    if (Math.Sign(previousConvergenceEvap * point.EvaporatorConvergenceFraction) == -1)
                                    {
                                        point.SaturatedEvaporatingTemperature = test.SaturatedEvaporatingTemperature - point.EvaporatorConvergenceFraction * (testa.SaturatedEvaporatingTemperature -
                                            test.SaturatedEvaporatingTemperature) / (previousConvergenceEvap - point.EvaporatorConvergenceFraction);
                                    }

                                    // If the evaporating guess leaves -45..90 or rises above
                                    // outdoor dry bulb minus 3, it restarts from the initial
                                    // guess. That initial guess is first moved 2° against the sign
                                    // of the fraction, so each restart begins from a new point.
                                    if (point.SaturatedEvaporatingTemperature > 90 || point.SaturatedEvaporatingTemperature < -45
                                        || point.SaturatedEvaporatingTemperature > point.OutdoorEnteringDB - 3)
                                    {
                                        point.SaturatedEvaporatingTemperatureInitialGuess = point.SaturatedEvaporatingTemperatureInitialGuess
                                            - Math.Sign(point.EvaporatorConvergenceFraction) * 2;

                                        point.SaturatedEvaporatingTemperature = point.SaturatedEvaporatingTemperatureInitialGuess;
                                    }
                                }
                                if (!point.IsCondConverged)
                                {

                                    // The condenser step in heating is the fraction divided by
                                    // 0.01, so a fraction of 0.01 shifts the guess by 1°.
                                    point.SaturatedCondensingTemperature = point.SaturatedCondensingTemperature + point.CondenserConvergenceFraction / (.01); // For Heat Pump simulation

                                    // This is the same sign-change secant step as the evaporator
                                    // uses, applied to the recorded condensing temperatures.
                                    if (Math.Sign(previousConvergenceCond * point.CondenserConvergenceFraction) == -1)
                                    {
                                        point.SaturatedCondensingTemperature = balanceIterations[Math.Max(iterationLimit - 1, 0)].SaturatedCondensingTemperature - point.CondenserConvergenceFraction * (balanceIterations[Math.Max(iterationLimit - 2, 0)].SaturatedCondensingTemperature -
                                        balanceIterations[Math.Max(iterationLimit - 1, 0)].SaturatedCondensingTemperature) / (previousConvergenceCond - point.CondenserConvergenceFraction);
                                    }

                                    // Condensing guesses above 165 or within 5° of indoor entering
                                    // dry bulb trigger the same restart from an initial guess
                                    // shifted by 2°.
                                    if (point.SaturatedCondensingTemperature > 165
                                        || point.SaturatedCondensingTemperature < point.IndoorEnteringDB + 5)
                                    {
                                        point.SaturatedCondensingTemperatureInitialGuess = point.SaturatedCondensingTemperatureInitialGuess
                                            - Math.Sign(point.CondenserConvergenceFraction) * 2;

                                        point.SaturatedCondensingTemperature = point.SaturatedCondensingTemperatureInitialGuess;
                                    }
                                }
                                // These are stored after the point is adjusted, so the next point
                                // or the next pass compares against these values.
                                previousConvergenceCond = point.CondenserConvergenceFraction;
                                previousConvergenceEvap = point.EvaporatorConvergenceFraction;

                                break;
                            }
                        default:
                            {
                                throw new NotImplementedException();
                            }
                    }
                }
            }
            return balanceIterations;
        }

        // Maintain the original function for backward compatibility with ECAT Simple Condenser Only
        private static List<RefrigerationBalanceIterationOutput> BalanceRefrigerationEcatSimpleCondenserOnly(
            UnitOperationMode operatingMode, IEnumerable<IHeatExchangerRefrigerant> condensers,
              IEnumerable<CompressorBase> compressors, List<RefrigerationCircuitIterationInformation> balancePoints)
        {
            // This loop is like the full one, but only compressors and condensers run. Convergence
            // is measured from capacities instead of mass flow.
            int iterationLimit = 0;
            List<RefrigerationBalanceIterationOutput> balanceIterations = new List<RefrigerationBalanceIterationOutput>();

            ResetToFirstGuess(balancePoints);


            while (true)
            {
                SystemPerformanceRun(balancePoints, operatingMode, condensers, compressors);
                CalculateConvergenceBasedOnCapacities(condensers, compressors, balancePoints);
                balanceIterations.AddRange(DebugData(balancePoints, ++iterationLimit, condensers, compressors));
                if (IsEverythingBalanced(balancePoints))
                {
                    break;
                }
                else if (iterationLimit > 40)
                {
                    var exceeds_exception = new ExceedsIterationLimitsException(ExceededIterationsMessage)
                    {
                        BalanceIterations = balanceIterations
                    };
                    exceeds_exception.Data.Add("IterationLimitType", "RefrigerationSystemBalance");

                    throw exceeds_exception;
                }
                // Both branches apply the same fixed step: the condensing guess moves by the
                // fraction divided by 0.07. This step is applied to every point, even if its own
                // convergence is already met.
                foreach (RefrigerationCircuitIterationInformation point in balancePoints)
                {

                    switch (operatingMode)
                    {
                        case UnitOperationMode.Cooling:
                            {
                                point.SaturatedCondensingTemperature = point.SaturatedCondensingTemperature + point.CondenserConvergenceFraction / (.07);
                                break;
                            }
                        case UnitOperationMode.PreHeat:
                        case UnitOperationMode.Reheat:
                            {
                                point.SaturatedCondensingTemperature = point.SaturatedCondensingTemperature + point.CondenserConvergenceFraction / (.07);
                                break;
                            }
                        default:
                            {
                                throw new NotImplementedException();
                            }
                    }
                }
            }
            return balanceIterations;

        }
        #endregion Classic Refrigeration Convergence Logic Balance Functions



        #region Advanced Closed Loop Iteration Balance Functions

        /// <summary>
        /// Check out 1579481 for the derivation of the closed loop solution and how it should be applied
        /// Maintain the new gradient descent function to be applied to all other operating modes
        /// </summary>
        private static List<RefrigerationBalanceIterationOutput> BalanceRefrigerationSystemsByDerivatives(
            UnitOperationMode operatingMode, IEnumerable<IHeatExchangerRefrigerant> condensers, IEnumerable<IHeatExchangerRefrigerant> evaporators,
            IEnumerable<CompressorBase> compressors, List<RefrigerationCircuitIterationInformation> balancePoints,
            List<IHeatExchangerWaterToRefrigerant> economizerHeatExchangers)
        {
            // Counts passes toward the 41-pass limit and numbers the recorded iterations.
            int iterationLimit = 0;
            // Counts consecutive passes in which some condensing guess had to be clamped to
            // maxCondSatTmp; three in a row end the loop.
            int counter = 0;
            double maxCondSatTmp = 150.0;
            List<RefrigerationBalanceIterationOutput> balanceIterations = new List<RefrigerationBalanceIterationOutput>();

            // Variables - Append First Guess Temperatures to Balance Iteration Output List
            ResetToFirstGuess(balancePoints);

            do
            {
                // Run for all the first guesses
                SystemPerformanceRun(balancePoints, operatingMode, condensers, evaporators, compressors, economizerHeatExchangers);
                // Mass-flow convergence here gives the base values y0 and z0 used in the finite
                // differences below.
                CalculateConvergenceBasedOnMassFlow(condensers, evaporators, compressors, balancePoints);
                balanceIterations.AddRange(DebugData(balancePoints, ++iterationLimit, condensers, evaporators, compressors));
                // A balanced result returns at once from inside the do loop, so reaching the code
                // after the loop means only the clamp counter ended it.
                if (IsEverythingBalanced(balancePoints))
                {
                    return balanceIterations;
                }
                else if (iterationLimit > 40)
                {
                    var exceeds_exception = new ExceedsIterationLimitsException(ExceededIterationsMessage)
                    {
                        BalanceIterations = balanceIterations
                    };
                    exceeds_exception.Data.Add("IterationLimitType", "RefrigerationSystemBalance");

                    throw exceeds_exception;
                }

                /*
                * Using Finite Differences to estimate the first derivatives of the 4 objective functions w.r.t. each of the 2 independent variables
                * This from the partial derivatives terms of the gradient descent techinque to estimate the optimum independent variables: TD and TC
                */
                double stepf = 1.0 * balancePoints.First().DerivativeStepMultiplier;   // This should limit the number of times the iteration routine oscillates past the target value

                // Probe lists hold fresh copies of each point with one temperature raised by
                // stepf. This keeps the real balance points unchanged while the components are
                // re-evaluated. Only the listed fields are copied.
                List<RefrigerationCircuitIterationInformation> stepFunctionf = new List<RefrigerationCircuitIterationInformation>();
                List<RefrigerationCircuitIterationInformation> stepFunctiong = new List<RefrigerationCircuitIterationInformation>();

                // Step Change 1: Evaporator Saturated Temperature
                foreach (RefrigerationCircuitIterationInformation point in balancePoints)
                {
                    RefrigerationCircuitIterationInformation func = new RefrigerationCircuitIterationInformation(point.SystemID)
                    {
                        SaturatedEvaporatingTemperature = point.SaturatedEvaporatingTemperature + stepf,
                        SaturatedCondensingTemperature = point.SaturatedCondensingTemperature,
                        DischargeLineLossDegreesF = point.DischargeLineLossDegreesF,
                        SuctionLineLossDegreesF = point.SuctionLineLossDegreesF,
                        SuperheatEvaporator = point.SuperheatEvaporator,
                        SubcoolingCondenser = point.SubcoolingCondenser,
                    };

                    stepFunctionf.Add(func);
                }
                // Each probe run recalculates the shared components, so they are left at the last
                // probe's state. The next pass's base run recomputes them before they are read
                // again.
                SystemPerformanceRun(stepFunctionf, operatingMode, condensers, evaporators, compressors, economizerHeatExchangers);
                CalculateConvergenceBasedOnMassFlow(condensers, evaporators, compressors, stepFunctionf);

                // Step Change 2: Condenser Saturated Temperature
                foreach (RefrigerationCircuitIterationInformation point in balancePoints)
                {
                    RefrigerationCircuitIterationInformation grad = new RefrigerationCircuitIterationInformation(point.SystemID)
                    {
                        SaturatedEvaporatingTemperature = point.SaturatedEvaporatingTemperature,
                        SaturatedCondensingTemperature = point.SaturatedCondensingTemperature + stepf,
                        DischargeLineLossDegreesF = point.DischargeLineLossDegreesF,
                        SuctionLineLossDegreesF = point.SuctionLineLossDegreesF,
                        SuperheatEvaporator = point.SuperheatEvaporator,
                        SubcoolingCondenser = point.SubcoolingCondenser
                    };

                    stepFunctiong.Add(grad);
                }
                SystemPerformanceRun(stepFunctiong, operatingMode, condensers, evaporators, compressors, economizerHeatExchangers);
                CalculateConvergenceBasedOnMassFlow(condensers, evaporators, compressors, stepFunctiong);

                // Only systems whose compressor was on in the base run are stepped; IsSystemOn is
                // set by UpdateSystemOnOff during that run.
                foreach (RefrigerationCircuitIterationInformation point in balancePoints.Where(x => x.IsSystemOn))
                {
                    double y0 = point.EvaporatorConvergence;
                    // These are forward-difference slopes of evaporator (y) and condenser (z)
                    // convergence with respect to the evaporating (x1) and condensing (x2)
                    // guesses. The probe matching this point's system ID supplies each value.
                    double dydx1 = (stepFunctionf.First(x => x.SystemID.Equals(point.SystemID)).EvaporatorConvergence - y0) / stepf;
                    double dydx2 = (stepFunctiong.First(x => x.SystemID.Equals(point.SystemID)).EvaporatorConvergence - y0) / stepf;

                    double z0 = point.CondenserConvergence;
                    double dzdx1 = (stepFunctionf.First(x => x.SystemID.Equals(point.SystemID)).CondenserConvergence - z0) / stepf;
                    double dzdx2 = (stepFunctiong.First(x => x.SystemID.Equals(point.SystemID)).CondenserConvergence - z0) / stepf;

                    // This solves the linear system y0 + dydx1*dTD + dydx2*dTC = 0 and z0 +
                    // dzdx1*dTD + dzdx2*dTC = 0 for dTD by eliminating dTC. dTC then follows from
                    // the second equation.
                    double deltaTD = (-y0 + dydx2 * z0 / dzdx2) / (dydx1 - dydx2 * dzdx1 / dzdx2);
                    // This mitigates the infinity problem when things don't balance as well as possible
                    // We extreme changes mess with the balance on both the evaporator and condenser sides
                    if (double.IsInfinity(deltaTD))
                    {
                        // An infinite step, which comes from a zero denominator in the solve, is
                        // replaced by a fixed 3° drop.
                        deltaTD = -3;
                    }
                    double deltaTC = (-z0 - dzdx1 * deltaTD) / dzdx2;

                    double deltaTDmax = 7;      // Clamps delta TD changes
                    double deltaTCmax = 7;      // Clamps delta TC changes

                    // Both steps are limited to ±7° per pass, so a raw dTD of 12 becomes 7.
                    deltaTD = Math.Max(-deltaTDmax, Math.Min(deltaTDmax, deltaTD));
                    deltaTC = Math.Max(-deltaTCmax, Math.Min(deltaTCmax, deltaTC));

                    // Only one temperature moves per pass: the evaporating guess until the
                    // evaporator converges, then the condensing guess.
                    if (!point.IsEvapConverged)
                    {
                        double setMultiplier = deltaTD;
                        // A multiplier above 1 scales only small steps under 0.5°, so 0.3 with a
                        // multiplier of 2 becomes 0.6. A multiplier below 1 scales every step
                        // down.
                        if (Math.Abs(deltaTD) < 0.5 && point.SETStepMultiplier > 1)
                        {
                            setMultiplier = deltaTD * point.SETStepMultiplier;
                        }
                        else if (point.SETStepMultiplier < 1)
                        {
                            setMultiplier = deltaTD * point.SETStepMultiplier;
                        }
                        // With the step change inverted to go downhell instead of jumping uphill
                        point.SaturatedEvaporatingTemperature += setMultiplier;
                    }
                    else if (!point.IsCondConverged)
                    {
                        point.SaturatedCondensingTemperature += deltaTC * point.SCTStepMultiplier;
                    }
                }

                // After every update, condensing guesses above 150 are pulled back to 150. A
                // clamped guess is still run and tested on the next pass before the counter is
                // checked again.
                bool isAboveMax = false;
                foreach (RefrigerationCircuitIterationInformation point in balancePoints)
                {
                    if (point.SaturatedCondensingTemperature > maxCondSatTmp)
                    {
                        point.SaturatedCondensingTemperature = maxCondSatTmp;
                        isAboveMax = true;
                    }
                }
                if (isAboveMax)
                {
                    // The counter resets on any pass without clamping, so only three consecutive
                    // clamped passes end the loop and reach the exception below.
                    counter++;
                }
                else
                {
                    counter = 0;
                }
            } while (counter < 3);
            var maxCondensing_exception = new ExceedsIterationLimitsException(String.Format("The refrigeration system was unable to balance below the maximum condensing temperature of {0}°F.", maxCondSatTmp))
            {
                BalanceIterations = balanceIterations
            };
            maxCondensing_exception.Data.Add("IterationLimitType", "RefrigerationSystemBalance");

            throw maxCondensing_exception;
        }

        /// <summary>
        /// Closed Loop Function still in development
        /// </summary>
        private static List<RefrigerationBalanceIterationOutput> BalanceRefrigerationByDerivativesCondenserOnly(
            UnitOperationMode operatingMode, IEnumerable<IHeatExchangerRefrigerant> condensers,
            IEnumerable<CompressorBase> compressors, List<RefrigerationCircuitIterationInformation> balancePoints)
        {
            int iterationLimit = 0;
            List<RefrigerationBalanceIterationOutput> balanceIterations = new List<RefrigerationBalanceIterationOutput>();

            // Variables - Append First Guess Temperatures to Balance Iteration Output List
            ResetToFirstGuess(balancePoints);

            while (true)
            {
                // Run for all the first guesses
                SystemPerformanceRun(balancePoints, operatingMode, condensers, compressors);
                CalculateConvergenceBasedOnCapacities(condensers, compressors, balancePoints);
                balanceIterations.AddRange(DebugData(balancePoints, ++iterationLimit, condensers, compressors));
                if (IsEverythingBalanced(balancePoints))
                {
                    break;
                }
                else if (iterationLimit > 40)
                {
                    var exceeds_exception = new ExceedsIterationLimitsException(ExceededIterationsMessage)
                    {
                        BalanceIterations = balanceIterations
                    };
                    exceeds_exception.Data.Add("IterationLimitType", "RefrigerationSystemBalance");

                    throw exceeds_exception;
                }

                // This is a single-variable version: only the condensing temperature is probed, by
                // a fixed 0.25°.
                double stepf = 0.25;

                List<RefrigerationCircuitIterationInformation> stepFunctiong = new List<RefrigerationCircuitIterationInformation>();

                // Step Change 2: Condenser Saturated Temperature
                foreach (RefrigerationCircuitIterationInformation point in balancePoints)
                {
                    RefrigerationCircuitIterationInformation grad = new RefrigerationCircuitIterationInformation(point.SystemID)
                    {
                        SaturatedEvaporatingTemperature = point.SaturatedEvaporatingTemperature,
                        SaturatedCondensingTemperature = point.SaturatedCondensingTemperature + stepf,
                        DischargeLineLossDegreesF = point.DischargeLineLossDegreesF,
                        SuctionLineLossDegreesF = point.SuctionLineLossDegreesF,
                        SuperheatEvaporator = point.SuperheatEvaporator,
                        SubcoolingCondenser = point.SubcoolingCondenser
                    };

                    stepFunctiong.Add(grad);
                }
                SystemPerformanceRun(stepFunctiong, operatingMode, condensers, compressors);
                CalculateConvergenceBasedOnCapacities(condensers, compressors, stepFunctiong);

                foreach (RefrigerationCircuitIterationInformation point in balancePoints)
                {
                    // The Newton step is dTC = -z0/slope. Example: z0=0.5 and a slope of 0.25 per
                    // degree gives -2°, within the ±7 clamp.
                    double z0 = point.CondenserConvergence;
                    double dzdx2 = (stepFunctiong.First(x => x.SystemID.Equals(point.SystemID)).CondenserConvergence - z0) / stepf;

                    double deltaTC = (-z0) / dzdx2;

                    double deltaTCmax = 7;      // Clamps delta TC changes
                    deltaTC = Math.Max(-deltaTCmax, Math.Min(deltaTCmax, deltaTC));
                    // Every point is updated, including points that are off or already converged.
                    point.SaturatedCondensingTemperature += deltaTC;
                }
            }
            return balanceIterations;
        }
        #endregion Advanced Closed Loop Iteration Balance Functions

        #region Helper Methods

        /// <summary>
        /// Returns currentValue unchanged when asked to reuse it. Otherwise it moves the subcooling
        /// halfway toward the value measured at the condenser leaving stream, by at most 2° per
        /// call.
        /// </summary>
        private static double UpdateSubcoolCondenserValue2(IEnumerable<IHeatExchangerRefrigerant> condensers, RefrigerationSystemID systemID, double currentValue, bool usePreviousValue)
        {
            double newValue = currentValue;
            if (usePreviousValue)
            {
                return newValue;
            }

            // Each condenser yields its first circuit on this system, or null. Only the first
            // condenser's entry is used, and a null there leaves the value unchanged.
            var components = condensers.Select(
                    c => c.RefrigerationCircuits.FirstOrDefault(a => a.RefrigerantEnteringConnection.SystemID == systemID)
                );

            var component = components.FirstOrDefault();
            if (component != null)
            {
                // Subcooling is saturation temperature minus actual temperature at the leaving
                // connection. Example: current 10 and measured 15 give a half step of 2.5, clamped
                // to 2, so the result is 12.
                double calc = component.RefrigerantLeavingConnection.RefrigerationStreamPoint.SaturationTemperature -
                                component.RefrigerantLeavingConnection.RefrigerationStreamPoint.Temperature;
                double curval = currentValue;
                double val = 0;
                double inc = (calc - curval) / 2;
                double max = 2;
                double min = -2;
                val = Math.Min(max, Math.Max(min, inc));
                newValue = curval + val;
            }

            return newValue;
        }

        /// <summary>
        /// This mirrors the subcooling update for the evaporator. Superheat is the leaving
        /// temperature minus the saturation temperature, and the value moves halfway toward it, by
        /// at most ±2 per call.
        /// </summary>
        private static double UpdateSuperheatEvaporatorValue2(IEnumerable<IHeatExchangerRefrigerant> evaporators, RefrigerationSystemID systemID, double currentValue, bool usePreviousValue)
        {
            double newValue = currentValue;
            if (usePreviousValue)
            {
                return newValue;
            }

            var components = evaporators.Select(
                    e => e.RefrigerationCircuits.FirstOrDefault(c => c.RefrigerantEnteringConnection.SystemID == systemID)
                );

            var component = components.FirstOrDefault();
            if (component != null)
            {
                double calc = component.RefrigerantLeavingConnection.RefrigerationStreamPoint.Temperature -
                                component.RefrigerantLeavingConnection.RefrigerationStreamPoint.SaturationTemperature;
                double curval = currentValue;
                double val = 0;
                double inc = (calc - curval) / 2;
                double max = 2;
                double min = -2;
                val = Math.Min(max, Math.Max(min, inc));
                newValue = curval + val;
            }
            return newValue;
        }

        /// <summary>
        /// Copies each system's compressor on/off state onto the matching condenser and evaporator
        /// circuit connections and onto the balance point. Exactly one compressor must match each
        /// point's system, since Single throws on zero or several matches.
        /// </summary>
        private static void UpdateSystemOnOff(List<RefrigerationCircuitIterationInformation> balancePoints, IEnumerable<IHeatExchangerRefrigerant> condensers,
                                                    IEnumerable<IHeatExchangerRefrigerant> evaporators, IEnumerable<CompressorBase> compressors)
        {
            //update staging statuses
            foreach (RefrigerationCircuitIterationInformation point in balancePoints)
            {
                bool isCompressorOn = compressors.Single(x => x.RefrigerantEnteringConnection.SystemID == point.SystemID).IsCompressorOn;

                // Condensers or evaporators may be null; the condenser-only run passes null
                // evaporators.
                if (condensers != null)
                {
                    condensers.ForEach(c => c.RefrigerationCircuits.Where(x => x.RefrigerantEnteringConnection.SystemID == point.SystemID).ToList().ForEach(x =>
                    {
                        x.RefrigerantEnteringConnection.IsComponentOn = isCompressorOn;
                        x.RefrigerantLeavingConnection.IsComponentOn = isCompressorOn;

                        // For an off system, a condenser that is not fluid-to-refrigerant has
                        // every entry of its Energy list replaced by the circuit's entering
                        // energy, keeping the list length. Evaporators only get their on/off
                        // flags.
                        if (!isCompressorOn && !(c is IHeatExchangerFluidToRefrigerant))
                        {
                            c.Energy = Enumerable.Repeat(x.RefrigerantEnteringConnection.Energy, c.Energy.Count()).ToList();
                        }
                    }));
                }

                if (evaporators != null)
                {
                    evaporators.ForEach(c => c.RefrigerationCircuits.Where(x => x.RefrigerantEnteringConnection.SystemID == point.SystemID).ToList().ForEach(x =>
                    {
                        x.RefrigerantEnteringConnection.IsComponentOn = isCompressorOn;
                        x.RefrigerantLeavingConnection.IsComponentOn = isCompressorOn;
                    }));
                }

                point.IsSystemOn = isCompressorOn;
            }
        }

        /// <summary>
        /// The order is required: on/off flags first, then compressors from the guessed
        /// temperatures. Condensers are set from compressor results, and evaporators last from
        /// condenser, compressor and economizer results.
        /// </summary>
        private static void SystemPerformanceRun(List<RefrigerationCircuitIterationInformation> balancePoints, UnitOperationMode operatingMode,
                                                    IEnumerable<IHeatExchangerRefrigerant> condensers, IEnumerable<IHeatExchangerRefrigerant> evaporators,
                                                    IEnumerable<CompressorBase> compressors, List<IHeatExchangerWaterToRefrigerant> economizerHeatExchangers)
        {
            UpdateSystemOnOff(balancePoints, condensers, evaporators, compressors);

            //compressor suction (evaporators)
            UpdateCompressorConditions(compressors, balancePoints);
            CalculatePerformance(compressors, operatingMode);

            //compressor discharge (condensers)
            UpdateCondenserConditions(condensers, compressors, balancePoints);
            CalculatePerformance(condensers, operatingMode);


            //compressor suction (evaporators)
            UpdateEvaporatorConditions(evaporators, condensers, compressors, economizerHeatExchangers, balancePoints);
            CalculatePerformance(evaporators, operatingMode);
        }

        // (Condenser Only)
        private static void SystemPerformanceRun(List<RefrigerationCircuitIterationInformation> balancePoints, UnitOperationMode operatingMode,
                                            IEnumerable<IHeatExchangerRefrigerant> condensers, IEnumerable<CompressorBase> compressors)

        {
            // This runs the same sequence without evaporators or economizers, so only the
            // compressor and condenser states are refreshed.
            UpdateSystemOnOff(balancePoints, condensers, null, compressors);
            UpdateCompressorConditions(compressors, balancePoints);
            CalculatePerformance(compressors, operatingMode);

            //compressor discharge (condensers)
            UpdateCondenserConditions(condensers, compressors, balancePoints);
            CalculatePerformance(condensers, operatingMode);
        }


        /// <summary>
        /// A circuit carries the system ID itself as well as on both connections; other matching
        /// code reads the entering connection's ID.
        /// </summary>
        private static void TagSystem(RefrigerationCircuit component, RefrigerationSystemID systemID)
        {
            component.SystemID = systemID;
            component.RefrigerantEnteringConnection.SystemID = systemID;
            component.RefrigerantLeavingConnection.SystemID = systemID;
        }

        /// <summary>
        /// For a general refrigeration component, only the two connections are tagged.
        /// </summary>
        private static void TagSystem(IComponentRefrigeration component, RefrigerationSystemID systemID)
        {
            component.RefrigerantEnteringConnection.SystemID = systemID;
            component.RefrigerantLeavingConnection.SystemID = systemID;
        }

        //Counts the number of circuits in a system based on the inputted heat exchangers and systemID
        private static int CircuitCount(IEnumerable<IHeatExchangerRefrigerant> heatExchangers, RefrigerationSystemID systemID)
        {
            // Counts circuits by their entering connection's system ID across all exchangers. Two
            // condensers with 2 and 1 matching circuits give 3, and no matches give 0.
            int count = 0;
            foreach (IHeatExchangerRefrigerant component in heatExchangers)
            {
                foreach (RefrigerationCircuit circuit in component.RefrigerationCircuits)
                {
                    if (circuit.RefrigerantEnteringConnection.SystemID == systemID)
                    {
                        count++;
                    }
                }
            }

            return count;
        }

        /// <summary>
        /// Sub-function needed by heat pumps to speed up calculations
        /// </summary>
        private static void CalculatePerformance(IEnumerable<IComponent> components, UnitOperationMode mode)
        {
            // Components are calculated one at a time in the order the sequence yields them, all
            // in the same operating mode.
            foreach (IComponent component in components)
            {
                component.CalculatePerformance(mode);
            }
        }

        #endregion Helper Methods
    }
}
