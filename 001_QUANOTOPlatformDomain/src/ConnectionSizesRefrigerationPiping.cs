/*
 * Holds per-system connection sizes in inches; the Hgb and reheat sizes are nullable and may hold
 * no value.
 */
namespace QUANOTO.Platform.Domain
{
  internal class ConnectionSizesRefrigerationPiping
  {
    internal int SystemNumber;
    internal double SuctionConnectionSize_in;
    internal double LiquidConnectionSize_in;
    internal double? HgbConnectionSize_in;
    internal double? ReheatConnectionSize_in;
  }
}
