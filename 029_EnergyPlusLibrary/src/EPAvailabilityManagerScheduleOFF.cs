/*
 * Plain field holder pairing a name with a schedule name.
 */
namespace EnergyPlusLibrary
{
    public class EPAvailabilityManagerScheduleOFF
    {
        public string name;
        public string schedname;

    }
}
