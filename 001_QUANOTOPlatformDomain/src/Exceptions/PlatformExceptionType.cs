namespace QUANOTO.Platform.Domain.Exceptions
{
    /// <summary>
    /// NotSet is 0, and the other members are numbered implicitly in order. New types should be
    /// appended at the end so existing values stay the same.
    /// </summary>
    public enum PlatformExceptionType
    {
        NotSet = 0,
        //wrong inputs for the database layer, like SQL Injection
        DatabaseInputValidation,
        //Received more data than was expected, could lead to an invalid output
        DataExcess,
        //Missing expected data, such as a fan for ObjectLoader
        DataNull,
        //Exceeds the expected number of loops for an iterating function
        ExceedsIterationLimits,
        //Values that are outside the database limits, but not outside the actual limits, this will break at some point if used
        ExceedsOperatingLimits,
        //Invalid Inputs, such as fan coil heating in a packaged DX unit
        InvalidInputsCalculation,
        /// <summary>
        /// UnexpectedSituation and NoAvailableFansForSelection have no describing comment like the
        /// members above them.
        /// </summary>
        UnexpectedSituation,
        NoAvailableFansForSelection,
        None,
    }
}
