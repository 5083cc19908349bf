/*
 * Assembles a UnitPerformanceMode for one operating condition by chaining equipment modules along
 * each airstream. Build creates the mode and a ModuleService. Units that are only a condensing
 * unit get a single condenser module and return early. Otherwise Build walks return air, the
 * exhaust/recirculated split, outside air, energy recovery, exhaust, mixing, mixed air, the bypass
 * split, the coil section, the bypass merge and supply air. Each step receives the current
 * ModuleConnection by ref, feeds it to a new module and replaces it with that module's leaving
 * side, so call order fixes upstream-to-downstream order. The shared Mode and ModuleSvc fields are
 * set only while Build runs.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Performance.Unit;
using QUANOTO.FeatureStrings;
using System;

namespace QUANOTO.Platform.Performance
{
	/// <summary>
	/// Reads unit options mostly from Fs1. For a split system, heat-pump and condenser choices come
	/// from Fs2.
	/// </summary>
	internal sealed class UnitPerformanceModeService
	{
		private readonly UnitManager Um;
		/// <summary>
		/// Fs1 and Fs2 are taken from the UnitManager. A split system is one where both are
		/// present.
		/// </summary>
		private readonly FeatureString? Fs1, Fs2;
		private readonly PerformanceConfiguration Configuration;
		private readonly UnitBuilderData Data;

		/// <summary>
		/// The operating condition's OperatingMode is passed to the new mode, and the whole
		/// condition is handed to ModuleService.
		/// </summary>
		private readonly OperatingCondition Oc;

		/// <summary>
		/// Mode and ModuleSvc hold values only during Build; every private step reads them and adds
		/// to them.
		/// </summary>
		private UnitPerformanceMode? Mode;
		private ModuleService? ModuleSvc;

		/// <summary>
		/// These flags are computed once in the constructor from the feature strings and do not
		/// change afterwards.
		/// </summary>
		private readonly bool IsSplit, IsCondensingUnit, IsDxAirHandler, IsAshp, IsWshp;

		internal UnitPerformanceModeService(UnitManager um, UnitBuilderData data, OperatingCondition oc)
		{
			Um = um;

			Fs1 = Um.Fs1;
			Fs2 = Um.Fs2;
			Configuration = Um.Configuration;
			Data = data;
			// True only when both feature strings are non-null; a single air-handler string gives
			// false.
			IsSplit = Fs1 is not null && Fs2 is not null;
			// The condensing-unit and DX-air-handler flags are always read from Fs1, even for
			// split systems.
			IsCondensingUnit = Fs1.UnitOptions.Has_CondensingUnitOnly;
			IsDxAirHandler = Fs1.UnitOptions.Has_DXAirHandler;
			// For a split system the heat-pump type comes from Fs2, otherwise from Fs1; IsWshp
			// follows the same rule.
			IsAshp = IsSplit ? Fs2.UnitOptions.Has_AirSourceHeatPump : Fs1.UnitOptions.Has_AirSourceHeatPump;
			IsWshp = IsSplit ? Fs2.UnitOptions.Has_WaterSourceHeatPump : Fs1.UnitOptions.Has_WaterSourceHeatPump;
			Oc = oc;
		}

		/// <summary>
		/// Returns a new mode on each call. The fields are set at the start and cleared before
		/// either return, so a later call starts fresh.
		/// </summary>
		internal UnitPerformanceMode Build()
		{
			// Initialize performance mode and services
			var result = new UnitPerformanceMode(Fs1, Fs2, Configuration, Oc.OperatingMode);
			// Stored in the field so the step methods can register fans, heaters and packages on
			// the mode they are building.
			Mode = result;
			ModuleSvc = new ModuleService(Um, Data, Oc, Mode);

			// Special condensing unit work
			if (IsCondensingUnit)
			{
				// Air-cooled is checked before water-cooled. If neither option is set, no module
				// is added and the mode is returned with only its initial connections.
				if (Fs1.UnitOptions.Has_AirCooledCond) ModuleSvc.CreateCondensingUnitAirCooledModule();
				else if (Fs1.UnitOptions.Has_WaterCooledCond) ModuleSvc.CreateCondensingUnitWaterCooledModule();
				// Both fields are cleared before returning; the caller keeps the mode through
				// result.
				Mode = null;
				ModuleSvc = null;
				return result;
			}

			// Special ASHP work
			if (Data.Systems is not null && IsAshp && Um.UseMassFlowSystemBalance)
			{
				// Runs only when Systems is non-null, the unit is an air-source heat pump and
				// mass-flow balancing is on. It tags each system's indoor coil "ID" and outdoor
				// coil "OD" and forces both to two-pass circuiting.
				foreach (var system in Data.Systems)
				{
					system.IndoorHeatExchangerData.FinTube.HeatExchangerApplicationType = "ID";
					system.OutdoorHeatExchangerData.FinTube.HeatExchangerApplicationType = "OD";
					system.IndoorHeatExchangerData.FinTube.CircuitPattern = FinAndTubeCircuitPattern.TwoPass;
					system.OutdoorHeatExchangerData.FinTube.CircuitPattern = FinAndTubeCircuitPattern.TwoPass;
				}
			}

			//Initialize modules and modes
			var connectionUpstreamMixedAirStream = new ModuleConnection(ConnectionCharacteristicEnum.None, AirStreamLocation.Downstream);
			// Each of these starts as an empty downstream connection. The step that owns that
			// stream overwrites it; a stream whose option is absent keeps this placeholder.
			var connectionUpstreamExhaustAir = new ModuleConnection(ConnectionCharacteristicEnum.None, AirStreamLocation.Downstream);
			var connectionUpstreamMixedAirHeatExchanger = new ModuleConnection(ConnectionCharacteristicEnum.None, AirStreamLocation.Downstream);
			var connectionUpstreamMixedAirBypass = new ModuleConnection(ConnectionCharacteristicEnum.None, AirStreamLocation.Downstream);
			// Wraps the mode's mixed-air connection. The mixing or economizer module receives it
			// as its user-defined mixed-air input.
			var connectionUpstreamMixedAir = new ModuleConnection(Mode.MixedAir);
			// Outside air and return air start from the mode's own connections rather than
			// placeholders; each chain then grows from them.
			var connectionUpstreamOutsideAir = Mode.OutsideAir;
			var connectionUpstreamRecirculatedAir = new ModuleConnection(ConnectionCharacteristicEnum.None, AirStreamLocation.Downstream);
			var connectionUpstreamReturnAir = Mode.ReturnAir;
			var connectionUpstreamReturnAirBypass = new ModuleConnection(ConnectionCharacteristicEnum.None, AirStreamLocation.Downstream);
			var connectionUpstreamSupplyAirEnd = new ModuleConnection(ConnectionCharacteristicEnum.None, AirStreamLocation.Downstream);

			//Functional order of operations
			BuildFromReturnAirStartToReturnAirEnd(ref connectionUpstreamReturnAir);
			// Must run before energy recovery. The exhaust stream only exists once the diverter
			// here has split it off return air.
			BuildConversionReturnAirToExhaustAirAndRecirculatedAirAndReturnAirBypass(ref connectionUpstreamReturnAir, ref connectionUpstreamRecirculatedAir, ref connectionUpstreamExhaustAir, ref connectionUpstreamReturnAirBypass);
			BuildFromOutsideAirStartToBeforeEnergyRecovery(ref connectionUpstreamOutsideAir);
			BuildFromExhaustAirStartToBeforeEnergyRecovery(ref connectionUpstreamExhaustAir);
			// Energy recovery consumes both the outside-air and exhaust chains, so it sits after
			// both have reached it and before either continues.
			BuildEnergyRecovery(ref connectionUpstreamOutsideAir, ref connectionUpstreamExhaustAir);
			BuildAfterEnergyRecoveryToOutsideAirEnd(ref connectionUpstreamOutsideAir);
			BuildAfterEnergyRecoveryToExhaustAirEnd(ref connectionUpstreamExhaustAir);
			// Mixing needs the recirculated air from the split step and outside air after energy
			// recovery. Its output feeds the mixed-air section next.
			BuildConversionRecirculatedAndOutsideAirToMixedAir(ref connectionUpstreamOutsideAir, ref connectionUpstreamRecirculatedAir, ref connectionUpstreamMixedAir, ref connectionUpstreamMixedAirStream);
			BuildFromMixedAirStartToMixedAirEnd(ref connectionUpstreamMixedAirStream);
			BuildConversionMixedAirToMixedAirHeatExchangerAndMixedAirBypass(ref connectionUpstreamMixedAirStream, ref connectionUpstreamMixedAirHeatExchanger, ref connectionUpstreamMixedAirBypass);
			BuildFromMixedAirHeatExchangerStartToMixedAirHeatExchangerEnd(ref connectionUpstreamMixedAirHeatExchanger);
			// The supply chain starts from whatever this merge produces: a bypass mixing module or
			// the coil section's output.
			BuildConversionReturnAirBypassAndMixedAirBypassAndMixedAirHeatExchangerToSupplyAir(ref connectionUpstreamReturnAirBypass, ref connectionUpstreamMixedAirBypass, ref connectionUpstreamMixedAirHeatExchanger, ref connectionUpstreamSupplyAirEnd);
			BuildFromSupplyAirStartToSupplyAirEnd(ref connectionUpstreamSupplyAirEnd);

			// Recursively connect with previous modules
			Mode.SupplyAir = ModuleUtility.ConnectTwoModules(connectionUpstreamSupplyAirEnd, Mode.SupplyAir);
			Mode.ExhaustAir = ModuleUtility.ConnectTwoModules(connectionUpstreamExhaustAir, Mode.ExhaustAir);

			// Update leaving conditions
			Mode.UpdateLeavingConnections();

			// Cleanup and return
			Mode = null;
			ModuleSvc = null;
			return result;
		}

		// Functional order of operations --------------------------------------

		private void BuildFromReturnAirStartToReturnAirEnd(ref ModuleConnection returnAir)
		{
			// Return Air
			if (Fs1.UnitOptions.Has_ReturnAir)
			{
				// The opening is added only when the unit has return air; otherwise the chain
				// continues from the mode's return-air connection.
				var returnAirOpening = ModuleSvc.CreateReturnAirOpeningModule(returnAir, ModuleID.ReturnAirOpening);
				returnAir = new ModuleConnection(returnAirOpening.Leaving);
			}
			// Return Air Fan
			if (Fs1.UnitOptions.Has_RAFan)
			{
				var returnAirFan = ModuleSvc.CreateReturnAirFanModule(returnAir, ModuleID.ReturnAirFan);
				// Only the return fan is recorded on the mode; the opening is not.
				Mode.ReturnAirFan = returnAirFan;
				returnAir = new ModuleConnection(returnAirFan.Leaving);
			}
		}

		/// <summary>
		/// An exhaust diverter is always added. Its primary outlet continues as return air and its
		/// secondary becomes the exhaust stream. With a return-air bypass, a second diverter splits
		/// the remaining return air into recirculated air (primary) and bypass (secondary). Without
		/// one, recirculated air is a copy of return air and the bypass keeps its placeholder.
		/// </summary>
		private void BuildConversionReturnAirToExhaustAirAndRecirculatedAirAndReturnAirBypass(ref ModuleConnection returnAir, ref ModuleConnection recirculatedAir, ref ModuleConnection exhaustAir, ref ModuleConnection returnAirBypass)
		{
			// Exhaust Air Diverting
			var exhaustAirDiverter = ModuleSvc.CreateExhaustAirDivertingModule(returnAir, ModuleID.ExhaustAirDiverting);
			returnAir = new ModuleConnection(exhaustAirDiverter.LeavingPrimary);
			exhaustAir = new ModuleConnection(exhaustAirDiverter.LeavingSecondary);
			// Return Air Bypass Diverting
			if (Fs1.UnitOptions.Has_RABypass)
			{
				var returnAirBypassDiverter = ModuleSvc.CreateReturnAirBypassDivertingModule(returnAir, ModuleID.ReturnAirBypassDiverting);
				recirculatedAir = new ModuleConnection(returnAirBypassDiverter.LeavingPrimary);
				returnAirBypass = new ModuleConnection(returnAirBypassDiverter.LeavingSecondary);
			}
			else recirculatedAir = new ModuleConnection(returnAir);
		}

		/// <summary>
		/// Order on the outside-air side: prefilter, opening, then preheat. Preheat tries electric,
		/// hot water and steam in that order and throws NotImplementedException when preheat is
		/// enabled but none of the three is set. Only electric preheat is stored as the mode's
		/// preheat module.
		/// </summary>
		private void BuildFromOutsideAirStartToBeforeEnergyRecovery(ref ModuleConnection outsideAir)
		{
			// Outside Air Prefilter
			if (Fs1.UnitOptions.Has_OAFilters)
			{
				var outsideAirOAPrefilter = ModuleSvc.CreateOutsideAirFilterModule(outsideAir, ModuleID.OAPreFilters);
				outsideAir = new ModuleConnection(outsideAirOAPrefilter.Leaving);
			}
			// Outside Air Opening
			if (Fs1.UnitOptions.Has_OutsideAir)
			{
				var outsideAirOpening = ModuleSvc.CreateOutsideAirOpeningModule(outsideAir, ModuleID.OutsideAirOpening);
				outsideAir = new ModuleConnection(outsideAirOpening.Leaving);
			}
			// Outside Air Preheat
			if (Fs1.UnitOptions.Has_OAPreHeat)
			{
				// Electric Preheat
				if (Fs1.UnitOptions.Has_ElectricPreheat)
				{
					var outsideAirHeater = ModuleSvc.CreateElectricPreheatOutsideAirModule(outsideAir, ModuleID.OAPreHeat);
					Mode.ModulePreheat = outsideAirHeater;
					outsideAir = new ModuleConnection(outsideAirHeater.Leaving);
				}
				// Hot Water Preheat Coil
				else if (Fs1.UnitOptions.Has_HotWaterPreheat)
				{
					var outsideAirHeatingCoil = ModuleSvc.CreateHotWaterPreheatCoilOutsideAirModule(outsideAir, ModuleID.OAWaterPreheatCoil);
					outsideAir = new ModuleConnection(outsideAirHeatingCoil.Leaving);
				}
				// Steam Preheat Coil
				else if (Fs1.UnitOptions.Has_SteamPreheat)
				{
					var outsideAirSteamCoil = ModuleSvc.CreateSteamPreheatCoilOutsideAirModule(outsideAir, ModuleID.OASteamPreheatCoil);
					outsideAir = new ModuleConnection(outsideAirSteamCoil.Leaving);
				}
				else throw new NotImplementedException("Unknown type of preheat.");
			}
		}

		/// <summary>
		/// Has no body, so the exhaust connection passes to energy recovery unchanged.
		/// </summary>
		private static void BuildFromExhaustAirStartToBeforeEnergyRecovery(ref ModuleConnection exhaustAir)
		{
		}

		/// <summary>
		/// Outside air enters as the recovery module's first airstream and exhaust as its second.
		/// Both chains then continue from the matching leaving side.
		/// </summary>
		private void BuildEnergyRecovery(ref ModuleConnection outsideAir, ref ModuleConnection exhaustAir)
		{
			if (Fs1.UnitOptions.Has_EnergyRecovery)
			{
				var energyRecoveryModule = ModuleSvc.CreateEnergyRecoveryModule(outsideAir, exhaustAir, ModuleID.EnergyRecoveryWheel);
				Mode.ModuleErv = energyRecoveryModule;
				exhaustAir = new ModuleConnection(energyRecoveryModule.AirStream2Leaving);
				outsideAir = new ModuleConnection(energyRecoveryModule.AirStream1Leaving);
			}
		}

		/// <summary>
		/// Has no body, so outside air reaches the mixing step exactly as it left energy recovery.
		/// </summary>
		private static void BuildAfterEnergyRecoveryToOutsideAirEnd(ref ModuleConnection outsideAir)
		{
		}

		/// <summary>
		/// The exhaust fan is optional, but an exhaust opening is always added, because the exhaust
		/// stream always exists after the diverter.
		/// </summary>
		private void BuildAfterEnergyRecoveryToExhaustAirEnd(ref ModuleConnection connectionExhaustAir)
		{
			// Exhaust Air Fan
			if (Fs1.UnitOptions.Has_EAFan)
			{
				var exhaustAirFan = ModuleSvc.CreateExhaustAirFanModule(connectionExhaustAir, ModuleID.ExhaustAirFan);
				Mode.ExhaustAirFan = exhaustAirFan;
				connectionExhaustAir = new ModuleConnection(exhaustAirFan.Leaving);
			}
			// Exhaust Air Opening
			var exhaustAirOpening = ModuleSvc.CreateExhaustAirOpeningModule(connectionExhaustAir, ModuleID.ExhaustAirOpening);
			connectionExhaustAir = new ModuleConnection(exhaustAirOpening.Leaving);
		}

		/// <summary>
		/// Supply order: draw-thru fan, sound attenuator, one heating module, final filter,
		/// opening. Heating takes the first match among electric, gas, hot water and steam. Only
		/// electric and gas heat are stored as the mode's heat module.
		/// </summary>
		private void BuildFromSupplyAirStartToSupplyAirEnd(ref ModuleConnection connectionUpstreamSupplyAir)
		{
			// Supply Air Draw-thru Fan
			if (Fs1.UnitOptions.Has_DrawThruSupplyFan)
			{
				var supplyAirFan = ModuleSvc.CreateSupplyAirFanModule(connectionUpstreamSupplyAir, ModuleID.SupplyAirDrawThruFan);
				Mode.SupplyAirFan = supplyAirFan;
				connectionUpstreamSupplyAir = new ModuleConnection(supplyAirFan.Leaving);
			}
			// Supply Air Attenuator
			if ((Fs1.UnitOptions.Has_DrawThruSupplyFan && Fs1.UnitOptions.Has_SoundAttenuatorAfterFan) || Fs1.UnitOptions.Has_SoundAttenuatorAfterCooling)
			{
				var supplyAirSoundAttenuator = ModuleSvc.CreateSoundAttenuatorModule(connectionUpstreamSupplyAir, ModuleID.SupplyAirDrawThruSoundAttenuatorAfterFan);
				connectionUpstreamSupplyAir = new ModuleConnection(supplyAirSoundAttenuator.Leaving);
			}
			// Supply Air Heating
			if (Fs1.UnitOptions.Has_ElectricHeat)
			{
				var supplyAirHeater = ModuleSvc.CreateElectricHeatModule(connectionUpstreamSupplyAir, ModuleID.SupplyAirHeat);
				Mode.ModuleHeat = supplyAirHeater;
				connectionUpstreamSupplyAir = new ModuleConnection(supplyAirHeater.Leaving);
			}
			else if (Fs1.UnitOptions.Has_GasHeat)
			{
				var supplyAirHeater = ModuleSvc.CreateIndirectGasHeatModule(connectionUpstreamSupplyAir, ModuleID.SupplyAirGasHeat);
				Mode.ModuleHeat = supplyAirHeater;
				connectionUpstreamSupplyAir = new ModuleConnection(supplyAirHeater.Leaving);
			}
			else if (Fs1.UnitOptions.Has_HotWaterHeat)
			{
				var supplyAirHeatingCoil = ModuleSvc.CreateHotWaterCoilModule(connectionUpstreamSupplyAir, ModuleID.SupplyAirWaterCoil);
				connectionUpstreamSupplyAir = new ModuleConnection(supplyAirHeatingCoil.Leaving);
			}
			else if (Fs1.UnitOptions.Has_SteamHeat)
			{
				var supplyAirSteamCoil = ModuleSvc.CreateSteamCoilModule(connectionUpstreamSupplyAir, ModuleID.SupplyAirSteamCoil);
				connectionUpstreamSupplyAir = new ModuleConnection(supplyAirSteamCoil.Leaving);
			}
			// Supply Air Final Filter
			if (Fs1.UnitOptions.Has_FinalFilter)
			{
				var supplyAirFinalFilter = ModuleSvc.CreateFinalFilterModule(connectionUpstreamSupplyAir, ModuleID.SupplyAirFinalFilter);
				connectionUpstreamSupplyAir = new ModuleConnection(supplyAirFinalFilter.Leaving);
			}
			// Supply Air Opening
			if (Fs1.UnitOptions.Has_SAFan)
			{
				var exhaustAirOpening = ModuleSvc.CreateSupplyAirOpeningModule(connectionUpstreamSupplyAir, ModuleID.SupplyAirOpening);
				connectionUpstreamSupplyAir = new ModuleConnection(exhaustAirOpening.Leaving);
			}
		}

		/// <summary>
		/// Order in the coil section: mixed-air preheat, chilled-water coil, waterside economizer
		/// coil, then DX. Direct-fire preheat is added in the mixed-air section, so it does not
		/// throw here; any other unmatched preheat does.
		/// </summary>
		private void BuildFromMixedAirHeatExchangerStartToMixedAirHeatExchangerEnd(ref ModuleConnection connectionUpstreamMixedAirHeatExchanger)
		{
			// Preheat
			if (Fs1.UnitOptions.Has_MAPreHeat)
			{
				if (Fs1.UnitOptions.Has_HotWaterPreheat)
				{
					var mixedAirPreheatCoil = ModuleSvc.CreateHotWaterPreheatCoilMixedAirModule(connectionUpstreamMixedAirHeatExchanger, ModuleID.MixedAirWaterPreheatCoil);
					connectionUpstreamMixedAirHeatExchanger = new ModuleConnection(mixedAirPreheatCoil.Leaving);
				}
				else if (Fs1.UnitOptions.Has_SteamPreheat)
				{
					var mixedAirPreheatCoil = ModuleSvc.CreateSteamPreheatCoilMixedAirModule(connectionUpstreamMixedAirHeatExchanger, ModuleID.MixedAirSteamPreheatCoil);
					connectionUpstreamMixedAirHeatExchanger = new ModuleConnection(mixedAirPreheatCoil.Leaving);
				}
				else if (!Fs1.UnitOptions.Has_DirectFirePreheat) // Handled outside of here
					throw new NotImplementedException("Unknown type of preheat.");
			}
			// Coil
			if(Fs1.UnitOptions.Has_ChilledWaterCoil)
			{
				var mixedAirChilledWaterCoil = ModuleSvc.CreateChilledWaterCoilModule(connectionUpstreamMixedAirHeatExchanger, ModuleID.MixedAirChilledWaterCoil);
				connectionUpstreamMixedAirHeatExchanger = new ModuleConnection(mixedAirChilledWaterCoil.Leaving);
			}
			// Waterside Econimizer
			if (Fs1.UnitOptions.Has_WatersideEconomizer)
			{
				var mixedAirWatersideEconomizerCoil = ModuleSvc.CreateWatersideEconomizerCoilModule(connectionUpstreamMixedAirHeatExchanger, ModuleID.WatersideEconomizerCoil);
				connectionUpstreamMixedAirHeatExchanger = new ModuleConnection(mixedAirWatersideEconomizerCoil.Leaving);
			}
			// DX
			if (!IsSplit && Fs1.UnitOptions.Has_DXAirHandler)
			{
				var mixedAirCoilDx = ModuleSvc.CreateDxAirHandlerModule(connectionUpstreamMixedAirHeatExchanger, ModuleID.MixedAirDxAirHandler);
				connectionUpstreamMixedAirHeatExchanger = new ModuleConnection(mixedAirCoilDx.Leaving);
			}
			else if (IsSplit || Fs1.UnitOptions.Has_CompressorizedCooling)
			{
				// Condenser options come from the condensing-unit string on split systems,
				// otherwise from the air handler's string.
				var constiousFs = IsSplit ? Fs2 : Fs1;
				// Air-cooled and evaporative-cooled condensers share the air-cooled package. If no
				// condenser option is set, no package is added and the chain is unchanged.
				if (constiousFs.UnitOptions.Has_AirCooledCond || constiousFs.UnitOptions.Has_EvapCooledCond)
				{
					var mixedAirCoilDxPackage = ModuleSvc.CreateRefrigerationPackageAirCooledModule(connectionUpstreamMixedAirHeatExchanger, ModuleID.MixedAirDxPackage);
					connectionUpstreamMixedAirHeatExchanger = new ModuleConnection(mixedAirCoilDxPackage.Leaving);
					Mode.ModuleDxPackage = mixedAirCoilDxPackage;
				}
				else if (constiousFs.UnitOptions.Has_WaterCooledCond)
				{
					var mixedAirCoilDxPackage = ModuleSvc.CreateRefrigerationPackageWaterCooledModule(connectionUpstreamMixedAirHeatExchanger, ModuleID.MixedAirDxPackageWaterCooled);
					connectionUpstreamMixedAirHeatExchanger = new ModuleConnection(mixedAirCoilDxPackage.Leaving);
					Mode.ModuleDxPackage = mixedAirCoilDxPackage;
				}
			}
		}

		/// <summary>
		/// With a mixed-air bypass, a diverter sends its primary outlet to the coil section and its
		/// secondary to the bypass. Without one, the coil section receives the whole mixed-air
		/// stream.
		/// </summary>
		private void BuildConversionMixedAirToMixedAirHeatExchangerAndMixedAirBypass(ref ModuleConnection mixedAir, ref ModuleConnection mixedAirHeatExchanger, ref ModuleConnection mixedAirBypass)
		{
			if (Fs1.UnitOptions.Has_MABypass)
			{
				var mixedAirBypassDiverter = ModuleSvc.CreateMixedAirBypassDivertingModule(mixedAir, ModuleID.MixedAirBypassDiverting);
				mixedAirHeatExchanger = new ModuleConnection(mixedAirBypassDiverter.LeavingPrimary);
				mixedAirBypass = new ModuleConnection(mixedAirBypassDiverter.LeavingSecondary);
			}
			else
			{
				mixedAirHeatExchanger = new ModuleConnection(mixedAir);
				// Left null. The merge step reads this value only when the mixed-air bypass option
				// is set.
				mixedAirBypass = null;
			}
		}

		/// <summary>
		/// Order: attenuator (blow-thru units only), air mixer, blow-thru fan filters, direct-fire
		/// preheat, blow-thru fan with optional after-fan attenuator, then coil filters. Coil
		/// filters are skipped when blow-thru fan filters were already added.
		/// </summary>
		private void BuildFromMixedAirStartToMixedAirEnd(ref ModuleConnection mixedAir)
		{
			// Sound Attenuator mixedAirSoundAttenuatorAfterOutsideAir
			if (Fs1.UnitOptions.Has_BlowThruSupplyFan && Fs1.UnitOptions.Has_SoundAttenuatorAfterOutsideAir)
			{
				var mixedAirSoundAttenuator = ModuleSvc.CreateSoundAttenuatorModule(mixedAir, ModuleID.MixedAirSoundAttenuatorAfterOutsideAir);
				mixedAir = new ModuleConnection(mixedAirSoundAttenuator.Leaving);
			}
			// Air Mixer
			if (Fs1.UnitOptions.Has_AirMixer)
			{
				var mixedAirMixer = ModuleSvc.CreateAirMixerModule(mixedAir, ModuleID.AirMixer);
				mixedAir = new ModuleConnection(mixedAirMixer.Leaving);
			}
			// Blow-thru Fan Prefilters
			if (Fs1.UnitOptions.Has_BlowThruSupplyFanFilters)
			{
				var supplyFanPrefilter = ModuleSvc.CreateBlowThruFanFilterModule(mixedAir, ModuleID.PreFilters);
				mixedAir = new ModuleConnection(supplyFanPrefilter.Leaving);
			}
			// Direct Fire Preheat
			if (Fs1.UnitOptions.Has_DirectFirePreheat)
			{
				// The recirculating option picks a different module ID, and the module is stored
				// as the mode's preheat.
				var mixedAirHeater = ModuleSvc.CreateDirectFirePreheatModule(mixedAir, Fs1.UnitOptions.Has_RecirculatingDirectFirePreheat ? ModuleID.RecirculatingDirectFirePreheat : ModuleID.DirectFirePreheat);
				Mode.ModulePreheat = mixedAirHeater;
				mixedAir = new ModuleConnection(mixedAirHeater.Leaving);
			}
			// Blow-thru Fan
			if (Fs1.UnitOptions.Has_BlowThruSupplyFan)
			{
				var supplyAirFan = ModuleSvc.CreateSupplyAirFanModule(mixedAir, ModuleID.SupplyAirBlowThruFan);
				Mode.SupplyAirFan = supplyAirFan;
				mixedAir = new ModuleConnection(supplyAirFan.Leaving);

				if (Fs1.UnitOptions.Has_SoundAttenuatorAfterFan)
				{
					var supplyAirSoundAttenuator = ModuleSvc.CreateSoundAttenuatorModule(mixedAir, ModuleID.SupplyAirBlowThruSoundAttenuatorAfterFan);
					mixedAir = new ModuleConnection(supplyAirSoundAttenuator.Leaving);
				}
			}
			// Post Fan Filters
			if (Fs1.UnitOptions.Has_CoolingCoilFilters && !Fs1.UnitOptions.Has_BlowThruSupplyFanFilters)
			{
				var mixedAirFilter = ModuleSvc.CreateCoilFilterModule(mixedAir, ModuleID.PostFan_PreHeat_Coil_Filters);
				mixedAir = new ModuleConnection(mixedAirFilter.Leaving);
			}
		}

		/// <summary>
		/// Build passes recirculated air as returnAir and the wrapped mode mixed-air connection as
		/// mixedAirUserDefined. The result replaces the mixed-air stream.
		/// </summary>
		private void BuildConversionRecirculatedAndOutsideAirToMixedAir(ref ModuleConnection outsideAir, ref ModuleConnection returnAir, ref ModuleConnection mixedAirUserDefined, ref ModuleConnection mixedAir)
		{
			// Create Economizer Module
			if (Fs1.UnitOptions.Has_Economizer)
			{
				var mixingAirModule = ModuleSvc.CreateEconomizerModule(outsideAir, returnAir, mixedAirUserDefined, ModuleID.Economizer);
				// The economizer's output is read from LeavingMixedAir; the plain mixing module
				// uses Leaving.
				mixedAir = new ModuleConnection(mixingAirModule.LeavingMixedAir);
			}
			// Create Mixing Air Module
			else
			{
				var mixingAirModule = ModuleSvc.CreateMixingAirModule(outsideAir, returnAir, mixedAirUserDefined, ModuleID.MixedAir);
				mixedAir = new ModuleConnection(mixingAirModule.Leaving);
			}
		}

		/// <summary>
		/// The return-air bypass is checked first. When its option is set, that bypass is mixed
		/// back with the coil-section air; otherwise the mixed-air bypass is. With neither option
		/// set, supply air is a copy of the coil-section output.
		/// </summary>
		private void BuildConversionReturnAirBypassAndMixedAirBypassAndMixedAirHeatExchangerToSupplyAir(ref ModuleConnection returnAirBypass, ref ModuleConnection mixedAirBypass, ref ModuleConnection mixedAirHeatExchanger, ref ModuleConnection supplyAir)
		{
			// Bypass mixing
			if (Fs1.UnitOptions.Has_RABypass)
			{
				var bypassMixingModule = ModuleSvc.CreateBypassMixingModule(returnAirBypass, mixedAirHeatExchanger, ModuleID.ReturnAirBypassMixing);
				supplyAir = new ModuleConnection(bypassMixingModule.Leaving);
			}
			else if (Fs1.UnitOptions.Has_MABypass)
			{
				var bypassMixingModule = ModuleSvc.CreateBypassMixingModule(mixedAirBypass, mixedAirHeatExchanger, ModuleID.MixedAirBypassMixing);
				supplyAir = new ModuleConnection(bypassMixingModule.Leaving);
			}
			else supplyAir = new ModuleConnection(mixedAirHeatExchanger);
		}
	}
}
