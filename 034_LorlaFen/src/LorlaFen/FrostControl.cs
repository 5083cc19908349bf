namespace LorlaFen
{
    /// <summary>
    /// Specifies whether frost control is included in the heat recovery system
    /// </summary>
    public enum FrostControl
    {
        /// <summary>
        /// Frost control is not included
        /// </summary>
        NotIncluded = 0,
        
        /// <summary>
        /// Frost control is included
        /// </summary>
        Included = 1,

        None = NotIncluded
    }
}
