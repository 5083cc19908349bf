/*
 * Psychrometric calculation engines, numbered by position with Unassigned (0) as the default.
 */
namespace QUANOTO.Platform.Domain
{
    public enum PsychrometricEngineType
    {
        Unassigned,
        EcatEngine,
        HdEngine,
        HwDryAirEngine,
        HwEngine,
        HwWaterEngine,
        KnebelEngine,
        CoolProp,
        PsychroLib,
    }
}
