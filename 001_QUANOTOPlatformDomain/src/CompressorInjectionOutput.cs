/*
 * Adds an injection state to compressor results, plus indoor and outdoor capacities that stay null
 * unless assigned.
 */
namespace QUANOTO.Platform.Domain;

internal class CompressorInjectionOutput : CompressorOutput
{
    internal CompressorInjectionState InjectionState;

    internal double? CapacityIndoor_btuHOUR;
    internal double? CapacityOutdoor_btuHOUR;
}
