/// <summary>
/// Enumeration used to specifiy the method by which a rounding action is applied.
/// </summary>
public enum RoundingMethod
{
    /// <summary>
    /// Don't round.
    /// </summary>
    None = 0,
    
    /// <summary>
    /// Automatically determine what value to round to.
    /// </summary>
    Auto,
    
    /// <summary>
    /// Round using a value supplied by the user.
    /// </summary>
    UserInput
}
