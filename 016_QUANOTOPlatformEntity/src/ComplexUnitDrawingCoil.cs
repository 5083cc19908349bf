/*
 * Pairs a unit drawing coil with its connection; both are fixed at construction and cannot be
 * reassigned.
 */
namespace QUANOTO.Platform.Entity
{
    internal sealed class ComplexUnitDrawingCoil
    {
        internal readonly UnitDrawingCoil Coil;
        internal readonly UnitDrawingCoilConnection Connection;

        internal ComplexUnitDrawingCoil(UnitDrawingCoil coil, UnitDrawingCoilConnection connection)
        {
            Coil = coil;
            Connection = connection;
        }
    }
}
