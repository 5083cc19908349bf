/*
 * Hot water loop step: SetData lists the fields of the plant loop object under one heading and
 * keeps the unit flag; GetData returns the same loop object.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Hot water loop step: loop temperatures, pump and setpoint reset.
    /// </summary>
    public class Form84 : TemplateStepForm
    {
        public Form84()
        {
            Text = "Hot Water Loop";
            Name = "Form84";
        }

        private EPTemplatePlantHotWaterLoop data;
        private bool si;
        private bool autosize;

        public void SetData(EPTemplatePlantHotWaterLoop input, bool insi)
        {
            data = input;
            si = insi;
            forward = false;
            // The loop is the step's single section, so its keys carry no prefix.
            fields.AddObject(data, "", "Hot Water Loop");
        }

        public EPTemplatePlantHotWaterLoop GetData()
        {
            return data;
        }
    }
}
