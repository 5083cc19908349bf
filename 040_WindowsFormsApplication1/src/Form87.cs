using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Hot water coil step of the chilled water VAV systems; pheat makes it the preheat coil.
    /// </summary>
    public class Form87 : TemplateStepForm
    {
        public Form87()
        {
            Text = "Heating Coil";
            Name = "Form87";
        }

        private templatevavcoil data;
        private bool si;
        private bool pheat;

        public void SetData(templatevavcoil input, bool insi, bool inpheat)
        {
            data = input;
            si = insi;
            pheat = inpheat;
            forward = false;
            Text = pheat ? "Preheat Coil" : "Heating Coil";
            fields.AddObject(data, "", Text);
        }

        public templatevavcoil GetData()
        {
            return data;
        }
    }
}
