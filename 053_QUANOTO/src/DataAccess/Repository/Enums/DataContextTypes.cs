namespace QUANOTO.DataAccess.Repository.Enums
{
    /// <summary>
    /// What an IDataContext's URI points at.
    /// </summary>
    public enum DataContextTypes
    {
        File,
        Service,
        ecatDb,
        SQLiteSSE
    }
}
