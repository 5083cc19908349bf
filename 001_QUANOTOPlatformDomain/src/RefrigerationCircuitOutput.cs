/*
 * Holds one refrigeration circuit's result: total, sensible and latent capacity, airflow, and two
 * sets of entering and leaving refrigerant streams, the second set suffixed New.
 */
namespace QUANOTO.Platform.Domain
{
  internal class RefrigerationCircuitOutput
  {
    internal RefrigerationSystemId SystemId;
    internal double CapacityTotal_btuHOUR;
    internal double CapacitySensible_btuHOUR;
    internal double CapacityLatent_btuHOUR;
    internal double Airflow_cfm;
    internal FluidStreamOutput EnteringRefrigerant;
    internal FluidStreamOutput LeavingRefrigerant;
    internal FluidStreamOutput EnteringRefrigerantNew;
    internal FluidStreamOutput LeavingRefrigerantNew;
  }
}
