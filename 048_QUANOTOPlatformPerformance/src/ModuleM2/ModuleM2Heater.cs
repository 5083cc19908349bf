/*
 * Runs air through an optional filter bank, an optional heating coil and then one heater, and
 * writes the heater's leaving air to the leaving connection. When the module is flagged for
 * selectable heat type and no heater is assigned yet, every heater in HeaterAvailableList is
 * evaluated on the same air and one is chosen against HeatDesiredTemperature.
 * LoadModuleOperatingConditions must set that temperature beforehand. The choice is also written
 * back into the matching M2 feature string module, and the chosen heater stays assigned, so later
 * calls use it directly.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Performance.Filter;
using QUANOTO.Platform.Performance.Heater;
using QUANOTO.Platform.Performance.HeatExchanger;
using QUANOTO.Platform.Performance.Module;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance.ModuleM2
{
    internal class ModuleM2Heater : ModuleBase
    {
        public override string GetHeaterName()
        {
            // Returns null while no heater is assigned.
            return Heater?.Model;
        }

        public ModuleConnection ModuleConnectionEntering { get; set; }

        public ModuleConnection ModuleConnectionLeaving { get; set; }

        public IHeater Heater { get; set; }

        public IHeatExchangerAir CoilHeating { get; set; }

        public FilterBank FilterBank { get; set; }

        public double HeatDesiredTemperature { get; set; }

        /// <summary>
        /// Candidates for automatic selection; the list starts empty and must hold at least one
        /// heater when selection runs, because picking from an empty list throws.
        /// </summary>
        public List<IHeater> HeaterAvailableList { get; set; }

        public ModuleM2Heater(PerformanceConfiguration config) : base(config)
        {
            ModuleConnectionEntering = new ModuleConnection(ConnectionCharacteristicEnum.Entering);
            ModuleConnectionLeaving = new ModuleConnection(ConnectionCharacteristicEnum.Leaving);
            ConnectionList = new List<ModuleConnection> { ModuleConnectionEntering, ModuleConnectionLeaving };

            HeaterAvailableList = new List<IHeater>();
        }

        public override void CalculatePerformance(UnitOperationMode operatingMode, FeatureString fs, PerformanceDAO dao)
        {
            OperatingMode = operatingMode;
            var tmp = ModuleConnectionEntering.AirStreamPoint.CopyOf();

            if (FilterBank != null)
            {
                FilterBank.AirStreamEntering = tmp.CopyOf();
                FilterBank.CalculatePerformance(operatingMode);
                tmp = FilterBank.AirStreamLeaving.CopyOf();
            }

            if (CoilHeating != null)
            {
                CoilHeating.AirStreamEntering = tmp.CopyOf();
                CoilHeating.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, CoilHeating.AirStreamEntering.StandardVolumetricFlowRate);
                CoilHeating.CalculatePerformance(operatingMode);
                tmp = CoilHeating.AirStreamLeaving.CopyOf();
                tmp.UpdateFlowRates(AirStreamPointFlowInputOption.ActualVolumetricFlowRate, CoilHeating.AirStreamEntering.ActualVolumetricFlowRate);
            }

            // Selection happens only while Heater is null; once a heater is set, later calls take
            // the else-if branch.
            if (ModuleFlags.HasFlag(ModuleFlag.SelectableHeatType) && Heater == null)
            {
                double std_cfm = tmp.StandardVolumetricFlowRate;
                tmp.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, std_cfm);
                SelectHeaterBasedOnDesiredTemperature(tmp, operatingMode, fs as FeatureStringM2);
            }
            else if (Heater != null)
            {
                Heater.AirStreamEntering = tmp.CopyOf();
                Heater.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, tmp.StandardVolumetricFlowRate);
                Heater.CalculatePerformance(operatingMode);
            }
            else
            {
                // Without a flag-driven selection or an assigned heater there is nothing to
                // compute, so the call throws.
                throw new NotImplementedException();
            }
            // The heater's result is applied to tmp, with its entering actual flow.
            tmp = Heater.AirStreamLeaving.CopyOf();
            tmp.UpdateFlowRates(AirStreamPointFlowInputOption.ActualVolumetricFlowRate, Heater.AirStreamEntering.ActualVolumetricFlowRate);

            ModuleConnectionLeaving.AirStreamPoint = tmp.CopyOf();
        }

        public override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            List<ValidationResult> results = new List<ValidationResult>();

            return results;
        }

        public override List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            List<ValidationResult> results = new List<ValidationResult>();

            return results;
        }

        public override ModuleOutput GetModuleOutput()
        {
            ModuleHeaterOutput output = ModuleUtility.ConvertToOutput<ModuleHeaterOutput>(this);

            output.Heater = ModuleUtility.ConvertToOutput(Heater);

            return output;
        }

        public override void LoadModuleOperatingConditions(ModuleOperatingConditions moduleOperatingConditions)
        {
            if (moduleOperatingConditions != null)
            {
                // A null argument keeps the previous desired temperature.
                HeatDesiredTemperature = moduleOperatingConditions.GetDouble(ModuleInputs.InputHeatingDesiredTemperature);
            }
        }

        private void SelectHeaterBasedOnDesiredTemperature(AirStreamPoint tmp, UnitOperationMode operatingMode, FeatureStringM2 fs)
        {
            // Every candidate is computed on the same entering air, so their leaving dry bulbs can
            // be compared.
            foreach (var heater in this.HeaterAvailableList)
            {
                heater.AirStreamEntering = tmp.CopyOf();
                heater.CalculatePerformance(operatingMode);
            }

            IEnumerable<IHeater> heaters = this.HeaterAvailableList.Where(h => h.AirStreamLeaving.DryBulb >= HeatDesiredTemperature);

            if (heaters.Any())
            {
                // The smallest temperature rise that still reaches the target wins. For example,
                // with 70 entering, a 90 target and rises of 10, 20 and 30, the 20 heater is
                // chosen; OrderBy is stable, so ties go to the heater earliest in the list.
                this.Heater = heaters.OrderBy(h => h.TemperatureRise).First();
            }
            else
            {
                // If no heater reaches the target, the largest rise is taken, which is the 30
                // heater in the example above.
                this.Heater = this.HeaterAvailableList.OrderBy(h => h.TemperatureRise).Last();
            }

            // The feature string module is matched on the first seven characters of this module's
            // feature string; First throws if none matches, and Substring throws if that string is
            // shorter than seven characters.
            FeatureStringM2Module module = fs.Modules.Where(mod => mod.FullFeatureString.StartsWith(ModuleFeatureString.Substring(0, 7))).First();
            // Up to three feature codes carried by the chosen heater are written to that module,
            // each only when its flag is set.
            if (Heater.HasFeature1)
                module.SetFeatureByName(Heater.FeatureCode1, Heater.FeatureValue1);

            if (Heater.HasFeature2)
                module.SetFeatureByName(Heater.FeatureCode2, Heater.FeatureValue2);

            if (Heater.HasFeature3)
                module.SetFeatureByName(Heater.FeatureCode3, Heater.FeatureValue3);
        }

    }
}
