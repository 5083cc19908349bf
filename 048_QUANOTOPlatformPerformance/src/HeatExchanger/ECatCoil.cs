/*
 * Rates one refrigerant-to-air coil. From entering air, airflow, altitude, a fluid temperature and
 * the geometry in a CoilStructure, it works out total and sensible capacity, leaving dry and wet
 * bulb, face velocity, coil weight and air pressure drop. A caller sets Geometry and the air
 * inputs, then calls Sysbal_AssignCoilVariables to copy the structure into private fields, and
 * then calls SysBal_StartCalculations. That method resets the results, converts airflow, derives
 * areas and air and metal resistances, and branches to a condenser, evaporative-condenser or
 * evaporator model. The evaporative-condenser model nests iterative searches for capacity and
 * water temperature, then adds a desuperheater coil described by DesuperheaterGeometry. The
 * evaporator model passes its total to SysBal_NewCalc to settle the sensible split. All results
 * and intermediates are instance properties shared by these methods, so each run overwrites the
 * previous run's values.
 */
using System;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;

namespace QUANOTO.Platform.Performance.HeatExchanger
{
    /// <summary>
    /// One instance holds the inputs, the copied geometry and every intermediate, so a run's
    /// results depend on call order. Geometry must be set and Sysbal_AssignCoilVariables called
    /// before SysBal_StartCalculations. The start method zeroes outputs but leaves inputs alone, so
    /// an airflow that was derived and written back in an earlier run is reused.
    /// </summary>
    internal class ECatCoil
    {
        /// <summary>
        /// SysBal_AirProp uses this fixed sea-level pressure for saturation pressure and humidity
        /// ratio, so that method ignores Altitude_ft. Altitude enters the calculation only through
        /// PsychrometricPoint and the airflow conversion in Sysbal_AA.
        /// </summary>
        private const double BarometricPressureStandard_inHg = 29.921;

        public int Altitude_ft { get; set; }
        /// <summary>
        /// If this is zero when a calculation starts, Sysbal_AA derives it from mn_SCFM and the
        /// derived value is written back here. Above 1999 ft it divides by the ratio of air density
        /// to 0.075; at lower altitudes it copies the standard value.
        /// </summary>
        public double Airflow_ACFM { get; set; }
        public double EnteringAirDB_F { get; set; }
        public double EnteringAirWB_F { get; set; }
        /// <summary>
        /// Only the evaporative-condenser path reads this. There, each degree by which the
        /// desuperheater's leaving fluid temperature exceeds SCT_F raises total capacity by 0.5 %.
        /// </summary>
        public double SCT_F { get; set; }
        /// <summary>
        /// Passed to SysBal_NewCalc as the temperature compared with the entering dew point: a dew
        /// point at or above it means a wet coil.
        /// </summary>
        public double SET_F { get; set; }
        /// <summary>
        /// Only this class writes it. The evaporator path multiplies it by TotalCapacityMultiplier
        /// before the sensible split, and the evaporative-condenser path adds the desuperheater
        /// capacity to it.
        /// </summary>
        public double CapacityTotal_btuHR { get; private set; }
        /// <summary>
        /// Filled by DeSH_PD from DesuperheaterGeometry; the main coil's drop goes to
        /// AirPressureDrop_inwg instead.
        /// </summary>
        public double De_SHCoil_DPds { get; set; }
        public double AirPressureDrop_inwg { get; set; }
        public double CapacitySensible_btuHR { get; set; }
        public double LeavingAirDB_F { get; set; }
        public double LeavingAirWB_F { get; set; }
        /// <summary>
        /// Face velocity in ft/min. Sysbal_AssignCoilVariables sets it and SysBal_StartCalculations
        /// sets it again. Every air-side resistance and pressure-drop correlation raises a ratio of
        /// it to a power, so a zero value drives 100 / AirVelocity_ftMIN to infinity.
        /// </summary>
        public double AirVelocity_ftMIN { get; set; }
        /// <summary>
        /// Computed as 1.2 × (fin weight + tube and return-bend weight); the bare-tube branch
        /// leaves the fin weight at 0.
        /// </summary>
        public double CoilWeight { get; set; }
        /// <summary>
        /// Reset to 0 at each start and set as (F − 1)/F with F = exp(NTU). The
        /// evaporative-condenser path never sets it, so it stays 0 there.
        /// </summary>
        public double Effectiveness { get; set; }
        /// <summary>
        /// Mode selector for SysBal_AirProp. 1 computes humidity ratio, enthalpy and dew point; 2
        /// stops after enthalpy; 3 and 4 run a temperature search. SysBal_AirProp resets it to 0
        /// before returning, so callers must set it again before every call.
        /// </summary>
        private int Continue { get; set; }
        public int RowsDeep { get; set; }
        /// <summary>
        /// Held as a double, so tube-per-circuit ratios such as TubesTotal / CircuitQuantity divide
        /// in floating point rather than truncating.
        /// </summary>
        private double CircuitQuantity { get; set; }
        private double FinHeight_in { get; set; }
        private double FinThickness_in { get; set; }
        private double FinLength_in { get; set; }
        public int FinsPerInch { get; set; }
        /// <summary>
        /// Stored by SysBal_StartCalculations and by the two-argument SysBal_AirPD. It decides the
        /// hot-coil flag, the evaporator film correction and the wet pressure-drop correction.
        /// </summary>
        private double FluidTemperature_F { get; set; }
        /// <summary>
        /// Set by CalculateInternalFilmCoefficient, overridden per pattern in the condenser branch,
        /// and overwritten by SysBal_HSubI on every call. SysBal_AirProp modes 3 and 4 also use it
        /// as their target enthalpy.
        /// </summary>
        private double InternalFilmCoefficient { get; set; }
        /// <summary>
        /// Set as TubesHigh × RowsDeep from the private TubesHigh copy, not from
        /// Geometry.TubesHigh.
        /// </summary>
        private int TubesTotal { get; set; }
        private int TubesHigh { get; set; }
        private double TubeID_in { get; set; }
        /// <summary>
        /// Per-pattern tube diameter set in the pattern switch. It feeds tube ID, areas, collar
        /// radius and the wall-resistance logarithm.
        /// </summary>
        private double TubeODEffective_in { get; set; }
        private double TubeWallThickness_in { get; set; }
        public double mn_Suction { get; set; }
        private double mn_ASubO { get; set; }
        private double mn_ASubO1 { get; set; }
        private double mn_ASubP { get; set; }
        private double mn_ASubS { get; set; }
        /// <summary>
        /// When positive, it overrides the face velocity computed from airflow. In Sysbal_AA it
        /// also sets standard airflow as velocity × face area.
        /// </summary>
        private double mn_FPM { get; set; }
        private double mn_kf { get; set; }
        private double mn_ld { get; set; }
        private double mn_Ldrat { get; set; }
        private double mn_LvgFluidTemp { get; set; }
        private double mn_le { get; set; }
        /// <summary>
        /// Air-side resistance from SysBal_RSubA or the bare-tube correlation; SysBal_RSubM takes
        /// its reciprocal as the dry air conductance.
        /// </summary>
        private double mn_Rad { get; set; }
        /// <summary>
        /// Set equal to mn_Rad for finned coils and scaled up with velocity for bare tubes. The
        /// evaporative condenser divides by mn_cpa × mn_Raw.
        /// </summary>
        private double mn_Raw { get; set; }
        /// <summary>
        /// Fin plus tube-wall resistance from SysBal_RSubM; added in series with air and internal
        /// resistance in the condenser and evaporator branches.
        /// </summary>
        private double mn_Rm { get; set; }
        private double mn_RmD { get; set; }
        private double mn_RmW { get; set; }
        /// <summary>
        /// Standard airflow kept between runs; Sysbal_AA reads and rewrites it, and
        /// SysBal_InitializeCalc does not clear it.
        /// </summary>
        private double mn_SCFM { get; set; }
        private double mn_SCFMCondCkt { get; set; }
        private double mn_Srb { get; set; }
        private double mn_Twm { get; set; }
        private double mn_Tx { get; set; }
        /// <summary>
        /// Refrigerant mass flow, computed as capacity ÷ latent heat in the evaporative condenser;
        /// the desuperheater starts from it.
        /// </summary>
        private double mn_Mass { get; set; }
        /// <summary>
        /// Mass flow ÷ flow cross-section. It must be set before SysBal_HSubI runs, because the
        /// film coefficient is linear in it.
        /// </summary>
        private double mn_MassVel { get; set; }
        private double mn_Condensate { get; set; }
        private double mn_DSLvgFLTemp { get; set; }
        private double mn_Quality { get; set; }
        private double mn_aix { get; set; }
        /// <summary>
        /// Moist-air specific heat from entering grains, set at the start and used only by the
        /// evaporative condenser.
        /// </summary>
        private double mn_cpa { get; set; }
        /// <summary>
        /// Set by Sysbal_AA as 60 × actual airflow × density, and only when the Airflow_ACFM
        /// property is positive; otherwise it keeps its previous value. The evaporative condenser
        /// divides capacity by it to get the rise in air enthalpy.
        /// </summary>
        private double mn_wa60 { get; set; }
        private double mn_DeSHEatDB { get; set; }
        private string CoilApplication { get; set; }
        private string CoilPatternCode { get; set; }
        private string FinMaterial { get; set; }
        private string FinTreatment { get; set; }
        public double DischargeTemp_F { get; set; }
        /// <summary>
        /// Copied from the structure (default 1). Only the evaporator path applies it, before
        /// SysBal_NewCalc.
        /// </summary>
        private double TotalCapacityMultiplier { get; set; }
        /// <summary>
        /// True when entering air is colder than the fluid. It picks the condensing branch of
        /// SysBal_HSubI and skips the wet correction in SysBal_AirPD.
        /// </summary>
        private bool IsHotCoil { get; set; }

        /// <summary>
        /// Plain geometry record. Sysbal_AssignCoilVariables copies its values into the coil, and
        /// its TubesHigh is recomputed from FinHeight_in by GetTubesHigh each time a calculation
        /// starts.
        /// </summary>
        public class CoilStructure
        {
            public int CircuitQuantity;
            public int FinsPerInch;
            public int RowsDeep;
            public double FaceArea_ft2;
            public double FinHeight_in;
            public double FinThickness_in;
            public string FinMaterial;
            public double FinLength_in;
            public double TubeWallThickness_in;
            public string CoilApplication;
            public string Model;
            internal bool IsRifledTubing;
            public string CoilPatternCode;
            public string FinTreatment;
            public int TubesHigh;
            /// <summary>
            /// Defaults to 1 so the evaporator total is left unscaled unless a caller sets a value.
            /// </summary>
            public double TotalCapacityMultiplier = 1;

            /// <summary>
            /// Extra resistances added in series to the condenser or evaporator resistance sum;
            /// IsHeatingMode chooses the heating or cooling member.
            /// </summary>
            internal double CoolingCondenserCoilResistance;
            internal double CoolingEvaporatorCoilResistance;
            internal double HeatingCondenserCoilResistance;
            internal double HeatingEvaporatorCoilResistance;
            /// <summary>
            /// Consulted only for R454B in heating mode, where it switches on the same EAT
            /// polynomial derate that R410A always gets.
            /// </summary>
            internal bool UseHeatPumpDerate;

            /// <summary>
            /// Divides fin height by a pattern's tube pitch and truncates. For a 30 in fin: "P"
            /// gives 24, "5" gives 20, "7" gives 36 (from 36.28), and any other code gives 30.
            /// </summary>
            public int GetTubesHigh()
            {
                int tubesHigh;
                if (CoilPatternCode == "P")
                    tubesHigh = (int)(this.FinHeight_in / 1.25);
                else if (CoilPatternCode == "5")
                    tubesHigh = (int)(this.FinHeight_in / 1.5);
                else if (CoilPatternCode == "7")
                    tubesHigh = (int)(this.FinHeight_in / 0.827);
                else
                    tubesHigh = (int)this.FinHeight_in;
                return tubesHigh;
            }
        }

        /// <summary>
        /// Must be set before SysBal_StartCalculations. It supplies IsRifledTubing, TubesHigh, the
        /// application code, the bare-tube dimensions, the row count for the wet-row table and the
        /// per-mode resistances.
        /// </summary>
        public CoilStructure Geometry;
        /// <summary>
        /// Read only by the desuperheater routines. The evaporative-condenser path needs it set,
        /// and there its TubesHigh is recomputed.
        /// </summary>
        public CoilStructure DesuperheaterGeometry;

        /// <summary>
        /// Forwards Geometry's flag, so it reads Geometry even when the private fields were copied
        /// from a different structure.
        /// </summary>
        internal bool IsRifledTubing
        {
            get
            {
                return this.Geometry.IsRifledTubing;
            }
        }

        public bool IsHeatingMode { get; internal set; }

        /// <summary>
        /// Selects the film-coefficient, latent-heat and derate correlations. SysBal_HSubI returns
        /// 0 for any refrigerant other than R410A, R454B, R22 or R134a.
        /// </summary>
        public QUANOTO.Platform.Domain.Enum.FluidType Refrigerant { get; internal set; }

