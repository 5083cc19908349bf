/*
 * Shows the monthly charge part of a utility tariff. SetData binds two tariff members as single
 * values through getter and setter lambdas and registers the charge variable object. The two
 * getters return the tariff and variable references SetData received.
 */
using System;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Tariff step: the variable monthly charge and its variable.
    /// Back and Next store the fields; forward tells which was chosen.
    /// </summary>
    public class Form56 : TemplateStepForm
    {
        public Form56()
        {
            Text = "Monthly Charge";
            Name = "Form56";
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
            fields.AddValue("variablemonthly", "Variable monthly charge", typeof(bool), () => tariff.variablemonthly, v => tariff.variablemonthly = (bool)v);
            fields.AddValue("fixedmonthlycharge", "Fixed monthly charge", typeof(double), () => tariff.fixedmonthlycharge, v => tariff.fixedmonthlycharge = (double)v);
            // The prefix here is variable with no trailing underscore.
            fields.AddObject(variable, "variable", "Monthly Charge Variable");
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
