/*
 * Passes air from the Entering connection through an optional DX air-handler bundle to the Leaving
 * connection; without a bundle, the air leaves unchanged. When the configuration selects the E4
 * air-flow methodology, the bundle's entering flow is re-specified from standard volumetric flow.
 * The leaving stream then takes the bundle's entering actual volumetric flow. GetOutput reports
 * indoor and reheat coil outputs, circuit volumes in ascending order, and indoor-coil capacities
 * summed per refrigeration system. Systems are listed in order One to Eight, and systems with no
 * positive capacity are omitted.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Performance
{
    internal class ModuleRefrigerantAirHandler : ModuleBase
    {
        #region Internal Properties
        internal DxPackage_AirHandler HeatExchangerBundle { get; set; }
        #endregion

        internal ModuleConnection Entering = new ModuleConnection(ConnectionCharacteristicEnum.AirEntering);
        internal ModuleConnection Leaving = new ModuleConnection(ConnectionCharacteristicEnum.AirLeaving);

        internal ModuleRefrigerantAirHandler(PerformanceConfiguration config) : base(config)
        {
            // The connection list holds Entering then Leaving, the same objects that
            // CalculatePerformance reads and writes.
            Connections = [Entering, Leaving];
        }

        internal override void CalculatePerformance(UnitOperationMode mode, FeatureString fs, PerformanceDAO dao)
        {
            OperatingMode = mode;

            // Entering.AirStreamPoint must be set before this call. The copy keeps the
            // connection's point unchanged by the calculation.
            var airStreamEntering = Entering.AirStreamPoint!.CopyOf();

            if (HeatExchangerBundle is not null)
            {
                HeatExchangerBundle.AirStreamEntering = airStreamEntering.CopyOf();

                if(Config.UseE4AirFlowMethodology)
                {
                    // The bundle's flow rates are rebuilt from the entering standard volumetric
                    // flow rather than taken as copied.
                    HeatExchangerBundle.AirStreamEntering.UpdateFlowRates(AirStreamPointFlowInputOption.InputSVFR, airStreamEntering.StandardVolumetricFlowRate);
                }

                HeatExchangerBundle.CalculatePerformance(mode);
                // From here on, the same variable carries the bundle's leaving air.
                airStreamEntering = HeatExchangerBundle.AirStreamLeaving.CopyOf();

                if(Config.UseE4AirFlowMethodology)
                {
                    // Sets the leaving actual volumetric flow equal to the bundle's entering
                    // actual flow, so the actual volume flow is carried unchanged across the
                    // bundle.
                    airStreamEntering.UpdateFlowRates(AirStreamPointFlowInputOption.InputAVFR, HeatExchangerBundle.AirStreamEntering.ActualVolumetricFlowRate);
                }
            }

            Leaving.AirStreamPoint = airStreamEntering.CopyOf();
        }

        internal override List<ValidationResult> RunPrePerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return new List<ValidationResult>();
        }

        internal override List<ValidationResult> RunPostPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            if (HeatExchangerBundle is null)
            {
                return new List<ValidationResult>();
            }

            // Validation is delegated to the bundle only when it exists.
            return HeatExchangerBundle.RunPostComponentPerformanceValidation(fs, dao);
        }

        internal override ModuleOutput GetOutput()
        {
            var output = ModuleUtility.ConvertToOutput<ModuleRefrigerantCoilOutput>(this);

            // With no bundle there are no coils to report.
            if (HeatExchangerBundle is null)
            {
                return output;
            }

            // Do outputs
            output.IndoorCoil = ModuleUtility.ConvertToOutput(HeatExchangerBundle.IndoorCoils);
            // The reheat output is null when the bundle has no reheat coils.
            output.ReheatCoil = HeatExchangerBundle.ReheatCoils.Count > 0 ? ModuleUtility.ConvertToOutput(HeatExchangerBundle.ReheatCoils) : null;
            // The module's refrigerant is taken from the indoor coil output.
            output.Refrigerant = output.IndoorCoil.Refrigerant;

            output.CapacitiesPerCircuit_btuHR = new();
            // Sorting by volume drops the system keys, so positions here do not line up with
            // CapacitiesPerCircuit_btuHR.
            output.VolumesPerCircuit_in3 = HeatExchangerBundle.VolumesPerCircuit_in3.Values.OrderBy(v => v).ToList();

            // Create capacity dictionary
            RefrigerationSystemId[] sysArray = [RefrigerationSystemId.One, RefrigerationSystemId.Two, RefrigerationSystemId.Three, RefrigerationSystemId.Four, RefrigerationSystemId.Five, RefrigerationSystemId.Six, RefrigerationSystemId.Seven, RefrigerationSystemId.Eight];
            Dictionary<RefrigerationSystemId, RefrigerationCircuitCapacity> systemCapacities = new();
            foreach (var sys in sysArray)
            {
                // Every system starts at zero, so the lookups below find a key for systems One to
                // Eight. A circuit with any other SystemId, such as Zero, is not a key, and the
                // indexer throws.
                systemCapacities.Add(sys, new RefrigerationCircuitCapacity(sys, 0));
            }

            // Accumulate capacities
            foreach (var indoorCoil in HeatExchangerBundle.IndoorCoils)
            {
                foreach (var circuit in indoorCoil.RefrigerationCircuits)
                {
                    // Only indoor coils contribute; reheat coil circuits are not counted.
                    systemCapacities[circuit.SystemId].TotalCapacity_btuHR += circuit.CapacityTotal_btuHOUR;
                }
            }

            // Add them in the correct order
            foreach (var sys in sysArray)
            {
                // For example, coils on system One with 20000 and system Three with 15000 give a
                // list of One then Three; systems with zero totals are omitted.
                if (systemCapacities[sys].TotalCapacity_btuHR > 0)
                {
                    output.CapacitiesPerCircuit_btuHR.Add(systemCapacities[sys]);
                }
            }

            return output;
        }

        internal override void LoadOperatingConditions(ModuleOperatingConditions moduleOperatingConditions)
        {
            throw new NotImplementedException();
        }
    }
}
