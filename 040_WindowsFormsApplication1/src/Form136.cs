using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Water source heat pump step: the heating coil of each subsystem.
    /// </summary>
    public class Form136 : TemplateStepForm
    {
        public Form136()
        {
            Text = "Subsystem Heating Coils";
            Name = "Form136";
        }

        private hcpedata[] data;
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

        public void SetData(int innsubsystems, string[] subsystemnames, hcpedata[] hcoildata, bool insi, bool inautosize)
        {
            data = hcoildata;
            nsubsystems = innsubsystems;
            si = insi;
            autosize = inautosize;
            forward = false;
            showsubsystems(subsystemnames);
        }

        public hcpedata[] GetData()
        {
            return data;
        }
    }
}
