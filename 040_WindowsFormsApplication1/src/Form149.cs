/*
 * Gathers the L-shaped building inputs on one template step. SetData registers the storey count,
 * each floor's parameters, and the surface and window construction sets; the longer overload also
 * registers each zone's daylighting. It then adds two whole-building choices filled from the
 * building library. On store, InterfacetoData lets the base class take the field values first,
 * then passes any selected choice's text to the construction or window set. SetData must run
 * before setcombo15, setcombo41 or forceshutdown, because the combo boxes are created there.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Building step for the L shape: storeys, each floor's footprint, ends, heights and windows,
    /// the surface and window constructions and daylighting.
    /// </summary>
    public class Form149 : TemplateStepForm
    {
        public Form149()
        {
            Text = "L-Shaped Building";
            Name = "Form149";
        }

        private lshapefloorparms[] holder;
        private fivezoneconstructiontypes subholder;
        private lshapewindowconstructions windowholder;
        /// <summary>
        /// Kept only to be returned by GetData5; no field is registered for it on this form.
        /// </summary>
        private lshapeshadingcontrols shadeholder;
        private EPDaylighting[] daylighting;
        private EPDaylighting[] daylightingdefaults;
        private int nstories;
        private int climatezone;
        private bool si;
        private ComboBox comboBox15;
        private ComboBox comboBox41;

        public void SetData(int innstories, lshapefloorparms[] inholder, fivezoneconstructiontypes insubholder, lshapewindowconstructions inwindowholder, bool insi, lshapeshadingcontrols inshadeholder, int inclimatezone)
        {
            nstories = innstories;
            holder = inholder;
            subholder = insubholder;
            windowholder = inwindowholder;
            shadeholder = inshadeholder;
            si = insi;
            climatezone = inclimatezone;
            forward = false;
            // The getter and setter lambdas read and write the nstories field itself, so GetData4
            // returns the count as edited.
            fields.AddValue("nstories", "storeys (1 to 3)", typeof(int), () => nstories, v => nstories = (int)v);
            // Each floor gets its own prefix and heading: holder[0] is f0_ under Floor 1, and
            // holder[2] is f2_ under Floor 3.
            for (int i = 0; i < holder.Length; i++)
            {
                fields.AddObject(holder[i], "f" + i + "_", "Floor " + (i + 1));
            }
            fields.AddObject(subholder, "c_", "Constructions");
            fields.AddObject(windowholder, "w_", "Windows");
            // Built with the unit flag; its lists and counts fill the two whole-building choices
            // added below.
            BuildingLibrary library = new BuildingLibrary(si);
            fields.AddHeading("Apply to the whole building");
            comboBox15 = fields.AddChoice("comboBox15", "construction of every surface", library.constructions, library.nconstructions);
            comboBox41 = fields.AddChoice("comboBox41", "construction of every window", library.windows, library.nwindows);
        }

        public void SetData(int innstories, lshapefloorparms[] inholder, fivezoneconstructiontypes insubholder, lshapewindowconstructions inwindowholder, bool insi, lshapeshadingcontrols inshadeholder, int inclimatezone, EPDaylighting[] indaylighting, EPDaylighting[] indaylightingdefaults)
        {
            // These are stored before the shorter overload runs, and the daylighting objects are
            // registered after it, so they appear after the construction choices. A null entry is
            // registered with no heading.
            daylighting = indaylighting;
            daylightingdefaults = indaylightingdefaults;
            SetData(innstories, inholder, insubholder, inwindowholder, insi, inshadeholder, inclimatezone);
            for (int i = 0; i < daylighting.Length; i++)
            {
                fields.AddObject(daylighting[i], "d" + i + "_", daylighting[i] != null ? "Daylighting " + daylighting[i].zonename : null);
            }
        }

        /// <summary>
        /// Selects a library construction for every surface; an index the list does not hold selects
        /// nothing.
        /// </summary>
        public void setcombo15(int index)
        {
            // Only the upper bound is checked: with 10 items, an index of 10 or more leaves the
            // current selection unchanged.
            if (index < comboBox15.Items.Count)
            {
                comboBox15.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Same as setcombo15, for the list of window constructions.
        /// </summary>
        public void setcombo41(int index)
        {
            if (index < comboBox41.Items.Count)
            {
                comboBox41.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Stores the boxes as Next would, without the form being shown.
        /// </summary>
        public void forceshutdown()
        {
            // forward is set first so the store runs as it would after Next.
            forward = true;
            InterfacetoData();
        }

        protected override bool InterfacetoData()
        {
            // A refused base store ends here, before any whole-building choice is applied.
            if (!base.InterfacetoData())
            {
                return false;
            }
            // With nothing selected (index -1), the per-field constructions stay as stored. A
            // selection is applied after the base store, so it is the last text written to
            // subholder.
            if (comboBox15.SelectedIndex >= 0)
            {
                DialogFieldList.SetAllTexts(subholder, comboBox15.SelectedItem.ToString());
            }
            if (comboBox41.SelectedIndex >= 0)
            {
                DialogFieldList.SetAllTexts(windowholder, comboBox41.SelectedItem.ToString());
            }
            return true;
        }

        public lshapefloorparms[] GetData1()
        {
            return holder;
        }

        public fivezoneconstructiontypes GetData2()
        {
            return subholder;
        }

        public lshapewindowconstructions GetData3()
        {
            return windowholder;
        }

        public int GetData4()
        {
            return nstories;
        }

        public lshapeshadingcontrols GetData5()
        {
            return shadeholder;
        }

        public EPDaylighting[] GetData6()
        {
            return daylighting;
        }

        public EPDaylighting[] GetData7()
        {
            // Never registered with fields on this form, so it comes back exactly as received.
            return daylightingdefaults;
        }
    }
}
