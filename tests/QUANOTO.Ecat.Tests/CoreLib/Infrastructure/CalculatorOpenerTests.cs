/*
 * Checks that, with PreventExecution set, the calculator openers only log what they would start:
 * the path of each program under the home's Calculators folder and its argument. When a program
 * file is absent, they log a warning and return false. A private Serilog sink captures the events.
 * The global logger is swapped in for the test and restored in finally.
 */
using QUANOTO.Ecat.CoreLib;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using Xunit;

namespace QUANOTO.Ecat.Tests.CoreLib.Infrastructure;

[Collection("CoreLibProcessState")]
public class CalculatorOpenerTests
{
    /// <summary>
    /// Emit locks the list, so events logged from several threads are added one at a time.
    /// </summary>
    private sealed class Events : ILogEventSink
    {
        public readonly List<LogEvent> List = new();
        public void Emit(LogEvent logEvent) { lock (List) List.Add(logEvent); }
    }

    /// <summary>
    /// Reads a scalar property as text; a null value gives "", so comparisons never see null.
    /// </summary>
    private static string Property(LogEvent e, string name) => ((ScalarValue)e.Properties[name]).Value?.ToString() ?? "";

    [Fact]
    public void With_PreventExecution_the_calculators_report_the_path_and_argument_they_would_start()
    {
        using var home = new TempDataHome();
        var events = new Events();
        var previous = Log.Logger;
        Log.Logger = new LoggerConfiguration().WriteTo.Sink(events).CreateLogger();
        CalculatorOpener.PreventExecution = true;
        try
        {
            string calculators = Path.Combine(home.Dir, "QUANOTO", "Calculators");
            string energy = Path.Combine(calculators, "AEEAP", "ENPC", "ALVEREX.exe");
            string detailed = Path.Combine(calculators, "AEEAP", "ADEEAP SOURCE", "adeeap.exe");
            Directory.CreateDirectory(Path.GetDirectoryName(energy)!);
            File.WriteAllText(energy, "");

            Assert.True(CalculatorOpener.OpenEnergyAndEconomics());
            // Not installed: nothing to start.
            Assert.False(CalculatorOpener.OpenDetailedEnergyAndEconomics());
            Directory.CreateDirectory(Path.GetDirectoryName(detailed)!);
            File.WriteAllText(detailed, "");
            Assert.True(CalculatorOpener.OpenDetailedEnergyAndEconomics());

            // Exactly one warning is logged, from the detailed calculator's call before its file
            // existed; successful calls add none.
            var notFound = Assert.Single(events.List, e => e.Level == LogEventLevel.Warning);
            Assert.Equal(detailed, Property(notFound, "Path"));
            // Prevented starts are the events carrying an Arguments property, in the order of the
            // calls.
            var prevented = events.List.Where(e => e.Properties.ContainsKey("Arguments")).ToList();
            Assert.Equal(new[] { energy, detailed }, prevented.Select(e => Property(e, "Path")));
            // Both programs get the same fixed argument.
            string argument = Property(prevented[0], "Arguments");
            Assert.NotEmpty(argument);
            Assert.Equal(argument, Property(prevented[1], "Arguments"));
        }
        finally
        {
            Log.Logger = previous;
        }
    }
}
