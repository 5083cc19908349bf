// Build step of QUANOTO.Connection: MakeDatabases OUTDIR FILE.sql... writes OUTDIR/FILE (the .sql
// name less ".sql") as a new SQLite database made by running the file's SQL.
using System;
using System.IO;
using Microsoft.Data.Sqlite;

if (args.Length < 1)
{
    Console.Error.WriteLine("usage: MakeDatabases OUTDIR FILE.sql...");
    return 1;
}

Directory.CreateDirectory(args[0]);
for (int i = 1; i < args.Length; i++)
{
    var target = Path.Combine(args[0], Path.GetFileNameWithoutExtension(args[i]));
    if (File.Exists(target)) File.Delete(target);
    var cs = new SqliteConnectionStringBuilder { DataSource = target, Mode = SqliteOpenMode.ReadWriteCreate, Pooling = false }.ToString();
    using (var cn = new SqliteConnection(cs))
    {
        cn.Open();
        using (var cmd = cn.CreateCommand())
        {
            cmd.CommandText = File.ReadAllText(args[i]);
            cmd.ExecuteNonQuery();
        }
    }
    Console.WriteLine("MakeDatabases: " + target);
}
return 0;
