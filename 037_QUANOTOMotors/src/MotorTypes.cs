/*
 * Lists the motor kinds, with _NOT_SET as the default value.
 */
namespace QUANOTO.Motors
{
    public enum MotorTypes
    {
        _NOT_SET
        ,AC_Induction
        ,ECM
        ,SinglePhase
    }
}
