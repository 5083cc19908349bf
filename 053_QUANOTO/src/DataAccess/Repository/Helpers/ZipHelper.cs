/*
 * Extracts every file entry of a zip archive into a directory. The given password text is first
 * passed through Crypto.Decrypt, and the result is applied as the archive password when it is not
 * empty. Each entry's target path must resolve under the output directory, or extraction stops
 * with an exception and files already written are kept.
 */
using PelneVan;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

namespace QUANOTO.DataAccess.Repository.Helpers
{
    public class ZipHelper
    {
        public static void ExtractZipWithPassword(string zipFilePath, string outputDirectory, string base64Password)
        {
            var passwordText = Crypto.Decrypt(base64Password);

            using (var fs = File.OpenRead(zipFilePath))
            using (var zip = new ZipFile(fs))
            {
                if (!string.IsNullOrEmpty(passwordText))
                {
                    zip.Password = passwordText;
                }

                // An empty output directory means the current directory. The trailing separator
                // added below keeps the prefix check from accepting a sibling such as out2 when
                // the base is out.
                var baseFullPath = Path.GetFullPath(string.IsNullOrEmpty(outputDirectory) ? "." : outputDirectory);
                if (!Path.EndsInDirectorySeparator(baseFullPath))
                {
                    baseFullPath += Path.DirectorySeparatorChar;
                }

                foreach (ZipEntry entry in zip)
                {
                    // Directory entries are skipped; the folders they imply are created from each
                    // file's own path below.
                    if (!entry.IsFile)
                        continue;

                    var fileName = entry.Name;
                    var buffer = new byte[4096];

                    // With base /data/out/, an entry named ../x resolves to /data/x, fails the
                    // prefix test and throws.
                    var fullPath = Path.GetFullPath(Path.Combine(baseFullPath, fileName));
                    if (!fullPath.StartsWith(baseFullPath, StringComparison.Ordinal))
                    {
                        throw new InvalidDataException($"Zip entry '{fileName}' resolves outside the output directory.");
                    }

                    // Guard against empty directory parts (e.g., entry.Name had backslashes, or outputDirectory was empty)
                    var directoryName = Path.GetDirectoryName(fullPath);
                    if (!string.IsNullOrWhiteSpace(directoryName))
                    {
                        Directory.CreateDirectory(directoryName);
                    }

                    // File.Create overwrites any existing file at the target path.
                    using (var zipStream = zip.GetInputStream(entry))
                    using (var fileStream = File.Create(fullPath))
                    {
                        StreamUtils.Copy(zipStream, fileStream, buffer);
                    }
                }
            }
        }
    }
}
