/*
 * Serializable name/value string pair; both values start null.
 */
using System;

namespace QUANOTO.Ecat.Domain.Objects
{
    [Serializable]
    public class PerformanceData
    {
        public string Name { get; set; }
        public string Value { get; set; }

        public PerformanceData() { }
    }
}
