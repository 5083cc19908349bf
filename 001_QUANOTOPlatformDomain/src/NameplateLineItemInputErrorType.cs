/*
 * Internal error kinds for invalid nameplate line item input, numbered by position from 0 to 9.
 */
namespace QUANOTO.Platform.Domain
{
    internal enum NameplateLineItemInputErrorType
    {
        ElectricHeater_FullLoadAmperageNull,
        Generic_FullLoadAmperageInvalid,
        Generic_RunLoadAmperageInvalid,
        Generic_LockedRotorAmperageInvalid,
        Generic_ModesNotSet,
        FLA_LessThanOne,
        FLA_Missing,
        LRA_LessThanOne,
        NoOperatingStateSelected,
        RLA_LessThanOne,
    }
}
