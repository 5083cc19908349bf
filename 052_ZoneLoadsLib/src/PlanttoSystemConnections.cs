/*
 * Keeps one connection flag per system slot, 50 in all, each starting false.
 */
namespace ZoneLoadsLib
{
    public class PlanttoSystemConnections
    {
        public bool[] SystemConnect = new bool[50];
        public PlanttoSystemConnections()
        {
            for (int i = 0; i < 50; i++)
            {
                SystemConnect[i] = false;
            }
        }
    }
}
