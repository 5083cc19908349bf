/*
 * Supplies the shared Ecat connection through IDbConnectionSettings and answers false to
 * DisposeConnection, so the connection is not flagged for disposal.
 */
using System.Data;
using QUANOTO.Connection;

namespace QUANOTO.Ecat.Orders.Data
{
    public class EcatConnection : IDbConnectionSettings
    {
        public IDbConnection Connection => ConnectionGroup.EcatConnection;

        public bool DisposeConnection => false;
    }
}
