/*
 * Same shape as the packaged DX editor, for a heat pump object: SetData stores the object and
 * sends setup one fixed list of ten steps, each run step replaces the object with what
 * stc.importsystem returns, and getdata1 gives back the latest one.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Editor of a packaged air-to-air heat pump system.
    /// </summary>
    public class Form101 : SystemEditorForm
    {
        private TemplateDXheatpump system;

        public Form101()
        {
            Text = "Packaged Heat Pump System";
            Name = "Form101";
        }

        public void SetData(TemplateDXheatpump insystem, string systemname, SystemtoZoneConnections1 inconn, string[] zonenames, int nzones, bool si, bool autosize, bool simplemode, double tempcap, int btype)
        {
            system = insystem;
            // No simple list exists here, so the full ten steps are passed even when simplemode is
            // true; simplemode still reaches importsystem.
            setup(2, systemname, inconn, zonenames, nzones, si, autosize, simplemode, tempcap, btype, new string[] { "Assign Zones", "Thermostat", "Zone Supply Air", "Zone Outdoor Air", "Baseboards", "Supply Fan", "Cooling Coil", "Heat Pump", "Supplemental Heating Coil", "Outdoor Air" });
        }

        public TemplateDXheatpump getdata1()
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
