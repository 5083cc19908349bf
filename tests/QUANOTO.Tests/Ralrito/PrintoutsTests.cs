/*
 * Drives the job manager client through a whole session: listing printouts, printing for one unit,
 * printing for a job of two units, saving units to a file and quitting. Results arrive through the
 * callback object passed to Factory.Init, so each await is followed by reading what the recorder
 * captured. The second unit's bytes include a non-ASCII character, which checks that the text
 * survives as UTF-8.
 */
using System.Text;
using ValbeTra.Interface;
using ValbeTra.JobManagerClientWrapper;
using Xunit;

namespace QUANOTO.Tests.Ralrito;

/// <summary>
/// Printouts listed, printed for one unit and for a job, units saved to a file, and Quit,
/// through the factory's client and the native stand-in.
/// </summary>
public class PrintoutsTests
{
    /// <summary>
    /// Records callbacks in arrival order: lifecycle and printout events as strings, the latest
    /// printout list, and each completed print batch.
    /// </summary>
    private sealed class Recorder : IJobManagerClientCallback
    {
        public List<string> Events { get; } = new();
        public IAvailablePrintoutsItem Available;
        public List<IPrintItemsCompletedItem> Completed { get; } = new();
        public void ItemSaved(ISaveItem item) => Events.Add("saved");
        public void ItemClosed() => Events.Add("closed");
        public void ItemSavedAndClosed(ISaveItem item) => Events.Add("savedAndClosed");
        public void ItemAutoSaved(ISaveItem item) => Events.Add("autoSaved");
        public void WintadsClosed() => Events.Add("programClosed");
        public void WintadsOpened() => Events.Add("programOpened");
        public void PrintItemsCompleted(IPrintItemsCompletedItem item) => Completed.Add(item);
        public void AvailablePrintouts(IAvailablePrintoutsItem item) => Available = item;
        public void PrintoutStarted(IPrintoutItem item) => Events.Add($"started {item.Id} {item.Printout}");
        public void PrintoutFinished(IPrintoutItem item) => Events.Add($"finished {item.Id} {item.Printout}");
    }

    [Fact]
    public async Task PrintoutsArePrintedAndUnitsSaved()
    {
        var dir = Directory.CreateTempSubdirectory("ralrito").FullName;
        byte[] unit1 = Encoding.UTF8.GetBytes("tag=AHU-1\n"), unit2 = Encoding.UTF8.GetBytes("tag=AHU-2 \u00e9\n");
        var recorder = new Recorder();
        var client = Factory.CreateJobManagerClient();
        // Init must run before any call, so that the callbacks have a receiver.
        Factory.Init(client, recorder);

        await client.GetAvailablePrintouts();
        // The list is read from the callback right after the await, so the callback has fired by
        // the time the call completes.
        var available = recorder.Available.GetAvailablePrintouts();
        Assert.Equal(new[] { "Pdf", "Docx" }, available.Single(p => p.Printout == "Submittal report").Options);
        Assert.Empty(available.Single(p => p.Printout == "3-D dwg").Options);

        // One unit: the printouts go to the item's folder under the item's id.
        var item = new PrintItem(unit1, Path.Combine(dir, "single"), "Plant room", "J-100", "sales@example.com", "Rep", "Rep Org", "Preliminary", "42");
        // Only two printouts are requested. The event order below follows their order in the
        // available list, each started then finished before the next.
        item.SetRequiredPrintouts(available.Where(p => p.Printout is "Submittal report" or "Sketch").ToList(), false);
        await client.PrintItem(item);
        // Single requires exactly one batch holding exactly one unit.
        var single = recorder.Completed.Single().GetCompletedPrintouts().Single();
        Assert.Equal("42", single.Id);
        Assert.Empty(single.Errors);
        Assert.Equal(2, single.Printouts.Count);
        // Each written printout ends with the unit's own bytes.
        Assert.All(single.Printouts, p => Assert.EndsWith("tag=AHU-1\n", File.ReadAllText(p)));
        Assert.Equal(new[] { "started 42 Submittal report", "finished 42 Submittal report", "started 42 Sketch", "finished 42 Sketch" }, recorder.Events);

        // A job: each unit's printouts go to its own folder under its own id.
        var job = new PrintItems(new List<byte[]> { unit1, unit2 }, dir, "Plant room", "J-100", "sales@example.com", "Rep", "Rep Org", "Preliminary");
        job.SetRequiredPrintouts(new List<IRequiredPrintouts>
        {
            new RequiredPrintouts { WintadsData = unit1, Id = "7", FolderPath = Path.Combine(dir, "AHU-1"), OpenDocumentsAfterGenerating = false, Printouts = available.Take(1).ToList() },
            new RequiredPrintouts { WintadsData = unit2, Id = "8", FolderPath = Path.Combine(dir, "AHU-2"), OpenDocumentsAfterGenerating = true, Printouts = available.Skip(1).Take(2).ToList() },
        });
        await client.PrintItems(job);
        // Index 1, because index 0 holds the single-unit batch.
        var printed = recorder.Completed[1].GetCompletedPrintouts();
        Assert.Equal(new[] { "7", "8" }, printed.Select(p => p.Id));
        // Unit 7 was given the first printout, and unit 8 the next two.
        Assert.Equal(new[] { 1, 2 }, printed.Select(p => p.Printouts.Count));
        Assert.All(printed[1].Printouts, p => Assert.StartsWith(Path.Combine(dir, "AHU-2"), p));
        Assert.EndsWith("tag=AHU-2 \u00e9\n", File.ReadAllText(printed[1].Printouts[0]));

        // Both units, framed one after another, reach the job file.
        await client.SaveUnitsToFile(new SaveUnitsToFile(new List<byte[]> { unit1, unit2 }, dir, "Plant room", "J-100", "sales@example.com", "Rep", "Rep Org", "Preliminary"));
        // The file name joins the job number and the second text argument with a space.
        var saved = File.ReadAllText(Path.Combine(dir, "J-100 Plant room.units"));
        // A --- line comes before each unit, in the order given.
        Assert.EndsWith("---\ntag=AHU-1\n---\ntag=AHU-2 \u00e9\n", saved);

        await client.Quit();
        // Quitting reports the program closed as the final event.
        Assert.Equal("programClosed", recorder.Events.Last());
        Directory.Delete(dir, true);
    }
}
