using System;

namespace InitialConfiguration
{
    /// <summary>
    /// Provides access static value for root directory 
    /// </summary>
    public static class StaticConfigData
    {
        /// <summary>
        /// Main directory of user config
        /// </summary>
        public static string RootDirectory { get; set; }

        /// <summary>
        /// Set root directory
        /// </summary>
        static StaticConfigData()
        {
            // This must produce the same folder that UserConfigConverter builds for itself, or the
            // settings file would be written somewhere else.
            RootDirectory = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "/QUANOTO";
        }
    }
}
