/*
 * Two tables of connection flags: a 100-slot system-to-zone array and a 7 by 10 plant-to-system
 * grid, each set to false by its constructor.
 */
namespace EnergyPlusLibrary
{
    public class SystemtoZoneConnections1
    {
        public bool[] ZoneConnect = new bool[100];

        public SystemtoZoneConnections1()
        {
            for (int a=0;a<100;a++)
            {
                ZoneConnect[a] = false;
            }
        }
    }
    public class PlanttoSystemConnections
    {
        /// <summary>
        /// First index runs 0 to 6, second 0 to 9.
        /// </summary>
        public bool[,] SystemConnect = new bool[7,10];

        public PlanttoSystemConnections()
        {
            for (int a = 0; a < 7; a++)
            {
                
                for (int b = 0; b < 10; b++)
                {
                    SystemConnect[a,b] = false;
                }
            }
        }
    }
}
