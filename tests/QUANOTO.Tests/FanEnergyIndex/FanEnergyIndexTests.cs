using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Performance;
using QUANOTO.Platform.Psychrometric;
using Xunit;

namespace QUANOTO.Tests.FanEnergyIndex;

/// <summary>The fan energy index of a fan assembly, as the engine computes it after each fan run or fan choice.</summary>
public class FanEnergyIndexTests
{
    // AMCA 208-18, static-pressure basis, worked by hand for one belt-driven fan at 10,000 cfm, 2 in. w.g.,
    // 5 bhp, 0.075 lbm/ft3, motor at nameplate speed:
    //   reference shaft power H = (10000 + 250)(2 + 0.4 * 0.075/0.075) / (6343 * 0.60)   = 6.46382 hp
    //   reference belt         = 0.96 (H / (H + 2.2))^0.05                              = 0.946042
    //   reference motor output = 6.46382 / 0.946042 = 6.83249 hp = 5.09499 kW; x = log10(5.09499) = 0.707144
    //   reference motor eff.   = -0.003812x^4 + 0.025834x^3 - 0.072577x^2 + 0.125559x + 0.850274 = 0.910952
    //   FEP_ref = 5.09499 / 0.910952                                                    = 5.59304 kW
    //   actual: belt 0.96 (5/7.2)^0.05 = 0.942656, motor (speed ratio 1) 0.85474, controller (ratio 1) 0.9601
    //   FEP_actual = 5 * 0.7457 / (0.942656 * 0.85474 * 0.9601)                           = 4.81982 kW
    //   FEI = FEP_ref / FEP_actual                                                       = 1.16043
    [Fact]
    public void BeltDrivenFan_Amca208IndexIsReferenceOverActualFanElectricalPower()
    {
        var assembly = new FanAssembly
        {
            FanDrive = FanDriveType.Belt,
            FanEnergyIndexCalculationStandard = FanEnergyIndexCalculationStandard.AMCA208,
            FanEnergyIndexMotorEfficiencyCalculation = FanEnergyIndexMotorEfficiencyCalculation.Abb,
            Motor = new Motor { PowerNominal_hp = 7.5, RpmNameplate = 1750, RpmNominal = 1750, RpmOperating = 1750 },
        };
        assembly.AirStreamEntering = new AirStreamPoint(AirStreamPointFlowInput.SCFM, 10000, PsychrometricInputs.GrainsAndDensity, 50, 0.075, 0);
        assembly.Fan.Quantity = 1;
        var point = assembly.Fan.OperatingPointActualSingleFan;
        (point.Airflow_cfm, point.StaticPressure_inwg, point.Power_bhp) = (10000, 2, 5);

        assembly.CalculateFanEnergyIndex();

        var amca208 = assembly.FanEnergyIndexCalculation_AMCA208;
        Assert.Equal(6.46382, amca208.PowerFanShaftReference_hp, 4);
        Assert.Equal(5.59304, amca208.FanElectricalPowerReferenceArray_kW, 4);
        Assert.Equal(4.81982, amca208.FanElectricalPowerActualArray_kW, 4);
        Assert.Equal(1.16043, assembly.FanEnergyIndex, 4);
        // AMCA 214 divides by 6343.3 instead of 6343 and is kept beside it; the assembly's standard picks 208
        Assert.True(assembly.FanEnergyIndexCalculation_AMCA214.FanEnergyIndex < assembly.FanEnergyIndex);
    }
}
