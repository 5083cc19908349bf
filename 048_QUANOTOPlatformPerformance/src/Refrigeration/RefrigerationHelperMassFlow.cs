/*
 * Builds refrigeration equipment models from model rows that PerformanceDAO returns for the given
 * feature strings: air-cooled and water-cooled condensing units, a DX air handler coil bundle and
 * an air-to-air package. Each builder reads the rows one refrigeration system at a time. It
 * rejects system numbers above 8, tags compressors and heat exchangers with that system, and
 * groups air-cooled outdoor coils into condenser banks keyed by fan bank code. After the loop, the
 * first row's compressor staging sequence is applied to the compressors gathered from every row.
 * For R454B units, AddVolumeInformation adds up coil volumes per system, first creating reheat
 * coils when hot gas reheat is present. A shared Serilog logger, created on first use, writes to a
 * daily rolling file on the desktop.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Fluid;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using static QUANOTO.Platform.Entity.Constant;
using QUANOTO.Platform.Performance.HeatExchanger;
using Serilog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CONST = QUANOTO.Platform.EngineeringConstants;

namespace QUANOTO.Platform.Performance.Refrigeration
{
    internal partial class RefrigerationHelperMassFlow
    {
        /// <summary>
        /// Compile-time switches: because they are const bool, any code they guard is fixed when
        /// the assembly is built, not at run time.
        /// </summary>
        private const bool PrintCircuitAssignment = false;
        private const bool PrintSystemLoopSummary = true;

        private const double HeadPressureTolerance = 0.5;

        internal const string ExceededIterationsMessage = "The refrigeration system was unable to balance in the allowed number of iterations.";
        /// <summary>
        /// Passed as the failure text when the reheat model lookup in either AddVolumeInformation
        /// overload finds no data.
        /// </summary>
        internal const string DataNullReheatCoilMessage = @"No reheat coil data available to create a reheat package.";
        internal const string DataExcessReheatCoilMessage = @"Too many reheat records available for creating a reheat package.";

        #region Define Logger

        /// <summary>
        /// Gets or creates the shared logger instance.
        /// Thread-safe.
        /// </summary>
        internal static ILogger Logger
        {
            get
            {
                // Double-checked locking. The unlocked test keeps reads lock-free once the logger
                // exists, and the second test inside the lock stops two threads that both saw null
                // from each creating a logger.
                if (mLogger == null)
                {
                    lock (Lock)
                    {
                        if (mLogger == null)
                        {
                            mLogger = CreateLogger();
                        }
                    }
                }

                return mLogger;
            }
        }
        /// <summary>
        /// Creates a Serilog logger that writes Debug level and above to MassFlowSystemBalance.log
        /// inside a MassFlowBalance folder on the current user's desktop. Serilog starts a new file
        /// each day, caps each file at the given byte size and deletes files beyond the newest
        /// seven.
        /// </summary>
        private static ILogger CreateLogger()
        {
            var folderName = @"MassFlowBalance";
            var folderPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop), folderName);

            // Ensure the directory exists
            if (!Directory.Exists(folderPath))
            {
                // CreateDirectory also creates any missing parent folders. FullName gives the
                // absolute form of the same path, so the later Combine produces the same file
                // location either way.
                DirectoryInfo di = Directory.CreateDirectory(folderPath);
                folderPath = di.FullName;
            }

            // Set the logger name here
            var loggerName = @"MassFlowSystemBalance.log";
            var path = System.IO.Path.Combine(folderPath, loggerName);

            return new LoggerConfiguration()
                .WriteTo.File(
                    path: path,
                    fileSizeLimitBytes: 1073741824, // 1 GB
                    outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message:lj}{NewLine}{Exception}",
                    rollingInterval: RollingInterval.Day,
                    retainedFileCountLimit: 7)
                .MinimumLevel.Debug() // Override log level to Debug
                .CreateLogger();
        }

        #endregion //Define Logger

        /// <summary>
        /// Reads every DX condensing unit row for the feature string and adds that row's
        /// compressors and outdoor coils to one CondensingUnitAirCooled, tagged with the row's
        /// system. The compressor list grows across rows, and after the loop the staging sequence
        /// looked up for the first row is applied to the full list. Outdoor coils that share a fan
        /// bank code end up in the same CondenserBank.
        /// </summary>
        internal static CondensingUnitAirCooled CreateCondensingUnitAirCooled(PerformanceDAO dao, FeatureString fs, OperatingCondition oc, PerformanceConfiguration config)
        {
            var cu = new CondensingUnitAirCooled(config);

            //Create the normal DX heat exchangers
            var dxCu = dao.GetModelDxCondensingUnit(fs);
            // The empty-data check runs before the loop and before the staging lookup reads
            // dxCu[0], so an empty result is reported with the DataMissingCondensingUnit code.
            ExceptionService.CheckDataIsAny(dxCu, @"No data available to create an air cooled condensing unit.", fs, PlatformExceptionCode.DataMissingCondensingUnit);
            foreach (var dx in dxCu)
            {
                #region Compressors
                //Create all compressors
                if (dx.SystemNumber > 8)
                {
                    throw new PlatformException(fs, $"Received greater than current max # of possible refrigerant systems ({dx.SystemNumber}) for ModelDXCondensingUnit #{dx.ModelDXCondensingUnitID}");
                }
                // Only the upper bound is tested before the integer is cast to
                // RefrigerationSystemID, which has eight members, System1 to System8.
                var systemNum = (RefrigerationSystemID)dx.SystemNumber;
                // The operating condition and both modulation values (cooling and heating) go in
                // with the compressor model, so the compressors created for this row carry the
                // row's system tag.
                CompressorsGetAndTag(fs, cu.Compressors, dx.CompressorQuantity, dx.CompressorModel, dx.CompressorSpeeds, systemNum, dao, oc, dx.ModulationValueCooling, dx.ModulationValueHeating);
                #endregion //Compressors

                #region Outdoor Heat Exchanger
                HeatExchangerRefrigerantToAirGetAndTag(fs, cu.OutdoorHeatExchangerList, dx.OutdoorHeatExchangerQuantity, dx.OutdoorHeatExchangerModel,
                    dx.OutdoorHeatExchangerCode, dx.OutdoorHeatExchangerCircuit, dx.OutdoorDesuperheaterModel, systemNum, dao, dx.ModelDXCondensingUnitID.ToString(), config);
                // SingleOrDefault throws if two banks share a name. Banks are only added when no
                // bank of that name exists, so names stay unique here. Example: rows (bank A, coil
                // C1), (bank A, coil C2), (bank B, coil C1) give bank A with [C1, C2] and bank B
                // with [C1].
                var condenserBank = cu.CondenserBankList.SingleOrDefault(s => s.Name == dx.OutdoorFanBankCode);
                if (condenserBank != null)
                {
                    // Several systems can point at the same outdoor coil code, so a code is
                    // recorded only once per bank.
                    if (!condenserBank.HeatExchangerNameList.Contains(dx.OutdoorHeatExchangerCode))
                    {
                        condenserBank.HeatExchangerNameList.Add(dx.OutdoorHeatExchangerCode);
                    }
                }
                else
                {

                    var bankFanDef = dao.GetCondenserBankFanDefinition(dx.OutdoorFanBankModel, fs);
                    // A null OutdoorFanID is treated as 0, which selects the bank constructor
                    // without fan, curve, sound or motor data.
                    var outFanId = bankFanDef.OutdoorFanID ?? 0;
                    var pressureDrop = dao.GetCondenserBankPressureDrop(fs);
                    if (outFanId != 0)
                    {
                        // Single requires exactly one fan row for the ID. The curve and sound
                        // lookups then use that fan's name, and the motor lookup uses the motor
                        // model named in the bank definition.
                        var fan = dao.GetFanByID(outFanId).Single();
                        var fanCurves = dao.GetFanDataByFanID(outFanId, fan.FanName);
                        var fanSounds = dao.GetFanSoundByFanName(fan.FanName);
                        var motor = dao.GetMotorDefinitionByMotorNameAndFs(bankFanDef.OutdoorFanMotorModel, fs);
                        cu.CondenserBankList.Add(new CondenserBank(dx.OutdoorFanBankCode, bankFanDef, fan, fanCurves, fanSounds, motor, pressureDrop));
                    }
                    else
                    {
                        cu.CondenserBankList.Add(new CondenserBank(dx.OutdoorFanBankCode, bankFanDef, pressureDrop));
                    }

                    // Last() is the bank added just above, in either branch, so the first coil
                    // code of a new bank goes onto it.
                    cu.CondenserBankList.Last().HeatExchangerNameList.Add(dx.OutdoorHeatExchangerCode);
                }
                #endregion //Outdoor Heat Exchanger
            }

            //Staging
            cu.StagingManual = StagingInstructionsGet(cu.Compressors, dao.GetCompressorStagingSequence(dxCu[0]));

            // Returns the unit with compressors, outdoor coils, condenser banks and manual staging
            // filled in.
            return cu;
        }
        /// <summary>
        /// Works the same way as the air-cooled builder, but uses refrigerant-to-water outdoor
        /// exchangers with no desuperheater model and forms no condenser banks. It also sets the
        /// maximum operating pressure from a stored constant.
        /// </summary>
        internal static CondensingUnitWaterCooled CreateCondensingUnitWaterCooled(PerformanceDAO dao, FeatureString fs, OperatingCondition oc, PerformanceConfiguration config)
        {
            var cu = new CondensingUnitWaterCooled(config);

            //Create the normal DX heat exchangers
            var dxCu = dao.GetModelDxCondensingUnit(fs);
            // Checked before the loop, and before the staging lookup that reads dxCu[0].
            ExceptionService.CheckDataIsAny(dxCu, @"No data available to create an water cooled condensing unit.", fs, PlatformExceptionCode.DataMissingWaterCooledCondensingUnit);
            foreach (var dx in dxCu)
            {
                #region Compressors
                //Create all compressors
                if (dx.SystemNumber > 8)
                {
                    throw new PlatformException(fs, $"Received greater than current max # of possible refrigerant systems ({dx.SystemNumber}) for ModelDXCondensingUnit #{dx.ModelDXCondensingUnitID}");
                }
                var systemNum = (RefrigerationSystemID)dx.SystemNumber;
                CompressorsGetAndTag(fs, cu.Compressors, dx.CompressorQuantity, dx.CompressorModel, dx.CompressorSpeeds, systemNum, dao, oc, dx.ModulationValueCooling, dx.ModulationValueHeating);
                #endregion //Compressors

                #region Outdoor Heat Exchanger
                HeatExchangerRefrigerantToWaterGetAndTag(fs, cu.OutdoorHeatExchangerList, dx.OutdoorHeatExchangerQuantity, dx.OutdoorHeatExchangerModel,
                    dx.OutdoorHeatExchangerCode, dx.OutdoorHeatExchangerCircuit, systemNum, dao, dx.ModelDXCondensingUnitID.ToString());
                #endregion //Outdoor Heat Exchanger
            }

            //Staging
            cu.StagingManual = StagingInstructionsGet(cu.Compressors, dao.GetCompressorStagingSequence(dxCu[0]));
            // Value is read directly from the constant record returned for
            // MaxWaterCooledCondenserOperatingPressurePsig, so that record must exist for this
            // feature string.
            cu.MaximumOperatingPressure_psig = dao.GetConstants(ConstantName.MaxWaterCooledCondenserOperatingPressurePsig, fs).Value;
            return cu;
        }

        /// <summary>
        /// ReheatCoils starts as an empty list because AddVolumeInformation adds reheat coils to
        /// it. Without this initialisation, R454B units with hot gas reheat would fail there.
        /// </summary>
        internal static RefrigerationBundleDxAirHandler CreateDxAirHandlerBundle(PerformanceDAO dao, FeatureString fs, PerformanceConfiguration pConfig)
        {
            var dxbundle = new RefrigerationBundleDxAirHandler()
            {
                IndoorCoils = CreateDxAirHandlerIndoorCoils(dao, fs, pConfig),
                ReheatCoils = new List<IHeatExchangerAirToRefrigerant>(),
            };
            AddVolumeInformation(fs, dao, pConfig, dxbundle);

            return dxbundle;
        }

        internal static void AddVolumeInformation(FeatureString fs, PerformanceDAO dao, PerformanceConfiguration pConfig, RefrigerationBundleDxAirHandler bundleDxAh)
        {
            // Non-R454B units return here with no reheat coils and the volume map left unchanged.
            if (!fs.UnitOptions.Has_R454B)
                return;

            // Reheat coils are built when either fixed or modulating hot gas reheat is selected.
            if (fs.UnitOptions.Has_HGReheat || fs.UnitOptions.Has_ModulatingHotGasReheat)
            {
                var reheatData = dao.GetModelReheat(fs);
                ExceptionService.CheckDataIsAny(reheatData, DataNullReheatCoilMessage, fs, PlatformExceptionCode.DataMissingReheatCoil);
                var reheatName = reheatData.ReheatHeatExchangerModel;
                var reheatCapacity = reheatData.MaxReheatCapacityFactor;
                // SystemNumbers is a semicolon-separated list with one system per reheat coil, in
                // coil order. Example: "1;2" with quantity 2 puts coil 1 on system 1 and coil 2 on
                // system 2. int.Parse throws FormatException on any entry that is not an integer.
                var systemNumbers = reheatData.SystemNumbers.Split(';').Select(int.Parse).ToList();
                if (reheatData.ReheatHeatExchangerQuantity != systemNumbers.Count)
                {
                    throw new PlatformException(fs, $"Found mis-matched reheat heat exchanger quantity and system designations");
                }
                if (systemNumbers.Any(s => s > 8))
                {
                    throw new PlatformException(fs, $"Received greater than current max # of possible refrigerant systems for reheat model " + reheatData.ReheatHeatExchangerModel);
                }

                for (var i = 0; i < reheatData.ReheatHeatExchangerQuantity; i++)
                {
                    // Coils are named ReheatCoil#1, ReheatCoil#2 and so on, from the loop index.
                    var reheatCoil = HeatExchangerManager.CreateRefrigerantToAirHeatExchanger(fs, dao, reheatName, $"ReheatCoil#{i + 1}");
                    //synch up this coil's system
                    switch (reheatCoil)
                    {
                        // Only ECat fin-and-tube and detailed microchannel coils get new entering
                        // and leaving air stream points. Any other coil type stops the build with
                        // NotSupportedException.
                        case FinAndTubeRefrigerantHeatExchanger_ECatCoil _:
                            ((FinAndTubeRefrigerantHeatExchanger_ECatCoil)reheatCoil).AirStreamEntering = new AirStreamPoint();
                            ((FinAndTubeRefrigerantHeatExchanger_ECatCoil)reheatCoil).AirStreamLeaving = new AirStreamPoint();
                            break;
                        case MicrochannelDetailedModel _:
                            ((MicrochannelDetailedModel)reheatCoil).AirStreamEntering = new AirStreamPoint();
                            ((MicrochannelDetailedModel)reheatCoil).AirStreamLeaving = new AirStreamPoint();
                            break;
                        default:
                            throw new NotSupportedException("Unsupported reheat coil type.");
                    }
                    // Each circuit takes the system listed for this coil's position.
                    foreach (var circuit in reheatCoil.RefrigerationCircuits)
                    {
                        circuit.SystemID = (RefrigerationSystemID)systemNumbers[i];
                        // Entering and leaving ends get separate FluidStreamPoint instances with
                        // the same R454B mass-flow and quality arguments, so both ends start from
                        // identical state but do not share an object.
                        circuit.RefrigerantEnteringConnection.RefrigerationStreamPoint = new FluidStreamPoint(FluidStreamFlowInputOption.MassFlow, 0, FluidType.R454B, 0, FluidPointInputOption.Quality, 50);
                        circuit.RefrigerantLeavingConnection.RefrigerationStreamPoint = new FluidStreamPoint(FluidStreamFlowInputOption.MassFlow, 0, FluidType.R454B, 0, FluidPointInputOption.Quality, 50);
                    }
                    bundleDxAh.ReheatCoils.Add(reheatCoil);
                }

            }

            // Lists all eight system IDs, so the totals below start with one zero entry per
            // system.
            var systemNums = new[] { RefrigerationSystemID.System1, RefrigerationSystemID.System2, RefrigerationSystemID.System3, RefrigerationSystemID.System4, RefrigerationSystemID.System5, RefrigerationSystemID.System6, RefrigerationSystemID.System7, RefrigerationSystemID.System8 };
            {
                foreach (var systemId in systemNums)
                {
                    // Assumes the map holds none of these keys yet, because Add on a dictionary
                    // rejects a key that already exists.
                    bundleDxAh.VolumesPerCircuit_in3.Add(systemId, new RefrigerationCircuitVolume(systemId, 0));
                }
                // Sums every indoor coil's per-circuit volume into its system's entry. A coil
                // volume tagged with a system outside the eight seeded keys would fail the indexer
                // lookup.
                foreach (var i in bundleDxAh.IndoorCoils)
                {
                    foreach (var v in i.VolumesPerCircuit_in3.Values)
                    {
                        bundleDxAh.VolumesPerCircuit_in3[v.SystemID].Volume_in3 += v.Volume_in3;
                    }
                }
                foreach (var r in bundleDxAh.ReheatCoils)
                {
                    foreach (var v in r.VolumesPerCircuit_in3.Values)
                    {
                        bundleDxAh.VolumesPerCircuit_in3[v.SystemID].Volume_in3 += v.Volume_in3;
                    }
                }
                // Systems whose total is exactly zero are removed, so the map keeps only systems
                // that have coil volume. Example: indoor 120 in³ and reheat 30 in³ on System1 and
                // nothing on System2 leave only System1 at 150.
                foreach (var systemId in systemNums)
                {
                    if (bundleDxAh.VolumesPerCircuit_in3[systemId].Volume_in3 == 0)
                    {
                        bundleDxAh.VolumesPerCircuit_in3.Remove(systemId);
                    }
                }
            }
        }
        /// <summary>
        /// Air-to-air version of the volume totals. Reheat coils here are built only to read their
        /// volumes and are not attached to the package. It also records one volume per reheat coil
        /// and one per indoor coil on the package.
        /// </summary>
        internal static void AddVolumeInformation(FeatureString fsAH, FeatureString fsCU, PerformanceDAO dao, RefrigerationPackageAirToAir packageA2A)
        {
            // A package without a condensing unit feature string, or a refrigerant other than
            // R454B, gets no volume data.
            if (!fsAH.UnitOptions.Has_R454B || fsCU == null)
                return;

            // Local list that feeds the per-system totals and is dropped afterwards.
            List<IHeatExchangerAirToRefrigerant> reheatCoils = new List<IHeatExchangerAirToRefrigerant>();
            if (fsAH.UnitOptions.Has_HGReheat || fsAH.UnitOptions.Has_ModulatingHotGasReheat)
            {
                var reheatData = dao.GetModelReheat(fsAH);
                ExceptionService.CheckDataIsAny(reheatData, DataNullReheatCoilMessage, fsAH, PlatformExceptionCode.DataMissingReheatCoil);
                var reheatName = reheatData.ReheatHeatExchangerModel;
                var reheatCapacity = reheatData.MaxReheatCapacityFactor;
                var systemNumbers = reheatData.SystemNumbers.Split(';').Select(int.Parse).ToList();
                if (reheatData.ReheatHeatExchangerQuantity != systemNumbers.Count)
                {
                    throw new PlatformException(fsAH, $"Found mis-matched reheat heat exchanger quantity and system designations");
                }
                if (systemNumbers.Any(s => s > 8))
                {
                    throw new PlatformException(fsAH, $"Received greater than current max # of possible refrigerant systems for reheat model " + reheatData.ReheatHeatExchangerModel);
                }

                for (var i = 0; i < reheatData.ReheatHeatExchangerQuantity; i++)
                {
                    var reheatCoil = HeatExchangerManager.CreateRefrigerantToAirHeatExchanger(fsAH, dao, reheatName, $"ReheatCoil#{1}");
                    //synch up this coil's system
                    foreach (var circuit in reheatCoil.RefrigerationCircuits)
                    {
                        circuit.SystemID = (RefrigerationSystemID)systemNumbers[i];
                    }
                    // NaN marks the per-reheat-coil volume as not yet set, so the first reheat
                    // coil of a supported type fixes it. Other coil types leave it NaN.
                    if (double.IsNaN(packageA2A.VolumePerReheatCoil_in3))
                    {
                        switch (reheatCoil)
                        {
                            case FinAndTubeRefrigerantHeatExchanger_ECatCoil _:
                                packageA2A.VolumePerReheatCoil_in3 = ((FinAndTubeRefrigerantHeatExchanger_ECatCoil)reheatCoil).VolumeCoil_in3;
                                break;
                            case MicrochannelDetailedModel _:
                                packageA2A.VolumePerReheatCoil_in3 = ((MicrochannelDetailedModel)reheatCoil).VolumeCoil_in3;
                                break;
                        }
                    }
                    reheatCoils.Add(reheatCoil);
                }
            }

            // The first ECat fin-and-tube indoor coil sets the per-indoor-coil volume. If there is
            // none, the property keeps its prior value.
            foreach (var i in packageA2A.IndoorHeatExchangerList)
            {
                if (i is FinAndTubeRefrigerantHeatExchanger_ECatCoil coil)
                {
                    packageA2A.VolumePerIndoorCoil_in3 = coil.VolumeCoil_in3;
                    break;
                }
            }

            var systemNums = new[] { RefrigerationSystemID.System1, RefrigerationSystemID.System2, RefrigerationSystemID.System3, RefrigerationSystemID.System4, RefrigerationSystemID.System5, RefrigerationSystemID.System6, RefrigerationSystemID.System7, RefrigerationSystemID.System8 };
            {
                // Seeds, sums and prunes the package's per-system volumes the same way as the
                // bundle overload, so the map must not already hold these keys.
                foreach (var systemId in systemNums)
                {
                    packageA2A.VolumesPerCircuit_in3.Add(systemId, new RefrigerationCircuitVolume(systemId, 0));
                }
                foreach (var i in packageA2A.IndoorHeatExchangerList)
                {
                    foreach (var v in i.VolumesPerCircuit_in3.Values)
                    {
                        packageA2A.VolumesPerCircuit_in3[v.SystemID].Volume_in3 += v.Volume_in3;
                    }
                }
                foreach (var r in reheatCoils)
                {
                    foreach (var v in r.VolumesPerCircuit_in3.Values)
                    {
                        packageA2A.VolumesPerCircuit_in3[v.SystemID].Volume_in3 += v.Volume_in3;
                    }
                }
                foreach (var systemId in systemNums)
                {
                    if (packageA2A.VolumesPerCircuit_in3[systemId].Volume_in3 == 0)
                    {
                        packageA2A.VolumesPerCircuit_in3.Remove(systemId);
                    }
                }
            }
        }

        /// <summary>
        /// Collects indoor coils from every DX air handler row into one list. Each row adds its
        /// first and second indoor coil under the row's system, with no desuperheater model.
        /// </summary>
        internal static List<IHeatExchangerAirToRefrigerant> CreateDxAirHandlerIndoorCoils(PerformanceDAO dao, FeatureString fs, PerformanceConfiguration pConfig)
        {
            var indoorHX = new List<IHeatExchangerAirToRefrigerant>();
            var data = dao.GetModelDxAirHandler(fs);
            ExceptionService.CheckDataIsAny(data, @"Data not found for DX air handler coil.", fs, PlatformExceptionCode.DataMissingDxAirHandlerCoil);
            // The enumerator is in a using block, so it is disposed even when a system-number
            // check throws partway through.
            using (var e = data.GetEnumerator())
            {
                while (e.MoveNext())
                {
                    var dxAh = e.Current;
                    // Same upper-bound guard as the other builders; the number is then cast
                    // directly to RefrigerationSystemID.
                    if (dxAh.SystemNumber > 8)
                    {
                        throw new PlatformException(fs, $"Received greater than current max # of possible refrigerant systems ({dxAh.SystemNumber}) for ModelDXAirHandler #{dxAh.ModelDXAirHandlerID}");
                    }
                    var systemNum = (RefrigerationSystemID)dxAh.SystemNumber;

                    #region Indoor Heat Exchange

                    // The second coil call passes a null IndoorHeatExchanger2Quantity as 0.
                    HeatExchangerRefrigerantToAirGetAndTag(fs, indoorHX, dxAh.IndoorHeatExchanger1Quantity, dxAh.IndoorHeatExchangerModel,
                       dxAh.IndoorHeatExchanger1Code, dxAh.IndoorHeatExchanger1Circuit, null, systemNum, dao, dxAh.ModelDXAirHandlerID.ToString(), pConfig);
                    //Second indoor coil is additive condition
                    HeatExchangerRefrigerantToAirGetAndTag(fs, indoorHX, dxAh.IndoorHeatExchanger2Quantity.GetValueOrDefault(0), dxAh.IndoorHeatExchangerModel,
                        dxAh.IndoorHeatExchanger2Code, dxAh.IndoorHeatExchanger2Circuit, null, systemNum, dao, dxAh.ModelDXAirHandlerID.ToString(), pConfig);
                    #endregion //Indoor Heat Exchanger//
                }
            }
            return indoorHX;
        }

        /// <summary>
        /// Builds the air-to-air package from DX rows for the air handler and condensing unit
        /// feature strings together. Per system it adds compressors, indoor coils, outdoor coils
        /// and condenser banks. It then sets whitelisting, the blow-through evaporator adjustment,
        /// the reheat package, reheat exchangers, staging, exchanger resistance and R454B volume
        /// data.
        /// </summary>
        internal static RefrigerationPackageAirToAir CreateAirToAirPackage(PerformanceDAO dao, FeatureString fsAH, FeatureString fsCU, OperatingCondition oc, PerformanceConfiguration pConfig)
        {
            var mode = oc?.OperatingMode;
            // Reheat flags come from the air handler options. SizeAuxHeatUsingReheat reads oc
            // directly, so oc must not be null here.
            var package = new RefrigerationPackageAirToAir(pConfig, fsAH, dao)
            {
                HasHotGasReheat = fsAH.UnitOptions.Has_HGReheat,
                IsModulatingHotGasReheat = fsAH.UnitOptions.Has_ModulatingHotGasReheat,
                SizeAuxHeatUsingReheat = oc.SizeAuxiliaryHeatUsingReheat
            };

            // Both feature strings drive the lookup. The empty-data check runs before the staging
            // lookup reads dx[0].
            var dx = dao.GetModelDx(fsAH, fsCU);
            ExceptionService.CheckDataIsAny(dx, @"No data available to create an air to air package.", fsAH, fsCU, PlatformExceptionCode.DataMissingAirToAirPackage);
            foreach (var system in dx)
            {
                if (system.SystemNumber > 8)
                {
                    throw new PlatformException(fsAH, $"Received greater than current max # of possible refrigerant systems ({system.SystemNumber}) for ModelDX #{system.ModelDXID}");
                }
                var systemNum = (RefrigerationSystemID)system.SystemNumber;
                #region Compressors

                // The compressor lookup uses the condensing unit feature string when one is given,
                // and falls back to the air handler's.
                CompressorsGetAndTag(fsCU ?? fsAH, package.Compressors, system.CompressorQuantity, system.CompressorModel, system.CompressorSpeeds, systemNum, dao, oc, system.ModulationValueCooling, system.ModulationValueHeating);

                #endregion //Compressors

                #region Indoor Heat Exchange

                // The second indoor coil is added only when its quantity is above zero and its
                // code is not blank.
                HeatExchangerRefrigerantToAirGetAndTag(fsAH, package.IndoorHeatExchangerList, system.IndoorHeatExchanger1Quantity, system.IndoorHeatExchangerModel,
                    system.IndoorHeatExchanger1Code, system.IndoorHeatExchanger1Circuit, null, systemNum, dao, system.ModelDXID.ToString(), pConfig, oc);
                //Second indoor coil is additive condition
                if (system.IndoorHeatExchanger2Quantity.GetValueOrDefault(0) > 0 && !string.IsNullOrWhiteSpace(system.IndoorHeatExchanger2Code))
                {
                    HeatExchangerRefrigerantToAirGetAndTag(fsAH, package.IndoorHeatExchangerList, system.IndoorHeatExchanger2Quantity.Value, system.IndoorHeatExchangerModel,
                        system.IndoorHeatExchanger2Code, system.IndoorHeatExchanger2Circuit, null, systemNum, dao, system.ModelDXID.ToString(), pConfig, oc);
                }
                #endregion //Indoor Heat Exchanger//

                #region Outdoor Heat Exchange

                // Outdoor coils carry the desuperheater model and the operating condition. They
                // are grouped into banks by fan bank code as in the air-cooled condensing unit,
                // with the fan definition looked up against both feature strings.
                HeatExchangerRefrigerantToAirGetAndTag(fsAH, package.OutdoorHeatExchangerList, system.OutdoorHeatExchangerQuantity, system.OutdoorHeatExchangerModel,
                    system.OutdoorHeatExchangerCode, system.OutdoorHeatExchangerCircuit, system.OutdoorDesuperheaterModel, systemNum, dao, system.ModelDXID.ToString(), pConfig, oc);
                // Bank names stay unique because a bank is added only when this lookup finds none,
                // so SingleOrDefault does not see duplicates.
                var condenserBank = package.CondenserBankList.SingleOrDefault(s => s.Name == system.OutdoorFanBankCode);
                if (condenserBank != null)
                {
                    if (!condenserBank.HeatExchangerNameList.Contains(system.OutdoorHeatExchangerCode))
                    {
                        condenserBank.HeatExchangerNameList.Add(system.OutdoorHeatExchangerCode);
                    }
                }
                else
                {
                    var bankFanDef = dao.GetCondenserBankFanDefinition(system.OutdoorFanBankModel, fsAH, fsCU);
                    var outFanId = bankFanDef.OutdoorFanID ?? 0;
                    var pressureDrop = dao.GetCondenserBankPressureDrop(fsAH);
                    if (outFanId != 0)
                    {
                        var fan = dao.GetFanByID(outFanId).Single();
                        var fanCurves = dao.GetFanDataByFanID(outFanId, fan.FanName);
                        var fanSounds = dao.GetFanSoundByFanName(fan.FanName);
                        var motor = dao.GetMotorDefinitionByMotorNameAndFs(bankFanDef.OutdoorFanMotorModel, fsAH);
                        package.CondenserBankList.Add(new CondenserBank(system.OutdoorFanBankCode, bankFanDef, fan, fanCurves, fanSounds, motor, pressureDrop));
                    }
                    else
                    {
                        package.CondenserBankList.Add(new CondenserBank(system.OutdoorFanBankCode, bankFanDef, pressureDrop));
                    }
                    // A bank built without fan data has no FanAssembly, so the configuration is
                    // passed on only when a fan exists.
                    if (package.CondenserBankList.Last().FanAssembly != null)
                    {
                        package.CondenserBankList.Last().FanAssembly.PConfig = pConfig;
                    }
                    package.CondenserBankList.Last().HeatExchangerNameList.Add(system.OutdoorHeatExchangerCode);
                }
                #endregion //Outdoor Heat Exchanger//
            }

            // Any non-null whitelist result marks the split as whitelisted. Without a condensing
            // unit the flag is left as set by the constructor.
            if (fsCU != null && dao.GetWhiteListedSplits(fsAH, fsCU) != null)
                package.IsWhitelisted = true;

            //adjust evaporator temperature guess if unit has blow through heating
            package = AdjustBlowThroughEvaporatorTemperatureGuess(fsAH, package);
            //Reheat package is a second refrigeration package.
            if (fsAH != null && fsCU != null && oc.OperatingMode == UnitOperationMode.DehumidificationMode && fsAH.UnitOptions.Has_HGReheat)
            {
                package.ReheatPackage = CreateReheatPackage(dao, dx, fsAH, fsCU, oc, pConfig);
            }
            package.BypassSelectErrors = pConfig.BypassSelectErrors;
            // Called after the optional reheat package is created and before staging is set.
            GetReheatHeatExchangers(fsAH, dao, package);
            package.StagingManual = StagingInstructionsGet(package.Compressors, dao.GetCompressorStagingSequence(dx[0]));
            package.StageNumberOperating = package.StagingManual.StageNumberMaximum;
            // If no resistance record exists and AdjustHxcResistance is set, fixed defaults are
            // used. If neither applies, the package's resistance stays null.
            var hxcResistance = dao.GetHeatExchangerResistance(fsAH, fsCU);
            if (hxcResistance == null && pConfig.AdjustHxcResistance)
            {
                hxcResistance = new HeatExchangerResistance()
                {
                    CoolingIndoorHxcResistance = 0.2,
                    CoolingOutdoorHxcResistance = 0,
                    HeatingIndoorHxcResistance = 0,
                    HeatingOutdoorHxcResistance = 0.2,
                    UseHeatPumpDerate = true,
                };
            }
            package.HeatExchangerResistance = hxcResistance;
            // Volume data needs both feature strings; the called method also returns early for
            // non-R454B units.
            if (fsCU != null)
            {
                AddVolumeInformation(fsAH, fsCU, dao, package);
            }
            // The package starts at its maximum stage number, from the staging built from the
            // first DX row's sequence.
            return package;
        }
    }
}
