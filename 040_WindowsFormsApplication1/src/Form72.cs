/*
 * Wizard step that shows one section of fields for each zone's baseboard object and returns the
 * same array through GetData; only SetData fills the field list.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Baseboard step: type, schedule and capacity of each zone's baseboard.
    /// </summary>
    public class Form72 : TemplateStepForm
    {
        public Form72()
        {
            Text = "Zone Baseboards";
            Name = "Form72";
        }

        private templatebaseboard[] data;
        private int nzones;
        private bool si;

        public void SetData(templatebaseboard[] inputs, int innzones, bool inautosize)
        {
            data = inputs;
            nzones = innzones;
            forward = false;
            // inputs must hold at least nzones entries, though entries may be null. The prefix "z"
            // plus the index keeps each zone's keys apart, and an unnamed zone at index 2 is
            // headed "Zone 3".
            for (int i = 0; i < nzones; i++)
            {
                fields.AddObject(data[i], "z" + i + "_", data[i] != null && data[i].zonename != null ? data[i].zonename : "Zone " + (i + 1));
            }
        }

        public templatebaseboard[] GetData()
        {
            return data;
        }
    }
}
