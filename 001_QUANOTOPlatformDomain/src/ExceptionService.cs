/*
 * Guard helpers that check a list or a single value and throw a domain exception tagged with an
 * error code the caller supplies. Each check looks at a list's count or at whether a value is
 * null. When the rule fails, it builds a DataNullException or DataExcessException from a message
 * and one feature string or a pair of them, sets ErrorCode and throws. Nothing is returned and no
 * state is shared, so callers just run a check before they use the data.
 */
using System.Collections.Generic;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.FeatureStrings;

namespace QUANOTO.Platform.Domain
{
    internal static class ExceptionService
    {
        #region Methods: Exceptions
        /// <summary>
        /// Requires exactly one element. A null or empty list throws the null exception with
        /// nullMessage, two or more elements throw the excess exception with excessMessage, and a
        /// list of one passes.
        /// </summary>
        internal static void CheckDataIsSingle<T>(
            List<T> values, 
            string nullMessage, 
            string excessMessage, 
            FeatureString fs, 
            PlatformExceptionCode exceptionCode)
        {
            // The null test must come first so that Count is never read on a null list; the ||
            // stops before Count when values is null.
            if (values == null || values.Count == 0)
            {
                throw new DataNullException(fs, nullMessage)
                {
                    ErrorCode = exceptionCode
                };
            }

            if (values.Count > 1)
            {
                throw new DataExcessException(fs, excessMessage)
                {
                    ErrorCode = exceptionCode
                };
            }
        }

        /// <summary>
        /// Allows zero or one element. Null and empty lists pass, and only a count of 2 or more
        /// throws.
        /// </summary>
        internal static void CheckDataIsSingleOrNull<T>(
            List<T> values, 
            string excessMessage, 
            FeatureString fs,
            PlatformExceptionCode exceptionCode)
        {
            if (values != null && values.Count != 0 && values.Count > 1)
            {
                throw new DataExcessException(fs, excessMessage)
                {
                    ErrorCode = exceptionCode
                };
            }
        }

        /// <summary>
        /// Same rule as the overload above, but the excess exception is built from two feature
        /// strings instead of one.
        /// </summary>
        internal static void CheckDataIsSingleOrNull<T>(
            List<T> values, 
            string excessMessage, 
            FeatureString fsAH, 
            FeatureString fsCU,
            PlatformExceptionCode exceptionCode)
        {
            if (values != null && values.Count != 0 && values.Count > 1)
            {
                throw new DataExcessException(fsAH, fsCU, excessMessage)
                {
                    ErrorCode = exceptionCode
                };
            }
        }

        /// <summary>
        /// Requires at least one element, so unlike CheckDataIsSingle any count above zero passes,
        /// including 5.
        /// </summary>
        internal static void CheckDataIsAny<T>(
            List<T> values, 
            string nullMessage, 
            FeatureString fs,
            PlatformExceptionCode exceptionCode)
        {
            if (values == null || values.Count == 0)
            {
                throw new DataNullException(fs, nullMessage)
                {
                    ErrorCode = exceptionCode
                };
            }
        }

        internal static void CheckDataIsAny<T>(
            List<T> values, 
            string nullMessage, 
            FeatureString fsAH, 
            FeatureString fsCU,
            PlatformExceptionCode exceptionCode)
        {
            if (values == null || values.Count == 0)
            {
                throw new DataNullException(fsAH, fsCU, nullMessage)
                {
                    ErrorCode = exceptionCode
                };
            }
        }

        /// <summary>
        /// Object overload: only a null reference fails, and the value is not otherwise inspected.
        /// </summary>
        internal static void CheckDataIsAny(
            object value, 
            string nullMessage, 
            FeatureString fs,
            PlatformExceptionCode exceptionCode)
        {
            if (value == null)
            {
                throw new DataNullException(fs, nullMessage)
                {
                    ErrorCode = exceptionCode
                };
            }
        }

        /// <summary>
        /// Two-feature-string variant of the object null check.
        /// </summary>
        internal static void CheckDataIsAny(
            object value, 
            string nullMessage,
            FeatureString fsAH, 
            FeatureString fsCU,
            PlatformExceptionCode exceptionCode)
        {
            if (value == null)
            {
                throw new DataNullException(fsAH, fsCU, nullMessage)
                {
                    ErrorCode = exceptionCode
                };
            }
        }
        #endregion
    }
}
