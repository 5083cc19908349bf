/*
 * Maps arbitrary object keys to PerformanceValue entries; JSON reading and writing go through
 * PerformanceValuesDictionaryJsonConverter.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using QUANOTO.Platform.Domain.Serialization;

namespace QUANOTO.Platform.Domain;

[JsonConverter(typeof(PerformanceValuesDictionaryJsonConverter))]
internal sealed class PerformanceValuesDictionary : Dictionary<object, PerformanceValue>
{
    internal PerformanceValuesDictionary(int capacity) : base(capacity) { }
}
