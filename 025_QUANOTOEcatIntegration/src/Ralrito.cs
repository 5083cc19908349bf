using Serilog;
using System.Diagnostics;

namespace QUANOTO.Ecat.Integration
{
    /// <summary>
    /// Represents the types of BAS6 processes which are created and used.
    /// </summary>
    public class Ralrito
    {
		/// <summary>
		/// Version of the WINTADS BAS6 executable
		/// </summary>
		public const string WINTADS_FILE_VERSION = "1.1.53.0";

        /// <summary>
        /// Version of the WINTADS BAS6 executable
        /// </summary>
        public const string WINTADS_PRODUCT_VERSION = "1.1.53.0";

		/// <summary>
		/// Name of the WINTADS BAS6 process
		/// </summary>
		public const string WINTADS_NAME = "WinTads";

        /// <summary>
        /// Version of the BAS6 service executable
        /// </summary>
        public const string RALRITO_SERVICE_FILE_VERSION = "1.0.0.0";

        /// <summary>
        /// Version of the BAS6 service executable
        /// </summary>
        public const string RALRITO_SERVICE_PRODUCT_VERSION = "1.0.0+6a0b65901187e28bbdc39e4537555f4e9b5425e7";

		/// <summary>
		/// Name of the ralrito service process
		/// </summary>
		public const string RALRITO_SERVICE_NAME = "ValbeTra.Service";

		/// <summary>
		/// Indicates whether the RALRITO installation is valid for use.
		/// </summary>
		private static bool _validInstallation;

		/// <summary>
		/// This tracks the running WINTADS.EXE instance that the executable will use.
		/// </summary>
		private static Process? _winTadsProcess;

        /// <summary>
        /// Indicates whether the BAS6 installation is valid or not.
        /// </summary>
        /// <remarks>
        /// The executable does not rely on BAS6 to be available, but 
        /// some functionality may not available depending on the version 
        /// that is installed.
        /// </remarks>
        public static bool IsValid => _validInstallation;

        /// <summary>
        /// Null until InitializeWinTads has started an instance. It may still refer to a process
        /// that has since exited.
        /// </summary>
        public static Process? WinTadsProcess => _winTadsProcess;

        /// <summary>
        /// Retrieves the BAS6 installation path
        /// </summary>
        /// <remarks>
        /// The ProgramData environment variable may not be RALRITO's installation folder
        /// as it has been previously installed in the Users folder, however this hasn't 
        /// been rigorously confirmed.
        /// </remarks>
        /// <returns>
        /// Returns the BAS6 installation path.
        /// </returns>
        public static string GetRalritoRootPath()
        {
            // The base path depends on the current user's LocalApplicationData folder, for example
            // C:\Users\name\AppData\Local\Programs\Computair.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Programs", "Computair");
        }

        /// <summary>
        /// Returns the file path of the BAS6 service executable
        /// </summary>
        /// <remarks>
        /// Starting with the x-mas 2024 release of BAS6, the installation folder is 
        /// now the Local Application folder, which didn't appear to be the case in 
        /// earlier versions, which is why the ProgramData environment variable may 
        /// not be consistent and aren't considering the ProgramData folder. 
        /// 
        /// Likewise, the RALRITO service executable was moved from root to the Services 
        /// subfolder within the installation folder, so that also needs to be considered 
        /// going forward.
        /// </remarks>
        /// <returns>
        /// Returns a BAS6 service file path
        /// </returns>
        public static string GetRalritoServicePath()
        {
			// The service file name is taken from the process name constant, so renaming one
			// changes the other.
			return Path.Combine(GetRalritoRootPath(), "Services", $"{RALRITO_SERVICE_NAME}.exe");
		}

		/// <summary>
		/// Returns the BAS6 service file version information.
		/// </summary>
		/// <returns>
		/// Returns an instance of the <see cref="FileVersionInfo"/> for the BAS6 Service executable.
		/// </returns>
		public static FileVersionInfo GetRALRITOServiceVersionInfo() 
		{ 
			// Builds the same path as GetRalritoServicePath, so both must be changed together.
			return FileVersionInfo.GetVersionInfo(Path.Combine(GetRalritoRootPath(), "Services", $"{RALRITO_SERVICE_NAME}.exe"));
        }

        /// <summary>
        /// Returns the RALRITO WinTads executable path to be used for document conversion
        /// </summary>
        /// <remarks>
        /// Starting with the x-mas 2024 release of BAS6, the installation folder is 
        /// now the Local Application folder, which didn't appear to be the case in 
        /// earlier versions, which is why the ProgramData environment variable may
        /// not be consistent. 
        /// </remarks>
        /// <returns>
        /// Returns an absolute path to RALRITO's WinTads executable
        /// </returns>
        public static string GetWintadsPath() 
		{ 
            return Path.Combine(GetRalritoRootPath(), "RALRITO", "WinTads.exe");
        }

