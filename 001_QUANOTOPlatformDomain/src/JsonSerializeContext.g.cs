namespace QUANOTO.Platform.Domain
{
    using System.Text.Json.Serialization;

    [JsonSerializable(typeof(global::HeatPumpTableOutput))]
    [JsonSerializable(typeof(global::QUANOTO.Platform.Domain.Objects.AirStreamPointInput))]
    [JsonSerializable(typeof(global::QUANOTO.Platform.Domain.Objects.FluidPointInput))]
    [JsonSerializable(typeof(global::QUANOTO.Platform.Domain.Objects.FluidStreamPointInput))]
    [JsonSerializable(typeof(global::QUANOTO.Platform.Domain.Objects.ModuleOperatingConditions))]
    [JsonSerializable(typeof(global::Nameplate))]
    [JsonSerializable(typeof(global::NameplateLineItem))]
    [JsonSerializable(typeof(global::NameplateLineItemType))]
    [JsonSerializable(typeof(global::QUANOTO.Platform.Domain.Objects.OperatingCondition))]
    [JsonSourceGenerationOptions(GenerationMode = JsonSourceGenerationMode.Serialization)]
    internal partial class JsonSerializeContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
    }
}
