using System;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Economic parameters of the detailed mode: inflation rates, discount rate, life span and
    /// discounted cash flow. Next (forward) goes on to the detailed tariffs; both buttons store the
    /// fields.
    /// </summary>
    public class Form121 : TemplateStepForm
    {
        private economicsparameters ep;

        public Form121()
        {
            Text = "Economic Parameters";
            Name = "Form121";
            button1.Text = "OK";
            button4.Text = "Tariffs ->";
        }

        public void SetData(economicsparameters inep)
        {
            ep = inep;
            forward = false;
            fields.AddObject(ep, "", "Economic Parameters");
        }

        public economicsparameters GetData()
        {
            return ep;
        }
    }
}
