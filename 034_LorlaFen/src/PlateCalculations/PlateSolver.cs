/*
 * Computes plate effectiveness from correlations whose coefficients come from a Plate, and derives
 * air flows, leaving temperatures and frost figures from it. CalculateEffectiveness is the shared
 * core. Both entry points run it alongside Psychrometrics.AcfmToScfm for five passes, because
 * effectiveness depends on the standard flows and the standard flows depend on the leaving air
 * state. CalculateRecoveryPerformance does this once per season string and writes raw and
 * supply-side effectiveness, enthalpies, flows and a preheater value to Outputs.
 * SolveWinterFrostProtection repeats the GetString11 pass, tests the exhaust leaving state against
 * a 32.0 limit and, when that test is met, searches for a warmer outdoor temperature that clears
 * it.
 */
using System;
using System.Collections.Generic;
using TelbeNex.CommonCode;
using LorlaFen.LorlaFen;
using Microsoft.VisualBasic.CompilerServices;
using Strings;
using Operators = Microsoft.VisualBasic.CompilerServices.Operators;

namespace PlateCalculations
{
    internal class PlateSolver
    {
        /// <summary>
        /// Seeds the winter standard flows from the actual FreshFlow and OutFlow, then runs the
        /// effectiveness/flow iteration with the GetString11 season string before the frost check.
        /// </summary>
        internal static void SolveWinterFrostProtection(Plate plate, Inputs inputs, ref Outputs outputs, List<ErrFlags> errors)
        {
            inputs.FreshSCFMWinter = inputs.FreshFlow;
            inputs.ExhaustSCFMWinter = inputs.OutFlow;
            var winterInputs = inputs;
            double supLatentEff = 0.0;
            double supSensibleEff = 0.0;
            double latentEff = 0.0;
            double sensibleEff = 0.0;
            var psychrometrics = new Psychrometrics
            {
                AirFlowUnits = winterInputs.AirFlowUnits,
                HumRatioUnits = winterInputs.HumRatioUnits
            };
            var inDB = winterInputs.InDBWin;
            var originalOutDB = winterInputs.OutDBWin;
            // These humidity ratios stay fixed for the whole method; only dry-bulb temperatures
            // vary in the later search.
            var InHR = psychrometrics.WetBulbHR(winterInputs.InDBWin, winterInputs.InWBWin, winterInputs.Elevation);
            var OutHR = psychrometrics.WetBulbHR(winterInputs.OutDBWin, winterInputs.OutWBWin, winterInputs.Elevation);
            var outDB = winterInputs.OutDBWin;
            // OAFrac is FreshFlow over OutFlow, and CalculateEffectiveness uses it to choose
            // between the L and H coefficient sets.
            var OAFrac = winterInputs.FreshFlow / winterInputs.OutFlow;
            var freshScfm = winterInputs.FreshSCFMWinter;
            var exhaustScfm = winterInputs.ExhaustSCFMWinter;
            CalculateEffectiveness(ref supLatentEff, ref supSensibleEff, ref latentEff, ref sensibleEff, ref freshScfm,
                ref exhaustScfm, plate, StringResources.GetString11(), OAFrac);
            winterInputs.ExhaustSCFMWinter = exhaustScfm;
            winterInputs.FreshSCFMWinter = freshScfm;
            var iteration = 1;
            // Runs five passes (iteration 1 through 5). Each pass takes effectiveness at the
            // current standard flows, estimates the fresh-side leaving state from it, and converts
            // FreshFlow to standard flow at that state. The exhaust side is always converted at
            // the indoor winter state.
            do
            {
                freshScfm = winterInputs.FreshSCFMWinter;
                exhaustScfm = winterInputs.ExhaustSCFMWinter;
                CalculateEffectiveness(ref supLatentEff, ref supSensibleEff, ref latentEff, ref sensibleEff,
                    ref freshScfm, ref exhaustScfm, plate, StringResources.GetString11(), OAFrac);
                winterInputs.ExhaustSCFMWinter = exhaustScfm;
                winterInputs.FreshSCFMWinter = freshScfm;
                // Gives the fresh-side leaving dry bulb. For example, OutDBWin 0, InDBWin 70 and
                // supSensibleEff 0.7 give 0 - 0.7 * (0 - 70) = 49.
                var outDBDP = winterInputs.OutDBWin - supSensibleEff * (winterInputs.OutDBWin - winterInputs.InDBWin);
                var InHRDP = OutHR - supLatentEff * (OutHR - InHR);
                winterInputs.FreshSCFMWinter = psychrometrics.AcfmToScfm(winterInputs.FreshFlow, outDBDP, InHRDP,
                    winterInputs.Elevation);
                winterInputs.ExhaustSCFMWinter = psychrometrics.AcfmToScfm(winterInputs.OutFlow, winterInputs.InDBWin,
                    InHR, winterInputs.Elevation);
                iteration = checked(iteration + 1);
            } while (iteration <= 5);

            // These use the supply-side effectiveness values, as the flow loop does. When fresh
            // flow is above exhaust flow they differ from the raw ones.
            var supplyDB = outDB - supSensibleEff * (outDB - inDB);
            var supplyHR = OutHR - supLatentEff * (OutHR - InHR);
            // Finds the exhaust leaving temperature by an energy balance: the fresh stream's
            // temperature rise, weighted by its SCFM, is taken from the exhaust stream. With both
            // flows at 1000, outDB 0, inDB 70 and supplyDB 49, DATDP = (0 + 70000 - 49000) / 1000
            // = 21.
            var DATDP = (winterInputs.FreshSCFMWinter * outDB + winterInputs.ExhaustSCFMWinter * inDB -
                         winterInputs.FreshSCFMWinter * supplyDB) / winterInputs.ExhaustSCFMWinter;
            // The same balance, applied to humidity ratios, gives the exhaust leaving humidity
            // ratio.
            var exhaustHR = (winterInputs.FreshSCFMWinter * OutHR + winterInputs.ExhaustSCFMWinter * InHR -
                             winterInputs.FreshSCFMWinter * supplyHR) / winterInputs.ExhaustSCFMWinter;
            // The reference humidity ratio comes from HumidityRatio(95.0, DATDP, elevation); the
            // tests below compare exhaustHR against it.
            var saturationHR = psychrometrics.HumidityRatio(95.0, DATDP, winterInputs.Elevation);
            // These are the defaults when no search runs: Capacity is zero and TFrost equals the
            // winter outdoor dry bulb.
            outputs.Capacity = 0.0;
            outputs.TFrost = winterInputs.OutDBWin;
            // The non-short-circuit & evaluates both sides but gives the same result as &&. The
            // search runs only when DATDP is at or below 32.0 and the exhaust humidity ratio is
            // above the reference or not positive.
            if ((saturationHR < exhaustHR || exhaustHR <= 0.0) & (DATDP <= 32.0))
            {
                var factor = 1.0;
                var lowTemp = outDB;
                var highTemp = inDB;
                var searching = true;
                // Grid-searches outDB from lowTemp to highTemp in tenths of the window. The first
                // step that clears the condition narrows the window to the tenth before it, and
                // factor tracks the scale (1.0, then 0.1, then 0.01); a hit at factor 0.01 ends
                // the search. Example: low 0 and high 70 test 7, 14, 21 and so on; a hit at 21
                // sets the window to 14..21, then steps of 0.7, then 0.07.
                while (searching)
                {
                    var step = 1;
                    do
                    {
                        outDB = lowTemp + step * (highTemp - lowTemp) / 10.0;
                        // Only outDB changes between steps, so supplyHR and exhaustHR keep their
                        // post-loop values while the temperatures are recomputed.
                        supplyDB = outDB - supSensibleEff * (outDB - inDB);
                        supplyHR = OutHR - supLatentEff * (OutHR - InHR);
                        DATDP = (winterInputs.FreshSCFMWinter * outDB + winterInputs.ExhaustSCFMWinter * inDB -
                                 winterInputs.FreshSCFMWinter * supplyDB) / winterInputs.ExhaustSCFMWinter;
                        exhaustHR = (winterInputs.FreshSCFMWinter * OutHR + winterInputs.ExhaustSCFMWinter * InHR -
                                     winterInputs.FreshSCFMWinter * supplyHR) / winterInputs.ExhaustSCFMWinter;
                        // A step passes only when the reference humidity ratio is at least
                        // exhaustHR and DATDP is above 32.0; otherwise the next step is tried.
                        if (!((psychrometrics.HumidityRatio(95.0, DATDP, winterInputs.Elevation) < exhaustHR ||
                               (DATDP <= 32.0))))
                        {
                            if (factor == 0.01)
                            {
                                winterInputs.OutDBWin = originalOutDB;
                                // TFrost is capped at 32.0, and Capacity is its rise above the
                                // original outdoor dry bulb. For example, a hit at 18.5 with
                                // OutDBWin 0 gives TFrost 18.5 and Capacity 18.5.
                                outputs.TFrost = System.Math.Min(outDB, 32.0);
                                outputs.Capacity = outputs.TFrost - winterInputs.OutDBWin;
                                searching = false;
                                break;
                            }

                            // The new lower bound is the previous grid point, which did not clear
                            // the condition, so the answer stays bracketed between the bounds.
                            lowTemp = outDB - (highTemp - lowTemp) / 10.0;
                            highTemp = outDB;
                            factor /= 10.0;
                            break;
                        }

                        step = checked(step + 1);
                    } while (step <= 10);
                }
            }
        }

