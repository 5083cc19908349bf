/*
 * Models an air-to-air plate energy-recovery component: it passes both entering air streams to the
 * AHRICalc plate calculation and turns the seasonal results into leaving air states, capacities,
 * effectiveness, pressure drops and transfer ratios. The constructor loads plate flow limits from
 * a HeatExchangerHeatWheel record. The caller then sets the entering streams and calls
 * CalculatePerformance or CalculateRequiredOutsideAir with an operating mode. Both paths build
 * library inputs in GetInputs and rerun the library in CalculatePerformanceGivenNetTargetAirflows
 * until its per-plate flows match the targets, checking library error codes after each run.
 * OperatingMode and Station2TargetAirFlow are shared state that GetInputs and every seasonal
 * lookup read.
 */
using QUANOTO.FeatureStrings;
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

namespace QUANOTO.Platform.Performance.HeatExchanger
{
    /// <summary>
    /// Stream 1 is the outside/supply side and stream 2 is the return/exhaust side. Flow limits are
    /// kept per plate, and whole-unit values are per-plate values multiplied by Quantity.
    /// </summary>
    internal class EnergyRecoveryEvroNix : IHeatExchangerAirToAir
    {
        #region Private Properties

        /// <summary>
        /// Attached to every exception this class throws, so it must be set before Load or any
        /// calculation can fail.
        /// </summary>
        private FeatureString FeatureString { get; set; }

        #endregion

        #region Public Properties

        // Inputs (Details)
        public String Model { get; set; }

        // Outputs
        public Double CapacityTotal_btuHR { get; private set; }
        /// <summary>
        /// Sensible and latent capacities are absolute library values times Quantity; only the
        /// latent sign is flipped afterwards to show the direction of moisture transfer.
        /// </summary>
        public Double CapacitySensible_btuHR { get; private set; }
        public Double CapacityLatent_btuHR { get; private set; }
        /// <summary>
        /// Defrost capacities stay zero unless the winter defrost branch in
        /// CalculatePerformanceComponentOn runs.
        /// </summary>
        public Double CapacityTotalDefrost_btuHR { get; private set; }
        public Double CapacitySensibleDefrost_btuHR { get; private set; }
        public Double CapacityLatentDefrost_btuHR { get; private set; }
        /// <summary>
        /// Copied straight from the seasonal library result when active, and zeroed when the
        /// component is off.
        /// </summary>
        public Double EffectivenessTotal { get; set; }
        public Double EffectivenessSensible { get; set; }
        public Double EffectivenessLatent { get; set; }
        /// <summary>
        /// Percentages from the library; EATR is divided by 100 when computing
        /// NetSupplyAirflowSCFM.
        /// </summary>
        public Double EATR { get; set; }
        public Double OACF { get; set; }
        public Boolean HasPurge { get; set; }
        public Double PurgeAngle { get; set; }
        public Double RatedCFM { get; set; }
        /// <summary>
        /// Leaving supply flow reduced by the EATR share, e.g. 2000 SCFM with EATR 5 gives 1900
        /// SCFM.
        /// </summary>
        public Double NetSupplyAirflowSCFM { get; set; }

        // Inputs
        public AirStreamPoint AirStream1Entering { get; set; }
        /// <summary>
        /// Replaced with a new object on every calculation, so references held from an earlier run
        /// are not updated.
        /// </summary>
        public AirStreamPoint AirStream1Leaving { get; set; }
        /// <summary>
        /// Copies of the leaving states, adjusted only when a defrost cycle is assumed; otherwise
        /// equal to the normal leaving states.
        /// </summary>
        public AirStreamPoint AirStream1LeavingDefrost { get; private set; }
        public Double PressureDropAirSide1 { get; set; }

        // Inputs
        public AirStreamPoint AirStream2Entering { get; set; }
        public AirStreamPoint AirStream2Leaving { get; set; }
        public AirStreamPoint AirStream2LeavingDefrost { get; private set; }
        public Double PressureDropAirSide2 { get; set; }

        // Plate Outputs
        public double AirFlowMaxSingleWheelSide1 { get; set; }
        public double AirFlowMinSingleWheelSide1 { get; set; }
        public double AirFlowMaxSingleWheelSide2 { get; set; }
        public double AirFlowMinSingleWheelSide2 { get; set; }
        /// <summary>
        /// Per-plate flow bounds from Load. They are used to clamp library inputs and to drive the
        /// iteration limits, while the Side fields are the reported values.
        /// </summary>
        private double AirFlowMinSingleWheelDefaultValue { get; set; }
        private double AirFlowMaxSingleWheelDefaultValue { get; set; }
        public EnergyRecoveryType EnergyRecoveryType { get; set; }
        public Int32 Quantity { get; set; }
        public UnitOperationMode ActiveModesOfOperation { get; set; }
        /// <summary>
        /// Set by CalculatePerformance or CalculateRequiredOutsideAir, and read later by GetInputs,
        /// GetSeasonalOuputs and the error check, so it must be set before any of them run.
        /// </summary>
        public UnitOperationMode OperatingMode { get; private set; }
        public Boolean IsComponentActive
        {
            // Active when the current operating mode is one of the flagged active modes.
            get => ActiveModesOfOperation.HasFlag(OperatingMode);
        }
        /// <summary>
        /// Target supply flow for the whole unit. When null, GetInputs fills it from the
        /// outside-air stream, and that value then persists for later calls.
        /// </summary>
        public Double? Station2TargetAirFlow { get; set; }
        public String SoftwareVersion { get { return "1.1.0.0"; } }

