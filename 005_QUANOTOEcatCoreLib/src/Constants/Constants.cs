namespace QUANOTO.Ecat.CoreLib.Constants
{
    /// <summary>
    /// Fixed ids of the orders database's lookup rows that the view-models test for.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// A rep record's kind; the value is its RepOrderInfoType Id.
        /// </summary>
        public enum RepOrderInfoTypeEnum
        {
            Rep01 = 1,
            Rep02,
            Rep03,
            Rep04,
            Forecaster
        }
    }
}
