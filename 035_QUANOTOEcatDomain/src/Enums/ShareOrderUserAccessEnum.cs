/*
 * Same values 1 and 2 as OrderPermissionEnum; 0 names no member.
 */
namespace QUANOTO.Ecat.Domain.Enums;

public enum ShareOrderUserAccessEnum
{
    ReadWrite = 1,
    ReadOnly = 2
}
