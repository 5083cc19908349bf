/*
 * Computes heat wheel performance by running the AirX engine (Calculate.CalculateOutputs) for one
 * wheel and scaling the results by Quantity. The on path first runs a search that adjusts the
 * per-wheel fresh and outlet flows until the engine's supply and return flows match the supply
 * target and the entering exhaust flow; any flow above the wheel maximum counts as bypass. It then
 * maps the engine's summer or winter leaving conditions onto the two streams, signs the latent
 * capacity and applies a defrost blend in cold conditions. The off path runs the engine only for
 * pressure drops and passes the entering air through unchanged. The search stores net flows, and
 * the next CreateInputs call starts from them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.FeatureStrings;

using AirXDLL;
using System.Diagnostics;
using S = QUANOTO.Platform.Domain.Domain;
using QUANOTO.Platform.Calculation.Psychrometric;

namespace QUANOTO.Platform.Performance
{
    class EnergyRecoveryHeatExchanger_AirX : EnergyRecoveryHeatExchanger
    {
        internal override string SoftwareVersion => "1.1.0.0";
        /// <summary>
        /// Read once, when the type is initialized, from AirXDLL.dll through
        /// Static.GetAssemblyVersion; this is separate from the fixed string that SoftwareVersion
        /// returns.
        /// </summary>
        private static readonly string StaticSoftwareVersion = Static.GetAssemblyVersion("AirXDLL.dll");

        public EnergyRecoveryHeatExchanger_AirX(HeatExchangerHeatWheel data, EnergyRecoveryType type, FeatureString fs = null)
            : base(data, type, fs)
        {

        }

        protected override void CalculatePerformanceComponentOn()
        {
            // Stream 1 sits in the engine's outdoor slots, so this is true when the outside air is
            // warmer than stream 2. The flag picks which engine leaving set is used, how latent
            // capacity is signed and whether defrost can apply.
            bool isHotInIsOutsideAir = AirStream1Entering.DryBulb > AirStream2Entering.DryBulb;

            /********** CALCULATE INPUT OBJECTS ****************/
            FunctionDLLInputs inputs;
            CalculatedOutputs outputs;
            List<ErrFlags> errorFlags;
            double supplyGrossFlow;
            // Solves the per-wheel flows and leaves the matching engine outputs in outputs; the
            // bypass value returned in the last argument is not used on this path.
            CalculatePerformance_GrossAirflowInputWorkaround(out inputs, out outputs, out errorFlags, out supplyGrossFlow);

            // Exhaust-side values come back first and fill stream 2 (ldb2, lhr2); outside-air
            // values fill stream 1 (ldb1, lhr1).
            GetLeavingAirTemperatures(outputs, isHotInIsOutsideAir, out double ldb2, out double lhr2, out double ldb1, out double lhr1);
            CheckAirXErrors(outputs, errorFlags);

            PressureDropAirSide1_inwg = outputs.SupPressDrop;
            PressureDropAirSide2_inwg = outputs.ExhPressDrop;

            EATR = outputs.EATR;
            OACF = outputs.OACF;

            // The engine works per wheel, so its SupplyFlow and ExhaustFlow are multiplied by
            // Quantity. Leaving relative pressure is entering pressure minus the engine's pressure
            // drop.
            AirStream1Leaving = new AirStreamPoint(
                AirStreamPointFlowInputOption.GrossStandardVolumetricAirFlow,
                outputs.SupplyFlow * Quantity,
                PsychrometricInputOption.DryBulbWithHumidityRatio,
                ldb1,
                lhr1,
                AirStream1Entering.Altitude)
            {
                RelativePressure = AirStream1Entering.RelativePressure - PressureDropAirSide1_inwg
            };
            AirStream2Leaving = new AirStreamPoint(
                AirStreamPointFlowInputOption.GrossStandardVolumetricAirFlow,
                outputs.ExhaustFlow * Quantity,
                PsychrometricInputOption.DryBulbWithHumidityRatio,
                ldb2,
                lhr2,
                AirStream1Entering.Altitude)
            {
                RelativePressure = AirStream2Entering.RelativePressure - PressureDropAirSide2_inwg
            };

            // The copies keep the leaving conditions but swap in the engine's FreshSCFM and
            // ExhaustSCFM. These per-wheel flows times Quantity overwrite the net totals the
            // search just stored, and the next CreateInputs call starts from them.
            var as1Net = AirStream1Leaving.CopyOf();
            var as2Net = AirStream2Leaving.CopyOf();

            as1Net.UpdateFlowRates(AirStreamPointFlowInputOption.GrossStandardVolumetricAirFlow, outputs.FreshSCFM);
            as2Net.UpdateFlowRates(AirStreamPointFlowInputOption.GrossStandardVolumetricAirFlow, outputs.ExhaustSCFM);
            AirflowAirStream1Net_scfm = as1Net.StandardVolumetricFlowRate * Quantity;
            AirflowAirStream1Net_acfm = as1Net.ActualVolumetricFlowRate * Quantity;
            AirflowAirStream2Net_scfm = as2Net.StandardVolumetricFlowRate * Quantity;
            AirflowAirStream2Net_acfm = as2Net.ActualVolumetricFlowRate * Quantity;

            // Magnitudes only: the sign of sensible capacity is dropped, and latent gets its sign
            // from the humidity comparison below.
            CapacitySensible_btuHOUR = Math.Abs(outputs.OARecoveredSensibleSum) * Quantity;
            CapacityLatent_btuHOUR = Math.Abs(outputs.OARecoveredLatentSum) * Quantity;

            // Latent is negative when the warmer stream is the drier one. Examples: warm outside
            // air that is drier than stream 2, or cool outside air that is more humid than stream
            // 2.
            if (isHotInIsOutsideAir)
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


            CapacityTotal_btuHOUR = CapacitySensible_btuHOUR + CapacityLatent_btuHOUR;

            EffectivenessTotal = outputs.TotalEffSummer;
            EffectivenessSensible = outputs.SensibleEffectiveness;
            EffectivenessLatent = outputs.LatentEffectiveness;

            CapacityTotalDefrost_btuHOUR = 0;
            CapacitySensibleDefrost_btuHOUR = 0;
            CapacityLatentDefrost_btuHOUR = 0;

            // Without defrost, these copies equal the normal leaving points while the defrost
            // capacities stay zero.
            AirStream1LeavingDefrost = AirStream1Leaving.CopyOf();
            AirStream2LeavingDefrost = AirStream2Leaving.CopyOf();

            // Defrost applies only when the outside air is not warmer and stream 2 leaves at a dry
            // bulb of 15 or below. Capacities are scaled by 14/15, and leaving conditions shift
            // 1/15 of the way back toward entering.
            if (!isHotInIsOutsideAir && AirStream2Leaving.DryBulb <= 15)
            {
                var f = 1.0 / 15;
                var f2 = 1 - f;

                CapacityTotalDefrost_btuHOUR = CapacityTotal_btuHOUR * f2;
                CapacitySensibleDefrost_btuHOUR = CapacitySensible_btuHOUR * f2;
                CapacityLatentDefrost_btuHOUR = CapacityLatent_btuHOUR * f2;

                // Example: entering 0 and leaving 60 gives 60 × 14/15 + 0 × 1/15 = 56; humidity
                // ratio is blended the same way.
                var db1 = (AirStream1Leaving.DryBulb) * f2 + (AirStream1Entering.DryBulb) * f;
                var hr1 = (AirStream1Leaving.HumidityRatio) * f2 + (AirStream1Entering.HumidityRatio) * f;
                AirStream1LeavingDefrost.UpdateConditions(PsychrometricInputOption.DryBulbHumidityRatio, db1, hr1, AirStream1Leaving.Altitude);

                var db2 = (AirStream2Leaving.DryBulb) * f2 + (AirStream2Entering.DryBulb) * f;
                var hr2 = (AirStream2Leaving.HumidityRatio) * f2 + (AirStream2Entering.HumidityRatio) * f;
                AirStream2LeavingDefrost.UpdateConditions(PsychrometricInputOption.DryBulbHumidityRatio, db2, hr2, AirStream2Leaving.Altitude);
            }
        }

        protected override void CalculatePerformanceComponentOff()
        {
            // The engine still runs with the clamped entering flows so the off path can report
            // pressure drops; capacities, effectiveness, EATR and OACF are all zeroed.
            var inputs = CreateInputs();
            var outputs = new CalculatedOutputs();
            var errorFlags = new List<ErrFlags>();

            var engine = new Calculate();
            engine.CalculateOutputs(inputs, ref outputs, ref errorFlags);

            PressureDropAirSide1_inwg = outputs.SupPressDrop;
            PressureDropAirSide2_inwg = outputs.ExhPressDrop;

            EATR = 0;
            OACF = 0;

            // Leaving air equals entering air apart from relative pressure, which drops by the
            // engine's pressure drop for that side.
            AirStream2Leaving = AirStream2Entering.CopyOf();
            AirStream2Leaving.RelativePressure = AirStream2Entering.RelativePressure - PressureDropAirSide2_inwg;

            AirStream1Leaving = AirStream1Entering.CopyOf();
            AirStream1Leaving.RelativePressure = AirStream1Entering.RelativePressure - PressureDropAirSide1_inwg;

            CapacityTotal_btuHOUR = 0;
            CapacityLatent_btuHOUR = 0;
            CapacitySensible_btuHOUR = 0;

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
        /// Both engine condition slots receive the same entering air (see CreateInputs). When
        /// isOutsideAirHot is true this picks the ...sNet outputs; otherwise it picks the ...wNet
        /// outputs.
        /// </summary>
        private void GetLeavingAirTemperatures(CalculatedOutputs outputs, bool isOutsideAirHot, out double leavingExhaustAirDryBulb, out double leavingExhaustAirHumidityRatio, out double leavingOutsideAirDryBulb, out double leavingOutsideAirHumidityRatio)
        {
            if (isOutsideAirHot)
            {
                leavingExhaustAirDryBulb = outputs.DbexhsNet;
                leavingExhaustAirHumidityRatio = outputs.HrexhsNet;
                leavingOutsideAirDryBulb = outputs.DBSupSNet;
                leavingOutsideAirHumidityRatio = outputs.HRSupSNet;
            }
            else
            {
                leavingExhaustAirDryBulb = outputs.DbexhwNet;
                leavingExhaustAirHumidityRatio = outputs.HrexhwNet;
                leavingOutsideAirDryBulb = outputs.DbsupwNet;
                leavingOutsideAirHumidityRatio = outputs.HRsupwNet;
            }
        }

        private FunctionDLLInputs CreateInputs()
        {
            // The same entering conditions go into both the Sum and Win slots. Wheels is always 1,
            // because multiple wheels are handled by dividing flows by Quantity.
            var inputs = new FunctionDLLInputs
            {
                AirInlet = new AirInlets
                {
                    InDBSum = AirStream2Entering.DryBulb,
                    InWBSum = AirStream2Entering.WetBulb,
                    OutDBSum = AirStream1Entering.DryBulb,
                    OutWBSum = AirStream1Entering.WetBulb,
                    InDBWin = AirStream2Entering.DryBulb,
                    InWBWin = AirStream2Entering.WetBulb,
                    OutDBWin = AirStream1Entering.DryBulb,
                    OutWBWin = AirStream1Entering.WetBulb
                },
                AirFlows = new AirFlows(),
                Location = new Location
                {
                    Elevation = AirStream1Entering.Altitude
                },
                UnitPressures = new UnitPressures
                {
                    SSPress = AirStream1Entering.RelativePressure,
                    SSPresT = "oa",
                    ESPress = AirStream2Entering.RelativePressure,
                    ESPresT = "ra"
                },
                ModelParam = new ModelParams
                {
                    Sensible = Type == EnergyRecoveryType.Sensible,
                    Wheels = 1,
                    Model = Model,
                    HasPurge = HasPurge,
                    PurgeAngle = PurgeAngle_deg
                },
                ConfigFileLocation = AssemblyDirectoryPath,
                FanEff = 40,
                FrostControl = 0
            };

            // Prefers the net flow stored by an earlier run, so a repeated calculation starts near
            // its last solution; otherwise it uses the entering flow rate.
            double airflowStream1 = AirflowAirStream1Net_scfm ?? AirStream1Entering.StandardVolumetricFlowRate;
            double airflowStream2 = AirflowAirStream2Net_scfm ?? AirStream2Entering.StandardVolumetricFlowRate;

            // The total-unit limits are applied before dividing per wheel. Example: 4000 with
            // Quantity 2 gives 2000 per wheel.
            airflowStream1 = Mathematics.MinMax(airflowStream1, AirflowMin_scfm, AirflowMax_scfm);
            airflowStream2 = Mathematics.MinMax(airflowStream2, AirflowMin_scfm, AirflowMax_scfm);

            // Stream 1 feeds FreshFlow and stream 2 feeds OutFlow.
            inputs.AirFlows.FreshFlow = airflowStream1 / Quantity;
            inputs.AirFlows.OutFlow = airflowStream2 / Quantity;

            return inputs;
        }

        private void CheckAirXErrors(CalculatedOutputs outputs, List<ErrFlags> errors, bool checkRH = false)
        {
            const int AirLoopError = 19;
            const int StandardWarning = 6;

            // Frame 1 is the caller of this method, so the thrown message names the AirX method
            // that ran the engine.
            var methodName = new StackTrace().GetFrame(1).GetMethod().Name;

            bool hasAirLoopError = false;
            bool hasStandardWarning = false;
            ErrFlags firstOtherError = null;

            // Error types AirLoopError and StandardWarning are tolerated. Any other error type is
            // fatal, and only the first one found is remembered.
            foreach (var error in errors)
            {
                if (error.ErrType == AirLoopError)
                {
                    hasAirLoopError = true;
                }
                else if (error.ErrType == StandardWarning)
                {
                    hasStandardWarning = true;
                }
                else if (firstOtherError == null)
                {
                    firstOtherError = error;
                }
            }

            // Only the first intolerable error text is reported when one is present.
            if (firstOtherError != null)
            {
                var errorText = firstOtherError.ErrText;
                // First intolerable error is used.
                throw new InvalidInputsCalculationException(FeatureString, "The AirX DLL raised an error while in '" + GetType().Assembly.GetName().Name + "' by '" + methodName + "':\n" + errorText);
            }
            // Tolerated flags only matter when the caller asks for the check; they throw only if
            // either engine relative humidity output goes above 100.
            if ((hasAirLoopError || hasStandardWarning) && checkRH)
            {
                if (outputs.RHSupSNet > 100 || outputs.RHsupwNet > 100)
                {
                    throw new InvalidInputsCalculationException(FeatureString, "The AirX DLL was unable to calculate performance for the input conditions in " + OperatingMode.ToString().ToLower() + " mode.\n" +
                                                                                @"Please try raising the outside air temperature or decreasing the outside air CFM.");
                }
            }
        }

        /// <summary>
        /// Returns the engine's OutdoorFlow per wheel times Quantity plus the total bypass.
        /// Example: 1800 per wheel with Quantity 2 and 500 of bypass gives 4100. It also overwrites
        /// OperatingMode, the target and the net flows.
        /// </summary>
        internal override double CalculateRequiredOutsideAir(UnitOperationMode mode, double airflowTarget_scfm)
        {
            //Make sure to calculate with same airflow method
            OperatingMode = mode;
            AirflowSupplyTarget_scfm = airflowTarget_scfm;
            CalculatePerformance_GrossAirflowInputWorkaround(
                out FunctionDLLInputs inputs,
                out CalculatedOutputs output,
                out List<ErrFlags> errorFlags,
                out double airflowOutsideAirBypass_scfm);

            return output.OutdoorFlow * Quantity + airflowOutsideAirBypass_scfm;
        }

        /// <summary>
        /// Per-wheel search that drives the engine's SupplyFlow plus bypass toward the supply
        /// target and its ReturnFlow plus the exhaust excess toward the entering exhaust flow. Both
        /// adjust by subtracting the error from the engine input each pass.
        /// </summary>
        private void CalculatePerformance_GrossAirflowInputWorkaround(out FunctionDLLInputs inputs, out CalculatedOutputs outputs, out List<ErrFlags> errorFlags, out double airflowOutsideAirBypass_scfm)
        {
            airflowOutsideAirBypass_scfm = 0;
            double exhaustAirflowMax = 0;

            // Supply above the total maximum is treated as bypass. Example: a target of 12000 with
            // a maximum of 10000 gives 2000 of bypass.
            if (AirflowSupplyTarget_scfm.Value > AirflowMax_scfm)
            {
                airflowOutsideAirBypass_scfm = AirflowSupplyTarget_scfm.Value - AirflowMax_scfm;
            }
            //Remove exhaust airflow that is above maximum of heat wheel as this airflow is bypassing.
            if (AirStream2Entering.StandardVolumetricFlowRate > AirflowMax_scfm)
            {
                // Exhaust above the maximum is held the same way and added to the engine
                // ReturnFlow when the exhaust error is formed.
                exhaustAirflowMax = AirStream2Entering.StandardVolumetricFlowRate - AirflowMax_scfm;
            }

            double supplyAirflow = AirflowSupplyTarget_scfm.Value;
            double exhaustAirflow = AirStream2Entering.StandardVolumetricFlowRate;

            // Both values are rounded before comparing, so a target only a fraction below the
            // raised minimum still passes.
            if (Math.Round(AirflowSupplyTarget_scfm.Value) < Math.Round(AirflowMin_scfm))
            {
                throw new ExceedsOperatingLimitsException(FeatureString, String.Format("The current outside airflow of {0} CFM is below the minimum of {1} CFM required by the selected heat wheel.", AirflowSupplyTarget_scfm.Value, AirflowMin_scfm));
            }
            if (Math.Round(AirStream2Entering.StandardVolumetricFlowRate) < Math.Round(AirflowMin_scfm))
            {
                throw new ExceedsOperatingLimitsException(FeatureString, String.Format("The current exhaust airflow of {0} CFM is below the minimum of {1} CFM required by the selected heat wheel.", AirStream2Entering.StandardVolumetricFlowRate, AirflowMin_scfm));
            }
            inputs = CreateInputs();
            outputs = new CalculatedOutputs();
            errorFlags = new List<ErrFlags>();
            //Bypass flow option seems to throw wrong point on psych chart with low flows and low temperature.

            var engine = new Calculate();
            // The first run starts from the clamped CreateInputs flows. Any fatal engine error
            // throws here, and the RH check is not applied on this run.
            engine.CalculateOutputs(inputs.Copy(), ref outputs, ref errorFlags);

            CheckAirXErrors(outputs, errorFlags);

            int supplyH2TooLow = 0;
            int supplyH2TooHigh = 0;
            int exhaustH2TooLow = 0;
            int exhaustH2TooHigh = 0;
            // From here on every flow and limit is per wheel; the bypass total is restored at the
            // end.
            double supplyAirflowMin_EHW = AirflowMin_scfm / Quantity;
            double supplyAirflowMax_EHW = AirflowMax_scfm / Quantity;
            airflowOutsideAirBypass_scfm /= Quantity;
            supplyAirflow /= Quantity;
            exhaustAirflow /= Quantity;
            exhaustAirflowMax /= Quantity;
            bool isAnalytics = Config != null && Config.IsAnalytics;
            // Analytics runs stop after 10 passes and other runs after 50; running out of passes
            // without converging throws ExceedsIterationLimitsException below.
            var maxIterationSafety = isAnalytics ? 10 : 50; // For analytics, if we fail, fail quickly!
            var iterationCount = 0;
            var success = false;

            while (!success && iterationCount++ < maxIterationSafety)
            {
                success = true;
                var supplyFlow = outputs.SupplyFlow;
                var returnFlow = outputs.ReturnFlow;

                // Example: a per-wheel target of 2000 with no bypass, where the engine returned
                // 1950, gives an error of -50, so FreshFlow is raised by 50 for the next pass.
                double supplyFlowError = supplyFlow + (airflowOutsideAirBypass_scfm) - supplyAirflow;
                double supplyFlowErrorTol = 0.001;

                // An input outside the per-wheel limits is clamped and counted instead of
                // corrected. Three clamps on the same side end the search with
                // ExceedsOperatingLimitsException.
                if (Math.Abs(supplyFlowError) > supplyFlowErrorTol && supplyH2TooLow < 3)
                {
                    success = false;

                    if (inputs.AirFlows.FreshFlow < supplyAirflowMin_EHW)
                    {
                        inputs.AirFlows.FreshFlow = supplyAirflowMin_EHW;
                        supplyH2TooLow++;
                    }
                    else if (inputs.AirFlows.FreshFlow > supplyAirflowMax_EHW)
                    {
                        inputs.AirFlows.FreshFlow = supplyAirflowMax_EHW;
                        supplyH2TooHigh++;
                    }
                    else
                    {
                        inputs.AirFlows.FreshFlow -= supplyFlowError;
                    }
                }

                if (supplyH2TooLow == 3)
                {
                    throw new ExceedsOperatingLimitsException(FeatureString, String.Format("The target outside airflow is below the heat wheel minimum of {0:f0} SCFM", AirflowMin_scfm));
                }
                if (supplyH2TooHigh == 3)
                {
                    throw new ExceedsOperatingLimitsException(FeatureString, String.Format("The target outside airflow is above the heat wheel maximum of {0:f0} SCFM", AirflowMax_scfm));
                }

                double exhaustFlowError = returnFlow + exhaustAirflowMax - exhaustAirflow;
                double exhaustFlowErrorTol = 0.001;

                // The outlet flow is clamped against the same per-wheel limits as the fresh flow,
                // since the wheel has a single minimum and maximum.
                if (Math.Abs(exhaustFlowError) > exhaustFlowErrorTol && exhaustH2TooHigh < 3)
                {
                    success = false;

                    if (inputs.AirFlows.OutFlow < supplyAirflowMin_EHW)
                    {
                        inputs.AirFlows.OutFlow = supplyAirflowMin_EHW;
                        exhaustH2TooLow++;
                    }
                    else if (inputs.AirFlows.OutFlow > supplyAirflowMax_EHW)
                    {
                        inputs.AirFlows.OutFlow = supplyAirflowMax_EHW;
                        exhaustH2TooHigh++;
                    }
                    else
                    {
                        inputs.AirFlows.OutFlow -= exhaustFlowError;
                    }
                }

                if (exhaustH2TooLow == 3)
                {
                    throw new ExceedsOperatingLimitsException(FeatureString, String.Format("The target exhaust airflow is below the heat wheel minimum of {0:f0} SCFM", AirflowMin_scfm));
                }
                if (exhaustH2TooHigh == 3)
                {
                    throw new ExceedsOperatingLimitsException(FeatureString, String.Format("The target exhaust airflow is above the heat wheel maximum of {0:f0} SCFM", AirflowMax_scfm));
                }

                // The engine reruns only after an adjustment; this rerun also applies the RH
                // check, and a fatal error or a humidity above 100 throws here.
                if (!success)
                {
                    engine.CalculateOutputs(inputs.Copy(), ref outputs, ref errorFlags);
                    GetLeavingAirTemperatures(outputs, true, out double leavingExhaustAirDryBulb, out double leavingExhaustAirHumidityRatio, out double leavingOutsideAirDryBulb, out double leavingOutsideAirHumidityRatio);
                    CheckAirXErrors(outputs, errorFlags, true);
                }
            }

            if (!success)
            {
                throw new ExceedsIterationLimitsException(FeatureString, null, "Unable to calculate airflow for Airxchange heat wheel.");
            }

            // On success the solved per-wheel inputs become totals. ComponentOn later replaces
            // these net values with the engine's FreshSCFM and ExhaustSCFM.
            AirflowAirStream1Net_scfm = inputs.AirFlows.FreshFlow * Quantity;
            AirflowAirStream2Net_scfm = inputs.AirFlows.OutFlow * Quantity;
            airflowOutsideAirBypass_scfm *= Quantity;
        }
    }
}
