/*
 * Models a steam coil module whose single Coil object stands for QuantityCoil identical coils in
 * parallel. CalculatePerformance divides the entering air flow and steam mass flow by that
 * quantity and has Coil compute one coil's result. It then multiplies the leaving air and steam
 * flows back up and places the air on the Leaving connection. UpdateOperatingConditions builds
 * FluidStreamEntering from the operating conditions, and both the calculation and pre-validation
 * copy that stream into Coil, so it has to run first. Output converts Coil together with the same
 * quantity.
 */
using System;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Psychrometric;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using System.Collections.Generic;
using Math = System.Math;

namespace QUANOTO.Platform.Performance
{
    internal class ModuleSteamCoil : Module
    {
        /// <summary>
        /// Calculated as a single coil carrying one share of the module's flows.
        /// </summary>
        internal IHeatExchangerAirToSteam Coil;
        /// <summary>
        /// Set by UpdateOperatingConditions and copied into Coil before each calculation and
        /// pre-validation.
        /// </summary>
        internal FluidStreamPoint FluidStreamEntering;
        /// <summary>
        /// Holds the coil's leaving steam, scaled back up to the whole module.
        /// </summary>
        internal FluidStreamPoint FluidStreamLeaving;
        #region "Connections"
        internal ModuleConnection Entering = new ModuleConnection(ConnectionCharacteristicEnum.Entering);
        internal ModuleConnection Leaving = new ModuleConnection(ConnectionCharacteristicEnum.Leaving);

        #endregion
        /// <summary>
        /// Flows are divided by this before the coil calculation and multiplied by it afterwards.
        /// </summary>
        internal int QuantityCoil = 1;

        internal ModuleSteamCoil(UnitPerformanceMode mode, ModuleID id, ModuleTypeEnum type, string name)
            : base(mode, id, type, name)
        {
            var c = new List<ModuleConnection>(2);
            c.Add(Entering);
            c.Add(Leaving);
            this.Connections = c;
        }

        // Calculate the current coil performance
        internal override void CalculatePerformance(UnitOperationMode mode, FeatureString fs, PerformanceDAO dao)
        {
            // Only this method checks Coil for null. It stops with a PlatformException that
            // carries the feature string.
            if (this.Coil == null)
            {
                throw new PlatformException(fs, "Steam coil is null - performance cannot be calculated.");
            }

            //Store current operating mode in unit
            base.OperatingMode = mode;

            //Update entering air
            var airStreamCurrent = new AirStreamPoint(this.Entering.AirStreamPoint);

            //Update current coil's entering air info
            this.Coil.AirStreamEntering = new AirStreamPoint(airStreamCurrent);
            if (this.Config.UseE4AirFlowMethodology)
            {
                this.Coil.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInput.CFM, airStreamCurrent.Airflow_SCFM);
            }

            // Example: with QuantityCoil 2 and 10,000 SCFM entering, the coil is calculated for
            // 5,000 SCFM.
            this.Coil.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInput.SCFM, this.Coil.AirStreamEntering.Airflow_SCFM / this.QuantityCoil);

            //Update current coil's entering water info
            this.Coil.WaterEntering = FluidStreamEntering.CopyOf();
            // Steam mass flow is split the same way: 1,000 lb/hr over 2 coils gives 500 lb/hr per
            // coil.
            this.Coil.WaterEntering.UpdateFlowRates(FluidStreamFlowInputOption.MASS_LBS_HR, Coil.WaterEntering.MassFlowRatePoundsPerHour / this.QuantityCoil);

            //Calculate all the current coil's info
            this.Coil.CalculatePerformance(mode);

            //Update the new air (gross)
            airStreamCurrent = new AirStreamPoint(Coil.AirStreamLeaving);
            if (this.Config.UseE4AirFlowMethodology)
            {
                airStreamCurrent.UpdateFlowRates(AirStreamPointFlowInput.SCFM, this.Coil.AirStreamEntering.Airflow_ACFM);
            }

            // Scales one coil's leaving air flow back to the module total: 5,000 SCFM times 2
            // gives 10,000 SCFM.
            airStreamCurrent.UpdateFlowRates(AirStreamPointFlowInput.SCFM, airStreamCurrent.Airflow_SCFM * this.QuantityCoil);

            //Update the new water (gross)
            this.FluidStreamLeaving = Coil.WaterLeaving.CopyOf();
            // Gross leaving steam for the module: 500 lb/hr per coil times 2 gives 1,000 lb/hr.
            this.FluidStreamLeaving.UpdateFlowRates(FluidStreamFlowInputOption.MASS_LBS_HR, Coil.WaterLeaving.MassFlowRatePoundsPerHour * this.QuantityCoil);

            //Update leaving air
            this.Leaving.AirStreamPoint = new AirStreamPoint(airStreamCurrent);
        }

        internal override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            //Update current coil's entering water before pre-validation
            this.Coil.WaterEntering = FluidStreamEntering.CopyOf();

            return this.Coil.RunPrePerformanceValidation(fs, dao);
        }


        internal override List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // An inactive coil skips post-component checks and returns an empty list.
            if (this.Coil.IsComponentActive)
            {
                return this.Coil.RunPostComponentPerformanceValidation(fs, dao);
            }
            else
            {
                return new List<ValidationResult>();
            }
        }

        /// <summary>
        /// The pressure passed to the steam point is the chosen gauge reading plus 14.7. For
        /// example, 15 psi gives 29.7.
        /// </summary>
        internal override void UpdateOperatingConditions(OperatingCondition oc)
        {
            double pressureGauge_psi = 0.0;
            // HeatingCoil and HeatingCoilGroup read the preheat steam pressure, CoolingCoil reads
            // the steam coil pressure, and any other module type throws NotImplementedException.
            switch (this.Type)
            {
                case ModuleTypeEnum.HeatingCoil:
                case ModuleTypeEnum.HeatingCoilGroup:
                    pressureGauge_psi = oc.SteamPreheatCoilPressureGauge_psi;
                    break;
                case ModuleTypeEnum.CoolingCoil:
                    pressureGauge_psi = oc.SteamCoilPressureGauge_psi;
                    break;
                default:
                    throw new NotImplementedException($"Received unhandled/invalid ModuleType ({this.Type}).");
            }

            //Default values need for max-rate pre-screening.
            this.FluidStreamEntering = new FluidStreamPoint(
                        FluidStreamFlowInputOption.TOTAL_WEIGHT_PERCENT, 1, FluidType.Steam, 0, FluidPointInputOption.PRESSURE_PSIG, pressureGauge_psi + 14.7, 1.0);
        }

        internal override ModuleOutput GetOutput()
        {
            // The non-generic override uses ModuleSteamOutput. The generic form lets a caller
            // request a derived output type that still gets CoilSteam filled in.
            return this.GetOutput<ModuleSteamOutput>();
        }

        internal T GetOutput<T>() where T : ModuleSteamOutput, new()
        {
            var o = ConvertToOutput<T>();
            // The coil is converted together with QuantityCoil rather than on its own.
            o.CoilSteam = ModuleUtility.ConvertToOutput(this.Coil, this.QuantityCoil);

            return o;
        }
    }
}
