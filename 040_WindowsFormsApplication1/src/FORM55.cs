/*
 * Loads tariff schedules and rate parts from two files into a reader, then lists each loaded
 * tariff's name in a list box with the first selected. The constructor reads both files, calls
 * allocaterateparts, takes the tariff count from the reader and, only when it is above zero,
 * copies the first tariff before filling the list.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ZedGraph;  // the graphing library
using Microsoft.Office.Interop.Word;
using System.Resources;


namespace WindowsFormsApplication1
{
    public partial class Form55 : Form
    {
        readintariffobject rtoc = new readintariffobject();
        EnergyPlusLibrary.EPTotalTariff t1 = new EnergyPlusLibrary.EPTotalTariff();
        bool si;
        /// <summary>
        /// Fixed at 200 slots, but only the first ntotaltariffs entries are read when the list is
        /// filled.
        /// </summary>
        public EnergyPlusLibrary.EPTotalTariff[] alltariff = new EnergyPlusLibrary.EPTotalTariff[200];
        EnergyPlusLibrary.Equateclass eq = new EnergyPlusLibrary.Equateclass();
        EnergyPlusLibrary.EPTotalTariff reservetariff = new EnergyPlusLibrary.EPTotalTariff();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox lbNames;
        private System.Windows.Forms.Button AddButton;
        private System.Windows.Forms.Button RenameButton;
        private System.Windows.Forms.Button DuplicateButton;
        private System.Windows.Forms.Button DeleteButton;
        private System.Windows.Forms.Button EditButton;

        public Form55()
        {
            // Has to run first so that lbNames exists before CopyDatatoList adds items to it.
            InitializeComponent();
            rtoc.readinschedules("UtilityTariffs1.idf");
            rtoc.readinrateparts("rateparts1.txt");
            allocaterateparts();

            // This count bounds the loop over alltariff in CopyDatatoList.
            ntotaltariffs = rtoc.ntariffs;
            if (ntotaltariffs > 0)
            {
                // save a copy to reserve for possibility of canceling out.
                reservetariff = eq.equatetotaltariff(alltariff[0]);
            }
            CopyDatatoList();
        }

        private void CopyDatatoList()
        {
            for (int i = 0; i < ntotaltariffs; i++)
            {
                lbNames.Items.Add(alltariff[i].rp.tariffname);
            }
            // With zero tariffs the list stays empty and nothing is selected, because index 0 is
            // out of range on an empty list.
            if (lbNames.Items.Count > 0)
            {
                lbNames.SelectedIndex = 0;
            }
        }

    }
}
