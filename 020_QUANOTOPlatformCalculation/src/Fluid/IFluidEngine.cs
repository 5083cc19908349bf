/*
 * Declares the engine choices and fluid states used by the fluid classes, the read-only property
 * set that a fluid point exposes, and the internal engine contract that adds initialization and
 * copying on top of that set.
 */
namespace QUANOTO.Platform.Calculation.Fluid
{
    public enum FluidEngineType
    {
        Unassigned,
        /// <summary>
        /// Declared, but FluidPoint.SetFluidEngine has no engine for it and throws.
        /// </summary>
        Ecat,
        Ees,
        PiecewiseCurveFit
    }

    /// <summary>
    /// The aliases at the end equal earlier members, so comparing State with Liquid also matches
    /// SubCooled and Subcooled, and a switch cannot list an alias and its target as separate cases.
    /// </summary>
    public enum FluidState
    {
        Unassigned, // n/a
        Liquid, // 1
        Saturated, // 2-phase
        Vapor, // gas
        LiquidMixture, // liquid
        // Other names the performance engine uses for the states above.
        SubCooled = Liquid,
        Subcooled = Liquid,
        TwoPhase = Saturated,
        SaturatedSteam = Saturated,
        SuperHeat = Vapor,
        SuperHeated = Vapor,
        Steam = Vapor
    }

    internal interface IFluidEngine : IFluidProperties
    {
        /// <summary>
        /// FluidPoint calls this at construction and again on every UpdateConditions;
        /// selectedInputs decides how input1 and input2 are read.
        /// </summary>
        void InitialzeFluidPoint(Domain.Enum.FluidType fluidType, double concentration, Domain.FluidPointInputOption selectedInputs, double input1, double input2);
        IFluidEngine CopyOf();
    }

    public interface IFluidProperties
    {
        Domain.Enum.FluidType FluidName { get; }
        double Temperature { get; }
        double Pressure { get; }
        double Quality { get; }
        double VolumetricConcentration { get; }
        FluidState State { get; }
        bool IsSaturated { get; }
        double Conductivity { get; }
        double Density { get; }
        double SpecificHeat { get; }
        double Enthalpy { get; }
        double Viscosity { get; }
        double Entropy { get; }
        double SaturationTemperature { get; }
        double FreezingTemperature { get; }
        double Prandtl { get; }
        double SurfaceTension { get; }
        double MassConcentration { get; }
        double PressureCritical { get; }
    }
}
