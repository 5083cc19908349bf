using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Supply fan step of the packaged systems: flow rate, efficiencies, pressure rise and control.
    /// </summary>
    public class Form73 : TemplateStepForm
    {
        public Form73()
        {
            Text = "Supply Fan";
            Name = "Form73";
        }

        private templatefan data;
        private bool si;
        private bool autosize;

        public void SetData(templatefan input, bool insi, bool invav, bool inautosize)
        {
            data = input;
            si = insi;
            autosize = inautosize;
            forward = false;
            fields.AddObject(data, "", "Supply Fan");
        }

        public templatefan GetData()
        {
            return data;
        }
    }
}
