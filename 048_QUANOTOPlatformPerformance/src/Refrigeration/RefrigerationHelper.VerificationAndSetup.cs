using System.Collections.Generic;
using System.Linq;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Performance.HeatExchanger;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Domain.Interface;

namespace QUANOTO.Platform.Performance.Refrigeration
{
    /// <summary>
    /// All generic refrigeration functions that DO NOT modify state.
    /// </summary>
    internal partial class RefrigerationHelper
    {
        #region Verification
        /// <summary>
        /// Checks the convergence based on capacities.
        /// </summary>
        /// <param name="condensers">The condensers.</param>
        /// <param name="compressors">The compressors.</param>
        /// <param name="balancePoints">The balance points.</param>
        private static void CalculateConvergenceBasedOnCapacities(
            IEnumerable<IHeatExchangerRefrigerant> condensers,
            IEnumerable<Compressor> compressors,
            List<RefrigerationCircuitIterationInformation> balancePoints)
        {
            foreach (RefrigerationCircuitIterationInformation point in balancePoints)
            {
                // A system that is off is marked converged with zero mismatch, so it cannot hold
                // the iteration open.
                if (!point.IsSystemOn)
                {
                    point.EvaporatorConvergence = 0;
                    point.CondenserConvergence = 0;
                    point.EvaporatorConvergenceFraction = 0;
                    point.CondenserConvergenceFraction = 0;
                    point.IsConverged = true;
                    continue;
                }
                double compressorCapacity = 0;
                double compressorHeatOfRejection = 0;
                // Sums every compressor tagged with this point's system. Several compressors can
                // feed one system, so capacity and heat of rejection add up.
                foreach (Compressor c in compressors.Where(x => x.RefrigerantEnteringConnection.SystemID == point.SystemID))
                {
                    compressorCapacity += c.Capacity;
                    compressorHeatOfRejection += c.HeatOfRejection;
                }
                double hxCapacities = 0;
                // Only circuits tagged with the point's system are summed. A heat exchanger can
                // carry circuits of several systems, so filtering happens per circuit, not per
                // heat exchanger.
                foreach (IHeatExchangerRefrigerant h in condensers)
                {
                    foreach (RefrigerationCircuit c in h.RefrigerationCircuits.Where(x => x.RefrigerantEnteringConnection.SystemID == point.SystemID))
                    {
                        hxCapacities += c.CapacityTotal;
                    }
                }
                point.EvaporatorConvergence = 0;
                // A positive value means the compressors reject more heat than this system's
                // condenser circuits take up.
                point.CondenserConvergence = compressorHeatOfRejection - hxCapacities;
                point.EvaporatorConvergenceFraction = 0;
                // Fraction of the mismatch relative to condenser capacity. For example, a heat of
                // rejection of 101000 against a condenser capacity of 100000 gives 0.01, which is
                // not below the limit, so the point is not converged.
                point.CondenserConvergenceFraction = (compressorHeatOfRejection - hxCapacities) / hxCapacities;
                const double satisfactory = .01;
                // Both fractions must be strictly below 1% in magnitude. The evaporator fraction
                // is zeroed just above, so only the condenser balance decides here.
                if (System.Math.Abs(point.EvaporatorConvergenceFraction) < satisfactory && System.Math.Abs(point.CondenserConvergenceFraction) < satisfactory)
                {
                    point.IsConverged = true;
                }
                else
                {
                    point.IsConverged = false;
                }
            }
        }

        /// <summary>
        /// Check if all balance points are satisfied.
        /// </summary>
        private static bool IsEverythingBalanced(List<RefrigerationCircuitIterationInformation> balancePoints)
        {
            // All returns true for an empty list, so with no balance points everything counts as
            // balanced.
            return balancePoints.All(p => p.IsConverged);
        }
        #endregion

