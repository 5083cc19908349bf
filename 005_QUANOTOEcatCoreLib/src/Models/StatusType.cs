namespace QUANOTO.Ecat.CoreLib.Models
{
    /// <summary>
    /// An order's status; the value is the Id of its row in the orders database's Status table.
    /// </summary>
    public enum StatusType
    {
        NewWork = 1,
        FinalSelection,
        Quote,
        Submittal,
        Order,
        Archive,
        SalesReview,
        Backlog
    }
}
