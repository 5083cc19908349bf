using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Performance;
using QUANOTO.Platform.Psychrometric;
using Xunit;

namespace QUANOTO.Tests.Refrigeration;

public class CondenserBankFanPowerTests
{
    // A catalogue fan bank: 1500 W design, 1200 W in heating, 600 W at or below 20 °F outdoor.
    static CondenserBankFanDefinition Bank(double? heatingWatts = 1200) => new()
    {
        Model = "CB-2", OutdoorFanBankCFM = 10000, OutdoorFanBankWatts = 1500, OutdoorFanBankHeatingWatts = heatingWatts,
        OutdoorFanBankHeatingWatts_LowAmbient = 600, OutdoorFanBankHeatingTemperatureF_LowAmbient = 20,
    };

    static PsychrometricPoint Outdoor(double dryBulb_F) => new(PsychrometricInputs.DryBulbAndGrains, dryBulb_F, 5);

    [Fact]
    public void Heating_fan_power_drops_to_the_low_ambient_value_only_at_or_below_its_temperature()
    {
        var bank = new CondenserBank("A", Bank(), UnitOperationMode.Heating);
        // No entering air yet: the low-ambient rule cannot apply.
        Assert.Equal(1200, bank.FanInputPower);

        bank.AirPointEntering = Outdoor(10);
        Assert.Equal(600, bank.FanInputPower);
        bank.AirPointEntering = Outdoor(20.05);
        Assert.Equal(600, bank.FanInputPower);
        bank.AirPointEntering = Outdoor(35);
        Assert.Equal(1200, bank.FanInputPower);

        // Without heating watts the bank falls back to the design watts.
        var fallback = new CondenserBank("B", Bank(null), UnitOperationMode.Heating) { AirPointEntering = Outdoor(35) };
        Assert.Equal(1500, fallback.FanInputPower);
    }

    [Fact]
    public void Cooling_fan_power_follows_the_square_of_the_airflow_ratio()
    {
        var bank = new CondenserBank("A", Bank(), UnitOperationMode.Cooling) { AirPointEntering = Outdoor(10) };
        bank.Airflow_acfm = 8000;
        Assert.Equal(1500 * 0.64, bank.FanInputPower, 9);
    }
}
