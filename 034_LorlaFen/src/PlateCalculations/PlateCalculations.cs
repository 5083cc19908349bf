/*
 * Computes summer and winter performance figures for one Plate and writes them into the caller's
 * CalculatedOutputs, reporting problems by appending ErrFlags to the caller's list.
 * PlateCalculator.CalculatePlate validates the plate and flow range, resolves pressures through
 * PressureTypeResolver and rejects excessive pressure drop. It then runs PlateSolver's frost and
 * recovery steps, repeating them in a summer loop and then a winter loop until the standard flows
 * match the requested ones within 1%. PressureTypeResolver maps the two pressure-type strings to a
 * case number for PressureCalculator. PlateResultMapper runs the same chain once, with no flow
 * correction and no range or pressure-drop checks.
 */
using System;

namespace PlateCalculations
{
    /// <summary>
    /// Full calculation path: each call builds fresh Inputs, Outputs and Psychrometrics objects, so
    /// no state carries over between calls apart from what is written to dllInputs.CalcOutputs and
    /// the errors list.
    /// </summary>
    internal class PlateCalculator
    {
        /// <summary>
        /// Early exits (null plate, flow out of range, pressure drop too high) leave every
        /// CalcOutputs field as it was. Only a thrown exception escapes; every other problem
        /// becomes an ErrFlags entry.
        /// </summary>
        internal void CalculatePlate(
            LorlaFen.LorlaFen.Plate plate,
            TelbeNex.CommonCode.FunctionDLLInputs dllInputs,
            ref System.Collections.Generic.List<TelbeNex.CommonCode.ErrFlags> errors
        )
        {
            TelbeNex.CommonCode.Psychrometrics psychrometrics = new TelbeNex.CommonCode.Psychrometrics();
            TelbeNex.CommonCode.Inputs inputs = new TelbeNex.CommonCode.Inputs();
            TelbeNex.CommonCode.Outputs outputs = new TelbeNex.CommonCode.Outputs();
            // All results are written through this reference. Several fields are written twice,
            // first from the summer pass and then from the winter pass, so the winter values are
            // the ones left at the end.
            TelbeNex.CommonCode.CalculatedOutputs calcOutputs = dllInputs.CalcOutputs;
            // freshFlow/outFlow and requestedFreshFlow/requestedOutFlow all hold the caller's
            // original flows and are never reassigned. The first pair is the convergence target
            // and the second pair is converted to actual flow on each correction, while
            // inputs.FreshFlow/OutFlow change from pass to pass.
            double freshFlow = dllInputs.AirFlows.FreshFlow;
            double outFlow = dllInputs.AirFlows.OutFlow;
            double requestedFreshFlow = dllInputs.AirFlows.FreshFlow;
            double requestedOutFlow = dllInputs.AirFlows.OutFlow;
            try
            {
                inputs.ConfigFileLocation = dllInputs.ConfigFileLocation;
                inputs.AirFlowUnits = dllInputs.AirFlowUnits;
                inputs.HumRatioUnits = dllInputs.HumRatioUnits;
                inputs.FanEff = dllInputs.FanEff;
                // Fixed to false here whatever the caller passes; the caller's metric setting is
                // not read on this path.
                inputs.Metric = false;
                inputs.PercentRatedRPM = dllInputs.PercentRatedRPM;
                inputs.SSPress = dllInputs.UnitPressures.SSPress;
                inputs.ESPress = dllInputs.UnitPressures.ESPress;
                inputs.SSPresT = dllInputs.UnitPressures.SSPresT;
                inputs.ESPresT = dllInputs.UnitPressures.ESPresT;
                inputs.Elevation = dllInputs.Location.Elevation;
                inputs.Model = dllInputs.ModelParam.Model;
                // This first instance is the one added on the two early-return errors. Later
                // errors each get a new ErrFlags, so list entries never share one object.
                TelbeNex.CommonCode.ErrFlags errFlags = new TelbeNex.CommonCode.ErrFlags();
                // A null plate is reported as error type 21 and nothing else runs. The check sits
                // here because plate.ID is the first plate member read.
                if (plate == null)
                {
                    errFlags.ErrType = 21;
                    errors.Add(errFlags);
                    return;
                }
                inputs.ModelID = plate.ID;
                double minFlow = plate.MinFlow;
                double maxFlow = plate.MaxFlow;
                // The | operators bind tighter than ||, so this reads (fresh out of range) || (out
                // out of range). Example with MinFlow 500 and MaxFlow 3000: fresh 2000 passes, but
                // out 3500 fails the second group and error 9 is raised. Bounds are inclusive, so
                // a flow equal to MinFlow or MaxFlow is accepted.
                if (
                    (dllInputs.AirFlows.FreshFlow < minFlow) | (dllInputs.AirFlows.FreshFlow > maxFlow)
                    || (dllInputs.AirFlows.OutFlow < minFlow) | (dllInputs.AirFlows.OutFlow > maxFlow)
                )
                {
                    errFlags.ErrType = 9;
                    errors.Add(errFlags);
                    return;
                }
                inputs.EATR = dllInputs.ModelParam.EATR;
                inputs.OACF = dllInputs.ModelParam.OACF;
                inputs.Sensible = dllInputs.ModelParam.Sensible;
                // Only the true case is written. When Sensible is false, BedeSpecial keeps
                // whatever value the new Inputs object holds.
                if (inputs.Sensible)
                {
                    inputs.BedeSpecial = true;
                }
                inputs.FreshFlow = dllInputs.AirFlows.FreshFlow;
                inputs.OutFlow = dllInputs.AirFlows.OutFlow;
                // The first pressure pass uses the raw requested flows. outputs is passed by ref,
                // so the resolver chain may replace the Outputs instance, and every later read
                // sees the latest one.
                PressureTypeResolver.ResolvePressureCase(plate, inputs, ref outputs, ref errors);
                // This check only adds error 3 and does not stop the run. Example: OutdoorPressure
                // 1.2 and ReturnPressure 1.5 give -0.3, which raises the flag when a purge angle
                // is set.
                if (inputs.PurgeAngle > 0.0 & outputs.OutdoorPressure - outputs.ReturnPressure < 0)
                {
                    errFlags = new TelbeNex.CommonCode.ErrFlags();
                    errFlags.ErrType = 3;
                    errors.Add(errFlags);
                }
                // If either side's pressure drop exceeds AllowedDP, error 10 is recorded and the
                // whole performance calculation in the else branch is skipped, so no CalcOutputs
                // field is written on this path.
                if ((outputs.SupPressDrop > outputs.AllowedDP) | (outputs.ExhPressDrop > outputs.AllowedDP))
                {
                    errFlags = new TelbeNex.CommonCode.ErrFlags();
                    errFlags.ErrType = 10;
                    errors.Add(errFlags);
                }
                else
                {
                    // Resets the flows to the raw requested values and carries forward the EATR
                    // and OACF from the pressure step, because the frost and recovery solvers read
                    // them from inputs.
                    inputs.FreshFlow = dllInputs.AirFlows.FreshFlow;
                    inputs.OutFlow = dllInputs.AirFlows.OutFlow;
                    inputs.EATR = outputs.EATR;
                    inputs.OACF = outputs.OACF;
                    // Local air properties depend only on elevation, so they are computed once and
                    // reused inside both correction loops.
                    psychrometrics.SetAirProperties(inputs.Elevation);
                    double airPressure = psychrometrics.AirPressure;
                    double airDensity = psychrometrics.AirDensity;
                    inputs.OutdoorFlow = outputs.OutdoorFlow;
                    inputs.FanPower = outputs.FanPower;
                    // Scales the flow by the ratio of local air density to 0.075. Example: a
                    // density of 0.0675 gives a ratio of 0.9, so 2000 becomes 1800.
                    inputs.FreshSCFM = airDensity / 0.075 * inputs.FreshFlow;
                    inputs.ExhaustSCFM = airDensity / 0.075 * inputs.OutFlow;
                    inputs.OutDBSum = dllInputs.AirInlet.OutDBSum;
                    inputs.InDBSum = dllInputs.AirInlet.InDBSum;
                    inputs.OutWBSum = dllInputs.AirInlet.OutWBSum;
                    inputs.InWBSum = dllInputs.AirInlet.InWBSum;
                    inputs.OutDBWin = dllInputs.AirInlet.OutDBWin;
                    inputs.InDBWin = dllInputs.AirInlet.InDBWin;
                    inputs.OutWBWin = dllInputs.AirInlet.OutWBWin;
                    inputs.InWBWin = dllInputs.AirInlet.InWBWin;
                    // Frost solving has to precede recovery, because its TFrost and Capacity feed
                    // ControlTemp, OptFrost and Capacity on inputs, which
                    // CalculateRecoveryPerformance then reads.
                    PlateSolver.SolveWinterFrostProtection(plate, inputs, ref outputs, errors);
                    inputs.ControlTemp = outputs.TFrost;
                    // A positive Capacity means frost protection is needed. With FrostControl 0 it
                    // is reported as error 19 and recovery runs with OptFrost 0, but PreHeatTemp
                    // still records TFrost. Otherwise OptFrost 1 enables it. Zero or negative
                    // capacity clears PreHeatTemp.
                    if (outputs.Capacity > 0.0)
                    {
                        if (dllInputs.FrostControl == 0)
                        {
                            errFlags = new TelbeNex.CommonCode.ErrFlags();
                            errFlags.ErrType = 19;
                            errors.Add(errFlags);
                            calcOutputs.PreHeatTemp = outputs.TFrost;
                            outputs.PreHeatTemp = outputs.TFrost;
                            inputs.OptFrost = 0;
                        }
                        else
                        {
                            outputs.PreHeatTemp = outputs.TFrost;
                            inputs.OptFrost = 1;
                        }
                    }
                    else
                    {
                        outputs.PreHeatTemp = 0.0;
                        inputs.OptFrost = 0;
                    }
                    // Copied in all three branches, so recovery always sees the capacity the frost
                    // step just produced.
                    inputs.Capacity = outputs.Capacity;
                    PlateSolver.CalculateRecoveryPerformance(plate, inputs, ref outputs, ref errors, true);
                    // converged is reused for the winter loop below, so it must be reset to false
                    // before that loop. freshAcfm and outAcfm are only assigned inside correction
                    // passes.
                    bool converged = false;
                    double freshAcfm;
                    double outAcfm;
                    // Summer correction loop. It repeats the pressure, frost and recovery chain
                    // with corrected flows until both computed standard flows are within 1% of the
                    // requested ones. The loop has no iteration cap, so it ends only when that
                    // test passes or a callee throws.
                    while (!converged)
                    {
                        // The supply side is converted at the solver's leaving supply state, while
                        // the return side uses the entering indoor state from inputs. Each side is
                        // measured at its own air condition.
                        double supplyHumRatio = psychrometrics.WetBulbHR(outputs.SupDBSum, outputs.SupWBSum, inputs.Elevation);
                        double supplyFlow = psychrometrics.AcfmToScfm(outputs.SupplyFlow, outputs.SupDBSum, supplyHumRatio, inputs.Elevation);
                        double returnHumRatio = psychrometrics.WetBulbHR(inputs.InDBSum, inputs.InWBSum, inputs.Elevation);
                        double returnFlow = psychrometrics.AcfmToScfm(outputs.ReturnFlow, inputs.InDBSum, returnHumRatio, inputs.Elevation);
                        // Example with freshFlow 2000 (tolerance 20) and outFlow 1800 (tolerance
                        // 18): supply 1985 and return 1790 both pass, so the loop ends. Supply
                        // 1975 fails, and another correction pass runs. Both comparisons are
                        // strict, and & evaluates both sides.
                        if (!(
                            (Math.Abs(freshFlow - supplyFlow) < freshFlow * 0.01) & (Math.Abs(outFlow - returnFlow) < outFlow * 0.01)
                        ))
                        {
                            // The original requested standard flow is converted to actual flow at
                            // the current air state and then reduced by EATR percent. Example:
                            // 2100 at EATR 5 gives 2100 - 105 = 1995.
                            freshAcfm = psychrometrics.ScfmToAcfm(requestedFreshFlow, outputs.SupDBSum, supplyHumRatio, inputs.Elevation);
                            inputs.FreshFlow = freshAcfm - freshAcfm * outputs.EATR / 100.0;
                            outAcfm = psychrometrics.ScfmToAcfm(requestedOutFlow, inputs.InDBSum, returnHumRatio, inputs.Elevation);
                            inputs.OutFlow = outAcfm - outAcfm * outputs.EATR / 100.0;
                            // Repeats the same sequence as before the loop so that pressures, EATR
                            // and OACF match the corrected flows before frost and recovery are
                            // solved again.
                            PressureTypeResolver.ResolvePressureCase(plate, inputs, ref outputs, ref errors);
                            inputs.EATR = outputs.EATR;
                            inputs.OACF = outputs.OACF;
                            inputs.FreshSCFM = airDensity / 0.075 * inputs.FreshFlow;
                            inputs.ExhaustSCFM = airDensity / 0.075 * inputs.OutFlow;
                            PlateSolver.SolveWinterFrostProtection(plate, inputs, ref outputs, errors);
                            inputs.ControlTemp = outputs.TFrost;
                            // Same frost decision as before the loop, repeated so that OptFrost
                            // and PreHeatTemp follow the capacity of this pass. Error 19 is
                            // appended again on each pass where it applies.
                            if (outputs.Capacity > 0.0)
                            {
                                if (dllInputs.FrostControl == 0)
                                {
                                    errFlags = new TelbeNex.CommonCode.ErrFlags();
                                    errFlags.ErrType = 19;
                                    errors.Add(errFlags);
                                    calcOutputs.PreHeatTemp = outputs.TFrost;
                                    outputs.PreHeatTemp = outputs.TFrost;
                                    inputs.OptFrost = 0;
                                }
                                else
                                {
                                    outputs.PreHeatTemp = outputs.TFrost;
                                    inputs.OptFrost = 1;
                                }
                            }
                            else
                            {
                                outputs.PreHeatTemp = 0.0;
                                inputs.OptFrost = 0;
                            }
                            inputs.Capacity = outputs.Capacity;
                            PlateSolver.CalculateRecoveryPerformance(plate, inputs, ref outputs, ref errors, true);
                        }
                        else
                        {
                            converged = true;
                        }
                    }
                    // Passed by ref to the certification check, which sets it. The same variable
                    // is reused for the winter check, so it enters that call holding the summer
                    // result.
                    bool showLogo = false;
                    double summerRelHum = psychrometrics.RelHum(inputs.OutDBSum, inputs.OutWBSum, inputs.Elevation);
                    calcOutputs.EATR = outputs.EATR;
                    calcOutputs.OACF = outputs.OACF;
                    calcOutputs.OutdoorFlow = outputs.OutdoorFlow;
                    calcOutputs.SupplyFlow = outputs.SupplyFlow;
                    calcOutputs.ReturnFlow = outputs.ReturnFlow;
                    calcOutputs.ExhaustFlow = outputs.ExhaustFlow;
                    calcOutputs.FanPower = outputs.FanPower;
                    calcOutputs.AllowedDP = outputs.AllowedDP;
                    calcOutputs.SupPressDrop = outputs.SupPressDrop;
                    calcOutputs.ExhPressDrop = outputs.ExhPressDrop;
                    calcOutputs.OutdoorPressure = outputs.OutdoorPressure;
                    calcOutputs.SupplyPressure = outputs.SupplyPressure;
                    calcOutputs.ExhaustPressure = outputs.ExhaustPressure;
                    calcOutputs.ReturnPressure = outputs.ReturnPressure;
                    // A positive purge angle is reported one lower, so 6 becomes 5, while zero or
                    // a negative value is passed through unchanged.
                    if (outputs.PurgeAngle > 0.0)
                    {
                        calcOutputs.PurgeAngle = outputs.PurgeAngle - 1.0;
                    }
                    else
                    {
                        calcOutputs.PurgeAngle = outputs.PurgeAngle;
                    }
                    calcOutputs.PreHeatTemp = outputs.PreHeatTemp;
                    calcOutputs.Capacity = outputs.Capacity;
                    calcOutputs.PreHeater = outputs.PreHeater;
                    calcOutputs.EnthSumO = outputs.NeededValues.EnthSumO;
                    calcOutputs.EnthSumI = outputs.NeededValues.EnthSumI;
                    calcOutputs.LatentEffectiveness = outputs.ELSM;
                    calcOutputs.SensibleEffectiveness = outputs.ESSM;
                    calcOutputs.SupLatentEffectiveness = outputs.EffValues.SupLatentEffectiveness;
                    calcOutputs.SupSensibleEffectiveness = outputs.EffValues.SupSensibleEffectiveness;
                    calcOutputs.FreshSCFM = outputs.FreshSCFM;
                    calcOutputs.ExhaustSCFM = outputs.ExhaustSCFM;
                    calcOutputs.DBSupS_SA2 = outputs.DBSupS_SA2;
                    calcOutputs.WBSupS_SA2 = outputs.WBSupS_SA2;
                    calcOutputs.RHSupS_SA2 = outputs.RHSupS_SA2;
                    calcOutputs.HRSupS_SA2 = outputs.HRSupS_SA2;
                    calcOutputs.EnthSupS_SA2 = outputs.EnthSupS_SA2;
                    calcOutputs.Condensation = outputs.Condensation;
                    calcOutputs.SupDBSum = outputs.SupDBSum;
                    calcOutputs.SupWBSum = outputs.SupWBSum;
                    calcOutputs.ExhDBSum = outputs.ExhDBSum;
                    calcOutputs.ExhWBSum = outputs.ExhWBSum;
                    calcOutputs.OARecoveredSensibleSum = outputs.OARecoveredSensibleSum;
                    calcOutputs.OARecoveredLatentSum = outputs.OARecoveredLatentSum;
                    calcOutputs.OASensSum = outputs.OASensSum;
                    calcOutputs.OATotalSum = outputs.OATotalSum;
                    calcOutputs.OALatentSum = outputs.OALatentSum;
                    calcOutputs.OARecoveredSum = outputs.OARecoveredSum;
                    calcOutputs.OANetSum = outputs.OANetSum;
                    calcOutputs.NetEffSummer = outputs.ETSN;
                    calcOutputs.TotalEffSummer = outputs.ETSM;
                    calcOutputs.CLGSav = outputs.CLGSav;
                    calcOutputs.Dbexhs_EA4 = outputs.Dbexhs_EA4;
                    calcOutputs.Wbexhs_EA4 = outputs.Wbexhs_EA4;
                    calcOutputs.Hrexhs_EA4 = outputs.Hrexhs_EA4;
                    calcOutputs.Enthexhs_EA4 = outputs.Enthexhs_EA4;
                    calcOutputs.Rhexhs_EA4 = outputs.Rhexhs_EA4;
                    calcOutputs.EnthalpyRecoveryRatioSum = outputs.EnthalpyRecoveryRatioSum;
                    calcOutputs.SensibleRecoveryRatioSum = outputs.SensibleRecoveryRatioSum;
                    // inputs.FreshFlow and OutFlow now hold the last flows fed to the solver.
                    // After any correction pass these are the EATR-reduced actual flows; otherwise
                    // they are the raw requested ones.
                    calcOutputs.SumAHRICert = TelbeNex.CommonCode.Validation.AHRITest_Plate(
                        inputs.OutDBSum,
                        inputs.OutWBSum,
                        summerRelHum,
                        plate.AHRI,
                        inputs.FreshFlow,
                        inputs.OutFlow,
                        plate.FaceArea,
                        ref showLogo
                    );
                    calcOutputs.ShowAHRILogoSummer = showLogo;
                    // Winter correction loop. It mirrors the summer loop but uses winter supply
                    // and indoor states. It starts from the solver state the summer loop left
                    // behind, so it may converge without running any pass.
                    converged = false;
                    while (!converged)
                    {
                        // Mirrors the summer conversion with winter dry-bulb and wet-bulb values.
                        // Supply is taken from the solver's outputs and return from the entering
                        // indoor winter state.
                        double supplyHumRatio = psychrometrics.WetBulbHR(outputs.SupDBWin, outputs.SupWBWin, inputs.Elevation);
                        double supplyFlow = psychrometrics.AcfmToScfm(outputs.SupplyFlow, outputs.SupDBWin, supplyHumRatio, inputs.Elevation);
                        double returnHumRatio = psychrometrics.WetBulbHR(inputs.InDBWin, inputs.InWBWin, inputs.Elevation);
                        double returnFlow = psychrometrics.AcfmToScfm(outputs.ReturnFlow, inputs.InDBWin, returnHumRatio, inputs.Elevation);
                        if (!(
                            (Math.Abs(freshFlow - supplyFlow) < freshFlow * 0.01) & (Math.Abs(outFlow - returnFlow) < outFlow * 0.01)
                        ))
                        {
                            // Same EATR reduction as in summer, with the requested standard flows
                            // converted at winter conditions.
                            freshAcfm = psychrometrics.ScfmToAcfm(requestedFreshFlow, outputs.SupDBWin, supplyHumRatio, inputs.Elevation);
                            inputs.FreshFlow = freshAcfm - freshAcfm * outputs.EATR / 100.0;
                            outAcfm = psychrometrics.ScfmToAcfm(requestedOutFlow, inputs.InDBWin, returnHumRatio, inputs.Elevation);
                            inputs.OutFlow = outAcfm - outAcfm * outputs.EATR / 100.0;
                            PressureTypeResolver.ResolvePressureCase(plate, inputs, ref outputs, ref errors);
                            inputs.EATR = outputs.EATR;
                            inputs.OACF = outputs.OACF;
                            inputs.FreshSCFM = airDensity / 0.075 * inputs.FreshFlow;
                            inputs.ExhaustSCFM = airDensity / 0.075 * inputs.OutFlow;
                            PlateSolver.SolveWinterFrostProtection(plate, inputs, ref outputs, errors);
                            inputs.ControlTemp = outputs.TFrost;
                            if (outputs.Capacity > 0.0)
                            {
                                if (dllInputs.FrostControl == 0)
                                {
                                    errFlags = new TelbeNex.CommonCode.ErrFlags();
                                    errFlags.ErrType = 19;
                                    errors.Add(errFlags);
                                    calcOutputs.PreHeatTemp = outputs.TFrost;
                                    outputs.PreHeatTemp = outputs.TFrost;
                                    inputs.OptFrost = 0;
                                }
                                else
                                {
                                    outputs.PreHeatTemp = outputs.TFrost;
                                    inputs.OptFrost = 1;
                                }
                            }
                            else
                            {
                                outputs.PreHeatTemp = 0.0;
                                inputs.OptFrost = 0;
                            }
                            inputs.Capacity = outputs.Capacity;
                            PlateSolver.CalculateRecoveryPerformance(plate, inputs, ref outputs, ref errors, true);
                        }
                        else
                        {
                            converged = true;
                        }
                    }
                    // From here on, flows, pressures, EATR, capacity and preheat values overwrite
                    // the summer copies with the state left by the winter loop. AllowedDP is not
                    // rewritten and keeps its summer value.
                    double winterRelHum = psychrometrics.RelHum(inputs.OutDBWin, inputs.OutWBWin, inputs.Elevation);
                    calcOutputs.SupPressDrop = outputs.SupPressDrop;
                    calcOutputs.ExhPressDrop = outputs.ExhPressDrop;
                    calcOutputs.OutdoorPressure = outputs.OutdoorPressure;
                    calcOutputs.SupplyPressure = outputs.SupplyPressure;
                    calcOutputs.ExhaustPressure = outputs.ExhaustPressure;
                    calcOutputs.ReturnPressure = outputs.ReturnPressure;
                    calcOutputs.EATR = outputs.EATR;
                    calcOutputs.OACF = outputs.OACF;
                    calcOutputs.OutdoorFlow = outputs.OutdoorFlow;
                    calcOutputs.SupplyFlow = outputs.SupplyFlow;
                    calcOutputs.ReturnFlow = outputs.ReturnFlow;
                    calcOutputs.ExhaustFlow = outputs.ExhaustFlow;
                    calcOutputs.FanPower = outputs.FanPower;
                    calcOutputs.PreHeatTemp = outputs.PreHeatTemp;
                    calcOutputs.Capacity = outputs.Capacity;
                    calcOutputs.PreHeater = outputs.PreHeater;
                    calcOutputs.EnthWinI = outputs.NeededValues.EnthWinI;
                    calcOutputs.EnthWinO = outputs.NeededValues.EnthWinO;
                    calcOutputs.WinterLatentEffectiveness = outputs.ELWM;
                    calcOutputs.WinterSensibleEffectiveness = outputs.ESWM;
                    calcOutputs.WinterSupLatentEffectiveness = outputs.EffValues.WinterSupLatentEffectiveness;
                    calcOutputs.WinterSupSensibleEffectiveness = outputs.EffValues.WinterSupSensibleEffectiveness;
                    calcOutputs.FreshSCFM = outputs.FreshSCFM;
                    calcOutputs.ExhaustSCFM = outputs.ExhaustSCFM;
                    calcOutputs.Dbsupw_SA2 = outputs.Dbsupw_SA2;
                    calcOutputs.WBsupw_SA2 = outputs.WBsupw_SA2;
                    calcOutputs.RHsupw_SA2 = outputs.RHsupw_SA2;
                    calcOutputs.HRsupw_SA2 = outputs.HRsupw_SA2;
                    calcOutputs.Enthsupw_SA2 = outputs.Enthsupw_SA2;
                    calcOutputs.SupDBWin = outputs.SupDBWin;
                    calcOutputs.SupWBWin = outputs.SupWBWin;
                    calcOutputs.ExhDBWin = outputs.ExhDBWin;
                    calcOutputs.ExhWBWin = outputs.ExhWBWin;
                    // Every winter load and recovery figure is reported with its sign reversed.
                    // Example: an OATotalWin of -30000 is stored as 30000.
                    calcOutputs.OARecoveredSensibleWin = -1.0 * outputs.OARecoveredSensibleWin;
                    calcOutputs.OARecoveredLatentWin = -1.0 * outputs.OARecoveredLatentWin;
                    calcOutputs.OASensibleWin = -1.0 * outputs.OASensibleWin;
                    calcOutputs.OATotalWin = -1.0 * outputs.OATotalWin;
                    calcOutputs.OALatentWin = -1.0 * outputs.OALatentWin;
                    calcOutputs.OARecoveredWin = -1.0 * outputs.OARecoveredWin;
                    calcOutputs.OANetWin = -1.0 * outputs.OANetWin;
                    calcOutputs.NetEffWinter = outputs.ETwN;
                    calcOutputs.TotalEffWinter = outputs.ETWM;
                    calcOutputs.HTGSav = outputs.HTGSav;
                    calcOutputs.Dbexhw_EA4 = outputs.Dbexhw_EA4;
                    calcOutputs.Wbexhw_EA4 = outputs.Wbexhw_EA4;
                    calcOutputs.Hrexhw_EA4 = outputs.Hrexhw_EA4;
                    calcOutputs.Enthexhw_EA4 = outputs.Enthexhw_EA4;
                    calcOutputs.Rhexhw_EA4 = outputs.Rhexhw_EA4;
                    calcOutputs.EnthalpyRecoveryRatioWin = outputs.EnthalpyRecoveryRatioWin;
                    calcOutputs.SensibleRecoveryRatioWin = outputs.SensibleRecoveryRatioWin;
                    // Called after the winter results are copied and before the winter
                    // certification check, with the whole dllInputs object.
                    TelbeNex.CommonCode.Calculators.CalculateFlows(dllInputs);
                    calcOutputs.WinAHRICert = TelbeNex.CommonCode.Validation.AHRITest_Plate(
                        inputs.OutDBWin,
                        inputs.OutWBWin,
                        winterRelHum,
                        plate.AHRI,
                        inputs.FreshFlow,
                        inputs.OutFlow,
                        plate.FaceArea,
                        ref showLogo
                    );
                    calcOutputs.ShowAHRILogoWinter = showLogo;
                }
            }
            catch (Exception ex)
            {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                throw;
            }
        }
    }

