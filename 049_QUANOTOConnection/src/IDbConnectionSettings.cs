using System.Data;

namespace QUANOTO.Connection
{
    /// <summary>
    /// A connection handed to data-access code, and whether that code should dispose it when done.
    /// </summary>
    public interface IDbConnectionSettings
    {
        IDbConnection Connection { get; }

        bool DisposeConnection { get; }
    }
}
