/*
 * Launches external programs that sit below the directory returned by
 * SettingHelper.GetEcat4Location. Each public opener appends its own fixed relative path and calls
 * OpenExternalFile. The two energy-and-economics openers also pass an identical fixed argument
 * string, while the other three pass none. OpenExternalFile then picks the Process.Start overload
 * according to whether an argument string is present.
 */
using QUANOTO.Setting;
using System.Diagnostics;

namespace QUANOTO.Ecat.Orders.Utilities
{
    public static class CalculatorOpener
    {
        public static void OpenEnergyAndEconomics()
        {
            // Plain concatenation adds no separator, so the leading backslash in this path
            // supplies the one between the location and the program folder.
            string filePath = @"\AEEAP\ENPC\ALVEREX.exe";
            // This literal is passed verbatim as the command-line argument string and is identical
            // to the one in OpenDetailedEnergyAndEconomics, so changing one does not change the
            // other.
            string base64Encoded = @"/3bi+8[Bu_%tk.9GkTq#-H8bU^#6wGGk(Tq6I~?LeoJlGmepAAH+?!FF9Sz=exj+O*-VwXGsa9`*W_!Y$p?Ssp9lpnrF*a]cqs)r)jU4qxU_Hu#+Jwv2Xm9]Xc0l2wXyg'6hfLdwruCqrID._3X@rXVkqfQeRr?*`zKrB.}lome++RWmbxHV}jveG94?VxEm`tzyhqXSF2Dz)mb6yx(oEo7rv}w{diq~9SmVlKm=1%y*ojeLNwNvlhW1k'!f*L7q:";
            OpenExternalFile(SettingHelper.GetEcat4Location() + filePath, base64Encoded);
        }
        public static void OpenDetailedEnergyAndEconomics()
        {
            string filePath = @"\AEEAP\ADEEAP SOURCE\adeeap.exe";
            string base64Encoded = @"/3bi+8[Bu_%tk.9GkTq#-H8bU^#6wGGk(Tq6I~?LeoJlGmepAAH+?!FF9Sz=exj+O*-VwXGsa9`*W_!Y$p?Ssp9lpnrF*a]cqs)r)jU4qxU_Hu#+Jwv2Xm9]Xc0l2wXyg'6hfLdwruCqrID._3X@rXVkqfQeRr?*`zKrB.}lome++RWmbxHV}jveG94?VxEm`tzyhqXSF2Dz)mb6yx(oEo7rv}w{diq~9SmVlKm=1%y*ojeLNwNvlhW1k'!f*L7q:";
            OpenExternalFile(SettingHelper.GetEcat4Location() + filePath, base64Encoded);
        }

        public static void OpenEngineeringToolkit()
        {
            string filePath = @"\ees\QUANOTO Engineering Toolkit.exe";
            OpenExternalFile(SettingHelper.GetEcat4Location() + filePath);
        }

        public static void OpenEnergyComparison()
        {
            string eCatLocation = SettingHelper.GetEcat4Location();
            string filePath = @"\ees\Energy Comparision Digital vs Standard Compressors.EXE";
            OpenExternalFile(SettingHelper.GetEcat4Location() + filePath);
        }

        public static void OpenSwimmingPoolCalculator()
        {
            string filePath = @"\ees\QUANOTO POOL CALCULATOR.EXE";
            OpenExternalFile(SettingHelper.GetEcat4Location() + filePath);
        }

        /// <summary>
        /// Null and empty arguments both take the single-parameter Process.Start branch, which lets
        /// callers omit them; if the program cannot be started, Process.Start throws and the
        /// exception reaches the caller.
        /// </summary>
        public static void OpenExternalFile(string path, string arguments = "")
        {
            // Null is tested before the empty comparison; a whitespace-only string counts as
            // non-empty and is passed on as arguments.
            if (arguments != null && arguments != string.Empty)
            {
                Process.Start(path, arguments);
            }
            else
            {
                Process.Start(path);
            }
        }
    }
}