        /// <summary>
        ///  System Balance for the condenser or evaporator coil
        /// </summary>
        /// <param name="n_FluidTemp"></param>
        /// <returns></returns>
        public bool SysBal_StartCalculations(double n_FluidTemp)
        {
            // Becomes true only after the pressure-drop step. Sysbal_AA and SysBal_AirPD return
            // true on every path, so a normal run returns true; a failed saturation search
            // surfaces as an exception instead.
            bool loadedProper = false;
            // Stored first, because the hot-coil test, the evaporator film correction and the wet
            // pressure-drop correction all read this field rather than the argument.
            FluidTemperature_F = n_FluidTemp;
            bool saturationCalcOK = false;
            double var_FinAreaBanks;
            double internalArea;
            double rowSpacing = 0;
            double bypassFactor;
            double enthalpyDrop;
            double var_Cp;
            double CpAirDry = 0;
            Effectiveness = 0;
            double ntuDry;
            double finDensity;
            double HAirMoist = 0;
            double tubeHoleArea = 0;
            double filmCorrection;
            double finSpacing;
            double temp1 = 0;
            double finCount;
            double tempV;
            double xt = 0;
            double returnBendWeight = 0;
            double evaporatorResistance;
            double t1PlusT2;
            double TDew = 0;
            double EAT_DB;
            double EAT_WB;
            double evaporatorConductance;
            double finWeight = 0;
            double tubeWeight;
            double F;
            double surfaceEnthalpy;
            double surfaceTemp;
            double var_grains;
            double var_Density;
            double var_LAH;
            bool isDryCoil;

            // Clears outputs and intermediates so nothing from the previous run leaks in. It runs
            // before any geometry is derived, which is why resistances not set by a branch stay at
            // 0.
            SysBal_InitializeCalc();

            // Calculate Air Properties
            var _ip_psychrometricPoint = new PsychrometricPoint(PsychrometricInputOption.DryBulb_WetBulb, EnteringAirDB_F, EnteringAirWB_F, Altitude_ft);
            double var_EAT_Grains = _ip_psychrometricPoint.Grains;
            // Example: 70 grains gives 70/7000 = 0.01 lb/lb, so mn_cpa = 0.24 + 0.444 × 0.01 =
            // 0.24444.
            mn_cpa = 0.24 + (0.444 * (var_EAT_Grains / 7000));

            // Geometry.TubesHigh is refreshed here and used by the bare-tube branch and the
            // evaporative condenser. The finned branch uses the private TubesHigh copied at
            // assignment time.
            Geometry.TubesHigh = Geometry.GetTubesHigh();

            // Properties cannot be passed by ref, so airflow goes through locals and the converted
            // values are copied back. mn_SCFMCondCkt keeps the standard airflow.
            double localAirflow_ACFM = Airflow_ACFM;
            double localMN_SCFM = mn_SCFM;
            if (!Sysbal_AA(ref localAirflow_ACFM, ref localMN_SCFM))
            {
                return false;
            }
            mn_SCFMCondCkt = localMN_SCFM;
            Airflow_ACFM = localAirflow_ACFM;
            mn_SCFM = localMN_SCFM;

            // Air entering colder than the fluid is heated, so the coil is treated as a hot coil.
            // The leaving wet bulb is cleared here so the later branch sets it from scratch.
            if (EnteringAirDB_F < FluidTemperature_F)
            {
                IsHotCoil = true;
                LeavingAirWB_F = 0;
            }
            else
            {
                IsHotCoil = false;
            }

            EAT_DB = EnteringAirDB_F;
            EAT_WB = EnteringAirWB_F;
            // Choose to Continue calculation (=1)
            Continue = 1;
            // The first call uses the entering dry and wet bulb. If it reports a negative humidity
            // ratio, the values from the PsychrometricPoint are used instead.
            if (!SysBal_AirProp(ref EAT_DB, ref EAT_WB, ref CpAirDry, ref TDew, ref HAirMoist))
            {
                CpAirDry = _ip_psychrometricPoint.SpecificHeat;
                TDew = _ip_psychrometricPoint.DewPoint;
                HAirMoist = _ip_psychrometricPoint.Enthalpy;
            }

            // The second call evaluates saturated air at the dew point by setting both
            // temperatures to TDew. Its results overwrite CpAirDry, TDew and HAirMoist.
            EAT_WB = EAT_DB = TDew;
            // Continue is set again because SysBal_AirProp resets it to 0 before returning.
            Continue = 1;
            if (!SysBal_AirProp(ref EAT_DB, ref EAT_WB, ref CpAirDry, ref TDew, ref HAirMoist))
            {
                CpAirDry = _ip_psychrometricPoint.SpecificHeat;
                TDew = _ip_psychrometricPoint.DewPoint;
                HAirMoist = _ip_psychrometricPoint.Enthalpy;
            }

            //  ***********************
            // *** Geometrical Parameters
            // ***********************
            switch (CoilPatternCode)
            {
                // Per-pattern tube OD, transverse value xt, row spacing, temp1 (used in the
                // circuit-length term), return-bend weight and tube-hole area. Pattern "1" leaves
                // the bend weight and hole area at 0, and an unlisted code leaves every value at
                // 0.
                case "6":
                    TubeODEffective_in = 0.331;
                    xt = 0.312;
                    rowSpacing = 0.625;
                    temp1 = 12;
                    returnBendWeight = 0.011272;
                    tubeHoleArea = 0.052279243;
                    break;
                case "3":
                    TubeODEffective_in = 0.395;
                    xt = 0.375;
                    rowSpacing = 0.866;
                    temp1 = 12;
                    returnBendWeight = 0.014149;
                    tubeHoleArea = 0.077437117;
                    break;
                case "P":
                    TubeODEffective_in = 0.52;
                    xt = 0.5;
                    rowSpacing = 1.0825;
                    temp1 = 9.0;
                    returnBendWeight = 0.027941;
                    tubeHoleArea = 0.149986702;
                    break;
                case "5":
                    TubeODEffective_in = 0.645;
                    xt = 0.625;
                    rowSpacing = 1.299;
                    temp1 = 30.0;
                    returnBendWeight = 0.043788;
                    tubeHoleArea = 0.20252343;
                    break;
                case "1":
                    TubeODEffective_in = 1.0;
                    xt = 1.0;
                    rowSpacing = 1.5;
                    temp1 = 20.0;
                    break;
                case "7":
                    TubeODEffective_in = 0.282;
                    xt = 0.2755905511811024;
                    rowSpacing = 0.472;
                    temp1 = 12.0;
                    returnBendWeight = 0.011272;
                    tubeHoleArea = 0.052279243;
                    break;
            }

            //  Fin Material:  C (copper), else aluminum
            if (FinMaterial == "C")
            {
                // Only "C" selects copper values; any other code, including null, gets the
                // aluminum conductivity and density.
                mn_kf = 226;
                finDensity = 0.323;
            }
            else
            {
                //  Thermal Conductivity, k of Aluminum = 128.3
                mn_kf = 128.3;
                finDensity = 0.098;
            }

            // Coil depth in inches. Example: 4 rows at the "P" spacing of 1.0825 give 4.33.
            mn_ld = RowsDeep * rowSpacing;
            TubeID_in = TubeODEffective_in - 2 * TubeWallThickness_in;
            tempV = TubesHigh * RowsDeep;
            TubesTotal = (int)tempV;
            // Ratio of fin length to tube ID.
            mn_Ldrat = FinLength_in / TubeID_in;
            //  Calculate Surface Areas for Finned and Bare Tube Coils
            if (FinsPerInch > 0)
            {
                // Example: a 60 in fin length at 12 fins per inch gives 720 fins. With 0.0075 in
                // fins, the spacing is (60 − 5.4)/720 ≈ 0.0758 in.
                finCount = FinLength_in * FinsPerInch;
                finSpacing = (FinLength_in - finCount * FinThickness_in) / finCount;
                // Fin area, per fin, times the fin count. The plate term divides by 72, half of
                // the 144 used for face area, so each plate is counted twice; the collar holes for
                // every tube are then subtracted.
                mn_ASubS = finCount * (FinHeight_in * mn_ld / 72 - tempV * Math.Pow(TubeODEffective_in + 2 * FinThickness_in, 2) / 91.68 + (TubeODEffective_in + 2 * FinThickness_in) * (tempV - TubesTotal) * finSpacing / 45.84);
                // Primary (bare tube) area: tube surface along the fin length, less the part
                // covered by fin collars.
                mn_ASubP = (tempV * TubeODEffective_in * FinLength_in - tempV * finCount * FinThickness_in * (TubeODEffective_in - 2 * finSpacing)) / 45.84;
                // mn_ASubO1 keeps this outer area for SysBal_NewCalc, which uses it in the
                // wet-coil NTU after the branch code has finished.
                mn_ASubO = mn_ASubS + mn_ASubP;
                mn_ASubO1 = mn_ASubO;

                //  Calculate Internal (coil) Area (ft2)
                internalArea = TubeID_in * tempV * FinLength_in / 45.84;
                // Outer-to-inner area ratio. It refers the internal film and the wall resistance
                // to the outside surface, as in mn_Srb / InternalFilmCoefficient.
                mn_Srb = mn_ASubO / internalArea;

                //  Calculate Face Area (ft2)
                var_FinAreaBanks = FinLength_in * FinHeight_in * (1.0 / 144.0);

                // Circuit length. Example: 60 in fins, 48 tubes and 8 circuits with temp1 = 12
                // give 0.0833 × (60 × 6 + 12 × 5) = 0.0833 × 420 ≈ 35.0.
                mn_le = 0.0833 * (FinLength_in * tempV / CircuitQuantity + temp1 * (tempV / CircuitQuantity - 1));
                // Outer area per row per unit face area. The branches multiply by RowsDeep again
                // when forming the NTU.
                t1PlusT2 = mn_ASubO / (RowsDeep * var_FinAreaBanks);

                // Example: 5000 ACFM on a 60 × 30 in face (12.5 ft²) gives 400 ft/min unless
                // mn_FPM overrides it.
                if (mn_FPM == 0)
                {
                    AirVelocity_ftMIN = Airflow_ACFM / var_FinAreaBanks;
                }
                else
                {
                    AirVelocity_ftMIN = mn_FPM;
                }
                var_Density = _ip_psychrometricPoint.Density;

                //  Fin weight
                finWeight = (FinHeight_in * mn_ld - tubeHoleArea * tempV) * finCount * FinThickness_in * finDensity;

                // SysBal_RSubA must run first, because SysBal_RSubM reads mn_Rad and the areas set
                // above. Passing 0 makes SysBal_RSubM compute the dry metal resistance into
                // mn_RmD.
                SysBal_RSubA();
                SysBal_RSubM(0);
            }
            else
            {
                // Bare tube. These areas cover one row's tubes (Geometry.TubesHigh, not the
                // total); the evaporative condenser multiplies by RowsDeep when it forms capacity.
                mn_ASubO = TubeODEffective_in * Geometry.TubesHigh * Geometry.FinLength_in / 45.84;
                internalArea = TubeID_in * Geometry.TubesHigh * Geometry.FinLength_in / 45.84;
                mn_Srb = mn_ASubO / internalArea;
                // Flow cross-section of all circuits; the evaporative condenser recomputes it
                // before dividing mass flow by it.
                mn_aix = 0.00545 * Math.Pow(TubeID_in, 2.0) * CircuitQuantity;
                //Face area of coil
                var_FinAreaBanks = FinLength_in * FinHeight_in / 144.0;

                mn_le = 0.0833 * (FinLength_in * TubesTotal / CircuitQuantity + temp1 * (TubesTotal / CircuitQuantity - 1));
                t1PlusT2 = mn_ASubO / (RowsDeep * var_FinAreaBanks);

                if (mn_FPM == 0)
                {
                    AirVelocity_ftMIN = Airflow_ACFM / var_FinAreaBanks;
                }
                else
                {
                    AirVelocity_ftMIN = mn_FPM;
                }
                var_Density = _ip_psychrometricPoint.Density;

                double var_WetRowCorrection;
                // Correction for row count: 1 to 7 rows use the table, 8 or more use 1. Dividing
                // mn_Rad by it raises resistance for shallow coils; 2 rows give mn_Rad / 0.75,
                // about 1.33 times.
                switch (Geometry.RowsDeep)
                {
                    case 1:
                        var_WetRowCorrection = 0.68;
                        break;
                    case 2:
                        var_WetRowCorrection = 0.75;
                        break;
                    case 3:
                        var_WetRowCorrection = 0.83;
                        break;
                    case 4:
                        var_WetRowCorrection = 0.89;
                        break;
                    case 5:
                        var_WetRowCorrection = 0.92;
                        break;
                    case 6:
                        var_WetRowCorrection = 0.95;
                        break;
                    case 7:
                        var_WetRowCorrection = 0.97;
                        break;
                    default:
                        var_WetRowCorrection = 1;
                        break;
                }

                double var_AirDensity = _ip_psychrometricPoint.Density;
                double var_MaxVelocity;
                double var_ReynoldsNumber;
                // Only patterns "P" and "5" set mn_Rad here. Others keep the 0 from
                // initialization. Maximum velocity scales face velocity by pitch ÷ (pitch − OD):
                // "P" at 400 ft/min gives 400 × 1.25 / 0.73 ≈ 685.
                switch (Geometry.CoilPatternCode)
                {
                    case "P":
                        var_MaxVelocity = AirVelocity_ftMIN * 1.25 / (1.25 - TubeODEffective_in);
                        var_ReynoldsNumber = var_AirDensity * (var_MaxVelocity * 60) * (TubeODEffective_in / 12) / 0.046;
                        mn_Rad = TubeODEffective_in / 12 / (0.00713 * Math.Pow(var_ReynoldsNumber, 0.564));
                        break;
                    case "5":
                        var_MaxVelocity = AirVelocity_ftMIN * 1.5 / (1.5 - TubeODEffective_in);
                        var_ReynoldsNumber = var_AirDensity * (var_MaxVelocity * 60) * (TubeODEffective_in / 12) / 0.0448;
                        mn_Rad = TubeODEffective_in / 12 / (0.0071121 * Math.Pow(var_ReynoldsNumber, 0.561));
                        break;
                }
                mn_Rad = mn_Rad / var_WetRowCorrection;
                // Grows with face velocity. At 400 ft/min the factor is 0.8811 + 0.1475 × e^0.726
                // ≈ 1.186; at 500 ft/min it is about 1.247.
                mn_Raw = (0.8811386 + 0.1475118 * Math.Exp(AirVelocity_ftMIN / 551.04242)) * mn_Rad;
            }

            //  Tube and return bend weight
            tubeWeight = (FinLength_in + 1.5) / 12 * TubesTotal * ((xt - TubeWallThickness_in) * TubeWallThickness_in * 12.17) + returnBendWeight * (TubesTotal / CircuitQuantity - 1);
            CoilWeight = (finWeight + tubeWeight) * 1.2;

            //  ***********************
            //  *** System Balance
            if (Geometry.CoilApplication == "C")
            {
                // A condenser with no fins goes to the evaporative-condenser iteration. It sets
                // capacity and leaving air itself and skips the effectiveness model below.
                if (Geometry.FinsPerInch == 0)
                {
                    SysBal_DoEvaporativeCondenser(n_FluidTemp);
                }
                else
                {
                    // Sets the default coefficient from the private CoilApplication: 500, or 800
                    // rifled, for "C". The check below can replace it when that copied code is "E"
                    // while Geometry's is "C".
                    CalculateInternalFilmCoefficient();

                    if (CoilApplication == "E")
                    {
                        switch (CoilPatternCode)
                        {
                            case "6":
                            case "3":
                            case "7":
                                InternalFilmCoefficient = 325;
                                break;
                            case "P":
                                InternalFilmCoefficient = 275;
                                break;
                            case "5":
                                InternalFilmCoefficient = 250;
                                break;
                        }

                        // Rifled tubing overrides the pattern value with 500 whatever the pattern.
                        if (IsRifledTubing)
                        {
                            InternalFilmCoefficient = 500;
                        }
                    }

                    var_grains = _ip_psychrometricPoint.Grains;
                    var_Density = _ip_psychrometricPoint.Density;
                    // Specific heat from entering grains, the same formula as mn_cpa, used for the
                    // NTU and capacity below.
                    var_Cp = 0.24 + 0.444 * (var_grains / 7000);

                    double Rgas;
                    if (IsHeatingMode)
                    {
                        // Series resistance: air, metal, internal film referred to the outside
                        // area, and the structure's extra heating or cooling condenser term.
                        Rgas = mn_Rad + mn_Rm + (mn_Srb / InternalFilmCoefficient) + Geometry.HeatingCondenserCoilResistance;
                    }
                    else
                    {
                        Rgas = mn_Rad + mn_Rm + (mn_Srb / InternalFilmCoefficient) + Geometry.CoolingCondenserCoilResistance;
                    }
                    double condenserConductance = t1PlusT2 / Rgas;
                    F = Math.Exp(RowsDeep * condenserConductance / (AirVelocity_ftMIN * 60 * var_Density * var_Cp));
                    // Example: if the exponent is 1, F = 2.718 and Effectiveness = 1.718/2.718 ≈
                    // 0.632.
                    Effectiveness = (F - 1) / F;

                    // Positive when the fluid is hotter than the air. Example: ρ 0.075, cp 0.244,
                    // effectiveness 0.632, 1000 ACFM and a 30 °F difference give about 20,820
                    // Btu/h.
                    CapacityTotal_btuHR = 60 * var_Density * var_Cp * Effectiveness * Airflow_ACFM * (FluidTemperature_F - EnteringAirDB_F);
                    // No moisture changes here, so all of the heat is sensible.
                    CapacitySensible_btuHR = CapacityTotal_btuHR;

                    // The same example gives a leaving dry bulb of 95 + 20,820 / 1098 ≈ 114 °F for
                    // 95 °F entering air.
                    LeavingAirDB_F = (CapacityTotal_btuHR / (60 * var_Density * var_Cp * Airflow_ACFM)) + EnteringAirDB_F;
                    var_grains = _ip_psychrometricPoint.Grains;
                    // The wet bulb comes from the leaving dry bulb at the entering grains, since
                    // heating leaves moisture content unchanged.
                    LeavingAirWB_F = new PsychrometricPoint(PsychrometricInputOption.DryBulb_Grains, LeavingAirDB_F, var_grains, Altitude_ft).WetBulb;
                }
            }
            else if (Geometry.CoilApplication == "E")
            {
                // Evaporator default: 325, or 650 with rifled tubing. For "E" the private
                // application field is not "C", so these values apply.
                CalculateInternalFilmCoefficient();

                if (FluidTemperature_F > 33)
                {
                    // Above 33 °F the correction depends on 1/T. Example at 45 °F: 1.5444 − 1.4736
                    // + 0.4947 ≈ 0.566.
                    filmCorrection = 1.5444 + -66.3102 / FluidTemperature_F + 1001.8442 / (FluidTemperature_F * FluidTemperature_F);
                }
                else if (FluidTemperature_F > 55)
                {
                    filmCorrection = 0.9789 + -0.01997 * FluidTemperature_F + 0.0002622 * FluidTemperature_F * FluidTemperature_F;
                }
                else
                {
                    // At or below 33 °F a reciprocal quadratic in T + 49.83 is used instead.
                    filmCorrection = 1 / (-0.0002381 * Math.Pow(FluidTemperature_F + 49.8339, 2) + 3.8477);
                }

                var_grains = _ip_psychrometricPoint.Grains;
                var_Density = _ip_psychrometricPoint.Density;
                double var_DewPoint = _ip_psychrometricPoint.DewPoint;
                var_Cp = 0.24 + 0.444 * (var_grains / 7000);

                if (IsHeatingMode)
                {
                    // Unlike the condenser branch, the air, metal and extra terms are multiplied
                    // by var_Cp, and the NTU below leaves var_Cp out of its denominator.
                    evaporatorResistance = mn_Srb * filmCorrection / InternalFilmCoefficient + var_Cp * (mn_Rad + mn_Rm + Geometry.HeatingEvaporatorCoilResistance);
                }
                else
                {
                    evaporatorResistance = mn_Srb * filmCorrection / InternalFilmCoefficient + var_Cp * (mn_Rad + mn_Rm + Geometry.CoolingEvaporatorCoilResistance);
                }
                evaporatorConductance = t1PlusT2 / evaporatorResistance;
                F = Math.Exp(RowsDeep * evaporatorConductance / (AirVelocity_ftMIN * 60 * var_Density));
                Effectiveness = (F - 1) / F;

                isDryCoil = false;
                // The coil starts out dry when the entering dew point is below the fluid
                // temperature.
                if (var_DewPoint < FluidTemperature_F)
                {
                    isDryCoil = true;
                }

                double var_LeavingDB;
                double var_LeavingWB;
                double var_SensibleCapacity;
                double var_AirHeatCapacity;
                // Runs a second pass only when the first finds total below sensible on a coil not
                // yet marked dry. Otherwise pass is forced to 1 so the loop ends after one pass.
                for (int pass = 0; pass <= 1; pass++)
                {
                    // Surface moisture is taken as saturated air at the fluid temperature.
                    double var_SurfaceGrains = new PsychrometricPoint(PsychrometricInputOption.DryBulb_WetBulb, FluidTemperature_F, FluidTemperature_F, Altitude_ft).Grains;
                    double var_MoistureRemoved = (_ip_psychrometricPoint.Grains - var_SurfaceGrains) / 7000;
                    // Sensible plus latent enthalpy difference, with negative latent clamped to 0
                    // when the air is drier than the surface. Example at 80 °F EAT and 45 °F fluid
                    // with 78 and 44 grains: sensible 0.244 × 35 = 8.54 and latent 0.00486 ×
                    // 1083.5 ≈ 5.26 Btu/lb.
                    CapacityTotal_btuHR = 60 * var_Density * Airflow_ACFM * Effectiveness * (var_Cp * (EnteringAirDB_F - FluidTemperature_F) + Math.Max(var_MoistureRemoved * (1061 + 0.444 * EnteringAirDB_F - (FluidTemperature_F - 32)), 0));

                    if (IsHeatingMode)
                    {
                        double var_Derate = 0;
                        if (Refrigerant == FluidType.R410A)
                        {
                            double derateA = 0.7;
                            double derateB = -0.004689;
                            double derateC = 0.000143;
                            double derateD = -2.365e-06;
                            double derateE = 0;
                            // EAT polynomial derate for heating. At 47 °F it gives 0.7 − 0.2204 +
                            // 0.3159 − 0.2455 ≈ 0.550, so the capacity factor below is 0.9 × 0.45
                            // ≈ 0.405.
                            var_Derate = derateA + derateB * EnteringAirDB_F + derateC * Math.Pow(EnteringAirDB_F, 2) + derateD * Math.Pow(EnteringAirDB_F, 3) + derateE * Math.Pow(EnteringAirDB_F, 4);
                        }
                        else if (Refrigerant == FluidType.R454B && Geometry.UseHeatPumpDerate)
                        {
                            double derateA = 0.7;
                            double derateB = -0.004689;
                            double derateC = 0.000143;
                            double derateD = -2.365e-06;
                            double derateE = 0;
                            var_Derate = derateA + derateB * EnteringAirDB_F + derateC * Math.Pow(EnteringAirDB_F, 2) + derateD * Math.Pow(EnteringAirDB_F, 3) + derateE * Math.Pow(EnteringAirDB_F, 4);
                        }
                        // For refrigerants without a derate here, var_Derate stays 0 and only the
                        // 0.9 factor applies.
                        CapacityTotal_btuHR = CapacityTotal_btuHR * 0.9 * (1 - var_Derate);
                    }
                    else
                    {
                        CapacityTotal_btuHR *= 0.9;
                    }

                    enthalpyDrop = CapacityTotal_btuHR / (60 * var_Density * Airflow_ACFM);
                    double var_EnteringEnthalpy = _ip_psychrometricPoint.Enthalpy;
                    var_LAH = var_EnteringEnthalpy - enthalpyDrop;
                    // The leaving wet bulb is the saturation temperature whose enthalpy equals the
                    // leaving enthalpy.
                    LeavingAirWB_F = SysBal_EnthalpySatTemp(var_LAH, EnteringAirDB_F, EnteringAirWB_F, ref saturationCalcOK);

                    ntuDry = mn_ASubO / (mn_Rad * 60 * Airflow_ACFM * var_Density * var_Cp);
                    // Bypass factor e^−NTU from the dry air-side NTU; an NTU of 1.6 gives about
                    // 0.20.
                    bypassFactor = 1 / Math.Exp(ntuDry);
                    // Surface enthalpy extrapolated from the inlet through the leaving enthalpy,
                    // so the air is taken as approaching the surface state with a (1 − bypass)
                    // fraction.
                    surfaceEnthalpy = var_EnteringEnthalpy - (var_EnteringEnthalpy - var_LAH) / (1 - bypassFactor);
                    surfaceTemp = SysBal_EnthalpySatTemp(surfaceEnthalpy, EnteringAirDB_F, EnteringAirWB_F, ref saturationCalcOK);
                    // Example: bypass 0.2, surface 50 °F and EAT 80 °F give a leaving dry bulb of
                    // 50 + 0.2 × 30 = 56 °F.
                    LeavingAirDB_F = surfaceTemp + bypassFactor * (EnteringAirDB_F - surfaceTemp);
                    CapacitySensible_btuHR = 60 * var_Density * var_Cp * Airflow_ACFM * (EnteringAirDB_F - LeavingAirDB_F);

                    // Keeps the ratio on the next check from dividing by zero.
                    if (CapacityTotal_btuHR == 0)
                    {
                        CapacityTotal_btuHR = 1;
                    }

                    //  Check for impossible DB/WB (db<wb), dry coil
                    if (CapacityTotal_btuHR < CapacitySensible_btuHR && !isDryCoil)
                    {
                        isDryCoil = true;
                    }
                    else
                    {
                        pass = 1;
                    }

                    //qsens/qtotal >=0.94
                    if (CapacitySensible_btuHR / CapacityTotal_btuHR > 0.94 || CapacityTotal_btuHR < CapacitySensible_btuHR)
                    {
                        CapacitySensible_btuHR = CapacityTotal_btuHR;
                        LeavingAirDB_F = EnteringAirDB_F - CapacitySensible_btuHR / (60 * var_Density * var_Cp * Airflow_ACFM);
                    }
                }

                if (LeavingAirWB_F > LeavingAirDB_F)
                {
                    // Keeps the wet bulb just below the dry bulb so the next psychrometric lookup
                    // gets a valid pair.
                    LeavingAirWB_F = LeavingAirDB_F - 0.01;
                }

                // Scaling happens before SysBal_NewCalc so the sensible split and leaving state
                // follow the multiplied total.
                CapacityTotal_btuHR *= TotalCapacityMultiplier;
                var_LeavingDB = LeavingAirDB_F;
                var_LeavingWB = LeavingAirWB_F;
                // SysBal_NewCalc rebuilds the leaving conditions from the scaled total, using
                // SET_F for the wet/dry test and the outer area and mn_Rad saved earlier.
                SysBal_NewCalc(Airflow_ACFM, EnteringAirDB_F, EnteringAirWB_F, Altitude_ft, CapacityTotal_btuHR, SET_F, mn_ASubO1, mn_Rad, out var_SensibleCapacity, ref var_LeavingDB, ref var_LeavingWB, out var_AirHeatCapacity);
                CapacitySensible_btuHR = var_SensibleCapacity;
                LeavingAirWB_F = var_LeavingWB;
                LeavingAirDB_F = var_LeavingDB;
            }

            // Runs for every application. The hot-coil flag decides whether the wet-surface
            // correction applies.
            if (!SysBal_AirPD(IsHotCoil))
            {
                return loadedProper;
            }
            loadedProper = true;
            return loadedProper;
        }

