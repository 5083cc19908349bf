using QUANOTO.Common.Logic;
using QUANOTO.Platform.Domain.DTO;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Psychrometrics;

namespace QUANOTO.Platform.Domain;

/// <summary>
/// Simultaneous means cooling and heating are evaluated together.
/// </summary>
internal enum NameplateCalculationMode
{
    Cooling,
    Heating,
    Simultaneous
}
