/*
 * Internal exception for bad input that only forwards its arguments to PlatformException. Unlike
 * its siblings it never assigns ExceptionType, so that property keeps the enum's default value.
 */
using QUANOTO.FeatureStrings;
using System.Reflection.PortableExecutable;

namespace QUANOTO.Platform.Domain.Exceptions
{
    internal class InvalidInputException : PlatformException
    {
        internal InvalidInputException(FeatureString fs) : base(fs) { }
        internal InvalidInputException(string message) : base(message) { }
        internal InvalidInputException(FeatureString fs, string message) : base(fs, message) { }
        internal InvalidInputException(FeatureString fsAH, FeatureString fsCU, string message) : base(fsAH, fsCU, message) { }
    }
}
