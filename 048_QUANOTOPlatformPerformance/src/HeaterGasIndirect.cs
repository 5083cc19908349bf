/*
 * Models an indirect gas heater. Nominal input and output ratings are derated for altitude, the
 * operating capacity can be modulated and clamped to the derated output, and that heat is added as
 * enthalpy to the entering air at constant moisture. The leaving air then takes the air-side
 * pressure drop, and the temperature rise is measured from the two dry bulbs.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Psychrometric;
using System;

namespace QUANOTO.Platform.Performance
{
    internal class HeaterGasIndirect : Heater
    {
        /// <summary>
        /// Nominal ratings from the definition stay fixed, while CapacityInput and CapacityOutput
        /// are recomputed on each run.
        /// </summary>
        internal readonly double CapacityInputNominal_MBH;
        internal readonly double CapacityOutputNominal_MBH;

        internal HeaterGasIndirect(HeaterDefinition data, HeaterSelectionMaster master, HeaterPosition position)
            : base(data, master, HeaterType.Indirect, master.Application, position)
        {
            CapacityInputNominal_MBH = data.Input;

            // Set up for output calculation
            CapacityOutputNominal_MBH = data.Output;
        }

        protected override void CalculatePerformanceComponentOn()
        {
            // Default values for component performance calculation
            double ratio = 1;
            // Below 2000 ft the ratings are used as given. Example: 400 MBH at a ratio of 0.92
            // becomes 368.0 after rounding to one decimal.
            if (AirStreamEntering.Altitude_ft >= 2000)
            {
                ratio = AirStreamEntering.AltitudeAdjustmentRatio;
            }
            CapacityInput = Math.Round(CapacityInputNominal_MBH * ratio, 1);
            CapacityOutput = Math.Round(CapacityOutputNominal_MBH * ratio, 1);

            // Update temperature (if leaving temperature mode)
            if (ModulateToDesiredTemperature && TemperatureLeavingSetPoint_F is double setpoint)
            {
                CapacityOperating = CalculateModulatingCapacity(setpoint);
                // Without a set point, CapacityOperating keeps its prior value and is not held to
                // the derated output here.
                CapacityOperating = Math.Clamp(CapacityOperating, 0, CapacityOutput);
            }
            
            // Convert output capacity to Btu/hr and add to air enthalpy
            double delta_btuLBM = UnitConversions.ConvertUnits(CapacityOperating, CapacityUnits, Units.BTUHOUR, UnitType.POWER) / AirStreamEntering.MassFlow_lbmHOUR;
            double leavingEnthalpy_btuLBM = delta_btuLBM + AirStreamEntering.Enthalpy_btuLBM;

            // Determine the air stream leaving
            if (delta_btuLBM <= 0)
            {
                // Zero or negative heat leaves the air as a copy of the entering point.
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
                    // If the enthalpy-based solve throws, the leaving point falls back to a fixed
                    // dry bulb of 380 with unchanged moisture.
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
