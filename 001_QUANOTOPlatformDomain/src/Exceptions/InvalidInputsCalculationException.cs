/*
 * Raised when the inputs make a calculation invalid. Each constructor tags the instance
 * InvalidInputsCalculation, and two internal lists can hold iteration outputs, which every
 * constructor leaves null.
 */
using QUANOTO.Platform.Domain.Objects;
using System.Collections.Generic;

namespace QUANOTO.Platform.Domain.Exceptions
{
    public class InvalidInputsCalculationException : PlatformException
    {
        internal List<RefrigerationBalanceIterationOutput> BalanceIterations;
        internal List<RefrigerationPackageAirToAirIterationOutput> BalanceIterations2;
        public InvalidInputsCalculationException(string message) : base(message)
        {
            ExceptionType = PlatformExceptionType.InvalidInputsCalculation;

        }

        public InvalidInputsCalculationException(FeatureStrings.FeatureString fs, string message) : base(fs, message)
        {
            ExceptionType = PlatformExceptionType.InvalidInputsCalculation;

        }

        public InvalidInputsCalculationException(FeatureStrings.FeatureString fsAH, FeatureStrings.FeatureString fsCU, string message) : base(fsAH, fsCU, message)
        {
            ExceptionType = PlatformExceptionType.InvalidInputsCalculation;

        }

        /// <summary>
        /// A call with a single string binds to the message constructor rather than this one, so
        /// braces in a plain message are never parsed; here the format goes through string.Format
        /// with the given args.
        /// </summary>
        public InvalidInputsCalculationException(string format, params object[] args) : base(string.Format(format, args))
        {
            ExceptionType = PlatformExceptionType.InvalidInputsCalculation;

        }
    }
}
