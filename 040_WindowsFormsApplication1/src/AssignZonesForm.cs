using System;
using ALVEREX;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Wizard step that ticks the zones a template system serves. Getdata returns one flag per
    /// zone (100 slots). Next needs at least one zone ticked; Back keeps whatever is ticked.
    /// </summary>
    public class AssignZonesForm : TemplateStepForm
    {
        private bool[] check = new bool[100];

        public AssignZonesForm()
        {
            Text = "Assign Zones";
            Name = "AssignZonesForm";
        }

        public void SetData(string systemname, string[] zonenames, int nzones, SystemtoZoneConnections1 conn)
        {
            Text = "Assign Zones to " + systemname;
            forward = false;
            fields.AddHeading("Zones served by " + systemname);
            for (int i = 0; i < nzones; i++)
            {
                int k = i;
                check[i] = conn.ZoneConnect[i];
                fields.AddValue("z" + i, zonenames[i], typeof(bool), () => check[k], v => check[k] = (bool)v);
            }
        }

        public bool[] Getdata()
        {
            return check;
        }

        protected override bool InterfacetoData()
        {
            if (!base.InterfacetoData())
            {
                return false;
            }
            if (forward && Array.IndexOf(check, true) < 0)
            {
                RenameWarning rw = new RenameWarning();
                rw.SetData("A system must serve at least one zone.");
                rw.ShowDialog();
                return false;
            }
            return true;
        }
    }
}
