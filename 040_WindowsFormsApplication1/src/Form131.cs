/*
 * Builds one check box per zone, bound into the caller's zonehasthermostat array, and one field
 * group per thermostat object. After editing, GetData1 recounts the ticked zones, while GetData2
 * and GetData3 return the same arrays that were passed in. The thermostat groups are built once
 * from the count given to SetData, so ticking more zones later adds no groups.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Water source heat pump step: which zones hold a thermostat, and each thermostat's setpoints.
    /// </summary>
    public class Form131 : TemplateStepForm
    {
        public Form131()
        {
            Text = "Zone Thermostats";
            Name = "Form131";
        }

        private int nzones;
        private int nthermostats;
        private EPTemplateThermostat[] thermostats;
        private bool[] zonehasthermostat;
        private bool si;

        public void SetData(int innzones, int innthermostats, EPTemplateThermostat[] inthermostats, bool insi, string[] zonenames, bool[] inzonehasthermostat)
        {
            nzones = innzones;
            nthermostats = innthermostats;
            thermostats = inthermostats;
            zonehasthermostat = inzonehasthermostat;
            si = insi;
            forward = false;
            for (int i = 0; i < nzones; i++)
            {
                // Copied per pass so each lambda keeps its own zone index instead of the shared
                // loop variable.
                int k = i;
                fields.AddValue("z" + i + "_zonehasthermostat", zonenames[i] + " has a thermostat", typeof(bool), () => zonehasthermostat[k], v => zonehasthermostat[k] = (bool)v);
            }
            for (int i = 0; i < nthermostats; i++)
            {
                fields.AddObject(thermostats[i], "t" + i + "_", "Thermostat " + (i + 1));
            }
        }

        /// <summary>
        /// Counts the zones ticked as holding a thermostat.
        /// </summary>
        public int GetData1()
        {
            // Example: five zones with zones 0, 2 and 3 ticked give 3, which also replaces the
            // stored nthermostats.
            int count = 0;
            for (int i = 0; i < nzones; i++)
            {
                if (zonehasthermostat[i])
                {
                    count++;
                }
            }
            nthermostats = count;
            return nthermostats;
        }

        public EPTemplateThermostat[] GetData2()
        {
            return thermostats;
        }

        public bool[] GetData3()
        {
            return zonehasthermostat;
        }
    }
}
