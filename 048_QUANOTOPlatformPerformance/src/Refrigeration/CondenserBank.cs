using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.Calculation.Math;
using static QUANOTO.Platform.Performance.GeneralEngineeringPerformanceFunctions;
using static QUANOTO.Platform.Performance.GeneralEngineeringPerformanceAssumptions;
using static QUANOTO.Platform.Calculation.Math.Enums;
using static QUANOTO.Platform.Domain.Enum.Constants;
namespace QUANOTO.Platform.Performance.Refrigeration
{
    /// <summary>
    /// Condenser models and assemblies will be replaced with this model at a later date.
    /// </summary>
    internal partial class CondenserBank
    {
        public List<string> HeatExchangerNameList { get; set; } = new List<string>();
        public List<CondenserBankPressureDrop> PressureDrops { get; set; } = new List<CondenserBankPressureDrop>();
        public double AirFlowActual { get; set; }  // for condenser banks with no fans but have airflow.
        public double AirFlowInitialValue { get; set; } // for condenser banks with no fans but have airflow.
        private double FanInputPowerInitialValue;
        private double? FanInputPower_LowAmbient;
        private double? LowAmbientTemperature_F;
        /// <summary>
        /// True at or below the low-ambient limit, with a closeness test so a reading within 0.1 of
        /// the limit counts as reached. Requires LowAmbientTemperature_F to have a value.
        /// </summary>
        private bool IsLowAmbient()
        {
            double ambientTemperature_F = LowAmbientTemperature_F.Value;
            double currentTemperature_F = AirPointEntering.DryBulb_F;
            return currentTemperature_F < ambientTemperature_F || Domain.Mathematics.IsClose(currentTemperature_F, ambientTemperature_F, 1e-09, 0.1);
        }
        public double FanInputPower //For condenser banks with no fans but have airflow.
        {
            get
            {
                // A modelled fan takes priority over the rated watts only when the definition asks
                // for calculated fan performance.
                if (FanAssembly != null && UseCondenserFanForAirFlow)
                    return FanAssembly.FanPowerInput;
                if (IsHeating)
                {
                    // the low ambient values are selected by the user
                    // if the value exists use it
                    double value = HasLowAmbientValues && IsLowAmbient() ? FanInputPower_LowAmbient.Value : FanInputPowerInitialValue;
                    return value;
                }
                else 
                {
                    // Fan affinity scaling of power with the square of the flow ratio. Example:
                    // 1000 W rated at 4000 cfm, run at 3000 cfm, gives 1000 * 0.75^2 = 562.5 W. A
                    // zero AirFlowInitialValue gives NaN or infinity.
                    return FanInputPowerInitialValue * Math.Pow(AirFlowActual / AirFlowInitialValue, 2);
                }
            }
        }
        private double FanRPMInitialValue;
        public double EvapCooledPumpPower { get; set; }
        public bool UseCondenserFanForAirFlow { get; set; }

        public Psychrometric.PsychrometricPoint AirPointEntering { get; set; }
        public string Model { get; set; }
        public string Name { get; set; }
        public string FanEnergyIndex { get; set; }
        public bool IsHeadPressureOn { get; set; }
        public FanAssembly FanAssembly { get; set; }


        internal SolverManager SolverManager { get; set; } = new SolverManager();

        /// <summary>
        /// Constructor version for no fan assembly
        /// </summary>
        /// <param name="name"></param>
        /// <param name="condenserData"></param>
        /// <param name="pdData"></param>
        /// <param name="operatingMode"></param>
        public CondenserBank(string name, CondenserBankFanDefinition condenserData, List<CondenserBankPressureDropDefinition> pdData, UnitOperationMode operatingMode)
        {
            Load(name, condenserData, pdData, operatingMode);
        }

        /// <summary>
        /// Constructor version for fan assembly
        /// </summary>
        /// <param name="name"></param>
        /// <param name="condenserData"></param>
        /// <param name="pdData"></param>
        /// <param name="fanDefinition"></param>
        /// <param name="fanCurveData"></param>
        /// <param name="fanSoundData"></param>
        /// <param name="motorData"></param>
        public CondenserBank(string name, CondenserBankFanDefinition condenserData, FanDefinition fanDefinition, List<FanData> fanCurveData, List<FanSound> fanSoundData, MotorDefinition motorData, List<CondenserBankPressureDropDefinition> pdData)
        {
            Load(name, condenserData, pdData, fanDefinition, fanCurveData, fanSoundData, motorData);
        }

        private UnitOperationMode OperatingMode = UnitOperationMode.Cooling;
        private bool IsHeating
        {
            get { return OperatingMode == UnitOperationMode.Heating || OperatingMode == UnitOperationMode.HeatingUnoccupiedSetBack; }
        }

        /// <summary>
        /// This sets the fan airflow for the given flow at full fan RPM.
        /// This assumes the power topology is such that the fan will not necessarily control its PWM to reduce power consumption
        /// </summary>
        /// <param name="airFlowActual"></param>
        public void SetFanAirFlowAtFullDesignRPM(double airFlowActual)
        {
            AirFlowActual = airFlowActual;
            if (FanAssembly != null)
            {
                // The use of airflow in this model may create some issues.
                // When building the model, the air and setting the rpm calculated and set the air flow, this may have changed.
                FanAssembly.Fan.SetOperatingPointAirflowAndRPM(AirFlowActual, FanRPMInitialValue, AirPointEntering, true);
                FanAssembly.Motor.RPM_operating = FanRPMInitialValue;
                AirFlowActual = FanAssembly.Fan.OperatingPointActual.Airflow;
                // The entering air stream is refreshed before the flow is set so the standard cfm
                // is converted at the current outdoor state.
                FanAssembly.AirStreamEntering.UpdateConditions(PsychrometricInputOption.DbGr, AirPointEntering.DryBulb, AirPointEntering.Grains, AirPointEntering.Altitude);
                FanAssembly.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInputOption.SCfm, AirFlowActual);
                // Performance runs for all modes because the assembly is active in all modes (set
                // in Load).
                FanAssembly.CalculatePerformance(UnitOperationMode.All);
            }
        }


