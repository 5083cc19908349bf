/*
 * Holds the settings of a differential thermostat availability manager: a name, two node names and
 * two temperature-difference limits.
 */
namespace EnergyPlusLibrary
{
    public class EPAvailabilityManagerDifferentialThermostat
    {

        public string name;
        public string hotnode;
        public string coldnode;
        public double tempdiffonlimit;
        public double tempdiffofflimit;


    }



}
