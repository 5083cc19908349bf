/*
 * Puts the outdoor air object and the heat recovery object on one step form, each as its own field
 * group; getdata and getdatahr return those same objects after editing.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Outdoor air step of the simple sequences: flows, economizer and heat recovery.
    /// </summary>
    public class Form115 : TemplateStepForm
    {
        public Form115()
        {
            Text = "Outdoor Air";
            Name = "Form115";
        }

        private templateoa econ;
        private templatehr hr;
        private bool si;
        private bool autosize;
        private bool vav;

        public void SetData(templateoa input, bool insi, templatehr inputhr, bool inautosize, bool invav)
        {
            econ = input;
            hr = inputhr;
            si = insi;
            autosize = inautosize;
            vav = invav;
            forward = false;
            fields.AddObject(econ, "", "Outdoor Air and Economizer");
            // The hr_ prefix keeps heat recovery keys apart from the outdoor air keys, which have
            // no prefix, so members with the same name cannot collide.
            fields.AddObject(hr, "hr_", "Heat Recovery");
        }

        public templateoa getdata()
        {
            return econ;
        }

        public templatehr getdatahr()
        {
            return hr;
        }
    }
}
