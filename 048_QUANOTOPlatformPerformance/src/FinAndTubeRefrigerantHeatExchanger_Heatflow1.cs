/*
 * Rates a fin-and-tube coil that moves heat between an air stream and refrigerant.
 * CoilGeometry.CoilApplication selects evaporator, air-cooled condenser or hot-gas reheat
 * behaviour. Load turns a HeatExchangerFinTubeCoil into CoilGeometry plus one or two refrigeration
 * circuits, and CalculatePerformance runs CC_DoCoilCalculations when the operating mode is active.
 * That method calls CC_bAssignCoilProp to derive tube sizes, airflow, air mass flow and the
 * air-side and fin resistances, then one iterative capacity routine, then the air and refrigerant
 * pressure drops. The steps pass data through private properties such as Ref_Mdot, Ref_MassFlux,
 * the R_ resistances, LatDB, LatWB, Qt and Qs, so each step must run after the one that fills what
 * it reads.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Extension;
using QUANOTO.Platform.Psychrometric;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace QUANOTO.Platform.Performance
{

    /// <summary>
    /// Performance engine of a fin and tube coil of generic application of air-to-refrigerant, including evaporator coils, reheat coils, and air-cooled condenser coils.
    /// </summary>
    internal class FinAndTubeRefrigerantHeatExchanger_Heatflow1 : IHeatExchangerAirToRefrigerant
    {
        #region Private Properties
        /// <summary>
        /// Set by the application switch in CC_DoCoilCalculations and handed to post-performance
        /// validation. Until a calculation has run it holds the enum default.
        /// </summary>
        private CoilType _coilType;
        /// <summary>
        /// Backing field for Airflow_acfm. Its setter stores 0 in place of NaN, and
        /// CC_bAssignCoilProp treats 0 as the signal to derive ACFM from Airflow_scfm instead.
        /// </summary>
        private double airFlow_acfm = double.NaN;
        private string refrigerant = string.Empty;
        /// <summary>
        /// Capacity multiplier written by CC_nEvapSuperHeat and applied to Qt near the end of
        /// CC_DoEvapCalc. It stays NaN until that method runs.
        /// </summary>
        private double EvapSuperHeat2 { get; set; } = double.NaN;
        /// <summary>
        /// Preset to true for condenser and reheat applications and decided pass by pass inside the
        /// evaporator iteration. CC_nAirPD applies its wet-surface multiplier only while this is
        /// false.
        /// </summary>
        private bool IsDryCoil { get; set; }
        /// <summary>
        /// Set in CalculatePerformance by comparing entering air dry bulb with the first circuit's
        /// entering refrigerant temperature. It is true when the air is no warmer than the
        /// refrigerant.
        /// </summary>
        public bool IsCondenser { get; private set; }
        /// <summary>
        /// Chooses the hot-coil or evaporator correlation set in CC_nHSubI. It is assigned in the
        /// application switch before the matching routine runs, so it is current whenever those
        /// routines call CC_nHSubI.
        /// </summary>
        private bool IsHotCoil { get; set; }
        /// <summary>
        /// Tubes high times rows deep. CC_bAssignCoilProp computes it first and CC_nFluidPD
        /// recomputes it; CC_SetRSubM divides by it, so it must be non-zero before the fin
        /// resistance is built.
        /// </summary>
        private int TubeQty { get; set; }
        private string ErrorMess { get; set; }
        #endregion

        #region Public Properties

        /// <summary>
        /// Mode(s) of operation the components is configured for.
        /// </summary>
        public UnitOperationMode ActiveModesOfOperation { get; set; }

        /// <summary>
        /// The air stream entering
        /// </summary>
        public AirStreamPoint AirStreamEntering { get; set; }

        /// <summary>
        /// The air stream leaving
        /// </summary>
        public AirStreamPoint AirStreamLeaving { get; set; }

        /// <summary>
        /// The capacity (positive value) or load (negative value) the component supplies or removes from a system, respectively.
        /// </summary>
        /// <value>
        /// W or BTU/h
        /// </value>
        public double CapacityLatent_btuHOUR { get; private set; }

        /// <summary>
        /// The capacity (positive value) or load (negative value) the component supplies or removes from a system, respectively.
        /// </summary>
        /// <value>
        /// W or BTU/h
        /// </value>
        public double CapacitySensible_btuHOUR { get; private set; }

        /// <summary>
        /// The capacity (positive value) or load (negative value) the component supplies or removes from a system, respectively.
        /// </summary>
        /// <value>
        /// W or BTU/h
        /// </value>
        public double CapacityTotal_btuHOUR { get; private set; }
        public string Model { get; set; }

        /// <summary>
        /// Gets the name of the component performance object.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Mode of operation the component is in when <see cref="CalculatePerformance(UnitOperationMode)"/> is called.
        /// </summary>
        public UnitOperationMode OperatingMode { get; private set; }

        /// <summary>
        /// Whether the component is active (or inactive).
        /// </summary>
        /// <value>
        /// Is the component is active? (yes: <c>true</c>, no: <c>false</c>)
        /// </value>
        public bool IsComponentActive => ActiveModesOfOperation.HasFlag(OperatingMode);

        /// <summary>
        /// The total pressure loss of the air stream across the component.
        /// </summary>
        /// <value> in.wg </value>
        public double PressureDropAirSide_inwg { get; set; }

        #region Performance - Specific
        /// <summary>
        /// Face Area of the coil
        /// </summary>
        /// <value>
        /// ft²
        /// </value>
        public double FaceAreaCoil_ft2 { get; private set; }

        /// <summary>
        /// Velocity of the Air through the coil
        /// </summary>
        /// <value>
        /// ft/min
        /// </value>
        public double VelocityAirSide_ftMIN { private set; get; }

        /// <summary>
        /// Fins per inch in the coil
        /// </summary>
        public double FinsPerInchCoil { private set; get; }

        /// <summary>
        /// Rows deep for the coil
        /// </summary>
        public double RowsCoil { private set; get; }

        /// <summary>
        /// NTU into 2 heat exchanger calculations
        /// </summary>
        public double Effectiveness { get; }

        /// <summary>
        /// Internal volume for the coil
        /// </summary>
        /// <value>
        /// in³ (liters)
        /// </value>
        public double VolumeCoil_in3 { private set; get; }

        /// <summary>
        /// Internal volume for each refrigeration circuit. 
        /// If a heat excahnger does not know the specific information for a specific circuit, it will assume the full coil volume on circuit one.
        /// </summary>
        /// <value>
        /// in³ (liters)
        /// </value>
        public Dictionary<RefrigerationSystemId, RefrigerationCircuitVolume> VolumesPerCircuit_in3 { get; private set; }

        /// <summary>
        /// Indicates if this condenser coil is intended for an evaporatively cooled condenser
        /// </summary>
        public bool IsEvaporativeCondenser { get { return false; } }
        #endregion

        /// <summary>
        /// Gets and sets the refrigeration streams needed as input to do calculations.
        /// </summary>
        public List<RefrigerationCircuit> RefrigerationCircuits { get; set; }

        /// <summary>
        /// Gets and sets specific information to know how to build the model of the air coil.
        /// </summary>
        /// <value>
        /// <see cref="FinAndTubeHeatExchangerGeometry"/>
        /// </value>
        public FinAndTubeHeatExchangerGeometry CoilGeometry { get; set; }

        /// <summary>
        /// Want ARI certified input
        /// </summary>
        public string CG_sWantARICert { get; set; }

        /// <summary>
        /// The connection size of the tube
        /// </summary>
        public string CG_ConnectSZ { get; set; }

        /// <summary>
        /// Altitude of the installation
        /// </summary>
        /// <value>
        /// ft
        /// </value>
        public int Altitude { get; set; }

        /// <summary>
        /// Airflow in ACFM (Air Cubic Feet Per Minute)
        /// </summary>
        /// <value>
        /// ACFM
        /// </value>
        public double Airflow_acfm { get { return airFlow_acfm; } set { airFlow_acfm = Double.IsNaN(value) ? 0 : value; } }

        /// <summary>
        /// Evaporating temperature input
        /// </summary>
        public double EvapTemp { get; set; }

        /// <summary>
        /// Condensing temperature input
        /// </summary>
        public double CondensingTemp { get; set; }

        /// <summary>
        /// Refrigerant name without the leading "R"
        /// </summary>
        public string Refrigerant
        {
            get { return refrigerant; }
            // Strips one leading uppercase R, so "R410A" is stored as "410A". The refrigerant
            // switches in CC_nHSubI and CC_nFluidPD match names without the R, and the FluidPoint
            // builders add it back. A lowercase "r" is kept as given, and a null value throws from
            // StartsWith.
            set { refrigerant = value.StartsWith('R') ? value.Substring(1) : value; }
        }

        /// <summary>
        /// Airflow in SCFM (Standard Cubic Feet Per Minute)
        /// </summary>
        /// <value>
        /// SCFM
        /// </value>
        public double Airflow_scfm { get; set; } = Double.NaN;

        /// <summary>
        /// Air MassFlow in lbmHOUR (lb/h)
        /// </summary>
        private double MassFlowAir_lbmHOUR { get; set; } = Double.NaN;

        /// <summary>
        /// Type of Faction used for Evap, not set it Evap Custom it 100%
        /// </summary>
        public double EvapSuperHeat { get; set; } = Double.NaN;

        /// <summary>
        /// Refrigerant inlet temp
        /// </summary>
        public double RefInletTemp { get; set; } = Double.NaN;

        /// <summary>
        /// Entering fluid temperature
        /// </summary>
        public double EntFluidTemp { get; set; } = Double.NaN;

        /// <summary>
        /// Leaving dry bulb temperature
        /// </summary>
        public double LatDB { get; set; } = Double.NaN;

        /// <summary>
        /// Leaving wet bulb temperature
        /// </summary>
        public double LatWB { get; set; } = Double.NaN;

        /// <summary>
        /// Sensible load in BTUH
        /// </summary>
        public double Qs { get; set; } = Double.NaN;

        /// <summary>
        /// Total load in BTUH
        /// </summary>
        public double Qt { get; set; } = Double.NaN;

        /// <summary>
        /// Air pressure drop
        /// </summary>
        public double AirPd { get; set; } = Double.NaN;

        /// <summary>
        /// Refrigerant Quality
        /// </summary>
        public double RefQuality { get; set; } = Double.NaN;

        /// <summary>
        /// Fluid pressure drop
        /// </summary>
        public double FluidPD_ft { get; set; } = Double.NaN;

        /// <summary>
        /// Refrigerant outlet temperature
        /// </summary>
        public double RefOutletTemp { get; set; } = Double.NaN;

        /// <summary>
        /// Condensate
        /// </summary>
        public double Condensate { get; set; } = Double.NaN;

        /// <summary>
        /// Percentage of the coil that is wet
        /// </summary>
        public double PercentWet { get; set; } = Double.NaN;

        /// <summary>
        /// Refrigerant mass flow rate BTU/Min
        /// </summary>
        private double Ref_Mdot { get; set; } = Double.NaN;

        /// <summary>
        /// Refrigerant mass flux BTU/Min/Ft^2
        /// </summary>
        private double Ref_MassFlux { get; set; } = Double.NaN;

        /// <summary>
        /// Steam Temp Fk1
        /// </summary>
        private double SteamTemp { get; set; } = Double.NaN;

        /// <summary>
        /// Dry air-side resistance, chosen in CC_bAssignCoilProp from pattern, fin treatment, fins
        /// per inch, rows and face velocity. Any combination without a matching branch leaves the
        /// previous value, which starts as NaN.
        /// </summary>
        private double R_AirConvectionDry { get; set; } = Double.NaN;

        /// <summary>
        /// Wet air-side resistance, derived from the dry value by a factor that depends on face
        /// velocity. CC_SetRSubM reads it when building the wet fin resistance.
        /// </summary>
        private double R_AirConvectionWet { get; set; } = Double.NaN;

        /// <summary>
        /// Fin-and-tube resistance for a dry surface, written by CC_SetRSubM_dry at the end of
        /// CC_bAssignCoilProp. The application "J" path returns before that call, so this property
        /// is not set on that path.
        /// </summary>
        private double R_TubeFinDry { get; set; } = Double.NaN;

        /// <summary>
        /// Fin-and-tube resistance for a wet surface, rebuilt by CC_SetRSubM_wet inside the
        /// evaporator loop at the current average surface temperature. Its value therefore changes
        /// from one pass to the next.
        /// </summary>
        private double R_TubeFinWet { get; set; } = Double.NaN;

        /// <summary>
        /// inside tube convection
        /// </summary>
        private double R_InsideTubeConvection { get; set; }

        /// <summary>
        /// The tube cross sectional area
        /// </summary>
        private double TubesCrossSectionalArea { get; set; } = Double.NaN;

        /// <summary>
        /// Fin material factor input
        /// </summary>
        private double FinMaterialFactor { get; set; } = Double.NaN;

        /// <summary>
        /// Fin depth input
        /// </summary>
        private double FinDepth_in { get; set; } = Double.NaN;

        /// <summary>
        /// Inside diameter of the tube input
        /// </summary>
        private double TubeID_in { get; set; } = Double.NaN;

        /// <summary>
        /// Outside diameter of the tube input
        /// </summary>
        private double TubeOD_in { get; set; } = Double.NaN;

        /// <summary>
        /// Input for drying coil, friction factor
        /// </summary>
        private double FPDFactor { get; set; } = Double.NaN;

        /// <summary>
        /// Input for drying type coil, air pressure multiplying factor
        /// </summary>
        private double APDFactor { get; set; } = Double.NaN;

        /// <summary>
        /// User input tweaking Q input for debugging
        /// </summary>
        private double QFudgeFactor { get; set; } = Double.NaN;
        #endregion

        #region Internal Methods
        /// <summary>
        /// Configure the object to support indication of current state of the component performance properties.
        /// </summary>
        public FinAndTubeRefrigerantHeatExchanger_Heatflow1()
        {
            // The list is created here so that Load, which runs after this constructor through the
            // chained call, can append circuits. CalculatePerformance reads element 0, so at least
            // one circuit must be present by then.
            RefrigerationCircuits = new List<RefrigerationCircuit>();
        }
        /// <summary>
        /// Chains to the parameterless constructor first, so RefrigerationCircuits exists before
        /// Load adds to it.
        /// </summary>
        public FinAndTubeRefrigerantHeatExchanger_Heatflow1(HeatExchangerFinTubeCoil data) : this()
        {
            Load(data);
        }
        /// <summary>
        /// Calculates the performance of the coil
        /// </summary>
        /// <param name="operatingMode">
        /// Operation mode to perform component performance in.
        /// </param>
        public void CalculatePerformance(UnitOperationMode operatingMode)
        {
            // OperatingMode must be set before IsComponentActive is read, because that property
            // tests ActiveModesOfOperation for this flag.
            OperatingMode = operatingMode;

            // Compares the entering air dry bulb with the first circuit's entering refrigerant
            // temperature; RefrigerationCircuits must hold at least one circuit or the list
            // indexer throws. For example, air at 80°F and refrigerant at 45°F gives IsCondenser
            // false, while equal temperatures give true.
            if (((PsychrometricPoint)AirStreamEntering).DryBulb_F > RefrigerationCircuits[0].Entering.RefrigerationStreamPoint.Temperature)
            {
                IsCondenser = false;
            }
            else
            {
                IsCondenser = true;
            }

            OperatingMode = operatingMode;

            // With OperatingMode now set, the active test chooses between the full calculation and
            // the off path. The off path leaves every output as it was.
            if (IsComponentActive)
            {
                CalculatePerformanceComponentOn();
            }
            else
            {
                CalculatePerformanceComponentOff();
            }
        }

        /// <summary>
        /// Calculate the "ON" performance of the coil.
        /// </summary>
        private void CalculatePerformanceComponentOn()
        {
            // All "on" work goes through CC_DoCoilCalculations: geometry, resistances, the
            // capacity iteration and both pressure drops.
            CC_DoCoilCalculations();
        }

        /// <summary>
        /// Calculate the "OFF" performance of the coil.
        /// </summary>
        private static void CalculatePerformanceComponentOff()
        {
        }

        /// <summary>
        /// Determines if the component performance object has enough information to attempt calculations.
        /// </summary>
        /// <param name="fs">Feature String to enable conditional validation based on Feature String enablement.</param>
        /// <returns>A list of <see cref="ValidationResult" />.</returns>
        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, QUANOTO.Platform.DataAccess.PerformanceDAO dao)
        {
            // Always returns an empty list, so pre-validation never blocks a calculation.
            return new List<ValidationResult>();
        }

        /// <summary>
        /// Determines if the component performance produced viable results after calculations resulting in flagging potential warnings.
        /// </summary>
        /// <param name="fs">Feature String to enable conditional validation based on Feature String enablement.</param>
        /// <returns>A list of <see cref="ValidationResult" />.</returns>
        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, QUANOTO.Platform.DataAccess.PerformanceDAO dao)
        {
            // Passes _coilType, which only CC_DoCoilCalculations sets. Calling this before
            // CalculatePerformance therefore passes the enum default.
            return ValidationService.PostComponentPerformanceValidateRefrigerantToAirHeatExchanger(this, fs, dao, _coilType);
        }
        #endregion


        #region CoilCalcsFromSPI3
        /// <summary>
        /// Runs the on-path steps in a fixed order. It sets tubes high from fin height, then calls
        /// CC_bAssignCoilProp to fill the geometry fields, air mass flow and resistances that every
        /// later routine reads, then one application routine, then the air and fluid pressure
        /// drops. An application code other than E, C or H returns right after CC_bAssignCoilProp,
        /// leaving capacities, leaving air and pressure drops unchanged.
        /// </summary>
        private void CC_DoCoilCalculations()
        {
            // sets number tubes high based on coil pattern and height
            CoilGeometry.TubesHigh = CC_iFHtoTH(CoilGeometry.CoilPatternCode, CoilGeometry.FinHeight_in);

            // Must come before the switch, because it sets EvapTemp, Refrigerant,
            // MassFlowAir_lbmHOUR, TubesCrossSectionalArea, the R_ resistances and the
            // CoilGeometry area values used below. Its boolean result is not used here.
            CC_bAssignCoilProp();

            switch (CoilGeometry.CoilApplication)
            {
                case "E":   //EVAP
                    // The evaporator routine decides IsDryCoil itself while iterating, so only
                    // IsHotCoil is preset for this case.
                    _coilType = CoilType.Evap;
                    IsHotCoil = false;
                    CC_DoEvapCalc();
                    break;

                case "C":   //CONDENSER
                    _coilType = CoilType.AirCooled;
                    // Condenser and reheat coils are marked dry so that CC_nAirPD skips the
                    // wet-surface multiplier. They are marked hot so that CC_nHSubI uses its
                    // hot-coil correlations.
                    IsDryCoil = true;
                    IsHotCoil = true;
                    CC_DoAirCond();
                    break;

                case "H":   //HOT
                    _coilType = CoilType.HotReheat;
                    IsDryCoil = true;
                    IsHotCoil = true;
                    CC_DoReheatCoil();
                    break;

                default:
                    // An unrecognised application skips the capacity routine and both pressure
                    // drops. AirPd and FluidPD_ft keep their previous values.
                    return;
            }

            // Runs after the application routine because CC_nAirPD reads LatDB, for the average
            // air temperature, and IsDryCoil, both of which that routine sets.
            AirPd = CC_nAirPD();

            // The evaporator routine publishes its own capacities, leaving air and air pressure
            // drop. For condenser and reheat coils those outputs are built here from Qt, Qs, LatDB
            // and LatWB.
            if (_coilType != CoilType.Evap)
            {
                CapacityTotal_btuHOUR = Qt;
                CapacitySensible_btuHOUR = Qs;
                // Both non-evaporator routines set Qs equal to Qt, so latent capacity comes out as
                // 0 for these coils.
                CapacityLatent_btuHOUR = CapacityTotal_btuHOUR - CapacitySensible_btuHOUR;

                // The leaving point starts as a copy of the entering point so that it carries the
                // same altitude and airflow. Its psychrometric state is then reset from LatDB and
                // LatWB.
                AirStreamLeaving = new AirStreamPoint(AirStreamEntering);
                ((PsychrometricPoint)AirStreamLeaving).UpdateConditions(PsychrometricInputs.DryBulbWetBulb, LatDB, LatWB, ((PsychrometricPoint)AirStreamLeaving).Altitude_ft);
                PressureDropAirSide_inwg = AirPd;
                // For example, 0.50 in.wg entering with a 0.20 in.wg coil drop leaves 0.30 in.wg.
                AirStreamLeaving.RelativePressure_inwg = AirStreamEntering.RelativePressure_inwg - PressureDropAirSide_inwg;
            }

            // Runs last because CC_nFluidPD scales with Qt, which must already hold the final
            // capacity.
            FluidPD_ft = CC_nFluidPD();
        }

        /// <summary>
        /// Rates a hot-gas reheat coil by iterating a capacity guess. Each guess fixes the
        /// refrigerant outlet enthalpy and the leaving air temperature. The outlet state decides
        /// which refrigerant zones are present, and log-mean temperature differences with the
        /// resistance sum give the capacity that CoilGeometry.mnAsubO supports. Ref_Mdot must
        /// already hold the refrigerant flow, since every energy term scales with it.
        /// </summary>
        private void CC_DoReheatCoil()
        {

            int x, y, j;
            double CapTemp, Qmax, QSuperheat, LMTD1, LMTD2, RFQ, QCoilSuper, QCoilSub, T1SC, T2SC, T3SC, hOut;
            // Holds up to 51 guesses, indices 0 to 50. The loop stops at x == 50, so it never
            // indexes past the end.
            double[] Qest = new double[51];

            string fluidType = string.Empty;
            // The Refrigerant setter strips a leading R, so this normally takes the else branch.
            // It rebuilds a name such as "R410A" from "410A" for the case-insensitive FluidType
            // parse.
            if (Refrigerant.StartsWith('R'))
            {
                fluidType = Refrigerant;
            }
            else
            {
                fluidType = "R" + Refrigerant.ToUpper();
            }

            // One FluidPoint is reused for every state below, so each Enthalpy read must follow
            // its own UpdateConditions call. This first state, built from RefInletTemp and
            // CondensingTemp, gives the inlet enthalpy hl.
            FluidPoint fp = new FluidPoint(ExEnum.Parse<FluidType>(fluidType, true), FluidPointInputOption.PressureTemperature, this.RefInletTemp, CondensingTemp);
            double hl = fp.Enthalpy;

            // Quality 1 at CondensingTemp gives hg. Quality 0 just below gives hf and the liquid
            // specific heat cpl, which later extrapolates subcooled outlet temperatures.
            fp.UpdateConditions(FluidPointInputOption.PressureTemperatureQuality, CondensingTemp, 1.0);
            double hg = fp.Enthalpy;

            fp.UpdateConditions(FluidPointInputOption.PressureTemperatureQuality, CondensingTemp, 0.0);
            double hf = fp.Enthalpy;
            double cpl = fp.SpecificHeat;

            // Refrigerant enthalpy 0.5°F above the entering air dry bulb, at condensing
            // conditions. An outlet enthalpy below this would mean refrigerant colder than the air
            // it heats, so it bounds the heat the coil can give.
            fp.UpdateConditions(FluidPointInputOption.PressureTemperature, ((PsychrometricPoint)AirStreamEntering).DryBulb_F + 0.5, CondensingTemp);
            double hsat = fp.Enthalpy;

            // QSuperheat is the heat from the inlet down to hg, Qmax is the condensing heat hg −
            // hf, and QDSC is the heat down to hsat, the ceiling the loop starts under. For
            // example, Ref_Mdot 600, hl 130, hg 118, hf 50 and hsat 40 give 7200, 40800 and 54000.
            QSuperheat = Ref_Mdot * (hl - hg);
            Qmax = Ref_Mdot * (hg - hf);
            double QDSC = Ref_Mdot * (hl - hsat);

            // Must be set before the next line, because CC_nHSubI reads Ref_MassFlux.
            // TubesCrossSectionalArea comes from CC_bAssignCoilProp.
            Ref_MassFlux = Ref_Mdot / TubesCrossSectionalArea;

            // Inside resistance is expressed on the outer surface by dividing
            // HXAreaRatio_OuterToInner by the tube-side coefficient. It is computed once, since
            // Ref_Mdot does not change in this routine.
            R_InsideTubeConvection = CoilGeometry.HXAreaRatio_OuterToInner / CC_nHSubI();

            x = 0;
            y = 0;
            // The first guess sits just under the QDSC ceiling.
            Qest[0] = QDSC - 1;
            LatDB = ((PsychrometricPoint)AirStreamEntering).DryBulb_F;

            //do DSC and Condensing
            do
            {
                // j is reset on every pass. 0 means the guess is feasible, 1 means it breaks a
                // temperature or enthalpy limit, and 2 means the air after the desuperheat zone
                // would already reach the condensing temperature. The flag chooses how the next
                // guess is formed.
                j = 0;
                CapTemp = Qest[x];
                // Outlet enthalpy comes from the refrigerant energy balance. T1SC is the air
                // temperature if all the guessed heat goes into the air; for example, 30000 Btu/h
                // into 9000 lb/h at 0.24 raises the air by about 13.9°F.
                hOut = hl - CapTemp / Ref_Mdot;
                T1SC = CapTemp / (MassFlowAir_lbmHOUR * ((PsychrometricPoint)AirStreamEntering).SpecificHeat_btuLBMR) + ((PsychrometricPoint)AirStreamEntering).DryBulb_F;

                // A guess is infeasible if the air would leave hotter than the refrigerant inlet
                // or the refrigerant would end below hsat. Such a guess becomes the new ceiling
                // QDSC. The non-short-circuit | evaluates both tests.
                if (T1SC > RefInletTemp | hOut < hsat)
                {
                    j = 1;
                    if (Qest[x] < QDSC)
                    {
                        QDSC = Qest[x];
                    }
                }
                else
                {
                    // Subcooled outlet: the outlet temperature is CondensingTemp less (hf − hOut)
                    // / cpl. For example, 10 below hf with cpl 0.4 gives 25°F of subcooling.
                    if (hOut < hf)
                    {
                        RefOutletTemp = CondensingTemp - ((hf - hOut) / cpl);
                        // A subcooled outlet at or below the entering air temperature cannot be
                        // reached. The guess is flagged j = 1 and, if lower, becomes the ceiling.
                        if (RefOutletTemp <= ((PsychrometricPoint)AirStreamEntering).DryBulb_F)
                        {
                            if (Qest[x] < QDSC)
                            {
                                QDSC = Qest[x];
                            }
                            j = 1;
                        }
                        else
                        {
                            // T2SC is the air temperature where the desuperheat zone ends,
                            // stepping back from T1SC by that zone's heat. If it is at or above
                            // the condensing temperature, the guess cannot work and is flagged j =
                            // 2.
                            T2SC = T1SC - QSuperheat / (MassFlowAir_lbmHOUR * ((PsychrometricPoint)AirStreamEntering).SpecificHeat_btuLBMR);
                            if (T2SC >= CondensingTemp)
                            {
                                if (Qest[x] < QDSC)
                                {
                                    QDSC = Qest[x];
                                }
                                j = 2;
                            }
                            else
                            {
                                // T3SC steps back a further Qmax, giving the air temperature where
                                // the condensing zone meets the subcooling zone.
                                T3SC = T2SC - Qmax / (MassFlowAir_lbmHOUR * ((PsychrometricPoint)AirStreamEntering).SpecificHeat_btuLBMR);

                                //Mid_LMTD 1
                                LMTD1 = (((CondensingTemp - T3SC) - (RefOutletTemp - ((PsychrometricPoint)AirStreamEntering).DryBulb_F)) / Math.Log((CondensingTemp - T3SC) / (RefOutletTemp - ((PsychrometricPoint)AirStreamEntering).DryBulb_F)));

                                //Mid_LMTD 2
                                LMTD2 = (((CondensingTemp - T2SC) - (CondensingTemp - T3SC)) / Math.Log((CondensingTemp - T2SC) / (CondensingTemp - T3SC)));

                                //Mid_LMTD 3
                                RFQ = ((RefInletTemp - T1SC) - (CondensingTemp - T2SC)) / Math.Log((RefInletTemp - T1SC) / (CondensingTemp - T2SC));

                                // Each zone's heat times the resistance sum over its log-mean
                                // difference gives a figure compared with CoilGeometry.mnAsubO.
                                // The inside resistance is divided by 1.2 in the zone that uses
                                // QSuperheat and RFQ.
                                QCoilSub = QSuperheat * (R_InsideTubeConvection / 1.2 + R_AirConvectionDry + R_TubeFinDry) / RFQ;
                                QCoilSuper = Qmax * (R_InsideTubeConvection + R_AirConvectionDry + R_TubeFinDry) / LMTD2;
                                //test for three options, first test for vapor only, second test to include vapor and super heat, finally super heat, sub cooling and vapor
                                if (CoilGeometry.mnAsubO <= QCoilSub)
                                {
                                    // First band: CoilGeometry.mnAsubO does not cover the
                                    // QSuperheat zone, so capacity is that fraction of QSuperheat.
                                    // For example, 300 against QCoilSub 400 gives 75% of
                                    // QSuperheat.
                                    CapTemp = QSuperheat * CoilGeometry.mnAsubO / QCoilSub;
                                }
                                else if (CoilGeometry.mnAsubO > QCoilSub & CoilGeometry.mnAsubO <= QCoilSub + QCoilSuper)
                                {
                                    // Second band: the QSuperheat zone is complete, and the
                                    // remainder of mnAsubO adds condensing heat at LMTD2.
                                    CapTemp = QSuperheat + (CoilGeometry.mnAsubO - QCoilSub) * LMTD2 / (R_InsideTubeConvection + R_AirConvectionDry + R_TubeFinDry);
                                }
                                else if (CoilGeometry.mnAsubO > QCoilSub + QCoilSuper)
                                {
                                    // Third band: both earlier zones are complete, and the
                                    // remainder adds subcooling heat at LMTD1.
                                    CapTemp = QSuperheat + Qmax + (CoilGeometry.mnAsubO - QCoilSub - QCoilSuper) * LMTD1 / (R_InsideTubeConvection + R_AirConvectionDry + R_TubeFinDry);
                                }
                            }
                        }
                    }
                    else if (hOut >= hf & hOut <= hg)
                    {
                        // Two-phase outlet: the refrigerant leaves at CondensingTemp, so only the
                        // desuperheat and condensing zones are considered.
                        RefOutletTemp = CondensingTemp;

                        //Mid_LMTD 2
                        T2SC = T1SC - QSuperheat / (MassFlowAir_lbmHOUR * ((PsychrometricPoint)AirStreamEntering).SpecificHeat_btuLBMR);
                        if (T2SC >= CondensingTemp)
                        {
                            if (Qest[x] < QDSC)
                            {
                                QDSC = Qest[x];
                            }
                            j = 2;
                        }
                        else
                        {
                            LMTD2 = ((CondensingTemp - T2SC) - (RefOutletTemp - ((PsychrometricPoint)AirStreamEntering).DryBulb_F)) / Math.Log((CondensingTemp - T2SC) / (RefOutletTemp - ((PsychrometricPoint)AirStreamEntering).DryBulb_F));

                            //Mid_LMTD 3
                            RFQ = ((CondensingTemp - T2SC) - (RefInletTemp - T1SC)) / Math.Log((CondensingTemp - T2SC) / (RefInletTemp - T1SC));

                            //set heat at 100% two phase to compare to heat involved with vapor only
                            QCoilSub = QSuperheat * (R_InsideTubeConvection / 1.2 + R_AirConvectionDry + R_TubeFinDry) / RFQ;
                            // Same banding as the subcooled branch, but with two zones: a share of
                            // QSuperheat, or all of it plus condensing heat from what is left.
                            if (CoilGeometry.mnAsubO <= QCoilSub)
                            {
                                CapTemp = QSuperheat * CoilGeometry.mnAsubO / QCoilSub;
                            }
                            else
                            {
                                CapTemp = QSuperheat + (CoilGeometry.mnAsubO - QCoilSub) * LMTD2 / (R_InsideTubeConvection + R_AirConvectionDry + R_TubeFinDry);
                            }
                        }
                    }
                    else
                    {
                        //it is already a gas for this section
                        RefOutletTemp = FindTemp(CondensingTemp, hOut);

                        // Vapor-only outlet, with RefOutletTemp already found by FindTemp. One
                        // log-mean difference spans the whole coil, with the same 1.2 divisor on
                        // the inside resistance.
                        double LMTD1_3 = ((RefInletTemp - T1SC) - (RefOutletTemp - ((PsychrometricPoint)AirStreamEntering).DryBulb_F)) / Math.Log((RefInletTemp - T1SC) / (RefOutletTemp - ((PsychrometricPoint)AirStreamEntering).DryBulb_F));
                        CapTemp = CoilGeometry.mnAsubO * LMTD1_3 / (R_InsideTubeConvection / 1.2 + R_AirConvectionDry + R_TubeFinDry);
                    }

                    // Keeps a feasible result strictly under the current ceiling, so the next
                    // guess cannot repeat a value already found too high.
                    if (j == 0 && CapTemp > QDSC)
                    {
                        CapTemp = QDSC - 1;
                    }
                }

                // & binds tighter than |, so the loop stops when the guess is within 1000 Btu/h
                // and feasible, or at the 51st guess. At that cap the result is the mean of the
                // last two guesses.
                if (Math.Abs(Qest[x] - CapTemp) <= 1000 & j == 0 | x == 50)
                {
                    y = 1;
                    if (x == 50)//limits errors to just messages that some how break the tool
                    {
                        CapTemp = (Qest[x] + Qest[x - 1]) / 2;
                    }
                }
                else
                {
                    // After j = 1 or 2, CapTemp still equals this pass's guess, so the next guess
                    // is 90% or 95% of it. Otherwise the next guess moves halfway toward the
                    // computed value; for example, guess 40000 and computed 36000 give 38000.
                    x += 1;
                    if (j == 1)
                    {
                        Qest[x] = CapTemp * 0.9;
                    }
                    else if (j == 2)
                    {
                        Qest[x] = CapTemp * 0.95;
                    }
                    else
                    {
                        Qest[x] = Qest[x - 1] + (CapTemp - Qest[x - 1]) / 2;
                    }
                }
            } while (y != 1);

            // Leaving dry bulb rises by capacity over air mass flow times Cp. The wet bulb is
            // found at the entering humidity ratio, since this routine adds no moisture.
            LatDB = CapTemp / (MassFlowAir_lbmHOUR * ((PsychrometricPoint)AirStreamEntering).SpecificHeat_btuLBMR) + ((PsychrometricPoint)AirStreamEntering).DryBulb_F;
            LatWB = CalcPsych(Altitude, LatDB, double.NaN, ((PsychrometricPoint)AirStreamEntering).HumidityRatio_lbmLBM, double.NaN, double.NaN, double.NaN, double.NaN, false).WetBulb_F;

            // The final outlet enthalpy decides the reported refrigerant state and condensate.
            hOut = hl - (CapTemp / Ref_Mdot);

            if (hOut >= hg)
            {
                RefOutletTemp = FindTemp(CondensingTemp, hOut);

                Condensate = 0;
                RefQuality = 1;
            }
            else if (hOut < hg & hOut > hf)
            {
                RefOutletTemp = CondensingTemp;

                // Condensate is the heat beyond QSuperheat divided by the latent heat, and quality
                // is the vapor fraction left. For example, Ref_Mdot 500, QSuperheat 5000, hg − hf
                // 70 and CapTemp 19000 give condensate 200 and quality 0.6.
                Condensate = (CapTemp - QSuperheat) / (hg - hf);
                RefQuality = 1.0 - (Condensate / Ref_Mdot);
            }
            else
            {
                RefOutletTemp = CondensingTemp - ((hf - hOut) / cpl);

                // A subcooled outlet means the whole flow condensed, so quality is 0.
                Condensate = Ref_Mdot;
                RefQuality = 0;
            }

            // Reheat adds no moisture, so all of the capacity is reported as sensible.
            Qt = CapTemp;
            Qs = Qt;
        }

        /// <summary>
        /// Rates an evaporator by iterating a total-capacity guess. Each pass turns the guess into
        /// leaving enthalpy and wet bulb, refrigerant flow and mass flux, and inside resistance. A
        /// surface-enthalpy estimate then classifies the coil as fully wet, partly wet or dry, and
        /// that regime's heat transfer gives a new capacity, capped by physical limits and by
        /// earlier failed guesses. After convergence it applies EvapSuperHeat2, refines leaving
        /// conditions and publishes capacities, leaving air, air pressure drop and leaving
        /// refrigerant states.
        /// </summary>
        private void CC_DoEvapCalc()
        {
            int x, y, i, iter;
            double Grains, Cp, avgHumRatio, HCondensate, HOut, foulingResistance, ratioAirToMetal, SurfEnth;
            double tSurfIn, tSurfOut, HSurfIn, HSurfOut, MTD, MTDDry, QSUB, QWet, QCoilDry, QCoilWet, tBoundary;
            double D0, H0, DeltaD, QHL, NTU, exponentValue, HSurfEffective, tSurfEffective, DeltaH;
            // Holds the average surface temperature that sets the wet fin resistance in each pass.
            double tSurfAvg = 0;
            // QLimitWet, QLimitPartWet and QLimitDry record a guess at which that regime failed
            // its feasibility test. Later results in the same regime are capped to it, and 0 means
            // no cap yet.
            double QLimitWet = 0;
            double QLimitPartWet = 0;
            double QLimitDry = 0;
            // Scales each step toward the computed capacity. It is set to 1 in each feasible
            // regime and shrinks to 0.5 or 0.25 late in the iteration.
            double relaxation = 0;

            double[] Qest = new double[51];
            // The first guess is 10000 Btu/h. Each failed pass lowers the next guess and each
            // feasible pass moves toward the computed value.
            Qest[0] = 10000;

            PsychrometricPoint entering = (PsychrometricPoint)AirStreamEntering;

            // Enthalpy of saturated air at the entering dew point, with dry bulb and wet bulb both
            // set to it. The surface-enthalpy formula below uses it as the reference.
            double Hin = CalcPsych(Altitude, entering.DewPoint_F, entering.DewPoint_F)
                .Enthalpy_btuLBM;
            Grains = entering.Grains_grainsLBM;
            LatDB = entering.DryBulb_F;
            y = 0;

            // DeltaH is the enthalpy difference between quality 1 and quality 0 at the first
            // circuit's saturation temperature. Dividing the guessed capacity by it gives the
            // refrigerant flow in each pass.
            FluidPoint fluid = this.RefrigerationCircuits.First().Entering.RefrigerationStreamPoint.CopyOfFluidPoint();
            fluid.UpdateConditions(FluidPointInputOption.PressureTemperatureQuality, fluid.SaturationTemperature, 1);
            double ha1 = fluid.Enthalpy;
            fluid.UpdateConditions(FluidPointInputOption.PressureTemperatureQuality, fluid.SaturationTemperature, 0);
            double ha2 = fluid.Enthalpy;
            DeltaH = ha1 - ha2;

            x = 0;
            do
            {
                i = 0;
                Qt = Qest[x];

                // Cp uses the entering dry bulb and the mean of entering and current grains,
                // divided by 7000, as the humidity ratio.
                avgHumRatio = (entering.Grains_grainsLBM + Grains) / 14000.0;
                Cp = CalcPsych(Altitude, entering.DryBulb_F, double.NaN, avgHumRatio).SpecificHeat_btuLBMR;
                // On the first pass LatWB is still NaN, so it becomes 0 to let the condensate term
                // compute.
                if (double.IsNaN(LatWB))
                {
                    LatWB = 0;
                }
                // Moisture removed, as the grain difference over 7000, times (LatWB − 32). For
                // example, grains 80 to 60 with LatWB 55 gives 20 × 23 / 7000 ≈ 0.066.
                HCondensate = (entering.Grains_grainsLBM - Grains) * 1.0 * (LatWB - 32.0) / 7000.0;
                HOut = entering.Enthalpy_btuLBM - Qt / MassFlowAir_lbmHOUR - HCondensate;
                // The leaving wet bulb is read from the saturated state that has the leaving
                // enthalpy.
                LatWB = CalcPsych(Altitude, double.NaN, double.NaN, double.NaN, 100, HOut).WetBulb_F;

                // Refrigerant flow tracks the guess, so the mass flux, tube-side coefficient and
                // inside resistance change every pass.
                Ref_Mdot = Qt / DeltaH;
                Ref_MassFlux = Ref_Mdot / TubesCrossSectionalArea;

                // A non-positive leaving enthalpy means the guess removes more heat than the air
                // holds. It is flagged 1, and the next guess is half of this one.
                if (HOut <= 0)
                {
                    i = 1;
                }
                else
                {
                    // The fouling factor is expressed on the outer surface by the area ratio and
                    // added to the inside convection resistance.
                    foulingResistance = CoilGeometry.HXAreaRatio_OuterToInner * CoilGeometry.FoulingFactor;
                    R_InsideTubeConvection = CoilGeometry.HXAreaRatio_OuterToInner / CC_nHSubI() + foulingResistance;

                    //surface enthalpy with a dry fin
                    ratioAirToMetal = (R_InsideTubeConvection + R_TubeFinDry) / (Cp * R_AirConvectionDry);
                    // Surface enthalpy with a dry fin, from the ratio of inside-plus-metal
                    // resistance to Cp times air resistance. Where it falls between the entering
                    // and leaving air enthalpies decides the regime.
                    SurfEnth = (entering.DewPoint_F - EvapTemp + ratioAirToMetal * Hin) / ratioAirToMetal;

                    bool isSurfaceWet = true;
                    // Between the leaving and entering air enthalpy only part of the surface is
                    // wet, so its average temperature spans the outlet surface and the entering
                    // dew point. At or above the entering enthalpy the whole surface is wet. Below
                    // the leaving enthalpy it is dry.
                    if (SurfEnth < entering.Enthalpy_btuLBM & SurfEnth > HOut)
                    {
                        tSurfOut = CC_GetSurfTemp(ratioAirToMetal, EvapTemp, HOut, Altitude);
                        tSurfAvg = (tSurfOut + entering.DewPoint_F) / 2;
                    }
                    else if (SurfEnth >= entering.Enthalpy_btuLBM)
                    {
                        tSurfOut = CC_GetSurfTemp(ratioAirToMetal, EvapTemp, HOut, Altitude);
                        tSurfIn = CC_GetSurfTemp(ratioAirToMetal, EvapTemp, entering.Enthalpy_btuLBM, Altitude);
                        tSurfAvg = (tSurfOut + tSurfIn) / 2;
                    }
                    else
                    {
                        isSurfaceWet = false;
                    }

                    // For a wet candidate, the wet fin resistance is rebuilt at the average
                    // surface temperature. The ratio and surface enthalpy are then recomputed with
                    // wet values and the regime is decided again.
                    if (isSurfaceWet)
                    {
                        //surface enthalpy with a wet fin
                        CC_SetRSubM_wet(tSurfAvg, Cp);
                        ratioAirToMetal = (R_InsideTubeConvection + R_TubeFinWet) / (Cp * R_AirConvectionWet);
                        SurfEnth = (entering.DewPoint_F - EvapTemp + ratioAirToMetal * Hin) / ratioAirToMetal;

                        if (SurfEnth >= entering.Enthalpy_btuLBM)
                        {
                            //fully wet coil
                            IsDryCoil = false;
                            // Fully wet: the surface temperatures at both air ends come from
                            // CC_GetSurfTemp, and their saturated enthalpies feed the feasibility
                            // test.
                            tSurfIn = CC_GetSurfTemp(ratioAirToMetal, EvapTemp, entering.Enthalpy_btuLBM, Altitude);
                            HSurfIn = CalcPsych(Altitude, tSurfIn, tSurfIn).Enthalpy_btuLBM;
                            tSurfOut = CC_GetSurfTemp(ratioAirToMetal, EvapTemp, HOut, Altitude);
                            HSurfOut = CalcPsych(Altitude, tSurfOut, tSurfOut).Enthalpy_btuLBM;

                            // Each surface enthalpy must be below its air enthalpy, and the
                            // refrigerant must be colder than both the dew point and the outlet
                            // surface. Otherwise the guess is flagged 1 and recorded as QLimitWet.
                            if (entering.Enthalpy_btuLBM <= HSurfIn || HOut <= HSurfOut || entering.DewPoint_F <= EvapTemp || tSurfOut <= EvapTemp)
                            {
                                i = 1;
                                QLimitWet = Qt;
                            }
                            else
                            {
                                // Log-mean of the surface temperatures above EvapTemp. For
                                // example, tSurfIn 55, tSurfOut 50 and EvapTemp 40 give 5 /
                                // ln(15/10) ≈ 12.3.
                                MTD = (tSurfIn - tSurfOut) / Math.Log((tSurfIn - EvapTemp) / (tSurfOut - EvapTemp));
                                QWet = CoilGeometry.mnAsubO * MTD / (R_TubeFinWet + R_InsideTubeConvection);
                                Qt = QWet;

                                // QHL is the heat needed to bring the entering air to saturation
                                // at EvapTemp, less a condensate term. It caps the wet capacity.
                                D0 = CalcPsych(Altitude, EvapTemp, EvapTemp).Grains_grainsLBM;
                                H0 = CalcPsych(Altitude, EvapTemp, EvapTemp).Enthalpy_btuLBM;
                                DeltaD = (entering.Grains_grainsLBM - D0) * 1.0 * (EvapTemp - 32.0) / 7000.0;
                                QHL = MassFlowAir_lbmHOUR * (entering.Enthalpy_btuLBM - H0 - DeltaD);

                                if (Qt > QHL)
                                {
                                    Qt = QHL;
                                }

                                // The earlier failure cap applies only once one has been recorded,
                                // that is, when it is above 0.
                                if (QLimitWet > 0 & Qt > QLimitWet)
                                {
                                    Qt = QLimitWet;
                                }

                                // Effectiveness 1 − e^−NTU, with NTU from mnAsubO over dry air
                                // resistance times mass flow times Cp. It backs out an effective
                                // surface enthalpy and moves the leaving dry bulb toward that
                                // surface temperature; for example, NTU 2 gives 0.865.
                                NTU = CoilGeometry.mnAsubO / (R_AirConvectionDry * MassFlowAir_lbmHOUR * Cp);
                                exponentValue = 1.0 - Math.Exp(-NTU);
                                HSurfEffective = entering.Enthalpy_btuLBM - (entering.Enthalpy_btuLBM - HOut) / exponentValue;
                                tSurfEffective = CalcPsych(Altitude, double.NaN, double.NaN, double.NaN, 100, HSurfEffective).WetBulb_F;
                                LatDB = entering.DryBulb_F - exponentValue * (entering.DryBulb_F - tSurfEffective);

                                PercentWet = 1;
                                relaxation = 1;
                                // After 25 passes the step toward the computed capacity is halved.
                                if (x > 25)
                                {
                                    relaxation = 0.5;
                                }
                            }
                        }
                        else if (SurfEnth < entering.Enthalpy_btuLBM & SurfEnth > HOut)
                        {
                            //partially wet coil
                            IsDryCoil = false;
                            // tBoundary is the air dry bulb at which air enthalpy falls to
                            // SurfEnth at constant Cp, where the surface turns wet.
                            tBoundary = entering.DryBulb_F - (entering.Enthalpy_btuLBM - SurfEnth) / Cp;
                            tSurfOut = CC_GetSurfTemp(ratioAirToMetal, EvapTemp, HOut, Altitude);
                            HSurfOut = CalcPsych(Altitude, tSurfOut, tSurfOut).Enthalpy_btuLBM;

                            // If any partly wet condition fails, the guess is flagged 2 so the
                            // next one is 80% of it, and it is recorded as QLimitPartWet.
                            if (SurfEnth <= Hin || HOut <= HSurfOut || entering.DewPoint_F <= EvapTemp || tSurfOut <= EvapTemp || entering.DryBulb_F <= EvapTemp || tBoundary <= EvapTemp)
                            {
                                i = 2;
                                QLimitPartWet = Qt;
                            }
                            else
                            {
                                // The wet zone's log-mean runs from the dew point to the outlet
                                // surface, and the dry zone's from the entering dry bulb to
                                // tBoundary. Both are measured against EvapTemp.
                                MTD = (entering.DewPoint_F - tSurfOut) / Math.Log((entering.DewPoint_F - EvapTemp) / (tSurfOut - EvapTemp));
                                MTDDry = (entering.DryBulb_F - tBoundary) / Math.Log((entering.DryBulb_F - EvapTemp) / (tBoundary - EvapTemp));

                                // QSUB is the sensible heat to cool the air to tBoundary. QCoilDry
                                // and QCoilWet convert each zone's heat, through its resistance
                                // sum and mean difference, into figures compared with mnAsubO.
                                QSUB = MassFlowAir_lbmHOUR * Cp * (entering.DryBulb_F - tBoundary);
                                QCoilDry = QSUB * (R_InsideTubeConvection + R_AirConvectionDry + R_TubeFinDry) / MTDDry;

                                QWet = MassFlowAir_lbmHOUR * (SurfEnth - HOut - HCondensate);
                                QCoilWet = QWet * (R_TubeFinWet + R_InsideTubeConvection) / MTD;

                                PercentWet = QCoilWet / (QCoilWet + QCoilDry);

                                // If mnAsubO is below the dry need, only a share of the dry zone
                                // counts and nothing is wet. If it is below the combined need, the
                                // dry zone is complete and the wet zone takes the rest. For
                                // example, dry 100, wet 300 and mnAsubO 250 keep half of QWet.
                                // Otherwise both scale up together.
                                if (CoilGeometry.mnAsubO < QCoilDry)
                                {
                                    QSUB = QSUB * CoilGeometry.mnAsubO / QCoilDry;
                                    QWet = 0.0;
                                }
                                else if (CoilGeometry.mnAsubO < (QCoilDry + QCoilWet))
                                {
                                    QWet = QWet * (CoilGeometry.mnAsubO - QCoilDry) / QCoilWet;
                                }
                                else
                                {
                                    QSUB = QSUB * CoilGeometry.mnAsubO / (QCoilDry + QCoilWet);
                                    QWet = QWet * CoilGeometry.mnAsubO / (QCoilWet + QCoilDry);
                                }

                                Qt = QSUB + QWet;

                                D0 = CalcPsych(Altitude, EvapTemp, EvapTemp).Grains_grainsLBM;
                                H0 = CalcPsych(Altitude, EvapTemp, EvapTemp).Enthalpy_btuLBM;
                                DeltaD = (entering.Grains_grainsLBM - D0) * 1.0 * (EvapTemp - 32.0) / 7000.0;
                                QHL = MassFlowAir_lbmHOUR * (entering.Enthalpy_btuLBM - H0 - DeltaD);

                                if (Qt > QHL)
                                {
                                    Qt = QHL;
                                }

                                if (QLimitPartWet > 0 & Qt > QLimitPartWet)
                                {
                                    Qt = QLimitPartWet;
                                }

                                NTU = CoilGeometry.mnAsubO / (R_AirConvectionDry * MassFlowAir_lbmHOUR * Cp);
                                exponentValue = 1.0 - Math.Exp(-NTU);
                                HSurfEffective = entering.Enthalpy_btuLBM - (entering.Enthalpy_btuLBM - HOut) / exponentValue;
                                tSurfEffective = CalcPsych(Altitude, double.NaN, double.NaN, double.NaN, 100, HSurfEffective).WetBulb_F;
                                LatDB = entering.DryBulb_F - exponentValue * (entering.DryBulb_F - tSurfEffective);

                                relaxation = 1;
                                if (x > 25)
                                {
                                    relaxation = 0.5;
                                }
                                // After 40 passes the step shrinks to a quarter.
                                if (x > 40)
                                {
                                    relaxation = 0.25;
                                }
                            }
                        }
                    }

                    // Dry handling runs when no failure was flagged and the surface enthalpy is at
                    // or below the leaving enthalpy. This includes a wet candidate whose wet
                    // recheck lands there.
                    if (i == 0 && SurfEnth <= HOut)
                    {
                        //dry coil
                        IsDryCoil = true;
                        // Sensible-only leaving temperature. For example, 20000 Btu/h, 9000 lb/h
                        // and Cp 0.244 give a 9.1°F drop.
                        LatDB = entering.DryBulb_F - Qt / (MassFlowAir_lbmHOUR * Cp);
                        if (entering.DryBulb_F <= EvapTemp | LatDB <= EvapTemp)
                        {
                            i = 2;
                            QLimitDry = Qt;
                        }
                        else
                        {
                            // Log-mean of entering and leaving dry bulb above EvapTemp. The branch
                            // above keeps both strictly above EvapTemp so the logarithm stays
                            // defined.
                            MTDDry = (entering.DryBulb_F - EvapTemp - (LatDB - EvapTemp)) / Math.Log((entering.DryBulb_F - EvapTemp) / (LatDB - EvapTemp));
                            QSUB = CoilGeometry.mnAsubO * MTDDry / (R_InsideTubeConvection + R_AirConvectionDry + R_TubeFinDry);
                            PercentWet = 0;
                            Qt = QSUB;

                            // Caps dry capacity at cooling the air to the saturated enthalpy at
                            // its dew point, plus 100.
                            double QMaxDry = MassFlowAir_lbmHOUR * (entering.Enthalpy_btuLBM - Hin) + 100;
                            if (Qt > QMaxDry)
                            {
                                Qt = QMaxDry;
                            }

                            if (QLimitDry > 0 & Qt > QLimitDry)
                            {
                                Qt = QLimitDry;
                            }

                            relaxation = 1;
                        }
                    }

                    // After a feasible pass, the leaving dry bulb is kept at least 0.01 above the
                    // wet bulb and 0.1 above EvapTemp. Leaving grains are then refreshed, but
                    // never allowed above entering and held at entering for a dry coil.
                    if (i == 0)
                    {
                        if (LatDB < LatWB)
                        {
                            LatDB = LatWB + 0.01;
                        }
                        if (LatDB < EvapTemp)
                        {
                            LatDB = EvapTemp + 0.1;
                        }

                        Grains = CalcPsych(Altitude, LatDB, LatWB).Grains_grainsLBM;
                        if (IsDryCoil | Grains > entering.Grains_grainsLBM)
                        {
                            Grains = entering.Grains_grainsLBM;
                        }
                    }
                }

                // Converges on a relative change of 0.1% or less; for example, 30000 to 30020 is
                // 0.067%. A flagged pass never converges, so repeated failures run until the cap.
                if (Math.Abs(Qest[x] - Qt) / Qt <= 0.001 & i == 0)
                {
                    y = 1;
                }
                else if (x == 50) //limit this so that any calcs that do not converge still complete
                {
                    // At the 51st guess the loop ends and uses the mean of the last two guesses.
                    y = 1;
                    Qt = (Qest[x] + Qest[x - 1]) / 2;
                }
                else
                {
                    x += 1;
                    if (i == 1)
                    {
                        // Flag 1 halves the guess and flag 2 takes 80% of it.
                        Qest[x] = Qest[x - 1] / 2;
                    }
                    else if (i == 2)
                    {
                        Qest[x] = Qest[x - 1] * 0.8;
                    }
                    else if (Qt > Qest[x - 1])
                    {
                        // Both remaining branches move halfway across the gap, scaled by
                        // relaxation. For example, from 10000 toward 14000, relaxation 1 gives
                        // 12000 and 0.5 gives 11000.
                        Qest[x] = Qest[x - 1] + relaxation * (Qt - Qest[x - 1]) / 2;
                    }
                    else
                    {
                        Qest[x] = Qest[x - 1] - relaxation * (Qest[x - 1] - Qt) / 2;
                    }
                }
            } while (y != 1);

            // Sets EvapSuperHeat2. CC_bAssignCoilProp resets EvapSuperHeat to 0 before this
            // routine, so the multiplier comes from case 0.
            CC_nEvapSuperHeat();

            // For a wet coil, Qt is scaled and then two refinement passes recompute Cp,
            // condensate, leaving enthalpy, wet bulb, dry bulb and grains. Sensible capacity
            // follows from the final dry bulb.
            if (!IsDryCoil)
            {
                Qt = Qt * EvapSuperHeat2;
                for (iter = 1; iter <= 2; iter++)
                {
                    avgHumRatio = (entering.Grains_grainsLBM + Grains) / 14000.0;
                    Cp = CalcPsych(Altitude, entering.DryBulb_F, double.NaN, avgHumRatio).SpecificHeat_btuLBMR;
                    HCondensate = (entering.Grains_grainsLBM - Grains) * 1.0 * (LatWB - 32.0) / 7000.0;
                    HOut = entering.Enthalpy_btuLBM - Qt / MassFlowAir_lbmHOUR - HCondensate;
                    LatWB = CalcPsych(Altitude, double.NaN, double.NaN, double.NaN, 100, HOut).WetBulb_F;

                    NTU = CoilGeometry.mnAsubO / (R_AirConvectionDry * MassFlowAir_lbmHOUR * Cp);
                    exponentValue = 1.0 - Math.Exp(-NTU);
                    HSurfEffective = entering.Enthalpy_btuLBM - (entering.Enthalpy_btuLBM - HOut) / exponentValue;
                    tSurfEffective = CalcPsych(Altitude, double.NaN, double.NaN, double.NaN, 100, HSurfEffective).WetBulb_F;
                    LatDB = entering.DryBulb_F - exponentValue * (entering.DryBulb_F - tSurfEffective);
                    if (LatDB < LatWB)
                    {
                        LatDB = LatWB + 0.1;
                    }

                    Grains = CalcPsych(Altitude, LatDB, LatWB).Grains_grainsLBM;
                }

                Qs = MassFlowAir_lbmHOUR * Cp * (entering.DryBulb_F - LatDB);
                // A sensible share of 100% or more means no moisture was removed, so the result is
                // treated as dry and goes through the dry block below as well.
                if (Qs / Qt >= 1.0)
                {
                    IsDryCoil = true;
                }
            }

            // Dry result: leaving conditions come from sensible heat only, and sensible capacity
            // equals total.
            if (IsDryCoil)
            {
                Qt = Qt * EvapSuperHeat2;
                for (iter = 1; iter <= 2; iter++)
                {
                    avgHumRatio = (entering.Grains_grainsLBM + Grains) / 14000.0;
                    Cp = CalcPsych(Altitude, entering.DryBulb_F, double.NaN, avgHumRatio).SpecificHeat_btuLBMR;
                    HOut = entering.Enthalpy_btuLBM - Qt / MassFlowAir_lbmHOUR;
                    LatWB = CalcPsych(Altitude, double.NaN, double.NaN, double.NaN, 100, HOut).WetBulb_F;
                    LatDB = entering.DryBulb_F - Qt / (MassFlowAir_lbmHOUR * Cp);

                    Grains = CalcPsych(Altitude, LatDB, LatWB).Grains_grainsLBM;
                }

                Qs = Qt;
            }

            // Latent capacity is whatever part of total is not sensible. For a dry coil Qs equals
            // Qt, so it is 0.
            CapacityTotal_btuHOUR = Qt;
            CapacitySensible_btuHOUR = Qs;
            CapacityLatent_btuHOUR = CapacityTotal_btuHOUR - CapacitySensible_btuHOUR;

            // The leaving air starts as a copy of entering and is reset to LatDB and LatWB. Its
            // relative pressure then drops by the air pressure drop.
            AirStreamLeaving = new AirStreamPoint(AirStreamEntering);
            ((PsychrometricPoint)AirStreamLeaving).UpdateConditions(PsychrometricInputs.DryBulbWetBulb, LatDB, LatWB, ((PsychrometricPoint)AirStreamLeaving).Altitude_ft);
            PressureDropAirSide_inwg = CC_nAirPD();
            AirStreamLeaving.RelativePressure_inwg = AirStreamEntering.RelativePressure_inwg - PressureDropAirSide_inwg;

            // Each circuit's leaving point is a copy of its entering point, set to quality 1 at
            // that circuit's own saturation temperature.
            foreach (RefrigerationCircuit circuit in RefrigerationCircuits)
            {
                circuit.Leaving.RefrigerationStreamPoint = circuit.Entering.RefrigerationStreamPoint.CopyOf();
                circuit.Leaving.RefrigerationStreamPoint.UpdateConditions(FluidPointInputOption.PressureTemperatureQuality, circuit.Leaving.RefrigerationStreamPoint.SaturationTemperature, 1);
            }
        }

        /// <summary>
        /// Rates an air-cooled condenser with a constant condensing temperature, so only the air's
        /// capacity rate limits effectiveness. It iterates because refrigerant flow, and through it
        /// the tube-side resistance, depends on the capacity guess. The entering humidity ratio
        /// carries through to the leaving wet bulb.
        /// </summary>
        private void CC_DoAirCond()
        {
            int x = 0;
            int y = 0;
            double effectiveness, NTU, RTotal, CAir, Grains, DeltaH, CondTemp;
            double[] Qest = new double[51];
            Qest[0] = 10000;

            CondTemp = CondensingTemp;
            // Prepends R on the assumption that the Refrigerant setter already removed it. DeltaH
            // is the latent heat at CondensingTemp, used to turn capacity into refrigerant flow.
            FluidPoint fp = new FluidPoint(ExEnum.Parse<FluidType>("R" + Refrigerant, true), FluidPointInputOption.PressureTemperatureQuality, CondTemp, 1.0);
            double foulingResistance;
            double hg = fp.Enthalpy;
            fp.UpdateConditions(FluidPointInputOption.PressureTemperatureQuality, CondTemp, 0.0);
            double hf = fp.Enthalpy;
            DeltaH = hg - hf;

            LatDB = ((PsychrometricPoint)AirStreamEntering).DryBulb_F;
            Grains = ((PsychrometricPoint)AirStreamEntering).Grains_grainsLBM;

            do
            {
                Qt = Qest[x];
                // Refrigerant flow is the only input that changes between passes. It feeds mass
                // flux, the tube-side coefficient and the inside resistance.
                Ref_Mdot = Qt / DeltaH;
                Ref_MassFlux = Ref_Mdot / TubesCrossSectionalArea;

                foulingResistance = CoilGeometry.HXAreaRatio_OuterToInner * CoilGeometry.FoulingFactor;
                R_InsideTubeConvection = CoilGeometry.HXAreaRatio_OuterToInner / CC_nHSubI() + foulingResistance;

                // UA is mnAsubO over the series resistance sum. For example, UA 5000 and CAir 9000
                // × 0.24 = 2160 give NTU 2.31 and effectiveness 0.901.
                RTotal = R_AirConvectionDry + R_TubeFinDry + R_InsideTubeConvection;
                double UA = CoilGeometry.mnAsubO / RTotal;
                CAir = MassFlowAir_lbmHOUR * ((PsychrometricPoint)AirStreamEntering).SpecificHeat_btuLBMR;
                NTU = UA / CAir;
                effectiveness = 1.0 - Math.Exp(-NTU);

                // With the refrigerant at 120°F and air at 95°F, that example gives about 48650
                // Btu/h and a leaving dry bulb of about 117.5°F.
                Qs = CAir * effectiveness * (CondTemp - ((PsychrometricPoint)AirStreamEntering).DryBulb_F);
                LatDB = Qs / CAir + ((PsychrometricPoint)AirStreamEntering).DryBulb_F;
                Qt = Qs;

                // Stops on a relative change of 0.1% or less, or at the 51st guess, where the mean
                // of the last two is used.
                if (Math.Abs(Qest[x] - Qt) / Qt <= 0.001 | x == 50)
                {
                    y = 1;
                    if (x == 50)
                    {
                        Qt = (Qest[x] + Qest[x - 1]) / 2;
                    }
                }
                else
                {
                    // The next guess moves halfway from the previous guess toward the computed
                    // capacity.
                    x += 1;
                    if (Qt > Qest[x - 1])
                    {
                        Qest[x] = Qest[x - 1] + (Qt - Qest[x - 1]) / 2;
                    }
                    else
                    {
                        Qest[x] = Qest[x - 1] - (Qest[x - 1] - Qt) / 2;
                    }
                }
            } while (y != 1);

            // The leaving wet bulb uses the entering grains over 7000, since a condenser removes
            // no moisture.
            LatWB = CalcPsych(Altitude, LatDB, double.NaN, Grains / 7000).WetBulb_F;
        }

        /// <summary>
        /// Derives everything the capacity routines need from CoilGeometry and the entering air.
        /// That covers refrigerant name and EvapTemp, face area and velocity, airflow and mass
        /// flow, tube dimensions, the CoilGeometry area values and ratio, tube flow area, and the
        /// air-side and fin resistances. The application "J" path uses its own air-side correlation
        /// and returns before the dry fin resistance is built. It always returns true.
        /// </summary>
        private bool CC_bAssignCoilProp()
        {
            // Reset to 0 on every calculation, so CC_nEvapSuperHeat later takes its case 0.
            EvapSuperHeat = 0;
            // EvapTemp and Refrigerant come from the first circuit. CC_nHSubI, CC_nFluidPD and
            // CC_nAirPD read them later.
            EvapTemp = RefrigerationCircuits.First().Entering.RefrigerationStreamPoint.SaturationTemperature;
            Refrigerant = RefrigerationCircuits.First().Entering.RefrigerationStreamPoint.FluidName.ToString();

            // Sets CoilGeometry.IsHotCoil, which is separate from this class's IsHotCoil.
            // Saturation below the entering dry bulb gives false, and equal or above gives true.
            if (RefrigerationCircuits.First().Entering.RefrigerationStreamPoint.SaturationTemperature < ((PsychrometricPoint)AirStreamEntering).DryBulb_F)
            {
                CoilGeometry.IsHotCoil = false;
            }
            else
            {
                CoilGeometry.IsHotCoil = true;
            }

            //Calc FaceArea
            CoilGeometry.FaceArea_ft2 = ((CoilGeometry.FinLength_in * CoilGeometry.FinHeight_in) / 144.0d);

            // The three factors default to 1 and change only when ARI certification is "Y" for
            // patterns 5 or P.
            QFudgeFactor = 1.0d;
            FPDFactor = 1.0d;
            APDFactor = 1.0d;

            if (CG_sWantARICert == "Y")
            {
                if (CoilGeometry.CoilPatternCode == "5")
                {
                    QFudgeFactor = 1.0d;
                    APDFactor = 1.10d;
                    FPDFactor = 1.05d;
                }
                else if (CoilGeometry.CoilPatternCode == "P")
                {
                    // SteamTemp defaults to NaN, and a comparison with NaN is false, so unless it
                    // is set the else branch keeps all factors at 1.
                    if (SteamTemp > ((PsychrometricPoint)AirStreamEntering).DryBulb_F)
                    {
                        QFudgeFactor = 1.0d;
                        APDFactor = 1.15d;
                        FPDFactor = 1.05d;
                    }
                    else
                    {
                        QFudgeFactor = 1.0d;
                        APDFactor = 1.0d;
                        FPDFactor = 1.0d;
                    }
                }
            }
            // CC_nFluidPD scales the header term by this value.
            CoilGeometry.CG_nHeadL = (CoilGeometry.FinHeight_in - 1);
            // Square inches to square feet. For example, 60 in by 30 in gives 12.5 ft².
            CoilGeometry.FaceArea_ft2 = (CoilGeometry.FinLength_in * CoilGeometry.FinHeight_in / 144.0d);
            double ResultDR, ResultH3, ResultZ;
            double ResultDO = 0.075;
            
            //Set Air Volume Informations
            Airflow_acfm = AirStreamEntering.Airflow_ACFM;

            // An ACFM of 0, including NaN mapped to 0 by the setter, is rebuilt from SCFM using
            // the density ratio. Otherwise SCFM is derived from ACFM; for example, density 0.0725
            // and 1000 SCFM give about 1034 ACFM.
            if (Airflow_acfm == 0.0)
            {
                Airflow_acfm = Airflow_scfm / (((PsychrometricPoint)AirStreamEntering).Density_lbmFT3 / ResultDO);
            }
            else
            {
                Airflow_scfm = Airflow_acfm * (((PsychrometricPoint)AirStreamEntering).Density_lbmFT3 / ResultDO);
            }

            //Calc Air velocity
            CoilGeometry.AirVelocity_ftMIN = Airflow_acfm / CoilGeometry.FaceArea_ft2;
            //Calc Air MassflowRate
            MassFlowAir_lbmHOUR = 60.0d * Airflow_acfm * ((PsychrometricPoint)AirStreamEntering).Density_lbmFT3;

            // Face velocity and mass flow were computed just above. For example, 2000 ACFM over
            // 12.5 ft² is 160 ft/min, and 2000 × 0.07 × 60 is 8400 lb/h.
            VelocityAirSide_ftMIN = CoilGeometry.AirVelocity_ftMIN;
            FaceAreaCoil_ft2 = CoilGeometry.FaceArea_ft2;
    
            // The pattern code fixes tube outside diameter and ResultDR, the depth added per row.
            // An unknown pattern throws, which stops the whole calculation.
            switch (CoilGeometry.CoilPatternCode)
            {
                case "6":
                    {
                        TubeOD_in = 0.331d;
                        ResultDR = 0.625d;
                        break;
                    }

                case "3":
                    {
                        TubeOD_in = 0.395d;
                        ResultDR = 0.866d;
                        break;
                    }

                case "P":
                    {
                        TubeOD_in = 0.52d;
                        ResultDR = 1.0825d;
                        break;
                    }

                case "5":
                    {
                        TubeOD_in = 0.645d;
                        ResultDR = 1.299d;
                        break;
                    }

                case "1":
                    {
                        TubeOD_in = 1.0d;
                        ResultDR = 1.5d;
                        break;
                    }

                case "7":
                    {
                        TubeOD_in = (7.0d / 25.4d);
                        ResultDR = 0.472d;
                        break;
                    }
                default:
                    throw new InvalidInputsCalculationException("Tube size not found in " + MethodBase.GetCurrentMethod().Name);

            }

            // Fin material "C" uses 226, and anything else uses 128.3. CC_SetRSubM uses this value
            // in its fin parameter.
            if (CoilGeometry.FinMaterial == "C")
            {
                FinMaterialFactor = 226.0d;
            }
            else
            {
                FinMaterialFactor = 128.3d;
            }
            // For example, 4 rows of pattern P give 4 × 1.0825 = 4.33 in.
            FinDepth_in = (CoilGeometry.RowsDeep * ResultDR);

            // The "J" path sets only tube inside diameter and count. The CoilGeometry area values,
            // area ratio and TubesCrossSectionalArea are not recomputed here.
            if (CoilGeometry.CoilApplication == "J")
            {
                TubeID_in = TubeOD_in - 2.0d * CoilGeometry.TubeWallThickness_in;
                TubeQty = CoilGeometry.TubesHigh * CoilGeometry.RowsDeep;
            }
            else
            {
                TubeID_in = TubeOD_in - 2.0d * CoilGeometry.TubeWallThickness_in;
                // FinQty is the total fin count along the coil length.
                double FinQty = CoilGeometry.FinLength_in * CoilGeometry.FinsPerInch;
                TubeQty = CoilGeometry.TubesHigh * CoilGeometry.RowsDeep;

                // Length of tube between fins. For example, 60 in at 12 fins per inch with 0.006
                // in fins gives 720 fins and (60 − 4.32) / 720 ≈ 0.077 in.
                double TubeLength = (CoilGeometry.FinLength_in - (FinQty * CoilGeometry.FinThickness_in)) / FinQty;

                CoilGeometry._nAsubS = FinQty * ((CoilGeometry.FinHeight_in * FinDepth_in) / 72 - ((Math.Pow(TubeOD_in + 2 * CoilGeometry.FinThickness_in, 2)) * TubeQty / 91.68) + ((TubeOD_in + 2 * CoilGeometry.FinThickness_in) * (TubeQty - TubeQty) * TubeLength / 45.84));

                CoilGeometry._nAsubP = ((TubeQty * TubeOD_in * CoilGeometry.FinLength_in) - (TubeQty * FinQty * CoilGeometry.FinThickness_in * (TubeOD_in - 2 * TubeLength))) / 45.84;
                // mnAsubO is the sum of _nAsubS and _nAsubP. CC_SetRSubM weights by these, and
                // every capacity routine compares its zone figures against mnAsubO.
                CoilGeometry.mnAsubO = (CoilGeometry._nAsubS + CoilGeometry._nAsubP);

                double MetaAreaR = (TubeID_in * TubeQty * CoilGeometry.FinLength_in) / 45.84;
                // The area ratio multiplies the tube-side convection and fouling resistances
                // wherever they are formed.
                CoilGeometry.HXAreaRatio_OuterToInner = CoilGeometry.mnAsubO / MetaAreaR;

                // Tube flow area per tube, converted by PerformanceHelper.Ft2_per_In2 and
                // multiplied by the circuit count. Dividing Ref_Mdot by it gives Ref_MassFlux.
                TubesCrossSectionalArea = 0.7853981633974483d * (Math.Pow(TubeID_in, 2.0d)) * PerformanceHelper.Ft2_per_In2 * CoilGeometry.CircuitQuantity;
            }

            if (CoilGeometry.CoilApplication == "J")
            {
                double correctionFactor;
                // The row correction divides the resistance, so fewer rows give a larger
                // resistance. For example, 3 rows use 0.83, and 8 or more use 1.0.
                switch (CoilGeometry.RowsDeep)
                {
                    case 1:
                        correctionFactor = 0.68;
                        break;
                    case 2:
                        correctionFactor = 0.75;
                        break;
                    case 3:
                        correctionFactor = 0.83;
                        break;
                    case 4:
                        correctionFactor = 0.89;
                        break;
                    case 5:
                        correctionFactor = 0.92;
                        break;
                    case 6:
                        correctionFactor = 0.95;
                        break;
                    case 7:
                        correctionFactor = 0.97;
                        break;
                    default:
                        correctionFactor = 1.0;
                        break;
                }

                // Only patterns P, 5, 3 and 6 have correlations here. Other patterns leave
                // R_AirConvectionDry at its previous value.
                switch (CoilGeometry.CoilPatternCode)
                {
                    case "P":
                        {
                            // ResultH3 scales face velocity by p / (p − TubeOD), with p 1.25 here.
                            // ResultZ combines density, that velocity per hour and tube OD in
                            // feet.
                            ResultH3 = CoilGeometry.AirVelocity_ftMIN * 1.25d / (1.25d - TubeOD_in);
                            ResultZ = ((PsychrometricPoint)AirStreamEntering).Density_lbmFT3 * (ResultH3 * 60.0d) * (TubeOD_in / 12.0d) / 0.046d;
                            R_AirConvectionDry = (TubeOD_in / 12.0d / (0.00713d * System.Math.Pow(ResultZ, 0.564)));
                            break;
                        }

                    case "5":
                        {
                            ResultH3 = CoilGeometry.AirVelocity_ftMIN * 1.5d / (1.5d - TubeOD_in);
                            ResultZ = ((PsychrometricPoint)AirStreamEntering).Density_lbmFT3 * (ResultH3 * 60.0d) * (TubeOD_in / 12.0d) / 0.046d;
                            R_AirConvectionDry = (TubeOD_in / 12.0d / (0.0073005d * System.Math.Pow(ResultZ, 0.561)));
                            break;
                        }

                    case "3":
                        {
                            ResultH3 = CoilGeometry.AirVelocity_ftMIN * 1.0d / (1.0d - TubeOD_in);
                            ResultZ = ((PsychrometricPoint)AirStreamEntering).Density_lbmFT3 * (ResultH3 * 60.0d) * (TubeOD_in / 12.0d) / 0.046d;
                            R_AirConvectionDry = (TubeOD_in / 12.0d / (0.007099d * System.Math.Pow(ResultZ, 0.564)));
                            break;
                        }

                    case "6":
                        {
                            ResultH3 = CoilGeometry.AirVelocity_ftMIN * 1.0d / (1.0d - TubeOD_in);
                            ResultZ = ((PsychrometricPoint)AirStreamEntering).Density_lbmFT3 * (ResultH3 * 60.0d) * (TubeOD_in / 12.0d) / 0.046d;
                            R_AirConvectionDry = (TubeOD_in / 12.0d / (0.0069595d * System.Math.Pow(ResultZ, 0.57)));
                            break;
                        }
                }
                R_AirConvectionDry = R_AirConvectionDry / correctionFactor;
                // Same wet-from-dry factor as the general path below.
                R_AirConvectionWet = ((0.8811386d + 0.1475118d * System.Math.Exp(-CoilGeometry.AirVelocity_ftMIN / 551.04242d)) * R_AirConvectionDry);
                return true;
            }

            // The general path picks a dry air-side resistance by pattern, then fin treatment, and
            // for some patterns fins per inch, rows or velocity. Each correlation takes the form
            // coefficient × (V/100)^−k or the same with 100/V. Unmatched combinations leave the
            // previous value.
            switch (CoilGeometry.CoilPatternCode)
            {
                // For pattern 5, applications D, W, B, L, O and X use fin-per-inch bands; other
                // applications use row count and velocity.
                case "5":
                    switch (CoilGeometry.CoilApplication)
                    {
                        case "D":
                        case "W":
                        case "B":
                        case "L":
                        case "O":
                        case "X":
                            //commercial
                            if (CoilGeometry.FinsPerInch <= 8)
                            {
                                if (CoilGeometry.FinTreatment == "C")
                                {
                                    // For example, treatment C at 8 fins per inch and 500 ft/min
                                    // gives 0.1618 × 5^−0.5596 ≈ 0.066.
                                    R_AirConvectionDry = (0.1618d * System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, -0.5596d));
                                }
                                else if (CoilGeometry.FinTreatment == "S")
                                {
                                    R_AirConvectionDry = (0.1186d * System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, -0.5219d));
                                }
                                else if (CoilGeometry.FinTreatment == "R")
                                {
                                    R_AirConvectionDry = (0.069d * System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, -0.4183d));
                                }
                            }
                            else if (CoilGeometry.FinsPerInch <= 10)
                            {
                                if (CoilGeometry.FinTreatment == "C")
                                {
                                    R_AirConvectionDry = (0.165d * System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, -0.5596d));
                                }
                                else if (CoilGeometry.FinTreatment == "S")
                                {
                                    R_AirConvectionDry = (0.1209d * System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, -0.5219d));
                                }
                                else if (CoilGeometry.FinTreatment == "R")
                                {
                                    R_AirConvectionDry = (0.0704d * System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, -0.4183d));
                                }
                            }
                            else if (CoilGeometry.FinsPerInch <= 12)
                            {
                                if (CoilGeometry.FinTreatment == "C")
                                {
                                    R_AirConvectionDry = (0.169d * System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, -0.5596d));
                                }
                                else if (CoilGeometry.FinTreatment == "S")
                                {
                                    R_AirConvectionDry = (0.1239d * System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, -0.5219d));
                                }
                                else if (CoilGeometry.FinTreatment == "R")
                                {
                                    R_AirConvectionDry = (0.0721d * System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, -0.4183d));
                                }
                            }
                            else if (CoilGeometry.FinsPerInch <= 14)
                            {
                                if (CoilGeometry.FinTreatment == "C")
                                {
                                    R_AirConvectionDry = (0.173d * System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, -0.5596d));
                                }
                                else if (CoilGeometry.FinTreatment == "S")
                                {
                                    R_AirConvectionDry = (0.1268d * System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, -0.5219d));
                                }
                                else if (CoilGeometry.FinTreatment == "R")
                                {
                                    R_AirConvectionDry = (0.0738d * System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, -0.4183d));
                                }
                            }
                            else
                            {
                                if (CoilGeometry.FinTreatment == "C")
                                {
                                    R_AirConvectionDry = (0.1765d * System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, -0.5596d));
                                }
                                else if (CoilGeometry.FinTreatment == "S")
                                {
                                    R_AirConvectionDry = (0.1765d * System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, -0.5219d));
                                }
                                else if (CoilGeometry.FinTreatment == "R")
                                {
                                    R_AirConvectionDry = (0.1765d * System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, -0.4183d));
                                }
                            }
                            break;

                        // All other applications: single-row coils switch correlation at 311
                        // ft/min, and deeper coils use one correlation per treatment.
                        default:
                            {
                                //Do Commercial Equations
                                if (CoilGeometry.RowsDeep <= 1)
                                {
                                    if (CoilGeometry.AirVelocity_ftMIN > 311.0d)
                                    {
                                        if (CoilGeometry.FinTreatment == "C")
                                        {
                                            R_AirConvectionDry = (0.234d * System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, -0.594d));
                                        }
                                        else if (CoilGeometry.FinTreatment == "S")
                                        {
                                            R_AirConvectionDry = (0.171d * System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, -0.554d));
                                        }
                                        else if (CoilGeometry.FinTreatment == "R")
                                        {
                                            R_AirConvectionDry = (0.098d * System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, -0.444d));
                                        }
                                    }
                                    else
                                    {
                                        if (CoilGeometry.FinTreatment == "C")
                                        {
                                            R_AirConvectionDry = (0.17d * System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, -0.329d));
                                        }
                                        else if (CoilGeometry.FinTreatment == "S")
                                        {
                                            R_AirConvectionDry = (0.127d * System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, -0.3068d));
                                        }
                                        else if (CoilGeometry.FinTreatment == "R")
                                        {
                                            R_AirConvectionDry = (0.0769d * System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, -0.246d));
                                        }
                                    }
                                }
                                else
                                {
                                    if (CoilGeometry.FinTreatment == "C")
                                    {
                                        R_AirConvectionDry = (0.215d * System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, -0.625d));
                                    }
                                    else if (CoilGeometry.FinTreatment == "S")
                                    {
                                        R_AirConvectionDry = (0.145d * System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, -0.554d));
                                    }
                                    else if (CoilGeometry.FinTreatment == "R")
                                    {
                                        R_AirConvectionDry = (0.083d * System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, -0.444d));
                                    }
                                }                                        
                            }
                            break;
                    }
                    break;

                case "P":
                    {
                        // Treatment S makes the coefficient linear in fins per inch between 8 and
                        // 14; for example, 10 fins per inch gives 0.192. The ends match the fixed
                        // 0.204 below 8 and 0.168 above 14.
                        if (CoilGeometry.FinTreatment == "S")
                        {
                            if (CoilGeometry.FinsPerInch >= 8 & CoilGeometry.FinsPerInch <= 14)
                            {
                                R_AirConvectionDry = ((CoilGeometry.FinsPerInch * -0.006d + 0.252d) * System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, -0.707d));
                            }
                            else
                            {
                                R_AirConvectionDry = ((CoilGeometry.FinsPerInch < 8) ? ((0.204d) * System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, -0.707d)) : ((0.168d) * System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, -0.707d)));
                            }
                        }
                        else if (CoilGeometry.FinTreatment == "R")
                        {
                            // Written as (100/V)^k, which equals (V/100)^−k. Single-row coils
                            // switch correlation at 311 ft/min.
                            if (CoilGeometry.RowsDeep <= 1)
                            {
                                if (CoilGeometry.AirVelocity_ftMIN > 311.0d)
                                {
                                    R_AirConvectionDry = (0.101d * System.Math.Pow(100 / CoilGeometry.AirVelocity_ftMIN, 0.444d));
                                }
                                else
                                {
                                    R_AirConvectionDry = (0.0775d * System.Math.Pow(100 / CoilGeometry.AirVelocity_ftMIN, 0.246d));
                                }
                            }
                            else
                            {
                                R_AirConvectionDry = (0.088d * System.Math.Pow(100 / CoilGeometry.AirVelocity_ftMIN, 0.444d));
                            }
                        }
                        break;
                    }

                case "6":
                    {
                        // Pattern 6 has correlations only for treatments C and L.
                        if (CoilGeometry.FinTreatment == "C")
                        {
                            R_AirConvectionDry = (0.176d * System.Math.Pow(100 / CoilGeometry.AirVelocity_ftMIN, 0.594d));
                        }
                        else if (CoilGeometry.FinTreatment == "L")
                        {
                            R_AirConvectionDry = (0.0952d * System.Math.Pow(100 / CoilGeometry.AirVelocity_ftMIN, 0.434d));
                        }
                        break;
                    }

                case "3":
                    {
                        // Pattern 3 covers treatments C, S, R and L.
                        if(CoilGeometry.FinTreatment == "C")
                        {
                            R_AirConvectionDry = (0.219d * System.Math.Pow(100 / CoilGeometry.AirVelocity_ftMIN, 0.594d));
                        } 
                        else if (CoilGeometry.FinTreatment == "S")
                        {
                            R_AirConvectionDry = (0.16d * System.Math.Pow(100 / CoilGeometry.AirVelocity_ftMIN, 0.554d));
                        }
                        else if (CoilGeometry.FinTreatment == "R")
                        {
                            R_AirConvectionDry = (0.092d * System.Math.Pow(100 / CoilGeometry.AirVelocity_ftMIN, 0.444d));
                        }
                        else if (CoilGeometry.FinTreatment == "L")
                        {
                            R_AirConvectionDry = (0.096d * System.Math.Pow(100 / CoilGeometry.AirVelocity_ftMIN, 0.434d));
                        }
                        break;
                    }

                case "7":
                    {
                        // Pattern 7: C has its own correlation, R another, and any other treatment
                        // uses the L correlation.
                        if (CoilGeometry.FinTreatment == "C")
                        {
                            R_AirConvectionDry = (0.176d * System.Math.Pow(100.0d / CoilGeometry.AirVelocity_ftMIN, 0.594d));
                        }
                        else
                        {
                            if (CoilGeometry.FinTreatment == "R")
                            {
                                R_AirConvectionDry = (0.092d * System.Math.Pow(100 / CoilGeometry.AirVelocity_ftMIN, 0.444d));
                            }
                            else
                            {
                                R_AirConvectionDry = (0.0952d * System.Math.Pow(100 / CoilGeometry.AirVelocity_ftMIN, 0.434d));
                            }
                        }
                        break;
                    }

                default:
                    break;
            }

            // At 500 ft/min the factor is 0.8811 + 0.1475 × e^−0.907 ≈ 0.94, so the wet resistance
            // is about 94% of dry.
            R_AirConvectionWet = (0.8811386 + 0.1475118 * System.Math.Exp(-CoilGeometry.AirVelocity_ftMIN / 551.04242)) * R_AirConvectionDry;

            // Runs last because the dry fin resistance uses R_AirConvectionDry, fin geometry and
            // the area values set above.
            CC_SetRSubM_dry();

            return true;
        }

        /// <summary>
        /// Solves T = fluid temperature + ratio × (free-stream enthalpy − saturated enthalpy at T)
        /// for the surface temperature. Each pass takes a Newton step with a forward difference of
        /// 0.01°F, starting from the fluid temperature. It returns once the formula moves the guess
        /// by 0.01°F or less, and otherwise gives up with an exception.
        /// </summary>
        private static double CC_GetSurfTemp(double ratioAirToMetal, double insideTubeFluidTemp, double freeStreamEnthalpy, double altitude)
        {

            int H4NewErrorComputerTimes = 0;
            double newSurfEnthalpy;
            double[] Tsurf = new double[52];
            double NewSurfTemp;
            // Despite its name this holds the current surface-temperature guess, and the Newton
            // step at the end of each pass updates it.
            double insideTubeFluidEnthalpyFudge = insideTubeFluidTemp; //this is a thing in SPi3
            do
            {
                H4NewErrorComputerTimes += 1;

                Tsurf[H4NewErrorComputerTimes] = insideTubeFluidEnthalpyFudge;
                // Saturated enthalpy at the guess, with dry bulb and wet bulb both set to it.
                newSurfEnthalpy = (CalcPsych(altitude, Tsurf[H4NewErrorComputerTimes], Tsurf[H4NewErrorComputerTimes])
                    .Enthalpy_btuLBM);

                NewSurfTemp = insideTubeFluidTemp + ratioAirToMetal * (freeStreamEnthalpy - newSurfEnthalpy); //H1NewValue
                if (System.Math.Abs(NewSurfTemp - Tsurf[H4NewErrorComputerTimes]) <= 0.01)
                {
                    return NewSurfTemp;
                }
                // DT is the residual at the guess. Evaluating again 0.01°F higher gives the second
                // point of the slope estimate.
                double DT = NewSurfTemp - Tsurf[H4NewErrorComputerTimes];
                H4NewErrorComputerTimes = H4NewErrorComputerTimes + 1;
                Tsurf[H4NewErrorComputerTimes] = Tsurf[H4NewErrorComputerTimes - 1] + 0.01d;
                newSurfEnthalpy = (CalcPsych(altitude, Tsurf[H4NewErrorComputerTimes], Tsurf[H4NewErrorComputerTimes])
                    .Enthalpy_btuLBM);
                NewSurfTemp = insideTubeFluidTemp + ratioAirToMetal * (freeStreamEnthalpy - newSurfEnthalpy); //H1NewValue
                // Newton update: the next guess is the old guess minus DT over the
                // finite-difference slope of the residual.
                insideTubeFluidEnthalpyFudge = Tsurf[H4NewErrorComputerTimes - 1] + (-DT / ((NewSurfTemp - Tsurf[H4NewErrorComputerTimes] - DT) / 0.01d));
            } while (H4NewErrorComputerTimes <= 50);

            throw new ExceedsIterationLimitsException(MethodBase.GetCurrentMethod().Name + " did not converge.");
        }

        /// <summary>
        /// Estimates refrigerant pressure drop as a tube term plus a header term. The tube term
        /// scales with per-circuit capacity and the header term with total capacity. Each is
        /// multiplied by a refrigerant factor and, for evaporator and reheat coils, a factor that
        /// rises as EvapTemp falls. Reheat coils replace the tube term with TwoPhasePD. Unknown
        /// refrigerants throw.
        /// </summary>
        private double CC_nFluidPD()
        {
            double FluidPD_ft = 0;
            try
            {
                double m = 0;
                double NominalTubeSize = 0;
                double T2050 = 0;
                double Lfg;
                double Hfg = 0;
                double HeaderPD, TubePD;
                string sizeDescription = "";
                string ChXName;
                double connectionSize, headerDiameter;

                connectionSize = CoilGeometry.ConnectionSize_in;
                headerDiameter = CoilGeometry.HeaderDiameter_in;
                // A connection code can override connection size and header diameter from its
                // table. An empty code leaves both as they are.
                CC_GetConnectionHeader(CG_ConnectSZ, ref connectionSize, ref headerDiameter, ref sizeDescription);
                CoilGeometry.HeaderDiameter_in = headerDiameter;
                CoilGeometry.ConnectionSize_in = connectionSize;

                // Unlisted patterns leave NominalTubeSize at 0.
                switch (CoilGeometry.CoilPatternCode)
                {
                    case "6":
                        {
                            NominalTubeSize = 12.0d;
                            break;
                        }

                    case "3":
                        {
                            NominalTubeSize = 12.0d;
                            break;
                        }

                    case "P":
                        {
                            NominalTubeSize = 9.0d;
                            break;
                        }

                    case "5":
                        {
                            NominalTubeSize = 30.0d;
                            break;
                        }

                    case "1":
                        {
                            NominalTubeSize = 20.0d;
                            break;
                        }

                    case "7":
                        {
                            NominalTubeSize = 12.0d;
                            break;
                        }

                }

                // Recomputed here so the length terms below use the current tube count.
                TubeQty = CoilGeometry.TubesHigh * CoilGeometry.RowsDeep;

                double Hpd = 0.0833d * CoilGeometry.CG_nHeadL;
                // Length per circuit: tube runs plus NominalTubeSize for each turn between tubes,
                // times 0.0833. For example, 60 in, 80 tubes and 8 circuits with pattern P give
                // 0.0833 × (600 + 81) ≈ 56.7.
                double P1 = 0.0833d * (CoilGeometry.FinLength_in * TubeQty / CoilGeometry.CircuitQuantity + NominalTubeSize * (((double)TubeQty / CoilGeometry.CircuitQuantity) - 1.0d));

                switch (CoilGeometry.CoilApplication)
                {
                    case "E":
                        // evap
                        if (CoilGeometry.HeaderDiameter_in > 0.0)
                        {
                            // The header term is used only for a positive header diameter. A NaN
                            // diameter fails the test, leaving Hfg at 0.
                            Hfg = 4.2025E-05 / Math.Pow(CoilGeometry.HeaderDiameter_in, 4.772) * Math.Pow(Qt / 1000.0d, 1.772);
                        }

                        // The tube term uses capacity per circuit. For example, 60000 Btu/h over 6
                        // circuits gives 10^1.772 ≈ 59.
                        Lfg = 4.2025E-05 / Math.Pow(TubeID_in, 4.772) * Math.Pow(Qt / (1000 * CoilGeometry.CircuitQuantity), 1.772);

                        ChXName = Refrigerant.ToUpper();
                        // Each listed refrigerant has its own multiplier, and any other name
                        // throws NotImplementedException.
                        switch (ChXName)
                        {
                            case "12":
                                m = 1.0d;
                                break;

                            case "22":
                                m = 0.42d;
                                break;

                            case "410A":
                                m = 0.31d;
                                break;

                            case "407C":
                                m = 0.45d;
                                break;

                            case "404A":
                                m = 0.33d;
                                break;

                            case "134A":
                                m = 0.61d;
                                break;

                            case "507A":
                                m = 0.36d;
                                break;

                            default:
                                throw new System.NotImplementedException("Refrigerant missing in CC_nFluidPD");
                        } //end switch

                        // Piecewise-linear and continuous: 1.0 at 50°F, 1.1 at 45, 1.225 at 40,
                        // and up to 5.675 at or below −40. For example, 42°F gives 1.175. A NaN
                        // EvapTemp matches no branch and leaves the factor at 0.
                        if (EvapTemp >= 50.0d)
                        {
                            T2050 = 1.0d - (EvapTemp - 50.0d) * 0.01d;
                        }
                        else if ((EvapTemp >= 45.0d) & (EvapTemp < 50.0d))
                        {
                            T2050 = 1.0d + (50.0d - EvapTemp) * 0.02d;
                        }
                        else if ((EvapTemp >= 40.0d) & (EvapTemp < 45.0d))
                        {
                            T2050 = 1.10d + (45.0d - EvapTemp) * 0.025d;
                        }
                        else if ((EvapTemp >= 35.0d) & (EvapTemp < 40.0d))
                        {
                            T2050 = 1.225d + (40.0d - EvapTemp) * 0.03d;
                        }
                        else if ((EvapTemp >= 30.0d) & (EvapTemp < 35.0d))
                        {
                            T2050 = 1.375d + (35.0d - EvapTemp) * 0.035d;
                        }
                        else if ((EvapTemp >= 25.0d) & (EvapTemp < 30.0d))
                        {
                            T2050 = 1.55d + (30.0d - EvapTemp) * 0.04d;
                        }
                        else if ((EvapTemp >= 20.0d) & (EvapTemp < 25.0d))
                        {
                            T2050 = 1.75d + (25.0d - EvapTemp) * 0.045d;
                        }
                        else if ((EvapTemp >= 10.0d) & (EvapTemp < 20.0d))
                        {
                            T2050 = 1.975d + (20.0d - EvapTemp) * 0.05d;
                        }
                        else if ((EvapTemp >= 0.0d) & (EvapTemp < 10.0d))
                        {
                            T2050 = 2.475d + (10.0d - EvapTemp) * 0.055d;
                        }
                        else if ((EvapTemp >= -10.0d) & (EvapTemp < 0.0d))
                        {
                            T2050 = 3.025d + (0.0d - EvapTemp) * 0.06d;
                        }
                        else if ((EvapTemp >= -20.0d) & (EvapTemp < -10.0d))
                        {
                            T2050 = 3.625d + (-10.0d - EvapTemp) * 0.065d;
                        }
                        else if ((EvapTemp >= -40.0d) & (EvapTemp < -20.0d))
                        {
                            T2050 = 4.275d + (-20.0d - EvapTemp) * 0.07d;
                        }
                        else if (EvapTemp <= -40.0d)
                        {
                            T2050 = 5.675d;
                        }

                        HeaderPD = Hpd * Hfg * m * T2050;
                        TubePD = P1 * Lfg * m * T2050;
                        // Rifled tubing raises the tube term by 10%.
                        if (CoilGeometry.RifledTubing == "Y")
                        {
                            FluidPD_ft = TubePD * 1.1 + HeaderPD;
                        }
                        else
                        {
                            FluidPD_ft = TubePD + HeaderPD;
                        }
                        break;

                    // Condensing applications skip the temperature factor, scale the header term
                    // by 0.7215, and multiply the tube term by 2.25 for rifled tubing.
                    case "G":
                    case "C":
                    case "J":
                        //C = cond
                        Lfg = 4.2025E-05 / Math.Pow(TubeID_in, 4.772) * Math.Pow(Qt / (1000 * CoilGeometry.CircuitQuantity), 1.772);
                        Hfg = 4.2025E-05 / Math.Pow(CoilGeometry.HeaderDiameter_in, 4.772) * Math.Pow(Qt / 1000.0d, 1.772);

                        ChXName = Refrigerant.ToUpper();
                        switch (ChXName)
                        {
                            case "12":
                                m = 0.18d;
                                break;

                            case "22":
                                m = 0.09d;
                                break;

                            case "410A":
                                m = 0.06d;
                                break;

                            case "407C":
                                m = 0.08d;
                                break;

                            case "404A":
                                m = 0.12d;
                                break;

                            case "134A":
                                m = 0.12d;
                                break;

                            case "507A":
                                m = 0.08d;
                                break;

                            default:
                                throw new System.NotImplementedException("Refrigerant missing in CC_nFluidPD");
                        } //end switch

                        HeaderPD = 0.7215 * Hpd * Hfg * m;
                        TubePD = P1 * Lfg * m;
                        if (CoilGeometry.RifledTubing == "Y")
                        {
                            FluidPD_ft = TubePD * 2.25 + HeaderPD;
                        }
                        else
                        {
                            FluidPD_ft = TubePD + HeaderPD;
                        }
                        break;

                    // Hot-gas reheat uses the evaporator header term and temperature factor, with
                    // a segmented two-phase calculation in place of the tube term.
                    case "H":
                        //hot gas reheat
                        if (CoilGeometry.HeaderDiameter_in > 0.0)
                        {
                            Hfg = 4.2025E-05 / Math.Pow(CoilGeometry.HeaderDiameter_in, 4.772) * Math.Pow(Qt / 1000.0d, 1.772);
                        }

                        Lfg = 4.2025E-05 / Math.Pow(TubeID_in, 4.772) * Math.Pow(Qt / (1000 * CoilGeometry.CircuitQuantity), 1.772);

                        ChXName = Refrigerant.ToUpper();
                        switch (ChXName)
                        {
                            case "12":
                                m = 1.0d;
                                break;

                            case "22":
                                m = 0.42d;
                                break;

                            case "410A":
                                m = 0.31d;
                                break;

                            case "407C":
                                m = 0.45d;
                                break;

                            case "404A":
                                m = 0.33d;
                                break;

                            case "134A":
                                m = 0.61d;
                                break;

                            case "507A":
                                m = 0.36d;
                                break;

                            default:
                                throw new System.NotImplementedException("Refrigerant missing in CC_nFluidPD");
                        } //end switch

                        if (EvapTemp >= 50.0d)
                        {
                            T2050 = 1.0d - (EvapTemp - 50.0d) * 0.01d;
                        }
                        else if ((EvapTemp >= 45.0d) & (EvapTemp < 50.0d))
                        {
                            T2050 = 1.0d + (50.0d - EvapTemp) * 0.02d;
                        }
                        else if ((EvapTemp >= 40.0d) & (EvapTemp < 45.0d))
                        {
                            T2050 = 1.10d + (45.0d - EvapTemp) * 0.025d;
                        }
                        else if ((EvapTemp >= 35.0d) & (EvapTemp < 40.0d))
                        {
                            T2050 = 1.225d + (40.0d - EvapTemp) * 0.03d;
                        }
                        else if ((EvapTemp >= 30.0d) & (EvapTemp < 35.0d))
                        {
                            T2050 = 1.375d + (35.0d - EvapTemp) * 0.035d;
                        }
                        else if ((EvapTemp >= 25.0d) & (EvapTemp < 30.0d))
                        {
                            T2050 = 1.55d + (30.0d - EvapTemp) * 0.04d;
                        }
                        else if ((EvapTemp >= 20.0d) & (EvapTemp < 25.0d))
                        {
                            T2050 = 1.75d + (25.0d - EvapTemp) * 0.045d;
                        }
                        else if ((EvapTemp >= 10.0d) & (EvapTemp < 20.0d))
                        {
                            T2050 = 1.975d + (20.0d - EvapTemp) * 0.05d;
                        }
                        else if ((EvapTemp >= 0.0d) & (EvapTemp < 10.0d))
                        {
                            T2050 = 2.475d + (10.0d - EvapTemp) * 0.055d;
                        }
                        else if ((EvapTemp >= -10.0d) & (EvapTemp < 0.0d))
                        {
                            T2050 = 3.025d + (0.0d - EvapTemp) * 0.06d;
                        }
                        else if ((EvapTemp >= -20.0d) & (EvapTemp < -10.0d))
                        {
                            T2050 = 3.625d + (-10.0d - EvapTemp) * 0.065d;
                        }
                        else if ((EvapTemp >= -40.0d) & (EvapTemp < -20.0d))
                        {
                            T2050 = 4.275d + (-20.0d - EvapTemp) * 0.07d;
                        }
                        else if (EvapTemp <= -40.0d)
                        {
                            T2050 = 5.675d;
                        }

                        HeaderPD = Hpd * Hfg * m * T2050;
                        // Thirty segments along each circuit, each using the quality profile
                        // TwoPhasePD builds.
                        FluidPD_ft = TwoPhasePD(30) + HeaderPD;
                        break;

                    default:
                        break;
                }
            }
            catch (System.Exception)
            {
                throw;
            }

            return FluidPD_ft;
        }
                    
        /// <summary>
        /// Splits one circuit into n equal segments and sums a friction head for each. It first
        /// finds liquid and vapor friction factors and heads, then marks the segments that are
        /// vapor only. The remaining segments step quality down to RefQuality, and each segment
        /// takes the larger of its vapor-weighted and liquid-weighted head. It depends on
        /// RefQuality and Ref_Mdot from the reheat routine.
        /// </summary>
        private double TwoPhasePD(int n)
        {
            string ChXName;
            int iter;
            int ChYorN = 0;
            int ChYork = 0;

            if (Refrigerant.StartsWith('R'))
            {
                ChXName = Refrigerant;
            }
            else
            {
                ChXName = "R" + Refrigerant;
            }
            ChXName = ChXName.ToUpper();

            // Circuit length is tube runs plus 12 per tube, with the tube count per circuit
            // truncated to an integer, all divided by 12 and then by n. For example, 60 in and 10
            // tubes per circuit give (600 + 120) / 12 = 60, then 2 per segment.
            double CPH = (CoilGeometry.FinLength_in * CoilGeometry.TubesHigh * CoilGeometry.RowsDeep / CoilGeometry.CircuitQuantity + ((int)((double)(CoilGeometry.TubesHigh * CoilGeometry.RowsDeep) / CoilGeometry.CircuitQuantity)) * 12.0d) / 12.0d;
            CPH = CPH / n;

            double ID8 = TubeID_in * 0.08333333333333333d;
            // Flow per circuit: Ref_Mdot divided by 3600 and by the circuit count.
            double CWmg = Ref_Mdot / 3600.0d / CoilGeometry.CircuitQuantity;
            double Ch2ST = 1.0d;

            // Outlet quality written by CC_DoReheatCoil just before CC_nFluidPD runs.
            double Ch2QT = RefQuality;

            // Fluid properties at quality 1 and quality 0. Density is inverted into RvolG and
            // RvolF, and viscosity is divided by 3600.
            FluidPoint fp = new FluidPoint(ExEnum.Parse<FluidType>(ChXName, true), FluidPointInputOption.PressureTemperature, RefInletTemp, CondensingTemp);
            double hl2 = fp.Enthalpy;
            fp.UpdateConditions(FluidPointInputOption.PressureTemperatureQuality, CondensingTemp, 1.0d);
            double hg2 = fp.Enthalpy;
            double vg2 = fp.Density;
            double ug2 = fp.Viscosity / 3600.0d;
            fp.UpdateConditions(FluidPointInputOption.PressureTemperatureQuality, CondensingTemp, 0.0d);
            double hf2 = fp.Enthalpy;
            double vf2 = fp.Density;
            double uf2 = fp.Viscosity / 3600.0d;

            //liquid friction factor
            double Ch2f = 0.015d;
            // sqrtF and correction are reused by both friction-factor loops below.
            double sqrtF;
            double correction;
            double ID8_Squared = System.Math.Pow(ID8, 2);
            double ChAreaT = ID8_Squared * Math.PI / 4.0d;
            double RvolF = 1.0d / vf2;
            double ChvL = CWmg * RvolF / ChAreaT;
            // Flow area, liquid velocity and a Reynolds-style group built from density, velocity,
            // diameter and viscosity feed the liquid friction loop.
            double ChRealT = vf2 * ChvL * ID8 / uf2;

            // Fixed-point loop: Ch2f is multiplied by (2 − sqrtF)² up to 30 times. It stops when
            // correction and sqrtF agree within 1e-7, which happens when both are 1 and Ch2f no
            // longer changes.
            for (iter = 1; iter <= 30; iter++)
            {
                sqrtF = (1.74d - 2.0d * Log10(0.00001d / ID8 + 18.7d / (ChRealT * Math.Pow(Ch2f, 0.5)))) * Math.Pow(Ch2f, 0.5);
                correction = System.Math.Pow(2.0d - sqrtF, 2.0d);
                Ch2f *= correction;
                if (System.Math.Abs(correction - sqrtF) < 0.0000001d)
                {
                    break;
                }
            }

            // Liquid-only friction head for one segment, from the friction factor, segment length
            // over diameter to the fifth power, and the squared flow.
            double ChH2S = Ch2f * (CPH / Math.Pow(ID8, 5.0d)) * (16.0d * Math.Pow(CWmg, 2.0d) * RvolF / (64.34d * Math.Pow(Math.PI, 2.0d))) / 144.0d;

            //vapor friction factor
            double ChRW = 0.02d;
            // The vapor pass repeats the liquid steps with vapor properties and its own starting
            // factor 0.02.
            double RvolG = 1.0d / vg2;
            double ChvG = CWmg * RvolG / ChAreaT;
            double ChRealTG = vg2 * ChvG * ID8 / ug2;

            // Same fixed-point idea with an unsquared correction factor and a different roughness
            // term.
            for (iter = 1; iter <= 30; iter++)
            {
                sqrtF = -2.0d * Log10(0.000005d / (3.7d * ID8) + 2.51d / (ChRealTG * Math.Pow(ChRW, 0.5))) * Math.Pow(ChRW, 0.5);
                correction = 2.0d - sqrtF;
                ChRW *= correction;
                if (System.Math.Abs(correction - sqrtF) < 0.0000001d)
                {
                    break;
                }
            }

            double ChH2LorG = ChRW * (CPH / Math.Pow(ID8, 5.0d)) * (16.0d * Math.Pow(CWmg, 2.0d) * RvolG / (64.34d * Math.Pow(Math.PI, 2.0d))) / 144.0d;

            // Quality at or above 1 makes every segment vapor. Otherwise the desuperheat share of
            // total heat times n gives the vapor-only segment count. Convert.ToInt32 rounds to the
            // nearest integer, with ties to even.
            if (Ch2QT >= 1.0d)
            {
                ChYorN = n;
            }
            else if (Ch2QT > 0.0d)
            {
                ChYorN = System.Convert.ToInt32(Ref_Mdot * (hl2 - hg2) / Qt * n);
            }
            else if (Ch2QT == 0.0d)
            {
                ChYorN = System.Convert.ToInt32(Ref_Mdot * (hl2 - hg2) / Qt * n);
                ChYork = System.Convert.ToInt32(1.0d - Ref_Mdot * (hl2 - hf2) / Qt * n);
            }

            double TwoPhasePDReturn = 0.0d;
            double ChCTi = 1.0d;
            double ChCTiStep;
            // The step spreads the drop from quality 1 down to the outlet quality over the
            // non-vapor segments. For example, 6 vapor segments of 30 and outlet quality 0.2 give
            // a step of 0.8 / 24 ≈ 0.033.
            if (n - ChYorN > 0)
            {
                ChCTiStep = (Ch2ST - Ch2QT) / (n - ChYorN - ChYork);
            }
            else
            {
                ChCTiStep = 0.0d;
            }

            // The first ChYorN segments stay at quality 1, and later ones lose one step each. In
            // that example, quality runs from about 0.967 at segment 7 down to 0.2 at segment 30.
            for (iter = 1; iter <= n; iter++)
            {
                if (iter <= ChYorN)
                {
                    ChCTi = 1.0d;
                }
                else
                {
                    ChCTi -= ChCTiStep;
                }
                TwoPhasePDReturn += Math.Max(ChCTi * ChH2LorG, (1 - ChCTi) * ChH2S);
            }

            return TwoPhasePDReturn;
        }

        private static double Log10(double x)
        {
            // Base-10 logarithm as the ratio of natural logarithms.
            return System.Math.Log(x) / System.Math.Log(10.0d);
        }

        /// <summary>
        /// Returns air pressure drop in in.wg. The base correlation is picked by pattern and fin
        /// treatment and scaled by rows and a fins-per-inch factor. Wet coils get a multiplier that
        /// grows with the gap between entering air and refrigerant temperature. The result is then
        /// adjusted for average air temperature, fin thickness and altitude.
        /// </summary>
        private double CC_nAirPD()
        {
            double resultP = 0.0d;
            // 1 at 12 fins per inch, rising by 1/16 per extra fin; for example, 14 gives 1.125.
            double fc = (CoilGeometry.FinsPerInch - 12.0d) / 16.0d + 1.0d;
            // Treatment C scales by (rows − 2) × k + 1 and the other treatments by rows. Pattern
            // "1" and unlisted treatments leave the result at 0. For example, pattern 5, C, 4
            // rows, 500 ft/min and 12 fins per inch give 0.0105 × 5^1.772 × 2.1 ≈ 0.38.
            switch (CoilGeometry.CoilPatternCode)
            {
                case "6":
                    {
                        if (CoilGeometry.FinTreatment == "C")
                        {
                            resultP = (0.0067d * (System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, 1.772))) * (((CoilGeometry.RowsDeep - 2) * 0.385d + 1.0d) * fc);
                        }
                        else if (CoilGeometry.FinTreatment == "L")
                        {
                            resultP = (0.0057d * (System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, 1.588d))) * (CoilGeometry.RowsDeep * fc);
                        }
                        else if (CoilGeometry.FinTreatment == "S")
                        {
                            resultP = (0.0052d * (System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, 1.658d))) * (CoilGeometry.RowsDeep * fc);
                        }
                        else
                        {
                            if (CoilGeometry.FinTreatment == "R")
                            {
                                resultP = (0.0082d * System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, 1.575d) * (CoilGeometry.RowsDeep * (fc)));
                            }
                        }
                        break;
                    }

                case "7":
                    {
                        if (CoilGeometry.FinTreatment == "C")
                        {
                            resultP = (0.0067d * (System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, 1.772d))) * (((CoilGeometry.RowsDeep - 2) * 0.385d + 1.0d) * fc);
                        }
                        else if (CoilGeometry.FinTreatment == "L")
                        {
                            resultP = (0.0057d * (System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, 1.588d))) * (CoilGeometry.RowsDeep * fc);
                        }
                        else if (CoilGeometry.FinTreatment == "S")
                        {
                            resultP = (0.0052d * (System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, 1.658d))) * (CoilGeometry.RowsDeep * fc);
                        }
                        else
                        {
                            if (CoilGeometry.FinTreatment == "R")
                            {
                                resultP = (0.0082d * System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, 1.575d) * (CoilGeometry.RowsDeep * (fc)));
                            }
                        }
                        break;
                    }

                case "3":
                    {
                        if (CoilGeometry.FinTreatment == "C")
                        {
                            resultP = (0.0078d * (System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, 1.772d))) * (((CoilGeometry.RowsDeep - 2) * 0.385d + 1.0d) * fc);
                        }
                        else if (CoilGeometry.FinTreatment == "L")
                        {
                            resultP = (0.0066d * (System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, 1.588d))) * (CoilGeometry.RowsDeep * fc);
                        }
                        else if (CoilGeometry.FinTreatment == "S")
                        {
                            resultP = (0.006d * (System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, 1.658d))) * (CoilGeometry.RowsDeep * fc);
                        }
                        else
                        {
                            if (CoilGeometry.FinTreatment == "R")
                            {
                                resultP = (0.0092d * System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, 1.575d) * (CoilGeometry.RowsDeep * (fc)));
                            }
                        }
                        break;
                    }

                case "P":
                    {
                        if (CoilGeometry.FinTreatment == "C")
                        {
                            resultP = (0.0094d * (System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, 1.772d))) * (((CoilGeometry.RowsDeep - 2) * 0.475d + 1.0d) * fc);
                        }
                        else if (CoilGeometry.FinTreatment == "L")
                        {
                            resultP = (0.008d * (System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, 1.588d))) * (CoilGeometry.RowsDeep * fc);
                        }
                        else if (CoilGeometry.FinTreatment == "S")
                        {
                            resultP = (0.0073d * (System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, 1.658d))) * (CoilGeometry.RowsDeep * fc);
                        }
                        else
                        {
                            if (CoilGeometry.FinTreatment == "R")
                            {
                                resultP = (0.01095d * System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, 1.575d) * (CoilGeometry.RowsDeep * (fc)));
                            }
                        }
                        break;
                    }

                case "5":
                    {
                        if (CoilGeometry.FinTreatment == "C")
                        {
                            // A single row of pattern 5 with treatment C uses a fixed 0.525 in
                            // place of the row formula.
                            if (CoilGeometry.RowsDeep == 1)
                            {
                                resultP = (0.0105d * (System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, 1.772d))) * (0.525d * (fc));
                            }
                            else
                            {
                                resultP = (0.0105d * (System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, 1.772d))) * (((CoilGeometry.RowsDeep - 2) * 0.55d + 1.0d) * fc);
                            }
                        }
                        else if (CoilGeometry.FinTreatment == "L")
                        {
                            resultP = (0.009d * (System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, 1.588d))) * (CoilGeometry.RowsDeep * fc);
                        }
                        else if (CoilGeometry.FinTreatment == "S")
                        {
                            resultP = (0.0081d * (System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, 1.658d))) * (CoilGeometry.RowsDeep * fc);
                        }
                        else
                        {
                            if (CoilGeometry.FinTreatment == "R")
                            {
                                resultP = (0.01195d * System.Math.Pow(CoilGeometry.AirVelocity_ftMIN / 100.0d, 1.575d) * (CoilGeometry.RowsDeep * (fc)));
                            }
                        }
                        break;
                    }
            }

            if (!IsDryCoil)
            {
                // Wet bulb less half the wet-bulb depression. For example, 80°F dry bulb and 67°F
                // wet bulb give 60.5°F.
                double satTempAirEntering = ((PsychrometricPoint)AirStreamEntering).WetBulb_F - ((((PsychrometricPoint)AirStreamEntering).DryBulb_F - ((PsychrometricPoint)AirStreamEntering).WetBulb_F) / 2.0d);
                double testSatTempKEnteringWaterSideD = 0.0d;
                // EntFluidTemp is used when set, otherwise EvapTemp; if both are NaN the
                // calculation throws.
                if (!Double.IsNaN(this.EntFluidTemp))
                {
                    testSatTempKEnteringWaterSideD = this.EntFluidTemp;
                }
                else if (!Double.IsNaN(this.EvapTemp))
                {
                    testSatTempKEnteringWaterSideD = this.EvapTemp;
                }
                else
                {
                    throw new System.ArgumentNullException("Could not find fluid temp for coil pressure drop");
                }

                double delta = satTempAirEntering - testSatTempKEnteringWaterSideD;

                // Gaps under 3°F leave the drop unchanged. For example, 12 fins per inch and a
                // 15.5°F gap give about 0.652 × 15.5^0.317 ≈ 1.56.
                if (delta >= 3.0d)
                {
                    double tempDelta1 = (1.206838 * System.Math.Pow(CoilGeometry.FinsPerInch, -0.2479246));
                    double tempDelta2 = (0.03835885 * System.Math.Pow(CoilGeometry.FinsPerInch, 0.8502904));
                    double YFactor = tempDelta1 * System.Math.Pow(delta, tempDelta2);
                    resultP = resultP * YFactor;
                }
            }

            // Both factors are about 1 at common values: 0.006 in fins give 0.9997, and a 70°F
            // average air temperature gives 1.0001.
            double TubeDepthFactor = 0.72341538d + (46.038462d * CoilGeometry.FinThickness_in);
            double AvgTempAir = (((PsychrometricPoint)AirStreamEntering).DryBulb_F + LatDB) / 2.0d;
            double AirTempDensityFactor = 0.86796581d + 0.0018876581d * AvgTempAir;
            // The altitude factor is air density at Altitude divided by density at sea level, both
            // at the entering dry bulb and wet bulb.
            double AirDensityAtAltitude = new PsychrometricPoint(PsychrometricInputs.DryBulbWetBulb, ((PsychrometricPoint)AirStreamEntering).DryBulb_F, ((PsychrometricPoint)AirStreamEntering).WetBulb_F, Altitude).Density_lbmFT3;
            double AirDensityAtSeaLevel = new PsychrometricPoint(PsychrometricInputs.DryBulbWetBulb, ((PsychrometricPoint)AirStreamEntering).DryBulb_F, ((PsychrometricPoint)AirStreamEntering).WetBulb_F, 0.0d).Density_lbmFT3;
            double AltitudePressure = AirDensityAtAltitude / AirDensityAtSeaLevel;

            resultP = resultP * AirTempDensityFactor * TubeDepthFactor * AltitudePressure;
            return resultP;
        }

    /// <summary>
    /// Returns the tube-side heat transfer coefficient. Applications N and S use a fixed 1300.
    /// Others use per-refrigerant correlations, linear in mass flux or a power law, with separate
    /// coefficients for hot coils and evaporators and for rifled and plain tubing. Unlisted
    /// refrigerants throw.
    /// </summary>
    private double CC_nHSubI()
        {
            double resultH;

            if (CoilGeometry.CoilApplication == "N" || CoilGeometry.CoilApplication == "S")
            {
                resultH = 1300.0d;
            }
            else
            {
                string ChXName = Refrigerant.ToUpper();

                // Hot coils: for example, plain R-22 at a mass flux of 300000 gives 169 + 1.27 ×
                // 300 = 550.
                if (IsHotCoil)
                {
                    switch (ChXName)
                    {
                        case "22":
                        //green
                            if (CoilGeometry.RifledTubing == "Y")
                            {
                                resultH = 464.0d + 1.23d * (Ref_MassFlux / 1000.0d);
                            }
                            else
                            {
                                resultH = 169.0d + 1.27d * (Ref_MassFlux / 1000.0d);
                            }
                            break;

                        case "12":
                        //blue
                            if (CoilGeometry.RifledTubing == "Y")
                            {
                                resultH = 378.0d + 1.21d * (Ref_MassFlux / 1000.0d);
                            }
                            else
                            {
                                resultH = 119.0d + 1.26d * (Ref_MassFlux / 1000.0d);
                            }

                            break;

                        case "410A":
                        //dark blue
                            if (CoilGeometry.RifledTubing == "Y")
                            {//blue
                                resultH = 351.0d + 1.91d * (Ref_MassFlux / 1000.0d);
                            }
                            else
                            {
                                resultH = 157.0d + 1.41d * (Ref_MassFlux / 1000.0d);
                            }

                            break;

                        case "407C":
                            if (CoilGeometry.RifledTubing == "Y")
                            {//pink
                                resultH = 406.0d + 1.23d * (Ref_MassFlux / 1000.0d);
                            }
                            else
                            {
                                resultH = 148.0d + 1.27d * (Ref_MassFlux / 1000.0d);
                            }

                            break;

                        case "404A":
                            if (CoilGeometry.RifledTubing == "Y")
                            {//dark red
                                resultH = 433.0d + 1.23d * (Ref_MassFlux / 1000.0d);
                            }
                            else
                            {
                                resultH = 158.0d + 1.27d * (Ref_MassFlux / 1000.0d);
                            }

                            break;

                        case "134A":
                            if (CoilGeometry.RifledTubing == "Y")
                            {//dark green
                                resultH = 571.0d + 1.32d * (Ref_MassFlux / 1000.0d);
                            }
                            else
                            {
                                resultH = 249.0d + 1.46d * (Ref_MassFlux / 1000.0d);
                            }

                            break;

                        case "507A":
                            if (CoilGeometry.RifledTubing == "Y")
                            {//light green
                                // R-507A reuses the R-22 hot-coil correlation multiplied by 1.45.
                                resultH = 1.45d * (464.0d + 1.23d * (Ref_MassFlux / 1000.0d));
                            }
                            else
                            {
                                resultH = 1.45d * (169.0d + 1.27d * (Ref_MassFlux / 1000.0d));
                            }

                            break;

                        // R-454B has no correlation and throws explicitly.
                        case "454B":
                            throw new NotImplementedException("R-454B missing from CC_nHSubI");

                        default:
                            throw new NotImplementedException("Refrigerant missing from CC_nHSubI");
                    }
                }
                else
                {
                    // Evaporators: for example, plain R-410A at a mass flux of 200000 gives 227 +
                    // 3.91 × 200 ≈ 1009.
                    double evapAdjustment = 0;
                    switch (ChXName)
                    {
                        //liquid portion of hi, Equations adjusted 4/26/2011 to match COIL40
                        case "22"://: green
                            if (CoilGeometry.RifledTubing == "Y")
                            {//green
                                resultH = 395.0d + 4.12d * (Ref_MassFlux / 1000.0d);
                            }
                            else
                            {
                                resultH = 122.0d + 3.04d * (Ref_MassFlux / 1000.0d);
                            }
                            break;

                        // R-12 uses a power law in mass flux. On plain tubing the exponent rises
                        // 0.0003 per degree below 50°F; for example, 40°F gives 0.816.
                        case "12"://blue

                            if (CoilGeometry.RifledTubing == "Y")
                            {//blue
                                resultH = (0.057d * System.Math.Pow(Ref_MassFlux, 0.812d));
                            }
                            else
                            {
                                if (EvapTemp > 50.0d)
                                {
                                    evapAdjustment = 0.813d - (EvapTemp - 50.0d) * 0.0003d;
                                }
                                else if (EvapTemp <= 50.0d)
                                {
                                    evapAdjustment = 0.813d + (50.0d - EvapTemp) * 0.0003d;
                                }
                                else if (EvapTemp <= 40.0d)
                                {
                                    evapAdjustment = 0.816d + (40.0d - EvapTemp) * 0.0003d;
                                }
                                else if (EvapTemp <= 30.0d)
                                {
                                    evapAdjustment = 0.819d + (30.0d - EvapTemp) * 0.0003d;
                                }

                                resultH = (0.038619d * System.Math.Pow(Ref_MassFlux, evapAdjustment));
                            }
                            break;


                        case "410A"://dark blue

                            if (CoilGeometry.RifledTubing == "Y")
                            {//dark blue
                                resultH = 553.0d + 5.42d * (Ref_MassFlux / 1000.0d);
                            }
                            else
                            {
                                resultH = 227.0d + 3.91d * (Ref_MassFlux / 1000.0d);
                            }
                            break;

                        case "407C":

                            if (CoilGeometry.RifledTubing == "Y")
                            {//pink
                                resultH = 392.0d + 4.14d * (Ref_MassFlux / 1000.0d);
                            }
                            else
                            {
                                resultH = 121.0d + 3.06d * (Ref_MassFlux / 1000.0d);
                            }
                            break;

                        case "404A":

                            if (CoilGeometry.RifledTubing == "Y")
                            {//dark red
                                resultH = 447.0d + 4.04d * (Ref_MassFlux / 1000.0d);
                            }
                            else
                            {
                                resultH = 138.0d + 2.96d * (Ref_MassFlux / 1000.0d);
                            }
                            break;

                        case "134A":

                            if (CoilGeometry.RifledTubing == "Y")
                            {//dark green
                                resultH = 368.0d + 4.16d * (Ref_MassFlux / 1000.0d);
                            }
                            else
                            {
                                resultH = 99.0d + 3.09d * (Ref_MassFlux / 1000.0d);
                            }
                            break;

                        case "454B":
                            throw new NotImplementedException("R-454B missing from CC_nHSubI");

                        default:
                            throw new NotImplementedException("Refrigerant missing from CC_nHSubI");
                    }
                }
            }

            return resultH;
        }

        /// <summary>
        /// Passes CalcSatAirWetDryCpRatio at the given temperature, so the fin parameter uses that
        /// ratio over the wet air resistance.
        /// </summary>
        private void CC_SetRSubM_wet(double temperature, double airHeatCapacity)
        {

            CC_SetRSubM(false, CalcSatAirWetDryCpRatio(temperature, airHeatCapacity));
        }

        private void CC_SetRSubM_dry()
        {
            // The second argument is ignored on the dry path.
            CC_SetRSubM(true, 0.0d);
        }

        /// <summary>
        /// Builds the fin-and-tube resistance and stores it as dry or wet. It models each tube's
        /// share of fin as a circle and evaluates series expressions at two arguments. It blends
        /// the fin term with _nAsubS and _nAsubP over mnAsubO, converts the blend to a resistance
        /// and adds a tube-wall term. Several locals are reused for unrelated values partway
        /// through.
        /// </summary>
        private void CC_SetRSubM(bool isCoilDry, double nmcp_tmp)
        {
            double T1, T2, F, EX, SEX, TalC, r, s, TN, SumHTC, K0;

            // normal is the radius of a circle with area FinHeight × FinDepth / TubeQty, T2 is
            // half the tube OD plus two fin thicknesses, and T1 is their difference. For example,
            // 30 × 4.33 with 96 tubes gives about 0.656, 0.266 and 0.39.
            double normal = System.Math.Pow((CoilGeometry.FinHeight_in * FinDepth_in / (3.141592654 * TubeQty)), 0.5);
            T2 = (TubeOD_in + 2 * CoilGeometry.FinThickness_in) / 2;
            T1 = normal - T2;

            // F is 1 / dry air resistance for a dry coil, or the wet ratio over the wet air
            // resistance.
            F = 1.0d / R_AirConvectionDry;
            if (!isCoilDry)
            {
                F = nmcp_tmp / R_AirConvectionWet;
            }

            EX = T1 * System.Math.Pow((F / (6.0d * FinMaterialFactor * CoilGeometry.FinThickness_in)), 0.5) / (normal / T2 - 1.0d);
            // SEX is EX scaled by outer over inner radius. The series below run at SEX first, then
            // at EX.
            SEX = EX * (normal / T2);
            TalC = SEX;
            r = TalC / 3.75d;
            // Arguments up to 3.75 and above it use different series forms; the second series
            // switches form at 2.0.
            if (TalC <= 3.750d)
            {
                s = (0.5d + 0.87890594d * System.Math.Pow(r, 2.0d) + 0.51498869d * System.Math.Pow(r, 4.0d) + 0.15084934d * System.Math.Pow(r, 6.0d) + 0.02658733d * System.Math.Pow(r, 8.0d) + 0.00301532d * System.Math.Pow(r, 10.0d) + 0.00032411d * System.Math.Pow(r, 12.0d)) / System.Math.Pow(TalC, -1.0d);
            }
            else
            {
                s = (0.39894228d - 0.03988024d * System.Math.Pow(r, -1.0d) - 0.00362018d * System.Math.Pow(r, -2.0d) + 0.00163801d * System.Math.Pow(r, -3.0d) - 0.01031555d * System.Math.Pow(r, -4.0d) + 0.02282967d * System.Math.Pow(r, -5.0d) - 0.02895312d * System.Math.Pow(r, -6.0d) + 0.01787654d * System.Math.Pow(r, -7.0d) - 0.00420059d * System.Math.Pow(r, -8.0d)) / (System.Math.Pow(TalC, 0.5) * System.Math.Exp(-TalC));
            }
            if (TalC <= 2.0d)
            {
                TN = (TalC * System.Math.Log(TalC / 2.0d) * s + 1 + 0.15443144 * System.Math.Pow(TalC / 2.0d, 2.0d) + -0.67278579 * System.Math.Pow(TalC / 2.0d, 4.0d) + -0.18156897 * System.Math.Pow(TalC / 2.0d, 6.0d) + -0.01919402 * System.Math.Pow(TalC / 2.0d, 8.0d) + -0.00110404 * System.Math.Pow(TalC / 2.0d, 10.0d) + -0.00004686 * System.Math.Pow(TalC / 2.0d, 12.0d)) / TalC;
            }
            else
            {
                TN = (1.25331414 + 0.23498619 * (2.0d / TalC) + -0.0365562 * System.Math.Pow(2.0d / TalC, 2.0d) + 0.01504268 * System.Math.Pow(2.0d / TalC, 3.0d) + -0.00780353 * System.Math.Pow(2.0d / TalC, 4.0d) + 0.00325614 * System.Math.Pow(2.0d / TalC, 5.0d) + -0.00068245 * System.Math.Pow(2.0d / TalC, 6.0d)) / (System.Math.Pow(TalC, 0.5) * System.Math.Exp(TalC));
            }
            // SumHTC holds the ratio from the SEX evaluation before TalC, s and TN are reused for
            // EX.
            SumHTC = s / TN;
            TalC = EX;
            r = TalC / 3.75d;

            if (TalC <= 3.750d)
            {
                s = (0.5d + 0.87890594d * System.Math.Pow(r, 2.0d) + 0.51498869d * System.Math.Pow(r, 4.0d) + 0.15084934d * System.Math.Pow(r, 6.0d) + 0.02658733d * System.Math.Pow(r, 8.0d) + 0.00301532d * System.Math.Pow(r, 10.0d) + 0.00032411d * System.Math.Pow(r, 12.0d)) / System.Math.Pow(TalC, -1.0d);
                // At EX, normal and K0 are also filled from series, with normal no longer holding
                // the radius.
                normal = 1.0d + 3.5156229d * System.Math.Pow(r, 2.0d) + 3.0899424d * System.Math.Pow(r, 4.0d) + 1.2067492d * System.Math.Pow(r, 6.0d) + 0.2659732d * System.Math.Pow(r, 8.0d) + 0.0360768d * System.Math.Pow(r, 10.0d) + 0.0045813d * System.Math.Pow(r, 12.0d);
            }
            else
            {
                s = (0.39894228d - 0.03988024d * System.Math.Pow(r, -1.0d) - 0.00362018d * System.Math.Pow(r, -2.0d) + 0.00163801d * System.Math.Pow(r, -3.0d) - 0.01031555d * System.Math.Pow(r, -4.0d) + 0.02282967d * System.Math.Pow(r, -5.0d) - 0.02895312d * System.Math.Pow(r, -6.0d) + 0.01787654d * System.Math.Pow(r, -7.0d) - 0.00420059d * System.Math.Pow(r, -8.0d)) / (System.Math.Pow(TalC, 0.5) * System.Math.Exp(-TalC));
                normal = (0.39894228d + 0.01328592d * System.Math.Pow(r, -1.0d) + 0.00225319d * System.Math.Pow(r, -2.0d) - 0.00157565d * System.Math.Pow(r, -3.0d) + 0.00916281d * System.Math.Pow(r, -4.0d) - 0.02057706d * System.Math.Pow(r, -5.0d) + 0.02635537d * System.Math.Pow(r, -6.0d) - 0.01647633d * System.Math.Pow(r, -7.0d) + 0.00392377d * System.Math.Pow(r, -8.0d)) / (System.Math.Pow(TalC, 0.5) * System.Math.Exp(-TalC));
            }
            if (TalC <= 2.0d)
            {
                K0 = -1.0d * System.Math.Log(TalC / 2.0d) * normal - 0.57721566d + 0.4227842d * System.Math.Pow(TalC / 2.0d, 2.0d) + 0.230069756d * System.Math.Pow(TalC / 2.0d, 4.0d) + 0.0348859d * System.Math.Pow(TalC / 2.0d, 6.0d) + 0.00262698d * System.Math.Pow(TalC / 2.0d, 8.0d) + 0.0001075d * System.Math.Pow(TalC / 2.0d, 10.0d) + 0.0000074d * System.Math.Pow(TalC / 2.0d, 12.0d);
                TN = (TalC * System.Math.Log(TalC / 2.0d) * s + 1 + 0.15443144 * System.Math.Pow(TalC / 2.0d, 2.0d) + -0.67278579 * System.Math.Pow(TalC / 2.0d, 4.0d) + -0.18156897 * System.Math.Pow(TalC / 2.0d, 6.0d) + -0.01919402 * System.Math.Pow(TalC / 2.0d, 8.0d) + -0.00110404 * System.Math.Pow(TalC / 2.0d, 10.0d) + -0.00004686 * System.Math.Pow(TalC / 2.0d, 12.0d)) / TalC;
            }
            else
            {
                K0 = (1.25331414d - 0.07832358d * (2.0d / TalC) + 0.02189568d * System.Math.Pow(2.0d / TalC, 2.0d) + -0.01062446d * System.Math.Pow(2.0d / TalC, 3.0d) + 0.00587872d * System.Math.Pow(2.0d / TalC, 4.0d) + -0.0025154d * System.Math.Pow(2.0d / TalC, 5.0d) + 0.00053208d * System.Math.Pow(2.0d / TalC, 6.0d)) / (System.Math.Pow(TalC, 0.5) * System.Math.Exp(TalC));
                TN = (1.25331414d + 0.23498619d * (2.0d / TalC) + -0.0365562d * System.Math.Pow(2.0d / TalC, 2.0d) + 0.01504268d * System.Math.Pow(2.0d / TalC, 3.0d) + -0.00780353d * System.Math.Pow(2.0d / TalC, 4.0d) + 0.00325614d * System.Math.Pow(2.0d / TalC, 5.0d) + -0.00068245d * System.Math.Pow(2.0d / TalC, 6.0d)) / (System.Math.Pow(TalC, 0.5) * System.Math.Exp(TalC));
            }
            // TN becomes the area-weighted blend: the fin expression times _nAsubS, plus _nAsubP,
            // divided by mnAsubO.
            TN = (2.0d / (EX * (1 - System.Math.Pow(SEX / EX, 2.0d))) * ((s - SumHTC * TN) / (normal + SumHTC * K0)) * CoilGeometry._nAsubS + CoilGeometry._nAsubP) / CoilGeometry.mnAsubO;
            // The blend becomes a resistance (1 − TN) / TN / F. SEX is reused for the tube-wall
            // term, built from the area ratio, inside diameter and ln(OD/ID).
            TalC = (1 - TN) / TN * (1.0d / F);
            SEX = CoilGeometry.HXAreaRatio_OuterToInner * TubeID_in / 4704 * System.Math.Log(TubeOD_in / TubeID_in);
            SumHTC = TalC + SEX;
            // Writes the dry or wet resistance property according to the flag and leaves the other
            // unchanged.
            if (isCoilDry)
            {
                R_TubeFinDry = SumHTC;
                return;
            }
            if (!isCoilDry)
            {
                R_TubeFinWet = SumHTC;
            }
        }

        /// <summary>
        /// Maps EvapSuperHeat to a capacity multiplier and stores it in EvapSuperHeat2. Codes 0 to
        /// 12 give 1.00 down to 0.88 in steps of 0.01. Any other value is read as a percentage
        /// reduction; for example, 15 gives 0.85.
        /// </summary>
        private double CC_nEvapSuperHeat()
        {

            double resultB;
            double EvapSuperHeatTemp = EvapSuperHeat;
            switch (EvapSuperHeatTemp)
            {
                case 0://Zero
                    resultB = 1;
                    break;

                case 1://HundredPercent
                    resultB = 0.99;
                    break;

                case 2://NinetyFivePercent
                    resultB = 0.98;
                    break;

                case 3://NintyPercent
                    resultB = 0.97;
                    break;

                case 4://EightyFivePercent
                    resultB = 0.96;
                    break;

                case 5://EightyPercent
                    resultB = 0.95;
                    break;

                case 6://SeventyFivePercent
                    resultB = 0.94;
                    break;

                case 7://SeventyPercent
                    resultB = 0.93;
                    break;

                case 8://SixtyFivePercent
                    resultB = 0.92;
                    break;

                case 9://SixtyPercent
                    resultB = 0.91;
                    break;

                case 10://FiftyFivePercent
                    resultB = 0.9;
                    break;

                case 11://FiftyPercent
                    resultB = 0.89;
                    break;

                case 12://FortyFivePercent
                    resultB = 0.88;
                    break;

                default:
                    resultB = (100.0d - EvapSuperHeat) / 100.0d;
                    break;
            }

            EvapSuperHeat2 = resultB;
            return EvapSuperHeat2;
        }

        private double CalcSatAirWetDryCpRatio(double temperature, double air_HeatCapacity)
        {
            // The saturated-air enthalpy slope over the last 0.01°F, divided by dry-air Cp. It
            // converts the wet fin parameter from enthalpy to temperature terms.
            double normal = CalcPsych(Altitude, temperature, temperature)
                .Enthalpy_btuLBM;
            double xTest = CalcPsych(Altitude, (temperature - 0.01), (temperature - 0.01))
                .Enthalpy_btuLBM;
            return (normal - xTest) / (0.01d * air_HeatCapacity);
        }

        /// <summary>
        /// Bisects for the refrigerant temperature whose enthalpy matches the target. One bound
        /// starts at RefInletTemp and the other at condTemp, and it stops when they are within
        /// 0.001°F. A 40°F span needs 16 halvings.
        /// </summary>
        private double FindTemp(double condTemp, double enthalpyTarget)
        {
            FluidPoint fpLowered = new FluidPoint(ExEnum.Parse<FluidType>("R" + Refrigerant, true), FluidPointInputOption.PressureTemperature, RefInletTemp, CondensingTemp);

            double testTemperatureLow = RefInletTemp;
            fpLowered.UpdateConditions(FluidPointInputOption.PressureTemperatureQuality, CondensingTemp, 1.0d);
            double testTemperatureHigh = condTemp;
            double testTemperatureMid;
            while (true)
            {
                // The midpoint is taken before the convergence test, so the value returned is the
                // midpoint of the final bracket.
                testTemperatureMid = ((testTemperatureHigh + testTemperatureLow) / 2.0d);

                fpLowered.UpdateConditions(FluidPointInputOption.PressureTemperature, testTemperatureMid, condTemp);
                double testTestEnthMid = fpLowered.Enthalpy;

                // test for convergence
                if (System.Math.Abs(testTemperatureHigh - testTemperatureLow) < 0.001)
                {
                    break;
                }

                // When the midpoint enthalpy exceeds the target, the bound that began at
                // RefInletTemp moves to the midpoint. Otherwise the bound that began at condTemp
                // moves.
                if (testTestEnthMid - enthalpyTarget > 0)
                {
                    testTemperatureLow = testTemperatureMid;
                }
                else
                {
                    testTemperatureHigh = testTemperatureMid;
                }
            }

            return testTemperatureMid;
        }

        /// <summary>
        /// Converts a connection type code into a defined numerical size with size name
        /// </summary>
        /// <param name="x_tmp">Connection type code</param>
        /// <param name="c_tmp">Outside diameter</param>
        /// <param name="d_tmp">Inside Diameter</param>
        /// <param name="des_tmp">Size representation</param>
        private static void CC_GetConnectionHeader(string x_tmp, ref double c_tmp, ref double d_tmp, ref string des_tmp)
        {

            // An empty or null code sets the description to "input" and leaves both sizes as the
            // caller supplied them.
            if (string.IsNullOrEmpty(x_tmp))
            {
                des_tmp = "input";

                return;
            }

            // The code is trimmed before lookup. An unknown code leaves all three reference
            // arguments unchanged.
            switch (x_tmp.Trim())
            {

                case "1":
                    {
                        // .375 in OD
                        c_tmp = 0.375;
                        // In the caller, c_tmp becomes ConnectionSize_in and d_tmp becomes
                        // HeaderDiameter_in. For example, code "3" gives 0.625 and 0.875.
                        d_tmp = 0.5;
                        des_tmp = "3/8 OD";
                        break;
                    }

                case "2":
                    {
                        // .5 in OD
                        c_tmp = 0.5;
                        d_tmp = 0.625;
                        des_tmp = "1/2 OD";
                        break;
                    }

                case "3":
                    {
                        // .625 in OD
                        c_tmp = 0.625;
                        d_tmp = 0.875;
                        des_tmp = "5/8 OD";
                        break;
                    }

                case "4":
                    {
                        // .875 in OD
                        c_tmp = 0.875;
                        d_tmp = 1.125;
                        des_tmp = "7/8 OD";
                        break;
                    }

                case "5":
                    {
                        // 1.125 in OD
                        c_tmp = 1.125;
                        d_tmp = 1.375;
                        des_tmp = "1 1/8 OD";
                        break;
                    }

                case "6":
                    {
                        // 1.375 in OD
                        c_tmp = 1.375;
                        d_tmp = 1.625;
                        des_tmp = "1 3/8 OD";
                        break;
                    }

                case "7":
                    {
                        // 1.625 in OD
                        c_tmp = 1.625;
                        d_tmp = 2.125;
                        des_tmp = "1 5/8 OD";
                        break;
                    }

                case "8":
                    {
                        // 2.125 in OD
                        c_tmp = 2.125;
                        d_tmp = 2.625;
                        des_tmp = "2 1/8 OD";
                        break;
                    }

                case "9":
                    {
                        // 2.625 in OD
                        c_tmp = 2.625;
                        d_tmp = 3.125;
                        des_tmp = "2 5/8 OD";
                        break;
                    }

                case "A":
                    {
                        // 3.125 in OD
                        c_tmp = 3.125;
                        d_tmp = 3.625;
                        des_tmp = "3 1/8 OD";
                        break;
                    }

                case "B":
                    {
                        // .3125 in OD
                        c_tmp = 0.3125;
                        d_tmp = 0.375;
                        des_tmp = "5/16 OD";
                        break;
                    }

                case "C":
                    {
                        // .75 in OD
                        c_tmp = 0.75;
                        d_tmp = 1.125;
                        des_tmp = "3/4 OD";
                        break;
                    }

                case "D":
                    {
                        // 4.125 in OD 
                        c_tmp = 4.125;
                        d_tmp = 4.25;
                        des_tmp = "4 1/8 OD";
                        break;
                    }

                case "E":
                    {
                        // .1875 in OD
                        c_tmp = 0.1875;
                        d_tmp = 0.3125;
                        des_tmp = "3/16 OD";
                        break;
                    }

                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Takes the height of the fins and divides it by how tall equipment says it builds this code.
        /// </summary>
        /// <param name="sCoilPat_tmp">Coil Pattern Code</param>
        /// <param name="nFH_tmp">Fin Height input</param>
        /// <returns>Number of tubes high.</returns>
        private static int CC_iFHtoTH(string sCoilPat_tmp, double nFH_tmp)
        {
            // Pattern 5 divides fin height by 1.5, P by 1.25, 7 by 0.827 and others by 1, and
            // casts truncate toward zero. For example, 31 in of pattern 5 gives 20 tubes.
            int individualTubeHeight = 1; //this cannot be a floating point number.
            int resultT;
            switch (sCoilPat_tmp)
            {
                case "5":
                    resultT = ((int)(nFH_tmp / (1.5 * individualTubeHeight)));
                    break;

                case "P":
                    resultT = ((int)(nFH_tmp / (1.25 * individualTubeHeight)));
                    break;

                case "7":
                    resultT = ((int)(nFH_tmp / (.827 * individualTubeHeight)));
                    break;

                default:
                    resultT = ((int)(nFH_tmp / individualTubeHeight));
                    break;

            }

            return resultT;
        }

        /// <summary>
        /// Picks the PsychrometricPoint constructor from the first complete input pair, checked in
        /// order: dry bulb with wet bulb, dry bulb with humidity ratio, then relative humidity with
        /// enthalpy. Altitude is truncated to an int. Any other combination throws
        /// NotImplementedException.
        /// </summary>
        private static PsychrometricPoint CalcPsych(double altitude,
            double tempDryBulb = Double.NaN,
            double tempWetBulb = Double.NaN,
            double humidityRatio = Double.NaN,
            double relativeHumidity = Double.NaN,
            double enthalpy = Double.NaN,
            double density = Double.NaN,
            double dewPoint = Double.NaN,
            bool isSIUnits = false)
        {
            PsychrometricPoint result;
            if (!Double.IsNaN(tempDryBulb) && !Double.IsNaN(tempWetBulb))
            {
                result = new PsychrometricPoint(PsychrometricInputs.DryBulbWetBulb,
                    tempDryBulb,
                    tempWetBulb,
                    (int)altitude);
            }
            else if (!Double.IsNaN(tempDryBulb) && !Double.IsNaN(humidityRatio))
            {
                result = new PsychrometricPoint(PsychrometricInputs.DryBulbHumidityRatio,
                    tempDryBulb,
                    humidityRatio,
                    (int)altitude);
            }
            else if (!Double.IsNaN(relativeHumidity) && !Double.IsNaN(enthalpy))
            {
                result = new PsychrometricPoint(PsychrometricInputs.EnthalpyRelativeHumidity,
                    enthalpy,
                    relativeHumidity,
                    (int)altitude);
            }
            else
            {
                throw new NotImplementedException("Received invalid combination of inputs for calculating psychrometric properties.");
            }

            return result;
        }

        /// <summary>
        /// Copies a HeatExchangerFinTubeCoil into a new CoilGeometry and registers circuits. A null
        /// fin thickness, wall thickness, connection or header becomes NaN, and a null circuit tube
        /// count becomes 0. Face area, fins per inch, rows and volumes are also copied to the
        /// public outputs.
        /// </summary>
        private void Load(HeatExchangerFinTubeCoil input)
        {
            Model = input.Model;

            CoilGeometry = new FinAndTubeHeatExchangerGeometry
            {
                CoilApplication = input.HeatExchangerApplicationType,
                FinHeight_in = input.FinHeight,
                FinLength_in = input.FinLength,
                FinsPerInch = System.Convert.ToInt32(input.FinsPerInch),
                FinTreatment = input.FinTreatment,
                FinThickness_in = input.FinThickness ?? Double.NaN,
                FinMaterial = input.FinMaterial,
                CoilPatternCode = input.CoilPatternCode,
                RifledTubing = input.Rifled,
                TubeWallThickness_in = input.TubeWallThickness ?? Double.NaN,
                CircuitQuantity = System.Convert.ToInt32(input.Circuit),
                RowsDeep = System.Convert.ToInt32(input.RowsDeep),
                TubesHighCircuit1 = System.Convert.ToInt32(input.Circuit1 ?? 0),
                TubesHighCircuit2 = System.Convert.ToInt32(input.Circuit2 ?? 0),
                ConnectionSize_in = input.Connection ?? Double.NaN,
                HeaderDiameter_in = input.Header ?? Double.NaN
            };

            // A circuit is added only for a positive tube count. If neither count is positive the
            // list stays empty, and CalculatePerformance, which reads element 0, cannot run.
            if (CoilGeometry.TubesHighCircuit1 > 0)
            {
                RefrigerationCircuits.Add(new RefrigerationCircuit(HeatExchangerCircuitId.Circuit1, RefrigerationSystemId.One, null));
            }

            if (CoilGeometry.TubesHighCircuit2 > 0)
            {
                RefrigerationCircuits.Add(new RefrigerationCircuit(HeatExchangerCircuitId.Circuit2, RefrigerationSystemId.One, null));
            }

            // Face area here uses the same formula CC_bAssignCoilProp applies again during
            // calculation.
            this.FaceAreaCoil_ft2 = CoilGeometry.FinHeight_in * CoilGeometry.FinLength_in / 144.0d;
            this.FinsPerInchCoil = CoilGeometry.FinsPerInch;
            this.RowsCoil = CoilGeometry.RowsDeep;
            this.VolumeCoil_in3 = input.VolumeInternal_in3;
            this.VolumesPerCircuit_in3 = input.VolumesPerCircuit_in3;
        }
        #endregion
    }
}
