/*
 * Power points 1 to 3 with Point aliases; the default 0 names none.
 */
namespace QUANOTO.Platform.Domain
{
    public enum NameplatePowerPoint
    {
        PowerPoint1 = 1,
        PowerPoint2 = 2,
        PowerPoint3 = 3,
        Point1 = PowerPoint1,
        Point2 = PowerPoint2,
        Point3 = PowerPoint3,
    }
}
