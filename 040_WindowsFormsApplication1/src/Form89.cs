/*
 * Chiller step: SetData lists the general chiller settings held in a templateboiler object, then
 * the electric chiller object, then two pump values held in the shared pump powers object.
 * GetData, GetData2 and GetData3 return those three objects in that order, so each edit is read
 * back from the object it was written to.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Chiller step: type, COP and capacity, the electric chiller's curves and the chiller pump.
    /// </summary>
    public class Form89 : TemplateStepForm
    {
        public Form89()
        {
            Text = "Chiller";
            Name = "Form89";
        }

        private templateboiler data;
        private EPelectricchiller chiller;
        private templatepumppowers pumps;
        private bool si;
        private bool autosize;
        private double tempcap;

        public void SetData(templateboiler input, bool insi, bool inautosize, EPelectricchiller input2, templatepumppowers inpumps, double intempcap)
        {
            data = input;
            chiller = input2;
            pumps = inpumps;
            si = insi;
            autosize = inautosize;
            tempcap = intempcap;
            forward = false;
            fields.AddObject(data, "", "Chiller");
            // The "ch_" prefix keeps the electric chiller's keys apart from those of the first
            // object, which carry no prefix.
            fields.AddObject(chiller, "ch_", "Electric Chiller");
            // These setters write straight into pumps and unbox with a cast, so the field list
            // must pass a boxed double for the power and a boxed int for the type.
            fields.AddValue("chillerpumppower", "chiller pump power", typeof(double), () => pumps.chillerpumppower, v => pumps.chillerpumppower = (double)v);
            fields.AddValue("chillerpumptype", "chiller pump type", typeof(int), () => pumps.chillerpumptype, v => pumps.chillerpumptype = (int)v);
        }

        public templateboiler GetData()
        {
            return data;
        }

        public EPelectricchiller GetData2()
        {
            return chiller;
        }

        public templatepumppowers GetData3()
        {
            return pumps;
        }
    }
}
