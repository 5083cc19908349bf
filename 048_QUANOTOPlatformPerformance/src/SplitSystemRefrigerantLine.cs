/*
 * Holds one sized refrigerant line candidate for a split system in one operating mode: its pipe
 * size, length, losses, velocity, superheat, subcooling and oil-return limits. Each instance gets
 * its own Guid when it is created. The Heating field links it to a paired line, so cooling and
 * heating results can be handled together. The selection interface reads the same data through
 * explicit members that round the raw values for display.
 */
using System;

using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Performance
{
    internal sealed class SplitSystemRefrigerantLine : ISplitSystemRefrigerantLineForSelection
    {
        /// <summary>
        /// Assigned once per object, so two candidates with identical sizes still have distinct
        /// identities; SplitSystemRefrigerantLines.SaveLine matches selections against this value.
        /// </summary>
        internal readonly Guid Guid = Guid.NewGuid();
        /// <summary>
        /// Paired line for the other mode; SaveLine reads it both to find the stored key of a
        /// heating-mode line and to set the discharge and heating liquid selections.
        /// </summary>
        internal SplitSystemRefrigerantLine Heating;
        internal required UnitOperationMode OperatingMode;
        internal required SplitSystemRefrigerantLineType Type;
        internal required bool IsValid;
        internal required double NominalOuterDiameter_in;
        internal required double InnerDiameter_in;
        internal required double Length_ft;
        internal required double EquivalentLength_ft;
        internal required double TemperatureLoss_dF;
        internal required double PressureLoss_psi;
        internal required double SET_F;
        internal required double SCT_F;
        internal required double Superheat_dF;
        internal required double Subcooling_dF;
        internal required double Velocity_fpm;
        internal required double DesignCapacity_tons;
        internal double MinimumCapacityForOilReturn_ton;
        internal double MinimumPressureDropForOilReturn_psi100FEET;
        internal double MinimumVelocity_fpm;
        internal required int ElbowQuantity;
        internal required int TrapQuantity;
        internal double? MinimumSubCoolingForVerticalLift_dF;

        internal bool IsCooling => OperatingMode == UnitOperationMode.Cooling;
        internal bool IsHeating => OperatingMode == UnitOperationMode.Heating;

        public override string ToString() =>
            $"{Type}, OD: {NominalOuterDiameter_in:0.###} in, ΔT: {TemperatureLoss_dF:f1} d°F, Velocity: {Velocity_fpm:f1} fpm, IsValid: {IsValid}";

        Guid ISplitSystemRefrigerantLineForSelection.Guid => Guid;
        UnitOperationMode ISplitSystemRefrigerantLineForSelection.OperatingMode => OperatingMode;
        ISplitSystemRefrigerantLineForSelection ISplitSystemRefrigerantLineForSelection.Heating => Heating;
        SplitSystemRefrigerantLineType ISplitSystemRefrigerantLineForSelection.LineType => Type;
        /// <summary>
        /// Math.Round without a rounding mode sends midpoints to the even neighbour, so in the same
        /// way a velocity of 1234.5 fpm reports 1234 and 1235.5 reports 1236.
        /// </summary>
        double ISplitSystemRefrigerantLineForSelection.OuterDiameter => Math.Round(NominalOuterDiameter_in, 3);
        double ISplitSystemRefrigerantLineForSelection.EquivalentLength => Math.Round(EquivalentLength_ft, 2);
        double ISplitSystemRefrigerantLineForSelection.TemperatureLoss => Math.Round(TemperatureLoss_dF, 1);
        double ISplitSystemRefrigerantLineForSelection.Velocity => Math.Round(Velocity_fpm, 0);
        double? ISplitSystemRefrigerantLineForSelection.MinimumTonsForOilReturn => Math.Round(MinimumCapacityForOilReturn_ton, 1);
        int? ISplitSystemRefrigerantLineForSelection.TrapQuantity => TrapQuantity;
        /// <summary>
        /// A null subcooling requirement passes through as null instead of being rounded.
        /// </summary>
        double? ISplitSystemRefrigerantLineForSelection.MinimumSubCoolingForVerticalLift =>
            MinimumSubCoolingForVerticalLift_dF is not null ? Math.Round(MinimumSubCoolingForVerticalLift_dF.Value, 1) : null;
    }
}
