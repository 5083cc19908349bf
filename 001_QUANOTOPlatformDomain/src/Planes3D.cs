/*
 * Coordinate planes and axes; XZ is an alias of ZXPlane.
 */
namespace QUANOTO.Platform.Domain
{
    public enum Planes3D
    {
        NotSet,
        XYPlane,
        YZPlane,
        ZXPlane,
        XY = XYPlane,
        XZ = ZXPlane,
        YZ = YZPlane,
        NONE = NotSet,
        X,
        Y,
        Z,
    }
}
