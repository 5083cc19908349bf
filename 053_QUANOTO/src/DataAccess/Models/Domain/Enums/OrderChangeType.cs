namespace QUANOTO.DataAccess.Models.Domain.Enums
{
    /// <summary>
    /// The change recorded for an order in its change history.
    /// </summary>
    public enum OrderChangeType
    {
        Create,
        Update,
        Delete,
        Added,
        Updated,
        Edited,
        Copied,
        Modify,
        ReCalculatedAndSaved
    }
}
