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
    // Written aside and moved into place, so two builds at once never share a half-made file.
    var temp = target + "." + Environment.ProcessId + ".tmp";
    var cs = new SqliteConnectionStringBuilder { DataSource = temp, Mode = SqliteOpenMode.ReadWriteCreate, Pooling = false }.ToString();
    using (var cn = new SqliteConnection(cs))
    {
        cn.Open();
        using (var cmd = cn.CreateCommand())
        {
            cmd.CommandText = File.ReadAllText(args[i]);
            cmd.ExecuteNonQuery();
        }
    }
    File.Move(temp, target, true);
    Console.WriteLine("MakeDatabases: " + target);
}
return 0;
