/*
 * Binds a water source heat pump object to the shared system editor: SetData keeps it and calls
 * setup with an empty step list, runstep replaces it with each result of stc.importsystem, and
 * getdata1 returns the latest one.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Editor of a water source heat pump system.
    /// </summary>
    public class Form129 : SystemEditorForm
    {
        private watersourceheatpumpsystem system;

        public Form129()
        {
            Text = "Water Source Heat Pump System";
            Name = "Form129";
        }

        public void SetData(watersourceheatpumpsystem insystem, string systemname, SystemtoZoneConnections1 inconn, string[] zonenames, int nzones, bool si, bool autosize, bool simplemode, double tempcap, int btype)
        {
            system = insystem;
            setup(8, systemname, inconn, zonenames, nzones, si, autosize, simplemode, tempcap, btype, new string[] {  });
        }

        public watersourceheatpumpsystem getdata1()
        {
            return system;
        }

        protected override void runstep(bool full, int item)
        {
            system = stc.importsystem(system, full, item, simplemode);
        }

        protected override int attachedcount()
        {
            // This object names its zones differently from the template systems, so the count and
            // names come from nzonesserved and zonesservednames.
            return system.nzonesserved;
        }

        protected override string attachedname(int i)
        {
            return system.zonesservednames[i];
        }
    }
}
