using System;

namespace QUANOTO.Platform.Domain.Enum
{
    /// <summary>
    /// Skipped is 0 and is the default value. Values run from Skipped to Fail, but OptionalPass (3)
    /// sits between Warning (2) and Fail (4), so comparing by numeric size does not rank results by
    /// severity.
    /// </summary>
    public enum ValidationEnum
    {
        Skipped = 0,
        Pass = 1,
        Warning = 2,
        OptionalPass = 3,
        Fail = 4,
        // The engine's other names for these results are aliases: every failing level is Fail.
        Passed = Pass,
        Info = Pass,
        Attention = Warning,
        Incomplete = Skipped,
        FAIL = Fail,
        Failed = Fail,
        Failure = Fail,
        Error = Fail,
        ErrorCritical = Fail,
        Danger = Fail,
        Severe = Fail,
        Invalid = Fail,
        CondensingTemperatureLimit = Fail,
    }
}