        #endregion

        #region Constructors

        /// <summary>
        /// Starts with an Unknown type; the loading constructor overwrites it.
        /// </summary>
        public EnergyRecoveryEvroNix()
        {
            EnergyRecoveryType = EnergyRecoveryType.Unknown;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Stores the feature string before Load so that any exception raised while loading or
        /// calculating carries it.
        /// </summary>
        public EnergyRecoveryEvroNix(HeatExchangerHeatWheel data, EnergyRecoveryType type, FeatureString fs = null) : this()
        {
            FeatureString = fs;
            Load(data, type);
        }

        /// <summary>
        /// Stores the mode first because IsComponentActive and every later seasonal lookup depend
        /// on it.
        /// </summary>
        public void CalculatePerformance(UnitOperationMode operatingMode)
        {
            OperatingMode = operatingMode;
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
        /// Outside air warmer than return air counts as summer. This choice sets the latent sign
        /// and whether the defrost adjustment is considered. Inputs are built with limits applied,
        /// and their per-plate flows times Quantity become the whole-unit targets for the iterative
        /// library run with no bypass.
        /// </summary>
        private void CalculatePerformanceComponentOn()
        {
            Boolean isSummer = AirStream1Entering.DryBulb > AirStream2Entering.DryBulb;

            // Preset the SCFM of the inlet air so it can be calculated based on the user TargetAirflow SCFM
            AHRIInputs inputs = GetInputs(OperatingMode, true);

            // get power at target flow(total) / track capacity at target flow
            AHRIDesignPointOutputs resultsDPT = CalculatePerformanceGivenNetTargetAirflows(
                0,
                0,
                inputs.SupplyAirFlow * Quantity,
                inputs.ReturnAirFlow * Quantity);

            // Get seasonal outputs
            AHRIOutputs seasonalData = GetSeasonalOuputs(
                resultsDPT,
                OperatingMode);

            // Get leaving air temperatures via the results object
            Double leavingExhaustAirDryBulb,
                leavingExhaustAirHumidityRatio,
                leavingOutsideAirDryBulb,
                leavingOutsideAirHumidityRatio;
            // Reads the seasonal leaving values and also runs the error check on the same results.
            GetLeavingAirTemperatures(resultsDPT, out leavingExhaustAirDryBulb, out leavingExhaustAirHumidityRatio, out leavingOutsideAirDryBulb, out leavingOutsideAirHumidityRatio);

            // Store pressure drops
            PressureDropAirSide1 = seasonalData.SupplySidePressureLoss;
            // Leaving relative pressures below are the entering pressures minus these drops.
            PressureDropAirSide2 = seasonalData.ExhaustSidePressureLoss;

            // Both streams are rebuilt from entering mass flow at the library's leaving dry bulb
            // and humidity ratio, at the outside stream's altitude. Their volumetric flows are
            // then reset to the library flows.
            EATR = seasonalData.EATR;
            OACF = seasonalData.OACF;

            // We know the resulting leaving air conditions for exhaust side
            AirStream2Leaving = new AirStreamPoint(AirStreamPointFlowInputOption.MassFlowRate, AirStream2Entering.MassFlowRate, PsychrometricInputOption.DryBulbAndHumidityRatio, leavingExhaustAirDryBulb, leavingExhaustAirHumidityRatio, AirStream1Entering.Altitude)
            {
                RelativePressure = AirStream2Entering.RelativePressure - PressureDropAirSide2
            };

            // We know the resulting leaving air conditions for outside air side
            AirStream1Leaving = new AirStreamPoint(AirStreamPointFlowInputOption.MassFlowRate, AirStream1Entering.MassFlowRate, PsychrometricInputOption.DryBulbAndHumidityRatio, leavingOutsideAirDryBulb, leavingOutsideAirHumidityRatio, AirStream1Entering.Altitude)
            {
                RelativePressure = AirStream1Entering.RelativePressure - PressureDropAirSide1
            };

            // Standard volumetric flow is forced to the library's per-plate supply flow times
            // Quantity, overriding the mass-flow-derived value.
            AirStream1Leaving.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, seasonalData.SupplyAirFlow * Quantity);
            // Uses the leaving supply flow just set, so it must follow the UpdateFlowRates call
            // above.
            NetSupplyAirflowSCFM = AirStream1Leaving.StandardVolumetricFlowRate * (1.0 - (EATR / 100.0));
            // Same override on the exhaust side, using the library's exhaust flow.
            AirStream2Leaving.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, seasonalData.ExhaustAirFlow * Quantity);

            // Convert to Btu/hr to match the waterside units
            CapacityLatent_btuHR = Math.Abs(seasonalData.EnergyResult.RecoveredLatent) * Quantity;
            // Taking absolute values removes the library's sign, so direction is decided below
            // from the entering humidity ratios.
            CapacitySensible_btuHR = Math.Abs(seasonalData.EnergyResult.RecoveredSensible) * Quantity;

            // See if we need an inverse direction for heat recovery flow
            if (isSummer)
            {
                // In summer, a drier outside stream means moisture moves out of the supply. For
                // example, 0.008 outside against 0.010 return makes latent capacity negative. In
                // winter the sign flips when outside air is more humid than return air.
                if (AirStream1Entering.HumidityRatio < AirStream2Entering.HumidityRatio)
                {
                    //then we're actually exhausting moisture to the humid outside air
                    CapacityLatent_btuHR *= -1.0;
                }
            }
            else if (AirStream1Entering.HumidityRatio > AirStream2Entering.HumidityRatio)
            {
                // Then we're actually exhausting moisture to the humid return air
                CapacityLatent_btuHR *= -1.0;
            }

            // Regardless of capacity should be the sum of the two
            CapacityTotal_btuHR = CapacitySensible_btuHR + CapacityLatent_btuHR;

            // Set performance to results

            EffectivenessTotal = seasonalData.Effectiveness.Total;
            // The effectiveness values are taken from the library as they are.
            EffectivenessSensible = seasonalData.Effectiveness.Sensible;
            EffectivenessLatent = seasonalData.Effectiveness.Latent;

            // Defrost Calculations
            CapacityTotalDefrost_btuHR = 0.0;
            CapacitySensibleDefrost_btuHR = 0.0;
            CapacityLatentDefrost_btuHR = 0.0;
            // Defrost states start as copies so that they equal the normal leaving states when no
            // defrost applies.
            AirStream1LeavingDefrost = AirStream1Leaving.CopyOf();
            AirStream2LeavingDefrost = AirStream2Leaving.CopyOf();
            // Defrost is considered only in non-summer conditions with leaving exhaust at or below
            // 15 on the stream's dry bulb scale.
            if (isSummer == false)
            {
                // A fraction of 4/60, about 0.0667, scales capacities by about 0.9333 and blends
                // leaving with entering conditions. For example, leaving supply at 50 and entering
                // at 10 gives 50*0.9333 + 10*0.0667, about 47.33.
                if (AirStream2Leaving.DryBulb <= 15)
                {
                    // Without specific information, assume that the defrost cycle is for a length of four minutes, once per hour
                    Double defrostTimeFractionMinutes = (4.0 / 60.0);

                    // Assume that the exhaust air stream is the one that is causing the defrost
                    CapacityTotalDefrost_btuHR = CapacityTotal_btuHR * (1.0 - defrostTimeFractionMinutes);
                    CapacitySensibleDefrost_btuHR = CapacitySensible_btuHR * (1.0 - defrostTimeFractionMinutes);
                    CapacityLatentDefrost_btuHR = CapacityLatent_btuHR * (1.0 - defrostTimeFractionMinutes);
                    // The blend weights leaving and entering conditions by the running and defrost
                    // time fractions; the exhaust side uses the same blend below.
                    Double leavingDryBulb = (AirStream1Leaving.DryBulb * (1.0 - defrostTimeFractionMinutes)) + (AirStream1Entering.DryBulb * defrostTimeFractionMinutes);
                    Double leavingHumidityRatio = (AirStream1Leaving.HumidityRatio * (1.0 - defrostTimeFractionMinutes)) + (AirStream1Entering.HumidityRatio * defrostTimeFractionMinutes);
                    AirStream1LeavingDefrost.UpdateConditions(PsychrometricInputOption.DryBulbAndHumidityRatio, leavingDryBulb, leavingHumidityRatio, AirStream1Leaving.Altitude);
                    Double leavingDryBulbExhaust = (AirStream2Leaving.DryBulb * (1.0 - defrostTimeFractionMinutes)) + (AirStream2Entering.DryBulb * defrostTimeFractionMinutes);
                    Double leavingHumidityRatioExhaust = (AirStream2Leaving.HumidityRatio * (1.0 - defrostTimeFractionMinutes)) + (AirStream2Entering.HumidityRatio * defrostTimeFractionMinutes);
                    AirStream2LeavingDefrost.UpdateConditions(PsychrometricInputOption.DryBulbAndHumidityRatio, leavingDryBulbExhaust, leavingHumidityRatioExhaust, AirStream2Leaving.Altitude);
                }
            }
        }

