/*
 * Stores a fluid's state at one point, copied field by field from a point of the Fluid library
 * aliased as RefProp. It covers thermal properties, pressure, quality, and saturation, freezing
 * and critical values. The library's fluid type is mapped onto this domain's FluidType.
 */
using QUANOTO.Platform.Domain.Enum;
using RefProp = QUANOTO.Platform.Fluid;

namespace QUANOTO.Platform.Domain;

internal class FluidPointOutput
{
    internal double Conductivity_btuHOURFTR;
    internal double Density_lbmFT3;
    internal double Enthalpy_btuLBM;
    internal FluidType FluidType;
    internal double MassConcentration;
    internal double Pressure_psia;
    internal double Quality;
    internal double SaturationTemperature_F;
    internal double SpecificHeat_btuLBMR;
    internal double Temperature_F;
    internal double VolumetricConcentration;
    internal double FluidFreezingTemperature_F;
    internal double PressureCritical_psia;

    /// <summary>
    /// Leaves every field at its default so callers can fill the point in by hand.
    /// </summary>
    internal FluidPointOutput()
    {
    }

    internal FluidPointOutput(RefProp.FluidPoint point)
    {
        Conductivity_btuHOURFTR = point.ConductivityThermal_btuHOURFTR;
        Density_lbmFT3 = point.Density_lbmFT3;
        Enthalpy_btuLBM = point.Enthalpy_btuLBM;
        // Both concentrations are set to 0 here for every source point.
        MassConcentration = 0;
        Pressure_psia = point.Pressure_psia;
        Quality = point.Quality_fraction;
        SaturationTemperature_F = point.TemperatureSaturation_F;
        SpecificHeat_btuLBMR = point.SpecificHeat_btuLBMR;
        Temperature_F = point.Temperature_F;
        VolumetricConcentration = 0;
        FluidFreezingTemperature_F = point.TemperatureFreezing_F;
        PressureCritical_psia = point.PressureCritical_psia;
        // Only R410A, R454B and Water are mapped. Any other library type throws
        // NotImplementedException, after all the other fields have already been assigned.
        FluidType = point.Type switch
        {
            RefProp.FluidType.R410A => FluidType.R410A,
            RefProp.FluidType.R454B => FluidType.R454B,
            RefProp.FluidType.Water => FluidType.Water,
            _ => throw new System.NotImplementedException($"Received unknown/invalid {nameof(FluidType)} ({point.Type}).")
        };
    }

    public override string ToString()
    {
        // The one-decimal numbers use the current culture, so the decimal separator follows
        // machine settings.
        return $"Type: {FluidType}, Temperature: {Temperature_F:f1} °F, VolumetricConcentration: {VolumetricConcentration:f1}";
    }
}
