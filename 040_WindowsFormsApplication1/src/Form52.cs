using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Five zone building step: the building's own settings (storeys, plenum, basement and the
    /// other simple fields).
    /// </summary>
    public class Form52 : TemplateStepForm
    {
        public Form52()
        {
            Text = "Five Zone Building";
            Name = "Form52";
        }

        private fivezonebuilding data;
        private bool si;

        public void SetData(fivezonebuilding input, bool insi)
        {
            data = input;
            si = insi;
            forward = false;
            fields.AddObject(data, "", "Building");
        }

        public fivezonebuilding GetData()
        {
            return data;
        }
    }
}
