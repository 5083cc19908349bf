using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation;
using QUANOTO.Platform.Calculation.Math;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using AirXDLL;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using CopyCat = QUANOTO.Platform.Domain.Objects.CopyCat;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Energy Recovery utilizing AirX
    /// </summary>
    internal class EnergyRecoveryAirX : IHeatExchangerAirToAir
    {
        internal PerformanceConfiguration Config;
        #region Inputs
        private FeatureString FeatureString { get; set; }
		/// <summary>
		/// Air flow supplied between station 1 and 2
		/// </summary>
        private double? AirFlowBetweenStations1And2 { get; set; }
		/// <summary>
		/// Air flow supplied between station 3 and 4
		/// </summary>
        private double? AirFlowBetweenStations3And4 { get; set; }
		/// <summary>
		/// Outside Air Cooling Capacity Before the Heat Recovery
		/// In coil air side
		/// </summary>
        private double? Station1FlowOACFCorrected { get; set; }
        /// <summary>
        /// How much outside air to bring in
        /// </summary>
        public double? AirflowStation2Target_scfm { get; set; }
		/// <summary>
		/// The exhaust air flow after soft optimization adjusting value
        /// Purge Removal Ratio
		/// </summary>
        private double? AirFlowStation4Adjusted { get; set; }
        #endregion

        #region Outputs
        public string Model { get; set; }
        /// <summary>
        /// Energy recovery wheel total cooling capacity
        /// </summary>
        public double CapacityTotal_btuHOUR { get; private set; }
        /// <summary>
        /// Energy recovery wheel sensible capacity
        /// </summary>
        public double CapacitySensible_btuHOUR { get; private set; }
        /// <summary>
        /// Energy recovery wheel latent capacity
        /// </summary>
        public double CapacityLatent_btuHOUR { get; private set; }
        /// <summary>
        /// Energy recovery wheel total capacity during defrost mode
        /// </summary>
        public double CapacityTotalDefrost_btuHOUR { get; private set; }
        /// <summary>
        /// Energy recovery wheel sensible capacity during defrost mode
        /// </summary>
        public double CapacitySensibleDefrost_btuHOUR { get; private set; }
        /// <summary>
        /// Energy recovery wheel latent capacity during defrost mode
        /// </summary>
        public double CapacityLatentDefrost_btuHOUR { get; private set; }
        /// <summary>
        /// Total Effectiveness of the energy recovery device in cooling mode
        /// </summary>
        public double EffectivenessTotal { get; set; }
        /// <summary>
        /// Sensible Effectiveness of the energy recovery device in cooling mode
        /// </summary>
        public double EffectivenessSensible { get; set; }
        /// <summary>
        /// Latent Effectiveness of the energy recovery device in cooling mode
        /// </summary>
        public double EffectivenessLatent { get; set; }
        /// <summary>
        /// Exhaust air transfer ratio
        /// </summary>
        public double EATR { get; set; }
        /// <summary>
        /// Outdoor Air Correction Factor
        /// </summary>
        public double OACF { get; set; }
        /// <summary>
        /// Purge
        /// </summary>
        public bool HasPurge { get; private set; }
        public double PurgeAngle_deg { get; set; }
        /// <summary>
        /// The actual rate new outside air in exiting from the energy recovery wheel (cfm)
        /// </summary>
        public double AirflowRated_scfm { get; set; }

        public double AirflowNetSupply_scfm { get; set; }
        /// <summary>
        /// The entering air conditions on the supply side 
        /// This is everything before (mass flow of air, dry bulb, and humidity)
        /// the Energy Recovery Ventilator
        /// </summary>
        public AirStreamPoint AirStream1Entering { get; set; }
        /// <summary>
        /// Leaving Conditions
        /// The leaving relative pressure will be entering - drop across coil 
        /// </summary>
        public AirStreamPoint AirStream1Leaving { get; set; }
        /// <summary>
        /// The leaving conditions in defrost mode
        /// </summary>
        public AirStreamPoint AirStream1LeavingDefrost { get; private set; }
        /// <summary>
        /// Pressure drop across supply side of Energy Recovery Ventilator
        /// [inWG]
        /// </summary>
        public double PressureDropAirSide1_inwg { get; set; }
        /// <summary>
        /// The entering air conditions on the return side
        /// This is everything before (mass flow of air, dry bulb, and humidity) the jump tank
        /// </summary>
        public AirStreamPoint AirStream2Entering { get; set; }
        /// <summary>
        /// Leaving Conditions
        /// The leaving relative pressure will be entering - drop across coil 
        /// </summary>
        public AirStreamPoint AirStream2Leaving { get; set; }
        /// <summary>
        /// The leaving conditions in defrost mode
        /// </summary>
        public AirStreamPoint AirStream2LeavingDefrost { get; private set; }
        /// <summary>
        /// Pressure drop across return side of Energy Recovery Ventilator
        /// [inWG]
        /// </summary>
        public double PressureDropAirSide2_inwg { get; set; }
        /// <summary>
        /// Maximum Air flow on the supply side (Station 1) for a single wheel
        /// </summary>
        public double AirflowMaxSingleWheelSide1_scfm { get; set; }
        /// <summary>
        /// Minimum Air flow on the supply side (Station 1) for a single wheel
        /// </summary>
        public double AirflowMinSingleWheelSide1_scfm { get; set; }
        /// <summary>
        /// Maximum Air flow on the return side (Station 2) for a single wheel
        /// </summary>
        public double AirflowMaxSingleWheelSide2_scfm { get; set; }
        /// <summary>
        /// Minimum Air flow on the return side (Station 2) for a single wheel
        /// </summary>
        public double AirflowMinSingleWheelSide2_scfm { get; set; }
        /// <summary>
        /// Hard coded default measures for Minimum Air flow for a single wheel
        /// </summary>
        private double AirFlowMinSingleWheelDefaultValue { get; set; }
        /// <summary>
        /// Hard coded default measures for Maximum Air flow for a single wheel
        /// </summary>
        private double AirFlowMaxSingleWheelDefaultValue { get; set; }
        /// <summary>
        /// Enthalpy or Sensible or None
        /// </summary>
        public EnergyRecoveryType Type { get; set; }
        public int Quantity { get; set; }

        #endregion
        #region Operating Mode
        /// <summary>
        /// This is used to determine how the component will run, this is passed into the constructor
        /// </summary>
        public UnitOperationMode ActiveModesOfOperation { get; set; }
        /// <summary>
        /// The operating mode the component is currently in, this can be set and it also used when determining if the component is active
        /// </summary>
        public UnitOperationMode OperatingMode { get; private set; }
        /// <summary>
        /// This can be used to determine if the component should run or just 'pass' air through (with pressure drop though)
        /// </summary>
        public bool IsComponentActive
        {
            get
            {
                // With HasFlag, an OperatingMode whose value is zero always counts as active.
                return ActiveModesOfOperation.HasFlag(OperatingMode);
            }
        }
        #endregion
        #region Software Version
        /// <summary>
        /// The software version used by AirX, this could be used to display in the output file to see if the user was using a
        /// specific version
        /// </summary>
        public string SoftwareVersion
        {
            get
            {
                string version = "1.1.0.0";
                return version;
            }
        }
        #endregion
        public EnergyRecoveryAirX(HeatExchangerHeatWheel data, EnergyRecoveryType type, FeatureString fs = null)
        {
            FeatureString = fs;
            Quantity = data.Quantity;
            Model = data.Name;
            HasPurge = data.HasPurge;
            PurgeAngle_deg = data.PurgeAngle_deg ?? 0;
            AirflowRated_scfm = data.RatedAirflow_cfm ?? 0;
            Type = type;
            
            // These are per-wheel limits. If Quantity is 0, the double division gives infinity or
            // NaN rather than an exception. A missing catalog value becomes 0.
            AirflowMaxSingleWheelSide1_scfm = (data.MaxAirflow_cfm ?? 0) / Quantity;
            AirflowMinSingleWheelSide1_scfm = (data.MinAirflow_cfm ?? 0) / Quantity;

            // Side 2 uses the same catalog limits as side 1.
            AirflowMaxSingleWheelSide2_scfm = (data.MaxAirflow_cfm ?? 0) / Quantity;
            AirflowMinSingleWheelSide2_scfm = (data.MinAirflow_cfm ?? 0) / Quantity;

            AirFlowMinSingleWheelDefaultValue = (data.MinAirflow_cfm ?? 0) / Quantity;
            AirFlowMaxSingleWheelDefaultValue = (data.MaxAirflow_cfm ?? 0) / Quantity;
        }
        /// <summary>
        /// Calculate the performance of the energy recovery component
        /// </summary>
        /// <param name="operatingMode"></param>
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
        /// Calculate performance when the component is 'active'
        /// </summary>
        private void CalculatePerformanceComponentOn()
        {
            // This choice decides whether summer or winter engine outputs are read. It also
            // decides the latent sign and whether defrost is considered.
            bool isOutsideAirHot = AirStream1Entering.DryBulb > AirStream2Entering.DryBulb;
            FunctionDLLInputs inputs;
            CalculatedOutputs outputs;
            List<ErrFlags> errorFlags;
            double airflowOutsideAirBypass;
            CalculateHeatWheelGivenStation2Flow(out inputs, out outputs, out errorFlags, out airflowOutsideAirBypass);
            GetLeavingAirTemperatures(outputs, errorFlags, isOutsideAirHot, out double leavingExhaustAirTemp, out double leavingExhaustAirHR, out double leavingOutsideAirTemp, out double leavingOutsideAirHR);

            //set relative pressures
            PressureDropAirSide1_inwg = outputs.SupPressDrop;
            PressureDropAirSide2_inwg = outputs.ExhPressDrop;

            //More Outputs
            EATR = outputs.EATR;
            OACF = outputs.OACF;

            #region Station 2 Leaving Conditions
            AirStream2Leaving = new AirStreamPoint(AirStreamPointFlowInputOption.MassFlowRate, AirStream2Entering.MassFlowRate, PsychrometricInputOption.DryBulbHumidityRatio, leavingExhaustAirTemp, leavingExhaustAirHR, AirStream1Entering.Altitude);
            AirStream2Leaving.RelativePressure = AirStream2Entering.RelativePressure - PressureDropAirSide2_inwg;
            #endregion
            #region Station 1 Leaving Conditions
            AirStream1Leaving = new AirStreamPoint(AirStreamPointFlowInputOption.MassFlowRate, AirStream1Entering.MassFlowRate, PsychrometricInputOption.DryBulbHumidityRatio, leavingOutsideAirTemp, leavingOutsideAirHR, AirStream1Entering.Altitude);
            AirStream1Leaving.RelativePressure = AirStream1Entering.RelativePressure - PressureDropAirSide1_inwg;
            // SupplyFlow is per wheel, so it is scaled by Quantity. ExhaustFlow below is scaled
            // the same way.
            AirStream1Leaving.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, outputs.SupplyFlow * Quantity);

            // EATR is a percentage. For example, 10000 scfm with EATR 5 gives 9500 scfm net
            // supply.
            AirflowNetSupply_scfm = AirStream1Leaving.StandardVolumetricFlowRate * (1 - (EATR / 100));
            AirStream2Leaving.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, outputs.ExhaustFlow * Quantity);
            #endregion
            #region Capacities 
            CapacityLatent_btuHOUR = Math.Abs(outputs.OARecoveredLatentSum) * Quantity;
            CapacitySensible_btuHOUR = Math.Abs(outputs.OARecoveredSensibleSum) * Quantity;
            
            // Latent capacity is made negative when moisture moves the opposite way to the
            // season's intent. In cooling that means the outside air is drier than the exhaust,
            // and in heating it means the outside air is wetter.
            if (isOutsideAirHot)
            {
                if (AirStream1Entering.HumidityRatio < AirStream2Entering.HumidityRatio)
                    CapacityLatent_btuHOUR *= -1; //negative latent against as it is in cooling mode and latent is added from the exhaust air stream into the supply air - counter to the intent of the system
            }
            else
            {
                if (AirStream1Entering.HumidityRatio > AirStream2Entering.HumidityRatio)
                    CapacityLatent_btuHOUR *= -1; //negative latent against as it is in cooling mode and latent is added from the exhaust air stream into the supply air - counter to the intent of the system
            }
            
            // When latent is negative, the total is smaller than sensible.
            CapacityTotal_btuHOUR = CapacitySensible_btuHOUR + CapacityLatent_btuHOUR; //There was a y intercept in the 2015 line that added 48,500 BTUH to this equation, but this should be always the case 

            #endregion

            #region Effectiveness
            EffectivenessTotal = outputs.TotalEffSummer;
            EffectivenessSensible = outputs.SensibleEffectiveness;
            EffectivenessLatent = outputs.LatentEffectiveness;
            #endregion

            #region Heating Mode
            CapacityTotalDefrost_btuHOUR = 0;
            CapacitySensibleDefrost_btuHOUR = 0;
            CapacityLatentDefrost_btuHOUR = 0;

            // Without defrost, the defrost results equal the normal ones, and the defrost
            // capacities stay zero.
            AirStream1LeavingDefrost = AirStream1Leaving.CopyOf();
            AirStream2LeavingDefrost = AirStream2Leaving.CopyOf();

            #endregion
            #region Defrost Mode
            // Defrost applies only in heating when the leaving exhaust is at or below 15. One
            // minute in every fifteen is treated as defrost.
            if (isOutsideAirHot == false && AirStream2Leaving.DryBulb <= 15) //heating mode and exhaust air is below 15 
            {
                double totalFlow = 15; // min
                double defrostFlow = 1; // min
                double defrostRatio = defrostFlow / totalFlow;
                // The capacities are scaled by 1 - 1/15 = 14/15. For example, 15000 btu/h becomes
                // 14000.
                CapacityTotalDefrost_btuHOUR = CapacityTotal_btuHOUR * -(defrostRatio - 1);
                CapacitySensibleDefrost_btuHOUR = CapacitySensible_btuHOUR * -(defrostRatio - 1);
                CapacityLatentDefrost_btuHOUR = CapacityLatent_btuHOUR * -(defrostRatio - 1);


                // The heat gain off the exhaust air side in heating mode is the same during defrost mode, as it doesn't change.
                // Only the outside air temperature entering the wheel stays at its current temperature and is not heated.
                // What this means is that during defrost mode the heating element in front of the ERW/RU is dropping the
                // outside air temperature to prevent frost on the wheel. Therefore the total heating capacity would equal the
                // heat gain from the heating element to keep the air leaving the ERW/RU the same considering the same heat gain
                // across the wheel.

                double leavingAirHumidityRatioDefrost = ((AirStream1Leaving.DryBulb * (1 - defrostRatio)) + (AirStream1Entering.DryBulb * defrostRatio));
                // Each leaving value is blended at 14/15 of the normal leaving value plus 1/15 of
                // the entering value. For example, a leaving 50 and an entering 5 give 47.
                double leavingAirRelativeHumidityDefrost = ((AirStream1Leaving.HumidityRatio * (1 - defrostRatio)) + (AirStream1Entering.HumidityRatio * defrostRatio));

                // The blended humidity is passed with the DryBulbSpecificHumidity option.
                AirStream1LeavingDefrost.UpdateConditions(PsychrometricInputOption.DryBulbSpecificHumidity, leavingAirHumidityRatioDefrost, leavingAirRelativeHumidityDefrost, AirStream1Leaving.Altitude);


                double leavingAirHumidityRatioDefrostAS2 = ((AirStream2Leaving.DryBulb * (1 - defrostRatio)) + (AirStream2Entering.DryBulb * defrostRatio));
                double leavingAirRelativeHumidityDefrostAS2 = ((AirStream2Leaving.HumidityRatio * (1 - defrostRatio)) + (AirStream2Entering.HumidityRatio * defrostRatio));

                AirStream2LeavingDefrost.UpdateConditions(PsychrometricInputOption.DryBulbSpecificHumidity, leavingAirHumidityRatioDefrostAS2, leavingAirRelativeHumidityDefrostAS2, AirStream2Leaving.Altitude);

                #region Old comments
                //Originally the leaving temp, humidity, and capacities equaled the same during defrost mode. I found this confusing
                //as to defrost mode, one of the flow streams is stopped for a minute to melt the ice off the coils before proceeding
                //to normal operation. I talked to and researched the Venmar and Greenheck performance curves. In this case the
                //capacities are linearly interpolated (this doesn't seem to be a linear interpolation during the test as the capacities
                //drop quickly and recover more slowly). 

                //The Temp and humidity were calculated on site using the 'air X heat recovery dll' addin.
                //I entered all the info into excel and just ran with it.
                #endregion

            } 
            #endregion
        }

        private void GetLeavingAirTemperatures(CalculatedOutputs outputs, List<ErrFlags> errorFlags, bool isOutsideAirHot, out double leavingExhaustAirDryBulb, out double leavingExhaustAirHumidityRatio, out double leavingOutsideAirDryBulb, out double leavingOutsideAirHumidityRatio)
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

            AirXDLLErrorCheck(outputs, errorFlags, true);
        }

        private FunctionDLLInputs SetInputs(bool limitAirFlowtoMinMax = false)
        {
            FunctionDLLInputs dLLInputs = new FunctionDLLInputs
            {
                AirInlet = new AirInlets(),
                AirFlows = new AirFlows(),
                Location = new Location(),
                UnitPressures = new UnitPressures(),
                ModelParam = new ModelParams()
            };
            dLLInputs.AirInlet.InDBSum = AirStream2Entering.DryBulb; 
            dLLInputs.AirInlet.InWBSum = AirStream2Entering.WetBulb; 
            dLLInputs.AirInlet.OutDBSum = AirStream1Entering.DryBulb;//Take Off Air for Conditioned Cavity
            dLLInputs.AirInlet.OutWBSum = AirStream1Entering.WetBulb; //Temp Outdoor
            // Once a solve has stored the per-wheel flows, those are used. Before that, the
            // entering standard flow divided by Quantity is used.
            dLLInputs.AirFlows.FreshFlow = AirFlowBetweenStations1And2 ?? AirStream1Entering.StandardVolumetricFlowRate / Quantity;
            dLLInputs.AirFlows.OutFlow = AirFlowBetweenStations3And4 ?? AirStream2Entering.StandardVolumetricFlowRate / Quantity;
            if (limitAirFlowtoMinMax)
            {
                // This clamps to the unraised default range, not to the 10%-raised minimum.
                dLLInputs.AirFlows.OutFlow = MathFunctions.MinMaxLimits(dLLInputs.AirFlows.OutFlow, AirFlowMinSingleWheelDefaultValue, AirFlowMaxSingleWheelDefaultValue);
                dLLInputs.AirFlows.FreshFlow = MathFunctions.MinMaxLimits(dLLInputs.AirFlows.FreshFlow, AirFlowMinSingleWheelDefaultValue, AirFlowMaxSingleWheelDefaultValue);
            }
            dLLInputs.Location.Elevation = AirStream1Entering.Altitude; //Location Elev
            dLLInputs.UnitPressures.SSPress = AirStream1Entering.RelativePressure;
            dLLInputs.UnitPressures.SSPresT = "oa";
            dLLInputs.UnitPressures.ESPress = AirStream2Entering.RelativePressure;
            dLLInputs.UnitPressures.ESPresT = "ra";
						// The engine looks for its configuration in the folder of this assembly.
						// The trailing backslash is appended for it.
						var uriBuilder = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
						string location = System.Uri.UnescapeDataString(uriBuilder.Path);
            dLLInputs.ConfigFileLocation = Path.GetDirectoryName(location) + "\\";
            //Optional Inputs
            dLLInputs.AirInlet.InDBWin = AirStream2Entering.DryBulb;
            dLLInputs.AirInlet.InWBWin = AirStream2Entering.WetBulb;
            dLLInputs.AirInlet.OutDBWin = AirStream1Entering.DryBulb; //Outdoor Airflow Temp DB
            dLLInputs.AirInlet.OutWBWin = AirStream1Entering.WetBulb; // Outdoor Air Wet
            switch (Type)
            {
                case EnergyRecoveryType.Sensible:
                    dLLInputs.ModelParam.Sensible = true;
                    break;
                case EnergyRecoveryType.Enthalpy:
                    dLLInputs.ModelParam.Sensible = false;
                    break;
                case EnergyRecoveryType.None:
                default:
                    // A wheel with no recovery type cannot be modelled, so None fails here.
                    throw new NotSupportedException();
            }
            // Wheels stays 1 because every flow sent is already per wheel and results are scaled
            // by Quantity.
            dLLInputs.ModelParam.Wheels = 1; //default is 1 from dev team
            dLLInputs.ModelParam.Model = Model;
            dLLInputs.FanEff = 40;
            if (HasPurge)
            {
                dLLInputs.ModelParam.HasPurge = true;
                dLLInputs.ModelParam.PurgeAngle = PurgeAngle_deg; //Leakage SA to RA (delta) need to subtract the CFM with this percent
            }
            else
            {
                dLLInputs.ModelParam.HasPurge = false;
                dLLInputs.ModelParam.PurgeAngle = 0;
                // Without purge, the stored angle is also reset so outputs report 0.
                PurgeAngle_deg = 0;
            }
            dLLInputs.FrostControl = 0; //0 will let engine say that there isn't frost control unless it's reset - so leave this 
            return dLLInputs;
        }

        /// <summary>
        /// Calculate performance when the component is 'off'
        /// </summary>
        private void CalculatePerformanceComponentOff()
        {
            FunctionDLLInputs dLLInputs;
            // With the wheel off, the engine still runs on clamped flows, but only to get air-side
            // pressure drops. Its error flags are not checked.
            dLLInputs = SetInputs(true);
            CalculatedOutputs outputs = new CalculatedOutputs();
            List<ErrFlags> errorFlags = new List<ErrFlags>();
            Calculate calc = new Calculate();
            calc.CalculateOutputs(dLLInputs, ref outputs, ref errorFlags);
            //should set the leaving air temps and humidity rations to the entering
            //calculate the relative pressures, and set any other variables that are part of energy recover that need setting

            //set relative pressures
            PressureDropAirSide1_inwg = outputs.SupPressDrop;
            PressureDropAirSide2_inwg = outputs.ExhPressDrop;
            EATR = 0;
            OACF = 0;
            // Air passes through unchanged except for the pressure drop.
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

            // The defrost results mirror the pass-through values so they are never left from an
            // earlier run.
            AirStream1LeavingDefrost = AirStream1Leaving.CopyOf();
            AirStream2LeavingDefrost = AirStream2Leaving.CopyOf();
        }

        /// <summary>
        /// Runs basic/pre performance calculation level validation
        /// </summary>
        /// <param name="fs">Feature string</param>
        /// <param name="dao">Performance DAO data access object</param>
        /// <returns></returns>
        public List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return new List<ValidationResult>();
        }

        /// <summary>
        /// Runs post component level performance calculation validation
        /// </summary>
        /// <param name="fs">Feature string</param>
        /// <param name="dao">Performance DAO data access object</param>
        /// <returns></returns>
        public List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return ValidationService.PostComponentPerformanceValidateEnergyRecovery(this);
        }

        /// <summary>
        /// This throws with the text of the first flag whose ErrType is neither 19 nor 6. When a 19
        /// or 6 flag is present and checkRH is set, it throws only if summer or
        /// winter supply RH exceeds 100. Otherwise the run goes on with the engine's outputs.
        /// </summary>
        private void AirXDLLErrorCheck(CalculatedOutputs outputs, List<ErrFlags> errorFlags, bool checkRH = false)
        {
            //get the name of the calling method - should be what called this (CalculatPerformance....)
            StackTrace stackTrace = new StackTrace();
            // Frame 1 is the direct caller of this method. Its name is inserted into the message.
            string callingMethod = stackTrace.GetFrame(1).GetMethod().Name;
            ErrFlags intolerableFlag = errorFlags.FirstOrDefault(flag => flag.ErrType != 19 && flag.ErrType != 6);
            if (intolerableFlag != null)
            {
                string errorMessage = intolerableFlag.ErrText;
                InvalidInputsCalculationException ex = new InvalidInputsCalculationException("The AirX DLL raised an error while in '{0}' by '{1}': \n" + errorMessage, GetType().Assembly.GetName().Name, callingMethod);
                ex.FeatureString = FeatureString;
                throw ex;
            }
            if (
              (errorFlags.Any()
              && (errorFlags.Any(flag => flag.ErrType == 19)
              || errorFlags.Any(flag => flag.ErrType == 6)))
              && checkRH
              )
            {
                if (outputs.RHSupSNet > 100 || outputs.RHsupwNet > 100)
                {
                    InvalidInputsCalculationException ex = new InvalidInputsCalculationException("The AirX DLL was unable to calculate performance for the input conditions in {0} mode. Please try raising the outside air temperature or decreasing the outside air CFM.", OperatingMode.ToString().ToLower());
                    ex.FeatureString = FeatureString;
                    throw ex;
                }
            }
        }

        private void GetMinimumAndMaximumFlows(out double airFlowStation1Minimum, out double airFlowStation1Maximum, out double airFlowStation3Minimum, out double airFlowStation3Maximum)
        {
            double percentBetweenMinAndMax = 0.1;
            // The minimum is raised by 10% and rounded. For example, a default minimum of 1000
            // gives 1100, while the maximum is only rounded.
            airFlowStation1Minimum = Math.Round(AirFlowMinSingleWheelDefaultValue * (1 + percentBetweenMinAndMax));
            airFlowStation3Minimum = Math.Round(AirFlowMinSingleWheelDefaultValue * (1 + percentBetweenMinAndMax));
            airFlowStation1Maximum = Math.Round(AirFlowMaxSingleWheelDefaultValue);
            airFlowStation3Maximum = Math.Round(AirFlowMaxSingleWheelDefaultValue);
        }

        /// <summary>
        /// This solves the wheel for the desired outside airflow and returns the outdoor flow
        /// needed upstream, including the bypass. AirStream2Entering and Quantity must already be
        /// set.
        /// </summary>
        public double CalculateRequiredOutsideAir(UnitOperationMode operatingMode, double airFlowDesiredStation2)
        {
            OperatingMode = operatingMode;
            double airFlowStation1Minimum;
            double airFlowStation1Maximum;
            double airFlowStation3Minimum;
            double airFlowStation3Maximum;
            GetMinimumAndMaximumFlows(out airFlowStation1Minimum, out airFlowStation1Maximum, out airFlowStation3Minimum, out airFlowStation3Maximum);
            // These overwrite the side minimums with the 10%-raised values. The minimum checks in
            // the solve then use them.
            AirflowMinSingleWheelSide1_scfm = airFlowStation1Minimum;
            AirflowMinSingleWheelSide2_scfm = airFlowStation3Minimum;
            AirflowStation2Target_scfm = airFlowDesiredStation2;

            CalculatedOutputs outputs;
            double airflowOutsideAirBypass;
            FunctionDLLInputs inputs;
            List<ErrFlags> errorFlags;
            CalculateHeatWheelGivenStation2Flow(out inputs, out outputs, out errorFlags, out airflowOutsideAirBypass);

            // OutdoorFlow is per wheel, so it is scaled by Quantity before the bypass is added.
            return (outputs.OutdoorFlow * Quantity) + airflowOutsideAirBypass; 
        }

        private void CalculateHeatWheelGivenStation2Flow(out FunctionDLLInputs inputs, out CalculatedOutputs outputs, out List<ErrFlags> errorFlags, out double airflowOutsideAirBypass)
        {


            airflowOutsideAirBypass = 0;
            double airflowExhaust = AirStream2Entering.StandardVolumetricFlowRate;
            double airflowExhaustBypass = 0;

            // Outside air beyond what Quantity wheels can take at their maximum is sent around the
            // wheel. For example, 12000 scfm on 2 wheels of 5000 gives a bypass of 2000.
            if (AirflowStation2Target_scfm / Quantity > AirFlowMaxSingleWheelDefaultValue)
            {
                airflowOutsideAirBypass = AirflowStation2Target_scfm.Value - (AirFlowMaxSingleWheelDefaultValue * Quantity);
            }
            if (airflowExhaust / Quantity > AirFlowMaxSingleWheelDefaultValue)
            {
                airflowExhaustBypass = airflowExhaust - (AirFlowMaxSingleWheelDefaultValue * Quantity);
            }
            double airFlowDesiredStation2 = AirflowStation2Target_scfm.Value;
            // Both minimum checks compare rounded per-wheel flows against
            // AirflowMinSingleWheelSide1_scfm. After CalculateRequiredOutsideAir, that value is
            // 110% of the default minimum.
            if (Math.Round(AirflowStation2Target_scfm.Value / Quantity) < Math.Round(AirflowMinSingleWheelSide1_scfm))
            {
                throw new ExceedsOperatingLimitsException(FeatureString, $"The current outside airflow of {AirflowStation2Target_scfm.Value} CFM is below the minimum of {AirflowMinSingleWheelSide1_scfm * Quantity} CFM required by the selected energy recovery device.");
            }
            if (Math.Round(airflowExhaust / Quantity) < Math.Round(AirflowMinSingleWheelSide1_scfm))
            {
                throw new ExceedsOperatingLimitsException(FeatureString, $"The current exhaust airflow of {airflowExhaust} CFM is below the minimum of {AirflowMinSingleWheelSide1_scfm * Quantity} CFM required by the selected energy recovery device.");
            }
            // The first engine run uses flows clamped to the wheel range. Its errors are checked
            // without the RH test.
            inputs = SetInputs(true);
            outputs = new CalculatedOutputs();
            errorFlags = new List<ErrFlags>();
            Calculate calc = new Calculate();
            calc.CalculateOutputs(CopyCat.Copy(inputs), ref outputs, ref errorFlags);
            AirXDLLErrorCheck(outputs, errorFlags);

            int numFreshFlowMaxBoundaryCrossed = 0;
            int numFreshFlowMinBoundaryCrossed = 0;
            int numOutFlowMaxBoundaryCrossed = 0;
            int numOutFlowMinBoundaryCrossed = 0;
            int iteration = 0;
            // Analytics runs allow 10 passes and all others allow 50. The count is checked before
            // it is incremented, so exactly maxIterations passes can run.
            int maxIterations = Config != null && Config.IsAnalytics ? 10 : 50;
            bool keepTestingFlows = false;
            // The loop adjusts the per-wheel FreshFlow and OutFlow handed to the engine until the
            // engine's supply flow plus the bypass share matches the target per wheel, and its
            // return flow plus the exhaust bypass share matches the entering exhaust per wheel. It
            // runs at most maxIterations passes. keepTestingFlows ends true only when a pass makes
            // no adjustment.
            while (!keepTestingFlows && iteration++ < maxIterations)
            {
                // Assume that the max flow to be sent to the heat wheel is enough to accommodate the outside air flow changes
                // In the while loop if either the fresh or outflow is out of range it will message back to len you know
                keepTestingFlows = true;
                double actualFreshFlowInDLL = outputs.SupplyFlow;
                double actualExhaustFlowInDLL = outputs.ReturnFlow;
                // Per-wheel mismatch between what the engine delivered and what is wanted. For
                // example, with a target of 12000 scfm, Quantity 2 and a 5000 scfm wheel maximum,
                // the bypass is 2000 and the wanted share is 6000 per wheel, so SupplyFlow must
                // reach 5000 for the difference to be zero.
                double difference = actualFreshFlowInDLL + (airflowOutsideAirBypass / Quantity) - (airFlowDesiredStation2 / Quantity);
                double closeEnough = 1E-9;
                // Once three clamps to the minimum have happened, the supply side stops adjusting.
                // The exception just below then ends the solve.
                if (Math.Abs(difference) > closeEnough && numFreshFlowMaxBoundaryCrossed < 3)
                {
                    keepTestingFlows = false; //There is a difference so keep the while loop going - if it doesn't it will get 'stuck here' even though the flows 'aren't right'
                    // A value already outside the wheel range is clamped instead of corrected by
                    // the difference, and each clamp is counted. Three clamps on the same bound
                    // raise an ExceedsOperatingLimitsException rather than looping further.
                    if (inputs.AirFlows.FreshFlow < AirFlowMinSingleWheelDefaultValue) //First adjust the inputs to the The DLL so in the next run there's a 'new' value
                    { //Keep boundary crossing within certain number of orders
                        inputs.AirFlows.FreshFlow = AirFlowMinSingleWheelDefaultValue;
                        numFreshFlowMaxBoundaryCrossed++;
                    }
                    else if(inputs.AirFlows.FreshFlow > AirFlowMaxSingleWheelDefaultValue)
                    {
                        inputs.AirFlows.FreshFlow = AirFlowMaxSingleWheelDefaultValue;
                        numOutFlowMaxBoundaryCrossed++;
                    }
                    else
                    {
                        // This is a direct correction step. Subtracting the per-wheel mismatch
                        // assumes the engine's supply flow moves roughly one-for-one with
                        // FreshFlow.
                        inputs.AirFlows.FreshFlow -= difference;
                    }
                }
                // This limit covers the supply side clamped to the minimum. The check below covers
                // the supply side clamped to the maximum, which is counted in
                // numOutFlowMaxBoundaryCrossed.
                if (numFreshFlowMaxBoundaryCrossed == 3)
                {
                    throw new ExceedsOperatingLimitsException(FeatureString, $"The target outside airflow is below the heat wheel minimum of {AirFlowMinSingleWheelDefaultValue}");
                }
                if (numOutFlowMaxBoundaryCrossed == 3)
                {
                    throw new ExceedsOperatingLimitsException(FeatureString, $"The target outside airflow is above the heat wheel maximum of {AirFlowMaxSingleWheelDefaultValue}");
                }
                double differenceReturn = actualExhaustFlowInDLL + (airflowExhaustBypass / Quantity) - (airflowExhaust / Quantity);
                double closeEnough2 = 1E-9;
                // The same correction is applied to the exhaust side, using ReturnFlow against the
                // entering exhaust flow less its bypass.
                if (Math.Abs(differenceReturn) > closeEnough2 && numOutFlowMinBoundaryCrossed < 3)
                {
                    keepTestingFlows = false;//There is a difference so keep the while loop going - if it doesn't it will get 'stuck here' even though the flows 'aren't right'
                    if (inputs.AirFlows.OutFlow < AirFlowMinSingleWheelDefaultValue) //First adjust the inputs to the The DLL so in the next run there's a 'new' value
                    {
                        inputs.AirFlows.OutFlow = AirFlowMinSingleWheelDefaultValue;
                        numFreshFlowMinBoundaryCrossed++;
                    }
                    else if (inputs.AirFlows.OutFlow > AirFlowMaxSingleWheelDefaultValue)
                    {
                        inputs.AirFlows.OutFlow = AirFlowMaxSingleWheelDefaultValue;
                        numOutFlowMinBoundaryCrossed++;
                    }
                    else
                    {
                        inputs.AirFlows.OutFlow -= differenceReturn;
                    }
                }
                // This limit covers the exhaust side clamped to the minimum, which is counted in
                // numFreshFlowMinBoundaryCrossed. The next check covers the exhaust side clamped
                // to the maximum.
                if (numFreshFlowMinBoundaryCrossed == 3)
                {
                    throw new ExceedsOperatingLimitsException(FeatureString, $"The target exhaust airflow is below the heat wheel minimum of {AirFlowMinSingleWheelDefaultValue}");
                }
                if (numOutFlowMinBoundaryCrossed == 3)
                {
                    throw new ExceedsOperatingLimitsException(FeatureString, $"The target exhaust airflow is above the heat wheel maximum of {AirFlowMaxSingleWheelDefaultValue}");
                }
                // The engine is rerun only after an adjustment, so outputs always belong to the
                // last inputs sent. Errors from each rerun are checked at once, with the RH check
                // enabled.
                if (!keepTestingFlows) //don't calculate if the flows are 'satisfactory', it calculate later in the method
                {
                    calc.CalculateOutputs(CopyCat.Copy(inputs), ref outputs, ref errorFlags);
                    // True is passed only to run the error check with the RH test. The leaving
                    // values are thrown away here and read again by the caller.
                    GetLeavingAirTemperatures(outputs, errorFlags, true, out _, out _, out _, out _);
                }
            }

            // The loop stopped at maxIterations without a pass that needed no adjustment.
            if (!keepTestingFlows)
            {
                throw new ExceedsIterationLimitsException(FeatureString, null, "Unable to calculate airflow for AirX heat wheel.");
            }
            // The solved per-wheel flows are kept. Later SetInputs calls start from them instead
            // of the entering stream flows.
            AirFlowBetweenStations1And2 = inputs.AirFlows.FreshFlow;
            AirFlowBetweenStations3And4 = inputs.AirFlows.OutFlow; //not used
            Station1FlowOACFCorrected = outputs.OutdoorFlow; //leaving air - not used
            AirFlowStation4Adjusted = outputs.ExhaustFlow; //not used
        }
    }
}
