/*
 * Guard helpers that check how many items a fetched list holds, or whether a single value is null,
 * and throw domain exceptions when the check fails. A null list and an empty list are treated the
 * same. Each exception carries the caller's message, one or two FeatureString values, and the
 * supplied code set through ErrorCode. The methods return nothing, so a call that completes means
 * the data passed.
 */
using QUANOTO.FeatureStrings;
using System.Collections.Generic;

namespace QUANOTO.Platform.Domain.Exceptions;

internal static class ExceptionService
{   
    /// <summary>
    /// Passes only when exactly one item is present: null or Count 0 throws DataNullException, and
    /// Count 2 or more throws DataExcessException.
    /// </summary>
    internal static void CheckDataIsSingle<T>(this List<T> values, string nullMessage, string excessMessage, FeatureString fs, PlatformExceptionCode exceptionCode = PlatformExceptionCode.None)
    {
        if (values == null || values.Count == 0)
        {
            throw new DataNullException(fs, nullMessage) { ErrorCode = exceptionCode };
        }

        if (values.Count > 1)
        {
            throw new DataExcessException(fs, excessMessage) { ErrorCode = exceptionCode };
        }
    }

    /// <summary>
    /// Absence is allowed here: null and empty lists pass, and only a Count above 1 throws.
    /// </summary>
    internal static void CheckDataIsSingleOrNull<T>(this List<T> values, string excessMessage, FeatureString fs, PlatformExceptionCode exceptionCode = PlatformExceptionCode.None)
    {     
        if (values != null && values.Count != 0 && values.Count > 1)
        {
            throw new DataExcessException(fs, excessMessage) { ErrorCode = exceptionCode };
        }
    }

    /// <summary>
    /// The two-FeatureString overloads pass both values to the exception, and the error code has no
    /// default.
    /// </summary>
    internal static void CheckDataIsSingleOrNull<T>(this List<T> values, string excessMessage, FeatureString fsAH, FeatureString fsCU, PlatformExceptionCode exceptionCode)
    {
        if (values != null && values.Count != 0 && values.Count > 1)
        {
            throw new DataExcessException(fsAH, fsCU, excessMessage) { ErrorCode = exceptionCode };
        }
    }

    internal static void CheckDataIsAny<T>(this List<T> values, string nullMessage, FeatureString fs, PlatformExceptionCode exceptionCode)
    {
        if (values == null || values.Count == 0)
        {
            throw new DataNullException(fs, nullMessage) { ErrorCode = exceptionCode };
        }
    }

    internal static void CheckDataIsAny<T>(this List<T> values, string nullMessage, FeatureString fsAH, FeatureString fsCU, PlatformExceptionCode exceptionCode)
    {
        if (values == null || values.Count == 0)
        {
            throw new DataNullException(fsAH, fsCU, nullMessage) { ErrorCode = exceptionCode };
        }
    }

    /// <summary>
    /// This is not an extension method, and it fails only on null.
    /// </summary>
    internal static void CheckDataIsAny(object value, string nullMessage, FeatureString fs, PlatformExceptionCode exceptionCode)
    {
        if (value == null)
        {
            throw new DataNullException(fs, nullMessage) { ErrorCode = exceptionCode };
        }
    }

    internal static void CheckDataIsAny(object value, string nullMessage, FeatureString fsAH, FeatureString fsCU, PlatformExceptionCode exceptionCode)
    {
        if (value == null)
        {
            throw new DataNullException(fsAH, fsCU, nullMessage) { ErrorCode = exceptionCode };
        }
    }
}
