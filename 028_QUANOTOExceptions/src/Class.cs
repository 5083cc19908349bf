/*
 * Declares two exception types that add no members of their own and only pass a message and inner
 * exception to System.Exception.
 */
namespace QUANOTO.Exceptions
{
    public class MissingFanException : System.Exception
    {
        public MissingFanException() { }
        public MissingFanException(string message) : base(message) { }
        public MissingFanException(string message, System.Exception innerException) : base(message, innerException) { }
        /// <summary>
        /// Rebuilds the exception from serialized data by handing info and context to the base
        /// class.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        protected MissingFanException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
    /// <summary>
    /// Unlike the type above, this one has no serialization constructor.
    /// </summary>
    public class PerformanceValidationException : System.Exception
    {
        public PerformanceValidationException() { }

        public PerformanceValidationException(string message)
            : base(message) { }

        public PerformanceValidationException(string message, System.Exception inner)
            : base(message, inner) { }
    }
}
