/*
 * Holds the state a unit performance manager keeps between calls and turns it into results. The
 * feature strings, operating modes, fan assembly lists and configuration live in properties. The
 * public methods apply a chosen heater or preheater to every built mode and assemble a UnitOutput
 * from those modes. Create ties a new manager to the caller's feature strings through change
 * events. RunWithValidations drives the whole sequence: update inputs, validate, run performance,
 * choose piping and fans, run performance again, then read the summary output. ResetUnits clears
 * the built state, so performance must be run again after a change that triggers it.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Events;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.Domain.Method;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Extension;
using QUANOTO.Platform.Fluid;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using QUANOTO.Platform.Psychrometric;
using QUANOTO.Platform.Services;

namespace QUANOTO.Platform.Performance.Unit;

public sealed partial class UnitManager
{
	/// <summary>
	/// Gets or sets the <see cref="P:QUANOTO.Platform.Performance.Unit.UnitManager.Dao" />.
	/// </summary>
	internal PerformanceDAO Dao { get; private set; }

	/// <summary>
	/// Gets or sets the <see cref="P:QUANOTO.Platform.Performance.Unit.UnitManager.BuilderData" />.
	/// </summary>
	internal UnitBuilderData BuilderData { get; private set; }

	/// <summary>
	/// Gets or sets the <see cref="P:QUANOTO.Platform.Performance.Unit.UnitManager.Modes" />.
	/// </summary>
	internal List<UnitPerformanceMode> Modes { get; private set; }

	/// <summary>
	/// Gets or sets the <see cref="P:QUANOTO.Platform.Performance.Unit.UnitManager.ModeCooling" />.
	/// </summary>
	internal UnitPerformanceMode ModeCooling { get; private set; }

	/// <summary>
	/// Gets or sets the <see cref="P:QUANOTO.Platform.Performance.Unit.UnitManager.ModeHeating" />.
	/// </summary>
	internal UnitPerformanceMode ModeHeating { get; private set; }

	/// <summary>
	/// Gets or sets the <see cref="P:QUANOTO.Platform.Performance.Unit.UnitManager.ModeEmergencyHeat" />.
	/// </summary>
	internal UnitPerformanceMode ModeEmergencyHeat { get; private set; }

	/// <summary>
	/// Gets or sets the <see cref="P:QUANOTO.Platform.Performance.Unit.UnitManager.ModeHeatPumpTable" />.
	/// </summary>
	internal UnitPerformanceMode ModeHeatPumpTable { get; private set; }

	/// <summary>
	/// Gets the <see cref="P:QUANOTO.Platform.Performance.Unit.UnitManager.Fs1" /> property.
	/// </summary>
	internal FeatureString Fs1 { get; private set; }

	/// <summary>
	/// Gets the <see cref="P:QUANOTO.Platform.Performance.Unit.UnitManager.Fs2" /> property.
	/// </summary>
	internal FeatureString Fs2 { get; private set; }

	/// <summary>
	/// Gets the <see
	///  cref="P:QUANOTO.Platform.Performance.Unit.UnitManager.Configuration" /> property.
	/// </summary>
	internal PerformanceConfiguration Configuration { get; private set; }

	// Backing fields of the supply, return and exhaust fan assembly lists and of UseMassFlowSystemBalance.
	private List<FanAssemblyForSelection> supplyFanAssemblies, returnFanAssemblies, exhaustFanAssemblies;
	private bool useMassFlowSystemBalance;

	/// <summary>
	/// Gets the <see cref="P:QUANOTO.Platform.Performance.Unit.UnitManager.SupplyFanAssemblies" /> property.
	/// </summary>
	internal List<FanAssemblyForSelection> SupplyFanAssemblies
	{
		get
		{
			return supplyFanAssemblies;
		}
		private set
		{
			supplyFanAssemblies = value;
			// Each assignment also rebuilds the interface-typed selection list with ToList. That
			// list is a new list, so items added to the original list later do not appear in it,
			// and a null value gives a null selection list.
			SupplyFanAssembliesForSelection = value?.ToList<IFanAssemblyForSelection>();
		}
	}

	/// <summary>
	/// Gets the <see cref="P:QUANOTO.Platform.Performance.Unit.UnitManager.ReturnFanAssemblies" /> property.
	/// </summary>
	internal List<FanAssemblyForSelection> ReturnFanAssemblies
	{
		get
		{
			return returnFanAssemblies;
		}
		private set
		{
			returnFanAssemblies = value;
			// Keeps the interface-typed return selection list in step with the assigned list, or
			// null when the value is null.
			ReturnFanAssembliesForSelection = value?.ToList<IFanAssemblyForSelection>();
		}
	}

	/// <summary>
	/// Gets the <see cref="P:QUANOTO.Platform.Performance.Unit.UnitManager.ExhaustFanAssemblies" /> property.
	/// </summary>
	internal List<FanAssemblyForSelection> ExhaustFanAssemblies
	{
		get
		{
			return exhaustFanAssemblies;
		}
		private set
		{
			exhaustFanAssemblies = value;
			// Keeps the interface-typed exhaust selection list in step with the assigned list, or
			// null when the value is null.
			ExhaustFanAssembliesForSelection = value?.ToList<IFanAssemblyForSelection>();
		}
	}

	/// <summary>
	/// Gets or sets the <see cref="P:QUANOTO.Platform.Performance.Unit.UnitManager.UseMassFlowSystemBalance" /> property.
	/// </summary>
	internal bool UseMassFlowSystemBalance
	{
		get
		{
			return useMassFlowSystemBalance;
		}
		set
		{
			// Built state is cleared only when the value actually changes and modes already exist.
			// Setting the same value, or setting any value before the first build, leaves modes,
			// fans, the operation manual and piping intact.
			if (useMassFlowSystemBalance != value && Modes != null && Modes.Count > 0)
			{
				ResetUnits();
			}
			useMassFlowSystemBalance = value;
		}
	}

	/// <summary>
	/// Check if FS1 has changed after the initial performance calculation.
	/// </summary>
	internal bool HasFs1Changed => Fs1 != null && Fs1.FullFeatureString != Fs1Original.FullFeatureString;

	/// <summary>
	/// Check if FS2 has changed after the initial performance calculation.
	/// </summary>
	internal bool HasFs2Changed => Fs2 != null && Fs2.FullFeatureString != Fs2Original.FullFeatureString;

	/// <summary>
	/// Determines if the UnitManager is for a split system performance.
	/// </summary>
	public bool IsSplit => Fs1 != null && Fs2 != null;

	/// <summary>
	/// In a split system the heat pump flag comes from Fs2, the condensing unit string that Create
	/// wires to fsCU. Otherwise it comes from Fs1, so Fs1 must be set when the unit is not split.
	/// </summary>
	internal bool IsAshp
	{
		get
		{
			if (!IsSplit)
			{
				return Fs1.UnitOptions.Has_AirSourceHeatPump;
			}
			return Fs2.UnitOptions.Has_AirSourceHeatPump;
		}
	}

	internal bool IsWshp
	{
		get
		{
			if (!IsSplit)
			{
				return Fs1.UnitOptions.Has_WaterSourceHeatPump;
			}
			return Fs2.UnitOptions.Has_WaterSourceHeatPump;
		}
	}

	/// <summary>
	/// Read from Fs1 whether or not the system is split.
	/// </summary>
	internal bool HasEnergyRecovery => Fs1.UnitOptions.Has_EnergyRecovery;

	/// <summary>
	/// Throws when the staging availability, the option or its heater model is null, in that order.
	/// If the cooling mode has no heat module, the method only traces the cause and returns,
	/// leaving every mode unchanged.
	/// </summary>
	public void SetSelectedHeatOption(HeatingStagingOption selectedOption)
	{
		if (AllHeatStagingAvailability == null)
		{
			throw new PlatformException(Fs1, Fs2, "AllHeatStagingAvailability is null, cannot set selected heater.");
		}
		if (selectedOption == null)
		{
			throw new PlatformException(Fs1, Fs2, "No selected option set.");
		}
		if (selectedOption.HeaterModel == null)
		{
			throw new PlatformException(Fs1, Fs2, "No main heater model selected");
		}
		// The cooling mode is the probe for whether a heater was built. Missing modes and a build
		// without a heater give different trace messages, and each message names the next call to
		// make.
		if (ModeCooling?.ModuleHeat == null)
		{
			Trace.TraceError("UnitManager.SetSelectedHeatOption():");
			if (Modes.Count > 0)
			{
				Trace.TraceError($"{"   "}Attempted setting heater option ({selectedOption}) with no main heater module.");
			}
			else
			{
				Trace.TraceError($"{"   "}Attempted setting heater option ({selectedOption}) on a unit which hasn't been built.");
			}
			if (Fs1.UnitOptions.Has_GasHeat || Fs1.UnitOptions.Has_ElectricHeat)
			{
				Trace.TraceError("   The current FS (" + Fs1.FullFeatureString + ") indicates the unit has electric/gas heat.");
				Trace.TraceError("   Call UnitManager.RunPerformance() to re-build the unit.");
			}
			else
			{
				Trace.TraceError("   The current FS (" + Fs1.FullFeatureString + ") indicates the unit does not have electric/gas heat.");
				Trace.TraceError("   Call UnitManager.UpdateInputs() with the B1 heating feature then UnitManager.RunPerformance() to re-build the unit.");
			}
			return;
		}
		// The selection is recorded on the manager's shared availability object before any mode is
		// changed.
		AllHeatStagingAvailability.SelectedHeater = selectedOption;
		string heaterModel = selectedOption.HeaterModel;
		string auxHeaterModel = null;
		if (selectedOption.AuxiliaryHeaters != null && selectedOption.AuxiliaryHeaters.Count > 0)
		{
			// Only the first auxiliary heater's capacity is checked. Two auxiliaries with a first
			// capacity of 12.0 throw, while two with a first capacity of 0.0 pass, and the first
			// one's model is then used.
			if (selectedOption.AuxiliaryHeaters.Count > 1 && selectedOption.AuxiliaryHeaters.First().NominalInputCapacity > 0.0)
			{
				throw new PlatformException(Fs1, Fs2, "More than one auxiliary heater selected.");
			}
			auxHeaterModel = selectedOption.AuxiliaryHeaters.First().HeaterModel;
		}
		// Every mode gets the manager's availability object, has its previous selection removed,
		// and receives the main and optional auxiliary models through Fs1. The operation manual is
		// reset once per mode.
		foreach (UnitPerformanceMode mode in Modes)
		{
			ModuleHeater moduleHeat = mode.ModuleHeat;
			moduleHeat.AllHeatStagingAvailability = AllHeatStagingAvailability;
			moduleHeat.AllHeatStagingAvailability.SelectedHeater = selectedOption;
			moduleHeat.RemoveSelectedHeaters();
			moduleHeat.AllHeatStagingAvailability = AllHeatStagingAvailability;
			moduleHeat.SetSelectedHeater(Fs1, heaterModel, auxHeaterModel);
			ResetOperationManual();
		}
	}

	/// <summary>
	/// Checks inputs in the same order as SetSelectedHeatOption. When the cooling mode has no
	/// preheat module, the method traces and changes nothing, because all the work is in the else
	/// branch. No auxiliary model is passed for preheat.
	/// </summary>
	public void SetSelectedPreHeatOption(HeatingStagingOption selectedOption)
	{
		if (AllHeatStagingAvailability == null)
		{
			throw new PlatformException(Fs1, Fs2, "AllHeatStagingAvailability is null, cannot set selected heater.");
		}
		if (selectedOption == null)
		{
			throw new PlatformException(Fs1, Fs2, "No selected option set.");
		}
		if (selectedOption.HeaterModel == null)
		{
			throw new PlatformException(Fs1, Fs2, "No main heater model selected");
		}
		if (ModeCooling?.ModulePreheat == null)
		{
			Trace.TraceError("UnitManager.SetSelectedPreHeatOption():");
			if (Modes.Count > 0)
			{
				Trace.TraceError($"{"   "}Attempted setting preheater option ({selectedOption}) with no preheater module.");
			}
			else
			{
				Trace.TraceError($"{"   "}Attempted setting preheater option ({selectedOption}) on a unit which hasn't been built.");
			}
			if (Fs1.UnitOptions.Has_ElectricPreheat || Fs1.UnitOptions.Has_DirectFirePreheat)
			{
				Trace.TraceError("   The current FS (" + Fs1.FullFeatureString + ") indicates the unit has electric/gas preheat.");
				Trace.TraceError("   Call UnitManager.RunPerformance() to re-build the unit.");
			}
			else
			{
				Trace.TraceError("   The current FS (" + Fs1.FullFeatureString + ") indicates the unit does not have electric/gas preheat.");
				Trace.TraceError("   Call UnitManager.UpdateInputs() with a FeatureString with electric/gas preheat then UnitManager.RunPerformance() to re-build the unit.");
			}
		}
		else
		{
			AllHeatStagingAvailability.SelectedPreHeater = selectedOption;
			string heaterModel = selectedOption.HeaterModel;
			foreach (UnitPerformanceMode mode in Modes)
			{
				ModuleHeater modulePreheat = mode.ModulePreheat;
				// Defrost and suction hot gas reheat modules get a new availability object built
				// from the preheater lists. It keeps the module's existing by-size lookup, or an
				// empty dictionary when there was none. Other modules keep their availability and
				// only receive the model.
				if (modulePreheat.OperatingMode == UnitOperationMode.Defrost || modulePreheat.OperatingMode == UnitOperationMode.SuctionHotGasReheat)
				{
					Dictionary<string, List<HeatingStagingOption>> mainHeaterBySizeLookUpDictionary = new Dictionary<string, List<HeatingStagingOption>>();
					if (modulePreheat.AllHeatStagingAvailability.MainHeatersBySize != null)
					{
						mainHeaterBySizeLookUpDictionary = modulePreheat.AllHeatStagingAvailability.MainHeatersBySize;
					}
					// The old selection is removed while the module still holds its previous
					// availability object, before that object is replaced.
					modulePreheat.RemoveSelectedHeaters();
					modulePreheat.AllHeatStagingAvailability = new HeatStagingAvailability
					{
						DefaultHeater = AllHeatStagingAvailability.DefaultPreHeater,
						SelectedHeater = selectedOption,
						MainHeaters = AllHeatStagingAvailability.PreHeaters,
						MainHeatersBySize = mainHeaterBySizeLookUpDictionary
					};
				}
				modulePreheat.SetSelectedHeater(Fs1, heaterModel);
			}
		}
	}

	/// <summary>
	/// Returns null if performance failed. Tags that are null or only whitespace become null. The
	/// condensing unit tag is kept only when Fs2 exists, so on a packaged unit it is always null.
	/// </summary>
	public UnitOutput GetUnitOutputWithSummaryValues(string unitTag = null, string unitTagCu = null)
	{
		if (HasPerformanceFailed)
		{
			return null;
		}
		UnitOutput unitOutput = new UnitOutput
		{
			UnitTag = ((!string.IsNullOrWhiteSpace(unitTag)) ? unitTag : null),
			UnitTagCondensingUnit = ((!string.IsNullOrWhiteSpace(unitTagCu) && Fs2 != null) ? unitTagCu : null)
		};
		SetElectricalInformation(unitOutput);
		SetUnitDimensionsAndWeights(unitOutput);
		// Split systems get no sound output, report the piping already selected, and may have
		// their tonnage feature in Fs1 rewritten before the feature strings are copied below.
		if (IsSplit)
		{
			unitOutput.SoundOutput = null;
			unitOutput.RefrigerationPipingSizes = SelectedRefrigerationPiping;
			UpdateFsForSplitPairing();
		}
		else
		{
			SetSoundInformation(unitOutput, Configuration);
		}
		// This filter value is passed unchanged to SetOperatingModeOutputs and differs from the
		// one GetUnitOutput uses.
		UnitOperationMode operatingModeFilter = (UnitOperationMode)252;
		SetOperatingModeOutputs(unitOutput, operatingModeFilter);
		SetRatingInformation(unitOutput);
		SetPipingConnections(unitOutput);
		SetA2LRequirements(unitOutput);
		SetCondensateDrainInformation(unitOutput);
		ValidateMaximumPerCircuitRefrigerantCharge(unitOutput);
		StorePconfig(unitOutput, Configuration);
		unitOutput.Reports = GetDebugReports(unitOutput);
		// The feature strings are copied and the change signals raised last, after
		// UpdateFsForSplitPairing may have changed Fs1.
		SetFeatureStrings(unitOutput);
		SignalUpdatedFs1();
		SignalUpdatedFs2();
		return unitOutput;
	}

	/// <summary>
	/// Builds a lighter output: operating modes under a different filter, ratings, debug reports
	/// and feature strings only. Electrical, dimension, sound, piping, A2L, drain and charge
	/// sections stay unset. RunWithValidations uses it for intermediate values before piping and
	/// fans are chosen.
	/// </summary>
	public UnitOutput GetUnitOutput()
	{
		if (HasPerformanceFailed)
		{
			return null;
		}
		UnitOutput unitOutput = new UnitOutput();
		UnitOperationMode operatingModeFilter = (UnitOperationMode)220;
		SetOperatingModeOutputs(unitOutput, operatingModeFilter);
		SetRatingInformation(unitOutput);
		unitOutput.Reports = GetDebugReports(unitOutput);
		SetFeatureStrings(unitOutput);
		SignalUpdatedFs1();
		SignalUpdatedFs2();
		return unitOutput;
	}

	/// <summary>
	/// The condensing unit string decides in a split system, and the single string decides
	/// otherwise.
	/// </summary>
	internal bool HasCompressorInjection()
	{
		if (!IsSplit)
		{
			return Fs1.UnitOptions.Has_CompressorInjection;
		}
		return Fs2.UnitOptions.Has_CompressorInjection;
	}

	public bool MustCalculateMixedAir()
	{
		if (!IsSplit)
		{
			return MustCalculateMixedAir(Fs1);
		}
		return MustCalculateMixedAir(Fs1, Fs2);
	}

	/// <summary>
	/// Returns true when the air handler has energy recovery or electric preheat, or the condensing
	/// unit side is a water source heat pump; any one of these is enough.
	/// </summary>
	internal static bool MustCalculateMixedAir(FeatureString fsAH, FeatureString fsCU)
	{
		if (fsAH.UnitOptions.Has_EnergyRecovery)
		{
			return true;
		}
		if (fsCU.UnitOptions.Has_WaterSourceHeatPump)
		{
			return true;
		}
		if (fsAH.UnitOptions.Has_ElectricPreheat)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// A packaged unit passes the same string for both roles, so all three checks read that one
	/// string.
	/// </summary>
	internal static bool MustCalculateMixedAir(FeatureString fs)
	{
		return MustCalculateMixedAir(fs, fs);
	}

	private void UpdateFsForSplitPairing()
	{
		// Looks up a tonnage feature to write into the air handler string for this particular air
		// handler and condensing unit pairing.
		SplitTonnageMapping splitTonnageMapping = PerformanceDAO.GetSplitTonnageMapping(Fs1, Fs2);
		// No mapping for the pair means no tonnage adjustment.
		if (splitTonnageMapping is null) return;
		Fs1.SetFeatureByName(splitTonnageMapping.FeatureCode, splitTonnageMapping.FeatureValue);
	}

	private void SetA2LRequirements(UnitOutput uo)
	{
		// A2L values are computed only for R454B units; otherwise A2LRequirementValues is left
		// untouched.
		if (Fs1.UnitOptions.Has_R454B)
		{
			var a2LRequirementsChartData = new PerformanceDataService(Fs1, Fs2, Dao).GetA2LRequirementsChartData();
			uo.A2LRequirementValues = PerformanceValuesService.GetA2LRequirements(a2LRequirementsChartData);
		}
	}

	/// <summary>
	/// Reads the pressure at the first leaving connection of the condensate drain module in cooling
	/// mode, or of the chilled water coil module when that coil is present. If the point or the DAO
	/// drain record is missing, no drain output is set.
	/// </summary>
	private void SetCondensateDrainInformation(UnitOutput uo)
	{
		ModuleTypeEnum type = ModuleTypeEnum.Condensate_Drain;
		if (Fs1.UnitOptions.Has_ChilledWaterCoil)
		{
			type = ModuleTypeEnum.Cooling_Coil_Chilled_Water;
		}
		AirStreamPoint airStream = ModeCooling.Modules.FirstOrDefault((Module m) => m.Type == type)?.LeavingConnections?.FirstOrDefault()?.AirStreamPoint;
		CondensateDrainConnection condensateDrainConnection = Dao.GetCondensateDrainConnection(Fs1);
		if (airStream != null && condensateDrainConnection != null)
		{
			double staticPressure_inwg = airStream.RelativePressure_inwg;
			double trapHeightMinimum_in;
			double trapHeightMinimum2_in;
			// With a blow-through supply fan, a pressure of 1.2 gives a trap height of 2.2 and a
			// fixed second height of 0.5. Otherwise the dirty filter allowance is added in the
			// pressure's direction and the magnitude is used. For example, -1.2 with an allowance
			// of 0.5 becomes -1.7, giving 2.7 and 1.35. Because Math.Sign(0) is 0, a zero pressure
			// gets no allowance and gives 1.0 and 0.5.
			if (Fs1.UnitOptions.Has_BlowThruSupplyFan)
			{
				trapHeightMinimum_in = staticPressure_inwg + 1.0;
				trapHeightMinimum2_in = 0.5;
			}
			else
			{
				// Only the fan design condition is needed here; the second output is discarded.
				OperatingCondition.GetConditions(Oc, out var fanDesignCondition, out var _);
				staticPressure_inwg += Math.Sign(staticPressure_inwg) * fanDesignCondition.DirtyFilterAllowance;
				trapHeightMinimum_in = Math.Abs(staticPressure_inwg) + 1.0;
				trapHeightMinimum2_in = trapHeightMinimum_in / 2.0;
			}
			uo.CondensateDrainConnection = new CondensateDrainConnectionOutput
			{
				Quantity = condensateDrainConnection.Quantity,
				NominalPipeSize_in = condensateDrainConnection.NominalPipeSize_in,
				StaticPressure_inwg = staticPressure_inwg,
				TrapHeightMinimum_in = trapHeightMinimum_in,
				TrapHeightMinimum2_in = trapHeightMinimum2_in
			};
		}
	}

	/// <summary>
	/// Charges come from the condenser module for condensing-unit-only units, or from the package
	/// module for compressorized cooling. With neither option, null is passed to the validator.
	/// </summary>
	private void ValidateMaximumPerCircuitRefrigerantCharge(UnitOutput uo)
	{
		ComplexRefrigerationChargeCircuits refrigerationCharges = null;
		if (Fs1.UnitOptions.Has_CondensingUnitOnly)
		{
			refrigerationCharges = ModeCooling.ModuleDxCondenser.RefrigerationCharges;
		}
		else if (Fs1.UnitOptions.Has_CompressorizedCooling)
		{
			refrigerationCharges = ModeCooling.ModuleDxPackage.RefrigerationCharges;
		}
		// A failed check sets the flag and copies the per-circuit limit from the DAO; a pass
		// leaves both untouched.
		if (!ValidationService.ValidateMaximumPerCircuitRefrigerantCharge(refrigerationCharges).IsPass)
		{
			uo.HasOverMaximumPerCircuitRefrigerantCharge = true;
			uo.MaximumPerCircuitRefrigerantCharge_oz = Dao.GetConstant(ConstantName.MaxRefrigerationChargePerCircuit);
		}
	}

	/// <summary>
	/// Copies the input mode flags from the configuration so the output records how its inputs were
	/// read.
	/// </summary>
	private static void StorePconfig(UnitOutput uo, PerformanceConfiguration config)
	{
		uo.UseAcfmScfmInputs = config.UseAcfmScfmInputs;
		uo.UseHighDetailedCoilModel = config.UseHighDetailedCoilModel;
		uo.UseScfmInputAtAltitude = config.UseScfmInputAtAltitude;
	}

	/// <summary>
	/// A null config is replaced by the default. The two debug flags and the ACFM/SCFM flag
	/// overwrite whatever a passed config held. Default operating conditions are fetched when oc is
	/// null, and E6 properties are set on each condition unless disabled.
	/// </summary>
	internal static UnitManager Create(FeatureString fsAH, FeatureString fsCU, PerformanceDAO dao, List<OperatingCondition> oc = null, PerformanceConfiguration config = null, bool printPerformanceDebugReport = false, bool printSoundDebugReport = false, bool useAcfmScfmInputs = false, bool setE6Properties = true)
	{
		if (config == null)
		{
			config = PerformanceConfiguration.CreateDefault();
		}
		config.PrintPerformanceDebugReport = printPerformanceDebugReport;
		config.PrintSoundDebugReport = printSoundDebugReport;
		config.UseAcfmScfmInputs = useAcfmScfmInputs;
		if (oc == null)
		{
			oc = GetDefaultOperatingConditions(dao, fsAH, config);
		}
		if (setE6Properties)
		{
			oc.ForEach(delegate(OperatingCondition c)
			{
				c.SetE6Properties();
			});
		}
		UnitManager um = new UnitManager(fsAH, fsCU, oc, config, dao);
		// Every feature change the manager raises is written back into the caller's fsAH, so the
		// caller's object follows changes made inside the manager.
		um.OnFeatureStringChangedEventHandler += delegate(object sender, DictionaryEventArgs args)
		{
			args.DictionaryArg.ForEach(delegate(KeyValuePair<string, string> kv)
			{
				fsAH.SetFeatureByName(kv.Key, kv.Value);
			});
		};
		if (um.IsSplit)
		{
			// The condensing unit write-back is registered only for split managers; a packaged
			// manager never updates fsCU.
			um.OnFeatureStringCondensingUnitChangedEventHandler += delegate(object sender, DictionaryEventArgs args)
			{
				args.DictionaryArg.ForEach(delegate(KeyValuePair<string, string> kv)
				{
					fsCU.SetFeatureByName(kv.Key, kv.Value);
				});
			};
		}
		return um;
	}

	/// <summary>
	/// Same sequence as RunWithValidations, returning only the output and dropping the validations.
	/// </summary>
	internal static UnitOutput Run(FeatureString fsAH, FeatureString fsCU, List<OperatingCondition> oc, UnitManager um, AutoFanMotorSelectionBehavior fanMotorSelectionBehavior = AutoFanMotorSelectionBehavior.DefaultMotorRange, string tagAH = null, string tagCU = null)
	{
		return RunWithValidations(fsAH, fsCU, oc, um, fanMotorSelectionBehavior, tagAH, tagCU).Item1;
	}

	internal static (UnitOutput unitOutput, ValidationGroup validations) RunWithValidations(FeatureString fsAH, FeatureString fsCU, List<OperatingCondition> oc, UnitManager um, AutoFanMotorSelectionBehavior fanMotorSelectionBehavior = AutoFanMotorSelectionBehavior.DefaultMotorRange, string tagAH = null, string tagCU = null)
	{
		// A non-null fsCU selects the split overload; otherwise the packaged overload is used.
		if (fsCU != null)
		{
			um.UpdateInputs(fsAH, fsCU, oc);
		}
		else
		{
			um.UpdateInputs(fsAH, oc);
		}
		ValidationGroup validationGroup = um.RunPreBuildValidation();
		if (validationGroup.HighestValidationResult == ValidationEnum.Error)
		{
			// An error in pre-build validation stops the sequence before any performance run.
			throw new ValidationException(fsAH, fsCU, validationGroup.ValidationMessages);
		}
		validationGroup.AddValidationResults(um.RunPerformance());
		if (validationGroup.HighestValidationResult == ValidationEnum.Error)
		{
			throw new ValidationException(fsAH, fsCU, validationGroup.ValidationMessages);
		}
		// Intermediate performance values are taken from the lighter output, before piping and
		// fans are chosen.
		PerformanceValuesManager.GetPerformanceValues(um.GetUnitOutput(), oc, fsAH, fsCU, tagAH, tagCU);
		if (fsCU != null)
		{
			// The split piping package is sized for fixed line inputs: 30 ft of line, 4 elbows, a
			// 10 ft rise and suction not flowing up. The first suction and liquid pipes must exist
			// because First throws on an empty list. Hot gas bypass and reheat sizes stay null
			// when they have no pipes.
			um.GetRefrigerantPipingPackage(new RefrigerationPipingInput
			{
				LineLength_ft = 30.0,
				LineElbowQty = 4,
				VerticalRise_ft = 10.0,
				IsSuctionFlowUp = false
			});
			RefrigerationPipingPackage refrigerationPipingPackageForSelection = um.RefrigerationPipingPackageForSelection;
			double suctionPipeSize = refrigerationPipingPackageForSelection.SuctionLinePipes.First().PipeOutsideDiameter;
			double liquidPipeSize = refrigerationPipingPackageForSelection.LiquidLinePipes.First().PipeOutsideDiameter;
			double? hgbPipeSize = refrigerationPipingPackageForSelection.HgbLinePipes.FirstOrDefault()?.PipeOutsideDiameter;
			double? reheatPipeSize = refrigerationPipingPackageForSelection.ReheatLinePipes.FirstOrDefault()?.PipeOutsideDiameter;
			um.SavePipingConfiguration(suctionPipeSize, liquidPipeSize, hgbPipeSize, reheatPipeSize);
		}
		// After fans are picked and the feature strings updated, performance runs again so the
		// summary reflects the chosen fans.
		um.AutoPickFansAndSetFs(fanMotorSelectionBehavior);
		validationGroup.AddValidationResults(um.RunPerformance());
		// The summary output is built before the final error check, so an error from the second
		// run throws only after this output has been assembled.
		UnitOutput unitOutput = um.GetUnitOutputWithSummaryValues(tagAH, tagCU);
		if (validationGroup.HighestValidationResult == ValidationEnum.Error)
		{
			throw new ValidationException(fsAH, fsCU, validationGroup.ValidationMessages);
		}
		return (unitOutput, validationGroup);
	}

	/// <summary>
	/// Clears state that depends on the built modes: Modes and FansToSelect are emptied in place,
	/// and the operation manual and both piping results are replaced.
	/// </summary>
	private void ResetUnits()
	{
		Modes.Clear();
		FansToSelect.Clear();
		OperationManual = new OperationManual();
		RefrigerationPipingPackageForSelection = null;
		SelectedRefrigerationPiping = null;
	}
}
