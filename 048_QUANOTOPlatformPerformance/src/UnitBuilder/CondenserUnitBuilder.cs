/*
 * Builds performance models for units that are a condensing unit only. BuildUnit adds an
 * air-cooled and/or a water-cooled condensing module according to the feature string's options.
 * UpdateUnitOperatingConditions then pushes the operating condition into the unit and each
 * module's package: outside air, suction temperature and fixed line losses. BuildUnit must run
 * first, because the update walks the module list that the build fills. UnitBuilderManager chooses
 * this builder when the feature string flags a condensing unit only, and a rooftop builder
 * otherwise.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Performance.Module;
using System;
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance.UnitBuilder
{
    internal class CondenserUnitBuilder : IUnitBuilder
    {
        private readonly PerformanceDAO dao;

        public CondenserUnitBuilder(PerformanceDAO dao) => this.dao = dao;

        /// <summary>
        /// A new list is created on each call, so a caller may change it without affecting later
        /// calls.
        /// </summary>
        public List<ModuleTypeEnum> FanModuleTypes()
        {
            return new List<ModuleTypeEnum> {
                ModuleTypeEnum.IMU_SupplyFan,
                ModuleTypeEnum.OAU_ExhaustFanModule,
                ModuleTypeEnum.OAU_ReliefFanModule,
                ModuleTypeEnum.OAU_ExhaustFanModule_CF
            };
        }

        /// <summary>
        /// Both options set gives two modules sharing ModuleID.CondensingUnit. Neither option set
        /// returns a unit with no modules, which later updates then leave untouched apart from mode
        /// and outside air.
        /// </summary>
        public UnitPerformanceMode BuildUnit(FeatureString fs, OperatingCondition oc, PerformanceConfiguration config)
        {
            var unit = new UnitPerformanceMode()
            {
                HasAirTunnel = false,
                FeatureString = fs,
            };

            if (fs.UnitOptions.Has_AirCooledCond)
            {
                ModuleCondensingUnitAirCooled module = UnitBuilderHelper.GetModuleCondensingUnitAirCooled(fs, dao, config, oc, ModuleID.CondensingUnit);
                unit.ModuleList.Add(module);
            }

            if (fs.UnitOptions.Has_WaterCooledCond)
            {
                ModuleCondensingUnitWaterCooled module = UnitBuilderHelper.GetModuleCondensingUnitWaterCooled(fs, dao, config, oc, ModuleID.CondensingUnit);
                unit.ModuleList.Add(module);
            }

            return unit;
        }

        public UnitPerformanceMode BuildMixedAirCalculator(FeatureString fs, OperatingCondition oc, PerformanceConfiguration config)
        {
            throw new NotImplementedException();
        }

        public OperationManual GetManual(FeatureString featureStringManager, UnitPerformanceMode unit)
        {
            return UnitBuilderHelper.GetManual(featureStringManager, unit);
        }

        public void UpdateFsPrebuild(FeatureString fs, List<OperatingCondition> oc)
        {
            return;
        }

        /// <summary>
        /// The operating mode and outside air are set before the loop. So if a module of another
        /// type throws, these and any modules already visited stay updated.
        /// </summary>
        public UnitPerformanceMode UpdateUnitOperatingConditions(UnitPerformanceMode unit, FeatureString fs, FeatureString fs2, OperatingCondition oc, PerformanceConfiguration config)
        {
            unit.OperatingMode = oc.OperatingMode;

            // Outside air is set from dry and wet bulb at the given altitude, the same inputs
            // later used for the air-cooled package's own point.
            unit.OutsideAir.AirStreamPoint.UpdateConditions(PsychrometricInputOption.DryWetBulb, oc.OutsideAirStreamPoint.DryBulb, oc.OutsideAirStreamPoint.WetBulb, oc.Altitude);

            foreach (ModuleBase module in unit.ModuleList)
            {
                if (module.ModuleTypeIdentifier == ModuleTypeEnum.Condensing_Unit)
                    PopulateConditionsCondensingUnit(module, oc);
                else
                    throw new NotImplementedException();
            }

            return unit;
        }

        /// <summary>
        /// Both branches copy the suction temperature into the package and into the module's design
        /// value, so the two match after each update. Both also set the same fixed losses of 0.5
        /// internal suction and 1.5 discharge.
        /// </summary>
        private void PopulateConditionsCondensingUnit(ModuleBase module, OperatingCondition oc)
        {
            switch (module)
            {
                case ModuleCondensingUnitAirCooled _:
                    {
                        var mod = module as ModuleCondensingUnitAirCooled;
                        // A new point is built each time rather than updating an existing one, so
                        // a prior outside-air point held by the package is replaced.
                        mod.Package.OutsideAirPoint = new PsychrometricPoint(PsychrometricInputOption.DryWetBulb, oc.OutsideAirStreamPoint.DryBulb, oc.OutsideAirStreamPoint.WetBulb, oc.Altitude);
                        // The air-cooled package takes this value through its _F property, while
                        // the water-cooled branch uses SaturatedEvaporatorTemperature.
                        mod.Package.SaturatedEvaporatorTemperature_F = oc.SaturatedSuctionEvaporatorTemperature;
                        mod.SaturatedEvaporatorTempDesign = oc.SaturatedSuctionEvaporatorTemperature;

                        mod.Package.SuctionLineLoss_Internal = 0.5;
                        mod.Package.DischargeLineLoss = 1.5;
                        break;
                    }
                case ModuleCondensingUnitWaterCooled _:
                    {
                        var mod = module as ModuleCondensingUnitWaterCooled;
                        // The entering condenser water stream is rebuilt from the operating
                        // condition's volumetric flow, fluid type, pressure and temperature,
                        // replacing the previous stream.
                        mod.Package.FluidStreamEnteringOutdoorHeatExchanger = new FluidStreamPoint(FluidStreamFlowInputOption.VolumetricFlowRate,
                                oc.WaterCondenserFluidStreamPoint.VolumetricFlowRate,
                                oc.WaterCondenserFluidStreamPoint.FluidPoint.FluidType,
                                FluidPointInputOption.PressureAndAdaptiveTemperatureGain, oc.WaterCondenserFluidStreamPoint.FluidPoint.Pressure,
                                oc.WaterCondenserFluidStreamPoint.FluidPoint.Temperature);

                        mod.Package.SaturatedEvaporatorTemperature = oc.SaturatedSuctionEvaporatorTemperature;
                        mod.SaturatedEvaporatorTempDesign = oc.SaturatedSuctionEvaporatorTemperature;

                        mod.Package.SuctionLineLoss_Internal = 0.5;
                        mod.Package.DischargeLineLoss = 1.5;
                        break;
                    }
                default:
                    // The runtime type is attached in Data so the failing module can be identified
                    // from the exception.
                    throw new NotImplementedException("Received unexpected module type")
                    {
                        Data = { { "ModType", module.GetType() } }
                    };
            }
        }

        /// <summary>
        /// Exactly one feature string is expected. Two non-null strings throw, and the one that is
        /// present is used whichever slot holds it. Two nulls pass null on, and BuildUnit then
        /// fails with a NullReferenceException at fs.UnitOptions.
        /// </summary>
        public UnitPerformanceMode BuildUnit(FeatureString fsAirHandler, FeatureString fsCondensingUnit, OperatingCondition oc, PerformanceConfiguration pConfig)
        {
            if (fsAirHandler != null && fsCondensingUnit != null)
                throw new NotImplementedException("Condensing Unit is not expected to have two feature strings.");

            return BuildUnit(fsAirHandler ?? fsCondensingUnit, oc, pConfig);
        }
    }

    static class UnitBuilderManager
    {
        internal static IUnitBuilder GetBuilder(FeatureString fs, PerformanceDAO dao)
        {
            if (fs.UnitOptions.Has_CondensingUnitOnly)
                return new CondenserUnitBuilder(dao);
            else
                return new RooftopUnitBuilder(dao);
        }

        /// <summary>
        /// A DAO passed in is returned as is, so callers can share one instance. Otherwise each
        /// call creates a new PerformanceDAO.
        /// </summary>
        internal static PerformanceDAO GetDAO(FeatureString fs, PerformanceDAO dao = null)
        {
            if (dao != null)
                return dao;

            return new PerformanceDAO();
        }
    }
}