        /// <summary>
        /// Evaluates the Plate correlation A1 + A2*r + A3*v + A4*sqrt(r*v) + A5*(r*v)^0.25, where r
        /// is the flow ratio folded into 0..1 and v is freshFlow over FaceArea. freshFlow and
        /// exhaustFlow are passed by ref but only read, so the callers' copy-back leaves them
        /// unchanged. Raw values go to latentEff and sensibleEff, and the sup outputs are the
        /// supply-side values.
        /// </summary>
        private static void CalculateEffectiveness(ref double supLatentEff, ref double supSensibleEff,
            ref double latentEff, ref double sensibleEff, ref double freshFlow, ref double exhaustFlow, Plate plate,
            string season, double oaFraction)
        {
            double flowRatio;
            var ratio = 0.0;
            // A zero exhaust flow leaves ratio at 0, so flowRatio is 0 and only the A1 and A3
            // terms contribute.
            if (exhaustFlow != 0.0)
            {
                ratio = freshFlow / exhaustFlow;
            }

            // Folding keeps flowRatio at or below 1: fresh 1200 and exhaust 1000 give ratio 1.2
            // and flowRatio 1 / 1.2 = 0.833.
            if (ratio > 1.0)
            {
                flowRatio = 1.0 / ratio;
            }
            else
            {
                flowRatio = ratio;
            }

            var faceVelocity = freshFlow / plate.FaceArea;
            // Uses a binary, case-sensitive comparison (textCompare false). A season equal to
            // GetString12 uses the _S coefficients; any other string falls through to the _W
            // coefficients.
            if (Operators.CompareString(season, StringResources.GetString12(), false) == 0)
            {
                // An oaFraction below 1.0 selects the L coefficients; otherwise the H coefficients
                // are used.
                if (oaFraction < 1.0)
                {
                    latentEff = plate.A1LATL_S + plate.A2LATL_S * flowRatio + plate.A3LATL_S * faceVelocity +
                                plate.A4LATL_S * Math.Pow(flowRatio * faceVelocity, 0.5) +
                                plate.A5LATL_S * Math.Pow(flowRatio * faceVelocity, 0.25);
                    sensibleEff = plate.A1SENSL_S + plate.A2SENSL_S * flowRatio + plate.A3SENSL_S * faceVelocity +
                                  plate.A4SENSL_S * Math.Pow(flowRatio * faceVelocity, 0.5) +
                                  plate.A5SENSL_S * Math.Pow(flowRatio * faceVelocity, 0.25);
                }
                else
                {
                    latentEff = plate.A1LATH_S + plate.A2LATH_S * flowRatio + plate.A3LATH_S * faceVelocity +
                                plate.A4LATH_S * Math.Pow(flowRatio * faceVelocity, 0.5) +
                                plate.A5LATH_S * Math.Pow(flowRatio * faceVelocity, 0.25);
                    sensibleEff = plate.A1SENSH_S + plate.A2SENSH_S * flowRatio + plate.A3SENSH_S * faceVelocity +
                                  plate.A4SENSH_S * Math.Pow(flowRatio * faceVelocity, 0.5) +
                                  plate.A5SENSH_S * Math.Pow(flowRatio * faceVelocity, 0.25);
                }
            }
            else if (oaFraction < 1.0)
            {
                sensibleEff = plate.A1SENSL_W + plate.A2SENSL_W * flowRatio + plate.A3SENSL_W * faceVelocity +
                              plate.A4SENSL_W * Math.Pow(flowRatio * faceVelocity, 0.5) +
                              plate.A5SENSL_W * Math.Pow(flowRatio * faceVelocity, 0.25);
                latentEff = plate.A1LATL_W + plate.A2LATL_W * flowRatio + plate.A3LATL_W * faceVelocity +
                            plate.A4LATL_W * Math.Pow(flowRatio * faceVelocity, 0.5) +
                            plate.A5LATL_W * Math.Pow(flowRatio * faceVelocity, 0.25);
            }
            else if (oaFraction == 1.0)
            {
                sensibleEff = plate.A1SENSH_W + plate.A2SENSH_W * flowRatio + plate.A3SENSH_W * faceVelocity +
                              plate.A4SENSH_W * Math.Pow(flowRatio * faceVelocity, 0.5) +
                              plate.A5SENSH_W * Math.Pow(flowRatio * faceVelocity, 0.25);
                latentEff = plate.A1LATH_W + plate.A2LATH_W * flowRatio + plate.A3LATH_W * faceVelocity +
                            plate.A4LATH_W * Math.Pow(flowRatio * faceVelocity, 0.5) +
                            plate.A5LATH_W * Math.Pow(flowRatio * faceVelocity, 0.25);
            }
            else
            {
                latentEff = plate.A1LATH_W + plate.A2LATH_W * flowRatio + plate.A3LATH_W * faceVelocity +
                            plate.A4LATH_W * Math.Pow(flowRatio * faceVelocity, 0.5) +
                            plate.A5LATH_W * Math.Pow(flowRatio * faceVelocity, 0.25);
                sensibleEff = plate.A1SENSH_W + plate.A2SENSH_W * flowRatio + plate.A3SENSH_W * faceVelocity +
                              plate.A4SENSH_W * Math.Pow(flowRatio * faceVelocity, 0.5) +
                              plate.A5SENSH_W * Math.Pow(flowRatio * faceVelocity, 0.25);
            }

            // Applies an upper cap only: values at or above 0.99 become 0.99, and negative results
            // pass through.
            if (latentEff >= 0.99)
            {
                latentEff = 0.99;
            }

            if (sensibleEff >= 0.99)
            {
                sensibleEff = 0.99;
            }

            // With more fresh flow than exhaust flow, the supply-side values are divided by the
            // ratio, so raw 0.75 at ratio 1.2 gives 0.625. Otherwise they equal the raw values.
            if (ratio > 1.0)
            {
                supLatentEff = latentEff / ratio;
                supSensibleEff = sensibleEff / ratio;
                return;
            }

            supLatentEff = latentEff;
            supSensibleEff = sensibleEff;
        }

