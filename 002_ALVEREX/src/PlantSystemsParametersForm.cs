/*
 * Shows one grid row per plant for its chiller count, boiler count and storage flag, and a second
 * grid with one row per connected plant and system pair for the multiplier. SetData fills both
 * grids and records, for each row of the second one, which plant and system it came from.
 * AcceptFields reads the cells back through those records into a fresh set of parameters. Nothing
 * replaces parms unless every cell passes, so a rejected cell leaves the last accepted result.
 */
using System;
using System.Windows.Forms;
using ZoneLoadsLib;

namespace ALVEREX
{
    /// <summary>
    /// Edits each plant's counts of chillers and boilers, its thermal storage, and the multiplier
    /// of every system it serves. GetData hands back one DataPlantSystemParms per plant (6).
    /// </summary>
    public class PlantSystemsParametersForm : FieldsDialog
    {
        private DataPlantSystemParms[] parms = new DataPlantSystemParms[6];
        private int nplants;
        /// <summary>
        /// rowplant[r] and rowsystem[r] give the plant and system behind row r of gridSystems; at
        /// most 300 such rows fit.
        /// </summary>
        private int[] rowplant = new int[300];
        private int[] rowsystem = new int[300];
        private int nrows;
        private DataGridView gridPlants;
        private DataGridView gridSystems;

        public PlantSystemsParametersForm()
        {
            Text = "Plant Parameters";
            gridPlants = AddGrid("gridPlants", "Plant", "Chillers", "Boilers", "Thermal Storage (1 = yes)");
            gridPlants.Columns[0].ReadOnly = true;
            gridSystems = AddGrid("gridSystems", "Plant", "System", "Multiplier");
            gridSystems.Columns[0].ReadOnly = true;
            gridSystems.Columns[1].ReadOnly = true;
        }

        public void SetData(string[] pnames, string[] snames, PlantDatas[] plants, int nsystems, int innplants, int whichplant)
        {
            nplants = innplants;
            nrows = 0;
            gridPlants.Rows.Clear();
            gridSystems.Rows.Clear();
            for (int p = 0; p < nplants; p++)
            {
                DataPlantSystemParms pp = plants[p].dpParms;
                gridPlants.Rows.Add(pnames[p], pp.nChillers, pp.nBoilers, pp.HasThermalStorage ? 1 : 0);
                for (int s = 0; s < nsystems; s++)
                {
                    if (plants[p].PtoS.SystemConnect[s])
                    {
                        gridSystems.Rows.Add(pnames[p], snames[s], pp.Multiplier[s]);
                        rowplant[nrows] = p;
                        rowsystem[nrows] = s;
                        nrows++;
                    }
                }
            }
            if (whichplant >= 0 && whichplant < nplants)
            {
                // Column 1, Chillers, is the first editable column.
                gridPlants.CurrentCell = gridPlants.Rows[whichplant].Cells[1];
            }
            OKtoggle = false;
        }

        public DataPlantSystemParms[] GetData()
        {
            return parms;
        }

        protected override bool AcceptFields()
        {
            // Only entries 0 to nplants-1 are filled.
            DataPlantSystemParms[] newparms = new DataPlantSystemParms[6];
            for (int p = 0; p < nplants; p++)
            {
                double chillers, boilers, storage;
                // The chiller and boiler tables hold ten of each.
                if (!CellNumber(gridPlants, p, 1, 0.0, 10.0, out chillers) ||
                    !CellNumber(gridPlants, p, 2, 0.0, 10.0, out boilers) ||
                    !CellNumber(gridPlants, p, 3, 0.0, 1.0, out storage))
                {
                    return false;
                }
                newparms[p] = new DataPlantSystemParms();
                // Fractions are cut off, so 2.7 chillers become 2.
                newparms[p].nChillers = (int)chillers;
                newparms[p].nBoilers = (int)boilers;
                // Any storage value below 1, such as 0.5, means no storage.
                newparms[p].HasThermalStorage = storage >= 1.0;
            }
            for (int r = 0; r < nrows; r++)
            {
                double multiplier;
                if (!CellNumber(gridSystems, r, 2, 1.0, 1000.0, out multiplier))
                {
                    return false;
                }
                // Multipliers are cut to whole numbers. Systems a plant does not serve keep
                // whatever multiplier a new DataPlantSystemParms starts with.
                newparms[rowplant[r]].Multiplier[rowsystem[r]] = (int)multiplier;
            }
            parms = newparms;
            return true;
        }
    }
}
