using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Water source heat pump step: the supply fan of each subsystem. The caller reads it back
    /// without showing it, so SetData leaves forward set.
    /// </summary>
    public class Form133 : TemplateStepForm
    {
        public Form133()
        {
            Text = "Subsystem Fans";
            Name = "Form133";
        }

        private wshpfan[] data;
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
        private bool isvav;
        private bool autosize;

        public void SetData(int innsubsystems, string[] subsystemnames, wshpfan[] fans, bool insi, bool inisvav, bool inautosize)
        {
            data = fans;
            nsubsystems = innsubsystems;
            si = insi;
            isvav = inisvav;
            autosize = inautosize;
            forward = true;
            showsubsystems(subsystemnames);
        }

        public wshpfan[] GetData()
        {
            return data;
        }
    }
}
