/*
 * Read-only contract exposing a nameplate's motor groups: one NameplateMotor per component kind
 * (supply air, condenser, power exhaust, power return, heatwheel, combustion and compressor), each
 * as a One and Two pair.
 */
using QUANOTO.Domain.Objects;

namespace QUANOTO.Domain.Interfaces
{
    public interface INameplate
    {
        /// <summary>
        /// Only getters are declared, so callers cannot replace a group through this interface.
        /// </summary>
        NameplateMotor SupplyAirOneMotors { get; }
        NameplateMotor SupplyAirTwoMotors { get; }
        NameplateMotor CondenserOneMotors { get; }
        NameplateMotor CondenserTwoMotors { get; }
        NameplateMotor PowerExhaustOneMotors { get; }
        NameplateMotor PowerExhaustTwoMotors { get; }
        NameplateMotor PowerReturnOneMotors { get; }
        NameplateMotor PowerReturnTwoMotors { get; }
        NameplateMotor HeatwheelOneMotors { get; }
        NameplateMotor HeatwheelTwoMotors { get; }
        NameplateMotor CombustionOneMotors { get; }
        NameplateMotor CombustionTwoMotors { get; }
        NameplateMotor CompressorOneMotors { get; }
        NameplateMotor CompressorTwoMotors { get; }
    }
}
