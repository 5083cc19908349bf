/*
 * Three outcomes; DidCancel is 0, so an unset result reads as DidCancel.
 */
namespace QUANOTO.Ecat.Domain.Enums;

public enum JobInfoValidationResultEnum
{
    DidCancel,
    Passed,
    Failed
}
