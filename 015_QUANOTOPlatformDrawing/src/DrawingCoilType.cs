/*
 * Enumerates the five coil types a drawing can distinguish.
 */
namespace QUANOTO.Platform.Drawing;

enum DrawingCoilType
{
    Heating,
    Cooling,
    Reheat,
    HotWaterInReheatPosition,
    HotGasBypass
}
