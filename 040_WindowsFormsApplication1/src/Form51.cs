using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Single zone building step: the rectangle's size and height, windows of each wall and the
    /// skylight grid. Its one zone gets a daylighting control, edited here, whose first copy is
    /// also handed back as the default.
    /// </summary>
    public class Form51 : TemplateStepForm
    {
        public Form51()
        {
            Text = "Single Zone Building";
            Name = "Form51";
        }

        private RectangleSingleZone data;
        private fivezoneshadingcontrols shadeholder;
        private EPDaylighting[] daylighting = new EPDaylighting[30];
        private EPDaylighting[] daylightingdefaults = new EPDaylighting[30];
        private int climatezone;
        private bool si;
        private ComboBox comboBox2;
        private ComboBox comboBox41;

        public void SetData(RectangleSingleZone input, bool insi, fivezoneshadingcontrols inshadeholder, int inclimatezone)
        {
            data = input;
            si = insi;
            shadeholder = inshadeholder;
            climatezone = inclimatezone;
            forward = false;
            daylighting[0] = new EPDaylighting();
            daylighting[0].zonename = data.zone != null ? data.zone.zonename : null;
            daylighting[0].nreferencepoints = 1;
            daylighting[0].xfirstpoint = data.length / 2;
            daylighting[0].yfirstpoint = data.width / 2;
            daylighting[0].zfirstpoint = 0.8;
            daylighting[0].fracfirstpoint = 1;
            daylighting[0].illuminancesetpoint1 = 500;
            daylighting[0].lightingcontroltype = 1;
            fields.AddObject(data, "", "Zone");
            fields.AddObject(daylighting[0], "d0_", "Daylighting");
            BuildingLibrary library = new BuildingLibrary(si);
            fields.AddHeading("Apply to the whole zone");
            comboBox2 = fields.AddChoice("comboBox2", "construction of every surface", library.constructions, library.nconstructions);
            comboBox41 = fields.AddChoice("comboBox41", "construction of every window", library.windows, library.nwindows);
            // Next rebuilds the zone, so the choices start where the simple path sets them.
            setcombo2(4);
            setcombo41(208);
        }

        public void setcombo2(int index)
        {
            if (index < comboBox2.Items.Count)
            {
                comboBox2.SelectedIndex = index;
            }
        }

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
            forward = true;
            InterfacetoData();
        }

        /// <summary>
        /// The zone is rebuilt from the edited sizes, windows and skylights; then a chosen library
        /// construction goes to every surface of the zone, a chosen window construction to every window.
        /// </summary>
        protected override bool InterfacetoData()
        {
            if (!base.InterfacetoData())
            {
                return false;
            }
            EnergyPlusLibrary.Equateclass z = new EnergyPlusLibrary.Equateclass();
            daylightingdefaults[0] = z.equatedaylighting(daylighting[0]);
            data.setparameters(false);
            if (data.zone != null)
            {
                foreach (EPBuildingSurface_Detailed surface in data.zone.surfaces)
                {
                    if (surface == null)
                    {
                        continue;
                    }
                    if (comboBox2.SelectedIndex >= 0)
                    {
                        surface.constructionname = comboBox2.SelectedItem.ToString();
                    }
                    if (comboBox41.SelectedIndex >= 0 && surface.windows != null)
                    {
                        foreach (var window in surface.windows)
                        {
                            if (window != null)
                            {
                                window.constructionname = comboBox41.SelectedItem.ToString();
                            }
                        }
                    }
                }
            }
            return true;
        }

        public RectangleSingleZone GetData()
        {
            return data;
        }

        public EPDaylighting[] GetData6()
        {
            return daylighting;
        }

        public EPDaylighting[] GetData7()
        {
            return daylightingdefaults;
        }
    }
}
