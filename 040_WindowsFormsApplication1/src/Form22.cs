/*
 * Lays out the loads step zone by zone. SetData stores the load, infiltration, daylighting and
 * thermostat arrays. For each of the first nzones zones, it adds a heading with the zone name and
 * floor area, followed by that zone's objects. The getters return the same references SetData
 * received.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Loads step: for each zone the first people, lights and equipment loads, the infiltration,
    /// the daylighting control and the thermostat.
    /// </summary>
    public class Form22 : TemplateStepForm
    {
        public Form22()
        {
            Text = "Zone Loads";
            Name = "Form22";
        }

        private EPbuildingloads data;
        private EPInfiltration[] infils;
        private EPDaylighting[] daylight;
        private EPDaylighting[] daylightdefaults;
        private EPTemplateThermostat[] thermostats;
        private int nzones;
        private int bldtype;
        private bool si;

        public void SetData(EPbuildingloads input, bool insi, int innzones, string[] zonenames, EPInfiltration[] ininfils, double[] zoneareas, double[] zoneextsurfaces, double[] zonevolumes, EPDaylighting[] indaylight, EPDaylighting[] indaylightdefaults, int inbldtype, EPTemplateThermostat[] inthermostats)
        {
            data = input;
            infils = ininfils;
            daylight = indaylight;
            daylightdefaults = indaylightdefaults;
            thermostats = inthermostats;
            nzones = innzones;
            bldtype = inbldtype;
            si = insi;
            forward = false;
            // Every array indexed in this loop, including zonenames and zoneareas, must hold at
            // least innzones entries.
            for (int i = 0; i < nzones; i++)
            {
                // For a zone named Core with area 120, the heading reads Core (120 floor area);
                // the area is printed with no unit.
                fields.AddHeading(zonenames[i] + " (" + zoneareas[i] + " floor area)");
                // Only column 0 of each two-dimensional load array is shown. Each prefix joins one
                // letter per object with the zone index, so zone 1 gets p1_, l1_, e1_, i1_, d1_
                // and t1_, with no heading of its own.
                fields.AddObject(data.Peopleloads[i, 0], "p" + i + "_", null);
                fields.AddObject(data.Lightloads[i, 0], "l" + i + "_", null);
                fields.AddObject(data.Electricloads[i, 0], "e" + i + "_", null);
                fields.AddObject(infils[i], "i" + i + "_", null);
                fields.AddObject(daylight[i], "d" + i + "_", null);
                fields.AddObject(thermostats[i], "t" + i + "_", null);
            }
        }

        public EPbuildingloads GetData()
        {
            return data;
        }

        public EPInfiltration[] GetData2()
        {
            return infils;
        }

        public EPDaylighting[] GetData3()
        {
            return daylight;
        }

        public EPDaylighting[] Getdata4()
        {
            return daylightdefaults;
        }

        public EPTemplateThermostat[] Getdata5()
        {
            return thermostats;
        }
    }
}
