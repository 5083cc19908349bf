/*
 * Assigns refrigeration systems to the circuits of water-to-refrigerant heat exchangers, building
 * the exchangers when none exist yet, and turns solver and heat exchanger state into output
 * records. The first method reads a caller-owned exchanger list, can add to it, and marks circuits
 * with a system ID. The two DebugData overloads group condenser circuits, evaporator circuits and
 * compressors by the SystemID on their entering connection, and write one record per balance
 * point. The two Get...Output methods copy a heat exchanger's totals and each circuit's
 * refrigerant states into output objects.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Extension;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Performance.HeatExchanger;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance.Refrigeration
{
    internal partial class RefrigerationHelperMassFlow
    {
        private static Serilog.ILogger mLogger = null;
        private static readonly object Lock = new object();

        /// <summary>
        /// Finds exchangers whose Name equals heatExchangerCode and tags the named circuit on each
        /// one with systemID. If none match, it creates heatExchangerQuantity exchangers of
        /// heatExchangerModel, adds them to the heatExchangers list passed in, names them with the
        /// code and tags the same circuit on each. A second call with the same code therefore takes
        /// the existing-exchanger branch and tags a different circuit on those same exchangers.
        /// </summary>
        private static void HeatExchangerRefrigerantToWaterGetAndTag(QUANOTO.FeatureStrings.FeatureString fs, List<IHeatExchangerWaterToRefrigerant> heatExchangers, int heatExchangerQuantity, string heatExchangerModel, string heatExchangerCode, string heatExchangerCircuit, RefrigerationSystemID systemID, QUANOTO.Platform.DataAccess.PerformanceDAO dao, string currentRecordID)
        {
            // Several exchangers can share one code, because the creation branch names every copy
            // with it, so all of them get the circuit tagged.
            List<IHeatExchangerWaterToRefrigerant> heatExchanger = heatExchangers.Where(s => s.Name == heatExchangerCode).ToList();
            if(heatExchanger != null && heatExchanger.Count > 0) 
            {
                foreach (IHeatExchangerWaterToRefrigerant exchanger in heatExchanger)
                {
                    RefrigerationCircuit circuit = exchanger.RefrigerationCircuits.Find(c => c.Name == heatExchangerCircuit);
                    // A SystemID of zero counts as free. Any other value means another system
                    // already claimed this circuit, and the PlatformException message includes the
                    // code, the circuit and currentRecordID.
                    if (circuit.RefrigerantEnteringConnection.SystemID == 0)
                        TagSystem(exchanger.RefrigerationCircuits.Find(c => c.Name == heatExchangerCircuit), systemID);
                    else
                        throw new QUANOTO.Platform.Domain.Exceptions.PlatformException(fs, "The refrigeration circuit on heat exchanger " + heatExchangerCode + "/" + heatExchangerCircuit +" has already been assigned to a system. (ModelDXID: " + currentRecordID);
                }
            }
            else
            {
                // A quantity of zero or less creates nothing and tags nothing, and no error is
                // raised.
                for (int i = 0; i < heatExchangerQuantity; i++)
                {
                    heatExchangers.Add(HeatExchangerManager.CreateRefrigerantToWaterHeatExchanger(fs, dao, heatExchangerModel));
                    // Last() is the exchanger added on the line above. Naming it here is what lets
                    // later lookups by code find it.
                    heatExchangers.Last().Name = heatExchangerCode;

                    RefrigerationCircuit refrigerationCircuit = heatExchangers.Last().RefrigerationCircuits.Find(c => c.Name == heatExchangerCircuit);

                    if (refrigerationCircuit == null)
                    {
                        // The exchanger created in this pass, and any from earlier passes, stay in
                        // the caller's list when this exception is thrown.
                        throw new DataNullException(fs, "Could not find circuit " + heatExchangerCircuit + " in HX " + heatExchangerModel + ".");
                    }

                    TagSystem(refrigerationCircuit, systemID);
                }
            }
        }

        /// <summary>
        /// Produces one debug record per balance point for a mass-flow balance that includes
        /// evaporators. For each point it gathers the condenser circuits, evaporator circuits and
        /// compressors whose entering connection has the point's SystemID. Each system needs at
        /// least one compressor, one condenser circuit and one evaporator circuit, or the First()
        /// calls throw InvalidOperationException.
        /// </summary>
        private static List<RefrigerationBalanceIterationOutput> DebugData(List<RefrigerationCircuitIterationInformation> balancePoints, int loopID, IEnumerable<IHeatExchangerRefrigerant> condensers, IEnumerable<IHeatExchangerRefrigerant> evaporators, IEnumerable<CompressorBase> compressors)
        {
            List<RefrigerationBalanceIterationOutput> output = new List<RefrigerationBalanceIterationOutput>();

            foreach (RefrigerationCircuitIterationInformation point in balancePoints)
            {
                List<RefrigerationCircuit> condenserCircuits = new List<RefrigerationCircuit>();
                List<RefrigerationCircuit> evaporatorCircuits = new List<RefrigerationCircuit>();

                foreach (IHeatExchangerRefrigerant condenser in condensers)
                {
                    // The system match uses the entering connection only, the same field the
                    // tagging method sets and checks.
                    condenserCircuits.AddRange(condenser.RefrigerationCircuits.Where(x => x.RefrigerantEnteringConnection.SystemID == point.SystemID));
                }

                foreach (IHeatExchangerRefrigerant evaporator in evaporators)
                {
                    evaporatorCircuits.AddRange(evaporator.RefrigerationCircuits.Where(x => x.RefrigerantEnteringConnection.SystemID == point.SystemID));
                }

                // ToList fixes the matching compressors once, so the many First() and Sum() calls
                // below reuse them instead of filtering again.
                List<CompressorBase> systemCompressors = compressors.Where(c => c.RefrigerantEnteringConnection.SystemID == point.SystemID).ToList();

                // Heat of rejection is rebuilt from compressor power converted from watts to
                // Btu/h, plus the evaporator capacity. For example, two compressors at 1000 W give
                // 6824.28, and adding 20000 of evaporator capacity gives 26824.28.
                // CompressorCapacity is fixed at 0. Superheat is the evaporator leaving
                // temperature minus its saturation temperature, for example 50 − 40 = 10 °F.
                // Subcooling is the condenser leaving saturation temperature minus the actual
                // temperature. Both use the first circuit only, while the mass flows add up over
                // all of them.
                RefrigerationBalanceIterationOutput iteration = new RefrigerationBalanceIterationOutput
                {
                    LoopID = loopID,
                    SystemID = point.SystemID,
                    IsMassFlowBalance = true,
                    SaturatedDischargeTemperature = systemCompressors.First().SaturatedDischargeTemp,
                    SaturatedSuctionTemperature = systemCompressors.First().SaturatedSuctionTemp,
                    CompressorCapacity = 0,
                    CompressorHeatOfRejection = systemCompressors.Sum(j => j.Power * 3.412141285851795) + evaporatorCircuits.Sum(c => c.CapacityTotal),
                    IsCompressorEnvlopeValid = compressors.First().IsValidOperatingConditions,
                    InitialGuessSET_F = point.SaturatedEvaporatingTemperatureInitialGuess,
                    InitialGuessSCT_F = point.SaturatedCondensingTemperatureInitialGuess,
                    SaturatedCondensingTemperature = condenserCircuits.First().RefrigerantEnteringConnection.RefrigerationStreamPoint.SaturationTemperature,
                    CondenserCapacity = condenserCircuits.Sum(c => c.CapacityTotal),
                    SaturatedEvaporatingTemperature = evaporatorCircuits.First().RefrigerantEnteringConnection.RefrigerationStreamPoint.SaturationTemperature,
                    EvaporatorCapacity = evaporatorCircuits.Sum(c => c.CapacityTotal),
                    IsConverged = point.IsConverged,
                    CondenserConvergenceFraction = point.CondenserConvergenceFraction,
                    EvaporatorConvergenceFraction = point.EvaporatorConvergenceFraction,
                    EvaporatorSuperheat = evaporatorCircuits.First().RefrigerantLeavingConnection.RefrigerationStreamPointNew.Temperature_F - evaporatorCircuits.First().RefrigerantLeavingConnection.RefrigerationStreamPointNew.TemperatureSaturation_F,
                    CondenserSubcooling = condenserCircuits.First().RefrigerantLeavingConnection.RefrigerationStreamPointNew.TemperatureSaturation_F - condenserCircuits.First().RefrigerantLeavingConnection.RefrigerationStreamPointNew.Temperature_F,
                    EvaporatorInletQuality = evaporatorCircuits.First().RefrigerantEnteringConnection.RefrigerationStreamPointNew.Quality_fraction,
                    CompressorSuctionSuperheat = systemCompressors.First().Superheat,
                    CompressorPower_W = systemCompressors.Sum(j => j.Power),
                    CompressorInletMassFlow = systemCompressors.Sum(j => j.RefrigerantEnteringConnection.RefrigerationStreamPointNew.FlowRateMass_lbmHOUR),
                    CompressorOutletMassFlow = systemCompressors.Sum(j => j.RefrigerantLeavingConnection.RefrigerationStreamPointNew.FlowRateMass_lbmHOUR),
                    CondenserMassFlow = condenserCircuits.Sum(x => x.RefrigerantLeavingConnection.RefrigerationStreamPointNew.FlowRateMass_lbmHOUR),
                    EvaporatorMassFlow = evaporatorCircuits.Sum(x => x.RefrigerantLeavingConnection.RefrigerationStreamPointNew.FlowRateMass_lbmHOUR),
                };

                output.Add(iteration);
            }

            return output;
        }

        /// <summary>
        /// Overload for a balance without evaporator data. Compressor capacity and heat of
        /// rejection are summed from the compressors' own values instead of being derived from
        /// power. The evaporator temperature, superheat and capacity are fixed at zero, and
        /// IsMassFlowBalance keeps the value the type starts with.
        /// </summary>
        private static List<RefrigerationBalanceIterationOutput> DebugData(List<RefrigerationCircuitIterationInformation> balancePoints, int loopID, IEnumerable<IHeatExchangerRefrigerant> condensers, IEnumerable<CompressorBase> compressors)
        {
            List<RefrigerationBalanceIterationOutput> output = new List<RefrigerationBalanceIterationOutput>();

            foreach (RefrigerationCircuitIterationInformation point in balancePoints)
            {
                List<RefrigerationCircuit> condenserCircuits = new List<RefrigerationCircuit>();

                foreach (IHeatExchangerRefrigerant condenser in condensers)
                {
                    // Condenser circuits are gathered per point, the same way as in the evaporator
                    // overload, so records for different systems never mix circuits.
                    condenserCircuits.AddRange(condenser.RefrigerationCircuits.Where(x => x.RefrigerantEnteringConnection.SystemID == point.SystemID));
                }

                // The compressor filter is repeated for each property. First with a predicate
                // throws if the point's system has no compressor, and condenserCircuits.First()
                // throws if it has no condenser circuit.
                RefrigerationBalanceIterationOutput iteration = new RefrigerationBalanceIterationOutput
                {
                    LoopID = loopID,
                    SystemID = point.SystemID,
                    SaturatedDischargeTemperature = compressors.First(c => c.RefrigerantEnteringConnection.SystemID == point.SystemID).SaturatedDischargeTemp,
                    SaturatedSuctionTemperature = compressors.First(c => c.RefrigerantEnteringConnection.SystemID == point.SystemID).SaturatedSuctionTemp,
                    CompressorCapacity = compressors.Where(c => c.RefrigerantEnteringConnection.SystemID == point.SystemID).Sum(j => j.Capacity),
                    CompressorHeatOfRejection = compressors.Where(c => c.RefrigerantEnteringConnection.SystemID == point.SystemID).Sum(j => j.HeatOfRejection),
                    IsCompressorEnvlopeValid = compressors.First().IsValidOperatingConditions,
                    InitialGuessSET_F = point.SaturatedEvaporatingTemperatureInitialGuess,
                    InitialGuessSCT_F = point.SaturatedCondensingTemperatureInitialGuess,
                    SaturatedCondensingTemperature = condenserCircuits.First().RefrigerantEnteringConnection.RefrigerationStreamPoint.SaturationTemperature,
                    CondenserCapacity = condenserCircuits.Sum(c => c.CapacityTotal),
                    SaturatedEvaporatingTemperature = 0,
                    EvaporatorSuperheat = 0,
                    EvaporatorCapacity = 0,
                    IsConverged = point.IsConverged,
                    CondenserConvergenceFraction = point.CondenserConvergenceFraction,
                    EvaporatorConvergenceFraction = point.EvaporatorConvergenceFraction
                };

                output.Add(iteration);
            }

            return output;
        }

        /// <summary>
        /// Builds the output for an air-to-refrigerant coil. Only the three capacity totals are
        /// multiplied by quantity. For example, CapacityTotal_btuHR 12000 with quantity 3 gives
        /// 36000, while face area, effectiveness and every per-circuit capacity stay at the value
        /// for a single coil.
        /// </summary>
        internal static HeatExchangerAirToRefrigerantOutput GetHeatExchangerAirToRefrigerantOutput(IHeatExchangerAirToRefrigerant hx, int quantity = 1)
        {
            HeatExchangerAirToRefrigerantOutput output = new HeatExchangerAirToRefrigerantOutput
            {
                AirEntering = hx.AirStreamEntering.ConvertToOutput(),
                AirLeaving = hx.AirStreamLeaving.ConvertToOutput(),
                CapacityLatent = hx.CapacityLatent_btuHR * quantity,
                CapacitySensible = hx.CapacitySensible_btuHR * quantity,
                CapacityTotal = hx.CapacityTotal_btuHR * quantity,
                CoilGeometry = ModuleUtility.GetGeometryOutputDictionary(hx),
                CoilModel = hx.Model,
                CoilQuantity = quantity,
                Effectiveness = hx.Effectiveness,
                FaceAreaCoil_ft2 = hx.FaceAreaCoil_ft2,
                FinsPerInchCoil = hx.FinsPerInchCoil,
                PressureDropAirSide = hx.PressureDropAirSide_inwg,
                RefrigerationCircuits = new List<RefrigerationCircuitOutput>(),
                RowsCoil = hx.RowsCoil,
                VelocityAirSide_ftMIN = hx.VelocityAirSide_ftMIN
            };

            foreach (RefrigerationCircuit circuit in hx.RefrigerationCircuits)
            {
                // The null-conditional calls let a circuit with no RefrigerationStreamPoint
                // produce null refrigerant outputs instead of failing. SystemID shows which system
                // the tagging assigned, and zero means the circuit was never assigned.
                RefrigerationCircuitOutput circuitOutput = new RefrigerationCircuitOutput
                {
                    CapacityTotal = circuit.CapacityTotal,
                    CapacitySensible = circuit.CapacitySensible,
                    CapacityLatent = circuit.CapacityLatent,
                    Airflow = circuit.Airflow,
                    EnteringRefrigerant = circuit.RefrigerantEnteringConnection.RefrigerationStreamPoint?.ConvertToOutput(),
                    LeavingRefrigerant = circuit.RefrigerantLeavingConnection.RefrigerationStreamPoint?.ConvertToOutput(),
                    SystemID = circuit.RefrigerantEnteringConnection.SystemID
                };

                // The newer stream-point snapshots are copied only when the entering one exists.
                // The leaving one is then passed to FluidStreamOutput as it is, without its own
                // check.
                if (circuit.RefrigerantEnteringConnection.RefrigerationStreamPointNew != null)
                {
                    circuitOutput.EnteringRefrigerantNew = new FluidStreamOutput(circuit.RefrigerantEnteringConnection.RefrigerationStreamPointNew);
                    circuitOutput.LeavingRefrigerantNew = new FluidStreamOutput(circuit.RefrigerantLeavingConnection.RefrigerationStreamPointNew);
                }

                // The coil's Refrigerant is overwritten by every circuit that has entering data,
                // so the last such circuit decides it. If no circuit has entering data, the field
                // stays at its initial value.
                if (circuitOutput.EnteringRefrigerant != null)
                {
                    output.Refrigerant = circuitOutput.EnteringRefrigerant.FluidType;
                }

                output.RefrigerationCircuits.Add(circuitOutput);
            }

            return output;
        }

        /// <summary>
        /// Water-side counterpart of the air-coil output. It takes no quantity and applies no
        /// scaling, it reports water pressure drop in both psi and feet, and it does not set a
        /// Refrigerant field.
        /// </summary>
        internal static HeatExchangerWaterToRefrigerantOutput GetHeatExchangerWaterToRefrigerantOutput(IHeatExchangerWaterToRefrigerant hx)
        {
            HeatExchangerWaterToRefrigerantOutput output = new HeatExchangerWaterToRefrigerantOutput
            {
                FluidEntering = hx.WaterEntering.ConvertToOutput(),
                FluidLeaving = hx.WaterLeaving.ConvertToOutput(),
                FluidPressureDrop_psi = hx.PressureDropWaterSide_psi,
                FluidPressureDrop_ft = hx.PressureDropWaterSide_ft,
                CapacityLatent = hx.CapacityLatent_btuHR,
                CapacitySensible = hx.CapacitySensible_btuHR,
                CapacityTotal = hx.CapacityTotal_btuHR,
                HeatExchangerModel = hx.Model,
                RefrigerationCircuits = new List<RefrigerationCircuitOutput>(),
                CoilGeometry = ModuleUtility.GetGeometryOutputDictionary(hx)
            };

            foreach (RefrigerationCircuit circuit in hx.RefrigerationCircuits)
            {
                // Unlike the air version, ConvertToOutput is called on RefrigerationStreamPoint
                // without a null-conditional, so each circuit is expected to carry both stream
                // points.
                RefrigerationCircuitOutput circuitOutput = new RefrigerationCircuitOutput
                {
                    CapacityTotal = circuit.CapacityTotal,
                    CapacitySensible = circuit.CapacitySensible,
                    CapacityLatent = circuit.CapacityLatent,
                    Airflow = circuit.Airflow,
                    EnteringRefrigerant = circuit.RefrigerantEnteringConnection.RefrigerationStreamPoint.ConvertToOutput(),
                    LeavingRefrigerant = circuit.RefrigerantLeavingConnection.RefrigerationStreamPoint.ConvertToOutput(),
                    SystemID = circuit.RefrigerantEnteringConnection.SystemID
                };

                // The same rule as the air version applies: the newer snapshots are written only
                // when the entering one exists. The leaving snapshot has no separate check.
                if (circuit.RefrigerantEnteringConnection.RefrigerationStreamPointNew != null)
                {
                    circuitOutput.EnteringRefrigerantNew = new FluidStreamOutput(circuit.RefrigerantEnteringConnection.RefrigerationStreamPointNew);
                    circuitOutput.LeavingRefrigerantNew = new FluidStreamOutput(circuit.RefrigerantLeavingConnection.RefrigerationStreamPointNew);
                }

                output.RefrigerationCircuits.Add(circuitOutput);
            }

            return output;
        }
    }
}
