/*
 * Adds one group of fields per zone for the caller's vavsupplyairdata objects, which stay the same
 * objects that GetData returns.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// VAV reheat box step: maximum supply flow and minimum flow fraction of each zone.
    /// </summary>
    public class Form108 : TemplateStepForm
    {
        public Form108()
        {
            Text = "VAV Boxes";
            Name = "Form108";
        }

        private vavsupplyairdata[] data;
        private int nzones;
        private bool si;
        private bool autosize;

        public void SetData(vavsupplyairdata[] inputs, string[] zonenames, int innzones, bool insi, bool inautosize)
        {
            data = inputs;
            nzones = innzones;
            si = insi;
            autosize = inautosize;
            forward = false;
            for (int i = 0; i < nzones; i++)
            {
                // The prefix z0_, z1_ and so on keeps the keys of each zone apart; inputs and
                // zonenames both need at least nzones entries.
                fields.AddObject(data[i], "z" + i + "_", zonenames[i]);
            }
        }

        public vavsupplyairdata[] GetData()
        {
            return data;
        }
    }
}
