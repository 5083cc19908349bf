/*
 * Runs an air-cooled condensing-unit package at design conditions and also maps it across four
 * saturated evaporator temperatures. UpdateOperatingConditions must run first: it sets outdoor air
 * and line losses on the package and stores the design suction temperature. CalculatePerformance
 * runs the map, then restores the design temperature and recalculates, leaving the package in its
 * design state for validation and GetOutput. GetOutput reports the design result flagged as valid
 * and a copy of the map.
 */
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using System.Collections.Generic;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Psychrometric;
using QUANOTO.Platform.Domain;

namespace QUANOTO.Platform.Performance
{
    internal class ModuleDxCondenserAc : ModuleDxCondenser
    {
        #region "Fields"

        internal double SaturatedEvaporatorTempDesign;
        internal DxCondenserAc Package;
        /// <summary>
        /// Holds one entry per active map point, so at most four, and is cleared at the start of
        /// each CalculatePerformance.
        /// </summary>
        internal readonly List<CondensingUnitAirCooledOutput> PackageOutputOffDesign = new List<CondensingUnitAirCooledOutput>(4);

        #endregion

        #region "Public Constructors"

        internal ModuleDxCondenserAc(UnitPerformanceMode mode, ModuleID id, ModuleTypeEnum type, string name) : base(mode, id, type, name)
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

                // Inactive points add no entry, so the map can be shorter than four. An entry is
                // flagged invalid when its post-validation includes any Error.
                if (Package.IsComponentActive) {
                    var y = new ValidationGroup(Package.RunPostComponentPerformanceValidation(fs, dao));
                    PackageOutputOffDesign.Add(ModuleUtility.ConvertToOutput(Package, y.HighestValidationResult != ValidationEnum.Error));
                }
            }

            //Return to design conditions
            Package.SaturatedEvaporatorTemperature_F = SaturatedEvaporatorTempDesign;
            // Without this recalculation the package would still hold the 50 F map result when it
            // is validated and reported.
            Package.CalculatePerformance(operatingMode);
        }

        internal override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            var results = new List<ValidationResult>(16);

            // OperatingMode is set by CalculatePerformance, so this check follows the mode of the
            // last calculation. The charge data is read from Fs2 for split units and Fs1
            // otherwise.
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
            Package.OutsideAirPoint = new PsychrometricPoint(PsychrometricInputs.TdbTwb, oc.OutsideAirStreamPoint.DryBulb, oc.OutsideAirStreamPoint.WetBulb, oc.Altitude);
            Package.SaturatedEvaporatorTemperature_F = oc.SaturatedSuctionEvaporatorTemperature;
            // Kept apart from the package's value because the map sweep overwrites that value.
            SaturatedEvaporatorTempDesign = oc.SaturatedSuctionEvaporatorTemperature;
            Package.SuctionLineLossInternal_dF = 0.5;
            Package.DischargeLineLoss_dF = 1.5;
        }

        internal override ModuleOutput GetOutput()
        {
            var outputModule = ConvertToOutput<ModuleCondensingUnitAirCooledOutput>();
            outputModule.CondensingUnit = ModuleUtility.ConvertToOutput(Package, true);
            outputModule.CondensingUnitOffDesign = new List<CondensingUnitAirCooledOutput>(this.PackageOutputOffDesign);
            return outputModule;
        }

        #endregion
    }
}
