/*
 * Lays out one outdoor air group and one heat recovery group for each subsystem, edited in place
 * and returned as the same arrays by GetData1 and GetData2.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Water source heat pump step: the outdoor air system and heat recovery of each subsystem.
    /// </summary>
    public class Form139 : TemplateStepForm
    {
        public Form139()
        {
            Text = "Subsystem Outdoor Air";
            Name = "Form139";
        }

        private templateoa[] oasystem;
        private templatehr[] heatrecovery;
        private bool si;
        private bool autosize;
        private int nsubsystems;

        public void SetData(templateoa[] inoasystem, bool insi, templatehr[] inheatrecovery, bool inautosize, string[] subsystemnames, int innsubsystems)
        {
            oasystem = inoasystem;
            heatrecovery = inheatrecovery;
            si = insi;
            autosize = inautosize;
            nsubsystems = innsubsystems;
            forward = false;
            for (int i = 0; i < nsubsystems; i++)
            {
                // Keys take s0_, s1_ and so on, and heat recovery adds hr_ after that, giving
                // prefixes like s1_ and s1_hr_; both arrays and subsystemnames need nsubsystems
                // entries.
                fields.AddObject(oasystem[i], "s" + i + "_", subsystemnames[i]);
                fields.AddObject(heatrecovery[i], "s" + i + "_hr_", null);
            }
        }

        public templateoa[] GetData1()
        {
            return oasystem;
        }

        public templatehr[] GetData2()
        {
            return heatrecovery;
        }
    }
}