        /// <summary>
        /// Looks up the seasonal results for the stored mode and unpacks the leaving dry bulbs and
        /// humidity ratios for both sides.
        /// </summary>
        private void GetLeavingAirTemperatures(
            AHRIDesignPointOutputs outputs,
            out Double leavingExhaustAirDryBulb,
            out Double leavingExhaustAirHumidityRatio,
            out Double leavingOutsideAirDryBulb,
            out Double leavingOutsideAirHumidityRatio)
        {
            AHRIOutputs output = GetSeasonalOuputs(outputs, OperatingMode);

            leavingExhaustAirDryBulb = output.LeavingValues.ExhaustAirDryBulb;
            leavingExhaustAirHumidityRatio = output.LeavingValues.ExhaustAirHumidityRatio;
            leavingOutsideAirDryBulb = output.LeavingValues.SupplyAirDryBulb;
            leavingOutsideAirHumidityRatio = output.LeavingValues.SupplyAirHumidityRatio;
            // Runs after the values are read, so a library error still throws before the caller
            // uses them.
            AirXDLLErrorCheck(outputs, true);
        }

        /// <summary>
        /// Gets inputs for AirX plates that accurately calculate flowrates so they fall within their min/max AirFlow limits.
        /// Set <paramref name="limitAirFlowtoMinMax"/> to <code>false</code> to avoid airflow limits checks to override
        /// the intended designed flow of <see cref="Station2TargetAirFlow"/>
        /// </summary>
        /// <param name="operatingMode"></param>
        /// <param name="limitAirFlowtoMinMax"></param>
        /// <returns></returns>
        private AHRIInputs GetInputs(UnitOperationMode operatingMode, bool limitAirFlowtoMinMax = false)
        {
            // The four sub-objects must exist before the assignments below write into them.
            AHRIInputs inputs = new AHRIInputs()
            {
                SupplySideStaticPressure = new SupplySideStaticPressure(),
                ExhaustSideStaticPressure = new ExhaustSideStaticPressure(),
                SummerEnteringValues = new EnteringValues(),
                WinterEnteringValues = new EnteringValues(),
            };

            // Begin creating the Inputs object, so that this service has nothing DLL specific about it
            //set summer and winter entering air state of desired building to be the same so flat plate DLL doesn't mess up calculation
            inputs.SummerEnteringValues.ReturnAirDryBulb = AirStream2Entering.DryBulb;
            // Summer and winter entering values get the same conditions, so the library output for
            // either season reflects the actual entering air.
            inputs.SummerEnteringValues.ReturnAirWetBulb = AirStream2Entering.WetBulb;
            inputs.SummerEnteringValues.OutsideAirDryBulb = AirStream1Entering.DryBulb;
            inputs.SummerEnteringValues.OutsideAirWetBulb = AirStream1Entering.WetBulb;
            inputs.WinterEnteringValues.ReturnAirDryBulb = AirStream2Entering.DryBulb;
            inputs.WinterEnteringValues.ReturnAirWetBulb = AirStream2Entering.WetBulb;
            inputs.WinterEnteringValues.OutsideAirDryBulb = AirStream1Entering.DryBulb;
            inputs.WinterEnteringValues.OutsideAirWetBulb = AirStream1Entering.WetBulb;

            // Set the air flow units to SCFM
            inputs.IsNetFlowInput = true;

            // Set the state in which the air enters the energy plate
            if (!Station2TargetAirFlow.HasValue)
            {
                // Side effect: the default target is stored on the object and reused by later
                // GetInputs calls.
                Station2TargetAirFlow = AirStream1Entering.StandardVolumetricFlowRate;
            }
            // Library inputs are per plate, so whole-unit flows are divided by Quantity. For
            // example, 8000 SCFM over 2 plates gives 4000 each.
            inputs.SupplyAirFlow = Station2TargetAirFlow.Value / Quantity;

            inputs.ReturnAirFlow = (AirStream2Entering.StandardVolumetricFlowRate / Quantity);

            if (limitAirFlowtoMinMax)
            {
                // Clamps each per-plate flow into the default per-plate range. For example, with
                // limits 485 to 4850, a request of 6000 becomes 4850.
                inputs.SupplyAirFlow = Calculation.Math.MathFunctions.MinMaxLimits(inputs.SupplyAirFlow, AirFlowMinSingleWheelDefaultValue, AirFlowMaxSingleWheelDefaultValue);
                inputs.ReturnAirFlow = Calculation.Math.MathFunctions.MinMaxLimits(inputs.ReturnAirFlow, AirFlowMinSingleWheelDefaultValue, AirFlowMaxSingleWheelDefaultValue);
            }

            // Set the ambient what we know
            inputs.Elevation = AirStream1Entering.Altitude;

            // WARN
            //! Assumes static pressure on inlets in calc
            inputs.SupplySideStaticPressure.PressValue = AirStream1Entering.RelativePressure;
            // Both static pressures are given at the inlets and taken from the entering streams'
            // relative pressures.
            inputs.SupplySideStaticPressure.Location = SupplySPLocation.Inlet;

            inputs.ExhaustSideStaticPressure.PressValue = AirStream2Entering.RelativePressure;
            inputs.ExhaustSideStaticPressure.Location = ExhaustSPLocation.Inlet ;
            // The library config path is the directory of the executing assembly, taken from its
            // CodeBase URI with escapes removed and a trailing backslash added.
            UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
            String path = Uri.UnescapeDataString(uri.Path);
            inputs.ConfigFileLocation = Path.GetDirectoryName(path) + @"\";

            //set the model
            inputs.ModelSize = Model;

            //Energy recovery module doesn't keep track of defrost/frost control, function requires it so set to a constant... Should model this better
            inputs.FanEff = 0.4;
            // Constants, because this component does not model fan efficiency or frost control.
            inputs.FrostControl = FrostControl.None;

            return inputs;
        }

