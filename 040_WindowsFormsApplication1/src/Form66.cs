using System;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Tariff step: the twelve monthly values of the variable taxes.
    /// Back and Next store the fields; forward tells which was chosen.
    /// </summary>
    public class Form66 : TemplateStepForm
    {
        public Form66()
        {
            Text = "Monthly Taxes";
            Name = "Form66";
        }

        private double[] values;

        public void SetData(double[] invalues)
        {
            values = invalues;
            forward = false;
            fields.AddArray(values, "values", "Month");
        }

        public double[] GetData()
        {
            return values;
        }
    }
}
