/*
 * Names the phase regions; ColdLiquid and SubCooled are aliases that share Liquid's value.
 */
namespace QUANOTO.Platform.Fluid;

enum FluidState
{
    Dew,
    Bubble,
    TwoPhase,
    Vapor,
    Liquid,
    ColdLiquid = Liquid,
    SubCooled = Liquid,
}
