/*
 * Ranks a customer's role on a job; Undefined is 0, the default.
 */
namespace QUANOTO.Ecat.Domain.Enums;

public enum CustomerJobRelationEnum
{
    Undefined,
    Owner,
    GeneralContractor,
    SubContractor,
    SubSubContractor,
}
