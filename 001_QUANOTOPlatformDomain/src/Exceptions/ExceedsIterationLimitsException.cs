/*
 * Raised when an iteration goes past its limits; both constructors tag it ExceedsIterationLimits.
 * Its two internal lists of iteration outputs are filled by no constructor, so they stay null
 * until assembly code assigns them.
 */
using QUANOTO.Platform.Domain.Objects;
using System.Collections.Generic;

namespace QUANOTO.Platform.Domain.Exceptions
{
    public class ExceedsIterationLimitsException : PlatformException
    {
        internal List<RefrigerationBalanceIterationOutput> BalanceIterations;
        internal List<RefrigerationPackageAirToAirIterationOutput> BalanceIterations2;

        public ExceedsIterationLimitsException(string message) : base(message)
        {
            ExceptionType = PlatformExceptionType.ExceedsIterationLimits;
        }

        public ExceedsIterationLimitsException(FeatureStrings.FeatureString fsAH, FeatureStrings.FeatureString fsCU, string message) : base(fsAH, fsCU, message)
        {
            ExceptionType = PlatformExceptionType.ExceedsIterationLimits;
        }
    }
}
