using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Outdoor air step: the minimum outdoor air of each attached zone, by person, by area or by zone.
    /// With vav the minimum supply flow fraction is edited too.
    /// </summary>
    public class Form71 : TemplateStepForm
    {
        public Form71()
        {
            Text = "Zone Outdoor Air";
            Name = "Form71";
        }

        private templateoam[] data;
        private int nzones;
        private bool si;

        public void SetData(templateoam[] inputs, int innzones, bool insi, bool invav)
        {
            data = inputs;
            nzones = innzones;
            si = insi;
            forward = false;
            for (int i = 0; i < nzones; i++)
            {
                fields.AddObject(data[i], "z" + i + "_", data[i] != null && data[i].zonename != null ? data[i].zonename : "Zone " + (i + 1));
            }
        }

        public templateoam[] GetData()
        {
            return data;
        }
    }
}
