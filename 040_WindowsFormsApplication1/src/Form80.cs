/*
 * Edits each attached zone's fan powered box in one wizard step. SetData keeps the array and adds
 * one field group per zone to the shared field list. Back or Next writes the boxes back into those
 * same objects, which GetData then returns.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Fan powered box step: flow type, fan efficiencies and pressure, secondary flow of each zone's box.
    /// </summary>
    public class Form80 : TemplateStepForm
    {
        public Form80()
        {
            Text = "Fan Powered Boxes";
            Name = "Form80";
        }

        private templatefpb[] data;
        private int nzones;
        private bool si;

        public void SetData(templatefpb[] inputs, int innzones, bool insi, bool inautosize)
        {
            data = inputs;
            // innzones sets how many entries are shown, so it must not exceed the array's length.
            nzones = innzones;
            forward = false;
            for (int i = 0; i < nzones; i++)
            {
                // The "z" + index prefix keeps each zone's field names distinct; with no zone
                // name, index 2 is headed "Zone 3".
                fields.AddObject(data[i], "z" + i + "_", data[i] != null && data[i].zonename != null ? data[i].zonename : "Zone " + (i + 1));
            }
        }

        public templatefpb[] GetData()
        {
            return data;
        }
    }
}