        /// <summary>
        /// Chooses the summer results for Cooling and DOASCooling and the winter results for
        /// Heating, DOASHeating and Defrost; any other mode throws with the feature string and mode
        /// attached.
        /// </summary>
        private AHRIOutputs GetSeasonalOuputs(AHRIDesignPointOutputs values, UnitOperationMode mode)
        {
            switch (mode)
            {
                case UnitOperationMode.Cooling:
                case UnitOperationMode.DOASCooling:
                    return values.SummerOutputs;
                case UnitOperationMode.Heating:
                case UnitOperationMode.DOASHeating:
                case UnitOperationMode.Defrost:
                    return values.WinterOutputs;
                default:
                    throw new PlatformException($"Operating mode not defined for flat plate calculation.")
                    {
                        FeatureString = FeatureString,
                        OperatingMode = mode
                    };
            }
        }


        /// <summary>
        /// Still runs the library so the pressure drops of air passing through an inactive plate
        /// are known. Everything else is zeroed, and the leaving states are the entering states
        /// with those drops applied.
        /// </summary>
        private void CalculatePerformanceComponentOff()
        {
            AHRIInputs inputs = GetInputs(OperatingMode);
            AHRIDesignPointOutputs values = new AHRIDesignPointOutputs();
            AHRICalc calculator = new AHRICalc();
            // Inputs here are not clamped to the plate limits, so the library sees the raw
            // per-plate flows.
            calculator.PlateCalc(inputs, ref values);
            AirXDLLErrorCheck(values);
            AHRIOutputs seasonalData = GetSeasonalOuputs(values, OperatingMode);

            // Store pressure drops
            PressureDropAirSide1 = seasonalData.SupplySidePressureLoss;
            // The same drops are used below as the pressure loss between entering and leaving
            // streams.
            PressureDropAirSide2 = seasonalData.ExhaustSidePressureLoss;

            // Set EATR and OACF to 0 since the Heat Exchanger is not active.
            this.EATR = 0.0;
            this.OACF = 0.0;

            // Update the state of the end station since the heat exchanger is off
            AirStream2Leaving = AirStream2Entering.CopyOf();
            AirStream2Leaving.RelativePressure = AirStream2Entering.RelativePressure - PressureDropAirSide2;
            AirStream1Leaving = AirStream1Entering.CopyOf();
            AirStream1Leaving.RelativePressure = AirStream1Entering.RelativePressure - PressureDropAirSide1;

            // Setup Outputs since the Heat Exchanger is off
            CapacityTotal_btuHR = 0;
            CapacityLatent_btuHR = 0;
            CapacitySensible_btuHR = 0;
            EffectivenessTotal = 0;
            EffectivenessSensible = 0;
            EffectivenessLatent = 0;
            CapacityTotalDefrost_btuHR = 0.0;
            CapacitySensibleDefrost_btuHR = 0.0;
            CapacityLatentDefrost_btuHR = 0.0;

            // The defrost states equal the normal leaving states because no defrost applies when
            // off.
            AirStream1LeavingDefrost = AirStream1Leaving.CopyOf();
            AirStream2LeavingDefrost = AirStream2Leaving.CopyOf();
        }

