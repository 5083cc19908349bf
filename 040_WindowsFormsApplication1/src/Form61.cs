/*
 * Shows one block consumption or demand rate of a tariff. SetData keeps the rate, may replace the
 * window caption, and passes the rate to AddRate. AddRate registers the rate and then each object
 * it holds, found through reflection over its public fields. GetData returns the rate reference
 * received.
 */
using System;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Tariff step: a block consumption or demand rate.
    /// Back and Next store the fields; forward tells which was chosen.
    /// </summary>
    public class Form61 : TemplateStepForm
    {
        public Form61()
        {
            Text = "Block Rate";
            Name = "Form61";
        }

        private BlockEnergyConsumptionRate rate;

        public void SetData(bool si, EPUtilitycosttariff tariff, RateParts rp, BlockEnergyConsumptionRate inrate, int kind, int season, string title)
        {
            rate = inrate;
            forward = false;
            // A null or empty title keeps the Block Rate caption set in the constructor.
            if (title != null && title != "")
            {
                Text = title;
            }
            // A kind of 0 picks the consumption heading and any other value the demand heading;
            // the tariff name is appended to either.
            AddRate(rate, kind == 0 ? "Block Consumption Rate: " : "Block Demand Rate: ", rp.tariffname);
        }

        public BlockEnergyConsumptionRate GetData()
        {
            return rate;
        }

        /// <summary>
        /// Shows the rate object's own fields and those of the charge objects it holds.
        /// </summary>
        private void AddRate(object rate, string heading, string tariffname)
        {
            fields.AddObject(rate, "", heading + tariffname);
            // Null values, fields of primitive type and string fields are skipped.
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
                    // At most the first 12 elements are shown. An array field f of 20 elements
                    // yields prefixes f0_ to f11_ under headings f 1 to f 12. Null, value-type and
                    // string elements are skipped.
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
                    // A single object field gets the field name plus an underscore as its prefix
                    // and the bare field name as its heading.
                    fields.AddObject(part, f.Name + "_", f.Name);
                }
            }
        }
    }
}