        /// <summary>
        /// Splits a given total capacity into sensible capacity and leaving dry and wet bulb. It
        /// takes two passes, so the second can use leaving humidity from the first. It always
        /// returns true, and airLeavingDB_F and airLeavingWB_F must hold a valid dry/wet-bulb pair
        /// on entry.
        /// </summary>
        private bool SysBal_NewCalc(double airflow_SCFM, double airEnteringDB_F, double airEnteringWB_F, int altitude_ft, double capacityTotal_btuHR, double mn_ET, double mn_ASubO1Evap, double mn_RadEvap, out double capacitySensible_btuHR, ref double airLeavingDB_F, ref double airLeavingWB_F, out double n_AirHeatCapacity)
        {
            capacitySensible_btuHR = 0;
            n_AirHeatCapacity = 0;
            double leavingEnthalpy;
            double condensateEnthalpy;
            double averageHumidityRatio;
            bool isWetCoil;
            double ntu;
            double bypassFactor;
            double surfaceEnthalpy;
            double surfaceTemp;
            var enteringAir = new PsychrometricPoint(PsychrometricInputOption.DryBulb_WetBulb, airEnteringDB_F, airEnteringWB_F, altitude_ft);
            var leavingAir = new PsychrometricPoint(PsychrometricInputOption.DryBulb_WetBulb, airLeavingDB_F, airLeavingWB_F, altitude_ft);
            // Overwritten on the first pass by 60 × density × moist-air specific heat.
            double airHeatFactor = 1.085;
            double enteringEnthalpy = enteringAir.Enthalpy;

            // The coil is wet when the entering dew point is at or above mn_ET.
            if (enteringAir.DewPoint < mn_ET)
            {
                isWetCoil = false;
            }
            else
            {
                isWetCoil = true;
            }

            for (int pass = 0; pass < 2; pass++)
            {
                // The average of entering and leaving humidity ratio sets the moist-air specific
                // heat, so pass 2 uses pass 1's leaving humidity.
                averageHumidityRatio = (enteringAir.HumidityRatio + leavingAir.HumidityRatio) / 2;
                n_AirHeatCapacity = 0.24 + 0.444 * averageHumidityRatio;
                airHeatFactor = 60 * enteringAir.Density * n_AirHeatCapacity;
                // Condensate enthalpy per pound of air. Example: 20 grains removed at a 55 °F
                // leaving wet bulb give 20 × 23 / 7000 ≈ 0.066 Btu/lb.
                condensateEnthalpy = (enteringAir.Grains - leavingAir.Grains) * 1 * (airLeavingWB_F - 32) / 7000;
                // Leaving enthalpy drops by the capacity per pound of air plus the condensate
                // enthalpy.
                leavingEnthalpy = enteringEnthalpy - capacityTotal_btuHR / (airflow_SCFM * enteringAir.Density * 60) - condensateEnthalpy;

                if (isWetCoil)
                {
                    // On a wet coil the leaving air is first taken as saturated at that enthalpy
                    // to get the wet bulb.
                    leavingAir.UpdateConditions(PsychrometricInputOption.Enthalpy_RelativeHumidity, leavingEnthalpy, 100, altitude_ft);
                    airLeavingWB_F = leavingAir.WetBulb;

                    ntu = mn_ASubO1Evap / (mn_RadEvap * airflow_SCFM * airHeatFactor);
                    bypassFactor = 1 / Math.Exp(ntu);
                    surfaceEnthalpy = enteringEnthalpy - (enteringEnthalpy - leavingEnthalpy) / (1 - bypassFactor);
                    surfaceTemp = new PsychrometricPoint(PsychrometricInputOption.Enthalpy_RelativeHumidity, surfaceEnthalpy, 100, altitude_ft).DryBulb;
                    airLeavingDB_F = surfaceTemp + bypassFactor * (airEnteringDB_F - surfaceTemp);
                    // Sensible capacity follows from the dry-bulb drop found by the bypass-factor
                    // construction.
                    capacitySensible_btuHR = (airEnteringDB_F - airLeavingDB_F) * (airHeatFactor * airflow_SCFM);

                    // Keeps the dry bulb at least 0.2 °F above the wet bulb so UpdateConditions
                    // gets a valid pair.
                    if (airLeavingDB_F <= airLeavingWB_F || Math.Abs(airLeavingDB_F - airLeavingWB_F) < 0.01)
                    {
                        airLeavingDB_F = airLeavingWB_F + 0.2;
                    }
                    leavingAir.UpdateConditions(PsychrometricInputOption.DryBulb_WetBulb, airLeavingDB_F, airLeavingWB_F, altitude_ft);

                    // Sensible above total is impossible on a wet coil. Sensible is capped and the
                    // next pass runs as dry.
                    if (capacitySensible_btuHR > capacityTotal_btuHR)
                    {
                        capacitySensible_btuHR = capacityTotal_btuHR;
                        isWetCoil = false;
                    }
                }
                else
                {
                    // Dry coil: all capacity is sensible and the humidity ratio stays at the
                    // entering value.
                    airLeavingDB_F = airEnteringDB_F - capacityTotal_btuHR / (airHeatFactor * airflow_SCFM);
                    leavingAir.UpdateConditions(PsychrometricInputOption.DryBulb_HumidityRatio, airLeavingDB_F, enteringAir.HumidityRatio, altitude_ft);
                    airLeavingWB_F = leavingAir.WetBulb;
                    capacitySensible_btuHR = capacityTotal_btuHR;
                }
            }
            return true;
        }

