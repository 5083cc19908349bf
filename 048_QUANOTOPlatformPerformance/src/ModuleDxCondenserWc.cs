/*
 * Runs a water-cooled condensing-unit package at design conditions and also maps it across four
 * saturated evaporator temperatures. When a piping package is present, it is then fed the
 * condenser's entering water stream. UpdateOperatingConditions must run first: it builds the
 * entering water stream, sets line losses and stores the design suction temperature.
 * CalculatePerformance runs the map, then restores the design temperature and recalculates before
 * the piping step. As a result, both the package and the piping reflect design conditions for
 * validation and GetOutput.
 */
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using System.Collections.Generic;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Psychrometric;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Calculation.Fluid;

namespace QUANOTO.Platform.Performance
{
    internal class ModuleDxCondenserWc : ModuleDxCondenser
    {
        #region "Fields"

        internal double SaturatedEvaporatorTempDesign;
        internal DxCondenserWc Package;
        /// <summary>
        /// Optional; when null, the piping calculation is skipped and the output carries no piping
        /// data.
        /// </summary>
        internal PipingPackage PipingPackage;
        /// <summary>
        /// One entry per active map point, so at most four, and cleared at the start of each
        /// CalculatePerformance.
        /// </summary>
        internal readonly List<CondensingUnitWaterCooledOutput> PackageOutputOffDesign = new List<CondensingUnitWaterCooledOutput>(4);

        #endregion

        #region "Public Constructors"

        internal ModuleDxCondenserWc(UnitPerformanceMode mode, ModuleID id, ModuleTypeEnum type, string name) : base(mode, id, type, name)
        {
        }

        #endregion

        #region "Methods"

        internal override void CalculatePerformance(UnitOperationMode operatingMode, FeatureString fs, PerformanceDAO dao)
        {
            OperatingMode = operatingMode;
            PackageOutputOffDesign.Clear();
            // Map points in degrees F, assigned to the package's saturated evaporator temperature
            // one at a time.
            double[] SaturatedEvapTempsForMap = [35, 40, 45, 50];
            foreach (double SaturatedEvapTemp in SaturatedEvapTempsForMap)
            {
                Package.SaturatedEvaporatorTemperature_F = SaturatedEvapTemp;
                Package.CalculatePerformance(OperatingMode);

                // Inactive points add no entry. An entry is flagged invalid when its
                // post-validation includes any Error.
                if (Package.IsComponentActive) {
                    var y = new ValidationGroup(Package.RunPostComponentPerformanceValidation(fs, dao));
                    PackageOutputOffDesign.Add(ModuleUtility.ConvertToOutput(Package, y.HighestValidationResult != ValidationEnum.Error));
                }
            }

            //Return to design conditions
            Package.SaturatedEvaporatorTemperature_F = SaturatedEvaporatorTempDesign;
            // This restores the design result. Because it runs before the piping step, the piping
            // sees the design-state water stream, not the last map point.
            Package.CalculatePerformance(operatingMode);
            if (this.PipingPackage != null)
            {
                // The piping receives CopyOf the condenser's entering stream instead of the
                // package's own object.
                this.PipingPackage.FluidStreamEntering = Package.FluidStreamEnteringOutdoorHeatExchanger.CopyOf();
                this.PipingPackage.CalculatePerformance(operatingMode);
            }
        }

        internal override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            var results = new List<ValidationResult>(16);

            // The charge check depends on the mode from the last CalculatePerformance call. It
            // reads Fs2 for split units and Fs1 otherwise.
            if (this.OperatingMode == UnitOperationMode.Cooling)
            {
                this.RefrigerationCharges = this.Mode.Dao.GetRefrigerationChargeCircuits(this.Mode.IsSplit ? this.Mode.Fs2 : this.Mode.Fs1);
                results.Add(ValidationService.ValidateMaximumPerCircuitRefrigerantCharge(this.RefrigerationCharges));
            }

            results.AddRange(Package.RunPrePerformanceValidation(fs, dao));
            return results;
        }

        internal override List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // An inactive package yields no post-performance results at all.
            if (!Package.IsComponentActive)
            {
                return [];
            }

            return Package.RunPostComponentPerformanceValidation(fs, dao);
        }

        internal override void UpdateOperatingConditions(OperatingCondition oc)
        {
            // The condenser water is given as GPM flow with fluid type, concentration, pressure
            // and temperature from the operating condition's condenser stream. This is the stream
            // the piping package later copies.
            Package.FluidStreamEnteringOutdoorHeatExchanger = new FluidStreamPoint(FluidStreamFlowInputOption.GPM, oc.WaterCondenserFluidStreamPoint.VolumetricFlowRate,
                                                                                                                    oc.WaterCondenserFluidStreamPoint.FluidPoint.FluidType,
                                                                                                                    oc.WaterCondenserFluidStreamPoint.VolumetricConcentration,
                                                                                                                    FluidPointInputOption.PressureTemp,
                                                                                                                    oc.WaterCondenserFluidStreamPoint.FluidPoint.Pressure,
                                                                                                                    oc.WaterCondenserFluidStreamPoint.FluidPoint.Temperature);
            Package.SaturatedEvaporatorTemperature_F = oc.SaturatedSuctionEvaporatorTemperature;
            // Stored apart from the package's value because the map sweep overwrites that value.
            SaturatedEvaporatorTempDesign = oc.SaturatedSuctionEvaporatorTemperature;
            Package.SuctionLineLossInternal_dF = 0.5;
            Package.DischargeLineLoss_dF = 1.5;
        }

        internal override ModuleOutput GetOutput()
        {
            var outputModule = ConvertToOutput<ModuleCondensingUnitWaterCooledOutput>();
            outputModule.CondensingUnit = ModuleUtility.ConvertToOutput(Package, true);
            outputModule.CondensingUnitOffDesign = new List<CondensingUnitWaterCooledOutput>(this.PackageOutputOffDesign);
            // Null when no piping package is set.
            outputModule.PipingPackage = PipingPackage?.ConvertToOutput();
            return outputModule;
        }

        #endregion
    }
}
