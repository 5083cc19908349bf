/*
 * Computes the steady performance of a finned-tube coil for one time step with the
 * effectiveness-NTU method, handling a dry or fully wet air side and a single-phase or two-phase
 * inner fluid. The constructor fills only the inch-based geometry and circuit fields from the coil
 * entity; the ft-based geometry, air-side and inner-fluid fields are not assigned there and start
 * at zero until set from outside. CalculatePerformance then runs four steps that share state
 * through fields: resistances and UA values, the dry/wet decision, capacities, and leaving air and
 * fluid streams. IsCoilDry, set in the second step, picks the branch taken in each later step.
 */
using System;
using System.Collections.Generic;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Entity;

namespace QUANOTO.Platform.Performance.HeatExchanger
{
    /// <summary>
    /// Holds every input, intermediate and result of one coil calculation as mutable fields, so the
    /// order of calls decides which values are current.
    /// </summary>
    internal class ExperimentalCoil
    {
        #region Members

        #region CoilProperties

        internal double FaceArea_Coil_ft2; // total free cross-sectinoal area for gas flow through coil (SI: A_Coil(*10.76))
        internal double FinArea_ft2; // total wetted surface area of finned tubes (fins(ft2) and tubes(back of the fins!!!)).
        /// <summary>
        /// Unfinned base area; CalculateFinEfficiency adds it at an efficiency of 1 when it
        /// area-weights the overall surface efficiency.
        /// </summary>
        internal double FinBaseArea_ft2;
        internal double FinDepthInAirflowDirection_ft; // used for index of power calculation (SI: D_air)
        internal double FinThickness_ft;
        internal int FinsPerInch;
        /// <summary>
        /// Set by DetermineIfCoilIsWet. When true, capacity uses the entering dry bulb and the dry
        /// UA; otherwise it uses the equivalent dry bulb and the wet UA.
        /// </summary>
        internal bool IsCoilDry;
        internal bool IsCoilPartiallyWetWithCondensate;
        internal bool IsCoilPartiallyWetWithoutCondensate;
        internal bool IsCoilFullyWet;
        internal double LengthTube_ft; // length of 1 tube in the coil X number of tubes

        internal double RowsDeep;
        internal double TubeID_ft; // internal diameter of tube. (D_stubID.in/SI_D_stubID.m/1000/0.3048, in ft)
        internal double TubeOD_ft; // external diameter of tube. (D_stubOD.in/SI_D_stubOD.m/1000/0.3048, in ft)
        /// <summary>
        /// Inner surface area used in the inner-fluid resistance 1/(h·A).
        /// </summary>
        internal double TubeAreaInternal_ft2;
        internal double TubeSpacingHeight_ft; // s_l.in/in2ft (nominal depth spacing between tubes)
        internal double RowSpacing_ft; // s_t.in ("nominal" column spacing between tubes) 
        /// <summary>
        /// Larger of the entity's circuit count and the summed tubes-high of the four circuits.
        /// </summary>
        internal double TubeQuantity;
        /// <summary>
        /// Selects the sign of the inner-fluid enthalpy change in CalculateLeavingConditions:
        /// subtracted when true, added when false.
        /// </summary>
        internal bool isCounterFlowHeatExchanger;

        #region CoilProperties Set From Entity

        internal readonly CoilApplication CoilApplication;
        internal readonly FinAndTubeCoilFinPatternFactor FinPatternFactor;
        internal readonly FinAndTubeCoilFinTreatment FinTreatment;
        internal readonly CoilMaterial FinMaterial;
        internal readonly int CircuitQuantity;

        internal readonly int TubesHighCircuit1;
        internal readonly int TubesHighCircuit2;
        internal readonly int TubesHighCircuit3;
        internal readonly int TubesHighCircuit4;

        /// <summary>
        /// Falls back to TubesHighCircuit1 when the entity gives no feed count for circuit 1.
        /// </summary>
        internal readonly int FeedsCircuit1;
        internal readonly int FeedsCircuit2;
        internal readonly int FeedsCircuit3;
        internal readonly int FeedsCircuit4;

        internal readonly double FinHeight_in;
        internal readonly double FinLength_in;
        internal readonly double FinThickness_in;
        internal readonly double FaceArea_in2;
        internal readonly double FinDepth_in;
        internal readonly double RowSpacing_in;

        internal readonly bool IsRifledTubing;
        internal readonly bool IsInterlaced;
        internal bool IsHotCoil;
        /// <summary>
        /// Reset to 0 by the entity constructor.
        /// </summary>
        internal double FoulingFactor;

        internal readonly double TubeWallThickness_in;
        internal readonly double TubeOD_in;
        internal readonly double TubeID_in;
        internal readonly double TubeSpacingHeight_in;

        internal readonly double TubeAreaInternal_in2; // total cross sectional FLOW area of the tube.
        internal double VolumeInternal_in3; // The volume of the tube (useful when calculating wall density).
        internal double LengthTubesTotal_in;

        #endregion

        internal double MassVaporCondensate_lb; // only used in wet calcs (SI: m_condensate_kg)
        /// <summary>
        /// Passed to every psychrometric state built in this class.
        /// </summary>
        internal int Altitude; // SI: H_altitude.m
        #endregion

