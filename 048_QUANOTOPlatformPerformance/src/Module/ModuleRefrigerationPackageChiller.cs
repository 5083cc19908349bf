/*
 * Wraps a water-to-air refrigeration package, plus optional building-loop and recirculating-loop
 * piping packages, as a performance module with entering and leaving indoor heat exchanger
 * connections. CalculatePerformance runs the refrigeration package first and then feeds each
 * piping package that is present the package's fluid stream entering the indoor heat exchanger, so
 * that order must be kept. Validation is passed on to the refrigeration package.
 * LoadModuleOperatingConditions pushes outdoor air, line-loss and head-pressure inputs into the
 * package before calculation.
 */
using System.Collections.Generic;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Performance.Refrigeration;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Performance.Pump;
using QUANOTO.Platform.Performance.Piping;

namespace QUANOTO.Platform.Performance.Module
{
    internal class ModuleRefrigerationPackageChiller : ModuleBase, IModuleRefrigerationPackageChiller
    {
        public ModuleConnection ModuleConnectionEntering { get; set; }
        public ModuleConnection ModuleConnectionLeaving { get; set; }
        public RefrigerationPackageWaterToAir RefrigerationPackage { get; set; }
        /// <summary>
        /// The interface exposes the package as its generic type; assigning anything other than a
        /// RefrigerationPackageWaterToAir throws InvalidCastException, while null passes through.
        /// </summary>
        IRefrigerationPackageWaterToSomething IModuleRefrigerationPackageChiller.GenericRefrigerationPackage { get { return RefrigerationPackage; } set { RefrigerationPackage = (RefrigerationPackageWaterToAir)value; } }
        public PumpAssembly PumpAssembly { get; internal set; }
        public PipingPackage BuildingLoopPipingPackage { get; internal set; }
        public PipingPackage RecirculatingLoopPipingPackage { get; internal set; }

        public ModuleRefrigerationPackageChiller(PerformanceConfiguration config) : base(config)
        {
            ModuleConnectionEntering = new ModuleConnection(ConnectionCharacteristicEnum.EnteringIndoorHeatExchanger);
            ModuleConnectionLeaving = new ModuleConnection(ConnectionCharacteristicEnum.LeavingIndoorHeatExchanger);
            // ConnectionList holds the same two connection objects as the entering and leaving
            // properties, so a change through either is seen by both.
            ConnectionList = new List<ModuleConnection> { ModuleConnectionEntering, ModuleConnectionLeaving };
            PumpAssembly = new PumpAssembly();
        }

        public HeatSizingMode HeatSizingModeForHeatPump { get; set; }

        public override void CalculatePerformance(UnitOperationMode operatingMode, FeatureString fs, PerformanceDAO dao)
        {
            OperatingMode = operatingMode;

            // The package is calculated before the piping packages because they read its
            // FluidStreamEnteringIndoorHeatExchanger.
            if (RefrigerationPackage != null)
            {
                RefrigerationPackage.CalculatePerformance(operatingMode);
            }

            if (BuildingLoopPipingPackage != null)
            {
                // Both the entering stream and the loop point come from the refrigeration
                // package's indoor-heat-exchanger entering stream, each through its own CopyOf
                // call.
                BuildingLoopPipingPackage.FluidStreamEntering = RefrigerationPackage.FluidStreamEnteringIndoorHeatExchanger.CopyOf();
                BuildingLoopPipingPackage.LoopFluidPoint = RefrigerationPackage.FluidStreamEnteringIndoorHeatExchanger.CopyOf();
                BuildingLoopPipingPackage.CalculatePerformance(operatingMode);                
            }

            if (RecirculatingLoopPipingPackage != null)
            {
                RecirculatingLoopPipingPackage.FluidStreamEntering = RefrigerationPackage.FluidStreamEnteringIndoorHeatExchanger.CopyOf();
                RecirculatingLoopPipingPackage.LoopFluidPoint = RefrigerationPackage.FluidStreamEnteringIndoorHeatExchanger.CopyOf();
                RecirculatingLoopPipingPackage.CalculatePerformance(operatingMode);
            }
        }

        public override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return RefrigerationPackage.RunPrePerformanceValidation(fs, dao);
        }

        public override List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // Post-performance checks run only when the package is active in the current mode;
            // otherwise an empty list is returned.
            if (RefrigerationPackage.IsComponentActive)
            {
                return RefrigerationPackage.RunPostComponentPerformanceValidation(fs, dao);
            }
            return new List<ValidationResult>();
        }

        /// <summary>
        /// Returns the ModuleOutput instance associated with the current state of this module.
        /// </summary>
        public override ModuleOutput GetModuleOutput()
        {
            ModuleWaterToAirRefrigerationOutput output = ModuleUtility.ConvertToOutput<ModuleWaterToAirRefrigerationOutput>(this);
            output.RefrigerationPackage = ModuleUtility.ConvertToOutput(RefrigerationPackage);
            output.HeatSizingModeForHeatPump = HeatSizingModeForHeatPump;
            output.Refrigerant = output.RefrigerationPackage.Refrigerant;
            // Only the building-loop piping package is placed in the output; the recirculating
            // loop is not reported.
            output.PipingPackage = ModuleUtility.ConvertToOutput(BuildingLoopPipingPackage);

            return output;
        }

        public override void LoadModuleOperatingConditions(ModuleOperatingConditions moduleOperatingConditions)
        {
            // Null conditions leave the package's earlier outdoor air, line losses and head
            // pressure set point unchanged.
            if (moduleOperatingConditions != null)
            {
                // Outdoor air is built from dry-bulb and wet-bulb temperature plus elevation,
                // which is read as an integer.
                RefrigerationPackage.OutsideAirPoint = new Calculation.Psychrometric.PsychrometricPoint(PsychrometricInputOption.DryBulbAndWetBulbTemperature, moduleOperatingConditions.GetDouble(ModuleInputs.OutdoorAirTemperature), moduleOperatingConditions.GetDouble(ModuleInputs.OutdoorAirWetBulbTemperature), moduleOperatingConditions.GetInt(ModuleInputs.Elevation));
                RefrigerationPackage.DischargeLineLoss_dF = moduleOperatingConditions.GetDouble(ModuleInputs.RefrigerantDischargeLineLoss);
                RefrigerationPackage.SuctionLineLoss_dF = moduleOperatingConditions.GetDouble(ModuleInputs.RefrigerantSuctionLineLoss);
                RefrigerationPackage.HeadPressureSetPoint = moduleOperatingConditions.GetDouble(ModuleInputs.CondensingPressure);
            }
        }
    }
}
