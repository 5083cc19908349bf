/*
 * Version of the performance values, serialized by Newtonsoft.Json through EnumJsonConverter.
 */
using QUANOTO.Platform.Domain.Serialization;
using Newtonsoft.Json;

namespace QUANOTO.Platform.Domain
{
    [Newtonsoft.Json.JsonConverter(typeof(EnumJsonConverter))]
    public enum PerformanceValuesVersion
    {
        Version1,
        Version2,
    }
}
