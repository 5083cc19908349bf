/*
 * Access levels 1 and 2, the same numbers as ShareOrderUserAccessEnum; no member is 0.
 */
namespace QUANOTO.Ecat.Domain.Enums;

public enum OrderPermissionEnum
{
    ReadWrite = 1,
    ReadOnly = 2
}
