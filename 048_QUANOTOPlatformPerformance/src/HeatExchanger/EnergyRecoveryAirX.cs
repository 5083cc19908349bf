/*
 * Rates an air-to-air heat wheel by calling the AirXDLL Calculate routine and scaling its
 * per-wheel results up to whole-unit air stream points, capacities, effectiveness and pressure
 * drops. Load fills per-wheel limits and model data from a HeatExchangerHeatWheel record.
 * CalculatePerformance then takes one of two paths: the active path solves for wheel airflows and
 * reads leaving conditions, and the inactive path only reads pressure drops. The airflow solve
 * stores its converged wheel flows in private fields, and SetInputs reuses them on later calls.
 * Station2TargetAirFlow and both entering air streams must be set before any calculation.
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
using AirXDLL; 
using System; 
using System.Collections.Generic; 
using System.Diagnostics; 
using System.IO; 
using System.Linq; 
using System.Reflection; 
 
namespace QUANOTO.Platform.Performance.HeatExchanger
{
    internal class EnergyRecoveryAirX : IHeatExchangerAirToAir
    {
        /// <summary>
        /// Only read inside the airflow solve: when present with IsAnalytics set, it caps the solve
        /// loop and turns non-convergence into a PlatformException.
        /// </summary>
        internal PerformanceConfiguration Config;
        /// <summary>
        /// Attached to every exception this class throws, so callers can tell which configuration
        /// failed.
        /// </summary>
        private FeatureString FeatureString { get; set; }
        #region General Inputs
        /// <summary>
        /// Per-wheel supply flow found by the last airflow solve; while null, SetInputs falls back
        /// to the entering outside air SCFM divided by Quantity.
        /// </summary>
        private double? AirFlowBetweenStations1And2 { get; set; }
        /// <summary>
        /// Per-wheel exhaust flow found by the last airflow solve; while null, SetInputs falls back
        /// to the entering exhaust SCFM divided by Quantity.
        /// </summary>
        private double? AirFlowBetweenStations3And4 { get; set; }
        private double? Station1FlowOACFCorrected { get; set; }
        /// <summary>
        /// Whole-unit outside airflow target; it is cast straight to double in the solve, so a null
        /// value throws InvalidOperationException there.
        /// </summary>
        public double? Station2TargetAirFlow { get; set; }
        private double? AirFlowStation4Adjusted { get; set; }
        public string Model { get; set; }
        #endregion
        #region Outputs
        /// <summary>
        /// CapacityTotal_btuHR
        /// </summary>
        public double CapacityTotal_btuHR { get; private set; } 
        /// <summary>
        /// CapacitySensible_btuHR
        /// </summary>
        public double CapacitySensible_btuHR { get; private set; } 
        /// <summary>
        /// CapacityLatent_btuHR
        /// </summary>
        public double CapacityLatent_btuHR { get; private set; }
        /// <summary>
        /// CapacityTotalDefrost_btuHR
        /// </summary>
        public double CapacityTotalDefrost_btuHR { get; private set; } 
        /// <summary>
        /// CapacitySensibleDefrost_btuHR
        /// </summary>
        public double CapacitySensibleDefrost_btuHR { get; private set; } 
        /// <summary>
        /// CapacityLatentDefrost_btuHR
        /// </summary>
        public double CapacityLatentDefrost_btuHR { get; private set; } 
        /// <summary>
        /// EffectivenessTotal
        /// </summary>
        public double EffectivenessTotal { get; set; } 
        /// <summary>
        /// SensibleEffectiveness
        /// </summary>
        public double EffectivenessSensible { get; set; } 
        /// <summary>
        /// LatentEffectiveness
        /// </summary>
        public double EffectivenessLatent { get; set; } 
        /// <summary>
        /// PressureDropAirSide1
        /// </summary>
        public double PressureDropAirSide1 { get; set; } 
        /// <summary>
        /// PressureDropAirSide2
        /// </summary>
        public double PressureDropAirSide2 { get; set; } 
        /// <summary>
        /// AirStream1Entering
        /// </summary>
        public AirStreamPoint AirStream1Entering { get; set; } 
        /// <summary>
        /// NetSupplyAirflowSCFM
        /// </summary>
        public double NetSupplyAirflowSCFM { get; set; } 
        /// <summary>
        /// EATR
        /// </summary>
        public double EATR { get; set; } 
        /// <summary>
        /// OACF
        /// </summary>
        public double OACF { get; set; } 
        /// <summary>
        /// When false, SetInputs also forces PurgeAngle to 0, overwriting any value loaded or set
        /// earlier.
        /// </summary>
        public bool HasPurge { get; private set; } 
        /// <summary>
        /// Aluminize Link Mechanism Wheel: PurgeAngle
        /// Phenolic Belt Mechanism Wheel: NA (Default: 0)
        /// </summary>
        public double PurgeAngle { get; set; }
        /// <summary>
        /// RatedCFM
        /// </summary>
        public double RatedCFM { get; set; } 
        #endregion
        public AirStreamPoint AirStream1Leaving { get; set; } 
        public AirStreamPoint AirStream1LeavingDefrost { get; private set; } 
        public AirStreamPoint AirStream2Entering { get; set; } 
        public AirStreamPoint AirStream2Leaving { get; set; } 
        public AirStreamPoint AirStream2LeavingDefrost { get; private set; } 

        /// <summary>
        /// Side limits are per wheel; the Side1 minimum is the one both minimum-airflow checks in
        /// the solve compare against.
        /// </summary>
        public double AirFlowMaxSingleWheelSide1 { get; set; }
        public double AirFlowMinSingleWheelSide1 { get; set; }
        
        public double AirFlowMaxSingleWheelSide2 { get; set; }
        public double AirFlowMinSingleWheelSide2 { get; set; }
        /// <summary>
        /// Per-wheel minimum from the record's MinCFM; it is the lower clamp for wheel flows sent
        /// to the DLL and in the solve loop.
        /// </summary>
        private double AirFlowMinSingleWheelDefaultValue { get; set; } //used for single parameter calculations
        /// <summary>
        /// Per-wheel maximum from the record's MaxCFM; flow above it times Quantity becomes bypass,
        /// and it is the upper clamp for wheel flows.
        /// </summary>
        private double AirFlowMaxSingleWheelDefaultValue { get; set; } //used for single parameter calculations

        public EnergyRecoveryType EnergyRecoveryType { get; set; }
        public int Quantity { get; set; }
        public UnitOperationMode ActiveModesOfOperation { get; set; }
        public UnitOperationMode OperatingMode { get; private set; }
        /// <summary>
        /// OperatingMode is tested as a flag against the active set; a zero-valued mode always
        /// counts as active because HasFlag of zero is true.
        /// </summary>
        public bool IsComponentActive => ActiveModesOfOperation.HasFlag(OperatingMode);
        public string SoftwareVersion => "1.1.0.0";

        /// <summary>
        /// Leaves the type as None, and SetInputs throws NotImplementedException for None, so an
        /// instance built this way cannot calculate until EnergyRecoveryType is set.
        /// </summary>
        public EnergyRecoveryAirX()
        {
            EnergyRecoveryType = EnergyRecoveryType.None;
        }
        public EnergyRecoveryAirX(HeatExchangerHeatWheel data, EnergyRecoveryType type, FeatureString fs = null) : this()
        {
            FeatureString = fs;
            // Load divides the record's CFM limits by Quantity, so the record must carry a nonzero
            // Quantity.
            Load(data, type);
        }
        public void CalculatePerformance(UnitOperationMode operatingMode)
        {
            // Stored before the active check because both IsComponentActive and the RH error
            // message read OperatingMode.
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
        /// Calculate Performance with airflows set by the unit. The results matter, not the process
        /// </summary>
        private void CalculatePerformanceComponentOn()
        {
            // Strictly greater, so equal dry bulbs take the winter outputs and stay eligible for
            // the defrost derating below.
            bool isOutsideAirHot = AirStream1Entering.DryBulb > AirStream2Entering.DryBulb;
            // Solves the wheel flows so the DLL's supply and return flows meet the outside and
            // exhaust targets; the returned outputs come from the last converged DLL call.
            CalculateHeatWheelGivenStation2Flow(
                out FunctionDLLInputs inputs,
                out CalculatedOutputs outputs,
                out List<ErrFlags> errorFlags,
                out double airflowOutsideAirBypass)
                ;
            // Picks the summer or winter net leaving states and runs the error check with the RH
            // limit applied.
            GetLeavingAirTemperatures(
                outputs,
                errorFlags,
                isOutsideAirHot,
                out double leavingExhaustAirDryBulb,
                out double leavingExhaustAirHumidityRatio,
                out double leavingOutsideAirDryBulb,
                out double leavingOutsideAirHumidityRatio);

            PressureDropAirSide1 = outputs.SupPressDrop;
            PressureDropAirSide2 = outputs.ExhPressDrop;
            EATR = outputs.EATR;
            OACF = outputs.OACF;

            // Built on the entering exhaust mass flow, then re-flowed below from the DLL's
            // per-wheel exhaust flow.
            AirStream2Leaving = new AirStreamPoint(
                AirStreamPointFlowInputOption.MassFlow,
                AirStream2Entering.MassFlowRate,
                PsychrometricInputOption.DryBulbHumidityRatio,
                leavingExhaustAirDryBulb/*must be accurate for measuring EAT*/,
                leavingExhaustAirHumidityRatio,
                AirStream1Entering.Altitude
                )
            {
                RelativePressure = AirStream2Entering.RelativePressure - PressureDropAirSide2
            };

            // Leaving pressure is the entering relative pressure minus the DLL pressure drop for
            // the same side.
            AirStream1Leaving = new AirStreamPoint(
                AirStreamPointFlowInputOption.MassFlow,
                AirStream1Entering.MassFlowRate,
                PsychrometricInputOption.DryBulbHumidityRatio,
                leavingOutsideAirDryBulb,
                leavingOutsideAirHumidityRatio,
                AirStream1Entering.Altitude
                )
            {
                RelativePressure = AirStream1Entering.RelativePressure - PressureDropAirSide1
            };
            // The DLL works per wheel, so flows are multiplied by Quantity; for example, a
            // SupplyFlow of 1500 with Quantity 2 gives 3000 SCFM.
            AirStream1Leaving.UpdateFlowRates(AirStreamPointFlowInputOption.ScfmVolumeAndMassFlowRate, outputs.SupplyFlow * Quantity);
            // EATR is a percentage. For example, 3000 SCFM with an EATR of 5 gives 3000 × 0.95 =
            // 2850 net supply SCFM.
            NetSupplyAirflowSCFM = AirStream1Leaving.StandardVolumetricFlowRate * (1 - EATR / 100);

            AirStream2Leaving.UpdateFlowRates(AirStreamPointFlowInputOption.ScfmVolumeAndMassFlowRate, outputs.ExhaustFlow* Quantity);
            // Both capacities start as magnitudes scaled to the unit. Only latent gets a sign
            // below, so sensible capacity is never negative.
            CapacityLatent_btuHR = Math.Abs(outputs.OARecoveredLatentSum) * Quantity;
            CapacitySensible_btuHR = Math.Abs(outputs.OARecoveredSensibleSum) * Quantity;

            // Latent is negative when moisture moves against the temperature direction. For
            // example, outside air hotter but drier than exhaust turns sensible 10000 and latent
            // 3000 into a total of 10000 − 3000 = 7000.
            if (isOutsideAirHot)
            {

                if (AirStream1Entering.HumidityRatio < AirStream2Entering.HumidityRatio)
                {
                    CapacityLatent_btuHR *= -1;
                }
            }
            else
            {
                if (AirStream1Entering.HumidityRatio > AirStream2Entering.HumidityRatio)
                {
                    CapacityLatent_btuHR *= -1;
                }
            }
            CapacityTotal_btuHR = CapacitySensible_btuHR + CapacityLatent_btuHR;

            EffectivenessTotal = outputs.TotalEffSummer;
            EffectivenessSensible = outputs.SensibleEffectiveness;
            EffectivenessLatent = outputs.LatentEffectiveness;

            // Defrost values default to zero capacity and to leaving states equal to the normal
            // ones; they change only under the condition below.
            CapacityTotalDefrost_btuHR = 0;
            CapacitySensibleDefrost_btuHR = 0;
            CapacityLatentDefrost_btuHR = 0;
            AirStream1LeavingDefrost = AirStream1Leaving.CopyOf();
            AirStream2LeavingDefrost = AirStream2Leaving.CopyOf();
            // Applies only when outside air is not hotter than exhaust and the leaving exhaust dry
            // bulb is at or below 15.
            if (!isOutsideAirHot && AirStream2Leaving.DryBulb <= 15)
            {
                // Removes one fifteenth of the transfer. For example, a total of 15000 becomes
                // 15000 × 14/15 = 14000.
                double lostEffectiveness = 1.0 / 15;
                CapacityTotalDefrost_btuHR = CapacityTotal_btuHR * (1 - lostEffectiveness);
                CapacitySensibleDefrost_btuHR = CapacitySensible_btuHR * (1 - lostEffectiveness);
                CapacityLatentDefrost_btuHR = CapacityLatent_btuHR * (1 - lostEffectiveness);
                // Blends the leaving and entering states 14:1. For example, leaving at 60 and
                // entering at 0 gives 60 × 14/15 + 0 × 1/15 = 56.
                double outsideAirTW = AirStream1Leaving.DryBulb * (1 - lostEffectiveness) + AirStream1Entering.DryBulb * (lostEffectiveness);
                double outsideAirRatioTW = AirStream1Leaving.HumidityRatio * (1 - lostEffectiveness) + AirStream1Entering.HumidityRatio * (lostEffectiveness);
                AirStream1LeavingDefrost.UpdateConditions(PsychrometricInputOption.DryBulbHumidityRatio, outsideAirTW, outsideAirRatioTW, AirStream1Leaving.Altitude);
                double exhaustTW = AirStream2Leaving.DryBulb * (1 - lostEffectiveness) + AirStream2Entering.DryBulb * (lostEffectiveness);
                double exhaustRatioTW = AirStream2Leaving.HumidityRatio * (1 - lostEffectiveness) + AirStream2Entering.HumidityRatio * (lostEffectiveness);
                AirStream2LeavingDefrost.UpdateConditions(PsychrometricInputOption.DryBulbHumidityRatio, exhaustTW, exhaustRatioTW, AirStream2Leaving.Altitude);
            }

            return;
        }

        private void GetLeavingAirTemperatures(
            CalculatedOutputs outputs,
            List<ErrFlags> errorFlags,
            bool isOutsideAirHot,
            out double leavingExhaustAirDryBulb,
            out double leavingExhaustAirHumidityRatio,
            out double leavingOutsideAirDryBulb,
            out double leavingOutsideAirHumidityRatio
            )
        {
            // Summer net fields are used for hot outside air and winter net fields otherwise; both
            // are read from one DLL run, because SetInputs feeds the same entering states to both
            // seasons.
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

            // Runs after the out values are assigned, so a throw here leaves the caller's
            // variables set but unused.
            AirXDLLErrorCheck(outputs, errorFlags, checkRH: true);
        }
        /// <summary>
        /// Builds one per-wheel DLL input set from the entering streams; with limitAirFlowtoMinMax,
        /// both wheel flows are clamped to the per-wheel minimum and maximum before the call.
        /// </summary>
        private FunctionDLLInputs SetInputs(bool limitAirFlowtoMinMax = false)
        {
            FunctionDLLInputs results = new FunctionDLLInputs {
                AirInlet = new AirInlets(),
                AirFlows = new AirFlows(),
                Location = new Location(),
                UnitPressures = new UnitPressures(),
                ModelParam = new ModelParams()
            };

            results.AirInlet.InDBSum = AirStream2Entering.DryBulb;
            results.AirInlet.InWBSum = AirStream2Entering.WetBulb;
            results.AirInlet.OutDBSum = AirStream1Entering.DryBulb;
            results.AirInlet.OutWBSum = AirStream1Entering.WetBulb;
            // Uses the solved wheel flows when a previous solve stored them; otherwise the
            // entering SCFM divided by Quantity. For example, 6000 SCFM with Quantity 2 gives
            // 3000.
            results.AirFlows.FreshFlow = AirFlowBetweenStations1And2 ?? AirStream1Entering.StandardVolumetricFlowRate / Quantity;
            results.AirFlows.OutFlow = AirFlowBetweenStations3And4 ?? AirStream2Entering.StandardVolumetricFlowRate / Quantity;
            if (limitAirFlowtoMinMax)
            {
                results.AirFlows.OutFlow = MathFunctions.MinMaxLimits(results.AirFlows.OutFlow, AirFlowMinSingleWheelDefaultValue, AirFlowMaxSingleWheelDefaultValue);
                results.AirFlows.FreshFlow = MathFunctions.MinMaxLimits(results.AirFlows.FreshFlow, AirFlowMinSingleWheelDefaultValue, AirFlowMaxSingleWheelDefaultValue);
            }
            results.Location.Elevation = (double)AirStream1Entering.Altitude;
            results.UnitPressures.SSPress = AirStream1Entering.RelativePressure;
            results.UnitPressures.SSPresT = "oa";
            results.UnitPressures.ESPress = AirStream2Entering.RelativePressure;
            results.UnitPressures.ESPresT = "ra";

            // The DLL reads its configuration from the directory of the executing assembly. The
            // CodeBase URI is unescaped into a file path, and a trailing backslash is appended.
            var uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
            var directory = Uri.UnescapeDataString(uri.Path);
            results.ConfigFileLocation = Path.GetDirectoryName(directory) + "\\";

            // The winter inlet fields get the same states as the summer ones, so both result sets
            // describe the current conditions.
            results.AirInlet.InDBWin = AirStream2Entering.DryBulb;
            results.AirInlet.InWBWin = AirStream2Entering.WetBulb;
            results.AirInlet.OutDBWin = AirStream1Entering.DryBulb;
            results.AirInlet.OutWBWin = AirStream1Entering.WetBulb;
            // Only Sensible and SensibleAndLatent are mapped; None or any other value throws,
            // which stops every calculation path.
            switch (EnergyRecoveryType)
            {
                case EnergyRecoveryType.Sensible:
                    results.ModelParam.Sensible = true;
                    break;
                case EnergyRecoveryType.SensibleAndLatent:
                    results.ModelParam.Sensible = false;
                    break;
                case EnergyRecoveryType.None:
                default:
                    throw new NotImplementedException();                
            }           
            results.ModelParam.Wheels = 1;
            results.ModelParam.Model = Model;
            results.FanEff = 40;//doesn't affect outdoor air
            if (HasPurge)
            {
                results.ModelParam.HasPurge = true;
                results.ModelParam.PurgeAngle = PurgeAngle;
            }
            else
            {
                results.ModelParam.HasPurge = false;
                results.ModelParam.PurgeAngle = 0;
                PurgeAngle = 0;
            }
            // Frost control is always passed as zero; defrost is instead approximated in
            // CalculatePerformanceComponentOn by derating.
            results.FrostControl = 0;
            return results;
        }

        /// <summary>
        /// Calculate Performance with unit airflows set to minimum or maximum airflows to get pressure drop
        /// </summary>
        private void CalculatePerformanceComponentOff()
        {
            // Uses clamped flows so the DLL sees a flow inside the wheel's rated range even when
            // the unit's actual flow is outside it. Its error flags are not checked on this path.
            FunctionDLLInputs inputs = SetInputs(limitAirFlowtoMinMax: true);
            var outputs = new CalculatedOutputs();
            var errorFlags = new List<ErrFlags>();
            Calculate outputCalculator = new Calculate();
            outputCalculator.CalculateOutputs(inputs, ref outputs, ref errorFlags);
            PressureDropAirSide1 = outputs.SupPressDrop;
            PressureDropAirSide2 = outputs.ExhPressDrop;
            EATR = 0;
            OACF = 0;

            //copy flow directions to leaving (symmetrical)
            AirStream2Leaving = AirStream2Entering.CopyOf();
            AirStream2Leaving.RelativePressure = AirStream2Entering.RelativePressure - PressureDropAirSide2;
            AirStream1Leaving = AirStream1Entering.CopyOf();
            AirStream1Leaving.RelativePressure = AirStream1Entering.RelativePressure - PressureDropAirSide1;

            // All capacities and effectiveness are zeroed so values from an earlier active
            // calculation do not linger.
            CapacityTotal_btuHR = 0;
            CapacityLatent_btuHR = 0;
            CapacitySensible_btuHR = 0;
            EffectivenessTotal = 0;
            EffectivenessSensible = 0;
            EffectivenessLatent = 0;
            CapacityTotalDefrost_btuHR = 0;
            CapacitySensibleDefrost_btuHR = 0;
            CapacityLatentDefrost_btuHR = 0;
            AirStream1LeavingDefrost = AirStream1Leaving.CopyOf();
            AirStream2LeavingDefrost = AirStream2Leaving.CopyOf();

            return;
        }
        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // No pre-checks exist for this exchanger; the empty list lets callers treat it as
            // passing.
            return new List<ValidationResult>();
        }
        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return ValidationService.PostComponentPerformanceValidateEnergyRecovery(this);
        }

        #region Helpers
        private void Load(HeatExchangerHeatWheel data, EnergyRecoveryType type)
        {
            // Quantity is assigned first because every per-wheel limit below divides by it.
            Quantity = data.Quantity;
            Model = data.HeatwheelName;
            HasPurge = data.HasPurge;
            PurgeAngle = data.PurgeAngleDeg ?? 0;
            RatedCFM = data.RatedCFM ?? 0;
            EnergyRecoveryType = type;
            // Missing limits become 0. Both sides share the same per-wheel limits; for example, a
            // MaxCFM of 6000 with Quantity 2 gives 3000 per wheel on each side.
            AirFlowMaxSingleWheelSide1 = (data.MaxCFM ?? 0) / Quantity;
            AirFlowMinSingleWheelSide1 = (data.MinCFM ?? 0) / Quantity;
            AirFlowMaxSingleWheelSide2 = (data.MaxCFM ?? 0) / Quantity;
            AirFlowMinSingleWheelSide2 = (data.MinCFM ?? 0) / Quantity;
            AirFlowMinSingleWheelDefaultValue = (data.MinCFM ?? 0) / Quantity;
            AirFlowMaxSingleWheelDefaultValue = (data.MaxCFM ?? 0) / Quantity;
        }

        private void AirXDLLErrorCheck(
            CalculatedOutputs outputs,
            List<ErrFlags> errorFlags,
            bool checkRH = false)
        {
            // Takes the name of the calling method from the stack so the error message can say
            // where the DLL failed.
            string methodName = new StackTrace().GetFrame(1).GetMethod().Name;
            bool hasErrorType19or6 = errorFlags.Any(flag => (flag.ErrType == 19 || flag.ErrType == 6));
            // ErrType 19 and 6 are tolerated; the first flag of any other type stops the
            // calculation.
            ErrFlags intolerableFlag = errorFlags.FirstOrDefault(flag => flag.ErrType != 19 && flag.ErrType != 6);
            // Only the first flag of an intolerable type is reported; any others are dropped from
            // the message.
            if (intolerableFlag != null)
            {
                string message = intolerableFlag.ErrText;
                throw new InvalidInputsCalculationException("The AirX DLL raised an error while in '{0}' by '{1}': \n" + message, new object[] { this.GetType().Assembly.GetName().Name, methodName })
                {
                    FeatureString = FeatureString
                };
            }
            // The RH check runs only when tolerated flags exist. With no flags at all, a net RH
            // above 100 passes unchecked.
            if (errorFlags.Any() && (hasErrorType19or6) && checkRH)
            {
                // Either season's net supply RH above 100 rejects the result, even though only one
                // season's values are used.
                if (outputs.RHSupSNet > 100 || outputs.RHsupwNet > 100)//outside air is in a temperature range that the heat wheel is not rated to perform
                {
                    throw new InvalidInputsCalculationException("The AirX DLL was unable to calculate performance for the input conditions in {0} mode. Please try raising the outside air temperature or decreasing the outside air CFM.", new object[] { OperatingMode.ToString().ToLower() })
                    { FeatureString = FeatureString };
                }
            }
            return;
        }
        /// <summary>
        /// Adds a 10 percent margin to the minimum and rounds both limits. For example, a minimum
        /// of 500 becomes 550, and a maximum of 3000.4 becomes 3000.
        /// </summary>
        private void GetMinimumAndMaximumFlows(out double airFlowStation1Minimum, out double airFlowStation1Maximum, out double airFlowStation3Minimum, out double airFlowStation3Maximum)
        {
            var bufferOfAirFlowPercent = 0.1;
            airFlowStation1Minimum = Math.Round((AirFlowMinSingleWheelDefaultValue * (1 + bufferOfAirFlowPercent)));
            airFlowStation3Minimum = Math.Round((AirFlowMinSingleWheelDefaultValue * (1 + bufferOfAirFlowPercent)));
            airFlowStation1Maximum = Math.Round(AirFlowMaxSingleWheelDefaultValue);
            airFlowStation3Maximum = Math.Round(AirFlowMaxSingleWheelDefaultValue);
        }
        /// <summary>
        /// Returns the whole-unit outside airflow the wheel must draw to deliver the requested
        /// station 2 airflow, counting any bypass around the wheel.
        /// </summary>
        public double CalculateRequiredOutsideAir(UnitOperationMode operatingMode, double airFlowDesiredStation2)
        {
            OperatingMode = operatingMode;
            this.GetMinimumAndMaximumFlows(
                out double airFlowStation1Minimum,
                out double airFlowStation1Maximum,
                out double airFlowStation3Minimum,
                out double airFlowStation3Maximum);

            // Overwrites the side minimums with the buffered values. These stay in place
            // afterwards, so later solves also reject flows below the buffered minimum.
            AirFlowMinSingleWheelSide1 = airFlowStation1Minimum;
            AirFlowMinSingleWheelSide2 = airFlowStation3Minimum;
            Station2TargetAirFlow = airFlowDesiredStation2;

            CalculateHeatWheelGivenStation2Flow(
                out var inputs, out var outputs, out var errorFlags,
                out var airflowOutsideAirBypass);
            // For example, with Quantity 2, a per-wheel maximum of 3000 and a target of 7000, the
            // bypass is 1000; an OutdoorFlow of 3100 then returns 3100 × 2 + 1000 = 7200.
            return (outputs.OutdoorFlow * Quantity) + airflowOutsideAirBypass;
        }

        private void CalculateHeatWheelGivenStation2Flow(
            out FunctionDLLInputs inputs,
            out CalculatedOutputs outputs,
            out List<ErrFlags> errorFlags,
            out double airflowOutsideAirBypass)
        {
            // The exhaust target is the entering exhaust SCFM; both targets are whole-unit values
            // and are divided by Quantity for per-wheel comparisons.
            double exhaustAirflowTarget = AirStream2Entering.StandardVolumetricFlowRate;
            airflowOutsideAirBypass = 0;
            double exhaustAirflowBypass = 0;

            // Flow above the per-wheel maximum on either side is carried as bypass. For example, a
            // target of 7000 with Quantity 2 and a maximum of 3000 gives 7000 − 6000 = 1000.
            if ((double)Station2TargetAirFlow / Quantity > AirFlowMaxSingleWheelDefaultValue)
            {
                airflowOutsideAirBypass = (double)Station2TargetAirFlow - (AirFlowMaxSingleWheelDefaultValue * Quantity);
            }
            if (exhaustAirflowTarget / Quantity > AirFlowMaxSingleWheelDefaultValue)
            {
                exhaustAirflowBypass = exhaustAirflowTarget - (AirFlowMaxSingleWheelDefaultValue * Quantity);
            }

            
            
            double airflowOutsideAirSupplied = (double)Station2TargetAirFlow;

            // Compares rounded per-wheel values, so a shortfall under half a CFM per wheel still
            // passes.
            if (Math.Round((double)Station2TargetAirFlow / Quantity) < Math.Round(AirFlowMinSingleWheelSide1))
            {
                throw new ExceedsOperatingLimitsException(
                    FeatureString,
                    string.Format("The current outside airflow of {0} CFM is below the minimum of {1} CFM required by the selected energy recovery device.", ((double)Station2TargetAirFlow), AirFlowMinSingleWheelSide1 * Quantity));
            }
            if (Math.Round(exhaustAirflowTarget / Quantity) < Math.Round(AirFlowMinSingleWheelSide1))
            {
                throw new ExceedsOperatingLimitsException(
                    FeatureString,
                    string.Format("The current exhaust airflow of {0} CFM is below the minimum of {1} CFM required by the selected energy recovery device.", (exhaustAirflowTarget), AirFlowMinSingleWheelSide1 * Quantity));
            }

            //step 1: calculate with given airflows (set inside allowable bounds) - set wheel stage airflows to these initially to avoid error exectution
            inputs = SetInputs(limitAirFlowtoMinMax: true);
            outputs = new CalculatedOutputs();
            errorFlags = new List<ErrFlags>();
            Calculate outputsCalculator = new Calculate();

            outputsCalculator.CalculateOutputs(CopyCat.Copy(inputs), ref outputs, ref errorFlags);
            // The first DLL run is checked without the RH limit. The loop's later runs check with
            // it, through GetLeavingAirTemperatures.
            AirXDLLErrorCheck(outputs, errorFlags);

            //Find heatwheel airflows that produce the target outside airflows.//
            int wheelStation1ConsecutiveMaxitemtations = 0;
            // These counters count clamps over the whole loop and are never reset. Three clamps on
            // the same side throw that side's limit exception.
            int wheelStation1ConsecutiveMinitemtations = 0;
            int wheelStation2ConsecutiveMaxitemtations = 0;
            int wheelStation2ConsecutiveMinitemtations = 0;
            bool wasAnalyticsConfigPresent = (Config != null && Config.IsAnalytics);
            int airflowIterations = 0;
            // With analytics, the condition allows passes 1 through 9, because the increment
            // happens before the comparison with 10. Without analytics, the loop ends only on
            // convergence or an exception.
            int maximumIterationsBeforeAnalyticsLogsAreCaptured = wasAnalyticsConfigPresent ? 10 : int.MaxValue;
            bool wheelFlowsProduceTargetOutsideAirflows = false;
            while (!wheelFlowsProduceTargetOutsideAirflows && (++airflowIterations < maximumIterationsBeforeAnalyticsLogsAreCaptured))
            {
                // Each side clears this flag when it still misses its target, so the loop
                // continues until both sides agree in the same pass.
                wheelFlowsProduceTargetOutsideAirflows = true; //once it is changed in the loop, it will stay changed until reset each iteration.

                //STATION 1
                var wheelOutside_oacf_flow_adjacentTo_Station2 = outputs.SupplyFlow;

                // Per-wheel miss of supply plus bypass against the target. For example, a
                // SupplyFlow of 2950, a bypass share of 500 and a target share of 3500 give −50,
                // so FreshFlow rises by 50.
                var wheelOutside_oacf_differenceFromTarget = wheelOutside_oacf_flow_adjacentTo_Station2 + (airflowOutsideAirBypass / Quantity) - (airflowOutsideAirSupplied / Quantity);
                var misc_equalityError_tolerance = 1e-9;
                if (Math.Abs(wheelOutside_oacf_differenceFromTarget) > misc_equalityError_tolerance && wheelStation1ConsecutiveMaxitemtations < 3)
                {
                    wheelFlowsProduceTargetOutsideAirflows = false;
                    // Wheel flow outside the limits is clamped instead of stepped. The
                    // below-minimum clamp increments the counter that triggers the "below minimum"
                    // exception.
                    if (inputs.AirFlows.FreshFlow < AirFlowMinSingleWheelDefaultValue)
                    {
                        inputs.AirFlows.FreshFlow = AirFlowMinSingleWheelDefaultValue;
                        wheelStation1ConsecutiveMaxitemtations++;
                    }
                    else if (inputs.AirFlows.FreshFlow > AirFlowMaxSingleWheelDefaultValue)
                    {
                        inputs.AirFlows.FreshFlow = AirFlowMaxSingleWheelDefaultValue;
                        wheelStation1ConsecutiveMinitemtations++;
                    }
                    else
                    {
                        //Just change the value if it is within range
                        inputs.AirFlows.FreshFlow -= wheelOutside_oacf_differenceFromTarget;
                    }
                }
                // Three clamps to the minimum mean the target cannot be met within the wheel's
                // range, so the solve stops with a limit exception.
                if (wheelStation1ConsecutiveMaxitemtations == 3)
                {
                    throw new ExceedsOperatingLimitsException(
                        FeatureString,
                        string.Format("The target outside airflow is below the heat wheel minimum of {0}", AirFlowMinSingleWheelDefaultValue));
                }
                if (wheelStation1ConsecutiveMinitemtations == 3)
                {
                    throw new ExceedsOperatingLimitsException(
                        FeatureString,
                        string.Format("The target outside airflow is above the heat wheel maximum of {0}", AirFlowMaxSingleWheelDefaultValue));
                }

                //STATION 3
                var wheelExhaust_oacf_flow_adjacentTo_Station2 = outputs.ReturnFlow;

                // The exhaust side uses the same step as the supply side, driving the DLL
                // ReturnFlow plus the exhaust bypass share toward the per-wheel exhaust target by
                // adjusting OutFlow.
                var wheelExhaust_oacf_differenceFromTarget = wheelExhaust_oacf_flow_adjacentTo_Station2 + (exhaustAirflowBypass / Quantity) - (exhaustAirflowTarget / Quantity);
                var misc_equalityError_tolerance2 = 1e-9;
                if (Math.Abs(wheelExhaust_oacf_differenceFromTarget) > misc_equalityError_tolerance2 && wheelStation2ConsecutiveMaxitemtations < 3)
                {
                    wheelFlowsProduceTargetOutsideAirflows = false;
                    // Here the below-minimum clamp increments the Min counter and the
                    // above-maximum clamp increments the Max counter, matching the messages thrown
                    // below.
                    if (inputs.AirFlows.OutFlow < AirFlowMinSingleWheelDefaultValue)
                    {
                        inputs.AirFlows.OutFlow = AirFlowMinSingleWheelDefaultValue;
                        wheelStation2ConsecutiveMinitemtations++;
                    }
                    else if (inputs.AirFlows.OutFlow > AirFlowMaxSingleWheelDefaultValue)
                    {
                        inputs.AirFlows.OutFlow = AirFlowMaxSingleWheelDefaultValue;
                        wheelStation2ConsecutiveMaxitemtations++;
                    }
                    else
                    {
                        //Just change the value if it is within range
                        inputs.AirFlows.OutFlow -= wheelExhaust_oacf_differenceFromTarget;
                    }
                }
                if (wheelStation2ConsecutiveMinitemtations == 3)
                {
                    throw new ExceedsOperatingLimitsException(
                        FeatureString,
                        string.Format("The target exhaust airflow is below the heat wheel minimum of {0}", AirFlowMinSingleWheelDefaultValue));
                }
                if (wheelStation2ConsecutiveMaxitemtations == 3)
                {
                    throw new ExceedsOperatingLimitsException(
                        FeatureString,
                        string.Format("The target exhaust airflow is above the heat wheel maximum of {0}", AirFlowMaxSingleWheelDefaultValue));
                }

                if (!wheelFlowsProduceTargetOutsideAirflows)
                {
                    // The DLL is re-run only after a change. GetLeavingAirTemperatures is called
                    // purely for its error check, with the hot-air choice fixed and every leaving
                    // value discarded.
                    outputsCalculator.CalculateOutputs(CopyCat.Copy(inputs), ref outputs, ref errorFlags);
                    GetLeavingAirTemperatures(
                        outputs,
                        errorFlags,
                        isOutsideAirHot: true,
                        out _,
                        out _,
                        out _,
                        out _);
                }
            }

            // Without analytics the loop cannot exit unconverged, so this check only matters when
            // the iteration cap applied.
            if (!(wheelFlowsProduceTargetOutsideAirflows) && wasAnalyticsConfigPresent)
            {
                throw new PlatformException(FeatureString, "Unable to calculate outside air bypass airflow for AirX heat wheel.");
            }
            // Stores the converged per-wheel flows, so the next SetInputs call, including the next
            // solve's first run, starts from them instead of from the entering SCFM.
            AirFlowBetweenStations1And2 = inputs.AirFlows.FreshFlow;
            AirFlowBetweenStations3And4 = inputs.AirFlows.OutFlow;
            Station1FlowOACFCorrected = outputs.OutdoorFlow;
            AirFlowStation4Adjusted = outputs.ExhaustFlow;

        }
        #endregion
    }
}
