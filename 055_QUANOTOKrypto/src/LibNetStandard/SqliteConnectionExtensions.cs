using Microsoft.Data.Sqlite;
using QUANOTO.DBKrypto.Lib.Helpers;

namespace QUANOTO.Krypto.LibNetStandard.Helpers
{
    /// <summary>
    /// Password handling on Microsoft.Data.Sqlite connections and database paths.
    /// </summary>
    public static class SqliteConnectionExtensions
    {
        public static bool IsEncrypted(this string database) => KryptoNiteHelper.IsEncrypted(database);

        /// <summary>
        /// Sets the password a closed connection opens with.
        /// </summary>
        public static void SetPassword(this SqliteConnection connection, string password)
        {
            var builder = new SqliteConnectionStringBuilder(connection.ConnectionString) { Password = password };
            connection.ConnectionString = builder.ToString();
        }

        /// <summary>
        /// Re-keys the open database: an empty password removes the encryption.
        /// </summary>
        public static void ChangePassword(this SqliteConnection connection, string password) => connection.SetKey("rekey", password);

        internal static void SetKey(this SqliteConnection connection, string pragma, string password)
        {
            using var cmd = connection.CreateCommand();
            cmd.CommandText = "select quote($password)";
            cmd.Parameters.AddWithValue("$password", password);
            var quoted = (string)cmd.ExecuteScalar()!;
            cmd.Parameters.Clear();
            cmd.CommandText = $"PRAGMA {pragma} = {quoted}";
            cmd.ExecuteNonQuery();
        }
    }
}
