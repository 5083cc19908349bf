/*
 * Motor enclosures; NotSet is -1, so a default-initialised value is 0 and reads as ODP, not
 * NotSet.
 */
namespace QUANOTO.Platform.Domain
{
    public enum MotorEnclosureType
    {
        NotSet = -1,
        ODP = 0,
        TEAO = 1,
        TEFC = 2,
        NotAvailable = NotSet,
        OpenDripProof = ODP,
        TotallyEnclosedAirOverMotor = TEAO,
        TotallyEnclosedFanCooled = TEFC,
    }
}
