/*
 * Balances refrigeration circuits by finding, for each system, the saturated evaporating and
 * condensing temperatures at which the compressors' capacity and heat of rejection match what the
 * evaporator and condenser circuits absorb and reject. Each iteration pushes the current guesses
 * through compressors, then condensers, then evaporators, and measures the capacity mismatches. It
 * then reruns the whole chain twice, once with each temperature nudged by a small step, to get
 * finite-difference slopes, and takes a clamped Newton step. The component objects are shared and
 * changed by every run, so their state reflects the most recent run, not necessarily the base
 * guess. A condenser-only variant solves for condensing temperature alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Extension;
using QUANOTO.Platform.Performance.HeatExchanger;

namespace QUANOTO.Platform.Performance.Refrigeration
{
    internal partial class RefrigerationHelper
    {
        /// <summary>
        /// Two-unknown Newton solve per system. SET_F and SCT_F are moved together until both the
        /// evaporator and condenser residuals are within tolerance. Returns the per-iteration debug
        /// rows on success. Throws after more than 40 base iterations, or after three consecutive
        /// iterations in which some system's SCT had to be capped.
        /// </summary>
        private static List<Platform.Domain.Objects.RefrigerationBalanceIterationOutput> BalanceRefrigerationSystemsByDerivatives(UnitOperationMode operatingMode, IEnumerable<IHeatExchangerRefrigerant> condensers, IEnumerable<IHeatExchangerRefrigerant> evaporators, IEnumerable<Compressor> compressors, List<RefrigerationCircuitIterationInformation> balancePoints)
        {
            // Counts base runs; it is incremented before DebugData so the first recorded iteration
            // is 1.
            int loopIncrementer = 0;
            // Number of consecutive iterations in which at least one SCT was clamped to sctMax;
            // any iteration without a clamp resets it to zero.
            int locked = 0;
            // Upper bound in °F applied to every SCT_F after each Newton step.
            var sctMax = 150d;
            var result = new List<Platform.Domain.Objects.RefrigerationBalanceIterationOutput>();

            // The solve always starts from the first guess, whatever values the balance points
            // arrived with.
            ResetToFirstGuess(balancePoints);

            do
            {
                // Base run at the current guesses; its residuals are stored on balancePoints
                // before the perturbed runs overwrite the component state.
                SystemPerformanceRun(balancePoints, operatingMode, condensers, evaporators, compressors);

                CalculateConvergenceBasedOnCapacities(condensers, evaporators, compressors, balancePoints);

                // Debug rows are taken straight after the base run, so they describe the base
                // guesses rather than the perturbed ones.
                result.AddRange(DebugData(balancePoints, ++loopIncrementer, condensers, evaporators, compressors));

                if (IsEverythingBalanced(balancePoints))
                {
                    return result;
                }

                // The check comes after the balance test, so a solution found on iteration 41 is
                // still returned before the limit throws.
                if (loopIncrementer > 40)
                {
                    throw new ExceedsIterationLimitsException(ExceededIterationsMessage)
                    {
                        BalanceIterations = result,
                        Data = { { "IterationLimitType", "RefrigerationSystemBalance" } }
                    };
                }

                // Finite-difference step in °F, scaled by the first point's multiplier. For
                // example, a multiplier of 2 gives a 0.5 °F step.
                var smallIncrement = 0.25 * balancePoints.First().DerivativeStepMultiplier;

                // Copies of the points with only SET_F raised by the step; these feed the
                // derivatives with respect to evaporating temperature.
                var surfaceTempModifiedBalancePointSetPowerConverged = new List<RefrigerationCircuitIterationInformation>();
                // Copies with only SCT_F raised by the step; these feed the derivatives with
                // respect to condensing temperature.
                var surfaceTempModifiedBalancePointCondenserConverged = new List<RefrigerationCircuitIterationInformation>();

                foreach (var point in balancePoints)
                {
                    // IsSystemOn is not copied here; SystemPerformanceRun sets it on the copies
                    // from the compressors before it is used.
                    var setTempModifiedSystem = new RefrigerationCircuitIterationInformation(point.SystemID)
                    {
                        //Only modify the setpoints on the systemID that is set to the refrigerant. The opposite systems on other heat exchangers will be set automatically during the balance calculation of that refrigerant run.
                        SET_F = point.SET_F + smallIncrement,
                        SCT_F = point.SCT_F,

                        DischargeLineLoss_dF = point.DischargeLineLoss_dF,
                        SuctionLineLoss_dF = point.SuctionLineLoss_dF,

                        EvaporatorSuperheat_dF = point.EvaporatorSuperheat_dF,
                        CondenserSubcooling_dF = point.CondenserSubcooling_dF
                    };

                    surfaceTempModifiedBalancePointSetPowerConverged.Add(setTempModifiedSystem);
                }

                // This run and the one below change the shared compressors and heat exchangers.
                // Only the convergence values written onto the copy lists are read afterwards.
                SystemPerformanceRun(surfaceTempModifiedBalancePointSetPowerConverged, operatingMode, condensers, evaporators, compressors);

                CalculateConvergenceBasedOnCapacities(condensers, evaporators, compressors, surfaceTempModifiedBalancePointSetPowerConverged);

                foreach (var point in balancePoints)
                {
                    var setTempModifiedSystem = new RefrigerationCircuitIterationInformation(point.SystemID)
                    {
                        //Only modify the setpoints on the systemID that is set to the refrigerant. The opposite systems on other heat exchangers will be set automatically during the balance calculation of that refrigerant run.
                        SET_F = point.SET_F,
                        SCT_F = point.SCT_F + smallIncrement,

                        DischargeLineLoss_dF = point.DischargeLineLoss_dF,
                        SuctionLineLoss_dF = point.SuctionLineLoss_dF,

                        EvaporatorSuperheat_dF = point.EvaporatorSuperheat_dF,
                        CondenserSubcooling_dF = point.CondenserSubcooling_dF
                    };

                    surfaceTempModifiedBalancePointCondenserConverged.Add(setTempModifiedSystem);
                }

                SystemPerformanceRun(surfaceTempModifiedBalancePointCondenserConverged, operatingMode, condensers, evaporators, compressors);

                CalculateConvergenceBasedOnCapacities(condensers, evaporators, compressors, surfaceTempModifiedBalancePointCondenserConverged);

                // Only running systems get a Newton step; stopped systems keep their SET_F and
                // SCT_F.
                foreach (var item in balancePoints.Where(x => x.IsSystemOn))
                {
                    //y = a * x + b
                    //x = (y - b) / a
                    //x = m1 * y + b1

                    //y = a * x + b

                    //y1 = a * x + b
                    //y2 = a * (x + inc) + b
                    //y2 = a*x + a*inc + b
                    //y2 - y1 = a*inc
                    //(y2 - y1) / inc = a

                    var evap_convergence = item.EvaporatorConvergence;
                    // Forward-difference slope of the evaporator residual per °F of SCT. For
                    // example, a residual of 1000 at base and 1100 with a 0.25 °F step gives 400
                    // per °F.
                    var evap_convergence_derivative_sct = (surfaceTempModifiedBalancePointCondenserConverged.First(x => x.SystemID.Equals(item.SystemID)).EvaporatorConvergence - evap_convergence) / smallIncrement;
                    // Same slope for the evaporator residual, taken against the SET-perturbed run.
                    var evap_convergence_derivative_set = (surfaceTempModifiedBalancePointSetPowerConverged.First(x => x.SystemID.Equals(item.SystemID)).EvaporatorConvergence - evap_convergence) / smallIncrement;

                    var cond_convergence = item.CondenserConvergence;
                    // The condenser residual slopes use the same two perturbed runs, giving the
                    // four entries of the 2×2 Jacobian.
                    var cond_convergence_derivative_sct = (surfaceTempModifiedBalancePointCondenserConverged.First(x => x.SystemID.Equals(item.SystemID)).CondenserConvergence - cond_convergence) / smallIncrement;
                    var cond_convergence_derivative_set = (surfaceTempModifiedBalancePointSetPowerConverged.First(x => x.SystemID.Equals(item.SystemID)).CondenserConvergence - cond_convergence) / smallIncrement;

                    // Solves E + a·ΔSET + b·ΔSCT = 0 and C + c·ΔSET + d·ΔSCT = 0 by eliminating
                    // ΔSCT. Here a and c are the SET slopes and b and d the SCT slopes. For
                    // example, E=500, C=-300, a=-200, b=50, c=40, d=-100 gives ΔSET =
                    // (-500+150)/(-200+20) ≈ 1.94.
                    var change_set_t = (-evap_convergence + (evap_convergence_derivative_sct * cond_convergence) / cond_convergence_derivative_sct) / (evap_convergence_derivative_set - ((evap_convergence_derivative_sct * cond_convergence_derivative_set) / cond_convergence_derivative_sct));
                    // Back-substitutes into the condenser equation. With the numbers above, ΔSCT =
                    // (300 - 40·1.94)/-100 ≈ -2.22, which zeroes both linearised residuals.
                    var change_sct = (-cond_convergence - cond_convergence_derivative_set * change_set_t) / cond_convergence_derivative_sct;

                    const int maxiumumF = 7;

                    // Each step is limited to ±7 °F, so a computed change of 10 becomes 7 and -12
                    // becomes -7, which keeps a poor slope estimate from throwing the guess far
                    // away.
                    change_set_t = Math.Max(-maxiumumF, Math.Min(maxiumumF, change_set_t));
                    change_sct = Math.Max(-maxiumumF, Math.Min(maxiumumF, change_sct));

                    item.SET_F += change_set_t;
                    item.SCT_F += change_sct;

                    // With this set to true, both update helpers return the value passed in, so
                    // superheat and subcooling stay fixed during the balance.
                    var usePreviousValue = true;

                    // .Value is safe here because UpdateCompressorConditions fills any missing
                    // superheat or subcooling from the compressor during the base run.
                    item.EvaporatorSuperheat_dF = UpdateSuperheatEvaporatorValue2(evaporators, item.SystemID, item.EvaporatorSuperheat_dF.Value, usePreviousValue);
                    item.CondenserSubcooling_dF = UpdateSubcoolCondenserValue2(condensers, item.SystemID, item.CondenserSubcooling_dF.Value, usePreviousValue);
                }

                //Need to lock the balance at some point.
                //Need to limit the condensing temperature. For some cases, the SCT will run away.
                bool sctMaxReached = false;

                // The cap is applied to every point, including stopped systems, after the Newton
                // step.
                foreach (var b in balancePoints)
                {
                    if (b.SCT_F > sctMax)
                    {
                        b.SCT_F = sctMax;

                        sctMaxReached = true;
                    }
                }

                // Three capped iterations in a row end the loop and lead to the exception below
                // instead of another Newton step.
                if (sctMaxReached)
                {
                    locked++;
                }
                else
                {
                    locked = 0;
                }

            } while (locked < 3);

            throw new ExceedsIterationLimitsException($"The refrigeration system was unable to balance below the maximum condensing temperature of {sctMax} °F.")
            {
                BalanceIterations = result,
                Data = { { "IterationLimitType", "RefrigerationSystemBalance" } }
            };
        }

        /// <summary>
        /// One-unknown Newton solve on SCT_F only, using the condenser residual. It uses a fixed
        /// 0.25 °F step with no multiplier and no upper cap on SCT. It breaks out when balanced and
        /// throws after more than 40 iterations.
        /// </summary>
        private static List<Platform.Domain.Objects.RefrigerationBalanceIterationOutput> BalanceRefrigerationByDerivativesCondenserOnly(UnitOperationMode operatingMode, IEnumerable<IHeatExchangerRefrigerant> condensers, IEnumerable<Compressor> compressors, List<RefrigerationCircuitIterationInformation> balancePoints)
        {
            var loopIncrementer = 0;
            var result = new List<Platform.Domain.Objects.RefrigerationBalanceIterationOutput>();

            ResetToFirstGuess(balancePoints);

            do
            {
                // Uses the overload without evaporators, so only compressors and condensers are
                // recalculated.
                SystemPerformanceRun(balancePoints, operatingMode, condensers, compressors);

                CalculateConvergenceBasedOnCapacities(condensers, compressors, balancePoints);

                result.AddRange(DebugData(balancePoints, ++loopIncrementer, condensers, compressors));

                if (IsEverythingBalanced(balancePoints))
                {
                    break;
                }

                if (loopIncrementer > 40)
                {
                    throw new ExceedsIterationLimitsException(ExceededIterationsMessage)
                    {

                        BalanceIterations = result,
                        Data = { { "IterationLimitType", "RefrigerationSystemBalance" } }
                    };
                }

                // Unlike the two-unknown solve, this step does not use DerivativeStepMultiplier.
                var smallIncrement = 0.25;

                var surfaceTempModifiedBalancePointCondenserConverged = new List<RefrigerationCircuitIterationInformation>();

                foreach (var point in balancePoints)
                {
                    var setTempModifiedSystem = new RefrigerationCircuitIterationInformation(point.SystemID)
                    {
                        SET_F = point.SET_F,
                        SCT_F = point.SCT_F + smallIncrement,

                        DischargeLineLoss_dF = point.DischargeLineLoss_dF,
                        SuctionLineLoss_dF = point.SuctionLineLoss_dF,

                        EvaporatorSuperheat_dF = point.EvaporatorSuperheat_dF,
                        CondenserSubcooling_dF = point.CondenserSubcooling_dF
                    };

                    surfaceTempModifiedBalancePointCondenserConverged.Add(setTempModifiedSystem);
                }

                SystemPerformanceRun(surfaceTempModifiedBalancePointCondenserConverged, operatingMode, condensers, compressors);

                CalculateConvergenceBasedOnCapacities(condensers, compressors, surfaceTempModifiedBalancePointCondenserConverged);

                // Every point is stepped here, whether its system is running or not.
                foreach (var point in balancePoints)
                {
                    //y = a * x + b
                    //x = (y - b) / a
                    //x = m1 * y + b1

                    var cond_convergence = point.CondenserConvergence;
                    // Slope of the condenser residual per °F of SCT from the single perturbed run.
                    var cond_convergence_derivative_sct = (surfaceTempModifiedBalancePointCondenserConverged.First(x => x.SystemID.Equals(point.SystemID)).CondenserConvergence - cond_convergence) / smallIncrement;

                    // Newton step for one variable. For example, a residual of 200 with a slope of
                    // -50 per °F gives +4 °F.
                    var change_sct = -cond_convergence / cond_convergence_derivative_sct;

                    const int maxiumumF = 7;

                    // The same ±7 °F limit as the two-unknown solve, so a computed step of 12 °F
                    // becomes 7 °F.
                    change_sct = Math.Max(-maxiumumF, Math.Min(maxiumumF, change_sct));

                    point.SCT_F += change_sct;

                }
            } while (true);

            return result;
        }

        /// <summary>
        /// Moves the stored subcooling halfway toward the subcooling the condenser actually
        /// produced, limited to ±2 °F per call. When usePreviousValue is true the current value is
        /// returned unchanged.
        /// </summary>
        private static double UpdateSubcoolCondenserValue2(IEnumerable<IHeatExchangerRefrigerant> condensers, RefrigerationSystemID systemID, double currentValue, bool usePreviousValue)
        {
            double result = currentValue;

            if (usePreviousValue)
            {
                return result;
            }

            // Takes the matching circuit only from the first condenser in the sequence. If that
            // condenser has no circuit for the system, the result is null and the current value is
            // returned.
            var finalCondenser = condensers.Select(c => c.RefrigerationCircuits.FirstOrDefault(a => a.RefrigerantEnteringConnection.SystemID == systemID)).FirstOrDefault();

            if (finalCondenser != null)
            {
                // Actual subcooling is the leaving stream's saturation temperature minus its
                // temperature.
                var currentAmbientTemp = finalCondenser.RefrigerantLeavingConnection.RefrigerationStreamPoint.SaturationTemperature - finalCondenser.RefrigerantLeavingConnection.RefrigerationStreamPoint.Temperature;
                var value = currentValue;
                var change = 0d;
                // Half the gap between actual and stored subcooling. For example, actual 14 with
                // stored 10 gives 2, so the result is 12. Actual 20 with stored 10 gives 5,
                // clamped to 2, so the result is again 12.
                var idealSubcool = (currentAmbientTemp - value) / 2;
                double maximumChange = 2;
                var minimumChange = -2;

                change = Math.Min(maximumChange, Math.Max(minimumChange, idealSubcool));
                result = value + change;
            }

            return result;
        }

        /// <summary>
        /// Mirror of the subcooling update for evaporator superheat, with the same halfway step and
        /// ±2 °F limit, and the same early return when usePreviousValue is true.
        /// </summary>
        private static double UpdateSuperheatEvaporatorValue2(IEnumerable<IHeatExchangerRefrigerant> evaporators, RefrigerationSystemID systemID, double currentValue, bool usePreviousValue)
        {
            double result = currentValue;

            if (usePreviousValue)
            {
                return result;
            }

            var finalEvaporator = evaporators.Select(e => e.RefrigerationCircuits.FirstOrDefault(c => c.RefrigerantEnteringConnection.SystemID == systemID)).FirstOrDefault();

            if (finalEvaporator != null)
            {
                // Actual superheat is the leaving temperature minus the saturation temperature,
                // the opposite sign from the condenser case.
                var currentAmbientTemp = finalEvaporator.RefrigerantLeavingConnection.RefrigerationStreamPoint.Temperature - finalEvaporator.RefrigerantLeavingConnection.RefrigerationStreamPoint.SaturationTemperature;
                var value = currentValue;
                var change = 0d;
                var idealSubcool = (currentAmbientTemp - value) / 2;
                double maximumChange = 2;
                var minimumChange = -2;

                change = Math.Min(maximumChange, Math.Max(minimumChange, idealSubcool));
                result = value + change;
            }

            return result;
        }

        /// <summary>
        /// Takes each system's on/off state from its compressor and copies it to the matching
        /// condenser and evaporator circuits and to the balance point. A null heat exchanger
        /// collection is skipped, which is how the condenser-only path passes no evaporators.
        /// </summary>
        private static void UpdateSystemOnOff(List<RefrigerationCircuitIterationInformation> balancePoints, IEnumerable<IHeatExchangerRefrigerant> condensers, IEnumerable<IHeatExchangerRefrigerant> evaporators, IEnumerable<Compressor> compressors)
        {
            foreach (var point in balancePoints)
            {
                // Single requires exactly one compressor per SystemID and throws if there are none
                // or several.
                var isCompressorOn = compressors.Single(x => x.SystemID == point.SystemID).IsCompressorOn;

                if(condensers != null)
                {
                    condensers.ForEach(x => x.RefrigerationCircuits.Where(y => y.SystemID == point.SystemID).ForEach(c => c.IsCircuitOn = isCompressorOn));
                }

                if(evaporators != null)
                {
                    evaporators.ForEach(x => x.RefrigerationCircuits.Where(y => y.SystemID == point.SystemID).ForEach(c => c.IsCircuitOn = isCompressorOn));
                }

                point.IsSystemOn = isCompressorOn;
            }
        }

        //Evaporator function
        private static void SystemPerformanceRun(List<RefrigerationCircuitIterationInformation> balancePoints, UnitOperationMode operatingMode, IEnumerable<IHeatExchangerRefrigerant> condensers, IEnumerable<IHeatExchangerRefrigerant> evaporators, IEnumerable<Compressor> compressors)
        {
            // The order is required: compressor outlets feed the condenser inlets, and condenser
            // outlets feed the evaporator inlets, so each stage must be calculated before the next
            // is updated.
            UpdateSystemOnOff(balancePoints, condensers, evaporators, compressors);

            UpdateCompressorConditions(compressors, balancePoints);
            CalculatePerformance(compressors, operatingMode);

            UpdateCondenserConditions(condensers, compressors, balancePoints);
            CalculatePerformance(condensers, operatingMode);

            UpdateEvaporatorConditions(evaporators, condensers, balancePoints);
            CalculatePerformance(evaporators, operatingMode);
        }

        //Condenser function
        private static void SystemPerformanceRun(List<RefrigerationCircuitIterationInformation> balancePoints, UnitOperationMode operatingMode, IEnumerable<IHeatExchangerRefrigerant> condensers, IEnumerable<Compressor> compressors)
        {
            // Same chain without the evaporator stage; null evaporators make UpdateSystemOnOff
            // skip them.
            UpdateSystemOnOff(balancePoints, condensers, null, compressors);

            UpdateCompressorConditions(compressors, balancePoints);
            CalculatePerformance(compressors, operatingMode);

            UpdateCondenserConditions(condensers, compressors, balancePoints);
            CalculatePerformance(condensers, operatingMode);
        }

        /// <summary>
        /// Stamps the system ID on the circuit and on both of its refrigerant connections, which
        /// the SystemID filters elsewhere in this class match against.
        /// </summary>
        private static void TagSystem(RefrigerationCircuit component, RefrigerationSystemID systemID)
        {
            component.SystemID = systemID;
            component.RefrigerantEnteringConnection.SystemID = systemID;
            component.RefrigerantLeavingConnection.SystemID = systemID;
        }

        /// <summary>
        /// Stamps only the two connections, for components that are not circuits.
        /// </summary>
        private static void TagSystem(IComponentRefrigeration component, RefrigerationSystemID systemID)
        {
            component.RefrigerantEnteringConnection.SystemID = systemID;
            component.RefrigerantLeavingConnection.SystemID = systemID;
        }

        /// <summary>
        /// Counts circuits across all given heat exchangers whose entering connection belongs to
        /// the system. The count is used to split mass flow evenly among those circuits.
        /// </summary>
        private static int CircuitCount(IEnumerable<IHeatExchangerRefrigerant> heatExchangers, RefrigerationSystemID systemID)
        {
            int result = 0;

            foreach (var h in heatExchangers)
            {
                foreach (var r in h.RefrigerationCircuits.Where(c => c.RefrigerantEnteringConnection.SystemID == systemID))
                {
                    result++;
                }
            }

            return result;
        }

        /// <summary>
        /// Calculates the components in the order the sequence yields them.
        /// </summary>
        private static void CalculatePerformance(IEnumerable<IComponent> components, UnitOperationMode mode)
        {
            foreach (var component in components)
            {
                component.CalculatePerformance(mode);
            }
        }

        /// <summary>
        /// Writes each balance point's guesses onto the compressor fed by that system. First throws
        /// if no balance point matches.
        /// </summary>
        private static void UpdateCompressorConditions(IEnumerable<Compressor> compressors, List<RefrigerationCircuitIterationInformation> balancePoints)
        {
            foreach (var comp in compressors)
            {
                var balancePoint = balancePoints.Where(s => s.SystemID == comp.RefrigerantEnteringConnection.SystemID).First();

                // Line losses widen the compressor lift. For example, SCT 110 with a 2 °F
                // discharge loss gives 112, and SET 45 with a 2 °F suction loss gives 43.
                comp.SaturatedDischargeTemp = balancePoint.SCT_F + balancePoint.DischargeLineLoss_dF;
                comp.SaturatedSuctionTemp = balancePoint.SET_F - balancePoint.SuctionLineLoss_dF;

                // A stored value drives the compressor; if none is stored, the compressor's own
                // value is stored, so both hold a value after the first run.
                if (balancePoint.EvaporatorSuperheat_dF.HasValue)
                {
                    comp.Superheat = balancePoint.EvaporatorSuperheat_dF.Value;
                }
                else
                {
                    balancePoint.EvaporatorSuperheat_dF = comp.Superheat;
                }

                if (balancePoint.CondenserSubcooling_dF.HasValue)
                {
                    comp.Subcool = balancePoint.CondenserSubcooling_dF.Value;
                }
                else
                {
                    balancePoint.CondenserSubcooling_dF = comp.Subcool;
                }
            }
        }

        /// <summary>
        /// For each running system, mixes the leaving streams of its compressors and gives every
        /// condenser circuit of that system an equal share of the mass flow. Each share is set at
        /// the mixed temperature and the system's SCT_F.
        /// </summary>
        private static void UpdateCondenserConditions(IEnumerable<IHeatExchangerRefrigerant> condensers, IEnumerable<Compressor> compressors, List<RefrigerationCircuitIterationInformation> balancePoints)
        {
            foreach (var system in balancePoints.Where(s => s.IsSystemOn))
            {
                FluidStreamPoint compOut = null;

                foreach (var comp in compressors.Where(c => c.RefrigerantLeavingConnection.SystemID == system.SystemID))
                {
                    compOut = FluidStreamPoint.MixTwoFluidStreamPoints(compOut, comp.RefrigerantLeavingConnection.RefrigerationStreamPoint.CopyOf());
                }

                // Splitting evenly means, for example, that 1200 lb/h over 3 circuits gives 400
                // lb/h each. When the count is zero the inner loop has no circuits, so no division
                // happens.
                var systemCircuitCount = CircuitCount(condensers, system.SystemID);

                foreach (var hx in condensers)
                {
                    foreach (var r in hx.RefrigerationCircuits.Where(c => c.RefrigerantEnteringConnection.SystemID == system.SystemID))
                    {
                        //Since this function is called in RC logic where the input is the condensing setpoint (aka SCT). This makes the system more difficult to converge because not
                        //every condenser defaults to 20 degree subcool. Changing the saturated state on this circuit will cause all condensers to genenerate an equal heat rejection
                        //of the total system. Only need to update the temperature of this circuit not the pressure. In the case that the SCT isn't solvable because it's too low or high,
                        //a saturation point error can occur because it's changed.
                        r.RefrigerantEnteringConnection.RefrigerationStreamPoint = new FluidStreamPoint(FluidStreamFlowInputOption.MassFlow, compOut.MassFlowRatePoundsPerHour / systemCircuitCount, compOut.FluidName, compOut.MassConcentration, FluidPointInputOption.SpecificEnthalpy, compOut.Temperature, system.SCT_F);
                    }
                }
            }
        }

        /// <summary>
        /// For each running system, mixes the streams leaving its condenser circuits and splits
        /// them evenly over its evaporator circuits. Each inlet is set at the system's SET_F and
        /// keeps the mixed stream's quality.
        /// </summary>
        private static void UpdateEvaporatorConditions(IEnumerable<IHeatExchangerRefrigerant> evaporators, IEnumerable<IHeatExchangerRefrigerant> condensers, List<RefrigerationCircuitIterationInformation> balancePoints)
        {
            foreach (var system in balancePoints.Where(s => s.IsSystemOn))
            {
                FluidStreamPoint condIn = null;

                foreach (var hx in condensers)
                {
                    foreach (var r in hx.RefrigerationCircuits.Where(c => c.RefrigerantLeavingConnection.SystemID == system.SystemID))
                    {
                        condIn = FluidStreamPoint.MixTwoFluidStreamPoints(condIn, r.RefrigerantLeavingConnection.RefrigerationStreamPoint.CopyOf());
                    }
                }

                var systemCircuitCount = CircuitCount(evaporators, system.SystemID);

                foreach (var hx in evaporators)
                {
                    foreach (var r in hx.RefrigerationCircuits.Where(c => c.RefrigerantEnteringConnection.SystemID == system.SystemID))
                    {
                        FluidStreamPoint newTxOutlet = new FluidStreamPoint(FluidStreamFlowInputOption.MassFlow, condIn.MassFlowRatePoundsPerHour / systemCircuitCount, condIn.FluidName, condIn.VolumetricConcentration, FluidPointInputOption.Temperature, system.SET_F, condIn.Quality);

                        r.RefrigerantEnteringConnection.RefrigerationStreamPoint = newTxOutlet;
                    }
                }
            }
        }

        /// <summary>
        /// Computes each system's residuals as compressor capacity minus evaporator capacity and
        /// compressor heat of rejection minus condenser capacity. Stopped systems are zeroed and
        /// marked converged. These residuals are what the Newton steps drive to zero.
        /// </summary>
        private static void CalculateConvergenceBasedOnCapacities(IEnumerable<IHeatExchangerRefrigerant> condensers, IEnumerable<IHeatExchangerRefrigerant> evaporators, IEnumerable<Compressor> compressors, List<RefrigerationCircuitIterationInformation> balancePoints)
        {
            foreach (var system in balancePoints)
            {
                if (system.IsSystemOn == false)
                {
                    system.EvaporatorConvergence = 0;
                    system.CondenserConvergence = 0;
                    system.EvaporatorConvergenceFraction = 0;
                    system.CondenserConvergenceFraction = 0;
                    system.IsConverged = true;
                    continue;
                }

                var compCapacity = 0d;
                var compHeatRejection = 0d;

                foreach (var comp in compressors.Where(c => c.RefrigerantEnteringConnection.SystemID == system.SystemID))
                {
                    compCapacity += comp.Capacity;
                    compHeatRejection += comp.HeatOfRejection;
                }

                var evapCapacity = 0d;

                foreach (var hx in evaporators)
                {
                    foreach (var r in hx.RefrigerationCircuits.Where(c => c.RefrigerantEnteringConnection.SystemID == system.SystemID))
                    {
                        evapCapacity += r.CapacityTotal;
                    }
                }

                var condCapacity = 0d;

                foreach (var hx in condensers)
                {
                    foreach (var r in hx.RefrigerationCircuits.Where(c => c.RefrigerantEnteringConnection.SystemID == system.SystemID))
                    {
                        condCapacity += r.CapacityTotal;
                    }
                }

                // A positive residual means the compressors exceed what the heat exchangers handle
                // at the current temperatures.
                system.EvaporatorConvergence = compCapacity - evapCapacity;
                system.CondenserConvergence = compHeatRejection - condCapacity;

                // Fractions are relative to the heat exchanger side. For example, compressor 10200
                // against evaporator 10000 gives 0.02.
                system.EvaporatorConvergenceFraction = (compCapacity - evapCapacity) / evapCapacity;
                system.CondenserConvergenceFraction = (compHeatRejection - condCapacity) / condCapacity;

                var convergence = 0.01;

                // Both fractions must be below 1%. In the example above, 0.02 fails, so the system
                // stays unconverged.
                if (Math.Abs(system.EvaporatorConvergenceFraction) < convergence && Math.Abs(system.CondenserConvergenceFraction) < convergence)
                {
                    system.IsConverged = true;
                }
                else
                {
                    system.IsConverged = false;
                }
            }
        }
    }
}