        /// <summary>
        /// Pressure drop for the desuperheater coil. It keys on DesuperheaterGeometry's pattern and
        /// fin treatment and stores the result in De_SHCoil_DPds; any unmatched pattern or
        /// treatment leaves 0 before the thickness and altitude factors.
        /// </summary>
        private void DeSH_PD()
        {
            // Scales drop by fin density: 12 fpi gives 1, 14 gives 1.125 and 8 gives 0.75.
            double ld_factor = (DesuperheaterGeometry.FinsPerInch - 12.0) * 0.0625 + 1;
            string finTreatment = DesuperheaterGeometry.FinTreatment;
            double rows = DesuperheaterGeometry.RowsDeep;
            double finThickness = DesuperheaterGeometry.FinThickness_in;
            double faceArea = DesuperheaterGeometry.FinHeight_in * DesuperheaterGeometry.FinLength_in / 144;
            // Face velocity uses Airflow_ACFM over the desuperheater's own face area.
            double faceVelocity = Airflow_ACFM / faceArea;
            double pressureDrop = 0;

            if (DesuperheaterGeometry.CoilPatternCode == "6")
            {
                if (finTreatment == "C")
                {
                    // Example for pattern "6" with treatment "L": 400 ft/min, 2 rows and 14 fpi
                    // give 0.0057 × 4^1.588 × 2 × 1.125 ≈ 0.116 in wg. Treatment "C" instead uses
                    // a row factor of (rows − 2) × 0.385 + 1.
                    pressureDrop = 0.0067 * Math.Pow(faceVelocity / 100, 1.772) * ((rows - 2) * 0.385 + 1) * ld_factor;
                }
                else if (finTreatment == "L")
                {
                    pressureDrop = 0.0057 * Math.Pow(faceVelocity / 100, 1.588) * rows * ld_factor;
                }
                else if (finTreatment == "S")
                {
                    pressureDrop = 0.0052 * Math.Pow(faceVelocity / 100, 1.658) * rows * ld_factor;
                }
                else if (finTreatment == "R")
                {
                    pressureDrop = 0.0082 * Math.Pow(faceVelocity / 100, 1.575) * rows * ld_factor;
                }
            }
            if (DesuperheaterGeometry.CoilPatternCode == "3")
            {
                if (finTreatment == "C")
                {
                    pressureDrop = 0.0078 * Math.Pow(faceVelocity / 100, 1.772) * ((rows - 2) * 0.385 + 1) * ld_factor;
                }
                else if (finTreatment == "L")
                {
                    pressureDrop = 0.0066 * Math.Pow(faceVelocity / 100, 1.588) * rows * ld_factor;
                }
                else if (finTreatment == "S")
                {
                    pressureDrop = 0.006 * Math.Pow(faceVelocity / 100, 1.658) * rows * ld_factor;
                }
                else if (finTreatment == "R")
                {
                    pressureDrop = 0.0092 * Math.Pow(faceVelocity / 100, 1.575) * rows * ld_factor;
                }
            }
            if (DesuperheaterGeometry.CoilPatternCode == "P")
            {
                if (finTreatment == "C")
                {
                    pressureDrop = 0.0094 * Math.Pow(faceVelocity / 100, 1.772) * ((rows - 2) * 0.475 + 1) * ld_factor;
                }
                else if (finTreatment == "L")
                {
                    pressureDrop = 0.008 * Math.Pow(faceVelocity / 100, 1.588) * rows * ld_factor;
                }
                else if (finTreatment == "S")
                {
                    pressureDrop = 0.0073 * Math.Pow(faceVelocity / 100, 1.658) * rows * ld_factor;
                }
                else if (finTreatment == "R")
                {
                    pressureDrop = 0.01095 * Math.Pow(faceVelocity / 100, 1.575) * rows * ld_factor;
                }
            }
            if (DesuperheaterGeometry.CoilPatternCode == "7")
            {
                if (finTreatment == "C")
                {
                    pressureDrop = 0.0067 * Math.Pow(faceVelocity / 100, 1.772) * ((rows - 2) * 0.385 + 1) * ld_factor;
                }
                else if (finTreatment == "L")
                {
                    pressureDrop = 0.0057 * Math.Pow(faceVelocity / 100, 1.588) * rows * ld_factor;
                }
                else if (finTreatment == "S")
                {
                    pressureDrop = 0.0052 * Math.Pow(faceVelocity / 100, 1.658) * rows * ld_factor;
                }
                else if (finTreatment == "R")
                {
                    pressureDrop = 0.0082 * Math.Pow(faceVelocity / 100, 1.575) * rows * ld_factor;
                }
            }
            if (DesuperheaterGeometry.CoilPatternCode == "5")
            {
                if (finTreatment == "C")
                {
                    // A single "5" row uses 0.525 rather than the (1 − 2) × 0.55 + 1 = 0.45 the
                    // general row factor would give.
                    if (rows == 1)
                    {
                        pressureDrop = 0.0105 * Math.Pow(faceVelocity / 100, 1.772) * 0.525 * ld_factor;
                    }
                    else
                    {
                        pressureDrop = 0.0105 * Math.Pow(faceVelocity / 100, 1.772) * ((rows - 2) * 0.55 + 1) * ld_factor;
                    }
                }
                else if (finTreatment == "L")
                {
                    pressureDrop = 0.009 * Math.Pow(faceVelocity / 100, 1.588) * rows * ld_factor;
                }
                else if (finTreatment == "S")
                {
                    pressureDrop = 0.0081 * Math.Pow(faceVelocity / 100, 1.658) * rows * ld_factor;
                }
                else if (finTreatment == "R")
                {
                    pressureDrop = 0.01195 * Math.Pow(faceVelocity / 100, 1.575) * rows * ld_factor;
                }
            }

            // Example: 0.0075 in fins give about 1.069, and 5000 ft altitude gives 1 − 0.165 =
            // 0.835.
            double thicknessFactor = 0.72341538 + 46.038462 * finThickness;
            double altitudeFactor = 1 - 3.3e-05 * Altitude_ft;
            De_SHCoil_DPds = pressureDrop * thicknessFactor * altitudeFactor;
        }

        /// <summary>
        /// Evaporative (bare-tube) condenser. An outer loop guesses total capacity, derives mass
        /// flow and internal resistance, and solves two inner loops for the water temperature at
        /// the air inlet and outlet; a log-mean enthalpy difference then gives a new capacity.
        /// After convergence the desuperheater coil adds its capacity and a subcooling factor may
        /// raise the total.
        /// </summary>
        private void SysBal_DoEvaporativeCondenser(double mn_EntFluidTemp)
        {
            int tempIndex = 0;
            int capacityIndex;
            int capacityConverged;
            int tempConverged;
            int overCapacity;
            double wallResistance;
            double outerArea;
            double innerArea;
            double resistanceRatio;
            double latentHeat;
            double enteringEnthalpy;
            double leavingEnthalpy;
            double enteringSurfaceEnthalpy;
            double leavingSurfaceEnthalpy;
            double waterTemp;
            double logMeanEnthalpy;
            double condensingTemp;
            double saturatedEnthalpy;
            double desuperheatLvgFluidTemp = 0;
            double desuperheatCondensate = 0;
            double desuperheatCapacity = 0;
            double desuperheatLatDB = 0;
            double desuperheatLatWB = 0;
            // Arrays of 51 guesses allow indices 0 to 50; every loop stops at index 50, so none
            // writes past the end.
            double[] capacityGuesses = new double[51];
            double[] tempGuesses = new double[51];
            capacityGuesses[0] = 10000;

            var enteringAir = new PsychrometricPoint(PsychrometricInputOption.DryBulb_WetBulb, EnteringAirDB_F, EnteringAirWB_F, Altitude_ft);
            enteringEnthalpy = enteringAir.Enthalpy;
            // Linear latent heat in the fluid temperature. At 100 °F it is 94.885 − 20.421 ≈
            // 74.46, so the first 10,000 Btu/h guess gives a mass flow of about 134.3.
            latentHeat = 94.885065 - 0.20420779 * mn_EntFluidTemp;
            condensingTemp = mn_EntFluidTemp;
            LeavingAirDB_F = EnteringAirDB_F;
            capacityConverged = 0;
            overCapacity = 0;
            capacityIndex = 0;
            do
            {
                CapacityTotal_btuHR = capacityGuesses[capacityIndex];
                overCapacity = 0;
                mn_Mass = CapacityTotal_btuHR / latentHeat;
                outerArea = TubeODEffective_in * Geometry.TubesHigh * Geometry.FinLength_in / 45.84;
                innerArea = TubeID_in * Geometry.TubesHigh * Geometry.FinLength_in / 45.84;
                double areaRatio = outerArea / innerArea;
                mn_aix = 0.00545 * Math.Pow(TubeID_in, 2) * Geometry.CircuitQuantity;
                mn_MassVel = mn_Mass / mn_aix;
                // mn_MassVel is set just above because SysBal_HSubI reads it. The film coefficient
                // is referred to the outside area through the area ratio.
                double internalResistance = areaRatio / SysBal_HSubI();
                wallResistance = TubeODEffective_in / 4704 * Math.Log(TubeODEffective_in / TubeID_in);
                // Refrigerant-side resistance relative to the air-side enthalpy resistance; it
                // links water temperature to the gap between surface and air enthalpy.
                resistanceRatio = (internalResistance + wallResistance) / (mn_cpa * mn_Raw);
                // Requires mn_wa60 from Sysbal_AA. Capacity ÷ air mass flow per hour is the rise
                // in air enthalpy.
                leavingEnthalpy = CapacityTotal_btuHR / mn_wa60 + enteringEnthalpy;
                LeavingAirWB_F = new PsychrometricPoint(PsychrometricInputOption.Enthalpy_RelativeHumidity, leavingEnthalpy, 100, Altitude_ft).WetBulb;

                //  Water temperature at the air inlet
                tempGuesses[0] = (condensingTemp + EnteringAirWB_F) / 2;
                tempConverged = 0;
                tempIndex = 0;
                do
                {
                    saturatedEnthalpy = new PsychrometricPoint(PsychrometricInputOption.DryBulb_WetBulb, tempGuesses[tempIndex], tempGuesses[tempIndex], Altitude_ft).Enthalpy;
                    waterTemp = condensingTemp - resistanceRatio * (saturatedEnthalpy - enteringEnthalpy);
                    // Converges when guess and computed water temperature agree within 0.25 °F.
                    // After 50 steps it averages the last two guesses.
                    if (Math.Abs(tempGuesses[tempIndex] - waterTemp) < 0.25 || tempIndex == 50)
                    {
                        tempConverged = 1;
                        if (tempIndex == 50)
                        {
                            waterTemp = (tempGuesses[tempIndex] + tempGuesses[tempIndex - 1]) / 2;
                        }
                    }
                    else
                    {
                        tempIndex++;
                        if (waterTemp > tempGuesses[tempIndex - 1])
                        {
                            // Moves a quarter of the way toward the computed value. Example: guess
                            // 80, computed 88, next guess 82; computed 70 would give 77.5.
                            tempGuesses[tempIndex] = tempGuesses[tempIndex - 1] + 0.25 * (waterTemp - tempGuesses[tempIndex - 1]);
                        }
                        if (waterTemp < tempGuesses[tempIndex - 1])
                        {
                            tempGuesses[tempIndex] = tempGuesses[tempIndex - 1] - 0.25 * (tempGuesses[tempIndex - 1] - waterTemp);
                        }
                    }
                } while (tempConverged != 1);

                // Water hotter than the condensing refrigerant cannot be reached, so the guessed
                // capacity is too high.
                if (waterTemp > condensingTemp)
                {
                    overCapacity = 1;
                }
                else
                {
                    enteringSurfaceEnthalpy = saturatedEnthalpy;

                    //  Water temperature at the air outlet
                    tempGuesses[0] = waterTemp;
                    tempConverged = 0;
                    tempIndex = 0;
                    do
                    {
                        saturatedEnthalpy = new PsychrometricPoint(PsychrometricInputOption.DryBulb_WetBulb, tempGuesses[tempIndex], tempGuesses[tempIndex], Altitude_ft).Enthalpy;
                        waterTemp = condensingTemp - resistanceRatio * (saturatedEnthalpy - leavingEnthalpy);
                        if (Math.Abs(tempGuesses[tempIndex] - waterTemp) < 0.25 || tempIndex == 50)
                        {
                            tempConverged = 1;
                            if (tempIndex == 50)
                            {
                                waterTemp = (tempGuesses[tempIndex] + tempGuesses[tempIndex - 1]) / 2;
                            }
                        }
                        else
                        {
                            tempIndex++;
                            if (waterTemp > tempGuesses[tempIndex - 1])
                            {
                                tempGuesses[tempIndex] = tempGuesses[tempIndex - 1] + 0.25 * (waterTemp - tempGuesses[tempIndex - 1]);
                            }
                            if (waterTemp < tempGuesses[tempIndex - 1])
                            {
                                tempGuesses[tempIndex] = tempGuesses[tempIndex - 1] - 0.25 * (tempGuesses[tempIndex - 1] - waterTemp);
                            }
                        }
                    } while (tempConverged != 1);

                    if (waterTemp > condensingTemp)
                    {
                        overCapacity = 1;
                    }
                    else
                    {
                        leavingSurfaceEnthalpy = saturatedEnthalpy;
                        // When inlet and outlet enthalpy differences are equal, the log form would
                        // take log 1 = 0 and divide by zero, so the plain difference is used.
                        if ((enteringSurfaceEnthalpy - enteringEnthalpy) / (leavingSurfaceEnthalpy - leavingEnthalpy) == 1)
                        {
                            logMeanEnthalpy = enteringSurfaceEnthalpy - enteringEnthalpy;
                        }
                        else
                        {
                            logMeanEnthalpy = (enteringSurfaceEnthalpy - enteringEnthalpy - (leavingSurfaceEnthalpy - leavingEnthalpy)) / Math.Log((enteringSurfaceEnthalpy - enteringEnthalpy) / (leavingSurfaceEnthalpy - leavingEnthalpy));
                        }
                        // New capacity from the log-mean enthalpy difference over the outer area
                        // of all rows, divided by the air-side enthalpy resistance.
                        CapacityTotal_btuHR = logMeanEnthalpy * (outerArea * Geometry.RowsDeep) / (mn_Raw * mn_cpa);
                    }
                }

                // Converges within 1000 Btu/h unless the guess was over capacity. After 50 steps
                // it averages the last two guesses.
                if ((overCapacity == 0 && Math.Abs(capacityGuesses[capacityIndex] - CapacityTotal_btuHR) <= 1000) || capacityIndex == 50)
                {
                    capacityConverged = 1;
                    if (capacityIndex == 50)
                    {
                        CapacityTotal_btuHR = (capacityGuesses[capacityIndex] + capacityGuesses[capacityIndex - 1]) / 2;
                    }
                }
                else
                {
                    capacityIndex++;
                    if (overCapacity == 1)
                    {
                        // An over-capacity guess is cut to 80 %, e.g. 10,000 to 8,000.
                        capacityGuesses[capacityIndex] = 0.8 * capacityGuesses[capacityIndex - 1];
                    }
                    else if (CapacityTotal_btuHR > capacityGuesses[capacityIndex - 1])
                    {
                        // Otherwise the guess moves halfway toward the computed value: 10,000 with
                        // 30,000 computed gives 20,000.
                        capacityGuesses[capacityIndex] = capacityGuesses[capacityIndex - 1] + (CapacityTotal_btuHR - capacityGuesses[capacityIndex - 1]) / 2;
                    }
                    else
                    {
                        capacityGuesses[capacityIndex] = capacityGuesses[capacityIndex - 1] - (capacityGuesses[capacityIndex - 1] - CapacityTotal_btuHR) / 2;
                    }
                }
            } while (capacityConverged != 1);

            // Air leaving the wetted section is taken as saturated; that state enters the
            // desuperheater.
            LeavingAirDB_F = LeavingAirWB_F;
            mn_DeSHEatDB = LeavingAirDB_F;
            Sysbal_DoDeSuperheatedCoil(Airflow_ACFM, LeavingAirDB_F, LeavingAirWB_F, ref condensingTemp, ref desuperheatLvgFluidTemp, ref desuperheatCondensate, ref desuperheatCapacity, ref desuperheatLatDB, ref desuperheatLatWB);
            CapacityTotal_btuHR += desuperheatCapacity;
            // The desuperheater's leaving fluid temperature is stored 1 % higher.
            mn_DSLvgFLTemp = desuperheatLvgFluidTemp * 1.01;
            double subcoolingFactor = 1 + 0.005 * (desuperheatLvgFluidTemp - SCT_F);
            // Applied only when the factor exceeds 1. Leaving fluid at 110 °F with SCT 100 °F
            // gives 1.05, while 95 °F would give 0.975 and leave capacity unchanged.
            if (subcoolingFactor > 1)
            {
                CapacityTotal_btuHR *= subcoolingFactor;
            }
        }

        /// <summary>
        /// Internal film coefficient that is linear in mass velocity ÷ 1000, chosen by hot or cold
        /// coil, refrigerant and rifled tubing. R454B reuses the R410A lines times 0.75, and any
        /// other refrigerant gets 0. The result is also stored in InternalFilmCoefficient.
        /// </summary>
        private double SysBal_HSubI()
        {
            double filmCoefficient = 0;
            double derateFactor = 0.75;
            if (IsHotCoil)
            {
                if (Refrigerant == FluidType.R410A)
                {
                    if (IsRifledTubing)
                    {
                        // Example: hot smooth R410A at a mass velocity of 200,000 gives 157 + 1.41
                        // × 200 = 439, and R454B would get 439 × 0.75 ≈ 329.
                        filmCoefficient = 351 + 1.91 * (mn_MassVel / 1000);
                    }
                    else
                    {
                        filmCoefficient = 157 + 1.41 * (mn_MassVel / 1000);
                    }
                }
                else if (Refrigerant == FluidType.R454B)
                {
                    if (IsRifledTubing)
                    {
                        filmCoefficient = 351 + 1.91 * (mn_MassVel / 1000);
                    }
                    else
                    {
                        filmCoefficient = 157 + 1.41 * (mn_MassVel / 1000);
                    }
                    filmCoefficient *= derateFactor;
                }

                // A separate if, not part of the else-if chain above; R22 and R134a are still
                // matched here on a hot coil.
                if (Refrigerant == FluidType.R22)
                {
                    if (IsRifledTubing)
                    {
                        filmCoefficient = 464 + 1.23 * (mn_MassVel / 1000);
                    }
                    else
                    {
                        filmCoefficient = 169 + 1.27 * (mn_MassVel / 1000);
                    }
                }
                else if (Refrigerant == FluidType.R134a)
                {
                    if (IsRifledTubing)
                    {
                        filmCoefficient = 571 + 1.32 * (mn_MassVel / 1000);
                    }
                    else
                    {
                        filmCoefficient = 249 + 1.46 * (mn_MassVel / 1000);
                    }
                }
            }
            else if (Refrigerant == FluidType.R410A)
            {
                if (IsRifledTubing)
                {
                    filmCoefficient = 553 + 5.42 * (mn_MassVel / 1000);
                }
                else
                {
                    // Cold smooth R410A at 200,000 gives 227 + 3.91 × 200 = 1009.
                    filmCoefficient = 227 + 3.91 * (mn_MassVel / 1000);
                }
            }
            else if (Refrigerant == FluidType.R454B)
            {
                if (IsRifledTubing)
                {
                    filmCoefficient = 553 + 5.42 * (mn_MassVel / 1000);
                }
                else
                {
                    filmCoefficient = 227 + 3.91 * (mn_MassVel / 1000);
                }
                filmCoefficient *= derateFactor;
            }
            else if (Refrigerant == FluidType.R22)
            {
                if (IsRifledTubing)
                {
                    filmCoefficient = 395 + 4.12 * (mn_MassVel / 1000);
                }
                else
                {
                    filmCoefficient = 122 + 3.04 * (mn_MassVel / 1000);
                }
            }
            else if (Refrigerant == FluidType.R134a)
            {
                if (IsRifledTubing)
                {
                    filmCoefficient = 368 + 4.16 * (mn_MassVel / 1000);
                }
                else
                {
                    filmCoefficient = 99 + 3.09 * (mn_MassVel / 1000);
                }
            }
            InternalFilmCoefficient = filmCoefficient;
            return filmCoefficient;
        }

