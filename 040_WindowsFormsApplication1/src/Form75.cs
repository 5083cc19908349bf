using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Heating coil step (supplemental heat for heat pumps): type, schedule, capacity and efficiency.
    /// The overload with a reheat object also edits the hot gas reheat control.
    /// </summary>
    public class Form75 : TemplateStepForm
    {
        public Form75()
        {
            Text = "Heating Coil";
            Name = "Form75";
        }

        private templatehc coil;
        private templatereheat reheat;
        private bool supplemental;
        private bool si;
        private bool autosize;

        public void SetData(templatehc input, bool insupplemental, bool insi, templatereheat input2, bool inautosize)
        {
            SetData(input, insupplemental, insi, inautosize);
            reheat = input2;
            fields.AddObject(reheat, "rh_", "Hot Gas Reheat");
        }

        public void SetData(templatehc input, bool insupplemental, bool insi, bool inautosize)
        {
            coil = input;
            supplemental = insupplemental;
            si = insi;
            autosize = inautosize;
            forward = false;
            Text = supplemental ? "Supplemental Heating Coil" : "Heating Coil";
            fields.AddObject(coil, "", Text);
        }

        public templatehc GetData()
        {
            return coil;
        }

        public templatereheat GetData2()
        {
            return reheat;
        }
    }
}
