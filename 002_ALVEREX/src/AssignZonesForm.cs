using ZoneLoadsLib;

namespace ALVEREX
{
    /// <summary>
    /// Assigns zones to systems. The table handed back is [system, zone], 50 by 100, starting
    /// from each system's StoZ.ZoneConnect.
    /// </summary>
    public class AssignZonesForm : ConnectionListForm
    {
        public void SetData(string[] snames, string[] znames, SystemDatas[] systems, int nzones, int nsystems)
        {
            bool[,] table = new bool[50, 100];
            for (int i = 0; i < nsystems; i++)
            {
                for (int j = 0; j < nzones; j++)
                {
                    table[i, j] = systems[i].StoZ.ZoneConnect[j];
                }
            }
            Setup(snames, nsystems, znames, nzones, table, 0, "Assign Zones to Systems", "System (tick the zones it serves):");
        }

        public bool[,] Getdata()
        {
            return connections;
        }
    }
}
