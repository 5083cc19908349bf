/*
 * Shows the minimum charge part of a utility tariff. SetData binds two tariff members as single
 * values through getter and setter lambdas and registers the minimum charge variable object. The
 * two getters return the tariff and variable references SetData received.
 */
using System;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Tariff step: the variable minimum charge and its variable.
    /// Back and Next store the fields; forward tells which was chosen.
    /// </summary>
    public class Form57 : TemplateStepForm
    {
        public Form57()
        {
            Text = "Minimum Charge";
            Name = "Form57";
        }

        private EPUtilitycosttariff tariff;
        private EPUtilitycostvariable variable;

        public void SetData(EPUtilitycosttariff intariff, EPUtilitycostvariable invariable)
        {
            tariff = intariff;
            variable = invariable;
            forward = false;
            // The setter lambdas write straight into the tariff object, so a stored value is
            // already in tariff when GetData returns it.
            fields.AddValue("variableminimum", "Variable minimum charge", typeof(bool), () => tariff.variableminimum, v => tariff.variableminimum = (bool)v);
            fields.AddValue("minimumtotalcharge", "Minimum total charge", typeof(double), () => tariff.minimumtotalcharge, v => tariff.minimumtotalcharge = (double)v);
            // The prefix here is variable with no trailing underscore.
            fields.AddObject(variable, "variable", "Minimum Charge Variable");
        }

        public EPUtilitycosttariff GetData()
        {
            return tariff;
        }

        public EPUtilitycostvariable GetData2()
        {
            return variable;
        }
    }
}
