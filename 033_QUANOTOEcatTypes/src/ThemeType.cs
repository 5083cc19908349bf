/*
 * Light or dark appearance, with Light as the zero default.
 */
namespace QUANOTO.Ecat.Types
{
    public enum ThemeType
    {
        Light = 0,
        Dark = 1
    }
}
