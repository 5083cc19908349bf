/*
 * Names circuit arrangements; members take implicit values 0 to 18 in declared order.
 */
namespace QUANOTO.Ecat.Domain.Enums;
public enum CircuitType
{
    Single,
    Half,
    Full,
    H,
    J,
    K,
    L,
    N,
    P,
    Q,
    R,
    S,
    T,
    U,
    Counterflow,
    Simplex,
    FourPipe,
    OnePass,
    TwoPipe
}