        /// <summary>
        /// Desuperheater coil in series with the condenser. It iterates on capacity: refrigerant
        /// enters at DischargeTemp_F and cools toward condensing, and when it reaches condensing
        /// temperature the area splits into a desuperheating zone and a condensing zone. It returns
        /// capacity, leaving air, condensate and leaving fluid temperature through the ref
        /// arguments and sets mn_Quality.
        /// </summary>
        private void Sysbal_DoDeSuperheatedCoil(double n_ACFM, double n_EatDB, double n_EatWB, ref double n_CT, ref double n_LvgFluidTemp, ref double n_Condensate, ref double n_DSBtuh, ref double n_DSLatDB, ref double n_DSLatWB)
        {
            int iteration;
            int converged;
            double capacity;
            double desuperheatCapacity;
            double condensingCapacity;
            double midAirTemp;
            double leavingDB = 0;
            double enteringEnthalpy;
            double leavingEnthalpy;
            double density;
            double refrigerantCp;
            double latentHeat;
            double massFlow;
            double internalResistance;
            double desuperheatArea;
            double lmtdDry;
            double lmtdCondensing = 0;
            double lmtdDesuperheat = 0;
            double condensingTemp;
            double dischargeTemp;
            double faceArea;
            double innerArea;
            double rowSpacing = 0;
            double finSpacing;
            double finCount;
            double tubeCount;
            double tubeOD = 0;
            double tubeID;
            double coilDepth;
            int tubeCountInt;
            double airResistance = 0;
            double metalResistance;
            double faceVelocity;
            double finConductivity;
            double outerArea;
            double secondaryArea = 0;
            double primaryArea = 0;
            double areaRatio;
            double crossSectionArea;
            double[] capacityGuesses = new double[51];

            var enteringAir = new PsychrometricPoint(PsychrometricInputOption.DryBulb_WetBulb, n_EatDB, n_EatWB, Altitude_ft);
            double localAirflow_ACFM = Airflow_ACFM;
            double localAirflow_SCFM = mn_SCFM;
            // Runs the airflow conversion again so Airflow_ACFM, mn_SCFM and mn_wa60 reflect the
            // current inputs.
            Sysbal_AA(ref localAirflow_ACFM, ref localAirflow_SCFM);
            Airflow_ACFM = localAirflow_ACFM;
            mn_SCFM = localAirflow_SCFM;

            faceArea = DesuperheaterGeometry.FinLength_in * DesuperheaterGeometry.FinHeight_in / 144;
            faceVelocity = n_ACFM / faceArea;

            // Tube OD and row spacing by pattern; an unlisted code leaves both at 0.
            if (DesuperheaterGeometry.CoilPatternCode == "6")
            {
                tubeOD = 0.331;
                rowSpacing = 0.625;
            }
            else if (DesuperheaterGeometry.CoilPatternCode == "3")
            {
                tubeOD = 0.395;
                rowSpacing = 0.866;
            }
            else if (DesuperheaterGeometry.CoilPatternCode == "P")
            {
                tubeOD = 0.52;
                rowSpacing = 1.0825;
            }
            else if (DesuperheaterGeometry.CoilPatternCode == "7")
            {
                tubeOD = 0.282;
                rowSpacing = 0.472;
            }
            else if (DesuperheaterGeometry.CoilPatternCode == "5")
            {
                tubeOD = 0.645;
                rowSpacing = 1.299;
            }
            else if (DesuperheaterGeometry.CoilPatternCode == "1")
            {
                tubeOD = 1;
                rowSpacing = 1.5;
            }

            if (DesuperheaterGeometry.FinMaterial == "C")
            {
                finConductivity = 226;
            }
            else
            {
                finConductivity = 128.3;
            }

            coilDepth = DesuperheaterGeometry.RowsDeep * rowSpacing;
            // Uses the main coil's wall thickness, since DesuperheaterGeometry's own
            // TubeWallThickness_in is not read here.
            tubeID = tubeOD - 2 * TubeWallThickness_in;
            DesuperheaterGeometry.TubesHigh = DesuperheaterGeometry.GetTubesHigh();
            tubeCount = DesuperheaterGeometry.TubesHigh * DesuperheaterGeometry.RowsDeep;
            tubeCountInt = (int)tubeCount;

            // Finned areas are chosen by fin thickness here, while the main coil tests fins per
            // inch.
            if (DesuperheaterGeometry.FinThickness_in > 0)
            {
                finCount = DesuperheaterGeometry.FinLength_in * DesuperheaterGeometry.FinsPerInch;
                finSpacing = (DesuperheaterGeometry.FinLength_in - finCount * DesuperheaterGeometry.FinThickness_in) / finCount;
                secondaryArea = finCount * (DesuperheaterGeometry.FinHeight_in * coilDepth / 72 - tubeCount * Math.Pow(tubeOD + 2 * DesuperheaterGeometry.FinThickness_in, 2) / 91.68 + (tubeOD + 2 * DesuperheaterGeometry.FinThickness_in) * (tubeCount - tubeCountInt) * finSpacing / 45.84);
                primaryArea = (tubeCountInt * tubeOD * DesuperheaterGeometry.FinLength_in - tubeCountInt * finCount * DesuperheaterGeometry.FinThickness_in * (tubeOD - 2 * finSpacing)) / 45.84;
                outerArea = secondaryArea + primaryArea;
                innerArea = tubeID * tubeCountInt * DesuperheaterGeometry.FinLength_in / 45.84;
            }
            else
            {
                outerArea = tubeOD * DesuperheaterGeometry.TubesHigh * DesuperheaterGeometry.FinLength_in / 45.84;
                innerArea = tubeID * DesuperheaterGeometry.TubesHigh * DesuperheaterGeometry.FinLength_in / 45.84;
            }
            areaRatio = outerArea / innerArea;
            crossSectionArea = 0.00545 * Math.Pow(tubeID, 2) * DesuperheaterGeometry.CircuitQuantity;

            //  Air side resistance
            switch (DesuperheaterGeometry.CoilPatternCode)
            {
                case "5":
                    if (DesuperheaterGeometry.RowsDeep > 1)
                    {
                        airResistance = 0.199 * Math.Pow(100 / faceVelocity, 0.594);
                    }
                    else if (faceVelocity > 311)
                    {
                        airResistance = 0.234 * Math.Pow(100 / faceVelocity, 0.594);
                    }
                    else
                    {
                        airResistance = 0.17 * Math.Pow(100 / faceVelocity, 0.329);
                    }
                    break;
                case "P":
                    if (DesuperheaterGeometry.FinTreatment.StartsWith("S"))
                    {
                        if (DesuperheaterGeometry.FinsPerInch >= 8 && DesuperheaterGeometry.FinsPerInch <= 14)
                        {
                            airResistance = (DesuperheaterGeometry.FinsPerInch * -0.006 + 0.252) * Math.Pow(faceVelocity / 100, -0.707);
                        }
                        else if (DesuperheaterGeometry.FinsPerInch < 8)
                        {
                            airResistance = 0.168 * Math.Pow(faceVelocity / 100, -0.707);
                        }
                        else
                        {
                            airResistance = 0.204 * Math.Pow(faceVelocity / 100, -0.707);
                        }
                    }
                    else
                    {
                        if (DesuperheaterGeometry.RowsDeep <= 1)
                        {
                            if (faceVelocity > 311)
                            {
                                airResistance = 0.234 * Math.Pow(100 / faceVelocity, 0.594);
                            }
                            else
                            {
                                airResistance = 0.17 * Math.Pow(100 / faceVelocity, 0.329);
                            }
                        }
                        else
                        {
                            airResistance = 0.199 * Math.Pow(100 / faceVelocity, 0.594);
                        }
                    }
                    break;
                case "6":
                    if (DesuperheaterGeometry.FinTreatment.StartsWith("C"))
                    {
                        airResistance = 0.176 * Math.Pow(100 / faceVelocity, 0.594);
                    }
                    else
                    {
                        airResistance = 0.096 * Math.Pow(100 / faceVelocity, 0.434);
                    }
                    break;
                case "3":
                    if (DesuperheaterGeometry.FinTreatment.StartsWith("C"))
                    {
                        airResistance = 0.219 * Math.Pow(100 / faceVelocity, 0.594);
                    }
                    else if (DesuperheaterGeometry.FinTreatment.StartsWith("S"))
                    {
                        airResistance = 0.16 * Math.Pow(100 / faceVelocity, 0.554);
                    }
                    else if (DesuperheaterGeometry.FinTreatment.StartsWith("R"))
                    {
                        airResistance = 0.092 * Math.Pow(100 / faceVelocity, 0.444);
                    }
                    else
                    {
                        airResistance = 0.096 * Math.Pow(100 / faceVelocity, 0.434);
                    }
                    break;
                case "7":
                    if (DesuperheaterGeometry.FinTreatment.StartsWith("C"))
                    {
                        airResistance = 0.176 * Math.Pow(100 / faceVelocity, 0.594);
                    }
                    else
                    {
                        airResistance = 0.0952 * Math.Pow(100 / faceVelocity, 0.434);
                    }
                    break;
                case "1":
                    airResistance = (0.175 + -0.0035 * DesuperheaterGeometry.FinsPerInch) * Math.Pow(faceVelocity / 100, -0.687);
                    break;
            }

            //  Metal resistance from fin efficiency and tube wall
            double tubeConductivity = 196;
            double finEfficiency = 0;
            // Equivalent circular fin radius: the radius of a circle with the plate area per tube.
            double finRadius = Math.Pow(DesuperheaterGeometry.FinHeight_in * coilDepth / (3.141592654 * tubeCountInt), 0.5);
            double collarRadius = (tubeOD + 2 * DesuperheaterGeometry.FinThickness_in) / 2;
            double finHeight = finRadius - collarRadius;
            double airConductance = 1 / airResistance;
            double finParameter = finHeight * Math.Pow(airConductance / (6 * finConductivity * DesuperheaterGeometry.FinThickness_in), 0.5);
            SysBal_FinEfficiency(ref finParameter, ref finRadius, ref collarRadius, ref finEfficiency);
            double surfaceEfficiency = (finEfficiency * secondaryArea + primaryArea) / outerArea;
            // The surface-efficiency shortfall becomes an extra resistance in series with the air
            // film.
            double finResistance = (1 - surfaceEfficiency) / surfaceEfficiency * (1 / airConductance);
            double wallResistance = areaRatio * tubeID / (24 * tubeConductivity) * Math.Log(tubeOD / tubeID);
            metalResistance = finResistance + wallResistance;

            capacityGuesses[0] = 10000;
            density = enteringAir.Density;
            enteringEnthalpy = enteringAir.Enthalpy;
            condensingTemp = n_CT;
            dischargeTemp = DischargeTemp_F;
            // Refrigerant specific heat at the midpoint of condensing and discharge temperature.
            refrigerantCp = new FluidPoint(Refrigerant, FluidPointInputOption.TemperatureF_SaturationTemperatureF, (n_CT + DischargeTemp_F) / 2, n_CT).SpecificHeat;
            n_LvgFluidTemp = dischargeTemp - 50;
            iteration = 0;
            converged = 0;
            massFlow = mn_Mass;
            // The first guess replaces the 10,000 set above with the full desuperheating load down
            // to condensing temperature.
            capacityGuesses[0] = massFlow * refrigerantCp * (dischargeTemp - condensingTemp);
            do
            {
                capacity = capacityGuesses[iteration];
                mn_MassVel = massFlow / crossSectionArea;
                internalResistance = areaRatio / SysBal_HSubI();
                // Fluid temperature after removing the guessed capacity; falling below condensing
                // means condensing has started.
                n_LvgFluidTemp = dischargeTemp - capacity / (massFlow * refrigerantCp);
                mn_Condensate = 0;
                leavingDB = capacity / (60 * n_ACFM * density) + n_EatDB;

                if (n_LvgFluidTemp < condensingTemp)
                {
                    n_LvgFluidTemp = condensingTemp;
                    // The desuperheating duty is fixed at the full superheat; midAirTemp is the
                    // air temperature where the two zones meet.
                    desuperheatCapacity = massFlow * refrigerantCp * (dischargeTemp - condensingTemp);
                    midAirTemp = leavingDB - desuperheatCapacity / (60 * n_ACFM * density);

                    if ((condensingTemp - midAirTemp) / (n_LvgFluidTemp - n_EatDB) == 1)
                    {
                        lmtdCondensing = condensingTemp - midAirTemp;
                    }
                    else
                    {
                        lmtdCondensing = (condensingTemp - midAirTemp - (n_LvgFluidTemp - n_EatDB)) / Math.Log((condensingTemp - midAirTemp) / (n_LvgFluidTemp - n_EatDB));
                    }

                    if ((condensingTemp - midAirTemp) / (dischargeTemp - leavingDB) == 1)
                    {
                        lmtdCondensing = condensingTemp - midAirTemp;
                    }
                    else
                    {
                        lmtdDesuperheat = (condensingTemp - midAirTemp - (dischargeTemp - leavingDB)) / Math.Log((condensingTemp - midAirTemp) / (dischargeTemp - leavingDB));
                    }

                    // Area needed for the desuperheating duty, from Q × total resistance ÷ LMTD.
                    desuperheatArea = desuperheatCapacity * (internalResistance + airResistance + metalResistance) / lmtdDesuperheat;
                    // If desuperheating alone needs more than the coil has, capacity is scaled by
                    // the area ratio and no condensing occurs.
                    if (desuperheatArea >= outerArea)
                    {
                        capacity = desuperheatCapacity * outerArea / desuperheatArea;
                        n_Condensate = 0;
                        massFlow = mn_Mass;
                    }
                    else
                    {
                        // The remaining area condenses at the condensing-zone LMTD.
                        condensingCapacity = (outerArea - desuperheatArea) * lmtdCondensing / (internalResistance + airResistance + metalResistance);
                        capacity = desuperheatCapacity + condensingCapacity;
                        // Dedicated enthalpy fits for R410A, R22 and R134a; other refrigerants use
                        // the vapor and liquid enthalpies from FluidPoint at quality 1 and 0.
                        if (Refrigerant == FluidType.R410A)
                        {
                            latentHeat = Sysbal_R410A_HG(condensingTemp, condensingTemp) - Sysbal_R410A_HL(condensingTemp);
                        }
                        else if (Refrigerant == FluidType.R22)
                        {
                            latentHeat = 94.885065 - 0.20420779 * condensingTemp;
                        }
                        else if (Refrigerant == FluidType.R134a)
                        {
                            latentHeat = Sysbal_R134a_HG(condensingTemp, condensingTemp) - Sysbal_R134a_HL(condensingTemp, condensingTemp);
                        }
                        else
                        {
                            var saturatedVapor = new FluidPoint(Refrigerant, FluidPointInputOption.TemperatureF_Quality, condensingTemp, 1);
                            var saturatedLiquid = new FluidPoint(Refrigerant, FluidPointInputOption.TemperatureF_Quality, condensingTemp, 0);
                            latentHeat = saturatedVapor.Enthalpy - saturatedLiquid.Enthalpy;
                        }
                        n_Condensate = condensingCapacity / latentHeat;
                        // Condensate found in this pass is added to the mass flow used by the next
                        // pass.
                        massFlow = mn_Mass + n_Condensate;
                    }
                }
                else
                {
                    // Dry desuperheating only. When the two temperature differences match, the
                    // plain difference avoids log 1 = 0.
                    if ((dischargeTemp - leavingDB) / (n_LvgFluidTemp - n_EatDB) == 1)
                    {
                        lmtdDry = dischargeTemp - leavingDB;
                    }
                    else
                    {
                        lmtdDry = (dischargeTemp - leavingDB - (n_LvgFluidTemp - n_EatDB)) / Math.Log((dischargeTemp - leavingDB) / (n_LvgFluidTemp - n_EatDB));
                    }
                    capacity = outerArea * lmtdDry / (internalResistance + airResistance + metalResistance);
                    n_Condensate = 0;
                    massFlow = mn_Mass;
                }

                // Converges within 1000 Btu/h or after 50 steps. Each step moves halfway: a guess
                // of 10,000 with 14,000 computed becomes 12,000.
                if (Math.Abs(capacityGuesses[iteration] - capacity) <= 1000 || iteration == 50)
                {
                    converged = 1;
                    if (iteration == 50)
                    {
                        capacity = (capacityGuesses[iteration] + capacityGuesses[iteration - 1]) / 2;
                    }
                }
                else
                {
                    iteration++;
                    capacityGuesses[iteration] = capacityGuesses[iteration - 1] + (capacity - capacityGuesses[iteration - 1]) / 2;
                }
            } while (converged != 1);

            // Leaving air enthalpy rises by capacity per pound of air. The wet bulb is then taken
            // at saturation for that enthalpy.
            leavingEnthalpy = enteringEnthalpy + capacity / (60 * n_ACFM * density);
            double leavingWB = new PsychrometricPoint(PsychrometricInputOption.Enthalpy_RelativeHumidity, leavingEnthalpy, 100, Altitude_ft).WetBulb;
            n_DSLatWB = leavingWB;
            n_DSLatDB = leavingDB;
            // Fraction of refrigerant mass condensed in this coil.
            mn_Quality = n_Condensate / massFlow;
            n_DSBtuh = capacity;
        }

