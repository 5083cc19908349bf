/*
 * Loads a drawing file's bytes from the Drawings table of a SQLite database and Zstd-decompresses
 * the Contents column. Setting ResourcePath resolves the database name and throws
 * FileNotFoundException listing every path tried. Load throws for a blank name but reports query
 * failures through the result.
 */
using System.Collections.Generic;
using System.IO;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using Microsoft.Data.Sqlite;

namespace QUANOTO.Platform.Drawing;

internal class SqliteDrawingLoader : ResourceLoader
{
	/// <summary>
	/// Both sides are lower-cased, so "Plan.DWG" matches a stored "plan.dwg"; by default, SQLite's
	/// lower() folds only ASCII letters.
	/// </summary>
	private static readonly string StatementPrototype = "SELECT * FROM Drawings WHERE lower(FileName) = @fileName";
	private static readonly string ResourceColumnName = "Contents";

	internal override string ResourcePath
	{
		get => mResourcePath;
		set
		{
			// Stores the resolved path; a failed lookup leaves mResourcePath null and then throws.
			if (!DatabaseExists(value, out mResourcePath, out var attempts))
			{
				throw new FileNotFoundException("Cannot locate " + value + ".\nTried:\n" + string.Join("\n", attempts));
			}
		}
	}

	/// <summary>
	/// Checks the drawing files directory, its DrawingFiles subfolder, a relative DrawingFiles
	/// folder, the name as given, and then the app domain's "DrawingDirectory" with the bare file
	/// name. The first existing file wins; otherwise filepath is null.
	/// </summary>
	internal static bool DatabaseExists(string dbName, out string filepath, out List<string> attempts)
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

	internal SqliteDrawingLoader(string resourcePath) : base(ResourceLoaderType.SQLite)
	{
		// A whitespace-only path is also reported as ArgumentNullException.
		if (string.IsNullOrWhiteSpace(resourcePath)) { throw new ArgumentNullException(nameof(resourcePath), "Received invalid resourcePath"); }
		ResourcePath = resourcePath;
	}

	internal override ResourceLoaderResult Load(string filename)
	{
		if (string.IsNullOrWhiteSpace(filename)) { throw new ArgumentNullException(nameof(filename), "Received invalid filename"); }

		var toReturn = new ResourceLoaderResult();
		var result = false;

		try
		{
			using var connection = PerformanceSqliteContext.CreateSqliteConnection(ResourcePath);
			connection.Open();
			using var command = new SqliteCommand(StatementPrototype, connection);
			command.Parameters.AddWithValue("@fileName", filename.ToLower());
			using var reader = command.ExecuteReader();
			// If several rows match, the last row's decompressed bytes are kept.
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

		// With no row read, this not-found error replaces any caught exception.
		if (!result)
		{
			toReturn.Exception = new FileNotFoundException($"'{filename}' was not found @ '{ResourcePath}'.");
		}
		return toReturn;
	}
}
