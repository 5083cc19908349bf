/*
 * Holds a flat copy of an air state's psychrometric properties, built either empty or from a
 * PsychrometricPoint.
 */
using QUANOTO.Platform.Psychrometric;

namespace QUANOTO.Platform.Domain
{
  internal class PsychrometricPointOutput
  {
    /// <summary>
    /// Leaves every property at zero, for callers that set the fields one by one.
    /// </summary>
    internal PsychrometricPointOutput()
    {
    }
    internal PsychrometricPointOutput(PsychrometricPoint point)
    {
      // The cast truncates toward zero, so 4999.9 ft is stored as 4999. The other properties are
      // copied as they are.
      Altitude_ft = (int)point.Altitude_ft;
      AtmosphericPressure_psia = point.AtmosphericPressure_psia;
      Density_lbmFT3 = point.Density_lbmFT3;
      DewPoint_F = point.DewPoint_F;
      DryBulb_F = point.DryBulb_F;
      Enthalpy_btuLBM = point.Enthalpy_btuLBM;
      Grains_grainsLBM = point.Grains_grainsLBM;
      HumidityRatio_lbmLBM = point.HumidityRatio_lbmLBM;
      RelativeHumidity_percent = point.RelativeHumidity_percent;
      SpecificHeat_btuLBMR = point.SpecificHeat_btuLBMR;
      WetBulb_F = point.WetBulb_F;
    }
    internal int Altitude_ft;
    internal double AtmosphericPressure_psia;
    internal double Density_lbmFT3;
    internal double DewPoint_F;
    internal double DryBulb_F;
    internal double Enthalpy_btuLBM;
    internal double Grains_grainsLBM;
    internal double HumidityRatio_lbmLBM;
    internal double RelativeHumidity_percent;
    internal double SpecificHeat_btuLBMR;
    internal double WetBulb_F;
  }
}
