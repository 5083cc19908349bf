/*
 * Carries the settings that SplitSystemRefrigerantLineService reads when it is constructed:
 * packages and compressors for each mode, line geometry, temperature set points and option flags.
 * Every scalar is required at initialization, while the package and compressor fields are nullable
 * and must be set for the mode that is sized.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Performance
{
    internal sealed class SplitSystemRefrigerantLineServiceInput
    {
        /// <summary>
        /// The service reads the cooling pair in cooling mode and the heating pair in any other
        /// mode.
        /// </summary>
        internal DxPackageAc? DxPackage_Cooling;
        internal DxPackageAc? DxPackage_Heating;
        internal Compressor? Compressor_Cooling;
        internal Compressor? Compressor_Heating;

        internal required double LineLength_ft;
        internal required int ElbowQuantity;
        internal required double VerticalRise_ft;
        internal required double Subcooling_dF;
        internal required double Superheat_dF;
        internal required double SCT_F;
        internal required double SET_F;
        internal required double CapacityFirstCircuit_tons;

        internal required SplitSystemSuctionLineFlow SuctionFlowDirection;
        internal required FluidType Refrigerant;
        internal required CompressorStyle CompressorStyle;
        internal required bool IsHeatPump;
        internal required bool HasHotGasBypass;
        internal required bool HasReheat;

        /// <summary>
        /// True only for the Up direction; the service uses it for minimum velocities, trap spacing
        /// and the sign of the reported rise.
        /// </summary>
        internal bool IsSuctionFlowUp => SuctionFlowDirection == SplitSystemSuctionLineFlow.Up;

        internal UnitOperationMode Mode = UnitOperationMode.Cooling;
    }
}
