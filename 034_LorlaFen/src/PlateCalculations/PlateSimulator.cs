/*
 * Runs one plate heat-exchanger selection. It copies the caller's conditions, pressures and flows
 * into a TelbeNex Inputs object, rejects a missing plate or out-of-range flows, then iterates
 * until the standard flows solved by the plate routines match the requested ones. Each pass runs
 * the pressure resolver, then frost protection, then recovery performance, and each step reads
 * what the previous one wrote into the shared telbeNexInputs and telbeNexOutputs, so their order
 * matters. After the loop it checks pressure drops, runs AHRI checks for both seasons and copies
 * results into funcOutputs. Failures add an ErrFlags to ModelErrors and return early.
 */
using System;
using System.Collections.Generic;
using Strings;

namespace PlateCalculations
{
	internal class PlateSimulator
	{
		// Methods
		internal void RunSimulation(LorlaFen.LorlaFen.Plate Plate, TelbeNex.CommonCode.FunctionDLLInputs FuncInputs, ref List<TelbeNex.CommonCode.ErrFlags> ModelErrors, bool SizingProcedure = false)
		{
			// These two objects carry all state between the solver steps of this run.
			var telbeNexInputs = new TelbeNex.CommonCode.Inputs();
			var telbeNexOutputs = new TelbeNex.CommonCode.Outputs();
			var funcOutputs = FuncInputs.CalcOutputs;
			// In a sizing run the summer inlet fields are overwritten with the winter ones first,
			// so the summer values copied below, and every summer result, are computed at winter
			// conditions.
			if (SizingProcedure)
			{
				FuncInputs.AirInlet.OutDBSum = FuncInputs.AirInlet.OutDBWin;
				FuncInputs.AirInlet.OutWBSum = FuncInputs.AirInlet.OutWBWin;
				FuncInputs.AirInlet.InDBSum = FuncInputs.AirInlet.InDBWin;
				FuncInputs.AirInlet.InWBSum = FuncInputs.AirInlet.InWBWin;
			}

			{
				telbeNexInputs.ConfigFileLocation = FuncInputs.ConfigFileLocation;
				telbeNexInputs.FanEff = FuncInputs.FanEff;
				telbeNexInputs.Metric = false; // for now there is no Metric units yet.
				telbeNexInputs.PercentRatedRPM = 100;
				telbeNexInputs.SSPress = FuncInputs.UnitPressures.SSPress;
				telbeNexInputs.ESPress = FuncInputs.UnitPressures.ESPress;
				telbeNexInputs.SSPresT = FuncInputs.UnitPressures.SSPresT;
				telbeNexInputs.ESPresT = FuncInputs.UnitPressures.ESPresT;
				telbeNexInputs.FreshFlow = FuncInputs.AirFlows.FreshFlow;
				telbeNexInputs.OutFlow = FuncInputs.AirFlows.OutFlow;
				telbeNexInputs.Elevation = FuncInputs.Location.Elevation;
				telbeNexInputs.Model = FuncInputs.ModelParam.Model;
				telbeNexInputs.OutDBSum = FuncInputs.AirInlet.OutDBSum;
				telbeNexInputs.OutWBSum = FuncInputs.AirInlet.OutWBSum;
				telbeNexInputs.OutDBWin = FuncInputs.AirInlet.OutDBWin;
				telbeNexInputs.OutWBWin = FuncInputs.AirInlet.OutWBWin;
				telbeNexInputs.InDBSum = FuncInputs.AirInlet.InDBSum;
				telbeNexInputs.InWBSum = FuncInputs.AirInlet.InWBSum;
				telbeNexInputs.InDBWin = FuncInputs.AirInlet.InDBWin;
				telbeNexInputs.InWBWin = FuncInputs.AirInlet.InWBWin;
				var psyCalculator = new TelbeNex.CommonCode.Psychrometrics();
				// Air properties must be set for the elevation before AirDensity is read; that
				// density drives the flow scaling in the loop.
				psyCalculator.SetAirProperties(telbeNexInputs.Elevation);
				var airBP = psyCalculator.AirPressure;
				var airDensity = psyCalculator.AirDensity;
				TelbeNex.CommonCode.ErrFlags Err;              // error handling

				// This is checked before any Plate member is used; error 21 is recorded and
				// nothing reaches funcOutputs.
				if (Plate is null)
				{
					Err = new TelbeNex.CommonCode.ErrFlags();
					Err.ErrType = 21;
					ModelErrors.Add(Err);
					return;
				}

				telbeNexInputs.ModelID = Plate.ID;

				var MinFlow = Plate.MinFlow; // SCFM
				var MaxFlow = Plate.MaxFlow;
				// The bounds are inclusive: with MinFlow 500 and MaxFlow 3000, a flow of exactly
				// 3000 passes and 3001 records error 9 and returns. The outdoor flow gets the same
				// test next.
				if (FuncInputs.AirFlows.FreshFlow < MinFlow | FuncInputs.AirFlows.FreshFlow > MaxFlow)
				{
					Err = new TelbeNex.CommonCode.ErrFlags();
					Err.ErrType = 9; // model out of range
					ModelErrors.Add(Err);

					return;
				}

				if (FuncInputs.AirFlows.OutFlow < MinFlow | FuncInputs.AirFlows.OutFlow > MaxFlow)
				{
					Err = new TelbeNex.CommonCode.ErrFlags();
					Err.ErrType = 9; // model out of range
					ModelErrors.Add(Err);

					return;
				}

				// The starting EATR and OACF come from the model parameters; each pass replaces
				// them with the values from the pressure step.
				telbeNexInputs.EATR = FuncInputs.ModelParam.EATR;
				telbeNexInputs.OACF = FuncInputs.ModelParam.OACF;
				telbeNexInputs.Sensible = FuncInputs.ModelParam.Sensible;
				// SyvolioSpecial is only set to true here; when Sensible is false it keeps its
				// existing value.
				if (telbeNexInputs.Sensible)
				{
					telbeNexInputs.SyvolioSpecial = true;
				}

				int iter = 0;
				// The large starting deltas make the loop condition true on the first check for
				// ordinary flows, so at least one pass runs.
				double maxFlowDelta = 999999999l;
				double maxFlowDeltaEXH = 999999999l;
				double percentDeviation = 0.001d; // 0.1% deviation required

				// Each tolerance is 0.1% of its requested flow, e.g. 2000 requested gives 2.0.
				var maxFlowDeltaFRSH = percentDeviation * FuncInputs.AirFlows.FreshFlow;
				var maxFlowDeltaEXH_2 = percentDeviation * FuncInputs.AirFlows.OutFlow;
				// The first guesses scale the requested flows by 0.075 / airDensity, and the scale
				// back to FreshSCFM inside the loop undoes it. For example, airDensity 0.0625
				// gives a factor of 1.2, so 2000 becomes 2400 and scales back to 2000.
				var SCFMFRH = 0.075d / airDensity * FuncInputs.AirFlows.FreshFlow;
				var SCFMEXH = 0.075d / airDensity * FuncInputs.AirFlows.OutFlow;
				// The loop continues while either delta exceeds its tolerance, so it stops
				// once both streams converge; iter caps it at 101 passes.
				while ((maxFlowDelta > maxFlowDeltaFRSH | maxFlowDeltaEXH > maxFlowDeltaEXH_2) & iter <= 100)
				{
					// Each pass starts from the current flow guesses.
					telbeNexInputs.FreshFlow = SCFMFRH;
					telbeNexInputs.OutFlow = SCFMEXH;
					PressureTypeResolver.ResolvePressureCase(Plate, telbeNexInputs, ref telbeNexOutputs, ref ModelErrors);
					// The transfer ratio, outdoor air factor, outdoor flow and fan power from the
					// pressure step are fed back, so the frost and recovery steps use them.
					telbeNexInputs.EATR = telbeNexOutputs.EATR;
					telbeNexInputs.OACF = telbeNexOutputs.OACF;
					telbeNexInputs.OutdoorFlow = telbeNexOutputs.OutdoorFlow;
					telbeNexInputs.FanPower = telbeNexOutputs.FanPower;
					telbeNexInputs.FreshSCFM = airDensity / 0.075d * telbeNexInputs.FreshFlow;
					telbeNexInputs.ExhaustSCFM = airDensity / 0.075d * telbeNexInputs.OutFlow;
					// Frost protection yields TFrost and a Capacity; TFrost becomes the control
					// temperature for the recovery step.
					PlateSolver.SolveWinterFrostProtection(Plate, telbeNexInputs, ref telbeNexOutputs, ModelErrors);
					telbeNexInputs.ControlTemp = telbeNexOutputs.TFrost;

					// A positive Capacity means preheat is needed. With FrostControl 0, that need
					// is reported as error 19 and the preheat is cleared; otherwise OptFrost is
					// turned on and the capacity is handed to the recovery step through the
					// inputs.
					if (telbeNexOutputs.Capacity > 0d)
					{
						// if there's no frost control, need to reset Capacity to 0, preheat flag to off
						if (FuncInputs.FrostControl == 0) // None only
						{
							Err = new TelbeNex.CommonCode.ErrFlags();
							Err.ErrType = 19;  // preheat required - frost control is off
							ModelErrors.Add(Err);

							// Set the output element values here.
							telbeNexOutputs.PreHeatTemp = 0d;
							telbeNexInputs.OptFrost = 0;
							telbeNexOutputs.Capacity = 0d;
						}
						else
						{
							telbeNexOutputs.PreHeatTemp = telbeNexOutputs.TFrost;
							telbeNexInputs.OptFrost = 1;
							telbeNexInputs.Capacity = telbeNexOutputs.Capacity;
						}
					}
					else
					{
						// When no preheat is needed, the preheat temperature and OptFrost are
						// cleared.
						telbeNexOutputs.PreHeatTemp = 0d;
						telbeNexInputs.OptFrost = 0;
					}

					// Recovery performance produces the FreshSCFM and ExhaustSCFM that the
					// convergence test compares with the requested flows.
					PlateSolver.CalculateRecoveryPerformance(Plate, telbeNexInputs, ref telbeNexOutputs, ref ModelErrors, true);

					iter += 1;

					// The deltas are measured against the requested flows, not against the
					// previous guess.
					maxFlowDelta = Math.Abs(FuncInputs.AirFlows.FreshFlow - telbeNexOutputs.FreshSCFM);
					maxFlowDeltaEXH = Math.Abs(FuncInputs.AirFlows.OutFlow - telbeNexOutputs.ExhaustSCFM);
					// Each guess is shifted by its own error: requested 2000, guess 2400 and
					// solved 1990 give a new guess of 2000 + (2400 - 1990) = 2410. Leaving the
					// loop at the iteration cap adds no error, and the last pass's results are
					// used.
					SCFMFRH = FuncInputs.AirFlows.FreshFlow + (telbeNexInputs.FreshFlow - telbeNexOutputs.FreshSCFM);
					SCFMEXH = FuncInputs.AirFlows.OutFlow + (telbeNexInputs.OutFlow - telbeNexOutputs.ExhaustSCFM);
				}

				// The solved pressure drops are compared against the allowed value.
				if (telbeNexOutputs.SupPressDrop > telbeNexOutputs.AllowedDP | telbeNexOutputs.ExhPressDrop > telbeNexOutputs.AllowedDP)
				{
					// If either stream exceeds the allowed drop, error 10 is recorded and the
					// method returns before the AHRI checks and before any result reaches
					// funcOutputs.
					Err = new TelbeNex.CommonCode.ErrFlags();
					Err.ErrType = 10; // sp > advp
					ModelErrors.Add(Err);
					return;
				}

				// The relative humidity at each season's outdoor condition is one input to that
				// season's AHRI check.
				var relHumSum = psyCalculator.RelHum(telbeNexInputs.OutDBSum, telbeNexInputs.OutWBSum, telbeNexInputs.Elevation);
				var relHumWin = psyCalculator.RelHum(telbeNexInputs.OutDBWin, telbeNexInputs.OutWBWin, telbeNexInputs.Elevation);
				var showLogoSumm = false;
				var showLogoWin = false;
				// AHRITest_Plate returns the certification value and sets the logo flag through
				// its ref argument. The flows passed are the last adjusted guesses left in
				// telbeNexInputs, not the requested flows.
				funcOutputs.SumAHRICert = TelbeNex.CommonCode.Validation.AHRITest_Plate(telbeNexInputs.OutDBSum, telbeNexInputs.OutWBSum, relHumSum, Plate.AHRI, telbeNexInputs.FreshFlow, telbeNexInputs.OutFlow, Plate.FaceArea, ref showLogoSumm);
				funcOutputs.WinAHRICert = TelbeNex.CommonCode.Validation.AHRITest_Plate(telbeNexInputs.OutDBWin, telbeNexInputs.OutWBWin, relHumWin, Plate.AHRI, telbeNexInputs.FreshFlow, telbeNexInputs.OutFlow, Plate.FaceArea, ref showLogoWin);
				funcOutputs.ShowAHRILogoSummer = showLogoSumm;
				funcOutputs.ShowAHRILogoWinter = showLogoWin;

				// The design text uses the winter outdoor temperature plus Capacity, e.g. 10 + 25
				// gives 35, formatted with the pattern from GetString7. OptFrost picks the wording
				// around it; the two conditions exclude each other, so at most one text is set.
				if (telbeNexOutputs.Capacity > 0d & telbeNexInputs.OptFrost == 1)
				{
					funcOutputs.DesignConsiderationText = StringResources.GetString6() + (telbeNexInputs.OutDBWin + telbeNexOutputs.Capacity).ToString(StringResources.GetString7()) + StringResources.GetString8();
				}

				if (telbeNexOutputs.Capacity > 0d & telbeNexInputs.OptFrost == 0)
				{
					funcOutputs.DesignConsiderationText = StringResources.GetString9() + (telbeNexInputs.OutDBWin + telbeNexOutputs.Capacity).ToString(StringResources.GetString7()) + StringResources.GetString10();
				}

				// From here on, outputs of the final pass are copied to funcOutputs without being
				// recalculated.
				funcOutputs.EATR = telbeNexOutputs.EATR;
				funcOutputs.OACF = telbeNexOutputs.OACF;
				funcOutputs.OutdoorFlow = telbeNexOutputs.OutdoorFlow;
				funcOutputs.SupplyFlow = telbeNexOutputs.SupplyFlow;
				funcOutputs.ReturnFlow = telbeNexOutputs.ReturnFlow;
				funcOutputs.ExhaustFlow = telbeNexOutputs.ExhaustFlow;
				funcOutputs.FanPower = telbeNexOutputs.FanPower;
				funcOutputs.AllowedDP = telbeNexOutputs.AllowedDP;
				funcOutputs.SupPressDrop = telbeNexOutputs.SupPressDrop;
				funcOutputs.ExhPressDrop = telbeNexOutputs.ExhPressDrop;
				funcOutputs.OutdoorPressure = telbeNexOutputs.OutdoorPressure;
				funcOutputs.SupplyPressure = telbeNexOutputs.SupplyPressure;
				funcOutputs.ReturnPressure = telbeNexOutputs.ReturnPressure;
				funcOutputs.ExhaustPressure = telbeNexOutputs.ExhaustPressure;
				funcOutputs.Capacity = telbeNexOutputs.Capacity;
				funcOutputs.PreHeatTemp = telbeNexOutputs.PreHeatTemp;
				funcOutputs.PreHeater = telbeNexOutputs.PreHeater;

				// Table data
				funcOutputs.EnthSumO = telbeNexOutputs.NeededValues.EnthSumO;
				funcOutputs.EnthSumI = telbeNexOutputs.NeededValues.EnthSumI;
				funcOutputs.EnthWinI = telbeNexOutputs.NeededValues.EnthWinI;
				funcOutputs.EnthWinO = telbeNexOutputs.NeededValues.EnthWinO;
				funcOutputs.LatentEffectiveness = telbeNexOutputs.ELSM;
				funcOutputs.SensibleEffectiveness = telbeNexOutputs.ESSM;
				funcOutputs.TotalEffSummer = telbeNexOutputs.ETSM;
				funcOutputs.NetSensEffSummer = telbeNexOutputs.ESSN;
				funcOutputs.NetLatEffSummer = telbeNexOutputs.ELSN;
				funcOutputs.NetEffSummer = telbeNexOutputs.ETSN;
				// The supply effectiveness values are read from the EffValues member of the
				// outputs, not from the top-level fields used just above.
				funcOutputs.SupLatentEffectiveness = telbeNexOutputs.EffValues.SupLatentEffectiveness;
				funcOutputs.SupSensibleEffectiveness = telbeNexOutputs.EffValues.SupSensibleEffectiveness;

				funcOutputs.WinterLatentEffectiveness = telbeNexOutputs.ELWM;
				funcOutputs.WinterSensibleEffectiveness = telbeNexOutputs.ESWM;
				funcOutputs.TotalEffWinter = telbeNexOutputs.ETWM;
				funcOutputs.NetSensEffWinter = telbeNexOutputs.ESWN;
				funcOutputs.NetLatEffWinter = telbeNexOutputs.ELWN;
				funcOutputs.NetEffWinter = telbeNexOutputs.ETwN;
				funcOutputs.WinterSupLatentEffectiveness = telbeNexOutputs.EffValues.WinterSupLatentEffectiveness;
				funcOutputs.WinterSupSensibleEffectiveness = telbeNexOutputs.EffValues.WinterSupSensibleEffectiveness;

				// FreshSCFM and ExhaustSCFM are the solved standard flows from the final pass,
				// within tolerance of the requested flows unless the loop reached its cap.
				funcOutputs.FreshSCFM = telbeNexOutputs.FreshSCFM;
				funcOutputs.ExhaustSCFM = telbeNexOutputs.ExhaustSCFM;
				funcOutputs.DBSupS_SA2 = telbeNexOutputs.DBSupS_SA2;
				funcOutputs.WBSupS_SA2 = telbeNexOutputs.WBSupS_SA2;
				funcOutputs.RHSupS_SA2 = telbeNexOutputs.RHSupS_SA2;
				funcOutputs.HRSupS_SA2 = telbeNexOutputs.HRSupS_SA2;
				funcOutputs.EnthSupS_SA2 = telbeNexOutputs.EnthSupS_SA2;
				funcOutputs.Dbsupw_SA2 = telbeNexOutputs.Dbsupw_SA2;
				funcOutputs.WBsupw_SA2 = telbeNexOutputs.WBsupw_SA2;
				funcOutputs.RHsupw_SA2 = telbeNexOutputs.RHsupw_SA2;
				funcOutputs.HRsupw_SA2 = telbeNexOutputs.HRsupw_SA2;
				funcOutputs.Enthsupw_SA2 = telbeNexOutputs.Enthsupw_SA2;
				funcOutputs.Condensation = telbeNexOutputs.Condensation;
				funcOutputs.SupDBSum = telbeNexOutputs.SupDBSum;
				funcOutputs.SupWBSum = telbeNexOutputs.SupWBSum;
				funcOutputs.SupDBWin = telbeNexOutputs.SupDBWin;
				funcOutputs.SupWBWin = telbeNexOutputs.SupWBWin;
				funcOutputs.ExhDBSum = telbeNexOutputs.ExhDBSum;
				funcOutputs.ExhWBSum = telbeNexOutputs.ExhWBSum;
				funcOutputs.ExhDBWin = telbeNexOutputs.ExhDBWin;
				funcOutputs.ExhWBWin = telbeNexOutputs.ExhWBWin;
				funcOutputs.OARecoveredSensibleSum = telbeNexOutputs.OARecoveredSensibleSum;
				funcOutputs.OARecoveredLatentSum = telbeNexOutputs.OARecoveredLatentSum;
				funcOutputs.OASensSum = telbeNexOutputs.OASensSum;
				funcOutputs.OATotalSum = telbeNexOutputs.OATotalSum;
				funcOutputs.OALatentSum = telbeNexOutputs.OALatentSum;
				funcOutputs.OARecoveredSum = telbeNexOutputs.OARecoveredSum;
				funcOutputs.OANetSum = telbeNexOutputs.OANetSum;
				funcOutputs.NetEffSummer = telbeNexOutputs.ETSN;
				funcOutputs.TotalEffSummer = telbeNexOutputs.ETSM;
				funcOutputs.CLGSav = telbeNexOutputs.CLGSav;
				funcOutputs.Dbexhs_EA4 = telbeNexOutputs.Dbexhs_EA4;
				funcOutputs.Wbexhs_EA4 = telbeNexOutputs.Wbexhs_EA4;
				funcOutputs.Hrexhs_EA4 = telbeNexOutputs.Hrexhs_EA4;
				funcOutputs.Enthexhs_EA4 = telbeNexOutputs.Enthexhs_EA4;
				funcOutputs.Rhexhs_EA4 = telbeNexOutputs.Rhexhs_EA4;
				funcOutputs.EnthalpyRecoveryRatioSum = telbeNexOutputs.EnthalpyRecoveryRatioSum;
				funcOutputs.SensibleRecoveryRatioSum = telbeNexOutputs.SensibleRecoveryRatioSum;
				funcOutputs.SupPressDrop = telbeNexOutputs.SupPressDrop;
				funcOutputs.ExhPressDrop = telbeNexOutputs.ExhPressDrop;
				funcOutputs.OutdoorPressure = telbeNexOutputs.OutdoorPressure;
				funcOutputs.SupplyPressure = telbeNexOutputs.SupplyPressure;
				funcOutputs.ExhaustPressure = telbeNexOutputs.ExhaustPressure;
				funcOutputs.ReturnPressure = telbeNexOutputs.ReturnPressure;
				funcOutputs.EATR = telbeNexOutputs.EATR;
				funcOutputs.OACF = telbeNexOutputs.OACF;
				funcOutputs.OutdoorFlow = telbeNexOutputs.OutdoorFlow;
				funcOutputs.SupplyFlow = telbeNexOutputs.SupplyFlow;
				funcOutputs.ReturnFlow = telbeNexOutputs.ReturnFlow;
				funcOutputs.ExhaustFlow = telbeNexOutputs.ExhaustFlow;
				funcOutputs.FanPower = telbeNexOutputs.FanPower;
				funcOutputs.PreHeatTemp = telbeNexOutputs.PreHeatTemp;
				funcOutputs.Capacity = telbeNexOutputs.Capacity;
				funcOutputs.PreHeater = telbeNexOutputs.PreHeater;

				// Table data
				funcOutputs.EnthWinI = telbeNexOutputs.NeededValues.EnthWinI;
				funcOutputs.EnthWinO = telbeNexOutputs.NeededValues.EnthWinO;
				funcOutputs.FreshSCFM = telbeNexOutputs.FreshSCFM;
				funcOutputs.ExhaustSCFM = telbeNexOutputs.ExhaustSCFM;
				funcOutputs.Dbsupw_SA2 = telbeNexOutputs.Dbsupw_SA2;
				funcOutputs.WBsupw_SA2 = telbeNexOutputs.WBsupw_SA2;
				funcOutputs.RHsupw_SA2 = telbeNexOutputs.RHsupw_SA2;
				funcOutputs.HRsupw_SA2 = telbeNexOutputs.HRsupw_SA2;
				funcOutputs.Enthsupw_SA2 = telbeNexOutputs.Enthsupw_SA2;
				funcOutputs.SupDBWin = telbeNexOutputs.SupDBWin;
				funcOutputs.SupWBWin = telbeNexOutputs.SupWBWin;
				funcOutputs.ExhDBWin = telbeNexOutputs.ExhDBWin;
				funcOutputs.ExhWBWin = telbeNexOutputs.ExhWBWin;
				// Winter load and recovery values are negated on copy, so a solved -12000 appears
				// as 12000; the winter effectiveness values below are copied unchanged.
				funcOutputs.OARecoveredSensibleWin = -1d * telbeNexOutputs.OARecoveredSensibleWin;
				funcOutputs.OARecoveredLatentWin = -1d * telbeNexOutputs.OARecoveredLatentWin;
				funcOutputs.OASensibleWin = -1d * telbeNexOutputs.OASensibleWin;
				funcOutputs.OATotalWin = -1d * telbeNexOutputs.OATotalWin;
				funcOutputs.OALatentWin = -1d * telbeNexOutputs.OALatentWin;
				funcOutputs.OARecoveredWin = -1d * telbeNexOutputs.OARecoveredWin;
				funcOutputs.OANetWin = -1d * telbeNexOutputs.OANetWin;
				funcOutputs.NetEffWinter = telbeNexOutputs.ETwN;
				funcOutputs.TotalEffWinter = telbeNexOutputs.ETWM;
				funcOutputs.WinterSensibleEffectiveness = telbeNexOutputs.ESWM;
				funcOutputs.WinterLatentEffectiveness = telbeNexOutputs.ELWM;
				funcOutputs.HTGSav = telbeNexOutputs.HTGSav;
				funcOutputs.Dbexhw_EA4 = telbeNexOutputs.Dbexhw_EA4;
				funcOutputs.Wbexhw_EA4 = telbeNexOutputs.Wbexhw_EA4;
				funcOutputs.Hrexhw_EA4 = telbeNexOutputs.Hrexhw_EA4;
				funcOutputs.Enthexhw_EA4 = telbeNexOutputs.Enthexhw_EA4;
				funcOutputs.Rhexhw_EA4 = telbeNexOutputs.Rhexhw_EA4;
				funcOutputs.EnthalpyRecoveryRatioWin = telbeNexOutputs.EnthalpyRecoveryRatioWin;
				funcOutputs.SensibleRecoveryRatioWin = telbeNexOutputs.SensibleRecoveryRatioWin;
				// CalculateFlows runs last, after every result has been written, and receives the
				// whole FuncInputs.
				TelbeNex.CommonCode.Calculators.CalculateFlows(FuncInputs);
			}
		}
	}
}
