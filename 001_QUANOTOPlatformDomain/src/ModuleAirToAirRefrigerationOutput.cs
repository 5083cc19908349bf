/*
 * Holds an air-to-air refrigeration module result, narrowing the base RefrigerationPackage to the
 * air-to-air type. It adds coil counts, volumes, per-circuit volumes, cabinet heat gains and
 * losses, and the outside-air state.
 */
namespace QUANOTO.Platform.Domain
{
  internal class ModuleAirToAirRefrigerationOutput : ModuleRefrigerationPackageOutput
  {
    private RefrigerationPackageAirToAirOutput _refrigerationPackage;
    /// <summary>
    /// This hides the base field. Each set copies the value into base.RefrigerationPackage, so code
    /// reading through the base type sees the same object. A direct write to the base field is not
    /// reflected here.
    /// </summary>
    internal new RefrigerationPackageAirToAirOutput RefrigerationPackage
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
    internal double HeatPumpAmbientAdjustedCapacity_btuHOUR;
    internal int ReheatCoilQuantity;
    internal int IndoorCoilQuantity;
    /// <summary>
    /// Both per-coil volumes start as NaN rather than 0 until they are assigned.
    /// </summary>
    internal double VolumePerReheatCoil_in3 = double.NaN;
    internal double VolumePerIndoorCoil_in3 = double.NaN;
    internal List<RefrigerationCircuitVolume> VolumesPerCircuit_in3 = new List<RefrigerationCircuitVolume>();
    internal double CabinetHeatLossBeforeCoil_btuHOUR;
    internal double CabinetHeatLossAfterCoil_btuHOUR;
    internal double CabinetHeatGainBeforeCoil_btuHOUR;
    internal double CabinetHeatGainAfterCoil_btuHOUR;
    internal PsychrometricPointOutput OutsideAir;
  }
}
