/*
 * Shows one water source heat pump condenser pump object on a template step. SetData keeps the
 * object together with the unit, autosize and rated capacity values, and registers the object
 * under one heading. GetData hands back that same object.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Water source heat pump step: the condenser loop pump.
    /// </summary>
    public class Form140 : TemplateStepForm
    {
        public Form140()
        {
            Text = "Condenser Pump";
            Name = "Form140";
        }

        private wshpcondpumptemplate data;
        private bool si;
        private bool autosize;
        private double ratedcap;

        public void SetData(wshpcondpumptemplate input, bool insi, bool inautosize, double inratedcap)
        {
            data = input;
            si = insi;
            autosize = inautosize;
            ratedcap = inratedcap;
            forward = false;
            // The object is registered with an empty prefix, since it is the only object on this
            // step.
            fields.AddObject(data, "", "Condenser Pump");
        }

        public wshpcondpumptemplate GetData()
        {
            // Returns the same reference SetData received, not a copy.
            return data;
        }
    }
}
