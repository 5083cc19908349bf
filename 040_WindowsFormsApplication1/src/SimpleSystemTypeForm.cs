/*
 * Edits the type index and the ground temperature choice of each system in simple mode. SetData
 * clones the ground temperature array so that edits go to a private copy, and lists two values per
 * system under the system's name. On store, every entry of the copy is checked to lie in 0 to 3;
 * if any is outside, the copy is rolled back and a warning is shown.
 */
using System;
using System.Drawing;
using ZoneLoadsLib;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Simple-mode system settings: for each system its type index and the ground temperatures of
    /// its water loop (0 a flat 50 F, 1 to 3 the weather file's ground temperatures at its three
    /// depths). GetData hands back the systems, GetData2 the ground temperature choices.
    /// </summary>
    public class SimpleSystemTypeForm : EditDataForm
    {
        private SystemDatas[] systems;
        private int[] whichgroundtemp;
        private int nsystems;

        public SimpleSystemTypeForm()
        {
            Text = "System Type";
            Name = "SimpleSystemTypeForm";
        }

        public void SetData(string[] snames, string[] znames, SystemDatas[] insystems, int nzones, int innsystems, int which, Size newsize, int[] ingroundtemp)
        {
            systems = insystems;
            nsystems = innsystems;
            // Cloning keeps the caller's array unchanged; ingroundtemp must hold at least
            // innsystems entries.
            whichgroundtemp = (int[])ingroundtemp.Clone();
            for (int i = 0; i < nsystems; i++)
            {
                SystemDatas sys = systems[i];
                // The lambdas capture fresh locals on each pass; capturing i directly would leave
                // every lambda reading the loop's final value.
                int k = i;
                fields.AddHeading(snames[i]);
                // This setter writes into the caller's SystemDatas at once, so the rollback below
                // does not undo a type index.
                fields.AddValue("systemIndex_" + i, "System type index", typeof(int), () => sys.dsAirSys.systemIndex, v => sys.dsAirSys.systemIndex = (int)v);
                fields.AddValue("groundtemp_" + i, "Ground temperatures (0 to 3)", typeof(int), () => whichgroundtemp[k], v => whichgroundtemp[k] = (int)v);
            }
        }

        protected override bool InterfacetoData()
        {
            // The snapshot is taken before the base store so a rejected value can be undone. For
            // example, entries {1, 4} fail on 4, and the array returns to what it held before.
            int[] old = (int[])whichgroundtemp.Clone();
            if (!base.InterfacetoData())
            {
                return false;
            }
            for (int i = 0; i < nsystems; i++)
            {
                if (whichgroundtemp[i] < 0 || whichgroundtemp[i] > 3)
                {
                    whichgroundtemp = old;
                    ALVEREX.RenameWarning rw = new ALVEREX.RenameWarning();
                    rw.SetData("The ground temperatures must be 0 (flat 50 F) or 1 to 3 (weather file depth).");
                    rw.ShowDialog();
                    return false;
                }
            }
            return true;
        }

        public SystemDatas[] GetData()
        {
            return systems;
        }

        public int[] GetData2()
        {
            return whichgroundtemp;
        }
    }
}
