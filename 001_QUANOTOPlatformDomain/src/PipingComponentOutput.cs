/*
 * Holds one piping component's flow, its pressure drop in psi and feet, and its quantity.
 */
namespace QUANOTO.Platform.Domain
{
  internal class PipingComponentOutput
  {
    internal string Name;
    internal double FlowRate_gpm;
    internal double PressureDrop_psi;
    internal double PressureDrop_ft;
    internal int Quantity;
  }
}
