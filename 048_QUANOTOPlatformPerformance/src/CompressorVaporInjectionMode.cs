using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Fluid;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance
{
	/// <summary>Represents a compressor with vapor injection.</summary>
	internal abstract class CompressorVaporInjectionMode : Compressor
	{
		#region Members

		/// <summary>
		/// Gets the injection operational state of the compressor.
		/// </summary>
		internal CompressorInjectionState InjectionState { get; private protected set; }

		/// <summary>
		/// Gets the coefficient sets used by the compressor equations.
		/// </summary>
		internal CoefficientGroupInjection CoefficientSets { get; private protected set; }

		/// <summary>
		/// Gets the injection pressure – PINJ [psia].
		/// </summary>
		internal double PressureInjection_psia { get; private protected set; } = double.NaN;

		/// <summary>
		/// Gets the saturation temperature at injection pressure – TSINJ [°F].
		/// </summary>
		internal double TemperatureSaturationInjection_F { get; private protected set; } = double.NaN;

		#region Exit Conditions


		/// <summary>
		/// Gets the compressor suction saturation pressure – PSAT,suct [psia].
		/// </summary>
		protected double PressureSaturatedSuction_psia = double.NaN;

		/// <summary>
		/// Gets the compressor discharge saturation pressure – PSAT,dis [psia].
		/// </summary>
		protected double PressureSaturatedDischarge_psia = double.NaN;

		/// <summary>
		/// Gets the compressor discharge temperature – TDIS [F].
		/// </summary>
		internal double TemperatureDischarge_F { get; private protected set; } = double.NaN;

		/// <summary>
		/// Gets the suction refrigerant density – RHO,suct [lbm/ft^3].
		/// </summary>
		internal double DensitySuction_lbmFT3 { get; private protected set; } = double.NaN;

		/// <summary>
		/// Gets the suction refrigerant flow rate.
		/// </summary>
		internal double MassFlowSuction_lbmHOUR { get; private protected set; } = double.NaN;

		/// <summary>
		/// Gets the injection refrigerant flow rate.
		/// </summary>
		internal double MassFlowInjection_lbmHOUR { get; private protected set; } = double.NaN;

		/// <summary>
		/// Gets the suction mass flow correction to be applied during compressor staging.
		/// </summary>
		internal double MassFlowSuctionCorrection {  get; private protected set; } = 1;

		/// <summary>
		/// Gets the injection mass flow correction to be applied during compressor staging.
		/// </summary>
		internal double MassFlowInjectionCorrection { get; private protected set; } = 1;

		/// <summary>
		/// Gets the heat of rejection – Qc [btu/hour].
		/// </summary>
		internal double CapacityIndoor_btuHOUR { get; private protected set; } = double.NaN;

		/// <summary>
		/// Gets the net refrigeration effect – QO [btu/hour].
		/// </summary>
		internal double CapacityOutdoor_btuHOUR { get; private protected set; } = double.NaN;

		#endregion Exit Conditions

		#region Operating Conditions

		/// <summary>
		/// Gets the compressor speed - RPS.
		/// </summary>
		/// <remarks>Only applicable for variable speed compressors.</remarks>
		internal double CompressorSpeed_RPS { get; private protected set; } = double.NaN;

		/// <summary>
		/// Gets the maximum compressor speed - RPS.
		/// </summary>
		/// <remarks>Only applicable for variable speed compressors.</remarks>
		internal double MaxCompressorSpeed_RPS { get; private protected set; } = double.NaN;

		/// <summary>
		/// Gets the ambient dry bulb temperature, used for figuring out environmental envelope conditions
		/// </summary>
		internal double AmbientDryBulb_F { get; private protected set; } = double.NaN;

		/// <summary>
		/// Gets the ambient wet bulb temperature, used for figuring out environmental envelope conditions
		/// </summary>
		internal double AmbientWetBulb_F { get; private protected set; } = double.NaN;

		/// <summary>
		/// Gets the mixed air temperature - TMA [°F].
		/// </summary>
		internal double MixedAirDryBulb_F { get; private protected set; } = double.NaN;

		/// <summary>
		/// Gets the volumetric air flow rate through the coil - SCFM.
		/// </summary>
		internal double SupplyAir_SCFM { get; private protected set; } = double.NaN;

		/// <summary>
		/// Gets the volumetric air flow rate through the condenser - CFM.
		/// </summary>
		internal double Condenser_CFM { get; private protected set; } = double.NaN;

		#endregion Operating Conditions

		#endregion Members

		#region Constructors

		/// <summary>
		/// Initialize a new Compressor object.
		/// </summary>
		/// <param name="data">The data object containing the settings to pull.</param>
		/// <param name="config">The performance configuration.</param>
		protected CompressorVaporInjectionMode(CompressorInjection data, PerformanceConfiguration config) : base(config)
		{
			// Throws if the data's Mode string does not name a CompressorInjectionState member, so
			// a bad mode fails at construction rather than during performance.
			InjectionState = Enum.Parse<CompressorInjectionState>(data.Mode);

			Model = data.Model;
			CoefficientSets = new CoefficientGroupInjection(data);
			// Speeds start at zero and are set in CalculatePerformance only for variable speed
			// units; fixed speed units keep zero.
			CompressorSpeed_RPS = 0;
			MaxCompressorSpeed_RPS = 0;
			Subcool_dF = data.Subcool;
			Superheat_dF = data.Superheat;
			EnvelopeGroup = data.EnvelopeGroupName;
			Envelopes = data.Envelopes;
			MassFlowSuctionCorrection = data.MassFlowSuctionCorrection;
			MassFlowInjectionCorrection = data.MassFlowInjectionCorrection;
			// The base mass flow correction is held at 1 because suction and injection flows carry
			// their own corrections, applied separately before they are summed.
			MassFlowCorrection = 1;
			PowerCorrection = data.PowerCorrection;
		}
		#endregion

		#region Methods

		/// <summary>
		/// Order matters here: suction and discharge pressures and suction density must be set
		/// before the injection pressure, and the injection pressure before the flows, discharge
		/// temperature, power and capacities, since each step reads fields set by the earlier ones.
		/// </summary>
		public override void CalculatePerformance(UnitOperationMode operatingMode)
		{
			OperatingMode = operatingMode;

			if (!IsComponentActive)
			{
				throw new Exception(Error_InactiveCompressor);
			}

			// Both the legacy and the new inlet points are kept in step; the suction pressure
			// comes from the legacy point and the density from the new one.
			Entering.RefrigerationStreamPoint = CalculateInletRefrigerantPoint();
			Entering.RefrigerationStreamPointNew = CalculateInletRefrigerantPointNew();

			PressureSaturatedSuction_psia = Entering.RefrigerationStreamPoint.Pressure_psia;
			DensitySuction_lbmFT3 = ((FluidPoint)Entering.RefrigerationStreamPointNew).Density_lbmFT3;

			// Discharge saturation pressure is read from saturated vapor (quality 1.0) at the
			// saturated discharge temperature.
			var dischargeSaturationPoint = new FluidPoint(RefrigerantNew, FluidStateInputs.SVAP, SaturatedDischargeTemp_F, 1.0);
			PressureSaturatedDischarge_psia = dischargeSaturationPoint.Pressure_psia;

			if (IsVariableSpeed)
			{
				if (ModulationUnits == ModulationValueUnits.RotationalSpeed)
				{
					CompressorSpeed_RPS = ModulationValueOperating;
					MaxCompressorSpeed_RPS = ModulationValueMaximum;
				}
				else if (ModulationUnits == ModulationValueUnits.RotationalSpeed_RPM)
				{
					// Speed in RPM is converted to revolutions per second, e.g. 3600 RPM becomes
					// 60 RPS.
					CompressorSpeed_RPS = ModulationValueOperating / 60;
					MaxCompressorSpeed_RPS = ModulationValueMaximum / 60;
				}
				else
				{
					// Any other modulation unit is rejected rather than assumed, so the
					// coefficient curves never receive a speed in unknown units.
					throw new NotImplementedException("Received unknown/invalid ModulationValueUnits for Compressor.ModulationUnits");
				}
			}

			if (IsOn)
			{
				PressureInjection_psia = CalculatePressureInjection_psia();
				MassFlowSuction_lbmHOUR = CalculateMassFlowSuction_lbmHOUR();
				// The staging corrections are applied here, after the curves, so the injection
				// flow (which is derived from the suction flow) sees the corrected suction flow.
				MassFlowSuction_lbmHOUR *= MassFlowSuctionCorrection;
				MassFlowInjection_lbmHOUR = CalculateMassFlowInjection_lbmHOUR();
				MassFlowInjection_lbmHOUR *= MassFlowInjectionCorrection;
				// Total flow is suction plus injection; this total feeds the indoor capacity and
				// the leaving refrigerant state.
				MassFlow_lbmHOUR = MassFlowSuction_lbmHOUR + MassFlowInjection_lbmHOUR;
				TemperatureDischarge_F = CalculateDischargeTemperature_F();
				InputPower_W = CalculateInputPower_W();
				// Outdoor capacity is exposed as Capacity and indoor capacity as HeatOfRejection.
				Capacity_btuHOUR = CapacityOutdoor_btuHOUR = CalculateOutdoorRefrigerantCapacity_btuHOUR();
				HeatOfRejection_btuHOUR = CapacityIndoor_btuHOUR = CalculateIndoorRefrigerantCapacity_btuHOUR();

				//Mass flow valid
				if (double.IsInfinity(MassFlow_lbmHOUR) || double.IsNaN(MassFlow_lbmHOUR) || MassFlow_lbmHOUR <= 0)
				{
					throw new PlatformException($"Calculated an invalid compressor mass flow rate: {ExceptionHelper.FormatValue_lbmHOUR(MassFlow_lbmHOUR)}");
				}
				//Mass flow injection valid
				if (double.IsInfinity(MassFlowInjection_lbmHOUR) || double.IsNaN(MassFlowInjection_lbmHOUR) || MassFlowInjection_lbmHOUR <= 0)
				{
					throw new PlatformException($"Calculated an invalid compressor injection mass flow rate: {ExceptionHelper.FormatValue_lbmHOUR(MassFlowInjection_lbmHOUR)}");
				}
				//Power valid
				if (double.IsInfinity(InputPower_W) || double.IsNaN(InputPower_W) || InputPower_W <= 0)
				{
					throw new PlatformException($"Calculated an invalid compressor power: {ExceptionHelper.FormatValue_W(InputPower_W)}.");
				}
				//Injection pressure valid
				if (double.IsInfinity(PressureInjection_psia) || double.IsNaN(PressureInjection_psia) || PressureInjection_psia <= 0)
				{
					throw new PlatformException($"Calculated an invalid compressor injection pressure: {ExceptionHelper.FormatValue_psia(PressureInjection_psia)}.");
				}

				Leaving.RefrigerationStreamPoint = CalculateOutletRefrigerantPoint(TemperatureDischarge_F, MassFlow_lbmHOUR);
				// The leaving point carries the total flow while the entering point is updated to
				// suction flow only, since injected refrigerant joins between inlet and outlet.
				Entering.RefrigerationStreamPoint.UpdateFlowRates(FluidStreamFlowInputOption.MassFlow_lbmHour, MassFlowSuction_lbmHOUR);
				Leaving.RefrigerationStreamPointNew = CalculateOutletRefrigerantPointNew(TemperatureDischarge_F, MassFlow_lbmHOUR);
				Entering.RefrigerationStreamPointNew.UpdateFlowRates(FluidStreamFlowInput.MassFlow_lbmHour, MassFlowSuction_lbmHOUR);
				// Quality 0.0 at the injection pressure gives the saturation temperature there.
				FluidPoint injectionSaturationPoint = new FluidPoint(((FluidPoint)Leaving.RefrigerationStreamPointNew).Type, FluidStateInputs.TX, PressureInjection_psia, 0.0);
				TemperatureSaturationInjection_F = injectionSaturationPoint.TemperatureSaturation_F;
			}
			else
			{
				// When the compressor is off, every output is zeroed instead of left as NaN, so
				// callers can sum or display them without special cases.
				DisplacementOperating = 0;
				PressureInjection_psia = 0;
				MassFlowSuction_lbmHOUR = 0;
				MassFlowInjection_lbmHOUR = 0;
				MassFlow_lbmHOUR = 0;
				TemperatureDischarge_F = 0;
				InputPower_W = 0;
				Capacity_btuHOUR = 0;
				CapacityOutdoor_btuHOUR = 0;
				CapacityIndoor_btuHOUR = 0;
				HeatOfRejection_btuHOUR = 0;
				TemperatureSaturationInjection_F = 0;
			}
		}

		internal QUANOTO.Platform.Calculation.Fluid.FluidStreamPoint CalculateOutletRefrigerantPoint(double dischargeTemperature_F, double massFlow_lbmHOUR)
		{
			return new QUANOTO.Platform.Calculation.Fluid.FluidStreamPoint(FluidStreamFlowInputOption.MassFlow_lbmHour, massFlow_lbmHOUR, Refrigerant, FluidPointInputOption.P_T, dischargeTemperature_F, SaturatedDischargeTemp_F);
		}

		internal FluidStreamPoint CalculateOutletRefrigerantPointNew(double dischargeTemperature_F, double massFlow_lbmHOUR)
		{
			try
			{
				// Builds the discharge state from the discharge temperature and the saturated
				// discharge temperature.
				return new FluidStreamPoint(FluidStreamFlowInput.MassFlow_lbmHour, massFlow_lbmHOUR, RefrigerantNew, FluidStateInputs.TTSAT, dischargeTemperature_F, SaturatedDischargeTemp_F);
			}
			catch
			{
				throw;
			}
		}

		internal void UpdateOperatingConditions(List<OperatingCondition> oc, double condenser_CFM)
		{
			// Exactly one heating operating condition must exist; Single throws on none or on
			// several.
			OperatingCondition heatingOC = oc.Single(c => c.IsHeating);

			AmbientDryBulb_F = heatingOC.OutsideAirStreamPoint.DryBulb;
			AmbientWetBulb_F = heatingOC.OutsideAirStreamPoint.WetBulb;
			SupplyAir_SCFM = heatingOC.MixedAirStreamPoint.StandardVolumetricFlowRate;
			MixedAirDryBulb_F = heatingOC.MixedAirStreamPoint.DryBulb;
			Condenser_CFM = condenser_CFM;
		}

		#endregion Methods

		#region Validation

		public override List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
		{
			return ValidationService.PostComponentPerformanceValidateInjectionCompressor(this, dao, OperatingMode, InjectionState);
		}

		#endregion Validation

		#region Abstracts

		internal abstract double CalculatePressureInjection_psia();

		internal abstract double CalculateMassFlowSuction_lbmHOUR();

		internal abstract double CalculateMassFlowInjection_lbmHOUR();

		internal abstract double CalculateMassFlowTotal_lbmHOUR();

		internal abstract double CalculateDischargeTemperature_F();

		internal abstract double CalculateInputPower_W();

		internal abstract double CalculateIndoorRefrigerantCapacity_btuHOUR();

		internal abstract double CalculateOutdoorRefrigerantCapacity_btuHOUR();

		#endregion Abstracts

		#region Statics

		internal static CoefficientGroupInjection GetCoefficientsFromCompressorInjection(CompressorInjection compressor)
		{
			return new CoefficientGroupInjection(compressor);
		}
		#endregion Statics
	}
}
