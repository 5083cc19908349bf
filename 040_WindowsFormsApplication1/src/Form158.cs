using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Zones step of an imported model: the zones of the model file, each with its name, origin,
    /// multiplier, heights, area and volume. When none are handed in they are read from the file's
    /// Zone objects.
    /// </summary>
    public class Form158 : TemplateStepForm
    {
        public Form158()
        {
            Text = "Imported Zones";
            Name = "Form158";
        }

        private EPZone[] zones;
        private int nzones;
        private bool si;

        public void SetData(bool insi, int innzones, EPZone[] inzones, string infile)
        {
            si = insi;
            nzones = innzones;
            zones = inzones;
            forward = false;
            if (nzones == 0 && System.IO.File.Exists(infile))
            {
                readzones(infile);
            }
            for (int i = 0; i < nzones; i++)
            {
                fields.AddObject(zones[i], "z" + i + "_", zones[i].zonename);
            }
        }

        /// <summary>
        /// Takes the Zone objects of an IDF file: name, north axis, origin, type, multiplier, ceiling
        /// height, volume and floor area, in that order; empty fields stay 0.
        /// </summary>
        private void readzones(string infile)
        {
            string text = System.Text.RegularExpressions.Regex.Replace(System.IO.File.ReadAllText(infile), "!.*", "");
            foreach (string item in text.Split(';'))
            {
                string[] parts = item.Split(',');
                if (parts[0].Trim().ToLower() != "zone" || parts.Length < 2 || nzones >= zones.Length)
                {
                    continue;
                }
                EPZone zone = new EPZone();
                zone.zonename = parts[1].Trim();
                double[] numbers = new double[9];
                for (int j = 2; j < parts.Length && j < 11; j++)
                {
                    double.TryParse(parts[j].Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out numbers[j - 2]);
                }
                zone.relnorthdirection = numbers[0];
                zone.xorigin = numbers[1];
                zone.yorigin = numbers[2];
                zone.zorigin = numbers[3];
                zone.type = (int)numbers[4];
                zone.multiplier = (int)numbers[5];
                zone.ceilingheight = numbers[6];
                zone.volume = numbers[7];
                zone.floorarea = numbers[8];
                zones[nzones] = zone;
                nzones++;
            }
        }

        public EPZone[] GetData()
        {
            return zones;
        }

        public int GetData2()
        {
            return nzones;
        }
    }
}
