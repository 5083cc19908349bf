namespace QUANOTO.Platform.Fluid;

/// <summary>
/// Explicit values keep the numbers stable if members are reordered or added.
/// </summary>
enum FluidType
{
    R410A = 400,
    R454B = 401,
    Water = 700,
    /// <summary>
    /// A refrigerant name that did not parse; no property engine takes it.
    /// </summary>
    Undefined = 0,
}