        /// <summary>
        /// Runs the effectiveness/flow iteration first with the GetString12 season and the
        /// Sum-suffixed inputs, then with GetString11 and the Win-suffixed inputs. It stores both
        /// sets in outputs.EffValues and writes the converged flows back into the inputs SCFM
        /// fields.
        /// </summary>
        internal static void CalculateRecoveryPerformance(Plate plate, Inputs inputs, ref Outputs outputs,
            ref List<ErrFlags> errors, bool applyCorrections)
        {
            int iteration;
            double latentEff = 0;
            double sensibleEff = 0;
            double supLatentEff = 0;
            double supSensibleEff = 0;
            double winterLatentEff = 0;
            double winterSensibleEff = 0;
            double winterSupLatentEff = 0;
            double winterSupSensibleEff = 0;
            var psychrometrics = new Psychrometrics
            {
                AirFlowUnits = inputs.AirFlowUnits,
                HumRatioUnits = inputs.HumRatioUnits
            };
            // Air properties are set for the elevation before any conversion; the pressure and
            // density getters are read and their values discarded.
            psychrometrics.SetAirProperties(inputs.Elevation);
            _ = psychrometrics.AirPressure;
            _ = psychrometrics.AirDensity;
            var inHR = psychrometrics.WetBulbHR(inputs.InDBSum, inputs.InWBSum, inputs.Elevation);
            var outHR = psychrometrics.WetBulbHR(inputs.OutDBSum, inputs.OutWBSum, inputs.Elevation);
            var inHRWin = psychrometrics.WetBulbHR(inputs.InDBWin, inputs.InWBWin, inputs.Elevation);
            var outHRWin = psychrometrics.WetBulbHR(inputs.OutDBWin, inputs.OutWBWin, inputs.Elevation);
            // OAFrac uses the actual flows and drives the coefficient choice for both seasons.
            var OAFrac = inputs.FreshFlow / inputs.OutFlow;
            iteration = 1;
            double outDBDP, outHRDP;
            double freshScfm;
            double exhaustScfm;
            // Runs five passes, as in the winter frost loop: effectiveness from the current
            // standard flows, the fresh leaving state from that, then an ACFM-to-SCFM conversion
            // at that state.
            do
            {
                freshScfm = inputs.FreshSCFM;
                exhaustScfm = inputs.ExhaustSCFM;
                CalculateEffectiveness(ref supLatentEff, ref supSensibleEff, ref latentEff, ref sensibleEff,
                    ref freshScfm, ref exhaustScfm, plate, StringResources.GetString12(), OAFrac);
                inputs.ExhaustSCFM = exhaustScfm;
                inputs.FreshSCFM = freshScfm;
                outDBDP = inputs.OutDBSum - supSensibleEff * (inputs.OutDBSum - inputs.InDBSum);
                outHRDP = outHR - supLatentEff * (outHR - inHR);
                inputs.FreshSCFM = psychrometrics.AcfmToScfm(inputs.FreshFlow, outDBDP, outHRDP, inputs.Elevation);
                inputs.ExhaustSCFM = psychrometrics.AcfmToScfm(inputs.OutFlow, inputs.InDBSum, inHR, inputs.Elevation);
                iteration = checked(iteration + 1);
            } while (iteration <= 5);

            freshScfm = inputs.FreshSCFM;
            exhaustScfm = inputs.ExhaustSCFM;
            // One more call after the loop makes the stored effectiveness match the final
            // converged flows rather than the flows at the start of the last pass.
            CalculateEffectiveness(ref supLatentEff, ref supSensibleEff, ref latentEff, ref sensibleEff, ref freshScfm,
                ref exhaustScfm, plate, StringResources.GetString12(), OAFrac);
            inputs.ExhaustSCFM = exhaustScfm;
            inputs.FreshSCFM = freshScfm;
            outputs.EffValues.LatentEffectiveness = latentEff;
            outputs.EffValues.SensibleEffectiveness = sensibleEff;
            outputs.EffValues.SupLatentEffectiveness = supLatentEff;
            outputs.EffValues.SupSensibleEffectiveness = supSensibleEff;
            // The second season starts from the first season's converged standard flows.
            inputs.FreshSCFMWinter = inputs.FreshSCFM;
            inputs.ExhaustSCFMWinter = inputs.ExhaustSCFM;
            iteration = 1;
            do
            {
                freshScfm = inputs.FreshSCFMWinter;
                exhaustScfm = inputs.ExhaustSCFMWinter;
                CalculateEffectiveness(ref winterSupLatentEff, ref winterSupSensibleEff, ref winterLatentEff,
                    ref winterSensibleEff, ref freshScfm, ref exhaustScfm, plate, StringResources.GetString11(),
                    OAFrac);
                inputs.ExhaustSCFMWinter = exhaustScfm;
                inputs.FreshSCFMWinter = freshScfm;
                var outDBDPWin = inputs.OutDBWin - winterSupSensibleEff * (inputs.OutDBWin - inputs.InDBWin);
                var outHRDPWin = outHRWin - winterSupLatentEff * (outHRWin - inHRWin);
                inputs.FreshSCFMWinter = psychrometrics.AcfmToScfm(inputs.FreshFlow, outDBDPWin, outHRDPWin, inputs.Elevation);
                inputs.ExhaustSCFMWinter =
                    psychrometrics.AcfmToScfm(inputs.OutFlow, inputs.InDBWin, inHRWin, inputs.Elevation);
                iteration = checked(iteration + 1);
            } while (iteration <= 5);

            freshScfm = inputs.FreshSCFMWinter;
            exhaustScfm = inputs.ExhaustSCFMWinter;
            CalculateEffectiveness(ref winterSupLatentEff, ref winterSupSensibleEff, ref winterLatentEff,
                ref winterSensibleEff, ref freshScfm, ref exhaustScfm, plate, StringResources.GetString11(), OAFrac);
            inputs.ExhaustSCFMWinter = exhaustScfm;
            inputs.FreshSCFMWinter = freshScfm;
            outputs.EffValues.WinterLatentEffectiveness = winterLatentEff;
            outputs.EffValues.WinterSensibleEffectiveness = winterSensibleEff;
            outputs.EffValues.WinterSupLatentEffectiveness = winterSupLatentEff;
            outputs.EffValues.WinterSupSensibleEffectiveness = winterSupSensibleEff;
            // PreHeater is the product of 1.08, the winter fresh SCFM, OACF, (1 + EATR / 100) and
            // inputs.Capacity; EATR 5, for example, contributes a factor of 1.05.
            outputs.PreHeater = 1.08 * inputs.FreshSCFMWinter * inputs.OACF * (1.0 + inputs.EATR / 100.0) * inputs.Capacity;
            outputs.NeededValues.EnthSumO = psychrometrics.Enthalpy(inputs.OutDBSum, outHR);
            outputs.NeededValues.EnthSumI = psychrometrics.Enthalpy(inputs.InDBSum, inHR);
            outputs.NeededValues.EnthWinO = psychrometrics.Enthalpy(inputs.OutDBWin, outHRWin);
            outputs.NeededValues.EnthWinI = psychrometrics.Enthalpy(inputs.InDBWin, inHRWin);
            // The reported flows are the GetString12-season ones; the winter flows stay only in
            // inputs.
            outputs.FreshSCFM = inputs.FreshSCFM;
            outputs.ExhaustSCFM = inputs.ExhaustSCFM;
            // The corrections receive the supply-side effectiveness values, carried in the
            // raw-value locals, which are reused here.
            if (applyCorrections)
            {
                latentEff = outputs.EffValues.SupLatentEffectiveness;
                sensibleEff = outputs.EffValues.SupSensibleEffectiveness;
                winterLatentEff = outputs.EffValues.WinterSupLatentEffectiveness;
                winterSensibleEff = outputs.EffValues.WinterSupSensibleEffectiveness;
                SharedFunctions.EffectivenessCorrections_pub(inputs, ref outputs, ref errors, latentEff, sensibleEff,
                    winterLatentEff, winterSensibleEff);
            }
        }
    }
}
