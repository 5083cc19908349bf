using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace QUANOTO.Ecat.Reporting
{
    /// <summary>
    /// Looks up resources in the assembly of the given type, or of this class when none is given.
    /// </summary>
    internal class ResourceLoader(Type? type = null)
    {
        internal readonly Type? Type = type ?? typeof(ResourceLoader);

        /// <summary>
        /// Loads the specified embedded resource from the assembly of <see cref="Type"/>.
        /// </summary>
        /// <param name="filename">
        /// The name of the file to load, with extension
        /// </param>
        /// <returns>
        /// A <see cref="ResourceLoaderResult"/> holding the contents, or an exception if the file was not found or could not be read.
        /// </returns>
        internal ResourceLoaderResult Load(string filename)
        {
            ResourceLoaderResult result = new();
            bool found = false;

            try
            {
                Assembly asm = Assembly.GetAssembly(Type);
                string[] resources = asm.GetManifestResourceNames();
                // Matches the first resource name that ends with the filename, ignoring case, so a
                // short name like "a.trdp" also matches any longer name ending the same way.
                string resource = resources.FirstOrDefault(n => n.EndsWith(filename, StringComparison.OrdinalIgnoreCase));
                if (resource != null)
                {
                    found = true;

                    using MemoryStream ms = new();
                    asm.GetManifestResourceStream(resource).CopyTo(ms);
                    result.Contents = ms.ToArray();
                }
            }
            catch (Exception ex) { result.Exception = ex; }

            // A read error is kept as it is; the not-found exception is added only when nothing
            // else went wrong.
            if (!found)
                if(!result.HasException)
                    result.Exception = new FileNotFoundException($"'{filename}' was not found for '{Type}'.");

            return result;
        }
    }
}
