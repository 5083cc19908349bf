// Stand-in for the EnergyPlus engine, run by adeeap through RUNEP.BAT once per plant. It is a
// plain, small replacement: RUNEP.BAT hands it the batch file itself; it takes the input file,
// output name and weather file from the batch's SET lines (epin, epout, epwthr with input_path,
// output_path and weather_path, or full paths without them), reads the zones and ideal-loads
// systems of the input IDF and the hourly weather of the EPW file, and writes what adeeap reads
// back: <out>.csv (hourly outdoor and zone conditions and zone energy), <out>Table.tab (the
// summary tables at the rows adeeap reads) and <out>Table.html / <out>Table.txt (the same tables
// for reading). The loads follow from the input with a plain envelope model (an overall loss
// coefficient per floor area, internal gains, a 21-24 C dead band), not from the real engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace EnergyPlus
{
    internal static class Program
    {
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        private static readonly string[] Months = { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" };
        private static readonly int[] Days = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };

        private static int Main(string[] args)
        {
            try
            {
                var set = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                // EnergyPlus does not read the batch file that starts it, but this stub reads only
                // that file's SET lines to get its input, weather and output paths. If args is
                // empty, the missing argument goes to the catch below and the stub exits with code
                // 1.
                foreach (string line in File.ReadAllLines(args[0]))
                {
                    string l = line.Trim();
                    if (l.StartsWith("set ", StringComparison.OrdinalIgnoreCase) && l.Contains("="))
                    {
                        set[l.Substring(4, l.IndexOf('=') - 4).Trim()] = l.Substring(l.IndexOf('=') + 1).Trim();
                    }
                }
                string input = Value(set, "input_path") + Value(set, "epin") + ".idf";
                string output = Value(set, "output_path") + Value(set, "epout");
                string weather = Value(set, "weather_path") + Value(set, "epwthr");
                Run(input, weather.EndsWith(".epw", StringComparison.OrdinalIgnoreCase) ? weather : weather + ".epw", output);
                return 0;
            }
            catch (Exception ex)
            {
                // A failure goes only to standard error and exit code 1. EnergyPlus itself also
                // writes its messages to an .err file, which this stub never creates.
                Console.Error.WriteLine("EnergyPlus: " + ex.Message);
                return 1;
            }
        }

        private static string Value(Dictionary<string, string> set, string key)
        {
            string v;
            return set.TryGetValue(key, out v) ? v.Replace('\\', Path.DirectorySeparatorChar) : "";
        }

        private static double Num(string s, double fallback)
        {
            double v;
            return double.TryParse(s, NumberStyles.Float, Inv, out v) ? v : fallback;
        }

        private static void Run(string idf, string epw, string output)
        {
            // Zones: name and floor area (field 10 of Zone; when it is 0, blank or autocalculated,
            // the area of the zone's floor surfaces, and 100 m2 when it has none).
            var objects = ExpandObjects.Program.Objects(File.ReadAllText(idf)).ToList();
            var zones = objects.Where(o => o[0].Equals("Zone", StringComparison.OrdinalIgnoreCase)).ToList();
            string[] names = zones.Select(z => z[1]).ToArray();
            var floors = objects.Where(o => o[0].Equals("BuildingSurface:Detailed", StringComparison.OrdinalIgnoreCase) && o.Count > 11 && o[2].Equals("Floor", StringComparison.OrdinalIgnoreCase)).ToList();
            double[] area = zones.Select(z =>
            {
                // The stub reads only the floor area from each Zone object and ignores the
                // multiplier field. Unlike in EnergyPlus, a zone multiplier never scales that
                // zone's loads or energy here.
                double given = z.Count > 10 ? Num(z[10], 0.0) : 0.0;
                if (given > 0.0) return given;
                double sum = floors.Where(f => f[4].Equals(z[1], StringComparison.OrdinalIgnoreCase)).Sum(f => Polygon(f));
                return sum > 0.0 ? sum : 100.0;
            }).ToArray();
            const string ideal = " Ideal Loads Air System";
            // The stub finds a zone served by ideal loads only from this name suffix, not from the
            // equipment connections the real engine follows. If no system has the suffix, every
            // zone counts as conditioned.
            var conditioned = new HashSet<string>(objects.Where(o => o[0].Equals("ZoneHVAC:IdealLoadsAirSystem", StringComparison.OrdinalIgnoreCase) && o[1].EndsWith(ideal))
                .Select(o => o[1].Substring(0, o[1].Length - ideal.Length)), StringComparer.OrdinalIgnoreCase);

            // Weather: the hourly rows of the EPW, repeated to fill the 8760 hours of the year.
            var rows = new List<double[]>();
            foreach (string line in File.ReadAllLines(epw))
            {
                string[] f = line.Split(',');
                if (f.Length > 9 && f[0].Trim().Length == 4 && char.IsDigit(f[0].Trim()[0]))
                {
                    rows.Add(new[] { Num(f[1], 1), Num(f[6], 0), Num(f[7], 0), Num(f[9], 101325) });
                }
            }
            if (rows.Count == 0) throw new InvalidDataException("no hourly rows in " + epw);

            // These columns are fixed and written whatever Output:Variable objects the input
            // requests. EnergyPlus would write only the variables the input asks for.
            var csv = new StringBuilder("Date/Time,Environment:Outdoor Dry Bulb [C](Hourly),Environment:Outdoor Wet Bulb [C](Hourly),Environment:Outdoor Humidity Ratio [kgWater/kgAir](Hourly)");
            foreach (string n in names)
            {
                csv.Append(',').Append(n.ToUpperInvariant()).Append(":Zone/Sys Air Temperature at Thermostat [C](Hourly)");
                csv.Append(',').Append(n.ToUpperInvariant()).Append(":Zone Mean Air Humidity Ratio [kgWater/kgAir](Hourly)");
                csv.Append(',').Append(n.ToUpperInvariant()).Append(":Zone Lights Electric Consumption [J](Hourly)");
            }
            csv.AppendLine();
            var cooling = new double[12];
            var heating = new double[12];
            var fans = new double[12];
            var lights = new double[12];
            double peakcool = 0.0, peakheat = 0.0;
            int hour = 0;
            // The stub always simulates a 365-day year of 8760 hours. It ignores any RunPeriod or
            // sizing-period objects in the input, which drive the real run.
            for (int m = 0; m < 12; m++)
            {
                var month = rows.Where(r => (int)r[0] == m + 1).ToList();
                if (month.Count == 0) month = rows;
                for (int d = 0; d < Days[m]; d++)
                {
                    for (int h = 0; h < 24; h++, hour++)
                    {
                        // The stub does not match the EPW day and hour fields. It takes each
                        // month's rows in file order, by index modulo their count, so a short
                        // month of data repeats. A month with no rows reuses the whole file.
                        double[] r = month[(d * 24 + h) % month.Count];
                        double db = r[1], w = HumRatio(r[2], r[3]);
                        bool occupied = h >= 7 && h < 18;
                        csv.Append(string.Format(Inv, " {0:00}/{1:00}  {2:00}:00:00,{3:0.##},{4:0.##},{5:0.#####}", m + 1, d + 1, h + 1, db, WetBulb(db, w, r[3]), w));
                        for (int z = 0; z < names.Length; z++)
                        {
                            double gains = area[z] * (occupied ? 25.0 : 5.0);
                            double balance = db + gains / (area[z] * 2.0);
                            double tzone = balance, load = 0.0;
                            if (conditioned.Count == 0 || conditioned.Contains(names[z]))
                            {
                                tzone = Math.Min(24.0, Math.Max(21.0, balance));
                                load = area[z] * 2.0 * (balance - tzone);
                                if (load > 0.0) { cooling[m] += load / 3.0; peakcool = Math.Max(peakcool, load); }
                                else { heating[m] -= load / 0.8; peakheat = Math.Max(peakheat, -load); }
                                fans[m] += area[z] * (occupied ? 0.5 : 0.1);
                            }
                            double light = area[z] * (occupied ? 10.0 : 1.0);
                            lights[m] += light;
                            csv.Append(string.Format(Inv, ",{0:0.##},{1:0.#####},{2:0}", tzone, w, light * 3600.0));
                        }
                        csv.AppendLine();
                    }
                }
            }
            File.WriteAllText(output + ".csv", csv.ToString());
            WriteTables(output, names.Length, area.Sum(), cooling, heating, fans, lights, peakcool, peakheat);
        }

        // Area of a surface's polygon (vertex count in field 10, then x, y, z of each vertex).
        private static double Polygon(List<string> surface)
        {
            int n = (int)Num(surface[10], 0.0);
            if (surface.Count < 11 + 3 * n || n < 3) return 0.0;
            Func<int, int, double> v = (i, k) => Num(surface[11 + 3 * (i % n) + k], 0.0);
            double cx = 0.0, cy = 0.0, cz = 0.0;
            for (int i = 0; i < n; i++)
            {
                cx += v(i, 1) * v(i + 1, 2) - v(i, 2) * v(i + 1, 1);
                cy += v(i, 2) * v(i + 1, 0) - v(i, 0) * v(i + 1, 2);
                cz += v(i, 0) * v(i + 1, 1) - v(i, 1) * v(i + 1, 0);
            }
            return Math.Sqrt(cx * cx + cy * cy + cz * cz) / 2.0;
        }

        // Humidity ratio from dew point (C) and pressure (Pa).
        private static double HumRatio(double dp, double p)
        {
            double pw = 610.94 * Math.Exp(17.625 * dp / (dp + 243.04));
            return 0.621945 * pw / (p - pw);
        }

        // Wet bulb (C) by bisection on the psychrometric equation.
        private static double WetBulb(double db, double w, double p)
        {
            double lo = -40.0, hi = db;
            for (int i = 0; i < 40; i++)
            {
                double wb = (lo + hi) / 2.0;
                double pws = 610.94 * Math.Exp(17.625 * wb / (wb + 243.04));
                double ws = 0.621945 * pws / (p - pws);
                double wcalc = ((2501.0 - 2.326 * wb) * ws - 1.006 * (db - wb)) / (2501.0 + 1.86 * db - 4.186 * wb);
                if (wcalc > w) hi = wb; else lo = wb;
            }
            return (lo + hi) / 2.0;
        }

        /// <summary>
        /// The summary tables, tab separated, with each value on the row adeeap reads it from
        /// (counted from each table's heading), and the same tables as html and text.
        /// </summary>
        private static void WriteTables(string output, int nzones, double floorarea, double[] cooling, double[] heating, double[] fans, double[] lights, double peakcool, double peakheat)
        {
            const double kWh = 1.0 / 1000.0;
            double elec = (cooling.Sum() + fans.Sum() + lights.Sum()) * kWh, gas = heating.Sum() * kWh;
            // Costs use fixed prices of 0.10 per kWh of electricity and 0.03 per kWh of gas. Any
            // utility tariff objects in the input, which EnergyPlus would apply, play no part.
            double eleccost = elec * 0.10, gascost = gas * 0.03, total = eleccost + gascost;
            double co2 = elec * 0.6 + gas * 0.2;
            var lines = new List<string>();
            Action<int, string> at = (offset, text) =>
            {
                while (lines.Count < offset) lines.Add("");
                lines.Add(text);
            };
            int start = lines.Count;
            at(start, "Report:\tInputVerificationandResultsSummary");
            at(start + 3, "\tValue");
            at(start + 5, "Program Version and Build\tEnergyPlus stand-in");
            at(start + 6, "Number of zones\t" + nzones);
            at(start + 7, "Total cost [$]\t" + F(total));
            at(start + 9, "Total CO2 [kg]\t" + F(co2));
            start = lines.Count + 2;
            at(start, "Report:\tEconomics Results Summary Report");
            at(start + 10, "\tName\tSelected\tQualified\tMeter\tUtility\tAnnual Cost [$]");
            at(start + 12, "Tariff\tTariff 1\tYes\tYes\tElectricity:Facility\tELECTRICITY\t" + F(eleccost));
            at(start + 13, "Tariff\tTariff 2\tYes\tYes\tGas:Facility\tGAS\t" + F(gascost));
            at(start + 14, "Tariff\tTariff 3\tYes\tYes\tWater:Facility\tWATER\t" + F(0.0));
            start = lines.Count + 2;
            at(start, "Report:\tAnnualBuildingUtilityPerformanceSummary");
            at(start + 3, "\tElectricity [kWh]\tNatural Gas [kWh]");
            at(start + 5, "Heating\t" + F(0.0) + "\t" + F(gas));
            at(start + 6, "Cooling\t" + F(cooling.Sum() * kWh) + "\t" + F(0.0));
            at(start + 7, "Interior Lighting\t" + F(lights.Sum() * kWh) + "\t" + F(0.0));
            at(start + 8, "Fans\t" + F(fans.Sum() * kWh) + "\t" + F(0.0));
            at(start + 43, "Natural Gas [kWh]\t" + F(gas));
            at(start + 48, "District Heating [kWh]\t" + F(0.0));
            at(start + 49, "District Cooling [kWh]\t" + F(0.0));
            at(start + 53, "Electricity [kWh]\t" + F(elec));
            at(start + 57, "Totals\t" + F(elec + gas) + "\t" + F(0.0) + "\t" + F(gascost) + "\t" + F(eleccost) + "\t" + F(total) + "\t" + F(floorarea));
            start = lines.Count + 2;
            at(start, "Report:\tDemandEndUseComponentsSummary");
            at(start + 3, "\tElectricity [W]\tNatural Gas [W]");
            at(start + 5, "Heating\t" + F(0.0) + "\t" + F(peakheat / 0.8));
            at(start + 6, "Cooling\t" + F(peakcool / 3.0) + "\t" + F(0.0));
            at(start + 21, "Refrigeration\t" + F(0.0));
            start = lines.Count + 2;
            at(start, "Report:\tAirLoopSystemComponentEnergyUseMonthly");
            at(start + 1, "For:\tEntire Facility");
            at(start + 2, "\tFAN ELECTRIC [kWh]\tCOOLING COIL [kWh]\tHEATING COIL [kWh]");
            for (int m = 0; m < 12; m++)
            {
                at(start + 3 + m, Months[m] + "\t" + F(fans[m] * kWh) + "\t" + F(cooling[m] * 3.0 * kWh) + "\t" + F(heating[m] * 0.8 * kWh));
            }
            at(start + 16, "Annual Sum or Average\t" + F(fans.Sum() * kWh) + "\t" + F(cooling.Sum() * 3.0 * kWh) + "\t" + F(heating.Sum() * 0.8 * kWh));
            at(start + 17, "Minimum of Months\t" + F(fans.Min() * kWh) + "\t" + F(cooling.Min() * 3.0 * kWh) + "\t" + F(heating.Min() * 0.8 * kWh));
            at(start + 18, "Maximum of Months\t" + F(fans.Max() * kWh) + "\t" + F(cooling.Max() * 3.0 * kWh) + "\t" + F(heating.Max() * 0.8 * kWh));
            File.WriteAllLines(output + "Table.tab", lines);
            File.WriteAllLines(output + "Table.txt", lines.Select(l => l.Replace('\t', ' ')));
            var html = new StringBuilder("<html><body><table>");
            foreach (string l in lines) html.Append("<tr><td>").Append(string.Join("</td><td>", l.Split('\t'))).Append("</td></tr>");
            File.WriteAllText(output + "Table.html", html.Append("</table></body></html>").ToString());
        }

        private static string F(double v)
        {
            return v.ToString("0.00", Inv);
        }
    }
}