        #region Air Properties
        internal double ACFM; // ft3/min
        internal double w_EA; // lb/lb
        internal double i_EA; // BTU/lb
        /// <summary>
        /// Read by the air Reynolds number in CalculateAirSideHeatTransferCoefficient.
        /// </summary>
        internal double Density_Air_lb_ft3; // lb/ft3
        internal double Velocity_air_ft_hr;
        internal double Viscosity_air_lbm_fthr;
        internal double MassFlow_air_lb_hr;
        internal double Prandtl_Air; // Pr_air
        internal double Density_air_lb_ft3;
        #endregion

        #region Fluid Properties/Condensate

        internal int RowNumber;
        /// <summary>
        /// 0 or 1 means single-phase inner fluid. Any other value makes Cp_innerFluid_1 infinite
        /// and sends CalculateEffectiveness to the two-phase formula when it lies strictly between
        /// 0 and 1.
        /// </summary>
        internal double Quality;
        internal double Prandtl_innerFluid;
        internal double Density_innerFluid_lb_ft3;
        internal double Velocity_innerFluid_ft_hr;
        internal double VolumetricFlowRate_innerFluid_gal_min;
        internal double Viscosity_innerFluid_lbm_fthr;
        internal FluidType FluidType;
        internal double Pressure_innerFluid;
        internal double Enthalpy_innerFluid;

        #endregion

        #region U_Values

        internal double R_air_dry;
        internal double R_air_wet;
        internal double R_tube;
        internal double R_innerFluid;
        internal double h_air_dry;
        internal double h_air_wet;
        internal double k_air;
        internal double Cp_air_1;
        private double cp_innerFluid_1;
        /// <summary>
        /// Forces an infinite specific heat whenever Quality is not exactly 0 or 1. That makes
        /// Capacity_InnerFluid infinite, so Cmin becomes the air capacity and Cratio = Cmin/∞ = 0.
        /// </summary>
        public double Cp_innerFluid_1
        {
            get
            {
                // The getter also overwrites the backing field, so a value stored while
                // single-phase is lost once the getter runs with a two-phase Quality.
                if (Quality != 0 && Quality != 1)
                {
                    cp_innerFluid_1 = double.PositiveInfinity;
                    return cp_innerFluid_1;
                }
                return cp_innerFluid_1;
            }
            set
            {
                if (Quality != 0 && Quality != 1)
                {
                    cp_innerFluid_1 = double.PositiveInfinity;
                    return;
                }
                cp_innerFluid_1 = value;
            }
        }
        internal double h_innerFluid;
        internal double MassFlow_innerFluid_lb_hr;
        internal double k_innerFluid_btu_hrftF;
        internal double k_tube_BTU_FtHrF;
        internal double k_fin;
        internal double FinEfficiency_dry;
        internal double FinEfficiency_wet;
        internal double FinEfficiency_partiallyWet;

        #endregion

        #region Leaving Conditions

        /// <summary>
        /// Critical entering dry bulb found with the dry air resistance; the coil is treated as dry
        /// only when T_EA_db is above it.
        /// </summary>
        internal double T_Crit1;
        internal double T_Crit23;
        internal double T_Crit4;

        internal double T_EA_db;
        internal double T_EA_wb;
        internal double T_EA_dp;

        internal double T_LA_db;
        internal double T_LA_wb;

        internal double T_innerFluid;
        /// <summary>
        /// Equivalent entering dry bulb found with the wet air resistance; wet-coil capacity uses
        /// it in place of T_EA_db.
        /// </summary>
        internal double T_equivalent_EA_db;
        internal double T_equivalent_LA_db;
        internal double T_finAvg_db;

        // Performance

        internal double Capacity_Air;
        internal double Capacity_InnerFluid;
        internal double CapacityTotal_btuHR;
        internal double CapacitySensible_btuHR;
        internal double CapacityLatent_btuHR;

        internal double Cmin;
        internal double Cmax;
        internal double Cratio;
        internal double Effectiveness;
        internal double NTU;

        internal double OverallHeatTransferCoeffUA_dry;
        internal double OverallHeatTransferCoeffUA_wet;

        #endregion

        #region Outputs

