/*
 * Pairs a System.Version with a path string.
 */
using System;

namespace QUANOTO.Ecat.Domain.Objects
{
    public class ConfigVersionPath
    {
        public Version Version { get; set; }
        public string Path { get; set; }

        public ConfigVersionPath() 
        {
            // Version() is 0.0, so Version is never null after this constructor.
            this.Version = new Version();
        }

        public ConfigVersionPath(Version version, string path) 
        {
            this.Version = version;
            this.Path = path;
        }

        public ConfigVersionPath(string version, string path)
        {
            // Parsing follows System.Version: "2.1" gives Major 2 and Minor 1, while null or
            // malformed text throws.
            this.Version = new Version(version);
            this.Path = path;
        }
    }
}