        #region Setup HX and Compressors
        /// <summary>
        /// Setup the compressors and tag the system.
        /// </summary>
        /// <param name="fs">The feature string.</param>
        /// <param name="compressors">The compressors.</param>
        /// <param name="compressorQuantity">The compressor quantity.</param>
        /// <param name="compressorModel">The compressor model.</param>
        /// <param name="speeds">The compressor speeds.</param>
        /// <param name="systemID">The system ID.</param>
        /// <param name="dao">The DAO.</param>
        /// <param name="oc">The operating condition.</param>
        /// <param name="config">The performance configuration.</param>
        /// <param name="modulationValue_Cooling">The cooling modulation speed.</param>
        /// <param name="modulationValue_Heating">The heating modulation speed.</param>
        /// <param name="isMassFlowSystemBalance">If this is a mass flow system balance.</param>
        /// <exception cref="PlatformException">Unknown operating mode for setting initial compressor speed. </exception>
        private static void CompressorsGetAndTag(
            FeatureString fs,
            List<Compressor> compressors,
            int compressorQuantity,
            string compressorModel,
            CompressorSpeed speeds,
            RefrigerationSystemID systemID,
            PerformanceDAO dao,
            OperatingCondition oc,
            PerformanceConfiguration config,
            double? modulationValue_Cooling = null,
            double? modulationValue_Heating = null,
            bool isMassFlowSystemBalance = false)
        {
            // The modulation value stays null for heat recovery and defrost modes. Compressors in
            // those modes are created without a modulation value.
            double? modulationValue = null;
            switch (oc.OperatingMode)
            {
                case UnitOperationMode.StandardCooling:
                    modulationValue = modulationValue_Cooling;
                    break;
                case UnitOperationMode.HeatPumpHeating:
                case UnitOperationMode.HotGasReheat:
                case UnitOperationMode.Intercooler:
                    modulationValue = modulationValue_Heating;
                    break;
                case UnitOperationMode.DedicatedHeatRecovery:
                case UnitOperationMode.DemandDefrost:
                case UnitOperationMode.BalrcDefrost:
                    break;
                case UnitOperationMode.Free:
                case UnitOperationMode.Off:
                case UnitOperationMode.StagedHGReheat:
                // Free, Off and staged reheat have no starting compressor speed and are treated
                // like unknown modes.
                default:
                    throw new PlatformException(fs, "Unknown operating mode for setting initial compressor speed.")
                    {
                        OperatingMode = oc.OperatingMode,
                        ErrorCode = PlatformExceptionCode.RefrigerationPackage
                    };
            }

            //manage units
            CompressorManager manager = new CompressorManager(fs, dao, config);
            // One compressor is created per unit of quantity, all of the same model, and each is
            // tagged with the same system.
            for (int i = 0; i < compressorQuantity; i++)
            {
                Compressor c = manager.CreateCompressor(compressorModel, modulationValue);
                // The fluid engine choice follows the mass flow system balance flag for every
                // compressor.
                c.UseNewFluidEngine = isMassFlowSystemBalance;
                compressors.Add(c);
                TagSystem(c, systemID);
                // Speed tables load only into vapor or wet injection compressors. Other compressor
                // types keep their defaults.
                if (speeds != null)
                {
                    CompressorVaporOrWetInjection vw = c as CompressorVaporOrWetInjection;
                    if (vw != null)
                    {
                        vw.LoadCompressorSpeeds(speeds);
                    }
                }
            }
        }

