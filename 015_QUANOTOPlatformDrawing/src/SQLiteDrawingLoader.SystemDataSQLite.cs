/*
 * Finds a SQLite database file by trying a fixed series of candidate paths, then reads compressed
 * resources from it. Setting ResourcePath runs the search, and throws FileNotFoundException
 * listing every tried path if nothing is found. Load opens the found file and runs
 * StatementPrototype with the escaped, lowercased file name. It then decompresses the
 * ResourceColumnName value and reports problems through the returned result instead of throwing.
 */
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;

namespace QUANOTO.Platform.Drawing
{
    internal class SQLiteDrawingLoader : ISQLiteResourceLoader
    {
        private string mResourcePath = null;
        public string ResourcePath
        {
            get { return mResourcePath; }
            set
            {
                List<string> attempts = new List<string>();
                // DatabaseExists writes straight into mResourcePath and sets it to null on
                // failure, so a failed assignment also clears any earlier path before the
                // exception is thrown.
                bool exists = DatabaseExists(value, out mResourcePath, out attempts);
                if (exists)
                    return;
                throw new FileNotFoundException("Cannot locate " + value +
                    ".\nTried:\n" + string.Join("\n", attempts));
            }
        }
        /// <summary>
        /// Tries in order: the drawing files directory, its DrawingFiles subfolder, a relative
        /// DrawingFiles folder, dbName as given, then the AppDomain "DrawingDirectory" value. The
        /// first existing file wins, and each tried path is added to attempts.
        /// </summary>
        internal static bool DatabaseExists(string dbName, out string filepath, out List<string> attempts)
        {
            attempts = new List<string>();
            // Path.Combine returns a rooted dbName unchanged, so an absolute path is matched on
            // this first try.
            filepath = Path.Combine(Path.GetFullPath(Static.DrawingFilesDirectoryLocation), dbName);
            attempts.Add(filepath ?? "");
            if (File.Exists(filepath))
                return true;

            filepath = Path.Combine(Path.GetFullPath(Static.DrawingFilesDirectoryLocation), "DrawingFiles", dbName);
            attempts.Add(filepath ?? "");
            if (File.Exists(filepath))
                return true;

            // "DrawingFiles"
            filepath = Path.Combine("DrawingFiles", dbName);
            attempts.Add(filepath ?? "");
            if (File.Exists(filepath))
                return true;

            // current working directory
            filepath = dbName ?? "";
            attempts.Add(filepath ?? "");
            if (File.Exists(filepath))
                return true;

            // GetData gives null when nothing is stored under that key, and then this last try is
            // skipped.
            string drawingDirectory = AppDomain.CurrentDomain.GetData("DrawingDirectory") as string;
            if (drawingDirectory != null)
            {
                string filename = Path.GetFileName(dbName);
                // Only the file name part of dbName is looked for, directly in the drawing directory.
                filepath = Path.Combine(drawingDirectory, filename);
                attempts.Add(filepath ?? "");
                if (File.Exists(filepath))
                    return true;
            }

            filepath = null;
            return false;
        }
        public ResourceLoaderType Type { get; }
        public string StatementPrototype { get; set; } = "select * from Drawings where lower(Filename) = '{0}'";
        public string ResourceColumnName { get; set; } = "Contents";
        internal SQLiteDrawingLoader() { }
        internal SQLiteDrawingLoader(string resourcePath)
        {
            ResourcePath = resourcePath;
        }
        private string GetConnectionString()
        {
            return new SQLiteConnectionStringBuilder()
            {
                DataSource = ResourcePath,
                ReadOnly = true,
            }.ToString();
        }
        public ResourceLoaderResult Load(string filename)
        {
            ResourceLoaderResult result = new ResourceLoaderResult();
            bool found = false;
            SQLiteConnection connection = null;
            try
            {
                connection = PerformanceSqliteContext.CreateSqliteConnection(ResourcePath);
                connection.Open();
                // For example, "O'Brien.DWG" becomes o''brien.dwg, which matches lower(Filename)
                // in the default statement.
                using (SQLiteCommand command = new SQLiteCommand(string.Format(StatementPrototype, filename.ToLower().Replace("'", "''")), connection))
                {
                    SQLiteDataReader reader = command.ExecuteReader();
                    // If several rows match, each one is decompressed, and the last one's contents
                    // are the ones kept.
                    while (reader.Read())
                    {
                        found = true;
                        byte[] source = (byte[])reader[ResourceColumnName];

                        // decompress resource value and store
                        result.Contents = Static.ZstdDecompress(source);
                    }
                    reader.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Nothing is rethrown, so callers must check result.Exception.
                result.Exception = ex;
            }
            // found is still false when an exception came before any row was read, so that
            // exception is replaced by this not-found one.
            if (!found)
                result.Exception = new FileNotFoundException("'" + filename + "' was not found @ '" + ResourcePath + "'.");
            // Runs after both success and a caught exception.
            if (connection != null) connection.Close();
            return result;
        }
    }
}
