/*
 * Exception type with the three standard constructors and no extra members, so callers can catch
 * this case apart from other exceptions.
 */
using System;

namespace QUANOTO.Domain.Objects
{
    public class PostPerformanceValidationException : Exception
    {
        public PostPerformanceValidationException()
        {
        }

        public PostPerformanceValidationException(string message)
            : base(message)
        {
        }

        public PostPerformanceValidationException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
