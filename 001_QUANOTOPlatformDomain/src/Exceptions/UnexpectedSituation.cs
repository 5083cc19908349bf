/*
 * Raised for a state the calling code did not expect. Each of the three constructors tags it
 * UnexpectedSituation, attaching no feature string, one, or two.
 */
using QUANOTO.FeatureStrings;

namespace QUANOTO.Platform.Domain.Exceptions
{
    public class UnexpectedSituation : PlatformException
    {
        public UnexpectedSituation(string message) : base(message)
        {
            ExceptionType = PlatformExceptionType.UnexpectedSituation;
        }

        public UnexpectedSituation(FeatureString fs, string message) : base(fs, message)
        {
            ExceptionType = PlatformExceptionType.UnexpectedSituation;
        }

        public UnexpectedSituation(FeatureString fsAH, FeatureString fsCU, string message) : base(fsAH, fsCU, message)
        {
            ExceptionType = PlatformExceptionType.UnexpectedSituation;
        }
    }
}
