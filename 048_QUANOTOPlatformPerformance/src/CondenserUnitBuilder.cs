/*
 * Builds a condensing-unit performance model from a feature string and then pushes operating
 * conditions into its modules. BuildUnit creates a unit with no air tunnel and adds an air-cooled
 * module, a water-cooled module, or both, depending on the unit option flags.
 * UpdateUnitOperatingConditions later copies the operating mode and outside-air state onto that
 * unit. It then hands each module to PopulateConditionsCondensingUnit, which sets the evaporator
 * temperature and fixed line losses on the module's package. The two-feature-string overload
 * accepts one non-null string and forwards it.
 */
using System.Collections.Generic;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Performance.Module;
using QUANOTO.Platform.Performance.Unit;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Calculates the unit performance
    /// Pre-Build
    //- Get the module objects based on object string
    /// Build
    //- Calculate the resulting unit operational data based on the unit operational modes
    /// </summary>
    internal class CondenserUnitBuilder : UnitBuilder
    {
        #region Constructors

        internal CondenserUnitBuilder(UnitManager um, PerformanceDAO dao) : base(um, dao)
        {
        }

        #endregion Constructors

        #region Methods
        /// <summary>
        /// The two option flags are checked independently. A feature string with both set yields
        /// two modules, both tagged ModuleID.CondensingUnit. One with neither set yields a unit
        /// with an empty module list.
        /// </summary>
        internal override UnitPerformanceMode BuildUnit(FeatureString fs, OperatingCondition oc, PerformanceConfiguration config)
        {
            var unit = new UnitPerformanceMode
            {
                HasAirTunnel = false,
                FeatureString = fs
            };

            if(fs.UnitOptions.Has_AirCooledCond)
            {
                ModuleCondensingUnitAirCooled cu = UnitBuilderHelper.GetModuleCondensingUnitAirCooled(fs, Dao, config, oc, ModuleID.CondensingUnit);
                unit.Modules.Add(cu);
            }
            if(fs.UnitOptions.Has_WaterCooledCond)
            {
                ModuleCondensingUnitWaterCooled cu = UnitBuilderHelper.GetModuleCondensingUnitWaterCooled(fs, Dao, config, oc, ModuleID.CondensingUnit);
                unit.Modules.Add(cu);
            }

            return unit;
        }

        /// <summary>
        /// Throws on every call, so callers must not request a mixed-air calculation for this unit
        /// type.
        /// </summary>
        internal override UnitPerformanceMode BuildMixedAirCalculator(FeatureString fs, OperatingCondition oc, PerformanceConfiguration config)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Delegates to the shared helper with the unit already built by BuildUnit.
        /// </summary>
        internal override OperationManual GetManual(FeatureString fs, UnitPerformanceMode unit)
        {
            return UnitBuilderHelper.GetManual(fs, unit);
        }

        /// <summary>
        /// Does nothing, so the feature string goes into BuildUnit unchanged.
        /// </summary>
        internal override void UpdateFsPrebuild(FeatureString fs, List<OperatingCondition> oc)
        {
        }

        /// <summary>
        /// Operating mode and outside air are written to the unit before the module loop. If a
        /// module later throws, the unit is left partly updated.
        /// </summary>
        internal override UnitPerformanceMode UpdateUnitOperatingConditions(UnitPerformanceMode unit, FeatureString fs1, FeatureString fs2, OperatingCondition oc, PerformanceConfiguration config)
        {
            // Update the Operating Mode
            unit.OperatingMode = oc.OperatingMode;
            // Update the outsideAirNode as well as the module operating conditions
            unit.OutsideAir.AirStreamPoint.UpdateConditions(PsychrometricInputOption.DryBulbWetBulb, oc.OutsideAirStreamPoint.DryBulb, oc.OutsideAirStreamPoint.WetBulb, oc.Altitude);

            // The check accepts air-cooled modules by their type identifier and water-cooled
            // modules by runtime type. Any other module throws here, before
            // PopulateConditionsCondensingUnit is reached.
            foreach (var module in unit.Modules)
            {
                // Only air-cooled and water-cooled condensing modules get past this point; both are
                // handled by PopulateConditionsCondensingUnit.
                if(module.ModuleTypeIdentifier == ModuleTypeEnum.CondensingUnit_AirCooled || module is ModuleCondensingUnitWaterCooled)
                {
                    PopulateConditionsCondensingUnit(module, oc);
                }
                else
                {
                    throw new System.NotImplementedException();
                }
            }
            return unit;
        }
        /// <summary>
        /// Both branches write the saturated suction temperature twice: to the package that is
        /// calculated and to the module's design field. Both also set fixed suction and discharge
        /// line losses of 0.5 and 1.5. Air-cooled packages get a fresh psychrometric point from
        /// outside dry bulb, wet bulb and altitude. Water-cooled packages get a fresh fluid stream
        /// built from volumetric flow plus pressure and temperature.
        /// </summary>
        private void PopulateConditionsCondensingUnit(ModuleBase module, OperatingCondition oc)
        {
            if(module is ModuleCondensingUnitAirCooled moduleAirCooled)
            {
                moduleAirCooled.Package.OutsideAirPoint = new Calculation.Psychrometric.PsychrometricPoint(PsychrometricInputOption.DryBulbWetBulb, oc.OutsideAirStreamPoint.DryBulb, oc.OutsideAirStreamPoint.WetBulb, oc.Altitude);
                moduleAirCooled.Package.SaturatedEvaporatorTemperature_F = oc.SaturatedSuctionEvaporatorTemperature;
                moduleAirCooled.SaturatedEvaporatorTempDesign = oc.SaturatedSuctionEvaporatorTemperature;
                moduleAirCooled.Package.SuctionLineLossInternal_dF = 0.5;
                moduleAirCooled.Package.DischargeLineLoss_dF = 1.5;
            }
            else if(module is ModuleCondensingUnitWaterCooled moduleWaterCooled)
            {
                moduleWaterCooled.Package.FluidStreamEnteringOutdoorHeatExchanger =
                    new Calculation.Fluid.FluidStreamPoint(
                    FluidStreamFlowInputOption.VolumetricFlowRate, oc.WaterCondenserFluidStreamPoint.VolumetricFlowRate, oc.WaterCondenserFluidStreamPoint.FluidPoint.FluidType,
                    FluidPointInputOption.PressureTemp, oc.WaterCondenserFluidStreamPoint.FluidPoint.Pressure, oc.WaterCondenserFluidStreamPoint.FluidPoint.Temperature
                );
                moduleWaterCooled.Package.SaturatedEvaporatorTemperature = oc.SaturatedSuctionEvaporatorTemperature;
                moduleWaterCooled.SaturatedEvaporatorTempDesign = oc.SaturatedSuctionEvaporatorTemperature;
                moduleWaterCooled.Package.SuctionLineLoss_Internal = 0.5;
                moduleWaterCooled.Package.DischargeLineLoss_dF = 1.5;
            }
            else
            {
                // The runtime type goes into Exception.Data so whoever catches the exception can
                // see which module arrived.
                var ex = new System.NotImplementedException("Received unexpected module type");
                ex.Data.Add("ModType", module.GetType());
                throw ex;
            }
        }

        /// <summary>
        /// Example: fsAH null and fsCU set builds from fsCU. If both are null, null is forwarded,
        /// and BuildUnit then fails on fs.UnitOptions.
        /// </summary>
        internal override UnitPerformanceMode BuildUnit(FeatureString fsAH, FeatureString fsCU, OperatingCondition oc, PerformanceConfiguration pConfig)
        {
            if(fsAH != null && fsCU != null)
            {
                throw new System.NotImplementedException("Condensing Unit is not expected to have two feature strings.");
            }
            return BuildUnit(fsAH ?? fsCU, oc, pConfig);
        }
        #endregion Methods
    }
}
