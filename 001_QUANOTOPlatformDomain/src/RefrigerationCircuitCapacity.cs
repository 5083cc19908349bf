/*
 * Tags a system's total capacity in Btu/hr; ToString shows thousands with one decimal, so 125000
 * prints as 125.0 MBH.
 */
namespace QUANOTO.Platform.Domain
{
  internal class RefrigerationCircuitCapacity
  {
    internal RefrigerationSystemId SystemID;
    internal double TotalCapacity_btuHR; // normal coil capacity, not defrost coil capacity

    internal RefrigerationCircuitCapacity(RefrigerationSystemId system, double capacity_btuHR)
    {
      SystemID = system;
      TotalCapacity_btuHR = capacity_btuHR;
    }

    public override string ToString()
    {
      return $"System: {SystemID}, Capacity: {TotalCapacity_btuHR / 1000.0:f1} MBH";
    }
  }
}
