/*
 * Runs an air-cooled condensing unit package once for each off-design saturated evaporator
 * temperature. For each run where the package is active, it stores a converted output flagged by
 * whether post-component validation found no error. Afterwards it reruns the package at the design
 * temperature, so the state left in Package matches the design point used by
 * RunPostPerformanceValidation and by the main output in GetOutput. Validation is delegated to the
 * package, and post-validation yields an empty list when the package is inactive.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Performance
{
    internal class ModuleCondensingUnitAirCooled : ModuleBase
    {
        private readonly List<CondensingUnitAirCooledOutput> PackageOutputOffDesign;

        internal List<double> SaturatedEvaporatorTempsOffDesign { get; set; }
        /// <summary>
        /// Restored into Package after the off-design sweep; it must be set before
        /// CalculatePerformance.
        /// </summary>
        internal double SaturatedEvaporatorTempDesign { get; set; } // T_evap_coil
        internal DxPackageAc_CondensingUnit Package { get; set; }

        internal override void CalculatePerformance(UnitOperationMode operatingMode, FeatureString fs, PerformanceDAO dao)
        {
            OperatingMode = operatingMode;

            PackageOutputOffDesign.Clear(); // In case this method is called multiple times

            foreach (var offDesignTemp in SaturatedEvaporatorTempsOffDesign)
            {
                // Each pass overwrites the package's evaporator temperature, so results depend on
                // the order of this list only through the last run, which the design rerun below
                // replaces.
                Package.SaturatedEvaporatorTemperature_F = offDesignTemp;
                Package.CalculatePerformance(OperatingMode);

                // No use in doing additional input adjustment. We can't use these values in a hard calc.
                if (Package.IsComponentActive)
                {
                    ValidationGroup group = new ValidationGroup(Package.RunPostComponentPerformanceValidation(fs, dao));

                    // The flag is false if any validation result reached Error; warnings still
                    // count as valid.
                    PackageOutputOffDesign.Add(ModuleUtility.ConvertToOutput(Package, group.HighestValidationResult != ValidationEnum.Error));
                }
            }

            // Reset the package - next step is PostPerformanceValidation, so we need to start this off at the design temperature
            Package.SaturatedEvaporatorTemperature_F = SaturatedEvaporatorTempDesign;
            // This also discards the state of the last off-design run, so the package's results
            // reflect design conditions.
            Package.CalculatePerformance(operatingMode);
        }

        internal override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return Package.RunPrePerformanceValidation(fs, dao);
        }

        internal override List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            if (Package.IsComponentActive)
            {
                return Package.RunPostComponentPerformanceValidation(fs, dao);
            }
            else
            {
                return new List<ValidationResult>();
            }
        }

        internal override ModuleOutput GetOutput()
        {
            ModuleCondensingUnitAirCooledOutput output = ModuleUtility.ConvertToOutput<ModuleCondensingUnitAirCooledOutput>(this);

            // The design-point output is always flagged valid, unlike the off-design entries.
            output.CondensingUnit = ModuleUtility.ConvertToOutput(Package, true);
            // A new list is made so that a later Clear of PackageOutputOffDesign does not empty
            // the returned output.
            output.CondensingUnitOffDesign = new List<CondensingUnitAirCooledOutput>(PackageOutputOffDesign);

            return output;
        }

        internal override void LoadOperatingConditions(ModuleOperatingConditions moduleOperatingConditions)
        {
            throw new NotImplementedException();
        }
    }
}