        /// <summary>
        /// Get the heat exchanger
        /// </summary>
        /// <param name="fs">The fs.</param>
        /// <param name="heatExchangers">The heat exchangers.</param>
        /// <param name="heatExchangerQuantity">The heat exchanger quantity.</param>
        /// <param name="heatExchangerModel">The heat exchanger model.</param>
        /// <param name="heatExchangerCode">The heat exchanger code.</param>
        /// <param name="heatExchangerCircuit">The heat exchanger circuit.</param>
        /// <param name="desuperheaterModel">The desuperheater model.</param>
        /// <param name="systemID">The system ID.</param>
        /// <param name="dao">The dao.</param>
        /// <param name="currentRecordID">The current record ID.</param>
        /// <param name="pConfig">The p configuration.</param>
        /// <param name="oc">The oc.</param>
        /// <param name="isMassFlowSystemBalance">If this is a mass flow system balance.</param>
        private static void HeatExchangerRefrigerantToAirGetAndTag(
            FeatureString fs,
            List<IHeatExchangerAirToRefrigerant> heatExchangers,
            int heatExchangerQuantity,
            string heatExchangerModel,
            string heatExchangerCode,
            string heatExchangerCircuit,
            string desuperheaterModel,
            RefrigerationSystemID systemID,
            PerformanceDAO dao,
            string currentRecordID,
            PerformanceConfiguration pConfig,
            OperatingCondition oc,
            bool isMassFlowSystemBalance = false)
        {
            List<IHeatExchangerAirToRefrigerant> f;
            if (isMassFlowSystemBalance)
            {
                f = new List<IHeatExchangerAirToRefrigerant>();
            }
            else
            {
                // Outside mass flow balance, a heat exchanger with the same code is shared between
                // records, so later systems tag further circuits on it instead of building new
                // ones. Under mass flow balance a new heat exchanger is always built.
                f = heatExchangers.Where(hx => hx.Name == heatExchangerCode).ToList();
            }

            if (f.Count > 0)
            {
                foreach (IHeatExchangerAirToRefrigerant h in f)
                {
                    // The requested circuit must exist on every shared heat exchanger with this
                    // code, or setup stops.
                    if (h.RefrigerationCircuits.Any(c => c.Name == heatExchangerCircuit))
                    {
                        // A circuit can belong to only one system. A second claim on the same
                        // circuit throws instead of retagging it.
                        if (h.RefrigerationCircuits.Find(c => c.Name == heatExchangerCircuit).RefrigerantEnteringConnection.SystemID == RefrigerationSystemID.Unassigned)
                        {
                            TagSystem(h.RefrigerationCircuits.Find(c => c.Name == heatExchangerCircuit), systemID);
                        }
                        else
                        {
                            throw new PlatformException(fs, "The refrigeration circuit on heat exchanger " + heatExchangerCode + "/" + heatExchangerCircuit + " has already been assigned to a system. (ModelDXID: " + currentRecordID + ")");
                        }
                    }
                    else
                    {
                        throw new PlatformException(fs, "The refrigeration circuit " + heatExchangerCircuit + " on heat exchanger " + heatExchangerCode + " does not exist. (ModelDXID: " + currentRecordID + ")");
                    }
                }
            }
            else
            {
                // heatExchangerQuantity applies only when nothing with this code exists yet. When
                // the heat exchanger is shared, the quantity is ignored.
                for (int i = 0; i < heatExchangerQuantity; i++)
                {
                    heatExchangers.Add(HeatExchangerManager.CreateRefrigerantToAirHeatExchanger(fs, dao, heatExchangerModel, desuperheaterModel, heatExchangerCode, pConfig, oc, isMassFlowSystemBalance: isMassFlowSystemBalance));

                    //tag the circuit specified
                    RefrigerationCircuit circuit = heatExchangers.Last().RefrigerationCircuits.Find(c => c.Name == heatExchangerCircuit);
                    // The circuit name comes from data and must match a circuit on the created
                    // model.
                    if (circuit == null)
                    {
                        throw new DataNullException(fs, "Could not find circuit " + heatExchangerCircuit + " in HX " + heatExchangerModel + ".");
                    }
                    TagSystem(circuit, systemID);
                }
            }
        }

        /// <summary>
        /// Gets the reheat heat exchanger.
        /// </summary>
        /// <param name="fs">The fs.</param>
        /// <param name="dao">The dao.</param>
        /// <param name="package">The package.</param>
        /// <exception cref="PlatformException">
        /// The number of reheat refrigeration systems is greater than the specified reheat heat exchangers for the reheat exchanger
        /// or
        /// a system number is greater than the current max # of possible refrigerant systems.
        /// </exception>
        private static void GetReheatHeatExchangers(FeatureString fs, PerformanceDAO dao, IRefrigerationPackageAirToSomething package)
        {
            ModelReheat data = dao.GetModelReheat(fs);

            // Reheat data is mandatory only when a hot gas reheat option is present. Otherwise a
            // missing row simply skips reheat setup.
            if (fs.UnitOptions.Has_HGReheat || fs.UnitOptions.Has_ModulatingHotGasReheat)
            {
                ExceptionService.CheckDataIsAny(data, RefrigerationHelper.DataNullReheatCoilMessage, fs, PlatformExceptionCode.NoReheatData);
            }
            if (data != null)
            {
                // Split apart the model numbers into a separate array.
                string[] systems = data.SystemNumbers.Split(';');
                // Indicator if we have the correct number of reheat coils based on how many systems we have.
                int arraySize = data.HeatExchangerQuantity / systems.Length;
                // Integer division gives the coils per system. For example, 4 coils over 2 systems
                // gives 2 each, 3 over 2 gives 1, and 1 over 2 gives 0. Zero means some system
                // would have no reheat coil.
                if (arraySize == 0) // < 1 means that we don't have enough heat exchangers to accommodate hooking all systems to a reheat coil
                    throw new PlatformException(fs, "The number of reheat refrigeration systems is greater than the specified reheat heat exchangers for reheat exchanger " + data.HeatExchangerModel + ".");

                foreach (string system in systems)
                {
                    // Each entry must be a plain integer, because int.Parse throws on anything
                    // else, including an empty entry from a trailing ';'.
                    int num1 = int.Parse(system);
                    // System numbers above 8 are rejected before the cast to
                    // RefrigerationSystemID.
                    if (num1 > 8)
                        throw new PlatformException(fs, "" +
                            $"Received greater than current max # of possible refrigerant systems ({num1}) for reheat model {data.HeatExchangerModel}"
                        );
                    // Each system gets coils named "ReheatCoil#" plus its number, and always uses
                    // circuit "A". arraySize coils are built per system name.
                    HeatExchangerReheatGetAndTag(fs, package.ReheatHeatExchangers, arraySize, data, $"ReheatCoil#{num1}", "A", (RefrigerationSystemID)num1, dao);
                }
            }
        }

