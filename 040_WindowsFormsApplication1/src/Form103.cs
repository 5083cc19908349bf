/*
 * Binds a DX fan powered VAV object to the shared system editor; SetData keeps the object and
 * passes setup thirteen steps, which add Fan Powered Boxes after Zone Outdoor Air to the DX VAV
 * list. Every step run replaces the object with the one stc.importsystem returns, and getdata1
 * reads it back.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Editor of a DX VAV system with fan powered boxes.
    /// </summary>
    public class Form103 : SystemEditorForm
    {
        private TemplateDXFanpoweredVAV system;

        public Form103()
        {
            Text = "DX Fan Powered VAV System";
            Name = "Form103";
        }

        public void SetData(TemplateDXFanpoweredVAV insystem, string systemname, SystemtoZoneConnections1 inconn, string[] zonenames, int nzones, bool si, bool autosize, bool simplemode, double tempcap, int btype)
        {
            system = insystem;
            setup(5, systemname, inconn, zonenames, nzones, si, autosize, simplemode, tempcap, btype, new string[] { "Assign Zones", "Thermostat", "VAV Boxes", "Zone Outdoor Air", "Fan Powered Boxes", "Baseboards", "Reheat Coils", "Supply Fan", "Cooling Coil", "Heating Coil", "Outdoor Air", "Hot Water Loop", "Boiler" });
        }

        public TemplateDXFanpoweredVAV getdata1()
        {
            return system;
        }

        protected override void runstep(bool full, int item)
        {
            system = stc.importsystem(system, full, item, simplemode);
        }

        protected override int attachedcount()
        {
            // Zone count and names both come from the object's attached-zone fields, so
            // attachedname(i) is valid for i from 0 to nattachedzones - 1.
            return system.nattachedzones;
        }

        protected override string attachedname(int i)
        {
            return system.attachedzonenames[i];
        }
    }
}
