/*
 * Models one segment of a finned-tube coil row. The constructor scales the coil-wide geometry and
 * the entering row airflow down to this segment's share. The methods then compute, in turn, the
 * air-side and fluid-side heat transfer coefficients, fin and surface efficiencies, a series
 * thermal resistance network, overall conductance, NTU and effectiveness, fluid pressure drop and
 * the leaving air condition. The four flow-arrangement methods set the counter-flow flags and then
 * call the derived class's CalculatePerformance. Results sit in properties that start as NaN and
 * are read by later steps, so the order matters: coefficients feed M, M feeds the efficiencies,
 * the efficiencies feed the resistances, and the resistances feed conductance and NTU.
 */
using FluidState = QUANOTO.Platform.Fluid.FluidState;
using PsychrometricInputs = QUANOTO.Platform.Psychrometric.PsychrometricInputs;

using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Fluid;
using QUANOTO.Platform.Psychrometric;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Derived classes supply CalculatePerformance and set the wetness flags, the leaving stream
    /// points and the capacities through the private protected setters.
    /// </summary>
    internal abstract class FinAndTubeCoilSegment
    {
        #region Properties

        internal readonly FinAndTubeCoilProperties Properties;
        /// <summary>
        /// Built in the constructor from the same Properties instance, so correlation results
        /// follow this coil's geometry.
        /// </summary>
        internal readonly FinAndTubeCorrelations Correlations;

        /// <summary>
        /// Row airflow divided by the full coil free-flow area. The constructor scales the segment
        /// airflow and the segment free area by the same factor, so this ratio equals the segment's
        /// own velocity.
        /// </summary>
        internal readonly double AirEnteringVelocity_ftMIN;
        internal readonly double AirEnteringVelocity_ftSEC;
        /// <summary>
        /// Air capacity rate (cp times mass flow) of the segment's share of the air, in Btu/h per
        /// degree.
        /// </summary>
        internal readonly double AirEnteringCapacity_btuHOUR;
        internal readonly double FluidEnteringVelocity_ftSEC;

        /// <summary>
        /// The constructor uses this as a divisor (1 / TubesHigh), so a zero value makes the
        /// segment areas and airflow infinite.
        /// </summary>
        internal readonly double TubesHigh;
        internal readonly double Length_in;
        internal readonly double Length_ft;
        internal readonly double TubeInnerSurfaceAreaTotal_in2;
        internal readonly double TubeInnerSurfaceAreaTotal_ft2;
        internal readonly double SurfaceAreaHeatTransferTotal_in2;
        internal readonly double SurfaceAreaHeatTransferTotal_ft2;
        internal readonly double MinimumFreeFlowArea_ft2;
        internal readonly double MinimumFreeFlowArea_in2;
        internal readonly double FinQuantity;

        /// <summary>
        /// These selectors are mutable and are read each time a calculation runs, so changing one
        /// beforehand switches the branch used. A value with no matching branch in the switch
        /// statements below throws NotImplementedException.
        /// </summary>
        internal HeatTransferCoefficientCorrelationFin HeatTransferCoefficientCorrelationFin = HeatTransferCoefficientCorrelationFin.WangHwangLin;
        internal HeatTransferCoefficientCorrelationFluid HeatTransferCoefficientCorrelationFluidTwoPhase = HeatTransferCoefficientCorrelationFluid.RollmannSpindler;
        internal HeatTransferCoefficientCorrelationFluid HeatTransferCoefficientCorrelationFluidLiquid = HeatTransferCoefficientCorrelationFluid.Gnielinski;
        internal HeatTransferCoefficientCorrelationFluid HeatTransferCoefficientCorrelationFluidVapor = HeatTransferCoefficientCorrelationFluid.Gnielinski;
        internal PressureDropCorrelationFluid PressureDropCorrelationFluidTwoPhase = PressureDropCorrelationFluid.WuAndWu;
        internal PressureDropCorrelationFluid PressureDropCorrelationFluidLiquid = PressureDropCorrelationFluid.DarcyWeisbach;
        internal PressureDropCorrelationFluid PressureDropCorrelationFluidVapor = PressureDropCorrelationFluid.DarcyWeisbach;

        /// <summary>
        /// Decides whether a two-phase entering fluid takes the condensation or the evaporation
        /// correlations, in both the heat transfer and the pressure drop calculations.
        /// </summary>
        internal readonly bool IsCondensing;
        internal bool IsPhaseChange;

        internal readonly int SegmentNumber;
        internal readonly int PassNumber;

        private double thermalResistanceCorrection = 1; // thermal resistance correction
        internal double ThermalResistanceCorrection
        {
            get => thermalResistanceCorrection;
            set
            {
                // Any assigned value is clamped into 0.7–1.1; for example, 1.5 is stored as 1.1
                // and 0.5 as 0.7.
                double adjustedValue = Math.Max(0.7, Math.Min(1.1, value));
                thermalResistanceCorrection = adjustedValue;
            }
        }

        private double heatTransferCoefficientCorrectionAirSideDry = 1; // air-side dry heat transfer coefficient correction
        internal double HeatTransferCoefficientCorrectionAirSideDry
        {
            get => heatTransferCoefficientCorrectionAirSideDry;
            set
            {
                // Clamped into 0.10–3; for example, 5 is stored as 3 and 0 as 0.10. The wet,
                // liquid, vapor and fin-efficiency corrections below use the same range.
                double adjustedValue = Math.Max(0.10, Math.Min(3, value));
                heatTransferCoefficientCorrectionAirSideDry = adjustedValue;
            }
        }

        private double heatTransferCoefficientCorrectionAirSideWet = 1; // air-side wet heat transfer coefficient correction
        internal double HeatTransferCoefficientCorrectionAirSideWet
        {
            get => heatTransferCoefficientCorrectionAirSideWet;
            set
            {
                double adjustedValue = Math.Max(0.10, Math.Min(3, value));
                heatTransferCoefficientCorrectionAirSideWet = adjustedValue;
            }
        }

        private double heatTransferCoefficientCorrectionFluidTwoPhase = 1; // fluid two phase heat transfer coefficient correction
        internal double HeatTransferCoefficientCorrectionFluidTwoPhase
        {
            get => heatTransferCoefficientCorrectionFluidTwoPhase;
            set
            {
                // The two-phase coefficient correction allows a wider upper bound of 5; for
                // example, 4 passes through unchanged.
                double adjustedValue = Math.Max(0.10, Math.Min(5, value));
                heatTransferCoefficientCorrectionFluidTwoPhase = adjustedValue;
            }
        }

        private double heatTransferCoefficientCorrectionFluidLiquid = 1; // fluid liquid heat transfer coefficient correction
        internal double HeatTransferCoefficientCorrectionFluidLiquid
        {
            get => heatTransferCoefficientCorrectionFluidLiquid;
            set
            {
                double adjustedValue = Math.Max(0.10, Math.Min(3, value));
                heatTransferCoefficientCorrectionFluidLiquid = adjustedValue;
            }
        }

        private double heatTransferCoefficientCorrectionFluidVapor = 1; // fluid vapor heat transfer coefficient correction
        internal double HeatTransferCoefficientCorrectionFluidVapor
        {
            get => heatTransferCoefficientCorrectionFluidVapor;
            set
            {
                double adjustedValue = Math.Max(0.10, Math.Min(3, value));
                heatTransferCoefficientCorrectionFluidVapor = adjustedValue;
            }
        }

        private double finEfficiencyCorrectionDry = 1; // mixed air fin efficiency correction - dry
        internal double FinEfficiencyCorrectionDry
        {
            get => finEfficiencyCorrectionDry;
            set
            {
                double adjustedValue = Math.Max(0.10, Math.Min(3, value));
                finEfficiencyCorrectionDry = adjustedValue;
            }
        }

        private double finEfficiencyCorrectionWet = 1; // saturated air fin efficiency correction - wet
        internal double FinEfficiencyCorrectionWet
        {
            get => finEfficiencyCorrectionWet;
            set
            {
                double adjustedValue = Math.Max(0.10, Math.Min(3, value));
                finEfficiencyCorrectionWet = adjustedValue;
            }
        }

        private double capacityCorrection = 1; // capacity correction
        internal double CapacityCorrection
        {
            get => capacityCorrection;
            set
            {
                // Clamped into 0.75–2; for example, 0.5 is stored as 0.75.
                double adjustedValue = Math.Max(0.75, Math.Min(2, value));
                capacityCorrection = adjustedValue;
            }
        }

        private double fluidToAirSideHeatTransferEfficiency = 1; // heat exchanger efficiency [actual/theoretical] heat transfer
        internal double FluidToAirSideHeatTransferEfficiency
        {
            get => fluidToAirSideHeatTransferEfficiency;
            set
            {
                // Clamped into 0.8–1, so this factor can only leave a value unchanged or reduce
                // it.
                double adjustedValue = Math.Max(0.8, Math.Min(1, value));
                fluidToAirSideHeatTransferEfficiency = adjustedValue;
            }
        }

        /// <summary>
        /// The wetness and flow-direction flags can only be set by this class and by derived
        /// classes in the same assembly. CalculateNtuAndEffectiveness reads IsDry and
        /// IsCounterFlowFluid.
        /// </summary>
        internal bool IsDry { get; private protected set; }
        internal bool IsPartiallyWet { get; private protected set; }
        internal bool IsFullyWet { get; private protected set; }
        internal bool IsCounterFlowAir { get; private protected set; }
        internal bool IsCounterFlowFluid { get; private protected set; }

        #endregion

        #region Determined values

        internal FluidStreamPoint FluidEntering { get; private set; }
        /// <summary>
        /// These are re-read from FluidEntering on every access, so they always reflect the current
        /// entering fluid point.
        /// </summary>
        internal PropertyEngine FluidProperties => FluidEntering.Properties;
        internal PropertyEngineBubble BubbleProperties => FluidProperties.Bubble;
        internal PropertyEngineDew DewProperties => FluidProperties.Dew;
        internal AirStreamPoint AirRowEntering { get; private set; }
        internal AirStreamPoint AirEntering { get; private set; }
        /// <summary>
        /// The leaving points have private protected setters; this class never assigns them, so
        /// derived classes are expected to fill them in.
        /// </summary>
        internal AirStreamPoint AirLeaving { get; private protected set; }
        internal FluidStreamPoint FluidLeaving { get; private protected set; }

        /// <summary>
        /// NaN marks a value that has not been computed yet; ToString uses a NaN SensibleHeatRatio
        /// as that signal.
        /// </summary>
        internal double PressureDropFluid_ft { get; private set; } = double.NaN;
        internal double PressureDropFluid_psi { get; private set; } = double.NaN;
        internal double PressureDropHairPinFluid_ft { get; private set; } = double.NaN;
        internal double PressureDropHairPinFluid_psi { get; private set; } = double.NaN;

        internal double HeatTransferCoefficientFinDry_btuHOURFT2R { get; private set; } = double.NaN;
        internal double HeatTransferCoefficientFinWet_btuHOURFT2R { get; private set; } = double.NaN;
        internal double HeatTransferCoefficientFluid_btuHOURFT2R { get; private set; } = double.NaN;

        internal double ThermalResistanceFinDry_hourrBTU { get; private set; } = double.NaN;
        internal double ThermalResistanceFinWet_hourrBTU { get; private set; } = double.NaN;
        internal double ThermalResistanceTube_hourrBTU { get; private set; } = double.NaN;
        internal double ThermalResistanceFluid_hourrBTU { get; private set; } = double.NaN;
        internal double ThermalResisistanceTotalDry_hourrBTU { get; private set; } = double.NaN;
        internal double ThermalResisistanceTotalWet_hourrBTU { get; private set; } = double.NaN;
        /// <summary>
        /// These are reciprocals of the total resistances, so they are whole-segment conductances
        /// (UA, in Btu/h per °R), not per-area coefficients.
        /// </summary>
        internal double OverallHeatTransferCoefficientDry { get; private set; } = double.NaN;
        internal double OverallHeatTransferCoefficientWet { get; private set; } = double.NaN;

        internal double SensibleHeatRatio { get; private protected set; } = double.NaN;
        internal double NTU { get; private set; } = double.NaN;
        internal double Effectiveness { get; private set; } = double.NaN;
        internal double Cmin { get; private set; } = double.NaN;
        internal double Cmax { get; private set; } = double.NaN;
        internal double Cratio { get; private set; } = double.NaN;

        internal double EfficiencyFinDry { get; private set; } = double.NaN;
        internal double EfficiencySurfaceDry { get; private set; } = double.NaN;
        internal double EfficiencyFinWet { get; private set; } = double.NaN;
        internal double EfficiencySurfaceWet { get; private set; } = double.NaN;
        /// <summary>
        /// These are fin-efficiency M parameters, produced by CalculateM and consumed by
        /// CalculateFinAndSurfaceEfficiencies.
        /// </summary>
        internal double MDry { get; private set; } = double.NaN;
        internal double MWet { get; private set; } = double.NaN;

        internal double TemperatureLeavingAirDryBulb_F { get; private protected set; } = double.NaN;
        internal double TemperatureLeavingAirWetBulb_F { get; private protected set; } = double.NaN;
        internal double AirLeavingEnthalpy_btuLBM { get; private protected set; } = double.NaN;

        internal double CapacityTotal_btuHOUR { get; private protected set; } = double.NaN;
        internal double CapacitySensible_btuHOUR { get; private protected set; } = double.NaN;
        internal double CapacityLatent_btuHOUR { get; private protected set; } = double.NaN;
        internal double FluidLeavingEnthalpy_btuLBM { get; private protected set; } = double.NaN;
        internal double FluidLeavingPressure_psia { get; private protected set; } = double.NaN;

        /// <summary>
        /// A psychrometric engine in IP units, used by the instance conversion helpers. The static
        /// helpers take an engine as a parameter instead.
        /// </summary>
        protected readonly PsychroLib AirProperties_ENG = new PsychroLib(UnitSystem.IP);

        #endregion

        #region Constructors

        /// <summary>
        /// iPass and iSegment only label the segment, in the number fields and in ToString.
        /// </summary>
        protected FinAndTubeCoilSegment(FinAndTubeCoilProperties properties, AirStreamPoint airEnteringRow, FluidStreamPoint fluidEntering, bool isCondensing, double tubesHigh, double length_in, int iPass = 0, int iSegment = 0)
        {
            Properties = properties;
            Correlations = new FinAndTubeCorrelations(properties);

            AirRowEntering = airEnteringRow;
            FluidEntering = fluidEntering;
            IsCondensing = isCondensing;
            if (IsCondensing)
            {
                // Condensing segments replace the evaporation defaults with the condensation
                // choices. The selectors stay mutable after construction.
                HeatTransferCoefficientCorrelationFluidTwoPhase = HeatTransferCoefficientCorrelationFluid.ShahAndSinger1;
                PressureDropCorrelationFluidTwoPhase = PressureDropCorrelationFluid.ShahAndSinger2;
            }
            TubesHigh = tubesHigh;
            Length_in = length_in;
            Length_ft = length_in * ((double)(1) / (double)(12));
            PassNumber = iPass;
            SegmentNumber = iSegment;

            // Inner tube wall area is π·ID·length; for example, a length of 24 in and an ID of 0.3
            // in give about 22.6 in².
            TubeInnerSurfaceAreaTotal_in2 = Length_in * Properties.TubeID_in * Math.PI;
            TubeInnerSurfaceAreaTotal_ft2 = TubeInnerSurfaceAreaTotal_in2 * PerformanceHelper.Ft2_per_In2;

            // Fin count is length times fins per inch; for example, 24 in × 12 fpi gives 288 fins.
            // The total air-side area is that count times the per-fin area of the fin-tube
            // interface.
            FinQuantity = Length_in * Properties.FinDensity_fpi;
            SurfaceAreaHeatTransferTotal_in2 = FinQuantity * Properties.FinTubeInterface.SurfaceAreaTotal_in2;
            SurfaceAreaHeatTransferTotal_ft2 = SurfaceAreaHeatTransferTotal_in2 * PerformanceHelper.Ft2_per_In2;

            // The segment's share of the coil is one tube row height times its fraction of the
            // face width. For example, 10 tubes high with a 24 in segment on a 48 in face gives
            // 0.1 × 0.5 = 0.05.
            double minimumFreeFlowAreaFactor = 1 / TubesHigh;
            double lengthFactor = length_in / Properties.FaceWidth_in;
            double segmentingFactor = minimumFreeFlowAreaFactor * lengthFactor;
            MinimumFreeFlowArea_in2 = Properties.MinimumFreeFlowArea_in2 * segmentingFactor;
            MinimumFreeFlowArea_ft2 = Properties.MinimumFreeFlowArea_ft2 * segmentingFactor;

            // Segment air takes the row's dry bulb and altitude with the scaled airflow. Relative
            // humidity is clamped into 0–100 before the point is built, so out-of-range row values
            // cannot reach the psychrometric calculations.
            AirEntering = new AirStreamPoint(AirStreamPointFlowInput.Airflow_ACFM, AirRowEntering.Airflow_ACFM * segmentingFactor, PsychrometricInputs.DryBulb_FAndRelativeHumidity_percent, AirRowEntering.DryBulb_F, Math.Max(0, Math.Min(100, AirRowEntering.RelativeHumidity_percent)), AirRowEntering.Altitude_ft);
            AirEnteringVelocity_ftMIN = AirRowEntering.Airflow_ACFM / Properties.MinimumFreeFlowArea_ft2;
            AirEnteringVelocity_ftSEC = AirEnteringVelocity_ftMIN / 60;
            AirEnteringCapacity_btuHOUR = AirEntering.SpecificHeat_btuLBMR * AirEntering.MassFlow_lbmHOUR;

            // Velocity is based on a single tube's inner cross-section, so FluidEntering's flow is
            // treated as the flow in one circuit.
            FluidEnteringVelocity_ftSEC = FluidEntering.CalculateVelocity_ftSEC(Properties.TubeInnerCrossSectionArea_ft2);
        }

        #endregion

        #region Methods

        #region Performance

        /// <summary>
        /// The four flow-arrangement entry points differ only in the two flags they set before
        /// calling CalculatePerformance. Of the two flags, CalculateNtuAndEffectiveness here reads
        /// only IsCounterFlowFluid.
        /// </summary>
        internal void CalculateCounterFlow_Air()
        {
            IsCounterFlowFluid = false;
            IsCounterFlowAir = true;

            CalculatePerformance();
        }

        internal void CalculateCounterFlow_Fluid()
        {
            IsCounterFlowFluid = true;
            IsCounterFlowAir = false;

            CalculatePerformance();
        }

        internal void CalculateCounterFlow_AirAndFluid()
        {
            IsCounterFlowFluid = true;
            IsCounterFlowAir = true;

            CalculatePerformance();
        }

        internal void CalculateParallelFlow()
        {
            IsCounterFlowFluid = false;
            IsCounterFlowAir = false;

            CalculatePerformance();
        }

        internal abstract void CalculatePerformance();

        /// <summary>
        /// Finned-surface resistance is 1/(η·h·A). A zero efficiency, coefficient or area yields
        /// positive infinity rather than an exception.
        /// </summary>
        internal static double CalculateThermalResistanceFin_hourrBTU(double finEfficiency, double heatTransferCoefficient_btuHOURFT2R, double areaTotal_ft2)
        {
            return 1 / (finEfficiency * heatTransferCoefficient_btuHOURFT2R * areaTotal_ft2);
        }

        /// <summary>
        /// Radial conduction resistance of a cylindrical wall, ln(OD/ID)/(2πkL). OD and ID must
        /// share the same unit, and ID must be greater than zero.
        /// </summary>
        internal static double CalculateThermalResistanceTube_hourrBTU(double tubeOD_ft, double tubeID_ft, double k_btuHOURFTR, double length_ft)
        {
            return Math.Log(tubeOD_ft / tubeID_ft) / (2 * Math.PI * k_btuHOURFTR * length_ft);
        }

        internal static double CalculateThermalResistanceFluid_hourrBTU(double heatTransferCoefficient_btuHOURFT2R, double areaSurface_ft2)
        {
            return 1 / (heatTransferCoefficient_btuHOURFT2R * areaSurface_ft2);
        }

        internal void CalculateM()
        {
            // The Btu-based coefficient is converted to W/m²K before being passed to the
            // correlation. The local names keep the Btu suffix but hold SI values.
            double hairDry_btuHOURFT2R = UnitConversions.ConvertUnits(HeatTransferCoefficientFinDry_btuHOURFT2R, Units.HeatTransferCoefficient_btuHOURFT2R, Units.HeatTransferCoefficient_wM2K, UnitType.HeatTransferCoefficient);
            MDry = Correlations.CalculateFinEfficiencyMParameter_EdtWang(hairDry_btuHOURFT2R);

            double hairWet_btuHOURFT2R = UnitConversions.ConvertUnits(HeatTransferCoefficientFinWet_btuHOURFT2R, Units.HeatTransferCoefficient_btuHOURFT2R, Units.HeatTransferCoefficient_wM2K, UnitType.HeatTransferCoefficient);
            // The wet M parameter also takes the Cwet factor, so wet and dry M differ even when
            // the two air-side coefficients are equal.
            double cWet = CalculateCwet();
            MWet = Correlations.CalculateFinEfficiencyMParameter_EdtWang(hairWet_btuHOURFT2R, cWet);
        }

        internal void CalculateFinAndSurfaceEfficiencies()
        {
            // The surface efficiency is computed from the uncorrected fin efficiency. Both values
            // are then multiplied by the correction and capped at 1; for example, a correction of
            // 1.3 on 0.85 gives 1.105, which is stored as 1.
            EfficiencyFinDry = Correlations.CalculateFinEfficiencyDry_HongWebb(MDry);
            EfficiencySurfaceDry = CalculateFinSurfaceEfficiency(EfficiencyFinDry, Properties.FinTubeInterface.SurfaceAreaFin_ft2, Properties.FinTubeInterface.SurfaceAreaFinCollar_ft2);
            EfficiencyFinDry = Math.Min(1, EfficiencyFinDry * FinEfficiencyCorrectionDry);
            EfficiencySurfaceDry = Math.Min(1, EfficiencySurfaceDry * FinEfficiencyCorrectionDry);

            // The wet efficiencies use the same efficiency function as the dry ones. They differ
            // only through MWet and the wet correction.
            EfficiencyFinWet = Correlations.CalculateFinEfficiencyDry_HongWebb(MWet);
            EfficiencySurfaceWet = CalculateFinSurfaceEfficiency(EfficiencyFinWet, Properties.FinTubeInterface.SurfaceAreaFin_ft2, Properties.FinTubeInterface.SurfaceAreaFinCollar_ft2);
            EfficiencyFinWet = Math.Min(1, EfficiencyFinWet * FinEfficiencyCorrectionWet);
            EfficiencySurfaceWet = Math.Min(1, EfficiencySurfaceWet * FinEfficiencyCorrectionWet);
        }

        internal void CalculateThermalResistances()
        {
            // The fin-side resistances use the surface (not the fin) efficiency over the total
            // fin-side area. The fluid resistance uses the inner tube area. Totals are series sums
            // of fin, tube and fluid resistances.
            ThermalResistanceFinDry_hourrBTU = CalculateThermalResistanceFin_hourrBTU(EfficiencySurfaceDry, HeatTransferCoefficientFinDry_btuHOURFT2R, SurfaceAreaHeatTransferTotal_ft2);
            ThermalResistanceFinWet_hourrBTU = CalculateThermalResistanceFin_hourrBTU(EfficiencySurfaceWet, HeatTransferCoefficientFinWet_btuHOURFT2R, SurfaceAreaHeatTransferTotal_ft2);
            ThermalResistanceTube_hourrBTU = CalculateThermalResistanceTube_hourrBTU(Properties.TubeOD_ft, Properties.TubeID_ft, Properties.TubeThermalConductivity_btuHOURFTR, Length_ft);
            ThermalResistanceFluid_hourrBTU = CalculateThermalResistanceFluid_hourrBTU(HeatTransferCoefficientFluid_btuHOURFT2R, TubeInnerSurfaceAreaTotal_ft2);

            ThermalResisistanceTotalDry_hourrBTU = ThermalResistanceFinDry_hourrBTU + ThermalResistanceTube_hourrBTU + ThermalResistanceFluid_hourrBTU;
            ThermalResisistanceTotalWet_hourrBTU = ThermalResistanceFinWet_hourrBTU + ThermalResistanceTube_hourrBTU + ThermalResistanceFluid_hourrBTU;

            // The setter already keeps the correction within 0.7–1.1, so this guard always passes.
            // A correction of 1.1 raises each total resistance by 10%.
            if (!double.IsNaN(ThermalResistanceCorrection) && ThermalResistanceCorrection > 0)
            {
                ThermalResisistanceTotalDry_hourrBTU *= ThermalResistanceCorrection;
            }
            if (!double.IsNaN(ThermalResistanceCorrection) && ThermalResistanceCorrection > 0)
            {
                ThermalResisistanceTotalWet_hourrBTU *= ThermalResistanceCorrection;
            }
        }

        internal void CalculateOverallHeatTransferCoefficients()
        {
            // These require CalculateThermalResistances to have run; otherwise they invert NaN and
            // stay NaN.
            OverallHeatTransferCoefficientDry = 1 / ThermalResisistanceTotalDry_hourrBTU;
            OverallHeatTransferCoefficientWet = 1 / ThermalResisistanceTotalWet_hourrBTU;
        }

        #endregion

        #region Heat transfer and coefficients

        /// <summary>
        /// Each call recomputes the base coefficients before multiplying them, so repeated calls do
        /// not compound the corrections.
        /// </summary>
        internal void CalculateHeatTransferCoefficients()
        {
            CalculateHeatTransferCoefficientsFin();
            CalculateHeatTransferCoefficientFluid();

            HeatTransferCoefficientFinDry_btuHOURFT2R *= HeatTransferCoefficientCorrectionAirSideDry;
            HeatTransferCoefficientFinWet_btuHOURFT2R *= HeatTransferCoefficientCorrectionAirSideWet;
            // The fluid correction is chosen by the entering state only, matching the branch the
            // coefficient itself was computed in.
            if (FluidEntering.IsTwoPhase)
            {
                HeatTransferCoefficientFluid_btuHOURFT2R *= HeatTransferCoefficientCorrectionFluidTwoPhase;
            }
            else if (FluidEntering.State == FluidState.Liquid || FluidEntering.State == FluidState.ColdLiquid)
            {
                HeatTransferCoefficientFluid_btuHOURFT2R *= HeatTransferCoefficientCorrectionFluidLiquid;
            }
            else
            {
                HeatTransferCoefficientFluid_btuHOURFT2R *= HeatTransferCoefficientCorrectionFluidVapor;
            }
        }

        #endregion

        #region Pressure drop

        internal void CalculatePressureDropFluid()
        {
            // The drop is evaluated once at the entering state and velocity over the whole segment
            // length.
            PressureDropFluidInput input = new PressureDropFluidInput(FluidEntering, FluidEnteringVelocity_ftSEC, Length_ft);
            double pressureDrop_psi;
            bool isTwoPhase = false;

            if (FluidEntering.IsTwoPhase && IsCondensing)
            {
                switch (PressureDropCorrelationFluidTwoPhase)
                {
                    case PressureDropCorrelationFluid.ShahAndSinger2:
                        // Under the condensing branch, the ShahAndSinger2 selector maps to the
                        // Olivier–Liebenberg–Thome–Meyer method and FrictionalMultiplier maps to
                        // the Han–Lee method.
                        pressureDrop_psi = Correlations.CalculatePressureDropTwoPhaseCondensation_OlivierLiebenbergThomeMeyer(input).PressureDrop_psi;
                        isTwoPhase = true;
                        break;
                    case PressureDropCorrelationFluid.FrictionalMultiplier:
                        pressureDrop_psi = Correlations.CalculatePressureDropTwoPhaseCondensation_HanLee(input).PressureDrop_psi;
                        isTwoPhase = true;
                        break;
                    default: throw new NotImplementedException($"Received unknown/invalid PdCorrelationFluid ({PressureDropCorrelationFluidTwoPhase}).");
                }
            }
            else if (FluidEntering.IsTwoPhase)
            {
                if (PressureDropCorrelationFluidTwoPhase == PressureDropCorrelationFluid.WuAndWu)
                {
                    pressureDrop_psi = Correlations.CalculatePressureDropTwoPhaseEvaporation_WuWuSundenLi(input).PressureDrop_psi;
                    isTwoPhase = true;
                }
                else
                {
                    throw new NotImplementedException($"Received unknown/invalid PdCorrelationFluid ({PressureDropCorrelationFluidTwoPhase}).");
                }
            }
            else if (FluidEntering.State == FluidState.Liquid || FluidEntering.State == FluidState.ColdLiquid)
            {
                if (PressureDropCorrelationFluidLiquid == PressureDropCorrelationFluid.DarcyWeisbach)
                {
                    pressureDrop_psi = Correlations.CalculatePressureDropSinglePhase_DarcyWeisbach(input).PressureDrop_psi;
                    // Single-phase Darcy–Weisbach results are multiplied by 1.35; the vapor branch
                    // below does the same.
                    pressureDrop_psi *= 1.35; // adjustment factor
                }
                else
                {
                    throw new NotImplementedException($"Received unknown/invalid PdCorrelationFluid ({PressureDropCorrelationFluidLiquid}).");
                }
            }
            else
            {
                if (PressureDropCorrelationFluidVapor == PressureDropCorrelationFluid.DarcyWeisbach)
                {
                    pressureDrop_psi = Correlations.CalculatePressureDropSinglePhase_DarcyWeisbach(input).PressureDrop_psi;
                    pressureDrop_psi *= 1.35; // adjustment factor
                }
                else
                {
                    throw new NotImplementedException($"Received unknown/invalid PdCorrelationFluid ({PressureDropCorrelationFluidVapor}).");
                }
            }

            // The microfin multiplier applies only to single-phase drops. For example, 0.05 psi ×
            // 1.35 = 0.0675, and × 1.3 = 0.08775 psi.
            if (Properties.IsMicrofinTubing && !isTwoPhase)
            {
                pressureDrop_psi *= 1.3; // adjustment factor for microfin tubing
            }

            // The stored drop is held between 0 and 0.10 psi: any raw drop above 0.10 psi is stored
            // as 0.10 psi and a negative drop as 0. Values from 0 to 0.10 psi pass through
            // unchanged.
            if (pressureDrop_psi > 0.10)
                PressureDropFluid_psi = Math.Min(0.10, pressureDrop_psi);
            else if (pressureDrop_psi < 0)
                PressureDropFluid_psi = 0;
            else
                PressureDropFluid_psi = pressureDrop_psi;

            // The head form is converted from the clamped psi value, so it carries the same 0.10
            // psi ceiling.
            PressureDropFluid_ft = Convert_PSItoFT(PressureDropFluid_psi);

            // The hairpin drop depends only on velocity. It is neither clamped nor added to
            // PressureDropFluid; it is kept separately.
            PressureDropHairPinFluid_ft = FinAndTubeCorrelations.CalculatePressureDropHairPinFluid_ft(FluidEnteringVelocity_ftSEC);
            PressureDropHairPinFluid_psi = Convert_FTtoPSI(PressureDropHairPinFluid_ft);
        }

        private static double Convert_FTtoPSI(double pressure_ft)
        {
            return UnitConversions.ConvertUnits(pressure_ft, Units.Pressure_ft, Units.Pressure_lbfIN2, UnitType.Pressure);
        }

        private static double Convert_PSItoFT(double pressure_psi)
        {
            return UnitConversions.ConvertUnits(pressure_psi, Units.Pressure_lbfIN2, Units.Pressure_ft, UnitType.Pressure);
        }

        #endregion

        #region Fin, surface, and overall efficiencies/effectivenesses and heat transfer

        /// <summary>
        /// Area-weighted efficiency in which the collar (base) area counts as fully effective. For
        /// example, a fin area of 0.9, a collar area of 0.1 and a fin efficiency of 0.8 give (0.72
        /// + 0.1) / 1.0 = 0.82.
        /// </summary>
        internal static double CalculateFinSurfaceEfficiency(double finEfficiency, double areaFin_ft2, double areaFinBase_ft2)
        {
            return ((areaFin_ft2 * finEfficiency) + areaFinBase_ft2) / (areaFin_ft2 + areaFinBase_ft2);
        }

        #endregion

        #region Heat transfer coefficient calculations

        internal void CalculateHeatTransferCoefficientsFin()
        {
            // The air-side input uses the segment's entering air and the velocity computed in the
            // constructor.
            HeatTransferCoefficientAirSideInput input = new HeatTransferCoefficientAirSideInput(AirEntering, AirEnteringVelocity_ftSEC);
            double hair_btuHOURFT2R;

            switch (HeatTransferCoefficientCorrelationFin)
            {
                case HeatTransferCoefficientCorrelationFin.RamadhyaniShah:
                    hair_btuHOURFT2R = Correlations.CalculateHeatTransferCoefficientWavyFin_MirthRamadhyani(input, false).HeatTransferCoefficient_btuHOURFT2R;
                    break;

                case HeatTransferCoefficientCorrelationFin.Webb:
                    hair_btuHOURFT2R = Correlations.CalculateHeatTransferCoefficientWavyFin_Webb(input).HeatTransferCoefficient_btuHOURFT2R;
                    break;

                case HeatTransferCoefficientCorrelationFin.WangHwangLin:
                    hair_btuHOURFT2R = Correlations.CalculateHeatTransferCoefficientWavyFin_WangHwangLin(input, false).HeatTransferCoefficient_btuHOURFT2R;
                    break;

                default:
                    throw new NotImplementedException($"Received unknown/invalid HtcCorrelationFin ({HeatTransferCoefficientCorrelationFin}).");
            }

            // Infinite, NaN or negative coefficients stop the calculation here, before they can
            // reach the resistances.
            if (double.IsInfinity(hair_btuHOURFT2R) || double.IsNaN(hair_btuHOURFT2R) || hair_btuHOURFT2R < 0)
            {
                throw new Domain.Exceptions.UnexpectedSituation($"Encountered invalid air-side heat transfer coefficient {hair_btuHOURFT2R}");
            }

            // Dry and wet start equal; they diverge only through their separate corrections and
            // through Cwet in CalculateM.
            HeatTransferCoefficientFinDry_btuHOURFT2R = hair_btuHOURFT2R;
            HeatTransferCoefficientFinWet_btuHOURFT2R = hair_btuHOURFT2R;
        }

        internal void CalculateHeatTransferCoefficientFluid()
        {
            // Local helper for one-dimensional conduction flux through the wall: k·ΔT divided by
            // the thickness.
            double CalculateHeatFlux(double dT_F, double dr_ft, double k_btuHOURFTR)
            {
                return (k_btuHOURFTR * dT_F) / dr_ft;
            }

            HeatTransferCoefficientFluidInput input = new HeatTransferCoefficientFluidInput(FluidEntering, FluidEnteringVelocity_ftSEC, Length_ft);
            double heatTransferCoefficient_btuHOURFT2R;

            string phase;
            bool isTwoPhase = false;
            if (FluidEntering.IsTwoPhase && IsCondensing)
            {
                phase = "condensation";
                switch (HeatTransferCoefficientCorrelationFluidTwoPhase)
                {
                    case HeatTransferCoefficientCorrelationFluid.ShahAndSinger2:
                        heatTransferCoefficient_btuHOURFT2R = Correlations.CalculateHeatTransferCoefficientTwoPhaseCondensation_LambrechtsLiebenbergBerglesMeyer(input).HeatTransferCoefficient_btuHOURFT2R;
                        isTwoPhase = true;
                        break;

                    // In this branch isTwoPhase stays false, so the microfin multiplier further
                    // down also applies to the Shah result when the tubing is microfin.
                    case HeatTransferCoefficientCorrelationFluid.ShahAndSinger1:
                        heatTransferCoefficient_btuHOURFT2R = Correlations.CalculateHeatTransferCoefficientTwoPhaseCondensation_Shah(input).HeatTransferCoefficient_btuHOURFT2R;
                        break;

                    default:
                        throw new NotImplementedException($"Received unknown/invalid HtcCorrelationFluid ({HeatTransferCoefficientCorrelationFluidTwoPhase}).");
                }
                // Two-phase coefficients are floored at 200 Btu/h·ft²·°R; for example, a
                // correlation result of 150 is replaced by 200.
                heatTransferCoefficient_btuHOURFT2R = Math.Max(200, heatTransferCoefficient_btuHOURFT2R);
            }
            else if (FluidEntering.IsTwoPhase)
            {
                phase = "evaporation";
                double tubeWallTickness_ft = Properties.TubeWallThickness_ft;
                double tubeK_btuHOURFTR = Properties.TubeThermalConductivity_btuHOURFTR;

                if (HeatTransferCoefficientCorrelationFluidTwoPhase == HeatTransferCoefficientCorrelationFluid.RollmannSpindler)
                {
                    // The heat flux passed to the evaporation correlation comes from a fixed 0.25
                    // °F difference across the tube wall, so it depends only on wall thickness and
                    // conductivity.
                    double heatFlux_btuHOURFT2 = CalculateHeatFlux(0.25, tubeWallTickness_ft, tubeK_btuHOURFTR);
                    heatTransferCoefficient_btuHOURFT2R = Correlations.CalculateHeatTransferCoefficientTwoPhaseEvaporation_RollmannSpindler(input, heatFlux_btuHOURFT2).HeatTransferCoefficient_btuHOURFT2R;
                    isTwoPhase = true;
                }
                else
                {
                    throw new NotImplementedException($"Received unknown/invalid HtcCorrelationFluid ({HeatTransferCoefficientCorrelationFluidTwoPhase}).");
                }
                heatTransferCoefficient_btuHOURFT2R = Math.Max(200, heatTransferCoefficient_btuHOURFT2R);
            }
            else if (FluidEntering.State == FluidState.Liquid || FluidEntering.State == FluidState.ColdLiquid)
            {
                phase = "single-phase liquid";
                if (HeatTransferCoefficientCorrelationFluidLiquid == HeatTransferCoefficientCorrelationFluid.Gnielinski)
                {
                    heatTransferCoefficient_btuHOURFT2R = Correlations.CalculateHeatTransferCoefficientSinglePhase_Gnielinski(input).HeatTransferCoefficient_btuHOURFT2R;
                }
                else
                {
                    throw new NotImplementedException($"Received unknown/invalid HtcCorrelationFluid ({HeatTransferCoefficientCorrelationFluidLiquid}).");
                }
            }
            else
            {
                phase = "single-phase vapor";
                if (HeatTransferCoefficientCorrelationFluidVapor == HeatTransferCoefficientCorrelationFluid.Gnielinski)
                {
                    heatTransferCoefficient_btuHOURFT2R = Correlations.CalculateHeatTransferCoefficientSinglePhase_Gnielinski(input).HeatTransferCoefficient_btuHOURFT2R;
                }
                else
                {
                    throw new NotImplementedException($"Received unknown/invalid HtcCorrelationFluid ({HeatTransferCoefficientCorrelationFluidVapor}).");
                }
            }

            // Validation runs before the microfin multiplier, so a valid coefficient stays finite
            // and non-negative after scaling.
            if (double.IsInfinity(heatTransferCoefficient_btuHOURFT2R) || double.IsNaN(heatTransferCoefficient_btuHOURFT2R) || heatTransferCoefficient_btuHOURFT2R < 0)
            {
                throw new Domain.Exceptions.UnexpectedSituation($"Encountered invalid {phase} heat transfer coefficient {heatTransferCoefficient_btuHOURFT2R}");
            }

            // Microfin scaling applies where isTwoPhase is false: ×1.65 for condensing segments,
            // ×2.00 otherwise.
            if (!isTwoPhase && Properties.IsMicrofinTubing)
            {
                // adjustment factor for microfin tubing
                if (IsCondensing)
                {
                    heatTransferCoefficient_btuHOURFT2R *= 1.65;
                }
                else
                {
                    heatTransferCoefficient_btuHOURFT2R *= 2.00;
                }
            }

            HeatTransferCoefficientFluid_btuHOURFT2R = heatTransferCoefficient_btuHOURFT2R;
        }

        /// <summary>
        /// Returns the enthalpy-versus-temperature slope between the entering air and saturated air
        /// at the entering dry bulb, divided by the air cp, for use in the wet M parameter.
        /// </summary>
        internal double CalculateCwet()
        {
            // Passing the dry bulb as both dry and wet bulb yields the saturation humidity ratio
            // at that temperature.
            double humidityRatioAtWetBulb_lbmLBM = AirProperties_ENG.GetHumRatioFromTWetBulb(AirEntering.DryBulb_F, AirEntering.DryBulb_F, AirEntering.AtmosphericPressure_psia);
            double enthalpyAtWetBulb_btuLBM = AirProperties_ENG.GetMoistAirEnthalpy(AirEntering.DryBulb_F, humidityRatioAtWetBulb_lbmLBM);

            double slope;
            double deltaTemperature_F;
            // When dry and wet bulb nearly coincide, the two points collapse and the slope would
            // be 0/0. A central difference of ±0.01 °F along the saturation curve is used instead,
            // giving ΔT = −0.02.
            if (Mathematics.IsClose(AirEntering.DryBulb_F, AirEntering.WetBulb_F, 1.0E-9, 0.001))
            {
                double adiabaticTemperatureHigh_F = AirEntering.DryBulb_F + 0.01;
                double adiabaticTemperatureLow_F = AirEntering.DryBulb_F - 0.01;
                double humidityRatioHigh_lbmLBM = AirProperties_ENG.GetHumRatioFromTWetBulb(adiabaticTemperatureHigh_F, adiabaticTemperatureHigh_F, AirEntering.AtmosphericPressure_psia);
                double humidityRatioLow_lbmLBM = AirProperties_ENG.GetHumRatioFromTWetBulb(adiabaticTemperatureLow_F, adiabaticTemperatureLow_F, AirEntering.AtmosphericPressure_psia);
                double enthalpyHigh_btuLBM = AirProperties_ENG.GetMoistAirEnthalpy(adiabaticTemperatureHigh_F, humidityRatioHigh_lbmLBM);

                slope = AirProperties_ENG.GetMoistAirEnthalpy(adiabaticTemperatureLow_F, humidityRatioLow_lbmLBM) - enthalpyHigh_btuLBM;
                deltaTemperature_F = adiabaticTemperatureLow_F - adiabaticTemperatureHigh_F;
            }
            else
            {
                slope = AirEntering.Enthalpy_btuLBM - enthalpyAtWetBulb_btuLBM;
                deltaTemperature_F = AirEntering.WetBulb_F - AirEntering.DryBulb_F;
            }

            // Both branches take the difference in the same order (lower-temperature point minus
            // higher), so the quotient has one consistent sign convention.
            double C = slope / deltaTemperature_F / AirEntering.SpecificHeat_btuLBMR;

            return C;
        }

        /// <summary>
        /// Requires CapacityTotal_btuHOUR and ThermalResistanceFinDry_hourrBTU to be set first.
        /// Both are read here, and CapacityTotal is assigned only by derived classes.
        /// </summary>
        internal void CalculateSensibleHeatRatioAndLeavingCondition()
        {
            double cp_air_btuLBMR = AirEntering.SpecificHeat_btuLBMR;
            double air_mdot_lbmHR = AirEntering.MassFlow_lbmHOUR;
            double h1 = AirEntering.Enthalpy_btuLBM;
            double t1 = AirEntering.DryBulb_F;

            // x acts as an air-side-only NTU: the fin-side conductance divided by the air capacity
            // rate.
            double x = 1 / (cp_air_btuLBMR * air_mdot_lbmHR * ThermalResistanceFinDry_hourrBTU);

            // Leaving enthalpy comes straight from capacity; for example, 12000 Btu/h at 4500
            // lbm/h lowers the enthalpy by about 2.67 Btu/lbm.
            double h3 = h1 - CapacityTotal_btuHOUR / air_mdot_lbmHR;
            double e = Math.Exp(-x);

            // h2 is the effective surface enthalpy that, approached exponentially, gives h3; t2 is
            // the saturated temperature at that enthalpy (relative humidity 1).
            double h2 = h1 - ((h1 - h3) / (1 - e));
            double t2 = CalculateDryBulbFromEnthalpyRelativeHumidity_F(h2, 1, AirEntering.AtmosphericPressure_psia);

            // The leaving dry bulb approaches t2 by the same exponential factor; for example, e =
            // 0.5, t1 = 80 and t2 = 50 give t3 = 65.
            double t3 = t2 + ((t1 - t2) * e);
            double wb3 = CalculateWetBulbFromDryBulbEnthalpy_F(t3, h3, AirEntering.AtmosphericPressure_psia);

            TemperatureLeavingAirDryBulb_F = t3;
            // The wet bulb is capped at the dry bulb so that the stored leaving state stays
            // physically ordered.
            TemperatureLeavingAirWetBulb_F = Math.Min(t3, wb3);
            AirLeavingEnthalpy_btuLBM = h3;
            SensibleHeatRatio = cp_air_btuLBMR * (t1 - t3) / (h1 - h3);

            // An out-of-range ratio is replaced by one derived from the saturation line between
            // the entering and leaving enthalpies: the wet-bulb difference over the grains
            // difference, subtracted from 1.
            if (SensibleHeatRatio < 0 || SensibleHeatRatio > 1)
            {
                var aState = new PsychrometricPoint(PsychrometricInputs.Enthalpy_btuLBMAndRelativeHumidity_percent, h1, 100, AirEntering.Altitude_ft);
                var bState = new PsychrometricPoint(PsychrometricInputs.Enthalpy_btuLBMAndRelativeHumidity_percent, h3, 100, AirEntering.Altitude_ft);

                double waT = aState.WetBulb_F;
                double wbT = bState.WetBulb_F;
                double waW = aState.Grains_grainsLBM;
                double wbW = bState.Grains_grainsLBM;

                double dT = waT - wbT;
                double dW = waW - wbW;
                double slopeEnaW100 = dT / dW;

                SensibleHeatRatio = 1 - slopeEnaW100;
            }
        }

        internal void CalculateNtuAndEffectiveness()
        {
            // IsDry picks the dry or wet total resistance, so it must be set before this runs.
            double hTotalCoilOverall_btuHOURR = 1 / (IsDry ? ThermalResisistanceTotalDry_hourrBTU : ThermalResisistanceTotalWet_hourrBTU);
            double airCapacity_btuHOURR = AirEntering.SpecificHeat_btuLBMR * AirEntering.MassFlow_lbmHOUR;
            double fluidCapacity_btuHOURR = FluidEntering.SpecificHeat_btuLBMR * FluidEntering.FlowRateMass_lbmHOUR;
            Cmin = Math.Min(airCapacity_btuHOURR, fluidCapacity_btuHOURR);
            Cmax = Math.Max(airCapacity_btuHOURR, fluidCapacity_btuHOURR);
            Cratio = Cmin / Cmax;
            // NTU is the segment conductance over the smaller capacity rate.
            NTU = hTotalCoilOverall_btuHOURR / Cmin;

            if (FluidEntering.IsTwoPhase)
            {
                // Two-phase fluid uses the Cratio-free form; for example, NTU = 1 gives 1 − e⁻¹ ≈
                // 0.632.
                Effectiveness = 1 - Math.Exp(-NTU);
            }
            else if (IsCounterFlowFluid)
            {
                // Counter-flow form; for example, NTU = 1 and Cratio = 0.5 give an exponent of
                // −0.5, a numerator of 0.3935 and a denominator of 0.6967, so effectiveness ≈
                // 0.565. A Cratio of exactly 1 gives 0/0.
                double exponent = -NTU * (1 - Cratio);
                double numerator = 1 - Math.Exp(exponent);
                double denominator = 1 - (Cratio * Math.Exp(exponent));
                Effectiveness = numerator / denominator;
            }
            else
            {
                // Parallel-flow form; for example, NTU = 1 and Cratio = 0.5 give (1 − e⁻¹·⁵) / 1.5
                // ≈ 0.518.
                double exponent = -NTU * (1 + Cratio);
                Effectiveness = (1 - Math.Exp(exponent)) / (1 + Cratio);
            }
        }

        #endregion

        #region Conversions

        internal static double CalculateDewPointFromDryBulbEnthalpy_F(PsychroLib psychrometricEngineENG, double db_F, double enthalpy_btuLBM, double pressure_psia)
        {
            // Recovers the humidity ratio from enthalpy and dry bulb, then converts it to a dew
            // point at the given pressure.
            double w_lbmLBM = psychrometricEngineENG.GetHumRatioFromEnthalpyAndTDryBulb(enthalpy_btuLBM, db_F);
            double dp_F = psychrometricEngineENG.GetTDewPointFromHumRatio(db_F, w_lbmLBM, pressure_psia);
            return dp_F;
        }

        internal static double CalculateDewPointFromDryBulbRelativeHumidity_F(PsychroLib psychrometricEngineENG, double db_F, double rh_fraction)
        {
            double dp_F = psychrometricEngineENG.GetTDewPointFromRelHum(db_F, rh_fraction);
            return dp_F;
        }

        internal double CalculateDryBulbFromEnthalpyHumidityRatio_F(double enthalpy_btuLBM, double w_lbmLBM)
        {
            double db_F = AirProperties_ENG.GetTDryBulbFromEnthalpyAndHumRatio(enthalpy_btuLBM, w_lbmLBM);
            return db_F;
        }

        internal double CalculateDryBulbFromEnthalpyRelativeHumidity_F(double enthalpy_btuLBM, double rh_fraction, double pressure_psia)
        {
            double db_F = CalculateDryBulbFromEnthalpyRelativeHumidity_F(AirProperties_ENG, enthalpy_btuLBM, rh_fraction, pressure_psia);
            return db_F;
        }

        internal static double CalculateDryBulbFromEnthalpyRelativeHumidity_F(PsychroLib psychrometricEngineENG, double enthalpy_btuLBM, double rh_fraction, double pressure_psia)
        {
            // Solves enthalpy(T, rh) = target: a coarse scan first brackets the answer, then
            // secant steps refine it from the collected points.
            SolverManager solver = new SolverManager(16);

            const double startTemperature_F = -20;
            const double endTemperature_F = 120;
            const double steps = 14;

            // The scan covers −20 to 120 °F in 10 °F steps (15 points). It returns on a near match
            // and stops at the first point above the target once at least two points exist.
            double stepSize = (endTemperature_F - startTemperature_F) / steps;
            for (int i = 0; i < steps + 1; i++)
            {
                double db_F = startTemperature_F + (stepSize * i);
                double w_lbmLBM = psychrometricEngineENG.GetHumRatioFromRelHum(db_F, rh_fraction, pressure_psia);
                double enthalpy2_btuLBM = psychrometricEngineENG.GetMoistAirEnthalpy(db_F, w_lbmLBM);
                solver.AddDataPoint(db_F, enthalpy2_btuLBM);
                if (Mathematics.IsClose(enthalpy2_btuLBM, enthalpy_btuLBM, 1.0E-9, 0.001))
                {
                    return db_F;
                }
                if (enthalpy2_btuLBM > enthalpy_btuLBM && solver.DataPoints.Count > 1)
                {
                    break;
                }
            }
            // Up to 1000 secant iterations, each adding its point to the solver; if none comes
            // within tolerance, the method throws.
            for (int j = 0; j < 1000; j++)
            {
                double nextTemperatureGuess = solver.GetNextGuess(SolverMethod.Secant, enthalpy_btuLBM);
                double nextHumidityRatioGuess_lbmLBM = psychrometricEngineENG.GetHumRatioFromRelHum(nextTemperatureGuess, rh_fraction, pressure_psia);
                double nextEnthalpyGuess_btuLBM = psychrometricEngineENG.GetMoistAirEnthalpy(nextTemperatureGuess, nextHumidityRatioGuess_lbmLBM);
                if (Mathematics.IsClose(nextEnthalpyGuess_btuLBM, enthalpy_btuLBM, 1.0E-9, 0.001))
                {
                    return nextTemperatureGuess;
                }
                solver.AddDataPoint(nextTemperatureGuess, nextEnthalpyGuess_btuLBM);
            }
            throw new Exception("Unable to solve for dry bulb from enthalpy and relative humidity.");
        }

        internal double CalculateEnthalpyFromDryBulbHumidityRatio_btuLBM(double db_F, double w_lbmLBM)
        {
            double enthalpy_btuLBM = AirProperties_ENG.GetMoistAirEnthalpy(db_F, w_lbmLBM);
            return enthalpy_btuLBM;
        }

        internal double CalculateEnthalpyFromDryBulbWetBulb_btuLBM(double db_F, double wb_F, double pressure_psia)
        {
            double w_lbmLBM = AirProperties_ENG.GetHumRatioFromTWetBulb(db_F, wb_F, pressure_psia);
            return AirProperties_ENG.GetMoistAirEnthalpy(db_F, w_lbmLBM);
        }

        internal double CalculateHumidityRatioFromDryBulbEnthalpy_lbmLBM(double db_F, double enthalpy_btuLBM)
        {
            double w_lbmLBM = AirProperties_ENG.GetHumRatioFromEnthalpyAndTDryBulb(enthalpy_btuLBM, db_F);
            return w_lbmLBM;
        }

        internal double CalculateHumidityRatioFromDryBulbRelativeHumidity_lbmLBM(double db_F, double rh_fraction, double pressure_psia)
        {
            double w_lbmLBM = AirProperties_ENG.GetHumRatioFromRelHum(db_F, rh_fraction, pressure_psia);
            return w_lbmLBM;
        }

        /// <summary>
        /// Linear moist-air cp; for example, a humidity ratio of 0.01 gives 0.24 + 0.0045 = 0.2445
        /// Btu/lbm·°R.
        /// </summary>
        internal static double CalculateSpecificHeat_btuLBMR(double w_lbmLBM)
        {
            double cp_btuLBMR = 0.24 + (0.45 * w_lbmLBM);
            return cp_btuLBMR;
        }

        internal double CalculateWetBulbFromDryBulbEnthalpy_F(double db_F, double enthalpy_btuLBM, double pressure_psia)
        {
            // The wet bulb is found by first recovering the humidity ratio from dry bulb and
            // enthalpy, then converting at the given pressure.
            double w_lbmLBM = CalculateHumidityRatioFromDryBulbEnthalpy_lbmLBM(db_F, enthalpy_btuLBM);
            double wb_F = AirProperties_ENG.GetTWetBulbFromHumRatio(db_F, w_lbmLBM, pressure_psia);
            return wb_F;
        }

        #endregion

        #endregion

        #region Override methods

        public override string ToString()
        {
            // A NaN sensible heat ratio means performance has not been computed, so only identity
            // and the fluid are shown. Capacities below 2 Btu/h get one decimal so that small
            // values do not round to 0.
            if (double.IsNaN(SensibleHeatRatio))
            {
                return $"{Properties.Model}, [{PassNumber}, {SegmentNumber}], {FluidEntering}";
            }
            else if (CapacityTotal_btuHOUR < 2)
            {
                return $"{Properties.Model} [{PassNumber}, {SegmentNumber}], Qt: {CapacityTotal_btuHOUR:f1}, Qs: {CapacitySensible_btuHOUR:f1}, {FluidEntering}";
            }
            else
            {
                return $"{Properties.Model} [{PassNumber}, {SegmentNumber}], Qt: {CapacityTotal_btuHOUR:f0}, Qs: {CapacitySensible_btuHOUR:f0}, {FluidEntering}";
            }
        }

        #endregion
    }
}
