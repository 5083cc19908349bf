using System;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Tariff step: the utility cost tariff object (meter, conversion, schedules).
    /// Back and Next store the fields; forward tells which was chosen.
    /// </summary>
    public class Form58 : TemplateStepForm
    {
        public Form58()
        {
            Text = "Tariff Settings";
            Name = "Form58";
        }

        private EPUtilitycosttariff tariff;
        private RateParts rp;

        public void SetData(bool si, EPUtilitycosttariff intariff, RateParts inrp)
        {
            tariff = intariff;
            rp = inrp;
            forward = false;
            fields.AddObject(tariff, "", "Utility Cost Tariff: " + rp.tariffname);
        }

        public EPUtilitycosttariff GetData()
        {
            return tariff;
        }
    }
}
