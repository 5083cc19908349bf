/*
 * Plain field holder for a detailed water cooling coil's flow, geometry, conductivities, node
 * names and storage tank, with no output method of its own. The tube row count and tubes per row
 * are stored as doubles, not integers.
 */
namespace EnergyPlusLibrary
{
    public class EPcoolingcoilwaterdetailed
    {
        public string name;
        public string availschedule;
        public double maxflow;
        public double tubeoutsidesurfacearea;
        public double totaltubeinsidearea;
        public double finsurfacearea;
        public double minimumairflowarea;
        public double coildepth;
        public double findiameter;
        public double finthickness;
        public double tubeinsidediameter;
        public double tubeoutsidediameter;
        public double tubethermalconductivity;
        public double finthermalconductivity;
        public double finspacing;
        public double tubedepthspacing;
        public double numberoftuberows;
        public double numberoftubesperrow;
        public string waterinletnode;
        public string wateroutletnode;
        public string airinletnode;
        public string airoutletnode;
        public string waterstoragetank;
    }
}
