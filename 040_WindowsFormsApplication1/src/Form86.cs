/*
 * Chilled water coil step: SetData lists the VAV coil object's fields under one heading and keeps
 * the unit flag; GetData returns the same coil object.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Chilled water cooling coil step: setpoint and its schedule and control.
    /// </summary>
    public class Form86 : TemplateStepForm
    {
        public Form86()
        {
            Text = "Chilled Water Coil";
            Name = "Form86";
        }

        private templatevavcoil data;
        private bool si;
        private bool autosize;

        public void SetData(templatevavcoil input, bool insi)
        {
            data = input;
            si = insi;
            forward = false;
            // This is a single section, so the coil's keys need no prefix.
            fields.AddObject(data, "", "Chilled Water Coil");
        }

        public templatevavcoil GetData()
        {
            return data;
        }
    }
}
