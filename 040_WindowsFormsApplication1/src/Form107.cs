/*
 * Shows one number field per attached zone, each read and written straight into the caller's
 * array, so GetData returns that same array with the edits in it.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Zone supply air step: the design supply flow rate of each attached zone (-1000 is autosize).
    /// </summary>
    public class Form107 : TemplateStepForm
    {
        public Form107()
        {
            Text = "Zone Supply Air";
            Name = "Form107";
        }

        private double[] data;
        private int nzones;
        private bool si;
        private bool autosize;

        public void SetData(double[] inputs, string[] zonenames, int innzones, bool insi, bool inautosize)
        {
            data = inputs;
            nzones = innzones;
            si = insi;
            autosize = inautosize;
            forward = false;
            for (int i = 0; i < nzones; i++)
            {
                // A fresh copy per pass, because C# lambdas share the single for variable; without
                // it every getter and setter would use data[nzones] after the loop and fail out of
                // range.
                int k = i;
                fields.AddValue("z" + i + "_zonesupplyflowrate", zonenames[i], typeof(double), () => data[k], v => data[k] = (double)v);
            }
        }

        public double[] GetData()
        {
            return data;
        }
    }
}
