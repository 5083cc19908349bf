/*
 * Launches external calculator programs installed in a Calculators folder under the local
 * application data root. Each public Open method joins that folder with its own relative
 * executable path, and sometimes a fixed argument string. It hands these, with a display name, to
 * OpenExternalFile, which checks the path, honours the static PreventExecution switch and starts
 * the process. Every method reports the outcome as a bool and logs failures through the static
 * Serilog logger instead of throwing, so callers only need to check the return value.
 */
using System.Diagnostics;
using System.IO;
using Serilog;
using System.ComponentModel;

namespace QUANOTO.Ecat.CoreLib;

public static class CalculatorOpener
{
    /// <summary>
    /// Gets or sets a value indicating whether file execution should be prevented.
    /// Set to true in test environments to prevent actual process launching.
    /// </summary>
    public static bool PreventExecution { get; set; }

    private static string SaveRootFolderPath
    {
        get
        {
            // Plain concatenation adds no separator, so this relies on StaticData.RootDirectory
            // starting with one. The backslashes are converted to the system separator only inside
            // OpenExternalFile.
            return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + StaticData.RootDirectory + "\\Calculators";
        }
    }

    public static bool OpenEnergyAndEconomics()
    {
        try
        {
            // Relative to the Calculators folder; the leading backslash supplies the separator
            // between the two parts.
            var rootUrl = "\\AEEAP\\ENPC\\ALVEREX.exe";
			// Passed to the process unchanged as its command-line arguments.
			var argsUrl = "/3bi+8[Bu_%tk.9GkTq#-H8bU^#6wGGk(Tq6I~?LeoJlGmepAAH+?!FF9Sz=exj+O*-VwXGsa9`*W_!Y$p?Ssp9lpnrF*a]cqs)r)jU4qxU_Hu#+Jwv2Xm9]Xc0l2wXyg'6hfLdwruCqrID._3X@rXVkqfQeRr?*`zKrB.}lome++RWmbxHV}jveG94?VxEm`tzyhqXSF2Dz)mb6yx(oEo7rv}w{diq~9SmVlKm=1%y*ojeLNwNvlhW1k'!f*L7q:";

            return OpenExternalFile(SaveRootFolderPath + rootUrl, argsUrl, "Energy and Economics Calculator");
        }
        catch (Exception ex)
        {
            Log.Error(ex, "Failed to open Energy and Economics Calculator: {ErrorMessage}", ex.Message);
            return false;
        }
    }

    public static bool OpenDetailedEnergyAndEconomics()
    {
        try
        {
            var rootUrl = "\\AEEAP\\ADEEAP SOURCE\\adeeap.exe";
			// Identical to the argument string used by OpenEnergyAndEconomics; only the executable
			// path differs.
			var argsUrl = "/3bi+8[Bu_%tk.9GkTq#-H8bU^#6wGGk(Tq6I~?LeoJlGmepAAH+?!FF9Sz=exj+O*-VwXGsa9`*W_!Y$p?Ssp9lpnrF*a]cqs)r)jU4qxU_Hu#+Jwv2Xm9]Xc0l2wXyg'6hfLdwruCqrID._3X@rXVkqfQeRr?*`zKrB.}lome++RWmbxHV}jveG94?VxEm`tzyhqXSF2Dz)mb6yx(oEo7rv}w{diq~9SmVlKm=1%y*ojeLNwNvlhW1k'!f*L7q:";

            return OpenExternalFile(SaveRootFolderPath + rootUrl, argsUrl, "Detailed Energy and Economics Calculator");
        }
        catch (Exception ex)
        {
            Log.Error(ex, "Failed to open Detailed Energy and Economics Calculator: {ErrorMessage}", ex.Message);
            return false;
        }
    }

    public static bool OpenEngineeringToolkit()
    {
        try
        {
            var rootUrl = "\\ees\\QUANOTO Engineering Toolkit.exe";

            // An empty argument string makes OpenExternalFile use the Process.Start overload that
            // takes only a path. The remaining tools are launched the same way.
            return OpenExternalFile(SaveRootFolderPath + rootUrl, "", "Engineering Toolkit");
        }
        catch (Exception ex)
        {
            Log.Error(ex, "Failed to open Engineering Toolkit: {ErrorMessage}", ex.Message);
            return false;
        }
    }

    public static bool OpenPsychrometrics()
    {
        try
        {
            var rootUrl = "\\ees\\QUANOTO Engineering Toolkit - Psychrometrics.exe";

            return OpenExternalFile(SaveRootFolderPath + rootUrl, "", "Psychrometrics Calculator");
        }
        catch (Exception ex)
        {
            Log.Error(ex, "Failed to open Psychrometrics Calculator: {ErrorMessage}", ex.Message);
            return false;
        }
    }