        /// <summary>
        /// Converts between actual and standard airflow with the density ratio to 0.075 above 1999
        /// ft. Example: at density 0.0625, 1000 SCFM becomes 1200 ACFM and the reverse. It also
        /// sets mn_wa60 and returns true on every path.
        /// </summary>
        private bool Sysbal_AA(ref double airflow_ACFM, ref double airflow_SCFM)
        {
            var psychrometricPoint = new PsychrometricPoint(PsychrometricInputOption.DryBulb_WetBulb, EnteringAirDB_F, EnteringAirWB_F, Altitude_ft);
            if (mn_FPM > 0)
            {
                // A positive face velocity overrides standard airflow: 400 ft/min on 12.5 ft²
                // gives 5000.
                airflow_SCFM = mn_FPM * FinLength_in * FinHeight_in * (1.0 / 144.0);
            }

            if (airflow_ACFM == 0)
            {
                if (Altitude_ft > 1999)
                {
                    airflow_ACFM = airflow_SCFM / (psychrometricPoint.Density / 0.075);
                }
                else
                {
                    airflow_ACFM = airflow_SCFM;
                }
            }
            else if (Altitude_ft > 1999)
            {
                airflow_SCFM = airflow_ACFM * (psychrometricPoint.Density / 0.075);
            }
            else
            {
                airflow_SCFM = airflow_ACFM;
            }

            // Reads the Airflow_ACFM property, not the ref argument, so when the property is zero
            // mn_wa60 keeps its earlier value. Example: 1000 ACFM at 0.075 gives 4500.
            if (Airflow_ACFM > 0)
            {
                mn_wa60 = 60 * Airflow_ACFM * psychrometricPoint.Density;
            }
            return true;
        }

        /// <summary>
        /// Circular-fin efficiency from modified Bessel functions I0, I1, K0 and K1 evaluated at
        /// the fin root and tip. It writes the result into n_Mfe; the other ref arguments are only
        /// read.
        /// </summary>
        private void SysBal_FinEfficiency(ref double n_Fep, ref double n_xe, ref double n_xb, ref double n_Mfe)
        {
            double besselRatio;
            double besselK0;
            double besselK1;
            double besselI0;
            double besselI1;
            double t;
            // Both arguments scale the fin parameter by the fin and collar radii. Example: with
            // n_xe/n_xb = 2 and a parameter of 0.5, the inner argument is 0.5 and the outer
            // argument is 1.0.
            double innerArgument = n_Fep / (n_xe / n_xb - 1);
            double outerArgument = innerArgument * (n_xe / n_xb);
            double x = outerArgument;

            //  Bessel functions at the fin tip
            t = x / 3.75;
            if (x <= 3.75)
            {
                besselI1 = (0.5 + 0.87890594 * Math.Pow(t, 2) + 0.51498869 * Math.Pow(t, 4) + 0.15084934 * Math.Pow(t, 6) + 0.02658733 * Math.Pow(t, 8) + 0.00301532 * Math.Pow(t, 10) + 0.00032411 * Math.Pow(t, 12)) / Math.Pow(x, -1);
            }
            else
            {
                besselI1 = (0.39894228 - 0.03988024 * Math.Pow(t, -1) - 0.00362018 * Math.Pow(t, -2) + 0.00163801 * Math.Pow(t, -3) - 0.01031555 * Math.Pow(t, -4) + 0.02282967 * Math.Pow(t, -5) - 0.02895312 * Math.Pow(t, -6) + 0.01787654 * Math.Pow(t, -7) - 0.00420059 * Math.Pow(t, -8)) / (Math.Pow(x, 0.5) * Math.Exp(-x));
            }
            if (x <= 2)
            {
                besselK1 = (x * Math.Log(x / 2) * besselI1 + 1 + 0.15443144 * Math.Pow(x / 2, 2) + -0.67278579 * Math.Pow(x / 2, 4) + -0.18156897 * Math.Pow(x / 2, 6) + -0.01919402 * Math.Pow(x / 2, 8) + -0.00110404 * Math.Pow(x / 2, 10) + -4.686e-05 * Math.Pow(x / 2, 12)) / x;
            }
            else
            {
                besselK1 = (1.25331414 + 0.23498619 * (2 / x) + -0.0365562 * Math.Pow(2 / x, 2) + 0.01504268 * Math.Pow(2 / x, 3) + -0.00780353 * Math.Pow(2 / x, 4) + 0.00325614 * Math.Pow(2 / x, 5) + -0.00068245 * Math.Pow(2 / x, 6)) / (Math.Pow(x, 0.5) * Math.Exp(x));
            }
            // The tip ratio I1/K1 weights the K terms in the final efficiency.
            besselRatio = besselI1 / besselK1;

            //  Bessel functions at the fin root
            x = innerArgument;
            t = x / 3.75;
            if (x <= 3.75)
            {
                besselI1 = (0.5 + 0.87890594 * Math.Pow(t, 2) + 0.51498869 * Math.Pow(t, 4) + 0.15084934 * Math.Pow(t, 6) + 0.02658733 * Math.Pow(t, 8) + 0.00301532 * Math.Pow(t, 10) + 0.00032411 * Math.Pow(t, 12)) / Math.Pow(x, -1);
                besselI0 = 1 + 3.5156229 * Math.Pow(t, 2) + 3.0899424 * Math.Pow(t, 4) + 1.2067492 * Math.Pow(t, 6) + 0.2659732 * Math.Pow(t, 8) + 0.0360768 * Math.Pow(t, 10) + 0.0045813 * Math.Pow(t, 12);
            }
            else
            {
                besselI1 = (0.39894228 - 0.03988024 * Math.Pow(t, -1) - 0.00362018 * Math.Pow(t, -2) + 0.00163801 * Math.Pow(t, -3) - 0.01031555 * Math.Pow(t, -4) + 0.02282967 * Math.Pow(t, -5) - 0.02895312 * Math.Pow(t, -6) + 0.01787654 * Math.Pow(t, -7) - 0.00420059 * Math.Pow(t, -8)) / (Math.Pow(x, 0.5) * Math.Exp(-x));
                besselI0 = (0.39894228 + 0.01328592 * Math.Pow(t, -1) + 0.00225319 * Math.Pow(t, -2) - 0.00157565 * Math.Pow(t, -3) + 0.00916281 * Math.Pow(t, -4) - 0.02057706 * Math.Pow(t, -5) + 0.02635537 * Math.Pow(t, -6) - 0.01647633 * Math.Pow(t, -7) + 0.00392377 * Math.Pow(t, -8)) / (Math.Pow(x, 0.5) * Math.Exp(-x));
            }
            if (x <= 2)
            {
                besselK0 = -1 * Math.Log(x / 2) * besselI0 - 0.57721566 + 0.4227842 * Math.Pow(x / 2, 2) + 0.230069756 * Math.Pow(x / 2, 4) + 0.0348859 * Math.Pow(x / 2, 6) + 0.00262698 * Math.Pow(x / 2, 8) + 0.0001075 * Math.Pow(x / 2, 10) + 7.4e-06 * Math.Pow(x / 2, 12);
                besselK1 = (x * Math.Log(x / 2) * besselI1 + 1 + 0.15443144 * Math.Pow(x / 2, 2) + -0.67278579 * Math.Pow(x / 2, 4) + -0.18156897 * Math.Pow(x / 2, 6) + -0.01919402 * Math.Pow(x / 2, 8) + -0.00110404 * Math.Pow(x / 2, 10) + -4.686e-05 * Math.Pow(x / 2, 12)) / x;
            }
            else
            {
                besselK0 = (1.25331414 - 0.07832358 * (2 / x) + 0.02189568 * Math.Pow(2 / x, 2) + -0.01062446 * Math.Pow(2 / x, 3) + 0.00587872 * Math.Pow(2 / x, 4) + -0.0025154 * Math.Pow(2 / x, 5) + 0.00053208 * Math.Pow(2 / x, 6)) / (Math.Pow(x, 0.5) * Math.Exp(x));
                besselK1 = (1.25331414 + 0.23498619 * (2 / x) + -0.0365562 * Math.Pow(2 / x, 2) + 0.01504268 * Math.Pow(2 / x, 3) + -0.00780353 * Math.Pow(2 / x, 4) + 0.00325614 * Math.Pow(2 / x, 5) + -0.00068245 * Math.Pow(2 / x, 6)) / (Math.Pow(x, 0.5) * Math.Exp(x));
            }

            // Efficiency is a ratio of root Bessel combinations times 2 ÷ (inner × (1 −
            // (outer/inner)²)).
            n_Mfe = 2 / (innerArgument * (1 - Math.Pow(outerArgument / innerArgument, 2))) * ((besselI1 - besselRatio * besselK1) / (besselI0 + besselRatio * besselK0));
        }

        /// <summary>
        /// Solves for the temperature at condensing pressure whose enthalpy equals suction enthalpy
        /// plus nDH. It takes Newton steps with 1 °F finite-difference slopes for up to 10
        /// iterations, then returns that temperature in nTdis and the mean slope in nCPR.
        /// Refrigerant strings "410a", "22" and "134a" are recognized, ignoring case.
        /// </summary>
        private void Sysbal_GetDischargeTemp(ref double nTevp, ref double nTsuc, ref double nTcon, ref double nDH, ref double nTdis, ref double nCPR, string sRefrigerant)
        {
            int converged;
            int iteration;
            double tSaturated;
            double tActual;
            double dischargeEnthalpy = 0;
            double condensingEnthalpy = 0;
            double condensingEnthalpyPlusOne = 0;
            double enthalpy = 0;
            double enthalpyMinusOne = 0;

            sRefrigerant = sRefrigerant.ToLower();
            if (sRefrigerant == "410a")
            {
                tSaturated = nTevp;
                tActual = nTsuc;
                dischargeEnthalpy = Sysbal_R410A_HG(tSaturated, tActual) + nDH;
                tSaturated = nTcon;
                tActual = nTcon;
                condensingEnthalpy = Sysbal_R410A_HG(tSaturated, tActual);
                tSaturated = nTcon;
                tActual = nTcon + 1;
                condensingEnthalpyPlusOne = Sysbal_R410A_HG(tSaturated, tActual);
            }
            else if (sRefrigerant == "22")
            {
                tSaturated = nTevp;
                tActual = nTsuc;
                dischargeEnthalpy = Sysbal_R22Enthalpy(tSaturated, tActual) + nDH;
                tSaturated = nTcon;
                tActual = nTcon;
                condensingEnthalpy = Sysbal_R22Enthalpy(tSaturated, tActual);
                tSaturated = nTcon;
                tActual = nTcon + 1;
                condensingEnthalpyPlusOne = Sysbal_R22Enthalpy(tSaturated, tActual);
            }
            else if (sRefrigerant == "134a")
            {
                tSaturated = nTevp;
                tActual = nTsuc;
                dischargeEnthalpy = Sysbal_R134a_HG(tSaturated, tActual) + nDH;
                tSaturated = nTcon;
                tActual = nTcon;
                condensingEnthalpy = Sysbal_R134a_HG(tSaturated, tActual);
                tSaturated = nTcon;
                tActual = nTcon + 1;
                condensingEnthalpyPlusOne = Sysbal_R134a_HG(tSaturated, tActual);
            }

            double slope = condensingEnthalpyPlusOne - condensingEnthalpy;
            double localSlope;
            // The first guess extrapolates from condensing temperature using the slope over 1 °F:
            // a 12 Btu/lb gap at a slope of 0.3 gives condensing + 40 °F.
            double tGuess = nTcon + (dischargeEnthalpy - condensingEnthalpy) / slope;
            converged = 0;
            iteration = 0;
            do
            {
                tSaturated = nTcon;
                tActual = tGuess;
                if (sRefrigerant == "410a")
                {
                    enthalpy = Sysbal_R410A_HG(tSaturated, tActual);
                }
                else if (sRefrigerant == "22")
                {
                    enthalpy = Sysbal_R22Enthalpy(tSaturated, tActual);
                }
                else if (sRefrigerant == "134a")
                {
                    enthalpy = Sysbal_R134a_HG(tSaturated, tActual);
                }

                // Stops within 0.01 Btu/lb or on the tenth step, keeping the latest guess.
                if (Math.Abs(enthalpy - dischargeEnthalpy) < 0.01 || iteration == 10)
                {
                    converged = 1;
                    nTdis = tGuess;
                }
                else
                {
                    tSaturated = nTcon;
                    tActual = tGuess - 1;
                    if (sRefrigerant == "410a")
                    {
                        enthalpyMinusOne = Sysbal_R410A_HG(tSaturated, tActual);
                    }
                    else if (sRefrigerant == "22")
                    {
                        enthalpyMinusOne = Sysbal_R22Enthalpy(tSaturated, tActual);
                    }
                    else if (sRefrigerant == "134a")
                    {
                        enthalpyMinusOne = Sysbal_R134a_HG(tSaturated, tActual);
                    }
                    localSlope = enthalpy - enthalpyMinusOne;
                    nTdis = tGuess + (dischargeEnthalpy - enthalpy) / localSlope;
                }
                tGuess = nTdis;
            } while (converged != 1);

            // Mean enthalpy change per degree between condensing and discharge; with the example,
            // 12 / 40 = 0.3.
            nCPR = (dischargeEnthalpy - condensingEnthalpy) / (nTdis - nTcon);
        }

