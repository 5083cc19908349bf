/*
 * Signals a value that was found null, or passed as null, where one was needed. Each constructor
 * forwards to PlatformException and then tags the instance DataNull, attaching no feature string,
 * one, or an AH and CU pair.
 */
using QUANOTO.FeatureStrings;

namespace QUANOTO.Platform.Domain.Exceptions
{
    //Found or been passed a null value when we weren't expecting it.
    public class DataNullException : PlatformException
    {
        public DataNullException(string message) : base(message)
        {
            ExceptionType = PlatformExceptionType.DataNull;
        }

        public DataNullException(FeatureString fs, string message) : base(fs, message)
        {
            ExceptionType = PlatformExceptionType.DataNull;
        }
        public DataNullException(FeatureString fsAH, FeatureString fsCU, string message) : base(fsAH, fsCU, message)
        {
            ExceptionType = PlatformExceptionType.DataNull;
        }
    }
}
