/*
 * Models an electric heater in which output capacity equals input capacity. The operating capacity
 * can be modulated toward a leaving set point, and that heat is added as enthalpy to the entering
 * air to give the leaving air. The leaving point's pressure is then lowered by the air-side drop,
 * and the temperature rise is taken from the two dry bulbs.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Psychrometric;
using System;

namespace QUANOTO.Platform.Performance
{
    internal class HeaterElectric : Heater
    {
        internal HeaterElectric(HeaterDefinition data, HeaterSelectionMaster master, HeaterPosition location, double? temperatureEnteringMaximum_F = null, double? temperatureLeavingMaximum_F = null)
            : base(data, master, HeaterType.Electric, master.Application, location, temperatureEnteringMaximum_F, temperatureLeavingMaximum_F) {}

        /// <summary>
        /// CapacityOperating is recalculated and clamped only when modulating to a set point;
        /// otherwise it keeps its existing value.
        /// </summary>
        protected override void CalculatePerformanceComponentOn()
        {
            // Defaults
            CapacityOutput = CapacityInput;

            // Update temperature (if leaving temperature mode)
            if (ModulateToDesiredTemperature && TemperatureLeavingSetPoint_F is double setpoint)
            {
                CapacityOperating = CalculateModulatingCapacity(setpoint);
                // Clamping holds the modulated capacity between zero and full output, so a set
                // point below the entering air never produces negative heat.
                CapacityOperating = Math.Clamp(CapacityOperating, 0, CapacityOutput);
            }

            // Convert output capacity to Btu/hr and add to air enthalpy
            double delta_btuLBM = UnitConversions.ConvertUnits(CapacityOperating, CapacityUnits, Units.BTUHOUR, UnitType.POWER) / AirStreamEntering.MassFlow_lbmHOUR;
            // Example: 34,120 Btu/h into 4,500 lbm/h of air adds about 7.58 Btu/lbm to the
            // entering enthalpy.
            double leavingEnthalpy_btuLBM = delta_btuLBM + AirStreamEntering.Enthalpy_btuLBM;

            // Determine the air stream leaving
            if (delta_btuLBM <= 0)
            {
                AirStreamLeaving = new AirStreamPoint(AirStreamEntering);
            }
            else
            {
                // Validate Output
                try
                {
                    AirStreamLeaving = new AirStreamPoint(AirStreamPointFlowInput.StandardAirflow, AirStreamEntering.MassFlow_lbmHOUR, PsychrometricInputs.Enthalpy_btulbm, AirStreamEntering.Grains_grainsLBM, leavingEnthalpy_btuLBM, AirStreamEntering.Altitude_ft);
                }
                catch
                {
                    // Any failure in solving the enthalpy-based point falls back to a fixed dry
                    // bulb of 380 at the entering moisture.
                    AirStreamLeaving = new AirStreamPoint(AirStreamPointFlowInput.StandardAirflow, AirStreamEntering.MassFlow_lbmHOUR, PsychrometricInputs.DryBulb_Grains, 380, AirStreamEntering.Grains_grainsLBM, AirStreamEntering.Altitude_ft);
                }
            }

            // Update pressure drop
            CalculatePressureDrop();

            // Update leaving air stream
            TemperatureRise_dF = AirStreamLeaving.DryBulb_F - AirStreamEntering.DryBulb_F;
            AirStreamLeaving.RelativePressure_inwg = AirStreamEntering.RelativePressure_inwg - PressureDropAirSide_inwg;
        }
        public override string ToString()
        {
            return $"{base.ToString()}, Stages: {Stages}, IsAuxOnly: {IsAuxiliaryHeaterOnly}";
        }
    }
}
