using System;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Tariff step: one cost per unit (taxes, or the simple part of a block rate).
    /// Back and Next store the fields; forward tells which was chosen.
    /// </summary>
    public class Form65 : TemplateStepForm
    {
        public Form65()
        {
            Text = "Cost per Unit";
            Name = "Form65";
        }

        private double costperunit;

        public void SetData(double incost, int kind)
        {
            costperunit = incost;
            forward = false;
            fields.AddValue("costperunit", kind == 0 ? "Tax cost per unit" : "Cost per unit", typeof(double), () => costperunit, v => costperunit = (double)v);
        }

        public double GetData()
        {
            return costperunit;
        }
    }
}
