/*
 * Chilled water loop step: SetData lists the plant loop object's fields under one heading and
 * keeps the unit flag; GetData returns the same loop object.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Chilled water loop step: loop temperatures, pumps and setpoint reset.
    /// </summary>
    public class Form88 : TemplateStepForm
    {
        public Form88()
        {
            Text = "Chilled Water Loop";
            Name = "Form88";
        }

        private EPTemplatePlantChilledWaterLoop data;
        private bool si;
        private bool autosize;

        public void SetData(EPTemplatePlantChilledWaterLoop input, bool insi)
        {
            data = input;
            si = insi;
            forward = false;
            // The loop is the step's only section, so its keys carry no prefix.
            fields.AddObject(data, "", "Chilled Water Loop");
        }

        public EPTemplatePlantChilledWaterLoop GetData()
        {
            return data;
        }
    }
}