        /// <summary>
        /// Zeroes outputs and shared intermediates before each run. mn_SCFM, mn_FPM, mn_Mass and
        /// the copied geometry are not touched, so they carry over between runs.
        /// </summary>
        private void SysBal_InitializeCalc()
        {
            Continue = 0;
            InternalFilmCoefficient = 0;
            CapacityTotal_btuHR = 0;
            CapacitySensible_btuHR = 0;
            LeavingAirDB_F = 0;
            LeavingAirWB_F = 0;
            AirPressureDrop_inwg = 0;
            AirVelocity_ftMIN = 0;
            mn_LvgFluidTemp = 0;
            mn_ASubO = 0;
            mn_ASubP = 0;
            mn_ASubS = 0;
            TubeID_in = 0;
            mn_kf = 0;
            mn_ld = 0;
            mn_Ldrat = 0;
            mn_le = 0;
            TubesTotal = 0;
            TubeODEffective_in = 0;
            mn_Rad = 0;
            mn_Raw = 0;
            mn_Rm = 0;
            mn_RmD = 0;
            mn_RmW = 0;
            mn_Srb = 0;
            CoilWeight = 0;
            mn_Tx = 0;
            mn_Twm = 0;
        }

        /// <summary>
        /// Psychrometric helper driven by Continue. Modes 1 and 2 derive humidity ratio and
        /// enthalpy, and mode 1 also the dew point, from the dry and wet bulb at standard pressure.
        /// Modes 3 and 4 search for the wet bulb that matches a target enthalpy. It returns false
        /// only for a negative humidity ratio and resets Continue to 0.
        /// </summary>
        private bool SysBal_AirProp(ref double n_tt1, ref double n_tt1w, ref double CpAirDry, ref double n_tdew, ref double enthalpyAirMoist)
        {
            int searchState = 0;
            int searchDirection = 0;
            int iteration = 0;
            double logVaporPressure;
            double saturationExponent;
            double vaporPressure;
            double[] wetBulbHistory = new double[101];
            double temperatureRatio;
            double saturationPressure;
            double saturationHumidityRatio;
            double humidityRatio;

            if (Continue == 1 || Continue == 2)
            {
                //  Saturation at the wet bulb temperature
                temperatureRatio = 273.16 / ((n_tt1w - 32) / 1.8 + 273.16);
                saturationExponent = 10.79586 * (1 - temperatureRatio) + 5.02808 * Math.Log10(temperatureRatio) + 1.50474 * Math.Pow(10, -4) * (1 - Math.Pow(10, -8.29692 * (1 / temperatureRatio - 1))) + 0.42873 * Math.Pow(10, -3) * (Math.Pow(10, 4.76955 * (1 - temperatureRatio)) - 1) - 2.2195983;
                saturationPressure = Math.Pow(10, saturationExponent) * BarometricPressureStandard_inHg;
                saturationHumidityRatio = 0.62198 * (saturationPressure / (BarometricPressureStandard_inHg - saturationPressure));

                // Humidity ratio from the saturation value at the wet bulb, corrected by the
                // dry/wet-bulb depression.
                humidityRatio = ((1093 - 0.556 * n_tt1w) * saturationHumidityRatio - 0.24 * (n_tt1 - n_tt1w)) / (1093 + 0.444 * (n_tt1 - n_tt1w));
                // A negative value means an impossible dry/wet-bulb pair; the caller then falls
                // back to PsychrometricPoint values.
                if (humidityRatio < 0)
                {
                    return false;
                }

                CpAirDry = 0.2402;
                if (n_tt1 > 50)
                {
                    CpAirDry = CpAirDry + 1.4e-06 * (n_tt1 - 50);
                }
                // Moist-air enthalpy: dry-air part plus humidity ratio × (1061 + 0.444 T).
                enthalpyAirMoist = CpAirDry * n_tt1 + humidityRatio * (1061 + 0.444 * n_tt1);

                if (Continue == 2)
                {
                    Continue = 0;
                    return true;
                }

                // Vapor pressure from the humidity ratio; its natural log feeds the dew-point fits
                // above and below 32 °F.
                vaporPressure = BarometricPressureStandard_inHg * humidityRatio / (0.62198 + humidityRatio);
                logVaporPressure = Math.Log(vaporPressure);
                if (n_tt1 > 32)
                {
                    n_tdew = 79.047 + 30.579 * logVaporPressure + 1.8893 * Math.Pow(logVaporPressure, 2);
                }
                if (n_tt1 <= 32)
                {
                    n_tdew = 71.98 + 24.873 * logVaporPressure + 0.8927 * Math.Pow(logVaporPressure, 2);
                }
            }

            if (Continue == 3 || Continue == 4)
            {
                mn_Tx = n_tt1;
                do
                {
                    iteration++;
                    if (iteration == 1)
                    {
                        searchState = 1;
                    }
                    if (Continue == 3)
                    {
                        n_tt1w = mn_Tx;
                        n_tt1 = n_tt1w;
                    }
                    if (Continue == 4)
                    {
                        n_tt1w = mn_Tx;
                    }

                    temperatureRatio = 273.16 / ((n_tt1w - 32) / 1.8 + 273.16);
                    saturationExponent = 10.79586 * (1 - temperatureRatio) + 5.02808 * Math.Log10(temperatureRatio) + 1.50474 * Math.Pow(10, -4) * (1 - Math.Pow(10, -8.29692 * (1 / temperatureRatio - 1))) + 0.42873 * Math.Pow(10, -3) * (Math.Pow(10, 4.76955 * (1 - temperatureRatio)) - 1) - 2.2195983;
                    saturationPressure = Math.Pow(10, saturationExponent) * BarometricPressureStandard_inHg;
                    saturationHumidityRatio = 0.62198 * (saturationPressure / (BarometricPressureStandard_inHg - saturationPressure));

                    humidityRatio = ((1093 - 0.556 * n_tt1w) * saturationHumidityRatio - 0.24 * (n_tt1 - n_tt1w)) / (1093 + 0.444 * (n_tt1 - n_tt1w));
                    CpAirDry = 0.2402;
                    if (n_tt1 > 50)
                    {
                        CpAirDry = CpAirDry + 1.4e-06 * (n_tt1 - 50);
                    }
                    enthalpyAirMoist = CpAirDry * n_tt1 + humidityRatio * (1061 + 0.444 * n_tt1);
                    wetBulbHistory[iteration] = n_tt1w;

                    // Treats InternalFilmCoefficient as the target enthalpy and accepts a match
                    // within ±0.1.
                    if (enthalpyAirMoist > InternalFilmCoefficient + 0.1 || enthalpyAirMoist < InternalFilmCoefficient - 0.1)
                    {
                        if (InternalFilmCoefficient < enthalpyAirMoist)
                        {
                            if (searchDirection == 2)
                            {
                                searchState = 2;
                            }
                            if (searchState == 1)
                            {
                                // Steps 10 °F at a time until the search changes direction, then
                                // moves by half the last change, like a bisection.
                                mn_Tx = n_tt1w - 10;
                                searchDirection = 1;
                            }
                            else
                            {
                                mn_Tx = wetBulbHistory[iteration] - Math.Abs(wetBulbHistory[iteration] - wetBulbHistory[iteration - 1]) / 2;
                            }
                        }
                        if (InternalFilmCoefficient > enthalpyAirMoist)
                        {
                            if (searchDirection == 1)
                            {
                                searchState = 2;
                            }
                            if (searchState == 1)
                            {
                                mn_Tx = n_tt1w + 10;
                                searchDirection = 2;
                            }
                            else
                            {
                                mn_Tx = wetBulbHistory[iteration] + Math.Abs(wetBulbHistory[iteration - 1] - wetBulbHistory[iteration]) / 2;
                            }
                        }
                    }
                    else
                    {
                        searchState = 3;
                    }
                } while (searchState != 3);
            }

            Continue = 0;
            return true;
        }

        /// <summary>
        /// Copies a structure into the private fields that the finned branch, pressure drop and
        /// resistances read. It must run before SysBal_StartCalculations, and TubesHigh is copied
        /// as it stands in the structure at that moment.
        /// </summary>
        internal void Sysbal_AssignCoilVariables(ECatCoil.CoilStructure coil)
        {
            CoilPatternCode = coil.CoilPatternCode;
            TubeWallThickness_in = coil.TubeWallThickness_in;
            RowsDeep = coil.RowsDeep;
            FinHeight_in = coil.FinHeight_in;
            FinLength_in = coil.FinLength_in;
            FinsPerInch = coil.FinsPerInch;
            FinThickness_in = coil.FinThickness_in;
            FinMaterial = coil.FinMaterial;
            FinTreatment = coil.FinTreatment;
            CircuitQuantity = coil.CircuitQuantity;
            TubesHigh = coil.TubesHigh;
            CoilApplication = coil.CoilApplication;
            TotalCapacityMultiplier = coil.TotalCapacityMultiplier;
            double faceArea = FinLength_in * FinHeight_in * (1.0 / 144.0);
            // Gives a face velocity right away; SysBal_StartCalculations recomputes it after
            // converting airflow.
            AirVelocity_ftMIN = Airflow_ACFM / faceArea;
        }

        /// <summary>
        /// Finned-coil air-side resistance from velocity power laws chosen by pattern, fin
        /// treatment, rows and fins per inch, with a switch at 311 ft/min for single rows. Example:
        /// pattern "6", not "C", at 400 ft/min gives 0.096 × 0.25^0.434 ≈ 0.0526. An unlisted
        /// pattern leaves mn_Rad unchanged.
        /// </summary>
        private void SysBal_RSubA()
        {
            switch (CoilPatternCode)
            {
                case "5":
                    if (RowsDeep > 1)
                    {
                        mn_Rad = 0.199 * Math.Pow(100 / AirVelocity_ftMIN, 0.594);
                    }
                    else if (AirVelocity_ftMIN > 311)
                    {
                        mn_Rad = 0.234 * Math.Pow(100 / AirVelocity_ftMIN, 0.594);
                    }
                    else
                    {
                        mn_Rad = 0.17 * Math.Pow(100 / AirVelocity_ftMIN, 0.329);
                    }
                    break;
                case "P":
                    if (FinTreatment == "S")
                    {
                        if (FinsPerInch >= 8 && FinsPerInch <= 14)
                        {
                            // Linear in fins per inch between 8 and 14: 12 fpi gives 0.18, which
                            // at 400 ft/min times 4^−0.707 ≈ 0.375 gives about 0.0676.
                            double A = FinsPerInch * -0.006 + 0.252;
                            mn_Rad = A * Math.Pow(AirVelocity_ftMIN / 100, -0.707);
                        }
                        else if (FinsPerInch < 8)
                        {
                            mn_Rad = 0.168 * Math.Pow(AirVelocity_ftMIN / 100, -0.707);
                        }
                        else
                        {
                            mn_Rad = 0.204 * Math.Pow(AirVelocity_ftMIN / 100, -0.707);
                        }
                    }
                    else
                    {
                        if (RowsDeep <= 1)
                        {
                            if (AirVelocity_ftMIN > 311)
                            {
                                mn_Rad = 0.234 * Math.Pow(100 / AirVelocity_ftMIN, 0.594);
                            }
                            else
                            {
                                mn_Rad = 0.17 * Math.Pow(100 / AirVelocity_ftMIN, 0.329);
                            }
                        }
                        else
                        {
                            mn_Rad = 0.199 * Math.Pow(100 / AirVelocity_ftMIN, 0.594);
                        }
                    }
                    break;
                case "6":
                    if (FinTreatment == "C")
                    {
                        mn_Rad = 0.176 * Math.Pow(100 / AirVelocity_ftMIN, 0.594);
                    }
                    else
                    {
                        mn_Rad = 0.096 * Math.Pow(100 / AirVelocity_ftMIN, 0.434);
                    }
                    break;
                case "3":
                    if (FinTreatment == "C")
                    {
                        mn_Rad = 0.219 * Math.Pow(100 / AirVelocity_ftMIN, 0.594);
                    }
                    else if (FinTreatment == "S")
                    {
                        mn_Rad = 0.16 * Math.Pow(100 / AirVelocity_ftMIN, 0.554);
                    }
                    else if (FinTreatment == "R")
                    {
                        mn_Rad = 0.092 * Math.Pow(100 / AirVelocity_ftMIN, 0.444);
                    }
                    else
                    {
                        mn_Rad = 0.096 * Math.Pow(100 / AirVelocity_ftMIN, 0.434);
                    }
                    break;
                case "7":
                    if (FinTreatment == "C")
                    {
                        mn_Rad = 0.176 * Math.Pow(100 / AirVelocity_ftMIN, 0.594);
                    }
                    else
                    {
                        mn_Rad = 0.0952 * Math.Pow(100 / AirVelocity_ftMIN, 0.434);
                    }
                    break;
                case "1":
                    double B = 0.175 + -0.0035 * FinsPerInch;
                    mn_Rad = B * Math.Pow(AirVelocity_ftMIN / 100, -0.687);
                    break;
            }
            // Finned coils use the same resistance for the wet value.
            mn_Raw = mn_Rad;
        }

        /// <summary>
        /// Metal resistance: fin resistance from surface efficiency plus tube wall resistance. A
        /// positive mCP switches to the wet conductance mCP / mn_Raw and stores into mn_RmW;
        /// otherwise it uses 1 / mn_Rad and stores into mn_RmD. mn_Rm always gets the result.
        /// </summary>
        private void SysBal_RSubM(double mCP)
        {
            double tubeConductivity = 196;
            double finEfficiency = 0;
            // Equivalent circular fin radius per tube, from plate area ÷ (π × TubesTotal).
            double finRadius = Math.Pow(FinHeight_in * mn_ld / (Math.PI * TubesTotal), 0.5);
            double collarRadius = (TubeODEffective_in + 2 * FinThickness_in) / 2;
            double finHeight = finRadius - collarRadius;
            double airConductance = 1 / mn_Rad;
            bool isDry = true;
            if (mCP > 0)
            {
                airConductance = mCP / mn_Raw;
                isDry = false;
            }
            double finParameter = finHeight * Math.Pow(airConductance / (6 * mn_kf * FinThickness_in), 0.5);
            SysBal_FinEfficiency(ref finParameter, ref finRadius, ref collarRadius, ref finEfficiency);
            // Fin area is weighted by fin efficiency and primary area counts fully. The shortfall
            // from 1 becomes resistance on the next line.
            double surfaceEfficiency = (finEfficiency * mn_ASubS + mn_ASubP) / mn_ASubO;
            double finResistance = (1 - surfaceEfficiency) / surfaceEfficiency * (1 / airConductance);
            // Wall conduction with a fixed tube conductivity, referred to the outside area by
            // mn_Srb.
            double wallResistance = mn_Srb * TubeID_in / (24 * tubeConductivity) * Math.Log(TubeODEffective_in / TubeID_in);
            mn_Rm = finResistance + wallResistance;
            if (isDry)
            {
                mn_RmD = mn_Rm;
                return;
            }
            mn_RmW = mn_Rm;
        }

