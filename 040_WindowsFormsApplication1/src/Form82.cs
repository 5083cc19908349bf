/*
 * Edits the DX VAV heating coil object as one unprefixed field group; Back or Next writes the
 * boxes into that same object, which GetData returns.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Heating coil step of the DX VAV systems: type, capacity, efficiency and setpoint.
    /// </summary>
    public class Form82 : TemplateStepForm
    {
        public Form82()
        {
            Text = "Heating Coil";
            Name = "Form82";
        }

        private templatevavcoil data;
        private bool si;
        private bool autosize;

        public void SetData(templatevavcoil input, bool insi, bool inautosize)
        {
            data = input;
            si = insi;
            autosize = inautosize;
            // Starts false, so closing the window without Back or Next reads as Back.
            forward = false;
            fields.AddObject(data, "", "Heating Coil");
        }

        public templatevavcoil GetData()
        {
            return data;
        }
    }
}
