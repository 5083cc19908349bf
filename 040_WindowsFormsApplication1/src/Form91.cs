/*
 * Fan coil step: SetData lists each zone's fan coil object as its own section, and GetData returns
 * the same array.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Fan coil step: supply flow, outdoor air and fan of each zone's fan coil.
    /// </summary>
    public class Form91 : TemplateStepForm
    {
        public Form91()
        {
            Text = "Fan Coils";
            Name = "Form91";
        }

        private EPTemplateZoneFanCoil[] data;
        private int nzones;
        private bool si;

        public void SetData(EPTemplateZoneFanCoil[] inputs, int innzones, bool insi)
        {
            data = inputs;
            nzones = innzones;
            si = insi;
            forward = false;
            // inputs must hold at least nzones entries, and nulls are allowed. Keys are prefixed
            // "z" plus the index, and a null entry or name at index 0 is headed "Zone 1".
            for (int i = 0; i < nzones; i++)
            {
                fields.AddObject(data[i], "z" + i + "_", data[i] != null && data[i].zonename != null ? data[i].zonename : "Zone " + (i + 1));
            }
        }

        public EPTemplateZoneFanCoil[] GetData()
        {
            return data;
        }
    }
}
