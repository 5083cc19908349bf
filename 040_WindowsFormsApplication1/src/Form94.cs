using System;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Output settings: the table style (column separator and unit conversion, InchPound unless SI)
    /// and the summary reports of the run. copydata stores the boxes; getdata1 and getdata2 hand
    /// the two objects back.
    /// </summary>
    public class Form94 : EditDataForm
    {
        private EPOutputControlTableStyle tablestyle = new EPOutputControlTableStyle();
        private EPOutputtablesummaryreports tables = new EPOutputtablesummaryreports();

        public Form94()
        {
            Text = "Output Tables";
            Name = "Form94";
        }

        public void SetData(bool si)
        {
            tablestyle.columnseparator = 6;
            tablestyle.unitconversions = si ? 0 : 4;
            fields.AddObject(tablestyle, "style", "Table Style (separator 0-6, units 0-4)");
            fields.AddObject(tables, "tables", "Summary Reports");
        }

        public void copydata()
        {
            InterfacetoData();
        }

        public EPOutputControlTableStyle getdata1()
        {
            return tablestyle;
        }

        public EPOutputtablesummaryreports getdata2()
        {
            return tables;
        }
    }
}