        /// <summary>
        /// This sets the fan to the specified static pressure.
        /// This switches the PM to CAB power topology so the fan will fully modulate its PWM to reduce power consumption by moving the fan speed from full rpm
        /// </summary>
        /// <param name="airFlowActual"></param>
        /// <param name="staticPressure"></param>
        public void SetFanAirFlowAtCoilStaticPressure(double airFlowActual, double staticPressure)
        {
            // The use of airflow in this model may create some issues.
            // When building the model, the air and setting the rpm calculated and set the air flow, this may have changed.
            if (FanAssembly != null)
            {
                // Unlike the full-RPM version, the fan picks its own speed to hit the static
                // pressure, and AirFlowActual keeps the requested flow.
                AirFlowActual = airFlowActual;
                FanAssembly.Fan.SetOperatingPointAirflowAndStaticPressure(AirFlowActual, staticPressure, AirPointEntering);
                FanAssembly.AirStreamEntering.UpdateConditions(PsychrometricInputOption.DbGr, AirPointEntering.DryBulb, AirPointEntering.Grains, AirPointEntering.Altitude);
                FanAssembly.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInputOption.SCfm, AirFlowActual);
                FanAssembly.CalculatePerformance(UnitOperationMode.All);
            }
        }



        /// <summary>
        /// This overload leaves OperatingMode at Cooling, so the heating branch of FanInputPower is
        /// not reached here unless the fan assembly path is used.
        /// </summary>
        private void Load(string name, CondenserBankFanDefinition condenserData, List<CondenserBankPressureDropDefinition> pdData, FanDefinition fanDefinition, List<FanData> fanCurveData, List<FanSound> fanSoundData, MotorDefinition motorData)
        {
            Model = condenserData.Model;
            Name = name;
            FanEnergyIndex = condenserData.OutdoorFanFanEnergyIndex;
            AirFlowActual = condenserData.OutdoorFanBankCFM;
            AirFlowInitialValue = condenserData.OutdoorFanBankCFM;
            FanInputPowerInitialValue = condenserData.OutdoorFanBankWatts;
            FanInputPower_LowAmbient = condenserData.OutdoorFanBankHeatingWatts_LowAmbient;
            LowAmbientTemperature_F = condenserData.OutdoorFanBankHeatingTemperatureF_LowAmbient;
            // A missing rated RPM becomes NaN, which then flows into SetFanAirFlowAtFullDesignRPM
            // unchanged.
            FanRPMInitialValue = condenserData.OutdoorFanRPM ?? double.NaN;
            // Pump power is quantity times watts per pump for two pump groups; any missing value
            // counts as zero, so with no pumps the result is 0.
            EvapCooledPumpPower = (condenserData.Pump1Qty ?? 0) * (condenserData.Pump1Watts ?? 0) + (condenserData.Pump2Qty ?? 0) * (condenserData.Pump2Watts ?? 0);
            UseCondenserFanForAirFlow = condenserData.CalculateFanPerformance;

            FanAssembly = new FanAssembly(fanDefinition, fanCurveData, fanSoundData, motorData, 0);
            FanAssembly.ActiveModesOfOperation = UnitOperationMode.All;
            // A missing fan count becomes zero fans.
            FanAssembly.Fan.Quantity = condenserData.OutdoorFanQty ?? 0;

            pdData.ForEach(pd => { PressureDrops.Add(new CondenserBankPressureDrop(pd)); });
        }

        /// <summary>
        /// Standard condenser bank description with no customized fans.  There are simple equations for calculating fan power.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="data"></param>
        /// <param name="pdData"></param>
        /// <param name="operatingMode"></param>
        private void Load(string name, CondenserBankFanDefinition data, List<CondenserBankPressureDropDefinition> pdData, UnitOperationMode operatingMode)
        {
            OperatingMode = operatingMode;
            Model = data.Model;
            Name = name;
            FanEnergyIndex = data.OutdoorFanFanEnergyIndex;
            AirFlowActual = data.OutdoorFanBankCFM;
            AirFlowInitialValue = data.OutdoorFanBankCFM;
            // In heating, the heating watts are used when given, otherwise the cooling watts.
            FanInputPowerInitialValue = IsHeating ? data.OutdoorFanBankHeatingWatts ?? data.OutdoorFanBankWatts : data.OutdoorFanBankWatts;
            FanInputPower_LowAmbient = data.OutdoorFanBankHeatingWatts_LowAmbient;
            LowAmbientTemperature_F = data.OutdoorFanBankHeatingTemperatureF_LowAmbient;
            pdData.ForEach(pd => { PressureDrops.Add(new CondenserBankPressureDrop(pd)); });
            UseCondenserFanForAirFlow = data.CalculateFanPerformance;
            // No fan assembly, so FanInputPower always uses the rated-watts equations.
            FanAssembly = null;

        }

        
    }
}
