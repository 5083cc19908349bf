/*
 * Adds mass and volumetric flow to a fluid point. The library constructor runs the base mapping
 * first, so an unmapped fluid type throws before the flows are copied.
 */
using RefProp = QUANOTO.Platform.Fluid;

namespace QUANOTO.Platform.Domain;

internal class FluidStreamOutput : FluidPointOutput
{
    internal double MassFlow_lbmHOUR;
    internal double VolumetricFlow_gpm;

    internal FluidStreamOutput() : base()
    {
    }

    internal FluidStreamOutput(RefProp.FluidStreamPoint point) : base(point)
    {
        MassFlow_lbmHOUR = point.FlowRateMass_lbmHOUR;
        VolumetricFlow_gpm = point.FlowRateVolumetric_gpm;
    }
}
