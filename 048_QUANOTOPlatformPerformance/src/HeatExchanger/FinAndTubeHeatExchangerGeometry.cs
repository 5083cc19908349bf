/*
 * Holds the geometry of a fin-and-tube coil: fin dimensions and material, tube layout, up to four
 * refrigerant circuits described by tubes high and feeds, and working values such as face area,
 * air velocity and thermal resistances. The refrigerant heat exchanger fills the public members
 * from a coil entity, with the constructor's capacity multiplier of 1 overwritten by its own
 * constructors. It then reads the per-circuit values to build one calculation coil for each
 * circuit that has tubes.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using Newtonsoft.Json.Linq;
using Serilog;
using System.ComponentModel.Design;
using System.Security.Policy;

namespace QUANOTO.Platform.Performance.HeatExchanger
{
    class FinAndTubeHeatExchangerGeometry
    {
        internal bool IsDryCoil { get; set; } = true;
        public FinAndTubeHeatExchangerGeometry()
        {
            // Defaults to 1 so capacity is unscaled unless a caller sets another value.
            this.TotalCapacityMultiplier = 1;
        }
        public double FoulingFactor { get; set; }
        public string CoilPatternCode { get; set; }
        public int RowsDeep { get; set; }
        /// <summary>
        /// The heat exchanger scales this height by each circuit's share of tubes high, then
        /// derives face area as height times length divided by 144 to turn square inches into
        /// square feet.
        /// </summary>
        public double FinHeight_in { get; set; }
        public double FinLength_in { get; set; }
        /// <summary>
        /// Set to NaN when the source coil has no fin thickness, so a missing value does not read
        /// as zero.
        /// </summary>
        public double FinThickness_in { get; set; }
        public string FinMaterial { get; set; }
        public int FinsPerInch { get; set; }
        public string FinTreatment { get; set; }
        public double TubeWallThickness_in { get; set; }
        public string CG_ConnectSZ { get; set; }
        public int CircuitQuantity { get; set; }
        /// <summary>
        /// A circuit slot counts as present only when its tubes high is above zero; the four values
        /// are summed to give the total used for each circuit's share.
        /// </summary>
        public int TubesHighCircuit1 { get; set; }
        public int TubesHighCircuit2 { get; set; }
        public int TubesHighCircuit3 { get; set; }
        public int TubesHighCircuit4 { get; set; }
        /// <summary>
        /// Copied into the per-circuit coil as its circuit quantity.
        /// </summary>
        public int FeedsCircuit1 { get; set; }
        public int FeedsCircuit2 { get; set; }
        public int FeedsCircuit3 { get; set; }
        public int FeedsCircuit4 { get; set; }
        /// <summary>
        /// Set when the source coil's split code is "IT"; it enables the interlaced capacity
        /// multiplier.
        /// </summary>
        public bool IsInterlaced { get; set; }
        public string CoilApplication { get; set; }
        /// <summary>
        /// Compared with "Y" to set the rifled-tubing flag; any other value, null included, means
        /// plain tubing.
        /// </summary>
        public string RifledTubing { get; set; }
        public string CG_sWantARICert { get; set; }
        public int TubesHigh { get; set; }
        public double ConnectionSize_in { get; set; }
        public double HeaderDiameter_in { get; set; }
        public double TotalCapacityMultiplier { get; set; }
        internal double QFudgeFactor { get; set; }
        internal double FPDFactor { get; set; }
        internal double APDFactor { get; set; }
        internal double FaceArea_ft2 { get; set; }
        internal double AirVelocity_ftMIN { get; set; }
        internal double CG_nHeadL { get; set; }
        internal double TubeOD { get; set; }
        internal double _nkf { get; set; }
        internal double TubeID { get; set; }
        internal double TubeQuantity { get; set; }
        internal double FinDepth { get; set; }
        internal double _nAsubS { get; set; }
        internal double _nAsubP { get; set; }
        internal double mnAsubO { get; set; }
        internal double mnso { get; set; }
        internal double TubesCrossSectionalArea_ft2 { get; set; }
        internal double HXAreaRatio_OuterToInner { get; set; }
        internal double R_AirConvectionDry { get; set; }
        internal double R_AirConvectionWet { get; set; }
        internal double R_TubeFinDry { get; set; }
        internal double R_TubeFinWet { get; set; }
        internal double R_InsideTubeConvection { get; set; }
        internal double _npercentwet { get; set; }
        internal double SpecificGravity { get; set; }
        internal double FluidTubeVelocity_ftSEC { get; set; }
        internal double MassFlux_lbmFT2HOUR { get; set; }
        internal bool IsHotCoil { get; set; }
    }
}
