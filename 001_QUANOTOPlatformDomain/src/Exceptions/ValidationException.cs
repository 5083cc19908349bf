/*
 * Internal validation error that forwards one or two feature strings and a message, and leaves
 * ExceptionType unset.
 */
using QUANOTO.FeatureStrings;

namespace QUANOTO.Platform.Domain.Exceptions
{
    internal class ValidationException : PlatformException
    {
        internal ValidationException(FeatureString fs, string message) : base(fs, message) { }
        internal ValidationException(FeatureString fsAH, FeatureString fsCU, string message) : base(fsAH, fsCU, message) { }
    }
}