        public AirStreamPoint AirStreamLeaving { get; set; }
        public FluidStreamPoint FluidStreamLeaving { get; set; }
        /// <summary>
        /// Stays at double.MaxValue until CalculateSensibleHeatRatio runs, and the dry path never
        /// updates it.
        /// </summary>
        internal double SensibleHeatRatio = double.MaxValue;
        public double PercentFaceArea = double.MaxValue;
        public double PercentRowFraction = double.MaxValue;

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// Copies geometry and circuit data from the entity and derives internal area and total
        /// tube length in inches. An unknown fin treatment or fin material code throws
        /// NotSupportedException.
        /// </summary>
        internal ExperimentalCoil(HeatExchangerFinTubeCoil coil)
        {
            // Parse coil strings into real values.
            FinHeight_in = coil.FinHeight;
            FinLength_in = coil.FinLength;
            FaceArea_in2 = FinHeight_in * FinLength_in;
            FinsPerInch = System.Convert.ToInt32(coil.FinsPerInch);

            switch (coil.FinTreatment)
            {
                case "C":
                    FinTreatment = FinAndTubeCoilFinTreatment.Clean;
                    break;
                case "L":
                    FinTreatment = FinAndTubeCoilFinTreatment.Light;
                    break;
                case "S":
                    FinTreatment = FinAndTubeCoilFinTreatment.Standard;
                    break;
                case "R":
                    FinTreatment = FinAndTubeCoilFinTreatment.Rough;
                    break;
                default:
                    throw new NotSupportedException();
            }

            // A missing thickness becomes NaN rather than 0, and NaN carries into every result
            // that uses it.
            FinThickness_in = coil.FinThickness.GetValueOrDefault(double.NaN);

            switch (coil.FinMaterial)
            {
                case "A":
                    FinMaterial = CoilMaterial.Aluminum;
                    break;
                case "C":
                    FinMaterial = CoilMaterial.Copper;
                    break;
                default:
                    throw new NotSupportedException();
            }

            // Fills tube OD, row spacing, fin pattern factor and tube height spacing from the
            // pattern code through out parameters, so these readonly fields are assigned only
            // here.
            HeatExchangerManager.GetCoilTubeSpacingValues(
                coil.CoilPatternCode,
                out TubeOD_in,
                out RowSpacing_in,
                out FinPatternFactor,
                out TubeSpacingHeight_in
            );

            TubeWallThickness_in = coil.TubeWallThickness.GetValueOrDefault(double.NaN);
            // Example: 0.375 in OD with a 0.016 in wall gives 0.375 − 0.032 = 0.343 in ID. A NaN
            // wall thickness makes the ID NaN.
            TubeID_in = TubeOD_in - (2 * TubeWallThickness_in);

            RowsDeep = System.Convert.ToInt32(coil.RowsDeep);

            var circuitQuantity = System.Convert.ToInt32(coil.Circuit.GetValueOrDefault(0));
            TubesHighCircuit1 = System.Convert.ToInt32(coil.Circuit1.GetValueOrDefault(0));
            TubesHighCircuit2 = System.Convert.ToInt32(coil.Circuit2.GetValueOrDefault(0));
            TubesHighCircuit3 = System.Convert.ToInt32(coil.Circuit3.GetValueOrDefault(0));
            TubesHighCircuit4 = System.Convert.ToInt32(coil.Circuit4.GetValueOrDefault(0));
            FeedsCircuit1 = System.Convert.ToInt32(coil.Feed1.GetValueOrDefault(0));
            FeedsCircuit2 = System.Convert.ToInt32(coil.Feed2.GetValueOrDefault(0));
            FeedsCircuit3 = System.Convert.ToInt32(coil.Feed3.GetValueOrDefault(0));
            FeedsCircuit4 = System.Convert.ToInt32(coil.Feed4.GetValueOrDefault(0));

            // A zero feed count for circuit 1 is replaced by its tubes-high count; circuits 2–4
            // keep 0.
            if (FeedsCircuit1 == 0)
            {
                FeedsCircuit1 = System.Convert.ToInt32(coil.Circuit1.GetValueOrDefault(0));
            }

            // Exact, case-sensitive comparisons; any other value gives false.
            IsRifledTubing = coil.Rifled == "Y";
            IsInterlaced = coil.Split == "IT";
            FoulingFactor = 0;

            // Runs on the entity before its VolumeInternal_in3 is copied and used for the internal
            // area below.
            HeatExchangerManager.CalculateCoilVolumes(coil);
            VolumeInternal_in3 = coil.VolumeInternal_in3;

            // Example: circuit count 0 with circuits 10, 10, 0, 0 gives Max(0, 20) = 20 tubes.
            TubeQuantity = Math.Max(circuitQuantity, TubesHighCircuit1 + TubesHighCircuit2 + TubesHighCircuit3 + TubesHighCircuit4);

            // Computed as 4·V/ID; for a round tube of volume π·ID²·L/4 this equals π·ID·L, the
            // inner wall area.
            TubeAreaInternal_in2 = ((4 * coil.VolumeInternal_in3) / (TubeID_in));
            // Example: 20 tubes × 48 in fin length = 960 in of tubing.
            LengthTubesTotal_in = TubeQuantity * coil.FinLength;
        }

        /// <summary>
        /// Leaves every readonly geometry field at its default of 0, and none of them can be
        /// assigned later.
        /// </summary>
        internal ExperimentalCoil()
        {

        }

        #endregion

        #region Main Methods for Coil each Time Step

        /// <summary>
        /// Order matters. Wetness needs R_air_dry, R_air_wet and MassVaporCondensate_lb from step
        /// one; capacities need IsCoilDry and T_equivalent_EA_db from step two; leaving conditions
        /// need the capacities and SensibleHeatRatio.
        /// </summary>
        public void CalculatePerformance()
        {
            CalculatOverallHeatTransferCoefficients();
            DetermineIfCoilIsWet();
            CalculateCapacities();
            CalculateLeavingConditions();
        }

        #endregion

        #region Inputs Methods (Performance Parameters)

