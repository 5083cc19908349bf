namespace QUANOTO.Ecat.BusinessService
{
    /// <summary>
    /// MSG defination
    /// </summary>
    public static class ValidationMsg
    {
        /// <summary>
        /// Public static field, so any caller can reassign it and every later message using it
        /// changes for the whole process.
        /// </summary>
        public static string NotEmptyMsg = "could not be empty.";
    }
}
