/*
 * Narrows DataNullException to the case where no fans are available to select. The base
 * constructor first sets DataNull, then each constructor body here overwrites it with
 * NoAvailableFansForSelection. Code that catches DataNullException therefore also catches this
 * type, but it sees the narrower tag.
 */
namespace QUANOTO.Platform.Domain.Exceptions
{
    public class NoFansAvailableForSelectionException : DataNullException
    {
        public NoFansAvailableForSelectionException(string message) : base(message)
        {
            ExceptionType = PlatformExceptionType.NoAvailableFansForSelection;
        }

        public NoFansAvailableForSelectionException(FeatureStrings.FeatureString fs, string message) : base(fs, message)
        {
            ExceptionType = PlatformExceptionType.NoAvailableFansForSelection;
        }

        public NoFansAvailableForSelectionException(FeatureStrings.FeatureString fsAH, FeatureStrings.FeatureString fsCU, string message) : base(fsAH, fsCU, message)
        {
            ExceptionType = PlatformExceptionType.NoAvailableFansForSelection;
        }
    }
}
