/*
 * Runs an air-cooled refrigeration package as a module. It feeds the entering connection's air
 * into the package, runs its performance, applies cabinet losses, and chooses which air stream
 * becomes the leaving connection for the current mode. In heating stage 1, post-performance
 * validation picks whether the heat pump is sized on the indoor coil or the condenser. Post-coil
 * cabinet loss or gain is then subtracted from the package's indoor capacities, clamped at zero.
 * Operating conditions must be loaded first, since they create the package's outside air point
 * used by every cabinet calculation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Platform.Calculation;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.FeatureStrings;

namespace QUANOTO.Platform.Performance
{
	internal class ModuleRefrigerationPackageAirCooled : ModuleRefrigerationPackage, IModuleRefrigerationPackage
	{
		public DxPackageAc RefrigerationPackage { get; set; }
		/// <summary>
		/// Assigning a value through the interface casts it, so anything other than a DxPackageAc
		/// throws InvalidCastException.
		/// </summary>
		IRefrigerationPackageAirToSomething IModuleRefrigerationPackage.GenericRefrigerationPackage { get => RefrigerationPackage; set => RefrigerationPackage = (DxPackageAc)value; }
		public HeatSizingMode HeatSizingModeForHeatPump { get; set; }

		internal ModuleRefrigerationPackageAirCooled(PerformanceConfiguration config) : base(config)
		{
			HeatSizingModeForHeatPump = HeatSizingMode.None;
		}

		internal override void CalculatePerformance(UnitOperationMode mode, FeatureString fs, PerformanceDAO dao)
		{
			this.OperatingMode = mode;

			// Resetting all four values each run keeps results from a previous mode from leaking
			// into this one.
			this.CabinetHeatLossPreCoil_btuHOUR = 0;
			this.CabinetHeatGainPreCoil_btuHOUR = 0;
			this.CabinetHeatGainPostCoil_btuHOUR = 0;
			this.CabinetHeatLossPostCoil_btuHOUR = 0;
			// The pre-coil adjustment changes the entering connection's own air point in place,
			// before it is copied for the package.
			if (CabinetTemperatureLoss is not null && CabinetTemperatureLoss.UseUAMethod)
				UpdateConnectionForCabinetHeatLoss_UAMethod(Entering.AirStreamPoint, RefrigerationPackage.OutsideAirPoint, true);
			var returnAir = Entering.AirStreamPoint.CopyOf();
			RefrigerationPackage.AirStreamEnteringIndoorHeatExchanger = returnAir.CopyOf();
			// Re-applies the copied point's standard volumetric flow through UpdateFlowRates so
			// the package's entering stream is driven by that flow.
			if (Config.UseE4AirFlowMethodology)
				RefrigerationPackage.AirStreamEnteringIndoorHeatExchanger.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, returnAir.StandardVolumetricFlowRate);
			RefrigerationPackage.CalculatePerformance(OperatingMode);
			// The old percent-loss adjustment runs after package performance because it scales the
			// capacities and leaving air that run produced.
			if (CabinetTemperatureLoss is not null && !CabinetTemperatureLoss.UseUAMethod)
				AdjustCapacityForCabinetHeatLosses_OldMethod(RefrigerationPackage);

			switch (OperatingMode)
			{
				case UnitOperationMode.HeatingStage1:
					// Post-validation failure or running outside operating limits sends the air on
					// unheated: the leaving point becomes the indoor coil's entering air and no
					// post-coil loss is applied.
					var condenser = RunPostPerformanceValidation(fs, dao);
					var vg = new ValidationGroup(condenser);
					if (vg.HighestValidationResult.HasFlag(ValidationEnum.Failure) || !RefrigerationPackage.IsWithinOperatingLimits)
					{
						HeatSizingModeForHeatPump = HeatSizingMode.IndoorCoil;
						returnAir = RefrigerationPackage.AirStreamEnteringIndoorHeatExchanger.CopyOf();
					}
					else
					{
						HeatSizingModeForHeatPump = HeatSizingMode.Condenser;
						returnAir = RefrigerationPackage.AirStreamLeavingIndoorHeatExchanger.CopyOf();
						// The post-coil loss is applied to a copy, so the package's own leaving
						// stream keeps the coil-only condition.
						UpdateConnectionForCabinetHeatLoss_UAMethod(returnAir, RefrigerationPackage.OutsideAirPoint, false);
					}
					break;
				case UnitOperationMode.HeatingStage1_EBK_HO:
					returnAir = RefrigerationPackage.AirStreamLeavingIndoorHeatExchanger.CopyOf();
					UpdateConnectionForCabinetHeatLoss_UAMethod(returnAir, RefrigerationPackage.OutsideAirPoint, false);
					break;
				case UnitOperationMode.CoolingStage1:
					// In cooling, the post-coil gain is applied directly to the package's leaving
					// stream, not to a copy.
					UpdateConnectionForCabinetHeatLoss_UAMethod(RefrigerationPackage.AirStreamLeavingIndoorHeatExchanger, RefrigerationPackage.OutsideAirPoint, false);
					// Reheat leaving air is used only when hot-gas reheat, main heat as reheat and
					// reheat-based aux heat sizing are all set. HeatingStage1_GR36_AuxHeat falls
					// to default, getting no post-coil UA step here.
					if (fs.UnitOptions.Has_HGReheat && fs.UnitOptions.Has_MainHeatAsReheat && RefrigerationPackage.SizeAuxHeatUsingReheat)
						returnAir = RefrigerationPackage.AirStreamLeavingReheatHeatExchanger;
					else
						returnAir = RefrigerationPackage.AirStreamLeavingIndoorHeatExchanger.CopyOf();
					break;
				default:
					returnAir = RefrigerationPackage.AirStreamLeavingIndoorHeatExchanger.CopyOf();
					break;
			}

			// Under the E4 methodology the leaving air takes the package's entering actual
			// volumetric flow.
			if (Config.UseE4AirFlowMethodology)
				returnAir.UpdateFlowRates(AirStreamPointFlowInputOption.ActualVolumetricFlowRate, RefrigerationPackage.AirStreamEnteringIndoorHeatExchanger.ActualVolumetricFlowRate);
			Leaving.AirStreamPoint = returnAir.CopyOf();
			// Only post-coil values reduce package capacity, because pre-coil effects already
			// reached the package through its entering air. In cooling the gain counts against
			// capacity the same way a heating loss does.
			double totalLoss = CabinetHeatLossPostCoil_btuHOUR + CabinetHeatGainPostCoil_btuHOUR;
			RefrigerationPackage.IndoorCapacityTotal_btuHOUR -= totalLoss;
			RefrigerationPackage.IndoorCapacitySensible_btuHOUR -= totalLoss;
			RefrigerationPackage.IndoorCapacityTotal_btuHOUR = Math.Max(0, RefrigerationPackage.IndoorCapacityTotal_btuHOUR);
			RefrigerationPackage.IndoorCapacitySensible_btuHOUR = Math.Max(0, RefrigerationPackage.IndoorCapacitySensible_btuHOUR);
			// Cooling leaves the no-defrost total untouched.
			if (OperatingMode != UnitOperationMode.CoolingStage1)
			{
				RefrigerationPackage.IndoorCapacityTotalNoDefrost_btuHOUR -= totalLoss;
				RefrigerationPackage.IndoorCapacityTotalNoDefrost_btuHOUR = Math.Max(0, RefrigerationPackage.IndoorCapacityTotalNoDefrost_btuHOUR);
			}
		}

		internal override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
		{
			var performanceValidators = new List<ValidationResult>();

			// The indoor-coil maximum entering air temperature check is added only for heating
			// stage 1, ahead of the package's own checks.
			if (OperatingMode == UnitOperationMode.HeatingStage1)
				performanceValidators.Add(ValidationService.ValidateMaximumEnteringAirTemperatureIndoorCoil(this, fs, dao));

			performanceValidators.AddRange(RefrigerationPackage.RunPrePerformanceValidation(fs, dao));

			return performanceValidators;
		}

		internal override List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dao)
		{
			var performanceValidators = new List<ValidationResult>();

			// An inactive package yields an empty list, which the heating stage 1 branch treats as
			// passing.
			if (RefrigerationPackage.IsComponentActive)
				performanceValidators.AddRange(RefrigerationPackage.RunPostComponentPerformanceValidation(fs, dao));

			return performanceValidators;
		}

		internal override ModuleOutput GetOutput()
		{
			var output = ModuleUtility.ConvertToOutput<ModuleAirToAirRefrigerationOutput>(this);
			output.CabinetHeatLossBeforeCoil_btuHOUR = this.CabinetHeatLossPreCoil_btuHOUR;
			output.CabinetHeatLossAfterCoil_btuHOUR = this.CabinetHeatLossPostCoil_btuHOUR;
			output.CabinetHeatGainBeforeCoil_btuHOUR = this.CabinetHeatGainPreCoil_btuHOUR;
			output.CabinetHeatGainAfterCoil_btuHOUR = this.CabinetHeatGainPostCoil_btuHOUR;
			output.HeatPumpAmbientAdjustedCapacity_btuHOUR = this.HeatPumpAmbientAdjustedCapacity_btuHOUR;
			output.RefrigerationPackage = ModuleUtility.ConvertToOutput(RefrigerationPackage);
			output.HeatSizingModeForHeatPump = this.HeatSizingModeForHeatPump;
			output.Refrigerant = output.RefrigerationPackage.Refrigerant;
			output.ReheatCoilQuantity = RefrigerationPackage.ReheatHeatExchangers.Count;
			output.IndoorCoilQuantity = RefrigerationPackage.IndoorHeatExchangers.Count;
			output.VolumePerReheatCoil_in3 = RefrigerationPackage.VolumePerReheatCoil_in3;
			output.VolumePerIndoorCoil_in3 = RefrigerationPackage.VolumePerIndoorCoil_in3;
			// Circuit volumes are reported in ascending order, dropping their keys.
			output.VolumesPerCircuit_in3 = RefrigerationPackage.VolumesPerCircuit_in3.Values.OrderBy((v) => { return v; }).ToList();
			output.OutsideAir = RefrigerationPackage.OutsideAirPoint.ConvertToOutput();
			return output;
		}

		internal override void LoadOperatingConditions(ModuleOperatingConditions oc)
		{
			// A null conditions object leaves all package settings as they were. The outside air
			// point is built from outdoor dry bulb, wet bulb and altitude.
			if (oc is not null)
			{
				RefrigerationPackage.DischargeLineLoss_dF = oc.GetDouble(ModuleInputs.DesuperheaterLineLoss);
				RefrigerationPackage.SuctionLineLoss_dF = oc.GetDouble(ModuleInputs.CompressorSuctionLineLoss);
				RefrigerationPackage.HeadPressureSetPoint = oc.GetDouble(ModuleInputs.HeadPressureSetPoint);
				RefrigerationPackage.OutsideAirPoint = new PsychrometricPoint(PsychrometricInputOption.DryBulbAndWetBulb, oc.GetDouble(ModuleInputs.OutdoorDryBulb), oc.GetDouble(ModuleInputs.OutdoorWetBulb), oc.GetInt(ModuleInputs.OutdoorAltitude));
			}
		}
	}
}
