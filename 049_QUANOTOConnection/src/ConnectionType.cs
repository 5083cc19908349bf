namespace QUANOTO.Connection
{
    /// <summary>
    /// Which database a connection or command belongs to: the SQL Server database or one of the
    /// local Access databases that ConnectionGroup holds. NotFound is the value of a connection
    /// whose kind was never given.
    /// </summary>
    public enum ConnectionType
    {
        NotFound,
        SqlDb,
        Order,
        Ecat,
        NewFan,
        Chiller,
        Export
    }
}
