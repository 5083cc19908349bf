/*
 * Plain data holder for hybrid ventilation availability settings, with no output method. Unlike
 * the other availability holders, it creates its own cubiccurve and ZoneVentilation objects at
 * construction, so those two members are not null on a new instance.
 */
namespace EnergyPlusLibrary
{
    public class EPAvailabilityManagerHybridVent
    {

        public string name;
        public string HVACAirLoopname;
        public string controlledzonename;
        public string ventilationcontrolmodeschedulename;
        public int useweatherfilerainindicators;
        public double maxwindspeed;
        public double minoutdoortemp;
        public double maxoutdoortemp;
        public double minoutdoorenthalpy;
        public double maxoutdoorenthalpy;
        public double minoutdoordewpoint;
        public double minoutdoorventschedule;

        public string simpleairflowschedule;

        public cubiccurve openingfactorwindspeedcurve = new cubiccurve();
        public ZoneVentilation zonevent = new ZoneVentilation();

    }
}
