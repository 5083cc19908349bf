/*
 * Plain field holder for a water cooling coil's design flows, temperatures, humidity ratios and
 * node names. It has no output method, and analysis type and exchanger configuration are stored as
 * free text.
 */
namespace EnergyPlusLibrary
{
    public class EPcoolingcoilwater
    {
        public string name;
        public string availschedule;
        public double designwaterflow;
        public double designairflow;
        public double designinletwatertemp;
        public double designinletairtemp;
        public double designoutletairtemp;
        public double designinletairhumrat;
        public double designoutletairhumrat;
        public string waterinletnode;
        public string wateroutletnode;
        public string airinletnode;
        public string airoutletnode;
        public string analysistype;
        public string exchangerconfig;
        public string storagetank;

    }





}
