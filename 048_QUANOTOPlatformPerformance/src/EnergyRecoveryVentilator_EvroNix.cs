/*
 * Computes fixed-plate energy recovery ventilator performance by sending air stream conditions to
 * the LorlaFen AHRI plate calculator and copying its results into the base class properties. Air
 * stream 1 is sent as outside/supply air and air stream 2 as return/exhaust air. CreateInputs
 * builds the calculator inputs, and the gross-airflow routine reruns PlateCalc, adjusting the
 * input flows until the calculated flows match their targets. GetSeasonalOutputs picks summer or
 * winter results from OperatingMode, so that property must be set before any calculation. Each
 * calculator result passes through CheckAirXErrors, which turns reported error codes into
 * exceptions.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Psychrometric;
using LorlaFen.AHRI;
using SupplySPLocation = LorlaFen.SupplySPLocation;
using ExhaustSPLocation = LorlaFen.ExhaustSPLocation;
using FrostControl = LorlaFen.FrostControl;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Fixed-plate recovery model. The On path runs the iterative airflow match and fills
    /// capacities, effectiveness and defrost values. The Off path keeps only pressure losses and
    /// passes entering conditions through.
    /// </summary>
    internal class EnergyRecoveryVentilator_EvroNix : EnergyRecoveryVentilator
    {
        /// <summary>
        /// Version string of LorlaFen.dll, read once by the static constructor and shared by all
        /// instances.
        /// </summary>
        private static readonly string StaticSoftwareVersion;
        private const string SoftwareAssemblyFileName = "LorlaFen.dll";

        internal override string SoftwareVersion => StaticSoftwareVersion;

        /// <summary>
        /// Seasonal results from the last On calculation. They stay unset until
        /// CalculatePerformanceComponentOn runs, and the Off path does not change them.
        /// </summary>
        internal AHRIOutputs AirxchangeResults { get; private set; }

        static EnergyRecoveryVentilator_EvroNix()
        {
            // Runs once per type before first use, so every instance reports the same version.
            StaticSoftwareVersion = Static.GetAssemblyVersion(SoftwareAssemblyFileName);
        }

        public EnergyRecoveryVentilator_EvroNix(EnergyRecoveryDefinition data, EnergyRecoveryType type, FeatureString fs = null) : base(data, type, fs)
        {

        }

        protected override void CalculatePerformanceComponentOn()
        {
            // True when stream 1 is warmer than stream 2. It decides the sign of latent capacity
            // and whether the defrost blend below applies.
            bool isHeating = AirStream1Entering.DryBulb_F > AirStream2Entering.DryBulb_F;
            AHRIInputs inputs = CreateInputs(isNetFlowInput: true);
            // The targets are the input flows after MinMaxLimits, with zero bypass, so the loop
            // tries to make the calculated supply and return flows equal those limited values.
            AHRIDesignPointOutputs outputs = CalculatePerformance_GrossAirflowInputWorkaround(0.0, 0.0, inputs.SupplyAirFlow, inputs.ReturnAirFlow);
           
            AirxchangeResults = GetSeasonalOutputs(outputs, OperatingMode);
            CheckAirXErrors(outputs, true);

            // Pressure drops come from the selected seasonal result and are subtracted from the
            // entering pressures to give the leaving pressures.
            PressureDropAirSide1_inwg = AirxchangeResults.SupplySidePressureLoss;
            PressureDropAirSide2_inwg = AirxchangeResults.ExhaustSidePressureLoss;
            EnthalpyRecoveryRatio = AirxchangeResults.RecoveryRatio.Enthalpy;
            SensibleEnergyRecoveryRatio = AirxchangeResults.RecoveryRatio.Sensible;
            EATR = AirxchangeResults.EATR;
            OACF = AirxchangeResults.OACF;

            // Entering stream 1 is reset to the outdoor airflow the calculator settled on, while
            // the leaving point carries the calculated supply flow, so entering and leaving flows
            // can differ.
            AirStream1Entering.UpdateFlowRates(AirStreamPointFlowInput.Airflow_SCFM, AirxchangeResults.OutdoorAirFlow);
            AirStream1Leaving = new AirStreamPoint(AirStreamPointFlowInput.Airflow_SCFM, AirxchangeResults.SupplyAirFlow,
                PsychrometricInputs.DryBulb_F, AirxchangeResults.LeavingValues.SupplyAirDryBulb, AirxchangeResults.LeavingValues.SupplyAirHumidityRatio,
                AirStream1Entering.Altitude_ft)
            {
                RelativePressure_inwg = AirStream1Entering.RelativePressure_inwg - PressureDropAirSide1_inwg
            };

            // Stream 2 mirrors stream 1, with the return flow on the entering side and the exhaust
            // flow on the leaving side; altitude is taken from stream 1 for both.
            AirStream2Entering.UpdateFlowRates(AirStreamPointFlowInput.Airflow_SCFM, AirxchangeResults.ReturnAirFlow);
            AirStream2Leaving = new AirStreamPoint(AirStreamPointFlowInput.Airflow_SCFM, AirxchangeResults.ExhaustAirFlow,
                PsychrometricInputs.DryBulb_F, AirxchangeResults.LeavingValues.ExhaustAirDryBulb, AirxchangeResults.LeavingValues.ExhaustAirHumidityRatio,
                AirStream1Entering.Altitude_ft)
            {
                RelativePressure_inwg = AirStream2Entering.RelativePressure_inwg - PressureDropAirSide2_inwg
            };

            // Duplicate stream1 and stream points 
            AirStreamPoint sa = new AirStreamPoint(AirStream1Leaving);
            // These copies are updated with the summer net flows whatever the operating mode, and
            // they only feed the net airflow properties; the leaving points keep their own flows.
            AirStreamPoint ra = new AirStreamPoint(AirStream2Leaving);

            sa.UpdateFlowRates(AirStreamPointFlowInput.Airflow_SCFM, outputs.SummerOutputs.NetOutdoorAirFlow);
            ra.UpdateFlowRates(AirStreamPointFlowInput.Airflow_SCFM, outputs.SummerOutputs.NetExhaustAirFlow);

            AirflowAirStream1Net_scfm = sa.Airflow_SCFM;
            AirflowAirStream1Net_acfm = sa.Airflow_ACFM;
            AirflowAirStream2Net_scfm = ra.Airflow_SCFM;
            AirflowAirStream2Net_acfm = ra.Airflow_ACFM;

            // Calculator energy results are turned into magnitudes here; only latent gets a sign
            // afterwards.
            CapacitySensible_btuHOUR = Math.Abs(AirxchangeResults.EnergyResult.RecoveredSensible);
            CapacityLatent_btuHOUR = Math.Abs(AirxchangeResults.EnergyResult.RecoveredLatent);

            // With isHeating, latent turns negative when stream 1 is drier than stream 2;
            // otherwise it turns negative when stream 1 is wetter. Example: isHeating, stream 1 at
            // 0.004 and stream 2 at 0.008 lb/lb, sensible 20000 and latent 5000 give a total of
            // 15000.
            if (isHeating)
            {
                if (AirStream1Entering.HumidityRatio_lbmLBM < AirStream2Entering.HumidityRatio_lbmLBM)
                {
                    CapacityLatent_btuHOUR *= -1;
                }
            }
            else
            {
                if (AirStream1Entering.HumidityRatio_lbmLBM > AirStream2Entering.HumidityRatio_lbmLBM)
                {
                    CapacityLatent_btuHOUR *= -1;
                }
            }

            CapacityTotal_btuHOUR = CapacitySensible_btuHOUR + CapacityLatent_btuHOUR;

            // New EvroNix DLL outputs
            EffectivenessTotal = AirxchangeResults.Effectiveness.Total;
            EffectivenessSensible = AirxchangeResults.Effectiveness.Sensible;
            EffectivenessLatent = AirxchangeResults.Effectiveness.Latent;
            DesignConsiderationText = AirxchangeResults.DesignConsiderationText;

            // Defrost values default to zero capacity and to copies of the leaving points, so they
            // are defined even when the blend below is skipped.
            CapacityTotalDefrost_btuHOUR = 0.0;
            CapacitySensibleDefrost_btuHOUR = 0.0;
            CapacityLatentDefrost_btuHOUR = 0.0;
            AirStream1LeavingDefrost = new AirStreamPoint(AirStream1Leaving);
            AirStream2LeavingDefrost = new AirStreamPoint(AirStream2Leaving);

            // The blend applies only when isHeating is false and leaving stream 2 is at or below
            // 15 °F.
            if (!isHeating && AirStream2Leaving.DryBulb_F <= 15)
            {
                // One fifteenth of the result is taken as entering conditions and fourteen
                // fifteenths as recovered, so capacities scale by about 0.933; for example, 30000
                // Btu/h becomes 28000.
                double frost_contl = 1.0 / 15;
                double non_frost_contl = 1 - frost_contl;

                CapacityTotalDefrost_btuHOUR = CapacityTotal_btuHOUR * non_frost_contl;
                CapacitySensibleDefrost_btuHOUR = CapacitySensible_btuHOUR * non_frost_contl;
                CapacityLatentDefrost_btuHOUR = CapacityLatent_btuHOUR * non_frost_contl;

                // Example: stream 1 leaving at 50 °F and entering at 5 °F gives 50*14/15 + 5/15 =
                // 47 °F.
                double dryBulb = (AirStream1Leaving.DryBulb_F * non_frost_contl) + (AirStream1Entering.DryBulb_F * frost_contl);
                double humidityRatio = (AirStream1Leaving.HumidityRatio_lbmLBM * non_frost_contl) + (AirStream1Entering.HumidityRatio_lbmLBM * frost_contl);
                // Both dry bulb and humidity ratio are given, so the point's other properties are
                // recomputed from them at the leaving altitude.
                AirStream1LeavingDefrost.UpdateConditions(PsychrometricInputs.DryBulb_F | PsychrometricInputs.HumidityRatio_lbmLBM, dryBulb, humidityRatio, AirStream1Leaving.Altitude_ft);

                // Stream 2 gets the same fourteen-to-one blend between its leaving and entering
                // conditions.
                double dryBulb2 = (AirStream2Leaving.DryBulb_F * non_frost_contl) + (AirStream2Entering.DryBulb_F * frost_contl);
                double humidityRatio2 = (AirStream2Leaving.HumidityRatio_lbmLBM * non_frost_contl) + (AirStream2Entering.HumidityRatio_lbmLBM * frost_contl);
                AirStream2LeavingDefrost.UpdateConditions(PsychrometricInputs.DryBulb_F | PsychrometricInputs.HumidityRatio_lbmLBM, dryBulb2, humidityRatio2, AirStream2Leaving.Altitude_ft);
            }
        }

        /// <summary>
        /// Returns the seasonal leaving conditions, mapping exhaust to stream 2 and supply to
        /// stream 1. The RH check runs after the out values are set, so error codes still throw.
        /// </summary>
        private void GetLeavingAirTemperatures(AHRIDesignPointOutputs outputs, 
            out double leavingExhaustAirDryBulb, out double leavingExhaustAirHumidityRatio,
            out double leavingOutsideAirDryBulb, out double leavingOutsideAirHumidityRatio)
        {

            // leaving air from EERV is air stream 1 and air stream 2 leaving
            // from AirxchangeResults, after calculation they are Exhaust and Supply
            var seasonalOutputs = GetSeasonalOutputs(outputs, OperatingMode);

            // from results - exhaust is air stream 2 ; supply is air stream 1
            leavingExhaustAirDryBulb = seasonalOutputs.LeavingValues.ExhaustAirDryBulb;
            leavingExhaustAirHumidityRatio = seasonalOutputs.LeavingValues.ExhaustAirHumidityRatio;
            leavingOutsideAirDryBulb = seasonalOutputs.LeavingValues.SupplyAirDryBulb;
            leavingOutsideAirHumidityRatio = seasonalOutputs.LeavingValues.SupplyAirHumidityRatio;
            CheckAirXErrors(outputs, checkRH: true);
        }

        /// <summary>
        /// Builds calculator inputs from the current streams. Summer and winter entering values are
        /// identical, so OperatingMode matters only when a result set is picked later.
        /// </summary>
        private AHRIInputs CreateInputs(bool limitAirflowToMinMax = true, bool isNetFlowInput = true)
        {
            // The first call fills a missing station 2 target with the stream 1 airflow, and that
            // value stays stored for later calls.
            Station2Target_scfm ??= AirStream1Entering.Airflow_SCFM;

            AHRIInputs inputs = new AHRIInputs()
            {
                ConfigFileLocation = AssemblyDirectoryPath,

                SupplySideStaticPressure = new SupplySideStaticPressure()
                {
                    PressValue = AirStream1Entering.RelativePressure_inwg,
                    Location = SupplySPLocation.Enthalpy_Wheel_Panel // Assumed enthalpy wheel, plate, and heat pipe use AirSide1 component 
                },
                ExhaustSideStaticPressure = new ExhaustSideStaticPressure()
                {
                    PressValue = AirStream2Entering.RelativePressure_inwg,
                    Location = ExhaustSPLocation.Enthalpy_Wheel_Panel // Assumed enthalpy wheel, plate, and heat pipe use AirSide2 component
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
                SupplyAirFlow = (double)Station2Target_scfm,
                ReturnAirFlow = AirStream2Entering.Airflow_SCFM,
                Elevation = AirStream1Entering.Altitude_ft,
                ModelSize = Model,
                FanEff = 0.4,
                FrostControl = FrostControl.None // Defrost calculated differently
            };

            double supplyAirflow = inputs.SupplyAirFlow;
            double returnAirflow = inputs.ReturnAirFlow;

            // With limiting on, both flows are passed through MinMaxLimits with the plate's
            // AirflowMin_scfm and AirflowMax_scfm; isNetFlowInput is passed through unchanged
            // either way.
            if (limitAirflowToMinMax)
            {
                supplyAirflow = Calculation.Math.MathFunctions.MinMaxLimits(supplyAirflow, AirflowMin_scfm, AirflowMax_scfm);
                returnAirflow = Calculation.Math.MathFunctions.MinMaxLimits(returnAirflow, AirflowMin_scfm, AirflowMax_scfm);
                inputs.SupplyAirFlow = supplyAirflow;
                inputs.ReturnAirFlow = returnAirflow;
            }

            return inputs;
        }

        /// <summary>
        /// Cooling and dehumidification use the summer outputs, and the three heating modes use the
        /// winter outputs. Any other mode throws a PlatformException carrying that mode.
        /// </summary>
        private AHRIOutputs GetSeasonalOutputs(AHRIDesignPointOutputs values, UnitOperationMode mode)
        {
            switch (mode)
            {
                case UnitOperationMode.CoolingOn:
                case UnitOperationMode.DehumOn:
                    return values.SummerOutputs;
                case UnitOperationMode.HeatingOn:
                case UnitOperationMode.HeatingGasOn:
                case UnitOperationMode.HeatingElectricOn:
                    return values.WinterOutputs;
                default:
                    throw new PlatformException(FeatureString, "Operating mode not defined for fixed plate calculation.")
                    {
                        OperatingMode = mode
                    };
            }
        }

        /// <summary>
        /// Runs one plate calculation only for its pressure losses. Leaving points copy the
        /// entering conditions with only the pressure lowered, and every recovery, capacity,
        /// effectiveness and defrost value is zero.
        /// </summary>
        protected override void CalculatePerformanceComponentOff()
        {
            AHRIInputs inputs = CreateInputs(limitAirflowToMinMax: true, isNetFlowInput: true);
            AHRICalc calculator = new AHRICalc();
            AHRIDesignPointOutputs outputs = new AHRIDesignPointOutputs();
            calculator.PlateCalc(inputs, ref outputs);
            
            // With checkRH false, a code 6 gets the generic message instead of the outside air
            // hint.
            CheckAirXErrors(outputs, false);
            AHRIOutputs relevantValues = GetSeasonalOutputs(outputs, OperatingMode);

            PressureDropAirSide1_inwg = relevantValues.SupplySidePressureLoss;
            PressureDropAirSide2_inwg = relevantValues.ExhaustSidePressureLoss;
            EnthalpyRecoveryRatio = 0;
            SensibleEnergyRecoveryRatio = 0;
            EATR = 0;
            OACF = 0;

            AirStream2Leaving = new AirStreamPoint(AirStream2Entering)
            {
                RelativePressure_inwg = AirStream2Entering.RelativePressure_inwg - PressureDropAirSide2_inwg
            };
            AirStream1Leaving = new AirStreamPoint(AirStream1Entering)
            {
                RelativePressure_inwg = AirStream1Entering.RelativePressure_inwg - PressureDropAirSide1_inwg
            };
            CapacityTotal_btuHOUR = 0;
            CapacityLatent_btuHOUR = 0;
            CapacitySensible_btuHOUR = 0;

            EffectivenessTotal = 0;
            EffectivenessSensible = 0;
            EffectivenessLatent = 0;

            CapacityTotalDefrost_btuHOUR = 0;
            CapacitySensibleDefrost_btuHOUR = 0;
            CapacityLatentDefrost_btuHOUR = 0;
            AirStream1LeavingDefrost = new AirStreamPoint(AirStream1Leaving);
            AirStream2LeavingDefrost = new AirStreamPoint(AirStream2Leaving);
        }

        /// <summary>
        /// Converts calculator error codes into InvalidInputsCalculationException. A null code list
        /// passes, and so does a list holding only code 19. Otherwise the codes are walked in order
        /// and the first code other than 19 throws; when checkRH is set, code 6 gets the
        /// temperature/airflow hint instead.
        /// </summary>
        private void CheckAirXErrors(AHRIDesignPointOutputs outputs, bool checkRH = false)
        {
            // Frame 1 is the direct caller, whose method name goes into the generic error message.
            string callingMethod = new StackTrace().GetFrame(1).GetMethod().Name;
            List<string> errorMessages = outputs.ErrorMessages;
            List<int> errorCodes = outputs.ErrorCodes;
            string currentMode = OperatingMode.ToString().ToLower();
            if (errorCodes != null)
            {
                // Should only have one error from AirX
                if (!errorCodes.Any(code => code == 19) || errorCodes.Count > 1)
                {
                    // Deal with others
                    for (int i = 0; i < errorCodes.Count; i++)
                    {
                        int code = errorCodes[i];
                        // Messages are read by the same index as codes, so the two lists are
                        // expected to line up.
                        string message = errorMessages[i];

                        // Relative humidity above minimum limit or 100%. Raise an exception for higher-level processing
                        if (checkRH && code == 6)
                        {
                            throw new InvalidInputsCalculationException(FeatureString,
                                $"The EvroNix DLL was unable to calculate performance for the input conditions in {currentMode} mode.\n" +
                                $"Please try raising the outside air temperature or decreasing the outside air airflow.");
                        }

                        if (code != 19)
                        {
                            throw new InvalidInputsCalculationException(FeatureString,
                                $"The EvroNix DLL raised an error while in '{GetType().Assembly.GetName().Name}' by '{callingMethod}': \n{message}");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets OperatingMode, checks both flows against the plate minimum, and runs the airflow
        /// iteration with any excess over the maximum treated as bypass. It returns the seasonal
        /// outdoor airflow.
        /// </summary>
        internal override double CalculateRequiredOutsideAir(UnitOperationMode mode)
        {
            OperatingMode = mode;

            // .Value throws InvalidOperationException when no station 2 target is stored yet.
            double station2Target = Station2Target_scfm.Value;
            double returnAir = AirStream2Entering.Airflow_SCFM;
            double bypassOutsideAir = 0;
            double bypassReturnAir = 0;

            // See if over max - don't need to check min
            if (station2Target > AirflowMax_scfm)
            {
                // Example: a target of 12000 with a maximum of 10000 gives a 2000 bypass, so the
                // iteration aims for a calculated supply of 10000.
                bypassOutsideAir = station2Target - AirflowMax_scfm;
            }

            if (returnAir > AirflowMax_scfm)
            {
                bypassReturnAir = returnAir - AirflowMax_scfm;
            }

            // Rounding to whole SCFM means 499.6 against a 500 minimum does not throw.
            if (Math.Round(station2Target) < Math.Round(AirflowMin_scfm))
            {
                throw new ExceedsOperatingLimitsException(FeatureString,
                    $"The current outside airflow of {ExceptionHelper.FormatValue_SCFM(station2Target)} is below the minimum of {ExceptionHelper.FormatValue_SCFM(AirflowMin_scfm)} required by the selected fixed plate.");
            }

            // The same whole-SCFM rounding applies to the return flow check.
            if (Math.Round(returnAir) < Math.Round(AirflowMin_scfm))
            {
                throw new ExceedsOperatingLimitsException(FeatureString,
                    $"The current return airflow of {ExceptionHelper.FormatValue_SCFM(returnAir)} is below the minimum of {ExceptionHelper.FormatValue_SCFM(AirflowMin_scfm)} required by the selected fixed plate.");
            }

            // Setup bypass flows
            AHRIDesignPointOutputs performance = CalculatePerformance_GrossAirflowInputWorkaround(bypassOutsideAir, bypassReturnAir, station2Target, returnAir);
            
            // The result set is chosen by the mode argument, which equals OperatingMode after the
            // assignment above.
            AHRIOutputs seasonalPerformanceValues = GetSeasonalOutputs(performance, mode);
            return seasonalPerformanceValues.OutdoorAirFlow;
        }

        // This is a hacked version that replicates the AirxchangeCalculate function in EvroNix.RecoveryCalc
        // The issue is that the calculation is based on SA and RA airflow but we typically know the OA and EX airflow so we need to iterate
        // Limiting the airflow to minimum and maximum airflow results in unreliable calculations
        // Use non-limited airflows to iterate through the calculation and them limit the airflows to minimum and maximum within the code
        private AHRIDesignPointOutputs CalculatePerformance_GrossAirflowInputWorkaround(double airflowOutsideAirBypass_scfm, double airflowExhaustAirBypass_scfm, double airflowStation2Target_scfm, double airflowStation3Target_scfm)
        {
            // Starts from inputs already passed through MinMaxLimits. Each pass compares the
            // calculated flows plus bypass with the targets and moves the input flow by the error.
            AHRIInputs inputs = CreateInputs(limitAirflowToMinMax: true, isNetFlowInput: true);

            // First with limited airflows
            AHRIDesignPointOutputs performance = new AHRIDesignPointOutputs();
            AHRICalc calculator = new AHRICalc();
            calculator.PlateCalc(inputs, ref performance);

            bool converged = false;
            double tolerance = 0.001;
            int numTimesHitMin = 0;
            int numTimesHitMax = 0;
            int numTimesHitExMin = 0;
            int numTimesHitExMax = 0;
            int iters = 0;
            int maxIters = 50;
            // The loop runs at most 50 passes. A pass that still changes an input leaves converged
            // false, and running out of passes throws ExceedsIterationLimitsException.
            while (!converged && iters++ < maxIters)
            {
                converged = true;
                AHRIOutputs relevantValues = GetSeasonalOutputs(performance, OperatingMode);
                // Errors from the first calculation are checked on the first pass; later results
                // are also checked right after each rerun.
                CheckAirXErrors(performance, false);

                double outdoorAir = relevantValues.SupplyAirFlow;
                double returnAir = relevantValues.ReturnAirFlow;

                // Outdoor airflow loop
                double omaDifference = (outdoorAir + airflowOutsideAirBypass_scfm) - airflowStation2Target_scfm;
                // Example: a target of 1000, no bypass and a calculated supply of 980 give a
                // difference of -20, so the supply input rises by 20 for the next run. An input
                // found outside the range is set to the nearest limit instead, and that limit's
                // counter goes up.
                if (Math.Abs(omaDifference) > tolerance && !(numTimesHitMin > 2 || numTimesHitMax > 2))
                {
                    converged = false;
                    if (inputs.SupplyAirFlow < AirflowMin_scfm)
                    {
                        inputs.SupplyAirFlow = AirflowMin_scfm;
                        numTimesHitMin++;
                    }
                    else if (inputs.SupplyAirFlow > AirflowMax_scfm)
                    {
                        inputs.SupplyAirFlow = AirflowMax_scfm;
                        numTimesHitMax++;
                    }
                    else
                    {
                        inputs.SupplyAirFlow -= omaDifference;
                    }
                }

                // The third clamp to the same limit ends the search with an exception naming that
                // limit.
                if (numTimesHitMin == 3)
                {
                    throw new ExceedsOperatingLimitsException(FeatureString,
                        $"The target outside airflow is below the fixed plate minimum of {ExceptionHelper.FormatValue_SCFM(AirflowMin_scfm)} SCFM");
                }

                if (numTimesHitMax == 3)
                {
                    throw new ExceedsOperatingLimitsException(FeatureString,
                        $"The target outside airflow is above the fixed plate maximum of {ExceptionHelper.FormatValue_SCFM(AirflowMax_scfm)} SCFM");
                }

                // Exhaust airflow loop
                double excaDifference = (returnAir + airflowExhaustAirBypass_scfm) - airflowStation3Target_scfm; // returnAir = exhaustAir
                // The return side uses the same scheme with its own limit counters, compared
                // against the station 3 target.
                if (Math.Abs(excaDifference) > tolerance && !(numTimesHitExMin > 2 || numTimesHitExMax > 2))
                {
                    converged = false;

                    if (inputs.ReturnAirFlow < AirflowMin_scfm)
                    {
                        inputs.ReturnAirFlow = AirflowMin_scfm;
                        numTimesHitExMin++;
                    }
                    else if (inputs.ReturnAirFlow > AirflowMax_scfm)
                    {
                        inputs.ReturnAirFlow = AirflowMax_scfm;
                        numTimesHitExMax++;
                    }
                    else
                    {
                        inputs.ReturnAirFlow -= excaDifference;
                    }
                }

                if (numTimesHitExMin == 3)
                {
                    throw new ExceedsOperatingLimitsException(FeatureString,
                        $"The target exhaust airflow is below the fixed plate minimum of {ExceptionHelper.FormatValue_SCFM(AirflowMin_scfm)} SCFM");
                }

                if (numTimesHitExMax == 3)
                {
                    throw new ExceedsOperatingLimitsException(FeatureString,
                        $"The target exhaust airflow is above the fixed plate maximum of {ExceptionHelper.FormatValue_SCFM(AirflowMax_scfm)} SCFM");
                }

                // The calculator is rerun only when some input changed, so a converged pass
                // returns the last checked result.
                if (!converged)
                {
                    // Calculate using new input value
                    calculator.PlateCalc(inputs, ref performance);
                    CheckAirXErrors(performance, false);
                }
            }

            if (!converged)
            {
                throw new ExceedsIterationLimitsException(FeatureString, (FeatureString)null, "Unable to calculate airflows for Airxchange fixed plate.");
            }

            return performance;
        }
    }
}
