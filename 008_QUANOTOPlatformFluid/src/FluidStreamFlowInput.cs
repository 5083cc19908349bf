namespace QUANOTO.Platform.Fluid;

/// <summary>
/// Values 3 to 9 are unused. Code that converts these members to or from integers relies on
/// volumetric flows starting at 10.
/// </summary>
enum FluidStreamFlowInput
{
    /// <summary>
    /// Mass flow rate (per hour), in pounds mass.
    /// </summary>
    MassFlowRate_lbmHOUR,
    /// <summary>
    /// Mass flow rate (per second), in kilograms.
    /// </summary>
    MassFlowRate_kgSEC,
    /// <summary>
    /// Mass flow rate (per hour), in kilograms.
    /// </summary>
    MassFlowRate_kgHOUR,
    /// <summary>
    /// Volumetric flow rate (per minute), in gallons.
    /// </summary>
    VolumetricFlowRate_gpm = 10,
    /// <summary>
    /// Volumetric flow rate (per minute), in cubic feet.
    /// </summary>
    VolumetricFlowRate_ft3MIN,
    /// <summary>
    /// Volumetric flow rate (per second), in cubic meters.
    /// </summary>
    VolumetricFlowRate_m3SEC,
    // Names the performance engine uses; every caller passes a mass flow in lbm/h.
    MassFlow = MassFlowRate_lbmHOUR,
    MassFlowRate = MassFlowRate_lbmHOUR,
    MassFlow_lbmHOUR = MassFlowRate_lbmHOUR,
    MassFlow_lbmHour = MassFlowRate_lbmHOUR,
    MassMassFlowGiven = MassFlowRate_lbmHOUR,
    SpecifiedTotalMassFlowRate = MassFlowRate_lbmHOUR,
    totalMassFlow = MassFlowRate_lbmHOUR,
    NoInput = MassFlowRate_lbmHOUR,
}
