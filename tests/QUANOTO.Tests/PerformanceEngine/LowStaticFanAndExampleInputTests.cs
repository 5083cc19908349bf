using System.Diagnostics;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Performance.Unit;
using Xunit;
using static QUANOTO.Tests.PerformanceDb.PerformanceDbTests;

namespace QUANOTO.Tests.PerformanceEngine
{
    /// <summary>Fan selection at low external static pressure, and the README example's input mistakes.</summary>
    public class LowStaticFanAndExampleInputTests
    {
        [Fact]
        public void SupplyFan_LowExternalStatic_IsOfferedAndRunsOnTheCurveToFreeDelivery()
        {
            // As the example and eCat run a unit: run, save the first supply fan offered, run again.
            var fs = FeatureString.CreateInstance(Rooftop);
            var config = new PerformanceConfiguration();
            var oc = UnitManager.GetDefaultOperatingConditions(fs, config);
            oc.ForEach(c => c.ESPSupply = 0.1);
            var um = new UnitManager(fs, oc, config);
            um.RunPerformance();
            var pick = um.SupplyFanAssembliesForSelection.First();
            um.SaveFan(fs, pick, 0, pick.ModuleID);
            um.RunPerformance();

            Assert.False(um.HasPerformanceFailed);
            var fan = um.Modes.Single(m => m.OperatingMode == UnitOperationMode.Cooling).Modules.OfType<QUANOTO.Platform.Performance.ModuleFan>().Single().FanAssembly.Fan;
            // 6000 scfm against 0.1 in. external lies beyond the curve's 8000 cfm / 1.0 in. point at the slower
            // speed it needs: on the run to free delivery, about 2.0 bhp at about 1330 rpm (3.2 bhp and 1570 rpm at 1.0 in.).
            Assert.Equal(2.03, fan.OperatingPointActual.Power_bhp, 0.05);
            Assert.InRange(fan.OperatingPointActual.RPM!.Value, 1300, 1360);
        }

        [Theory]
        [InlineData("esp=2.4", "no supply fan offered serves 6000 scfm at 2.4 in. w.g.")]
        [InlineData("oadb=60", "outside air dry bulb of 60.0\u00a0°F needs to be greater than the wet bulb value of 75.0\u00a0°F")]
        [InlineData("RNA-025-C-0-3-FAA05-A0000:01-0000D-E00-00000-00000-DA-0000-00-00-0-000-00-DA0B-00-000-A00000-C00000-000000B", "No ModelDefaultInput records found")]
        public void Example_InputMistake_EndsInOneLineAndExitCode1(string argument, string message)
        {
            var (exitCode, output, error) = RunExample(argument);

            Assert.Equal(1, exitCode);
            Assert.Equal("", output);
            var line = Assert.Single(error.Split('\n', StringSplitOptions.RemoveEmptyEntries));
            Assert.StartsWith("UnitPerformance: ", line);
            Assert.Contains(message, line);
        }

        internal static (int ExitCode, string Output, string Error) RunExample(params string[] arguments)
        {
            // The example's build sits beside this one: examples/UnitPerformance/bin/<configuration>/net10.0.
            var configuration = new DirectoryInfo(AppContext.BaseDirectory).Parent!.Name;
            var dll = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../examples/UnitPerformance/bin", configuration, "net10.0/UnitPerformance.dll"));
            var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
            foreach (var a in arguments.Prepend(dll)) start.ArgumentList.Add(a);
            using var run = Process.Start(start)!;
            var output = run.StandardOutput.ReadToEndAsync();
            var error = run.StandardError.ReadToEnd();
            run.WaitForExit();
            return (run.ExitCode, output.Result, error);
        }
    }
}
