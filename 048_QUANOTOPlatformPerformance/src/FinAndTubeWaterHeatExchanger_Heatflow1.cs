using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using FluidState = QUANOTO.Platform.Calculation.Fluid.FluidState;
using BesselTypes = QUANOTO.Platform.Calculation.Math.BesselTypes;
using MathFunctions = QUANOTO.Platform.Calculation.Math.MathFunctions;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Psychrometric;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance
{
    // For fin-and-tube air heat exchanger simulation with chilled water, hot water or steam
    internal class FinAndTubeWaterHeatExchanger_Heatflow1 :
        IHeatExchangerAirToWater,
        IHeatExchangerAirToSteam
    {
        /// <summary>
        /// Bounds the surface-temperature search in CC_GetSurfTemp. Each pass there fills two slots
        /// of a 51-element array, so the search stops after 25 passes with the last index at 50,
        /// still inside the array.
        /// </summary>
        private const int nMaxNumOfStatement = 50;

        /// <summary>
        /// Set only by CalculatePerformanceComponentOn and read by
        /// RunPostComponentPerformanceValidation. If no active calculation has run, it keeps its
        /// earlier value, and any value other than the three handled coil types makes post
        /// validation throw.
        /// </summary>
        private CoilType CoilType;

        public string Model { get; set; }
        /// <summary>
        /// The cooling solver sets total, sensible and latent capacity. The hot water solver sets
        /// total equal to sensible and latent to zero, and the steam solver sets only total and
        /// sensible.
        /// </summary>
        public double CapacityTotal_btuHOUR { get; set; }
        public double CapacitySensible_btuHOUR { get; set; }
        public double CapacityLatent_btuHOUR { get; set; }
        public AirStreamPoint AirStreamEntering { get; set; }
        public AirStreamPoint AirStreamLeaving { get; set; }
        public double PressureDropAirSide_inwg { get; set; }
        /// <summary>
        /// Derived from the head value below as feet of head times entering fluid density divided
        /// by 144; the steam solver assigns neither pressure-drop property.
        /// </summary>
        public double PressureDropWaterSide_psi { get; set; }
        public double PressureDropWaterSide_ft { get; set; }
        public double MaxOperatingPressure_psig { get; set; }
        public FluidStreamPoint WaterEntering { get; set; }
        public FluidStreamPoint WaterLeaving { get; set; }
        /// <summary>
        /// Copied from the tube fluid velocity that CC_bAssignCoilProp derives from mass flux and
        /// specific gravity.
        /// </summary>
        public double VelocityWaterSide_ftSEC { get; set; }
        public double FaceAreaCoil_ft2 { get; set; }
        /// <summary>
        /// Air Side Fluid Velocity, ft/min.
        /// </summary>
        public double VelocityAirSide_ftMIN { get; set; }
        public double FinsPerInchCoil { get; set; }
        public double RowsCoil { get; set; }
        /// <summary>
        /// Has no setter and is not assigned anywhere in this class, so it reads as the double
        /// default.
        /// </summary>
        public double Effectiveness { get; }
        /// <summary>
        /// the internal volume of the coil in in^3
        /// </summary>
        public double VolumeCoil_in3 { get; set; }
        public Dictionary<RefrigerationSystemId, RefrigerationCircuitVolume> VolumesPerCircuit_in3 { get; set; }
        /// <summary>
        /// Written only by the steam solver, from HeatExchangerManager.Condensate with the entering
        /// fluid temperature and the total capacity.
        /// </summary>
        public double CondensateRateSteam { get; set; }
        public FinAndTubeHeatExchangerGeometry HeatExchangerGeometry { get; set; }
        public UnitOperationMode ActiveModesOfOperation { get; set; }
        public UnitOperationMode OperatingMode { get; set; }
        /// <summary>
        /// Enum.HasFlag is true when every bit of OperatingMode is also set in
        /// ActiveModesOfOperation; an OperatingMode with no bits set therefore always counts as
        /// active.
        /// </summary>
        public bool IsComponentActive
        {
            get
            {
                return ActiveModesOfOperation.HasFlag(OperatingMode);
            }
        }
        /// <summary>
        /// Creates the geometry object first; the coil constructor chains here through this() so
        /// that all of its geometry assignments have a target.
        /// </summary>
        public FinAndTubeWaterHeatExchanger_Heatflow1()
        {
            HeatExchangerGeometry = new FinAndTubeHeatExchangerGeometry();
        }

        /// <summary>
        /// Initializes a new instance from the given coil.
        /// </summary>
        public FinAndTubeWaterHeatExchanger_Heatflow1(HeatExchangerFinTubeCoil coil)
            : this()
        {
            HeatExchangerGeometry.FinHeight_in = coil.FinHeight;
            HeatExchangerGeometry.FinLength_in = coil.FinLength;
            // Nullable coil dimensions that have no value become NaN here.
            HeatExchangerGeometry.FinThickness_in = coil.FinThickness.GetValueOrDefault(double.NaN);
            HeatExchangerGeometry.FinsPerInch = (int)coil.FinsPerInch.GetValueOrDefault(double.NaN);
            HeatExchangerGeometry.FinTreatment = coil.FinTreatment;
            HeatExchangerGeometry.FinMaterial = coil.FinMaterial;
            HeatExchangerGeometry.CoilPatternCode = coil.CoilPatternCode;
            HeatExchangerGeometry.RifledTubing = coil.Rifled;
            HeatExchangerGeometry.TubeWallThickness_in = coil.TubeWallThickness.GetValueOrDefault(double.NaN);
            HeatExchangerGeometry.CircuitQuantity = (int)coil.Circuit.GetValueOrDefault(double.NaN);
            // Tubes high is looked up from the pattern code and fin height, so both must be
            // assigned before this call.
            HeatExchangerGeometry.TubesHigh = HeatExchangerManager.FinHeightToTubesHigh(
                HeatExchangerGeometry.CoilPatternCode, HeatExchangerGeometry.FinHeight_in);
            HeatExchangerGeometry.RowsDeep = (int)coil.RowsDeep.GetValueOrDefault(double.NaN);
            HeatExchangerGeometry.IsInterlaced = false;
            HeatExchangerGeometry.CoilApplication = coil.HeatExchangerApplicationType;
            // With "N" here, the branch in CC_bAssignCoilProp that tests for "Y" does not run, and
            // the three correction factors stay at 1.0 unless this value is changed after
            // construction.
            HeatExchangerGeometry.CG_sWantARICert = "N";

            // An empty connection code makes CC_nFluidPD skip the connection-header lookup, so the
            // connection and header diameters copied from the coil on the next two lines are the
            // ones used.
            HeatExchangerGeometry.CG_ConnectSZ = String.Empty;
            HeatExchangerGeometry.ConnectionSize_in = coil.Connection.GetValueOrDefault(double.NaN);
            HeatExchangerGeometry.HeaderDiameter_in = coil.Header.GetValueOrDefault(double.NaN);
            // A zero fouling factor makes the fouling term (outer-to-inner area ratio times this
            // factor) zero in both the cooling and the hot water resistance sums.
            HeatExchangerGeometry.FoulingFactor = 0d;

            // public fields
            FinsPerInchCoil = HeatExchangerGeometry.FinsPerInch;
            RowsCoil = HeatExchangerGeometry.RowsDeep;
            VolumeCoil_in3 = coil.VolumeInternal_in3;
            VolumesPerCircuit_in3 = coil.VolumesPerCircuit_in3;
            Model = coil.Model;
        }
        /// <summary>
        /// Entry point for one operating mode. The mode is stored before IsComponentActive is read
        /// because that property tests it. Both branches read AirStreamEntering and WaterEntering,
        /// so these must already be set.
        /// </summary>
        public void CalculatePerformance(UnitOperationMode operatingMode)
        {
            this.OperatingMode = operatingMode;
            if (this.IsComponentActive)
            {
                CalculatePerformanceComponentOn();
            }
            else
            {
                CalculatePerformanceComponentOff();
            }
        }
        /// <summary>
        /// Runs the geometry setup even though no heat is moved, because CC_nAirPD needs the face
        /// velocity and the pattern data it derives. Capacities and water-side pressure drops are
        /// not touched here and keep their previous values.
        /// </summary>
        private void CalculatePerformanceComponentOff()
        {
            CC_bAssignCoilProp();
            // The leaving air must exist before CC_nAirPD, which averages entering and leaving dry
            // bulbs; as a copy, the average equals the entering dry bulb.
            AirStreamLeaving = new AirStreamPoint(AirStreamEntering);
            WaterLeaving = WaterEntering.CopyOf();
            // The leaving relative pressure is the entering pressure minus the computed coil drop.
            PressureDropAirSide_inwg = CC_nAirPD();
            AirStreamLeaving.RelativePressure_inwg = AirStreamEntering.RelativePressure_inwg - PressureDropAirSide_inwg;
        }
        /// <summary>
        /// CC_bAssignCoilProp must run first: it sets IsHotCoil and all the resistances and areas
        /// the solvers read. For example, 45 F water and 80 F air give a cold coil and the cooling
        /// solver; 180 F water gives a hot coil, and steam flags then choose steam over hot water.
        /// </summary>
        private void CalculatePerformanceComponentOn()
        {
            CC_bAssignCoilProp();
            if (HeatExchangerGeometry.IsHotCoil)
            {
                // Either steam flag on the entering fluid state selects the steam solver; a hot
                // fluid with neither flag is treated as hot water.
                if (WaterEntering.State.HasFlag(FluidState.Steam) || 
                    WaterEntering.State.HasFlag(FluidState.SaturatedSteam))
                {
                    CoilType = CoilType.SteamHeating;
                    CC_DoSteamCalc();
                }
                else
                {
                    CoilType = CoilType.HotWater;
                    CC_DoHotWaterCalc();
                }
            }
            else
            {
                CoilType = CoilType.CoolingWater;
                CC_DoCoolWaterCalc();
            }
        }
        /// <summary>
        /// Delegates to ValidationService with this instance and the data access object.
        /// </summary>
        public List<ValidationResult> RunPrePerformanceValidation(
            FeatureString fs,
            PerformanceDAO dao)
        {
            return ValidationService.PreComponentPerformanceValidateFinAndTubeWaterHeatExchanger(this, dao);
        }
        /// <summary>
        /// Chooses the validation by the coil type from the last active calculation, so it must run
        /// after CalculatePerformance with an active mode.
        /// </summary>
        public List<ValidationResult> RunPostComponentPerformanceValidation(
            FeatureString fs,
            PerformanceDAO dao)
        {
            switch(CoilType)
            {
                case CoilType.CoolingWater:
                    return ValidationService.ValidateAirToChilledWaterHeatExchangerPostPerformance(
                        this,
                        fs,
                        dao,
                        this.CoilType);
                case CoilType.HotWater:
                    return ValidationService.ValidateAirToHotWaterHeatExchangerPostPerformance(
                        this,
                        fs,
                        dao,
                        this.CoilType);
                case CoilType.SteamHeating:
                    return ValidationService.ValidateAirToSteamHeatExchangerPostPerformance(
                        this,
                        fs,
                        dao,
                        this.CoilType);
                // Any coil type other than the three set by the active path ends in a
                // PlatformException.
                default:
                    throw new PlatformException(
                        fs,
                        "Unexpected coil type found in RunPostComponentPerformanceValidation");
            }
        }

        /// <summary>
        /// Derives every geometric and air-side quantity the solvers need and stores it on
        /// HeatExchangerGeometry: the hot or cold flag, face area and velocity, tube sizes from the
        /// pattern code, fin conductivity, surface areas and the outer-to-inner area ratio, tube
        /// flow area, mass flux, specific gravity and tube velocity, and dry and wet air-side
        /// resistances from per-pattern correlations. For applications other than "J" it ends by
        /// computing the dry fin and tube-wall resistance, which depends on the air resistance set
        /// just before it.
        /// </summary>
        private void CC_bAssignCoilProp()
        {
            double nMTW;

            // Assigned per pattern code in the switch below and used only as a divisor in the mnso
            // term.
            double nCLFactor = 0d; // center line factor

            double nFluidDensity,
                   nLB3_TO_KG;

            double nMW, nMD;

            // Hack always using HX Geometry define here because CG went away ...
            HeatExchangerGeometry.QFudgeFactor = 1.0;
            HeatExchangerGeometry.FPDFactor = 1.0;
            HeatExchangerGeometry.APDFactor = 1.0;

            // A fluid strictly colder than the entering dry bulb makes a cold coil; equal
            // temperatures count as hot. For example, 70 F water in 70 F air sets IsHotCoil to
            // true.
            if (WaterEntering.Temperature < AirStreamEntering.DryBulb_F)
            {
                HeatExchangerGeometry.IsHotCoil = false;
            }
            else
            {
                HeatExchangerGeometry.IsHotCoil = true;
            }
            // Of these branches only pattern "5" changes anything, raising the air and fluid
            // pressure-drop factors to 1.1 and 1.05; pattern "P" reassigns the same 1.0 values set
            // above.
            if (HeatExchangerGeometry.CG_sWantARICert == "Y")
            {
                if (HeatExchangerGeometry.CoilPatternCode == "5")
                {
                    HeatExchangerGeometry.QFudgeFactor = 1.0;
                    HeatExchangerGeometry.APDFactor = 1.1;
                    HeatExchangerGeometry.FPDFactor = 1.05;
                }
                else
                {
                    if (HeatExchangerGeometry.CoilPatternCode == "P")
                    {
                        HeatExchangerGeometry.QFudgeFactor = 1.0;
                        HeatExchangerGeometry.APDFactor = 1.0;
                        HeatExchangerGeometry.FPDFactor = 1.0;
                    }
                }
            }
            // Header length used later by CC_nFluidPD, which scales it by 0.0833 for the header
            // friction term.
            HeatExchangerGeometry.CG_nHeadL = HeatExchangerGeometry.FinHeight_in - 1.0;
            // A 48 by 24 in fin face gives 1152 in2, which Ft2_per_In2 converts to square feet.
            HeatExchangerGeometry.FaceArea_ft2 = HeatExchangerGeometry.FinLength_in * HeatExchangerGeometry.FinHeight_in * PerformanceHelper.Ft2_per_In2;
            // Face velocity in ft/min from actual airflow over face area; for example, 2000 ACFM
            // across 8 ft2 gives 250 ft/min. Every air-side correlation below is driven by this
            // value.
            HeatExchangerGeometry.AirVelocity_ftMIN = 
                AirStreamEntering.Airflow_ACFM/
                HeatExchangerGeometry.FaceArea_ft2;

            // public pin
            VelocityAirSide_ftMIN = HeatExchangerGeometry.AirVelocity_ftMIN;
            // not sure if this is the right value
            FaceAreaCoil_ft2 = HeatExchangerGeometry.FaceArea_ft2;


            // Each pattern code fixes the tube outside diameter in inches, the nLB3_TO_KG value
            // that is multiplied by rows to give fin depth, and nCLFactor. An unknown code throws
            // InvalidInputException before any resistance is set.
            switch (HeatExchangerGeometry.CoilPatternCode) {
                case "6":
                    HeatExchangerGeometry.TubeOD = 0.331;
                    nLB3_TO_KG = 0.625;
                    nCLFactor = 1.0;
                    break;
                case "3":
                    HeatExchangerGeometry.TubeOD = 0.395;
                    nLB3_TO_KG = 0.866;
                    nCLFactor = 1.0;
                    break;
                case "P":
                    HeatExchangerGeometry.TubeOD = 0.520;
                    nLB3_TO_KG = 1.0825;
                    nCLFactor = 1.25;
                    break;
                case "5":
                    HeatExchangerGeometry.TubeOD = 0.645;
                    nLB3_TO_KG = 1.299;
                    nCLFactor = 1.5;
                    break;
                case "1":
                    HeatExchangerGeometry.TubeOD = 1.000;
                    nLB3_TO_KG = 1.5;
                    break;
                case "7":
                    HeatExchangerGeometry.TubeOD = 0.2755905511811024;
                    nLB3_TO_KG = 0.472;
                    nCLFactor = 0.827;
                    break;
                default:
                    throw new InvalidInputException("Tube size (" + HeatExchangerGeometry.CoilPatternCode + ") not found for retrieving fin-and-tube coil details");
            }

            // Fin conductivity used in the fin parameter of CC_SetRSubM: material "C" gets 226.0,
            // and any other material code gets 128.3.
            if (HeatExchangerGeometry.FinMaterial == "C") {
                HeatExchangerGeometry._nkf = 226.0;
            }
            else {
                HeatExchangerGeometry._nkf = 128.3;
            }


            // For example, pattern "P" with 4 rows gives a fin depth of 4 x 1.0825 = 4.33.
            HeatExchangerGeometry.FinDepth = HeatExchangerGeometry.RowsDeep * nLB3_TO_KG;
            // For application "J" only the inside diameter and tube count are set here. The
            // surface areas, area ratio, tube flow area and mnso in the other branch, and the dry
            // fin resistance at the end of the method, are not computed on this path.
            if (HeatExchangerGeometry.CoilApplication == "J") {
                HeatExchangerGeometry.TubeID = HeatExchangerGeometry.TubeOD - 2.0 * HeatExchangerGeometry.TubeWallThickness_in;
                HeatExchangerGeometry.TubeQuantity = HeatExchangerGeometry.TubesHigh * HeatExchangerGeometry.RowsDeep;
            } else {
                HeatExchangerGeometry.TubeID = HeatExchangerGeometry.TubeOD - 2.0 * HeatExchangerGeometry.TubeWallThickness_in;

                // Total fin count along the coil; for example, 48 in at 10 fins per inch gives 480
                // fins.
                double nFinQuantity = HeatExchangerGeometry.FinLength_in * HeatExchangerGeometry.FinsPerInch;
                HeatExchangerGeometry.TubeQuantity = HeatExchangerGeometry.TubesHigh * HeatExchangerGeometry.RowsDeep;
                // Clear gap between fins: the length left after the fin thicknesses, shared by the
                // fin count. For example, (48 - 480 x 0.006) / 480 = 0.094 in.
                double nFinSpacing = (HeatExchangerGeometry.FinLength_in - nFinQuantity * HeatExchangerGeometry.FinThickness_in) /
                                     nFinQuantity;
                // Fin surface term: fin count times the fin face area over 72, less the tube holes
                // over 91.68, plus a term in the fin gap over 45.84. CC_SetRSubM scales this part
                // by its Bessel ratio and leaves the tube part unscaled.
                HeatExchangerGeometry._nAsubS = nFinQuantity *
                                (HeatExchangerGeometry.FinHeight_in * HeatExchangerGeometry.FinDepth / 72.0 -
                                HeatExchangerGeometry.TubeQuantity * Math.Pow((HeatExchangerGeometry.TubeOD + 2.0 * HeatExchangerGeometry.FinThickness_in), 2) / 91.68 +
                                (HeatExchangerGeometry.TubeOD + 2.0 * HeatExchangerGeometry.FinThickness_in) * (HeatExchangerGeometry.TubeQuantity - HeatExchangerGeometry.TubeQuantity) *
                                nFinSpacing / 45.84);
                // Tube outside surface term: tube outside area along the fin length, less the part
                // covered by fins, over 45.84.
                HeatExchangerGeometry._nAsubP = (HeatExchangerGeometry.TubeQuantity * HeatExchangerGeometry.TubeOD * HeatExchangerGeometry.FinLength_in -
                                HeatExchangerGeometry.TubeQuantity * nFinQuantity * HeatExchangerGeometry.FinThickness_in * (HeatExchangerGeometry.TubeOD - 2.0 * nFinSpacing)) / 45.84;
                // Total outside surface, used as the area in every capacity formula and as the
                // divisor in the surface efficiency.
                HeatExchangerGeometry.mnAsubO = HeatExchangerGeometry._nAsubS + HeatExchangerGeometry._nAsubP;
                // Inside surface counterpart of the tube term, using the inside diameter with the
                // same 45.84 divisor. The "J" branch below reuses this variable for a row
                // multiplier, but the two uses are on exclusive paths.
                nMTW = HeatExchangerGeometry.TubeID * HeatExchangerGeometry.TubeQuantity * HeatExchangerGeometry.FinLength_in / 45.84;
                // Dividing by the inside area lets inside-tube and fouling resistances be added to
                // air-side resistances on an outside-surface basis.
                HeatExchangerGeometry.HXAreaRatio_OuterToInner = HeatExchangerGeometry.mnAsubO / nMTW;
                // One tube bore per circuit carries the flow, so the area is one bore times the
                // circuit count. For example, a 0.49 in bore gives about 0.1886 in2, times 8
                // circuits about 1.509 in2, before the ft2 conversion.
                HeatExchangerGeometry.TubesCrossSectionalArea_ft2 = Math.PI / 4.0 * Math.Pow(HeatExchangerGeometry.TubeID, 2) * PerformanceHelper.Ft2_per_In2 *
				  HeatExchangerGeometry.CircuitQuantity;
                // Used only by the steam solver, as the numerator of its resistance ratio. It adds
                // a tube perimeter term over fin height squared and nCLFactor to twice the fins
                // per inch times the per-row fin face left after the tube cross section.
                HeatExchangerGeometry.mnso = Math.PI * HeatExchangerGeometry.TubeOD / HeatExchangerGeometry.FinHeight_in / HeatExchangerGeometry.FinHeight_in / nCLFactor + 2.0 * HeatExchangerGeometry.FinsPerInch *
                                (HeatExchangerGeometry.FinDepth / HeatExchangerGeometry.RowsDeep - Math.PI * Math.Pow(HeatExchangerGeometry.TubeOD, 2) / (4.0 * nCLFactor));
            }
            // Mass flux in lbm per ft2 per hour; for "J" it uses whatever tube flow area the
            // geometry already held.
            HeatExchangerGeometry.MassFlux_lbmFT2HOUR = WaterEntering.MassFlowRatePoundsPerHour / HeatExchangerGeometry.TubesCrossSectionalArea_ft2;
            nFluidDensity = WaterEntering.Density;
            nMD = 62.4245;
            // Density over the fixed value 62.4245; a fluid with exactly that density has a
            // specific gravity of 1.
            HeatExchangerGeometry.SpecificGravity = nFluidDensity / nMD;
            // For example, a specific gravity of 1 and a mass flux of 449000 give 449000 / 224500
            // = 2.0 ft/s. The same divisor reappears in CC_nFluidPD for the header and connection
            // velocities.
            HeatExchangerGeometry.FluidTubeVelocity_ftSEC = HeatExchangerGeometry.MassFlux_lbmFT2HOUR / (224500.0 * HeatExchangerGeometry.SpecificGravity);

            // public pin
            VelocityWaterSide_ftSEC = HeatExchangerGeometry.FluidTubeVelocity_ftSEC;

            // For "J", a row multiplier rises from 0.68 at one row to 1.0 at eight or more rows.
            // The dry resistance is divided by it, so shallow coils get more air-side resistance:
            // at 2 rows R becomes R / 0.75 = 1.333 R.
            if (HeatExchangerGeometry.CoilApplication == "J")
            {
                if (HeatExchangerGeometry.RowsDeep == 1)
                {
                    nMTW = .68;
                }
                else if (HeatExchangerGeometry.RowsDeep == 2)
                {
                    nMTW = .75;
                }
                else if (HeatExchangerGeometry.RowsDeep == 3)
                {
                    nMTW = .83;
                }
                else if (HeatExchangerGeometry.RowsDeep == 4)
                {
                    nMTW = .89;
                }
                else if (HeatExchangerGeometry.RowsDeep == 5)
                {
                    nMTW = .92;
                }
                else if (HeatExchangerGeometry.RowsDeep == 6)
                {
                    nMTW = .95;
                }
                else if (HeatExchangerGeometry.RowsDeep == 7)
                {
                    nMTW = .97;
                }
                else
                {
                    nMTW = 1.0;
                }
                // Each pattern raises face velocity by c / (c - TubeOD), with c = 1.25, 1.5 or
                // 1.0, and forms a flow group from density, that velocity and the diameter. The
                // resistance is the diameter over a power law in that group. Patterns "1" and "7"
                // have no case here and keep the resistance the geometry already held.
                switch (HeatExchangerGeometry.CoilPatternCode)
                {
                    case "P":
                        // For example, pattern "3" at 500 ft/min gives 500 / (1.0 - 0.395) = 826.4
                        // ft/min.
                        nMD = HeatExchangerGeometry.AirVelocity_ftMIN * 1.25 / (1.25 - HeatExchangerGeometry.TubeOD);
                        nMW = (AirStreamEntering.Density_lbmFT3 * (nMD * 60d) * (HeatExchangerGeometry.TubeOD / 12d)) / .046;
                        HeatExchangerGeometry.R_AirConvectionDry = (HeatExchangerGeometry.TubeOD / 12d) / (.00713 * Math.Pow(nMW, .564));
                        break;
                    case "5":
                        nMD = HeatExchangerGeometry.AirVelocity_ftMIN * 1.5 / (1.5 - HeatExchangerGeometry.TubeOD);
                        nMW = (AirStreamEntering.Density_lbmFT3 * (nMD * 60d) * (HeatExchangerGeometry.TubeOD / 12d)) / .046;
                        HeatExchangerGeometry.R_AirConvectionDry = (HeatExchangerGeometry.TubeOD / 12d) / (.0073005 * Math.Pow(nMW, .561));
                        break;
                    case "3":
                        nMD = HeatExchangerGeometry.AirVelocity_ftMIN * 1.0 / (1.0 - HeatExchangerGeometry.TubeOD);
                        nMW = (AirStreamEntering.Density_lbmFT3 * (nMD * 60d) * (HeatExchangerGeometry.TubeOD / 12d)) / .046;
                        HeatExchangerGeometry.R_AirConvectionDry = (HeatExchangerGeometry.TubeOD / 12d) / (.007099 * Math.Pow(nMW, .564));
                        break;
                    case "6":
                        nMD = HeatExchangerGeometry.AirVelocity_ftMIN * 1.0 / (1.0 - HeatExchangerGeometry.TubeOD);
                        nMW = (AirStreamEntering.Density_lbmFT3 * (nMD * 60d) * (HeatExchangerGeometry.TubeOD / 12d)) / .046;
                        HeatExchangerGeometry.R_AirConvectionDry = (HeatExchangerGeometry.TubeOD / 12d) / (.0069595 * Math.Pow(nMW, .57));
                        break;
                }
                // The "J" path returns after setting the wet resistance and never calls
                // CC_SetRSubM_dry, so the dry fin resistance keeps its earlier value.
                HeatExchangerGeometry.R_AirConvectionDry = HeatExchangerGeometry.R_AirConvectionDry / nMTW;
                // The wet multiplier falls with velocity: at 0 ft/min it is 1.0286, and at 500
                // ft/min 0.8811386 + 0.1475118 x 0.4036 = 0.9407.
                HeatExchangerGeometry.R_AirConvectionWet = (.8811386 + .1475118 * Math.Exp(-HeatExchangerGeometry.AirVelocity_ftMIN / 551.04242)) * HeatExchangerGeometry.R_AirConvectionDry;
            }
            else
            {
                // Picks a dry-air correlation by pattern and fin treatment. Pattern "5" is skipped
                // here and handled by application below, and any other code, including "1", throws
                // NotImplementedException. The forms (100/V)^e and (V/100)^-e used across this
                // switch are the same curve.
                switch (HeatExchangerGeometry.CoilPatternCode)
                {
                    case "5":
                        break;
                    case "P":
                        // For pattern "P" with treatment "S", the 8 to 14 fins per inch band is
                        // linear in fin count and meets the two fixed coefficients at its ends: 8
                        // gives 0.204 and 14 gives 0.168. For example, 10 FPI at 400 ft/min gives
                        // 0.192 x 4^-0.707 = 0.0721.
                        if (HeatExchangerGeometry.FinTreatment == "S")
                        {
                            if (HeatExchangerGeometry.FinsPerInch >= 8 && HeatExchangerGeometry.FinsPerInch <= 14)
                            {
                                HeatExchangerGeometry.R_AirConvectionDry = (HeatExchangerGeometry.FinsPerInch * -.006 + .252) * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100d, -.707);
                            }
                            else if (HeatExchangerGeometry.FinsPerInch < 8)
                            {
                                HeatExchangerGeometry.R_AirConvectionDry = .204 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100d, -.707);
                            }
                            else
                            {
                                HeatExchangerGeometry.R_AirConvectionDry = .168 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100d, -.707);
                            }
                        }
                        else if (HeatExchangerGeometry.FinTreatment == "R")
                        {
                            // A single-row "R" coil switches correlations at 311 ft/min; deeper
                            // coils use one power law at every velocity.
                            if (HeatExchangerGeometry.RowsDeep <= 1)
                            {
                                if (HeatExchangerGeometry.AirVelocity_ftMIN > 311.0)

                                {
                                    HeatExchangerGeometry.R_AirConvectionDry = .101 * Math.Pow(100.0 / HeatExchangerGeometry.AirVelocity_ftMIN, .444);
                                }
                                else
                                {
                                    HeatExchangerGeometry.R_AirConvectionDry = .0775 * Math.Pow(100.0 / HeatExchangerGeometry.AirVelocity_ftMIN, .246);
                                }
                            }
                            else
                            {
                                HeatExchangerGeometry.R_AirConvectionDry = .088 * Math.Pow(100.0 / HeatExchangerGeometry.AirVelocity_ftMIN, .444);
                            }
                        }
                        else
                        {
                            // An unlisted treatment for this pattern throws here, before any
                            // capacity is computed.
                            throw new NotImplementedException($"Received unknown/invalid {nameof(HeatExchangerGeometry.FinTreatment)} ({HeatExchangerGeometry.FinTreatment}).");
                        }
                        break;
                    case "6":
                        // Pattern "6" accepts only treatments "C" and "L"; anything else throws
                        // below.
                        if (HeatExchangerGeometry.FinTreatment == "C")
                        {
                            HeatExchangerGeometry.R_AirConvectionDry = .176 * Math.Pow(100.0 / HeatExchangerGeometry.AirVelocity_ftMIN, .594);
                        }
                        else if (HeatExchangerGeometry.FinTreatment == "L")
                        {
                            HeatExchangerGeometry.R_AirConvectionDry = .0952 * Math.Pow(100.0 / HeatExchangerGeometry.AirVelocity_ftMIN, .434);
                        }
                        else
                        {
                            throw new NotImplementedException($"Received unknown/invalid {nameof(HeatExchangerGeometry.FinTreatment)} ({HeatExchangerGeometry.FinTreatment}).");
                        }
                        break;
                    case "3":
                        if (HeatExchangerGeometry.FinTreatment == "C")
                        {
                            HeatExchangerGeometry.R_AirConvectionDry = .219 * Math.Pow(100.0 / HeatExchangerGeometry.AirVelocity_ftMIN, .594);
                        }
                        else if (HeatExchangerGeometry.FinTreatment == "S")
                        {
                            HeatExchangerGeometry.R_AirConvectionDry = .16 * Math.Pow(100.0 / HeatExchangerGeometry.AirVelocity_ftMIN, .554);
                        }
                        else if (HeatExchangerGeometry.FinTreatment == "R")
                        {
                            HeatExchangerGeometry.R_AirConvectionDry = .092 * Math.Pow(100.0 / HeatExchangerGeometry.AirVelocity_ftMIN, .444);
                        }
                        else if (HeatExchangerGeometry.FinTreatment == "L")
                        {
                            HeatExchangerGeometry.R_AirConvectionDry = .096 * Math.Pow(100.0 / HeatExchangerGeometry.AirVelocity_ftMIN, .434);
                        }
                        else
                        {
                            throw new NotImplementedException($"Received unknown/invalid {nameof(HeatExchangerGeometry.FinTreatment)} ({HeatExchangerGeometry.FinTreatment}).");
                        }
                        break;
                    case "7":
                        // Pattern "7" reuses the "6" coefficient for "C" and the "3" coefficient
                        // for "R".
                        if (HeatExchangerGeometry.FinTreatment == "C")
                        {
                            HeatExchangerGeometry.R_AirConvectionDry = .176 * Math.Pow(100.0 / HeatExchangerGeometry.AirVelocity_ftMIN, .594);
                        }
                        else
                        {
                            // Any treatment other than "C" or "R" falls to the "L" form of pattern
                            // "6" instead of throwing.
                            if (HeatExchangerGeometry.FinTreatment == "R")
                            {
                                HeatExchangerGeometry.R_AirConvectionDry = .092 * Math.Pow(100.0 / HeatExchangerGeometry.AirVelocity_ftMIN, .444);
                            }
                            else
                            {
                                HeatExchangerGeometry.R_AirConvectionDry = .0952 * Math.Pow(100.0 / HeatExchangerGeometry.AirVelocity_ftMIN, .434);
                            }
                        }
                        break;
                    default:
                        throw new NotImplementedException($"Received unknown/invalid {nameof(HeatExchangerGeometry.CoilPatternCode)} ({HeatExchangerGeometry.CoilPatternCode}).");
                }
                // only the 5 pattern takes its air side resistance from the coil application
                if (HeatExchangerGeometry.CoilPatternCode == "5")
                {
                    // Listed applications choose the coefficient by fin count band (up to 8, 10,
                    // 12 or 14, then above 14) and by treatment, with a fixed exponent per
                    // treatment. A treatment other than "C", "S" or "R" assigns nothing here. For
                    // example, "C" at 11 FPI and 500 ft/min gives 0.169 x 5^-0.5596 = 0.0687.
                    switch (HeatExchangerGeometry.CoilApplication)
                    {
                        case "D":
                        case "W":
                        case "B":
                        case "L":
                        case "O":
                        case "X":
                            // The bands are tested in ascending order, so a fin count of exactly
                            // 10 takes the second band.
                            if (HeatExchangerGeometry.FinsPerInch <= 8)
                            {
                                if (HeatExchangerGeometry.FinTreatment == "C")
                                {
                                    HeatExchangerGeometry.R_AirConvectionDry = .1618 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100d, -.5596);
                                }
                                else if (HeatExchangerGeometry.FinTreatment == "S")
                                {
                                    HeatExchangerGeometry.R_AirConvectionDry = .1186 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100d, -.5219);
                                }
                                else if (HeatExchangerGeometry.FinTreatment == "R")
                                {
                                    HeatExchangerGeometry.R_AirConvectionDry = .069 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100d, -.4183);
                                }
                            }
                            else if (HeatExchangerGeometry.FinsPerInch <= 10)
                            {
                                if (HeatExchangerGeometry.FinTreatment == "C")
                                {
                                    HeatExchangerGeometry.R_AirConvectionDry = .165 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100d, -.5596);
                                }
                                else if (HeatExchangerGeometry.FinTreatment == "S")
                                {
                                    HeatExchangerGeometry.R_AirConvectionDry = .1209 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100d, -.5219);
                                }
                                else if (HeatExchangerGeometry.FinTreatment == "R")
                                {
                                    HeatExchangerGeometry.R_AirConvectionDry = .0704 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100d, -.4183);
                                }
                            }
                            else if (HeatExchangerGeometry.FinsPerInch <= 12)
                            {
                                if (HeatExchangerGeometry.FinTreatment == "C")
                                {
                                    HeatExchangerGeometry.R_AirConvectionDry = .169 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100d, -.5596);
                                }
                                else if (HeatExchangerGeometry.FinTreatment == "S")
                                {
                                    HeatExchangerGeometry.R_AirConvectionDry = .1239 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100d, -.5219);
                                }
                                else if (HeatExchangerGeometry.FinTreatment == "R")
                                {
                                    HeatExchangerGeometry.R_AirConvectionDry = .0721 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100d, -.4183);
                                }
                            }
                            else if (HeatExchangerGeometry.FinsPerInch <= 14)
                            {
                                if (HeatExchangerGeometry.FinTreatment == "C")
                                {
                                    HeatExchangerGeometry.R_AirConvectionDry = .173 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100d, -.5596);
                                }
                                else if (HeatExchangerGeometry.FinTreatment == "S")
                                {
                                    HeatExchangerGeometry.R_AirConvectionDry = .1268 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100d, -.5219);
                                }
                                else if (HeatExchangerGeometry.FinTreatment == "R")
                                {
                                    HeatExchangerGeometry.R_AirConvectionDry = .0738 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100d, -.4183);
                                }
                            }
                            else
                            {
                                // FTFPI > 14
                                if (HeatExchangerGeometry.FinTreatment == "C")
                                {
                                    // Above 14 fins per inch all three treatments share the 0.1765
                                    // coefficient and differ only in exponent.
                                    HeatExchangerGeometry.R_AirConvectionDry = .1765 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100d, -.5596);
                                }
                                else if (HeatExchangerGeometry.FinTreatment == "S")
                                {
                                    HeatExchangerGeometry.R_AirConvectionDry = .1765 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100d, -.5219);
                                }
                                else if (HeatExchangerGeometry.FinTreatment == "R")
                                {
                                    HeatExchangerGeometry.R_AirConvectionDry = .1765 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100d, -.4183);
                                }
                            }
                            break;
                        default:
                            // Other applications use a split at 311 ft/min for single-row coils
                            // and fixed forms for deeper ones.
                            if (HeatExchangerGeometry.RowsDeep <= 1)
                            {
                                if (HeatExchangerGeometry.AirVelocity_ftMIN > 311.0)
                                {
                                    if (HeatExchangerGeometry.FinTreatment == "C")
                                    {
                                        HeatExchangerGeometry.R_AirConvectionDry = .234 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100d, -.594);
                                    }
                                    else if (HeatExchangerGeometry.FinTreatment == "S")
                                    {
                                        HeatExchangerGeometry.R_AirConvectionDry = .171 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100d, -.554);
                                    }
                                    else if (HeatExchangerGeometry.FinTreatment == "R")
                                    {
                                        HeatExchangerGeometry.R_AirConvectionDry = .098 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100d, -.444);
                                    }
                                }
                                else
                                {
                                    if (HeatExchangerGeometry.FinTreatment == "C")
                                    {
                                        HeatExchangerGeometry.R_AirConvectionDry = .17 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100d, -.329);
                                    }
                                    else if (HeatExchangerGeometry.FinTreatment == "S")
                                    {
                                        HeatExchangerGeometry.R_AirConvectionDry = .127 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100d, -.3068);
                                    }
                                    else if (HeatExchangerGeometry.FinTreatment == "R")
                                    {
                                        HeatExchangerGeometry.R_AirConvectionDry = .0769 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100d, -.246);
                                    }
                                }
                            }
                            else
                            {
                                if (HeatExchangerGeometry.FinTreatment == "C")
                                {
                                    HeatExchangerGeometry.R_AirConvectionDry = .215 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100d, -.625);
                                }
                                else if (HeatExchangerGeometry.FinTreatment == "S")
                                {
                                    HeatExchangerGeometry.R_AirConvectionDry = .145 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100d, -.554);
                                }
                                else if (HeatExchangerGeometry.FinTreatment == "R")
                                {
                                    HeatExchangerGeometry.R_AirConvectionDry = .083 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100d, -.444);
                                }
                            }
                            break;
                    }
                }

                // Same velocity-dependent wet multiplier as the "J" path, applied to the dry
                // resistance chosen above.
                HeatExchangerGeometry.R_AirConvectionWet = (.8811386 + .1475118 * Math.Exp(-HeatExchangerGeometry.AirVelocity_ftMIN / 551.04242)) * HeatExchangerGeometry.R_AirConvectionDry;
                // Must follow the air resistance assignment, because the dry fin resistance is
                // computed from 1 / R_AirConvectionDry.
                CC_SetRSubM_dry();
            }

        }
        /// <summary>
        /// The ratio argument is ignored when the coil is dry.
        /// </summary>
        private void CC_SetRSubM_dry()
        {
            CC_SetRSubM(true, 0.0);
        }
        /// <summary>
        /// The wet fin coefficient uses the ratio of saturated-air enthalpy slope to air specific
        /// heat at the given temperature.
        /// </summary>
        private void CC_SetRSubM_wet(double Temperature, double Air_HeatCapacity)
        {
            CC_SetRSubM(false, CalcSatAirWetDryCpRatio(Temperature, Air_HeatCapacity));
        }
        /// <summary>
        /// Turns the air-side coefficient into a combined fin and tube-wall resistance on the
        /// outside-area basis. It builds a fin parameter from the coefficient, conductivity and
        /// thickness, gets a weighted surface efficiency from Bessel values, and adds the wall
        /// term. The dry and wet calls differ only in the coefficient and in which geometry slot
        /// receives the result.
        /// </summary>
        private void CC_SetRSubM(bool IsCoilDry, double nmcp_tmp)

        {
            double nAPA, nAA1, nT2kAyA, nAOZ, M, LargeA, TBP, nresistance;

            // Radius of a circle whose area equals each tube's share of the fin face. For example,
            // 24 in x 4.33 across 64 tubes gives sqrt(103.92 / 201.06) = 0.719 in.
            M = Math.Pow(HeatExchangerGeometry.FinHeight_in * HeatExchangerGeometry.FinDepth / ((Math.PI) * HeatExchangerGeometry.TubeQuantity), .5);

            // half of the collar diameter (tube OD plus two fin thicknesses)
            LargeA = (HeatExchangerGeometry.TubeOD + 2.0 * HeatExchangerGeometry.FinThickness_in) / 2.0;

            // Radial fin length from the collar out to that equivalent radius.
            TBP = M - LargeA;
            // The dry coefficient is the inverse of the dry resistance; the wet one is the
            // enthalpy-slope ratio over the wet resistance.
            double nMD = 1.0 / HeatExchangerGeometry.R_AirConvectionDry;
            if (!IsCoilDry)
            {
                nMD = nmcp_tmp / HeatExchangerGeometry.R_AirConvectionWet;
            }

            // Fin parameter scaled by the radial length and divided by (M / LargeA - 1); nAA1 is
            // the same parameter at the outer radius.
            nAPA = TBP * Math.Pow(nMD / (6.0 * HeatExchangerGeometry._nkf * HeatExchangerGeometry.FinThickness_in), .5) / (M / LargeA - 1.0);
            nAA1 = nAPA * (M / LargeA);
            // The outer-radius ratio I1/K1 from the Bessel result sets how the K terms mix into
            // the efficiency below.
            BesselTypes nBesselReturnAA = MathFunctions.Bessel(nAA1);
            double nMC = nBesselReturnAA.I1 / nBesselReturnAA.K1;


            BesselTypes nBesselReturnAPA1 = MathFunctions.Bessel(nAPA);
            // Surface efficiency: the Bessel expression weights the fin area, the tube area counts
            // in full, and the sum is divided by the total outside area.
            double nMP = (2.0 / (nAPA * (1.0 - Math.Pow(nAA1 / nAPA, 2))) * ((nBesselReturnAPA1.I1 - nMC * nBesselReturnAPA1.K1) /
                          (nBesselReturnAPA1.I0 + nMC * nBesselReturnAPA1.K0)) * HeatExchangerGeometry._nAsubS + HeatExchangerGeometry._nAsubP) / HeatExchangerGeometry.mnAsubO;
            // Fin resistance from efficiency, (1 - eff) / eff / h. For example, an efficiency of
            // 0.8 with h = 10 gives 0.25 x 0.1 = 0.025; a perfect fin gives 0.
            nT2kAyA = (1.0 - nMP) / nMP * (1.0 / nMD);

            // tube wall resistance
            nAOZ = HeatExchangerGeometry.HXAreaRatio_OuterToInner * HeatExchangerGeometry.TubeID / 4704.0 * Math.Log(HeatExchangerGeometry.TubeOD / HeatExchangerGeometry.TubeID);
            // The wet slot is read only by the cooling solver's wet and partly wet regimes; the
            // dry slot is read by every solver.
            nresistance = nT2kAyA + nAOZ;
            if (IsCoilDry)
            {
                HeatExchangerGeometry.R_TubeFinDry = nresistance;
            }
            else
            {
                if (!IsCoilDry)
                {
                    HeatExchangerGeometry.R_TubeFinWet = nresistance;
                }
            }
        }
        /// <summary>
        /// Finite-difference slope of saturated-air enthalpy over a 0.01 F step below the given
        /// temperature, divided by the air specific heat. For example, a 0.0045 Btu/lb drop with cp
        /// 0.24 gives 0.0045 / (0.01 x 0.24) = 1.875. One psychrometric point is reused for both
        /// states.
        /// </summary>
        private double CalcSatAirWetDryCpRatio(double Temperature, double Air_HeatCapacity)
        {
            double Delta = .01;

            // Equal dry-bulb and wet-bulb inputs give a saturated state at that temperature.
            PsychrometricPoint ap = new PsychrometricPoint(PsychrometricInputs.Temperatures, Temperature, Temperature, AirStreamEntering.Altitude_ft);

            double h1 = ap.Enthalpy_btuLBM;
            ap.UpdateConditions(PsychrometricInputs.Temperatures, Temperature - Delta, Temperature - Delta, AirStreamEntering.Altitude_ft);
            double h2 = ap.Enthalpy_btuLBM;

            return (h1 - h2) / (Delta * Air_HeatCapacity);
        }
        /// <summary>
        /// Solves the chilled-water coil by iterating on an assumed total capacity held in
        /// nP1array. Each pass turns the guess into leaving water temperature and leaving-air
        /// enthalpy, classifies the coil as fully wet, partly wet or dry, and computes a capacity
        /// from a log-mean enthalpy or temperature difference for that regime, capped by physical
        /// limits. The next guess moves part of the way toward that result, or drops when the
        /// regime is infeasible. After convergence it refines leaving humidity for wet coils,
        /// splits sensible and latent, and sets leaving states and pressure drops.
        /// </summary>
        private void CC_DoCoolWaterCalc()
        {
            int nDone = 0;
            int nEndReason = 0;
            int k1 = 0;

            double nAEN = 0d,
                   nZZZ = 0d,
                   nRND = 0d,
                   nRNG = 0d,
                   less_use_now = 0d,
                   nAXC = 0d,
                   nAXC_wet = 0d,
                   nresistance_air_dry = 0d,
                   nres_t_db = 0d,
                   nDAT = 0d,
                   nww1 = 0d,
                   nSAF = 0d,
                   MPD = 0d,
                   nT2P1 = 0d,
                   InitialEnthalpy = 0d,
                   nRNW = 0d,
                   surfaceTemp = 0d,
                   LWMC = 0d,
                   LWMC_water = 0d,
                   nW1 = 0d,
                   nHAE = 0d,
                   nABX = 0d,
                   nDryBulbAtWetPoint = 0d,
                   nVTH = 0d,
                   nT2P = 0d,
                   MPC = 0d,
                   nSwitchWaterTemp = 0d,
                   nAHT = 0d,
                   nRNO = 0d,
                   nAB = 0d,
                   nEKe = 0d,
                   nHT = 0d,
                   nLimitWet = 0d,
                   nHFG = 0d,
                   nLimitMixed = 0d,
                   nKW = 0d,
                   nLimitDry = 0d,
                   nFK = 0d,
                   nKT = 0d;

            bool bForceDry = false;

            // Only guesses up to index 100 are used because the loop stops at k1 == 100; the first
            // guess is 10000 Btu/h.
            double[] nP1array = new double[1000];
            nP1array[0] = 10000.0;

            // Saturated enthalpy at the entering dew point; it bounds the dry-coil capacity and
            // anchors the surface-temperature estimate.
            InitialEnthalpy = new PsychrometricPoint(
                PsychrometricInputs.Temperatures,
                AirStreamEntering.DewPoint_F,
                AirStreamEntering.DewPoint_F,
                AirStreamEntering.Altitude_ft)
                    .Enthalpy_btuLBM;

            // Zero whenever the constructor's zero fouling factor is in force.
            double UARatioTimesFoulingFactor = HeatExchangerGeometry.HXAreaRatio_OuterToInner * HeatExchangerGeometry.FoulingFactor;

            AirStreamLeaving = new AirStreamPoint(AirStreamEntering);

            double InletAirDryBulb_Temp = AirStreamEntering.DryBulb_F;
            double InletAirWetBulb_Temp = AirStreamEntering.WetBulb_F;

            // Leaving humidity estimate in grains, starting at the entering value so the first
            // mean humidity equals the entering one.
            nDAT = AirStreamEntering.Grains_grainsLBM;
            double nQ;
            double nSensible = 0d;
            double WaterTemperatureLeaving;

            // Iterate on the total capacity until the assumed and computed loads agree
            do
            {
                // Cleared every pass so that an infeasible regime in one pass does not block the
                // next.
                nEndReason = 0;
                nQ = nP1array[k1];
                // Mean humidity ratio of entering and estimated leaving air: (grains in + grains
                // out) / 14000. For example, 100 and 80 grains give 0.01286.
                nZZZ = (AirStreamEntering.Grains_grainsLBM + nDAT) / 14000.0;
                // Moist-air specific heat at the entering dry bulb and mean humidity; it is the
                // air cp in every air-side term of this pass.
                nAEN = new PsychrometricPoint(
                    PsychrometricInputs.TemperatureHumidityAltitude,
                    AirStreamEntering.DryBulb_F,
                    nZZZ,
                    AirStreamEntering.Altitude_ft)
                        .SpecificHeat_btuLBMR;
                // Moisture term subtracted from leaving enthalpy: grains removed times fluid
                // specific heat times (wet bulb - 32) / 7000. It is zero on the first pass because
                // both grains values match.
                LWMC = (AirStreamEntering.Grains_grainsLBM - nDAT) * WaterEntering.SpecificHeat * (InletAirWetBulb_Temp - 32.0) / 7000.0;
                // Leaving-air enthalpy implied by the guess. For example, 31 Btu/lb entering, a
                // 60000 Btu/h guess and 4000 lb/h of air give 31 - 15 = 16 Btu/lb, less the
                // moisture term.
                nRNW = AirStreamEntering.Enthalpy_btuLBM - nQ / AirStreamEntering.MassFlow_lbmHOUR - LWMC;
                // Saturation at this enthalpy gives the leaving wet bulb used for the moisture
                // term and the final leaving state.
                InletAirWetBulb_Temp = new PsychrometricPoint(
                    PsychrometricInputs.EnthalpyRelativeHumidityAltitude,
                    nRNW,
                    100.0,
                    AirStreamEntering.Altitude_ft)
                        .WetBulb_F;

                // This assumes all of the guessed load goes into the water, giving the leaving
                // water temperature.
                WaterTemperatureLeaving = WaterEntering.Temperature + nQ / (WaterEntering.MassFlowRatePoundsPerHour * WaterEntering.SpecificHeat);
                double nAVF = 0.5 * (WaterEntering.Temperature + WaterTemperatureLeaving); // average water temperature

                // For application "L" the property temperature is raised to the surface
                // temperature from the previous pass when that is higher; nAHT is 0 until a regime
                // assigns it.
                if (HeatExchangerGeometry.CoilApplication == "L" && nAHT > nAVF)
                {
                    nAVF = nAHT;
                }

                // Inside film resistance referred to the outside surface: area ratio over the
                // inside coefficient at the mean water temperature.
                HeatExchangerGeometry.R_InsideTubeConvection = HeatExchangerGeometry.HXAreaRatio_OuterToInner / CC_nHSubI(nAVF);
                // Ratio of tube-side plus dry fin resistance to wet air resistance times cp.
                // CC_GetSurfTemp uses it to balance the two sides, and it classifies the regime
                // before the wet fin resistance is known.
                nAXC = (HeatExchangerGeometry.R_InsideTubeConvection + HeatExchangerGeometry.R_TubeFinDry + UARatioTimesFoulingFactor) / (nAEN * HeatExchangerGeometry.R_AirConvectionWet);
                // Air mass flow per unit water heat capacity rate, used to move water temperature
                // along with air enthalpy.
                nAB = AirStreamEntering.MassFlow_lbmHOUR / (WaterEntering.MassFlowRatePoundsPerHour * WaterEntering.SpecificHeat);
                // Weighted balance of dew point, leaving water, entering enthalpy and dew-point
                // enthalpy. The value is tested below against entering and leaving air enthalpy:
                // at or above entering means fully wet, between the two means partly wet, and
                // anything else forces the dry solution.
                surfaceTemp = (AirStreamEntering.DewPoint_F - WaterTemperatureLeaving + nAB * AirStreamEntering.Enthalpy_btuLBM + nAXC * InitialEnthalpy) / (nAXC + nAB);
                // For a partly wet guess the wet fin resistance is evaluated at the mean of the
                // dew point and the surface temperature at the water inlet.
                if (surfaceTemp < AirStreamEntering.Enthalpy_btuLBM && surfaceTemp > nRNW)
                {
                    nSwitchWaterTemp = WaterTemperatureLeaving - nAB * (AirStreamEntering.Enthalpy_btuLBM - surfaceTemp);
                    double nGT = AirStreamEntering.DewPoint_F;
                    nT2P = CC_GetSurfTemp(nAXC, WaterEntering.Temperature, nRNW, AirStreamEntering.Altitude_ft);
                    MPC = (nGT + nT2P) / 2.0;
                }
                else if (surfaceTemp >= AirStreamEntering.Enthalpy_btuLBM)
                {
                    // For a fully wet guess it is evaluated at the mean of the surface
                    // temperatures at the water inlet and water outlet ends.
                    nT2P = CC_GetSurfTemp(nAXC, WaterEntering.Temperature, nRNW, AirStreamEntering.Altitude_ft);
                    nVTH = CC_GetSurfTemp(nAXC, WaterTemperatureLeaving, AirStreamEntering.Enthalpy_btuLBM, AirStreamEntering.Altitude_ft);
                    MPC = (nVTH + nT2P) / 2.0;
                }
                else
                {
                    // go straight to the dry coil solution
                    bForceDry = true;
                }

                // The wet fin resistance is recomputed at the mean surface temperature, and the
                // balance is redone with it. The regime tests below use this second value, so a
                // pass can change regime here.
                if (!bForceDry)
                {
                    // Overwrites R_TubeFinWet on the shared geometry each wet pass.
                    CC_SetRSubM_wet(MPC, nAEN);
                    nAXC_wet = (HeatExchangerGeometry.R_InsideTubeConvection + HeatExchangerGeometry.R_TubeFinWet + UARatioTimesFoulingFactor) / (nAEN * HeatExchangerGeometry.R_AirConvectionWet);
                    // Same balance as before, with the wet fin resistance in place of the dry one.
                    surfaceTemp = (AirStreamEntering.DewPoint_F - WaterTemperatureLeaving + nAB * AirStreamEntering.Enthalpy_btuLBM + nAXC_wet * InitialEnthalpy) / (nAXC_wet + nAB);

                    // fully wet coil
                    if (surfaceTemp >= AirStreamEntering.Enthalpy_btuLBM)
                    {
                        HeatExchangerGeometry.IsDryCoil = false;
                        // Surface temperature and its saturated enthalpy at the air-inlet,
                        // water-outlet end, and below the same pair at the air-outlet, water-inlet
                        // end; these are the two ends of the log-mean enthalpy difference.
                        nVTH = CC_GetSurfTemp(nAXC_wet, WaterTemperatureLeaving, AirStreamEntering.Enthalpy_btuLBM, AirStreamEntering.Altitude_ft);
                        MPD = new PsychrometricPoint(
                            PsychrometricInputs.Temperatures,
                            nVTH,
                            nVTH,
                            AirStreamEntering.Altitude_ft)
                                .Enthalpy_btuLBM;
                        nT2P = CC_GetSurfTemp(nAXC_wet, WaterEntering.Temperature, nRNW, AirStreamEntering.Altitude_ft);
                        nT2P1 = new PsychrometricPoint(
                            PsychrometricInputs.Temperatures,
                            nT2P,
                            nT2P,
                            AirStreamEntering.Altitude_ft)
                                .Enthalpy_btuLBM;

                        // Any end difference that is zero or negative, or water warmer than the
                        // dew point or surface, makes the wet regime infeasible for this guess.
                        // The guess is then remembered as an upper limit for later wet results.
                        if (AirStreamEntering.Enthalpy_btuLBM <= MPD || nRNW <= nT2P1 ||
                            AirStreamEntering.DewPoint_F <= WaterTemperatureLeaving ||
                            nT2P <= WaterEntering.Temperature)
                        {
                            nEndReason = 2;
                            nLimitWet = nQ;
                        }
                        else
                        {
                            // log mean enthalpy difference
                            nresistance_air_dry = (AirStreamEntering.Enthalpy_btuLBM - MPD - (nRNW - nT2P1)) /
                                Math.Log((AirStreamEntering.Enthalpy_btuLBM - MPD) / (nRNW - nT2P1));
                            // For example, end differences of 10 and 4 Btu/lb give a log mean of 6
                            // / ln 2.5 = 6.548, and capacity is outside area times that over cp
                            // times wet air resistance.
                            nQ = HeatExchangerGeometry.mnAsubO * nresistance_air_dry / (nAEN * HeatExchangerGeometry.R_AirConvectionWet);
                            HeatExchangerGeometry._npercentwet = 1.0;
                            nEKe = 1.0;
                            // Saturated humidity and enthalpy at the entering water temperature:
                            // the coldest state the air could reach, used for the capacity
                            // ceiling.
                            nww1 = new PsychrometricPoint(
                                PsychrometricInputs.Temperatures,
                                WaterEntering.Temperature,
                                WaterEntering.Temperature,
                                AirStreamEntering.Altitude_ft)
                                    .Grains_grainsLBM;
                            nW1 = new PsychrometricPoint(
                                PsychrometricInputs.Temperatures,
                                WaterEntering.Temperature,
                                WaterEntering.Temperature,
                                AirStreamEntering.Altitude_ft)
                                    .Enthalpy_btuLBM;
                            LWMC_water = (AirStreamEntering.Grains_grainsLBM - nww1) * WaterEntering.SpecificHeat *
                                (WaterEntering.Temperature - 32.0) / 7000.0;
                            // Ceiling on capacity: cooling all the air to saturation at entering
                            // water temperature, less the moisture term.
                            nHT = AirStreamEntering.MassFlow_lbmHOUR * (AirStreamEntering.Enthalpy_btuLBM - nW1 - LWMC_water);
                            if (nQ > nHT)
                            {
                                nQ = nHT;
                            }
                            // A positive limit from an earlier infeasible wet pass also caps the
                            // result.
                            if (nLimitWet > 0.0 && nQ > nLimitWet)
                            {
                                nQ = nLimitWet;
                            }
                            // Air-side number of transfer units; the next line's 1 - e^-NTU is an
                            // effectiveness. For example, NTU 2 gives 0.8647.
                            nSAF = HeatExchangerGeometry.mnAsubO / (HeatExchangerGeometry.R_AirConvectionDry * AirStreamEntering.MassFlow_lbmHOUR * nAEN);
                            less_use_now = 1.0 - Math.Exp(-nSAF);
                            // Effective surface enthalpy from h_in - (h_in - h_out) / eff; for
                            // example, 31 - (31 - 16) / 0.8647 = 13.65 Btu/lb.
                            nRNO = AirStreamEntering.Enthalpy_btuLBM - (AirStreamEntering.Enthalpy_btuLBM - nRNW) / less_use_now;
                            nAHT = new PsychrometricPoint(
                                PsychrometricInputs.EnthalpyRelativeHumidityAltitude,
                                nRNO,
                                100.0,
                                AirStreamEntering.Altitude_ft)
                                    .WetBulb_F;
                            // Leaving dry bulb moves from the entering dry bulb toward that
                            // surface's saturation temperature by the effectiveness.
                            InletAirDryBulb_Temp = AirStreamEntering.DryBulb_F - less_use_now * (AirStreamEntering.DryBulb_F - nAHT);
                        }
                    }

                    // partially wet coil
                    if (nEndReason == 0 && surfaceTemp < AirStreamEntering.Enthalpy_btuLBM && surfaceTemp > nRNW)
                    {
                        HeatExchangerGeometry.IsDryCoil = false;
                        // Dry bulb where the surface turns wet, found by removing the enthalpy
                        // drop to the switch point at the current cp.
                        nDryBulbAtWetPoint = AirStreamEntering.DryBulb_F - (AirStreamEntering.Enthalpy_btuLBM - surfaceTemp) / nAEN;
                        // Water temperature at the same switch point, found by stepping back from
                        // the leaving water by the enthalpy drop times the flow ratio.
                        nSwitchWaterTemp = WaterTemperatureLeaving - nAB * (AirStreamEntering.Enthalpy_btuLBM - surfaceTemp);
                        nT2P = CC_GetSurfTemp(nAXC_wet, WaterEntering.Temperature, nRNW, AirStreamEntering.Altitude_ft);
                        nT2P1 = new PsychrometricPoint(
                            PsychrometricInputs.Temperatures,
                            nT2P,
                            nT2P,
                            AirStreamEntering.Altitude_ft)
                                .Enthalpy_btuLBM;
                        // The partly wet regime is infeasible if any section's end differences are
                        // zero or negative, or if temperatures cross at the switch point; the
                        // guess is then kept as the mixed-regime limit.
                        if (surfaceTemp <= InitialEnthalpy || nRNW < nT2P1 ||
                            AirStreamEntering.DewPoint_F <= nSwitchWaterTemp ||
                            nT2P <= WaterEntering.Temperature ||
                            AirStreamEntering.DryBulb_F <= WaterTemperatureLeaving ||
                            nDryBulbAtWetPoint <= nSwitchWaterTemp)
                        {
                            nEndReason = 2;
                            nLimitMixed = nQ;
                        }
                        else
                        {
                            // Log-mean enthalpy difference over the wet section, between the
                            // switch point and the air outlet.
                            nresistance_air_dry = (surfaceTemp - InitialEnthalpy - (nRNW - nT2P1)) /
                                Math.Log((surfaceTemp - InitialEnthalpy) / (nRNW - nT2P1));
                            // Log-mean temperature difference over the dry section, between the
                            // air inlet and the switch point.
                            nres_t_db = (AirStreamEntering.DryBulb_F - WaterTemperatureLeaving - (nDryBulbAtWetPoint - nSwitchWaterTemp))
                                / Math.Log((AirStreamEntering.DryBulb_F - WaterTemperatureLeaving) / (nDryBulbAtWetPoint - nSwitchWaterTemp));
                            // Dry-section duty is water heat capacity rate times the water rise
                            // across that section. The following line turns it into the outside
                            // area the section needs, using the full dry resistance.
                            nHAE = WaterEntering.MassFlowRatePoundsPerHour * WaterEntering.SpecificHeat * (WaterTemperatureLeaving - nSwitchWaterTemp);
                            nRND = nHAE * (HeatExchangerGeometry.R_InsideTubeConvection + HeatExchangerGeometry.R_AirConvectionDry +
                                HeatExchangerGeometry.R_TubeFinDry + UARatioTimesFoulingFactor) / nres_t_db;
                            // Wet-section duty, with the area it needs computed on the next line
                            // from the log-mean enthalpy difference.
                            nABX = WaterEntering.MassFlowRatePoundsPerHour * WaterEntering.SpecificHeat *
                                (nSwitchWaterTemp - WaterEntering.Temperature);
                            nRNG = nABX * (nAEN * HeatExchangerGeometry.R_AirConvectionWet) / nresistance_air_dry;
                            //change ratios of heat transfer to percent wet and percent dry
                            HeatExchangerGeometry._npercentwet = nRNG / (nRNG + nRND);
                            // scale the dry and wet duties to the available surface area
                            if (HeatExchangerGeometry.mnAsubO < nRND)
                            {
                                // When the dry section alone needs more than the available area,
                                // its duty is cut to fit and the wet section gets nothing.
                                nHAE = nHAE * HeatExchangerGeometry.mnAsubO / nRND;
                                nABX = 0.0;
                            }
                            else if (HeatExchangerGeometry.mnAsubO < nRND + nRNG)
                            {
                                // When only the wet section overflows, it gets the leftover area.
                                // For example, 100 available, dry 40 and wet 80 keeps 60/80 = 0.75
                                // of the wet duty.
                                nABX = nABX * (HeatExchangerGeometry.mnAsubO - nRND) / nRNG;
                            }
                            else
                            {
                                // Otherwise both duties scale by available over needed area; for
                                // example, 40 + 50 against 100 multiplies both by 100/90.
                                nHAE = nHAE * HeatExchangerGeometry.mnAsubO / (nRND + nRNG);
                                nABX = nABX * HeatExchangerGeometry.mnAsubO / (nRNG + nRND);
                            }
                            nQ = nHAE + nABX;
                            // Damping for the next guess: a full step up to 50 passes, half after
                            // 50, 0.15 after 75.
                            nEKe = 1.0;
                            if (k1 > 50)
                            {
                                nEKe = .5;
                            }
                            if (k1 > 75)
                            {
                                nEKe = .15;
                            }

                            nww1 = new PsychrometricPoint(
                                PsychrometricInputs.Temperatures,
                                WaterEntering.Temperature,
                                WaterEntering.Temperature,
                                AirStreamEntering.Altitude_ft)
                                    .Grains_grainsLBM;
                            nW1 = new PsychrometricPoint(
                                PsychrometricInputs.Temperatures,
                                WaterEntering.Temperature,
                                WaterEntering.Temperature,
                                AirStreamEntering.Altitude_ft)
                                    .Enthalpy_btuLBM;
                            LWMC_water = (AirStreamEntering.Grains_grainsLBM - nww1) * WaterEntering.SpecificHeat *
                                (WaterEntering.Temperature - 32.0) / 7000.0;
                            // Same ceiling as the fully wet regime: all air cooled to saturation
                            // at entering water temperature.
                            nHFG = AirStreamEntering.MassFlow_lbmHOUR * (AirStreamEntering.Enthalpy_btuLBM - nW1 - LWMC_water);
                            if (nQ > nHFG)
                            {
                                nQ = nHFG;
                            }
                            if (nLimitMixed > 0.0 && nQ > nLimitMixed)
                            {
                                nQ = nLimitMixed;
                            }
                            nSAF = HeatExchangerGeometry.mnAsubO / (HeatExchangerGeometry.R_AirConvectionDry * AirStreamEntering.MassFlow_lbmHOUR * nAEN);
                            less_use_now = 1.0 - Math.Exp(-nSAF);
                            nRNO = AirStreamEntering.Enthalpy_btuLBM - (AirStreamEntering.Enthalpy_btuLBM - nRNW) / less_use_now;
                            nAHT = new PsychrometricPoint(
                                PsychrometricInputs.EnthalpyRelativeHumidityAltitude,
                                nRNO,
                                100.0,
                                AirStreamEntering.Altitude_ft)
                                    .WetBulb_F;
                            InletAirDryBulb_Temp = AirStreamEntering.DryBulb_F - less_use_now * (AirStreamEntering.DryBulb_F - nAHT);

                            // Surface enthalpy for the wet section, using the switch-point
                            // enthalpy in place of entering enthalpy.
                            double PartOne = AirStreamEntering.Enthalpy_btuLBM - (surfaceTemp - nRNW) / less_use_now;

                            double nS1 = new PsychrometricPoint(
                                PsychrometricInputs.EnthalpyRelativeHumidityAltitude,
                                PartOne,
                                100.0,
                                AirStreamEntering.Altitude_ft)
                                    .WetBulb_F;

                            // Replaces the estimate two steps above: the leaving dry bulb starts
                            // from the switch-point dry bulb and moves toward the wet-section
                            // surface temperature.
                            InletAirDryBulb_Temp = nDryBulbAtWetPoint - less_use_now * (nDryBulbAtWetPoint - nS1);
                        }
                    }
                }

                // dry coil
                if (nEndReason == 0 && (surfaceTemp <= nRNW || bForceDry))
                {
                    // Cleared so the next pass classifies the regime afresh.
                    bForceDry = false;
                    HeatExchangerGeometry.IsDryCoil = true;
                    // A dry guess removes only sensible heat; for example, 20000 Btu/h over 4000
                    // lb/h at cp 0.24 lowers the dry bulb by 20.8 F.
                    InletAirDryBulb_Temp = AirStreamEntering.DryBulb_F - nQ / (AirStreamEntering.MassFlow_lbmHOUR * nAEN);
                    // Counterflow ends that meet or cross make the guess infeasible, and it
                    // becomes the dry-regime limit.
                    if (AirStreamEntering.DryBulb_F <= WaterTemperatureLeaving || InletAirDryBulb_Temp <= WaterEntering.Temperature)
                    {
                        nEndReason = 2;
                        nLimitDry = nQ;
                    }
                    else
                    {
                        // For example, end differences of 25 F (80 - 55) and 15 F (60 - 45) give
                        // 10 / ln 1.667 = 19.58 F.
                        nres_t_db = (AirStreamEntering.DryBulb_F - WaterTemperatureLeaving - (InletAirDryBulb_Temp - WaterEntering.Temperature)) /
                            Math.Log((AirStreamEntering.DryBulb_F - WaterTemperatureLeaving) / (InletAirDryBulb_Temp - WaterEntering.Temperature));

                        // Capacity is outside area times that log-mean difference over the series
                        // sum of inside film, dry air, dry fin and fouling resistances.
                        nQ = HeatExchangerGeometry.mnAsubO * nres_t_db /
                              (HeatExchangerGeometry.R_InsideTubeConvection + HeatExchangerGeometry.R_AirConvectionDry +
                               HeatExchangerGeometry.R_TubeFinDry + UARatioTimesFoulingFactor);
                        HeatExchangerGeometry._npercentwet = 0.0;
                        nEKe = 1.0;
                        if (k1 > 50)
                        {
                            nEKe = .5;
                        }
                        if (k1 > 75)
                        {
                            nEKe = .15;
                        }

                        // Ceiling for a dry coil: cooling the air to saturation at its own dew
                        // point.
                        nKW = AirStreamEntering.MassFlow_lbmHOUR * (AirStreamEntering.Enthalpy_btuLBM - InitialEnthalpy);
                        if (nQ > nKW)
                        {
                            nQ = nKW;
                        }
                        if (nLimitDry > 0.0 && nQ > nLimitDry)
                        {
                            nQ = nLimitDry;
                        }
                        nSAF = HeatExchangerGeometry.mnAsubO / (HeatExchangerGeometry.R_AirConvectionDry * AirStreamEntering.MassFlow_lbmHOUR * nAEN);
                        less_use_now = 1.0 - Math.Exp(-nSAF);
                        // Back-solves the surface temperature that would give this leaving dry
                        // bulb at the current effectiveness; it is read next pass by the "L"
                        // mean-temperature rule.
                        nAHT = (InletAirDryBulb_Temp - (1.0 - less_use_now) *
                            AirStreamEntering.DryBulb_F) / less_use_now;
                    }
                }

                // Only a feasible pass updates leaving humidity. The leaving dry bulb is kept at
                // least 0.01 F above the wet bulb and 0.1 F above entering water before it enters
                // the psychrometric lookup.
                if (nEndReason == 0)
                {
                    if (InletAirDryBulb_Temp < InletAirWetBulb_Temp)
                    {
                        InletAirDryBulb_Temp = InletAirWetBulb_Temp + .01;
                    }
                    if (InletAirDryBulb_Temp < WaterEntering.Temperature)
                    {
                        InletAirDryBulb_Temp = WaterEntering.Temperature + .1;
                    }
                    // Leaving grains from the adjusted dry bulb and the wet bulb, feeding the next
                    // pass's mean humidity.
                    nDAT = new PsychrometricPoint(
                        PsychrometricInputs.Temperatures,
                        InletAirDryBulb_Temp,
                        InletAirWetBulb_Temp,
                        AirStreamEntering.Altitude_ft)
                            .Grains_grainsLBM;
                    // Leaving air never gains moisture, and a dry coil keeps the entering grains.
                    if (HeatExchangerGeometry.IsDryCoil || nDAT > AirStreamEntering.Grains_grainsLBM)
                    {
                        nDAT = AirStreamEntering.Grains_grainsLBM;
                    }
                }

                // convergence test and next guess
                if (Math.Abs(nP1array[k1] - nQ) / nQ <= .005 && nEndReason == 0)
                {
                    // Converged when a feasible pass lands within 0.5 percent of its guess; for
                    // example, a 60000 guess and a 60200 result differ by 0.33 percent.
                    nDone = 1;
                }
                else if (k1 == 100)
                {
                    // At index 100 the loop gives up iterating and takes the mean of the last two
                    // guesses as capacity.
                    nDone = 1;
                    // At this exit nDAT, the leaving wet bulb and the leaving water temperature
                    // come from the last pass, not from this averaged value.
                    nQ = (nP1array[k1] + nP1array[k1 - 1]) / 2.0;
                }
                else
                {
                    k1++;
                    if (nEndReason == 2)
                    {
                        // After an infeasible pass the guess drops by 20 percent; for example,
                        // 50000 becomes 40000.
                        nP1array[k1] = nP1array[k1 - 1] * .8;
                        if (nP1array[k1] < nKT)
                        {
                            // The drop is floored at 50 above the last guess known to be too low;
                            // for example, with that guess at 42000, 40000 becomes 42050.
                            nP1array[k1] = nKT + 50.0;
                        }
                        if (nFK > 0.0 && nP1array[k1] > nFK)
                        {
                            // A guess still above the last one known to be too high is cut another
                            // 10 percent.
                            nP1array[k1] = nP1array[k1] * .9;
                        }
                    }
                    else if (nQ > nP1array[k1 - 1])
                    {
                        // A guess below its result moves up by the damping times half the gap, and
                        // the old guess is recorded as too low. For example, guess 40000 and
                        // result 50000 at full damping give 45000.
                        nP1array[k1] = nP1array[k1 - 1] + nEKe * (nQ - nP1array[k1 - 1]) / 2.0;
                        nKT = nP1array[k1 - 1];
                    }
                    else
                    {
                        // A guess above its result moves down the same way and is recorded as too
                        // high.
                        nP1array[k1] = nP1array[k1 - 1] - nEKe * (nP1array[k1 - 1] - nQ) / 2.0;
                        nFK = nP1array[k1 - 1];
                    }
                }
            } while (nDone != 1);

            // CC_bAssignCoilProp sets QFudgeFactor to 1.0 on every branch, so this leaves the
            // capacity unchanged.
            nQ *= HeatExchangerGeometry.QFudgeFactor;
            if (HeatExchangerGeometry.IsDryCoil == false)
            {
                // Two passes refine leaving humidity at the final capacity. In this loop
                // less_use_now holds e^-NTU, the complement of its meaning inside the main loop,
                // so the leaving dry bulb is surface temperature plus that fraction of the
                // entering gap.
                for (int nairloop = 1; nairloop <= 2; nairloop++)
                {
                    nZZZ = (AirStreamEntering.Grains_grainsLBM + nDAT) / 14000.0;
                    nAEN = new PsychrometricPoint(PsychrometricInputs.TemperatureHumidityAltitude,
                        AirStreamEntering.DryBulb_F, nZZZ, AirStreamEntering.Altitude_ft).SpecificHeat_btuLBMR;
                    // Here the moisture term uses a specific heat of 1.0 rather than the fluid's.
                    LWMC = (AirStreamEntering.Grains_grainsLBM - nDAT) * 1.0 * (InletAirWetBulb_Temp - 32.0) / 7000.0;
                    nRNW = AirStreamEntering.Enthalpy_btuLBM - nQ / AirStreamEntering.MassFlow_lbmHOUR - LWMC;
                    InletAirWetBulb_Temp = new PsychrometricPoint(PsychrometricInputs.EnthalpyRelativeHumidityAltitude,
                        nRNW, 100.0, AirStreamEntering.Altitude_ft).WetBulb_F;
                    nSAF = HeatExchangerGeometry.mnAsubO / (HeatExchangerGeometry.R_AirConvectionDry * AirStreamEntering.MassFlow_lbmHOUR * nAEN);
                    // For example, NTU 2 gives e^-2 = 0.1353, the fraction of the entering
                    // temperature gap that remains.
                    less_use_now = 1.0 / Math.Exp(nSAF);
                    nRNO = AirStreamEntering.Enthalpy_btuLBM - (AirStreamEntering.Enthalpy_btuLBM - nRNW) / (1.0 - less_use_now);
                    nAHT = new PsychrometricPoint(PsychrometricInputs.EnthalpyRelativeHumidityAltitude,
                        nRNO, 100.0, AirStreamEntering.Altitude_ft).WetBulb_F;
                    // Leaving dry bulb moves toward the effective surface temperature; it is
                    // floored just above the wet bulb on the next line.
                    InletAirDryBulb_Temp = nAHT + less_use_now * (AirStreamEntering.DryBulb_F - nAHT);
                    if (InletAirDryBulb_Temp < InletAirWetBulb_Temp)
                    {
                        InletAirDryBulb_Temp = InletAirWetBulb_Temp + .1;
                    }
                    nDAT = new PsychrometricPoint(PsychrometricInputs.Temperatures,
                        InletAirDryBulb_Temp, InletAirWetBulb_Temp, AirStreamEntering.Altitude_ft).Grains_grainsLBM;
                }
                // Sensible part from the air temperature drop at the last mean-humidity cp.
                nSensible = AirStreamEntering.MassFlow_lbmHOUR * nAEN * (AirStreamEntering.DryBulb_F - InletAirDryBulb_Temp);
                // A sensible share of 100 percent or more reclassifies the result as a dry coil.
                if (nSensible / nQ >= 1.0)
                {
                    HeatExchangerGeometry.IsDryCoil = true;
                }
            }
            if (HeatExchangerGeometry.IsDryCoil)
            {
                // For a dry coil the leaving dry bulb comes from treating the whole capacity as
                // sensible.
                InletAirDryBulb_Temp = AirStreamEntering.DryBulb_F - nQ / (AirStreamEntering.MassFlow_lbmHOUR * nAEN);
                // The leaving wet bulb follows from that dry bulb and the leaving grains over
                // 7000, and sensible then equals total, so latent is zero.
                InletAirWetBulb_Temp = new PsychrometricPoint(PsychrometricInputs.TemperatureHumidityAltitude,
                    InletAirDryBulb_Temp, nDAT / 7000.0, AirStreamEntering.Altitude_ft).WetBulb_F;
                nSensible = nQ;
            }
            CapacityTotal_btuHOUR = nQ;
            CapacitySensible_btuHOUR = nSensible;
            CapacityLatent_btuHOUR = CapacityTotal_btuHOUR - CapacitySensible_btuHOUR;
            // Rebuilt from the entering state so it carries entering airflow and altitude. It must
            // be set before CC_nAirPD, which averages entering and leaving dry bulbs.
            AirStreamLeaving = new AirStreamPoint(AirStreamEntering);
            AirStreamLeaving.UpdateConditions(PsychrometricInputs.Temperatures,
                InletAirDryBulb_Temp, InletAirWetBulb_Temp, AirStreamLeaving.Altitude_ft);

            // The air pressure drop reads IsDryCoil, which the solution above has just settled.
            PressureDropAirSide_inwg = CC_nAirPD();
            AirStreamLeaving.RelativePressure_inwg = AirStreamEntering.RelativePressure_inwg - PressureDropAirSide_inwg;
            WaterLeaving = WaterEntering.CopyOf();
            PressureDropWaterSide_ft = CC_nFluidPD();

            // For example, 10 ft of head with 62.4 lbm/ft3 gives 10 x 62.4 / 144 = 4.33 psi.
            PressureDropWaterSide_psi = PressureDropWaterSide_ft * WaterEntering.Density / 144.0;
            // Leaving water pressure is reduced by the drop, and its temperature comes from the
            // last pass's guessed capacity.
            WaterLeaving.UpdateConditions(FluidPointInputOption.PressureTemperature,
                WaterEntering.Pressure - PressureDropWaterSide_psi, WaterTemperatureLeaving);
        }
        /// <summary>
        /// Solves for the coil surface temperature at which the air side and
        /// fluid side heat transfer balance.
        /// </summary>
        /// <param name="R_ratio_AirToMetal">R_airside / R_fluidside</param>
        /// <param name="_InsideTubeFluidTemp">Tfluid</param>
        /// <param name="_FreeStreamEnthalpy">ha</param>
        /// <param name="_Altitude">Altitude, truncated to whole feet.</param>
        /// <returns></returns>
        private static double CC_GetSurfTemp(
            double R_ratio_AirToMetal,
            double _InsideTubeFluidTemp,
            double _FreeStreamEnthalpy,
            double _Altitude)
        {
            // Newton search for the surface temperature T where T equals fluid temperature plus
            // the resistance ratio times (free-stream enthalpy minus saturated enthalpy at T). The
            // slope comes from a second evaluation 0.01 F higher. The search starts at the fluid
            // temperature, returns once the residual is within 0.01 F, and throws after 25 passes.
            int nBKB = 0;
            double nBKC; 
            double[] T2 = new double[nMaxNumOfStatement + 1];
            double nSurfaceTemp2;
            double nAX = _InsideTubeFluidTemp;
            // The altitude is truncated to whole feet once, and every later update reuses the
            // point's stored altitude.
            PsychrometricPoint ap = new PsychrometricPoint(
                PsychrometricInputs.Temperatures,
                _InsideTubeFluidTemp,
                _InsideTubeFluidTemp,
                (int)_Altitude);

            do
            {
                nBKB++;
                T2[nBKB] = nAX;
                ap.UpdateConditions(
                    PsychrometricInputs.Temperatures,
                    T2[nBKB], T2[nBKB], ap.Altitude_ft);
                nBKC = ap.Enthalpy_btuLBM;

                // Candidate surface temperature implied by the saturated enthalpy at the current
                // trial.
                nSurfaceTemp2 = _InsideTubeFluidTemp + R_ratio_AirToMetal * (_FreeStreamEnthalpy - nBKC);
                // A residual of 0.01 F or less accepts the candidate.
                if (!(Math.Abs(nSurfaceTemp2 - T2[nBKB]) > .01))
                    return nSurfaceTemp2;
                double nRJ = nSurfaceTemp2 - T2[nBKB];
                nBKB++;
                T2[nBKB] = T2[nBKB - 1] + .01;
                ap.UpdateConditions(
                    PsychrometricInputs.Temperatures,
                    T2[nBKB], T2[nBKB], ap.Altitude_ft);
                nBKC = ap.Enthalpy_btuLBM;
                nSurfaceTemp2 = _InsideTubeFluidTemp + R_ratio_AirToMetal * (_FreeStreamEnthalpy - nBKC);
                // Slope of the residual from the 0.01 F step.
                double nRU = (nSurfaceTemp2 - T2[nBKB] - nRJ) / .01;
                // Newton step from the unshifted trial; for example, residual 2 and slope -4 move
                // the trial up by 0.5 F.
                nAX = T2[nBKB - 1] + -nRJ / nRU;
            } while (nBKB < nMaxNumOfStatement);
            // Reached only when 25 passes fail to converge.
            throw new ExceedsIterationLimitsException("Did not converge.");
        }
        /// <summary>
        /// Returns the inside-tube film coefficient for the coil application at the given mean
        /// fluid temperature. "N" and "S" use a fixed 1300. "B", "D", "W" and "X" use an
        /// exponential correlation in the logs of a flow group and the length-to-bore ratio, in
        /// three bands. "L" uses separate power-law forms in three bands. Any other application
        /// code throws NotImplementedException.
        /// </summary>
        private double CC_nHSubI(double avgFluidTemp)
        {
            double nROTTHP = 0.0, nShh = 0.0, nNUSS = 0.0, ratiolengthtotube, TubeVelocity;
            // A copy, so evaluating properties at the mean temperature leaves WaterEntering
            // unchanged.
            FluidPoint ipoint = WaterEntering.CopyOfFluidPoint();
            ratiolengthtotube = HeatExchangerGeometry.FinLength_in / HeatExchangerGeometry.TubeID;
            switch (HeatExchangerGeometry.CoilApplication)
            {
                case "N":
                case "S":
                    // No flow or property dependence: the coefficient is a constant 1300.
                    nShh = 1300.0;
                    break;
                case "B":
                case "D":
                case "W":
                case "X":
                    // Despite its name, this holds mass flux: lb/h over tube flow area.
                    TubeVelocity = WaterEntering.MassFlowRatePoundsPerHour / HeatExchangerGeometry.TubesCrossSectionalArea_ft2;
                    double nRJ = 0.0, nRU = 0.0, nRV = 0.0, nSN = 0.0, nSO = 0.0, nSP = 0.0, nSQ = 0.0;
                    ipoint.UpdateConditions(
                        FluidPointInputOption.PressureTemperature, 
                        WaterEntering.Pressure, avgFluidTemp);
                    // Flow group from flux, bore in feet and viscosity; for example, 449000 x 0.49
                    // / (12 x 2.0) = 9167, which falls in the middle band.
                    nROTTHP = TubeVelocity * HeatExchangerGeometry.TubeID / (12.0 * ipoint.Viscosity);
                    // Property group specific heat times viscosity over conductivity; the result
                    // is divided by its 0.666 power.
                    nRJ = ipoint.SpecificHeat * ipoint.Viscosity / ipoint.Conductivity;
                    // Below 2100 only the constant, log-of-flow and log-of-length terms are
                    // nonzero; 2100 up to 10000 uses the full quadratic set; 10000 and above drops
                    // the length terms.
                    if (nROTTHP < 2100.0)
                    {
                        nRU = .620576;
                        nRV = -.66666;
                        nSN = 0.0;
                        nSO = -.33333;
                        nSP = 0.0;
                        nSQ = 0.0;
                    }
                    else
                    {
                        if (nROTTHP >= 2100.0 & nROTTHP < 10000.0)
                        {
                            nRU = 23.9147;
                            nRV = -6.2352;
                            nSN = .329875;
                            nSO = -11.359;
                            nSP = 2.461;
                            nSQ = -.13333;
                        }
                        else
                        {
                            nRU = -5.2036;
                            nRV = .073562;
                            nSN = -.01184;
                            nSO = 0.0;
                            nSP = 0.0;
                            nSQ = 0.0;
                        }
                    }
                    // The coefficient is the exponential of the band polynomial, times specific
                    // heat and flux, over the property group to the 0.666 power.
                    nShh = Math.Exp(nRU + nRV * Math.Log(nROTTHP) + nSN * Math.Pow(Math.Log(nROTTHP), 2) + (nSO + nSP *
               Math.Log(nROTTHP) + nSQ * Math.Pow(Math.Log(nROTTHP), 2)) * Math.Log(ratiolengthtotube)) * ipoint.SpecificHeat *
                          TubeVelocity / Math.Pow(nRJ, .666);
                    break;
                case "L":
                    TubeVelocity = WaterEntering.MassFlowRatePoundsPerHour / HeatExchangerGeometry.TubesCrossSectionalArea_ft2;
                    ipoint.UpdateConditions(
                        FluidPointInputOption.PressureTemperature, 
                        WaterEntering.Pressure, avgFluidTemp);
                    nROTTHP = TubeVelocity * HeatExchangerGeometry.TubeID / (12.0 * ipoint.Viscosity);
                    nNUSS = ipoint.SpecificHeat * ipoint.Viscosity / ipoint.Conductivity;
                    // For "L" a flow group of exactly 10000 falls in the middle band, whereas the
                    // "B", "D", "W", "X" branch places it in the top band.
                    if (nROTTHP > 10000.0)
                    {
                        nShh = .023 * (ipoint.Conductivity / (HeatExchangerGeometry.TubeID / 12.0)) * Math.Pow(nROTTHP, .8) * Math.Pow(nNUSS, .4);
                    }
                    else
                    {
                        // Middle band: a power law in the flow group minus 125, with a length
                        // correction that grows for short tubes.
                        if (nROTTHP >= 2100.0 & nROTTHP <= 10000.0)
                        {
                            nShh = ipoint.Conductivity / (HeatExchangerGeometry.TubeID / 12.0) * .116 *
                                   (Math.Pow(nROTTHP, 2.0 / 3.0) - 125.0) * Math.Pow(nNUSS, 1.0 / 3.0) *
                                   (1.0 + Math.Pow(1.0 / ratiolengthtotube, 2.0 / 3.0));
                        }
                        else
                        {
                            if (nROTTHP < 2100.0)
                            {
                                // Low band: cube roots of the flow group, property group and
                                // bore-to-length ratio.
                                nShh = ipoint.Conductivity / (HeatExchangerGeometry.TubeID / 12.0) * 1.86 * Math.Pow(nROTTHP, 1.0 / 3.0) *
                                       Math.Pow(nNUSS, 1.0 / 3.0) * Math.Pow(1.0 / ratiolengthtotube, 1.0 / 3.0);
                            }
                        }
                    }
                    break;
                default:
                    throw new NotImplementedException($"Received unknown/invalid {nameof(HeatExchangerGeometry.CoilApplication)} ({HeatExchangerGeometry.CoilApplication}).");
            }
            return nShh;
        }

        /// <summary>
        /// Computes the fluid side pressure drop of the coil, in feet of head.
        /// </summary>
        private double CC_nFluidPD()
        {
            // The returned value is the head loss summed from tube friction over each circuit's
            // length and return bends, header friction along CG_nHeadL, and contraction losses at
            // the connection and tube entries. Friction terms get a glycol temperature correction
            // or a density and viscosity correction, and patterns "5" and "P" get an extra
            // multiplier capped per case.
            double pd_temp_ft = 0;
            double pd_temp_temp = 0;
            double pd_tb = 0;
            double celah = 0;
            double cepah = 0;
            double celh = 0;
            double cepsh = 0;
            double celhh = 0;
            double cepshh = 0;
            double sTemp1 = 0;
            double sTemp2 = 0;
            double CGO_COEFF = 0;
            double nFouling = double.NaN;
            double c_tmp;
            double d_tmp;
            string des_tmp;
            string bearr;
            // The constructor sets this code empty, so by default the lookup is skipped and the
            // coil's own connection and header diameters stand.
            if (HeatExchangerGeometry.CG_ConnectSZ.ToString() != string.Empty)
            {
                CC_GetConnectionHeader(HeatExchangerGeometry.CG_ConnectSZ, out c_tmp, out d_tmp, out des_tmp);
                HeatExchangerGeometry.ConnectionSize_in = c_tmp;
                HeatExchangerGeometry.HeaderDiameter_in = d_tmp;
            }
            bearr = HeatExchangerGeometry.CoilPatternCode;
            double returnBend;
            // Extra length per return bend, added once between each pair of tubes in a circuit; an
            // unknown pattern throws.
            switch (bearr)
            {
                case "6":
                    returnBend = 12d;
                    break;
                case "3":
                    returnBend = 12d;
                    break;
                case "P":
                    returnBend = 9d;
                    break;
                case "5":
                    returnBend = 30d;
                    break;
                case "1":
                    returnBend = 20d;
                    break;
                case "7":
                    returnBend = 12d;
                    break;
                default:
                    throw new NotImplementedException($"Received unknown/invalid {nameof(HeatExchangerGeometry.CoilPatternCode)} ({HeatExchangerGeometry.CoilPatternCode}).");
            }

            pd_tb = returnBend;
            // Recomputed with the same formula as in CC_bAssignCoilProp.
            HeatExchangerGeometry.TubeQuantity = HeatExchangerGeometry.TubesHigh * HeatExchangerGeometry.RowsDeep;
            // Header length scaled by 0.0833 for the header friction term.
            celhh = 0.0833 * HeatExchangerGeometry.CG_nHeadL;
            // Length per circuit: fin length per tube plus one bend between each pair of tubes.
            // For example, 48 in, 64 tubes and 8 circuits give (384 + 9 x 7) x 0.0833 = 37.24.
            cepshh = 0.0833 * (HeatExchangerGeometry.FinLength_in * HeatExchangerGeometry.TubeQuantity / HeatExchangerGeometry.CircuitQuantity +
             pd_tb * (HeatExchangerGeometry.TubeQuantity / HeatExchangerGeometry.CircuitQuantity  - 1.0));
            bearr = HeatExchangerGeometry.CoilApplication;
            switch (bearr)
            {
                case "D":
                case "W":
                case "L":
                case "B":
                case "O":
                case "X":
                    double R_inch, R_outch;
                    // header flow area, ft2
                    R_inch = 0.00545 * Math.Pow(HeatExchangerGeometry.HeaderDiameter_in, 2);
                    // connection flow area, ft2
                    R_outch = 0.00545 * Math.Pow(HeatExchangerGeometry.ConnectionSize_in, 2);
                    double tmp_4, tmp_5; // header and connection velocities
                    // Header and connection velocities, from the same divisor as the tube velocity
                    // in CC_bAssignCoilProp, using the header and connection flow areas.
                    tmp_4 = WaterEntering.MassFlowRatePoundsPerHour / R_inch / (224500 * HeatExchangerGeometry.SpecificGravity);
                    tmp_5 = WaterEntering.MassFlowRatePoundsPerHour / R_outch / (224500 * HeatExchangerGeometry.SpecificGravity);
                    // Diameter ratios squared for the connection-to-header and tube-to-header
                    // contractions; the polynomial below turns each into a loss coefficient.
                    celah = Math.Pow(HeatExchangerGeometry.ConnectionSize_in / HeatExchangerGeometry.HeaderDiameter_in, 2);
                    cepah = Math.Pow(HeatExchangerGeometry.TubeID / HeatExchangerGeometry.HeaderDiameter_in, 2);
                    celh = 0.58058898 - 0.30097237 * celah - 0.89506911 * Math.Pow(celah, 2) + 3.3513343 * Math.Pow(celah, 3) - 4.8110844 * Math.Pow(celah, 4) - 4.3805024 * Math.Pow(celah, 5) + 12.184666 * Math.Pow(celah, 6) - 5.7298579 * Math.Pow(celah, 7);
                    cepsh = 0.58058898 - 0.30097237 * cepah - 0.89506911 * Math.Pow(cepah, 2) + 3.3513343 * Math.Pow(cepah, 3) - 4.8110844 * Math.Pow(cepah, 4) - 4.3805024 * Math.Pow(cepah, 5) + 12.184666 * Math.Pow(cepah, 6) - 5.7298579 * Math.Pow(cepah, 7);
                    // A ratio of exactly 1 means no contraction, so its coefficient is forced to
                    // zero.
                    if (celah == 1.0)
                    {
                        celh = 0.0;
                    }
                    if (cepah == 1.0)
                    {
                        cepsh = 0.0;
                    }
                    // Connection loss: density times (1 - ratio squared + coefficient) times
                    // velocity squared over 2, scaled by 0.000498139; the next term does the same
                    // for the tube entry at tube velocity.
                    sTemp1 = WaterEntering.Density * (1.0 - Math.Pow(celah, 2) + celh) * Math.Pow(tmp_5,
                      2) / 2.0 * .000498139;
                    sTemp2 = WaterEntering.Density * (1.0 - Math.Pow(cepah, 2) + cepsh) * Math.Pow(HeatExchangerGeometry.FluidTubeVelocity_ftSEC,
                      2) / 2.0 * .000498139;

                    // Ethylene glycol gets a temperature-only friction correction; every other
                    // fluid is corrected by density over 62.02 to the 0.772 and viscosity over
                    // 1.67 to the 0.228.
                    if (WaterEntering.FluidName == FluidType.EthyleneGlycol_Water)
                    {
                        pd_temp_temp = 2.2031 * Math.Pow(0.9989, WaterEntering.Temperature) * Math.Pow(WaterEntering.Temperature,
                      -.1477);
                        pd_temp_ft = .005805 * Math.Pow(tmp_4, 1.772) / Math.Pow(HeatExchangerGeometry.HeaderDiameter_in, 1.228);
                        double ncx = .005805 * Math.Pow(HeatExchangerGeometry.FluidTubeVelocity_ftSEC, 1.772) /
                         Math.Pow(HeatExchangerGeometry.TubeID, 1.228) * cepshh * pd_temp_temp;
                        double ncy = .7215 * celhh * pd_temp_ft * pd_temp_temp;
                        nFouling = ncx + ncy + sTemp1 + sTemp2;
                    }
                    else
                    {
                        // Header friction from header velocity to the 1.772 power over header
                        // diameter to the 1.228.
                        pd_temp_ft = .005805 * Math.Pow(tmp_4, 1.772) / Math.Pow(HeatExchangerGeometry.HeaderDiameter_in, 1.228);
                        double ncx = .005805 * Math.Pow(HeatExchangerGeometry.FluidTubeVelocity_ftSEC, 1.772) / Math.Pow(HeatExchangerGeometry.TubeID, 1.228)
                          * cepshh * Math.Pow(WaterEntering.Density / 62.02, 0.772) * Math.Pow(WaterEntering.Viscosity / 1.67, 0.228);
                        double ncy = pd_temp_ft * celhh * Math.Pow(WaterEntering.Density / 62.02,
                          0.772) * Math.Pow(WaterEntering.Viscosity / 1.67, 0.228);
                        nFouling = ncx + ncy + sTemp1 + sTemp2;

                    }
                    // Patterns "5" and "P" multiply the total by a coefficient falling with
                    // velocity squared times tube length per circuit, with separate fits and caps
                    // for cold and hot coils. For example, pattern "5" cold at 4 ft/s, 16 high, 4
                    // rows, 48 in and 8 circuits gives 61.44^-0.9 x 4 + 1.04 = 1.138.
                    if (HeatExchangerGeometry.CoilPatternCode == "5")
                    {
                        if (!HeatExchangerGeometry.IsHotCoil)
                        {
                            CGO_COEFF = 1.04 + 4.0 * Math.Pow(Math.Pow(HeatExchangerGeometry.FluidTubeVelocity_ftSEC, 2.0) *
                           HeatExchangerGeometry.TubesHigh * HeatExchangerGeometry.RowsDeep * HeatExchangerGeometry.FinLength_in / (HeatExchangerGeometry.CircuitQuantity * 100), -0.9);
                            if (CGO_COEFF > 2.65)
                            {
                                CGO_COEFF = 2.65;
                            }
                            nFouling *= CGO_COEFF;
                        }
                        else
                        {
                            CGO_COEFF = 1.3 + 3.5 * Math.Pow(Math.Pow(HeatExchangerGeometry.FluidTubeVelocity_ftSEC, 2.0) * HeatExchangerGeometry.TubesHigh * HeatExchangerGeometry.RowsDeep *
                           HeatExchangerGeometry.FinLength_in / (HeatExchangerGeometry.CircuitQuantity * 100), -0.8);
                            if (CGO_COEFF > 2.65)
                            {
                                CGO_COEFF = 2.65;
                            }
                            nFouling *= CGO_COEFF;
                        }
                    }
                    else
                    {
                        // Other patterns get no multiplier.
                        if (HeatExchangerGeometry.CoilPatternCode == "P")
                        {
                            if (!HeatExchangerGeometry.IsHotCoil)
                            {
                                CGO_COEFF = 1.0 + 6.8 * Math.Pow(Math.Pow(HeatExchangerGeometry.FluidTubeVelocity_ftSEC, 2.0) *
                               HeatExchangerGeometry.TubesHigh * HeatExchangerGeometry.RowsDeep * HeatExchangerGeometry.FinLength_in / (HeatExchangerGeometry.CircuitQuantity * 100), -0.6);
                                if (CGO_COEFF > 2.9)
                                {
                                    CGO_COEFF = 2.9;
                                }
                                nFouling *= CGO_COEFF;
                            }
                            else
                            {
                                CGO_COEFF = -5.3 + 8.2 * Math.Pow(Math.Pow(HeatExchangerGeometry.FluidTubeVelocity_ftSEC, 2.0) * HeatExchangerGeometry.TubesHigh * HeatExchangerGeometry.RowsDeep *
                               HeatExchangerGeometry.FinLength_in / (HeatExchangerGeometry.CircuitQuantity * 100), -0.04);
                                if (CGO_COEFF > 2.35)
                                {
                                    CGO_COEFF = 2.35;
                                }
                                nFouling *= CGO_COEFF;
                            }
                        }
                    }
                    break;
                // Applications outside the listed set, such as "N" or "S", throw here.
                default:
                    throw new NotImplementedException($"Received unknown/invalid {nameof(HeatExchangerGeometry.CoilApplication)} ({HeatExchangerGeometry.CoilApplication}).");

            }

            // For the listed applications this is the water-side head in feet; it starts as NaN
            // and is replaced on every path that reaches this return.
            return nFouling;
        }
        /// <summary>
        /// Maps a connection code to the connection diameter, header diameter and a text
        /// description, all in inches. The lookup trims the code, and an unknown code throws.
        /// </summary>
        private static void CC_GetConnectionHeader(string X_tmp, out double c_tmp, out double d_tmp, out string des_tmp)
        {
            // Trimming lets padded codes match.
            switch (X_tmp.Trim())
            {
                case "1":
                    c_tmp = .375;
                    d_tmp = .5;
                    des_tmp = "3/8 OD";
                    break;
                case "2":
                    c_tmp = .5;
                    d_tmp = .625;
                    des_tmp = "1/2 OD";
                    break;
                case "3":
                    c_tmp = .625;
                    d_tmp = .875;
                    des_tmp = "5/8 OD";
                    break;
                case "4":
                    c_tmp = .875;
                    d_tmp = 1.125;
                    des_tmp = "7/8 OD";
                    break;
                case "5":
                    c_tmp = 1.125;
                    d_tmp = 1.375;
                    des_tmp = "1 1/8 OD";
                    break;
                case "6":
                    c_tmp = 1.375;
                    d_tmp = 1.625;
                    des_tmp = "1 3/8 OD";
                    break;
                case "7":
                    c_tmp = 1.625;
                    d_tmp = 2.125;
                    des_tmp = "1 5/8 OD";
                    break;
                case "8":
                    c_tmp = 2.125;
                    d_tmp = 2.625;
                    des_tmp = "2 1/8 OD";
                    break;
                case "9":
                    c_tmp = 2.625;
                    d_tmp = 3.125;
                    des_tmp = "2 5/8 OD";
                    break;
                case "A":
                    c_tmp = 3.125;
                    d_tmp = 3.625;
                    des_tmp = "3 1/8 OD";
                    break;
                case "B":
                    c_tmp = .3125;
                    d_tmp = .375;
                    des_tmp = "5/16 OD";
                    break;
                case "C":
                    c_tmp = .75;
                    d_tmp = 1.125;
                    des_tmp = "3/4 OD";
                    break;
                case "D":
                    c_tmp = 4.125;
                    d_tmp = 4.25;
                    des_tmp = "4 1/8 OD";
                    break;
                case "E":
                    c_tmp = .1875;
                    d_tmp = .3125;
                    des_tmp = "3/16 OD";
                    break;
                default:
                    throw new NotImplementedException($"Received unknown/invalid {nameof(HeatExchangerGeometry.CoilPatternCode)} ({X_tmp}).");
            }
        }
        /// <summary>
        /// Air-side pressure drop in inches of water. A base value comes from per-pattern,
        /// per-treatment power laws in face velocity scaled by rows and fin count. A wet coil
        /// multiplies it by a condensate factor, and corrections for fin thickness, mean air
        /// temperature and density relative to sea level follow. Pattern "1", and any treatment not
        /// listed for a pattern, leave the base at zero.
        /// </summary>
        private double CC_nAirPD()
        {
            double nPD_a;

            nPD_a = 0.0;
            double nUnnamedTemp = 0;
            double nqf = 0;

            // Fin count factor, linear with 1.0 at 12 fins per inch: 10 gives 0.875 and 14 gives
            // 1.125.
            double nEFF = (HeatExchangerGeometry.FinsPerInch - 12) * .0625 + 1.0;
            // Patterns "6" and "7" share identical coefficients.
            if (HeatExchangerGeometry.CoilPatternCode == "6")
            {
                if (HeatExchangerGeometry.FinTreatment == "C")
                {
                    // The "C" row factor is (rows - 2) x 0.385 + 1: 2 rows give 1.0, 4 rows 1.77
                    // and 1 row 0.615.
                    nPD_a = .0067 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100.0, 1.772) * ((HeatExchangerGeometry.RowsDeep - 2) * .385 +
                       1.0) * nEFF;
                }
                else if (HeatExchangerGeometry.FinTreatment == "L")
                {
                    nPD_a = .0057 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100.0, 1.588) * HeatExchangerGeometry.RowsDeep * nEFF;
                }
                else if (HeatExchangerGeometry.FinTreatment == "S")
                {
                    nPD_a = .0052 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100.0, 1.658) * HeatExchangerGeometry.RowsDeep * nEFF;
                }
                else if (HeatExchangerGeometry.FinTreatment == "R")
                {
                    nPD_a = .0082 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100.0, 1.575) * HeatExchangerGeometry.RowsDeep * nEFF;
                }
            }
            else
            {
                if (HeatExchangerGeometry.CoilPatternCode == "7")
                {
                    if (HeatExchangerGeometry.FinTreatment == "C")
                    {
                        nPD_a = .0067 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100.0, 1.772) * ((HeatExchangerGeometry.RowsDeep - 2) * .385 +
                       1.0) * nEFF;
                    }
                    else if (HeatExchangerGeometry.FinTreatment == "L")
                    {
                        nPD_a = .0057 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100.0, 1.588) * HeatExchangerGeometry.RowsDeep * nEFF;
                    }
                    else if (HeatExchangerGeometry.FinTreatment == "S")
                    {
                        nPD_a = .0052 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100.0, 1.658) * HeatExchangerGeometry.RowsDeep * nEFF;
                    }
                    else if (HeatExchangerGeometry.FinTreatment == "R")
                    {
                        nPD_a = .0082 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100.0, 1.575) * HeatExchangerGeometry.RowsDeep * nEFF;
                    }
                }
                else
                {
                    if (HeatExchangerGeometry.CoilPatternCode == "3")
                    {
                        if (HeatExchangerGeometry.FinTreatment == "C")
                        {
                            nPD_a = .0078 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100.0, 1.772) * ((HeatExchangerGeometry.RowsDeep - 2) * .385 +
                         1.0) * nEFF;
                        }
                        else if (HeatExchangerGeometry.FinTreatment == "L")
                        {
                            nPD_a = .0066 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100.0, 1.588) * HeatExchangerGeometry.RowsDeep * nEFF;
                        }
                        else if (HeatExchangerGeometry.FinTreatment == "S")
                        {
                            nPD_a = .006 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100.0, 1.658) * HeatExchangerGeometry.RowsDeep * nEFF;
                        }
                        else if (HeatExchangerGeometry.FinTreatment == "R")
                        {
                            nPD_a = .0092 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100.0, 1.575) * HeatExchangerGeometry.RowsDeep * nEFF;
                        }
                    }
                    else
                    {
                        if (HeatExchangerGeometry.CoilPatternCode == "P")
                        {
                            if (HeatExchangerGeometry.FinTreatment == "C")
                            {
                                nPD_a = .0094 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100.0, 1.772) * ((HeatExchangerGeometry.RowsDeep - 2) * .475 +
                             1.0) * nEFF;
                            }
                            else if (HeatExchangerGeometry.FinTreatment == "L")
                            {
                                nPD_a = .008 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100.0, 1.588) * HeatExchangerGeometry.RowsDeep * nEFF;
                            }
                            else if (HeatExchangerGeometry.FinTreatment == "S")
                            {
                                nPD_a = .0073 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100.0, 1.658) * HeatExchangerGeometry.RowsDeep * nEFF;
                            }
                            else if (HeatExchangerGeometry.FinTreatment == "R")
                            {
                                nPD_a = .01095 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100.0, 1.575) * HeatExchangerGeometry.RowsDeep * nEFF;
                            }
                        }
                        else
                        {
                            if (HeatExchangerGeometry.CoilPatternCode == "5")
                            {
                                if (HeatExchangerGeometry.FinTreatment == "C")
                                {
                                    // A single-row "5" coil with "C" fins uses a fixed 0.525 row
                                    // factor instead of the row formula.
                                    if (HeatExchangerGeometry.RowsDeep == 1)
                                    {
                                        nPD_a = .0105 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100.0, 1.772) * .525 * nEFF;
                                    }
                                    else
                                    {
                                        nPD_a = .0105 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100.0, 1.772) * ((HeatExchangerGeometry.RowsDeep - 2) *
                                   .55 + 1.0) * nEFF;
                                    }
                                }
                                else if (HeatExchangerGeometry.FinTreatment == "L")
                                {
                                    nPD_a = .009 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100.0, 1.588) * HeatExchangerGeometry.RowsDeep * nEFF;
                                }
                                else if (HeatExchangerGeometry.FinTreatment == "S")
                                {
                                    nPD_a = .0081 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100.0, 1.658) * HeatExchangerGeometry.RowsDeep * nEFF;
                                }
                                else if (HeatExchangerGeometry.FinTreatment == "R")
                                {
                                    nPD_a = .01195 * Math.Pow(HeatExchangerGeometry.AirVelocity_ftMIN / 100.0, 1.575) * HeatExchangerGeometry.RowsDeep * nEFF;
                                }
                            }
                        }
                    }
                }
            }

            // For a wet coil the drop is raised when the air's wet-bulb-based temperature exceeds
            // entering water by at least 3 F.
            if (!HeatExchangerGeometry.IsDryCoil)
            {
                // The wet bulb minus half the dry-bulb to wet-bulb spread; for example, 80 F dry
                // bulb, 67 F wet bulb and 45 F water give 60.5 - 45 = 15.5 F.
                double nMeanOfDryBulbAndWetBulb = AirStreamEntering.WetBulb_F - (AirStreamEntering.DryBulb_F - AirStreamEntering.WetBulb_F) / 2.0;
                double iEqWetBulb = 0;

                iEqWetBulb = WaterEntering.Temperature;
                nUnnamedTemp = nMeanOfDryBulbAndWetBulb - iEqWetBulb;

                // For example, 10 FPI gives multiplier 0.682 and exponent 0.2718, so 15.5 F yields
                // 0.682 x 15.5^0.2718 = 1.436.
                if (nUnnamedTemp >= 3.0)
                {
                    double nxFPI_multiplier = 1.206838 * Math.Pow(HeatExchangerGeometry.FinsPerInch, -.2479246);
                    double nyFPI_exponent = .03835885 * Math.Pow(HeatExchangerGeometry.FinsPerInch, .8502904);
                    nqf = nxFPI_multiplier * Math.Pow(nUnnamedTemp, nyFPI_exponent);
                    nPD_a *= nqf;
                }
            }

            double nHeight_of_fins_in;
            double nPressureAirSide_by_Ave_Temp_btu_and_Density_lbm_ft3;
            double nDensityPressureRatio;
            // Fin thickness factor; 0.006 in gives 0.72341538 + 0.27623 = 0.9997.
            nHeight_of_fins_in = 0.72341538 + 46.038462 * HeatExchangerGeometry.FinThickness_in;
            // Reads the leaving dry bulb, so every caller sets AirStreamLeaving before calling
            // this method.
            double nAverageAirsideTemp = (AirStreamEntering.DryBulb_F + AirStreamLeaving.DryBulb_F) / 2.0;
            // Temperature factor; a 70 F mean gives 1.0001.
            double nTemperatureRatio = 0.86796581 + 0.0018876581 * nAverageAirsideTemp;
            nPressureAirSide_by_Ave_Temp_btu_and_Density_lbm_ft3 = AirStreamEntering.Density_lbmFT3;
            // density of the entering air at sea level
            double Second = new PsychrometricPoint(
                PsychrometricInputs.Temperatures,
                AirStreamEntering.DryBulb_F,
                AirStreamEntering.WetBulb_F,
                0)
                    .Density_lbmFT3;

            // Entering air density over the density at the same dry and wet bulb at zero altitude,
            // which is 1 for sea-level air.
            nDensityPressureRatio = nPressureAirSide_by_Ave_Temp_btu_and_Density_lbm_ft3 / Second;
            // The three corrections multiply the base; the pattern factors from CC_bAssignCoilProp
            // are not applied here.
            nPD_a = nPD_a * nTemperatureRatio * nHeight_of_fins_in * nDensityPressureRatio;

            return nPD_a;
        }
        /// <summary>
        /// Solves a hot water coil by iterating on the assumed leaving water temperature. The mean
        /// water temperature sets the inside coefficient, the effectiveness-NTU relation for the
        /// row count gives sensible capacity, and the guess moves halfway toward the computed
        /// leaving water until they agree within 0.01 F. Latent capacity is zero and the air keeps
        /// its entering humidity ratio.
        /// </summary>
        private void CC_DoHotWaterCalc()
        {
            int k1 = 0;
            int nEndReason = 0;

            double NTU, nEffectiveness, BIG, CW;

            // assumed leaving water temperature
            double nInitialFluidTemp = WaterEntering.Temperature;

            // One- and two-row coils divide the stored dry air resistance in place by 0.82 and
            // 0.91. The dry fin resistance was already computed from the undivided value.
            if (HeatExchangerGeometry.RowsDeep == 1)
            {
                HeatExchangerGeometry.R_AirConvectionDry = HeatExchangerGeometry.R_AirConvectionDry / .82;
            }
            else if (HeatExchangerGeometry.RowsDeep == 2)
            {
                HeatExchangerGeometry.R_AirConvectionDry = HeatExchangerGeometry.R_AirConvectionDry / .91;
            }
            else
            {
                HeatExchangerGeometry.R_AirConvectionDry = HeatExchangerGeometry.R_AirConvectionDry;
            }

            double nExitWaterCalc, nExitWater, nExitAirDB;
            do
            {
                k1++;
                // Mean of entering water and the current leaving-water guess; the first pass uses
                // the entering temperature alone.
                double nAvgFluidTemp = WaterEntering.Temperature * 0.5 + nInitialFluidTemp * 0.5;
                HeatExchangerGeometry.R_InsideTubeConvection = HeatExchangerGeometry.HXAreaRatio_OuterToInner / CC_nHSubI(nAvgFluidTemp);
                double nFouling = HeatExchangerGeometry.HXAreaRatio_OuterToInner * HeatExchangerGeometry.FoulingFactor;
                // Series sum of dry air, fin, inside film and fouling resistances on the
                // outside-area basis.
                CW = HeatExchangerGeometry.R_AirConvectionDry + HeatExchangerGeometry.R_TubeFinDry + HeatExchangerGeometry.R_InsideTubeConvection + nFouling;

                // Specific heat of water times water flow rate (BTU/h°F)
                double NUMQ1 = WaterEntering.MassFlowRatePoundsPerHour * WaterEntering.SpecificHeat;

                // Specific heat of air times air flow rate (BTU/h°F)
                double NUMQ2 = AirStreamEntering.MassFlow_lbmHOUR * AirStreamEntering.SpecificHeat_btuLBMR;
                // Air capacity rate over water capacity rate.
                BIG = NUMQ2 / NUMQ1;
                // NTU is outside area over air capacity rate times total resistance.
                NTU = HeatExchangerGeometry.mnAsubO / (NUMQ2 * CW);
                // Heat exchanger effectiveness (0.0 to 1.0)
                if (HeatExchangerGeometry.RowsDeep == 1 && BIG > 0.0)
                {
                    // For example, a ratio of 0.5 and NTU 2 give (1 - e^(-0.5 x 0.8647)) / 0.5 =
                    // 0.702.
                    nEffectiveness = (1.0 - Math.Exp(-BIG * (1.0 - Math.Exp(-NTU)))) / BIG;
                }
                else if (HeatExchangerGeometry.RowsDeep == 1 && BIG == 0.0)
                {
                    nEffectiveness = 1.0 - Math.Exp(-NTU);
                }
                else if (HeatExchangerGeometry.RowsDeep == 2 && BIG > 0.0)
                {
                    // The two-row form combines a half-NTU exponential with hyperbolic terms in
                    // the ratio times (1 - e^(-NTU/2)).
                    double nExp = Math.Exp(-BIG * (1.0 - Math.Exp(-NTU / 2.0)));
                    double NA = BIG * (1.0 - Math.Exp(-NTU / 2.0));
                    double nCosh = (Math.Exp(NA) + Math.Exp(-NA)) / 2.0;
                    double nSinh = (Math.Exp(NA) - Math.Exp(-NA)) / 2.0;
                    double nExp2 = Math.Exp(-NTU / 2.0);
                    nEffectiveness = 1.0 / BIG * (1.0 - nExp / (nCosh + nExp2 * nSinh));
                }
                else if (HeatExchangerGeometry.RowsDeep == 2 && BIG == 0.0)
                {
                    nEffectiveness = 1.0 - Math.Exp(-NTU);
                }
                else if (HeatExchangerGeometry.RowsDeep >= 3 && BIG == 1.0)
                {
                    // Counterflow effectiveness at equal capacity rates: NTU 2 gives 0.667.
                    nEffectiveness = NTU / (NTU + 1.0);
                }
                else
                {
                    // Counterflow effectiveness, also used for any row count the branches above do
                    // not match. For example, NTU 2 and ratio 0.5 give (1 - 0.3679) / (1 - 0.1839)
                    // = 0.7746.
                    nEffectiveness = (1.0 - Math.Exp(-NTU * (1.0 - BIG))) / (1.0 - BIG * Math.Exp(-NTU * (1.0 - BIG)));
                }
                // For example, 4000 lb/h of air at cp 0.24, effectiveness 0.6 and a 180 F to 60 F
                // gap give 69120 Btu/h.
                CapacitySensible_btuHOUR = AirStreamEntering.MassFlow_lbmHOUR * AirStreamEntering.SpecificHeat_btuLBMR * nEffectiveness * (WaterEntering.Temperature - AirStreamEntering.DryBulb_F);

                CapacitySensible_btuHOUR *= HeatExchangerGeometry.QFudgeFactor;
                // The same example raises the air by 69120 / 960 = 72 F and, with 6000 lb/h of
                // water at cp 1, lowers the water by 11.52 F to 168.48 F.
                nExitAirDB = AirStreamEntering.DryBulb_F + CapacitySensible_btuHOUR / (AirStreamEntering.MassFlow_lbmHOUR * AirStreamEntering.SpecificHeat_btuLBMR);
                nExitWater = WaterEntering.Temperature - CapacitySensible_btuHOUR / (WaterEntering.MassFlowRatePoundsPerHour * WaterEntering.SpecificHeat);
                CapacityTotal_btuHOUR = CapacitySensible_btuHOUR;

                // move the assumed leaving water temperature halfway toward the computed one
                nExitWaterCalc = nExitWater;
                // Agreement within 0.01 F ends the loop; otherwise the guess moves halfway toward
                // the computed leaving water, so the first step from 180 F toward 168.48 F lands
                // at 174.24 F.
                if (Math.Abs(nExitWaterCalc - nInitialFluidTemp) < .01)
                {
                    nEndReason = 3;
                }
                else if (nInitialFluidTemp > nExitWaterCalc)
                {
                    nInitialFluidTemp -= (nInitialFluidTemp - nExitWaterCalc) / 2.0;
                }
                else
                {
                    nInitialFluidTemp += (nExitWaterCalc - nInitialFluidTemp) / 2.0;
                }

                // More than 100 passes throw; the capacities assigned during the last pass stay on
                // the instance.
                if (k1 > 100)
                {
                    throw new ExceedsIterationLimitsException("Unable to calculate hot water coil performance.");
                }
            } while (nEndReason != 3);

            // Heating adds no moisture, so the leaving air keeps the entering humidity ratio.
            CapacityLatent_btuHOUR = 0.0;
            AirStreamLeaving = new AirStreamPoint(AirStreamEntering);
            AirStreamLeaving.UpdateConditions(PsychrometricInputs.TemperatureHumidityAltitude,
                nExitAirDB, AirStreamEntering.HumidityRatio_lbmLBM, AirStreamEntering.Altitude_ft);

            // Called after the leaving air is set, since the air drop averages entering and
            // leaving dry bulbs.
            PressureDropAirSide_inwg = CC_nAirPD();
            AirStreamLeaving.RelativePressure_inwg = AirStreamEntering.RelativePressure_inwg - PressureDropAirSide_inwg;
            PressureDropWaterSide_ft = CC_nFluidPD();
            PressureDropWaterSide_psi = PressureDropWaterSide_ft * WaterEntering.Density / 144.0;
            WaterLeaving = WaterEntering.CopyOf();
            WaterLeaving.UpdateConditions(FluidPointInputOption.PressureTemperature,
                WaterEntering.Pressure - PressureDropWaterSide_psi, nExitWater);
        }
        private void CC_DoSteamCalc()
        {
            // One pass with no iteration: the inside coefficient is taken at the steam saturation
            // temperature, and the resistance sum omits the fouling term.
            HeatExchangerGeometry.R_InsideTubeConvection = HeatExchangerGeometry.HXAreaRatio_OuterToInner / CC_nHSubI(WaterEntering.SaturationTemperature);
            double CW = HeatExchangerGeometry.R_AirConvectionDry + HeatExchangerGeometry.R_TubeFinDry + HeatExchangerGeometry.R_InsideTubeConvection;

            // The mnso term from CC_bAssignCoilProp over the total resistance.
            double Ratio = HeatExchangerGeometry.mnso / CW;
            // The exponent is rows times that ratio over face velocity times 60, air density and
            // cp.
            double nUnnamedTemp = Math.Exp(
                HeatExchangerGeometry.RowsDeep * Ratio
                    / (HeatExchangerGeometry.AirVelocity_ftMIN * 60.0
                        * AirStreamEntering.Density_lbmFT3
                        * AirStreamEntering.SpecificHeat_btuLBMR));
            // (e^x - 1) / e^x equals 1 - e^-x; for example, x = 1 gives an effectiveness of 0.632.
            double iEffectiveness = (nUnnamedTemp - 1.0) / nUnnamedTemp;

            // Sensible capacity uses the gap between saturation temperature and entering dry bulb,
            // and total equals sensible.
            CapacitySensible_btuHOUR = AirStreamEntering.MassFlow_lbmHOUR * AirStreamEntering.SpecificHeat_btuLBMR * iEffectiveness * (WaterEntering.SaturationTemperature - AirStreamEntering.DryBulb_F);

            CapacityTotal_btuHOUR = CapacitySensible_btuHOUR;

            AirStreamLeaving = new AirStreamPoint(AirStreamEntering);
            // Leaving dry bulb is the entering one plus capacity over air mass flow and cp;
            // humidity ratio is kept.
            double nLeavingDryBulb = CapacitySensible_btuHOUR / AirStreamEntering.MassFlow_lbmHOUR / AirStreamEntering.SpecificHeat_btuLBMR + AirStreamEntering.DryBulb_F;
            AirStreamLeaving.UpdateConditions(PsychrometricInputs.TemperatureHumidityAltitude,
                nLeavingDryBulb, AirStreamEntering.HumidityRatio_lbmLBM, AirStreamEntering.Altitude_ft);
            
            PressureDropAirSide_inwg = CC_nAirPD();
            AirStreamLeaving.RelativePressure_inwg = AirStreamEntering.RelativePressure_inwg - PressureDropAirSide_inwg;
            // The fluid leaves as an unchanged copy, and no water-side pressure drop is computed
            // for steam.
            WaterLeaving = WaterEntering.CopyOf();
            // Condensate comes from the entering fluid temperature and total capacity.
            CondensateRateSteam = HeatExchangerManager.Condensate(WaterEntering.Temperature, CapacityTotal_btuHOUR);
        }

        /// <summary>
        /// Takes the coil application and flow rate and returns the connection
        /// size code needed.  Yes, some stuff is hardcoded in due to legacy code.
        /// </summary>
        /// <param name="sCoilApp">The coil application code</param>
        /// <param name="nGpm">The flow rate of the water</param>
        /// <returns></returns>
        internal static string CheckConnectionCode(string sCoilApp, double nGpm)
        {
            // Codes rise with flow; each code is a key of CC_GetConnectionHeader. For example, 7
            // gpm gives "4", which maps to a 0.875 in connection and a 1.125 in header.
            string header = string.Empty;
            switch (sCoilApp)
            {
                case "B":
                case "D":
                case "L":
                case "W":
                case "X":
                    // Each threshold is inclusive, so exactly 2.5 gpm gives "3"; flows above 250
                    // gpm throw.
                    if (nGpm <= 2.5)
                    {
                        header = "3";
                    }
                    else if (nGpm <= 7)
                    {
                        header = "4";
                    }
                    else if (nGpm <= 14)
                    {
                        header = "5";
                    }
                    else if (nGpm <= 24)
                    {
                        header = "6";
                    }
                    else if (nGpm <= 40)
                    {
                        header = "7";
                    }
                    else if (nGpm <= 80)
                    {
                        header = "8";
                    }
                    else if (nGpm <= 150)
                    {
                        header = "9";
                    }
                    else if (nGpm <= 250)
                    {
                        header = "A";
                    }
                    else
                    {
                        throw new NotImplementedException($"Received unknown/invalid flow rate ({nGpm} GPM).");
                    }
                    break;
                // Application "N" returns an empty code, which CC_nFluidPD treats as no connection
                // lookup.
                case "N":
                    break;
                // Any other application code throws, including "S", which CC_nHSubI accepts.
                default:
                    throw new NotImplementedException($"Received unknown/invalid {nameof(HeatExchangerGeometry.CoilApplication)} ({sCoilApp}).");
            }
            return header;
        }
    }
}
