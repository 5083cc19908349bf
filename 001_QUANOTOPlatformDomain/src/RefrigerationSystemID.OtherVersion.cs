/*
 * Names the refrigeration systems; NotSet is first, so it is the default for an unassigned ID.
 */
namespace QUANOTO.Platform.Domain
{
    public enum RefrigerationSystemID
    {
        NotSet,
        SystemA,
        SystemB,
        SystemC,
        SystemD,
        SystemE,
        SystemF,
        SystemG,
        SystemH
    }
}
