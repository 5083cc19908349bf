/*
 * Lists every zone that each system serves, one grid row per pair, with the zone's people and
 * floor area shown read-only beside the editable air flows and multiplier. SetData records which
 * system and zone stand behind each row. AcceptFields reads the rows back through those records
 * into a fresh [system, zone] table and replaces parms only when every cell passes.
 */
using System;
using System.Windows.Forms;
using ZoneLoadsLib;

namespace ALVEREX
{
    /// <summary>
    /// Edits the air flows of every zone that a system serves, one grid row per connected system
    /// and zone pair. GetData hands back a [system, zone] table, 50 by 100, filled at the
    /// connected pairs.
    /// </summary>
    public class SystemZoneParametersForm : FieldsDialog
    {
        private DataSysZoneParms[,] parms = new DataSysZoneParms[50, 100];
        /// <summary>
        /// rowsystem[r] and rowzone[r] name the pair behind grid row r; 5000 allows one row for
        /// each of the 50 by 100 pairs.
        /// </summary>
        private int[] rowsystem = new int[5000];
        private int[] rowzone = new int[5000];
        private int nrows;
        private int buildingtype;
        private DataGridView grid;

        public SystemZoneParametersForm()
        {
            Text = "System Zone Parameters";
            grid = AddGrid("gridParms", "System", "Zone", "People", "Floor Area", "CFM per Person", "CFM per Sq Ft", "Supply CFM", "Exhaust CFM", "Multiplier");
            grid.Columns[0].ReadOnly = true;
            grid.Columns[1].ReadOnly = true;
            grid.Columns[2].ReadOnly = true;
            grid.Columns[3].ReadOnly = true;
        }

        public void SetData(string[] snames, string[] znames, SystemDatas[] systems, int nzones, int nsystems, double[] people, double[] sqft, int inbuildingtype)
        {
            buildingtype = inbuildingtype;
            nrows = 0;
            grid.Rows.Clear();
            for (int i = 0; i < nsystems; i++)
            {
                for (int j = 0; j < nzones; j++)
                {
                    // A connected pair whose dsZoneParms entry is null gets no row, so it stays
                    // null in the table AcceptFields builds.
                    if (systems[i].StoZ.ZoneConnect[j] && systems[i].dsZoneParms[j] != null)
                    {
                        DataSysZoneParms zp = systems[i].dsZoneParms[j];
                        // people[j] and sqft[j] are indexed by zone and fill the read-only columns
                        // 2 and 3.
                        grid.Rows.Add(snames[i], znames[j], people[j], sqft[j], zp.cfmPerPerson, zp.cfmPerSqFoot, zp.SupplyCFM, zp.ExhaustCFM, zp.Multiplier);
                        rowsystem[nrows] = i;
                        rowzone[nrows] = j;
                        nrows++;
                    }
                }
            }
            OKtoggle = false;
        }

        public DataSysZoneParms[,] GetData()
        {
            return parms;
        }

        protected override bool AcceptFields()
        {
            // Because the table is fresh, pairs with no row come back null. For example, a system
            // joined to zones 0 and 3 yields entries only at [i, 0] and [i, 3].
            DataSysZoneParms[,] newparms = new DataSysZoneParms[50, 100];
            for (int r = 0; r < nrows; r++)
            {
                double perperson, persqft, supply, exhaust, multiplier;
                if (!CellNumber(grid, r, 4, 0.0, 1.0e+06, out perperson) ||
                    !CellNumber(grid, r, 5, 0.0, 1.0e+06, out persqft) ||
                    !CellNumber(grid, r, 6, 0.0, 1.0e+09, out supply) ||
                    !CellNumber(grid, r, 7, 0.0, 1.0e+09, out exhaust) ||
                    !CellNumber(grid, r, 8, 1.0, 1000.0, out multiplier))
                {
                    return false;
                }
                DataSysZoneParms zp = new DataSysZoneParms();
                zp.cfmPerPerson = perperson;
                zp.cfmPerSqFoot = persqft;
                zp.SupplyCFM = supply;
                zp.ExhaustCFM = exhaust;
                // The multiplier is cut to a whole number, so 2.9 becomes 2.
                zp.Multiplier = (int)multiplier;
                newparms[rowsystem[r], rowzone[r]] = zp;
            }
            parms = newparms;
            return true;
        }
    }
}
