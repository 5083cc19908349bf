/*
 * Exception type marked [Serializable]. It has the standard constructors plus two that build the
 * message with string.Format from a format and arguments.
 */
using System;

namespace QUANOTO.Domain.Objects
{
    [Serializable]
    public class HandledException : Exception
    {
        public HandledException()
        {
        }

        public HandledException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// A placeholder beyond the supplied arguments, such as "{1}" with one argument, makes
        /// string.Format throw FormatException.
        /// </summary>
        public HandledException(string format, params object[] args)
            : base(string.Format(format, args))
        {
        }

        public HandledException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public HandledException(string format, Exception innerException, params object[] args)
            : base(string.Format(format, args), innerException)
        {
        }
    }
}
