/*
 * Binds a chilled water VAV object to the shared system editor. SetData keeps the object and gives
 * setup sixteen steps covering the air side, then the chilled water loop, chiller and cooling
 * tower, then the hot water loop and boiler. Each run step replaces the object with what
 * stc.importsystem returns; getdata1 returns the latest.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Editor of a chilled water VAV system with reheat and its plant.
    /// </summary>
    public class Form104 : SystemEditorForm
    {
        private TemplateWatercooledVAV system;

        public Form104()
        {
            Text = "Chilled Water VAV System";
            Name = "Form104";
        }

        public void SetData(TemplateWatercooledVAV insystem, string systemname, SystemtoZoneConnections1 inconn, string[] zonenames, int nzones, bool si, bool autosize, bool simplemode, double tempcap, int btype)
        {
            system = insystem;
            // Unlike the DX lists, this one adds a Preheat Coil step and names the cooling step
            // Chilled Water Coil.
            setup(6, systemname, inconn, zonenames, nzones, si, autosize, simplemode, tempcap, btype, new string[] { "Assign Zones", "Thermostat", "VAV Boxes", "Zone Outdoor Air", "Baseboards", "Reheat Coils", "Supply Fan", "Chilled Water Coil", "Heating Coil", "Preheat Coil", "Outdoor Air", "Chilled Water Loop", "Chiller", "Cooling Tower", "Hot Water Loop", "Boiler" });
        }

        public TemplateWatercooledVAV getdata1()
        {
            return system;
        }

        protected override void runstep(bool full, int item)
        {
            system = stc.importsystem(system, full, item, simplemode);
        }

        protected override int attachedcount()
        {
            return system.nattachedzones;
        }

        protected override string attachedname(int i)
        {
            return system.attachedzonenames[i];
        }
    }
}