        /// <summary>
        /// No checks before performance; the result is always an empty list.
        /// </summary>
        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return new List<ValidationResult>();
        }

        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // Checks after performance are handed off to the shared energy-recovery validation
            // service, which receives this component.
            return ValidationService.PostComponentPerformanceValidateEnergyRecovery(this);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The per-plate limits are the whole-unit MinCFM and MaxCFM divided by Quantity, with
        /// missing values treated as 0. For example, MaxCFM 9700 with 2 plates gives 4850 per
        /// plate.
        /// </summary>
        private void Load(HeatExchangerHeatWheel data, EnergyRecoveryType type)
        {
            Quantity = data.Quantity;

            Model = data.HeatwheelName;

            HasPurge = data.HasPurge;

            PurgeAngle = data.PurgeAngleDeg.GetValueOrDefault(0);

            RatedCFM = data.RatedCFM.GetValueOrDefault(0);

            EnergyRecoveryType = type;

            // Both sides start with the same per-plate limits; CalculateRequiredOutsideAir later
            // overwrites the minimums.
            AirFlowMaxSingleWheelSide1 = data.MaxCFM.GetValueOrDefault(0) / Quantity;

            AirFlowMinSingleWheelSide1 = data.MinCFM.GetValueOrDefault(0) / Quantity;

            AirFlowMaxSingleWheelSide2 = data.MaxCFM.GetValueOrDefault(0) / Quantity;

            AirFlowMinSingleWheelSide2 = data.MinCFM.GetValueOrDefault(0) / Quantity;

            // The default limits are set once here and are what the clamps, bypass checks and
            // iteration bounds use.
            AirFlowMinSingleWheelDefaultValue = data.MinCFM.GetValueOrDefault(0) / Quantity;

            AirFlowMaxSingleWheelDefaultValue = data.MaxCFM.GetValueOrDefault(0) / Quantity;
        }