        /// <summary>
        /// Gets the heat exchanger, ties that hx to the system and stores it in the dictionary.
        /// </summary>
        /// <param name="fs">The feature string.</param>
        /// <param name="reheatHeatExchangers">The heat exchangers.</param>
        /// <param name="reheatHeatExchangerQuantity">The heat exchanger quantity.</param>
        /// <param name="data">Models reheat table.</param>
        /// <param name="reheatHeatExchangerCode">The heat exchanger code.</param>
        /// <param name="reheatHeatExchangerCircuit">The heat exchanger circuit.</param>
        /// <param name="systemID">The system ID.</param>
        /// <param name="dao">The dao.</param>
        private static void HeatExchangerReheatGetAndTag(
            FeatureString fs,
            List<IHeatExchangerDxReheat> reheatHeatExchangers,
            int reheatHeatExchangerQuantity,
            ModelReheat data,
            string reheatHeatExchangerCode,
            string reheatHeatExchangerCircuit,
            RefrigerationSystemID systemID,
            PerformanceDAO dao)
        {
            //check if this heat exchanger is already built
            List<IHeatExchangerDxReheat> existingHeatExchangers = reheatHeatExchangers.Where(s => s.Name == reheatHeatExchangerCode).ToList();

            //it is already built, just tag the system
            if (existingHeatExchangers != null && existingHeatExchangers.Any())
            {
                // Every existing reheat heat exchanger with this code has its requested circuit
                // tagged with the system.
                foreach (IHeatExchangerDxReheat hx in existingHeatExchangers)
                {
                    //get the circuit requested
                    if (hx.RefrigerationCircuits.Find(x => x.Name == reheatHeatExchangerCircuit).RefrigerantEnteringConnection.SystemID == RefrigerationSystemID.Unassigned)
                    {
                        //tag each circuit in the heat exchanger
                        TagSystem(hx.RefrigerationCircuits.Find(x => x.Name == reheatHeatExchangerCircuit), systemID);
                    }
                    else
                    {
                        throw new PlatformException(fs, "The refrigeration circuit has already been assigned to a system.");
                    }
                }
            }
            //it is not already created, make sure we make it
            else
            {
                // A new reheat heat exchanger is built only when none with this code exists.
                // Otherwise the quantity is not used.
                for (int i = 0; i < reheatHeatExchangerQuantity; i++)
                {
                    reheatHeatExchangers.Add(HeatExchangerManager.CreateReheatHeatExchanger(fs, dao, data));
                    // The name is set to the code so that later calls for the same code find and
                    // reuse this heat exchanger.
                    reheatHeatExchangers.Last().Name = reheatHeatExchangerCode;

                    //tag each circuit
                    TagSystem(reheatHeatExchangers.Last().RefrigerationCircuits.Find(x => x.Name == reheatHeatExchangerCircuit), systemID);
                }
            }
        }

