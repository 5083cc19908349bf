using System;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Tariff step: the tariff's name parts and its utility cost tariff object.
    /// Back and Next store the fields; forward tells which was chosen.
    /// </summary>
    public class Form54 : TemplateStepForm
    {
        public Form54()
        {
            Text = "Tariff";
            Name = "Form54";
        }

        private RateParts rp;
        private EPUtilitycosttariff tariff;

        public void setData(bool si, EPUtilitycosttariff intariff, RateParts inrp)
        {
            tariff = intariff;
            rp = inrp;
            forward = false;
            fields.AddObject(rp, "rp", "Rate Parts");
            fields.AddObject(tariff, "tariff", "Utility Cost Tariff");
        }

        public RateParts GetData()
        {
            return rp;
        }

        public EPUtilitycosttariff GetData2()
        {
            return tariff;
        }
    }
}
