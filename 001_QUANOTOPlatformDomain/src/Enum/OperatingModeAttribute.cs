/*
 * Attribute for fields, allowed several times on one field, each instance carrying one
 * UnitOperationMode fixed at construction.
 */
using System;

namespace QUANOTO.Platform.Domain.Enum
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class OperatingModeAttribute : Attribute
    {
        public UnitOperationMode Mode { get; }
        public OperatingModeAttribute(UnitOperationMode mode)
        {
            Mode = mode;
        }
    }
}
