/*
 * Building step for the five-zone shape. SetData lists the storey count, each floor's parameters,
 * the surface and window constructions and the skylights, then adds two choice boxes filled from a
 * BuildingLibrary. The longer overload also stores the daylighting arrays and appends one section
 * per daylighting object. When the form stores its fields, a chosen whole-building construction or
 * window is applied after the per-entry values are stored. forceshutdown runs that store without
 * showing the form, and GetData1 to GetData8 return the objects.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Building step for the five-zone (core and perimeter) shape: storeys, each floor's footprint,
    /// heights and windows, the surface and window constructions, skylights and daylighting.
    /// </summary>
    public class Form93 : TemplateStepForm
    {
        public Form93()
        {
            Text = "Five Zone Building";
            Name = "Form93";
        }

        private floorparms[] holder;
        private fivezoneconstructiontypes subholder;
        private fivezonewindowconstructions windowholder;
        private fivezoneshadingcontrols shadeholder;
        private EPDaylighting[] daylighting;
        private EPDaylighting[] daylightingdefaults;
        private skylightclass2 loader;
        private int nstories;
        private int climatezone;
        private bool si;
        private ComboBox comboBox15;
        private ComboBox comboBox41;

        public void SetData(int innstories, floorparms[] inholder, fivezoneconstructiontypes insubholder, fivezonewindowconstructions inwindowholder, bool insi, fivezoneshadingcontrols inshadeholder, int inclimatezone, skylightclass2 inloader)
        {
            nstories = innstories;
            holder = inholder;
            subholder = insubholder;
            windowholder = inwindowholder;
            shadeholder = inshadeholder;
            si = insi;
            climatezone = inclimatezone;
            loader = inloader;
            forward = false;
            // The count lives in this form's own int, so the caller sees any change only through
            // GetData4.
            fields.AddValue("nstories", "storeys (1 to 3)", typeof(int), () => nstories, v => nstories = (int)v);
            // This loop runs over every element of holder rather than stopping at nstories. An
            // array of three floors therefore gives sections f0_ to f2_ even with one storey.
            for (int i = 0; i < holder.Length; i++)
            {
                fields.AddObject(holder[i], "f" + i + "_", "Floor " + (i + 1));
            }
            fields.AddObject(subholder, "c_", "Constructions");
            fields.AddObject(windowholder, "w_", "Windows");
            fields.AddObject(loader, "sky_", "Skylights");
            // Both choice lists come from a library built for the current unit flag.
            BuildingLibrary library = new BuildingLibrary(si);
            fields.AddHeading("Apply to the whole building");
            comboBox15 = fields.AddChoice("comboBox15", "construction of every surface", library.constructions, library.nconstructions);
            comboBox41 = fields.AddChoice("comboBox41", "construction of every window", library.windows, library.nwindows);
        }

        public void SetData(int innstories, floorparms[] inholder, fivezoneconstructiontypes insubholder, fivezonewindowconstructions inwindowholder, bool insi, fivezoneshadingcontrols inshadeholder, int inclimatezone, EPDaylighting[] indaylighting, EPDaylighting[] indaylightingdefaults, skylightclass2 inloader)
        {
            daylighting = indaylighting;
            daylightingdefaults = indaylightingdefaults;
            // The daylighting arrays are set before the shorter overload runs, and that overload
            // leaves them alone. Their sections then follow the whole-building choices.
            SetData(innstories, inholder, insubholder, inwindowholder, insi, inshadeholder, inclimatezone, inloader);
            // daylighting must not be null. A null entry still gets the prefix d plus its index,
            // with a null heading.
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
            // SetData must have run first, because it creates comboBox15. An index of -1 clears
            // the selection so no blanket construction is applied, and an index below -1 throws
            // ArgumentOutOfRangeException.
            if (index < comboBox15.Items.Count)
            {
                comboBox15.SelectedIndex = index;
            }
        }

        public void setcombo41(int index)
        {
            // The same rule as setcombo15 holds: an index at or past the end leaves the current
            // window choice in place.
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
            forward = true;
            InterfacetoData();
        }

        protected override bool InterfacetoData()
        {
            // The listed fields are stored first; if that fails, the blanket choices are not
            // applied.
            if (!base.InterfacetoData())
            {
                return false;
            }
            // This runs after the base store, so SetAllTexts works on the values just stored and
            // the whole-building choice wins over each surface's own entry. With no selection
            // (-1), the per-surface entries stand.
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

        public floorparms[] GetData1()
        {
            return holder;
        }

        public fivezoneconstructiontypes GetData2()
        {
            return subholder;
        }

        public fivezonewindowconstructions GetData3()
        {
            return windowholder;
        }

        /// <summary>
        /// Returns the storey count as edited, which may differ from the value passed to SetData.
        /// </summary>
        public int GetData4()
        {
            return nstories;
        }

        public fivezoneshadingcontrols GetData5()
        {
            return shadeholder;
        }

        public EPDaylighting[] GetData6()
        {
            return daylighting;
        }

        /// <summary>
        /// The defaults are not put in the field list here, so this returns the array as passed in.
        /// </summary>
        public EPDaylighting[] GetData7()
        {
            return daylightingdefaults;
        }

        public skylightclass2 GetData8()
        {
            return loader;
        }
    }
}
