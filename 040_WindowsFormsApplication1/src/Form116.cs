/*
 * Puts one boiler object on the step form as a single field group with no key prefix, and returns
 * that same object from GetData, so edits land in the caller's object.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Boiler step of the simple sequences: type, efficiency and capacity.
    /// </summary>
    public class Form116 : TemplateStepForm
    {
        public Form116()
        {
            Text = "Boiler";
            Name = "Form116";
        }

        private templateboiler data;
        private bool si;
        private bool autosize;

        public void SetData(templateboiler input, bool insi, bool inautosize)
        {
            data = input;
            si = insi;
            autosize = inautosize;
            forward = false;
            fields.AddObject(data, "", "Boiler");
        }

        public templateboiler GetData()
        {
            return data;
        }
    }
}
