/*
 * Validates a microchannel coil definition and, in one constructor pass, derives the geometry used
 * in performance calculations. Most lengths and areas are stored in inches with foot and metre
 * copies. Each derived value builds on earlier ones: pass counts give the tube rows, fin density
 * and thickness give fin count and spacing, and these feed the face, free-flow and surface areas.
 * The velocity methods divide a stream's airflow by the stored free-flow area. All fields are
 * readonly, so an instance cannot change after construction.
 */
using System;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Psychrometric;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// As a record, instances compare equal when all their fields match. Every field is filled by
    /// the one constructor from a single coil definition.
    /// </summary>
    internal record MicrochannelCoilProperties
    {
        internal MicrochannelCoilProperties(HeatExchangerMicrochannelDefinition coil)
        {
            Model = coil.Model;
            // The doubled braces survive interpolation as literal {0} and {1}, so later
            // string.Format calls can fill in the offending field name and its value. The model is
            // already embedded in the message.
            string illegalFormat = $"Found microchannel coil with invalid {{0}} ({{1}}), {nameof(HeatExchangerMicrochannelDefinition)}.{nameof(HeatExchangerMicrochannelDefinition.Model)}: {Model}";

            // "C" maps to condenser and "R" to evaporator. Any other code, including null, falls
            // to the discard arm and throws before any geometry is read.
            Application = coil.HeatExchangerApplicationType switch
            {
                "C" => CoilApplication.Condenser,
                "R" => CoilApplication.Evaporator,
                _ => throw new NotImplementedException(string.Format(illegalFormat, nameof(coil.HeatExchangerApplicationType), coil.HeatExchangerApplicationType)),
            };
            TubesPass1 = coil.TubesPass1;
            TubesPass2 = coil.TubesPass2;
            TubesPass3 = coil.TubesPass3;
            TubesPass4 = coil.TubesPass4;
            // The four pass counts are summed, so unused passes should be zero. Example: 10 + 8 +
            // 6 + 4 gives 28 tubes.
            TubesCircuitTotal = TubesPass1 + TubesPass2 + TubesPass3 + TubesPass4;
            // The tube row count used for all face and area math is two more than the circuit
            // total, so 28 circuit tubes give TubesHigh = 30.
            TubesHigh = TubesCircuitTotal + 2;
            // The treatment is fixed here and is not read from the definition.
            FinTreatment = MicrochannelFinTreatment.WhiteE;
            FinDensity_fpi = coil.FinsPerInch;
            // Zero or negative density is rejected here because the fin spacing below divides by
            // it.
            if (FinDensity_fpi <= 0)
                throw new Exception(string.Format(illegalFormat, nameof(HeatExchangerMicrochannelDefinition.FinsPerInch), FinDensity_fpi));
            FinDensity_finM = UnitConversions.ConvertUnits(FinDensity_fpi, Units.FINSPERINCH, Units.FINSPERMETER, UnitType.DensityFin);
            ChannelWidth_in = coil.ChannelWidth;
            ChannelWidth_ft = ChannelWidth_in * UnitConversions.IN_TO_FT;
            ChannelWidth_m = ChannelWidth_in * UnitConversions.IN_TO_M;
            ChannelHeight_in = coil.ChannelHeight;
            ChannelHeight_ft = ChannelHeight_in * UnitConversions.IN_TO_FT;
            ChannelHeight_m = ChannelHeight_in * UnitConversions.IN_TO_M;
            ChannelsPerTube = coil.ChannelsPerTube;
            TubeWidth_in = coil.TubeWidth;
            TubeWidth_ft = TubeWidth_in * UnitConversions.IN_TO_FT;
            TubeWidth_m = TubeWidth_in * UnitConversions.IN_TO_M;
            TubeLength_in = coil.TubeLength;
            TubeLength_ft = TubeLength_in * UnitConversions.IN_TO_FT;
            TubeLength_m = TubeLength_in * UnitConversions.IN_TO_M;
            TubeHeight_in = coil.TubeHeight;
            TubeHeight_ft = TubeHeight_in * UnitConversions.IN_TO_FT;
            TubeHeight_m = TubeHeight_in * UnitConversions.IN_TO_M;
            FinHeight_in = coil.FinHeight;
            if (FinHeight_in <= 0)
                throw new Exception(string.Format(illegalFormat, nameof(coil.FinHeight), FinHeight_in));
            FinHeight_ft = FinHeight_in * UnitConversions.IN_TO_FT;
            FinHeight_m = FinHeight_in * UnitConversions.IN_TO_M;
            FinThickness_in = coil.FinThickness;
            if (FinThickness_in <= 0)
                throw new Exception(string.Format(illegalFormat, nameof(coil.FinThickness), FinThickness_in));
            FinThickness_ft = FinThickness_in * UnitConversions.IN_TO_FT;
            FinThickness_m = FinThickness_in * UnitConversions.IN_TO_M;
            // Fin count is tube length times fins per inch and may be fractional. Example: 20 in ×
            // 20 fpi gives 400 fins.
            FinQuantity = TubeLength_in * FinDensity_fpi;
            // Spacing is the fin pitch minus one fin thickness. Example: 20 fpi gives a 0.05 in
            // pitch, and with 0.004 in fins the spacing is 0.046 in.
            FinSpacing_in = (1 / FinDensity_fpi) - FinThickness_in;
            FinSpacing_ft = FinSpacing_in * UnitConversions.IN_TO_FT;
            FinSpacing_m = FinSpacing_in * UnitConversions.IN_TO_M;

            #region FaceArea

            // Fin layers sit only between adjacent tube rows, giving TubesHigh − 1 layers.
            // Example: 29 × 0.3 in fin height = 8.7 in of fins, plus 30 × 0.08 in tubes = 2.4 in,
            // for a face height of 11.1 in.
            double finTopsHeight = FinHeight_in * (TubesHigh - 1);
            double tubesHeight = TubeHeight_in * TubesHigh;
            FaceHeight_in = finTopsHeight + tubesHeight;
            FaceHeight_ft = FaceHeight_in * UnitConversions.IN_TO_FT;
            FaceHeight_m = FaceHeight_in * UnitConversions.IN_TO_M;
            // The face width is taken straight from the tube length in every unit.
            FaceWidth_in = TubeLength_in;
            FaceWidth_ft = TubeLength_ft;
            FaceWidth_m = TubeLength_m;
            FaceArea_in2 = FaceHeight_in * FaceWidth_in;
            FaceArea_ft2 = FaceArea_in2 * PerformanceHelper.Ft2_per_In2; // in^2 to ft^2
            // 0.00064516 is the square of 0.0254, converting square inches to square metres.
            FaceArea_m2 = FaceArea_in2 * 0.00064516;

            #endregion FaceArea

            #region MinimumFreeFlowArea

            // Free-flow area starts from the face and subtracts the fin edges and the tube fronts.
            // Example: 20 × 11.1 = 222 in², minus 400 × 0.004 × 8.7 = 13.92, minus 30 × 0.08 × 20
            // = 48, leaves 160.08 in².
            MinimumFreeFlowArea_in2 = FaceArea_in2;
            MinimumFreeFlowArea_in2 -= FinQuantity * FinThickness_in * finTopsHeight; // Minus fin area
            MinimumFreeFlowArea_in2 -= TubesHigh * TubeHeight_in * TubeLength_in; // Minus tube area
            MinimumFreeFlowArea_ft2 = MinimumFreeFlowArea_in2 * PerformanceHelper.Ft2_per_In2; // in^2 to ft^2
            MinimumFreeFlowArea_m2 = MinimumFreeFlowArea_in2 * 0.00064516;

            #endregion MinimumFreeFlowArea

            #region SurfaceAreaFins

            // Each fin is treated as a thin plate with two broad faces (tube width × fin height)
            // and two edges (thickness × fin height). That per-fin area is multiplied by the fin
            // count and by the TubesHigh − 1 fin layers.
            double A = TubeWidth_in * FinHeight_in;
            double B = FinThickness_in * FinHeight_in;
            double C = 2 * (A + B);
            double D = FinQuantity * C;
            SurfaceAreaFins_in2 = D * (TubesHigh - 1);
            SurfaceAreaFins_ft2 = SurfaceAreaFins_in2 * PerformanceHelper.Ft2_per_In2; // in^2 to ft^2
            SurfaceAreaFins_m2 = SurfaceAreaFins_in2 * 0.00064516;

            #endregion SurfaceAreaFins

            #region SurfaceAreaOuterTubes

            // Tube outer area uses a tube length extended by 10 mm at each end, with a perimeter
            // of 2 × (width + height). It is multiplied by all TubesHigh tubes, including the two
            // beyond the circuit total.
            double lengthOverlap = 0.01 * UnitConversions.M_TO_IN; // 10mm to inches
            double tubeLength = TubeLength_in + (2 * lengthOverlap);
            double TubeWidthLength = TubeWidth_in * tubeLength;
            double TubeHeightLength = TubeHeight_in * tubeLength;
            double sumEdges = 2 * (TubeWidthLength + TubeHeightLength);
            SurfaceAreaOuterTubes_in2 = sumEdges * TubesHigh;
            SurfaceAreaOuterTubes_ft2 = SurfaceAreaOuterTubes_in2 * PerformanceHelper.Ft2_per_In2; // in^2 to ft^2
            SurfaceAreaOuterTubes_m2 = SurfaceAreaOuterTubes_in2 * 0.00064516;

            #endregion SurfaceAreaOuterTubes

            #region SurfaceAreaFinsTubes

            // The combined fin and tube area is the sum of the two in inches, and each unit is
            // then converted from that sum.
            SurfaceAreaFinsTubes_in2 = SurfaceAreaFins_in2 + SurfaceAreaOuterTubes_in2;
            SurfaceAreaFinsTubes_ft2 = SurfaceAreaFinsTubes_in2 * PerformanceHelper.Ft2_per_In2; // in^2 to ft^2
            SurfaceAreaFinsTubes_m2 = SurfaceAreaFinsTubes_in2 * 0.00064516;

            #endregion SurfaceAreaFinsTubes

            // The louver and header values are copied without validation. The header dimensions
            // are nullable, so a null value stays null through each unit conversion.
            FinLouverAngle_deg = coil.LouverAngle;
            FinLouverPitch_in = coil.LouverPitch;
            FinLouverPitch_ft = FinLouverPitch_in * UnitConversions.IN_TO_FT;
            FinLouverPitch_m = FinLouverPitch_in * UnitConversions.IN_TO_M;
            FinLouverHeight_in = coil.LouverHeight;
            FinLouverHeight_ft = FinLouverHeight_in * UnitConversions.IN_TO_FT;
            FinLouverHeight_m = FinLouverHeight_in * UnitConversions.IN_TO_M;
            HeaderOuterDiameter_in = coil.HeaderOuterDiameter_in;
            HeaderOuterDiameter_ft = HeaderOuterDiameter_in * UnitConversions.IN_TO_FT;
            HeaderOuterDiameter_m = HeaderOuterDiameter_in * UnitConversions.IN_TO_M;
            HeaderHeight_in = coil.HeaderHeight_in;
            HeaderHeight_ft = HeaderHeight_in * UnitConversions.IN_TO_FT;
            HeaderHeight_m = HeaderHeight_in * UnitConversions.IN_TO_M;
            VolumeInternal_in3 = coil.VolumeInternal_in3;
            // Internal volume is kept in cubic inches and cubic metres only, with no cubic-foot
            // field.
            VolumeInternal_m3 = VolumeInternal_in3 * UnitConversions.CU_IN_TO_CU_M;
        }

        #region Properties

        // Model
        internal readonly string Model;
        /// <summary>
        /// Set only to condenser or evaporator, because the constructor throws for any other code.
        /// </summary>
        internal readonly CoilApplication Application;
        internal readonly int TubesPass1;
        internal readonly int TubesPass2;
        internal readonly int TubesPass3;
        internal readonly int TubesPass4;
        internal readonly int TubesCircuitTotal;
        // Fins
        internal readonly MicrochannelFinTreatment FinTreatment;
        /// <summary>
        /// Guaranteed positive after construction, since lower values throw.
        /// </summary>
        internal readonly double FinDensity_fpi;
        internal readonly double FinDensity_finM;
        /// <summary>
        /// Fins along one tube length, not the total across all rows.
        /// </summary>
        internal readonly double FinQuantity;

        internal readonly double FinSpacing_in;
        internal readonly double FinSpacing_ft;
        internal readonly double FinSpacing_m;
        internal readonly double ChannelWidth_in;
        internal readonly double ChannelWidth_ft;
        internal readonly double ChannelWidth_m;
        internal readonly double ChannelHeight_in;
        internal readonly double ChannelHeight_ft;
        internal readonly double ChannelHeight_m;
        internal readonly int ChannelsPerTube;
        //Tube
        internal readonly double TubeWidth_in;
        internal readonly double TubeWidth_ft;
        internal readonly double TubeWidth_m;
        internal readonly double TubeLength_in;
        internal readonly double TubeLength_ft;
        internal readonly double TubeLength_m;
        internal readonly double TubeHeight_in;
        internal readonly double TubeHeight_ft;
        internal readonly double TubeHeight_m;
        internal readonly double FinHeight_in;
        internal readonly double FinHeight_ft;
        internal readonly double FinHeight_m;
        internal readonly double FinThickness_in;
        internal readonly double FinThickness_ft;
        internal readonly double FinThickness_m;

        // Face
        internal readonly double FaceHeight_in;
        internal readonly double FaceHeight_ft;
        internal readonly double FaceHeight_m;
        internal readonly double FaceWidth_in;
        internal readonly double FaceWidth_ft;
        internal readonly double FaceWidth_m;
        internal readonly double FaceArea_in2;
        internal readonly double FaceArea_ft2;
        internal readonly double FaceArea_m2;
        internal readonly double MinimumFreeFlowArea_in2;
        internal readonly double MinimumFreeFlowArea_ft2;
        internal readonly double MinimumFreeFlowArea_m2;
        // Slit Fin
        internal readonly double FinLouverAngle_deg;
        internal readonly double FinLouverPitch_in;
        internal readonly double FinLouverPitch_ft;
        internal readonly double FinLouverPitch_m;
        internal readonly double FinLouverHeight_in;
        internal readonly double FinLouverHeight_ft;
        internal readonly double FinLouverHeight_m;
        /// <summary>
        /// Nullable because the source definition may omit header data. Callers must handle null in
        /// every unit.
        /// </summary>
        internal readonly double? HeaderOuterDiameter_in;
        internal readonly double? HeaderOuterDiameter_ft;
        internal readonly double? HeaderOuterDiameter_m;
        internal readonly double? HeaderHeight_in;
        internal readonly double? HeaderHeight_ft;
        internal readonly double? HeaderHeight_m;
        internal readonly double VolumeInternal_in3;
        internal readonly double VolumeInternal_m3;
        //SurfaceArea
        internal readonly double SurfaceAreaFinsTubes_in2;
        internal readonly double SurfaceAreaFinsTubes_ft2;
        internal readonly double SurfaceAreaFinsTubes_m2;

        // Surface areas
        internal readonly double SurfaceAreaFins_in2;
        internal readonly double SurfaceAreaFins_ft2;
        internal readonly double SurfaceAreaFins_m2;
        internal readonly double SurfaceAreaOuterTubes_in2;
        internal readonly double SurfaceAreaOuterTubes_ft2;
        internal readonly double SurfaceAreaOuterTubes_m2;

        /// <summary>
        /// Always TubesCircuitTotal + 2. It is the row count behind the face height, free-flow area
        /// and surface areas.
        /// </summary>
        internal readonly int TubesHigh;

        #endregion Properties

        #region Calculations

        /// <summary>
        /// Returns feet per minute by dividing actual cubic feet per minute by the free-flow area
        /// in square feet. Example: 1000 cfm through 1.25 ft² gives 800 ft/min. A zero or negative
        /// area yields an infinite, NaN or negative double rather than an exception.
        /// </summary>
        internal double CalculateAirSideVelocity_ftMIN(AirStreamPoint air)
        {
            return air.Airflow_ACFM / MinimumFreeFlowArea_ft2;
        }

        /// <summary>
        /// Reuses the per-minute result and divides by 60, so 800 ft/min becomes about 13.33 ft/s.
        /// </summary>
        internal double CalculateAirSideVelocity_ftSEC(AirStreamPoint air)
        {
            return CalculateAirSideVelocity_ftMIN(air) / 60;
        }

        #endregion Calculations

        #region Object Method Overrides

        /// <summary>
        /// Prints the model followed by face width × face height in inches to one decimal place,
        /// such as "…, 20.0×11.1".
        /// </summary>
        public override string ToString() => $"{Model}, {FaceWidth_in:f1}×{FaceHeight_in:f1}";

        #endregion Object Method Overrides
    }
}
