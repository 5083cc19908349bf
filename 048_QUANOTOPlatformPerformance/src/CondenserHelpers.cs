/*
 * Holds the settings of an outdoor condenser fan bank and works out its fan power and airflow. Fan
 * power comes from the fan assembly when one exists and is enabled. Otherwise it uses affinity
 * scaling in cooling, or a fixed heating value with an optional low-ambient override. One
 * constructor takes separate pressure-drop definitions and builds no fan assembly or pump data;
 * the other builds both from a single definition. The airflow setters push the entering air state
 * and flow into the fan assembly and rerun its performance. The pressure-drop class evaluates a
 * polynomial in coil face velocity.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance
{
    internal partial class CondenserBank
    {
        internal double Airflow_acfm;
        internal double AirflowInitialValue_acfm;

        internal double FanInputPowerInitialValue;
        /// <summary>
        /// Checked in this order: fan assembly power when one exists and is enabled, then scaled
        /// cooling power, then heating power with the low-ambient override.
        /// </summary>
        internal double FanInputPower
        {
            get
            {
                if (HasFanAssembly && UseCondenserFanForAirFlow)
                {
                    return FanAssembly.FanPowerInput_W;
                }
                if (!IsHeating)
                {
                    // Fan power scales with the square of the airflow ratio; 8000 of 10000 ACFM at
                    // 1000 W initial power gives 0.64 × 1000 = 640 W.
                    return FanInputPowerInitialValue * Math.Pow(Airflow_acfm/AirflowInitialValue_acfm, 2);
                }
                else
                {
                    double result;
                    // HasLowAmbientValues is tested first, which guards the .Value reads here and
                    // in IsLowAmbient against nulls.
                    if(HasLowAmbientValues && IsLowAmbient())
                    {
                        result = FanInputPower_LowAmbient.Value;
                    }
                    else
                    {
                        result = FanInputPowerInitialValue;
                    }
                    return result;
                }
            }
        }
        internal double? FanInputPower_LowAmbient;
        private readonly double? LowAmbientTemperature_F;

        private readonly double FanRPMInitialValue;

        internal List<string> HeatExchangerNames = new List<string>();

        internal int Pump1Quantity;
        internal double Pump1InputPower_W;

        internal int Pump2Quantity;
        internal double Pump2InputPower_W;

        internal double PumpTotalInputPower_W;

        internal readonly string Model;
        internal readonly string Name;
        internal readonly string FanEnergyIndex;
        private readonly Domain.Enum.UnitOperationMode OperatingMode = Domain.Enum.UnitOperationMode.Cooling;
        internal bool IsHeadPressureOn;
        internal readonly bool UseCondenserFanForAirFlow;

        internal FanAssembly FanAssembly = null; 
        internal bool HasFanAssembly { get { return  !(FanAssembly == null); } }
        internal Psychrometric.PsychrometricPoint AirPointEntering = null;
        internal List<CondenserBankPressureDrop> PressureDrops = new List<CondenserBankPressureDrop>();
        internal SolverManager SolverManager = new SolverManager(4);

        /// <summary>
        /// Reads OperatingMode, so the constructors assign the mode before computing anything
        /// heating-dependent.
        /// </summary>
        private bool IsHeating { get { return OperatingMode == Domain.Enum.UnitOperationMode.Heating || OperatingMode == Domain.Enum.UnitOperationMode.HeatingEmergency; } }

        internal CondenserBank(string name, Platform.Entity.CondenserBankFanDefinition condenserData, List<Platform.Entity.CondenserBankPressureDropDefinition> pdData, Platform.Domain.Enum.UnitOperationMode operatingMode)
        {
            // Must come before the fan power assignment below, which depends on IsHeating.
            OperatingMode = operatingMode;

            Model = condenserData.Model;
            Name = name;
            FanEnergyIndex = condenserData.OutdoorFanFanEnergyIndex;

            Airflow_acfm = condenserData.OutdoorFanBankCFM;
            AirflowInitialValue_acfm = condenserData.OutdoorFanBankCFM;
            // Heating modes use the heating wattage and fall back to the cooling wattage when it
            // is missing; cooling modes always use the cooling wattage.
            FanInputPowerInitialValue = IsHeating ? condenserData.OutdoorFanBankHeatingWatts ?? condenserData.OutdoorFanBankWatts : condenserData.OutdoorFanBankWatts;
            FanInputPower_LowAmbient = condenserData.OutdoorFanBankHeatingWatts_LowAmbient;
            LowAmbientTemperature_F = condenserData.OutdoorFanBankHeatingTemperatureF_LowAmbient;
            // A missing RPM is stored as NaN rather than zero.
            FanRPMInitialValue = condenserData.OutdoorFanRPM ?? double.NaN;


            // Without pressure-drop definitions the list initialized empty at its field
            // declaration is kept.
            if (pdData != null && pdData.Count > 0)
            {
                PressureDrops = pdData.Select(d => new CondenserBankPressureDrop(d)).ToList();
            }

            UseCondenserFanForAirFlow = condenserData.CalculateFanPerformance;

            FanAssembly = null;
        }
        internal CondenserBank(string name, Entity.CondenserBankFanDefinition data, Domain.Enum.UnitOperationMode mode)
        {
            OperatingMode = mode;

            Model = data.Model;
            Name = name;
            FanEnergyIndex = data.OutdoorFanFanEnergyIndex;

            Airflow_acfm = data.OutdoorFanBankCFM;
            AirflowInitialValue_acfm = data.OutdoorFanBankCFM;
            FanInputPowerInitialValue = IsHeating ? data.OutdoorFanBankHeatingWatts ?? data.OutdoorFanBankWatts : data.OutdoorFanBankWatts;
            FanInputPower_LowAmbient = data.OutdoorFanBankHeatingWatts_LowAmbient;
            LowAmbientTemperature_F = data.OutdoorFanBankHeatingTemperatureF_LowAmbient;
            FanRPMInitialValue = data.OutdoorFanRPM ?? double.NaN;

            Pump1Quantity = data.Pump1Qty ?? 0;
            Pump1InputPower_W = data.Pump1Watts ?? 0;
            Pump2Quantity = data.Pump2Qty ?? 0;
            Pump2InputPower_W = data.Pump2Watts ?? 0;
            // Total pump power is each quantity times its wattage, summed; for example, 2 × 500 W
            // + 1 × 300 W = 1300 W.
            PumpTotalInputPower_W = Pump1Quantity * Pump1InputPower_W + Pump2Quantity * Pump2InputPower_W;

            UseCondenserFanForAirFlow = data.CalculateFanPerformance;
            if (data.OutdoorFan != null)
            {
                // The fan assembly is marked active in all four cooling and heating modes.
                FanAssembly = new FanAssembly(data.OutdoorFan, data.OutdoorFanData, data.OutdoorFanSound, data.OutdoorFanMotor, 0)
                {
                    ActiveModesOfOperation = Domain.Enum.UnitOperationMode.Cooling | 
                    Domain.Enum.UnitOperationMode.CoolingEmergency | 
                    Domain.Enum.UnitOperationMode.Heating | 
                    Domain.Enum.UnitOperationMode.HeatingEmergency,
                    FanEnergyIndexCalculationStandard = Domain.FanEnergyIndexCalculationStandard.EER,
                    FanEnergyIndexMotorEfficiencyCalculation = Domain.FanEnergyIndexMotorEfficiencyCalculation.Design
                };
                FanAssembly.Fan.Quantity = data.OutdoorFanQty ?? 0;
            }

            if (data.PressureDropData != null && data.PressureDropData.Count > 0)
            {
                PressureDrops = data.PressureDropData.Select(d => new CondenserBankPressureDrop(d)).ToList();
            }
        }

        /// <summary>
        /// Low-ambient fan power applies only when both low-ambient values are configured and an
        /// entering air point has been assigned.
        /// </summary>
        private bool HasLowAmbientValues => FanInputPower_LowAmbient.HasValue && LowAmbientTemperature_F.HasValue && AirPointEntering != null;

        private bool IsLowAmbient()
        {
            double condition_F = LowAmbientTemperature_F.Value;
            double dryBulb_F = AirPointEntering.DryBulb_F;
            // Counts as low ambient when the entering dry-bulb is below the threshold, or equal to
            // it within the tolerance passed to Mathematics.IsClose.
            return (dryBulb_F < condition_F || Mathematics.IsClose(dryBulb_F, condition_F, 1e-09, 0.1));
        }

        internal void SetFanAirflowAtFullDesignRPM(double airflow_acfm)
        {
            // Stored first and then replaced by the fan's actual operating airflow when a fan
            // assembly exists, so the field may end up differing from the argument.
            Airflow_acfm = airflow_acfm;
            if (FanAssembly != null)
            {
                // Requires AirPointEntering to be set, because its dry-bulb, grains and altitude
                // are read just below.
                FanAssembly.Fan.SetOperatingPointAirflowAndRPM(Airflow_acfm, FanRPMInitialValue, AirPointEntering, true);
                FanAssembly.Motor.RpmOperating = FanRPMInitialValue;
                Airflow_acfm = FanAssembly.Fan.OperatingPointActual.Airflow_cfm;

                ((Psychrometric.PsychrometricPoint)FanAssembly.AirStreamEntering).UpdateConditions(Psychrometric.PsychrometricInputs.DryBulb_Grains, AirPointEntering.DryBulb_F, AirPointEntering.Grains_grainsLBM, AirPointEntering.Altitude_ft);
                FanAssembly.AirStreamEntering.UpdateFlowRates(Psychrometric.AirStreamPointFlowInput.Airflow_ACFM, Airflow_acfm);

                FanAssembly.CalculatePerformance(Domain.Enum.UnitOperationMode.Cooling | Domain.Enum.UnitOperationMode.CoolingEmergency | Domain.Enum.UnitOperationMode.Heating | Domain.Enum.UnitOperationMode.HeatingEmergency);
            }
        }
        /// <summary>
        /// Unlike the full-RPM setter, this one does not update Airflow_acfm, and without a fan
        /// assembly it does nothing.
        /// </summary>
        internal void SetFanAirflowAtCoilStaticPressure(double airflow_acfm, double staticPressure_inwg)
        {
            if(FanAssembly != null)
            {
                FanAssembly.Fan.SetOperatingPointAirflowAndStaticPressure(airflow_acfm, staticPressure_inwg, AirPointEntering);
                ((Psychrometric.PsychrometricPoint)FanAssembly.AirStreamEntering).UpdateConditions(Psychrometric.PsychrometricInputs.DryBulb_Grains, AirPointEntering.DryBulb_F, AirPointEntering.Grains_grainsLBM, AirPointEntering.Altitude_ft);
                FanAssembly.AirStreamEntering.UpdateFlowRates(Psychrometric.AirStreamPointFlowInput.Airflow_ACFM, airflow_acfm);

                FanAssembly.CalculatePerformance(Domain.Enum.UnitOperationMode.Cooling | Domain.Enum.UnitOperationMode.CoolingEmergency | Domain.Enum.UnitOperationMode.Heating | Domain.Enum.UnitOperationMode.HeatingEmergency);
            }
        }
    }

    /// <summary>
    /// Record of one fan-versus-coil balance check: whether it balanced, the error fraction and
    /// tolerance, and the fan and heat-exchanger values compared.
    /// </summary>
    internal class CondenserBankBalanceData
    {
        internal bool IsBalanced;
        internal double ErrorFraction;
        internal double ErrorTolerance;

        internal double OutdoorHeatExchangersAirFlow;
        internal double OutdoorHeatExchangersPressureDrop;
        internal double FanStaticPressure;
        internal double FanAirFlow;
        internal double FanRPM;
    }

    internal class CondenserBankPressureDrop
    {
        internal List<double> Coefficients;
        internal string Description;
        internal string EquationDescription;
        internal double Velocity_fpm;
        internal double PressureDrop_inwg;
        internal double Airflow_acfm;
        internal double Area_ft2;

        internal CondenserBankPressureDrop(Entity.CondenserBankPressureDropDefinition data)
        {
            // A missing area becomes 0.
            Area_ft2 = data.Area ?? 0;

            Coefficients = new()
            {
                data.CondenserBankPressureDropType.B0,
                data.CondenserBankPressureDropType.B1,
                data.CondenserBankPressureDropType.B2,
                data.CondenserBankPressureDropType.B3
            };
            Description = data.CondenserBankPressureDropType.Code;
            EquationDescription = data.CondenserBankPressureDropType.Description;
        }

        /// <summary>
        /// Face velocity is airflow divided by area, and the pressure drop is B0 + B1·v + B2·v² +
        /// B3·v³; for example, 1000 ACFM over 2 ft² gives v = 500 fpm.
        /// </summary>
        internal void CalculatePressureDrop(double airflow_acfm)
        {
            Airflow_acfm = airflow_acfm;
            Velocity_fpm = Airflow_acfm / Area_ft2;

            PressureDrop_inwg = 0;
            for (int i = 0; i < Coefficients.Count; i++)
            {
                PressureDrop_inwg += (Coefficients[i]) * Math.Pow(Velocity_fpm, i);
            }
        }
    }
}
