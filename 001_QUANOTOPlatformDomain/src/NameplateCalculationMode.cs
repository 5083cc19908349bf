/*
 * Picks which operating case a nameplate calculation covers.
 */
using QUANOTO.Platform.Domain.Exceptions;

namespace QUANOTO.Platform.Domain;

internal enum NameplateCalculationMode
{
    Cooling,
    Heating,
    Simultaneous
}
