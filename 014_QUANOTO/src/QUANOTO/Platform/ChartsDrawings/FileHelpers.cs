using System.IO;

namespace QUANOTO.Platform.ChartsDrawings
{
    /// <summary>
    /// Common routines for working with files
    ///
    /// - Check file paths
    ///
    /// </summary>
    public static class FileHelpers

    {
        /// <summary>
        /// Checks a file path for whether it is Fully Qualified considering UNC paths
        /// </summary>
        /// <param name="path">Path to check</param>
        /// <returns></returns>
        public static bool IsFullPath(string path)
        {
            // Invalid characters are rejected first, because the Path methods below can throw on
            // them in .NET Framework.
            if (string.IsNullOrWhiteSpace(path) || path.IndexOfAny(Path.GetInvalidPathChars()) != -1 || !Path.IsPathRooted(path))
                return false;

            string pathRoot = Path.GetPathRoot(path);
            // Roots like "\" or "C:" are relative to the current drive or directory, so they are
            // not full. "/" is let through.
            if (pathRoot.Length <= 2 && pathRoot != "/") // Accounts for this "\abc" which is only half qualified
                return false;

            // Any root not starting with two backslashes, such as "C:\" or "/", is full.
            if (pathRoot[0] != '\\' || pathRoot[1] != '\\')
                return true;

            // "\\server\share" trims to "server\share", which contains a backslash.
            return pathRoot.Trim('\\').IndexOf('\\') != -1; // A UNC server name without a share name (e.g "\\NAME" or "\\NAME\") is invalid
        }
    }
}
