using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Supply fan step of the heat pump and VAV systems. The heat pump overload is read back with
    /// GetData, the VAV overload with GetDatavav.
    /// </summary>
    public class Form110 : TemplateStepForm
    {
        public Form110()
        {
            Text = "Supply Fan";
            Name = "Form110";
        }

        private templatehpfan hpfan;
        private templatevavfan vavfan;
        private bool si;
        private bool autosize;

        public void SetData(templatehpfan input, bool insi, bool invav, bool inautosize)
        {
            hpfan = input;
            si = insi;
            autosize = inautosize;
            forward = false;
            fields.AddObject(hpfan, "", "Supply Fan");
        }

        public void SetData(templatevavfan input, bool insi, bool invav, bool inautosize)
        {
            vavfan = input;
            si = insi;
            autosize = inautosize;
            forward = false;
            fields.AddObject(vavfan, "", "Supply Fan");
            fields.AddObject(vavfan.tf, "tf_", "Fan Curve");
        }

        public templatehpfan GetData()
        {
            return hpfan;
        }

        public templatevavfan GetDatavav()
        {
            return vavfan;
        }
    }
}
