/*
 * Weight entries of a unit; each fan has motor, VFD and blower entries in that order (supply 0–2,
 * return 4–6, exhaust 7–9), with Compressor at 3.
 */
namespace QUANOTO.Platform.Domain
{
    public enum WeightType
    {
        /// <summary>
        /// Because NotSet is -1, a default-initialised value reads as SupplyFanMotor (0).
        /// </summary>
        NotSet = -1,
        SupplyFanMotor = 0,
        SupplyFanVFD = 1,
        SupplyFanBlower = 2,
        Compressor = 3,
        ReturnFanMotor = 4,
        ReturnFanVFD = 5,
        ReturnFanBlower = 6,
        ExhaustFanMotor = 7,
        ExhaustFanVFD = 8,
        ExhaustFanBlower = 9,
        IndoorHX = 10,
        IndoorHXWater = 11,
        Piping = 12,
        PipingWater = 13,
        BuildingPump = 14,
        RecirculatingPump = 15,
        None = NotSet,
        Unknown = NotSet,
        SupplyFanMotorVfd = SupplyFanVFD,
        SupplyFanWheel = SupplyFanBlower,
        ReturnFanMotorVfd = ReturnFanVFD,
        ReturnFanWheel = ReturnFanBlower,
        ExhaustFanMotorVfd = ExhaustFanVFD,
        ExhaustFanWheel = ExhaustFanBlower,
    }
}
