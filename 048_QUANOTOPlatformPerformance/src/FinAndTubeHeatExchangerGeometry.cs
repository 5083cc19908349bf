/*
 * Holds the geometry of a fin-and-tube coil and its per-circuit tube and feed counts as plain
 * settable properties, with no logic of its own. The refrigerant heat exchanger fills one of these
 * from a coil record and then reads it to split the coil into per-circuit coils. The four
 * TubesHighCircuit values decide which circuits exist and what share of face height and airflow
 * each one gets. The internal members hold intermediate heat-transfer values such as areas,
 * resistances and flow figures.
 */
namespace QUANOTO.Platform.Performance
{
    internal class FinAndTubeHeatExchangerGeometry
    {
        /// <summary>
        /// Defaults to 1, so capacity is unscaled unless a caller sets it; the value is copied into
        /// every per-circuit coil structure.
        /// </summary>
        public double TotalCapacityMultiplier { get; set; } = 1;
        public double FoulingFactor { get; set; }
        public string CoilPatternCode { get; set; }
        public int RowsDeep { get; set; }
        /// <summary>
        /// Scaled by each circuit's share of the tubes to get that circuit's face height: 30 in
        /// with 12 of 36 tubes gives 10 in.
        /// </summary>
        public double FinHeight_in { get; set; }
        public double FinLength_in { get; set; }
        public double FinThickness_in { get; set; }
        public string FinMaterial { get; set; }
        public int FinsPerInch { get; set; }
        public string FinTreatment { get; set; }
        public double TubeWallThickness_in { get; set; }
        public string CG_ConnectSZ { get; set; }
        public int CircuitQuantity { get; set; }
        /// <summary>
        /// A count of zero means the circuit does not exist. Both the refrigeration-circuit list
        /// and the per-circuit coil list skip it, which keeps the two lists aligned.
        /// </summary>
        public int TubesHighCircuit1 { get; set; }
        public int TubesHighCircuit2 { get; set; }
        public int TubesHighCircuit3 { get; set; }
        public int TubesHighCircuit4 { get; set; }
        internal bool IsDryCoil { get; set; } = true;
        /// <summary>
        /// Becomes the CircuitQuantity of the matching per-circuit coil.
        /// </summary>
        public int FeedsCircuit1 { get; set; }
        public int FeedsCircuit2 { get; set; }
        public int FeedsCircuit3 { get; set; }
        public int FeedsCircuit4 { get; set; }
        /// <summary>
        /// Set when the source record's Split is "IT"; it turns on the capacity boost for circuits
        /// that are switched off.
        /// </summary>
        public bool IsInterlaced { get; set; }
        public string CoilApplication { get; set; } // Could be null
        /// <summary>
        /// Only the exact value "Y" reads as rifled; any other value, including null, reads as
        /// plain tubing.
        /// </summary>
        public string RifledTubing { get; set; }    // Y or N
        public string CG_sWantARICert { get; set; }
        public int TubesHigh { get; set; }
        public double ConnectionSize_in { get; set; }
        public double HeaderDiameter_in { get; set; }
        internal double QFudgeFactor { get; set; }// A copy of QFUDGE used in the calculations
        internal double FPDFactor { get; set; }// The Foul Pressure Drop Correction Factor. 
        internal double APDFactor { get; set; }// Revised Air Pressure Drop per the operator
        internal double FaceArea_ft2 { get; set; }
        internal double AirVelocity_ftMIN { get; set; }
        internal double CG_nHeadL { get; set; }
        internal double TubeOD { get; set; }
        internal double _nkf { get; set; }
        internal double TubeID { get; set; }
        internal double TubeQuantity { get; set; }
        internal double FinDepth { get; set; }
        /// <summary>
        /// Area Inside of Coil
        /// </summary>
        internal double _nAsubS { get; set; }
        /// <summary>
        /// Coil Outside Surface Area
        /// </summary>
        internal double _nAsubP { get; set; }
        /// <summary>
        /// Air Side Surface Area
        /// </summary>
        internal double mnAsubO { get; set; }
        /// <summary>
        /// Summation of _nAsubS * mnAsubO
        /// </summary>
        internal double mnso { get; set; }
        internal double TubesCrossSectionalArea_ft2 { get; set; }
        internal double HXAreaRatio_OuterToInner { get; set; }// = coil._nAsubP / coil._nAsubS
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
