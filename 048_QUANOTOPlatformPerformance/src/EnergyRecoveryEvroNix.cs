/*
 * Models an air-to-air plate energy recovery device by wrapping the LorlaFen AHRI plate calculator
 * (AHRICalc.PlateCalc) and turning its per-plate summer or winter results into capacities,
 * effectiveness, pressure drops and leaving air streams for the whole bank of Quantity plates. A
 * caller sets the entering air streams and can first call CalculateRequiredOutsideAir, which
 * stores the station 2 target and returns the outside airflow needed. CalculatePerformance then
 * picks an active or inactive path from the operating mode and the active-mode flags. Both paths
 * build per-plate inputs in CreateInputs and read results through GetSeasonalOutputs. The active
 * path also runs an iterative loop that corrects the calculator's input airflows until its
 * reported flows match the targets.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Math;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using LorlaFen;
using LorlaFen.AHRI;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Keeps all results in its own properties, so each call to CalculatePerformance or
    /// CalculateRequiredOutsideAir overwrites what an earlier call left behind.
    /// </summary>
    internal class EnergyRecoveryEvroNix : IHeatExchangerAirToAir
    {
        /// <summary>
        /// Optional context attached to every exception thrown here; it may be null when the
        /// constructor is given no feature string.
        /// </summary>
        private FeatureString FeatureString { get; set; }

        #region Inputs
        public string Model { get; set; }

        /// <summary>
        /// Set once by the static constructor from the LorlaFen.dll product version, separately
        /// from the constant SoftwareVersion property.
        /// </summary>
        private static readonly string StaticSoftwareVersion;
        /// <summary>
        /// Directory of the executing assembly with a trailing backslash; CreateInputs passes it to
        /// the calculator as ConfigFileLocation.
        /// </summary>
        private static readonly string AssemblyDirectoryPath;
        #endregion

        #region Outputs
        #region Capacities

        public double CapacityTotal_btuHOUR { get; private set; }

        public double CapacitySensible_btuHOUR { get; private set; }

        public double CapacityLatent_btuHOUR { get; private set; }

        /// <summary>
        /// The three defrost capacities stay zero unless the winter defrost check in
        /// CalculatePerformanceComponentOn finds the leaving exhaust dry bulb at or below 15.
        /// </summary>
        public double CapacityTotalDefrost_btuHOUR { get; private set; }

        public double CapacitySensibleDefrost_btuHOUR { get; private set; }

        public double CapacityLatentDefrost_btuHOUR { get; private set; }

        #endregion Capacities

        #region Effectiveness
        public double EffectivenessTotal { get; set; }

        public double EffectivenessSensible { get; set; }

        public double EffectivenessLatent { get; set; }
        #endregion Effectiveness

        #region Transfer Ratios and Factors
        /// <summary>
        /// (%) EATR
        /// </summary>
        public double EATR { get; set; }

        /// <summary>
        /// OACF
        /// </summary>
        public double OACF { get; set; }

        public bool HasPurge { get; set; }

        public double PurgeAngle_deg { get; set; }
        #endregion Transfer Ratios and Factors

        #region Air Streams
        public double AirflowRated_scfm { get; set; }

        /// <summary>
        /// Net downstream of energy recovery wheel.
        /// </summary>
        public double AirflowNetSupply_scfm { get; set; }

        public AirStreamPoint AirStream1Entering { get; set; }

        public AirStreamPoint AirStream1Leaving { get; set; }

        /// <summary>
        /// Set only by the performance methods: a copy of AirStream1Leaving, or its defrost-blended
        /// conditions when the winter defrost check triggers.
        /// </summary>
        public AirStreamPoint AirStream1LeavingDefrost { get; private set; }

        public AirStreamPoint AirStream2Entering { get; set; }

        public AirStreamPoint AirStream2Leaving { get; set; }

        public AirStreamPoint AirStream2LeavingDefrost { get; private set; }

        public double PressureDropAirSide1_inwg { get; set; }

        public double PressureDropAirSide2_inwg { get; set; }

        /// <summary>
        /// These four limits start as the data sheet totals divided by Quantity, so they are per
        /// plate; CalculateRequiredOutsideAir later overwrites both minimums with the rounded, 10
        /// percent raised value.
        /// </summary>
        public double AirflowMaxSingleWheelSide1_scfm { get; set; }

        public double AirflowMinSingleWheelSide1_scfm { get; set; }

        public double AirflowMaxSingleWheelSide2_scfm { get; set; }

        public double AirflowMinSingleWheelSide2_scfm { get; set; }

        /// <summary>
        /// Per-plate default limits that only the constructor sets; CreateInputs, the correction
        /// loop and the bypass math all read these rather than the public limits.
        /// </summary>
        private double AirflowMinSingleWheelDefaultValue_scfm { get; set; }

        private double AirflowMaxSingleWheelDefaultValue_scfm { get; set; }
        #endregion Air Streams

        #region Etc
        public EnergyRecoveryType Type { get; set; }

        public int Quantity { get; set; }

        public UnitOperationMode ActiveModesOfOperation { get; set; }

        /// <summary>
        /// Stored by CalculatePerformance and CalculateRequiredOutsideAir, and later read by
        /// GetSeasonalOutputs and by error messages.
        /// </summary>
        public UnitOperationMode OperatingMode { get; private set; }

        /// <summary>
        /// Enum.HasFlag is true when every bit of OperatingMode is also set in
        /// ActiveModesOfOperation, so a mode with no bits set counts as active.
        /// </summary>
        public bool IsComponentActive => ActiveModesOfOperation.HasFlag(OperatingMode);
        #endregion Etc

        /// <summary>
        /// Target standard airflow for station 2, the outside air side. CreateInputs fills it from
        /// AirStream1Entering when it is null, and once set it stays for later calls.
        /// </summary>
        public double? AirflowStation2Target_scfm { get; set; }

        #endregion Outputs
        public string SoftwareVersion => "1.1.0.0";
        /// <summary>
        /// Resolves the assembly directory and a version string one time per process, before the
        /// first instance is created.
        /// </summary>
        static EnergyRecoveryEvroNix()
        {
            // Read Assembly Version
            var uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
            // CodeBase is a URI, so its path is unescaped before the directory is taken; for
            // example, %20 becomes a space.
            AssemblyDirectoryPath = Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path)) + "\\";

            // The version suffix after '+' is cut off, so "2.3.1+abc" becomes "2.3.1"; a version
            // with no '+' is kept whole.
            string version = FileVersionInfo.GetVersionInfo("LorlaFen.dll").ProductVersion;
            if (version.Contains('+'))
            {
                version = version.Substring(0, version.IndexOf('+'));
            }
            StaticSoftwareVersion = version;
            // The stored version always ends in "-TEST", whatever the file reports.
            StaticSoftwareVersion = StaticSoftwareVersion + "-TEST";
        }

        /// <summary>
        /// Copies sizing data from the heat wheel record. Missing purge angle, rated, minimum or
        /// maximum airflow fall back to 0, and the airflow limits are divided by Quantity. For
        /// example, a maximum of 8000 with Quantity 2 gives 4000 per plate for both sides and for
        /// the defaults.
        /// </summary>
        public EnergyRecoveryEvroNix(HeatExchangerHeatWheel data, EnergyRecoveryType type, FeatureString fs = null)
        {
            // Rejects the NA type before any field is set.
            if (type == EnergyRecoveryType.NA)
            {
                throw new System.NotImplementedException();
            }

            FeatureString = fs;

            Quantity = data.Quantity;
            Model = data.Name;
            Type = type;
            HasPurge = data.HasPurge;
            PurgeAngle_deg = data.PurgeAngle_deg ?? 0;
            AirflowRated_scfm = data.RatedAirflow_cfm ?? 0;
            AirflowMinSingleWheelSide1_scfm = (data.MinAirflow_cfm ?? 0) / Quantity;
            AirflowMaxSingleWheelSide1_scfm = (data.MaxAirflow_cfm ?? 0) / Quantity;
            AirflowMinSingleWheelSide2_scfm = (data.MinAirflow_cfm ?? 0) / Quantity;
            AirflowMaxSingleWheelSide2_scfm = (data.MaxAirflow_cfm ?? 0) / Quantity;
            AirflowMinSingleWheelDefaultValue_scfm = (data.MinAirflow_cfm ?? 0) / Quantity;
            AirflowMaxSingleWheelDefaultValue_scfm = (data.MaxAirflow_cfm ?? 0) / Quantity;
        }

        /// <summary>
        /// Entry point for a performance run: it records the mode and then fully recalculates every
        /// output property on either the on path or the off path.
        /// </summary>
        public void CalculatePerformance(UnitOperationMode operatingMode)
        {
            OperatingMode = operatingMode;

            // Perform performance calculations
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
        /// Runs the calculator at the entering conditions, fits its airflows to the targets, and
        /// fills capacities, effectiveness, EATR, OACF, pressure drops and leaving streams. In
        /// winter it also fills the defrost results.
        /// </summary>
        private void CalculatePerformanceComponentOn()
        {
            /*
             Dry bulb and weight methods does not work. Inputs are passed in via Station 2 Enforted
             */
            bool summerMode = AirStream1Entering.DryBulb > AirStream2Entering.DryBulb;

            // Used here only to get the clamped per-plate flows as targets; the workaround builds
            // its own inputs again. The call also sets AirflowStation2Target_scfm when it is still
            // null.
            AHRIInputs inputs = CreateInputs();
            // Zero bypass and the entering per-plate flows, scaled back to totals, as targets: the
            // loop only undoes the vendor's own adjustment of the airflow inputs.
            AHRIDesignPointOutputs outputs = CalculatePerformance_GrossAirflowInputWorkaround(0, 0, inputs.SupplyAirFlow * Quantity, inputs.ReturnAirFlow * Quantity);
            // GetSeasonalOutputs throws for any mode other than the two cooling and three heating
            // modes, so no results are stored for those modes.
            AHRIOutputs seasonalOutputs = GetSeasonalOutputs(outputs, OperatingMode);

            // Store results
            GetLeavingAirTemperatures(outputs, out double leavingExhaustAirDryBulb, out double leavingExhaustAirHumidityRatio, out double leavingOutsideAirDryBulb, out double leavingOutsideAirHumidityRatio);
            // Pressure losses are per plate and are not multiplied by Quantity, because the plates
            // sit in parallel and each sees the same drop.
            PressureDropAirSide1_inwg = seasonalOutputs.SupplySidePressureLoss;
            PressureDropAirSide2_inwg = seasonalOutputs.ExhaustSidePressureLoss;
            EATR = seasonalOutputs.EATR;
            OACF = seasonalOutputs.OACF;

            // Leaving conditions come from the calculator, but mass flow is carried over from the
            // entering stream, and both leaving points use stream 1's altitude.
            AirStream2Leaving = new AirStreamPoint(AirStreamPointFlowInputOption.MachDryBulb, AirStream2Entering.MassFlowRate, PsychrometricInputOption.DryBulb_HumidityRatio, leavingExhaustAirDryBulb, leavingExhaustAirHumidityRatio, AirStream1Entering.Altitude)
            {
                RelativePressure = AirStream2Entering.RelativePressure - PressureDropAirSide2_inwg
            };

            AirStream1Leaving = new AirStreamPoint(AirStreamPointFlowInputOption.MachDryBulb, AirStream1Entering.MassFlowRate, PsychrometricInputOption.DryBulb_HumidityRatio, leavingOutsideAirDryBulb, leavingOutsideAirHumidityRatio, AirStream1Entering.Altitude)
            {
                RelativePressure = AirStream1Entering.RelativePressure - PressureDropAirSide1_inwg
            };
            // Resets the leaving flow to the calculator's per-plate supply flow times Quantity, so
            // it reflects the fitted airflow and not the entering one.
            AirStream1Leaving.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, seasonalOutputs.SupplyAirFlow * Quantity);
            // Removes the exhaust air carried over, given by EATR as a percentage. For example,
            // 10000 scfm with EATR 5 gives 9500 scfm net.
            AirflowNetSupply_scfm = AirStream1Leaving.StandardVolumetricFlowRate * (1 - EATR / 100);

            AirStream2Leaving.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, seasonalOutputs.ExhaustAirFlow * Quantity);

            // Magnitudes are taken first; the sign of latent is set below from the humidity
            // difference, and sensible stays positive.
            CapacityLatent_btuHOUR = Math.Abs(seasonalOutputs.EnergyResult.RecoveredLatent) * Quantity;
            CapacitySensible_btuHOUR = Math.Abs(seasonalOutputs.EnergyResult.RecoveredSensible) * Quantity;
            // Latent is negative when moisture moves against the heat: in summer when outside air
            // is drier than return air, in winter when outside air is more humid.
            if (summerMode)
            {
                if (AirStream1Entering.HumidityRatio < AirStream2Entering.HumidityRatio)
                {
                    CapacityLatent_btuHOUR *= -1;
                }
            }
            else
            {
                if (AirStream1Entering.HumidityRatio > AirStream2Entering.HumidityRatio)
                {
                    CapacityLatent_btuHOUR *= -1;
                }
            }
            // For example, sensible 20000 and latent -3000 give a total of 17000.
            CapacityTotal_btuHOUR = CapacitySensible_btuHOUR + CapacityLatent_btuHOUR;
            EffectivenessTotal = seasonalOutputs.Effectiveness.Total;
            EffectivenessSensible = seasonalOutputs.Effectiveness.Sensible;
            EffectivenessLatent = seasonalOutputs.Effectiveness.Latent;

            // Defrost
            CapacityTotalDefrost_btuHOUR = 0;
            CapacitySensibleDefrost_btuHOUR = 0;
            CapacityLatentDefrost_btuHOUR = 0;

            // Without defrost the defrost streams are plain copies of the normal leaving streams,
            // so callers can always read them.
            AirStream1LeavingDefrost = AirStream1Leaving.CopyOf();
            AirStream2LeavingDefrost = AirStream2Leaving.CopyOf();

            // Defrost is checked only when outside air is not warmer than return air.
            if (!summerMode)
            {
                // Check defrost
                if (AirStream2Leaving.DryBulb <= 15)
                {
                    // Defrost keeps 14/15 of the normal result: a sensible capacity of 15000
                    // becomes 14000.
                    double pDefrostMultiplier = (1 / 15.0);
                    CapacityTotalDefrost_btuHOUR = this.CapacityTotal_btuHOUR * (1 - pDefrostMultiplier);
                    CapacitySensibleDefrost_btuHOUR = this.CapacitySensible_btuHOUR * (1 - pDefrostMultiplier);
                    CapacityLatentDefrost_btuHOUR = this.CapacityLatent_btuHOUR * (1 - pDefrostMultiplier);

                    // Leaving conditions are blended 14/15 leaving and 1/15 entering. For example,
                    // leaving at 40 and entering at 10 gives 40*14/15 + 10/15 = 38.
                    double defrostLeavingOutsideAirDryBulb = AirStream1Leaving.DryBulb * (1 - pDefrostMultiplier) + AirStream1Entering.DryBulb * pDefrostMultiplier;
                    double defrostLeavingOutsideAirHumidityRatio = AirStream1Leaving.HumidityRatio * (1 - pDefrostMultiplier) + AirStream1Entering.HumidityRatio * pDefrostMultiplier;

                    AirStream1LeavingDefrost.UpdateConditions(PsychrometricInputOption.DryBulb_HumidityRatio, defrostLeavingOutsideAirDryBulb, defrostLeavingOutsideAirHumidityRatio, AirStream1Leaving.Altitude);

                    double defrostLeavingExhaustAirDryBulb = AirStream2Leaving.DryBulb * (1 - pDefrostMultiplier) + AirStream2Entering.DryBulb * pDefrostMultiplier;
                    double defrostLeavingExhaustAirHumidityRatio = AirStream2Leaving.HumidityRatio * (1 - pDefrostMultiplier) + AirStream2Entering.HumidityRatio * pDefrostMultiplier;

                    AirStream2LeavingDefrost.UpdateConditions(PsychrometricInputOption.DryBulb_HumidityRatio, defrostLeavingExhaustAirDryBulb, defrostLeavingExhaustAirHumidityRatio, AirStream2Leaving.Altitude);
                }
            }
        }

        /// <summary>
        /// Reads the four leaving values from the summer or winter result set for the current mode,
        /// then checks the outputs again with the relative humidity case turned on.
        /// </summary>
        private void GetLeavingAirTemperatures(AHRIDesignPointOutputs outputs, out double leavingExhaustAirDryBulb, out double leavingExhaustAirHumidityRatio, out double leavingOutsideAirDryBulb, out double leavingOutsideAirHumidityRatio)
        {
            AHRIOutputs seasonalOutputs = GetSeasonalOutputs(outputs, OperatingMode);

            leavingExhaustAirDryBulb = seasonalOutputs.LeavingValues.ExhaustAirDryBulb;
            leavingExhaustAirHumidityRatio = seasonalOutputs.LeavingValues.ExhaustAirHumidityRatio;
            leavingOutsideAirDryBulb = seasonalOutputs.LeavingValues.SupplyAirDryBulb;
            leavingOutsideAirHumidityRatio = seasonalOutputs.LeavingValues.SupplyAirHumidityRatio;

            // Runs after the out values are assigned, so an error here throws and the caller gets
            // no values.
            CheckAirXErrors(outputs, true);
        }

        /// <summary>
        /// Function responsible for creating inputs
        /// Uses a workaround for station 2 airflow too high or low
        /// </summary>
        private AHRIInputs CreateInputs(bool limitAirflowToMinMax = true, bool isNetFlowInput = true)
        {
            /*
             Dry bulb and weight methods does not work. 
             Inputs are passed in via Entering and Enforced Station 2 airflow
             */
            if (AirflowStation2Target_scfm == null)
            {
                // Defaults the station 2 target to the entering outside airflow, so plain
                // CalculatePerformance runs size the plate for the flow it is given.
                AirflowStation2Target_scfm = AirStream1Entering.StandardVolumetricFlowRate;
            }

            // Summer and winter entering values are identical, so the operating mode only decides
            // which output set GetSeasonalOutputs reads later. Flows are divided by Quantity to
            // give per-plate values.
            AHRIInputs inputs = new AHRIInputs()
            {
                ConfigFileLocation = AssemblyDirectoryPath,
                SupplySideStaticPressure = new SupplySideStaticPressure()
                {
                    PressValue = AirStream1Entering.RelativePressure,
                    Location = SupplySPLocation.DownStream
                },
                ExhaustSideStaticPressure = new ExhaustSideStaticPressure()
                {
                    PressValue = AirStream2Entering.RelativePressure,
                    Location = ExhaustSPLocation.UpStream
                },
                SummerEnteringValues = new EnteringValues()
                {
                    ReturnAirDryBulb = AirStream2Entering.DryBulb_F,
                    ReturnAirWetBulb = AirStream2Entering.WetBulb_F,
                    OutsideAirDryBulb = AirStream1Entering.DryBulb_F,
                    OutsideAirWetBulb = AirStream1Entering.WetBulb_F
                },
                WinterEnteringValues = new EnteringValues()
                {
                    ReturnAirDryBulb = AirStream2Entering.DryBulb_F,
                    ReturnAirWetBulb = AirStream2Entering.WetBulb_F,
                    OutsideAirDryBulb = AirStream1Entering.DryBulb_F,
                    OutsideAirWetBulb = AirStream1Entering.WetBulb_F
                },
                IsNetFlowInput = isNetFlowInput,
                SupplyAirFlow = ((double)AirflowStation2Target_scfm) / Quantity,
                ReturnAirFlow = AirStream2Entering.StandardVolumetricFlowRate / Quantity,
                Elevation = AirStream1Entering.Altitude_ft,
                ModelSize = Model,
                FanEff = 0.4,
                FrostControl = FrostControl.None
            };

            // Clamps both per-plate flows to the default limits, so the calculator is never asked
            // for a flow outside the plate range. Any excess is handled by the bypass and
            // correction logic.
            if (limitAirflowToMinMax)
            {
                inputs.SupplyAirFlow = MathFunctions.MinMaxLimits(inputs.SupplyAirFlow, AirflowMinSingleWheelDefaultValue_scfm, AirflowMaxSingleWheelDefaultValue_scfm);
                inputs.ReturnAirFlow = MathFunctions.MinMaxLimits(inputs.ReturnAirFlow, AirflowMinSingleWheelDefaultValue_scfm, AirflowMaxSingleWheelDefaultValue_scfm);
            }

            return inputs;
        }

        /// <summary>
        /// Maps the two dry cooling modes to summer outputs and the three dry heating modes to
        /// winter outputs. Any other mode throws, carrying the mode and feature string.
        /// </summary>
        private AHRIOutputs GetSeasonalOutputs(AHRIDesignPointOutputs values, UnitOperationMode mode)
        {
            switch (mode)
            {
                case UnitOperationMode.DryCoolingUnoccupied:
                case UnitOperationMode.DryCoolingOccupied:
                    return values.SummerOutputs;
                case UnitOperationMode.DryHeatingUnOccupied:
                case UnitOperationMode.DryHeatingOccupied:
                case UnitOperationMode.DryHeatingMorningWarmUp:
                    return values.WinterOutputs;
                default:
                    throw new PlatformException("Operating mode not defined for flat plate calculation.")
                    {
                        FeatureString = FeatureString,
                        OperatingMode = mode
                    };
            }
        }

        /// <summary>
        /// Updates PressureDropAirSide1_inwg and PressureDropAirSide2_inwg
        /// </summary>
        private void CalculatePerformanceComponentOff()
        {
            // With the plate inactive, the calculator still runs once, only to get pressure losses
            // for the air passing through it.
            AHRIInputs inputs = CreateInputs();

            AHRIDesignPointOutputs outputs = new AHRIDesignPointOutputs();
            AHRICalc ahriCalc = new AHRICalc();
            // The calculator fills outputs through the ref argument; errors are then checked
            // without the relative humidity case.
            ahriCalc.PlateCalc(inputs, ref outputs);
            CheckAirXErrors(outputs);

            AHRIOutputs seasonalOutputs = GetSeasonalOutputs(outputs, OperatingMode);
            PressureDropAirSide1_inwg = seasonalOutputs.SupplySidePressureLoss;
            PressureDropAirSide2_inwg = seasonalOutputs.ExhaustSidePressureLoss;
            // EATR, OACF, capacities and effectiveness are zeroed, and the leaving streams equal
            // the entering ones apart from the pressure drop.
            EATR = 0;
            OACF = 0;

            AirStream2Leaving = AirStream2Entering.CopyOf();
            AirStream2Leaving.RelativePressure = AirStream2Entering.RelativePressure - PressureDropAirSide2_inwg;
            AirStream1Leaving = AirStream1Entering.CopyOf();
            AirStream1Leaving.RelativePressure = AirStream1Entering.RelativePressure - PressureDropAirSide1_inwg;

            CapacityTotal_btuHOUR = 0;
            CapacitySensible_btuHOUR = 0;
            CapacityLatent_btuHOUR = 0;
            EffectivenessTotal = 0;
            EffectivenessSensible = 0;
            EffectivenessLatent = 0;
            CapacityTotalDefrost_btuHOUR = 0;
            CapacitySensibleDefrost_btuHOUR = 0;
            CapacityLatentDefrost_btuHOUR = 0;
            AirStream1LeavingDefrost = AirStream1Leaving.CopyOf();
            AirStream2LeavingDefrost = AirStream2Leaving.CopyOf();
        }

        /// <summary>
        /// No checks run before performance; an empty list is always returned.
        /// </summary>
        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return new List<ValidationResult>();
        }

        /// <summary>
        /// Delegates to the shared energy recovery validation, passing this instance with its
        /// computed results; fs and dao are not used.
        /// </summary>
        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return ValidationService.PostComponentPerformanceValidateEnergyRecovery(this);
        }

        /// <summary>
        /// Throws on calculator errors, except that code 19 is ignored. A list holding only 19
        /// passes; a list like [19, 4] throws on 4. The messages list is read at the same index as
        /// the code list, so the two are expected to line up.
        /// </summary>
        private void CheckAirXErrors(AHRIDesignPointOutputs outputs, bool checkRH = false)
        {
            // Takes the name of the method one stack frame up, which is the caller of this method,
            // for use in the error text.
            string nameOfCallingClass = new StackTrace().GetFrame(1).GetMethod().Name;

            List<string> messages = outputs.ErrorMessages;
            List<int> errorCodes = outputs.ErrorCodes;

            string operatingModeLowercase = OperatingMode.ToString().ToLower();

            if (errorCodes != null)
            {

                // The loop runs unless code 19 is the only entry; when it runs, every entry that
                // is not 19 throws at the first one found.
                if (!errorCodes.Any(flag => flag == 19) || errorCodes.Count > 1)
                {
                    for (int i = 0; i < errorCodes.Count; i++)
                    {
                        int errCode = errorCodes[i];
                        string errMessage = messages[i];

                        // With checkRH on, code 6 throws a hint to raise outside air temperature
                        // or lower outside airflow instead of the raw message.
                        if (checkRH && errCode == 6)
                        {
                            throw new InvalidInputsCalculationException(FeatureString, "The EvroNix DLL was unable to calculate performance for the input conditions in " + operatingModeLowercase + " mode. Please try raising the outside air temperature or decreasing the outside air airflow.");
                        }
                        if (errCode != 19)
                        {
                            throw new InvalidInputsCalculationException(FeatureString, "The EvroNix DLL raised an error while in '" + GetType().Assembly.GetName().Name + "' by '" + nameOfCallingClass + "': \n" + errMessage);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Minimums get a 10 percent margin and are rounded: a default minimum of 500 gives 550.
        /// Maximums are only rounded. Both stations use the same defaults.
        /// </summary>
        private void GetMinMaxAirflows(out double airflowStation1Minimum, out double airflowStation1Maximum, out double airflowStation3Minimum, out double airflowStation3Maximum)
        {
            const double percentErrorAllowed = 0.1;
            airflowStation1Minimum = Math.Round(AirflowMinSingleWheelDefaultValue_scfm * (1 + percentErrorAllowed));
            airflowStation3Minimum = Math.Round(AirflowMinSingleWheelDefaultValue_scfm * (1 + percentErrorAllowed));
            airflowStation1Maximum = Math.Round(AirflowMaxSingleWheelDefaultValue_scfm);
            airflowStation3Maximum = Math.Round(AirflowMaxSingleWheelDefaultValue_scfm);
        }

        /// <summary>
        /// Finds the outside airflow that gives the requested station 2 airflow. It stores the mode
        /// and target, sizes bypass airflow beyond the plate maximum, enforces minimums, runs the
        /// fitting loop and returns whole-bank outside air.
        /// </summary>
        public double CalculateRequiredOutsideAir(UnitOperationMode mode, double airflowStation2Target_scfm)
        {
            OperatingMode = mode;
            AirflowStation2Target_scfm = airflowStation2Target_scfm;
            /*
             Workaround will take return air and calculate an offset so airflow is met. It will set Supply and Return Airflow to defaults.
             */
            double airflowStation3Target_scfm = AirStream2Entering.StandardVolumetricFlowRate;
            // Bypass covers flow above what all plates can take. For example, a target of 12000
            // with Quantity 2 and a maximum of 5000 gives a bypass of 12000 - 10000 = 2000.
            double airflowOutsideAirBypass_scfm = 0;
            double airflowExhaustAirBypass_scfm = 0;

            GetMinMaxAirflows(out double airflowStation1Minimum, out double airflowStation1Maximum, out double airflowStation3Minimum, out double airflowStation3Maximum);
            // These overwrite the public per-plate minimums and remain after this call returns.
            AirflowMinSingleWheelSide1_scfm = airflowStation1Minimum;
            AirflowMinSingleWheelSide2_scfm = airflowStation3Minimum;

            if ((airflowStation2Target_scfm / Quantity) > AirflowMaxSingleWheelDefaultValue_scfm)
            {
                airflowOutsideAirBypass_scfm = airflowStation2Target_scfm - (AirflowMaxSingleWheelDefaultValue_scfm * Quantity);
            }

            if ((airflowStation3Target_scfm / Quantity) > AirflowMaxSingleWheelDefaultValue_scfm)
            {
                airflowExhaustAirBypass_scfm = airflowStation3Target_scfm - (AirflowMaxSingleWheelDefaultValue_scfm * Quantity);
            }

            // throw current user range before creating inputs otherwise generic error
            if (Math.Round(airflowStation2Target_scfm / (double)Quantity) < Math.Round(AirflowMinSingleWheelSide1_scfm))
            {
                throw new ExceedsOperatingLimitsException(FeatureString, string.Format("The current outside airflow of {0} CFM is below the minimum of {1} CFM required by the selected energy recovery device.", airflowStation2Target_scfm, AirflowMinSingleWheelSide1_scfm * Quantity));
            }
            // The return check uses the side 1 minimum, which holds the same value as the side 2
            // minimum set just above.
            if (Math.Round(airflowStation3Target_scfm / (double)Quantity) < Math.Round(AirflowMinSingleWheelSide1_scfm))
            {
                throw new ExceedsOperatingLimitsException(FeatureString, string.Format("The current return airflow of {0} CFM is below the minimum of {1} CFM required by the selected energy recovery device.", airflowStation3Target_scfm, AirflowMinSingleWheelSide1_scfm * Quantity));
            }

            // Targets and bypasses are whole-bank values; the workaround divides them by Quantity
            // before comparing them with per-plate outputs.
            AHRIDesignPointOutputs outputs = CalculatePerformance_GrossAirflowInputWorkaround(airflowOutsideAirBypass_scfm, airflowExhaustAirBypass_scfm, airflowStation2Target_scfm, airflowStation3Target_scfm);
            AHRIOutputs seasonalOutputs = GetSeasonalOutputs(outputs, mode);

            // Returns the vendor outdoor airflow for all plates plus the outside air bypass.
            return seasonalOutputs.OutdoorAirFlow * Quantity + airflowOutsideAirBypass_scfm;
        }

        /// <summary>
        /// AirX normally makes airflow the input for our calculations. We are unable to work with the DLL this way because AirX's fine tuned inputs are defeating our GetRequiredOutside Opposite direction methods.
        /// This method will take the difference of the station 2 airflow inputted and our current airflow of an already optimized station 1.
        /// </summary>
        /// <param name="airflowStation2Target_scfm">Airflow of station 2 after calculation complete</param>
        /// <param name="airflowStation3Target_scfm">Airflow of station 2 after calculation complete when station 2 not limited to package nameplates</param>
        private AHRIDesignPointOutputs CalculatePerformance_GrossAirflowInputWorkaround(double airflowOutsideAirBypass_scfm, double airflowExhaustAirBypass_scfm, double airflowStation2Target_scfm, double airflowStation3Target_scfm)
        {
            // Starts from clamped CreateInputs flows, so the first calculator run is already
            // within the plate's default limits.
            AHRIInputs inputs = CreateInputs();

            AHRIDesignPointOutputs outputs = new AHRIDesignPointOutputs();
            AHRICalc ahriCalc = new AHRICalc();
            ahriCalc.PlateCalc(inputs, ref outputs);

            bool complete = false;

            // Each flow must match within 1e-9 scfm. Three clamps at a limit on one side throw,
            // and 50 passes without a match throw an iteration error.
            const double errorMarginOfError = 0.000000001;
            const int maxAttempts = 3;
            int maxSupplyReached = 0;
            int minSupplyReached = 0;
            int maxExhaustReached = 0;
            int minExhaustReached = 0;
            int i = 0;
            int iterationLimit = 50;

            // The i++ is checked before each pass, so at most 50 passes run even if complete never
            // becomes true.
            while (!complete && i++ < iterationLimit)
            {
                complete = true;

                AHRIOutputs seasonalOutputs = GetSeasonalOutputs(outputs, OperatingMode);
                CheckAirXErrors(outputs);

                double currentSupplyAirFlow = seasonalOutputs.SupplyAirFlow;
                double currentReturnAirFlow = seasonalOutputs.ReturnAirFlow;

                // Per-plate error is reported flow plus bypass share minus target share. For
                // example, a report of 4100 with a target of 4000 and no bypass gives 100, and the
                // input drops to 3900.
                double differenceSupplyAirFlow = currentSupplyAirFlow + (airflowOutsideAirBypass_scfm / Quantity) - (airflowStation2Target_scfm / Quantity);
                if (Math.Abs(differenceSupplyAirFlow) > errorMarginOfError && minSupplyReached < maxAttempts)
                {
                    complete = false;
                    // An input outside the default limits is pinned to the limit and counted, not
                    // corrected; the third hit on one limit throws below.
                    if (inputs.SupplyAirFlow < AirflowMinSingleWheelDefaultValue_scfm)
                    {
                        inputs.SupplyAirFlow = AirflowMinSingleWheelDefaultValue_scfm;
                        minSupplyReached++;
                    }
                    else if (inputs.SupplyAirFlow > AirflowMaxSingleWheelDefaultValue_scfm)
                    {
                        inputs.SupplyAirFlow = AirflowMaxSingleWheelDefaultValue_scfm;
                        maxSupplyReached++;
                    }
                    else
                    {
                        // Shifts the input by the full error, assuming the reported flow moves
                        // one-for-one with the input.
                        inputs.SupplyAirFlow -= differenceSupplyAirFlow;
                    }
                }
                // Checked after every pass, so the count reaching three ends the calculation with
                // a limit exception instead of looping on.
                if (minSupplyReached == maxAttempts)
                {
                    throw new ExceedsOperatingLimitsException(FeatureString, string.Format("The target outside airflow is below the energy recovery plate minimum of {0}", AirflowMinSingleWheelDefaultValue_scfm));
                }
                if (maxSupplyReached == maxAttempts)
                {
                    throw new ExceedsOperatingLimitsException(FeatureString, string.Format("The target outside airflow is above the energy recovery plate maximum of {0}", AirflowMaxSingleWheelDefaultValue_scfm));
                }

                // The return side uses the same correction and limit counting as the supply side,
                // against the station 3 target and the exhaust bypass.
                double differenceReturnAirFlow = currentReturnAirFlow + (airflowExhaustAirBypass_scfm / Quantity) - (airflowStation3Target_scfm / Quantity);
                if (Math.Abs(differenceReturnAirFlow) > errorMarginOfError && minExhaustReached < maxAttempts)
                {
                    complete = false;
                    if (inputs.ReturnAirFlow < AirflowMinSingleWheelDefaultValue_scfm)
                    {
                        inputs.ReturnAirFlow = AirflowMinSingleWheelDefaultValue_scfm;
                        minExhaustReached++;
                    }
                    else if (inputs.ReturnAirFlow > AirflowMaxSingleWheelDefaultValue_scfm)
                    {
                        inputs.ReturnAirFlow = AirflowMaxSingleWheelDefaultValue_scfm;
                        maxExhaustReached++;
                    }
                    else
                    {
                        inputs.ReturnAirFlow -= differenceReturnAirFlow;
                    }
                }
                if (minExhaustReached == maxAttempts)
                {
                    throw new ExceedsOperatingLimitsException(FeatureString, string.Format("The target exhaust airflow is below the energy recovery plate minimum of {0}", AirflowMinSingleWheelDefaultValue_scfm));
                }
                if (maxExhaustReached == maxAttempts)
                {
                    throw new ExceedsOperatingLimitsException(FeatureString, string.Format("The target exhaust airflow is above the energy recovery plate maximum of {0}", AirflowMaxSingleWheelDefaultValue_scfm));
                }

                // The calculator runs again only when a flow was changed; a pass with both flows
                // matched ends the loop with the last outputs.
                if (!complete)
                {
                    ahriCalc.PlateCalc(inputs, ref outputs);
                    CheckAirXErrors(outputs);
                }
            }

            // Reached only after 50 passes without both flows matching.
            if (!complete)
            {
                throw new ExceedsIterationLimitsException(FeatureString, null, "Unable to calculate airflows for Airxchange energy recovery plate.");
            }

            return outputs;
        }
    }
}
