using System;
using System.Linq;

namespace QUANOTO.Platform.Psychrometric
{
    /// <summary>
    /// Represents an exception from a psychrometric operation.
    /// </summary>
    internal class PsychrometricException : Exception
    {
        #region Constructors

        internal PsychrometricException(string message) : base(message) { }
        #endregion // Contructors
    }

    #region Subclasses

    /// <summary>
    /// Represents an exception where the inputs to a psychrometric calculation are not valid.
    /// </summary>
    internal class PsychrometricInvalidInputException : PsychrometricException
    {
        #region Constructors

        internal PsychrometricInvalidInputException(string message) : base(message) { }
        #endregion // Contructors
    }

    /// <summary>
    /// Represents an exception where an operation is preformed that results in an invalid result.
    /// </summary>
    internal class PsychrometricInvalidOperationException : PsychrometricException
    {
        #region Constructors

        internal PsychrometricInvalidOperationException(string message) : base(message) { }
        #endregion // Contructors
    }

    /// <summary>
    /// Represents an exception where the input to a psychrometric calculation is outside the range of the bounds of the psychrometric calculation.
    /// </summary>
    internal class PsychrometricInputOutOfRangeException : PsychrometricException
    {
        #region Constructors

        internal PsychrometricInputOutOfRangeException(string message) : base(message) { }
        #endregion // Contructors
    }

    #endregion // Subclasses
}
