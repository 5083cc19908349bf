// Stand-in for ExpandObjects.exe, the EnergyPlus preprocessor that adeeap starts after writing
// in.idf to its working folder. It is a plain, small replacement: it reads in.idf and writes
// expanded.idf beside it, copying every object through except the HVACTemplate objects, which it
// replaces with explicit objects: each HVACTemplate:Thermostat becomes a
// ThermostatSetpoint:DualSetpoint over the same schedules, and each HVACTemplate:Zone:* becomes a
// ZoneHVAC:IdealLoadsAirSystem named after its zone (the stand-in engine conditions those zones); the
// other templates are kept as comments. It does not do the real expansion into coils, fans and
// loops.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ExpandObjects
{
    internal static class Program
    {
        private static int Main()
        {
            try
            {
                var output = new StringBuilder();
                output.AppendLine("! Expanded by the ExpandObjects stand-in from in.idf");
                foreach (List<string> obj in Objects(File.ReadAllText("in.idf")))
                {
                    string type = obj[0];
                    if (type.Equals("HVACTemplate:Thermostat", StringComparison.OrdinalIgnoreCase))
                    {
                        Write(output, "ThermostatSetpoint:DualSetpoint", Field(obj, 1), Field(obj, 2), Field(obj, 4));
                    }
                    else if (type.StartsWith("HVACTemplate:Zone:", StringComparison.OrdinalIgnoreCase))
                    {
                        Write(output, "ZoneHVAC:IdealLoadsAirSystem", Field(obj, 1) + " Ideal Loads Air System", "", Field(obj, 1) + " Supply Inlet", "");
                    }
                    else if (type.StartsWith("HVACTemplate:", StringComparison.OrdinalIgnoreCase))
                    {
                        output.AppendLine("! " + string.Join(",", obj.ToArray()) + ";");
                        output.AppendLine();
                    }
                    else
                    {
                        Write(output, obj.ToArray());
                    }
                }
                File.WriteAllText("expanded.idf", output.ToString());
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("ExpandObjects: " + ex.Message);
                return 1;
            }
        }

        private static string Field(List<string> obj, int index)
        {
            return index < obj.Count ? obj[index] : "";
        }

        private static void Write(StringBuilder output, params string[] fields)
        {
            output.Append(fields[0]).AppendLine(",");
            for (int i = 1; i < fields.Length; i++)
            {
                output.Append("    ").Append(fields[i]).AppendLine(i == fields.Length - 1 ? ";" : ",");
            }
            output.AppendLine();
        }

        /// <summary>The objects of an IDF text, each as its type and fields, with comments dropped.</summary>
        internal static IEnumerable<List<string>> Objects(string idf)
        {
            var text = new StringBuilder();
            foreach (string line in idf.Split('\n'))
            {
                int bang = line.IndexOf('!');
                text.Append(bang >= 0 ? line.Substring(0, bang) : line).Append(' ');
            }
            foreach (string obj in text.ToString().Split(';'))
            {
                if (obj.Trim() == "") continue;
                var fields = new List<string>();
                foreach (string f in obj.Split(',')) fields.Add(f.Trim());
                yield return fields;
            }
        }
    }
}
