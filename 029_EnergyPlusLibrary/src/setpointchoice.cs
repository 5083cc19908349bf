/*
 * Bundles a scheduled, a warmest and an outdoor-air-reset setpoint manager with an integer type
 * code; none of them is chosen here.
 */
namespace EnergyPlusLibrary
{
    public class setpointchoice
    {
        public int setpointtype;
        public EPSetpointmanagerScheduled setpointscheduled = new EPSetpointmanagerScheduled();
        public epsetpointmanagerwarmest setpointwarmest = new epsetpointmanagerwarmest();
        public epsetpointmanageroutdoorairreset setpointoareset = new epsetpointmanageroutdoorairreset();
    }
}
