/*
 * Runs SQL text against one SQLite connection that opens on the first query and stays open for
 * every later query until Dispose releases it.
 */
using System;
using System.Data;
using Microsoft.Data.Sqlite;
using QUANOTO.Setting.Properties;

namespace QUANOTO.Connection.Services
{
    /// <summary>
    /// Reads from the eCat SQLite catalogue; without a connection string it opens the file that the
    /// Ecat32DBPath setting names.
    /// </summary>
    public class SqliteService : IDisposable
    {
        private readonly SqliteConnection _connection;

        public SqliteService(string connString = null)
        {
            // A string of only whitespace counts as no string. ReadWrite mode opens an existing
            // file but does not create a missing one.
            _connection = new SqliteConnection(string.IsNullOrWhiteSpace(connString)
                ? new SqliteConnectionStringBuilder { DataSource = Settings.Default.Ecat32DBPath, Mode = SqliteOpenMode.ReadWrite }.ToString()
                : connString);
        }

        public DataTable ReadData(string query)
        {
            if (_connection.State != ConnectionState.Open)
                _connection.Open();

            using (var cmd = _connection.CreateCommand())
            {
                cmd.CommandText = query;
                using (var reader = cmd.ExecuteReader())
                {
                    var dt = new DataTable();
                    // Load reads the whole result before the reader is disposed, so the table
                    // stays usable after ReadData returns.
                    dt.Load(reader);
                    return dt;
                }
            }
        }

        public void Dispose()
        {
            _connection.Dispose();
        }
    }
}
