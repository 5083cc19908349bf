/*
 * Exception type with the three standard constructors and no added members, which callers can
 * catch separately from other exceptions.
 */
using System;

namespace QUANOTO.Domain.Objects
{
    public class PrePerformanceValidationException : Exception
    {
        public PrePerformanceValidationException()
        {
        }

        public PrePerformanceValidationException(string message)
            : base(message)
        {
        }

        public PrePerformanceValidationException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
