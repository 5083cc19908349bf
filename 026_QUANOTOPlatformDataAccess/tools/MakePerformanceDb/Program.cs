// Build step of QUANOTO.Platform.DataAccess: MakePerformanceDb OUTFILE FILE.sql... writes OUTFILE as
// a new SQLite database made by running each file's SQL, in the order given, in one transaction.
using System;
using System.IO;
using Microsoft.Data.Sqlite;

if (args.Length < 2)
{
    Console.Error.WriteLine("usage: MakePerformanceDb OUTFILE FILE.sql...");
    return 1;
}

Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(args[0]))!);
// Written aside and moved into place, so two builds at once never share a half-made file.
var temp = args[0] + "." + Environment.ProcessId + ".tmp";
var cs = new SqliteConnectionStringBuilder { DataSource = temp, Mode = SqliteOpenMode.ReadWriteCreate, Pooling = false }.ToString();
using (var cn = new SqliteConnection(cs))
{
    cn.Open();
    using var tx = cn.BeginTransaction();
    for (int i = 1; i < args.Length; i++)
    {
        using var cmd = cn.CreateCommand();
        cmd.Transaction = tx;
        cmd.CommandText = File.ReadAllText(args[i]);
        cmd.ExecuteNonQuery();
    }
    tx.Commit();
}
File.Move(temp, args[0], true);
Console.WriteLine("MakePerformanceDb: " + args[0]);
return 0;
