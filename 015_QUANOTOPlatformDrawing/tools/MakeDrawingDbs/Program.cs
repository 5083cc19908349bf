// Build step of QUANOTO.Platform.Drawing: MakeDrawingDbs OUTDIR DATADIR writes, for each folder F of
// DATADIR but templates, OUTDIR/QUANOTO.DrawingFiles.F.db holding table Drawings(FileName, Contents):
// one row per file, its bytes Zstd-compressed as Static.ZstdDecompress reads them.
using System;
using System.IO;
using Microsoft.Data.Sqlite;
using ZstdSharp;

if (args.Length != 2)
{
    Console.Error.WriteLine("usage: MakeDrawingDbs OUTDIR DATADIR");
    return 1;
}

Directory.CreateDirectory(args[0]);
using var compressor = new Compressor();
foreach (var folder in Directory.GetDirectories(args[1]))
{
    var name = Path.GetFileName(folder);
    if (name == "templates")
        continue;
    var target = Path.Combine(args[0], "QUANOTO.DrawingFiles." + name + ".db");
    // Written aside and moved into place, so two builds at once never share a half-made file.
    var temp = target + "." + Environment.ProcessId + ".tmp";
    var cs = new SqliteConnectionStringBuilder { DataSource = temp, Mode = SqliteOpenMode.ReadWriteCreate, Pooling = false }.ToString();
    using (var cn = new SqliteConnection(cs))
    {
        cn.Open();
        using var tx = cn.BeginTransaction();
        using (var create = cn.CreateCommand())
        {
            create.Transaction = tx;
            create.CommandText = "CREATE TABLE Drawings (FileName TEXT NOT NULL PRIMARY KEY, Contents BLOB NOT NULL)";
            create.ExecuteNonQuery();
        }
        foreach (var file in Directory.GetFiles(folder))
        {
            using var insert = cn.CreateCommand();
            insert.Transaction = tx;
            insert.CommandText = "INSERT INTO Drawings (FileName, Contents) VALUES (@fileName, @contents)";
            insert.Parameters.AddWithValue("@fileName", Path.GetFileName(file));
            insert.Parameters.AddWithValue("@contents", compressor.Wrap(File.ReadAllBytes(file)).ToArray());
            insert.ExecuteNonQuery();
        }
        tx.Commit();
    }
    File.Move(temp, target, true);
    Console.WriteLine("MakeDrawingDbs: " + target);
}
return 0;
