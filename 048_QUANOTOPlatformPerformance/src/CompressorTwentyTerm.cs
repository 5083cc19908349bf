/*
 * Models a compressor whose capacity, input power and refrigerant mass flow come from twenty-term
 * cubic polynomials in saturated suction temperature, saturated discharge temperature and a
 * modulation value. The constructor copies each coefficient set from a definition into a fixed
 * 20-element list. CalculatePerformance checks the operating mode and then runs
 * CalculatePerformanceComponentOn, which builds the inlet point, evaluates the polynomials at
 * ModulationValueOperatingInternalLimit, corrects mass flow, and finishes with the outlet point
 * and compression ratio. The derived injection class runs that same base calculation first, then
 * adds injection mass flow, saturated injection temperature and the pressure derived from it.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace QUANOTO.Platform.Performance

{
	//Variable speed, 20 term
	internal class CompressorTwentyTerm : Compressor
	{
		/// <summary>
		/// Each list holds exactly 20 entries, ordered to match the terms in
		/// CalculateTwentyTermCoefficientProperty. C0–C9 and P0–P9 are copied directly. Every other
		/// entry, including all amperage and mass-flow entries, becomes 0 when absent, so a missing
		/// term simply drops out of the sum.
		/// </summary>
		internal readonly List<double> CoefficientsCapacity_btuHOUR;
		internal readonly List<double> CoefficientsPower_W;
		internal readonly List<double> CoefficientsMassFlow_lbmHOUR;
		internal readonly List<double> CoefficientsAmperage_A;

		/// <summary>
		/// True only for the TwentyTermVariableSpeed type; ToString uses it to choose speed units
		/// or Hz.
		/// </summary>
		internal override bool IsVariableSpeed => Type is CompressorType.TwentyTermVariableSpeed;
		/// <summary>
		/// Sets single-stage, modulating, always-on defaults with every modulation bound at 1.0;
		/// the data constructor chains here and then overwrites the modulation values.
		/// </summary>
		protected CompressorTwentyTerm(PerformanceConfiguration config) : base(config)
		{
			IsStaged = false;
			StageNumberMaximum = 1;
			StageNumberMinimum = 1;
			StageNumberOperating = 1;
			IsModulating = true;
			ModulationValueInitial = 1.0;
			ModulationValueMaximum = 1.0;
			ModulationValueMinimum = 1.0;
			IsOn = true;
		}

		internal CompressorTwentyTerm(CompressorDefinition data, PerformanceConfiguration config) : this(config)
		{
			LoadCommonProperties(data);
			IsStaged = false;
			IsModulating = true;
			// Both modulation bounds are required and a missing one throws, naming the model. The
			// current ModulationValue is optional.
			if (data.ModulationValueMaximum == null || data.ModulationValueMinimum == null)
			{
				throw new DataNullException($"Missing modulating values for modulating compressor '{data.ErrorModel}'");
			}
			ModulationValueInitial = data.ModulationValueMaximum.Value;
			ModulationValueMaximum = data.ModulationValueMaximum.Value;
			ModulationValueMinimum = data.ModulationValueMinimum.Value;
			// With no ModulationValue supplied, the compressor starts at its maximum modulation.
			SetModulationValue(data.ModulationValue ?? ModulationValueMaximum);
			// Performance coefficients
			// Preallocate array, and use span for fast initialization
			{
				const int count = 20;
				List<double> arrayBuffer = new(count);
				// SetCount grows the list to 20 zeroed items so that AsSpan exposes a writable
				// 20-element backing array. Without it the span would be empty and the indexed
				// writes would throw.
				CollectionsMarshal.SetCount(arrayBuffer, count);
				Span<double> span = CollectionsMarshal.AsSpan(arrayBuffer);
				span[00] = data.C0;
				span[01] = data.C1;
				span[02] = data.C2;
				span[03] = data.C3;
				span[04] = data.C4;
				span[05] = data.C5;
				span[06] = data.C6;
				span[07] = data.C7;
				span[08] = data.C8;
				span[09] = data.C9;
				span[10] = data.C10 ?? 0;
				span[11] = data.C11 ?? 0;
				span[12] = data.C12 ?? 0;
				span[13] = data.C13 ?? 0;
				span[14] = data.C14 ?? 0;
				span[15] = data.C15 ?? 0;
				span[16] = data.C16 ?? 0;
				span[17] = data.C17 ?? 0;
				span[18] = data.C18 ?? 0;
				span[19] = data.C19 ?? 0;
				CoefficientsCapacity_btuHOUR = arrayBuffer;
			}
			{
				const int count = 20;
				List<double> arrayBuffer = new(count);
				CollectionsMarshal.SetCount(arrayBuffer, count);
				Span<double> span = CollectionsMarshal.AsSpan(arrayBuffer);
				span[00] = data.P0;
				span[01] = data.P1;
				span[02] = data.P2;
				span[03] = data.P3;
				span[04] = data.P4;
				span[05] = data.P5;
				span[06] = data.P6;
				span[07] = data.P7;
				span[08] = data.P8;
				span[09] = data.P9;
				span[10] = data.P10 ?? 0;
				span[11] = data.P11 ?? 0;
				span[12] = data.P12 ?? 0;
				span[13] = data.P13 ?? 0;
				span[14] = data.P14 ?? 0;
				span[15] = data.P15 ?? 0;
				span[16] = data.P16 ?? 0;
				span[17] = data.P17 ?? 0;
				span[18] = data.P18 ?? 0;
				span[19] = data.P19 ?? 0;
				CoefficientsPower_W = arrayBuffer;
			}
			{
				const int count = 20;
				List<double> arrayBuffer = new(count);
				CollectionsMarshal.SetCount(arrayBuffer, count);
				Span<double> span = CollectionsMarshal.AsSpan(arrayBuffer);
				span[00] = data.A0 ?? 0;
				span[01] = data.A1 ?? 0;
				span[02] = data.A2 ?? 0;
				span[03] = data.A3 ?? 0;
				span[04] = data.A4 ?? 0;
				span[05] = data.A5 ?? 0;
				span[06] = data.A6 ?? 0;
				span[07] = data.A7 ?? 0;
				span[08] = data.A8 ?? 0;
				span[09] = data.A9 ?? 0;
				span[10] = data.A10 ?? 0;
				span[11] = data.A11 ?? 0;
				span[12] = data.A12 ?? 0;
				span[13] = data.A13 ?? 0;
				span[14] = data.A14 ?? 0;
				span[15] = data.A15 ?? 0;
				span[16] = data.A16 ?? 0;
				span[17] = data.A17 ?? 0;
				span[18] = data.A18 ?? 0;
				span[19] = data.A19 ?? 0;
				CoefficientsAmperage_A = arrayBuffer;
			}
			{
				const int count = 20;
				List<double> arrayBuffer = new(count);
				CollectionsMarshal.SetCount(arrayBuffer, count);
				Span<double> span = CollectionsMarshal.AsSpan(arrayBuffer);
				span[00] = data.M0 ?? 0;
				span[01] = data.M1 ?? 0;
				span[02] = data.M2 ?? 0;
				span[03] = data.M3 ?? 0;
				span[04] = data.M4 ?? 0;
				span[05] = data.M5 ?? 0;
				span[06] = data.M6 ?? 0;
				span[07] = data.M7 ?? 0;
				span[08] = data.M8 ?? 0;
				span[09] = data.M9 ?? 0;
				span[10] = data.M10 ?? 0;
				span[11] = data.M11 ?? 0;
				span[12] = data.M12 ?? 0;
				span[13] = data.M13 ?? 0;
				span[14] = data.M14 ?? 0;
				span[15] = data.M15 ?? 0;
				span[16] = data.M16 ?? 0;
				span[17] = data.M17 ?? 0;
				span[18] = data.M18 ?? 0;
				span[19] = data.M19 ?? 0;
				CoefficientsMassFlow_lbmHOUR = arrayBuffer;
			}
			MotorData = data.MotorData;
			Envelopes = data.Envelopes;
			SetModulationFraction(1);
		}

		public override void CalculatePerformance(UnitOperationMode operatingMode)
		{
			// OperatingMode is stored before the check, so it holds the requested mode even when
			// the exception is thrown.
			OperatingMode = operatingMode;
			//check if the compressor is active in the required Mode of Operation
			if (!ActiveModesOfOperation.HasFlag(operatingMode))
				throw new Exception(Error_InactiveCompressor);
			CalculatePerformanceComponentOn();
		}

		protected virtual void CalculatePerformanceComponentOn()
		{
			// The local function reads ModulationValueOperatingInternalLimit each time it is
			// invoked, so CheckAmpLimit and the later InputPower_W assignment each see the value
			// current at their call.
			double InputPowerFunction() => CalculateTwentyTermCoefficientProperty(CoefficientsPower_W, SaturatedSuctionTemp_F, SaturatedDischargeTemp_F, ModulationValueOperatingInternalLimit);
			Entering.RefrigerationStreamPoint = CalculateInletRefrigerantPoint();
			if (UseNewFluidEngine)
			{
				Entering.RefrigerationStreamPointNew = CalculateInletRefrigerantPointNew();
			}
			// The limit is reset to the operating value on every run, before the amp check, so one
			// run's limit does not carry into the next.
			ModulationValueOperatingInternalLimit = ModulationValueOperating;
			if (IsOn)
			{
				CheckAmpLimit(InputPowerFunction);
				Capacity_btuHOUR = CalculateTwentyTermCoefficientProperty(CoefficientsCapacity_btuHOUR, SaturatedSuctionTemp_F, SaturatedDischargeTemp_F, ModulationValueOperatingInternalLimit);
				// The polynomial capacity is corrected for the difference between actual and rated
				// subcooling.
				Capacity_btuHOUR = SubcoolingAdjustment(Capacity_btuHOUR, Subcool_dF, RatedSubcool_dF);
				InputPower_W = InputPowerFunction();
				double massFlowRate = CalculateTwentyTermCoefficientProperty(CoefficientsMassFlow_lbmHOUR, SaturatedSuctionTemp_F, SaturatedDischargeTemp_F, ModulationValueOperatingInternalLimit);
				if (UseNewFluidEngine)
				{
					// The correction uses the inlet point built at the top of this method; the
					// new-engine point is cast to FluidPoint for the same call.
					massFlowRate *= CalculateMassFlowCorrection((Fluid.FluidPoint)Entering.RefrigerationStreamPointNew, RatedSuperheat_dF);
				}
				else
				{
					massFlowRate *= CalculateMassFlowCorrection(Entering.RefrigerationStreamPoint, RatedSuperheat_dF);
				}
				MassFlow_lbmHOUR = massFlowRate;
				// Displacement scales linearly with modulation. For example, nominal 10, limit 45
				// and maximum 90 give 10 × 45 / 90 = 5.
				DisplacementOperating = DisplacementNominal * ModulationValueOperatingInternalLimit / ModulationValueMaximum;
				HeatOfRejection_btuHOUR = CalculateTotalHeatOfRejection();
			}
			else
			{
				// When off, every output is zeroed, including Current_A, which the on branch does
				// not set directly.
				Capacity_btuHOUR = 0;
				InputPower_W = 0;
				Current_A = 0;
				MassFlow_lbmHOUR = 0;
				DisplacementOperating = 0;
				HeatOfRejection_btuHOUR = 0;
			}
			Leaving.RefrigerationStreamPoint = CalculateOutletRefrigerantPoint();
			// Flow rates are pushed onto the inlet point after the outlet is computed, using
			// MassFlow_lbmHOUR, which is 0 when the compressor is off.
			Entering.RefrigerationStreamPoint.UpdateFlowRates(FluidStreamFlowInputOption.SpecifiedTotalMassFlowRate, MassFlow_lbmHOUR);
			if (UseNewFluidEngine)
			{
				Leaving.RefrigerationStreamPointNew = CalculateOutletRefrigerantPointNew();
				Entering.RefrigerationStreamPointNew.UpdateFlowRates(Fluid.FluidStreamFlowInput.SpecifiedTotalMassFlowRate, MassFlow_lbmHOUR);
			}
			// The ratio always comes from the legacy stream points, even when the new fluid engine
			// is enabled.
			CompressionRatio_fraction = Leaving.RefrigerationStreamPoint.Pressure / Entering.RefrigerationStreamPoint.Pressure;
		}

		public override List<ValidationResult> RunPostComponentPerformanceValidation(FeatureStrings.FeatureString fs, DataAccess.PerformanceDAO dao)
		{
			// Post-performance validation runs only while on; an off compressor yields an empty
			// list.
			if (IsOn)
			{
				return ValidationService.PostComponentPerformanceValidateCompressor(this, dao, OperatingMode);
			}
			else
			{
				return new List<ValidationResult>();
			}
		}

		/// <summary>
		/// Evaluates a full cubic in three variables: one constant, three linear, six quadratic and
		/// ten cubic terms, 20 in all. The list must hold at least 20 entries or indexing throws.
		/// For example, with only c0 = 100, c1 = 2 and c3 = 0.5 non-zero, and sst = 40, sdt = 100,
		/// modulation = 60, the result is 100 + 80 + 30 = 210.
		/// </summary>
		internal static double CalculateTwentyTermCoefficientProperty(List<double> coefficients, double sst, double sdt, double modulationValue)
		{
			double sstSquared = Math.Pow(sst, 2);
			double sstCubed = Math.Pow(sst, 3);
			double sdtSquared = Math.Pow(sdt, 2);
			double sdtCubed = Math.Pow(sdt, 3);
			double modulationSquared = Math.Pow(modulationValue, 2);
			double modulationCubed = Math.Pow(modulationValue, 3);

			return coefficients[0]
				+ (coefficients[1] * sst)
				+ (coefficients[2] * sdt)
				+ (coefficients[3] * modulationValue)
				+ (coefficients[4] * sst * sdt)
				+ (coefficients[5] * sst * modulationValue)
				+ (coefficients[6] * sdt * modulationValue)
				+ (coefficients[7] * sstSquared)
				+ (coefficients[8] * sdtSquared)
				+ (coefficients[9] * modulationSquared)
				+ (coefficients[10] * sst * sdt * modulationValue)
				+ (coefficients[11] * sstSquared * sdt)
				+ (coefficients[12] * sstSquared * modulationValue)
				+ (coefficients[13] * sstCubed)
				+ (coefficients[14] * sst * sdtSquared)
				+ (coefficients[15] * sdtSquared * modulationValue)
				+ (coefficients[16] * sdtCubed)
				+ (coefficients[17] * sst * modulationSquared)
				+ (coefficients[18] * sdt * modulationSquared)
				+ (coefficients[19] * modulationCubed);
		}

		public override string ToString()
		{
			if (IsVariableSpeed)
				return $"{BaseString()}, {(ModulationUnits is ModulationValueUnits.RevolutionsPerMinute ? "RPM" : "RPS")}: {ModulationValueOperating:f0}";
			else
				return $"{BaseString()}, Hz: {ModulationValueOperating:f1}";
		}
	}
	/// <summary>
	/// Adds vapor-injection outputs on top of the base twenty-term model, using two more
	/// 20-coefficient polynomials evaluated at the same inputs.
	/// </summary>
	internal class CompressorTwentyTermInjectionOn : CompressorTwentyTerm
	{
		internal readonly List<double> CoefficientsMassFlowInjection_lbmHOUR;
		internal readonly List<double> CoefficientsTemp_F;

		/// <summary>
		/// Always variable speed, whatever the configured Type.
		/// </summary>
		internal override bool IsVariableSpeed => true;

		/// <summary>
		/// The injection outputs stay NaN until the first performance calculation sets them.
		/// </summary>
		internal double MassFlowInjection_lbmHOUR { get; private set; } = double.NaN;
		internal double SaturationInjectionTemperature_F { get; private set; } = double.NaN;
		internal double PressureInjection_psia { get; private set; } = double.NaN;
		internal CompressorTwentyTermInjectionOn(CompressorDefinition data, PerformanceConfiguration config) : base(data, config)
		{
			SetModulationFraction(1);
			// Entries 10–19 use .Value, so a definition missing any of them throws
			// InvalidOperationException here instead of defaulting to zero as the base
			// coefficients do.
			CompressorInjectionCoefficients x = data.InjectionCoefficients;
			{
				const int count = 20;
				List<double> arrayBuffer = new(count);
				CollectionsMarshal.SetCount(arrayBuffer, count);
				Span<double> span = CollectionsMarshal.AsSpan(arrayBuffer);
				span[00] = x.MassFlow00_lbmHOUR;
				span[01] = x.MassFlow01_lbmHOUR;
				span[02] = x.MassFlow02_lbmHOUR;
				span[03] = x.MassFlow03_lbmHOUR;
				span[04] = x.MassFlow04_lbmHOUR;
				span[05] = x.MassFlow05_lbmHOUR;
				span[06] = x.MassFlow06_lbmHOUR;
				span[07] = x.MassFlow07_lbmHOUR;
				span[08] = x.MassFlow08_lbmHOUR;
				span[09] = x.MassFlow09_lbmHOUR;
				span[10] = x.MassFlow10_lbmHOUR.Value;
				span[11] = x.MassFlow11_lbmHOUR.Value;
				span[12] = x.MassFlow12_lbmHOUR.Value;
				span[13] = x.MassFlow13_lbmHOUR.Value;
				span[14] = x.MassFlow14_lbmHOUR.Value;
				span[15] = x.MassFlow15_lbmHOUR.Value;
				span[16] = x.MassFlow16_lbmHOUR.Value;
				span[17] = x.MassFlow17_lbmHOUR.Value;
				span[18] = x.MassFlow18_lbmHOUR.Value;
				span[19] = x.MassFlow19_lbmHOUR.Value;
				CoefficientsMassFlowInjection_lbmHOUR = arrayBuffer;
			}
			{
				const int count = 20;
				List<double> arrayBuffer = new(count);
				CollectionsMarshal.SetCount(arrayBuffer, count);
				Span<double> span = CollectionsMarshal.AsSpan(arrayBuffer);
				span[00] = x.Temp00_F;
				span[01] = x.Temp01_F;
				span[02] = x.Temp02_F;
				span[03] = x.Temp03_F;
				span[04] = x.Temp04_F;
				span[05] = x.Temp05_F;
				span[06] = x.Temp06_F;
				span[07] = x.Temp07_F;
				span[08] = x.Temp08_F;
				span[09] = x.Temp09_F;
				span[10] = x.Temp10_F.Value;
				span[11] = x.Temp11_F.Value;
				span[12] = x.Temp12_F.Value;
				span[13] = x.Temp13_F.Value;
				span[14] = x.Temp14_F.Value;
				span[15] = x.Temp15_F.Value;
				span[16] = x.Temp16_F.Value;
				span[17] = x.Temp17_F.Value;
				span[18] = x.Temp18_F.Value;
				span[19] = x.Temp19_F.Value;
				CoefficientsTemp_F = arrayBuffer;
			}
		}

		public override void CalculatePerformance(UnitOperationMode operatingMode)
		{
			OperatingMode = operatingMode;
			//check if the compressor is active in the required Mode of Operation
			if (!ActiveModesOfOperation.HasFlag(operatingMode))
				throw new Exception(Error_InactiveCompressor);
			// Dispatches virtually, so the injection override below runs, and that override calls
			// the base calculation itself.
			CalculatePerformanceComponentOn();
		}

		protected override void CalculatePerformanceComponentOn()
		{
			// The base calculation runs first so that IsOn and
			// ModulationValueOperatingInternalLimit are settled before the injection polynomials
			// are evaluated.
			base.CalculatePerformanceComponentOn();
			if (IsOn)
			{
				MassFlowInjection_lbmHOUR = CalculateTwentyTermCoefficientProperty(CoefficientsMassFlowInjection_lbmHOUR, SaturatedSuctionTemp_F, SaturatedDischargeTemp_F, ModulationValueOperatingInternalLimit);
				SaturationInjectionTemperature_F = CalculateTwentyTermCoefficientProperty(CoefficientsTemp_F, SaturatedSuctionTemp_F, SaturatedDischargeTemp_F, ModulationValueOperatingInternalLimit);
				// The injection pressure is the pressure of saturated liquid (quality 0) at the
				// polynomial temperature, built on RefrigerantNew whatever the UseNewFluidEngine
				// setting.
				Fluid.FluidPoint fp = new(RefrigerantNew, Fluid.FluidStateInputs.TemperatureQuality, SaturationInjectionTemperature_F, 0);
				PressureInjection_psia = fp.Pressure_psia;
			}
			else
			{
				// An off compressor reports zero injection values instead of leaving them NaN.
				MassFlowInjection_lbmHOUR = 0;
				SaturationInjectionTemperature_F = 0;
				PressureInjection_psia = 0;
			}
		}
	}
}