    /// <summary>
    /// Stateless helper. It turns the supply and exhaust pressure-type strings into a case number
    /// and delegates the pressure calculation.
    /// </summary>
    internal class PressureTypeResolver
    {
        internal static void ResolvePressureCase(
            LorlaFen.LorlaFen.Plate plate,
            TelbeNex.CommonCode.Inputs inputs,
            ref TelbeNex.CommonCode.Outputs outputs,
            ref System.Collections.Generic.List<TelbeNex.CommonCode.ErrFlags> errors
        )
        {
            int model;
            // Each supply type is paired with each exhaust type, giving four cases numbered 1 to
            // 4. & evaluates both comparisons, and the comparisons are ordinal string equality.
            if (inputs.SSPresT == Strings.StringResources.GetString4() & inputs.ESPresT == Strings.StringResources.GetString3())
            {
                model = 1;
            }
            else if (inputs.SSPresT == Strings.StringResources.GetString4() & inputs.ESPresT == Strings.StringResources.GetString2())
            {
                model = 2;
            }
            else if (inputs.SSPresT == Strings.StringResources.GetString5() & inputs.ESPresT == Strings.StringResources.GetString3())
            {
                model = 3;
            }
            else if (inputs.SSPresT == Strings.StringResources.GetString5() & inputs.ESPresT == Strings.StringResources.GetString2())
            {
                model = 4;
            }
            else
            {
                // Any other pair of strings sends case 0 to ComputeOutputs; how that case is
                // handled is decided there.
                model = default;
            }
            // outputs and errors are passed through by ref, so whatever ComputeOutputs sets or
            // appends reaches the caller directly.
            PressureCalculator.ComputeOutputs(plate, model, inputs, ref outputs, ref errors);
        }
    }

