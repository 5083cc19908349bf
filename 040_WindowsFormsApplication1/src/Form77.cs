/*
 * Heat recovery step: SetData lists the fields of the one templatehr object under a single
 * heading, and GetData returns that same object.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Heat recovery step: type and sensible and latent effectiveness.
    /// </summary>
    public class Form77 : TemplateStepForm
    {
        public Form77()
        {
            Text = "Heat Recovery";
            Name = "Form77";
        }

        private templatehr data;
        private bool si;
        private bool autosize;

        public void SetData(templatehr input)
        {
            data = input;
            forward = false;
            // An empty key prefix is enough here, since no other object shares this field list.
            fields.AddObject(data, "", "Heat Recovery");
        }

        public templatehr GetData()
        {
            return data;
        }
    }
}
