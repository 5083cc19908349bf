/*
 * Starts at 1, so a zero value matches no member.
 */
namespace QUANOTO.Ecat.CoreLib.Models;
public enum RepOrderInfoEnum
{
    ForeCaster = 1,
    Rep1 = 2,
    Rep2 = 3,
    Rep3 = 4
}
