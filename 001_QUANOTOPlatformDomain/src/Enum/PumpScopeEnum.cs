/*
 * Pump scopes; CoolantLoop and Source alias RecirculatingPump (1) and BuildingPump (2).
 */
namespace QUANOTO.Platform.Domain.Enum
{
    public enum PumpScopeEnum
    {
        NotSet,
        RecirculatingPump,
        BuildingPump,
        CondensingUnit,
        CoolantLoop = RecirculatingPump,
        Source = BuildingPump,
    }
}
