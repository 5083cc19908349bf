using ZoneLoadsLib;

namespace ALVEREX
{
    /// <summary>
    /// Assigns systems to plants. The table handed back is [plant, system], 6 by 50, starting
    /// from each plant's PtoS.SystemConnect; the plant at whichplant is shown first.
    /// </summary>
    public class AssignSystemsForm : ConnectionListForm
    {
        public void SetData(string[] pnames, string[] snames, PlantDatas[] plants, int nsystems, int nplants, int whichplant)
        {
            bool[,] table = new bool[6, 50];
            for (int p = 0; p < nplants; p++)
            {
                for (int s = 0; s < nsystems; s++)
                {
                    table[p, s] = plants[p].PtoS.SystemConnect[s];
                }
            }
            Setup(pnames, nplants, snames, nsystems, table, whichplant, "Assign Systems to Plants", "Plant (tick the systems it serves):");
        }

        public bool[,] GetData()
        {
            return connections;
        }
    }
}
