/*
 * Holds a piping package result: the entering and leaving fluid, the series and parallel
 * components, the connection size, and the pressure drop in feet and psi.
 */
namespace QUANOTO.Platform.Domain
{
  internal class PipingPackageOutput
  {
    internal FluidStreamOutput FluidEntering;
    internal FluidStreamOutput FluidLeaving;
    /// <summary>
    /// Both component lists start empty rather than null.
    /// </summary>
    internal List<PipingComponentOutput> Components_Series = new List<PipingComponentOutput>();
    internal List<PipingComponentOutput> Components_Parallel = new List<PipingComponentOutput>();
    internal double ConnectionSize_in;
    internal double PressureDrop_ft;
    internal double PressureDrop_psi;
  }
}
