using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Outdoor air controller step of the VAV systems: flows, economizer type and limits, and heat
    /// recovery.
    /// </summary>
    public class Form83 : TemplateStepForm
    {
        public Form83()
        {
            Text = "Outdoor Air Controller";
            Name = "Form83";
        }

        private templateoa econ;
        private templatehr hr;
        private bool si;
        private bool autosize;
        private int btype;
        private string occschedule;

        /// <summary>
        /// occschedule is the fan's operating schedule; an empty minimum outdoor air schedule starts
        /// from it.
        /// </summary>
        public void SetData(templateoa input, bool insi, templatehr input2, bool inautosize, int inbtype, string inoccschedule)
        {
            econ = input;
            hr = input2;
            si = insi;
            autosize = inautosize;
            btype = inbtype;
            occschedule = inoccschedule;
            forward = false;
            if (string.IsNullOrEmpty(econ.minoaschedule))
            {
                econ.minoaschedule = occschedule;
            }
            fields.AddObject(econ, "", "Outdoor Air and Economizer");
            fields.AddObject(hr, "hr_", "Heat Recovery");
        }

        public templateoa GetData()
        {
            return econ;
        }

        public templatehr GetData2()
        {
            return hr;
        }
    }
}