        /// <summary>
        /// Air pressure drop from face-velocity power laws by pattern and fin treatment, times the
        /// fin-density factor. It then applies a wet multiplier for cold coils and always returns
        /// true. A pattern or treatment without a formula leaves the zero set at the start of the
        /// run.
        /// </summary>
        internal bool SysBal_AirPD(bool isHot)
        {
            double ld_factor = (FinsPerInch - 12) * 0.0625 + 1.0;
            if (CoilPatternCode == "6")
            {
                if (FinTreatment == "C")
                {
                    AirPressureDrop_inwg = 0.0067 * Math.Pow(AirVelocity_ftMIN / 100, 1.772) * ((RowsDeep - 2) * 0.385 + 1) * ld_factor;
                }
                else
                {
                    AirPressureDrop_inwg = 0.0057 * Math.Pow(AirVelocity_ftMIN / 100, 1.588) * RowsDeep * ld_factor;
                }
            }
            if (CoilPatternCode == "3")
            {
                if (FinTreatment == "C")
                {
                    AirPressureDrop_inwg = 0.0078 * Math.Pow(AirVelocity_ftMIN / 100, 1.772) * ((RowsDeep - 2) * 0.385 + 1) * ld_factor;
                }
                else if (FinTreatment == "L")
                {
                    AirPressureDrop_inwg = 0.0066 * Math.Pow(AirVelocity_ftMIN / 100, 1.588) * RowsDeep * ld_factor;
                }
                else if (FinTreatment == "S")
                {
                    AirPressureDrop_inwg = 0.006 * Math.Pow(AirVelocity_ftMIN / 100, 1.658) * RowsDeep * ld_factor;
                }
                else if (FinTreatment == "R")
                {
                    AirPressureDrop_inwg = 0.0092 * Math.Pow(AirVelocity_ftMIN / 100, 1.575) * RowsDeep * ld_factor;
                }
            }
            if (CoilPatternCode == "P")
            {
                AirPressureDrop_inwg = 0.0094 * Math.Pow(AirVelocity_ftMIN / 100, 1.772) * ((RowsDeep - 2) * 0.475 + 1) * ld_factor;
            }
            if (CoilPatternCode == "5")
            {
                AirPressureDrop_inwg = 0.0105 * Math.Pow(AirVelocity_ftMIN / 100, 1.772) * ((RowsDeep - 2) * 0.475 + 1) * ld_factor;
            }
            if (CoilPatternCode == "1")
            {
                AirPressureDrop_inwg = 0.0118 * Math.Pow(AirVelocity_ftMIN / 100, 1.6732) * ld_factor;
            }
            if (CoilPatternCode == "7")
            {
                if (FinTreatment == "C")
                {
                    AirPressureDrop_inwg = 0.0067 * Math.Pow(AirVelocity_ftMIN / 100, 1.772) * ((RowsDeep - 2) * 0.385 + 1) * ld_factor;
                }
                else if (FinTreatment == "L")
                {
                    AirPressureDrop_inwg = 0.0057 * Math.Pow(AirVelocity_ftMIN / 100, 1.588) * RowsDeep * ld_factor;
                }
                else if (FinTreatment == "S")
                {
                    AirPressureDrop_inwg = 0.0052 * Math.Pow(AirVelocity_ftMIN / 100, 1.658) * RowsDeep * ld_factor;
                }
                else if (FinTreatment == "R")
                {
                    AirPressureDrop_inwg = 0.0082 * Math.Pow(AirVelocity_ftMIN / 100, 1.575) * RowsDeep * ld_factor;
                }
            }

            //Wet correction
            if (!isHot)
            {
                //Uses inlet Db and Wb
                double var_WetDepression = EnteringAirWB_F - (EnteringAirDB_F - EnteringAirWB_F) / 2.0 - FluidTemperature_F;
                // The multiplier applies only when the wet depression is at least 3 °F. Example:
                // EAT 80/67 and fluid 45 give 67 − 6.5 − 45 = 15.5; at 12 fpi the factor is about
                // 0.652 × 15.5^0.317 ≈ 1.56.
                if (var_WetDepression >= 3.0)
                {
                    double var_Interpolation = 1.206838 * Math.Pow((double)FinsPerInch, -0.2479246);
                    double var_Interpolation2 = 0.03835885 * Math.Pow((double)FinsPerInch, 0.8502904);
                    double var_Interpolation3 = var_Interpolation * Math.Pow(var_WetDepression, var_Interpolation2);
                    AirPressureDrop_inwg = AirPressureDrop_inwg * var_Interpolation3;
                }
            }
            return true;
        }

        /// <summary>
        /// Lets a caller reuse the pressure-drop correlations at another fluid temperature; it
        /// overwrites FluidTemperature_F first.
        /// </summary>
        internal bool SysBal_AirPD(bool isHot, double fluidTemperature)
        {
            FluidTemperature_F = fluidTemperature;
            return SysBal_AirPD(isHot);
        }

        /// <summary>
        /// Condenser ("C") gets 500, or 800 rifled; anything else gets 325, or 650 rifled. It reads
        /// the private CoilApplication and Geometry's rifled flag.
        /// </summary>
        public void CalculateInternalFilmCoefficient()
        {
            if (CoilApplication == "C")
            {
                if (IsRifledTubing)
                {
                    InternalFilmCoefficient = 800;
                    return;
                }
                InternalFilmCoefficient = 500;
                return;
            }
            if (IsRifledTubing)
            {
                InternalFilmCoefficient = 650;
                return;
            }
            InternalFilmCoefficient = 325;
        }

        /// <summary>
        /// Finds the temperature whose saturated-air enthalpy equals n_LatH. It first brackets the
        /// target in 10 °F windows, then bisects, and throws ExceedsIterationLimitsException if no
        /// bracket is found within ±1000 °F. isOK is only ever set to true.
        /// </summary>
        public double SysBal_EnthalpySatTemp(double n_LatH, double n_EatDB, double n_EatWB, ref bool isOK)
        {
            double midTemp;
            double midEnthalpy;
            double lowerTemp;
            double lowerEnthalpy;
            double upperTemp;
            double upperEnthalpy;
            bool bracketed = false;
            var saturatedAir = new PsychrometricPoint(PsychrometricInputOption.DryBulb_WetBulb, n_EatDB, n_EatDB, Altitude_ft);
            upperTemp = n_EatDB;
            lowerTemp = n_EatDB - 10;

            //  Bracket the target enthalpy
            do
            {
                saturatedAir.UpdateConditions(PsychrometricInputOption.DryBulb_WetBulb, upperTemp, upperTemp, Altitude_ft);
                upperEnthalpy = saturatedAir.Enthalpy;
                saturatedAir.UpdateConditions(PsychrometricInputOption.DryBulb_WetBulb, lowerTemp, lowerTemp, Altitude_ft);
                lowerEnthalpy = saturatedAir.Enthalpy;
                // Example: with EAT 80 and a target that is saturated at 55 °F, the windows
                // [70,80] and [60,70] both lie above it and [50,60] brackets it.
                if (upperEnthalpy >= n_LatH && lowerEnthalpy <= n_LatH)
                {
                    bracketed = true;
                    break;
                }
                if (upperEnthalpy >= n_LatH && lowerEnthalpy >= n_LatH)
                {
                    upperTemp = lowerTemp;
                    lowerTemp -= 10;
                }
                else
                {
                    lowerTemp = upperTemp;
                    upperTemp += 10;
                }
            } while (!(lowerTemp < -1000) && !(lowerTemp > 1000) && !(upperTemp < -1000) && !(upperTemp > 1000));

            if (!bracketed)
            {
                throw new ExceedsIterationLimitsException("System balance failed to converge.");
            }

            //  Bisection
            while (true)
            {
                midTemp = (upperTemp + lowerTemp) / 2;
                saturatedAir.UpdateConditions(PsychrometricInputOption.DryBulb_WetBulb, midTemp, midTemp, Altitude_ft);
                midEnthalpy = saturatedAir.Enthalpy;
                // Bisection stops within 0.05 Btu/lb or when the window is narrower than 0.1 °F,
                // returning the midpoint.
                if (Math.Abs(n_LatH - midEnthalpy) < 0.05)
                {
                    isOK = true;
                    return midTemp;
                }
                if (Math.Abs(upperTemp - lowerTemp) < 0.1)
                {
                    isOK = true;
                    return midTemp;
                }
                if (midEnthalpy >= n_LatH)
                {
                    upperTemp = midTemp;
                }
                else
                {
                    lowerTemp = midTemp;
                }
            }
        }

        /// <summary>
        /// Polynomial in saturation and actual temperature. GetDischargeTemp uses it for
        /// enthalpies, and its difference with Sysbal_R134a_HL is the latent heat in the
        /// desuperheater.
        /// </summary>
        private double Sysbal_R134a_HG(double TSAT, double Tactual)
        {
            return 18.6779219 - 0.0580507627 * TSAT - 0.000737262589 * Math.Pow(TSAT, 2) - 8.61919659e-06 * Math.Pow(TSAT, 3) + 0.199486472 * Tactual - 0.000149853193 * Math.Pow(Tactual, 2) + 2.27653662e-06 * Math.Pow(Tactual, 3) + 0.000907767379 * TSAT * Tactual - 1.028711e-05 * TSAT * Math.Pow(Tactual, 2) + 1.50564488e-05 * Math.Pow(TSAT, 2) * Tactual + 1.76175145e-09 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 2);
        }

        private double Sysbal_R134a_HL(double TSAT, double Tactual)
        {
            return -72.0374511 - 0.00795346389 * TSAT - 5.65362789e-06 * Math.Pow(TSAT, 2) + 1.18375377e-06 * Math.Pow(TSAT, 3) + 0.309299649 * Tactual - 2.48478719e-05 * Math.Pow(Tactual, 2) + 1.50148279e-06 * Math.Pow(Tactual, 3) + 0.000336231857 * TSAT * Tactual + 8.86970414e-08 * TSAT * Math.Pow(Tactual, 2) - 3.7522028e-06 * Math.Pow(TSAT, 2) * Tactual + 5.2841652e-09 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 2);
        }

        /// <summary>
        /// Enthalpy from a pressure-explicit equation of state. It finds saturation pressure at
        /// nTsat, solves specific volume at the actual temperature in Rankine, then adds ideal-gas,
        /// pv and departure terms to the reference value.
        /// </summary>
        private double Sysbal_R22Enthalpy(double nTsat, double nTact)
        {
            double pressure;
            double temperatureR;
            double specificVolume;
            double volumeOffset;
            double reducedTemp;
            double expTemp;
            double expVolume;
            double pvTerm;
            double aTerms;
            double cTerms;
            double referenceEnthalpy = 62.4009;
            double rankineOffset = 459.69;
            double conversionFactor = 0.185053;
            double b = 0.002;
            double k = 4.2;
            double criticalTemp = 664.5;
            double alpha = 548.2;
            double A2 = -4.353547;
            double A3 = -0.017464;
            double A4 = 0.002310142;
            double A5 = -3.724044e-05;
            double A6 = 1.363387e+08;
            double C2 = -44.066868;
            double C3 = 1.483763;
            double C4 = 0;
            double C5 = -0.0001845051;
            double cvA = 0.02812836;
            double cvB = 0.0002255408;
            double cvC = -6.509607e-08;
            double cvD = 0;
            double cvF = 257.341;

            pressure = Sysbal_R22SatPressure(nTsat);
            temperatureR = nTact + rankineOffset;
            specificVolume = Sysbal_R22SpecificVolume(temperatureR, pressure);
            volumeOffset = specificVolume - b;
            reducedTemp = k * temperatureR / criticalTemp;
            expTemp = Math.Exp(-reducedTemp);
            // Treats an exponential below e^−80 as 0 to avoid underflow.
            if (-alpha * specificVolume < -80)
            {
                expVolume = 0;
            }
            else
            {
                expVolume = Math.Exp(-alpha * specificVolume);
            }

            double idealGasTerm = cvA * temperatureR + cvB * (Math.Pow(temperatureR, 2) / 2) + cvC * (Math.Pow(temperatureR, 3) / 3) + cvD * (Math.Pow(temperatureR, 4) / 4) - cvF / temperatureR;
            pvTerm = conversionFactor * pressure * specificVolume;
            aTerms = A2 / volumeOffset + A3 / (2 * Math.Pow(volumeOffset, 2)) + A4 / (3 * Math.Pow(volumeOffset, 3)) + A5 / (4 * Math.Pow(volumeOffset, 4)) + A6 / alpha * expVolume;
            cTerms = C2 / volumeOffset + C3 / (2 * Math.Pow(volumeOffset, 2)) + C4 / (3 * Math.Pow(volumeOffset, 3)) + C5 / (4 * Math.Pow(volumeOffset, 4));
            return idealGasTerm + pvTerm + conversionFactor * aTerms + conversionFactor * expTemp * (1 + reducedTemp) * cTerms + referenceEnthalpy;
        }

        private double Sysbal_R22SatPressure(double nTF)
        {
            double A = 29.35754453;
            double B = -3845.193152;
            double C = -7.86103122;
            double D = 0.002190939044;
            double E = 0.445746703;
            double F = 686.1;
            double rankineOffset = 456.69;
            double temperatureR = nTF + rankineOffset;
            // Saturation pressure from a base-10 correlation in Rankine temperature.
            return Math.Pow(10, A + B / temperatureR + C * Math.Log10(temperatureR) + D * temperatureR + E * ((F - temperatureR) / temperatureR) * Math.Log10(F - temperatureR));
        }

        /// <summary>
        /// Newton iteration for specific volume at temperature nT and pressure nP, starting from R
        /// T / P. The loop solves for volume less b, since the exponential adds b back. It stops at
        /// a relative change of 1e−6 or after 30 steps and returns the volume plus b.
        /// </summary>
        private double Sysbal_R22SpecificVolume(double nT, double nP)
        {
            int iteration;
            int converged;
            double volume;
            double previousVolume;
            double expVolume;
            double residual;
            double derivative;
            double k = 4.2;
            double criticalTemp = 664.5;
            double R = 0.124098;
            double alpha = 548.2;
            double b = 0.002;
            double A2 = -4.353547;
            double B2 = 0.002407252;
            double C2 = -44.066868;
            double A3 = -0.017464;
            double B3 = 7.62789e-05;
            double C3 = 1.483763;
            double A4 = 0.002310142;
            double B4 = -3.605723e-06;
            double C4 = 0;
            double A5 = -3.724044e-05;
            double B5 = 5.355465e-08;
            double C5 = -0.0001845051;
            double A6 = 1.363387e+08;
            double B6 = -167261.2;
            double C6 = 0;

            double expTemp = Math.Exp(-k * nT / criticalTemp);
            double pressure = nP;
            double RT = R * nT;
            double term2 = A2 + B2 * nT + C2 * expTemp;
            double term3 = A3 + B3 * nT + C3 * expTemp;
            double term4 = A4 + B4 * nT + C4 * expTemp;
            double term5 = A5 + B5 * nT + C5 * expTemp;
            double term6 = A6 + B6 * nT + C6 * expTemp;
            double dTerm2 = 2 * term2;
            double dTerm3 = 3 * term3;
            double dTerm4 = 4 * term4;
            double dTerm5 = 5 * term5;

            volume = R * nT / nP;
            iteration = 0;
            converged = 0;
            do
            {
                previousVolume = volume;
                if (-alpha * (previousVolume + b) < -80)
                {
                    expVolume = 0;
                }
                else
                {
                    expVolume = Math.Exp(-alpha * (previousVolume + b));
                }
                residual = pressure - RT / previousVolume - term2 / Math.Pow(previousVolume, 2) - term3 / Math.Pow(previousVolume, 3) - term4 / Math.Pow(previousVolume, 4) - term5 / Math.Pow(previousVolume, 5) - term6 * expVolume;
                derivative = RT / Math.Pow(previousVolume, 2) + dTerm2 / Math.Pow(previousVolume, 3) + dTerm3 / Math.Pow(previousVolume, 4) + dTerm4 / Math.Pow(previousVolume, 5) + dTerm5 / Math.Pow(previousVolume, 6) + term6 * alpha * expVolume;
                volume = previousVolume - residual / derivative;
                if (Math.Abs((volume - previousVolume) / previousVolume) <= 1e-06 || iteration == 30)
                {
                    converged = 1;
                }
                else
                {
                    iteration++;
                }
            } while (converged != 1);

            return volume + b;
        }

        /// <summary>
        /// Polynomial in saturation and actual temperature. GetDischargeTemp uses it for discharge
        /// and condensing enthalpies, and its difference with Sysbal_R410A_HL is the R410A latent
        /// heat.
        /// </summary>
        private double Sysbal_R410A_HG(double tSaturated, double tActual)
        {
            return 109.15 - 0.13345 * tSaturated - 0.0035229 * Math.Pow(tSaturated, 2) - 7.3409e-05 * Math.Pow(tSaturated, 3) + 0.51672 * tActual - 0.0040257 * Math.Pow(tActual, 2) + 4.0788e-05 * Math.Pow(tActual, 3) + 0.0037142 * tSaturated * tActual - 0.00012423 * tSaturated * Math.Pow(tActual, 2) + 0.00017502 * Math.Pow(tSaturated, 2) * tActual - 4.6381e-08 * Math.Pow(tSaturated, 2) * Math.Pow(tActual, 2);
        }

        /// <summary>
        /// Quartic in saturation temperature, subtracted from Sysbal_R410A_HG to get the R410A
        /// latent heat in the desuperheater.
        /// </summary>
        private double Sysbal_R410A_HL(double tSaturated)
        {
            return 15.1986054 + 0.223822994 * tSaturated + 0.00349323564 * Math.Pow(tSaturated, 2) - 3.26629582e-05 * Math.Pow(tSaturated, 3) + 1.23355207e-07 * Math.Pow(tSaturated, 4);
        }
    }
}
