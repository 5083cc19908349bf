/*
 * Raised when a condition lies outside operating limits; both constructors tag the instance
 * ExceedsOperatingLimits, and one of them also attaches a feature string.
 */
using QUANOTO.FeatureStrings;

namespace QUANOTO.Platform.Domain.Exceptions
{
    public class ExceedsOperatingLimitsException : PlatformException
    {
        public ExceedsOperatingLimitsException(string message) : base(message)

        {
            ExceptionType = PlatformExceptionType.ExceedsOperatingLimits;
        }

        public ExceedsOperatingLimitsException(FeatureString fs, string message) : base(fs, message)
        {
            ExceptionType = PlatformExceptionType.ExceedsOperatingLimits;
        }
    }
}
