/*
 * Evaluates a water-cooled condensing unit package at each off-design saturated evaporator
 * temperature and stores a converted output for every active result. It then recalculates the
 * package at the design temperature. After the design run, the package's outdoor heat exchanger
 * entering fluid stream is copied into an optional piping package, which is calculated next. Steps
 * must run in that order: the piping package takes its input from the package state that is
 * current at that moment. GetModuleOutput reports the design point, the stored off-design list and
 * the piping package.
 */
using System.Collections.Generic;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Performance.Piping;

namespace QUANOTO.Platform.Performance.Module
{
    class ModuleCondensingUnitWaterCooled : ModuleBase
    {
        public double SaturatedEvaporatorTempDesign { get; set; }
        /// <summary>
        /// Defaults to 35, 40, 45 and 50. Each value costs one package calculation per
        /// CalculatePerformance call.
        /// </summary>
        public List<double> SaturatedEvaporatorTempsOffDesign { get; set; } = new List<double>(4) {35, 40, 45, 50};
        public PipingPackage PipingPackage { get; internal set; }
        public ICondensingUnitWaterCooled Package { get; set; }

        private readonly List<CondensingUnitWaterCooledOutput> packageOutputOffDesign = new List<CondensingUnitWaterCooledOutput>();

        public ModuleCondensingUnitWaterCooled(PerformanceConfiguration config)
            : base(config)
        {
            ModuleID = ModuleID.Unassigned;
            ConnectionList = new List<ModuleConnection>();
            OperatingMode = UnitOperationMode.Design;
        }

        public override void CalculatePerformance(UnitOperationMode operatingMode, FeatureString fs, PerformanceDAO dao)
        {
            OperatingMode = operatingMode;

            // The list is cleared so outputs don't accumulate across calls. Inactive iterations
            // add no entry, so the list can hold fewer outputs than temperatures.
            packageOutputOffDesign.Clear();
            foreach (var satTemp in SaturatedEvaporatorTempsOffDesign)
            {
                Package.SaturatedEvaporatorTemperature = satTemp;

                Package.CalculatePerformance(OperatingMode);

                var groupValidation = new ValidationGroup();
                if (Package.IsComponentActive)
                {
                    groupValidation.AddValidationResults(Package.RunPostComponentPerformanceValidation(fs, dao));
                    // The converter's flag is true unless this point's post-component validation
                    // produced an Error.
                    packageOutputOffDesign.Add(ModuleUtility.ConvertToOutput<CondensingUnitWaterCooledOutput>(Package, groupValidation.HighestValidationResult != ValidationEnum.Error));
                }
            }

            // Returns the package to the design temperature so that the fluid stream handed to the
            // piping, validation and output all reflect the design point, not the last off-design
            // temperature.
            Package.SaturatedEvaporatorTemperature = SaturatedEvaporatorTempDesign;
            Package.CalculatePerformance(operatingMode);

            // Piping is optional. When present, it receives a CopyOf of the entering fluid stream
            // rather than the package's own object, so the piping calculation can't write back
            // into the package's stream.
            if (PipingPackage != null)
            {
                PipingPackage.FluidStreamEntering = Package.FluidStreamEnteringOutdoorHeatExchanger.CopyOf();
                PipingPackage.CalculatePerformance(operatingMode);
            }
        }

        public override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return Package.RunPrePerformanceValidation(fs, dao);
        }

        public override List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            if (Package.IsComponentActive)
            {
                return Package.RunPostComponentPerformanceValidation(fs, dao);
            }

            return new List<ValidationResult>();
        }

        public override ModuleOutput GetModuleOutput()
        {
            var moduleOutput = ModuleUtility.ConvertToOutput<ModuleCondensingUnitWaterCooledOutput>(this);
            moduleOutput.CondensingUnit = ModuleUtility.ConvertToOutput<CondensingUnitWaterCooledOutput>(Package, true);
            moduleOutput.CondensingUnitOffDesign = new List<CondensingUnitWaterCooledOutput>(packageOutputOffDesign);
            moduleOutput.PipingPackage = ModuleUtility.ConvertToOutput(PipingPackage);
            return moduleOutput;
        }
    }
}
