/*
 * Models one refrigerant or water circuit of a fin-and-tube coil. It splits each pass across the
 * face into equal segments, marches the fluid through them while air crosses from row to row, and
 * sums the segment capacities into a circuit result. Solve stores the entering streams and circuit
 * id, sets correction factors from the coil application and operating mode, and runs one of the
 * solve routines. The counter-flow routines start from a parallel-flow run, rerun the circuit from
 * a guessed end state and feed each enthalpy mismatch to the shared SolverManager for secant
 * guesses. They stop once the mismatch falls under a tolerance or the run limit passes 25 results.
 * All working state lives in instance fields, so one instance serves one Solve at a time.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Fluid;
using FluidState = QUANOTO.Platform.Fluid.FluidState;
using QUANOTO.Platform.Psychrometric;
using Serilog;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using DataPoint = QUANOTO.Platform.Calculation.Math.DataPoint;

namespace QUANOTO.Platform.Performance
{
	/// <summary>
	/// Configuration comes from the constructor; everything else is per-solve working state that
	/// each Solve call overwrites, including the result lists that the counter-flow routines
	/// recreate.
	/// </summary>
	internal class FinAndTubeCoilCircuitSolver
	{
		// Constructors
		internal readonly FinAndTubeCorrelations Correlations;
		internal readonly CoilType CoilType;
		internal readonly bool IsDx;

		// Working Fields
		private AirStreamPoint AirEntering;
		/// <summary>
		/// The real entering states for the current Solve. Counter-flow runs use them as targets
		/// while they march from guessed states at the other end of the coil.
		/// </summary>
		private FluidStreamPoint FluidEntering;

		// Convenience Fields
		internal FinAndTubeCoilProperties Properties => Correlations.Properties;

		/// <summary>
		/// Solve resets this to false and only some branches set it to true. It is passed into
		/// every segment built by the circuit runs.
		/// </summary>
		internal bool IsCondensing { get; private set; }

		internal HeatExchangerCircuitId CircuitId { get; private set; }
		internal RefrigerationSystemId SystemId { get; private set; }

		/// <summary>
		/// The constructor sets this to 18. Each pass is divided into this many segments of length
		/// LengthSinglePass_in / SegmentCountPass; for a 36 in face that gives 2 in per segment.
		/// </summary>
		internal int SegmentCountPass;
		/// <summary>
		/// For example, 4 rows deep with 18 segments per pass gives 72.
		/// </summary>
		internal int SegmentCountTotal => Passes * SegmentCountPass;
		/// <summary>
		/// Equal to the fin pack rows deep; each row is one pass of the circuit across the face.
		/// </summary>
		internal readonly int Passes;
		internal readonly double LengthSinglePass_in;

		/// <summary>
		/// Every non-partial run in the order it was produced; the chilled-water routine returns
		/// the last entry when it converges.
		/// </summary>
		internal List<FinAndTubeCoilCircuitSolverResult> Results { get; private set; }
		/// <summary>
		/// Runs that a DX circuit cut short. They only collect here and never affect LastResult or
		/// CurrentBestResult.
		/// </summary>
		internal List<FinAndTubeCoilCircuitSolverResult> ResultsPartial { get; private set; }
		/// <summary>
		/// Non-partial runs whose enthalpy delta is positive; each one is also in Results.
		/// </summary>
		internal List<FinAndTubeCoilCircuitSolverResult> ResultsOver { get; private set; }
		/// <summary>
		/// Same entries as Results, re-sorted by the result type's own ordering after each addition
		/// and scanned for the best entry.
		/// </summary>
		internal List<FinAndTubeCoilCircuitSolverResult> ResultsSorted { get; private set; }
		internal FinAndTubeCoilCircuitSolverResult LastResult { get; private set; }
		/// <summary>
		/// The recorded run with the smallest absolute enthalpy delta so far. The air-convergence
		/// routine returns it when it converges or runs out of iterations.
		/// </summary>
		internal FinAndTubeCoilCircuitSolverResult CurrentBestResult { get; private set; }
		/// <summary>
		/// Set only by AddLastPartialSegment.
		/// </summary>
		internal FinAndTubeCoilSegment LastPartialSegment { get; private set; }
		internal TimeSpan ElapsedTime { get; private set; }
		internal DateTime Start { get; private set; }

		/// <summary>
		/// A NaN assignment is stored as 1.0, so segments never receive NaN from this property.
		/// </summary>
		internal double ThermalResistanceCorrection
		{
			get => thermalResistanceCorrection;
			set => thermalResistanceCorrection = double.IsNaN(value) ? 1.0 : value;
		}

		internal UnitOperationMode OperatingMode { get; private set; } = UnitOperationMode.Cooling;

		// Solving Fields
		internal SolverManager Solver { get; private set; } = new(32);

		/// <summary>
		/// Copied into each segment built by the three circuit-run methods.
		/// </summary>
		internal HeatTransferCoefficientCorrelationFin HeatTransferCoefficientCorrelationFin = HeatTransferCoefficientCorrelationFin.McQuistonEvaporatorDry;
		internal HeatTransferCoefficientCorrelationFluid HeatTransferCoefficientCorrelationFluidTwoPhase = HeatTransferCoefficientCorrelationFluid.YunTubeDiameter;
		internal HeatTransferCoefficientCorrelationFluid HeatTransferCoefficientCorrelationFluidLiquid;
		internal HeatTransferCoefficientCorrelationFluid HeatTransferCoefficientCorrelationFluidVapor;
		internal PressureDropCorrelationFluid PressureDropCorrelationFluidTwoPhase = PressureDropCorrelationFluid.VdiFriction;
		internal PressureDropCorrelationFluid PressureDropCorrelationFluidLiquid;
		internal PressureDropCorrelationFluid PressureDropCorrelationFluidVapor;
		/// <summary>
		/// Solve overwrites these nine correction values in every application branch, so values
		/// assigned before Solve do not survive into the segments.
		/// </summary>
		internal double HeatTransferCoefficientCorrectionAirSideDry = 1;
		internal double HeatTransferCoefficientCorrectionAirSideWet = 1;
		internal double HeatTransferCoefficientCorrectionFluidTwoPhase = 1;
		internal double HeatTransferCoefficientCorrectionFluidLiquid = 1;
		internal double HeatTransferCoefficientCorrectionFluidVapor = 1;
		internal double FinEfficiencyCorrectionDry = 1;
		internal double FinEfficiencyCorrectionWet = 1;
		internal double CapacityCorrection = 1;
		internal double FluidToAirSideHeatTransferEfficiency = 1;

		// Internal Fields
		private double TubesHigh = double.NaN;
		/// <summary>
		/// Backing field for ThermalResistanceCorrection; it starts at 1.0 so the default leaves
		/// segment results unscaled.
		/// </summary>
		private double thermalResistanceCorrection = 1.0;

		// Methods
		internal FinAndTubeCoilCircuitSolver(FinAndTubeCorrelations correlations, CoilType type)
		{
			// The constructor stores the inputs and derives the pass layout from them.
			Correlations = correlations;
			CoilType = type;

			// IsDx is true only for the three coil types listed.
			IsDx = CoilType == CoilType.BayDxEvaporator
				|| CoilType == CoilType.OutdoorDxEvaporator
				|| CoilType == CoilType.OutdoorReheat;

			// Only the serpentine flat-bottom pattern is accepted. Any other pattern throws, so a
			// constructed solver always has Passes, SegmentCountPass and LengthSinglePass_in set.
			if (Properties.CircuitPattern is FinAndTubeCircuitPattern.SerpentineFlatBottom)
			{
				Passes = Properties.FinPackRowsDeep;
				SegmentCountPass = 18;
				// One pass spans the full face width, so segment length is face width divided by
				// SegmentCountPass.
				LengthSinglePass_in = Properties.FaceWidth_in;
			}
			else
			{
				throw new NotImplementedException($"Received unknown/invalid {nameof(FinAndTubeCircuitPattern)} ({Properties.CircuitPattern}).");
			}
		}

		/// <summary>
		/// Files a finished circuit run into the result lists and refreshes LastResult and
		/// CurrentBestResult. The counter-flow routines call it once per iteration, after they have
		/// stored the enthalpy delta on the result.
		/// </summary>
		private void AddResult(FinAndTubeCoilCircuitSolverResult result)
		{
			// Partial results are not solutions and are not part of the solve process, for returning the last partial solution (if one exists) use LastPartialResult.
			if (result.IsPartial)
			{
				ResultsPartial.Add(result);
				return;
			}
			else if (result.EnthalpyDelta_btuLBM > 0.0)
			{
				// A positive delta is recorded in ResultsOver and then falls through, so the run
				// still reaches Results and the best-result search.
				ResultsOver.Add(result);
			}
			Results.Add(result);
			ResultsSorted.Add(result);
			LastResult = result;
			// With a single entry there is nothing to compare, so the sort and the scan are
			// skipped.
			if (ResultsSorted.Count == 1)
			{
				CurrentBestResult = result;
			}
			else
			{
				// After sorting, the scan keeps the first entry it meets with the smallest
				// absolute delta, so ties go to the entry that sorts earlier.
				ResultsSorted.Sort();
				CurrentBestResult = FindBestResult(ResultsSorted);
			}
		}

		/// <summary>
		/// Linear scan for the smallest absolute enthalpy delta; First throws on an empty list, so
		/// callers must pass at least one entry. For deltas 0.4, -0.1 and 0.2 it returns the -0.1
		/// entry.
		/// </summary>
		private static FinAndTubeCoilCircuitSolverResult FindBestResult(List<FinAndTubeCoilCircuitSolverResult> results)
		{
			var bestResult = results.First();
			foreach (var result in results)
			{
				if (Math.Abs(result.EnthalpyDelta_btuLBM) < Math.Abs(bestResult.EnthalpyDelta_btuLBM))
				{
					bestResult = result;
				}
			}
			return bestResult;
		}

		/// <summary>
		/// Same smallest-absolute-delta scan for segment-length search results;
		/// FindLastPartialSegment always supplies a non-empty list, because it only reaches this
		/// call after sixteen misses.
		/// </summary>
		private static FinAndTubeCoilSegmentSearchResult FindBestResult(List<FinAndTubeCoilSegmentSearchResult> results)
		{
			var bestResult = results.First();
			foreach (var result in results)
			{
				if (Math.Abs(result.EnthalpyDelta_btuLBM) < Math.Abs(bestResult.EnthalpyDelta_btuLBM))
				{
					bestResult = result;
				}
			}
			return bestResult;
		}

		/// <summary>
		/// Removes data points which have the same Y (enthalpy delta) value to prevent a divide-by-zero errors.
		/// </summary>
		private void CleanupSolverDataPoints()
		{
			// Sorts the points, then walks from the end and compares each Y with its predecessor.
			// Walking downward keeps the indices of the points still to be visited valid after a
			// removal.
			Solver.DataPoints.Sort();
			for (var i = Solver.DataPoints.Count - 1; i > 0; i--)
			{
				// Relative tolerance 1e-4 with a tiny absolute floor: Y values 2.0000 and 2.0001
				// count as equal, and the earlier of the two is removed.
				if (Mathematics.IsClose(Solver.DataPoints[i].Y, Solver.DataPoints[i - 1].Y, absoluteTolerance: 1e-09, relativeTolerance: 1e-4))
				{
					Solver.DataPoints.RemoveAt(i - 1);
				}
			}
		}

		/// <summary>
		/// Accepts only finite air enthalpies from 0 to 60 Btu/lbm inclusive. A secant guess
		/// outside that range sends the caller back to the half-step update.
		/// </summary>
		private static bool IsAirEnthalpyGuessInvalid(double enthalpy_btuLBM)
		{
			return double.IsNaN(enthalpy_btuLBM)
				|| enthalpy_btuLBM < 0.0
				|| enthalpy_btuLBM > 60.0;
		}

		/// <summary>
		/// For water only NaN is rejected; any finite secant guess is used as it comes.
		/// </summary>
		private static bool IsWaterEnthalpyGuessInvalid(double enthalpy_btuLBM)
		{
			return double.IsNaN(enthalpy_btuLBM);
		}

		/// <summary>
		/// Entry point for one circuit. It records the inputs and clears the shared solver points
		/// so that points from an earlier solve do not steer this one. It then picks correction
		/// factors and a routine from the application and mode, and normalizes the returned result.
		/// </summary>
		internal FinAndTubeCoilCircuitSolverResult Solve(AirStreamPoint airEntering, FluidStreamPoint fluidEntering, HeatExchangerCircuitId circuitId, RefrigerationSystemId systemId, UnitOperationMode operatingMode)
		{
			AirEntering = airEntering;
			FluidEntering = fluidEntering;
			CircuitId = circuitId;
			SystemId = systemId;
			OperatingMode = operatingMode;
			IsCondensing = false;

			Solver.DataPoints.Clear();

			// Tubes per circuit drive the per-tube flow (total mass flow / TubesHigh) in the
			// circuit runs. Zero or NaN throws here before any division happens.
			TubesHigh = Properties.TubesPerCircuit[CircuitId];
			if (TubesHigh == 0.0 || double.IsNaN(TubesHigh))
			{
				throw new Exception("Calculated invalid tubes high");
			}

			// Start time for the ElapsedTime measurement set at the end of Solve.
			Start = DateTime.Now;
			FinAndTubeCoilCircuitSolverResult result;
			switch (Properties.Application)
			{
				case CoilApplication.ChilledWaterCoil:
					HeatTransferCoefficientCorrectionFluidTwoPhase = 1.0;
					HeatTransferCoefficientCorrectionFluidLiquid = 1.0;
					HeatTransferCoefficientCorrectionFluidVapor = 1.0;
					HeatTransferCoefficientCorrectionAirSideDry = 1.0;
					HeatTransferCoefficientCorrectionAirSideWet = 1.0;
					// Chilled water uses the counter-flow water iteration with both fin efficiency
					// corrections at 0.86 and all other factors at 1.0.
					FinEfficiencyCorrectionDry = 0.86;
					FinEfficiencyCorrectionWet = 0.86;
					CapacityCorrection = 1.0;
					FluidToAirSideHeatTransferEfficiency = 1.0;
					result = SolveCounterFlow_ChilledWater();
					break;
				case CoilApplication.OutdoorHeatExchanger:
					// Outdoor heating mode runs parallel flow as a condensing circuit with fixed
					// fluid and dry-air coefficient multipliers; other modes use the evaporating
					// air-convergence routine.
					if (OperatingMode is UnitOperationMode.Heating)
					{
						var U_correctionFluidTP = 1.0;
						var U_correctionFluidLiquid = 0.1;
						var U_correctionFluidVapor = 1.35;
						var U_correctionAirDry = 2.2;

						// Marks the segments as condensing for this solve; the value is passed to
						// each segment constructor.
						IsCondensing = true;
						HeatTransferCoefficientCorrectionFluidTwoPhase = U_correctionFluidTP;
						HeatTransferCoefficientCorrectionFluidLiquid = U_correctionFluidLiquid;
						HeatTransferCoefficientCorrectionFluidVapor = U_correctionFluidVapor;
						HeatTransferCoefficientCorrectionAirSideDry = U_correctionAirDry;
						HeatTransferCoefficientCorrectionAirSideWet = 1.0;
						FinEfficiencyCorrectionDry = 1.0;
						FinEfficiencyCorrectionWet = 1.0;
						CapacityCorrection = 1.0;
						FluidToAirSideHeatTransferEfficiency = 1.0;
						result = SolveParallelFlow();
					}
					else
					{
						HeatTransferCoefficientCorrectionFluidTwoPhase = 1.0;
						HeatTransferCoefficientCorrectionFluidLiquid = 1.0;
						HeatTransferCoefficientCorrectionFluidVapor = 1.0;
						HeatTransferCoefficientCorrectionAirSideDry = 1.0;
						HeatTransferCoefficientCorrectionAirSideWet = 1.0;
						FinEfficiencyCorrectionDry = 0.86;
						FinEfficiencyCorrectionWet = 0.86;
						CapacityCorrection = 1.0;
						FluidToAirSideHeatTransferEfficiency = 1.0;
						result = SolveCounterFlow_EvaporatingAirConvergence();
					}
					break;
				case CoilApplication.HeatPumpAirHeatExchanger:
					// In heating mode the heat pump air coil uses the evaporating air-convergence
					// routine; other modes use condensing parallel flow with raised coefficient
					// multipliers.
					if (OperatingMode is UnitOperationMode.Heating)
					{
						HeatTransferCoefficientCorrectionFluidTwoPhase = 1.0;
						HeatTransferCoefficientCorrectionFluidLiquid = 1.0;
						HeatTransferCoefficientCorrectionFluidVapor = 1.0;
						HeatTransferCoefficientCorrectionAirSideDry = 1.0;
						HeatTransferCoefficientCorrectionAirSideWet = 1.0;
						FinEfficiencyCorrectionDry = 0.86;
						FinEfficiencyCorrectionWet = 0.86;
						CapacityCorrection = 1.0;
						FluidToAirSideHeatTransferEfficiency = 1.0;
						result = SolveCounterFlow_EvaporatingAirConvergence();
					}
					else
					{
						double fluidToAirSideEfficiency = 1.0;
						double U_correctionFluidTP = 2.0;
						double U_correctionFluidLiquid = 2.1;
						double U_correctionFluidVapor = 1.7;
						double U_correctionAirDry = 2.1;

						// The efficiency depends on entering saturation temperature: below 92 F it
						// is 0.915, from 92 up to 102.5 F it is 0.955, and above that it stays
						// 1.0. At 95 F, for example, it is 0.955.
						if (FluidEntering.TemperatureSaturation_F < 92.0)
						{
							fluidToAirSideEfficiency = 0.915;
						}
						else if (FluidEntering.TemperatureSaturation_F < 102.5)
						{
							fluidToAirSideEfficiency = 0.955;
						}
						IsCondensing = true;
						HeatTransferCoefficientCorrectionFluidTwoPhase = U_correctionFluidTP;
						HeatTransferCoefficientCorrectionFluidLiquid = U_correctionFluidLiquid;
						HeatTransferCoefficientCorrectionFluidVapor = U_correctionFluidVapor;
						HeatTransferCoefficientCorrectionAirSideDry = U_correctionAirDry;
						HeatTransferCoefficientCorrectionAirSideWet = 1.0;
						FinEfficiencyCorrectionDry = 1.0;
						FinEfficiencyCorrectionWet = 1.0;
						CapacityCorrection = 1.0;
						FluidToAirSideHeatTransferEfficiency = fluidToAirSideEfficiency;
						result = SolveParallelFlow();
					}
					break;
				case CoilApplication.Evaporator:
					// This branch sets IsCondensing to true while using the condensing
					// counter-flow solve. Solve resets it to false first, so other branches keep
					// it false unless they set it themselves.
					IsCondensing = true;
					HeatTransferCoefficientCorrectionFluidTwoPhase = 1.0;
					HeatTransferCoefficientCorrectionFluidLiquid = 1.0;
					HeatTransferCoefficientCorrectionFluidVapor = 1.0;
					HeatTransferCoefficientCorrectionAirSideDry = 1.0;
					HeatTransferCoefficientCorrectionAirSideWet = 1.0;
					FinEfficiencyCorrectionDry = 1.0;
					FinEfficiencyCorrectionWet = 1.0;
					CapacityCorrection = 1.0;
					FluidToAirSideHeatTransferEfficiency = 1.0;
					result = SolveCounterFlow_Condensing();
					break;
				// Reheat coils share the air-convergence routine and the 0.86 fin efficiency
				// corrections with the chilled-water branch.
				case CoilApplication.Reheat:
					HeatTransferCoefficientCorrectionFluidTwoPhase = 1.0;
					HeatTransferCoefficientCorrectionFluidLiquid = 1.0;
					HeatTransferCoefficientCorrectionFluidVapor = 1.0;
					HeatTransferCoefficientCorrectionAirSideDry = 1.0;
					HeatTransferCoefficientCorrectionAirSideWet = 1.0;
					FinEfficiencyCorrectionDry = 0.86;
					FinEfficiencyCorrectionWet = 0.86;
					CapacityCorrection = 1.0;
					FluidToAirSideHeatTransferEfficiency = 1.0;
					result = SolveCounterFlow_EvaporatingAirConvergence();
					break;
				// Any other application throws before a routine runs, so result is always assigned
				// when the switch completes.
				default:
					throw new NotImplementedException($"Received unknown/invalid {nameof(CoilApplication)} ({Properties.Application}).");
			}

			// The circuit runs carry per-tube or back-calculated fluid states. The reported
			// streams are reset to the real entering fluid and to a leaving fluid at full circuit
			// mass flow, keeping the solved leaving pressure and enthalpy.
			result.FluidEntering = FluidEntering;
			result.FluidLeaving = new FluidStreamPoint(FluidStreamFlowInput.MassFlow, FluidEntering.FlowRateMass_lbmHOUR, FluidEntering.Type, FluidStateInputs.PressureEnthalpy, result.FluidLeaving.Pressure_psia, result.FluidLeaving.Enthalpy_btuLBM);

			// Heating and cooling runs can produce negative sums, so the reported capacities are
			// made positive regardless of the direction of heat flow.
			result.CapacityTotal_btuHOUR = Math.Abs(result.CapacityTotal_btuHOUR);
			result.CapacitySensible_btuHOUR = Math.Abs(result.CapacitySensible_btuHOUR);
			result.CapacityLatent_btuHOUR = Math.Abs(result.CapacityLatent_btuHOUR);

			// Averages are taken from the final result's segments, after the choice of best or
			// last run.
			AddAverageHeatTransferCoefficients(result);

			result.ElapsedTime = ElapsedTime = DateTime.Now - Start;
			return result;
		}

		/// <summary>
		/// Averages segment fluid-side coefficients by phase, per pass and for the whole circuit,
		/// and averages the dry air-side coefficient over all segments. Each segment's phase comes
		/// from its entering fluid: two-phase, then liquid or subcooled, and anything else counts
		/// as vapor.
		/// </summary>
		private static void AddAverageHeatTransferCoefficients(FinAndTubeCoilCircuitSolverResult result)
		{
			double fluidTP = 0;
			double fluidLiquid = 0;
			double fluidVapor = 0;
			double dryAir = 0;
			int fluidTPCount = 0;
			int fluidLiquidCount = 0;
			int fluidVaporCount = 0;
			int segmentCountTotal = 0;
			foreach (var pass in result.Circuit)
			{
				segmentCountTotal += pass.Segments.Count;
				double fluidTPPass = 0;
				double fluidLiquidPass = 0;
				double fluidVaporPass = 0;
				double dryAirPass = 0;
				int fluidTPPassCount = 0;
				int fluidLiquidPassCount = 0;
				int fluidVaporPassCount = 0;
				foreach (var segment in pass.Segments)
				{
					dryAirPass += segment.HeatTransferCoefficientFinDry_btuHOURFT2R;
					if (segment.FluidEntering.IsTwoPhase)
					{
						fluidTPPassCount += 1;
						fluidTPPass += segment.HeatTransferCoefficientFluid_btuHOURFT2R;
					}
					else if (segment.FluidEntering.State == FluidState.Liquid || segment.FluidEntering.State == FluidState.SubCooled)
					{
						fluidLiquidPassCount += 1;
						fluidLiquidPass += segment.HeatTransferCoefficientFluid_btuHOURFT2R;
					}
					else
					{
						fluidVaporPassCount += 1;
						fluidVaporPass += segment.HeatTransferCoefficientFluid_btuHOURFT2R;
					}
				}
				// A phase that never appears in a pass reports 0.0 instead of the NaN that 0/0
				// would give.
				if (fluidTPPassCount > 0)
				{
					pass.HeatTransferCoefficientAverageFluidTwoPhase_btuHOURFT2R = fluidTPPass / fluidTPPassCount;
				}
				else
				{
					pass.HeatTransferCoefficientAverageFluidTwoPhase_btuHOURFT2R = 0.0;
				}
				if (fluidLiquidPassCount > 0)
				{
					pass.HeatTransferCoefficientAverageFluidLiquid_btuHOURFT2R = fluidLiquidPass / fluidLiquidPassCount;
				}
				else
				{
					pass.HeatTransferCoefficientAverageFluidLiquid_btuHOURFT2R = 0.0;
				}
				if (fluidVaporPassCount > 0)
				{
					pass.HeatTransferCoefficientAverageFluidVapor_btuHOURFT2R = fluidVaporPass / fluidVaporPassCount;
				}
				else
				{
					pass.HeatTransferCoefficientAverageFluidVapor_btuHOURFT2R = 0.0;
				}
				pass.HeatTransferCoefficientAverageAirSide_btuHOURFT2R = dryAirPass / pass.Segments.Count;
				// Circuit totals keep raw sums and counts, so the circuit averages are weighted by
				// segment. Pass sums of 300 over 3 segments and 200 over 1 segment give 500/4 =
				// 125, not the mean of the pass averages, 150.
				fluidTP += fluidTPPass;
				fluidLiquid += fluidLiquidPass;
				fluidVapor += fluidVaporPass;
				dryAir += dryAirPass;
				fluidTPCount += fluidTPPassCount;
				fluidLiquidCount += fluidLiquidPassCount;
				fluidVaporCount += fluidVaporPassCount;
			}
			if (fluidTPCount > 0)
			{
				result.HeatTransferCoefficientAverageFluidTwoPhase_btuHOURFT2R = fluidTP / fluidTPCount;
			}
			else
			{
				result.HeatTransferCoefficientAverageFluidTwoPhase_btuHOURFT2R = 0.0;
			}
			if (fluidLiquidCount > 0)
			{
				result.HeatTransferCoefficientAverageFluidLiquid_btuHOURFT2R = fluidLiquid / fluidLiquidCount;
			}
			else
			{
				result.HeatTransferCoefficientAverageFluidLiquid_btuHOURFT2R = 0.0;
			}
			if (fluidVaporCount > 0)
			{
				result.HeatTransferCoefficientAverageFluidVapor_btuHOURFT2R = fluidVapor / fluidVaporCount;
			}
			else
			{
				result.HeatTransferCoefficientAverageFluidVapor_btuHOURFT2R = 0.0;
			}

			// A NaN coefficient on any segment would carry through the sums; these checks report
			// NaN liquid and vapor averages as 0.0.
			if (double.IsNaN(result.HeatTransferCoefficientAverageFluidLiquid_btuHOURFT2R))
			{
				result.HeatTransferCoefficientAverageFluidLiquid_btuHOURFT2R = 0.0;
			}
			if (double.IsNaN(result.HeatTransferCoefficientAverageFluidVapor_btuHOURFT2R))
			{
				result.HeatTransferCoefficientAverageFluidVapor_btuHOURFT2R = 0.0;
			}
			// The air-side average is taken over every segment in every pass.
			result.HeatTransferCoefficientAverageAirSide_btuHOURFT2R = dryAir / segmentCountTotal;
		}

		/// <summary>
		/// Runs a parallel-flow pass first and uses its leaving air as the first guess of the air
		/// state at the far end. It then marches the circuit against the air and compares the
		/// back-calculated entering air enthalpy with the real one, adjusting the guess until they
		/// agree within 0.01 Btu/lbm.
		/// </summary>
		private FinAndTubeCoilCircuitSolverResult SolveCounterFlow_EvaporatingAirConvergence()
		{
			// Moves the guess by half the mismatch: a last guess of 30 with a delta of 4 gives 32.
			static double GetNextEnthalpy_btuLBM(double last_btuLBM, double delta_btuLBM)
			{
				return last_btuLBM + (delta_btuLBM / 2.0);
			}

			// Starting at MaxValue guarantees the loop body runs at least once.
			var enthalpyDelta_btuLBM = double.MaxValue;

			var parallelFlowResult = RunParallelFlowCircuit();
			Results = new List<FinAndTubeCoilCircuitSolverResult>(16);
			ResultsOver = new List<FinAndTubeCoilCircuitSolverResult>(16);
			ResultsPartial = new List<FinAndTubeCoilCircuitSolverResult>(16);
			ResultsSorted = new List<FinAndTubeCoilCircuitSolverResult>(16);

			// The humidity ratio from the parallel run is held fixed for every guess and for the
			// final leaving air.
			var humidityRatio = parallelFlowResult.AirLeaving.HumidityRatio_lbmLBM;
			var newAirEntering = parallelFlowResult.AirLeaving;
			while (Math.Abs(enthalpyDelta_btuLBM) > 0.01)
			{
				// The circuit starts from the guessed air, and result.AirEntering comes back as
				// the air that guess implies at the coil inlet.
				var result = RunCounterFlowCircuit(newAirEntering, isCounterFlowAir: true);
				newAirEntering = result.AirEntering;
				// A positive delta means the back-calculated inlet enthalpy is below the real
				// inlet enthalpy.
				result.EnthalpyDelta_btuLBM = enthalpyDelta_btuLBM = AirEntering.Enthalpy_btuLBM - newAirEntering.Enthalpy_btuLBM;
				AddResult(result);

				// Each point pairs the guessed leaving enthalpy (X) with its mismatch (Y); the
				// secant call below looks for Y = 0.
				Solver.AddDataPoint(result.AirLeaving.Enthalpy_btuLBM, enthalpyDelta_btuLBM);

				double enthalpy_btuLBM;
				// Until four points exist the routine takes half-steps, which gives the secant
				// method a spread of points to start from.
				if (Solver.DataPoints.Count < 4)
				{
					enthalpy_btuLBM = GetNextEnthalpy_btuLBM(result.AirLeaving.Enthalpy_btuLBM, enthalpyDelta_btuLBM);
				}
				else
				{
					// Past ten points the routine sorts them and removes those with mismatch above
					// 5 Btu/lbm, working from the end. It stops removing once fewer than five
					// remain, so at least four points are left.
					if (Solver.DataPoints.Count > 10)
					{
						Solver.DataPoints.Sort();
						for (var i = Solver.DataPoints.Count - 1; i >= 0; i--)
						{
							if (Math.Abs(Solver.DataPoints[i].Y) > 5.0)
							{
								Solver.DataPoints.RemoveAt(i);
							}
							if (Solver.DataPoints.Count < 5)
							{
								break;
							}
						}
					}
					enthalpy_btuLBM = Solver.GetNextGuess(SolverMethod.SecantDefaultFirst, 0);
					// A NaN or out-of-range secant guess removes near-duplicate Y values and falls
					// back to the half-step for this iteration.
					if (IsAirEnthalpyGuessInvalid(enthalpy_btuLBM))
					{
						CleanupSolverDataPoints();
						enthalpy_btuLBM = GetNextEnthalpy_btuLBM(result.AirLeaving.Enthalpy_btuLBM, enthalpyDelta_btuLBM);
					}
				}
				newAirEntering = new AirStreamPoint(AirStreamPointFlowInput.VolumetricFlow, AirEntering.Airflow_ACFM, PsychrometricInputs.EnthalpyRelativeHumidity, enthalpy_btuLBM, humidityRatio, AirEntering.Altitude_ft);
				// After more than 25 recorded runs, the best run so far is returned without the
				// inlet, leaving-air and sensible-split adjustments below.
				if (Results.Count > 25)
				{
					return CurrentBestResult;
				}
			}
			var bestResult = CurrentBestResult;
			bestResult.AirEntering = AirEntering;
			// The best run keeps its dry bulb, but its air is rebuilt with the held humidity ratio
			// and the real airflow and altitude.
			bestResult.AirLeaving = new AirStreamPoint(AirStreamPointFlowInput.VolumetricFlow, AirEntering.Airflow_ACFM, PsychrometricInputs.DryBulbHumidityRatio, bestResult.AirLeaving.DryBulb_F, humidityRatio, AirEntering.Altitude_ft);
			// The sensible share comes from the parallel run. If that run gave 8000 sensible of
			// 10000 total, a best total of 12000 splits into 9600 sensible and 2400 latent.
			var sensibleCapacityFactor = parallelFlowResult.CapacitySensible_btuHOUR / parallelFlowResult.CapacityTotal_btuHOUR;
			bestResult.CapacitySensible_btuHOUR = bestResult.CapacityTotal_btuHOUR * sensibleCapacityFactor;
			bestResult.CapacityLatent_btuHOUR = bestResult.CapacityTotal_btuHOUR - bestResult.CapacitySensible_btuHOUR;
			return bestResult;
		}

		/// <summary>
		/// Iterates on the water state at the air-entering end. It marches the water against the
		/// air from a guessed leaving state and compares the back-calculated entering enthalpy with
		/// the real one until they agree within 0.005 Btu/lbm.
		/// </summary>
		private FinAndTubeCoilCircuitSolverResult SolveCounterFlow_ChilledWater()
		{
			var enthalpyDelta_btuLBM = double.MaxValue;

			var parallelFlowResult = RunParallelFlowCircuit();
			Results = new List<FinAndTubeCoilCircuitSolverResult>(16);
			ResultsOver = new List<FinAndTubeCoilCircuitSolverResult>(16);
			ResultsPartial = new List<FinAndTubeCoilCircuitSolverResult>(16);
			ResultsSorted = new List<FinAndTubeCoilCircuitSolverResult>(16);

			// The first guess is the parallel run's leaving fluid. That run started at the
			// per-tube flow, and the fluid-driven overload takes its flow from the stream passed
			// in rather than dividing by TubesHigh.
			var fluidEntering = parallelFlowResult.FluidLeaving;
			while (Math.Abs(enthalpyDelta_btuLBM) > 0.005)
			{
				var result = RunCounterFlowCircuit(fluidEntering);
				fluidEntering = result.FluidEntering;
				// Real entering enthalpy minus back-calculated entering enthalpy. With a guess of
				// 60, a computed inlet of 56 and a real inlet of 50, the delta is -6.
				result.EnthalpyDelta_btuLBM = enthalpyDelta_btuLBM = FluidEntering.Enthalpy_btuLBM - fluidEntering.Enthalpy_btuLBM;
				AddResult(result);

				double fluidEnthalpy_btuLBM;
				// Below three solver points the next guess is a half-step. In the example above,
				// 60 + (-6)/2 gives 57.
				if (Solver.DataPoints.Count < 3)
				{
					fluidEnthalpy_btuLBM = NextEnthalpyGuess(result.FluidLeaving.Enthalpy_btuLBM, enthalpyDelta_btuLBM);
				}
				else
				{
					fluidEnthalpy_btuLBM = Solver.GetNextGuess(SolverMethod.SecantDefaultFirst, 0);
					if (IsWaterEnthalpyGuessInvalid(fluidEnthalpy_btuLBM))
					{
						fluidEnthalpy_btuLBM = NextEnthalpyGuess(result.FluidLeaving.Enthalpy_btuLBM, enthalpyDelta_btuLBM);
					}
				}
				// Every guess keeps the flow of the previous stream and the parallel run's leaving
				// pressure; only the enthalpy changes.
				fluidEntering = new FluidStreamPoint(FluidStreamFlowInput.MassFlow, fluidEntering.FlowRateMass_lbmHOUR, fluidEntering.Type, FluidStateInputs.PressureEnthalpy, parallelFlowResult.FluidLeaving.Pressure_psia, fluidEnthalpy_btuLBM);
				// After more than 25 runs, the best run is accepted if its mismatch is under 5
				// Btu/lbm; otherwise the parallel-flow result is returned.
				if (Results.Count > 25)
				{
					if (Math.Abs(CurrentBestResult.EnthalpyDelta_btuLBM) < 5.0)
					{
						return CurrentBestResult;
					}
					// Attempt return if it is marginally close
					return parallelFlowResult;
				}
			}
			if (Results.Count == 0)
			{
				return parallelFlowResult;
			}
			// On convergence the last run is the one that met the tolerance, so it is returned
			// rather than CurrentBestResult.
			return Results.Last();
		}

		/// <summary>
		/// The same air-convergence scheme as the evaporating routine, but with a 0.005 Btu/lbm
		/// tolerance and half-steps until three points exist. Each guess uses the real entering
		/// humidity ratio, and the parallel-flow result is returned when more than 25 runs have not
		/// converged.
		/// </summary>
		private FinAndTubeCoilCircuitSolverResult SolveCounterFlow_Condensing()
		{
			var enthalpyDelta_btuLBM = double.MaxValue;
			var parallelFlowResult = RunParallelFlowCircuit();
			Results = new List<FinAndTubeCoilCircuitSolverResult>(16);
			ResultsOver = new List<FinAndTubeCoilCircuitSolverResult>(16);
			ResultsPartial = new List<FinAndTubeCoilCircuitSolverResult>(16);
			ResultsSorted = new List<FinAndTubeCoilCircuitSolverResult>(16);

			var newAirEntering = parallelFlowResult.AirLeaving;
			while (Math.Abs(enthalpyDelta_btuLBM) > 0.005)
			{
				var result = RunCounterFlowCircuit(newAirEntering, isCounterFlowAir: true);
				newAirEntering = result.AirEntering;
				result.EnthalpyDelta_btuLBM = enthalpyDelta_btuLBM = AirEntering.Enthalpy_btuLBM - newAirEntering.Enthalpy_btuLBM;
				AddResult(result);

				Solver.AddDataPoint(result.AirLeaving.Enthalpy_btuLBM, enthalpyDelta_btuLBM);

				double enthalpy_btuLBM;
				if (Solver.DataPoints.Count < 3)
				{
					enthalpy_btuLBM = result.AirLeaving.Enthalpy_btuLBM + (enthalpyDelta_btuLBM / 2.0);
				}
				else
				{
					// Past five points the one at index 0 is discarded before each secant guess,
					// which keeps the fit to a short window of points.
					if (Solver.DataPoints.Count > 5)
					{
						Solver.DataPoints.RemoveAt(0);
					}
					enthalpy_btuLBM = Solver.GetNextGuess(SolverMethod.SecantDefaultFirst, 0);
				}
				newAirEntering = new AirStreamPoint(AirStreamPointFlowInput.VolumetricFlow, AirEntering.Airflow_ACFM, PsychrometricInputs.EnthalpyRelativeHumidity, enthalpy_btuLBM, AirEntering.HumidityRatio_lbmLBM, AirEntering.Altitude_ft);
				if (Results.Count > 25)
				{
					// Attempt return if it is marginally close
					return parallelFlowResult;
				}
			}
			if (Results.Count == 0)
			{
				return parallelFlowResult;
			}
			return Results.Last();
		}

		private FinAndTubeCoilCircuitSolverResult SolveParallelFlow()
		{
			// A single pass with air and fluid moving the same way; no iteration and no result
			// lists are created.
			return RunParallelFlowCircuit();
		}

		// travel counter flow: air+ fluid- or fluid+ air- (either is allowed with parameter)
		private FinAndTubeCoilCircuitSolverResult RunCounterFlowCircuit(AirStreamPoint air, bool isCounterFlowAir)
		{
			// The fluid is modelled per tube, so 600 lbm/h over 6 tubes gives 100 lbm/h in each
			// segment.
			var segmentFlowRate = FluidEntering.FlowRateMass_lbmHOUR / TubesHigh;
			// AirLeaving starts as the guessed air and the target is the real inlet enthalpy;
			// result.AirEntering is filled in as rows complete.
			var result = new FinAndTubeCoilCircuitSolverResult(Passes, AirEntering, FluidEntering, segmentFlowRate, CircuitId, SystemId, Properties.CircuitPattern, HeatExchangerFlowType.CounterFlow)
			{
				AirLeaving = air,
				EnthalpyTarget_btuLBM = AirEntering.Enthalpy_btuLBM
			};
			double dryBulbAccumulatedRow;
			double wetBulbAccumulatedRow;
			var segmentLength_in = LengthSinglePass_in / SegmentCountPass;
			AirStreamPoint airSegment;
			var fluidSegment = new FluidStreamPoint(FluidStreamFlowInput.MassFlow, segmentFlowRate, FluidEntering.Type, FluidStateInputs.PressureEnthalpy, FluidEntering.Pressure_psia, FluidEntering.Enthalpy_btuLBM);
			for (var row = 0; row < Passes; row++)
			{
				// In the first row every segment sees the same guessed air; later rows replace it
				// per segment.
				var pass = new FinAndTubeCoilCircuitPass(air, 4);
				dryBulbAccumulatedRow = 0.0;
				wetBulbAccumulatedRow = 0.0;
				for (var segNum = 0; segNum < SegmentCountPass; segNum++)
				{
					// From the second row on, each segment takes the leaving air of a segment in
					// the previous row. Even indices use the same index, and odd indices are
					// mirrored: with 18 segments, segment 1 reads segment 17, segment 3 reads 15,
					// and segment 17 reads 1.
					if (result.Circuit.Count > 0)
					{
						result.SegmentCountTotal++;
						if (segNum % 2 == 0)
						{
							airSegment = result.Circuit[row - 1].Segments[segNum].AirLeaving;
						}
						else
						{
							airSegment = result.Circuit[row - 1].Segments[SegmentCountPass - segNum].AirLeaving;
						}
						// The air is rebuilt from mass flow while no latent capacity has
						// accumulated, and from volumetric flow once it has.
						if (result.CapacityLatent_btuHOUR == 0)
						{
							air = new AirStreamPoint(AirStreamPointFlowInput.MassFlow, AirEntering.MassFlow_lbmHOUR, PsychrometricInputs.DryBulbWetBulb, airSegment.DryBulb_F, airSegment.WetBulb_F, airSegment.Altitude_ft);
						}
						else
						{
							air = new AirStreamPoint(AirStreamPointFlowInput.VolumetricFlow, AirEntering.Airflow_ACFM, PsychrometricInputs.DryBulbWetBulb, airSegment.DryBulb_F, airSegment.WetBulb_F, airSegment.Altitude_ft);
						}
					}

					// Each segment gets the current correction settings and its row and index; the
					// fluid enters at the state the previous segment left.
					var segment = new FinAndTubeCoilSegment_Edt(Properties, air, fluidSegment, IsCondensing, TubesHigh, segmentLength_in, row, segNum)
					{
						HeatTransferCoefficientCorrelationFin = HeatTransferCoefficientCorrelationFin,
						HeatTransferCoefficientCorrectionFluidTwoPhase = HeatTransferCoefficientCorrectionFluidTwoPhase,
						HeatTransferCoefficientCorrectionFluidLiquid = HeatTransferCoefficientCorrectionFluidLiquid,
						HeatTransferCoefficientCorrectionFluidVapor = HeatTransferCoefficientCorrectionFluidVapor,
						HeatTransferCoefficientCorrectionAirSideDry = HeatTransferCoefficientCorrectionAirSideDry,
						HeatTransferCoefficientCorrectionAirSideWet = HeatTransferCoefficientCorrectionAirSideWet,
						FinEfficiencyCorrectionDry = FinEfficiencyCorrectionDry,
						FinEfficiencyCorrectionWet = FinEfficiencyCorrectionWet,
						CapacityCorrection = CapacityCorrection,
						FluidToAirSideHeatTransferEfficiency = FluidToAirSideHeatTransferEfficiency,
						ThermalResistanceCorrection = ThermalResistanceCorrection
					};

					// The caller's flag chooses between the segment's combined air-and-fluid
					// counter-flow calculation and the fluid-only one.
					if (isCounterFlowAir)
					{
						segment.CalculateCounterFlow_AirAndFluid();
					}
					else
					{
						segment.CalculateCounterFlow_Fluid();
					}
					pass.Add(segment);

					pass.CapacityTotal_btuHOUR += segment.CapacityTotal_btuHOUR;
					pass.CapacitySensible_btuHOUR += segment.CapacitySensible_btuHOUR;
					pass.CapacityLatent_btuHOUR += segment.CapacityLatent_btuHOUR;

					result.CapacityTotal_btuHOUR += segment.CapacityTotal_btuHOUR;
					result.CapacitySensible_btuHOUR += segment.CapacitySensible_btuHOUR;
					result.CapacityLatent_btuHOUR += segment.CapacityLatent_btuHOUR;

					// The fluid is chained through the circuit segment by segment, across row
					// boundaries, in the order of the loops.
					fluidSegment = segment.FluidLeaving;
					dryBulbAccumulatedRow += segment.AirLeaving.DryBulb_F;
					wetBulbAccumulatedRow += segment.AirLeaving.WetBulb_F;
				}
				result.Circuit.Add(pass);
				// Row air is the plain mean of segment leaving dry and wet bulb over
				// SegmentCountPass.
				var drybulb = dryBulbAccumulatedRow / SegmentCountPass;
				var wetbulb = wetBulbAccumulatedRow / SegmentCountPass;
				if (result.CapacityLatent_btuHOUR == 0)
				{
					// The row mean becomes both the running air and result.AirEntering. After the
					// last row it is the back-calculated inlet air that the solve loops compare
					// with the real AirEntering.
					result.AirEntering = air = new AirStreamPoint(AirStreamPointFlowInput.MassFlow, AirEntering.MassFlow_lbmHOUR, PsychrometricInputs.DryBulbWetBulb, drybulb, wetbulb, AirEntering.Altitude_ft);
				}
				else
				{
					result.AirEntering = air = new AirStreamPoint(AirStreamPointFlowInput.VolumetricFlow, AirEntering.Airflow_ACFM, PsychrometricInputs.DryBulbWetBulb, drybulb, wetbulb, AirEntering.Altitude_ft);
				}
			}
			result.AirEntering = air;
			result.FluidLeaving = fluidSegment;
			return result;
		}

		// travel counter flow: fluid is constant via "parameter" and is accepted as input
		private FinAndTubeCoilCircuitSolverResult RunCounterFlowCircuit(FluidStreamPoint fluid)
		{
			// FluidLeaving holds the guessed end state and the target is the real entering
			// enthalpy; the march ends by storing the back-calculated entering fluid.
			var result = new FinAndTubeCoilCircuitSolverResult(Passes, AirEntering, FluidEntering, fluid.FlowRateMass_lbmHOUR, CircuitId, SystemId, Properties.CircuitPattern, HeatExchangerFlowType.CounterFlow)
			{
				FluidLeaving = fluid,
				EnthalpyTarget_btuLBM = FluidEntering.Enthalpy_btuLBM
			};
			double dryBulbAccumulatedRow;
			double wetBulbAccumulatedRow;
			var segmentLength_in = LengthSinglePass_in / SegmentCountPass;
			// Air starts at the real entering state, and the fluid carries the guess.
			AirStreamPoint airStream = AirEntering;
			for (var row = 0; row < Passes; row++)
			{
				var pass = new FinAndTubeCoilCircuitPass(airStream, 4);
				dryBulbAccumulatedRow = 0.0;
				wetBulbAccumulatedRow = 0.0;
				for (var segNum = 0; segNum < SegmentCountPass; segNum++)
				{
					// Unlike the air-driven overload, this counts every segment, including those
					// in the first row.
					result.SegmentCountTotal++;
					AirStreamPoint airSegment;
					if (result.Circuit.Count > 0)
					{
						if (segNum % 2 == 0)
						{
							airSegment = result.Circuit[row - 1].Segments[segNum].AirLeaving;
						}
						else
						{
							airSegment = result.Circuit[row - 1].Segments[SegmentCountPass - segNum].AirLeaving;
						}
						if (result.CapacityLatent_btuHOUR == 0)
						{
							airStream = new AirStreamPoint(AirStreamPointFlowInput.MassFlow, AirEntering.MassFlow_lbmHOUR, PsychrometricInputs.DryBulbWetBulb, airSegment.DryBulb_F, airSegment.WetBulb_F, airSegment.Altitude_ft);
						}
						else
						{
							airStream = new AirStreamPoint(AirStreamPointFlowInput.VolumetricFlow, AirEntering.Airflow_ACFM, PsychrometricInputs.DryBulbWetBulb, airSegment.DryBulb_F, airSegment.WetBulb_F, airSegment.Altitude_ft);
						}
					}

					var segment = new FinAndTubeCoilSegment_Edt(Properties, airStream, fluid, IsCondensing, TubesHigh, segmentLength_in, row, segNum)
					{
						HeatTransferCoefficientCorrelationFin = HeatTransferCoefficientCorrelationFin,
						HeatTransferCoefficientCorrectionFluidTwoPhase = HeatTransferCoefficientCorrectionFluidTwoPhase,
						HeatTransferCoefficientCorrectionFluidLiquid = HeatTransferCoefficientCorrectionFluidLiquid,
						HeatTransferCoefficientCorrectionFluidVapor = HeatTransferCoefficientCorrectionFluidVapor,
						HeatTransferCoefficientCorrectionAirSideDry = HeatTransferCoefficientCorrectionAirSideDry,
						HeatTransferCoefficientCorrectionAirSideWet = HeatTransferCoefficientCorrectionAirSideWet,
						FinEfficiencyCorrectionDry = FinEfficiencyCorrectionDry,
						FinEfficiencyCorrectionWet = FinEfficiencyCorrectionWet,
						CapacityCorrection = CapacityCorrection,
						FluidToAirSideHeatTransferEfficiency = FluidToAirSideHeatTransferEfficiency,
						ThermalResistanceCorrection = ThermalResistanceCorrection
					};
					segment.CalculateCounterFlow_Fluid();
					pass.Add(segment);

					pass.CapacityTotal_btuHOUR += segment.CapacityTotal_btuHOUR;
					pass.CapacitySensible_btuHOUR += segment.CapacitySensible_btuHOUR;
					pass.CapacityLatent_btuHOUR += segment.CapacityLatent_btuHOUR;

					result.CapacityTotal_btuHOUR += segment.CapacityTotal_btuHOUR;
					result.CapacitySensible_btuHOUR += segment.CapacitySensible_btuHOUR;
					result.CapacityLatent_btuHOUR += segment.CapacityLatent_btuHOUR;

					fluid = segment.FluidLeaving;
					dryBulbAccumulatedRow += segment.AirLeaving.DryBulb_F;
					wetBulbAccumulatedRow += segment.AirLeaving.WetBulb_F;

					// For DX coils, a non-vapor fluid that has fallen more than 10 Btu/lbm below
					// the real entering enthalpy at any segment except the very last ends the run
					// as partial. With an inlet of 110, the run stops once the fluid reaches 99.9
					// or less.
					if (IsDx && !fluid.IsVapor)
					{
						if ((row != Passes - 1 || segNum != SegmentCountPass - 1)
							&& fluid.Enthalpy_btuLBM + 10.0 < FluidEntering.Enthalpy_btuLBM)
						{
							result.IsPartial = true;
							break;
						}
					}
				}
				// The pass is still added and averaged when it was cut short, and the outer loop
				// then stops.
				result.Circuit.Add(pass);
				var drybulb = dryBulbAccumulatedRow / SegmentCountPass;
				var wetbulb = wetBulbAccumulatedRow / SegmentCountPass;
				if (result.CapacityLatent_btuHOUR == 0)
				{
					result.AirLeaving = airStream = new AirStreamPoint(AirStreamPointFlowInput.MassFlow, AirEntering.MassFlow_lbmHOUR, PsychrometricInputs.DryBulbWetBulb, drybulb, wetbulb, AirEntering.Altitude_ft);
				}
				else
				{
					result.AirLeaving = airStream = new AirStreamPoint(AirStreamPointFlowInput.VolumetricFlow, AirEntering.Airflow_ACFM, PsychrometricInputs.DryBulbWetBulb, drybulb, wetbulb, AirEntering.Altitude_ft);
				}
				if (result.IsPartial)
				{
					break;
				}
			}
			// The final fluid state is the back-calculated inlet that the solve loop compares with
			// FluidEntering.
			result.FluidEntering = fluid;
			return result;
		}

		// travel counter flow: fluid is constant via "parameter" and is accepted as input
		private FinAndTubeCoilCircuitSolverResult RunCounterFlowCircuit_Evaporator(FluidStreamPoint fluid)
		{
			// Same march as the fluid-driven overload, but the DX stop rule differs: the run is
			// marked partial as soon as the fluid is liquid, at any segment.
			var result = new FinAndTubeCoilCircuitSolverResult(Passes, AirEntering, FluidEntering, fluid.FlowRateMass_lbmHOUR, CircuitId, SystemId, Properties.CircuitPattern, HeatExchangerFlowType.CounterFlow)
			{
				FluidLeaving = fluid,
				EnthalpyTarget_btuLBM = FluidEntering.Enthalpy_btuLBM
			};
			double dryBulbAccumulatedRow;
			double wetBulbAccumulatedRow;
			var segmentLength_in = LengthSinglePass_in / SegmentCountPass;
			AirStreamPoint airStream = AirEntering;
			for (var row = 0; row < Passes; row++)
			{
				var pass = new FinAndTubeCoilCircuitPass(airStream, 4);
				dryBulbAccumulatedRow = 0.0;
				wetBulbAccumulatedRow = 0.0;
				for (var segNum = 0; segNum < SegmentCountPass; segNum++)
				{
					result.SegmentCountTotal++;
					AirStreamPoint airSegment;
					if (result.Circuit.Count > 0)
					{
						if (segNum % 2 == 0)
						{
							airSegment = result.Circuit[row - 1].Segments[segNum].AirLeaving;
						}
						else
						{
							airSegment = result.Circuit[row - 1].Segments[SegmentCountPass - segNum].AirLeaving;
						}
						if (result.CapacityLatent_btuHOUR == 0)
						{
							airStream = new AirStreamPoint(AirStreamPointFlowInput.MassFlow, AirEntering.MassFlow_lbmHOUR, PsychrometricInputs.DryBulbWetBulb, airSegment.DryBulb_F, airSegment.WetBulb_F, airSegment.Altitude_ft);
						}
						else
						{
							airStream = new AirStreamPoint(AirStreamPointFlowInput.VolumetricFlow, AirEntering.Airflow_ACFM, PsychrometricInputs.DryBulbWetBulb, airSegment.DryBulb_F, airSegment.WetBulb_F, airSegment.Altitude_ft);
						}
					}

					var segment = new FinAndTubeCoilSegment_Edt(Properties, airStream, fluid, IsCondensing, TubesHigh, segmentLength_in, row, segNum)
					{
						HeatTransferCoefficientCorrelationFin = HeatTransferCoefficientCorrelationFin,
						HeatTransferCoefficientCorrectionFluidTwoPhase = HeatTransferCoefficientCorrectionFluidTwoPhase,
						HeatTransferCoefficientCorrectionFluidLiquid = HeatTransferCoefficientCorrectionFluidLiquid,
						HeatTransferCoefficientCorrectionFluidVapor = HeatTransferCoefficientCorrectionFluidVapor,
						HeatTransferCoefficientCorrectionAirSideDry = HeatTransferCoefficientCorrectionAirSideDry,
						HeatTransferCoefficientCorrectionAirSideWet = HeatTransferCoefficientCorrectionAirSideWet,
						FinEfficiencyCorrectionDry = FinEfficiencyCorrectionDry,
						FinEfficiencyCorrectionWet = FinEfficiencyCorrectionWet,
						CapacityCorrection = CapacityCorrection,
						FluidToAirSideHeatTransferEfficiency = FluidToAirSideHeatTransferEfficiency,
						ThermalResistanceCorrection = ThermalResistanceCorrection
					};
					segment.CalculateCounterFlow_Fluid();
					pass.Add(segment);

					pass.CapacityTotal_btuHOUR += segment.CapacityTotal_btuHOUR;
					pass.CapacitySensible_btuHOUR += segment.CapacitySensible_btuHOUR;
					pass.CapacityLatent_btuHOUR += segment.CapacityLatent_btuHOUR;

					result.CapacityTotal_btuHOUR += segment.CapacityTotal_btuHOUR;
					result.CapacitySensible_btuHOUR += segment.CapacitySensible_btuHOUR;
					result.CapacityLatent_btuHOUR += segment.CapacityLatent_btuHOUR;

					fluid = segment.FluidLeaving;
					dryBulbAccumulatedRow += segment.AirLeaving.DryBulb_F;
					wetBulbAccumulatedRow += segment.AirLeaving.WetBulb_F;

					// The stop applies at any position, including the last segment of the last
					// row.
					if (IsDx && fluid.IsLiquid)
					{
						result.IsPartial = true;
						break;
					}
				}
				result.Circuit.Add(pass);
				var drybulb = dryBulbAccumulatedRow / SegmentCountPass;
				var wetbulb = wetBulbAccumulatedRow / SegmentCountPass;
				if (result.CapacityLatent_btuHOUR == 0)
				{
					result.AirLeaving = airStream = new AirStreamPoint(AirStreamPointFlowInput.MassFlow, AirEntering.MassFlow_lbmHOUR, PsychrometricInputs.DryBulbWetBulb, drybulb, wetbulb, AirEntering.Altitude_ft);
				}
				else
				{
					result.AirLeaving = airStream = new AirStreamPoint(AirStreamPointFlowInput.VolumetricFlow, AirEntering.Airflow_ACFM, PsychrometricInputs.DryBulbWetBulb, drybulb, wetbulb, AirEntering.Altitude_ft);
				}
				if (result.IsPartial)
				{
					break;
				}
			}
			result.FluidEntering = fluid;
			return result;
		}

		// travel parallel flow: air+ fluid+
		private FinAndTubeCoilCircuitSolverResult RunParallelFlowCircuit()
		{
			// Both streams start at their real entering states, and the fluid flow is per tube as
			// in the counter-flow runs.
			var segmentFlowRate = FluidEntering.FlowRateMass_lbmHOUR / TubesHigh;
			var result = new FinAndTubeCoilCircuitSolverResult(Passes, AirEntering, FluidEntering, segmentFlowRate, CircuitId, SystemId, Properties.CircuitPattern, HeatExchangerFlowType.ParallelFlow);
			var airStream = AirEntering;

			AirStreamPoint airSegment;
			FinAndTubeCoilCircuitPass pass;
			FinAndTubeCoilSegment_Edt segment;
			var fluidSegment = new FluidStreamPoint(FluidStreamFlowInput.MassFlow, segmentFlowRate, FluidEntering.Type, FluidStateInputs.PressureEnthalpy, FluidEntering.Pressure_psia, FluidEntering.Enthalpy_btuLBM);
			double dryBulbAccumulatedRow;
			double wetBulbAccumulatedRow;
			var segmentLength_in = LengthSinglePass_in / SegmentCountPass;
			for (var row = 0; row < Passes; row++)
			{
				pass = new FinAndTubeCoilCircuitPass(airStream, 4);
				dryBulbAccumulatedRow = 0.0;
				wetBulbAccumulatedRow = 0.0;
				for (var segNum = 0; segNum < SegmentCountPass; segNum++)
				{
					result.SegmentCountTotal++;
					// From the second row on, each segment takes the leaving air of the same-index
					// segment in the previous row, with no mirroring, and always rebuilt from
					// volumetric flow.
					if (result.Circuit.Count > 0)
					{
						airSegment = result.Circuit[row - 1].Segments[segNum].AirLeaving;
						airStream = new AirStreamPoint(AirStreamPointFlowInput.VolumetricFlow, AirEntering.Airflow_ACFM, PsychrometricInputs.DryBulbWetBulb, airSegment.DryBulb_F, airSegment.WetBulb_F, airSegment.Altitude_ft);
					}
					segment = new FinAndTubeCoilSegment_Edt(Properties, airStream, fluidSegment, IsCondensing, TubesHigh, segmentLength_in, row, segNum)
					{
						HeatTransferCoefficientCorrelationFin = HeatTransferCoefficientCorrelationFin,
						HeatTransferCoefficientCorrectionFluidTwoPhase = HeatTransferCoefficientCorrectionFluidTwoPhase,
						HeatTransferCoefficientCorrectionFluidLiquid = HeatTransferCoefficientCorrectionFluidLiquid,
						HeatTransferCoefficientCorrectionFluidVapor = HeatTransferCoefficientCorrectionFluidVapor,
						HeatTransferCoefficientCorrectionAirSideDry = HeatTransferCoefficientCorrectionAirSideDry,
						HeatTransferCoefficientCorrectionAirSideWet = HeatTransferCoefficientCorrectionAirSideWet,
						FinEfficiencyCorrectionDry = FinEfficiencyCorrectionDry,
						FinEfficiencyCorrectionWet = FinEfficiencyCorrectionWet,
						CapacityCorrection = CapacityCorrection,
						FluidToAirSideHeatTransferEfficiency = FluidToAirSideHeatTransferEfficiency,
						ThermalResistanceCorrection = ThermalResistanceCorrection
					};
					segment.CalculateParallelFlow();
					pass.CapacityTotal_btuHOUR += segment.CapacityTotal_btuHOUR;
					pass.CapacitySensible_btuHOUR += segment.CapacitySensible_btuHOUR;
					pass.CapacityLatent_btuHOUR += segment.CapacityLatent_btuHOUR;

					result.CapacityTotal_btuHOUR += segment.CapacityTotal_btuHOUR;
					result.CapacitySensible_btuHOUR += segment.CapacitySensible_btuHOUR;
					result.CapacityLatent_btuHOUR += segment.CapacityLatent_btuHOUR;

					pass.Add(segment);
					// FluidLeaving tracks the latest segment, so after the loops it is the fluid
					// leaving the whole circuit.
					result.FluidLeaving = segment.FluidLeaving;
					fluidSegment = segment.FluidLeaving;
					dryBulbAccumulatedRow += segment.AirLeaving.DryBulb_F;
					wetBulbAccumulatedRow += segment.AirLeaving.WetBulb_F;
				}
				result.Circuit.Add(pass);
				var drybulb = dryBulbAccumulatedRow / SegmentCountPass;
				var wetbulb = wetBulbAccumulatedRow / SegmentCountPass;
				// While no latent capacity has accumulated, the row air keeps the entering
				// humidity ratio, so moisture content stays unchanged through dry rows.
				if (result.CapacityLatent_btuHOUR == 0)
				{
					result.AirLeaving = airStream = new AirStreamPoint(AirStreamPointFlowInput.MassFlow, AirEntering.MassFlow_lbmHOUR, PsychrometricInputs.DryBulbHumidityRatio, drybulb, AirEntering.HumidityRatio_lbmLBM, AirEntering.Altitude_ft);
				}
				else
				{
					result.AirLeaving = airStream = new AirStreamPoint(AirStreamPointFlowInput.VolumetricFlow, AirEntering.Airflow_ACFM, PsychrometricInputs.DryBulbWetBulb, drybulb, wetbulb, AirEntering.Altitude_ft);
				}
			}
			return result;
		}

		/// <summary>
		/// Searches for a segment length that takes fluid at the real entering enthalpy to the
		/// enthalpy at which the result's last segment left. The search starts from that segment's
		/// row-entering air and its per-tube flow, and tries up to 16 lengths.
		/// </summary>
		internal FinAndTubeCoilSegment FindLastPartialSegment(FinAndTubeCoilCircuitSolverResult result)
		{
			var lastRow = result.Circuit.Last();
			var lastSegment = lastRow.Segments.Last();
			var fluid = new FluidStreamPoint(FluidStreamFlowInput.MassFlow, lastSegment.FluidEntering.FlowRateMass_lbmHOUR, FluidEntering.Type, FluidStateInputs.PressureEnthalpy, FluidEntering.Pressure_psia, FluidEntering.Enthalpy_btuLBM);
			var airSegment = lastSegment.AirRowEntering;
			// Sixteen tries, each step one sixteenth of a normal segment; a private SolverManager
			// keeps these points apart from the main solve.
			var iterations = 16;
			var subManager = new SolverManager(16);
			var results = new List<FinAndTubeCoilSegmentSearchResult>(iterations);

			double enthalpyDelta_btuLBM;
			var enthalpyTarget = lastSegment.FluidLeaving.Enthalpy_btuLBM;
			var lengthSegemnt = LengthSinglePass_in / SegmentCountPass / iterations;
			// Lengths start at one step and grow by one step for the first five tries. With 2 in
			// segments the tries are 0.125, 0.25, 0.375, 0.5 and 0.625 in, and secant guesses
			// follow.
			var length = lengthSegemnt;
			for (var i = 0; i < iterations; i++)
			{
				var segment = new FinAndTubeCoilSegment_Edt(Properties, airSegment, fluid, IsCondensing, TubesHigh, length, 0, 0)
				{
					HeatTransferCoefficientCorrectionFluidTwoPhase = HeatTransferCoefficientCorrectionFluidTwoPhase,
					HeatTransferCoefficientCorrectionFluidLiquid = HeatTransferCoefficientCorrectionFluidLiquid,
					HeatTransferCoefficientCorrectionFluidVapor = HeatTransferCoefficientCorrectionFluidVapor,
					HeatTransferCoefficientCorrectionAirSideDry = HeatTransferCoefficientCorrectionAirSideDry,
					HeatTransferCoefficientCorrectionAirSideWet = HeatTransferCoefficientCorrectionAirSideWet,
					FinEfficiencyCorrectionDry = FinEfficiencyCorrectionDry,
					FinEfficiencyCorrectionWet = FinEfficiencyCorrectionWet
				};
				segment.CalculateParallelFlow();
				enthalpyDelta_btuLBM = enthalpyTarget - segment.FluidLeaving.Enthalpy_btuLBM;
				// A match within 0.25 Btu/lbm ends the search at once with that segment.
				if (Math.Abs(enthalpyDelta_btuLBM) < 0.25)
				{
					return segment;
				}
				results.Add(new FinAndTubeCoilSegmentSearchResult(enthalpyDelta_btuLBM, segment));
				// Each point pairs length (X) with leaving enthalpy (Y), and the secant guess
				// targets the required enthalpy directly.
				subManager.DataPoints.Add(new DataPoint(length, segment.FluidLeaving.Enthalpy_btuLBM));
				if (subManager.DataPoints.Count < 5)
				{
					length += lengthSegemnt;
				}
				else
				{
					length = subManager.GetNextGuess(SolverMethod.SecantDefaultFirst, enthalpyTarget);
				}
			}
			results.Sort();

			// Without an early match, the tried segment with the smallest absolute mismatch is
			// returned.
			var bestResult = FindBestResult(results).Segment;
			return bestResult;
		}

		private void AddLastPartialSegment(FinAndTubeCoilCircuitSolverResult result)
		{
			// The segment is found from CurrentBestResult, while its absolute capacities are added
			// to the last row and the totals of the result passed in.
			result.LastPartialSegment = LastPartialSegment = FindLastPartialSegment(CurrentBestResult);
			var row = result.Circuit.Last();
			row.CapacityTotal_btuHOUR += Math.Abs(LastPartialSegment.CapacityTotal_btuHOUR);
			row.CapacitySensible_btuHOUR += Math.Abs(LastPartialSegment.CapacitySensible_btuHOUR);
			row.CapacityLatent_btuHOUR += Math.Abs(LastPartialSegment.CapacityLatent_btuHOUR);
			result.CapacityTotal_btuHOUR += Math.Abs(LastPartialSegment.CapacityTotal_btuHOUR);
			result.CapacitySensible_btuHOUR += Math.Abs(LastPartialSegment.CapacitySensible_btuHOUR);
			result.CapacityLatent_btuHOUR += Math.Abs(LastPartialSegment.CapacityLatent_btuHOUR);

			// Leaving air is recomputed from the last row's existing segments divided by
			// SegmentCountPass; the found segment is stored separately and not added to that list.
			var dryBulbAccumulatedRow = 0.0;
			var wetBulbAccumulatedRow = 0.0;
			foreach (var segment in row.Segments)
			{
				dryBulbAccumulatedRow += segment.AirLeaving.DryBulb_F;
				wetBulbAccumulatedRow += segment.AirLeaving.WetBulb_F;
			}
			var drybulb = dryBulbAccumulatedRow / SegmentCountPass;
			var wetbulb = wetBulbAccumulatedRow / SegmentCountPass;
			result.AirLeaving = new AirStreamPoint(AirStreamPointFlowInput.VolumetricFlow, AirEntering.Airflow_ACFM, PsychrometricInputs.DryBulbWetBulb, drybulb, wetbulb, AirEntering.Altitude_ft);
		}

		public override string ToString() => $"Count={Results.Count}, {Properties}";

		/// <summary>
		/// Half-step update shared by the chilled-water iteration: 40 with a delta of -3 gives
		/// 38.5.
		/// </summary>
		internal static double NextEnthalpyGuess(double enthalpy_btuLBM, double delta_btuLBM)
		{
			return enthalpy_btuLBM + (delta_btuLBM / 2.0);
		}
	}
}
