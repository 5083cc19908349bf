/*
 * Holds an air-to-water refrigeration module result, narrowing RefrigerationPackage to the
 * air-to-water type. It adds cabinet heat flows, the water piping package and the adjusted heat
 * pump capacity.
 */
namespace QUANOTO.Platform.Domain
{
  internal class ModuleAirToWaterRefrigerationOutput : ModuleRefrigerationPackageOutput
  {
    private RefrigerationPackageAirToWaterOutput _refrigerationPackage;
    /// <summary>
    /// Each set also assigns base.RefrigerationPackage, so both views hold the same object.
    /// </summary>
    internal new RefrigerationPackageAirToWaterOutput RefrigerationPackage
    {
      get => _refrigerationPackage;
      set
      {
        _refrigerationPackage = value;
        UpdateInterface();
      }
    }
    private void UpdateInterface()
    {
      base.RefrigerationPackage = RefrigerationPackage;
    }
    internal double CabinetHeatLossBeforeCoil_btuHOUR;
    internal double CabinetHeatLossAfterCoil_btuHOUR;
    internal double CabinetHeatGainBeforeCoil_btuHOUR;
    internal double CabinetHeatGainAfterCoil_btuHOUR;
    internal PipingPackageOutput PipingPackage;
    internal double HeatPumpAmbientAdjustedCapacity_btuH;
  }
}
