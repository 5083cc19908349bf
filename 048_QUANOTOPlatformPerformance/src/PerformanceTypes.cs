/*
 * Declares internal contracts that split a refrigeration package into an outdoor side and an
 * indoor side, each in an air-cooled or water-cooled form. It then combines them into complete
 * air-to-air and air-to-water packages. Because the combined interfaces inherit both sides, one
 * implementing object exposes the capacities, heat exchanger lists and stream points of both.
 * Staging, compressors and head pressure settings sit on the outdoor side.
 */
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Psychrometric;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Lets a module reach its package only through the generic air-to-something contract,
    /// alongside the heat sizing mode chosen for heat pump operation.
    /// </summary>
    internal interface IModuleRefrigerationPackage
    {
        IRefrigerationPackageAirToSomething GenericRefrigerationPackage { get; set; }
        HeatSizingMode HeatSizingModeForHeatPump { get; set; }

    }

    /// <summary>
    /// Joins the outdoor and indoor component contracts, so a package is one object covering both
    /// sides.
    /// </summary>
    internal interface IRefrigerationPackage : IOutdoorRefrigerationComponents, IIndoorRefrigerationComponents
    {
        double SuctionLineLoss_dF { get; set; }
    }
    internal interface IOutdoorRefrigerationComponents : IComponent
    {
        double OutdoorCapacityLatent_btuHOUR { get; set; }
        double OutdoorCapacitySensible_btuHOUR { get; set; }
        double OutdoorCapacityTotal_btuHOUR { get; set; }

        RefrigerationStagingManual StagingManual { get; set; }

        /// <summary>
        /// StageNumberOperating has no setter here, so through this contract the operating stage
        /// changes only by way of these two methods.
        /// </summary>
        void StageDownRefrigerationPackage();
        void StageUpRefrigerationPackage();
        int StageNumberOperating { get; }

        double HeadPressureSetPoint { get; set; }
        double HeadPressureDeadBand { get; set; }
        double DischargeLineLoss_dF { get; set; }
        List<Compressor> Compressors { get; set; }
    }

    internal interface IIndoorSectionAirCooled : IIndoorRefrigerationComponents, IComponentOneAirStream
    {
        List<IHeatExchangerAirToRefrigerant> IndoorHeatExchangers { get; set; }
        AirStreamPoint AirStreamLeavingIndoorHeatExchanger { get; set; }
        AirStreamPoint AirStreamEnteringIndoorHeatExchanger { get; set; }
        bool HasModulatingHotGasReheat { get; set; }
        bool HasHotGasReheat { get; set; }
    }

    internal interface IIndoorSectionWaterCooled : IIndoorRefrigerationComponents
    {
        List<IHeatExchangerWaterToRefrigerant> IndoorHeatExchangers { get; set; }
        FluidStreamPoint FluidStreamEnteringIndoorHeatExchanger { get; set; }
        FluidStreamPoint FluidStreamLeavingIndoorHeatExchanger { get; set; }
        double PressureDropWaterSide_psi { get; set; }
        double PressureDropWaterSide_ft { get; set; }
    }

    internal interface IOutdoorSectionAirCooled : IOutdoorRefrigerationComponents, IComponent
    {
        List<IHeatExchangerAirToRefrigerant> OutdoorHeatExchangers { get; set; }
        List<CondenserBank> CondenserBanks { get; set; }
        PsychrometricPoint OutsideAirPoint { get; set; }
    }

    internal interface IOutdoorSectionWaterCooled : IOutdoorRefrigerationComponents, IComponent
    {
        List<IHeatExchangerWaterToRefrigerant> OutdoorHeatExchangers { get; set; }
        FluidStreamPoint FluidStreamEnteringOutdoorHeatExchanger { get; set; }
        FluidStreamPoint FluidStreamLeavingOutdoorHeatExhanger { get; set; }
        double PressureDropWaterSide_psi { get; set; }
        double PressureDropWaterSide_ft { get; set; }
        double MaximumOperatingPressure_psig { get; set; }
    }

    /// <summary>
    /// Pairs the air-cooled outdoor section with the air-cooled indoor section, so it exposes both
    /// OutdoorHeatExchangers and IndoorHeatExchangers.
    /// </summary>
    internal interface IRefrigerationPackageAirToAir : IRefrigerationPackageAirToSomething, IRefrigerationPackage, IOutdoorSectionAirCooled, IIndoorSectionAirCooled
    {
        List<RefrigerationPackageAirToAirIterationOutput> RefrigerationPackageIterations { get; set; }
        /// <summary>
        /// The NoDefrost capacity and leaving air point are separate members from the regular
        /// indoor values.
        /// </summary>
        double IndoorCapacityTotalNoDefrost_btuHOUR { get; set; }
        AirStreamPoint AirStreamLeavingIndoorHeatExchangerNoDefrost { get; set; }

        /// <summary>
        /// Read-only, so callers can inspect the mass flow balance state but cannot set it through
        /// this contract.
        /// </summary>
        bool IsMassFlowSystemBalance { get; }
    }

    /// <summary>
    /// Pairs the water-cooled outdoor section with the air-cooled indoor section; its iteration
    /// list uses a different output type from the air-to-air package.
    /// </summary>
    internal interface IRefrigerationPackageAirToWater : IRefrigerationPackageAirToSomething, IRefrigerationPackage, IOutdoorSectionWaterCooled, IIndoorSectionAirCooled
    {
        List<RefrigerationPackageAirToWaterIterationOutput> RefrigerationPackageIterations { get; set; }
    }
}
