/*
 * Evaluates a fixed-speed vapor-injection compressor from coefficient curve fits, giving injection
 * pressure, suction and injection mass flows, input power, discharge temperature and indoor and
 * outdoor capacities. CalculatePerformance in the base class calls the instance overrides in a
 * fixed order: injection pressure, suction flow, injection flow, discharge temperature, power,
 * outdoor capacity, indoor capacity. Each override reads the properties stored by the steps before
 * it. The static methods can also run alone; any nullable argument left null is recomputed from
 * the saturation pressures and the coefficient group. Air-side inputs come from
 * UpdateOperatingConditions and stay NaN until it runs.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Fluid;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance
{
	/// <summary>Represents a compressor with vapor injection.</summary>
	internal class CompressorVaporInjectionMode_TwoStep : CompressorVaporInjectionMode
	{
		#region Members

		/// <summary>
		/// Because this is false, CalculatePerformance skips its speed block, so
		/// CompressorSpeed_RPS and MaxCompressorSpeed_RPS keep the 0 set by the constructor.
		/// </summary>
		internal override bool IsVariableSpeed { get => false; }

		#endregion Members

		#region Constructors

		/// <summary>
		/// Initialize a new Compressor object.
		/// </summary>
		/// <param name="data">The data object containing the settings to pull.</param>
		/// <param name="config">The performance configuration.</param>
		internal CompressorVaporInjectionMode_TwoStep(CompressorInjection data, PerformanceConfiguration config) : base(data, config)
		{

		}
		#endregion

		#region Methods

		internal override double CalculatePressureInjection_psia()
		{
			return CalculatePressureInjection_psia(PressureSaturatedSuction_psia, PressureSaturatedDischarge_psia, CoefficientSets);
		}

		internal override double CalculateMassFlowSuction_lbmHOUR()
		{
			// Passing the stored injection pressure stops the static from refitting it, so this
			// must run after CalculatePressureInjection_psia has stored its result.
			return CalculateMassFlowSuction_lbmHOUR(PressureSaturatedSuction_psia, PressureSaturatedDischarge_psia, CoefficientSets, DensitySuction_lbmFT3, pressureInjection_psia: PressureInjection_psia);
		}

		internal override double CalculateMassFlowInjection_lbmHOUR()
		{
			// By this point CalculatePerformance has already multiplied MassFlowSuction_lbmHOUR by
			// MassFlowSuctionCorrection, so the injection flow scales with the corrected suction
			// flow.
			return CalculateMassFlowInjection_lbmHOUR(PressureSaturatedSuction_psia, PressureSaturatedDischarge_psia, CoefficientSets, DensitySuction_lbmFT3, mdotSuction_lbmHOUR: MassFlowSuction_lbmHOUR, pressureInjection_psia: PressureInjection_psia);
		}

		/// <summary>
		/// Not called by CalculatePerformance, which sums its own flows. The injection part here
		/// does not get MassFlowInjectionCorrection.
		/// </summary>
		internal override double CalculateMassFlowTotal_lbmHOUR()
		{
			// The total is the stored suction flow plus the injection flow derived from the
			// stored suction flow and injection pressure.
			return MassFlowSuction_lbmHOUR + CalculateMassFlowInjection_lbmHOUR();
		}

		internal override double CalculateDischargeTemperature_F()
		{
			// Uses the entering refrigerant temperature rather than the saturated suction
			// temperature. InjectionState only picks the fallback entropy offset.
			return CalculateDischargeTemperature_F(PressureSaturatedSuction_psia, PressureSaturatedDischarge_psia, CoefficientSets, ((FluidPoint)Entering.RefrigerationStreamPointNew).Temperature_F, PressureInjection_psia, RefrigerantNew, InjectionState);
		}

		internal override double CalculateInputPower_W()
		{
			return CalculateInputPower_W(PressureSaturatedSuction_psia, PressureSaturatedDischarge_psia, CoefficientSets, pressureInjection_psia: PressureInjection_psia);
		}

		internal override double CalculateIndoorRefrigerantCapacity_btuHOUR()
		{
			// Takes the total flow with both corrections applied. Supply airflow and mixed-air
			// temperature come from UpdateOperatingConditions.
			return CalculateIndoorRefrigerantCapacity_btuHOUR(PressureSaturatedSuction_psia, PressureSaturatedDischarge_psia, CoefficientSets, SaturatedSuctionTemp_F, SaturatedDischargeTemp_F, SupplyAir_SCFM, MixedAirDryBulb_F, DensitySuction_lbmFT3, mdotTotal_lbmHOUR: MassFlow_lbmHOUR);
		}
		internal override double CalculateOutdoorRefrigerantCapacity_btuHOUR()
		{
			// Unlike indoor capacity, this uses only the corrected suction flow, not the total.
			return CalculateOutdoorRefrigerantCapacity_btuHOUR(PressureSaturatedSuction_psia, PressureSaturatedDischarge_psia, CoefficientSets, AmbientDryBulb_F, AmbientWetBulb_F, Condenser_CFM, DensitySuction_lbmFT3, mdotSuction_lbmHOUR: MassFlowSuction_lbmHOUR);
		}
		#endregion Methods

		#region Statics

		/// <summary>
		/// PINJ = c0 + c1·(Pdis/Psuc)^c2 + c3·Pavg^c4. For example, with c = [10, 20, 0.5, 0.1, 1],
		/// Psuc = 100 and Pdis = 400, this gives 10 + 20·2 + 0.1·250 = 75. The list needs at least
		/// five entries.
		/// </summary>
		internal static double CalculatePressureInjection_psia(double pressureSaturatedSuction_psia, double pressureSaturatedDischarge_psia, CoefficientGroupInjection group)
		{
			List<double> pressureInjectionCoeffs = group.PressureInjection_psia;
			// The arithmetic mean of the suction and discharge saturation pressures.
			double pressureAverage_psia = (pressureSaturatedSuction_psia + pressureSaturatedDischarge_psia) / 2;
			double coefficient1 = pressureInjectionCoeffs[0];
			double coefficient2 = pressureInjectionCoeffs[1];
			// Index 2 holds an exponent that sits between the multipliers. The suction-flow, power
			// and discharge-temperature lists use the same layout.
			double constant = pressureInjectionCoeffs[2];
			double coefficient3 = pressureInjectionCoeffs[3];
			double coefficient4 = pressureInjectionCoeffs[4];

			double PINJ_psia = coefficient1
				+ coefficient2 * Math.Pow(pressureSaturatedDischarge_psia / pressureSaturatedSuction_psia, constant)
				+ coefficient3 * Math.Pow(pressureAverage_psia, coefficient4);

			return PINJ_psia;
		}

		/// <summary>
		/// ṁsuc = (c0 + c1·(Pdis/Psuc)^c2 + c3·(Pinj/Psuc)^c2)·ρ, with one exponent shared by both
		/// ratios. For example, with c = [1, 2, 1, 3], pressures 100/300/150 and ρ = 2, this gives
		/// (1 + 6 + 4.5)·2 = 23.
		/// </summary>
		internal static double CalculateMassFlowSuction_lbmHOUR(double pressureSaturatedSuction_psia, double pressureSaturatedDischarge_psia, CoefficientGroupInjection group, double densitySuction_lbmFT3, double? pressureInjection_psia = null)
		{
			List<double> massRateSuctionCoeffs = group.MassFlowSuction_lbmHOUR;
			if (pressureInjection_psia == null)
			{
				// A null argument falls back to the curve-fit injection pressure.
				pressureInjection_psia = CalculatePressureInjection_psia(pressureSaturatedSuction_psia, pressureSaturatedDischarge_psia, group);
			}

			double coefficient1 = massRateSuctionCoeffs[0];
			double coefficient2 = massRateSuctionCoeffs[1];
			double constant = massRateSuctionCoeffs[2];
			double coefficient4 = massRateSuctionCoeffs[3];

			double term1 = coefficient1;
			double term2 = coefficient2 * Math.Pow(pressureSaturatedDischarge_psia / pressureSaturatedSuction_psia, constant);
			double term3 = coefficient4 * Math.Pow((double)pressureInjection_psia / pressureSaturatedSuction_psia, constant);

			// Scale the result by the suction refrigerant density to
			// obtain the mass flow rate.
			double mdotSuction_lbmHOUR = (term1 + term2 + term3) * densitySuction_lbmFT3;

			return mdotSuction_lbmHOUR;
		}

		/// <summary>
		/// ṁinj = (c0 + c1·Pinj/Psuc)·ṁsuc. For example, with c = [0.1, 0.2], Pinj/Psuc = 1.5 and
		/// ṁsuc = 1000, this gives 0.4·1000 = 400.
		/// </summary>
		internal static double CalculateMassFlowInjection_lbmHOUR(double pressureSaturatedSuction_psia, double pressureSaturatedDischarge_psia, CoefficientGroupInjection group, double densitySuction_lbmFT3, double? mdotSuction_lbmHOUR = null, double? pressureInjection_psia = null)
		{
			if (mdotSuction_lbmHOUR == null)
			{
				// The fallback suction flow is computed without the supplied injection pressure,
				// so it uses the curve-fit value for Pinj.
				mdotSuction_lbmHOUR = CalculateMassFlowSuction_lbmHOUR(pressureSaturatedSuction_psia, pressureSaturatedDischarge_psia, group, densitySuction_lbmFT3);
			}
			if (pressureInjection_psia == null)
			{
				pressureInjection_psia = CalculatePressureInjection_psia(pressureSaturatedSuction_psia, pressureSaturatedDischarge_psia, group);
			}

			List<double> massRateInjectionCoeffs = group.MassFlowInjection_lbmHOUR;
			double coefficient1 = massRateInjectionCoeffs[0];
			double coefficient2 = massRateInjectionCoeffs[1];

			double term1 = coefficient1;
			double term2 = coefficient2 * (double)pressureInjection_psia / pressureSaturatedSuction_psia;

			double mInj = (term1 + term2) * (double)mdotSuction_lbmHOUR;

			return mInj;
		}

		/// <summary>
		/// Both calls run without corrections, and the injection call recomputes the suction flow
		/// and injection pressure internally.
		/// </summary>
		internal static double CalculateMassFlowTotal_lbmHOUR(double pressureSaturatedSuction_psia, double pressureSaturatedDischarge_psia, CoefficientGroupInjection group, double suctionDensity_lbmFT3)
		{
			// Compute the suction mass flow rate
			double mdotSuction_lbmHOUR = CalculateMassFlowSuction_lbmHOUR(pressureSaturatedSuction_psia, pressureSaturatedDischarge_psia, group, suctionDensity_lbmFT3);

			// Compute the injection mass flow rate
			double massFlowInj = CalculateMassFlowInjection_lbmHOUR(pressureSaturatedSuction_psia, pressureSaturatedDischarge_psia, group, suctionDensity_lbmFT3);

			// Sum up for the total mass flow rate
			double mdotTotal_lbmHOUR = mdotSuction_lbmHOUR + massFlowInj;

			return mdotTotal_lbmHOUR;
		}

		/// <summary>
		/// Power = c0 + c1·(Pdis/Psuc)^c2 + c3·(Pinj/Psuc)^c2 + c4·Pavg^c2, so all three powered
		/// terms share the index-2 exponent.
		/// </summary>
		internal static double CalculateInputPower_W(double pressureSaturatedSuction_psia, double pressureSaturatedDischarge_psia, CoefficientGroupInjection group, double? pressureInjection_psia = null)
		{

			List<double> powerCoeffs = group.Power_W;

			if (pressureInjection_psia == null)
			{
				pressureInjection_psia = CalculatePressureInjection_psia(pressureSaturatedSuction_psia, pressureSaturatedDischarge_psia, group);
			}

			double pressureAverage_psia = (pressureSaturatedSuction_psia + pressureSaturatedDischarge_psia) / 2;

			double coefficient1 = powerCoeffs[0];
			double coefficient2 = powerCoeffs[1];
			double constant = powerCoeffs[2];
			double coefficient4 = powerCoeffs[3];
			double coefficient5 = powerCoeffs[4];

			double term1 = coefficient1;
			double term2 = coefficient2 * Math.Pow(pressureSaturatedDischarge_psia / pressureSaturatedSuction_psia, constant);
			double term3 = coefficient4 * Math.Pow((double)pressureInjection_psia / pressureSaturatedSuction_psia, constant);
			double term4 = coefficient5 * Math.Pow(pressureAverage_psia, constant);

			double power_W = term1 + term2 + term3 + term4;

			return power_W;
		}

		/// <summary>
		/// First estimates the temperature in Rankine as c0 + Tsuc·(c1·(Pdis/Psuc)^c2 +
		/// c3·(Pinj/Psuc)^c2) and converts it to °F. It then bounds the discharge entropy relative
		/// to the suction state and re-solves the temperature if needed.
		/// </summary>
		internal static double CalculateDischargeTemperature_F(double pressureSaturatedSuction_psia, double pressureSaturatedDischarge_psia, CoefficientGroupInjection group, double suctionTemperature_F, double? pressureInjection_psia, FluidType type, CompressorInjectionState state)
		{
			List<double> dischargeTemperatureCoeffs = group.TemperatureDischarge_F;

			double suctionTemperature_R = UnitConversions.Convert_FtoR(suctionTemperature_F);

			// Simplify the equation calculations
			double coefficient1 = dischargeTemperatureCoeffs[0];
			double coefficient2 = dischargeTemperatureCoeffs[1];
			double constant = dischargeTemperatureCoeffs[2];
			double coefficient3 = dischargeTemperatureCoeffs[3];

			double pressureRatioDischarge = Math.Pow(pressureSaturatedDischarge_psia / pressureSaturatedSuction_psia, constant);
			// pressureInjection_psia has no fallback here, so a null value makes this cast throw.
			double pressureRatioInjection = Math.Pow((double)pressureInjection_psia / pressureSaturatedSuction_psia, constant);

			double temperatureRatio = (coefficient2 * pressureRatioDischarge) + (coefficient3 * pressureRatioInjection);

			// Finally, compute the ideal discharge temperature
			double DTDIS_F = UnitConversions.Convert_RtoF(coefficient1 + suctionTemperature_R * temperatureRatio);
			FluidPoint suction = new FluidPoint(type, FluidStateInputs.PT, pressureSaturatedSuction_psia, suctionTemperature_F);
			FluidPoint discharge;

			try
			{
				discharge = new FluidPoint(type, FluidStateInputs.PT, pressureSaturatedDischarge_psia, DTDIS_F);
			}
			catch
			{
				// If the property lookup fails at the estimated temperature, the discharge state
				// is taken at discharge pressure with entropy just below suction: 0.006 lower in
				// the FULL state, otherwise 0.002.
				double offset = state == CompressorInjectionState.FULL ? -.006 : -.002;
				discharge = new FluidPoint(type, FluidStateInputs.PS, pressureSaturatedDischarge_psia, suction.Entropy_btuLBMR + offset);
			}

			double entropyDiff = discharge.Entropy_btuLBMR - suction.Entropy_btuLBMR;
			double entropyInterp = double.NaN;

			// This keeps the entropy change within [-0.01, +0.3] of suction. For example, with
			// suction s = 0.45 and discharge s = 0.42, max(0.42, 0.44) gives 0.44, and the
			// temperature is re-solved there. A discharge s of 0.47 stays as it is.
			if (entropyDiff < 0)
			{
				entropyInterp = Math.Max(discharge.Entropy_btuLBMR, suction.Entropy_btuLBMR - .01);
			}
			else if (entropyDiff > 0)
			{
				entropyInterp = Math.Min(discharge.Entropy_btuLBMR, suction.Entropy_btuLBMR + .3);
			}
			else if (Mathematics.IsClose(0, entropyDiff))
			{
				entropyInterp = discharge.Entropy_btuLBMR;
				DTDIS_F = discharge.Temperature_F;
			}

			// If no branch set entropyInterp, the Rankine estimate is returned unchanged. When the
			// bound equals the discharge entropy, the state is not rebuilt.
			if (!double.IsNaN(entropyInterp))
			{
				if (!Mathematics.IsClose(entropyInterp, discharge.Entropy_btuLBMR))
				{
					discharge = new FluidPoint(type, FluidStateInputs.PS, pressureSaturatedDischarge_psia, entropyInterp);
					DTDIS_F = discharge.Temperature_F;
				}
			}

			return DTDIS_F;
		}

		/// <summary>
		/// Q = c0 + c1·ṁtot + c2·Tss + c3·Tsd + c4·SCFM^c5 + c6·TMA^c5, with the exponent at index
		/// 5 shared by both power terms. For example, with c = [0, 1, 0, 0, 0, 1, 0] and ṁtot =
		/// 500, this gives 500.
		/// </summary>
		internal static double CalculateIndoorRefrigerantCapacity_btuHOUR(double pressureSaturatedSuction_psia, double pressureSaturatedDischarge_psia, CoefficientGroupInjection group, double temperatureSaturatedSuction_F, double temperatureSaturatedDischarge_F, double supply_SCFM, double mixedDryBulb_F, double densitySuction_lbmFT3, double? mdotTotal_lbmHOUR = null)
		{
			List<double> capacityCoeffs = group.CapacityIndoor_btuHOUR;
			if (mdotTotal_lbmHOUR == null)
			{
				// Without a supplied total, the uncorrected fitted total is used.
				mdotTotal_lbmHOUR = CalculateMassFlowTotal_lbmHOUR(pressureSaturatedSuction_psia, pressureSaturatedDischarge_psia, group, densitySuction_lbmFT3);
			}

			// Simplify the equation calculations
			double coefficient1 = capacityCoeffs[0];
			double coefficient2 = capacityCoeffs[1];
			double coefficient3 = capacityCoeffs[2];
			double coefficient4 = capacityCoeffs[3];
			double coefficient5 = capacityCoeffs[4];
			double coefficient6 = capacityCoeffs[5];
			double coefficient7 = capacityCoeffs[6];

			double term1 = coefficient1;
			double term2 = coefficient2 * (double)mdotTotal_lbmHOUR;
			double term3 = coefficient3 * temperatureSaturatedSuction_F;
			double term4 = coefficient4 * temperatureSaturatedDischarge_F;
			double term5 = coefficient5 * Math.Pow(supply_SCFM, coefficient6);
			double term6 = coefficient7 * Math.Pow(mixedDryBulb_F, coefficient6);

			return term1 + term2 + term3 + term4 + term5 + term6;

		}

		/// <summary>
		/// Q = c0 + c1·ṁsuc + c2·DB + c3·WB + c4·CFM^c5, which needs six coefficients; a null flow
		/// falls back to the uncorrected fitted suction flow.
		/// </summary>
		internal static double CalculateOutdoorRefrigerantCapacity_btuHOUR(double pressureSaturatedSuction_psia, double pressureSaturatedDischarge_psia, CoefficientGroupInjection group, double ambientTemperatureDB_F, double ambientTemperatureWB_F, double condenser_ACFM, double densitySuction_lbmFT3, double? mdotSuction_lbmHOUR = null)
		{
			List<double> capacityCoeffs = group.CapacityOutdoor_btuHOUR;
			if (mdotSuction_lbmHOUR == null)
			{
				mdotSuction_lbmHOUR = CalculateMassFlowSuction_lbmHOUR(pressureSaturatedSuction_psia, pressureSaturatedDischarge_psia, group, densitySuction_lbmFT3);
			}

			double coefficient1 = capacityCoeffs[0];
			double coefficient2 = capacityCoeffs[1];
			double coefficient3 = capacityCoeffs[2];
			double coefficient4 = capacityCoeffs[3];
			double coefficient5 = capacityCoeffs[4];
			double coefficient6 = capacityCoeffs[5];

			double term1 = coefficient1;
			double term2 = coefficient2 * (double)mdotSuction_lbmHOUR;
			double term3 = coefficient3 * ambientTemperatureDB_F;
			double term4 = coefficient4 * ambientTemperatureWB_F;
			double term5 = coefficient5 * Math.Pow(condenser_ACFM, coefficient6);

			return term1 + term2 + term3 + term4 + term5;

		}
		#endregion Statics
	}
}
