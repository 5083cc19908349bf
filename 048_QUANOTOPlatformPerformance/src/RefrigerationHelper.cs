/*
 * Balances vapor-compression refrigeration packages by iterating the saturated condensing and
 * evaporating temperatures of each refrigeration system until compressor capacity and heat of
 * rejection match evaporator and condenser capacity within 1%. Callers pick starting temperatures
 * with the GetInitial methods, build balance points with InitializeFirstGuess and spread air or
 * water flow onto the coils. They then call a package balance, which dispatches to a fixed-gain
 * engine or a derivative engine. Outer loops wrap those balances: one trims air-cooled condenser
 * bank airflow to hold a head pressure setpoint, another searches a compressor modulation fraction
 * for a target leaving air temperature. Components, balance points and condenser banks are shared
 * mutable state, so each engine run overwrites the coil and compressor results of the run before
 * it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

using Serilog;

using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Exceptions;
using static QUANOTO.Platform.Domain.Resources;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Psychrometric;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Extension;

namespace QUANOTO.Platform.Performance {
	/// <summary>
	/// Apart from the instance field IsMassFlowSystemBalance, every member is static. State shared
	/// between calls lives in the passed components, balance points and condenser banks, plus the
	/// lazily created static logger.
	/// </summary>
	internal sealed class RefrigerationHelper {
		private const bool PrintCircuitAssignment = false;

		private const bool PrintSystemLoopSummary = true;
        /// <summary>
        /// Half-width in °F of the band around the head pressure setpoint that CheckHeadPressure
        /// accepts as balanced. The band becomes 1.5 °F once the pass counter given to it exceeds
        /// 20.
        /// </summary>
        private const double HeadPressureTolerance = 0.5;

        /// <summary>
        /// Message for the limit exception that each refrigeration balance engine throws after its
        /// 41st unconverged pass.
        /// </summary>
        internal const string ExceededIterationsMessage = "The refrigeration system was unable to balance in the allowed number of iterations.";
		internal const string DataNullReheatMessage = "No reheat data available to create a reheat package.";
		internal const string DataExcessReheatMessage = "Too many reheat records available for creating a reheat package.";

		internal bool IsMassFlowSystemBalance = false;

		private static readonly Lock LockLogger = new();
		private static ILogger logger;
		/// <summary>
		/// Returns the shared logger. When running from ECat, the first read creates it under a
		/// Platform folder beside the performance database file. Creation sits inside the lock, so
		/// concurrent first reads build only one logger. Outside ECat it stays null unless a caller
		/// assigns one through the setter.
		/// </summary>
		internal static ILogger Logger {
			get {
				using(LockLogger.EnterScope()) {
					if(logger == null && QUANOTO.Platform.Domain.Static.IsRunningFromEcat) {
						var hvacDir = Path.Combine(Path.GetDirectoryName(QUANOTO.Platform.Domain.Static.PerformanceDbFileLocation), "Platform");
						logger = QUANOTO.Platform.Domain.Static.CreateLogger(hvacDir, "MassFlowSystemBalance");
					}
				}
				return logger;
			}
			set {
				logger = value;
			}
		}

		#region - Get Initial Values -

		/// <summary>
		/// Supplies first guesses for a package whose outdoor exchanger is water-to-refrigerant.
		/// Superheat and subcool come back null, so UpdateCompressorConditions fills the balance
		/// point from the compressor's own values on the first run. HeatReclaim is not a case here
		/// and throws, unlike the air-to-air variant.
		/// </summary>
		internal static void GetInitialCompressorValuesA2W(UnitOperationMode operatingMode, PsychrometricPoint indoorHeatExchangerEnteringAir, FluidStreamPoint outdoorHeatExchangerEnteringFluid, out double condensingTemperature, out double evaporatingTemperature, out double? superHeat, out double? subcool) {
			superHeat = null;
			subcool = null;
			condensingTemperature = 120;
			evaporatingTemperature = 55;
			switch(operatingMode) {
				case UnitOperationMode.Cooling: {
						// Cooling example: indoor wet bulb 67 °F and entering water 85 °F give SET
						// min(55, 62) = 55 °F and SCT 105 °F. The 55 °F cap only binds above a 60
						// °F wet bulb.
						evaporatingTemperature = Math.Min(55, indoorHeatExchangerEnteringAir.WetBulb_F - 5);
						condensingTemperature = outdoorHeatExchangerEnteringFluid.Temperature + 20;
						break;
				    }
				case UnitOperationMode.HeatPumpTable:
				case UnitOperationMode.Heating: {
						// In heating the indoor coil is the condenser. Example: 70 °F indoor air
						// gives SCT max(80, 90) = 90 °F, and 45 °F water gives SET 30 °F. The 80
						// °F floor only applies below 60 °F indoor dry bulb.
						condensingTemperature = Math.Max(80, indoorHeatExchangerEnteringAir.DryBulb_F + 20);
						evaporatingTemperature = outdoorHeatExchangerEnteringFluid.Temperature - 15;
						break;
				    }
				default:
					throw new NotImplementedException($"Received unhandled/invalid {nameof(UnitOperationMode)} ({operatingMode}).");
			}
		}
		/// <summary>
		/// Air-to-air counterpart. derivativeStepMultiplier is later stored on each balance point,
		/// and the derivative engine perturbs SET and SCT by 0.25 °F times the first point's value.
		/// </summary>
		internal static void GetInitialCompressorValuesA2A(UnitOperationMode operatingMode, PsychrometricPoint indoorHeatExchangerEnteringAir, PsychrometricPoint outdoorHeatExchangerEnteringAir, bool isEvaporativeCondenser, out double condensingTemperature, out double evaporatingTemperature, out double? superHeat, out double? subcool, out double derivativeStepMultiplier) {
			derivativeStepMultiplier = 1.0;
			superHeat = null;
			subcool = null;
			condensingTemperature = 120;
			evaporatingTemperature = 50;
			switch(operatingMode) {
				case UnitOperationMode.Cooling: {
						evaporatingTemperature = Math.Min(50, indoorHeatExchangerEnteringAir.WetBulb_F - 5);
						// Example: 95 °F outdoor dry bulb gives 120 °F SCT, and an indoor wet bulb
						// of 67 °F gives SET min(50, 62) = 50 °F.
						condensingTemperature = outdoorHeatExchangerEnteringAir.DryBulb_F + 25;
						if(isEvaporativeCondenser) {
							// With an evaporative condenser, SCT is based on outdoor wet bulb
							// instead of dry bulb. The derivative step grows fourfold, from 0.25
							// °F to 1 °F.
							condensingTemperature = outdoorHeatExchangerEnteringAir.WetBulb_F + 20;
							derivativeStepMultiplier = 4;
						}

						break;
				    }
				case UnitOperationMode.Heating:
				case UnitOperationMode.HeatPumpTable:
                case UnitOperationMode.HeatReclaim: {
						// Heating (also run at each heat-pump table point) and heat reclaim start
						// SCT at 30 °F above indoor air and SET at 15 °F below outdoor air.
						condensingTemperature = indoorHeatExchangerEnteringAir.DryBulb_F + 30;
						evaporatingTemperature = outdoorHeatExchangerEnteringAir.DryBulb_F - 15;
						break;
				    }
				default:
					// Ventilation and any other mode not listed above throws.
					throw new NotImplementedException($"Received unhandled/invalid {nameof(UnitOperationMode)} ({operatingMode}).");
			}
		}
		#endregion

		#region - Balance Refrigeration System -
		/// <summary>
		/// Searches for one compressor modulation fraction that brings the combined leaving air of
		/// all indoor coils to desiredLeavingAirDB within 0.05 °F. The first balance runs at the
		/// current modulation. The search is skipped when the target is null, when no compressor
		/// modulates, or when the coils already fall short of the target. Otherwise it brackets the
		/// answer between the smallest operating fraction and zero, then refines it with
		/// SolverManager's linear interpolation.
		/// </summary>
		internal static List<RefrigerationPackageAirToWaterIterationOutput> BalanceRefrigerationPackageSetLeavingAirTempA2W(UnitOperationMode operatingMode, List<IHeatExchangerAirToRefrigerant> indoorHeatExchangers, List<IHeatExchangerWaterToRefrigerant> outdoorHeatExchangers, List<Compressor> compressors, List<RefrigerationCircuitIterationInformation> balancePoints, BalanceEngineType balanceEngineType, double? desiredLeavingAirDB) {
			bool isSystemBalanced = true;
			var refrigerationAirToWaterIterationOutput = BalanceRefrigerationPackageAndCondenserA2W(operatingMode, indoorHeatExchangers, outdoorHeatExchangers, compressors, balancePoints, balanceEngineType).ToList();
			AirStreamPoint leavingAirStreamIndoorCoils = null;
			indoorHeatExchangers.ForEach(hx => {
				// The coil leaving streams are combined with the AirStreamPoint addition operator,
				// starting from null, to give one stream for all indoor coils.
				leavingAirStreamIndoorCoils += hx.AirStreamLeaving;
			});
			// Cooling versus heating is judged from the first indoor coil alone: entering dry bulb
			// above leaving dry bulb means cooling. An empty indoor list makes First throw.
			var isCooling = indoorHeatExchangers.First().AirStreamEntering.DryBulb_F > indoorHeatExchangers.First().AirStreamLeaving.DryBulb_F;

			// Falling short means leaving air still warmer than the target in cooling, or cooler
			// in heating. Comparisons with a null target are false in C#, so a null
			// desiredLeavingAirDB reaches the explicit null test and returns the first balance
			// unchanged.
			if(isCooling && leavingAirStreamIndoorCoils.DryBulb_F > desiredLeavingAirDB || !isCooling && leavingAirStreamIndoorCoils.DryBulb_F < desiredLeavingAirDB || desiredLeavingAirDB == null || !compressors.Any(c => c.IsModulating)) {
				return refrigerationAirToWaterIterationOutput;
			}
			var iterator = 0;
			var maxIterations = 30;
			var upperBoundFraction = 1.0;
			// The solver collects (fraction, leaving dry bulb) pairs and interpolates the next
			// fraction from them.
			var solverManager = new SolverManager(4);
			const SolverMethod solverMethod = SolverMethod.LinearInterpolation;
			const double tolerance = 0.05;
			// The Where predicate reads upperBoundFraction as it changes, so the loop ends on the
			// smallest operating fraction below 1.0 among modulating compressors. Example:
			// fractions 0.8 then 0.6 set 0.8 and then 0.6; the order 0.6 then 0.8 stops at 0.6.
			foreach(var compressor in compressors.Where(c => c.IsModulating && c.ModulationFractionOperating < upperBoundFraction)) {
				upperBoundFraction = compressor.ModulationFractionOperating;
			}
			indoorHeatExchangers.ForEach(hx => {
				leavingAirStreamIndoorCoils += hx.AirStreamLeaving;
			});
			var currentUpperBoundLeadAirTemp = leavingAirStreamIndoorCoils.DryBulb_F;
			solverManager.AddDataPoint(upperBoundFraction, currentUpperBoundLeadAirTemp);
			var lowerBoundFraction = 0.0;
			// The lower bound runs every compressor at fraction zero and rebalances, so the two
			// bracket points are the operating fraction and zero.
			compressors.ForEach(x => x.SetModulationFraction(lowerBoundFraction));
			// isSystemBalanced is never set false, so the output list is always cleared. The
			// method therefore returns only the iterations of the last balance run.
			if(isSystemBalanced) {
				refrigerationAirToWaterIterationOutput.Clear();
			}
			refrigerationAirToWaterIterationOutput.AddRange(BalanceRefrigerationPackageAndCondenserA2W(operatingMode, indoorHeatExchangers, outdoorHeatExchangers, compressors, balancePoints, balanceEngineType));
			leavingAirStreamIndoorCoils = null;
			indoorHeatExchangers.ForEach(hx => {
				leavingAirStreamIndoorCoils += hx.AirStreamLeaving;
			});
			var lowerBoundLeaveAirTemp = leavingAirStreamIndoorCoils.DryBulb_F;
			// In cooling, leaving air colder than the target at fraction zero means even the
			// lowest setting over-delivers; in heating the same holds for leaving air warmer than
			// the target. No fraction in range can then reach the target, so the method throws.
			if(isCooling && leavingAirStreamIndoorCoils.DryBulb_F < desiredLeavingAirDB || !isCooling && leavingAirStreamIndoorCoils.DryBulb_F > desiredLeavingAirDB) {
				throw new QUANOTO.Platform.Domain.Exceptions.InvalidInputsCalculationException($"The unit cannot modulate low enough in {operatingMode} mode to achieve the desired temperature of {desiredLeavingAirDB} °F.  " +
					$"Please adjust the desired leaving air temperature.");
			}
			solverManager.AddDataPoint(lowerBoundFraction, lowerBoundLeaveAirTemp);
			// With linear interpolation, the first guess lies on the line between the bracket
			// points. Example: fraction 1.0 gives 52 °F and fraction 0 gives 62 °F; a target of 55
			// °F is crossed at fraction 0.7.
			var guessFraction = solverManager.GetNextGuess(solverMethod, desiredLeavingAirDB.Value);

			var tempCheck = true;
			while(tempCheck) {
				// iterator starts at 0 and throws once it exceeds 30, so at most 31 guesses are
				// tried.
				if(iterator > maxIterations) {
					throw new InvalidInputsCalculationException($"Compressors could not be successfully modulated to achieve the desired leaving air temperature of {desiredLeavingAirDB} °F.");
				}
				// The same fraction is applied to every compressor in the list, modulating or not.
				compressors.ForEach(c => c.SetModulationFraction(guessFraction));
				if(isSystemBalanced) {
					refrigerationAirToWaterIterationOutput.Clear();
				}

				refrigerationAirToWaterIterationOutput.AddRange(BalanceRefrigerationPackageAndCondenserA2W(operatingMode, indoorHeatExchangers, outdoorHeatExchangers, compressors, balancePoints, balanceEngineType));
				leavingAirStreamIndoorCoils = null;
				indoorHeatExchangers.ForEach(hx => {
					leavingAirStreamIndoorCoils += hx.AirStreamLeaving;
				});
				// Each tried fraction and its leaving dry bulb become a solver point, so the next
				// interpolation uses the newest results.
				solverManager.AddDataPoint(guessFraction, leavingAirStreamIndoorCoils.DryBulb_F);
				guessFraction = solverManager.GetNextGuess(solverMethod, desiredLeavingAirDB.Value);
				// tempCheck is read only by the while test, so a converged pass still computes one
				// more guess, which goes unused.
				tempCheck = Math.Abs(leavingAirStreamIndoorCoils.DryBulb_F - desiredLeavingAirDB.Value) > tolerance;
				// Ends early when GetBiggestChangeInY(4) reports under 0.0001, meaning the leaving
				// temperature has stopped moving. The result is then returned even if it lies
				// outside the 0.05 °F tolerance.
				if(solverManager.GetBiggestChangeInY(4) < 0.0001){
					break;
				}

				iterator++;
			}

			// Compressors are left at the last fraction tried, matching the returned iterations.
			return refrigerationAirToWaterIterationOutput;
		}

		/// <summary>
		/// Same modulation search as the air-to-water version. Here each trial runs the air-cooled
		/// balance with head pressure control, so one trial can contain several condenser airflow
		/// passes. saturatedCondensingTemperatureSetpoint_F is passed through to that inner loop.
		/// </summary>
		internal static List<RefrigerationPackageAirToAirIterationOutput> BalanceRefrigerationPackageSetLeavingAirTempA2A(UnitOperationMode operatingMode, List<IHeatExchangerAirToRefrigerant> indoorHeatExchangers, List<IHeatExchangerAirToRefrigerant> outdoorHeatExchangers, List<Compressor> compressors, List<CondenserBank> condenserBanks, List<RefrigerationCircuitIterationInformation> balancePoints, PsychrometricPoint outdoorHeatExhangerEnteringAir, BalanceEngineType balanceEngineType, double? desiredLeavingAirDB, double? saturatedCondensingTemperatureSetpoint_F) {

			bool isSystemBalanced = true;
			var refrigerationAirToAirIterationOutput = BalanceRefrigerationPackageAndCondenserAirflowA2A(operatingMode, indoorHeatExchangers, outdoorHeatExchangers, compressors, condenserBanks, balancePoints, outdoorHeatExhangerEnteringAir, balanceEngineType, saturatedCondensingTemperatureSetpoint_F);
			AirStreamPoint leavingAirStreamIndoorCoils = null;
			indoorHeatExchangers.ForEach(hx => {
				leavingAirStreamIndoorCoils += hx.AirStreamLeaving;
			});
			var isCooling = indoorHeatExchangers.First().AirStreamEntering.DryBulb_F > indoorHeatExchangers.First().AirStreamLeaving.DryBulb_F;

			if(isCooling && leavingAirStreamIndoorCoils.DryBulb_F > desiredLeavingAirDB || !isCooling && leavingAirStreamIndoorCoils.DryBulb_F < desiredLeavingAirDB || desiredLeavingAirDB == null || !compressors.Any(c => c.IsModulating)) {
				return refrigerationAirToAirIterationOutput;
			}

			var iterator = 0;
			var maxIterations = 30;
			var upperBoundFraction = 1.0;
			var solverManager = new SolverManager(4);
			const SolverMethod solverMethod = SolverMethod.LinearInterpolation;
			const double tolerance = 0.05;
			foreach(var compressor in compressors.Where(c => c.IsModulating && c.ModulationFractionOperating < upperBoundFraction)) {
				upperBoundFraction = compressor.ModulationFractionOperating;
			}
			indoorHeatExchangers.ForEach(hx => {
				leavingAirStreamIndoorCoils += hx.AirStreamLeaving;
			});
			var currentUpperBoundLeadAirTemp = leavingAirStreamIndoorCoils.DryBulb_F;
			solverManager.AddDataPoint(upperBoundFraction, currentUpperBoundLeadAirTemp);
			var lowerBoundFraction = 0.0;

			// The package balance resets each bank to its initial airflow, so every trial restarts
			// head pressure control from the same airflow.
			compressors.ForEach(c => c.SetModulationFraction(lowerBoundFraction));
			if(isSystemBalanced) {
				refrigerationAirToAirIterationOutput.Clear();
			}
			refrigerationAirToAirIterationOutput.AddRange(BalanceRefrigerationPackageAndCondenserAirflowA2A(operatingMode, indoorHeatExchangers, outdoorHeatExchangers, compressors, condenserBanks, balancePoints, outdoorHeatExhangerEnteringAir, balanceEngineType, saturatedCondensingTemperatureSetpoint_F));
			leavingAirStreamIndoorCoils = null;
			indoorHeatExchangers.ForEach(hx => {
				leavingAirStreamIndoorCoils += hx.AirStreamLeaving;
			});
			var lowerBoundLeaveAirTemp = leavingAirStreamIndoorCoils.DryBulb_F;
			if(isCooling && leavingAirStreamIndoorCoils.DryBulb_F < desiredLeavingAirDB || !isCooling && leavingAirStreamIndoorCoils.DryBulb_F > desiredLeavingAirDB) {
				throw new InvalidInputsCalculationException($"The unit cannot modulate low enough in {operatingMode} mode to achieve the desired temperature of {ExceptionHelper.FormatValue_F(desiredLeavingAirDB)}. Please adjust the desired leaving air temperature.");
			}
			solverManager.AddDataPoint(lowerBoundFraction, lowerBoundLeaveAirTemp);
			var guessFraction = solverManager.GetNextGuess(solverMethod, desiredLeavingAirDB.Value);

			var tempCheck = true;
			while(tempCheck) {
				if(iterator > maxIterations) {
					throw new InvalidInputsCalculationException("Compressors could not be successfully modulated to achieve the desired leaving air temperature of " + ExceptionHelper.FormatValue_F(desiredLeavingAirDB) + ".");
				}
				compressors.ForEach(x => x.SetModulationFraction(guessFraction));
				if(isSystemBalanced) {
					refrigerationAirToAirIterationOutput.Clear();
				}

                refrigerationAirToAirIterationOutput.AddRange(BalanceRefrigerationPackageAndCondenserAirflowA2A(operatingMode, indoorHeatExchangers, outdoorHeatExchangers, compressors, condenserBanks, balancePoints, outdoorHeatExhangerEnteringAir, balanceEngineType, saturatedCondensingTemperatureSetpoint_F));
				leavingAirStreamIndoorCoils = null;
				indoorHeatExchangers.ForEach(hx => {
					leavingAirStreamIndoorCoils += hx.AirStreamLeaving;
				});
				solverManager.AddDataPoint(guessFraction, leavingAirStreamIndoorCoils.DryBulb_F);
				guessFraction = solverManager.GetNextGuess(solverMethod, desiredLeavingAirDB.Value);
				// The convergence test uses the combined leaving dry bulb of this trial, not the
				// interpolated next guess.
				tempCheck = Math.Abs(leavingAirStreamIndoorCoils.DryBulb_F - desiredLeavingAirDB.Value) > tolerance;
				if(solverManager.GetBiggestChangeInY(4) < 0.0001){
					break;
				}

				iterator++;
			}

			return refrigerationAirToAirIterationOutput;
		}

		/// <summary>
		/// Runs the refrigeration balance and then, in cooling only, lets CheckHeadPressure trim
		/// condenser bank airflow toward the SCT setpoint. It repeats until no bank asks for
		/// another pass. Each pass appends one output holding its balance iterations, its condenser
		/// bank records and a component summary.
		/// </summary>
		internal static List<RefrigerationPackageAirToAirIterationOutput> BalanceRefrigerationPackageAndCondenserAirflowA2A(UnitOperationMode operatingMode, List<IHeatExchangerAirToRefrigerant> indoorHeatExchangers, List<IHeatExchangerAirToRefrigerant> outdoorHeatExchangers, List<Compressor> compressors, List<CondenserBank> condenserBanks, List<RefrigerationCircuitIterationInformation> balancePoints, PsychrometricPoint outdoorHeatExhangerEnteringAir, BalanceEngineType balanceEngineType, double? saturatedCondensingTemperatureSetpoint) {
			var loopCounter = 0;
			var refrigerationAirToAirIterationOutput = new List<RefrigerationPackageAirToAirIterationOutput>();

			// Every call starts each bank with a new solver history and its initial airflow, so
			// head pressure results from an earlier call do not carry over.
			condenserBanks.ForEach(b => {
				b.SolverManager = new SolverManager(4);
				b.Airflow_acfm = b.AirflowInitialValue_acfm;
			});
            bool isAllBalanced = true;
			do {
				// The counter is checked before each pass, so 31 passes run before the limit
				// exception. Its Data entries tag the failure as head pressure control and carry
				// the setpoint as the target.
				if(loopCounter > 30) {
					throw new ExceedsIterationLimitsException("The refrigeration package was unable to balance with the head pressure control set at " + ExceptionHelper.FormatValue_F(saturatedCondensingTemperatureSetpoint) + " SCT.") {
						Data = { { "IterationLimitType", nameof(IterationLimitType.HeadPressureControl) }, { "TargetValue", saturatedCondensingTemperatureSetpoint } }
					};
				}
				RefrigerationPackageAirToAirIterationOutput iterationOutput = new RefrigerationPackageAirToAirIterationOutput();
                isAllBalanced = true;
				var isNeedReballance = false;
				switch(operatingMode) {
					case UnitOperationMode.Cooling:
						// Cooling passes the outdoor coils as condensers and the indoor coils as
						// evaporators.
						iterationOutput.RefrigerationBalancingOutput = BalanceRefrigerationSystems(balanceEngineType, operatingMode, outdoorHeatExchangers, indoorHeatExchangers, compressors, balancePoints);
						// CheckHeadPressure runs after the balance, so it sees this pass's
						// condenser SCTs. Any airflow it changes only takes effect in the next
						// pass.
						isNeedReballance = CheckHeadPressure(condenserBanks, outdoorHeatExchangers, outdoorHeatExhangerEnteringAir, iterationOutput, saturatedCondensingTemperatureSetpoint, loopCounter);
						break;
					case UnitOperationMode.Heating:
					case UnitOperationMode.HeatPumpTable:
					case UnitOperationMode.HeatReclaim:
						// The heating modes swap the roles, making the indoor coils condensers. No
						// head pressure check runs, so these modes make exactly one pass.
						iterationOutput.RefrigerationBalancingOutput = BalanceRefrigerationSystems(balanceEngineType, operatingMode, indoorHeatExchangers, outdoorHeatExchangers, compressors, balancePoints);
						break;
					default:
						throw new NotImplementedException($"Received unhandled/invalid {nameof(UnitOperationMode)} ({operatingMode}).");
				}
				if(isNeedReballance) {
					isAllBalanced = false;
				}

				// The summary reads the component state left by this pass's balance.
				GetComponentSummary(indoorHeatExchangers, outdoorHeatExchangers, compressors, iterationOutput);
				refrigerationAirToAirIterationOutput.Add(iterationOutput);
				loopCounter++;
			} while(!isAllBalanced);
			return refrigerationAirToAirIterationOutput;
		}

		/// <summary>
		/// Condenser-only head pressure loop. The outdoor coils are balanced against the
		/// compressors on SCT alone, with no evaporator, and CheckHeadPressure may then change bank
		/// airflow and request another pass. Unlike the package method, bank solvers and airflow
		/// are not reset here, so they continue from whatever state the caller left.
		/// </summary>
		internal static List<RefrigerationPackageAirToAirIterationOutput> BalanceRefrigerationCondenserOnly2A(
			UnitOperationMode operatingMode,
			List<IHeatExchangerAirToRefrigerant> outdoorHeatExchangers,
			List<Compressor> compressors,
			List<CondenserBank> condenserBanks,
			List<RefrigerationCircuitIterationInformation> balancePoints,
			PsychrometricPoint outdoorHeatExhangerEnteringAir,
			BalanceEngineType balanceEngineType,
			double? saturatedCondensingTemperatureSetpoint) {

			var refrigerationAirToAirIterationOutput = new List<RefrigerationPackageAirToAirIterationOutput>();
			bool isAllBalanced;
			var loopCounter = 0;

			// Repeats until CheckHeadPressure stops requesting changes, for at most 31 passes.
			do {
				if(loopCounter > 30) {
					throw new ExceedsIterationLimitsException("The refrigeration package was unable to balance with the head pressure control set at " + ExceptionHelper.FormatValue_F(saturatedCondensingTemperatureSetpoint) + " SCT.") {
						Data = { { "IterationLimitType", nameof(IterationLimitType.HeadPressureControl) }, { "TargetValue", saturatedCondensingTemperatureSetpoint } }
					};
				}
				var iterationOutput = new RefrigerationPackageAirToAirIterationOutput();
				isAllBalanced = true;
				var currentIterationOutput = iterationOutput;
				List<RefrigerationBalanceIterationOutput> balanceIterationOutput;
				// Both branches make the same call; the switch only rejects unsupported modes.
				switch(operatingMode) {
					case UnitOperationMode.Cooling:
						balanceIterationOutput = BalanceRefrigerationCondenserOnly(balanceEngineType, operatingMode, outdoorHeatExchangers, compressors, balancePoints);
						break;

					case UnitOperationMode.Heating:
					case UnitOperationMode.HeatPumpTable:
					case UnitOperationMode.HeatReclaim:
						balanceIterationOutput = BalanceRefrigerationCondenserOnly(balanceEngineType, operatingMode, outdoorHeatExchangers, compressors, balancePoints);
						break;

					default:
						throw new NotImplementedException($"Received unhandled/invalid {nameof(UnitOperationMode)} ({operatingMode}).");
				}

				currentIterationOutput.RefrigerationBalancingOutput = balanceIterationOutput;

				// The pass count is passed on, so the tolerance widens after 20 passes.
				var isHeadPressureStillOn = CheckHeadPressure(condenserBanks, outdoorHeatExchangers, outdoorHeatExhangerEnteringAir, iterationOutput, saturatedCondensingTemperatureSetpoint, loopCounter);
				if(isHeadPressureStillOn){
					isAllBalanced = false;
				}

				// Passing an empty indoor list limits the summary to outdoor coils and
				// compressors.
				GetComponentSummary(Array.Empty<IHeatExchangerAirToRefrigerant>(), outdoorHeatExchangers, compressors, iterationOutput);
				refrigerationAirToAirIterationOutput.Add(iterationOutput);
				loopCounter++;
			} while(!isAllBalanced);

			return refrigerationAirToAirIterationOutput;
		}

		/// <summary>
		/// Balance for a package with a water-to-refrigerant outdoor exchanger. The do/while(false)
		/// runs the body once, and no head pressure loop applies.
		/// </summary>
		internal static List<RefrigerationPackageAirToWaterIterationOutput> BalanceRefrigerationPackageAndCondenserA2W(UnitOperationMode operatingMode, List<IHeatExchangerAirToRefrigerant> indoorHeatExchangers, List<IHeatExchangerWaterToRefrigerant> outdoorHeatExchangers, List<Compressor> compressors, List<RefrigerationCircuitIterationInformation> balancePoints, BalanceEngineType balanceEngineType) {
			var refrigerationAirToWaterIterationOutput = new List<RefrigerationPackageAirToWaterIterationOutput>();

			do {
				var iterationOutput = new RefrigerationPackageAirToWaterIterationOutput();
				// Balance refrigeration package:
				var currentIterationOutput = iterationOutput;
				List<RefrigerationBalanceIterationOutput> balanceIterationOutput;
				// Cooling uses the water exchangers as condensers and the indoor air coils as
				// evaporators; the heating modes reverse the roles.
				switch(operatingMode) {
					case UnitOperationMode.Cooling:
						balanceIterationOutput = BalanceRefrigerationSystems(balanceEngineType, operatingMode, outdoorHeatExchangers, indoorHeatExchangers, compressors, balancePoints);
						break;

					case UnitOperationMode.Heating:
					case UnitOperationMode.HeatPumpTable:
					case UnitOperationMode.HeatReclaim:
						balanceIterationOutput = BalanceRefrigerationSystems(balanceEngineType, operatingMode, indoorHeatExchangers, outdoorHeatExchangers, compressors, balancePoints);
						break;

					default:
						throw new NotImplementedException($"Received unhandled/invalid {nameof(UnitOperationMode)} ({operatingMode}).");
				}

				currentIterationOutput.RefrigerationBalancingOutput = balanceIterationOutput;
				GetComponentSummary(indoorHeatExchangers, outdoorHeatExchangers, compressors, iterationOutput);
				refrigerationAirToWaterIterationOutput.Add(iterationOutput);
			} while(false);

			return refrigerationAirToWaterIterationOutput;
		}

		/// <summary>
		/// Water-cooled condenser-only balance, also a single pass. The mode only separates
		/// supported from unsupported values.
		/// </summary>
		internal static List<RefrigerationPackageAirToWaterIterationOutput> BalanceRefrigerationCondenserOnly2W(
			UnitOperationMode operatingMode,
			List<IHeatExchangerWaterToRefrigerant> outdoorHeatExchangers,
			List<Compressor> compressors,
			List<RefrigerationCircuitIterationInformation> balancePoints,
			BalanceEngineType balanceEngineType) {

			var refrigerationAirToWaterIterationOutput = new List<RefrigerationPackageAirToWaterIterationOutput>();

			do {
				var iterationOutput = new RefrigerationPackageAirToWaterIterationOutput();
				var currentIterationOutput = iterationOutput;
				List<RefrigerationBalanceIterationOutput> balanceIterationOutput;
				switch(operatingMode) {
					case UnitOperationMode.Cooling:
						balanceIterationOutput = BalanceRefrigerationCondenserOnly(balanceEngineType, operatingMode, outdoorHeatExchangers, compressors, balancePoints);
						break;

					case UnitOperationMode.Heating:
					case UnitOperationMode.HeatPumpTable:
					case UnitOperationMode.HeatReclaim:
						balanceIterationOutput = BalanceRefrigerationCondenserOnly(balanceEngineType, operatingMode, outdoorHeatExchangers, compressors, balancePoints);
						break;

					default:
						throw new NotImplementedException($"Received unhandled/invalid {nameof(UnitOperationMode)} ({operatingMode}).");
				}

				currentIterationOutput.RefrigerationBalancingOutput = balanceIterationOutput;

				GetComponentSummary(Array.Empty<IHeatExchangerAirToRefrigerant>(), outdoorHeatExchangers, compressors, iterationOutput);
				refrigerationAirToWaterIterationOutput.Add(iterationOutput);
			} while(false);

			return refrigerationAirToWaterIterationOutput;
		}

		/// <summary>
		/// Chooses the engine. ECat applies fixed gains to the convergence fractions, and
		/// Polynomial uses finite-difference derivatives. Both start by resetting the balance
		/// points to the first guess.
		/// </summary>
		private static List<RefrigerationBalanceIterationOutput> BalanceRefrigerationSystems(BalanceEngineType type, UnitOperationMode mode, IEnumerable<IHeatExchangerRefrigerant> condensers, IEnumerable<IHeatExchangerRefrigerant> evaporators, IEnumerable<Compressor> compressors, List<RefrigerationCircuitIterationInformation> points) {
			List<RefrigerationBalanceIterationOutput> output;
			switch(type) {
				case BalanceEngineType.ECat:
					output = BalanceRefrigerationSystemsEcatSimple(mode, condensers, evaporators, compressors, points);
					break;

				case BalanceEngineType.Polynomial:
					output = BalanceRefrigerationSystemsByDerivatives(mode, condensers, evaporators, compressors, points);
					break;

				default:
					throw new NotImplementedException($"Received unhandled {nameof(BalanceEngineType)} ({type}).");
			}

			return output;
		}

		/// <summary>
		/// Condenser-only dispatch: both engines iterate SCT alone and leave SET at its reset
		/// value.
		/// </summary>
		private static List<RefrigerationBalanceIterationOutput> BalanceRefrigerationCondenserOnly(BalanceEngineType type, UnitOperationMode mode, IEnumerable<IHeatExchangerRefrigerant> condensers, IEnumerable<Compressor> compressors, List<RefrigerationCircuitIterationInformation> points) {
			List<RefrigerationBalanceIterationOutput> output;
			switch(type) {
				case BalanceEngineType.ECat:
					output = BalanceRefrigerationEcatSimpleCondenserOnly(mode, condensers, compressors, points);
					break;

				case BalanceEngineType.Polynomial:
					output = BalanceRefrigerationByDerivativesCondenserOnly(mode, condensers, compressors, points);
					break;

				default:
					throw new NotImplementedException($"Received unhandled {nameof(BalanceEngineType)} ({type}).");
			}

			return output;
		}
		/// <summary>
		/// Only SCT and SET are restored; superheat, subcool and line losses keep their current
		/// values. Each engine calls this first, so repeated balances inside the outer loops all
		/// start from the same guess rather than from the last solution.
		/// </summary>
		internal static void ResetToFirstGuess(List<RefrigerationCircuitIterationInformation> points) {
			// Reset balance points:
			foreach(var p in points) {
				p.SCT_F = p.InitialGuessSCT_F;
				p.SET_F = p.InitialGuessSET_F;
			}
		}
		#endregion

		/// <summary>
		/// Builds one balance point per refrigeration system that has a compressor, in
		/// RefrigerationSystemIds order. The temperatures are stored both as working values and as
		/// the targets that ResetToFirstGuess restores. Every compressor passed here therefore
		/// finds its point in UpdateCompressorConditions, and system ids without a compressor get
		/// no point.
		/// </summary>
		internal static List<RefrigerationCircuitIterationInformation> InitializeFirstGuess(double saturatedEvaporatingTemperature, double saturatedCondensingTemperature, double suctionLineLossDegreesF, double dischargeLineLossDegreesF, double? superheat, double? subcool, IEnumerable<Compressor> compressors, double derivativeStepMultiplier = 1.0, double setStepMultiplier = 1.0, double sctStepMultiplier = 1.0, double indoorEnteringDB = 500.0, double outdoorEnteringDB = -500.0) {
			var points = new List<RefrigerationCircuitIterationInformation>();
			// A balance point is only created for system ids that have at least one compressor, in
			// RefrigerationSystemIds order.
			foreach(var systemID in RefrigerationSystemIds) {
				// The compressor's Entering.SystemId is the key that later lookups use to match
				// compressors to points.
				if(compressors.Any(c => c.Entering.SystemId == systemID)) {
					RefrigerationCircuitIterationInformation info = new RefrigerationCircuitIterationInformation(systemID) {
						SCT_F = saturatedCondensingTemperature,
						SET_F = saturatedEvaporatingTemperature,

						InitialGuessSCT_F = saturatedCondensingTemperature,
						InitialGuessSET_F = saturatedEvaporatingTemperature,

						DischargeLineLoss_dF = dischargeLineLossDegreesF,
						SuctionLineLoss_dF = suctionLineLossDegreesF,
						EvaporatorSuperheat_dF = superheat,
						CondenserSubcooling_dF = subcool,

						DerivativeStepMultiplier = derivativeStepMultiplier,
						SETStepMultiplier = setStepMultiplier,
						SCTStepMultiplier = sctStepMultiplier,

						IndoorEnteringDB_F = indoorEnteringDB,
						OutdoorEnteringDB_F = outdoorEnteringDB
					};

					points.Add(info);
				}
			}

			return points;
		}

		/// <summary>
		/// For each bank, divides the bank airflow among the outdoor coils named in it in
		/// proportion to face area. Example: coils of 10 and 30 ft² in an 8,000 acfm bank receive
		/// 2,000 and 6,000 acfm.
		/// </summary>
		internal static void DistributeCondenserBankAirflowToOutdoorCoils(IEnumerable<IHeatExchangerAirToRefrigerant> outdoorHeatExchangers, PsychrometricPoint entering, List<CondenserBank> condenserBanks) {
			foreach(var b in condenserBanks) {
				b.AirPointEntering = new PsychrometricPoint(entering);
				var totalFaceArea = 0.0;
				foreach(var name in b.HeatExchangerNames) {
					// Every coil entry whose name is listed adds its face area, so several entries
					// sharing a name all count toward the total.
					totalFaceArea += outdoorHeatExchangers.Where(h => h.Name == name).Sum(hx => hx.FaceAreaCoil_ft2);
				}

				foreach(var name in b.HeatExchangerNames) {
					foreach(var hx in outdoorHeatExchangers.Where(hx => hx.Name == name)) {
						var fraction = hx.FaceAreaCoil_ft2 / totalFaceArea;
						// Flow is set as volumetric airflow, whereas the indoor distribution uses
						// mass flow. Dry bulb, humidity ratio and altitude come from the entering
						// point given to the method.
						hx.AirStreamEntering = new AirStreamPoint(AirStreamPointFlowInput.VolumetricFlowRate, b.Airflow_acfm * fraction, PsychrometricInputs.HumidityRatio, entering.DryBulb_F, entering.HumidityRatio_lbmLBM, entering.Altitude_ft);
					}
				}
			}
		}

		/// <summary>
		/// Splits the total mass flow by face area. Example: coils of 10 and 30 ft² with 4,000 lb/h
		/// receive 1,000 and 3,000 lb/h. A zero total area makes each fraction NaN or infinite.
		/// </summary>
		internal static void DistributeEnteringAirflow(List<IHeatExchangerAirToRefrigerant> hxs, AirStreamPoint air) {
			var total = hxs.Sum(h => h.FaceAreaCoil_ft2); // ft^2
			foreach(var hx in hxs) {
				var fraction = hx.FaceAreaCoil_ft2 / total;
				hx.AirStreamEntering = new AirStreamPoint(AirStreamPointFlowInput.MassFlowRate, air.MassFlow_lbmHOUR * fraction, PsychrometricInputs.HumidityRatio, air.DryBulb_F, air.HumidityRatio_lbmLBM, air.Altitude_ft);
			}
		}

		/// <summary>
		/// Same split, but the area total counts each coil name once. Entries that share a name,
		/// one per circuit, therefore each still get the whole coil's share. Example: coil A of 20
		/// ft² listed twice and coil B of 20 ft² give a 40 ft² total, and all three entries get
		/// fraction 0.5.
		/// </summary>
		internal static void DistributeEnteringAirflow_MassFlow(List<IHeatExchangerAirToRefrigerant> hxs, AirStreamPoint air) {
			HashSet<string> setCircuit = new HashSet<string>();
			var total = 0.0; // ft^2
			foreach(var hx in hxs) {
				if(!setCircuit.Contains(hx.Name)) {
					total += hx.FaceAreaCoil_ft2;
					setCircuit.Add(hx.Name);
				}
			}
			foreach(var hx in hxs) {
				var fraction = hx.FaceAreaCoil_ft2 / total;
				hx.AirStreamEntering = new AirStreamPoint(AirStreamPointFlowInput.MassFlowRate, air.MassFlow_lbmHOUR * fraction, PsychrometricInputs.HumidityRatio, air.DryBulb_F, air.HumidityRatio_lbmLBM, air.Altitude_ft);
			}
		}

		/// <summary>
		/// Splits fluid mass flow by water-side face area. Each exchanger receives the result of
		/// CopyOf with its own share set by UpdateFlowRates. Example: areas of 1 and 3 ft² with
		/// 10,000 lb/h give 2,500 and 7,500 lb/h.
		/// </summary>
		internal static void DistributeWaterFlow(List<IHeatExchangerWaterToRefrigerant> hxs, FluidStreamPoint fluid) {
			var waterFlow = hxs.Sum(h => h.WaterFlowFaceArea_ft2);
			foreach(var hx in hxs) {
				var fraction = hx.WaterFlowFaceArea_ft2 / waterFlow;
				hx.WaterEntering = fluid.CopyOf();
				hx.WaterEntering.UpdateFlowRates(FluidStreamFlowInputOption.MassFlowRate, fluid.MassFlowRatePoundsPerHour * fraction);
			}
		}

		/// <summary>
		/// Compares a bank's coil airflow and pressure drop with its fan operating point, or with
		/// the bank airflow when there is no fan. The returned record feeds both head pressure
		/// control and fan balancing. The tolerance of 0.0002 is passed to WithinTolerance.
		/// </summary>
		internal static CondenserBankBalanceData IsCondenserBankAirflowBalanced(CondenserBank bank, IEnumerable<IHeatExchangerAirToRefrigerant> outdoorHeatExchangers) {
			var tol = 0.0002;
			var output = new CondenserBankBalanceData();
			var airflow = 0.0;
			double pd = 0;
			foreach(var name in bank.HeatExchangerNames){
                var heatExchangerCircuits = outdoorHeatExchangers.Where(h => h.Name == name);
                airflow += heatExchangerCircuits.Sum(x => x.AirStreamEntering.Airflow_ACFM);
				// Airflow sums every entry of each named coil, but pressure drop takes only the
				// first entry per name, and that sum is then averaged over the names. Example:
				// coils at 0.30 and 0.50 in. wg average 0.40. An empty name list divides by zero,
				// and a name with no coil makes First throw.
				pd += heatExchangerCircuits.First().PressureDropAirSide_inwg;
			}
			pd /= bank.HeatExchangerNames.Count;
			// Each extra bank element calculates its drop at the total coil airflow and adds it to
			// the averaged coil drop. Example: a 0.10 in. wg element on top of 0.40 gives 0.50 in.
			// wg.
			bank.PressureDrops.ForEach(b => {
				b.CalculatePressureDrop(airflow);
				pd += b.PressureDrop_inwg;
			});
			output.OutdoorHeatExchangersPressureDrop = pd;
			output.OutdoorHeatExchangersAirFlow = airflow;
			output.ErrorTolerance = tol;
			// With a fan, the bank is balanced only when coil airflow matches the fan's operating
			// airflow and the pressure drop matches its static pressure, both within tolerance.
			if(bank.FanAssembly != null) {
				output.FanAirFlow = bank.FanAssembly.Fan.OperatingPointActual.Airflow_cfm;
				output.FanStaticPressure = bank.FanAssembly.Fan.OperatingPointActual.StaticPressure_inwg;
				output.FanRPM = bank.FanAssembly.Fan.OperatingPointActual.RPM.GetValueOrDefault();
				output.ErrorFraction = Calculation.Math.MathFunctions.ErrorFraction(output.OutdoorHeatExchangersPressureDrop, output.FanStaticPressure);
				bool isBalancedFan = Calculation.Math.MathFunctions.WithinTolerance(airflow, bank.FanAssembly.Fan.OperatingPointActual.Airflow_cfm, tol);
				bool isBalancedPd = Calculation.Math.MathFunctions.WithinTolerance(pd, bank.FanAssembly.Fan.OperatingPointActual.StaticPressure_inwg, tol);
				output.IsBalanced = isBalancedFan & isBalancedPd;
			} else {
				// Without a fan, only coil airflow versus the bank airflow is checked, and the
				// convergence fraction is reported as 0.
				output.ErrorFraction = 0;
				bool isBalanced = Calculation.Math.MathFunctions.WithinTolerance(airflow, bank.Airflow_acfm, tol);
				output.IsBalanced = isBalanced;
			}

			return output;
		}

		/// <summary>
		/// Appends one output per indoor coil, outdoor coil and compressor, in list order, to the
		/// given iteration record. It is called after each balance pass, so the record captures the
		/// state that pass left.
		/// </summary>
		internal static void GetComponentSummary(IEnumerable<IHeatExchangerAirToRefrigerant> indoorHeatExchangers, IEnumerable<IHeatExchangerAirToRefrigerant> outdoorHeatExchangers, IEnumerable<Compressor> compressors, RefrigerationPackageAirToAirIterationOutput iterationOutput) {
			foreach(var ihx in indoorHeatExchangers) {
				iterationOutput.IndoorHeatExchangerOutput.Add(GetHeatExchangerAirToRefrigerantOutput(ihx));
			}

			foreach(var ohx in outdoorHeatExchangers) {
				iterationOutput.OutdoorHeatExchangerOutput.Add(GetHeatExchangerAirToRefrigerantOutput(ohx));
			}

			foreach(var comp in compressors) {
				iterationOutput.CompressorOutput.Add(comp.ConvertToOutput());
			}
		}

		/// <summary>
		/// Water overload: outdoor exchangers are summarized with the water-to-refrigerant output,
		/// while indoor coils and compressors are handled as in the air version.
		/// </summary>
		internal static void GetComponentSummary(IEnumerable<IHeatExchangerAirToRefrigerant> indoorHeatExchangers, IEnumerable<IHeatExchangerWaterToRefrigerant> outdoorHeatExchangers, IEnumerable<Compressor> compressors, RefrigerationPackageAirToWaterIterationOutput iteration) {
			foreach(var ihx in indoorHeatExchangers) {
				iteration.IndoorHeatExchangerOutput.Add(GetHeatExchangerAirToRefrigerantOutput(ihx));
			}

			foreach(var ohx in outdoorHeatExchangers) {
				iteration.OutdoorHeatExchangerOutput.Add(GetHeatExchangerWaterToRefrigerantOutput(ohx));
			}

			foreach(var comp in compressors) {
				iteration.CompressorOutput.Add(comp.ConvertToOutput());
			}
		}

        /// <summary>
        /// Check if head pressure control is working based on some logic 
        /// and return bool whether system needs to be balanced once again
        /// </summary>
        /// <exception cref="ExceedsIterationLimitsException"></exception>
		internal static bool CheckHeadPressure(List<CondenserBank> condenserBanks, IEnumerable<IHeatExchangerAirToRefrigerant> outdoorHeatExchangers, PsychrometricPoint outdoorHeatExhangerEnteringAir, RefrigerationPackageAirToAirIterationOutput iteration, double? saturatedCondensingTemperatureSetpoint, int iterations = 0) {
			// Works per bank and only when a setpoint is given. If circuits in the bank's coils
			// are on and their SCT is off target, the bank airflow moves toward the setpoint:
			// first by a ±20% step, then by interpolation over the bank's SolverManager points,
			// capped at the initial airflow. A bank with no circuit on gets zero airflow. Every
			// bank adds one record, and the method returns true when any bank took an airflow
			// step.
			var isNeedReballance = false;
			// The counter comes from the caller's loop. Past 20 passes the tolerance band triples,
			// from 0.5 to 1.5 °F, to help a slow loop finish.
			var iterationMultiplier = iterations > 20 ? 3 : 1;
            foreach(var bank in condenserBanks) {
				// Balance data is captured before any airflow change in this call, so the record
				// describes the airflow this pass ran with.
				var bankBalanceData = IsCondenserBankAirflowBalanced(bank, outdoorHeatExchangers);
                //find max and min SCT
                var maxSct = 0.0;
                var minSct = 0.0;
                // With no setpoint, airflow is never changed and HeadPressureValue is recorded as
                // 0.
                if(saturatedCondensingTemperatureSetpoint != null){
                    // Coils belong to a bank by name, so every entry whose name is in
                    // HeatExchangerNames counts.
                    var currentCondenser = outdoorHeatExchangers.Where(h => bank.HeatExchangerNames.Contains(h.Name));
                    var isExchangersOn = false;
                    currentCondenser.ForEach(x => {
                        // The bank counts as working when any circuit on any of its coils is on.
                        isExchangersOn = x.RefrigerationCircuits.Any(y => y.IsSystemOn) || isExchangersOn;
                    });                    
                    if(isExchangersOn){
                        var refrigerationSystems = currentCondenser.SelectMany(h => h.RefrigerationCircuits.Where(c => c.IsSystemOn));
				        if(refrigerationSystems.Any()){
                            maxSct = refrigerationSystems.Max(z => z.Entering.RefrigerationStreamPoint.SaturationTemperature);
                            // SCT is read as the saturation temperature entering each circuit that
                            // is on. If the setpoint minus the spread between the highest and
                            // lowest SCT is below 80 °F, the lowest SCT governs instead. Example:
                            // setpoint 90 °F with circuits at 100 and 85 °F gives 90 − 15 = 75, so
                            // 85 °F is compared; circuits at 95 and 90 °F give 85, so 95 °F is
                            // used.
                            minSct = refrigerationSystems.Min(z => z.Entering.RefrigerationStreamPoint.SaturationTemperature);
                            //subtract subcool circuit pressure difference
                            maxSct = (saturatedCondensingTemperatureSetpoint - (maxSct - minSct)) < 80 ? minSct : maxSct;
                        } else {
                            maxSct = double.MinValue;
                        }
                        // The test is strict. Example: with a 90 °F setpoint, 90.4 °F is inside
                        // the 0.5 °F band and 90.5 °F is not; after 20 passes, 91.2 °F also
                        // counts.
                        var isBalanced = (Math.Abs(maxSct - saturatedCondensingTemperatureSetpoint.Value) < (HeadPressureTolerance * iterationMultiplier));

						// Acts when control is already on and SCT is outside the band, or when
						// control is off and SCT is below the setpoint. SCT above the setpoint
						// with control off is left alone.
						if((bank.IsHeadPressureOn && !isBalanced) || (!bank.IsHeadPressureOn && maxSct < saturatedCondensingTemperatureSetpoint)){
							if(refrigerationSystems.Any()) {
								// Control is marked on before the checks below, which may switch
								// it back off.
								bank.IsHeadPressureOn  = true;
								// Airflow above its initial value is never allowed because of the
								// cap below. SCT above the setpoint at initial airflow therefore
								// switches control off without requesting a rebalance. The cap
								// assigns the initial value exactly, so this equality also holds
								// after a capped step.
								if(maxSct > saturatedCondensingTemperatureSetpoint && bank.Airflow_acfm == bank.AirflowInitialValue_acfm){
									bank.IsHeadPressureOn = false;
								} else {
									isNeedReballance = true;
									// The point pairs the airflow just run with its SCT error, so
									// interpolation later looks for the airflow with zero error.
									bank.SolverManager.AddDataPoint(bank.Airflow_acfm, maxSct - saturatedCondensingTemperatureSetpoint.Value);
									if(bank.SolverManager.DataPoints.Count < 2){
										// With a single point the step is ±20% in the error's
										// direction. Example: 10,000 acfm with SCT 5 °F below the
										// setpoint becomes 8,000 acfm; SCT above the setpoint
										// would give 12,000, which the cap then limits.
										double directionMultipler = Math.Sign(maxSct - saturatedCondensingTemperatureSetpoint.Value) * 0.2;
										bank.Airflow_acfm *= 1 + directionMultipler;
									}	else {
										// Linear interpolation over the stored (airflow, error)
										// points targets zero error.
										var newFlow = bank.SolverManager.GetNextGuess(SolverMethod.LinearInterpolation, 0);
										// The predicted change is taken relative to the current
										// airflow. Example: 8,000 acfm with a prediction of 9,200
										// gives 0.15.
										var dif = Math.Abs(newFlow - bank.Airflow_acfm) / bank.Airflow_acfm;
										//we do huge step, first iteration we do max 10% change and then we do 1% change
										if(Math.Abs(dif) > 0.1){
											double directionMultipler = Math.Sign(maxSct - saturatedCondensingTemperatureSetpoint.Value) * 0.1;
											bank.Airflow_acfm *= 1 + directionMultipler;
										} else if(Math.Abs(dif) < 0.015) {
											// A predicted change under 1.5% becomes a 1% nudge in
											// the error's direction. Example: 8,000 acfm with SCT
											// below the setpoint becomes 7,920 acfm.
											bank.Airflow_acfm += Math.Sign(maxSct - saturatedCondensingTemperatureSetpoint.Value) * bank.Airflow_acfm * 0.01;
										} else {
											// Between 1.5% and 10%, the interpolated airflow is
											// used as it stands.
											bank.Airflow_acfm = newFlow;
										}
									}
									// Airflow never exceeds the bank's initial value; the initial
									// value is the upper limit of control.
									if(bank.Airflow_acfm > bank.AirflowInitialValue_acfm) {
										bank.Airflow_acfm = bank.AirflowInitialValue_acfm;
									}
								}
								// All banks are redistributed, not only this one, so every outdoor
								// coil's entering air is rewritten to the current bank airflows.
								DistributeCondenserBankAirflowToOutdoorCoils(outdoorHeatExchangers, outdoorHeatExhangerEnteringAir, condenserBanks);
							}
						}
                    } else {
						//if circuits dont work, then we dont need condenser bank
						bank.Airflow_acfm = 0;
						// A bank whose circuits are all off drops to zero airflow. This alone does
						// not request a rebalance.
						DistributeCondenserBankAirflowToOutdoorCoils(outdoorHeatExchangers, outdoorHeatExhangerEnteringAir, condenserBanks);
                    }
                }
				// Fan and coil figures come from the data captured at entry, while
				// HeadPressureValue is the SCT this call compared.
				iteration.CondenserBankOutput.Add(new CondenserBankAirCooledBalanceIterationOutput() {
					OutdoorHeatExchangersAirflow_cfm = bankBalanceData.OutdoorHeatExchangersAirFlow,
					OutdoorHeatExchangersPressureDrop_inwg = bankBalanceData.OutdoorHeatExchangersPressureDrop,
					CondenserBankConvergenceFraction = bankBalanceData.ErrorFraction,
					CondenserBankName = bank.Name,
					FanAirflow_cfm = bankBalanceData.FanAirFlow,
					FanRPM = bankBalanceData.FanRPM,
					FanStaticPressure_inwg = bankBalanceData.FanStaticPressure,
					IsBalanced = bankBalanceData.IsBalanced,
					HeadPressureSetPoint = saturatedCondensingTemperatureSetpoint.GetValueOrDefault(),
					HeadPressureValue = maxSct
				});
			}
			// True tells the caller to rebalance the refrigerant side and call again with the new
			// airflows.
			return isNeedReballance;
		}

		#region Condenser Bank
		/// <summary>
		/// Passes each bank's airflow to SetFanAirflowAtFullDesignRPM. An
		/// ExceedsOperatingLimitsException propagates only for banks that use the fan for airflow;
		/// other banks skip it and the loop continues. Every other exception propagates.
		/// </summary>
		internal static void InitializeCondenserFanAirflow(List<CondenserBank> condenserBanks) {
			foreach(var bank in condenserBanks) {
				try {
					bank.SetFanAirflowAtFullDesignRPM(bank.Airflow_acfm);
				}
				catch(ExceedsOperatingLimitsException) {
					if(bank.UseCondenserFanForAirFlow) {
						throw;
					} else {
						continue;
					}
				}
				catch {
					throw;
				}
			}
		}
		#endregion

		/// <summary>
		/// Matches the airflow of each fan-driven condenser bank to its fan. Each pass checks every
		/// bank against its fan operating point and moves unbalanced fan-driven banks to the fan
		/// intersection. It then redistributes airflow, re-rates the coils in Ventilation mode, and
		/// repeats until a pass changes nothing. It does nothing when no bank has a fan assembly
		/// used for airflow.
		/// </summary>
		internal static void BalanceCondenserBankAirflowsWithFans(List<CondenserBank> condenserBanks, IEnumerable<IHeatExchangerAirToRefrigerant> outdoorHeatExchangers, PsychrometricPoint outdoorHeatExhangerEnteringAir) {
			if(condenserBanks.Any(b => b.FanAssembly != null && b.UseCondenserFanForAirFlow)) {
				bool isBalanced = true;
				// Coils are rated in Ventilation mode before the first check so that their
				// air-side pressure drops match the current airflow.
				outdoorHeatExchangers.ForEach(h => h.CalculatePerformance(UnitOperationMode.Ventilation));
				var iterationOutput = new RefrigerationPackageAirToAirIterationOutput();
				do {
					isBalanced = true;
					var isFan = false;
					foreach(var bank in condenserBanks){
						var bankBalanceData = IsCondenserBankAirflowBalanced(bank, outdoorHeatExchangers);
						// Only banks that use their fan for airflow and failed the check are
						// adjusted, but every bank adds a record.
						if(bank.UseCondenserFanForAirFlow && !bankBalanceData.IsBalanced) {
							
							isFan = true;
							// ApproximateIntersectionOfCurve receives the origin, the per-fan
							// point (coil airflow divided by fan quantity, with the bank pressure
							// drop) and the single-fan performance data. The result is scaled back
							// up by quantity. Example: 12,000 cfm over 2 fans passes 6,000 cfm; an
							// intersection at 6,300 cfm sets the bank to 12,600 acfm.
							var actualOperatingPoint = FanManager.ApproximateIntersectionOfCurve(0, 0, bankBalanceData.OutdoorHeatExchangersAirFlow / bank.FanAssembly.Fan.Quantity, bankBalanceData.OutdoorHeatExchangersPressureDrop, bank.FanAssembly.Fan.PerformanceDataAtOperatingAirSingleFan);
							bank.Airflow_acfm = actualOperatingPoint.Airflow_cfm * bank.FanAssembly.Fan.Quantity;
							DistributeCondenserBankAirflowToOutdoorCoils(outdoorHeatExchangers, outdoorHeatExhangerEnteringAir, condenserBanks);
							// Coil airflow is redistributed to every bank and every fan is set
							// again, so the next check compares against updated operating points.
							InitializeCondenserFanAirflow(condenserBanks);
						}
						iterationOutput.CondenserBankOutput.Add(new CondenserBankAirCooledBalanceIterationOutput() {
							OutdoorHeatExchangersAirflow_cfm = bankBalanceData.OutdoorHeatExchangersAirFlow,
							OutdoorHeatExchangersPressureDrop_inwg = bankBalanceData.OutdoorHeatExchangersPressureDrop,
							CondenserBankConvergenceFraction = bankBalanceData.ErrorFraction,
							CondenserBankName = bank.Name,
							FanAirflow_cfm = bankBalanceData.FanAirFlow,
							FanRPM = bankBalanceData.FanRPM,
							FanStaticPressure_inwg = bankBalanceData.FanStaticPressure,
							IsBalanced = bankBalanceData.IsBalanced
						});
					}
					// Any adjusted bank forces another pass with coils rated at the new airflow;
					// the loop ends only on a pass with no adjustment.
					if(isFan){
						isBalanced = false;
						outdoorHeatExchangers.ForEach(hx => hx.CalculatePerformance(UnitOperationMode.Ventilation));
					}
				} while(!isBalanced);
			}
		}
		#region Heat Reclaim
		/// <summary>
		/// Scales capacity by a factor that depends on outdoor dry bulb. The factor is 1.0 at 40 °F
		/// and above, runs linearly from 0.91 just below 40 down to 0.88 at 30, rises back to 0.91
		/// at 17 and to 0.92 at 10, and stays 0.92 below 10 °F.
		/// </summary>
		private static double Sysbal_CalculateIntegratedHeatCapacity(double capacity_btuHOUR, double oaDB_F) {
			double integratedHeatCapacityFactor;
			if(oaDB_F >= 40.0) {
				integratedHeatCapacityFactor = 1.0;
			} else if(oaDB_F >= 30.0 && oaDB_F < 40.0) {
				// Example: 35 °F gives 0.88 + 0.5 × 0.03 = 0.895.
				integratedHeatCapacityFactor = 0.88 + (30.0 - oaDB_F) / -10.0 * (0.91 - 0.88);
			} else if(oaDB_F >= 17.0 && oaDB_F < 30.0) {
				// Example: 23.5 °F gives 0.91 − 0.5 × 0.03 = 0.895.
				integratedHeatCapacityFactor = 0.91 - (17.0 - oaDB_F) / -13.0 * (0.91 - 0.88);
			} else if(oaDB_F >= 10.0 && oaDB_F < 17.0) {
				// Example: 13.5 °F gives 0.92 − 0.5 × 0.01 = 0.915.
				integratedHeatCapacityFactor = 0.92 - (10.0 - oaDB_F) / -7.0 * (0.92 - 0.91);
			} else if(oaDB_F < 10.0) {
				integratedHeatCapacityFactor = 0.92;
			} else {
				// Every real value matches a branch above, so only NaN reaches this throw.
				throw new NotImplementedException($"Received unhandled {nameof(oaDB_F)} ({oaDB_F}).");
			}

			return capacity_btuHOUR * integratedHeatCapacityFactor;
		}

		/// <summary>
		/// Applies the integrated capacity factor and rescales the leaving air to match. The
		/// dry-bulb rise from mixed air shrinks by the same ratio as the capacity, and the wet bulb
		/// is recomputed at the mixed air's humidity ratio. A zero capacity makes the ratio NaN.
		/// </summary>
		internal static double Sysbal_CalculateIntegratedHeatCapacity(double capacity_btuHOUR, double oaDB_F, double maDB_F, double maWB_F, double laDB_F, double laWB_F, double altitude_ft, out double laDBAdjusted_F, out double laWBAdjusted_F) {
			var cap = Sysbal_CalculateIntegratedHeatCapacity(capacity_btuHOUR, oaDB_F);

			// Recalculate leaving air temperatures after making adjustment:
			var factor = (laDB_F - maDB_F) * cap / capacity_btuHOUR;
			laDBAdjusted_F = maDB_F + factor;

			// Humidity ratio is taken from the mixed-air point and held while dry bulb moves to
			// the adjusted value, so only sensible change affects the new wet bulb.
			var adjustedPoint = new PsychrometricPoint(PsychrometricInputs.DryBulb, maDB_F, maWB_F, altitude_ft);
			var humidityRatio_lbmLBM = adjustedPoint.HumidityRatio_lbmLBM;
			adjustedPoint.UpdateConditions(PsychrometricInputs.HumidityRatio, laDBAdjusted_F, humidityRatio_lbmLBM, altitude_ft);
			laWBAdjusted_F = adjustedPoint.WetBulb_F;

			return cap;
		}

		/// <summary>
		/// Runs one refrigeration balance for a reheat package without any head pressure or
		/// modulation loop. Indoor circuits are reset, first guesses are built from the air-to-air
		/// rules, and airflow is spread by face area. The outdoor coils act as condensers and the
		/// indoor coils as evaporators for every mode accepted.
		/// </summary>
		internal static List<RefrigerationBalanceIterationOutput> CalculateReheatWithSystemBalance(
			UnitOperationMode operatingMode,
			DxPackageAc package,
			BalanceEngineType balanceEngineType,
			AirStreamPoint indoorHeatExchangerEnteringAir,
			AirStreamPoint outdoorHeatExchangerEnteringAir,
			double suctionLineLoss,
			double dischargeLineLoss) {

			// The first compressor's refrigerant is used for every indoor circuit; an empty
			// compressor list makes First throw.
			var fluidType = package.Compressors.First().Refrigerant;
			var initialRefrigerantPoint = new FluidStreamPoint(FluidStreamFlowInputOption.MassFlowRate, 0, fluidType, 0, FluidPointInputOption.Quality, 50, 0);
			// Every indoor circuit starts off, with its own copy of a zero-flow starting point.
			// UpdateSystemOnOff switches back on the circuits whose compressor is on.
			foreach(var circuit in package.IndoorHeatExchangers.SelectMany(m => m.RefrigerationCircuits)) {
				circuit.IsSystemOn = false;
				circuit.Entering.RefrigerationStreamPoint = initialRefrigerantPoint.CopyOf();
			}

			// The outdoor exchanger is never treated as evaporative here, so the derivative step
			// multiplier stays 1. Modes other than Cooling, Heating, HeatPumpTable and HeatReclaim
			// throw.
			GetInitialCompressorValuesA2A(operatingMode, indoorHeatExchangerEnteringAir, outdoorHeatExchangerEnteringAir, false, out var condensingTemperature, out var evaporatingTemperature, out double? superheat, out double? subcool, out double derivativeMultiplier);
			var balancePoints = RefrigerationHelper.InitializeFirstGuess(evaporatingTemperature, condensingTemperature, suctionLineLoss, dischargeLineLoss, superheat, subcool, package.Compressors, derivativeStepMultiplier: derivativeMultiplier);
			DistributeEnteringAirflow(package.IndoorHeatExchangers, indoorHeatExchangerEnteringAir);
			DistributeEnteringAirflow(package.OutdoorHeatExchangers, outdoorHeatExchangerEnteringAir);
			return BalanceRefrigerationSystems(balanceEngineType, operatingMode, package.OutdoorHeatExchangers, package.IndoorHeatExchangers, package.Compressors, balancePoints);
		}

		/// <summary>
		/// When the SIZE feature parses as an integer, sets a linear first guess for the
		/// blow-through evaporator temperature on every indoor coil of the ECat coil type. Other
		/// coil types are skipped, and the package is returned unchanged when SIZE does not parse.
		/// </summary>
		internal static T AdjustBlowThroughEvaporatorTemperatureGuess<T>(FeatureString fs, T package) where T : IRefrigerationPackageAirToSomething {
			if(int.TryParse(fs.FeatureByName("SIZE"), out var tonage)) {
				// Example: a size of 20 gives 52.368 − 1.052632 ≈ 51.32 °F, and each step of 19 in
				// size lowers the guess by about 1 °F.
				var blowThroughEvaporatorTemperatureGuess = -0.0526316 * tonage + 52.368;
				foreach(var hx in package.IndoorHeatExchangers) {
					if(hx is FinAndTubeRefrigerantHeatExchanger_ECatCoil coil) {
						coil.BlowThroughEvaporatorTemperature = blowThroughEvaporatorTemperatureGuess;
					}
				}
			}

			return package;
		}

		#endregion Heat Reclaim

		/// <summary>
		/// Builds the ordered list of staging steps. Without explicit staging it assumes one step
		/// per compressor per stage level; with a staging string it numbers the listed steps in
		/// reverse order.
		/// </summary>
		internal static RefrigerationStagingManual StagingInstructionsGet(List<Compressor> compressors, CompressorStaging staging) {
			var output = new RefrigerationStagingManual();
			// Auto Stage from circuit maximum instructions
			var stageCount = 0;
			// If there is a vector staging write it out, otherwise write out assumed circuit at a time staging.
			if(staging == null || String.IsNullOrWhiteSpace(staging.StagingOrder)) {
				// Max throws on an empty compressor list. If every maximum is zero, no step is
				// added and RemoveAt(0) throws.
				var maxStages = compressors.Max(c => c.StageNumberMaximum);
				for(var i = 0; i < maxStages; i++) {
					// Each stage level adds one step for every compressor that reaches it, in
					// Entering.SystemId order, and each step stages a single system.
					foreach(var comp in compressors.Where(c => c.StageNumberMaximum >= i + 1).OrderBy(c => c.Entering.SystemId)) {
						stageCount++;
						var step = new RefrigerationStagingStep() {
							RefrigerationSystemsToStage = new List<RefrigerationSystemStagingIncrement>(1) {
									new RefrigerationSystemStagingIncrement(comp.Entering.SystemId) // approximation, in real system stages can be varying due to automatic lead/lag selections.
								},
							StageNumberOperating = stageCount
						};
						output.Add(step);
						output.StageNumberMaximum = stageCount;
					}
				}

				// The first step is dropped and the rest renumbered down by one. Example: systems
				// S1 with two stages and S2 with one give S1(1), S2(2), S1(3); the result is
				// S2(1), S1(2) with a maximum of 2.
				output.RemoveAt(0);
				output.ForEach(c => c.StageNumberOperating -= 1);
				output.StageNumberMaximum -= 1;
			} else {
				// The staging string splits on '|' into steps, and each step splits on ',' into
				// the values RefrigerationStagingStep takes.
				var allStagingSteps = staging.StagingOrder.Split('|').ToList();
				// Reverse the staging instructions, this is a necessary for creating compressor staging
				// information which holds the compressors at each stage in a 2D array.  The top of the array
				// is basically the starting states while effectively advancing the array row pulls the resulting
				// states over the previous states in the same array.... meaning there can't be two state advancements
				// (two sets of steps) written from (overwritten by) one state row.
				allStagingSteps.Reverse();
				foreach(var step in allStagingSteps) {
					stageCount++;

					// After reversal the numbering runs backward through the string. Example:
					// "x|y|z" makes z stage 1, y stage 2 and x stage 3, with a maximum of 3.
					var stage = new RefrigerationStagingStep(step.Split(','))
					{
						// Stage number can't be zero so we add 1 to it. For example, stage 1 will have NO staging steps, then stage 2
						// will have the first staging steps.
						StageNumberOperating = stageCount,
					};
					output.Add(stage);
					output.StageNumberMaximum = stageCount;
				}
			}

			return output;
		}

		#region - System Balance Methods -
		#region - Ecat - 
		/// <summary>
		/// Balance refrigeration system:
		/// Iterate on SCT and SET until capacity of evaporator and condenser are within 1% of the compressor capacity.
		/// </summary>
		/// <param name="evaporators"></param>
		/// <param name="condensers"></param>
		/// <param name="compressors"></param>
		/// <param name="balancePoints"></param>
		private static List<RefrigerationBalanceIterationOutput> BalanceRefrigerationSystemsEcatSimple(
			UnitOperationMode mode,
			IEnumerable<IHeatExchangerRefrigerant> condensers,
			IEnumerable<IHeatExchangerRefrigerant> evaporators,
			IEnumerable<Compressor> compressors,
			List<RefrigerationCircuitIterationInformation> balancePoints) {

			// Fixed-gain engine. Each pass runs every component at the current SCT and SET,
			// computes the convergence fractions and records debug output. If not converged, it
			// moves SET against the evaporator fraction and SCT with the condenser fraction. On a
			// converged return the components hold the base solution.
			var iter = 0;
			var output = new List<RefrigerationBalanceIterationOutput>();

			// Each call restarts from the initial guesses, so outer loops do not inherit the last
			// solution.
			ResetToFirstGuess(balancePoints);
			while(true) {
				SystemPerformanceRun(balancePoints, mode, condensers, evaporators, compressors);
				CalculateConvergenceBasedOnCapacities(condensers, evaporators, compressors, balancePoints);

				output.AddRange(
					DebugData(
						balancePoints,
						++iter,
						condensers,
						evaporators,
						compressors
					)
				);

				// Convergence is checked before the limit, so a system that converges on the 41st
				// pass still returns normally.
				if(IsEverythingBalanced(balancePoints)) {
					break;
				}
				// iter counts passes from 1, so the exception comes after 41 unconverged passes
				// and carries every recorded iteration.
				if(iter > 40) {
					throw new ExceedsIterationLimitsException(ExceededIterationsMessage) {
						BalanceIterations = output,
						Data = { { "IterationLimitType", nameof(IterationLimitType.RefrigerationSystemBalance) } }
					};
				}
				foreach(var point in balancePoints) {
					switch(mode) {
						case UnitOperationMode.Cooling:
							// Cooling gain is 1/0.07 °F per unit fraction. Example: an evaporator
							// fraction of 0.035 lowers SET by 0.5 °F, and a condenser fraction of
							// −0.07 lowers SCT by 1 °F.
							point.SET_F -= point.EvaporatorConvergenceFraction / 0.07;
							point.SCT_F += point.CondenserConvergenceFraction / 0.07;

							break;
						case UnitOperationMode.Heating:
						case UnitOperationMode.HeatPumpTable:
						case UnitOperationMode.HeatReclaim:
							// Heating modes use a weaker SET gain of 1/0.15. Example: an
							// evaporator fraction of 0.15 moves SET by 1 °F, where cooling would
							// move it about 2.1 °F.
							point.SET_F -= point.EvaporatorConvergenceFraction / 0.15;
							point.SCT_F += point.CondenserConvergenceFraction / 0.07;

							break;

						default:
							throw new NotImplementedException($"Received unhandled/invalid {nameof(UnitOperationMode)} ({mode}).");
					}
					// Pass back the updated subcool and superheat values back into the iteration struct
					const bool useMinimum = true;
					// With useMinimum true, both helpers return the value passed in, so superheat
					// and subcool stay as they are.
					point.EvaporatorSuperheat_dF = UpdateSuperheatEvaporatorValue2(evaporators, point.SystemID, point.EvaporatorSuperheat_dF.Value, useMinimum);
					point.CondenserSubcooling_dF = UpdateSubcoolCondenserValue2(condensers, point.SystemID, point.CondenserSubcooling_dF.Value, useMinimum);
				}
			}

			return output;
		}

		private static List<RefrigerationBalanceIterationOutput> BalanceRefrigerationEcatSimpleCondenserOnly(
			UnitOperationMode mode,
			IEnumerable<IHeatExchangerRefrigerant> condensers,
			IEnumerable<Compressor> compressors,
			List<RefrigerationCircuitIterationInformation> balancePoints) {

			// Condenser-only fixed-gain engine: only SCT moves, using the condenser fraction and
			// the same 1/0.07 gain in every supported mode.
			var iter = 0;
			var output = new List<RefrigerationBalanceIterationOutput>();

			ResetToFirstGuess(balancePoints);
			while(true) {
				SystemPerformanceRun(balancePoints, mode, condensers, compressors);
				CalculateConvergenceBasedOnCapacities(condensers, compressors, balancePoints);

				output.AddRange(
					DebugData(
						balancePoints,
						++iter,
						condensers,
						compressors
					)
				);

				if(IsEverythingBalanced(balancePoints)) {
					break;
				}
				if(iter > 40) {
					throw new ExceedsIterationLimitsException(ExceededIterationsMessage) {
						BalanceIterations = output,
						Data = { { "IterationLimitType", nameof(IterationLimitType.RefrigerationSystemBalance) } }
					};
				}
				foreach(var point in balancePoints) {
					switch(mode) {
						case UnitOperationMode.Cooling:
							// Example: a condenser fraction of 0.014 raises SCT by 0.2 °F.
							point.SCT_F += point.CondenserConvergenceFraction / 0.07;
							break;
						case UnitOperationMode.Heating:
						case UnitOperationMode.HeatPumpTable:
						case UnitOperationMode.HeatReclaim:
							point.SCT_F += point.CondenserConvergenceFraction / 0.07;
							break;
						default:
							throw new NotImplementedException($"Received unhandled/invalid {nameof(UnitOperationMode)} ({mode}).");
					}
				}
			}

			return output;
		}
		#endregion
		#region - Polynomial -
		/// <summary>
		/// Balance refrigeration system with polynomial based approach:
		/// Iterate on SCT and SET until capacity of evaporator and condenser are within 1% of the compressor capacity.
		/// Uses a multi-variable Newton-Raphson method for convergence. Per iteration we tweak the condensing and evaporating
		/// temperature to calculate a derivative for getting the convergence closer to zero. The intersection between the
		/// evaporator and compressor convergences as well as the condenser and compressor convergences determines the
		/// adjustment needed for the SCT and SET in the next iteration.
		/// </summary>
		/// <param name="evaporators">All evaporator objects associated with the balance</param>
		/// <param name="condensers">All condenser objects associated with the balance</param>
		/// <param name="compressors">All compressor objects associated with the balance</param>
		/// <param name="balancePoints">Contains information about each circuits unique balance needs</param>
		private static List<RefrigerationBalanceIterationOutput> BalanceRefrigerationSystemsByDerivatives(
			UnitOperationMode mode,
			IEnumerable<IHeatExchangerRefrigerant> condensers,
			IEnumerable<IHeatExchangerRefrigerant> evaporators,
			IEnumerable<Compressor> compressors,
			List<RefrigerationCircuitIterationInformation> balancePoints) {

			// A Newton step on SET and SCT per system that is on. The loop leaves only by
			// returning converged output, by the 41-pass limit, or by SCT being clamped at the
			// maximum on three passes in a row.
			var iter = 0;
			var maxCondensingTempCount = 0;
			// SCT ceiling in °F applied after every Newton step.
			double maximumCondensingTemperature = 150;

			var output = new List<RefrigerationBalanceIterationOutput>();

			ResetToFirstGuess(balancePoints);

			do {
				SystemPerformanceRun(balancePoints, mode, condensers, evaporators, compressors);
				CalculateConvergenceBasedOnCapacities(condensers, evaporators, compressors, balancePoints);

				output.AddRange(
					DebugData(
						balancePoints,
						++iter,
						condensers,
						evaporators,
						compressors
					)
				);

				if(IsEverythingBalanced(balancePoints)) {
					return output;
				}
				if(iter > 40) {
					throw new ExceedsIterationLimitsException(ExceededIterationsMessage) {
						BalanceIterations = output,
						Data = { { "IterationLimitType", nameof(IterationLimitType.RefrigerationSystemBalance) } }
					};
				}
				// Create a 2 new iteration objects based on the first guess.  We'll pretend there was the same information as the first iteration
				// with the except the saturation temp's have been offset by a small value.  The information will allow us to calculate several
				// derivatives (slopes of get the systems closer to convergence).
				var stepMultiplier = 0.25 * balancePoints.First().DerivativeStepMultiplier;
				// The step comes from the first balance point only and is used for all systems.
				// Example: a multiplier of 4 gives a 1 °F step.
				var setPlusPointList = new List<RefrigerationCircuitIterationInformation>(balancePoints.Count);
				var sctPlusPointList = new List<RefrigerationCircuitIterationInformation>(balancePoints.Count);

				foreach(var p in balancePoints) {
					// Only temperatures, line losses, superheat and subcool are copied. IsSystemOn
					// is set again by UpdateSystemOnOff inside the run.
					var _p = new RefrigerationCircuitIterationInformation(p.SystemID) {
						SET_F = p.SET_F + stepMultiplier,
						SCT_F = p.SCT_F,

						DischargeLineLoss_dF = p.DischargeLineLoss_dF,
						SuctionLineLoss_dF = p.SuctionLineLoss_dF,
						EvaporatorSuperheat_dF = p.EvaporatorSuperheat_dF,
						CondenserSubcooling_dF = p.CondenserSubcooling_dF
					};
					setPlusPointList.Add(_p);
				}
				// Perturbed runs write their results into the shared compressor and coil objects,
				// so the components hold the SCT-perturbed state until the next pass's base run.
				// Debug output for the pass is recorded before these runs.
				SystemPerformanceRun(setPlusPointList, mode, condensers, evaporators, compressors);
				CalculateConvergenceBasedOnCapacities(condensers, evaporators, compressors, setPlusPointList);

				foreach(var p in balancePoints) {
					var _p = new RefrigerationCircuitIterationInformation(p.SystemID) {
						SET_F = p.SET_F,
						SCT_F = p.SCT_F + stepMultiplier,

						DischargeLineLoss_dF = p.DischargeLineLoss_dF,
						SuctionLineLoss_dF = p.SuctionLineLoss_dF,
						EvaporatorSuperheat_dF = p.EvaporatorSuperheat_dF,
						CondenserSubcooling_dF = p.CondenserSubcooling_dF
					};
					sctPlusPointList.Add(_p);
				}
				SystemPerformanceRun(sctPlusPointList, mode, condensers, evaporators, compressors);
				CalculateConvergenceBasedOnCapacities(condensers, evaporators, compressors, sctPlusPointList);

				// By adding an offset to the refrigerant evaporating temperature and condensing temperature
				// and re-running the model we now have the convergence data before and the convergence data after
				// the tweak. The convergence offset, divided by the tweak amount gives a slope of
				// the polynomial convergence value for that change in temperature.
				// XiSET = change in convergence of compressor evaporator between previous
				//       and the one where SET temp was "tweaked".
				//       This provides d(EvaporatorConvergence)/d(SET).
				// YiSET = change in convergence of compressor condenser between previous
				//       and the one where SET temp was "tweaked".
				//       This provides d(CondenserConvergence)/d(SET).
				// XiSCT = change in convergence of compressor evaporator between previous
				//       and the one where SCT temp was "tweaked".
				//       This provides d(EvaporatorConvergence)/d(SCT).
				// YiSCT = change in convergence of compressor condenser between previous
				//       and the one where SCT temp was "tweaked".
				//       This provides d(CondenserConvergence)/d(SCT).
				foreach(var item in balancePoints.Where(p => p.IsSystemOn)) {
					// Suffix 1 values are the base evaporator and condenser residuals; suffix 2
					// values are their slopes per °F of SET, and suffix 3 values their slopes per
					// °F of SCT.
					var xiSET1 = item.EvaporatorConvergence;
					var xiSET2 = (setPlusPointList.First(x => x.SystemID.Equals(item.SystemID)).EvaporatorConvergence - xiSET1) / stepMultiplier;
					var xiSET3 = (sctPlusPointList.First(x => x.SystemID.Equals(item.SystemID)).EvaporatorConvergence - xiSET1) / stepMultiplier;

					var yiSET1 = item.CondenserConvergence;
					var yiSET2 = (setPlusPointList.First(x => x.SystemID.Equals(item.SystemID)).CondenserConvergence - yiSET1) / stepMultiplier;
					var yiSET3 = (sctPlusPointList.First(x => x.SystemID.Equals(item.SystemID)).CondenserConvergence - yiSET1) / stepMultiplier;

					// Solves x1 + x2·dSET + x3·dSCT = 0 and y1 + y2·dSET + y3·dSCT = 0 by putting
					// dSCT from the second equation into the first. Example: x = (1000, −500, 100)
					// and y = (−2000, 200, 1000) give dSET = −1200 / −520 ≈ 2.31 and dSCT ≈ 1.54.
					var deltaSET = (-xiSET1 + xiSET3 * yiSET1 / yiSET3) / (xiSET2 - xiSET3 * yiSET2 / yiSET3);
					var deltaSCT = (-yiSET1 - yiSET2 * deltaSET) / yiSET3;

					// Each step is clamped to ±7 °F. Example: a computed dSET of 12.4 is applied
					// as 7.
					const int changeLimit = 7;
					deltaSET = Math.Max(-changeLimit, Math.Min(changeLimit, deltaSET));
					deltaSCT = Math.Max(-changeLimit, Math.Min(changeLimit, deltaSCT));

					item.SET_F += deltaSET;
					item.SCT_F += deltaSCT;

					const bool useMinimum = true;
					// useMinimum true makes both helpers return the current values unchanged.
					item.EvaporatorSuperheat_dF = UpdateSuperheatEvaporatorValue2(evaporators, item.SystemID, item.EvaporatorSuperheat_dF.Value, useMinimum);
					item.CondenserSubcooling_dF = UpdateSubcoolCondenserValue2(condensers, item.SystemID, item.CondenserSubcooling_dF.Value, useMinimum);
				}

				var maxCondTempCheck = false;
				foreach(var p in balancePoints) {
					// Every point, on or off, is clamped to the ceiling.
					if(p.SCT_F > maximumCondensingTemperature) {
						p.SCT_F = maximumCondensingTemperature;
						maxCondTempCheck = true;
					}
				}

				// Only consecutive clamped passes count; any pass without a clamp resets the
				// count.
				if(maxCondTempCheck) {
					maxCondensingTempCount++;
				}
				else {
					maxCondensingTempCount = 0;
				}
			} while(maxCondensingTempCount < 3);

			// Reached only after three clamped passes in a row.
			throw new ExceedsIterationLimitsException($"The refrigeration system was unable to balance below the maximum condensing temperature of {ExceptionHelper.FormatValue_F(maximumCondensingTemperature)}.") {
				BalanceIterations = output,
				Data = { { "IterationLimitType", nameof(IterationLimitType.RefrigerationSystemBalance) } }
			};
		}

		/// <summary>
		/// One-variable Newton on SCT per system, used when only condensers take part. The slope
		/// comes from a single +0.25 °F SCT perturbation, and each step is clamped to ±7 °F. It
		/// stops on convergence or after 41 passes; unlike the two-variable engine, it has no SCT
		/// ceiling.
		/// </summary>
		private static List<RefrigerationBalanceIterationOutput> BalanceRefrigerationByDerivativesCondenserOnly(
			UnitOperationMode mode,
			IEnumerable<IHeatExchangerRefrigerant> condensers,
			IEnumerable<Compressor> compressors,
			List<RefrigerationCircuitIterationInformation> balancePoints) {

			var iter = 0;
			var output = new List<RefrigerationBalanceIterationOutput>();

			ResetToFirstGuess(balancePoints);

			while(true) {
				SystemPerformanceRun(balancePoints, mode, condensers, compressors);
				CalculateConvergenceBasedOnCapacities(condensers, compressors, balancePoints);

				output.AddRange(
					DebugData(
						balancePoints,
						++iter,
						condensers,
						compressors
					)
				);

				if(IsEverythingBalanced(balancePoints)) {
					break;
				}

				if(iter > 40) {
					throw new ExceedsIterationLimitsException(ExceededIterationsMessage) {
						BalanceIterations = output,
						Data = { { "IterationLimitType", nameof(IterationLimitType.RefrigerationSystemBalance) } }
					};
				}
				// Create a new iteration object based on the first guess.  We'll pretend there was the same information as the first iteration
				// with the except the saturation temp's have been offset by a small value.  The information will allow us to calculate a
				// derivative (slope to get the systems closer to convergence).
				var stepMultiplier = 0.25;
				// The step is fixed at 0.25 °F, and DerivativeStepMultiplier is not used here.
				var sctPlusPointList = new List<RefrigerationCircuitIterationInformation>();

				foreach(var p in balancePoints) {
					var _p = new RefrigerationCircuitIterationInformation(p.SystemID) {
						SET_F = p.SET_F,
						SCT_F = p.SCT_F + stepMultiplier,

						DischargeLineLoss_dF = p.DischargeLineLoss_dF,
						SuctionLineLoss_dF = p.SuctionLineLoss_dF,
						EvaporatorSuperheat_dF = p.EvaporatorSuperheat_dF,
						CondenserSubcooling_dF = p.CondenserSubcooling_dF
					};
					sctPlusPointList.Add(_p);
				}
				SystemPerformanceRun(sctPlusPointList, mode, condensers, compressors);
				CalculateConvergenceBasedOnCapacities(condensers, compressors, sctPlusPointList);

				foreach(var point in balancePoints) {
					var conFrac = point.CondenserConvergence;

					var yiSCT3 = (sctPlusPointList.First(x => x.SystemID.Equals(point.SystemID)).CondenserConvergence - conFrac) / stepMultiplier;

					// Example: a residual of 3,000 Btu/h and a slope of −1,000 Btu/h per °F give
					// dSCT = +3 °F.
					var deltaSCT = -conFrac / yiSCT3;

					const int changeLimit = 7;
					deltaSCT = Math.Max(-changeLimit, Math.Min(changeLimit, deltaSCT));

					point.SCT_F += deltaSCT;
				}
			}

			return output;
		}
		#endregion
		#endregion
		#region - Helpers -
		/// <summary>
		/// With usePreviousValue true it returns currentValue at once. Otherwise it reads the
		/// measured subcool at the condenser outlet and moves halfway toward it, limited to ±2 °F
		/// per call.
		/// </summary>
		private static double UpdateSubcoolCondenserValue2(IEnumerable<IHeatExchangerRefrigerant> condensers, RefrigerationSystemId systemId, double currentValue, bool usePreviousValue) {
			var circuitSubcool = currentValue;
			if(usePreviousValue) {
				return circuitSubcool;
			}

			// Only the first condenser is inspected. If it has no circuit for the system, the
			// value stays unchanged.
			var outletCircuitForSystemOnCondenser = condensers.Select(c => c.RefrigerationCircuits.FirstOrDefault(b => b.Entering.SystemId == systemId)).FirstOrDefault();

			if(outletCircuitForSystemOnCondenser != null) {
				var subcool = (outletCircuitForSystemOnCondenser.Leaving.RefrigerationStreamPoint.SaturationTemperature - outletCircuitForSystemOnCondenser.Leaving.RefrigerationStreamPoint.Temperature);
				// Calculate direction of intended change and the maximum change (debug threshold) per iteration:
				var current_subcoolValue = currentValue;
				var returnSubcool = 0.0;
				// Example: current 10 °F and measured 15 °F give half the gap, 2.5, clamped to 2,
				// so the result is 12 °F.
				var control_bandwidth = (subcool - current_subcoolValue) / 2;
				const int MAX = 2;
				const int MIN = -2;
				returnSubcool = Math.Min(MAX, Math.Max(MIN, control_bandwidth));
				circuitSubcool = current_subcoolValue + returnSubcool;
			}

			// Return circuit subcool value:
			return circuitSubcool;
		}

		/// <summary>
		/// Mirror of the subcool helper, using measured outlet superheat. It moves halfway toward
		/// that value, limited to ±2 °F, and only the first evaporator is inspected.
		/// </summary>
		private static double UpdateSuperheatEvaporatorValue2(IEnumerable<IHeatExchangerRefrigerant> evaporators, RefrigerationSystemId systemId, double currentValue, bool usePreviousValue) {
			var circuitSuperheat = currentValue;
			if(usePreviousValue) {
				return circuitSuperheat;
			}

			var outletCircuitForSystemOnEvaporator = evaporators.Select(e => e.RefrigerationCircuits.FirstOrDefault(c => c.Entering.SystemId == systemId)).FirstOrDefault();

			if(outletCircuitForSystemOnEvaporator != null) {
				var superHeat = (outletCircuitForSystemOnEvaporator.Leaving.RefrigerationStreamPoint.Temperature - outletCircuitForSystemOnEvaporator.Leaving.RefrigerationStreamPoint.SaturationTemperature);
				// Calculate direction of intended change and the maximum change (debug threshold) per iteration:
				var current_superheatValue = currentValue;
				var returnSuperheat = 0.0;
				// Example: current 8 °F and measured 11 °F give 1.5 °F, so the result is 9.5 °F.
				var control_bandwidth = (superHeat - current_superheatValue) / 2;
				const int MAX = 2;
				const int MIN = -2;
				returnSuperheat = Math.Min(MAX, Math.Max(MIN, control_bandwidth));
				circuitSuperheat = current_superheatValue + returnSuperheat;
			}

			// Return circuit superheat value:
			return circuitSuperheat;
		}

		/// <summary>
		/// Copies each system's compressor IsOn onto its balance point and onto matching circuits
		/// of the given coils. Off systems are then skipped by the condition updates and count as
		/// converged.
		/// </summary>
		private static void UpdateSystemOnOff(List<RefrigerationCircuitIterationInformation> balancePoints, IEnumerable<IHeatExchangerRefrigerant> condensers, IEnumerable<IHeatExchangerRefrigerant> evaporators, IEnumerable<Compressor> compressors) {
			foreach(var point in balancePoints) {
				// Single requires exactly one compressor per system id; none or several on one
				// system throws InvalidOperationException.
				var isCompressorOn = compressors.Single(c => c.Entering.SystemId == point.SystemID).IsOn; 
				if(condensers != null) {
					condensers.ForEach(c => c.RefrigerationCircuits.Where(y => y.SystemId == point.SystemID).ForEach(z => z.IsSystemOn = isCompressorOn));
				}
				if(evaporators != null) {
					evaporators.ForEach(e => e.RefrigerationCircuits.Where(y => y.SystemId == point.SystemID).ForEach(z => z.IsSystemOn = isCompressorOn));
				}
				point.IsSystemOn = isCompressorOn;
			}
		}

		/// <summary>
		/// Order matters: on/off flags first, then compressors at the point's SDT and SST, then
		/// condensers fed by the compressor discharge, then evaporators fed by the condenser
		/// outlet. Each step reads streams that the one before it has just computed.
		/// </summary>
		private static void SystemPerformanceRun(List<RefrigerationCircuitIterationInformation> balancePoints, UnitOperationMode mode, IEnumerable<IHeatExchangerRefrigerant> condensers, IEnumerable<IHeatExchangerRefrigerant> evaporators, IEnumerable<Compressor> compressors) {
			UpdateSystemOnOff(balancePoints, condensers, evaporators, compressors);

			UpdateCompressorConditions(compressors, balancePoints);
			CalculatePerformance(compressors, mode);

			UpdateCondenserConditions(condensers, compressors, balancePoints);
			CalculatePerformance(condensers, mode);

			UpdateEvaporatorConditions(evaporators, condensers, balancePoints);
			CalculatePerformance(evaporators, mode);
		}

		/// <summary>
		/// Condenser-only run: evaporators are passed as null, so UpdateSystemOnOff skips them and
		/// no evaporator is calculated.
		/// </summary>
		private static void SystemPerformanceRun(List<RefrigerationCircuitIterationInformation> balancePoints, UnitOperationMode mode, IEnumerable<IHeatExchangerRefrigerant> condensers, IEnumerable<Compressor> compressors) {
			UpdateSystemOnOff(balancePoints, condensers, null, compressors);

			UpdateCompressorConditions(compressors, balancePoints);
			CalculatePerformance(compressors, mode);

			UpdateCondenserConditions(condensers, compressors, balancePoints);
			CalculatePerformance(condensers, mode);
		}

		private static void TagComponentSystemId(RefrigerationCircuit circuit, RefrigerationSystemId id) {
			circuit.SystemId = id;
		}

		private static void TagCompressorSystemId(Compressor compressor, RefrigerationSystemId id) {
			compressor.SystemId = id;
		}

		/// <summary>
		/// Counts circuits whose entering stream belongs to the system across all given exchangers;
		/// the condition updates divide mass flow by this count.
		/// </summary>
		private static int CircuitCount(IEnumerable<IHeatExchangerRefrigerant> hxs, RefrigerationSystemId id) {
			var i = 0;
			foreach(var hx in hxs) {
				foreach(var circuit in hx.RefrigerationCircuits.Where(c => c.Entering.SystemId == id)) {
					i++;
				}
			}

			return i;
		}

		/// <summary>
		/// Calculates each component in list order for the given mode.
		/// </summary>
		private static void CalculatePerformance(IEnumerable<IComponent> components, UnitOperationMode mode) {
			foreach(var comp in components) {
				comp.CalculatePerformance(mode);
			}
		}

		/// <summary>
		/// Converts each system's SCT and SET into the compressor's saturated discharge and suction
		/// temperatures. First throws if a compressor's system has no balance point.
		/// </summary>
		private static void UpdateCompressorConditions(IEnumerable<Compressor> compressors, List<RefrigerationCircuitIterationInformation> balancePoints) {
			foreach(var comp in compressors) {
				var system = balancePoints.First(s => s.SystemID == comp.Entering.SystemId);
				// Example: SCT 120 °F with a 2 °F discharge loss gives SDT 122 °F; SET 45 °F with
				// a 1.5 °F suction loss gives SST 43.5 °F.
				comp.SaturatedDischargeTemp_F = system.SCT_F + system.DischargeLineLoss_dF;
				comp.SaturatedSuctionTemp_F = system.SET_F - system.SuctionLineLoss_dF;
				// A null superheat or subcool on the point is filled from the compressor. Initial
				// values returned as null therefore adopt the compressor's settings on the first
				// run, and the point's value is pushed back to the compressor on later runs.
				if(system.EvaporatorSuperheat_dF != null) {
					comp.Superheat_dF = system.EvaporatorSuperheat_dF.Value;
				}
				else {
					system.EvaporatorSuperheat_dF = comp.Superheat_dF;
				}

				if(system.CondenserSubcooling_dF != null) {
					comp.Subcool_dF = system.CondenserSubcooling_dF.Value;
				}
				else {
					system.CondenserSubcooling_dF = comp.Subcool_dF;
				}

				// The flag overrides the compressor superheat after the exchange above, so the
				// balance point keeps its own value while the compressor runs at the forced one.
				if(UnitPerformanceFlags.ForceCompressorEnteringSuperHeat){
					comp.Superheat_dF = UnitPerformanceFlags.CompressorEnteringSuperHeat;
				}
			}
		}

		/// <summary>
		/// For each system that is on, mixes the discharge streams of its compressors, matched on
		/// Leaving.SystemId, and splits the mass flow evenly across the system's condenser
		/// circuits. Each circuit is set at the mixed temperature with saturation at the point's
		/// SCT, not the compressor SDT.
		/// </summary>
		private static void UpdateCondenserConditions(IEnumerable<IHeatExchangerRefrigerant> condensers, IEnumerable<Compressor> compressors, List<RefrigerationCircuitIterationInformation> balancePoints) {
			foreach(var system in balancePoints.Where(s => s.IsSystemOn)) {
				FluidStreamPoint drp = null;
				foreach(var comp in compressors.Where(c => c.Leaving.SystemId == system.SystemID)) {
					// drp starts as null, and each compressor's copied discharge stream is mixed
					// into it.
					drp = FluidStreamPoint.MixTwoFluidStreamPoints(drp, comp.Leaving.RefrigerationStreamPoint.CopyOf());
				}
				var circuitCount = CircuitCount(condensers, system.SystemID);
				foreach(var source in condensers) {
					foreach(var cond in source.RefrigerationCircuits.Where(c => c.Entering.SystemId == system.SystemID)) {
						// Example: a 900 lb/h discharge over three condenser circuits gives 300
						// lb/h per circuit.
						cond.Entering.RefrigerationStreamPoint = new FluidStreamPoint(FluidStreamFlowInputOption.MassFlowRate, drp.MassFlowRatePoundsPerHour / circuitCount, drp.FluidName, drp.MassConcentration, FluidPointInputOption.TemperatureAndSaturationTemperature, drp.Temperature, system.SCT_F);
					}
				}
			}
		}

		/// <summary>
		/// For each system that is on, mixes the leaving streams of the system's condenser circuits
		/// and feeds them to its evaporator circuits. Mass flow is split evenly, saturation is set
		/// at the point's SET, and quality is taken from the mixed condenser outlet.
		/// </summary>
		private static void UpdateEvaporatorConditions(IEnumerable<IHeatExchangerRefrigerant> evaporators, IEnumerable<IHeatExchangerRefrigerant> condensers, List<RefrigerationCircuitIterationInformation> balancePoints) {
			foreach(var system in balancePoints.Where(s => s.IsSystemOn)) {
				FluidStreamPoint lrp = null;
				foreach(var cond in condensers) {
					// These are condenser circuits, matched on their Leaving.SystemId.
					foreach(var evap in cond.RefrigerationCircuits.Where(c => c.Leaving.SystemId == system.SystemID)) {
						lrp = FluidStreamPoint.MixTwoFluidStreamPoints(lrp, evap.Leaving.RefrigerationStreamPoint.CopyOf());
					}
				}
				var circuitCount = CircuitCount(evaporators, system.SystemID);
				foreach(var source in evaporators) {
					foreach(var evap in source.RefrigerationCircuits.Where(c => c.Entering.SystemId == system.SystemID)) {
						// The stream is defined by saturation temperature and quality, so the
						// condenser outlet's pressure is not carried over.
						var point = new FluidStreamPoint(FluidStreamFlowInputOption.MassFlowRate, lrp.MassFlowRatePoundsPerHour / circuitCount, lrp.FluidName, lrp.VolumetricConcentration, FluidPointInputOption.Quality, system.SET_F, lrp.Quality);
						// The global flag replaces the quality while keeping the temperature just
						// set.
						if(UnitPerformanceFlags.ForceEvaporatorEnteringQuality){
							point.UpdateConditions(FluidPointInputOption.Quality, point.Temperature, UnitPerformanceFlags.EvaporatorEnteringQuality);
						}
						evap.Entering.RefrigerationStreamPoint = point;
					}
				}
			}
		}

		/// <summary>
		/// For each system that is on, compares compressor totals with coil totals. The evaporator
		/// residual is compressor capacity minus evaporator circuit capacity, and the condenser
		/// residual is heat of rejection minus condenser circuit capacity, each also taken as a
		/// fraction of the coil value. A system converges only when both fractions are under 1% in
		/// magnitude.
		/// </summary>
		private static void CalculateConvergenceBasedOnCapacities(IEnumerable<IHeatExchangerRefrigerant> condensers, IEnumerable<IHeatExchangerRefrigerant> evaporators, IEnumerable<Compressor> compressors, List<RefrigerationCircuitIterationInformation> balancePoints) {
			foreach(var system in balancePoints) {
				// If the system is off, converge by definition.
				if(!system.IsSystemOn) {
					system.EvaporatorConvergence = 0.0;
					system.CondenserConvergence = 0.0;
					system.EvaporatorConvergenceFraction = 0.0;
					system.CondenserConvergenceFraction = 0.0;
					system.IsConverged = true;
					continue;
				}

				// If we're here the system is ON...
				var cap = 0.0;
				var heat = 0.0;
				// Several compressors on one system are summed.
				foreach(var comp in compressors.Where(c => c.Entering.SystemId == system.SystemID)) {
					cap += comp.Capacity_btuHOUR;
					heat += comp.HeatOfRejection_btuHOUR;
				}

				var csys = 0.0;
				foreach(var hx in evaporators) {
					foreach(var circuit in hx.RefrigerationCircuits.Where(c => c.Entering.SystemId == system.SystemID)) {
						csys += circuit.CapacityTotal_btuHOUR;
					}
				}

				var heat2 = 0.0;
				foreach(var hx in condensers) {
					foreach(var circuit in hx.RefrigerationCircuits.Where(c => c.Entering.SystemId == system.SystemID)) {
						heat2 += circuit.CapacityTotal_btuHOUR;
					}
				}

				// Setup base variance values
				system.EvaporatorConvergence = cap - csys;
				system.CondenserConvergence = heat - heat2;
				// Example: compressor 102,000 and evaporator 100,000 Btu/h give a residual of
				// 2,000 and a fraction of 0.02, which fails the test. A zero coil capacity makes
				// the fraction infinite or NaN, which also fails.
				system.EvaporatorConvergenceFraction = (cap - csys) / csys;
				system.CondenserConvergenceFraction = (heat - heat2) / heat2;
				var limit = 0.01;
				// The test is strict on both fractions; one fraction in range is not enough.
				if(Math.Abs(system.EvaporatorConvergenceFraction) < limit && Math.Abs(system.CondenserConvergenceFraction) < limit) {
					system.IsConverged = true;
				}
				else {
					system.IsConverged = false;
				}
			}
		}

		private static void CalculateConvergenceBasedOnCapacities(IEnumerable<IHeatExchangerRefrigerant> condensers, IEnumerable<Compressor> compressors, List<RefrigerationCircuitIterationInformation> balancePoints) {
			foreach(var system in balancePoints) {
				// If the system is off, converge by definition.
				if(!system.IsSystemOn) {
					system.EvaporatorConvergence = 0.0;
					system.CondenserConvergence = 0.0;
					system.EvaporatorConvergenceFraction = 0.0;
					system.CondenserConvergenceFraction = 0.0;
					system.IsConverged = true;
					continue;
				}

				// If we're here the system is ON...
				var cap = 0.0;
				var heat = 0.0;
				foreach(var comp in compressors.Where(c => c.Entering.SystemId == system.SystemID)) {
					cap += comp.Capacity_btuHOUR;
					heat += comp.HeatOfRejection_btuHOUR;
				}

				var heat2 = 0.0;
				foreach(var hx in condensers) {
					foreach(var circuit in hx.RefrigerationCircuits.Where(c => c.Entering.SystemId == system.SystemID)) {
						heat2 += circuit.CapacityTotal_btuHOUR;
					}
				}

				// Evaporator residuals are forced to zero, so only the condenser fraction decides
				// convergence.
				system.EvaporatorConvergence = 0;
				system.CondenserConvergence = heat - heat2;
				system.EvaporatorConvergenceFraction = 0;
				system.CondenserConvergenceFraction = (heat - heat2) / heat2;
				var limit = 0.01;
				if(Math.Abs(system.EvaporatorConvergenceFraction) < limit && Math.Abs(system.CondenserConvergenceFraction) < limit) {
					system.IsConverged = true;
				}
				else {
					system.IsConverged = false;
				}
			}
		}

		private static bool IsEverythingBalanced(List<RefrigerationCircuitIterationInformation> balancePoints) {
			// All is true for an empty list, so a package with no balance points ends after the
			// first pass.
			return balancePoints.All(p => p.IsConverged);
		}

		/// <summary>
		/// Builds one record per balance point for this pass, tagged with the pass number. SCT and
		/// SET are read back from the first condenser and evaporator circuit of the system, so they
		/// show the values the coils received. First throws if a system has no compressor or no
		/// circuit on either side, and off systems show the streams their circuits last held.
		/// </summary>
		private static List<RefrigerationBalanceIterationOutput> DebugData(List<RefrigerationCircuitIterationInformation> balancePoints, int loopId, IEnumerable<IHeatExchangerRefrigerant> condensers, IEnumerable<IHeatExchangerRefrigerant> evaporators, IEnumerable<Compressor> compressors) {
			var iterationOutput = new List<RefrigerationBalanceIterationOutput>();
			foreach(var system in balancePoints) {
				var circuitsOnCondenser = new List<RefrigerationCircuit>();
				var circuitsOnEvaporator = new List<RefrigerationCircuit>();

				foreach(var hx in condensers) {
					circuitsOnCondenser.AddRange(hx.RefrigerationCircuits.Where(x => x.Entering.SystemId == system.SystemID));
				}

				foreach(var hx in evaporators) {
					circuitsOnEvaporator.AddRange(hx.RefrigerationCircuits.Where(x => x.Entering.SystemId == system.SystemID));
				}

				RefrigerationBalanceIterationOutput o = new RefrigerationBalanceIterationOutput(system.SystemID) {
					LoopID = loopId,
					SDT_F = compressors.First(c => c.Entering.SystemId == system.SystemID).SaturatedDischargeTemp_F,
					SST_F = compressors.First(c => c.Entering.SystemId == system.SystemID).SaturatedSuctionTemp_F,
					CompressorCapacity = compressors.Where(c => c.Entering.SystemId == system.SystemID).Sum(j => j.Capacity_btuHOUR),
					CompressorHeatOfRejection = compressors.Where(c => c.Entering.SystemId == system.SystemID).Sum(j => j.HeatOfRejection_btuHOUR),
					IsCompressorEnvelopeValid = compressors.First().IsValidOperatingConditions,
					InitialGuessSET_F = system.InitialGuessSET_F,
					InitialGuessSCT_F = system.InitialGuessSCT_F,
					SCT_F = circuitsOnCondenser.First().Entering.RefrigerationStreamPoint.SaturationTemperature,
					CondenserCapacity = circuitsOnCondenser.Sum(c => c.CapacityTotal_btuHOUR),
					SET_F = circuitsOnEvaporator.First().Entering.RefrigerationStreamPoint.SaturationTemperature,
					EvaporatorSuperheat = circuitsOnEvaporator.First().Entering.RefrigerationStreamPoint.Temperature - circuitsOnEvaporator.First().Entering.RefrigerationStreamPoint.SaturationTemperature,
					EvaporatorCapacity = circuitsOnEvaporator.Sum(c => c.CapacityTotal_btuHOUR),
					IsConverged = system.IsConverged,
					CondenserConvergenceFraction = system.CondenserConvergenceFraction, // == (CompressorHeatOfRejection - CondenserCapacity) / CondenserCapacity for the Cat version
					EvaporatorConvergenceFraction = system.EvaporatorConvergenceFraction
				};

				iterationOutput.Add(o);
			}
			return iterationOutput;
		}

		/// <summary>
		/// Condenser-only records report SET, superheat and evaporator capacity as zero.
		/// </summary>
		private static List<RefrigerationBalanceIterationOutput> DebugData(List<RefrigerationCircuitIterationInformation> balancePoints, int loopId, IEnumerable<IHeatExchangerRefrigerant> condensers, IEnumerable<Compressor> compressors) {
			var iterationOutput = new List<RefrigerationBalanceIterationOutput>();
			foreach(var system in balancePoints) {
				var circuitsOnCondenser = new List<RefrigerationCircuit>();

				foreach(var hx in condensers) {
					circuitsOnCondenser.AddRange(hx.RefrigerationCircuits.Where(x => x.Entering.SystemId == system.SystemID));
				}

				RefrigerationBalanceIterationOutput o = new RefrigerationBalanceIterationOutput(system.SystemID) {
					LoopID = loopId,
					SDT_F = compressors.First(c => c.Entering.SystemId == system.SystemID).SaturatedDischargeTemp_F,
					SST_F = compressors.First(c => c.Entering.SystemId == system.SystemID).SaturatedSuctionTemp_F,
					CompressorCapacity = compressors.Where(c => c.Entering.SystemId == system.SystemID).Sum(j => j.Capacity_btuHOUR),
					CompressorHeatOfRejection = compressors.Where(c => c.Entering.SystemId == system.SystemID).Sum(j => j.HeatOfRejection_btuHOUR),
					IsCompressorEnvelopeValid = compressors.First().IsValidOperatingConditions,
					InitialGuessSET_F = system.InitialGuessSET_F,
					InitialGuessSCT_F = system.InitialGuessSCT_F,
					SCT_F = circuitsOnCondenser.First().Entering.RefrigerationStreamPoint.SaturationTemperature,
					CondenserCapacity = circuitsOnCondenser.Sum(c => c.CapacityTotal_btuHOUR),
					SET_F = 0.0,
					EvaporatorSuperheat = 0.0,
					EvaporatorCapacity = 0.0,
					IsConverged = system.IsConverged,
					CondenserConvergenceFraction = system.CondenserConvergenceFraction, // == (CompressorHeatOfRejection - CondenserCapacity) / CondenserCapacity for the Cat version
					EvaporatorConvergenceFraction = system.EvaporatorConvergenceFraction
				};

				iterationOutput.Add(o);
			}
			return iterationOutput;
		}

		/// <summary>
		/// quantity multiplies the three capacities and is reported as CoilQuantity; geometry, face
		/// area and pressure drop are per coil. Stream points that are null become null outputs.
		/// </summary>
		internal static HeatExchangerAirToRefrigerantOutput GetHeatExchangerAirToRefrigerantOutput(IHeatExchangerAirToRefrigerant hx, int quantity = 1) {
			HeatExchangerAirToRefrigerantOutput hxo = new HeatExchangerAirToRefrigerantOutput() {
				AirEntering = new Platform.Domain.Objects.AirStreamOutput(hx.AirStreamEntering),
				AirLeaving = new Platform.Domain.Objects.AirStreamOutput(hx.AirStreamLeaving),
				CapacityLatent_btuHOUR = hx.CapacityLatent_btuHOUR * quantity,
				CapacitySensible_btuHOUR = hx.CapacitySensible_btuHOUR * quantity,
				CapacityTotal_btuHOUR = hx.CapacityTotal_btuHOUR * quantity,
				CoilGeometry = ModuleUtility.GetOutputDictionary(hx),
				Model = hx.Model,
				CoilQuantity = quantity,
				Effectiveness = hx.Effectiveness,
				FaceAreaCoil_ft2 = hx.FaceAreaCoil_ft2,
				FinsPerInchCoil = hx.FinsPerInchCoil,
				PressureDropAirSide_inwg = hx.PressureDropAirSide_inwg,
				RefrigerationCircuits = new List<RefrigerationCircuitOutput>(),
				RowsCoil = hx.RowsCoil,
				VelocityAirSide_ftMIN = hx.VelocityAirSide_ftMIN
			};
			foreach(var ic in hx.RefrigerationCircuits) {
				var circ = new RefrigerationCircuitOutput() {
					CapacityTotal_btuHOUR = ic.CapacityTotal_btuHOUR,
					CapacitySensible_btuHOUR = ic.CapacitySensible_btuHOUR,
					CapacityLatent_btuHOUR = ic.CapacityLatent_btuHOUR,
					Airflow_cfm = ic.Airflow_acfm,
					EnteringRefrigerant = ic.Entering.RefrigerationStreamPoint?.ConvertToOutput(),
					LeavingRefrigerant = ic.Leaving.RefrigerationStreamPoint?.ConvertToOutput(),
					SystemId = ic.Entering.SystemId
				};
				if(ic.Entering.RefrigerationStreamPointNew != null) {
					circ.EnteringRefrigerantNew = new FluidStreamOutput(ic.Entering.RefrigerationStreamPointNew);
					circ.LeavingRefrigerantNew = new FluidStreamOutput(ic.Leaving.RefrigerationStreamPointNew);
				}
				// Each circuit overwrites Refrigerant when it has a fluid, so the last such
				// circuit decides the coil's value.
				if(circ.EnteringRefrigerant != null) {
					hxo.Refrigerant = circ.EnteringRefrigerant.FluidType;
				}
				else if(circ.EnteringRefrigerantNew != null) {
					hxo.Refrigerant = circ.EnteringRefrigerantNew.FluidType;
				}
				hxo.RefrigerationCircuits.Add(circ);
			}
			return hxo;
		}

		/// <summary>
		/// Water-to-refrigerant output without a quantity factor; it reads the entering and leaving
		/// stream of every circuit directly.
		/// </summary>
		internal static HeatExchangerWaterToRefrigerantOutput GetHeatExchangerWaterToRefrigerantOutput(IHeatExchangerWaterToRefrigerant hx) {
			HeatExchangerWaterToRefrigerantOutput hxo = new HeatExchangerWaterToRefrigerantOutput() {
				FluidEntering = hx.WaterEntering.ConvertToOutput(),
				FluidLeaving = hx.WaterLeaving.ConvertToOutput(),
				FluidPressureDrop_psi = hx.PressureDropWaterSide_psi,
				FluidPressureDrop_ft = hx.PressureDropWaterSide_ft,
				CapacityLatent_btuHOUR = hx.CapacityLatent_btuHOUR,
				CapacitySensible_btuHOUR = hx.CapacitySensible_btuHOUR,
				CapacityTotal_btuHOUR = hx.CapacityTotal_btuHOUR,
				Model = hx.Model,
				RefrigerationCircuits = new List<RefrigerationCircuitOutput>(),
				CoilGeometry = ModuleUtility.GetOutputDictionary(hx)
			};
			foreach(var ic in hx.RefrigerationCircuits) {
				hxo.RefrigerationCircuits.Add(new RefrigerationCircuitOutput() {
					CapacityTotal_btuHOUR = ic.CapacityTotal_btuHOUR,
					CapacitySensible_btuHOUR = ic.CapacitySensible_btuHOUR,
					CapacityLatent_btuHOUR = ic.CapacityLatent_btuHOUR,
					Airflow_cfm = ic.Airflow_acfm,
					EnteringRefrigerant = ic.Entering.RefrigerationStreamPoint.ConvertToOutput(),
					LeavingRefrigerant = ic.Leaving.RefrigerationStreamPoint.ConvertToOutput(),
					SystemId = ic.Entering.SystemId
				});
			}

			return hxo;
		}
		#endregion
	}
}
