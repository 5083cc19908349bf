/*
 * Holds one connection flag for each of 100 zone slots, all false after construction.
 */
namespace ZoneLoadsLib
{
    public class SystemtoZoneConnections // StartClass SystemtoZoneConnection
    {
        public bool[] ZoneConnect = new bool[100];

        public SystemtoZoneConnections()
        {
            for (int i = 0; i < 100; i++)
            {
                ZoneConnect[i] = false;
            }
        }

    }
} // EndClass SystemtoZoneConnections