        #region Overall Heat Transfer Coefficient
        /// <summary>
        /// Builds dry and wet UA from three series resistances: air side with fin efficiency, tube
        /// wall and inner-fluid film. The film coefficients must be set before the fin efficiencies
        /// and resistances that read them.
        /// </summary>
        internal void CalculatOverallHeatTransferCoefficients()
        {
            h_innerFluid = CalculateRefrigerantHeatTransferCoefficient();
            // h_air_dry and h_air_wet must be set before CalculateFinEfficiency, because the fin parameter m is
            // built from h_air_dry in the dry call and from h_air_wet in the wet call.
            h_air_dry = CalculateAirSideHeatTransferCoefficient();
            h_air_wet = CalculateAirSideHeatTransferCoefficient(true);
            // Tube conductivity is fixed here and overwrites any value set from outside on each
            // call.
            k_tube_BTU_FtHrF = 239; // btu/hrftF
            FinEfficiency_dry = CalculateFinEfficiency(false);
            // The wet call runs last, so MassVaporCondensate_lb keeps the wet fin parameter when
            // DetermineIfCoilIsWet reads it.
            FinEfficiency_wet = CalculateFinEfficiency(true);
            R_air_dry = CalculateResistanceAir(FinEfficiency_dry, h_air_dry, FinArea_ft2);
            R_air_wet = CalculateResistanceAir(FinEfficiency_wet, h_air_wet, FinArea_ft2);
            R_tube = CalculateResistanceCoppper(TubeOD_ft, TubeID_ft, k_tube_BTU_FtHrF, LengthTube_ft);
            R_innerFluid = CalculateResistanceRefrigerant(h_innerFluid, TubeAreaInternal_ft2);
            // Example: R_air 0.001 + R_tube 0.0001 + R_inner 0.0009 = 0.002 hr·F/Btu gives UA =
            // 500 Btu/hr·F.
            OverallHeatTransferCoeffUA_dry = 1 / (R_air_dry + R_tube + R_innerFluid);
            OverallHeatTransferCoeffUA_wet = 1 / (R_air_wet + R_tube + R_innerFluid);
        }
        /// <summary>
        /// Inner-fluid film coefficient from the Reynolds number, a friction factor
        /// 0.0791·Re^−0.25, and a Nusselt number of the Gnielinski form scaled by k/ID.
        /// </summary>
        internal double CalculateRefrigerantHeatTransferCoefficient()
        {
            var NRe = (Density_innerFluid_lb_ft3 * TubeID_ft * Velocity_innerFluid_ft_hr) / Viscosity_innerFluid_lbm_fthr; // Eq. 3.36 (p. 209);
            // Example: NRe = 10000 gives f = 0.0791/10 = 0.00791, so f/2 = 0.003955 in the next
            // line.
            var f = 0.0791 / Math.Pow(NRe, 0.25); // Eq. 3.37 (p. 209).
            // When NRe is below 1000, the (NRe − 1000) term makes the result negative, and a zero
            // NRe makes f infinite.
            var h_refr = ((f / 2) * (NRe - 1000) * Prandtl_innerFluid) / (1 + 12.7 * Math.Pow((f / 2), 0.5) * (Math.Pow(Prandtl_innerFluid, (2.0 / 3.0)) - 1)) * (k_innerFluid_btu_hrftF / TubeID_ft); // Eq. 3.38 (p. 209)
            return h_refr;
        }
        /// <summary>
        /// Air-side coefficient from a mass flux over the coil face area, a Prandtl number computed
        /// from Cp·μ/k rather than the Prandtl_Air field, and a correlation chosen by row count.
        /// Wet calls multiply the result by a Reynolds-based factor.
        /// </summary>
        internal double CalculateAirSideHeatTransferCoefficient(bool isWetCalculation = false)
        {
            // The length scale is the fin depth in the airflow direction, and the velocity is
            // Velocity_air_ft_hr, not GmaxAir.
            var Re_air = (Density_Air_lb_ft3 * FinDepthInAirflowDirection_ft * Velocity_air_ft_hr) / Viscosity_air_lbm_fthr;
            var GmaxAir = MassFlow_air_lb_hr / FaceArea_Coil_ft2;
            var Pr = (Cp_air_1 * Viscosity_air_lbm_fthr) / k_air;
            var sl = TubeSpacingHeight_ft;
            var st = RowSpacing_ft;
            var d = TubeOD_ft;
            // Clear gap between fins in ft. Example: 12 FPI divided by 1/12 is 144 fins/ft, whose
            // pitch is 1/144 ≈ 0.00694 ft; minus 0.0005 ft thickness leaves ≈ 0.00644 ft.
            var s = (1 / (FinsPerInch / (1d / 12d))) - FinThickness_ft;
            var n = RowsDeep;

            var h_Air = 1d;
            // Up to three rows, the bracket is raised to the power 3 − n. With n = 3 the power is
            // 0, the bracket becomes 1, and h = G·cp·Pr^(2/3)·1.043.
            if (n <= 3)
            {
                h_Air = GmaxAir * Cp_air_1 * Math.Pow(Pr, 2d / 3d) * 1.043 * Math.Pow(
                    Math.Pow(Re_air, -0.14) * Math.Pow(sl / st, -0.564) * Math.Pow(s / d, -0.123) * Math.Pow(sl / d, 1.17), 3d - n
                );
            }
            else
            {
                h_Air = GmaxAir * Cp_air_1 * Math.Pow(Pr, 2d / 3d) * 0.163 * (
                    Math.Pow(Re_air, -0.369) * Math.Pow(sl / st, 0.106) * Math.Pow(s / d, 0.0138) * Math.Pow(sl / d, 0.13)
                );
            }

            // Wet fin multiplication as defined in Eq. 3.15.
            // https://www.uni-due.de/imperia/md/content/wetec/forschen/vdimwa_2013_vortragsband_teil_b/wtmw_73.-slotta_seco_rotating_liquid_separator.pdf
            // This correlation is valid only below 5 m/s, but this equals nearly 1000 fpm hence no concern.
            if (isWetCalculation)
            {
                // Example: Re_air = 2000 gives 1.425 − 1.02 + 0.263·4 = 1.457, so the wet
                // coefficient is about 46% above the dry one.
                var wetFin = 1.425d - (0.51 * Re_air / 1000d) + (0.263d * Math.Pow((Re_air / 1000d), 2));
                h_Air *= wetFin;
            }

            return h_Air;
        }
        /// <summary>
        /// Fin efficiency from the fin parameter m and half the free tube spacing, area-weighted
        /// with the base area. The wet call scales m through c_wet from DetermineCwet; the dry call
        /// uses a c_wet of 1.
        /// </summary>
        internal double CalculateFinEfficiency(bool isFullyWetCalculation, bool isPartiallyWetCalculation = false)
        {
            var T_EA = T_EA_wb;
            var T_dewPoint = T_EA_dp;
            var i_EA = this.i_EA;
            // Dry bulb and wet bulb are both the dew point, which gives the saturated state at the
            // entering dew point.
            var air = new PsychrometricPoint(PsychrometricInputOption.DryBulbAndWetBulb, T_dewPoint, T_dewPoint, Altitude);
            double i_saturatedAir = air.Enthalpy;
            double wetBulb_saturatedAir = air.WetBulb;
            // The entering wet bulb is passed as the moist-air temperature and compared against
            // the saturated wet bulb.
            var c_wet = DetermineCwet(i_EA, i_saturatedAir, T_EA, wetBulb_saturatedAir, isFullyWetCalculation);
            var cp_condensate = 137d;
            // Half of (row spacing − tube OD), used as the effective fin length.
            var pitch = (RowSpacing_ft - TubeOD_ft) / 2;
            // The value stored is the square-root fin parameter m, not a mass. It is overwritten
            // on every call, and DetermineIfCoilIsWet later multiplies it by the fin depth.
            MassVaporCondensate_lb = Math.Pow((2 * (isFullyWetCalculation ? h_air_wet : h_air_dry) * c_wet) / (cp_condensate * FinThickness_ft), 0.5);

            // Example: m·pitch = 1 gives tanh(1)·cos(0.1)/1 ≈ 0.7616·0.995 ≈ 0.758. With m·pitch =
            // 0 the result is 0/0, which is NaN.
            var eff_f = Math.Tanh(MassVaporCondensate_lb * pitch) * Math.Cos(0.1 * MassVaporCondensate_lb * pitch) / (MassVaporCondensate_lb * pitch);
            // Example: fin area 100 ft², base area 20 ft², fin efficiency 0.758 gives (75.8 +
            // 20)/120 ≈ 0.798.
            eff_f = ((FinArea_ft2 * eff_f) + FinBaseArea_ft2) / (FinArea_ft2 + FinBaseArea_ft2);
            return eff_f;
        }
        /// <summary>
        /// Returns 1 for a dry calculation. For a wet one it returns the enthalpy-to-temperature
        /// slope between the moist and saturated states, divided by the air specific heat.
        /// </summary>
        internal double DetermineCwet(double i_MoistAir, double i_satAir, double wb_MoistAir, double wb_satAir, bool isFullyWetCalculation)
        {
            // Eq 3.17.
            var lewis = 1.0;
            if (isFullyWetCalculation)
            {
                // Example: an enthalpy difference of 10 Btu/lb over a wet-bulb difference of 20 F
                // gives 0.5; with Cp_air_1 = 0.24 the returned ratio is ≈ 2.08.
                var c_wet = (i_MoistAir - i_satAir) / (wb_MoistAir - wb_satAir);
                // For large total heat caused by high latent heat, conditions where the wb_MoistAir and wb_satAir are nearly identical, __.
                if (Math.Abs(wb_MoistAir - wb_satAir) < 0.0001)
                {
                    var psychUp = new PsychrometricPoint(PsychrometricInputOption.DryBulbAndWetBulb, wb_MoistAir + 0.01, wb_MoistAir + 0.01, Altitude);
                    var psychDown = new PsychrometricPoint(PsychrometricInputOption.DryBulbAndWetBulb, wb_MoistAir - 0.01, wb_MoistAir - 0.01, Altitude);
                    c_wet = (psychUp.Enthalpy - psychDown.Enthalpy) / (psychUp.DewPoint - psychDown.DewPoint);
                }
                lewis = c_wet / Cp_air_1;
            }

            return lewis;
        }
        internal double CalculateResistanceAir(
            double finEfficiency,
            double h_Air,
            double A_Fin
        )
        {
            return 1 / (finEfficiency * h_Air * A_Fin);
        }
        internal double CalculateResistanceCoppper(
            double tubeOD_ft,
            double tubeID_ft,
            double k_Copper_BTU_FtHrF,
            double lengthTube_ft
            )
        {
            return Math.Log(tubeOD_ft / tubeID_ft) / (2 * Math.PI * k_Copper_BTU_FtHrF * lengthTube_ft);
        }
        internal double CalculateResistanceRefrigerant(double h_Refr, double A_Refr)
        {
            return 1d / (h_Refr * A_Refr);
        }
        #endregion

