/*
 * Boiler step: SetData lists the boiler object's fields, then two single values taken from the
 * shared pump powers object. GetData returns the boiler and GetData2 the pump object, which is
 * where the pump edits land.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Boiler step: type, efficiency and capacity, with the boiler pump power.
    /// </summary>
    public class Form85 : TemplateStepForm
    {
        public Form85()
        {
            Text = "Boiler";
            Name = "Form85";
        }

        private templateboiler data;
        private templatepumppowers pumps;
        private bool si;
        private bool autosize;
        private double tempcap;

        public void SetData(templateboiler input, bool insi, bool inautosize, templatepumppowers inpumps, double intempcap)
        {
            data = input;
            pumps = inpumps;
            si = insi;
            autosize = inautosize;
            tempcap = intempcap;
            forward = false;
            fields.AddObject(data, "", "Boiler");
            // The pump values are not members of the boiler, so each is added with a getter and a
            // setter on the pumps object. The setter unboxes with a cast, so the field list must
            // hand back a boxed double here and a boxed int for the pump type; otherwise the cast
            // throws InvalidCastException.
            fields.AddValue("boilerpumppower", "boiler pump power", typeof(double), () => pumps.boilerpumppower, v => pumps.boilerpumppower = (double)v);
            fields.AddValue("boilerpumptype", "boiler pump type", typeof(int), () => pumps.boilerpumptype, v => pumps.boilerpumptype = (int)v);
        }

        public templateboiler GetData()
        {
            return data;
        }

        public templatepumppowers GetData2()
        {
            return pumps;
        }
    }
}
