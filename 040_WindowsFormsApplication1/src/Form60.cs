using System;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Tariff step: a simple (one cost per unit) consumption or demand rate.
    /// Back and Next store the fields; forward tells which was chosen.
    /// </summary>
    public class Form60 : TemplateStepForm
    {
        public Form60()
        {
            Text = "Simple Rate";
            Name = "Form60";
        }

        private SimpleEnergyConsumptionRate rate;

        public void SetData(bool si, EPUtilitycosttariff tariff, RateParts rp, SimpleEnergyConsumptionRate inrate, bool[] times, bool[] seasons, int kind)
        {
            rate = inrate;
            forward = false;
            AddRate(rate, kind == 0 ? "Simple Consumption Rate: " : "Simple Demand Rate: ", rp.tariffname);
        }

        public SimpleEnergyConsumptionRate GetData()
        {
            return rate;
        }

        /// <summary>
        /// Shows the rate object's own fields and those of the charge objects it holds.
        /// </summary>
        private void AddRate(object rate, string heading, string tariffname)
        {
            fields.AddObject(rate, "", heading + tariffname);
            foreach (System.Reflection.FieldInfo f in rate.GetType().GetFields())
            {
                object part = f.GetValue(rate);
                if (part == null || f.FieldType.IsPrimitive || f.FieldType == typeof(string))
                {
                    continue;
                }
                if (part is Array)
                {
                    Array parts = (Array)part;
                    for (int i = 0; i < parts.Length && i < 12; i++)
                    {
                        object item = parts.GetValue(i);
                        if (item != null && !(item is ValueType) && !(item is string))
                        {
                            fields.AddObject(item, f.Name + i + "_", f.Name + " " + (i + 1));
                        }
                    }
                }
                else
                {
                    fields.AddObject(part, f.Name + "_", f.Name);
                }
            }
        }
    }
}