        #region Wetness Detection Criteria
        /// <summary>
        /// Finds critical entering temperatures by bisection and classifies the coil. It sets
        /// IsCoilDry or IsCoilFullyWet and also T_Crit1, T_equivalent_EA_db, T_Crit23, T_Crit4 and
        /// T_finAvg_db.
        /// </summary>
        internal void DetermineIfCoilIsWet()
        {
            var T_EA = T_EA_db;
            var T_refrig = T_innerFluid;
            var T_TubeOD = 0d;

            // See Figure 3.2
            var R_air = R_air_dry; // First calculation is assuming the air-side is dry.
            // Solves the series-resistance split for the air-side temperature that gives
            // tube-surface temperature T3. Example: k = 0.5, T3 = 50, T_refrig = 40 gives (50 −
            // 20)/0.5 = 60. The function captures R_air, so reassigning R_air changes later calls.
            double CalcCriticalTemperature(double T3)
            {
                // This corresponds to Equations 3.20 and 3.22.
                var k2_Total = (R_air / (R_air + R_tube + R_innerFluid));
                var T4_Crit = (T3 - (k2_Total * T_refrig)) / (1 - k2_Total);
                return T4_Crit;
            }

            // Bisects between the dry bulb of the entering enthalpy at 5% RH and the inner-fluid
            // temperature until the bracket is within 0.005 F. A midpoint above its critical
            // temperature becomes the new upper bound. If the bracket starts narrower than 0.005
            // F, the loop never runs and 0 is returned.
            double IterateToTemp()
            {
                var highDryBulb = new PsychrometricPoint(PsychrometricInputOption.EnthalpyAndRelativeHumidity, i_EA, 5, Altitude).DryBulb;
                var lowDryBulb = T_refrig;
                double criticalTemperature = 0;
                while (Math.Abs(highDryBulb - lowDryBulb) > 0.005)
                {
                    var midpoint = (highDryBulb + lowDryBulb) / 2;
                    // Also writes the captured T_TubeOD, so after each run it holds the dew point
                    // of the last midpoint.
                    T_TubeOD = new PsychrometricPoint(PsychrometricInputOption.DryBulbAndEnthalpy, midpoint, i_EA, Altitude).DewPoint;
                    criticalTemperature = CalcCriticalTemperature(T_TubeOD);
                    if ((midpoint - criticalTemperature) > 0)
                    {
                        highDryBulb = midpoint;
                    }
                    else
                    {
                        lowDryBulb = midpoint;
                    }
                }
                return criticalTemperature;
            }
            T_Crit1 = IterateToTemp();

            // Switching to the wet resistance before the second run makes the captured calculation
            // use the wet air-side share.
            R_air = R_air_wet;
            T_equivalent_EA_db = IterateToTemp();
            T_TubeOD = new PsychrometricPoint(PsychrometricInputOption.DryBulbAndEnthalpy, T_equivalent_EA_db, i_EA, Altitude).DewPoint;

            var T_cr2 = -(1 / (h_air_wet * FinArea_ft2) / (R_air_wet + R_tube + R_innerFluid)) * (T_equivalent_EA_db - T_refrig) + T_equivalent_EA_db;
            var i_cr2 = new PsychrometricPoint(PsychrometricInputOption.DryBulbAndWetBulb, T_TubeOD, T_TubeOD, Altitude).Enthalpy;
            var k2_Tubes = new PsychrometricPoint(PsychrometricInputOption.DryBulbAndWetBulb, T_TubeOD, T_TubeOD, Altitude);
            var i_Cr2_TotalHeat = new PsychrometricPoint(PsychrometricInputOption.DryBulbAndGrains, T_cr2, k2_Tubes.Grains, Altitude);

            var i_cr2_BTUlb = i_Cr2_TotalHeat.Enthalpy;
            // Rearranges to i_EA − sech(m·depth)·(i_EA − i_cr2), an enthalpy that decays from the
            // entering value toward the saturated surface enthalpy over the fin depth.
            var i_Cr3 = -(1 / Math.Cosh(MassVaporCondensate_lb * FinDepthInAirflowDirection_ft) * (i_EA - i_cr2) - i_EA); // Eq 3.25.

            // Calculate interpolating values.
            double i_cr23_gr = new PsychrometricPoint(PsychrometricInputOption.EnthalpyAndRelativeHumidity, i_cr2_BTUlb, 100, Altitude).Grains;
            double i_cr4_gr = new PsychrometricPoint(PsychrometricInputOption.EnthalpyAndRelativeHumidity, i_Cr3, 100, Altitude).Grains;

            T_Crit23 = new PsychrometricPoint(PsychrometricInputOption.WetBulbAndGrains, i_cr23_gr, i_EA, Altitude).DryBulb;
            T_Crit4 = new PsychrometricPoint(PsychrometricInputOption.WetBulbAndGrains, i_cr4_gr, i_EA, Altitude).DryBulb;
            T_finAvg_db = new PsychrometricPoint(PsychrometricInputOption.WetBulbAndGrains, i_cr23_gr, i_EA, Altitude).DewPoint;

            // Compare conditions and determine if coil is dry or wet.
            if ((T_EA > T_Crit1))
            {
                IsCoilDry = true;
                IsCoilFullyWet = false;
                return;
            }
            IsCoilDry = false;
            IsCoilFullyWet = true;
        }
        #endregion

