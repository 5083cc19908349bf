using QUANOTO.FeatureStrings;

namespace QUANOTO.Platform.Domain.Exceptions;

// If the amount of a lists items are not expected.
// Ex: A list has more than one item
public class DataExcessException : PlatformException
{
    public DataExcessException(string message) : base(message)
    {
        ExceptionType = PlatformExceptionType.DataExcess;
    }

    public DataExcessException(FeatureString fs, string message) : base(fs, message)
    {
        ExceptionType = PlatformExceptionType.DataExcess;
    }

    public DataExcessException(FeatureString fsAH, FeatureString fsCU, string message) : base(fsAH, fsCU, message)
    {
        ExceptionType = PlatformExceptionType.DataExcess;
    }
}
