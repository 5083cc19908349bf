/*
 * Kinds of load listed on an electrical nameplate: forty members numbered by position with no
 * aliases, and each JSON library is given its own converter on the type.
 */
using QUANOTO.Platform.Domain.Serialization;
using Newtonsoft.Json;
using System.Text.Json.Serialization;

namespace QUANOTO.Platform.Domain
{
    /// <summary>
    /// System.Text.Json writes the member name as a string through JsonStringEnumConverter, so
    /// renaming a member changes that JSON while reordering does not; Newtonsoft.Json uses
    /// EnumWithoutTypeJsonConverter instead.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(EnumWithoutTypeJsonConverter))]
    [System.Text.Json.Serialization.JsonConverter(typeof(System.Text.Json.Serialization.JsonStringEnumConverter<NameplateLineItemType>))]
    public enum NameplateLineItemType
    {
        Compressor,
        CondenserFanMotor,
        CondenserPumpMotor,
        SupplyFanMotor,
        ReturnFanMotor,
        ExhaustFanMotor,
        CombustionFanMotor,
        HeatWheelMotor,
        VestibuleHeater,
        SumpHeater,
        AdditionalMotor,
        Control,
        ElectricHeat,
        ElectricPreheat,
        ElectricHeatWithCompressors,
        CHG,
        CompressorRLA,
        CompressorRLASummer,
        CompressorRLAWinter,
        CondenserFan,
        CondenserFanSummer,
        CondenserPump,
        ControlCircuit,
        ELH,
        ELH_O,
        ElectricHeater,
        ElectricHeaterCompressor,
        EvapPump,
        ExhaustFan,
        FLA,
        FLAWinter,
        FLAWinterEconomized,
        GasHeater,
        GasPreheaterFanMotor,
        PRE,
        PreheatHeater,
        Preheater,
        ReturnFan,
        SupplyFan,
        TransformerMotor,
    }
}
