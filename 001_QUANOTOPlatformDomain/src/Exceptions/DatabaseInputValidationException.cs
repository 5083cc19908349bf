/*
 * Plain exception for rejected database input that sits outside the PlatformException hierarchy,
 * so it carries no type tag, code or feature strings.
 */
using System;

namespace QUANOTO.Platform.Domain.Exceptions
{
    public class DatabaseInputValidationException : Exception
    {
        public DatabaseInputValidationException() : base()
        {

        }

        public DatabaseInputValidationException(string message) : base(message)
        {

        }

        /// <summary>
        /// The message is built with string.Format here, so a placeholder index beyond the supplied
        /// args throws FormatException before this exception exists.
        /// </summary>
        public DatabaseInputValidationException(string format, params object[] args) : base(string.Format(format, args))
        {

        }

        public DatabaseInputValidationException(string message, Exception innerException) : base(message, innerException)
        {

        }

        public DatabaseInputValidationException(string format, Exception innerException, params object[] args) : base(string.Format(format, args), innerException)
        {

        }
    }
}