        #region Calc Leaving Conditions
        /// <summary>
        /// Builds the leaving air and fluid states from the capacities. Dry coils keep the entering
        /// moisture; wet coils use the sensible capacity and the sensible heat ratio.
        /// </summary>
        internal void CalculateLeavingConditions()
        {
            // Air-to-fluid energy balance. Example: a 5 Btu/lb air enthalpy drop, 10000 lb/hr air
            // and 2000 lb/hr fluid change the fluid enthalpy by 25 Btu/lb.
            Func<double, double, double, double> calculateInnerFluidEnthalpy = (i_EA, i_LA, i_InnerFluidEntering) =>
            {
                var enthalpy = i_InnerFluidEntering + ((i_EA - i_LA) * MassFlow_air_lb_hr) / MassFlow_innerFluid_lb_hr;
                if (isCounterFlowHeatExchanger)
                {
                    enthalpy = i_InnerFluidEntering - ((i_EA - i_LA) * MassFlow_air_lb_hr) / MassFlow_innerFluid_lb_hr;
                }
                return enthalpy;
            };

            if(IsCoilDry)
            {
                // With no condensation, total capacity is all sensible. The humidity ratio carries
                // through unchanged, converted to grains by ×7000.
                T_LA_db = T_EA_db - CapacityTotal_btuHR / (MassFlow_air_lb_hr * Cp_air_1);
                AirStreamLeaving = new AirStreamPoint(AirStreamPointFlowInputOption.Actual, ACFM, PsychrometricInputOption.DryBulbAndGrains, T_LA_db, w_EA * 7000, Altitude);
                var i_innerFluidLeaving = calculateInnerFluidEnthalpy(i_EA, AirStreamLeaving.Enthalpy, Enthalpy_innerFluid);
                FluidStreamLeaving = new FluidStreamPoint(FluidStreamFlowInputOption.MassFlow, MassFlow_innerFluid_lb_hr, FluidType, FluidPointInputOption.PressureAndEnthalpy, Pressure_innerFluid, i_innerFluidLeaving);
            }
            else // Else Whether Coil Is Partially Wet or Fully Wet
            {

                // Calculate Coil Leaving Conditions
                T_LA_db = T_EA_db - CapacitySensible_btuHR / (MassFlow_air_lb_hr * Cp_air_1); // Dry Leaving Conditions

                //   Adjust Calculated Conditions for Fully Wet Conditions
                var w1 = (-Cp_air_1 * (T_EA_db - T_LA_db) + i_EA * SensibleHeatRatio) / SensibleHeatRatio;
                AirStreamLeaving = new AirStreamPoint(AirStreamPointFlowInputOption.Actual, ACFM, PsychrometricInputOption.DryBulbAndEnthalpy, T_LA_db, w1, Altitude);
                var i_innerFluidLeaving = calculateInnerFluidEnthalpy(i_EA, AirStreamLeaving.Enthalpy, Enthalpy_innerFluid);
                FluidStreamLeaving = new FluidStreamPoint(FluidStreamFlowInputOption.MassFlow, MassFlow_innerFluid_lb_hr, FluidType, FluidPointInputOption.PressureAndEnthalpy, Pressure_innerFluid, i_innerFluidLeaving);
            }

        }
        #endregion

