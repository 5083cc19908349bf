/*
 * Loads a block's bytes from a SQLite database. It reads the Contents column from rows of the
 * MasterName table whose BlockName equals the lower-cased name, and Zstd-decompresses them.
 * Setting ResourcePath resolves the database name and throws FileNotFoundException listing every
 * path tried.
 */
using System.Collections.Generic;
using System.IO;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using Microsoft.Data.Sqlite;

namespace QUANOTO.Platform.Drawing;

internal class SqliteBlocksLoader : ResourceLoader
{
	private static readonly string ResourceColumnName = "Contents";
	internal readonly string MasterName;
	private readonly string StatementPrototype;

	internal override string ResourcePath
	{
		get => mResourcePath;
		set
		{
			// The resolved path is stored, not the given value; on failure, mResourcePath becomes
			// null before the throw.
			if (!DatabaseExists(value, out mResourcePath, out var attempts))
			{
				throw new FileNotFoundException("Cannot locate " + value + ".\nTried:\n" + string.Join("\n", attempts));
			}
		}
	}

	/// <summary>
	/// Tries, in order: the name under the drawing files directory, under that directory's
	/// DrawingFiles subfolder, under a relative DrawingFiles folder, the name as given, and then
	/// the bare file name under the app domain's "DrawingDirectory" value if one is set. The first
	/// existing file wins; otherwise filepath is null.
	/// </summary>
	internal static bool DatabaseExists(string dbName, out string? filepath, out List<string> attempts)
	{
		attempts = new List<string>(6);

		filepath = Path.Combine(Path.GetFullPath(Domain.Static.DrawingFilesDirectoryLocation), dbName);
		attempts.Add(filepath);
		if (File.Exists(filepath))
		{
			return true;
		}

		filepath = Path.Combine(Path.GetFullPath(Domain.Static.DrawingFilesDirectoryLocation), "DrawingFiles", dbName);
		attempts.Add(filepath);
		if (File.Exists(filepath))
		{
			return true;
		}

		filepath = Path.Combine("DrawingFiles", dbName);
		attempts.Add(filepath);
		if (File.Exists(filepath))
		{
			return true;
		}

		filepath = dbName ?? "";
		attempts.Add(filepath);
		if (File.Exists(filepath))
		{
			return true;
		}

		var additionalLocation = AppDomain.CurrentDomain.GetData("DrawingDirectory") as string;
		if (additionalLocation is not null)
		{
			string coreName = Path.GetFileName(dbName);
			filepath = Path.Combine(additionalLocation, coreName);
			attempts.Add(filepath);
			if (File.Exists(filepath))
			{
				return true;
			}
		}

		filepath = null;
		return false;
	}

	internal SqliteBlocksLoader(string resourcePath, string masterName) : base(ResourceLoaderType.SQLite)
	{
		if (string.IsNullOrWhiteSpace(resourcePath)) { throw new ArgumentException("Received invalid resourcePath", nameof(resourcePath)); }
		MasterName = masterName;
		// This assignment can throw, so no loader is built for a database that can't be found.
		ResourcePath = resourcePath;
		StatementPrototype = "SELECT * FROM " + MasterName + " WHERE BlockName = @blockName";
	}

	internal override ResourceLoaderResult Load(string blockName)
	{
		// A blank name throws here, while query failures go into the result.
		if (string.IsNullOrWhiteSpace(blockName)) { throw new ArgumentException("Received invalid blockName", nameof(blockName)); }

		var toReturn = new ResourceLoaderResult();
		var result = false;

		try
		{
			using var connection = PerformanceSqliteContext.CreateSqliteConnection(ResourcePath);
			connection.Open();
			using var command = new SqliteCommand(StatementPrototype, connection);
			command.Parameters.AddWithValue("@blockName", blockName.ToLower());
			using var reader = command.ExecuteReader();
			// If several rows match, each is decompressed and the last row's bytes are kept.
			while (reader.Read())
			{
				result = true;
				var value = (byte[])reader[ResourceColumnName];
				toReturn.Contents = Domain.Static.ZstdDecompress(value);
			}
		}
		catch (Exception ex)
		{
			toReturn.Exception = ex;
		}

		// When no row was read, any caught exception is replaced by this error. An exception
		// thrown after a row was read, such as a failed decompression, is kept.
		if (!result)
		{
			toReturn.Exception = new FileNotFoundException($"'{blockName}' was not found @ '{ResourcePath}'.");
		}
		return toReturn;
	}
}
