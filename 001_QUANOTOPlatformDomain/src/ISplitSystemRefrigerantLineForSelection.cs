/*
 * Read-only view of one split-system refrigerant line for selection, identified by Guid; its
 * Heating property returns another line of the same interface.
 */
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Serialization;
using Newtonsoft.Json;
using System;

namespace QUANOTO.Platform.Domain
{
    public interface ISplitSystemRefrigerantLineForSelection
    {
        Guid Guid { get; }
        UnitOperationMode OperatingMode { get; }
        ISplitSystemRefrigerantLineForSelection Heating { get; }
        SplitSystemRefrigerantLineType LineType { get; }
        double OuterDiameter { get; }
        double EquivalentLength { get; }
        double TemperatureLoss { get; }
        double Velocity { get; }
        /// <summary>
        /// Unlike the other numbers, these three are nullable, so check HasValue before reading
        /// them.
        /// </summary>
        double? MinimumTonsForOilReturn { get; }
        int? TrapQuantity { get; }
        double? MinimumSubCoolingForVerticalLift { get; }
    }
}
