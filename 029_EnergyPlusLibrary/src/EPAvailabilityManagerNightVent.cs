/*
 * Plain field holder for night ventilation availability settings: schedule names, temperature
 * limits, a flow fraction and a control zone name.
 */
namespace EnergyPlusLibrary
{
    public class EPAvailabilityManagerNightVent
    {

        public string name;
        public string appschedname;
        public string fanschedname;
        public string venttempschedname;
        public double venttempdiff;
        public double venttemplowlimit;
        public double nightventflowfrac;
        public string controlzonename;



    }
}
