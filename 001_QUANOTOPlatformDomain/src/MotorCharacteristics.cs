/*
 * Motor kinds with fixed values from NotSet (0, the default) to PremiumEfficency1760 (4).
 */
namespace QUANOTO.Platform.Domain
{
    public enum MotorCharacteristics
    {
        NotSet = 0,
        ECM = 1,
        HighEfficiency = 2,
        PremiumEfficency1170 = 3,
        PremiumEfficency1760 = 4,
    }
}
