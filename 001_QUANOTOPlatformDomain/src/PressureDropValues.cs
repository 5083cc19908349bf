/*
 * Keeps, for each static-pressure key, the largest pressure drop added.
 */
using System.Collections.Generic;
using QUANOTO.Platform.Domain.Enum;
using System.Linq;
using System;

namespace QUANOTO.Platform.Domain;

internal class PressureDropValues : Dictionary<ReportDictionaryStaticPressure, double>
{
    public PressureDropValues() { }

    public PressureDropValues(int capacity) : base(capacity) { }

    internal new void Add(ReportDictionaryStaticPressure key, double value)
    {
        // Adding 0.3, then 0.5, then 0.4 leaves 0.5; because this hides Dictionary.Add, calls
        // through a base-typed reference reach the base method, which throws on a duplicate key.
        base[key] = TryGetValue(key, out var previous) ? Math.Max(previous, value) : value;
    }

    internal void Add(ReportDictionaryStaticPressure key, IEnumerable<double> values)
    {
        // An empty sequence makes Max throw.
        Add(key, values.Max());
    }
}
