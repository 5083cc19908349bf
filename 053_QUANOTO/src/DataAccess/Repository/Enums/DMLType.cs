namespace QUANOTO.DataAccess.Repository.Enums
{
    /// <summary>
    /// The change a caller asks the repository to make to a row.
    /// </summary>
    public enum DMLType
    {
        NoAction,
        Insert,
        Update,
        Delete,
        INSERT = Insert,
        UPDATE = Update,
        DELETE = Delete
    }
}
