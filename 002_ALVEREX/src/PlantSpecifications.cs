/*
 * Loads one plant's equipment cost, annual maintenance and electric, gas and oil rate codes into
 * fields and drop-down lists built by the FieldsDialog base, then writes them back when
 * AcceptFields passes. SetData must run before the dialog is shown, since it fixes which plant is
 * edited and fills every list from the rate tables. All number checks come before any write, so a
 * rejected entry leaves the plant as it was.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZoneLoadsLib;

namespace ALVEREX
{
    /// <summary>
    /// Edits the costs of the plant at index which and the utility rates it pays: the electric,
    /// gas and oil rate codes are picked from the project's rates. GetData hands back the whole
    /// plants array.
    /// </summary>
    public class PlantSpecifications : FieldsDialog
    {
        private PlantDatas[] plants;
        private int whichplant;
        private Size passsize;
        private TextBox tbEquipmentCost;
        private TextBox tbMaintenance;
        private ComboBox[] cbRates = new ComboBox[3];

        public PlantSpecifications()
        {
            Text = "Plant Specifications";
            tbEquipmentCost = AddField("tbEquipmentCost", "Equipment cost, $");
            tbMaintenance = AddField("tbMaintenance", "Annual maintenance, $");
            cbRates[0] = AddChoice("cbElectricRate", "Electric rate");
            cbRates[1] = AddChoice("cbGasRate", "Gas rate");
            cbRates[2] = AddChoice("cbOilRate", "Oil rate");
        }

        public void SetData(string[] pnames, PlantDatas[] inplants, int nplants, int which, AllAllRateDatas aard, Size newsize)
        {
            plants = inplants;
            whichplant = which;
            passsize = newsize;
            PlantDatas plant = plants[whichplant];
            Text = "Plant Specifications: " + pnames[whichplant];
            tbEquipmentCost.Text = plant.dpCosts.Value[0].ToString();
            tbMaintenance.Text = plant.dpCosts.Value[1].ToString();
            // k pairs each list with Urate[k] and UtilityCode[k]: 0 is electric, 1 gas, 2 oil.
            for (int k = 0; k < 3; k++)
            {
                // The first entry leaves the plant without a rate of this kind.
                cbRates[k].Items.Clear();
                cbRates[k].Items.Add("");
                cbRates[k].SelectedIndex = 0;
                for (int r = 0; r < aard.Urate[k].nRates; r++)
                {
                    string code = aard.Urate[k].Rate[r].RateCode;
                    cbRates[k].Items.Add(code);
                    if (code == plant.dpCosts.UtilityCode[k])
                    {
                        // The +1 skips the blank entry. With codes "E1", "E2" and a plant code of
                        // "E2", r is 1 and index 2 is chosen. A code that is not found leaves the
                        // blank selected, and a repeated code selects its last copy.
                        cbRates[k].SelectedIndex = r + 1;
                    }
                }
            }
            OKtoggle = false;
        }

        public PlantDatas[] GetData()
        {
            return plants;
        }

        protected override bool AcceptFields()
        {
            double cost, maintenance;
            if (!FieldCheck.Number(tbEquipmentCost.Text, "Equipment cost", 0, 1.0e+12, out cost) ||
                !FieldCheck.Number(tbMaintenance.Text, "Annual maintenance", 0, 1.0e+12, out maintenance))
            {
                return false;
            }
            PlantDatas plant = plants[whichplant];
            plant.dpCosts.Value[0] = cost;
            plant.dpCosts.Value[1] = maintenance;
            for (int k = 0; k < 3; k++)
            {
                // A selected blank entry is stored as an empty code.
                plant.dpCosts.UtilityCode[k] = (string)cbRates[k].SelectedItem;
            }
            return true;
        }
    }
}