    /// <summary>
    /// Single-pass variant. It fills the same CalcOutputs fields for summer and winter from one
    /// pressure, frost and recovery run at the requested flows.
    /// </summary>
    internal class PlateResultMapper
    {
        /// <summary>
        /// Has no null check: a null plate throws NullReferenceException at plate.ID, which the
        /// catch records and rethrows. Flow range and pressure drop are not checked, so errors only
        /// come from the callees and the frost case.
        /// </summary>
        internal void MapPlateResults(
            LorlaFen.LorlaFen.Plate plate,
            TelbeNex.CommonCode.FunctionDLLInputs dllInputs,
            ref System.Collections.Generic.List<TelbeNex.CommonCode.ErrFlags> errors
        )
        {
            TelbeNex.CommonCode.Inputs inputs = new TelbeNex.CommonCode.Inputs();
            TelbeNex.CommonCode.Outputs outputs = new TelbeNex.CommonCode.Outputs();
            TelbeNex.CommonCode.CalculatedOutputs calcOutputs = dllInputs.CalcOutputs;
            try
            {
                inputs.ConfigFileLocation = dllInputs.ConfigFileLocation;
                inputs.FanEff = dllInputs.FanEff;
                inputs.Metric = false;
                // Fixed at 100 here, unlike CalculatePlate, which takes PercentRatedRPM from
                // dllInputs.
                inputs.PercentRatedRPM = 100;
                inputs.SSPress = dllInputs.UnitPressures.SSPress;
                inputs.ESPress = dllInputs.UnitPressures.ESPress;
                inputs.SSPresT = dllInputs.UnitPressures.SSPresT;
                inputs.ESPresT = dllInputs.UnitPressures.ESPresT;
                inputs.FreshFlow = dllInputs.AirFlows.FreshFlow;
                inputs.OutFlow = dllInputs.AirFlows.OutFlow;
                inputs.Elevation = dllInputs.Location.Elevation;
                inputs.Model = dllInputs.ModelParam.Model;
                inputs.OutDBSum = dllInputs.AirInlet.OutDBSum;
                inputs.OutWBSum = dllInputs.AirInlet.OutWBSum;
                inputs.OutDBWin = dllInputs.AirInlet.OutDBWin;
                inputs.OutWBWin = dllInputs.AirInlet.OutWBWin;
                inputs.InDBSum = dllInputs.AirInlet.InDBSum;
                inputs.InWBSum = dllInputs.AirInlet.InWBSum;
                inputs.InDBWin = dllInputs.AirInlet.InDBWin;
                inputs.InWBWin = dllInputs.AirInlet.InWBWin;
                TelbeNex.CommonCode.ErrFlags errFlags = new TelbeNex.CommonCode.ErrFlags();
                inputs.ModelID = plate.ID;
                // The only pressure pass. It runs at the raw requested flows, and the results are
                // never corrected for air state or EATR.
                PressureTypeResolver.ResolvePressureCase(plate, inputs, ref outputs, ref errors);
                inputs.EATR = outputs.EATR;
                inputs.OACF = outputs.OACF;
                TelbeNex.CommonCode.Psychrometrics psychrometrics = new TelbeNex.CommonCode.Psychrometrics();
                psychrometrics.SetAirProperties(inputs.Elevation);
                double airPressure = psychrometrics.AirPressure;
                double airDensity = psychrometrics.AirDensity;
                inputs.OutdoorFlow = outputs.OutdoorFlow;
                inputs.FanPower = outputs.FanPower;
                inputs.FreshSCFM = airDensity / 0.075 * inputs.FreshFlow;
                inputs.ExhaustSCFM = airDensity / 0.075 * inputs.OutFlow;
                PlateSolver.SolveWinterFrostProtection(plate, inputs, ref outputs, errors);
                inputs.ControlTemp = outputs.TFrost;
                // Differs from CalculatePlate. With FrostControl 0, PreHeatTemp and Capacity are
                // both zeroed instead of keeping TFrost. inputs.Capacity is only assigned when
                // frost control is enabled, and otherwise keeps the value of the new Inputs
                // object.
                if (outputs.Capacity > 0.0)
                {
                    if (dllInputs.FrostControl == 0)
                    {
                        errFlags = new TelbeNex.CommonCode.ErrFlags();
                        errFlags.ErrType = 19;
                        errors.Add(errFlags);
                        outputs.PreHeatTemp = 0.0;
                        inputs.OptFrost = 0;
                        outputs.Capacity = 0.0;
                    }
                    else
                    {
                        outputs.PreHeatTemp = outputs.TFrost;
                        inputs.OptFrost = 1;
                        inputs.Capacity = outputs.Capacity;
                    }
                }
                else
                {
                    outputs.PreHeatTemp = 0.0;
                    inputs.OptFrost = 0;
                }
                // A single recovery run supplies both the summer and the winter fields below.
                PlateSolver.CalculateRecoveryPerformance(plate, inputs, ref outputs, ref errors, true);
                double summerRelHum = psychrometrics.RelHum(inputs.OutDBSum, inputs.OutWBSum, inputs.Elevation);
                double winterRelHum = psychrometrics.RelHum(inputs.OutDBWin, inputs.OutWBWin, inputs.Elevation);
                bool showLogo = false;
                bool showLogoWinter = false;
                // Both certification checks use the uncorrected requested flows. Each check has
                // its own logo flag, but neither flag is copied into CalcOutputs.
                calcOutputs.SumAHRICert = TelbeNex.CommonCode.Validation.AHRITest_Plate(
                    inputs.OutDBSum,
                    inputs.OutWBSum,
                    summerRelHum,
                    plate.AHRI,
                    inputs.FreshFlow,
                    inputs.OutFlow,
                    plate.FaceArea,
                    ref showLogo
                );
                calcOutputs.WinAHRICert = TelbeNex.CommonCode.Validation.AHRITest_Plate(
                    inputs.OutDBWin,
                    inputs.OutWBWin,
                    winterRelHum,
                    plate.AHRI,
                    inputs.FreshFlow,
                    inputs.OutFlow,
                    plate.FaceArea,
                    ref showLogoWinter
                );
                calcOutputs.EnthSumO = outputs.NeededValues.EnthSumO;
                calcOutputs.EnthSumI = outputs.NeededValues.EnthSumI;
                calcOutputs.EnthWinI = outputs.NeededValues.EnthWinI;
                calcOutputs.EnthWinO = outputs.NeededValues.EnthWinO;
                calcOutputs.EATR = outputs.EATR;
                calcOutputs.OACF = outputs.OACF;
                calcOutputs.OutdoorFlow = outputs.OutdoorFlow;
                calcOutputs.SupplyFlow = outputs.SupplyFlow;
                calcOutputs.ReturnFlow = outputs.ReturnFlow;
                calcOutputs.ExhaustFlow = outputs.ExhaustFlow;
                calcOutputs.FanPower = outputs.FanPower;
                calcOutputs.AllowedDP = outputs.AllowedDP;
                calcOutputs.SupPressDrop = outputs.SupPressDrop;
                calcOutputs.ExhPressDrop = outputs.ExhPressDrop;
                calcOutputs.OutdoorPressure = outputs.OutdoorPressure;
                calcOutputs.SupplyPressure = outputs.SupplyPressure;
                calcOutputs.ReturnPressure = outputs.ReturnPressure;
                calcOutputs.ExhaustPressure = outputs.ExhaustPressure;
                calcOutputs.Capacity = outputs.Capacity;
                calcOutputs.PreHeatTemp = outputs.PreHeatTemp;
                calcOutputs.PreHeater = outputs.PreHeater;
                calcOutputs.LatentEffectiveness = outputs.ELSM;
                calcOutputs.SensibleEffectiveness = outputs.ESSM;
                calcOutputs.TotalEffSummer = outputs.ETSM;
                // Net sensible and latent effectiveness for both seasons are copied only on this
                // path; CalculatePlate does not write them.
                calcOutputs.NetSensEffSummer = outputs.ESSN;
                calcOutputs.NetLatEffSummer = outputs.ELSN;
                calcOutputs.NetEffSummer = outputs.ETSN;
                calcOutputs.SupLatentEffectiveness = outputs.EffValues.SupLatentEffectiveness;
                calcOutputs.SupSensibleEffectiveness = outputs.EffValues.SupSensibleEffectiveness;
                calcOutputs.WinterLatentEffectiveness = outputs.ELWM;
                calcOutputs.WinterSensibleEffectiveness = outputs.ESWM;
                calcOutputs.TotalEffWinter = outputs.ETWM;
                calcOutputs.NetSensEffWinter = outputs.ESWN;
                calcOutputs.NetLatEffWinter = outputs.ELWN;
                calcOutputs.NetEffWinter = outputs.ETwN;
                calcOutputs.WinterSupLatentEffectiveness = outputs.EffValues.WinterSupLatentEffectiveness;
                calcOutputs.WinterSupSensibleEffectiveness = outputs.EffValues.WinterSupSensibleEffectiveness;
                calcOutputs.FreshSCFM = outputs.FreshSCFM;
                calcOutputs.ExhaustSCFM = outputs.ExhaustSCFM;
                calcOutputs.DBSupS_SA2 = outputs.DBSupS_SA2;
                calcOutputs.WBSupS_SA2 = outputs.WBSupS_SA2;
                calcOutputs.RHSupS_SA2 = outputs.RHSupS_SA2;
                calcOutputs.HRSupS_SA2 = outputs.HRSupS_SA2;
                calcOutputs.EnthSupS_SA2 = outputs.EnthSupS_SA2;
                calcOutputs.Dbsupw_SA2 = outputs.Dbsupw_SA2;
                calcOutputs.WBsupw_SA2 = outputs.WBsupw_SA2;
                calcOutputs.RHsupw_SA2 = outputs.RHsupw_SA2;
                calcOutputs.HRsupw_SA2 = outputs.HRsupw_SA2;
                calcOutputs.Enthsupw_SA2 = outputs.Enthsupw_SA2;
                calcOutputs.OARecoveredSensibleSum = outputs.OARecoveredSensibleSum;
                calcOutputs.OARecoveredLatentSum = outputs.OARecoveredLatentSum;
                calcOutputs.OASensSum = outputs.OASensSum;
                calcOutputs.OATotalSum = outputs.OATotalSum;
                calcOutputs.OALatentSum = outputs.OALatentSum;
                calcOutputs.OARecoveredSum = outputs.OARecoveredSum;
                calcOutputs.OANetSum = outputs.OANetSum;
                // Winter figures are sign-reversed here too, matching the CalculatePlate output.
                calcOutputs.OARecoveredSensibleWin = -1.0 * outputs.OARecoveredSensibleWin;
                calcOutputs.OARecoveredLatentWin = -1.0 * outputs.OARecoveredLatentWin;
                calcOutputs.OASensibleWin = -1.0 * outputs.OASensibleWin;
                calcOutputs.OATotalWin = -1.0 * outputs.OATotalWin;
                calcOutputs.OALatentWin = -1.0 * outputs.OALatentWin;
                calcOutputs.OARecoveredWin = -1.0 * outputs.OARecoveredWin;
                calcOutputs.OANetWin = -1.0 * outputs.OANetWin;
                calcOutputs.CLGSav = outputs.CLGSav;
                calcOutputs.HTGSav = outputs.HTGSav;
                calcOutputs.Dbexhs_EA4 = outputs.Dbexhs_EA4;
                calcOutputs.Wbexhs_EA4 = outputs.Wbexhs_EA4;
                calcOutputs.Dbexhw_EA4 = outputs.Dbexhw_EA4;
                calcOutputs.Wbexhw_EA4 = outputs.Wbexhw_EA4;
                calcOutputs.Hrexhs_EA4 = outputs.Hrexhs_EA4;
                calcOutputs.Enthexhs_EA4 = outputs.Enthexhs_EA4;
                calcOutputs.Rhexhs_EA4 = outputs.Rhexhs_EA4;
                calcOutputs.Hrexhw_EA4 = outputs.Hrexhw_EA4;
                calcOutputs.Enthexhw_EA4 = outputs.Enthexhw_EA4;
                calcOutputs.Rhexhw_EA4 = outputs.Rhexhw_EA4;
                calcOutputs.EnthalpyRecoveryRatioSum = outputs.EnthalpyRecoveryRatioSum;
                calcOutputs.EnthalpyRecoveryRatioWin = outputs.EnthalpyRecoveryRatioWin;
                calcOutputs.SensibleRecoveryRatioSum = outputs.SensibleRecoveryRatioSum;
                calcOutputs.SensibleRecoveryRatioWin = outputs.SensibleRecoveryRatioWin;
            }
            catch (Exception ex)
            {
                // Records the exception in the Visual Basic runtime's project error state, then
                // throw; rethrows it with its original stack trace.
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                throw;
            }
        }
    }
}
