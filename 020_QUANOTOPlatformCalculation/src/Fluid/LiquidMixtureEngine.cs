/*
 * Carries the same engine, fluid and state tags as LiquidEngine but does not derive from
 * PropertyEngine. Its mixture properties are nullable three-argument Func delegates, one input
 * wider than the pure-liquid ones, and each stays null until a factory assigns it.
 */
namespace QUANOTO.Platform.Calculation.Fluid;

internal class LiquidMixtureEngine : ILiquidMixtureEngine
{
    #region IFluidEngine

    public FluidEngineType EngineType { get; set; }

    public Domain.Enum.FluidType FluidType { get; set; }

    public FluidState FluidState { get; set; }

    #endregion

    #region ILiquidMixtureEngine

    public Func<double, double, double, double>? CalculateSpecificHeat { get; set; }

    public Func<double, double, double, double>? CalculateEnthalpy { get; set; }

    public Func<double, double, double, double>? CalculateConductivity { get; set; }

    public Func<double, double, double, double>? CalculateViscosity { get; set; }

    public Func<double, double, double, double>? CalculateDensity { get; set; }

    public Func<double, double, double, double>? CalculateFreezingTemperature { get; set; }

    public Func<double, double, double, double>? CalculateMassConcentration { get; set; }

    public Func<double, double, double, double>? CalculatePrandtl { get; set; }

    #endregion
}
