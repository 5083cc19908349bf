/*
 * Plain field holder for a name, one node name and one temperature.
 */
namespace EnergyPlusLibrary
{
    public class EPAvailabilityManagerHighTempTurnOFF
    {

        public string name;
        public string nodename;
        public double temp;


    }

    
}
