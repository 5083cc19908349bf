using Microsoft.Win32;

namespace QUANOTO.Ecat.CoreLib.Helpers;

/// <summary>
/// Whether a program is registered to open files with the given extension (".pdf"). Windows keeps
/// the associations in the registry; elsewhere none is known.
/// </summary>
public class FileAssociationInfo(string extension)
{
    public bool Exists
    {
        get
        {
            if (!OperatingSystem.IsWindows())
            {
                return false;
            }
            using RegistryKey? key = Registry.ClassesRoot.OpenSubKey(extension);
            return key != null;
        }
    }
}