        /// <summary>
        /// Throws when the library reports errors. A list holding only code 19 is ignored. Code 6
        /// throws a message advising warmer outside air or less outside flow. Any other code except
        /// 19 throws with the message at the same index. For example, codes [19, 4] report the
        /// second message.
        /// </summary>
        private void AirXDLLErrorCheck(AHRIDesignPointOutputs outputs, Boolean checkRH = false)
        {
            // The caller's method name is taken from the stack so the exception names where the
            // check was made.
            String methodName = new StackTrace().GetFrame(1).GetMethod().Name;

            // For a mode outside the seasonal mapping, this lookup throws before any error code is
            // examined.
            AHRIOutputs output = GetSeasonalOuputs(outputs, OperatingMode);

            List<String> plateErrorMessages = outputs.ErrorMessages;

            List<Int32> plateErrorFlags = outputs.ErrorCodes;

            Int32 noOfErrors = 0;

            if (plateErrorFlags != null)
            {
                // The list is scanned when it lacks code 19 or holds more than one entry.
                if (!plateErrorFlags.Any(flag => flag == 19) || plateErrorFlags.Count() > 1)
                {
                    foreach (Int32 errorCode in plateErrorFlags)
                    {
                        if (errorCode == 6)
                        {
                            throw new InvalidInputsCalculationException($"The AirX DLL was unable to calculate performance for the input conditions in {OperatingMode.ToString().ToLower()} mode. " +
                                $"Please try raising the outside air temperature or decreasing the outside air CFM.")
                            {
                                FeatureString = FeatureString
                            };
                        }

                        if(errorCode != 19)
                        {
                            // Messages are read by position, so the message list must line up with
                            // the code list.
                            var message = plateErrorMessages[noOfErrors];

                            throw new InvalidInputsCalculationException($"The AirX DLL raised an error while in '{GetType().Assembly.GetName().Name}' by '{methodName}': \n{message}")
                            {
                                FeatureString = FeatureString
                            };
                        }
                        // Counts skipped entries so the next message index stays aligned with the
                        // code being examined.
                        noOfErrors++;
                    }
                }
            }
        }

        /// <summary>
        /// The minimums are the per-plate default minimum raised by 10 percent and rounded, and the
        /// maximums are the default maximum rounded. For example, a minimum of 485 gives 533.5,
        /// which rounds to 534, and a maximum of 4850 stays 4850.
        /// </summary>
        private void GetMinimumAndMaximumFlows(out double airFlowStation1Minimum, out double airFlowStation1Maximum, out double airFlowStation3Minimum, out double airFlowStation3Maximum)
        {
            // This 10% value is completely imperical, at some point, building engineering will understand the exhaust damper flow ranges
            Double percentEnergyRecoveryMinimumAssumption = 1.0 / 10.0;

            // Dimensional, converted to CFM
            airFlowStation1Minimum = Math.Round(AirFlowMinSingleWheelDefaultValue * (1.0 + percentEnergyRecoveryMinimumAssumption));
            // Station 3 gets the same values as station 1 because both sides share one set of
            // limits.
            airFlowStation3Minimum = Math.Round(AirFlowMinSingleWheelDefaultValue * (1.0 + percentEnergyRecoveryMinimumAssumption));
            airFlowStation1Maximum = Math.Round(AirFlowMaxSingleWheelDefaultValue);
            airFlowStation3Maximum = Math.Round(AirFlowMaxSingleWheelDefaultValue);
        }

