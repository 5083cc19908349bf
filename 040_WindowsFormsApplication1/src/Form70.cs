/*
 * Shows a zone thermostat object on a template step. SetData keeps it along with the unit flag and
 * registers it under one heading. GetData returns the same object.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Thermostat step: heating and cooling setpoints and their schedules.
    /// </summary>
    public class Form70 : TemplateStepForm
    {
        public Form70()
        {
            Text = "Thermostat";
            Name = "Form70";
        }

        private EPTemplateThermostat data;
        private bool si;
        private bool autosize;

        public void SetData(EPTemplateThermostat input, bool insi)
        {
            data = input;
            si = insi;
            forward = false;
            // Registered with an empty prefix, as it is the only object on this step.
            fields.AddObject(data, "", "Thermostat");
        }

        public EPTemplateThermostat GetData()
        {
            return data;
        }
    }
}
