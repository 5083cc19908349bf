/*
 * Heat pump step: SetData keeps the templatehp object with the unit and autosize flags and lists
 * the object's fields under one heading; GetData returns the same object.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Heat pump step: heating capacity, COP, low temperature cutoff and defrost.
    /// </summary>
    public class Form78 : TemplateStepForm
    {
        public Form78()
        {
            Text = "Heat Pump Heating";
            Name = "Form78";
        }

        private templatehp data;
        private bool si;
        private bool autosize;

        public void SetData(templatehp input, bool insi, bool inautosize)
        {
            data = input;
            si = insi;
            autosize = inautosize;
            forward = false;
            // No key prefix is needed, as this is the step's only section.
            fields.AddObject(data, "", "Heat Pump");
        }

        public templatehp GetData()
        {
            return data;
        }
    }
}
