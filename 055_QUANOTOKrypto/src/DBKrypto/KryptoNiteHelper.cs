using Microsoft.Data.Sqlite;
using QUANOTO.Krypto.LibNetStandard.Extensions;
using QUANOTO.Krypto.LibNetStandard.Helpers;

namespace QUANOTO.DBKrypto.Lib.Helpers
{
    /// <summary>
    /// Encrypts, decrypts and opens the local SQLite databases with ConsoleAuthHelper's password.
    /// A database is encrypted when its first page does not start with the plain SQLite header.
    /// It is migrated when it opens with the current cipher; one encrypted with the older RC4
    /// cipher is migrated by re-keying it with the current one.
    /// </summary>
    public static class KryptoNiteHelper
    {
        private static readonly byte[] _plainHeader = "SQLite format 3\0"u8.ToArray();

        static KryptoNiteHelper() => KryptoSetup.Initialize();

        public static bool IsEncrypted(string database)
        {
            if (!File.Exists(database) || new FileInfo(database).Length < _plainHeader.Length)
                return false;
            var header = new byte[_plainHeader.Length];
            using (var fs = File.OpenRead(database))
                fs.ReadExactly(header);
            return !header.SequenceEqual(_plainHeader);
        }

        public static SqliteConnection CreateSqliteConnection(string database, bool readOnlyDb = false)
        {
            var builder = new SqliteConnectionStringBuilder
            {
                DataSource = database,
                Mode = readOnlyDb ? SqliteOpenMode.ReadOnly : SqliteOpenMode.ReadWriteCreate,
                Pooling = false
            };
            if (IsEncrypted(database))
                builder.Password = ConsoleAuthHelper.QuanotoSqlitePassword;
            var connection = new SqliteConnection(builder.ToString());
            // The databases' SQL writes some text values in double quotes, which this SQLite build
            // reads as identifiers unless the legacy double-quoted strings are switched on (DML and
            // DDL) each time the connection opens.
            connection.StateChange += (_, e) =>
            {
                if (e.CurrentState == System.Data.ConnectionState.Open)
                {
                    SQLitePCL.raw.sqlite3_db_config(connection.Handle, SqliteDbConfigDqsDml, 1, out int _);
                    SQLitePCL.raw.sqlite3_db_config(connection.Handle, SqliteDbConfigDqsDdl, 1, out int _);
                }
            };
            return connection;
        }

        private const int SqliteDbConfigDqsDml = 1013, SqliteDbConfigDqsDdl = 1014;

        public static bool Encrypt(string database)
        {
            using (var connection = CreateSqliteConnection(database))
            {
                connection.Open();
                connection.ChangePassword(ConsoleAuthHelper.QuanotoSqlitePassword);
            }
            return IsEncrypted(database);
        }

        public static bool Decrypt(string database)
        {
            using (var connection = CreateSqliteConnection(database))
            {
                connection.Open();
                connection.ChangePassword("");
            }
            return !IsEncrypted(database);
        }

        public static bool IsMigrated(string database)
        {
            if (!IsEncrypted(database))
                return true;
            try
            {
                using var connection = CreateSqliteConnection(database, true);
                connection.Open();
                using var cmd = connection.CreateCommand();
                cmd.CommandText = "select count(*) from sqlite_master";
                cmd.ExecuteScalar();
                return true;
            }
            catch (SqliteException)
            {
                return false;
            }
        }

        public static void MigrateDatabase(string database)
        {
            using var connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = database, Pooling = false }.ToString());
            connection.Open();
            using var cmd = connection.CreateCommand();
            // The legacy cipher is chosen before the key; the re-key then writes every page with
            // the default cipher.
            cmd.CommandText = "select sqlite3mc_config('cipher', 'rc4')";
            cmd.ExecuteScalar();
            connection.SetKey("key", ConsoleAuthHelper.QuanotoSqlitePassword);
            cmd.CommandText = "select sqlite3mc_config('cipher', 'chacha20')";
            cmd.ExecuteScalar();
            connection.ChangePassword(ConsoleAuthHelper.QuanotoSqlitePassword);
        }
    }
}
