/*
 * Runs a water-cooled condensing unit package once for each off-design saturated evaporator
 * temperature. It keeps a converted output for each active run, flagged valid when post-component
 * validation found no error. It then reruns the package at the design temperature so later
 * validation and output see design-point state. If a piping package is present, it is calculated
 * last from a copy of the fluid entering the package's outdoor heat exchanger at that design
 * point. The order matters: running the piping before the design rerun would feed it off-design
 * fluid conditions.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Performance
{
    internal class ModuleCondensingUnitWaterCooled : ModuleBase
    {
        private readonly List<CondensingUnitWaterCooledOutput> PackageOutputOffDesign;

        internal List<double> SaturatedEvaporatorTempsOffDesign { get; set; }
        /// <summary>
        /// Restored into Package once the sweep ends, so it must be set before
        /// CalculatePerformance.
        /// </summary>
        internal double SaturatedEvaporatorTempDesign { get; set; } // T_evap_coil
        internal DxPackageWc_CondensingUnit Package { get; set; }
        internal PipingPackage PipingPackage { get; set; }

        internal override void CalculatePerformance(UnitOperationMode operatingMode, FeatureString fs, PerformanceDAO dao)
        {
            OperatingMode = operatingMode;

            PackageOutputOffDesign.Clear(); // In case this method is called multiple times

            foreach (var offDesignTemp in SaturatedEvaporatorTempsOffDesign)
            {
                // Each pass overwrites the package's temperature; only the design rerun's state
                // survives the method.
                Package.SaturatedEvaporatorTemperature_F = offDesignTemp;
                Package.CalculatePerformance(OperatingMode);

                // No use in doing additional input adjustment. We can't use these values in a hard calc.
                if (Package.IsComponentActive)
                {
                    ValidationGroup group = new ValidationGroup(Package.RunPostComponentPerformanceValidation(fs, dao));

                    // A false flag marks an off-design point whose validation reached Error; it is
                    // still kept in the list.
                    PackageOutputOffDesign.Add(ModuleUtility.ConvertToOutput(Package, group.HighestValidationResult != ValidationEnum.Error));
                }
            }

            // Reset the package - next step is PostPerformanceValidation, so we need to start this off at the design temperature
            Package.SaturatedEvaporatorTemperature_F = SaturatedEvaporatorTempDesign;
            // This rerun must precede the piping calculation, which reads the package's fluid
            // stream.
            Package.CalculatePerformance(operatingMode);

            if (PipingPackage is not null)
            {
                // A copy is used so the piping calculation cannot alter the package's stream. The
                // stream is read after the design rerun, so the piping sees design conditions.
                PipingPackage.FluidStreamEntering = Package.FluidStreamEnteringOutdoorHeatExchanger.CopyOf();
                PipingPackage.CalculatePerformance(operatingMode);
            }
        }

        internal override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return Package.RunPrePerformanceValidation(fs, dao);
        }

        internal override List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // An inactive package produces no validation results.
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
            ModuleCondensingUnitWaterCooledOutput output = ModuleUtility.ConvertToOutput<ModuleCondensingUnitWaterCooledOutput>(this);

            output.CondensingUnit = ModuleUtility.ConvertToOutput(Package, true);
            // Copied so that clearing the list on a later calculation leaves this output
            // unchanged.
            output.CondensingUnitOffDesign = new List<CondensingUnitWaterCooledOutput>(PackageOutputOffDesign);
            output.PipingPackage = ModuleUtility.ConvertToOutput(PipingPackage);

            return output;
        }

        internal override void LoadOperatingConditions(ModuleOperatingConditions moduleOperatingConditions)
        {
            throw new NotImplementedException();
        }
    }
}
