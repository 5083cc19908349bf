/*
 * Turns the computed performance objects of the platform into output objects, and builds padded
 * text dictionaries that describe heat-exchanger geometry. It covers modules, piping packages,
 * condensing units, heaters, coils, refrigeration packages, dampers and cabinets. Each
 * ConvertToOutput overload only reads its source object. It copies or reshapes the values, scales
 * coil totals by quantity, sums capacities across coils or compressors, and converts Btu/h to MBH.
 * ConnectTwoModules is the one member that changes its inputs: it links two module connections and
 * moves override flags from the upstream side to the downstream side.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.EngineeringConstants;
using QUANOTO.Platform.Performance.Damper;
using QUANOTO.Platform.Performance.Piping;
using QUANOTO.Platform.Performance.HeatExchanger;
using QUANOTO.Platform.Performance.Heater;
using QUANOTO.Platform.Performance.Refrigeration;

namespace QUANOTO.Platform.Performance.Module
{
    /// <summary>
    /// Stateless holder of internal static helpers. Nothing is cached between calls, so the methods
    /// can be called in any order.
    /// </summary>
    internal class ModuleUtility
    {
        /// <summary>
        /// Links upstream to downstream and returns the downstream connection. If no downstream
        /// exists, a fresh ModuleConnection is made and returned. Upstream must not be null,
        /// because its AirStreamPoint and ID are read without a check. Both ConnectedTo fields are
        /// written, so after the call each side refers to the other's ModuleConnectionID.
        /// </summary>
        internal static ModuleConnection ConnectTwoModules(ModuleConnection upstream, ModuleConnection downstream)
        {
            // A null downstream is allowed. The caller then gets a new connection object back and
            // must keep the returned reference, because the argument variable it passed is not
            // updated.
            if (downstream == null)
            {
                downstream = new ModuleConnection();
            }
            // The downstream point is set to the result of CopyOf rather than to the same
            // reference as the upstream AirStreamPoint.
            downstream.AirStreamPoint = upstream.AirStreamPoint.CopyOf();
            downstream.ConnectedTo = upstream.ModuleConnectionID;
            upstream.ConnectedTo = downstream.ModuleConnectionID;

            // An override flag moves: downstream becomes true and upstream is cleared. When the
            // upstream flag is false, the downstream flag keeps whatever value it already had. So
            // a downstream override is never cleared here.
            if (upstream.IsAirflowOverride)
            {
                downstream.IsAirflowOverride = upstream.IsAirflowOverride;
                upstream.IsAirflowOverride = false;
            }
            // The temperature override follows the same move-and-clear rule as the airflow
            // override above.
            if (upstream.IsTemperatureOverride)
            {
                downstream.IsTemperatureOverride = upstream.IsTemperatureOverride;
                upstream.IsTemperatureOverride = false;
            }

            return downstream;
        }
        /// <summary>
        /// Fills only the fields that every ModuleOutput shares: feature string, type identifier,
        /// name and the converted connection list. The generic new() constraint lets one method
        /// build any output subtype. Any field specific to T stays at what T's constructor leaves.
        /// </summary>
        internal static T ConvertToOutput<T>(ModuleBase module) where T : ModuleOutput, new()
        {
            T output = new T
            {
                FeatureString = module.ModuleFeatureString,
                ModuleTypeIdentifier = module.ModuleTypeIdentifier,
                ModuleConnections = module.ConnectionList.Select(c => c.ConvertToOutput()).ToList(),
                ModuleName = module.Name
            };

            return output;
        }
        /// <summary>
        /// Maps a piping package to its output, or returns null when there is no package. The
        /// package-level pressure drops and connection size are copied unchanged.
        /// </summary>
        internal static PipingPackageOutput ConvertToOutput(PipingPackage piping)
        {
            if (piping == null)
            {
                return null;
            }

            PipingPackageOutput output = new PipingPackageOutput
            {
                PackagePressureDrop_psi = piping.PressureDropFluidSide_psi,
                PackagePressureDrop_ft = piping.PressureDropFluidSide_ft,
                ConnectionSize_in = piping.ConnectionSize_in
            };

            // Components are read only from the first entry of PipingLoops, so components in any
            // later loop do not appear in the output. With no loops, both component lists keep
            // whatever the output constructor left.
            if (piping.PipingLoops.Any())
            {
                // Each parallel component becomes one output row with its entering flow in gpm and
                // its fluid-side pressure drop in both psi and feet.
                piping.PipingLoops.First().FluidComponents_Parallel.ForEach(c => output.pipingComponents_Parallel.Add(new PipingComponentOutput()
                {
                    FlowRate_gpm = c.FluidStreamEntering.VolumetricFlowRateGallonsPerMinute,
                    Name = c.Name,
                    PressureDrop_psi = c.PressureDropFluidSide_psi,
                    PressureDrop_ft = c.PressureDropFluidSide_ft
                }));
                piping.PipingLoops.First().FluidComponents_Series.ForEach(c => output.pipingComponents_Series.Add(new PipingComponentOutput()
                {
                    FlowRate_gpm = c.FluidStreamEntering.VolumetricFlowRateGallonsPerMinute,
                    Name = c.Name,
                    PressureDrop_psi = c.PressureDropFluidSide_psi,
                    PressureDrop_ft = c.PressureDropFluidSide_ft
                }));
            }

            return output;
        }

        /// <summary>
        /// Builds the air-cooled condensing-unit output. Compressors must hold at least one entry,
        /// because the refrigerant is read from Compressors.First(). Indoor estimated capacity is
        /// scaled by 0.001, so 120000 Btu/h becomes 120 MBH. Outdoor capacities stay in Btu/h.
        /// </summary>
        internal static CondensingUnitAirCooledOutput ConvertToOutput(ICondensingUnitAirCooled module, bool isValid)
        {
            CondensingUnitAirCooledOutput output = new CondensingUnitAirCooledOutput
            {
                IterationOutputList = module.RefrigerationPackageIterations,
                Refrigerant = module.Compressors.First().Refrigerant,
                IndoorCapacityTotalEstimated_MBH = module.IndoorCapacityTotalEstimated_btuHR * 0.001,
                CapacityLatentOutdoor_btuHR = module.OutdoorCapacityLatent_btuHOUR,
                CapacityTotalOutdoor_btuHR = module.OutdoorCapacityTotal_btuHOUR,
                CapacitySensibleOutdoor_btuHR = module.OutdoorCapacitySensible_btuHOUR,
                SaturatedEvaporatorTemperature_F = module.SaturatedEvaporatorTemperature_F,
                IsValid = isValid
            };
            // Walks every RefrigerationSystemID value and sums the capacities of the compressors
            // whose entering refrigerant connection belongs to that system. For example,
            // compressors of 30000 and 24000 Btu/h on one system give 54 MBH. A system whose sum
            // is not positive gets no dictionary entry.
            foreach (RefrigerationSystemID systemID in Enum.GetValues(typeof(RefrigerationSystemID)))
            {
                double systemCapacity = module.Compressors.Where(c => c.RefrigerantEnteringConnection.SystemID == systemID).Sum(c => c.Capacity);
                if (systemCapacity > 0)
                {
                    output.SystemIndoorCapacity_MBH.Add(systemID, systemCapacity * 0.001);
                }
            }

            return output;
        }

        /// <summary>
        /// The water-cooled counterpart of the air-cooled method above. It adds the outdoor
        /// entering and leaving fluid streams, the water-side pressure drops and the maximum
        /// operating pressure. It builds the per-system MBH dictionary in the same way.
        /// </summary>
        internal static CondensingUnitWaterCooledOutput ConvertToOutput(ICondensingUnitWaterCooled module, bool isValid)
        {
            CondensingUnitWaterCooledOutput output = new CondensingUnitWaterCooledOutput
            {
                IterationOutputList = module.RefrigerationPackageIterations,
                Refrigerant = module.Compressors.First().Refrigerant,
                IndoorCapacityTotalEstimated_MBH = module.IndoorCapacityTotalEstimated_btuHR * 0.001,
                CapacityLatentOutdoor_btuHR = module.OutdoorCapacityLatent_btuHOUR,
                CapacityTotalOutdoor_btuHR = module.OutdoorCapacityTotal_btuHOUR,
                CapacitySensibleOutdoor_btuHR = module.OutdoorCapacitySensible_btuHOUR,
                SaturatedEvaporatorTemperature = module.SaturatedEvaporatorTemperature,
                OutdoorEnteringFluid = module.FluidStreamEnteringOutdoorHeatExchanger.ConvertToOutput(),
                OutdoorLeavingFluid = module.FluidStreamLeavingOutdoorHeatExhanger.ConvertToOutput(),
                PressureDropWaterSide_ft = module.PressureDropWaterSide_ft,
                PressureDropWaterSide_psi = module.PressureDropWaterSide_psi,
                MaximumOperatingPressure_psig = module.MaximumOperatingPressure_psig,
                IsValid = isValid
            };
            // Same per-system sum as the air-cooled method: only systems whose compressors add up
            // to a positive capacity are listed, with the value in MBH.
            foreach (RefrigerationSystemID systemID in Enum.GetValues(typeof(RefrigerationSystemID)))
            {
                double systemCapacity = module.Compressors.Where(c => c.RefrigerantEnteringConnection.SystemID == systemID).Sum(c => c.Capacity);
                if (systemCapacity > 0)
                {
                    output.SystemIndoorCapacity_MBH.Add(systemID, systemCapacity * 0.001);
                }
            }

            return output;
        }
        /// <summary>
        /// Maps any IHeater. Input and output capacities are each converted from the heater's own
        /// CapacityUnits into both kBtu/h and kW through UnitConversions. For a heater rated 100
        /// kW, the kW fields stay 100 and the MBH fields come out near 341. The remaining fields
        /// are copied as they stand.
        /// </summary>
        internal static HeaterOutput ConvertToOutput(IHeater heater)
        {
            return new HeaterOutput()
            {
                Model = heater.Model,
                AirEntering = heater.AirStreamEntering.ConvertToOutput(),
                AirLeaving = heater.AirStreamLeaving.ConvertToOutput(),
                CapacityInput_MBH = UnitConversions.ConvertUnits(heater.CapacityInput, heater.CapacityUnits, Units.KBTUHR, UnitType.Power),
                CapacityOutput_MBH = UnitConversions.ConvertUnits(heater.CapacityOutput, heater.CapacityUnits, Units.KBTUHR, UnitType.Power),
                CapacityInput_kW = UnitConversions.ConvertUnits(heater.CapacityInput, heater.CapacityUnits, Units.KILOWATT, UnitType.Power),
                CapacityOutput_kW = UnitConversions.ConvertUnits(heater.CapacityOutput, heater.CapacityUnits, Units.KILOWATT, UnitType.Power),
                CapacityOperating = heater.OperatingCapacity,
                PressureDropAirSide = heater.PressureDropAirSide_inwg,
                TemperatureRise = heater.TemperatureRise,
                MaxTurndown = heater.MaximumTurnDownRatio,
                TemperatureEnteringMaximum = heater.TemperatureEnteringMaximum,
                TemperatureLeavingMaximum = heater.TemperatureLeavingMaximum
            };
        }
        /// <summary>
        /// Same capacity conversions as the IHeater overload, for the direct-fired gas heater type.
        /// It reports the maximum allowed temperature rise in place of the entering and leaving
        /// temperature maxima.
        /// </summary>
        internal static HeaterDirectFireOutput ConvertToOutput(Heater.HeaterGasDirectMaxon heater)
        {
            return new HeaterDirectFireOutput()
            {
                Model = heater.Model,
                AirEntering = heater.AirStreamEntering.ConvertToOutput(),
                AirLeaving = heater.AirStreamLeaving.ConvertToOutput(),
                CapacityInput_MBH = UnitConversions.ConvertUnits(heater.CapacityInput, heater.CapacityUnits, Units.KBTUHR, UnitType.Power),
                CapacityOutput_MBH = UnitConversions.ConvertUnits(heater.CapacityOutput, heater.CapacityUnits, Units.KBTUHR, UnitType.Power),
                CapacityInput_kW = UnitConversions.ConvertUnits(heater.CapacityInput, heater.CapacityUnits, Units.KILOWATT, UnitType.Power),
                CapacityOutput_kW = UnitConversions.ConvertUnits(heater.CapacityOutput, heater.CapacityUnits, Units.KILOWATT, UnitType.Power),
                CapacityOperating = heater.OperatingCapacity,
                PressureDropAirSide = heater.PressureDropAirSide_inwg,
                TemperatureRise = heater.TemperatureRise,
                TemperatureRiseMaximum = heater.TemperatureRiseLimitMaximum,
                MaxTurndown = heater.MaximumTurnDownRatio
            };
        }
        /// <summary>
        /// Combines a group of identical air-to-refrigerant coils into one output. The sequence
        /// must not be empty, because the first coil supplies the base output and every per-coil
        /// value: fins, rows, effectiveness, volumes, velocity and refrigerant. The sequence is
        /// enumerated several times, so a lazily evaluated query would run more than once.
        /// </summary>
        internal static HeatExchangerAirToRefrigerantOutput ConvertToOutput(IEnumerable<IHeatExchangerAirToRefrigerant> heatExchangers)
        {
            IHeatExchangerAirToRefrigerant hx = heatExchangers.First();
            // The helper is given a quantity of 1. Its per-coil result is then adjusted below, and
            // its capacity and face-area fields are replaced.
            HeatExchangerAirToRefrigerantOutput output = RefrigerationHelper.GetHeatExchangerAirToRefrigerantOutput(hx, 1);
            output.FinsPerInchCoil = hx.FinsPerInchCoil;
            output.RowsCoil = hx.RowsCoil;
            output.Effectiveness = hx.Effectiveness;
            output.VolumePerCoil_in3 = hx.VolumeCoil_in3;
            // Circuit volumes are taken from the dictionary values and sorted ascending. For
            // example, 12.5 and 9.0 become [9.0, 12.5], so the list order does not depend on the
            // dictionary keys.
            output.VolumesPerCircuit_in3 = hx.VolumesPerCircuit_in3.Values.OrderBy(v => v).ToList();
            output.CoilQuantity = heatExchangers.Count();
            output.VelocityAirSide_ftMIN = hx.VelocityAirSide_ftMIN;
            // The refrigerant name comes from the fluid of the first circuit's entering
            // refrigerant stream, not from a compressor.
            output.Refrigerant = hx.RefrigerationCircuits.First().RefrigerantEnteringConnection.RefrigerationStreamPoint.FluidName;

            // These four fields are zeroed so that any value the helper set is discarded and the
            // loop below accumulates only the coil totals.
            output.CapacityLatent = 0;
            output.CapacitySensible = 0;
            output.CapacityTotal = 0;
            output.FaceAreaCoil_ft2 = 0;
            // Sums over every coil. Two coils of 60000 Btu/h total and 8 ft² each give 120000
            // Btu/h and 16 ft².
            foreach (IHeatExchangerAirToRefrigerant heatExchanger in heatExchangers)
            {
                output.CapacityLatent += heatExchanger.CapacityLatent_btuHR;
                output.CapacitySensible += heatExchanger.CapacitySensible_btuHR;
                output.CapacityTotal += heatExchanger.CapacityTotal_btuHR;
                output.FaceAreaCoil_ft2 += heatExchanger.FaceAreaCoil_ft2;
            }
            return output;
        }
        /// <summary>
        /// Maps an air-to-water refrigeration package. Capacities stay in Btu/h, and the fluid and
        /// air streams are converted through their own ConvertToOutput. Compressors and
        /// IndoorHeatExchangers must each hold at least one entry.
        /// </summary>
        internal static RefrigerationPackageAirToWaterOutput ConvertToOutput(IRefrigerationPackageAirToWater package)
        {
            RefrigerationPackageAirToWaterOutput output = new RefrigerationPackageAirToWaterOutput
            {
                RefrigerationPackageIterations = package.RefrigerationPackageIterations,
                PressureDropAirSideIndoorHx = package.PressureDropAirSide_inwg,
                CapacityTotalIndoorCoil_btuHR = package.IndoorCapacityTotal_btuHOUR,
                CapacitySensibleIndoorCoil_btuHR = package.IndoorCapacitySensible_btuHOUR,
                CapacityLatentIndoorCoil_btuHR = package.IndoorCapacityLatent_btuHOUR,
                CapacityIndoorRefrigerant_btuHOUR = package.IndoorRefrigerantCapacity_btuHOUR,
                CapacitiesCircuitTotalIndoorCoil_btuHR = package.IndoorCircuitCapacitiesTotal_btuHOUR,
                CapacitiesCircuitSensibleIndoorCoil_btuHR = package.IndoorCircuitCapacitiesSensible_btuHOUR,
                CapacitiesCircuitLatentIndoorCoil_btuHR = package.IndoorCircuitCapacitiesLatent_btuHOUR,
                CapacityTotalOutdoor_btuHR = package.OutdoorCapacityTotal_btuHOUR,
                CapacitySensibleOutdoor_btuHR = package.OutdoorCapacitySensible_btuHOUR,
                CapacityLatentOutdoor_btuHR = package.OutdoorCapacityLatent_btuHOUR,
                OutdoorEnteringFluid = package.FluidStreamEnteringOutdoorHeatExchanger.ConvertToOutput(),
                OutdoorLeavingFluid = package.FluidStreamLeavingOutdoorHeatExhanger.ConvertToOutput(),
                Refrigerant = package.Compressors.First().Refrigerant,
                AirStreamEnteringIndoorHeatExchanger = package.AirStreamEnteringIndoorHeatExchanger.ConvertToOutput(),
                AirStreamLeavingIndoorHeatExchanger = package.AirStreamLeavingIndoorHeatExchanger.ConvertToOutput()
            };

            // Face area is the total over all indoor coils. Fins, rows and air velocity are taken
            // from the first coil only, on the basis that the coils share that geometry.
            output.FaceAreaCoil_ft2 = package.IndoorHeatExchangers.Sum(hx => hx.FaceAreaCoil_ft2);
            IHeatExchangerAirToRefrigerant firstHeatExchanger = package.IndoorHeatExchangers.First();
            output.FinsPerInchCoil = firstHeatExchanger.FinsPerInchCoil;
            output.RowsCoil = firstHeatExchanger.RowsCoil;
            output.VelocityAirSide_ftMIN = firstHeatExchanger.VelocityAirSide_ftMIN;
            output.PressureDropWaterSide_psi = package.PressureDropWaterSide_psi;
            output.PressureDropWaterSide_ft = package.PressureDropWaterSide_ft;
            output.MaximumOperatingPressure_psig = package.MaximumOperatingPressure_psig;
            output.CapacityTotalReheatCoil_btuHR = package.CapacityTotalReheatHeatExchanger_btuHOUR;
            // With no reheat coil the leaving reheat air stream is null, and the output field
            // stays null instead of the call throwing.
            output.AirStreamLeavingReheatHeatExchanger = package.AirStreamLeavingReheatHeatExchanger?.ConvertToOutput();

            return output;
        }
        /// <summary>
        /// Maps an air-to-air refrigeration package. It adds compressor modulation, condenser-bank
        /// airflow, fan energy indices, reheat data and the mass-flow balance flag to the capacity
        /// fields.
        /// </summary>
        internal static RefrigerationPackageAirToAirOutput ConvertToOutput(IRefrigerationPackageAirToAir package)
        {
            // Only the first compressor flagged as modulating is used. When none is flagged, both
            // the fraction and the value are reported as 1.
            Compressor modulatingCompressor = package.Compressors.FirstOrDefault(c => c.IsModulatingCompressor);
            double modulationFractionOperating = modulatingCompressor == null ? 1 : modulatingCompressor.ModulationFractionOperating;
            double modulationValueOperating = modulatingCompressor == null ? 1 : modulatingCompressor.ModulationValueOperating;
            // Airflow is read from the first condenser bank only, which needs at least one bank.
            // Fan energy indices are collected from every bank, in bank order.
            double condenserBankAirFlow = package.CondenserBanks.First().AirFlowActual;
            List<string> condenserFanFanEnergyIndices = package.CondenserBanks.Select(b => b.FanEnergyIndex).ToList();



            // The indoor air-side pressure drop is computed here as the first indoor coil's
            // entering relative pressure minus its leaving one. For example, 1.20 minus 0.85 gives
            // 0.35. The reheat pressure drop becomes null when there are no reheat coils or the
            // list is null.
            RefrigerationPackageAirToAirOutput output = new RefrigerationPackageAirToAirOutput
            {
                RefrigerationPackageIterations = package.RefrigerationPackageIterations,
                PressureDropAirSideIndoorHx = package.IndoorHeatExchangers.First().AirStreamEntering.RelativePressure - package.IndoorHeatExchangers.First().AirStreamLeaving.RelativePressure,
                CapacityTotalIndoorCoil_btuHR = package.IndoorCapacityTotal_btuHOUR,
                CapacitySensibleIndoorCoil_btuHR = package.IndoorCapacitySensible_btuHOUR,
                CapacityLatentIndoorCoil_btuHR = package.IndoorCapacityLatent_btuHOUR,
                CapacityTotalIndoorNoDefrost_btuHR = package.IndoorCapacityTotalNoDefrost_btuHOUR,
                CapacityIndoorRefrigerant_btuHOUR = package.IndoorRefrigerantCapacity_btuHOUR,
                CapacitiesCircuitTotalIndoorCoil_btuHR = package.IndoorCircuitCapacitiesTotal_btuHOUR,
                CapacitiesCircuitSensibleIndoorCoil_btuHR = package.IndoorCircuitCapacitiesSensible_btuHOUR,
                CapacitiesCircuitLatentIndoorCoil_btuHR = package.IndoorCircuitCapacitiesLatent_btuHOUR,
                CapacityTotalOutdoor_btuHR = package.OutdoorCapacityTotal_btuHOUR,
                CapacitySensibleOutdoor_btuHR = package.OutdoorCapacitySensible_btuHOUR,
                CapacityLatentOutdoor_btuHR = package.OutdoorCapacityLatent_btuHOUR,
                AirStreamEnteringIndoorHeatExchanger = package.AirStreamEnteringIndoorHeatExchanger.ConvertToOutput(),
                AirStreamLeavingIndoorHeatExchanger = package.AirStreamLeavingIndoorHeatExchanger.ConvertToOutput(),
                Refrigerant = package.Compressors.First().Refrigerant,
                FaceAreaCoil_ft2 = package.IndoorHeatExchangers.Sum(hx => hx.FaceAreaCoil_ft2),
                FinsPerInchCoil = package.IndoorHeatExchangers.First().FinsPerInchCoil,
                RowsCoil = package.IndoorHeatExchangers.First().RowsCoil,
                VelocityAirSide_ftMIN = package.IndoorHeatExchangers.First().VelocityAirSide_ftMIN,
                CompressorModulationFraction = modulationFractionOperating,
                CompressorModulationValue = modulationValueOperating,
                CondenserBankAirFlow_ACFM = condenserBankAirFlow,
                CondenserFanFanEnergyIndices = condenserFanFanEnergyIndices,
                CapacityTotalReheatCoil_btuHR = package.CapacityTotalReheatHeatExchanger_btuHOUR,
                AirStreamLeavingReheatHeatExchanger = package.AirStreamLeavingReheatHeatExchanger?.ConvertToOutput(),
                PressureDropAirSideReheatHx = package.ReheatHeatExchangers?.FirstOrDefault()?.PressureDropAirSide_inwg,
                IsMassFlowBalance = package.IsMassFlowSystemBalance
            };
            return output;
        }
        /// <summary>
        /// Maps a water-to-air package with the same modulating-compressor default of 1. It reports
        /// indoor fluid streams, water-side pressure drops and the minimum part-load chiller flow.
        /// WaterFlowFaceArea is summed over all indoor coils.
        /// </summary>
        internal static RefrigerationPackageWaterToAirOutput ConvertToOutput(IRefrigerationPackageWaterToAir package)
        {
            Compressor modulatingCompressor = package.Compressors.FirstOrDefault(c => c.IsModulatingCompressor);
            double modulationFractionOperating = modulatingCompressor == null ? 1 : modulatingCompressor.ModulationFractionOperating;
            double modulationValueOperating = modulatingCompressor == null ? 1 : modulatingCompressor.ModulationValueOperating;

            RefrigerationPackageWaterToAirOutput output = new RefrigerationPackageWaterToAirOutput
            {
                RefrigerationPackageIterations = package.RefrigerationPackageIterations,
                CapacityTotalIndoorCoil_btuHR = package.IndoorCapacityTotal_btuHOUR,
                CapacitySensibleIndoorCoil_btuHR = package.IndoorCapacitySensible_btuHOUR,
                CapacityLatentIndoorCoil_btuHR = package.IndoorCapacityLatent_btuHOUR,
                CapacitiesCircuitTotalIndoorCoil_btuHR = package.IndoorCircuitCapacitiesTotal_btuHOUR,
                CapacitiesCircuitSensibleIndoorCoil_btuHR = package.IndoorCircuitCapacitiesSensible_btuHOUR,
                CapacitiesCircuitLatentIndoorCoil_btuHR = package.IndoorCircuitCapacitiesLatent_btuHOUR,
                CapacityTotalOutdoor_btuHR = package.OutdoorCapacityTotal_btuHOUR,
                CapacitySensibleOutdoor_btuHR = package.OutdoorCapacitySensible_btuHOUR,
                CapacityLatentOutdoor_btuHR = package.OutdoorCapacityLatent_btuHOUR,
                FluidStreamEnteringIndoorHeatExhanger = package.FluidStreamEnteringIndoorHeatExchanger.ConvertToOutput(),
                FluidStreamLeavingIndoorHeatExhanger = package.FluidStreamLeavingIndoorHeatExchanger.ConvertToOutput(),
                Refrigerant = package.Compressors.First().Refrigerant,
                WaterFlowFaceArea = package.IndoorHeatExchangers.Sum(hx => hx.WaterFlowFaceArea),
                CompressorModulationFraction = modulationFractionOperating,
                CompressorModulationValue = modulationValueOperating,
                PressureDropWaterSide_ft = package.PressureDropWaterSide_ft,
                PressureDropWaterSide_psi = package.PressureDropWaterSide_psi,
                ChillerFlowRateMinimumPartLoad = package.ChillerFlowRateMinimumPartLoad
            };

            return output;
        }
        /// <summary>
        /// Scales one coil's result to quantity identical coils. Capacities and face area are
        /// multiplied, so 50000 Btu/h with a quantity of 2 gives 100000. Pressure drops,
        /// velocities, stream states, fins, rows and maximum pressure are per-coil values and are
        /// not scaled. A quantity of 0 gives zero capacity and area.
        /// </summary>
        internal static HeatExchangerAirToWaterOutput ConvertToOutput(IHeatExchangerAirToWater hx, int quantity)
        {
            HeatExchangerAirToWaterOutput output = new HeatExchangerAirToWaterOutput
            {
                AirStreamEnteringIndoorHeatExhanger = hx.AirStreamEntering.ConvertToOutput(),
                AirStreamLeavingIndoorHeatExhanger = hx.AirStreamLeaving.ConvertToOutput(),
                CapacityLatentIndoorCoil = hx.CapacityLatent_btuHR * quantity,
                CapacitySensibleIndoorCoil = hx.CapacitySensible_btuHR * quantity,
                CapacityTotalIndoorCoil = hx.CapacityTotal_btuHR * quantity,
                CoilModel = hx.Model,
                CoilQuantity = quantity,
                PressureDropAirSide = hx.PressureDropAirSide_inwg,
                PressureDropWaterSide_ft = hx.PressureDropWaterSide_ft,
                PressureDropWaterSide_psi = hx.PressureDropWaterSide_psi,
                WaterEntering = hx.WaterEntering.ConvertToOutput(),
                WaterLeaving = hx.WaterLeaving.ConvertToOutput(),
                VelocityAirSide_ftMIN = hx.VelocityAirSide_ftMIN,
                VelocityWaterSide_ftSEC = hx.VelocityWaterSide_ftSEC,
                FaceAreaCoil_ft2 = hx.FaceAreaCoil_ft2 * quantity,
                FinsPerInchCoil = hx.FinsPerInchCoil,
                RowsCoil = hx.RowsCoil,
                MaxOperatingPressure_psig = hx.MaxOperatingPressure_psig
            };

            return output;
        }
        /// <summary>
        /// Steam-coil version of the quantity scaling. Capacities, face area and condensate rate
        /// are multiplied by quantity, while air-side pressure drop, velocity and stream states
        /// stay per-coil. No water-side pressure drop is reported.
        /// </summary>
        internal static HeatExchangerAirToSteamOutput ConvertToOutput(IHeatExchangerAirToSteam hx, int quantity)
        {
            HeatExchangerAirToSteamOutput output = new HeatExchangerAirToSteamOutput
            {
                AirStreamEnteringIndoorHeatExhanger = hx.AirStreamEntering.ConvertToOutput(),
                AirStreamLeavingIndoorHeatExhanger = hx.AirStreamLeaving.ConvertToOutput(),
                CapacityLatentIndoorCoil = hx.CapacityLatent_btuHR * quantity,
                CapacitySensibleIndoorCoil = hx.CapacitySensible_btuHR * quantity,
                CapacityTotalIndoorCoil = hx.CapacityTotal_btuHR * quantity,
                CoilModel = hx.Model,
                PressureDropAirSide = hx.PressureDropAirSide_inwg,
                WaterEntering = hx.WaterEntering.ConvertToOutput(),
                WaterLeaving = hx.WaterLeaving.ConvertToOutput(),
                VelocityAirSide_ftMIN = hx.VelocityAirSide_ftMIN,
                FaceAreaCoil_ft2 = hx.FaceAreaCoil_ft2 * quantity,
                FinsPerInchCoil = hx.FinsPerInchCoil,
                RowsCoil = hx.RowsCoil,
                CondensateRate = hx.CondensateRateSteam * quantity,
                CoilQuantity = quantity
            };

            return output;
        }

        /// <summary>
        /// Builds fixed-width text columns for a water-side heat exchanger. Each value is
        /// right-padded with spaces to its column width. A type that matches none of the cases
        /// gives an empty dictionary.
        /// </summary>
        internal static Dictionary<string, string> GetGeometryOutputDictionary(IHeatExchangerWater hx)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            switch (hx)
            {
                case BrazedPlateDetailedModel bp:
                    // The empty-string key holds the role, "CD" for a condenser and "EV"
                    // otherwise, padded to three characters.
                    dict.Add("", (bp.IsCondenser ? "CD" : "EV").PadRight(3));
                    dict.Add("MODEL", bp.Model.PadRight(11));
                    for (int i = 0; i < bp.RefrigerationCircuits.Count(); i++)
                    {
                        // Each circuit gets an equal share, 1 divided by the circuit count and
                        // rounded to two places. Three circuits give keys CKT1 to CKT3, each with
                        // the value 0.33. With zero circuits, no CKT keys are added.
                        dict.Add($"CKT{i + 1}", Math.Round((1.0 / bp.RefrigerationCircuits.Count()), 2).ToString().PadRight(7));
                    }
                    dict.Add("Name", bp.Name.PadRight(10));
                    break;
                // Same columns as the detailed brazed-plate case, read from the curve-fit model.
                case BrazedPlateE4CurveFit bp:
                    dict.Add("", (bp.IsCondenser ? "CD" : "EV").PadRight(3));
                    dict.Add("MODEL", bp.Model.PadRight(11));
                    for (int i = 0; i < bp.RefrigerationCircuits.Count(); i++)
                    {
                        dict.Add($"CKT{i + 1}", Math.Round((1.0 / bp.RefrigerationCircuits.Count()), 2).ToString().PadRight(7));
                    }
                    dict.Add("Name", bp.Name.PadRight(10));
                    break;
                // Coaxial curve-fit exchangers use the same role, model, equal circuit share and
                // name columns.
                case CoaxialHeatExchangerCurveFit cx:
                    dict.Add("", (cx.IsCondenser ? "CD" : "EV").PadRight(3));
                    dict.Add("MODEL", cx.Model.PadRight(11));
                    for (int i = 0; i < cx.RefrigerationCircuits.Count(); i++)
                    {
                        dict.Add($"CKT{i + 1}", Math.Round((1.0 / cx.RefrigerationCircuits.Count()), 2).ToString().PadRight(7));
                    }
                    dict.Add("Name", cx.Name.PadRight(10));
                    break;
            }

            return dict;
        }
        /// <summary>
        /// Builds fixed-width text columns for an air-side coil. The key set and widths differ by
        /// coil type: only two types add a QTY of "1", the Edt case has no CKT key, and the
        /// microchannel case has only five keys. Unmatched types give an empty dictionary.
        /// </summary>
        internal static Dictionary<string, string> GetGeometryOutputDictionary(IHeatExchangerAir hx)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            switch (hx)
            {
                case FinAndTubeRefrigerantHeatExchanger_ECatCoil ec:
                    dict.Add("", (ec.IsCondenser ? "CD" : "EV").PadRight(3));
                    dict.Add("MODEL", ec.Model.PadRight(25));
                    // Fin height and length are formatted with one decimal and padded to six
                    // characters. For example, 36 becomes "36.0" followed by two spaces.
                    dict.Add("FH", string.Format("{0:f1}", ec.CoilGeometry.FinHeight_in).PadRight(6));
                    dict.Add("FL", string.Format("{0:f1}", ec.CoilGeometry.FinLength_in).PadRight(6));
                    dict.Add("RD", ec.CoilGeometry.RowsDeep.ToString().PadRight(3));
                    dict.Add("FPI", ec.CoilGeometry.FinsPerInch.ToString().PadRight(4));
                    dict.Add("TR", ec.CoilGeometry.FinTreatment.ToString().PadRight(3));
                    dict.Add("FIN", ec.CoilGeometry.FinThickness_in.ToString().PadRight(6));
                    dict.Add("OD", ec.CoilGeometry.CoilPatternCode.ToString().PadRight(3));
                    dict.Add("RIF", ec.CoilGeometry.RifledTubing.ToString().PadRight(6));
                    dict.Add("WALL", ec.CoilGeometry.TubeWallThickness_in.ToString().PadRight(6));
                    dict.Add("CKT", ec.CoilGeometry.CircuitQuantity.ToString().PadRight(4));
                    dict.Add("CKT1", ec.CoilGeometry.TubesHighCircuit1.ToString().PadRight(5));
                    dict.Add("CKT2", ec.CoilGeometry.TubesHighCircuit2.ToString().PadRight(5));
                    // Only this case tolerates a null Name, storing a null value under the "Name"
                    // key. The other cases call PadRight directly on the name.
                    dict.Add("Name", ec.Name?.PadRight(10));
                    break;
                // Reads the same geometry fields as the previous case from HeatExchangerGeometry,
                // and adds a QTY column fixed at "1".
                case FinAndTubeRefrigerantHeatExchanger_Heatflow1 hf:
                    dict.Add("", (hf.IsCondenser ? "CD" : "EV").PadRight(3));
                    dict.Add("QTY", "1".PadRight(4));
                    dict.Add("MODEL", hf.Model.PadRight(25));
                    dict.Add("FH", string.Format("{0:f1}", hf.HeatExchangerGeometry.FinHeight_in).PadRight(6));
                    dict.Add("FL", string.Format("{0:f1}", hf.HeatExchangerGeometry.FinLength_in).PadRight(6));
                    dict.Add("RD", hf.HeatExchangerGeometry.RowsDeep.ToString().PadRight(3));
                    dict.Add("FPI", hf.HeatExchangerGeometry.FinsPerInch.ToString().PadRight(4));
                    dict.Add("TR", hf.HeatExchangerGeometry.FinTreatment.ToString().PadRight(3));
                    dict.Add("FIN", hf.HeatExchangerGeometry.FinThickness_in.ToString().PadRight(6));
                    dict.Add("OD", hf.HeatExchangerGeometry.CoilPatternCode.ToString().PadRight(3));
                    dict.Add("RIF", hf.HeatExchangerGeometry.RifledTubing.ToString().PadRight(6));
                    dict.Add("WALL", hf.HeatExchangerGeometry.TubeWallThickness_in.ToString().PadRight(6));
                    dict.Add("CKT", hf.HeatExchangerGeometry.CircuitQuantity.ToString().PadRight(4));
                    dict.Add("CKT1", hf.HeatExchangerGeometry.TubesHighCircuit1.ToString().PadRight(5));
                    dict.Add("CKT2", hf.HeatExchangerGeometry.TubesHighCircuit2.ToString().PadRight(5));
                    dict.Add("Name", hf.Name.PadRight(10));
                    break;
                // Takes the equivalent values from Properties: face height and width stand in for
                // fin height and length. The treatment column is nine characters wide, the tube OD
                // is shown with two decimals in five characters, and the two circuit tube counts
                // appear without a total.
                case FinAndTubeRefrigerantHeatExchanger_Edt edt:
                    dict.Add("", (edt.IsCondenser ? "CD" : "EV").PadRight(3));
                    dict.Add("QTY", "1".PadRight(4));
                    dict.Add("MODEL", edt.Model.PadRight(25));
                    dict.Add("FH", string.Format("{0:f1}", edt.Properties.FaceHeight_in).PadRight(6));
                    dict.Add("FL", string.Format("{0:f1}", edt.Properties.FaceWidth_in).PadRight(6));
                    dict.Add("RD", edt.Properties.FinPackRowsDeep.ToString().PadRight(3));
                    dict.Add("FPI", edt.Properties.FinDensity_fpi.ToString().PadRight(4));
                    dict.Add("TR", edt.Properties.FinTreatment.ToString().PadRight(9));
                    dict.Add("FIN", edt.Properties.FinThickness_in.ToString().PadRight(6));
                    // The OD column holds the tube diameter itself, whereas the fin-and-tube cases
                    // above put a coil pattern code in the same key.
                    dict.Add("OD", string.Format("{0:f2}", edt.Properties.TubeOD_in).PadRight(5));
                    dict.Add("RIF", edt.Properties.IsRifled.ToString().PadRight(6));
                    dict.Add("WALL", edt.Properties.TubeWallThickness_in.ToString().PadRight(6));
                    dict.Add("CKT1", edt.Properties.TubesCircuit1.ToString().PadRight(5));
                    dict.Add("CKT2", edt.Properties.TubesCircuit2.ToString().PadRight(5));
                    dict.Add("Name", edt.Name.PadRight(10));
                    break;
                // Microchannel coils report only role, model, tube length as FL, fins per inch and
                // name.
                case MicrochannelDetailedModel mc:
                    dict.Add("", (mc.IsCondenser ? "CD" : "EV").PadRight(3));
                    dict.Add("MODEL", mc.Model.PadRight(11));
                    dict.Add("FL", mc.HeatExchangerGeometry.TubeLength.ToString().PadRight(7));
                    dict.Add("FPI", mc.HeatExchangerGeometry.FinsPerInch.ToString().PadRight(4));
                    dict.Add("Name", mc.Name.PadRight(10));
                    break;
            }

            return dict;
        }

        /// <summary>
        /// Copies the damper's dimensions, free area, velocity, air-side pressure drop and the
        /// airflow it used into a DamperOutput, with no unit conversion.
        /// </summary>
        internal static DamperOutput ConvertToOutput(QUANOTO.Platform.Performance.Damper.Damper damper)
        {
            return new DamperOutput()
                {
                    AirVelocity = damper.AirVelocity,
                    BladeLength = damper.BladeLength,
                    BladeQuantity = damper.BladeQuantity,
                    BladeThickness = damper.BladeThickness,
                    BladeWidth = damper.BladeWidth,
                    FreeArea = damper.FreeArea,
                    PressureDropAirSide = damper.PressureDropAirSide_inwg,
                    AirFlow = damper.AirFlowUsed
                };
        }

        /// <summary>
        /// Reports cabinet pressure drop and airflow together with the velocity, face area and size
        /// of both the opening and the air tunnel. Opening and AirTunnel must both be non-null.
        /// </summary>
        internal static CabinetOutput ConvertToOutput(QUANOTO.Platform.Performance.AirStreamPressureLoss.Cabinet input)
        {
            return new CabinetOutput
            {
                PressureDropCabinet = input.PressureDropAirSide_inwg,
                VelocityOpening = input.Opening.Velocity,
                FaceAreaOpening = input.Opening.FaceArea,
                WidthOpening = input.Opening.Width,
                HeightOpening = input.Opening.Height,
                VelocityAirTunnel = input.AirTunnel.Velocity,
                FaceAreaAirTunnel = input.AirTunnel.FaceArea,
                WidthAirTunnel = input.AirTunnel.Width,
                HeightAirTunnel = input.AirTunnel.Height,
                AirFlow = input.AirFlowRateUsed
            };
        }
    }
}
