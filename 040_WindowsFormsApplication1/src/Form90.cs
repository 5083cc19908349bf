/*
 * Cooling tower step: SetData lists the tower type, two pump values and the condenser loop object.
 * Each is read and written through either the form's own field or the shared objects. GetData
 * returns the tower type as edited, GetData2 the loop and GetData3 the pump object.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Cooling tower step: tower type, condenser loop temperatures and the tower pump.
    /// </summary>
    public class Form90 : TemplateStepForm
    {
        public Form90()
        {
            Text = "Cooling Tower";
            Name = "Form90";
        }

        private int towertype;
        private EPTemplatePlantChilledWaterLoop loop;
        private templatepumppowers pumps;
        private templateboiler chiller;
        private bool si;
        private bool autosize;

        public void SetData(int input, bool insi, EPTemplatePlantChilledWaterLoop input2, templatepumppowers inpumps, bool inautosize, templateboiler tb)
        {
            // The tower type is an int passed by value, so edits change only this form's copy and
            // reach the caller only through GetData.
            towertype = input;
            loop = input2;
            pumps = inpumps;
            chiller = tb;
            si = insi;
            autosize = inautosize;
            forward = false;
            fields.AddValue("towertype", "tower type", typeof(int), () => towertype, v => towertype = (int)v);
            fields.AddValue("towerpumppower", "tower pump power", typeof(double), () => pumps.towerpumppower, v => pumps.towerpumppower = (double)v);
            fields.AddValue("towerpumptype", "tower pump type", typeof(int), () => pumps.towerpumptype, v => pumps.towerpumptype = (int)v);
            // The loop's keys are prefixed "cw_" because the three single values above already use
            // unprefixed keys.
            fields.AddObject(loop, "cw_", "Condenser Loop");
        }

        public int GetData()
        {
            return towertype;
        }

        public EPTemplatePlantChilledWaterLoop GetData2()
        {
            return loop;
        }

        public templatepumppowers GetData3()
        {
            return pumps;
        }
    }
}
