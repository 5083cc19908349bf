/*
 * Holds an optional refrigeration piping input, which stays null until it is assigned.
 */
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Ecat.Reporting;

public class SplitLineSizingData
{
    public RefrigerationPipingInput? PipingInput { get; set; }
}
