/*
 * Supplies 50 as the system-slot limit that DataPlantSystemParms loops up to.
 */
namespace ZoneLoadsLib
{
    public class MAXSystemsClass
    {
        public int nmaxsystems = 50;
        public MAXSystemsClass()
        {
        }
    }
}
