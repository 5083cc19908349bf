/*
 * Runs the air-cooled condensing unit package once for each off-design saturated evaporator
 * temperature and keeps a converted output for each active result. It then runs the package again
 * at the design temperature. After CalculatePerformance, Package holds the design-point state,
 * which validation and GetModuleOutput read. The stored off-design outputs are only filled by
 * CalculatePerformance, so GetModuleOutput returns an empty off-design list if it runs first.
 */
using System.Collections.Generic;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Performance.Module
{
    class ModuleCondensingUnitAirCooled : ModuleBase
    {
        public double SaturatedEvaporatorTempDesign { get; set; }
        /// <summary>
        /// Defaults to 35, 40, 45 and 50. Each entry adds one full package calculation to every
        /// CalculatePerformance call.
        /// </summary>
        public List<double> SaturatedEvaporatorTempsOffDesign { get; set; } = new List<double>(4) {35, 40, 45, 50};
        public ICondensingUnitAirCooled Package { get; set; }

        private readonly List<CondensingUnitAirCooledOutput> packageOutputOffDesign = new List<CondensingUnitAirCooledOutput>();

        public ModuleCondensingUnitAirCooled(PerformanceConfiguration config)
            : base(config)
        {
            ModuleID = ModuleID.Unassigned;
            ConnectionList = new List<ModuleConnection>();
            OperatingMode = UnitOperationMode.Design;
        }

        public override void CalculatePerformance(UnitOperationMode operatingMode, FeatureString fs, PerformanceDAO dao)
        {
            OperatingMode = operatingMode;

            // The list is cleared first so repeated calls don't pile up outputs. An iteration
            // where the package reports itself inactive adds nothing, so the list can end up
            // shorter than the temperature list.
            packageOutputOffDesign.Clear();
            foreach (var satTemp in SaturatedEvaporatorTempsOffDesign)
            {
                Package.SaturatedEvaporatorTemperature_F = satTemp;
                Package.CalculatePerformance(OperatingMode);

                var groupValidation = new ValidationGroup();
                if (Package.IsComponentActive)
                {
                    groupValidation.AddValidationResults(Package.RunPostComponentPerformanceValidation(fs, dao));
                    // The flag passed to the converter is true unless post-component validation
                    // for this temperature reached Error.
                    packageOutputOffDesign.Add(ModuleUtility.ConvertToOutput<CondensingUnitAirCooledOutput>(Package, groupValidation.HighestValidationResult != ValidationEnum.Error));
                }
            }

            // Restores the design temperature and recalculates. Without this, the package would be
            // left at the last off-design point (50 with the default list) when validation and
            // output read it.
            Package.SaturatedEvaporatorTemperature_F = SaturatedEvaporatorTempDesign;
            Package.CalculatePerformance(operatingMode);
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
            var moduleOutput = ModuleUtility.ConvertToOutput<ModuleCondensingUnitAirCooledOutput>(this);
            moduleOutput.CondensingUnit = ModuleUtility.ConvertToOutput<CondensingUnitAirCooledOutput>(Package, true);
            moduleOutput.CondensingUnitOffDesign = new List<CondensingUnitAirCooledOutput>(packageOutputOffDesign);
            return moduleOutput;
        }
    }
}
