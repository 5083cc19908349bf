using System;

namespace QUANOTO.Platform.Psychrometric;

/// <summary>
/// Class for representing a basic Psychrometric exception.
/// </summary>
internal class PsychrometricException : Exception {
    #region Constructors

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="message">A message associated with the exception.</param>
    internal PsychrometricException(string message) : base(message) { }

    #endregion // Constructors
}

/// <summary>
/// Class for representing a Psychrometric engine exception when an
/// input is out of range.
/// </summary>
internal class PsychrometricInputOutOfRangeException : PsychrometricException {
    #region Constructors

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="message">A message associated with the exception.</param>
    internal PsychrometricInputOutOfRangeException(string message) : base(message) { }

    #endregion // Constructors
}

/// <summary>
/// Class for representing a Psychrometric engine invalid input exception.
/// </summary>
internal class PsychrometricInvalidInputException : PsychrometricException {
    #region Constructors

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="message">A message associated with the exception.</param>
    internal PsychrometricInvalidInputException(string message) : base(message) { }

    #endregion // Constructors
}

/// <summary>
/// Class for representing a Psychrometric engine invalid operation exception.
/// </summary>
/// <remarks>
/// Examples would include inputs that are physically impossible such as 
/// dry bulb below wet bulb temperature.
/// </remarks>
internal class PsychrometricInvalidOperationException : PsychrometricException {
    #region Constructors

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="message">A message associated with the exception.</param>
    internal PsychrometricInvalidOperationException(string message) : base(message) { }

    #endregion // Constructors
}
