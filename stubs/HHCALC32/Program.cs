// Stand-in for HHCALC32.exe, the energy calculation engine that ALVEREX starts after writing its
// input. It is a plain, small replacement: it reads the transfer file xfer.$$$ from its working
// directory, the project files it names (.bld zones, systems and plants; s.dat zones served by
// each system; p.dat systems served by each plant; r.dat rates, or the rate file Enpc\RATEINFO1.DAT
// in its working directory when the project has none) and the weather file, and writes the monthly
// results <name>M.PLT and the end-use results <name>U.PLT that the graphs read, and the text
// reports <name>.txt (summary), <name>S.txt (systems) and <name>P.txt (plants). The
// values follow from the input with simple bin-hour formulas (air flow, floor area, people and the
// weather's hourly dry bulb), not from the real engine's models.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace HHCALC32
{
    internal static class Program
    {
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        private static readonly int[] Days = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };

        private static int Main()
        {
            try
            {
                string[] xfer = File.ReadAllLines("xfer.$$$");
                string dir = xfer[3].Trim();
                string name = xfer[4].Trim();
                string bldfile = Path.Combine(dir, name + ".bld");
                Run(bldfile, Path.Combine(dir, name), xfer[5].Trim(), xfer[2].Trim());
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("HHCALC32: " + ex.Message);
                return 1;
            }
        }

        private static string[] Tokens(string line)
        {
            return line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private static double Num(string line, int index)
        {
            return double.Parse(Tokens(line)[index], CultureInfo.CurrentCulture);
        }

        private static int Find(string[] lines, string exact, int from)
        {
            for (int i = from; i < lines.Length; i++)
            {
                if (lines[i].Trim() == exact) return i;
            }
            throw new InvalidDataException("'" + exact + "' not found");
        }

        private static int FindLabel(string[] lines, string label, int from)
        {
            for (int i = from; i < lines.Length; i++)
            {
                if (lines[i].TrimEnd().EndsWith(label)) return i;
            }
            throw new InvalidDataException(label + " not found");
        }

        private static void Run(string bldfile, string stem, string weatherfile, string version)
        {
            // Building: zones (people, floor area), systems (room temperature), plants.
            string[] bld = File.ReadAllLines(bldfile);
            int at = FindLabel(bld, "# of Zones", 0);
            int nzones = (int)Num(bld[at], 0);
            double[] people = new double[nzones];
            for (int z = 0; z < nzones; z++)
            {
                people[z] = Num(bld[at + 2 + 3 * z], 0);
            }
            at = FindLabel(bld, "# of Systems", at);
            int nsystems = (int)Num(bld[at], 0);
            string[] snames = new string[nsystems];
            double[] roomtemp = new double[nsystems];
            for (int s = 0; s < nsystems; s++)
            {
                snames[s] = bld[at + 1];
                at = FindLabel(bld, "room temperature", at + 1);
                roomtemp[s] = Num(bld[at], 0);
                at = FindLabel(bld, "heating coil control", at);
            }
            at = FindLabel(bld, "# of Plants", at);
            int nplants = (int)Num(bld[at], 0);
            string[] pnames = new string[nplants];
            int[] nchillers = new int[nplants], nboilers = new int[nplants];
            string[] eleccode = new string[nplants], gascode = new string[nplants];
            for (int p = 0; p < nplants; p++)
            {
                pnames[p] = bld[at + 1];
                at = FindLabel(bld, "# of chillers", at + 1);
                nchillers[p] = (int)Num(bld[at], 0);
                at = FindLabel(bld, "# of boilers", at);
                nboilers[p] = (int)Num(bld[at], 0);
                at = FindLabel(bld, "Annual Maintenance", at);
                eleccode[p] = bld[at + 1].Trim();
                gascode[p] = bld[at + 2].Trim();
                at += 3;
            }

            // Systems: zones served, with supply air, multiplier and floor area.
            string[] sdat = File.ReadAllLines(stem + "s.dat");
            var sysflow = new double[nsystems];
            var sysarea = new double[nsystems];
            var syspeople = new double[nsystems];
            for (int s = 0; s < nsystems; s++)
            {
                int i = Find(sdat, "'" + snames[s] + "'", 0);
                int nz = (int)Num(sdat[i + 1], 1);
                for (int k = 0; k < nz; k++)
                {
                    string[] t = Tokens(sdat[i + 4 + k]);
                    int zone = int.Parse(t[0]) - 1;
                    double mult = double.Parse(t[3], CultureInfo.CurrentCulture);
                    sysflow[s] += double.Parse(t[1], CultureInfo.CurrentCulture) * mult;
                    sysarea[s] += (t.Length > 4 ? double.Parse(t[4], CultureInfo.CurrentCulture) : 0.0) * mult;
                    syspeople[s] += (zone < nzones ? people[zone] : 0.0) * mult;
                }
            }

            // Plants: systems served and their multipliers.
            string[] pdat = File.ReadAllLines(stem + "p.dat");
            var served = new List<KeyValuePair<int, double>>[nplants];
            for (int p = 0; p < nplants; p++)
            {
                served[p] = new List<KeyValuePair<int, double>>();
                int i = Find(pdat, "'" + pnames[p] + "'", 0);
                int nsys = (int)Num(pdat[i + 1], 2);
                for (int k = 0; k < nsys; k++)
                {
                    string[] t = Tokens(pdat[i + 5 + 36 + k]);
                    served[p].Add(new KeyValuePair<int, double>(int.Parse(t[0]) - 1, double.Parse(t[1], CultureInfo.CurrentCulture)));
                }
            }

            // Rates: energy price and monthly customer charge by rate code.
            var price = new Dictionary<string, double>();
            var customer = new Dictionary<string, double>();
            string[] rdat = File.ReadAllLines(File.Exists(stem + "r.dat") ? stem + "r.dat" : Path.Combine("Enpc", "RATEINFO1.DAT"));
            for (int i = 1; i + 25 < rdat.Length; i += 26)
            {
                string code = Tokens(rdat[i + 1])[0];
                double primary = Num(rdat[i + 5], 1), nonprimary = Num(rdat[i + 15], 1);
                price[code] = primary > 0.0 ? primary : nonprimary;
                customer[code] = Num(rdat[i + 2], 3);
            }

            // Weather: one typical day of hourly dry bulbs per month.
            string[] wth = File.ReadAllLines(weatherfile);
            var drybulb = new double[12][];
            int w = 1;
            for (int m = 0; m < 12; m++)
            {
                int hours = (int)Num(wth[w], 0);
                drybulb[m] = new double[hours];
                for (int h = 0; h < hours; h++)
                {
                    drybulb[m][h] = Num(wth[w + 1 + h], 1);
                }
                w += hours + 1;
            }

            string[] rowlabels = { "FAN_KWH", "COOLING_KWH", "ELEC_HEAT_KWH", "GAS_HEAT_KBTU", "BOILER_ELEC_KWH", "TOTAL_ELEC_KWH",
                "TOTAL_GAS_KBTU", "GAS_MCF", "ALT_FUEL", "ELEC_COST", "TOTAL_COST" };
            var mplt = new StringBuilder();
            mplt.AppendLine("Jan Feb Mar Apr May Jun Jul Aug Sep Oct Nov Dec");
            var uplt = new StringBuilder();
            var summary = new StringBuilder();
            var plantreport = new StringBuilder();
            var systemreport = new StringBuilder();
            string title = "QUANOTO Energy & Economic Analysis  Version: " + version;
            summary.AppendLine("QUANOTO-Energy and Economics Analysis Program Version " + version).AppendLine(title).AppendLine();
            summary.AppendLine("Annual summary by plant: electricity (kWh), gas (kBtu), energy cost");
            plantreport.AppendLine("QUANOTO Energy and Economics Analysis Program").AppendLine(title).AppendLine();
            systemreport.AppendLine("QUANOTO Energy and Economics Analysis Program").AppendLine(title).AppendLine();
            systemreport.AppendLine("System                                    Supply air (cfm)  Floor area (sq ft)  People  Room temp (F)");
            for (int s = 0; s < nsystems; s++)
            {
                systemreport.AppendLine(string.Format(Inv, "{0,-40}  {1,16:0.0}  {2,18:0.0}  {3,6:0.0}  {4,13:0.0}", snames[s].Trim(), sysflow[s], sysarea[s], syspeople[s], roomtemp[s]));
            }
            uplt.AppendLine("Fans\tCooling\tElectric Heat\tGas Heat\tBoiler Auxiliary");
            for (int p = 0; p < nplants; p++)
            {
                var rows = new double[11, 12];
                double planflow = 0.0;
                foreach (var link in served[p])
                {
                    int s = link.Key;
                    double mult = link.Value;
                    double flow = sysflow[s] * mult, area = sysarea[s] * mult, occupants = syspeople[s] * mult;
                    planflow += flow;
                    // Lights and equipment at 1.5 W per sq ft, 450 Btu/h per person, 20 % outside air.
                    double gains = area * 1.5 * 3.412 + occupants * 450.0;
                    for (int m = 0; m < 12; m++)
                    {
                        double cool = 0.0, heat = 0.0;
                        foreach (double db in drybulb[m])
                        {
                            double load = 1.08 * 0.2 * flow * (db - roomtemp[s]) + gains;
                            if (load > 0.0) cool += load; else heat -= load;
                        }
                        double scale = Days[m] * 24.0 / drybulb[m].Length;
                        rows[0, m] += flow * 0.0004 * 24.0 * Days[m];
                        rows[1, m] += cool * scale / 12000.0 * (nchillers[p] > 0 ? 0.8 : 1.1);
                        if (nboilers[p] > 0)
                        {
                            rows[3, m] += heat * scale / 1000.0 / 0.8;
                        }
                        else
                        {
                            rows[2, m] += heat * scale / 3412.0;
                        }
                    }
                }
                for (int m = 0; m < 12; m++)
                {
                    rows[4, m] = rows[3, m] * 0.002;
                    rows[5, m] = rows[0, m] + rows[1, m] + rows[2, m] + rows[4, m];
                    rows[6, m] = rows[3, m];
                    rows[7, m] = rows[6, m] / 1030.0;
                    rows[9, m] = rows[5, m] * Lookup(price, eleccode[p]) + Lookup(customer, eleccode[p]);
                    rows[10, m] = rows[9, m] + (rows[7, m] > 0.0 ? rows[7, m] * Lookup(price, gascode[p]) + Lookup(customer, gascode[p]) : 0.0);
                }
                mplt.AppendLine("PLANT " + (p + 1) + " " + pnames[p]);
                for (int r = 0; r < 11; r++)
                {
                    mplt.Append(rowlabels[r]);
                    for (int m = 0; m < 12; m++)
                    {
                        mplt.Append(' ').Append(rows[r, m].ToString("0.00", Inv));
                    }
                    mplt.AppendLine();
                }
                mplt.AppendLine().AppendLine().AppendLine();
                summary.AppendLine(string.Format(Inv, "{0,-40}  {1,12:0.00}  {2,12:0.00}  {3,12:0.00}", pnames[p].Trim(), Sum(rows, 5), Sum(rows, 6), Sum(rows, 10)));
                plantreport.AppendLine("PLANT " + (p + 1) + " " + pnames[p].Trim() + "  chillers " + nchillers[p] + "  boilers " + nboilers[p]);
                for (int r = 0; r < 11; r++)
                {
                    plantreport.AppendLine(string.Format(Inv, "  {0,-16} {1,12:0.00}", rowlabels[r], Sum(rows, r)));
                }
                string plantname = pnames[p].Length > 40 ? pnames[p].Substring(0, 40) : pnames[p].PadRight(40);
                double[] enduse = { Sum(rows, 0), Sum(rows, 1), Sum(rows, 2), Sum(rows, 3) / 3.412, Sum(rows, 4) };
                uplt.Append(plantname).Append('\t').Append(planflow.ToString("0.0", Inv));
                foreach (double v in enduse)
                {
                    uplt.Append('\t').Append(v.ToString("0.00", Inv));
                }
                uplt.AppendLine();
            }
            File.WriteAllText(stem + "M.PLT", mplt.ToString());
            File.WriteAllText(stem + "U.PLT", uplt.ToString());
            File.WriteAllText(stem + ".txt", summary.ToString());
            File.WriteAllText(stem + "S.txt", systemreport.ToString());
            File.WriteAllText(stem + "P.txt", plantreport.ToString());
        }

        private static double Lookup(Dictionary<string, double> table, string code)
        {
            double value;
            return code != null && table.TryGetValue(code, out value) ? value : 0.0;
        }

        private static double Sum(double[,] rows, int r)
        {
            double sum = 0.0;
            for (int m = 0; m < 12; m++) sum += rows[r, m];
            return sum;
        }
    }
}
