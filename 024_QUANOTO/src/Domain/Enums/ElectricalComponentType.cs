/*
 * Names kinds of electrical load with no explicit values, so members number from zero in
 * declaration order and inserting one shifts every later value.
 */
namespace QUANOTO.Domain.Enums
{
    public enum ElectricalComponentType
    {
        /// <summary>
        /// VariableCompressor is zero, the default of an unassigned field of this type.
        /// </summary>
        VariableCompressor,
        Compressor,
        CondFanMotor,
        CondPumpMotor,
        SupplyFanMotor,
        ReturnFanMotor,
        ExhaustFanMotor,
        CombFanMotor,
        HeatwheelMotor,
        VestibuleHeater,
        SumpHeater,
        AdditionalMotor,
        Control,
        ElectricHeat,
        SupplementalElectricHeat,
        ElectricPreheat,
        BuildingPump,
        RecirculatingPump,
        FanMotor,
        SupplyFan,
        ControlCircuitTransformer,
        VFD,
        Pump,
        ExhaustFan,
        PowerFan,
        Convenience
    }
}
