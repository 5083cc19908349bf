/*
 * Plain field holder for night cycle availability settings; the fan control type is kept as an
 * integer code, not as text.
 */
namespace EnergyPlusLibrary
{
    public class EPAvailabilityManagerNightCycle
    {
        public string name;
        public string applicabilityschedulename;
        public string fanschedulename;
        public int fancontroltype;
        public double thermostattolerance;
        public double cyclingruntime;
        public string zonecontrolname;

    }


}