    public static bool OpenFluids()
    {
        try
        {
            var rootUrl = "\\ees\\QUANOTO Toolkit - Fluids.exe";

            return OpenExternalFile(SaveRootFolderPath + rootUrl, "", "Fluids Calculator");
        }
        catch (Exception ex)
        {
            Log.Error(ex, "Failed to open Fluids Calculator: {ErrorMessage}", ex.Message);
            return false;
        }
    }

    public static bool OpenMiscellaneous()
    {
        try
        {
            var rootUrl = "\\ees\\QUANOTO Toolkit - Misc.EXE";

            return OpenExternalFile(SaveRootFolderPath + rootUrl, "", "Miscellaneous Calculator");
        }
        catch (Exception ex)
        {
            Log.Error(ex, "Failed to open Miscellaneous Calculator: {ErrorMessage}", ex.Message);
            return false;
        }
    }

    public static bool OpenSwimmingPoolCalculator()
    {
        try
        {
            var rootUrl = "\\ees\\QUANOTO POOL CALCULATOR.EXE";

            return OpenExternalFile(SaveRootFolderPath + rootUrl, "", "Swimming Pool Calculator");
        }
        catch (Exception ex)
        {
            Log.Error(ex, "Failed to open Swimming Pool Calculator: {ErrorMessage}", ex.Message);
            return false;
        }
    }

    /// <summary>
    /// Runs its checks in a fixed order: a blank path, then a missing file, then the test switch,
    /// and only then a real launch. Because the existence check comes first, tests with
    /// PreventExecution set still need the executable on disk to get true. Every failure, including
    /// any exception, is logged and turned into false.
    /// </summary>
    private static bool OpenExternalFile(string path, string arguments = "", string calculatorName = "Calculator")
    {
        try
        {
            // Validate the path
            if (string.IsNullOrWhiteSpace(path))
            {
                Log.Warning("Failed to open {CalculatorName}: Path is null or empty", calculatorName);
                return false;
            }

            // The folder parts are written with backslashes; use this system's separator.
            path = path.Replace('\\', Path.DirectorySeparatorChar);

            // Check if file exists before attempting to start
            if (!File.Exists(path))
            {
                Log.Warning("Failed to open {CalculatorName}: Executable not found at path: {Path}", calculatorName, path);
                return false;
            }

            // Skip actual execution in test environments
            if (PreventExecution)
            {
                Log.Information("Execution prevented for {CalculatorName} at path: {Path} with arguments: {Arguments} (test mode)", calculatorName, path, arguments);
                return true; // Return true to simulate success in tests
            }

            // Start the process
            Process? process;
            // Whitespace-only arguments count as none, so the executable is started without
            // arguments.
            if (!String.IsNullOrWhiteSpace(arguments))
            {
                Log.Information("Launching {CalculatorName} with arguments at path: {Path}", calculatorName, path);
                process = Process.Start(path, arguments);
            }
            else
            {
                Log.Information("Launching {CalculatorName} at path: {Path}", calculatorName, path);
                process = Process.Start(path);
            }

            // Check if process was started successfully
            if (process == null)
            {
                // Process.Start returns null when it starts no new process, and that is treated as
                // a failure.
                Log.Error("Failed to open {CalculatorName}: Process.Start returned null", calculatorName);
                return false;
            }

            // Dispose the process handle
            process?.Dispose();
            
            // Disposing above only releases the handle held here; the launched program keeps
            // running.
            Log.Information("Successfully launched {CalculatorName} at: {Path}", calculatorName, path);
            return true;
        }
        catch (FileNotFoundException ex)
        {
            Log.Error(ex, "Failed to open {CalculatorName}: File not found - {ErrorMessage}", calculatorName, ex.Message);
            return false;
        }
        catch (UnauthorizedAccessException ex)
        {
            Log.Error(ex, "Failed to open {CalculatorName}: Access denied - {ErrorMessage}", calculatorName, ex.Message);
            return false;
        }
        catch (DirectoryNotFoundException ex)
        {
            Log.Error(ex, "Failed to open {CalculatorName}: Directory not found - {ErrorMessage}", calculatorName, ex.Message);
            return false;
        }
        catch (Win32Exception ex)
        {
            // Process.Start throws this when the operating system cannot run the file.
            Log.Error(ex, "Failed to open {CalculatorName}: Win32 error - {ErrorMessage}", calculatorName, ex.Message);
            return false;
        }
        catch (Exception ex)
        {
            // This catch-all keeps the method from ever throwing. The more specific handlers above
            // must stay before it to be reached.
            Log.Error(ex, "Failed to open {CalculatorName}: Unexpected error - {ErrorMessage}", calculatorName, ex.Message);
            return false;
        }
    }
}
