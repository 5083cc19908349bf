/*
 * Binds a chilled water fan powered VAV object to the shared system editor, using the largest step
 * list of the set: seventeen steps, the chilled water VAV list plus Fan Powered Boxes. SetData
 * must run before any step, since runstep, attachedcount and attachedname read the object it
 * stores; each step stores what stc.importsystem returns, and getdata1 hands that back.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Editor of a chilled water VAV system with fan powered boxes and its plant.
    /// </summary>
    public class Form105 : SystemEditorForm
    {
        private TemplateWatercooledFanpoweredVAV system;

        public Form105()
        {
            Text = "Chilled Water Fan Powered VAV System";
            Name = "Form105";
        }

        public void SetData(TemplateWatercooledFanpoweredVAV insystem, string systemname, SystemtoZoneConnections1 inconn, string[] zonenames, int nzones, bool si, bool autosize, bool simplemode, double tempcap, int btype)
        {
            system = insystem;
            setup(7, systemname, inconn, zonenames, nzones, si, autosize, simplemode, tempcap, btype, new string[] { "Assign Zones", "Thermostat", "VAV Boxes", "Zone Outdoor Air", "Fan Powered Boxes", "Baseboards", "Reheat Coils", "Supply Fan", "Chilled Water Coil", "Heating Coil", "Preheat Coil", "Outdoor Air", "Chilled Water Loop", "Chiller", "Cooling Tower", "Hot Water Loop", "Boiler" });
        }

        public TemplateWatercooledFanpoweredVAV getdata1()
        {
            return system;
        }

        protected override void runstep(bool full, int item)
        {
            system = stc.importsystem(system, full, item, simplemode);
        }

        protected override int attachedcount()
        {
            // Read from the object's current state, so it reflects any zone changes made by the
            // latest importsystem call.
            return system.nattachedzones;
        }

        protected override string attachedname(int i)
        {
            return system.attachedzonenames[i];
        }
    }
}
