/*
 * Plain field holder for a name, one node name, one temperature and an applicability schedule
 * name.
 */
namespace EnergyPlusLibrary
{
    public class EPAvailabilityManagerLowTempTurnOFF
    {

        public string name;
        public string nodename;
        public double temp;
        public string appsched;
        

    }

    
}