        /// <summary>
        /// Get the heat exchangers that rejects heat to water and tag the system.
        /// </summary>
        /// <param name="fs">The feature string.</param>
        /// <param name="heatExchangers">The heat exchangers.</param>
        /// <param name="heatExchangerQuantity">The heat exchanger quantity.</param>
        /// <param name="heatExchangerModel">The heat exchanger model.</param>
        /// <param name="heatExchangerCode">The heat exchanger code (name).</param>
        /// <param name="heatExchangerCircuit">The heat exchanger circuit.</param>
        /// <param name="systemID">The system ID being tagged.</param>
        /// <param name="dao">The performance DAO.</param>
        /// <param name="currentRecordID">The current record ID (for exception messaging).</param>
        private static void HeatExchangerRefrigerantToWaterGetAndTag(
            FeatureString fs,
            List<IHeatExchangerWaterToRefrigerant> heatExchangers,
            int heatExchangerQuantity,
            string heatExchangerModel,
            string heatExchangerCode,
            string heatExchangerCircuit,
            RefrigerationSystemID systemID,
            PerformanceDAO dao,
            string currentRecordID)
        {
            List<IHeatExchangerWaterToRefrigerant> existingHeatExchangers = heatExchangers.Where(s => s.Name == heatExchangerCode).ToList();
            // Heat exchangers that share a code are reused, so a second system tags another
            // circuit on the same water heat exchanger.
            if (existingHeatExchangers != null && existingHeatExchangers.Count > 0)
            {
                foreach (IHeatExchangerWaterToRefrigerant h in existingHeatExchangers)
                {
                    if (h.RefrigerationCircuits.Find(c => c.Name == heatExchangerCircuit).RefrigerantEnteringConnection.SystemID == RefrigerationSystemID.Unassigned)
                    {
                        //tag each circuit in the heat exchanger
                        TagSystem(h.RefrigerationCircuits.Find(c => c.Name == heatExchangerCircuit), systemID);
                    }
                    else
                    {
                        throw new PlatformException(fs, "The refrigeration circuit on heat exchanger " + heatExchangerCode + "/" + heatExchangerCircuit + " has already been assigned to a system. (ModelDXID: " + currentRecordID + ")");
                    }
                }
            }
            else
            {
                for (int i = 0; i < heatExchangerQuantity; i++)
                {
                    //Get a heat exchanger and tag each circuit in the heat exchanger.
                    heatExchangers.Add(HeatExchangerManager.CreateRefrigerantToWaterHeatExchanger(fs, dao, heatExchangerModel));
                    // Naming by code lets later records with the same code reuse this heat
                    // exchanger.
                    heatExchangers.Last().Name = heatExchangerCode;
                    RefrigerationCircuit circuit = heatExchangers.Last().RefrigerationCircuits.Find(c => c.Name == heatExchangerCircuit);
                    if (circuit == null)
                    {
                        throw new DataNullException(fs, "Could not find circuit " + heatExchangerCircuit + " in HX " + heatExchangerModel + ".");
                    }
                    TagSystem(circuit, systemID);
                }
            }
        }
        #endregion

        /// <summary>
        /// Debugs the data.
        /// </summary>
        /// <param name="balancePoints">The balance points (at the end of iterating!).</param>
        /// <param name="loopID">The loop ID.</param>
        /// <param name="condensers">The condensers.</param>
        /// <param name="evaporators">The evaporators.</param>
        /// <param name="compressors">The compressors.</param>
        /// <returns></returns>
        private static List<RefrigerationBalanceIterationOutput> DebugData(
            List<RefrigerationCircuitIterationInformation> balancePoints,
            int loopID,
            IEnumerable<IHeatExchangerRefrigerant> condensers,
            IEnumerable<IHeatExchangerRefrigerant> evaporators,
            IEnumerable<Compressor> compressors)
        {
            List<RefrigerationBalanceIterationOutput> o = new List<RefrigerationBalanceIterationOutput>();
            foreach (RefrigerationCircuitIterationInformation i in balancePoints)
            {
                //set up the debug data
                List<RefrigerationCircuit> circuits = new List<RefrigerationCircuit>();
                foreach (IHeatExchangerRefrigerant h in condensers)
                {
                    // Condenser circuits are gathered per system, so the capacity reported is the
                    // system's share of any shared heat exchanger.
                    circuits.AddRange(h.RefrigerationCircuits.Where(x => x.RefrigerantEnteringConnection.SystemID == i.SystemID));
                }
                List<RefrigerationCircuit> e = new List<RefrigerationCircuit>();
                foreach (IHeatExchangerRefrigerant h in evaporators)
                {
                    e.AddRange(h.RefrigerationCircuits.Where(x => x.RefrigerantEnteringConnection.SystemID == i.SystemID));
                }
                RefrigerationBalanceIterationOutput ii = new RefrigerationBalanceIterationOutput(i.SystemID)
                {
                    LoopID = loopID,
                    SDT_F = compressors.Where(c => c.RefrigerantEnteringConnection.SystemID == i.SystemID).First().SaturatedDischargeTemp,
                    SST_F = compressors.Where(c => c.RefrigerantEnteringConnection.SystemID == i.SystemID).First().SaturatedSuctionTemp,
                    CompressorCapacity = compressors.Where(c => c.RefrigerantEnteringConnection.SystemID == i.SystemID).Sum(j => j.Capacity),
                    CompressorHeatOfRejection = compressors.Where(c => c.RefrigerantEnteringConnection.SystemID == i.SystemID).Sum(j => j.HeatOfRejection),
                    IsCompressorEnvelopeValid = compressors.First().IsValidOperatingConditions,
                    InitialGuessSET_F = i.InitialGuessSET_F,
                    InitialGuessSCT_F = i.InitialGuessSCT_F,
                    SCT_F = circuits.First().RefrigerantEnteringConnection.RefrigerationStreamPoint.SaturationTemperature,
                    CondenserCapacity = circuits.Sum(c => c.CapacityTotal),
                    SET_F = e.First().RefrigerantEnteringConnection.RefrigerationStreamPoint.SaturationTemperature,
                    EvaporatorSuperheat = e.First().RefrigerantEnteringConnection.RefrigerationStreamPoint.Temperature - e.First().RefrigerantEnteringConnection.RefrigerationStreamPoint.SaturationTemperature,
                    EvaporatorCapacity = e.Sum(c => c.CapacityTotal),
                    IsConverged = i.IsConverged,
                    CondenserConvergenceFraction = i.CondenserConvergenceFraction,
                    EvaporatorConvergenceFraction = i.EvaporatorConvergenceFraction
                };
                o.Add(ii);
            }
            return o;
        }

