/*
 * Adds vapour-injection outputs to a ten-term compressor model. The constructor collects ten
 * injection mass-flow coefficients and ten injection temperature coefficients from the definition.
 * CalculatePerformance records the mode, rejects inactive modes and then runs the override. The
 * override runs the base ten-term calculation first. While the compressor is on, it evaluates the
 * same ten-term form over saturated suction and discharge temperatures to get injection mass flow
 * and saturation temperature, then reads the injection pressure from a saturated fluid state at
 * that temperature.
 */
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Fluid;
using static QUANOTO.Platform.Domain.Constants;

namespace QUANOTO.Platform.Performance;

internal class CompressorTenTermInjectionOn : CompressorTenTerm
{
    #region Properties - Injection Specific
    internal readonly List<double> CoefficientsMassFlowInjection_lbmHOUR;
    internal readonly List<double> CoefficientsTemp_F;
    /// <summary>
    /// The three injection results hold NaN until the first calculation; after that they hold
    /// either calculated values or zeros.
    /// </summary>
    internal double MassFlowInjection_lbmHOUR { get; private set; } = double.NaN;
    internal double SaturationInjectionTemperature_F { get; private set; } = double.NaN;
    internal double PressureInjection_psia { get; private set; } = double.NaN;
    #endregion

    internal CompressorTenTermInjectionOn(
        CompressorDefinition data,
        PerformanceConfiguration config)
        : base(data, config)
    {
        // Runs after the base constructor and fixes the modulation fraction at 1.
        SetModulationFraction(1);

        var injectionCoefficients = data.InjectionCoefficients;

        CoefficientsMassFlowInjection_lbmHOUR = new List<double>()
        {
            injectionCoefficients.MassFlow00_lbmHOUR,
            injectionCoefficients.MassFlow01_lbmHOUR,
            injectionCoefficients.MassFlow02_lbmHOUR,
            injectionCoefficients.MassFlow03_lbmHOUR,
            injectionCoefficients.MassFlow04_lbmHOUR,
            injectionCoefficients.MassFlow05_lbmHOUR,
            injectionCoefficients.MassFlow06_lbmHOUR,
            injectionCoefficients.MassFlow07_lbmHOUR,
            injectionCoefficients.MassFlow08_lbmHOUR,
            injectionCoefficients.MassFlow09_lbmHOUR
        };

        CoefficientsTemp_F = new List<double>()
        {
            injectionCoefficients.Temp00_F,
            injectionCoefficients.Temp01_F,
            injectionCoefficients.Temp02_F,
            injectionCoefficients.Temp03_F,
            injectionCoefficients.Temp04_F,
            injectionCoefficients.Temp05_F,
            injectionCoefficients.Temp06_F,
            injectionCoefficients.Temp07_F,
            injectionCoefficients.Temp08_F,
            injectionCoefficients.Temp09_F
        };
    }

    public override void CalculatePerformance(UnitOperationMode operatingMode)
    {
        OperatingMode = operatingMode;

        // HasFlag is true only when every bit of operatingMode is set in ActiveModesOfOperation,
        // and it is always true for an enum value of zero. OperatingMode is assigned before this
        // check, so it keeps the rejected mode when the exception is thrown.
        if (!ActiveModesOfOperation.HasFlag(operatingMode))
        {
            throw new Exception(Error_InactiveCompressor);
        }

        CalculatePerformanceComponentOn();
    }

    #region TenTerm Injection Methods
    protected override void CalculatePerformanceComponentOn()
    {
        // The base calculation runs first, and the injection terms below then read IsOn and the
        // saturated suction and discharge temperatures as they stand after it.
        base.CalculatePerformanceComponentOn();

        if (IsOn)
        {
            MassFlowInjection_lbmHOUR = CalculateTenTermCoefficientProperty(CoefficientsMassFlowInjection_lbmHOUR, SaturatedSuctionTemp_F, SaturatedDischargeTemp_F);
            SaturationInjectionTemperature_F = CalculateTenTermCoefficientProperty(CoefficientsTemp_F, SaturatedSuctionTemp_F, SaturatedDischargeTemp_F);
            // Builds a dew-point saturation state of RefrigerantNew at the calculated injection
            // temperature, and only its pressure is kept.
            var pressureIntermediate = new FluidPoint(RefrigerantNew, FluidStateInputs.DewPointTemperatureSaturation, SaturationInjectionTemperature_F, 0);
            PressureInjection_psia = pressureIntermediate.Pressure_psia;
        }
        else
        {
            // An off compressor reports zero, not NaN, for all three injection results.
            MassFlowInjection_lbmHOUR = 0;
            SaturationInjectionTemperature_F = 0;
            PressureInjection_psia = 0;
        }
    }
    #endregion
}
