/*
 * DX cooling coil step for the VAV systems: SetData keeps the coil alongside the system's fan and
 * thermostat and the unit and autosize flags, but lists only the coil's fields, under one heading.
 * GetData returns the same coil object.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// DX cooling coil step of the VAV systems: capacity, COP, SHR, setpoint and its control.
    /// </summary>
    public class Form81 : TemplateStepForm
    {
        public Form81()
        {
            Text = "Cooling Coil";
            Name = "Form81";
        }

        private templatevavcoil data;
        private templatevavfan fan;
        private EPTemplateThermostat thermostat;
        private bool si;
        private bool autosize;

        public void SetData(templatevavcoil input, bool insi, bool inautosize, templatevavfan infan, EPTemplateThermostat inthermostat)
        {
            data = input;
            fan = infan;
            thermostat = inthermostat;
            si = insi;
            autosize = inautosize;
            forward = false;
            // The key prefix is empty because the coil is the only object in this step's field
            // list.
            fields.AddObject(data, "", "Cooling Coil");
        }

        public templatevavcoil GetData()
        {
            return data;
        }
    }
}
