/*
 * Plain field holder for a zone ventilation definition: the flow rate inputs, fan data, fixed or
 * scheduled indoor, outdoor and delta temperature limits, a wind speed and four coefficients.
 * EPAvailabilityManagerHybridVent creates one of these for each of its instances.
 */
namespace EnergyPlusLibrary
{
    public class ZoneVentilation
    {

        public string name;
        public string ZoneName;
        public string ScheduleName;
        public int flowratecalcmethod;
        public double designflowrate;
        public double flowrateperzonefloorarea;
        public double flowrateperperson;
        public double airchangesperhour;
        public int venttype;
        public double fanpressurerise;
        public double fantotalefficiency;
        public double minindoortemp;
        public string minindoortempschedule;
        public double maxindoortemp;
        public string maxindoortempschedule;
        public double deltatemp;
        public string deltatempschedule;
        public double minoutdoortemp;
        public string minoutdoortempschedule;
        public double maxoutdoortemp;
        public string maxoutdoortempschedule;
        public double windspeed;
        public double[] coeffs = new double[4];
    }




}
