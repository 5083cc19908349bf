/*
 * Lists the ways the flow of an air stream point can be given.
 */
namespace QUANOTO.Platform.Psychrometric
{
    internal enum AirStreamPointFlowInput
    {
        MassFlow,
        ACFM,
        SCFM,
        SCFMa,
    }
}
