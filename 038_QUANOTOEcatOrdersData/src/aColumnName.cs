namespace QUANOTO.Ecat.Orders.Data
{
    /// <summary>
    /// Column names of the listing tables, named in code by member.
    /// </summary>
    public enum aColumnName
    {
        ListingDataConditionID
    }

    public static class aColumnNameExtensions
    {
        /// <summary>
        /// The column's name as the table spells it.
        /// </summary>
        public static string Str(this aColumnName column)
        {
            return column.ToString();
        }
    }
}