        /// <summary>
        /// Returns the BAS6 wintads.exe file version information.
        /// </summary>
        /// <returns>
        /// Returns an instance of the <see cref="FileVersionInfo"/> for the WinTads executable.
        /// </returns>
        public static FileVersionInfo GetWintadsVersionInfo()
        {
            return FileVersionInfo.GetVersionInfo(GetWintadsPath());
        }

        /// <summary>
        /// Starts the BAS6 service in the background for full BAS6 functionality.
        /// </summary>
        /// <remarks>
        /// BAS6 version x-mas 2024 introduced a service which is not utilized by 
        /// previous versions of BAS6. The service is not required, but does enhance 
        /// functionality when previewing documents, especially when previewing them 
        /// one after the other.
        /// </remarks>
        /// <returns>
        /// Returns true if it's likely that it was initialized or already running, otherwise false.
        /// </returns>
        public static bool InitialRalritoService()
        {
			Process? process = null;
			try
			{
				// Looks up the service by its fixed process name, so an instance started by
				// anything else is reused rather than a second one being launched.
				Process[] processes = Process.GetProcessesByName("ValbeTra.Service");
				if (processes.Length == 0)
				{
					var startInfo = new ProcessStartInfo()
					{
						FileName = GetRalritoServicePath(),
						Arguments = "/k",
						CreateNoWindow = true,
						UseShellExecute = false
					};
					// Process.Start can return null, which leaves the result false.
					process = Process.Start(startInfo);
				}
				else
				{
					// When several instances are running, only the first one returned is checked
					// for exit.
					process = processes[0];
				}
			}
			catch (Exception ex)
			{
				Log.Error(ex, "[Ralrito] initialization error");
			}

			// Reports false when no process was found or started, or when the found or started
			// process has already exited. A failure to start is logged and also ends here as
			// false.
			return process != null && !process.HasExited;
		}

        /// <summary>
        /// Starts and maintains a single instance of the WINTADS.EXE process used by BAS6
        /// </summary>
        /// <remarks>
        /// WINTADS.EXE processes accept a single InDesign document to export in one 
        /// execution. The bridge will need to maintain an active instance of this 
        /// executable throughout its execution.
        /// </remarks>
        /// <returns>
        /// Returns true if it's likely that it was initialized or already running, otherwise false.
        /// </returns>
        public static bool InitializeWinTads()
		{
			try
			{
				Process[] processes = Process.GetProcessesByName("WinTads");
				bool shouldStart = processes.Length == 0;
				foreach (var process in processes)
				{
					// Only a running WinTads whose Id matches the tracked instance can reset the
					// start decision. Other instances alone leave shouldStart false, so one
					// started elsewhere blocks a new start without being tracked.
					if (process.Id == _winTadsProcess?.Id)
					{
						// A matching Id with an exited tracked process means the tracked handle is
						// stale, so a new instance is started.
						shouldStart = _winTadsProcess.HasExited;
					}
				}

				if (shouldStart)
				{
					var startInfo = new ProcessStartInfo()
					{
						FileName = GetWintadsPath(),
						Arguments = "-esp"
					};
					// This replaces the tracked instance. If Process.Start returns null, the field
					// becomes null and the method reports false.
					_winTadsProcess = Process.Start(startInfo);
				}

			}
			catch (Exception ex)
			{
				Log.Error(ex, "[RALRITO] processing error");
			}

			// Reflects only the tracked instance, so this returns false when an untracked WinTads
			// is running and nothing was started.
			return _winTadsProcess != null && !_winTadsProcess.HasExited;
		}

        /// <summary>
        /// Verifies whether RALRITO required installations is available for use
        /// </summary>
        public static bool IsValidRalritoInstallation()
        {
            // Cleared first so that a missing file, missing version data or a mismatch always
            // leaves the installation marked invalid.
            _validInstallation = false;

            // Check for installation of RALRITO.
            // Check validity of the RALRITO installation to be used.

            if (File.Exists(GetWintadsPath()) &&
				File.Exists(GetRalritoServicePath()))
            {
                FileVersionInfo? wintadsVersion = GetWintadsVersionInfo();
                FileVersionInfo? serviceVersion = GetRALRITOServiceVersionInfo();

                if (wintadsVersion != null
                    && serviceVersion != null)
                {
                    // Missing version strings become empty, which never equals the expected
                    // constants, so they fail the check instead of throwing.
                    string winTadsProductVersion = wintadsVersion.ProductVersion ?? string.Empty;
                    string winTadsFileVersion = wintadsVersion.FileVersion ?? string.Empty;

					string serviceProductVersion = serviceVersion.ProductVersion ?? string.Empty;
					string serviceFileVersion = serviceVersion.FileVersion ?? string.Empty;

                    // Verify whether the application is a version which this application should work with.
					_validInstallation = winTadsProductVersion.Equals(WINTADS_PRODUCT_VERSION) &&
                        winTadsFileVersion.Equals(WINTADS_FILE_VERSION) &&
						serviceProductVersion.Equals(RALRITO_SERVICE_PRODUCT_VERSION) &&
						serviceFileVersion.Equals(RALRITO_SERVICE_FILE_VERSION);
                }
            }

            return _validInstallation;
        }
    }
}
