using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Water source heat pump step: the heating coils, or with pheat the preheat coils, of each
    /// subsystem.
    /// </summary>
    public class Form138 : TemplateStepForm
    {
        public Form138()
        {
            Text = "Subsystem Heating Coils";
            Name = "Form138";
        }

        private templatevavcoil[] data;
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
        private bool pheat;

        public void SetData(templatevavcoil[] coils, bool insi, bool inpheat, int innsubsystems, string[] subsystemnames)
        {
            data = coils;
            si = insi;
            pheat = inpheat;
            nsubsystems = innsubsystems;
            forward = false;
            Text = pheat ? "Subsystem Preheat Coils" : "Subsystem Heating Coils";
            showsubsystems(subsystemnames);
        }

        public templatevavcoil[] GetData()
        {
            return data;
        }
    }
}
