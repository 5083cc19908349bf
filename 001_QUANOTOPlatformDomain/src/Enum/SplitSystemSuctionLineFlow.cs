/*
 * Suction line flow direction, with each of its three values also reachable under an alias name.
 */
namespace QUANOTO.Platform.Domain.Enum
{
    public enum SplitSystemSuctionLineFlow
    {
        NotSet,
        Down,
        Up,
        Unknown = NotSet,
        FlowDown = Down,
        FlowUp = Up,
    }
}
