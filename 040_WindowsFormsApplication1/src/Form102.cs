/*
 * Binds a DX VAV object to the shared system editor. SetData must run first: it keeps the object
 * and gives setup twelve steps, ending with the hot water loop and boiler that feed the reheat
 * coils. runstep swaps in the object each stc.importsystem call returns, so getdata1 always hands
 * back the result of the latest step.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Editor of a DX VAV system with reheat.
    /// </summary>
    public class Form102 : SystemEditorForm
    {
        private TemplateDXVAV system;

        public Form102()
        {
            Text = "DX VAV System";
            Name = "Form102";
        }

        public void SetData(TemplateDXVAV insystem, string systemname, SystemtoZoneConnections1 inconn, string[] zonenames, int nzones, bool si, bool autosize, bool simplemode, double tempcap, int btype)
        {
            system = insystem;
            setup(4, systemname, inconn, zonenames, nzones, si, autosize, simplemode, tempcap, btype, new string[] { "Assign Zones", "Thermostat", "VAV Boxes", "Zone Outdoor Air", "Baseboards", "Reheat Coils", "Supply Fan", "Cooling Coil", "Heating Coil", "Outdoor Air", "Hot Water Loop", "Boiler" });
        }

        public TemplateDXVAV getdata1()
        {
            return system;
        }

        protected override void runstep(bool full, int item)
        {
            // The return value is kept, so if importsystem hands back a different object, getdata1
            // still returns the current one rather than stale data.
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
