/*
 * Drives the job manager client through creating a unit and then editing it, recording every
 * callback the client raises. Recorder logs each callback's name in order and keeps every saved
 * item, so the test can check the event sequence and compare the performance data of the created
 * unit with that of the edited one.
 */
using QUANOTO.Ecat.Types;
using ValbeTra.Interface;
using ValbeTra.JobManagerClientWrapper;
using Xunit;

namespace QUANOTO.Ecat.Tests.Ralrito;

/// <summary>
/// The client made by the factory creates and edits a unit in the selection program (the
/// native stand-in), with the items eCat hands it; the saved unit's performance data is mapped
/// into the AHU and its sections.
/// </summary>
public class JobManagerClientTests
{
    private sealed class Recorder : IJobManagerClientCallback
    {
        public List<string> Events { get; } = new();
        public List<ISaveItem> Saved { get; } = new();
        public void ItemSaved(ISaveItem item) { Events.Add("saved"); Saved.Add(item); }
        public void ItemClosed() => Events.Add("closed");
        public void ItemSavedAndClosed(ISaveItem item) { Events.Add("savedAndClosed"); Saved.Add(item); }
        public void ItemAutoSaved(ISaveItem item) { Events.Add("autoSaved"); Saved.Add(item); }
        public void WintadsClosed() => Events.Add("programClosed");
        public void WintadsOpened() => Events.Add("programOpened");
        public void PrintItemsCompleted(IPrintItemsCompletedItem item) => Events.Add("printed");
        public void AvailablePrintouts(IAvailablePrintoutsItem item) => Events.Add("printouts");
        public void PrintoutStarted(IPrintoutItem item) => Events.Add("started");
        public void PrintoutFinished(IPrintoutItem item) => Events.Add("finished");
    }

    [Fact]
    public async Task CreateThenEdit_SavesUnitWithMappedPerformance()
    {
        var recorder = new Recorder();
        var client = Factory.CreateJobManagerClient();
        // Init ties the recorder to the client before Initialise, which the test expects to return
        // an empty string.
        Factory.Init(client, recorder);
        Assert.Equal("", client.Initialise("Test"));

        // Creating at 0 saves once and then closes; the edit reopens the saved unit's data at 5000
        // and ends with saved-and-closed.
        await client.CreateItem(new CreateItem("RALRITO_Modular", 0));
        var created = recorder.Saved.Single();
        await client.EditItem(new RalritoEditItem("RALRITO_Thermal", 5000, created.WintadsData));

        // The program-opened event comes only once, before the first save, although the client
        // handles two items.
        Assert.Equal(new[] { "programOpened", "saved", "closed", "savedAndClosed" }, recorder.Events);
        var edited = recorder.Saved[1];
        // The tag is the created item's name with -1 appended, and editing keeps it.
        Assert.Equal("RALRITO_Modular-1", created.UnitTag);
        Assert.Equal(created.UnitTag, edited.UnitTag);
        Assert.Equal(1, edited.UnitQuantity);
        Assert.True(edited.HasFan && edited.UnitSelected && !edited.ElectricalSelected);
        Assert.Equal("1.1.53.0", edited.WinTADSVersion);

        // The created unit serves as the sea-level reference for the density and duty comparison
        // at the end.
        IPerformanceData atSeaLevel = created.GetPerformanceData(), atAltitude = edited.GetPerformanceData();
        var sections = atAltitude.Ahu.ComponentSections;
        Assert.Equal(new[] { typeof(AccessSection), typeof(FanSection), typeof(ColdWaterCoilSection) }, sections.Select(s => s.GetType()));
        // The AHU weight equals the sum of its section weights, compared to six decimal places.
        Assert.Equal(sections.Sum(s => s.Weight), atAltitude.Ahu.Weight, 6);
        Assert.Equal(EUnitSystem.EUS_Si, atAltitude.UnitSystem);
        Assert.Equal(EUnitLocation.EUL_Internal, atAltitude.Ahu.UnitLocation);

        var fan = (IFanSection)sections[1];
        // The fan description takes the edit item's name, not the name the unit was created with.
        Assert.Equal("RALRITO_Thermal supply fan", fan.Description);
        Assert.Equal(EFanType.EFT_PlenumH, fan.FanType);
        Assert.Equal(EFanSupplier.EFS_Greenheck, fan.FanSupplier);
        Assert.Equal(EMotorPole.EMP_FourPole, fan.MotorPole);
        Assert.Equal(100, fan.PercentageWheelWidth);
        // Total pressure is static plus dynamic pressure, and the single-outlet LWA is 5 above the
        // fan's own LWA.
        Assert.Equal(fan.FanTotalStaticPressure + fan.FanDynamicPressure, fan.FanTotalPressure, 6);
        Assert.Equal(fan.SoundSpectrum.LWA + 5, fan.FanSingleOutletSoundSpectrum.LWA, 6);

        var coil = (IColdWaterCoilSection)sections[2];
        var seaCoil = (IColdWaterCoilSection)atSeaLevel.Ahu.ComponentSections[2];
        Assert.Equal(EDensityType.EDT_Entering, coil.Cooler.DensityType);
        Assert.Equal(26.7, coil.Cooler.AirOn.DryBulbTemperature);
        Assert.Equal(12.2, coil.Cooler.AirOff.WetBulbTemperature);
        Assert.Equal(12, coil.FluidInfo.WaterOffTemperature);
        Assert.Equal(2.5, coil.FaceVelocity);
        // Thinner air at 5000 ft carries less duty through the same coil.
        Assert.True(coil.Cooler.AirDensity < seaCoil.Cooler.AirDensity);
        Assert.True(coil.Cooler.Duty < seaCoil.Cooler.Duty);
    }
}