        /// <summary>
        /// Debugs the data.
        /// </summary>
        /// <param name="balancePoints">The balance points.</param>
        /// <param name="loopID">The loop ID.</param>
        /// <param name="condensers">The condensers.</param>
        /// <param name="compressors">The compressors.</param>
        /// <returns></returns>
        private static List<RefrigerationBalanceIterationOutput> DebugData(
            List<RefrigerationCircuitIterationInformation> balancePoints,
            int loopID,
            IEnumerable<IHeatExchangerRefrigerant> condensers,
            IEnumerable<Compressor> compressors)
        {
            List<RefrigerationBalanceIterationOutput> o = new List<RefrigerationBalanceIterationOutput>();
            foreach (RefrigerationCircuitIterationInformation i in balancePoints)
            {
                //set up the debug data
                List<RefrigerationCircuit> circuits = new List<RefrigerationCircuit>();
                foreach (IHeatExchangerRefrigerant h in condensers)
                {
                    circuits.AddRange(h.RefrigerationCircuits.Where(x => x.RefrigerantEnteringConnection.SystemID == i.SystemID));
                }
                RefrigerationBalanceIterationOutput ii = new RefrigerationBalanceIterationOutput(i.SystemID)
                {
                    LoopID = loopID,
                    SDT_F = compressors.Where(c => c.RefrigerantEnteringConnection.SystemID == i.SystemID).First().SaturatedDischargeTemp,
                    SST_F = compressors.Where(c => c.RefrigerantEnteringConnection.SystemID == i.SystemID).First().SaturatedSuctionTemp,
                    CompressorCapacity = compressors.Where(c => c.RefrigerantEnteringConnection.SystemID == i.SystemID).Sum(j => j.Capacity),
                    CompressorHeatOfRejection = compressors.Where(c => c.RefrigerantEnteringConnection.SystemID == i.SystemID).Sum(j => j.HeatOfRejection),
                    IsCompressorEnvelopeValid = compressors.First().IsValidOperatingConditions,
                    InitialGuessSET_F = i.InitialGuessSET_F,
                    InitialGuessSCT_F = i.InitialGuessSCT_F,
                    SCT_F = circuits.First().RefrigerantEnteringConnection.RefrigerationStreamPoint.SaturationTemperature,
                    CondenserCapacity = circuits.Sum(c => c.CapacityTotal),
                    SET_F = 0,
                    EvaporatorSuperheat = 0,
                    EvaporatorCapacity = 0,
                    IsConverged = i.IsConverged,
                    CondenserConvergenceFraction = i.CondenserConvergenceFraction,
                    EvaporatorConvergenceFraction = i.EvaporatorConvergenceFraction
                };
                o.Add(ii);
            }
            return o;
        }
    }
}
