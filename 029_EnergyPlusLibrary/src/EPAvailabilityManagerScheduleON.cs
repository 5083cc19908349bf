/*
 * Plain field holder pairing a name with a schedule name.
 */
namespace EnergyPlusLibrary
{
    public class EPAvailabilityManagerScheduleON
    {
        public string name;
        public string schedname;

    }
}
