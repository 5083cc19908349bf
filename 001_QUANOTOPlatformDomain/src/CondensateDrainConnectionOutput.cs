/*
 * Describes condensate drain connections: pipe size, count, static pressure and two minimum trap
 * heights.
 */
namespace QUANOTO.Platform.Domain;

internal class CondensateDrainConnectionOutput
{
    internal double NominalPipeSize_in;
    internal int Quantity;
    internal double StaticPressure_inwg;
    internal double TrapHeightMinimum_in;
    internal double TrapHeightMinimum2_in;
}
