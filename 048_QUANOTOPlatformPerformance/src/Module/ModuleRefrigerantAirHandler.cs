/*
 * Models an air handler section whose leaving air is its entering air passed through an optional
 * refrigerant coil bundle. CalculatePerformance gives the bundle a copy of the entering point,
 * runs it, and uses the bundle's leaving point as the module's leaving point; with no bundle, the
 * entering conditions pass through unchanged. Post-performance validation and output both defer to
 * the bundle when one is set. Under the E4 air flow method, standard flow is handed to the bundle
 * as actual flow and read back as standard flow afterwards.
 */
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Performance.AirStreamPressureLoss;
using QUANOTO.Platform.Performance.Damper;
using QUANOTO.Platform.Performance.HeatExchanger;
using QUANOTO.Platform.Performance.Refrigeration;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance.Module
{
    internal class ModuleRefrigerantAirHandler : ModuleBase
    {
        #region Properties
        public ModuleConnection ModuleConnectionEntering { get; set; }
        public ModuleConnection ModuleConnectionLeaving { get; set; }

        public RefrigerationBundleDxAirHandler HeatExchangerBundle { get; set; }

        #endregion

        public ModuleRefrigerantAirHandler(PerformanceConfiguration config) : base(config)
        {
            ModuleConnectionEntering = new ModuleConnection(ConnectionCharacteristicEnum.Entering);
            ModuleConnectionLeaving = new ModuleConnection(ConnectionCharacteristicEnum.Leaving);

            ConnectionList = new List<ModuleConnection>(2) { ModuleConnectionEntering, ModuleConnectionLeaving };
        }
        public override void CalculatePerformance(UnitOperationMode operatingMode, FeatureString fs, PerformanceDAO dao)
        {
            OperatingMode = operatingMode;
            // asp holds the running air state; it is replaced by the bundle's result only when a
            // bundle exists.
            AirStreamPoint asp = ModuleConnectionEntering.AirStreamPoint.CopyOf();
            if (HeatExchangerBundle != null)
            {
                HeatExchangerBundle.AirStreamEntering = asp.CopyOf();
                if (PConfig.UseE4AirFlowMethodology)
                {
                    // Under E4 the entering standard flow value is passed to the bundle as its
                    // actual volumetric flow.
                    HeatExchangerBundle.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInputOption.ActualVolumetricFlowRate, asp.StandardVolumetricFlowRate);
                }
                HeatExchangerBundle.CalculatePerformance(operatingMode);
                asp = HeatExchangerBundle.AirStreamLeaving.CopyOf();
                if (PConfig.UseE4AirFlowMethodology)
                {
                    // This reverses the E4 swap: the bundle's entering actual flow is written back
                    // as the leaving standard flow.
                    asp.UpdateFlowRates(AirStreamPointFlowInputOption.StandardVolumetricFlowRate, HeatExchangerBundle.AirStreamEntering.ActualVolumetricFlowRate);
                }
            }
            ModuleConnectionLeaving.AirStreamPoint = asp.CopyOf();
        }

        public override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return new List<ValidationResult>();
        }

        public override List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            // With no bundle there is nothing to check.
            if (HeatExchangerBundle == null)
            {
                return new List<ValidationResult>();
            }

            return HeatExchangerBundle.RunPostComponentPerformanceValidation(fs, dao); 
        }

        public override ModuleOutput GetModuleOutput()
        {
            var output = ModuleUtility.ConvertToOutput<ModuleRefrigerantCoilOutput>(this);
            // With no bundle there are no coils to report.
            if (HeatExchangerBundle == null)
            {
                return output;
            }
            output.IndoorCoil = ModuleUtility.ConvertToOutput(HeatExchangerBundle.IndoorCoils);
            // Reheat output stays null when the bundle has no reheat coils.
            output.ReheatCoil = HeatExchangerBundle.ReheatCoils.Count > 0 ? ModuleUtility.ConvertToOutput(HeatExchangerBundle.ReheatCoils) : null;
            output.Refrigerant = output.IndoorCoil.Refrigerant;
            output.CapacitiesPerCircuit_btuHR = new List<RefrigerationCircuitCapacity>();
            // Volumes are sorted ascending, so the list no longer says which circuit each belongs
            // to.
            output.VolumesPerCircuit_in3 = HeatExchangerBundle.VolumesPerCircuit_in3.Values.OrderBy(v => v).ToList();
            RefrigerationSystemID[] ids = (RefrigerationSystemID[])Enum.GetValues(typeof(RefrigerationSystemID));
            Dictionary<RefrigerationSystemID, RefrigerationCircuitCapacity> caps = new Dictionary<RefrigerationSystemID, RefrigerationCircuitCapacity>();
            // Seeding every system ID with zero lets the loop below add to caps[cir.SystemID]
            // without a missing-key check.
            foreach (RefrigerationSystemID id in ids)
            {
                caps.Add(id, new RefrigerationCircuitCapacity(id, 0.0));
            }
            foreach (var ic in HeatExchangerBundle.IndoorCoils)
            {
                foreach (var cir in ic.RefrigerationCircuits)
                {
                    // Circuits of the same system add up across all indoor coils, e.g. 12000 and
                    // 8000 on one system give 20000.
                    caps[cir.SystemID].TotalCapacity_btuHR += cir.CapacityTotal;
                }
            }
            foreach (RefrigerationSystemID id in ids)
            {
                // Only systems with positive total capacity are reported, in enum value order; a
                // system totalling zero is left out.
                if(caps[id].TotalCapacity_btuHR > 0)
                {
                    output.CapacitiesPerCircuit_btuHR.Add(caps[id]);
                }    
            }
            return output;
        }

        public override void LoadModuleOperatingConditions(ModuleOperatingConditions moduleOperatingConditions)
        {
        }
    }
}
