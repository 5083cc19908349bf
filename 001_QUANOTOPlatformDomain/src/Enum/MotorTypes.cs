/*
 * Motor types a selection can name, NotSet (0) being the default; NEMABase, NEMAPremiumEfficiency
 * and ECMBase alias Standard, Premium and ECM.
 */
namespace QUANOTO.Platform.Domain.Enum
{
    /// <summary>
    /// Addressable motor types.
    /// </summary>
    public enum MotorTypes
    {
        NotSet,
        ECM,
        Standard,
        Premium,
        HighEfficiency,
        PermanentMagnet,
        PSC,
        NEMAInverterDuty,
        ECMInverterDuty,
        NEMAWithEnclosure,
        VFD,
        AC_VFD_Optimizer,
        NEMABase = Standard,
        NEMAPremiumEfficiency = Premium,
        ECMBase = ECM,
    }
}
