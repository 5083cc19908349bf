/*
 * Builds one protobuf performance payload for an air handler and checks two things. First, the
 * payload survives serialisation unchanged. Second, a saved item holding its bytes maps it to the
 * interface types. The payload mixes filled sections, an empty wrapper with no case set, and a
 * heat wheel with no component data, so the mapping's handling of missing data is exercised.
 * Indices shift down by one after the mapping drops the empty wrapper.
 */
using Google.Protobuf;
using Pd = Performancedata;
using ValbeTra.Interface;
using ValbeTra.JobManagerClientWrapper;
using Xunit;

namespace QUANOTO.Tests.Ralrito;

/// <summary>
/// The performance payload round-trips, and the saved item maps the section kinds the
/// stand-in does not send.
/// </summary>
public class PerformanceMessagesTests
{
    /// <summary>
    /// Every section gets the same supply air volume and sound spectrum. Only weight and
    /// description tell sections apart, and LWA 85 can be checked after mapping.
    /// </summary>
    private static Pd.ComponentSection Component(double weight, string description) =>
        new() { Weight = weight, Description = description, SupplyAirVolume = 2.5, SoundSpectrum = new Pd.SoundSpectrum { Hz1000 = 80, LWA = 85 } };

    /// <summary>
    /// Air on is 10 and air off is 30, with density type Input. Only the duty varies, and it is
    /// negative for the cooler.
    /// </summary>
    private static Pd.HeaterCooler HeaterCooler(double duty) =>
        new() { AirOn = new Pd.AirInput { DryBulbTemperature = 10 }, AirOff = new Pd.AirInput { DryBulbTemperature = 30 }, Duty = duty, DensityType = Pd.DensityType.Input };

    /// <summary>
    /// Order matters to the index checks below: the empty wrapper sits third and the heat wheel
    /// last.
    /// </summary>
    private static Pd.PerformanceData Payload() => new()
    {
        UnitSystem = Pd.UnitSystem.Usa,
        Ahu = new Pd.AHU
        {
            Weight = 1200,
            UnitLocation = Pd.UnitLocation.External,
            ComponentSections =
            {
                new Pd.DerivedFromComponentSection { DoubleMixingSection = new Pd.DoubleMixingSection
                {
                    ComponentSection = Component(90, "Mixing box"), ZShaped = true,
                    MixingChamber = new Pd.SingleMixingSection { ComponentSection = Component(40, "Mixing chamber") },
                    ReturnChamber = new Pd.DamperSection { ComponentSection = Component(20, "Return damper") },
                } },
                new Pd.DerivedFromComponentSection { PbFilterSection = new Pd.PBFilterSection
                {
                    BaseFilterSection = new Pd.BaseFilterSection { ComponentSection = Component(60, "Filters"), NumberOfFilterSets = 2 },
                    PreFilterInfo = new Pd.FilterInfo { Type = Pd.FilterType.Panel, Efficiency = "MERV 8" },
                } },
                new Pd.DerivedFromComponentSection(),
                new Pd.DerivedFromComponentSection { ComboCoilSection = new Pd.ComboCoilSection
                {
                    ComponentSection = Component(300, "Combo coil"), UseChilled = false, UsePreheat = true,
                    DxCoilSection = new Pd.DXCoilSection { CoilSection = new Pd.CoilSection { ComponentSection = Component(150, "DX") }, Cooler = new Pd.Cooler { HeaterCooler = HeaterCooler(-40) }, DxInfo = new Pd.DXInfo { SuperheatTemperature = 5 } },
                    HotWaterCoilSection = new Pd.HotWaterCoilSection { CoilSection = new Pd.CoilSection { ComponentSection = Component(100, "HW") }, Heater = new Pd.Heater { HeaterCooler = HeaterCooler(30) }, FluidInfo = new Pd.FluidInfo { WaterOnTemperature = 80 } },
                } },
                new Pd.DerivedFromComponentSection { HeatWheelSection = new Pd.HeatWheelSection() },
            }
        }
    };

    [Fact]
    public void PayloadRoundTrips()
    {
        var payload = Payload();
        var parsed = Pd.PerformanceData.Parser.ParseFrom(payload.ToByteArray());
        // Protobuf messages compare by value, so equality means every field came back.
        Assert.Equal(payload, parsed);
        // The oneof case survives the round trip. Index 3 still counts the empty wrapper here.
        Assert.Equal(Pd.DerivedFromComponentSection.DerivedOneofCase.ComboCoilSection, parsed.Ahu.ComponentSections[3].DerivedCase);

        var printouts = new Pd.PrintoutsCompleted { PrintoutsCompleted_ = { new Pd.CompletedPrintout { Id = "7", Printouts = { "a.pdf" }, Errors = { "b failed" } } } };
        // The repeated string fields of the printouts message round-trip too.
        Assert.Equal(printouts, Pd.PrintoutsCompleted.Parser.ParseFrom(printouts.ToByteArray()));
    }

    [Fact]
    public void SavedItemMapsEverySectionKindItCarries()
    {
        var item = new SaveItem("AHU-1", 1, 0, "1.1.53.0", [], true, Payload().ToByteArray(), false, true);
        var data = item.GetPerformanceData();

        // Protobuf enum values map to the interface's E-prefixed enums.
        Assert.Equal(EUnitSystem.EUS_Usa, data.UnitSystem);
        Assert.Equal(EUnitLocation.EUL_External, data.Ahu.UnitLocation);
        // The empty section wrapper is dropped; the heat wheel without section data keeps defaults.
        Assert.Equal(new[] { "Mixing box", "Filters", "Combo coil", "" }, data.Ahu.ComponentSections.Select(s => s.Description));

        var mixing = (IDoubleMixingSection)data.Ahu.ComponentSections[0];
        Assert.True(mixing.ZShaped);
        // The nested chambers keep their own descriptions rather than the parent's.
        Assert.Equal(("Mixing chamber", "Return damper"), (mixing.MixingChamber.Description, mixing.ReturnChamber.Description));
        Assert.Equal(85, mixing.SoundSpectrum.LWA);

        var filters = (IPBFilterSection)data.Ahu.ComponentSections[1];
        Assert.Equal(2, filters.NumberOfFilterSets);
        Assert.Equal(EFilterType.EFLT_Panel, filters.PreFilterInfo.Type);
        // A final filter that was never set maps to an object with an empty efficiency, not to
        // null.
        Assert.Equal("", filters.FinalFilterInfo.Efficiency);

        // UseChilled false maps the DX branch and leaves the chilled-water one at its default.
        var combo = (IComboCoilSection)data.Ahu.ComponentSections[2];
        Assert.Equal("DX", combo.DxCoilSection.Description);
        Assert.Equal(5, combo.DxCoilSection.DxInfo.SuperheatTemperature);
        // Duty and density type are read through the nested heater-cooler message.
        Assert.Equal(-40, combo.DxCoilSection.Cooler.Duty);
        Assert.Equal(EDensityType.EDT_Input, combo.DxCoilSection.Cooler.DensityType);
        Assert.Equal("", combo.ColdWaterCoilSection.Description);
        // The hot-water branch is mapped alongside the DX one regardless of UseChilled.
        Assert.Equal(80, combo.HotWaterCoilSection.FluidInfo.WaterOnTemperature);
        Assert.True(combo.UsePreheat);

        Assert.IsType<HeatWheelSection>(data.Ahu.ComponentSections[3]);
        // With no payload bytes the mapping still yields an Ahu, only with no sections.
        Assert.Null(new SaveItem("", 0, 0, "", [], false, [], false, false).GetPerformanceData().Ahu.ComponentSections.FirstOrDefault());
    }
}
