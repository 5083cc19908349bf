/*
 * Builds the refrigeration-side objects used in performance calculations from DAO model rows:
 * air-cooled and water-cooled condensing units, DX air handler coil bundles, and air-to-air
 * packages. Each factory fetches its rows by feature string and rejects system numbers above 8.
 * For each row it hands compressor and heat exchanger creation to the shared GetAndTag helpers,
 * which append into the result's collections under that row's system ID. Condenser fan banks are
 * merged by bank code, and compressor staging is built afterwards from the collected compressors
 * and the first row's staging sequence. For R454B units, AddVolumeInformation runs after the
 * indoor coils exist and sums refrigerant volumes per system from indoor and reheat coils.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Performance.HeatExchanger;
using Serilog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Static = QUANOTO.Platform.Domain.Static;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Calculation.Fluid;

namespace QUANOTO.Platform.Performance.Refrigeration {
	internal partial class RefrigerationHelper {

		#region Fields

		private const bool PrintCircuitAssignment = false;
		private const bool PrintSystemLoopSummary = true;
		private const double HeadPressureTolerance = 0.5;
		/// <summary>
		/// Shared message text for failures when the refrigeration system cannot balance within the
		/// iteration limit.
		/// </summary>
		internal const string ExceededIterationsMessage = "The refrigeration system was unable to balance in the allowed number of iterations.";
		/// <summary>
		/// Passed to the data check in both AddVolumeInformation overloads when no reheat model row
		/// is returned.
		/// </summary>
		internal const string DataNullReheatCoilMessage = "No reheat coil data available to create a reheat package.";
		internal const string DataExcessReheatCoilMessage = "Too many reheat records available for creating a reheat package.";
		/// <summary>
		/// Instance state that CreateAirToAirPackage copies onto the package and forwards to every
		/// GetAndTag call, so it must be set before that method runs.
		/// </summary>
		internal bool IsMassFlowSystemBalance;

		#endregion

		#region Properties

		/// <summary>
		/// Creates the mass-flow balance logger on first access, guarded by LoggerLock, and returns
		/// the cached instance on every later read.
		/// </summary>
		internal static Serilog.ILogger Logger {
			get {
				if (mLogger is null) {
					lock (LoggerLock) {
						// Logs go under the user's local application data folder, in
						// QUANOTO/MassFlowBalance, with the name MassFlowSystemBalance.
						mLogger = Static.CreateLogger(Path.Combine(Static.UserLocalAppData, "QUANOTO", "MassFlowBalance"), "MassFlowSystemBalance");
					}
				}
				return mLogger;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Creates an air-cooled condensing unit by adding compressors, outdoor coils and condenser
		/// fan banks for every model row, then attaching manual staging.
		/// </summary>
		internal static CondensingUnitAirCooled CreateCondensingUnitAirCooled(PerformanceDAO dao, FeatureString fs, OperatingCondition oc, PerformanceConfiguration config) {

			// A null operating condition is treated as cooling; this mode is used only when
			// building blower-style condenser banks.
			var operatingMode = oc?.OperatingMode ?? UnitOperationMode.Cooling;

			var result = new CondensingUnitAirCooled(config);

			var listModelDxCondensingUnit = dao.GetModelDxCondensingUnit(fs);
			ExceptionService.CheckDataIsAny<ModelDXCondensingUnit>(listModelDxCondensingUnit, "No data available to create an air cooled condensing unit.", fs, PlatformExceptionCode.Data_CondensingUnit_AirCooled_Not_Found);

			foreach (var modelDx in listModelDxCondensingUnit) {

				// The enum covers systems One to Eight, so larger numbers are rejected before the
				// cast instead of producing an undefined system ID.
				if (modelDx.SystemNumber > 8) {
					throw new PlatformException(fs, $"Received greater than current max # of possible refrigerant systems ({modelDx.SystemNumber}) for {nameof(ModelDXCondensingUnit)} #{modelDx.Id}");
				}
				var systemId = (RefrigerationSystemID)modelDx.SystemNumber;

				CompressorsGetAndTag(
					fs,
					result.Compressors,
					modelDx.CompressorQuantity,
					modelDx.CompressorModel,
					modelDx.CompressorSpeeds,
					systemId,
					dao,
					oc,
					config,
					modelDx.ModulationValueCooling,
					modelDx.ModulationValueHeating
				);

				// Outdoor coils are added with the row's desuperheater model and the row Id, so
				// the coils can be traced back to the model row that produced them.
				HeatExchangerRefrigerantToAirGetAndTag(
					fs,
					result.OutdoorHeatExchangers,
					modelDx.OutdoorHeatExchangerQuantity,
					modelDx.OutdoorHeatExchangerModel,
					modelDx.OutdoorHeatExchangerCode,
					modelDx.OutdoorHeatExchangerCircuit,
					modelDx.OutdoorDesuperheaterModel,
					systemId,
					dao,
					modelDx.Id.ToString(),
					config,
					oc
				);

				// Bank names stay unique because a bank is only created when none with that code
				// exists yet, so SingleOrDefault finds at most one match. For example, rows with
				// bank code A and coil codes X and then Y give a single bank A whose list is [X,
				// Y].
				var condenserBankExisting = result
					.CondenserBanks
					.SingleOrDefault(s => s.Name == modelDx.OutdoorFanBankCode);
				if (condenserBankExisting is not null) {
					if (!condenserBankExisting.HeatExchangerNameList.Contains(modelDx.OutdoorHeatExchangerCode)) {
						condenserBankExisting.HeatExchangerNameList.Add(modelDx.OutdoorHeatExchangerCode);
					}
				} else {
					// The fan definition decides which CondenserBank constructor is used: a linked
					// outdoor fan uses the explicit fan, sound and motor data, and anything else
					// goes through the operating-mode constructor.
					var condenserBankFanDefinition = dao.GetCondenserBankFanDefinition(modelDx.OutdoorFanBankModel, fs);
					var condenserBankPressureDropDefinition = dao.GetCondenserBankPressureDrop(fs);

					if (condenserBankFanDefinition.OutdoorFanId.HasValue) {
						// Fan Entry has an Outdoor Fan - only Propeller fans currently, so use the default constructor
						result.CondenserBanks.Add(new CondenserBank(modelDx.OutdoorFanBankCode, condenserBankFanDefinition, condenserBankFanDefinition.OutdoorFan, condenserBankFanDefinition.FanData, condenserBankFanDefinition.FanSound, condenserBankFanDefinition.MotorDefinition, condenserBankPressureDropDefinition));
					} else {
						// Fan Entry does not have an Outdoor Fan - could be a Cabinet of standard Twin BLowers or Single Blowers and Motor Groups
						result.CondenserBanks.Add(new CondenserBank(modelDx.OutdoorFanBankCode, condenserBankFanDefinition, condenserBankPressureDropDefinition, operatingMode));
					}
					// The bank that was just appended is Last(), so its coil list starts with this
					// row's outdoor coil code.
					result.CondenserBanks.Last().HeatExchangerNameList.Add(modelDx.OutdoorHeatExchangerCode);
				}
			}
			// Staging is built only after every row's compressors are in the list. The sequence is
			// looked up from the first row alone, so indexing [0] needs a non-empty list.
			result.StagingManual = StagingInstructionsGet(result.Compressors, dao.GetCompressorStagingSequence(listModelDxCondensingUnit[0]));

			return result;
		}

		/// <summary>
		/// Creates a water-cooled condensing unit. It follows the air-cooled flow but uses
		/// refrigerant-to-water outdoor exchangers and has no fan banks.
		/// </summary>
		internal static CondensingUnitWaterCooled CreateCondensingUnitWaterCooled(PerformanceDAO dao, FeatureString fs, OperatingCondition oc, PerformanceConfiguration config) {

			var result = new CondensingUnitWaterCooled(config);

			var listModelDxCondensingUnit = dao.GetModelDxCondensingUnit(fs);
			ExceptionService.CheckDataIsAny<ModelDXCondensingUnit>(listModelDxCondensingUnit, "No data available to create an water cooled condensing unit.", fs, PlatformExceptionCode.Data_CondensingUnit_WaterCooled_Not_Found);
			foreach (var modelDx in listModelDxCondensingUnit) {

				if (modelDx.SystemNumber > 8) {
					throw new PlatformException(fs, $"Received greater than current max # of possible refrigerant systems ({modelDx.SystemNumber}) for {nameof(ModelDXCondensingUnit)} #{modelDx.Id}");
				}
				var systemId = (RefrigerationSystemID)modelDx.SystemNumber;

				CompressorsGetAndTag(
					fs,
					result.Compressors,
					modelDx.CompressorQuantity,
					modelDx.CompressorModel,
					modelDx.CompressorSpeeds,
					systemId,
					dao,
					oc,
					config,
					modelDx.ModulationValueCooling,
					modelDx.ModulationValueHeating
				);

				// Water-cooled outdoor exchangers are created with no desuperheater model, no
				// configuration and no operating condition.
				HeatExchangerRefrigerantToWaterGetAndTag(
					fs,
					result.OutdoorHeatExchangerList,
					modelDx.OutdoorHeatExchangerQuantity,
					modelDx.OutdoorHeatExchangerModel,
					modelDx.OutdoorHeatExchangerCode,
					modelDx.OutdoorHeatExchangerCircuit,
					systemId,
					dao,
					modelDx.Id.ToString());
			}
			result.StagingManual = StagingInstructionsGet(result.Compressors, dao.GetCompressorStagingSequence(listModelDxCondensingUnit[0]));
			// The unit's maximum operating pressure comes from a stored head pressure constant,
			// read through Value.
			result.MaximumOperatingPressure_psig = dao.GetConstants(ConstantName.McQuay_Max_Head_Pressure, fs).Value;

			return result;
		}

		/// <summary>
		/// IndoorCoils must be filled before AddVolumeInformation runs, because that method reads
		/// them. ReheatCoils starts empty so the volume step can append to it.
		/// </summary>
		internal static RefrigerationBundleDxAirHandler CreateDxAirHandlerBundle(PerformanceDAO dao, FeatureString fs, PerformanceConfiguration? pConfig) {
			var bundleAH = new RefrigerationBundleDxAirHandler() {
				IndoorCoils = CreateDxAirHandlerIndoorCoils(dao, fs, pConfig),
				ReheatCoils = []
			};
			AddVolumeInformation(fs, dao, pConfig, bundleAH);
			return bundleAH;
		}

		/// <summary>
		/// Adds reheat coils and per-system refrigerant volumes to an air handler bundle, but only
		/// for R454B units. For any other refrigerant the bundle is left with its indoor coils and
		/// an empty reheat list.
		/// </summary>
		internal static void AddVolumeInformation(FeatureString fs, PerformanceDAO dao, PerformanceConfiguration? pConfig, RefrigerationBundleDxAirHandler bundleDxAh) {
			// Only include volum data for the new refrigerant that requires refrigerant adjustment and is payment critical!
			// The rest of the programs use their old parameters, so lets not adjust what is not required

			if (!fs.UnitOptions.Has_R454B) {
				return;
			}

			// Create all Reheat indoor coils if required (currently all indoor circuits are included in the calculation)
			if (fs.UnitOptions.Has_HGReheat || fs.UnitOptions.Has_ModulatingHotGasReheat) {
				// Either reheat option leads to reading the single reheat model row that describes
				// the coil model, quantity and system assignment.
				ModelReheat? modelReheat = dao.GetModelReheat(fs);
				ExceptionService.CheckDataIsAny(modelReheat, RefrigerationHelper.DataNullReheatCoilMessage, fs, PlatformExceptionCode.Data_Reheat_Not_Found);

				string heatExchangerModel = modelReheat.HeatExchangerModel;
				// SystemNumbers is a semicolon-separated list with one entry per reheat coil. For
				// example, "1;2" gives [1, 2], which requires HeatExchangerQuantity to be 2. A
				// non-numeric entry makes int.Parse throw.
				var heatExchangerSystemsNumbers = modelReheat.SystemNumbers.Split(';').Select(int.Parse).ToList();
				if (modelReheat.HeatExchangerQuantity != heatExchangerSystemsNumbers.Count) {
					throw new PlatformException(fs, "Found mis-matched reheat heat exchanger quantity and system designations");
				}

				if (heatExchangerSystemsNumbers.Any(s => s > 8)) {
					throw new PlatformException(fs, "Received greater than current max # of possible refrigerant systems for reheat model " + modelReheat.HeatExchangerModel);
				}

				for (int nHeatExchanger = 0; nHeatExchanger < modelReheat.HeatExchangerQuantity; nHeatExchanger++) {
					// Each reheat coil gets a distinct 1-based name, ReheatCoil#1, ReheatCoil#2
					// and so on, and is created with quantity 1.
					IHeatExchangerAirToRefrigerant heatExchanger = HeatExchangerManager.CreateRefrigerantToAirHeatExchanger(fs, dao, heatExchangerModel, $"ReheatCoil#{nHeatExchanger+1}", 1);
					// Only ECat fin-and-tube and detailed microchannel coils get fresh entering
					// and leaving air streams; any other coil type stops the build with
					// NotImplementedException.
					switch (heatExchanger) {
						case FinAndTubeRefrigerantHeatExchanger_ECatCoil ecatCoil:
							ecatCoil.AirStreamEntering = new();
							ecatCoil.AirStreamLeaving = new();
							break;
						case MicrochannelDetailedModel detailedModel:
							detailedModel.AirStreamEntering = new();
							detailedModel.AirStreamLeaving = new();
							break;
						default:
							throw new NotImplementedException();
					}
					foreach (var circuit in heatExchanger.RefrigerationCircuits) {
						// All circuits in the nth reheat coil take the nth parsed system number,
						// so with "1;2" the second coil's circuits belong to system Two.
						circuit.SystemID = (RefrigerationSystemID)heatExchangerSystemsNumbers[nHeatExchanger];
						// Entering and leaving refrigerant points are set to R454B with zero mass
						// flow and a temperature input, so each circuit has stream points of the
						// expected fluid.
						circuit.RefrigerantEnteringConnection.RefrigerationStreamPoint = new(FluidStreamFlowInputOption.MassFlow, 0, FluidType.R454B, 0, FluidPointInputOption.Temperature, 50);
						circuit.RefrigerantLeavingConnection.RefrigerationStreamPoint = new(FluidStreamFlowInputOption.MassFlow, 0, FluidType.R454B, 0, FluidPointInputOption.Temperature, 50);
					}
					bundleDxAh.ReheatCoils.Add(heatExchanger);
				}                
			}
			// Create all indoor coils (seems unique to Indoor)
			// Aggregate volumes by system
			RefrigerationSystemID[] systems = [RefrigerationSystemID.One, RefrigerationSystemID.Two, RefrigerationSystemID.Three, RefrigerationSystemID.Four, RefrigerationSystemID.Five, RefrigerationSystemID.Six, RefrigerationSystemID.Seven, RefrigerationSystemID.Eight];
			// All eight systems start at zero so the += lookups below always find a key, whichever
			// systems the coils report.
			foreach (var system in systems) {
				bundleDxAh.VolumesPerCircuit_in3.Add(system, new(system, 0.0));
			}
			foreach(var indoorCoil in bundleDxAh.IndoorCoils) {
				foreach (var coilVolume in indoorCoil.VolumesPerCircuit_in3.Values) {
					// Volumes add across coils. For example, two indoor coils with 100 in³ each on
					// system One give a system One total of 200 in³.
					bundleDxAh.VolumesPerCircuit_in3[coilVolume.SystemID].Volume_in3 += coilVolume.Volume_in3;
				}
			}
			foreach(var reheat in bundleDxAh.ReheatCoils) {
				foreach(var volume in reheat.VolumesPerCircuit_in3.Values) {
					bundleDxAh.VolumesPerCircuit_in3[volume.SystemID].Volume_in3 += volume.Volume_in3;
				}
			}
			// Remove volumes with 0
			foreach (var system in systems) {
				// Systems whose total is still exactly zero are removed. If only systems One and
				// Two have coil volume, the dictionary ends up with just those two entries.
				if (bundleDxAh.VolumesPerCircuit_in3[system].Volume_in3 == 0) {
					bundleDxAh.VolumesPerCircuit_in3.Remove(system);
				}
			}
		}

		/// <summary>
		/// Package version of the volume step: it returns early unless the unit is R454B and a
		/// condensing unit feature string is given. Reheat coils are kept in a local list that is
		/// used only for volume totals, and the package also records one volume per reheat coil and
		/// one per indoor coil.
		/// </summary>
		internal static void AddVolumeInformation(FeatureString fsAH, FeatureString? fsCU, PerformanceDAO dao, RefrigerationPackageAirToAir packageA2A) {
			// Only include volum data for the new refrigerant that requires refrigerant adjustment and is payment critical!
			// The rest of the programs use their old parameters, so lets not adjust what is not required

			if (!fsAH.UnitOptions.Has_R454B || fsCU is null) {
				return;
			}
			List<IHeatExchangerAirToRefrigerant> reheatCoils = [];
			// Create all Reheat indoor coils if required (currently all indoor circuits are included in the calculation)
			if (fsAH.UnitOptions.Has_HGReheat || fsAH.UnitOptions.Has_ModulatingHotGasReheat) {
				ModelReheat? modelReheat = dao.GetModelReheat(fsAH);
				ExceptionService.CheckDataIsAny(modelReheat, RefrigerationHelper.DataNullReheatCoilMessage, fsAH, PlatformExceptionCode.Data_Reheat_Not_Found);

				string heatExchangerModel = modelReheat.HeatExchangerModel;
				var heatExchangerSystemsNumbers = modelReheat.SystemNumbers.Split(';').Select(int.Parse).ToList();
				if (modelReheat.HeatExchangerQuantity != heatExchangerSystemsNumbers.Count) {
					throw new PlatformException(fsAH, "Found mis-matched reheat heat exchanger quantity and system designations");
				}

				if (heatExchangerSystemsNumbers.Any(s => s > 8)) {
					throw new PlatformException(fsAH, "Received greater than current max # of possible refrigerant systems for reheat model " + modelReheat.HeatExchangerModel);
				}

				for (int nHeatExchanger = 0; nHeatExchanger < modelReheat.HeatExchangerQuantity; nHeatExchanger++) {
					// Every reheat coil here gets the same name; only its circuit system IDs and
					// volume are used afterwards.
					IHeatExchangerAirToRefrigerant heatExchanger = HeatExchangerManager.CreateRefrigerantToAirHeatExchanger(fsAH, dao, heatExchangerModel, $"ReheatCoil#1", 1);
					
					foreach (var circuit in heatExchanger.RefrigerationCircuits) {
						circuit.SystemID = (RefrigerationSystemID)heatExchangerSystemsNumbers[nHeatExchanger];
					}
					// VolumePerReheatCoil_in3 is set by the first coil of a supported type while
					// it is still NaN. Later coils leave it unchanged, and a coil of another type
					// leaves it NaN for the next coil to fill.
					if (double.IsNaN(packageA2A.VolumePerReheatCoil_in3)) {
						// This assumes all reheat heat exchangers are the same. 
						switch (heatExchanger) {
							case FinAndTubeRefrigerantHeatExchanger_ECatCoil ecatCoil:
								packageA2A.VolumePerReheatCoil_in3 = ecatCoil.VolumeCoil_in3;
								break;
							case MicrochannelDetailedModel detailedModel:
								packageA2A.VolumePerReheatCoil_in3 = detailedModel.VolumeCoil_in3;
								break;
							default:
								break;
						}
					}
					reheatCoils.Add(heatExchanger);
				}
			}
			// Create all indoor coils (seems unique to Indoor)
			// Only need to process one indoor coil as they are all identical
			foreach (var indoorCoil in packageA2A.IndoorHeatExchangers) {
				if (indoorCoil is FinAndTubeRefrigerantHeatExchanger_ECatCoil ecatCoil) {
					packageA2A.VolumePerIndoorCoil_in3 = ecatCoil.VolumeCoil_in3;
					break;
				}
			}
			// Aggregate volumes by system
			RefrigerationSystemID[] systems = [RefrigerationSystemID.One, RefrigerationSystemID.Two, RefrigerationSystemID.Three, RefrigerationSystemID.Four, RefrigerationSystemID.Five, RefrigerationSystemID.Six, RefrigerationSystemID.Seven, RefrigerationSystemID.Eight];
			foreach (var system in systems) {
				packageA2A.VolumesPerCircuit_in3.Add(system, new(system, 0.0));
			}
			// Totals are built from the package's indoor exchangers and the local reheat list, so
			// the reheat coils created above count toward their systems even though the package
			// does not keep them.
			foreach (var indoorCoil in packageA2A.IndoorHeatExchangers) {
				foreach (var coilVolume in indoorCoil.VolumesPerCircuit_in3.Values) {
					packageA2A.VolumesPerCircuit_in3[coilVolume.SystemID].Volume_in3 += coilVolume.Volume_in3;
				}
			}
			foreach (var reheat in reheatCoils) {
				foreach (var volume in reheat.VolumesPerCircuit_in3.Values) {
					packageA2A.VolumesPerCircuit_in3[volume.SystemID].Volume_in3 += volume.Volume_in3;
				}
			}
			// Remove volumes with 0
			foreach (var system in systems) {
                // A zero-volume system is removed from the package totals in the same way as in
                // the bundle overload.
                if (packageA2A.VolumesPerCircuit_in3[system].Volume_in3 == 0) {
					packageA2A.VolumesPerCircuit_in3.Remove(system);
                }
            }
		}

		/// <summary>
		/// Builds indoor coils for every DX air handler row. Each row can add two coil groups that
		/// share one coil model, and no desuperheater is passed for either group.
		/// </summary>
		internal static List<IHeatExchangerAirToRefrigerant> CreateDxAirHandlerIndoorCoils(PerformanceDAO dao, FeatureString fs, PerformanceConfiguration? pConfig) {

			var result = new List<IHeatExchangerAirToRefrigerant>();

			var listModelDxAirHandler = dao.GetModelDxAirHandler(fs);
			ExceptionService.CheckDataIsAny(listModelDxAirHandler, "Data not found for DX air handler coil.", fs, PlatformExceptionCode.Data_DX_AirHandler_Not_Found);
			foreach (var modelDx in listModelDxAirHandler) {

				if (modelDx.SystemNumber > 8) {
					throw new PlatformException(fs, $"Received greater than current max # of possible refrigerant systems ({modelDx.SystemNumber}) for {nameof(ModelDXAirHandler)} #{modelDx.Id}");
				}
				var systemId = (RefrigerationSystemID)modelDx.SystemNumber;

				HeatExchangerRefrigerantToAirGetAndTag(
					fs,
					result,
					modelDx.IndoorHeatExchanger1Quantity,
					modelDx.IndoorHeatExchangerModel,
					modelDx.IndoorHeatExchanger1Code,
					modelDx.IndoorHeatExchanger1Circuit,
					null,
					systemId,
					dao,
					modelDx.Id.ToString(),
					pConfig
				);

				// A null second-group quantity is passed as 0.
				HeatExchangerRefrigerantToAirGetAndTag(
					fs,
					result,
					modelDx.IndoorHeatExchanger2Quantity ?? 0,
					modelDx.IndoorHeatExchangerModel,
					modelDx.IndoorHeatExchanger2Code,
					modelDx.IndoorHeatExchanger2Circuit,
					null,
					systemId,
					dao,
					modelDx.Id.ToString(),
					pConfig
				);
			}
			return result;
		}

		/// <summary>
		/// Builds an air-to-air package from combined air handler and condensing unit model rows,
		/// then attaches condenser banks, reheat data, staging, exchanger resistance and R454B
		/// volume totals.
		/// </summary>
		internal RefrigerationPackageAirToAir CreateAirToAirPackage(PerformanceDAO dao, FeatureString fsAH, FeatureString? fsCU, OperatingCondition oc, PerformanceConfiguration pConfig) {

			var operatingMode = oc?.OperatingMode ?? UnitOperationMode.Cooling;
			// Several later steps, including the whitelist check, the hot gas reheat package and
			// volume data, run only when both feature strings are present.
			bool condensingUnitProvided = fsAH is not null && fsCU is not null;

			var result = new RefrigerationPackageAirToAir(pConfig, fsAH, dao) {
				HasHotGasReheat = fsAH.UnitOptions.Has_HGReheat,
				IsModulatingHotGasReheat = fsAH.UnitOptions.Has_ModulatingHotGasReheat,
				SizeAuxHeatUsingReheat = oc.SizeAuxiliaryHeatUsingReheat,
				IsMassFlowSystemBalance = IsMassFlowSystemBalance
			};

			// Aircooled and Watercooled modelDX may not have FSCU if FSCU isn't provided, so using FSAH
			// This will be the only case where FSAH and FSCU lack a MERV rating and would still have a value
			var listModelDx = dao.GetModelDx(fsAH, fsCU);
			ExceptionService.CheckDataIsAny(listModelDx, "No data available to create an air to air package.", fsAH, fsCU, PlatformExceptionCode.Data_DX_AirCooled_Not_Found);

			foreach (var modelDx in listModelDx) {
				if (modelDx.SystemNumber > 8) {
					throw new PlatformException(fsAH, $"Received greater than current max # of possible refrigerant systems ({modelDx.SystemNumber}) for {nameof(ModelDX)} #{modelDx.Id}");
				}

				// Each row's system balance point, when it has one, is collected on the package.
				if (modelDx.SystemBalance is not null) {
					result.SystemBalancePoints.Add(modelDx.SystemBalance);
				}
                // Compressors use the condensing unit feature string when there is one and
                // otherwise the air handler's. Unlike the condensing unit factories, this call
                // takes the row's SystemId as given instead of casting SystemNumber.
                CompressorsGetAndTag(
                    fsCU ?? fsAH,
                    result.Compressors,
                    modelDx.CompressorQuantity,
                    modelDx.CompressorModel,
                    modelDx.CompressorSpeed,
                    modelDx.SystemId,
                    dao,
                    oc,
                    pConfig,
                    modelDx.ModulationValueCooling,
                    modelDx.ModulationValueHeating,
                    IsMassFlowSystemBalance
                );

                HeatExchangerRefrigerantToAirGetAndTag(
                    fsAH,
                    result.IndoorHeatExchangers,
                    modelDx.IndoorHeatExchanger1Quantity,
                    modelDx.IndoorHeatExchangerModel,
                    modelDx.IndoorHeatExchanger1Code,
                    modelDx.IndoorHeatExchanger1Circuit,
                    null,
                    modelDx.SystemId,
                    dao,
                    modelDx.Id.ToString(),
                    pConfig,
                    oc,
                    IsMassFlowSystemBalance
                );

                // The second indoor coil group is added only when its quantity is above zero and
                // it has a code; otherwise the row contributes one indoor group.
                if (modelDx.IndoorHeatExchanger2Quantity.GetValueOrDefault(0) > 0 && !string.IsNullOrEmpty(modelDx.IndoorHeatExchanger2Code)) {

					HeatExchangerRefrigerantToAirGetAndTag(
						fsAH,
						result.IndoorHeatExchangers,
						modelDx.IndoorHeatExchanger2Quantity!.Value,
						modelDx.IndoorHeatExchangerModel,
						modelDx.IndoorHeatExchanger2Code,
						modelDx.IndoorHeatExchanger2Circuit,
						null,
						modelDx.SystemId,
						dao,
						modelDx.Id.ToString(),
						pConfig,
						oc,
                        IsMassFlowSystemBalance
                    );
				}

				// Outdoor coils are tagged with the same system and row Id as the indoor coils,
				// and may include a desuperheater.
				HeatExchangerRefrigerantToAirGetAndTag(
                    fsAH,
                    result.OutdoorHeatExchangers,
                    modelDx.OutdoorHeatExchangerQuantity,
                    modelDx.OutdoorHeatExchangerModel,
                    modelDx.OutdoorHeatExchangerCode,
                    modelDx.OutdoorHeatExchangerCircuit,
                    modelDx.OutdoorDesuperheaterModel,
                    modelDx.SystemId,
                    dao,
                    modelDx.Id.ToString(),
                    pConfig,
					oc,
                    IsMassFlowSystemBalance
                );

				// Check for Outdoor Bank to include later
				var condenserBankExisting = result
					.CondenserBanks
					.SingleOrDefault(s => s.Name == modelDx.OutdoorFanBankCode);
				if (condenserBankExisting is not null) {
					if (!condenserBankExisting.HeatExchangerNameList.Contains(modelDx.OutdoorHeatExchangerCode)) {
						condenserBankExisting.HeatExchangerNameList.Add(modelDx.OutdoorHeatExchangerCode);
					}
				} else {
					var condenserBankFanDefinition = dao.GetCondenserBankFanDefinition(modelDx.OutdoorFanBankModel, fsAH, fsCU);
					var condenserBankPressureDropDefinition = dao.GetCondenserBankPressureDrop(fsAH);

					if (condenserBankFanDefinition.OutdoorFanId.HasValue) {
						// Fan Entry has an Outdoor Fan - only Propeller fans currently, so use the default constructor
						result.CondenserBanks.Add(new CondenserBank(modelDx.OutdoorFanBankCode, condenserBankFanDefinition, condenserBankFanDefinition.OutdoorFan, condenserBankFanDefinition.FanData, condenserBankFanDefinition.FanSound, condenserBankFanDefinition.MotorDefinition, condenserBankPressureDropDefinition));
					} else {
						// Fan Entry does not have an Outdoor Fan - could be a Cabinet of standard Twin BLowers or Single Blowers and Motor Groups
						result.CondenserBanks.Add(new CondenserBank(modelDx.OutdoorFanBankCode, condenserBankFanDefinition, condenserBankPressureDropDefinition, operatingMode));
					}
					// The newly added bank's fan assembly, when it has one, receives the
					// performance configuration.
					if (result.CondenserBanks.Last().FanAssembly is not null) {
						result.CondenserBanks.Last().FanAssembly.PConfig = pConfig;
					}
					result.CondenserBanks.Last().HeatExchangerNameList.Add(modelDx.OutdoorHeatExchangerCode);
				}
			}

			// Kludge for test 049a
			if (condensingUnitProvided){
				// The package is flagged as whitelisted when the DAO returns any match for this
				// air handler and condensing unit pair.
				if (dao.GetWhiteListedSplits(fsAH, fsCU) is not null){
					result.IsWhitelisted = true;
				}
			}
			// The adjust step returns the package, so result is reassigned to whatever it returns.
			result = AdjustBlowThroughEvaporatorTemperatureGuess<RefrigerationPackageAirToAir>(fsAH, result);

			// A separate reheat package is built only for the HeatingWithHotGasReheat mode and the
			// plain hot gas reheat option, not the modulating one, and only when a condensing unit
			// is given.
			if (condensingUnitProvided && oc.OperatingMode == UnitOperationMode.HeatingWithHotGasReheat && fsAH.UnitOptions.Has_HGReheat) {
				result.ReheatPackage = CreateReheatPackage(dao, listModelDx, fsAH, fsCU, oc, pConfig);
			}
			result.BypassSelectErrors = pConfig.BypassSelectErrors;

			// Reheat heat exchangers are requested whatever the mode, unlike the reheat package
			// above.
			GetReheatHeatExchangers(fsAH, dao, result);
			result.StagingManual = StagingInstructionsGet(result.Compressors, dao.GetCompressorStagingSequence(listModelDx[0]));
			// The operating stage starts at the highest stage in the manual staging.
			result.StageNumberOperating = result.StagingManual.StageNumberMaximum;

			var heatExchangerResistance = dao.GetHeatExchangerResistance(fsAH, fsCU);
			// Default resistances are used only when the DAO has none and the configuration asks
			// for adjustment: 0.2 for indoor cooling and outdoor heating, 0 for the other two,
			// with the heat pump derate on. Otherwise the DAO value is stored, which may be null.
			if (heatExchangerResistance is null && pConfig.AdjustHxcResistance){
				heatExchangerResistance = new(){
					CoolingIndoorHxcResistance = 0.2,
					CoolingOutdoorHxcResistance = 0,
					HeatingIndoorHxcResistance= 0,
					HeatingOutdoorHxcResistance = 0.2,
					UseHeatPumpDerate = true
				};
			}
			result.HeatExchangerResistance = heatExchangerResistance;

			var heatExchangerResistanceCorrection = dao.GetHeatExchangerResistanceCorrection(fsAH);
			result.HeatExchangerResistanceCorrection = heatExchangerResistanceCorrection;

			// Volume data comes last because it reads the indoor exchangers filled by the loop
			// above.
			if (condensingUnitProvided) {
				// Add circuit volume data as the final addition
				AddVolumeInformation(fsAH, fsCU, dao, result);
			}

			return result;
		}

		#endregion

	} // RefrigerationHelper

} // QUANOTO.Platform.Performance.Refrigeration