        /// <summary>
        /// Stores the mode and target, which GetInputs then uses as the supply target. Flows above
        /// the plate capacity become bypass, flows below the raised minimum throw, and the result
        /// is the library outdoor flow for all plates plus the outside bypass.
        /// </summary>
        public Double CalculateRequiredOutsideAir(UnitOperationMode operatingMode, Double airFlowStation2Target)
        {
            OperatingMode = operatingMode;
            // The return flow is the exhaust stream's entering flow and is not adjusted.
            Station2TargetAirFlow = airFlowStation2Target;

            // Certain customers for AHU want to leave the return and exhaust air flow constant, letting the outside and supply air still react to each other.
            double airFlowStation3Return = AirStream2Entering.StandardVolumetricFlowRate;

            // The outside airflow is whatever is left over from the specified supply airflow after the energy recovery plate is at max capacity
            Double airFlowOutsideAirBypass = 0.0;
            Double airFlowExhaustAirBypass = 0.0;

            Double airFlowStation1Minimum;
            Double airFlowStation3Minimum;
            Double airFlowStation1Maximum;
            Double airFlowStation3Maximum;
            GetMinimumAndMaximumFlows(out airFlowStation1Minimum, out airFlowStation1Maximum, out airFlowStation3Minimum, out airFlowStation3Maximum);

            // Overwrite the EnergyRecoveryService local variables with the more accurately calculated ones
            AirFlowMinSingleWheelSide1 = airFlowStation1Minimum;
            AirFlowMinSingleWheelSide2 = airFlowStation3Minimum;
            // Bypass is the part above total plate capacity. For example, a target of 12000 with 2
            // plates at 4850 gives a bypass of 12000 - 9700 = 2300.
            if (airFlowStation2Target / Quantity > AirFlowMaxSingleWheelDefaultValue)
            {
                airFlowOutsideAirBypass = airFlowStation2Target - (AirFlowMaxSingleWheelDefaultValue * Quantity);
            }

            if (airFlowStation3Return / Quantity > AirFlowMaxSingleWheelDefaultValue)
            {
                airFlowExhaustAirBypass = airFlowStation3Return - (AirFlowMaxSingleWheelDefaultValue * Quantity);
            }

            // Compare the rounded off versions of the flows to ensure accuracy
            if (Math.Round(airFlowStation2Target / Quantity) < Math.Round(AirFlowMinSingleWheelSide1))
            {
                throw new ExceedsOperatingLimitsException($"The current outside airflow of {airFlowStation2Target} CFM is below the minimum of {AirFlowMinSingleWheelSide1 * Quantity} CFM required by the selected energy recovery device.")
                {
                    FeatureString = FeatureString
                };
            }
            // Both flows are compared per plate after rounding, against the raised minimum stored
            // in AirFlowMinSingleWheelSide1.
            if (Math.Round(airFlowStation3Return / Quantity) < Math.Round(AirFlowMinSingleWheelSide1))
            {
                throw new ExceedsOperatingLimitsException($"The current return airflow of {airFlowStation3Return} CFM is below the minimum of {AirFlowMinSingleWheelSide1 * Quantity} CFM required by the selected energy recovery device.")
                {
                    FeatureString = FeatureString
                };
            }
            // The bypass amounts are subtracted inside the iteration, so the plates are aimed at
            // the flow left after bypass.
            AHRIDesignPointOutputs values = CalculatePerformanceGivenNetTargetAirflows(
                airFlowOutsideAirBypass,
                airFlowExhaustAirBypass,
                airFlowStation2Target,
                airFlowStation3Return);
            // Uses the mode passed in, which equals the stored OperatingMode set above.
            AHRIOutputs seasonalData = GetSeasonalOuputs(values, operatingMode);
            // The answer is the library's outdoor air flow for the chosen season, for all plates,
            // plus the outside air bypass.
            return seasonalData.OutdoorAirFlow * Quantity + airFlowOutsideAirBypass;
        }