        #region Calc Capacities
        /// <summary>
        /// Computes capacity rates, NTU and effectiveness, then total capacity as Cmin × driving
        /// temperature difference × effectiveness. Wet coils also split it with the sensible heat
        /// ratio.
        /// </summary>
        internal void CalculateCapacities()
        {
            Capacity_InnerFluid = Cp_innerFluid_1 * MassFlow_innerFluid_lb_hr;
            Capacity_Air = Cp_air_1 * MassFlow_air_lb_hr;
            Cmin = Math.Min(Capacity_InnerFluid, Capacity_Air);
            Cmax = Math.Max(Capacity_InnerFluid, Capacity_Air);
            Cratio = Cmin / Cmax;
            CalculateNTU(Cmin);
            Effectiveness = CalculateEffectiveness(Cratio, Capacity_InnerFluid, Capacity_Air, NTU, Quality);

            if (IsCoilDry)
            {
                // Example: Cmin 1000 Btu/hr·F, a 40 F difference and effectiveness 0.6 give 24000
                // Btu/hr.
                CapacityTotal_btuHR = Cmin * (T_EA_db - T_innerFluid) * Effectiveness;
                CapacitySensible_btuHR = CapacityTotal_btuHR;
            }
            else // Partially Wet or Fully Wet
            {
                CapacityTotal_btuHR = Cmin * (T_equivalent_EA_db - T_innerFluid) * Effectiveness;
                // Also sets T_LA_db as a side effect; CalculateLeavingConditions recomputes it
                // afterward.
                CalculateSensibleHeatRatio();
                CapacitySensible_btuHR = CapacityTotal_btuHR * SensibleHeatRatio;
                CapacityLatent_btuHR = CapacityTotal_btuHR - CapacitySensible_btuHR;
            }
        }
        /// <summary>
        /// Uses the UA matching the wet/dry flags. If neither flag is set, NTU keeps its previous
        /// value. A result outside (0, 40], including the initial 0 or a NaN, throws
        /// InvalidOperationException.
        /// </summary>
        internal void CalculateNTU(double Cmin)
        {
            if (IsCoilDry)
            {
                NTU = OverallHeatTransferCoeffUA_dry / Cmin;
            }
            else if (IsCoilFullyWet)
            {
                NTU = OverallHeatTransferCoeffUA_wet / Cmin;
            }

            if (NTU <= 0 || NTU > 40)
            {
                throw new InvalidOperationException();
            }
        }
        /// <summary>
        /// For two-phase quality it returns 1 − exp(−NTU), for example NTU 0.5 gives ≈ 0.393. For
        /// quality exactly 0 or 1 a cross-flow formula applies only when RowsDeep is 1; other row
        /// counts, and qualities outside [0, 1], return 0.
        /// </summary>
        internal double CalculateEffectiveness(double Cr, double C_R, double C_A, double NTU, double quality)
        {
            var effectiveness = 0d;
            var isRefrigerantLimitingFluid = C_R < C_A;
            if (quality > 0 && quality < 1)
            {
                effectiveness = 1 - Math.Exp(-NTU);
            }
            else if (quality == 0 || quality == 1)
            {
                if (RowsDeep == 1)
                {
                    if (isRefrigerantLimitingFluid)
                    {
                        // Branch used when the inner fluid has the smaller capacity rate.
                        effectiveness = (1 / Cr) * (1 - Math.Exp(-Cr * (1 - (Math.Exp(-NTU)))));
                    }
                    else
                    {
                        // Branch used when air has the smaller capacity rate.
                        var exponent = -(1 - Math.Exp(-NTU * Cr)) / Cr;
                        effectiveness = Math.Abs(1 - Math.Exp(exponent));
                    }
                }
            }
            return effectiveness;
        }
        internal void CalculateSensibleHeatRatio()
        {
            // From Mitsubishi
            // https://www.mitsubishipro.com/Portals/0/PDF/Tools/MUY-STD%20Coil%20Selection.pdf?ver=XogPH762X1WwYzwqgwuIfw%3d%3d


            double a = 1d / (Cp_air_1 * MassFlow_air_lb_hr * R_air_dry);  // FA/(CP*W).
            // Leaving air enthalpy, from the entering enthalpy minus total capacity per pound of
            // air.
            double b = i_EA - (CapacityTotal_btuHR / MassFlow_air_lb_hr); //i_LA
            // a = 1/(Cp·m·R_air_dry) acts like an NTU. h is the surface-saturation enthalpy
            // found from the exponential approach 1 - exp(-a).
            double h = i_EA - ((i_EA - b) / (1 - Math.Exp(-a)));  //i_S

            // Saturated dry bulb at the surface enthalpy, which the leaving dry bulb approaches
            // exponentially.
            double m = new PsychrometricPoint(PsychrometricInputOption.EnthalpyAndRelativeHumidity, h, 100, Altitude).DryBulb; //tdb100
            T_LA_db = m + ((T_EA_db - m) * Math.Exp(-a));  //tLA
            double n_ad = new PsychrometricPoint(PsychrometricInputOption.DryBulbAndEnthalpy, T_LA_db, b, Altitude).Grains; //LA_クレエイン
            double i_ad = new PsychrometricPoint(PsychrometricInputOption.DryBulbAndGrains, T_EA_db, n_ad, Altitude).Enthalpy; //ｔaS
            // The latent part, j = i_EA − enthalpy at the entering dry bulb with leaving moisture,
            // and the total part k are combined as SHR = (k − j)/k. Example: i_EA 30, b 22, i_ad
            // 27 give j = 3, k = 8, SHR 0.625.
            double j = i_EA - i_ad;
            double k = i_EA - b;
            double SHG = (k - j) / k; //SHG
            this.SensibleHeatRatio = SHG;
            // A ratio outside [0, 1] is replaced by the wet-bulb difference over the grains
            // difference between the saturated entering and leaving states.
            if (SensibleHeatRatio < 0 || SensibleHeatRatio > 1)
            {
                var ea = new PsychrometricPoint(PsychrometricInputOption.EnthalpyAndRelativeHumidity, i_EA, 100, Altitude);
                var la = new PsychrometricPoint(PsychrometricInputOption.EnthalpyAndRelativeHumidity, b, 100, Altitude);
                var newSensibleHeatRatio = (ea.WetBulb - la.WetBulb) / (ea.Grains - la.Grains);
                SensibleHeatRatio = newSensibleHeatRatio;
            }
        }
        #endregion

        #region CoilPerformanceComponentOff
        private void CalculatePerformanceComponentOff()
        {

        }
        #endregion

        #endregion

    }
}
