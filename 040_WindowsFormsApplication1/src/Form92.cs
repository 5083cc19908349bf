using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Asks whether the constructions and the windows libraries are to be reviewed; the answers
    /// decide whether those two steps run.
    /// </summary>
    public class Form92 : TemplateStepForm
    {
        public Form92()
        {
            Text = "Constructions and Windows";
            Name = "Form92";
        }

        private bool[] choices = new bool[2];

        public void SetData(bool constructions, bool windows)
        {
            choices[0] = constructions;
            choices[1] = windows;
            forward = false;
            fields.AddValue("constructions", "review the constructions", typeof(bool), () => choices[0], v => choices[0] = (bool)v);
            fields.AddValue("windows", "review the windows", typeof(bool), () => choices[1], v => choices[1] = (bool)v);
        }

        /// <summary>
        /// [constructions, windows]
        /// </summary>
        public bool[] GetData()
        {
            return choices;
        }
    }
}
