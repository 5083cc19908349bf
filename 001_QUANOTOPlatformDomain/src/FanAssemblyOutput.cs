/*
 * Groups a fan with its motor and drive, plus fan heat, power, temperature rise, relief damper
 * drop and fan energy index data held for both the AMCA 208 and the AMCA 214 method.
 */
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain;

internal class FanAssemblyOutput
{
    internal FanOutput Fan;
    internal FanDriveType FanDrive; 
    internal double FanHeat_btuHOUR;
    internal double FanPowerInput_W;
    internal FanScopeEnum FanScope;
    internal double FanTemperatureRise_dF;
    internal MotorOutput Motor;
    internal double? ReliefDamperPressureDrop_inwg;
    internal FanEnergyIndexCalculationStandard? FanEnergyIndexCalculationStandard;
    internal FanEnergyIndexMotorEfficiencyCalculation? FanEnergyIndexMotorEfficiencyCalculation;
    internal FanEnergyIndexCalculation FanEnergyIndexCalculation_AMCA208;
    internal FanEnergyIndexCalculation FanEnergyIndexCalculation_AMCA214;
    /// <summary>
    /// Starts as NaN so that an index never computed is not read as zero.
    /// </summary>
    internal double FanEnergyIndex = double.NaN;

    public override string ToString()
    {
        // Relies on FanOutput.ToString, which returns the fan's Name; a null Fan or Motor prints
        // as empty text.
        return $"{Fan}, {Motor}";
    }
}
