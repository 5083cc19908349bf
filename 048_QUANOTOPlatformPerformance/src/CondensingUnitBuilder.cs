/*
 * Copies a design operating condition into the performance model of a condensing unit.
 * UpdateUnitOperatingConditions first refreshes the mode's outside air from dry bulb, wet bulb and
 * altitude. It then hands each condenser module to PopulateConditions, which fills the package of
 * a ModuleDxCondenserAc or ModuleDxCondenserWc according to its concrete type. Any other module
 * type or subclass stops the update with NotImplementedException.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Performance.Unit;
using QUANOTO.Platform.Psychrometric;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance
{
	internal class CondensingUnitBuilder : UnitBuilder
	{
		internal CondensingUnitBuilder(UnitManager um) : base(um) { }

		/// <summary>
		/// Makes no changes before the build for this builder; the list passed in is left as it is.
		/// </summary>
		internal override void UpdateFsAndOcPrebuild(List<OperatingCondition> oc)
		{

		}

		internal override void UpdateUnitOperatingConditions(UnitPerformanceMode mode, Domain.Objects.OperatingCondition oc)
		{
			mode.OutsideAir.AirStreamPoint.UpdateConditions(PsychrometricInputs.DryBulb__WetBulb__Altitude,
				oc.OutsideAirStreamPoint.DryBulb,
				oc.OutsideAirStreamPoint.WetBulb,
				oc.Altitude);
			// Modules are handled in order, so an unsupported module type throws after the outside
			// air and any earlier condensers have already been updated.
			foreach (Module module in mode.Modules)
			{
				switch (module.Type)
				{
					case ModuleTypeEnum.Condenser:
						{
							PopulateConditions(module, oc);
							break;
						}
					default:
						{
							throw new NotImplementedException($"Received unknown/invalid ModuleType ({module.Type}).");
						}
				}
			}
		}

		private static void PopulateConditions(Module module, Domain.Objects.OperatingCondition oc)
		{
			// The type checks run in order, and a module that matches neither subclass falls
			// through to the exception at the end even when its Type is Condenser.
			if (module is ModuleDxCondenserAc ac)
			{
				ac.Package.OutsideAirPoint = new PsychrometricPoint(PsychrometricInputs.DryBulb__WetBulb__Altitude, oc.OutsideAirStreamPoint.DryBulb, oc.OutsideAirStreamPoint.WetBulb, oc.Altitude);
				ac.Package.SaturatedEvaporatorTemperature_F = oc.SaturatedSuctionEvaporatorTemperature;
				ac.SaturatedEvaporatorTempDesign = oc.SaturatedSuctionEvaporatorTemperature;
				// Line losses are fixed here rather than taken from the operating condition: 0.5
				// on suction and 1.5 on discharge, the same values as in the other branch.
				ac.Package.SuctionLineLossInternal_dF = 0.5;
				ac.Package.DischargeLineLoss_dF = 1.5;
				return;
			}

			if (module is ModuleDxCondenserWc wc)
			{
				wc.Package.FluidStreamEnteringOutdoorHeatExchanger =
					new Calculation.Fluid.FluidStreamPoint(FluidStreamFlowInputOption.VolumetricFlow__Type__VolumetricConcentration__Pressure_PSIG__Temperature_F, oc.WaterCondenserFluidStreamPoint.VolumetricFlowRate,
												  oc.WaterCondenserFluidStreamPoint.FluidPoint.FluidType, oc.WaterCondenserFluidStreamPoint.VolumetricConcentration, FluidPointInputOption.Pressure__Temperature, oc.WaterCondenserFluidStreamPoint.FluidPoint.Pressure,
												  oc.WaterCondenserFluidStreamPoint.FluidPoint.Temperature);
				wc.Package.SaturatedEvaporatorTemperature_F = oc.SaturatedSuctionEvaporatorTemperature;
				wc.SaturatedEvaporatorTempDesign = oc.SaturatedSuctionEvaporatorTemperature;
				wc.Package.SuctionLineLossInternal_dF = 0.5;
				wc.Package.DischargeLineLoss_dF = 1.5;
				return;
			}

			throw new NotImplementedException($"Received unexpected module type {module.GetType()}");
		}
	}
}
