/*
 * Connects a packaged DX system object to the shared system editor: SetData stores the object and
 * hands setup the step names, and as the steps run each result of stc.importsystem replaces the
 * stored object, which getdata1 then returns. SetData has to come first, since every other method
 * reads the field it sets.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Editor of a packaged DX system. In simple mode its list holds the four steps of the short sequence.
    /// </summary>
    public class Form100 : SystemEditorForm
    {
        private TemplateDXpackaged system;

        public Form100()
        {
            Text = "Packaged DX System";
            Name = "Form100";
        }

        public void SetData(TemplateDXpackaged insystem, string systemname, SystemtoZoneConnections1 inconn, string[] zonenames, int nzones, bool si, bool autosize, bool simplemode, double tempcap, int btype)
        {
            system = insystem;
            // The simple sequence skips the zone steps such as Assign Zones and Thermostat and
            // starts at the fan.
            string[] steps = simplemode ? new string[] { "Fan Position", "Cooling Coil", "Heating Coil", "Outdoor Air" } : new string[] { "Assign Zones", "Thermostat", "Zone Supply Air", "Zone Outdoor Air", "Baseboards", "Supply Fan", "Cooling Coil", "Heating Coil", "Outdoor Air" };
            setup(1, systemname, inconn, zonenames, nzones, si, autosize, simplemode, tempcap, btype, steps);
        }

        public TemplateDXpackaged getdata1()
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
