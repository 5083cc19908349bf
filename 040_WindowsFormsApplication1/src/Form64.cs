/*
 * Asks for the rate type of one tariff charge and, for a demand charge, whether a ratchet applies.
 * SetData seeds a ChargeComponentType and registers its fields. InterfacetoData rejects a stored
 * rate type outside 0 to 2. GetData returns that object.
 */
using System;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Tariff step: the kind of rate of one charge (0 simple, 1 variable, 2 block) and whether a ratchet applies.
    /// Back and Next store the fields; forward tells which was chosen.
    /// </summary>
    public class Form64 : TemplateStepForm
    {
        public Form64()
        {
            Text = "Rate Type";
            Name = "Form64";
        }

        private ChargeComponentType charge = new ChargeComponentType();

        public void SetData(int ratetype, bool ratchet, int kind, int page)
        {
            charge.ratetype = ratetype;
            charge.ratchet = ratchet;
            forward = false;
            // kind 1 is the consumption charge, 0 the demand charge and anything else taxes. The
            // ratchet field is added only for kind 0.
            fields.AddHeading(kind == 1 ? "Consumption Charge" : (kind == 0 ? "Demand Charge" : "Taxes"));
            fields.AddValue("ratetype", "Rate type (0 simple, 1 variable, 2 block)", typeof(int), () => charge.ratetype, v => charge.ratetype = (int)v);
            if (kind == 0)
            {
                fields.AddValue("ratchet", "Demand ratchet", typeof(bool), () => charge.ratchet, v => charge.ratchet = (bool)v);
            }
        }

        protected override bool InterfacetoData()
        {
            // Saved before the base store overwrites it, so a bad entry can be undone. For
            // example, entering 3 restores the old value, shows the warning and returns false, so
            // the step does not move on.
            int old = charge.ratetype;
            if (!base.InterfacetoData())
            {
                return false;
            }
            if (charge.ratetype < 0 || charge.ratetype > 2)
            {
                charge.ratetype = old;
                ALVEREX.RenameWarning rw = new ALVEREX.RenameWarning();
                rw.SetData("The rate type must be 0 (simple), 1 (variable) or 2 (block).");
                rw.ShowDialog();
                return false;
            }
            return true;
        }

        public ChargeComponentType GetData()
        {
            return charge;
        }
    }
}
