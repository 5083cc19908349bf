/*
 * Shows two objects on one step form: the chiller settings, held in a templateboiler object, and
 * an EPelectricchiller. GetData and GetData2 return those same objects after editing.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Chiller step of the simple sequences: type, COP and capacity, and the electric chiller.
    /// </summary>
    public class Form117 : TemplateStepForm
    {
        public Form117()
        {
            Text = "Chiller";
            Name = "Form117";
        }

        private templateboiler data;
        private EPelectricchiller chiller;
        private bool si;
        private bool autosize;

        public void SetData(templateboiler input, bool insi, bool inautosize, EPelectricchiller input2)
        {
            data = input;
            chiller = input2;
            si = insi;
            autosize = inautosize;
            forward = false;
            fields.AddObject(data, "", "Chiller");
            // The ch_ prefix separates the electric chiller's keys from the unprefixed chiller
            // settings, which could otherwise share member names.
            fields.AddObject(chiller, "ch_", "Electric Chiller");
        }

        public templateboiler GetData()
        {
            return data;
        }

        public EPelectricchiller GetData2()
        {
            return chiller;
        }
    }
}