        /// <summary>
        /// Runs the library, then repeatedly shifts the per-plate input flows by the difference
        /// between the library's reported flow plus per-plate bypass and the per-plate target. It
        /// stops when both differences are within 1e-9, and throws after three clamps to one limit.
        /// </summary>
        private AHRIDesignPointOutputs CalculatePerformanceGivenNetTargetAirflows(
            Double airFlowOutsideAirBypass,
            Double airFlowExhaustAirBypass,
            Double airFlowStation2Target,
            Double airFlowStation3Target)
        {
            // Clamped inputs come from the stored target, not from the airflow arguments, which
            // only enter the error terms.
            AHRIInputs inputs = GetInputs(OperatingMode, true);
            AHRIDesignPointOutputs values = new AHRIDesignPointOutputs();
            AHRICalc calculator = new AHRICalc();

            // AHRIInputs should not be used as reference due to recursive calls. Newly passed inputs object is different from this
            calculator.PlateCalc(inputs.Copy(), ref values);

            // Each counter goes up only when an input has to be clamped to that limit, so three
            // clamps in the same direction end the loop with an exception.
            int supplyAirFlowMinLimitCount = 0, returnAirFlowMinLimitCount = 0;
            int supplyAirFlowMaxLimitCount = 0, returnAirFlowMaxLimitCount = 0;

            // A pass is valid unless either side needs an adjustment.
            Boolean isOutputsValid = false;
            while (!isOutputsValid)
            {
                isOutputsValid = true;

                AHRIOutputs seasonalData = GetSeasonalOuputs(values, OperatingMode);

                AirXDLLErrorCheck(values);

                // Loop through SCFM to adjust CFM
                var supplyAirFlow = seasonalData.SupplyAirFlow;
                var returnAirFlow = seasonalData.ReturnAirFlow;

                // calculate leaving air with target air flow.
                // check the wheel doesnot go beyond/under aircy range ex: Min-485 Max-4850
                double airFlowError = (supplyAirFlow + airFlowOutsideAirBypass / Quantity) - airFlowStation2Target / Quantity;
                // Example: a per-plate target of 4000 with a library result of 4010 gives an error
                // of 10, so the input drops by 10 and the library is run again.
                double airFlowErrorOperatingPointMin = 1e-9;
                // A flow already below the minimum is raised to it rather than corrected by the
                // error, and one above the maximum is lowered to it.
                if (Math.Abs(airFlowError) > airFlowErrorOperatingPointMin && supplyAirFlowMinLimitCount < 3)
                {
                    isOutputsValid = false;
                    if (inputs.SupplyAirFlow < AirFlowMinSingleWheelDefaultValue)
                    {
                        inputs.SupplyAirFlow = AirFlowMinSingleWheelDefaultValue;
                        supplyAirFlowMinLimitCount++;
                    }
                    else if (inputs.SupplyAirFlow > AirFlowMaxSingleWheelDefaultValue)
                    {
                        inputs.SupplyAirFlow = AirFlowMaxSingleWheelDefaultValue;
                        supplyAirFlowMaxLimitCount++;
                    }
                    else
                    {
                        // Subtracting the error moves the requested flow against the library's
                        // offset; the loop repeats until the error is below the tolerance.
                        inputs.SupplyAirFlow = inputs.SupplyAirFlow - airFlowError;
                    }
                }

                // These throws are checked on every pass, after the supply adjustment and before
                // the return side is handled.
                if (supplyAirFlowMinLimitCount == 3)
                {
                    throw new ExceedsOperatingLimitsException($"The target outside airflow is below the energy recovery plate minimum of {AirFlowMinSingleWheelDefaultValue}")
                    {
                        FeatureString = FeatureString
                    };
                }

                if(supplyAirFlowMaxLimitCount == 3)
                {
                    throw new ExceedsOperatingLimitsException($"The target outside airflow is above the energy recovery plate maximum of {AirFlowMaxSingleWheelDefaultValue}")
                    {
                        FeatureString = FeatureString
                    };
                }

                // return Air flow
                double airFlowErrorReturn = (returnAirFlow + airFlowExhaustAirBypass / Quantity) - airFlowStation3Target / Quantity;
                // The return side follows the same correction, clamp and limit-count pattern as
                // the supply side, against the return target and exhaust bypass.
                double airFlowErrorOperatingPointMax = 1e-9;
                // The loop condition reads only the minimum-clamp count, while the maximum count
                // is caught by the throw checks that follow.
                if (Math.Abs(airFlowErrorReturn) > airFlowErrorOperatingPointMax && returnAirFlowMinLimitCount < 3)
                {
                    isOutputsValid = false;
                    if (inputs.ReturnAirFlow < AirFlowMinSingleWheelDefaultValue)
                    {
                        inputs.ReturnAirFlow = AirFlowMinSingleWheelDefaultValue;
                        returnAirFlowMinLimitCount++;
                    }
                    else if (inputs.ReturnAirFlow > AirFlowMaxSingleWheelDefaultValue)
                    {
                        inputs.ReturnAirFlow = AirFlowMaxSingleWheelDefaultValue;
                        returnAirFlowMaxLimitCount++;
                    }
                    else
                    {
                        inputs.ReturnAirFlow = inputs.ReturnAirFlow - airFlowErrorReturn;
                    }
                }

                if(returnAirFlowMinLimitCount == 3)
                {
                    throw new ExceedsOperatingLimitsException($"The target exhaust airflow is below the energy recovery plate minimum of {AirFlowMinSingleWheelDefaultValue}")
                    {
                        FeatureString = FeatureString
                    };
                }

                if(returnAirFlowMaxLimitCount == 3)
                {
                    throw new ExceedsOperatingLimitsException($"The target exhaust airflow is above the energy recovery plate maximum of {AirFlowMaxSingleWheelDefaultValue}")
                    {
                        FeatureString = FeatureString
                    };
                }

                // If we are verifying that we are within operating limits, recalculate
                if (!isOutputsValid)
                {
                    // AHRIInputs should not be used as reference due to recursive calls. Newly passed inputs object is different from this
                    calculator.PlateCalc(inputs.Copy(), ref values);

                    // Error Check
                    AirXDLLErrorCheck(values);
                }
            }

            // Holds the results of the last library run that passed the checks, so its flows match
            // the targets within tolerance.
            return values;
        }
        #endregion


    }
}
