/*
 * Names three grid display modes; Default is 0, the unset value.
 */
namespace QUANOTO.Ecat.Domain.Enums;

public enum GridViewType
{
    Default,
    ViewOnly,
    Status
}
