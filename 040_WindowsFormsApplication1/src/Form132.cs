using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Water source heat pump step: the supply air of each subsystem.
    /// </summary>
    public class Form132 : TemplateStepForm
    {
        public Form132()
        {
            Text = "Subsystem Supply Air";
            Name = "Form132";
        }

        private supplyairio[] data;
        private int nsubsystems;

        /// <summary>
        /// One group of boxes per subsystem, headed by its name.
        /// </summary>
        private void showsubsystems(string[] names)
        {
            for (int i = 0; i < nsubsystems; i++)
            {
                fields.AddObject(data[i], "s" + i + "_", names[i] != null ? names[i] : "Subsystem " + (i + 1));
            }
        }

        private bool si;
        private bool autosize;

        public void SetData(int innsubsystems, string[] subsystemnames, supplyairio[] supplyairs, string[] zonenames, int nzones, bool insi, bool inautosize)
        {
            data = supplyairs;
            nsubsystems = innsubsystems;
            si = insi;
            autosize = inautosize;
            forward = false;
            showsubsystems(subsystemnames);
        }

        public supplyairio[] GetData()
        {
            return data;
        }
    }
}
