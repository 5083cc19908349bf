/*
 * Builds refrigeration packages for three layouts: air-to-air with hot gas reheat, water-to-air,
 * and air-to-water. Each builder reads per-system DX rows through the data access object, checks
 * that each system number is at most 8, and registers compressors and heat exchangers through the
 * shared GetAndTag helpers, which append to the package's lists. The reheat and water-to-air
 * builders then group the outdoor or reheat coils into condenser banks by name. The water-to-air
 * and air-to-water builders finish with a staging manual built from every tagged compressor, with
 * the operating stage set to its maximum. The remaining methods give starting guesses for
 * condensing and evaporating temperatures in each operating mode, and the maximum reheat capacity
 * from compressor heat of rejection.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Performance.HeatExchanger;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance.Refrigeration
{
	/// <summary>
	/// Provides a refrigeration package for calculation variances
	/// </summary>
	internal partial class RefrigerationHelper
	{
		/// <summary>
		/// Creates an <see cref="RefrigerationPackageAirToAir"/> from the data on the <see cref="ModelDX"/> parameter
		/// adding reheat data and subtracting DX cooling capacity from condenser banks
		/// </summary>
		/// <param name="systems"></param>
		/// <param name="fsAH">Air handler feature string</param>
		/// <param name="fsCU">Condenser unit feature string</param>
		/// <param name="oc"><see cref="OperatingCondition"/></param>
		/// <param name="pConfig">Optional <see cref="PerformanceConfiguration"/></param>
		/// <returns></returns>
		internal static RefrigerationPackageAirToAir CreateReheatPackage(
			PerformanceDAO dao,
			List<ModelDX> systems,
			FeatureString fsAH,
			FeatureString fsCU,
			OperatingCondition oc,
			PerformanceConfiguration pConfig
		)
		{
			// Validate
			ExceptionService.CheckDataIsAny(systems, "No data available to create a reheat package.", fsAH, fsCU, PlatformExceptionCode.P3E4);

			// The reheat row is looked up by the air handler string only. It must be present only
			// when the unit has standard or modulating hot gas reheat; otherwise no check is made
			// before the loop reads it.
			var data = dao.GetModelReheat(fsAH);
			if(fsAH.UnitOptions.Has_HGReheat || fsAH.UnitOptions.Has_ModulatingHotGasReheat) ExceptionService.CheckDataIsAny(data, DataNullReheatCoilMessage, fsAH, fsCU, PlatformExceptionCode.P3E8);


			// With no operating condition, Ventilation is used as the mode for the reheat
			// condenser bank created below.
			var operatingMode = oc == null ? UnitOperationMode.Ventilation : oc.OperatingMode;
			var package = new RefrigerationPackageAirToAir(pConfig, fsAH, dao){
				HasHotGasReheat = fsAH.UnitOptions.Has_HGReheat,
				IsModulatingHotGasReheat = fsAH.UnitOptions.Has_ModulatingHotGasReheat,
				SizeAuxHeatUsingReheat = oc?.SizeAuxiliaryHeatUsingReheat ?? false
			};
			// Only DX systems whose number, as text, appears in the reheat row's
			// semicolon-separated SystemNumbers string get a reheat coil and the compressors and
			// indoor coils that go with it.
			foreach(var ds in systems.Where(s => data.SystemNumbers.Contains(s.SystemNumber.ToString()))){
				// System numbers above 8 stop the build with an exception. A system numbered 8 is
				// accepted.
				if(ds.SystemNumber > 8) throw new PlatformException(fsAH, $"Received greater than current max # of possible refrigerant systems ({ds.SystemNumber}) for ModelDX #{ds.Id}");
				// A balance point is added only when the DX row has one, so the list can be
				// shorter than the number of systems.
				if(ds.SystemBalance != null) package.SystemBalancePoints.Add(ds.SystemBalance);
				// Compressors are looked up under the condenser unit string and fall back to the
				// air handler string when no condenser string is given.
				CompressorsGetAndTag(fsCU ?? fsAH, package.Compressors, ds.CompressorQuantity, ds.CompressorModel, ds.CompressorSpeed, ds.SystemId, dao, oc, pConfig, ds.ModulationValueCooling, ds.ModulationValueHeating);
				HeatExchangerRefrigerantToAirGetAndTag(fsAH, package.IndoorHeatExchangers, ds.IndoorHeatExchanger1Quantity, ds.IndoorHeatExchangerModel, ds.IndoorHeatExchanger1Code, ds.IndoorHeatExchanger1Circuit, null, ds.SystemId, dao, ds.Id.ToString(), pConfig);
				// A second indoor coil is tagged only when its quantity is above zero and its code
				// is not empty.
				if(ds.IndoorHeatExchanger2Quantity.GetValueOrDefault(0) > 0 && !string.IsNullOrEmpty(ds.IndoorHeatExchanger2Code)){
					HeatExchangerRefrigerantToAirGetAndTag(fsAH, package.IndoorHeatExchangers, ds.IndoorHeatExchanger2Quantity.GetValueOrDefault(0), ds.IndoorHeatExchangerModel, ds.IndoorHeatExchanger2Code, ds.IndoorHeatExchanger2Circuit, null, ds.SystemId, dao, ds.Id.ToString(), pConfig);
				}

				// Reheat heat exchanger(s)
				var systemNumbers = data.SystemNumbers.Split(';');
				// The reheat coil count is shared evenly among the listed systems. For example, a
				// quantity of 4 with SystemNumbers "1;2" gives 2 coils to each system.
				var heatExchangerQuantity = data.HeatExchangerQuantity / systemNumbers.Length;
				// The code is unique per system, for example "ReheatCoil#2". The same string is
				// added to the condenser bank's name list below, which links the coil to the bank.
				var code = $"ReheatCoil#{ds.SystemNumber}";
				// Reheat coils are stored with the package's outdoor heat exchangers on circuit
				// "A", so the condenser bank logic treats them as the heat-rejecting side.
				HeatExchangerRefrigerantToAirGetAndTag(fsAH, package.OutdoorHeatExchangers, heatExchangerQuantity, data.HeatExchangerModel, code, "A", null, ds.SystemId, dao, ds.Id.ToString(), pConfig);

				// A single "ReheatHeatBank" is created for the first system. Because it is then
				// the only bank, Last() refers to it for every later system and gathers all reheat
				// coil codes.
				if(!package.CondenserBanks.Any())
				{
					package.CondenserBanks.Add(new CondenserBank(
						"ReheatHeatBank",
						new CondenserBankFanDefinition(),
						new List<CondenserBankPressureDropDefinition>(), operatingMode));
				}
				package.CondenserBanks.Last().HeatExchangerNameList.Add(code);
			}
			package.ActiveModesOfOperation = UnitOperationMode.Cooling;
			// The package is returned with Cooling as its active mode. Unlike the other builders,
			// it gets no staging manual here.
			return package;
		}

		/// <summary>
		/// Creates an <see cref="RefrigerationPackageWaterToAir"/> from the data on the fsm feature string parameter
		/// and subtracting DX cooling capacity from condenser banks
		/// </summary>
		/// <param name="dao"></param>
		/// <param name="fs"></param>
		/// <param name="oc"></param>
		/// <returns></returns>
		internal static RefrigerationPackageWaterToAir CreateWaterToAirPackage(
			PerformanceDAO dao,
			FeatureString fs,
			OperatingCondition oc,
			PerformanceConfiguration pConfig
		){
			// A missing operating condition falls back to Ventilation. That mode is passed only to
			// condenser banks built without an outdoor fan id.
			var operatingMode = oc == null ? UnitOperationMode.Ventilation : oc.OperatingMode;
			var package = new RefrigerationPackageWaterToAir(){
				Config = pConfig
			};

			// DX rows come from the single feature string, and at least one is required (code
			// P3E5). The first row is used again after the loop for staging and chiller flow.
			var systemDXData = dao.GetModelDx(fs);
			ExceptionService.CheckDataIsAny(systemDXData, "No data available to create a water to air package.", fs, PlatformExceptionCode.P3E5);
			foreach(var sysDX in systemDXData){
				if(sysDX.SystemNumber > 8) throw new PlatformException(fs, $"Received greater than current max # of possible refrigerant systems ({sysDX.SystemNumber}) for ModelDX #{sysDX.Id}");

				CompressorsGetAndTag(fs, package.Compressors, sysDX.CompressorQuantity, sysDX.CompressorModel, sysDX.CompressorSpeed, sysDX.SystemId, dao, oc, pConfig, sysDX.ModulationValueCooling, sysDX.ModulationValueHeating);
				HeatExchangerRefrigerantToWaterGetAndTag(fs, package.IndoorHeatExchangers, sysDX.IndoorHeatExchanger1Quantity, sysDX.IndoorHeatExchangerModel, sysDX.IndoorHeatExchanger1Code, sysDX.IndoorHeatExchanger1Circuit, sysDX.SystemId, dao, sysDX.Id.ToString());

				// Second indoor heat exchanger
				if(sysDX.IndoorHeatExchanger2Quantity.GetValueOrDefault(0) > 0 && !string.IsNullOrEmpty(sysDX.IndoorHeatExchanger2Code)){
					HeatExchangerRefrigerantToWaterGetAndTag(fs, package.IndoorHeatExchangers, sysDX.IndoorHeatExchanger2Quantity.Value, sysDX.IndoorHeatExchangerModel, sysDX.IndoorHeatExchanger2Code, sysDX.IndoorHeatExchanger2Circuit, sysDX.SystemId, dao, sysDX.Id.ToString());
				}

				// Outdoor heat exchanger
				HeatExchangerRefrigerantToAirGetAndTag(fs, package.OutdoorHeatExchangers, sysDX.OutdoorHeatExchangerQuantity, sysDX.OutdoorHeatExchangerModel, sysDX.OutdoorHeatExchangerCode, sysDX.OutdoorHeatExchangerCircuit, sysDX.OutdoorDesuperheaterModel, sysDX.SystemId, dao, sysDX.Id.ToString(), pConfig);

				// Condenser banks are keyed by fan bank code. When a bank with that code exists,
				// its outdoor coil code is added once, with no duplicates, and the bank is not
				// built again. This keeps each name unique, which SingleOrDefault needs.
				var bank = package.CondenserBanks.SingleOrDefault(s => s.Name == sysDX.OutdoorFanBankCode);
				if(bank != null){
					if(!bank.HeatExchangerNameList.Contains(sysDX.OutdoorHeatExchangerCode)) bank.HeatExchangerNameList.Add(sysDX.OutdoorHeatExchangerCode);
					continue;
				}
				// The fan definition and the pressure drop list are fetched only for the first
				// system that uses a new bank code.
				var def = dao.GetCondenserBankFanDefinition(sysDX.OutdoorFanBankModel, fs);
				var pressureDrops = dao.GetCondenserBankPressureDrop(fs);
				// A definition with an outdoor fan id builds a bank with its fan, fan data, sound
				// and motor. Without one, the bank is built from the definition, the pressure
				// drops and the operating mode.
				if(def.OutdoorFanId.HasValue){
					package.CondenserBanks.Add(new CondenserBank(
						sysDX.OutdoorFanBankCode,
						def,
						def.OutdoorFan,
						def.FanData,
						def.FanSound,
						def.MotorDefinition,
						pressureDrops));
				}else{
					package.CondenserBanks.Add(new CondenserBank(
						sysDX.OutdoorFanBankCode,
						def,
						pressureDrops,
						operatingMode));
				}
				// FanAssembly can be null depending on how the bank was built. When it is set, it
				// takes the performance configuration so fan calculations use the same settings.
				if(package.CondenserBanks.Last().FanAssembly != null)
				{
					package.CondenserBanks.Last().FanAssembly.PConfig = pConfig;
				}
				package.CondenserBanks.Last().HeatExchangerNameList.Add(sysDX.OutdoorHeatExchangerCode);
			}

			// Determine staging manual
			package.StagingManual = StagingInstructionsGet(package.Compressors, dao.GetCompressorStagingSequence(systemDXData[0]));
			package.StageNumberOperating = package.StagingManual.StageNumberMaximum;
			package.ChillerFlowRateMinimumPartLoad = systemDXData.FirstOrDefault().ChillerFlowRateMinimumPartLoad;
			// The staging manual uses all compressors tagged above plus the first DX row's staging
			// sequence. The operating stage starts at its maximum, and the chiller minimum
			// part-load flow comes from the first row.
			return package;
		}

		/// <summary>
		/// Creates an <see cref="RefrigerationPackageAirToWater"/> from the data on the fsm feature string parameter
		/// and subtracting DX cooling capacity from condenser banks
		/// </summary>
		/// <param name="dao"></param>
		/// <param name="fsMain"></param>
		/// <param name="fsDXCoil"></param>
		/// <param name="fsCondenser"></param>
		/// <param name="oc"></param>
		/// <returns></returns>
		internal static RefrigerationPackageAirToWater CreateAirToWaterPackage(
			PerformanceDAO dao,
			FeatureStringM2 fsMain,
			FeatureStringM2Module fsDXCoil,
			FeatureStringM2Module fsCondenser,
			OperatingCondition oc,
			PerformanceConfiguration pConfig
		){
			// Reheat flags come from the DX coil module. The operating condition is used without a
			// null check, so callers must supply one here.
			var package = new RefrigerationPackageAirToWater(){
				HasHotGasReheat = fsDXCoil.UnitOptions.Has_HGReheat,
				IsModulatingHotGasReheat = fsDXCoil.UnitOptions.Has_ModulatingHotGasReheat,
				SizeAuxHeatUsingReheat = oc.SizeAuxiliaryHeatUsingReheat
			};
			// The lookup string joins the main, DX coil and condenser strings with ":" and "~". It
			// is used for the DX lookup, the compressors and the pressure constant, while the heat
			// exchangers are tagged under the main string.
			var fs = FeatureString.CreateInstance(fsMain.FullFeatureString + ":" + fsDXCoil.FullFeatureString + "~" + fsCondenser.FullFeatureString);
			var dataModelDx = dao.GetModelDx(fs);
			// An empty DX result throws with code P3E5 and is reported against the main string,
			// not the joined one.
			ExceptionService.CheckDataIsAny(dataModelDx, "No data available to create an air to water package.", fsMain, PlatformExceptionCode.P3E5);
			foreach(var sysDX in dataModelDx){
				if(sysDX.SystemNumber > 8) throw new PlatformException(fs, $"Received greater than current max # of possible refrigerant systems ({sysDX.SystemNumber}) for ModelDX #{sysDX.Id}");
				CompressorsGetAndTag(fs, package.Compressors, sysDX.CompressorQuantity, sysDX.CompressorModel, sysDX.CompressorSpeed, sysDX.SystemId, dao, oc, pConfig, sysDX.ModulationValueCooling, sysDX.ModulationValueHeating);
				HeatExchangerRefrigerantToAirGetAndTag(fsMain, package.IndoorHeatExchangers, sysDX.IndoorHeatExchanger1Quantity, sysDX.IndoorHeatExchangerModel, sysDX.IndoorHeatExchanger1Code, sysDX.IndoorHeatExchanger1Circuit, null, sysDX.SystemId, dao, sysDX.Id.ToString(), pConfig);
				// The second indoor coil is tagged without a code check, and a null quantity is
				// passed as 0.
				HeatExchangerRefrigerantToAirGetAndTag(fsMain, package.IndoorHeatExchangers, sysDX.IndoorHeatExchanger2Quantity.GetValueOrDefault(0), sysDX.IndoorHeatExchangerModel, sysDX.IndoorHeatExchanger2Code, sysDX.IndoorHeatExchanger2Circuit, null, sysDX.SystemId, dao, sysDX.Id.ToString(), pConfig);
				// Outdoor heat exchanger
				HeatExchangerRefrigerantToWaterGetAndTag(fsMain, package.OutdoorHeatExchangerList, sysDX.OutdoorHeatExchangerQuantity, sysDX.OutdoorHeatExchangerModel, sysDX.OutdoorHeatExchangerCode, sysDX.OutdoorHeatExchangerCircuit, sysDX.SystemId, dao, sysDX.Id.ToString());
			}

			package = AdjustBlowThroughEvaporatorTemperatureGuess(fsMain, package);
			// Reheat exchangers are added only after every system's compressors and coils are
			// tagged and the evaporator temperature guess has been adjusted, so the package
			// already holds its systems.
			GetReheatHeatExchangers(fsMain, dao, package);

			package.StagingManual = StagingInstructionsGet(package.Compressors, dao.GetCompressorStagingSequence(dataModelDx[0]));
			package.StageNumberOperating = package.StagingManual.StageNumberMaximum;
			package.MaximumOperatingPressure_psig = dao.GetConstants(ConstantName.MAXDISCHARGEPRESSURE, fs).Value;
			// The maximum operating pressure comes from the MAXDISCHARGEPRESSURE constant looked
			// up with the joined feature string.
			return package;
		}

		/// <summary>
		/// Creates an <see cref="RefrigerationPackageAirToWater"/> from the data on the fsm feature string parameter
		/// and subtracting DX cooling capacity from condenser banks
		/// </summary>
		/// <param name="dao"></param>
		/// <param name="fsAH"></param>
		/// <param name="fsCU"></param>
		/// <param name="oc"></param>
		/// <returns></returns>
		internal static RefrigerationPackageAirToWater CreateAirToWaterPackage(
			PerformanceDAO dao,
			FeatureString fsAH,
			FeatureString fsCU,
			OperatingCondition oc,
			PerformanceConfiguration pConfig
		){
			// This overload takes separate air handler and condenser strings. As in the other
			// overload, the operating condition must not be null.
			var package = new RefrigerationPackageAirToWater(){
				HasHotGasReheat = fsAH.UnitOptions.Has_HGReheat,
				IsModulatingHotGasReheat = fsAH.UnitOptions.Has_ModulatingHotGasReheat,
				SizeAuxHeatUsingReheat = oc.SizeAuxiliaryHeatUsingReheat
			};
			// DX rows are fetched with both strings, and an empty result throws with code P3E7.
			var systems = dao.GetModelDx(fsAH, fsCU);
			ExceptionService.CheckDataIsAny(systems, "No data available to create an air to water package.", fsAH, fsCU, PlatformExceptionCode.P3E7);
			foreach(var dx in systems){
				if(dx.SystemNumber > 8) throw new PlatformException(fsAH, $"Received greater than current max # of possible refrigerant systems ({dx.SystemNumber}) for ModelDX #{dx.Id}");

				// The DX row id is turned into a string once and passed to every heat exchanger
				// tagged for this system.
				var id = dx.Id.ToString();

				// Unlike the reheat builder, compressors here are tagged under the air handler
				// string, not the condenser string.
				CompressorsGetAndTag(fsAH, package.Compressors, dx.CompressorQuantity, dx.CompressorModel, dx.CompressorSpeed, dx.SystemId, dao, oc, pConfig, dx.ModulationValueCooling, dx.ModulationValueHeating);
				HeatExchangerRefrigerantToAirGetAndTag(fsAH, package.IndoorHeatExchangers, dx.IndoorHeatExchanger1Quantity, dx.IndoorHeatExchangerModel, dx.IndoorHeatExchanger1Code, dx.IndoorHeatExchanger1Circuit, null, dx.SystemId, dao, id, pConfig);
				HeatExchangerRefrigerantToAirGetAndTag(fsAH, package.IndoorHeatExchangers, dx.IndoorHeatExchanger2Quantity.GetValueOrDefault(0), dx.IndoorHeatExchangerModel, dx.IndoorHeatExchanger2Code, dx.IndoorHeatExchanger2Circuit, null, dx.SystemId, dao, id, pConfig);
				HeatExchangerRefrigerantToWaterGetAndTag(fsAH, package.OutdoorHeatExchangerList, dx.OutdoorHeatExchangerQuantity, dx.OutdoorHeatExchangerModel, dx.OutdoorHeatExchangerCode, dx.OutdoorHeatExchangerCircuit, dx.SystemId, dao, id);
			}
			package = AdjustBlowThroughEvaporatorTemperatureGuess(fsAH, package);
			// Reheat exchangers are added after the main loop and the evaporator guess adjustment,
			// the same order as in the other overload.
			GetReheatHeatExchangers(fsAH, dao, package);


			// Determine staging manual
			package.StagingManual = StagingInstructionsGet(package.Compressors, dao.GetCompressorStagingSequence(systems[0]));
			package.StageNumberOperating = package.StagingManual.StageNumberMaximum;
			package.MaximumOperatingPressure_psig = dao.GetConstants(ConstantName.MAXDISCHARGEPRESSURE, fsAH).Value;

			return package;
		}

		/// <summary>
		/// Gets the initial condensing and evaporating temperatures for an air to water compressor
		/// </summary>
		/// <param name="operatingMode"></param>
		/// <param name="indoorHeatExchangerEnteringAir"></param>
		/// <param name="outdoorHeatExchangerEnteringFluid"></param>
		/// <param name="condensingTemperature"></param>
		/// <param name="evaporatingTemperature"></param>
		/// <param name="superHeat"></param>
		/// <param name="subcool"></param>
		internal static void GetInitialCompressorValuesA2W(UnitOperationMode operatingMode, IPsychrometricPoint indoorHeatExchangerEnteringAir, IFluidPoint outdoorHeatExchangerEnteringFluid, out double condensingTemperature, out double evaporatingTemperature, out double? superHeat, out double? subcool)
		{
			// Superheat and subcool are always returned as null. Both supported modes overwrite
			// the 120/55 defaults, and any other mode throws before returning.
			superHeat = null;
			subcool = null;
			condensingTemperature = 120.0;
			evaporatingTemperature = 55.0;

			switch (operatingMode)
			{
				case UnitOperationMode.Heating:
					// In heating, condensing is the indoor dry bulb plus 20, but never below 80.
					// For example, dry bulb 70 gives 90 and dry bulb 55 gives 80. Entering fluid
					// at 45 gives an evaporating guess of 30.
					condensingTemperature = Math.Max(80.0, indoorHeatExchangerEnteringAir.DryBulb + 20);
					evaporatingTemperature = outdoorHeatExchangerEnteringFluid.Temperature - 15.0;
					break;
				case UnitOperationMode.Cooling:
					// In cooling, evaporating is the wet bulb minus 5, capped at 55: wet bulb 67
					// gives 55 and wet bulb 58 gives 53. Fluid at 85 gives a condensing guess of
					// 105.
					evaporatingTemperature = Math.Min(55.0, indoorHeatExchangerEnteringAir.WetBulb - 5.0);
					condensingTemperature  = outdoorHeatExchangerEnteringFluid.Temperature + 20.0;
					break;
				default:
					// Ventilation, ReheatCooling and every other mode are not handled for
					// air-to-water and throw.
					throw new NotImplementedException();
			}
		}

		/// <summary>
		/// Gets the initial condensing and evaporating temperatures for an air to air compressor
		/// </summary>
		/// <param name="operatingMode"></param>
		/// <param name="indoorHeatExchangerEnteringAir"></param>
		/// <param name="outdoorHeatExchangerEnteringAir"></param>
		/// <param name="isEvaporativeCondenser"></param>
		/// <param name="condensingTemperature"></param>
		/// <param name="evaporatingTemperature"></param>
		/// <param name="superHeat"></param>
		/// <param name="subcool"></param>
		/// <param name="derivativeStepMultiplier"></param>
		internal static void GetInitialCompressorValuesA2A(UnitOperationMode operatingMode, IPsychrometricPoint indoorHeatExchangerEnteringAir, IPsychrometricPoint outdoorHeatExchangerEnteringAir, bool isEvaporativeCondenser, out double condensingTemperature, out double evaporatingTemperature, out double? superHeat, out double? subcool, out double derivativeStepMultiplier)
		{
			// The derivative step multiplier stays at 1 except for an evaporative condenser in
			// cooling, where it becomes 4.
			derivativeStepMultiplier = 1.0;
			superHeat = null;
			subcool = null;
			condensingTemperature = 120.0;
			evaporatingTemperature = 50.0;

			switch (operatingMode)
			{
				case UnitOperationMode.Cooling:
					// For example, outdoor dry bulb 95 gives condensing 120. Indoor wet bulb 67
					// gives min(50, 62) = 50 for evaporating.
					condensingTemperature = outdoorHeatExchangerEnteringAir.DryBulb + 25.0;
					evaporatingTemperature = Math.Min(50.0, indoorHeatExchangerEnteringAir.WetBulb - 5.0);

					if (isEvaporativeCondenser)
					{
						// An evaporative condenser takes the outdoor wet bulb plus 20 in place of
						// the dry-bulb guess, so wet bulb 75 gives 95.
						condensingTemperature = outdoorHeatExchangerEnteringAir.WetBulb + 20.0;
						derivativeStepMultiplier = 4.0;
					}
					break;
				case UnitOperationMode.Heating:
				// ReheatCooling shares the heating guesses. Indoor dry bulb 70 gives condensing
				// 100, and outdoor dry bulb 47 gives evaporating 32.
				case UnitOperationMode.ReheatCooling:
					condensingTemperature = indoorHeatExchangerEnteringAir.DryBulb+30.0;
					evaporatingTemperature = outdoorHeatExchangerEnteringAir.DryBulb - 15.0;
					break;
				default:
					throw new NotImplementedException();
			}
		}

		/// <summary>
		/// Gets the maximum possible reheat capacity that can be obtained given reheat 
		/// heat exchangers and compressors.
		/// </summary>
		/// <param name="compressors"></param>
		/// <param name="heatExchangers"></param>
		/// <returns></returns>
		internal static double GetReheatMaxCapacity(IEnumerable<Compressor> compressors, List<IHeatExchangerDxReheat> heatExchangers)
		{
			var result = 0.0;
			// The capacity factor is read from the first reheat exchanger only, so the list must
			// contain at least one item.
			var factor = heatExchangers[0].MaxReheatCapacityFactor;

			// Each system id found on any circuit of any reheat exchanger is counted once, thanks
			// to Distinct. For example, two coils on system 1 and one on system 2, with
			// compressors rejecting 30000 and 20000 on system 1 and 40000 on system 2, sum to
			// 90000. A factor of 0.5 then gives 45000.
			foreach(var system in heatExchangers.SelectMany(x=> x.RefrigerationCircuits.Select(y => y.RefrigerantEnteringConnection.SystemID)).Distinct())
			{
				result += compressors.Where(x => x.RefrigerantEnteringConnection.SystemID == system).Sum(y => y.HeatOfRejection);
			}

			result *= factor;
			return result;
		}

		/// <summary>
		/// Gets the initial condensing and evaporating temperatures for a water to air compressor
		/// </summary>
		/// <param name="operatingMode"></param>
		/// <param name="indoorHeatExchangerEnteringFluid"></param>
		/// <param name="outdoorHeatExchangerEnteringAir"></param>
		/// <param name="isEvaporativeCondenser"></param>
		/// <param name="condensingTemperature"></param>
		/// <param name="evaporatingTemperature"></param>
		/// <param name="superHeat"></param>
		/// <param name="subcool"></param>
		internal static void GetInitialCompressorValuesW2A(UnitOperationMode operatingMode, IFluidPoint indoorHeatExchangerEnteringFluid, IPsychrometricPoint outdoorHeatExchangerEnteringAir, bool isEvaporativeCondenser, out double condensingTemperature, out double evaporatingTemperature, out double? superHeat, out double? subcool)
		{
			superHeat = null;
			subcool = null;
			condensingTemperature = 120.0;
			evaporatingTemperature = 50.0;

			switch (operatingMode)
			{
				case UnitOperationMode.Cooling:
					// For example, outdoor dry bulb 95 gives condensing 110, and entering fluid at
					// 55 gives evaporating min(50, 43) = 43.
					condensingTemperature = outdoorHeatExchangerEnteringAir.DryBulb + 15.0;
					evaporatingTemperature = Math.Min(50.0, indoorHeatExchangerEnteringFluid.Temperature - 12.0);

					if (isEvaporativeCondenser)
					{
						// An evaporative condenser switches condensing to the outdoor wet bulb
						// plus 20. Unlike the air-to-air case, no step multiplier is returned.
						condensingTemperature = outdoorHeatExchangerEnteringAir.WetBulb + 20.0;
					}
					break;
				case UnitOperationMode.Heating:
				case UnitOperationMode.ReheatCooling:
					// Heating and ReheatCooling both use the indoor fluid temperature plus 30 for
					// condensing, so fluid at 70 gives 100. Evaporating is the outdoor dry bulb
					// minus 15.
					condensingTemperature = indoorHeatExchangerEnteringFluid.Temperature + 30.0;
					evaporatingTemperature = outdoorHeatExchangerEnteringAir.DryBulb - 15.0;
					break;
				default:
					throw new NotImplementedException();
			}
		}
	}
}
