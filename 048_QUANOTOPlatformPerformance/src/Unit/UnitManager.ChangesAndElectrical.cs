/*
 * Prepares a unit for a performance run, decides whether a feature string or operating condition
 * edit needs a new run, and fills shipping split and nameplate data on the output.
 * UpdateFsAndOcPrebuild edits the shared Oc list and Fs1 in place: it adds cloned condition modes
 * and swaps heater altitude feature values. ResetExistingModules then reads Oc to configure
 * modules in Modes, so it depends on Oc already holding each mode it looks up with Single.
 * DidFsChangeAndAffectPerformance compares strings after MaskNonPerformanceFeatures blanks the
 * non-performance codes. SetElectricalInformation builds nameplates for Fs1 and, for split units,
 * Fs2.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Drawing;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Extension;
using QUANOTO.Platform.Services;
using Serilog;
using static QUANOTO.FeatureStrings.FeatureString;

namespace QUANOTO.Platform.Performance.Unit;

public sealed partial class UnitManager
{
	/// <summary>
	/// Edits Oc and Fs1 in place. Each mode it adds is removed first, so repeated calls keep one
	/// entry per mode. Oc.First(c =&gt; c.IsHeating) and Oc.First(c =&gt; c.IsCooling) throw if no
	/// such condition exists. The Auxiliary Heat entry goes to the front of the list; the other
	/// modes are appended.
	/// </summary>
	private void UpdateFsAndOcPrebuild()
	{
		// Walks backwards so that RemoveAt does not shift entries not yet visited. It removes
		// every match, duplicates included.
		void RemoveMode(List<OperatingCondition> conditions, UnitOperationMode mode)
		{
			for (int i = conditions.Count - 1; i >= 0; i--)
			{
				if (conditions[i].OperatingMode == mode)
				{
					conditions.RemoveAt(i);
				}
			}
		}

		// Condensing-unit-only strings leave both Oc and the heater altitude feature untouched.
		if (Fs1.UnitOptions.Has_CondensingUnitOnly)
		{
			return;
		}

		if (Fs1.UnitOptions.Has_HeatPump)
		{
			if (Fs1.UnitOptions.Has_ElectricHeat || Fs1.UnitOptions.Has_GasHeat)
			{
				const string auxiliaryHeatGens = "RN;RQ;SB;H3;V3";
				// This is a substring test against the semicolon-separated list, so a two-letter
				// Gen such as RQ matches.
				if (auxiliaryHeatGens.Contains(Fs1.Gen))
				{
					// The OC file will likely already include Auxiliary Heat mode. Remove any existing entry.
					RemoveMode(Oc, UnitOperationMode.AuxiliaryHeat);
					// Add an Auxiliary Heat entry based on the heating conditions.
					OperatingCondition oc = Oc.First(c => c.IsHeating).Clone();
					oc.OperatingMode = UnitOperationMode.AuxiliaryHeat;
					oc.HeatSizing = HeatSizingMode.Cooling;
					Oc.Insert(0, oc);
				}
			}
		}

		if (IsAshp)
		{
			RemoveMode(Oc, UnitOperationMode.HeatPumpTable);
			// The heat pump table condition is cloned from the heating conditions, replacing any
			// entry that came from the file.
			OperatingCondition oc = Oc.First(c => c.IsHeating).Clone();
			oc.OperatingMode = UnitOperationMode.HeatPumpTable;
			Oc.Add(oc);
		}

		if(Fs1.UnitOptions.Has_WatersideEconomizer)
		{
			// The economizer entry is cloned from the cooling condition.
			OperatingCondition cooling = Oc.First(c => c.IsCooling);
			// An Economizer entry is rebuilt only for FullEconomizer. In any other mode, an
			// Economizer entry read from the file stays as it was.
			if (cooling.WatersideEconomizerOperatingMode == WatersideEconomizerOperationMode.FullEconomizer)
			{
				RemoveMode(Oc, UnitOperationMode.Economizer);
				OperatingCondition oc = cooling.Clone();
				oc.OperatingMode = UnitOperationMode.Economizer;
				Oc.Add(oc);
			}
		}

		if (Fs1.UnitOptions.Has_MAPreHeat)
		{
			if (Fs1.UnitOptions.Has_SteamPreheat || Fs1.UnitOptions.Has_HotWaterPreheat)
			{
				OperatingCondition heating = Oc.First(c => c.IsHeating);
				// When preheat also sizes the main heat, no separate Preheat mode is added.
				// ResetExistingModules then runs the coil in Heating instead.
				if(!heating.UsePreheatForMainHeatSizing)
				{
					RemoveMode(Oc, UnitOperationMode.Preheat);
					OperatingCondition oc = heating.Clone();
					oc.OperatingMode = UnitOperationMode.Preheat;
					Oc.Add(oc);
				}
			}
		}

		// Toggles the heater feature between its sea-level and altitude values. If any condition
		// is at altitude 2000 or higher, it moves to the altitude value; otherwise it moves back.
		// Example: an option with sea level A and altitude B, and condition altitudes 500 and
		// 2500, gives Max 2500, so A becomes B; once all are below 2000, B returns to A. Only the
		// first option's FeatureCode is used. SingleOrDefault throws if two options share the
		// current value.
		List<HeaterAltitudeOptions> options = Dao.GetHeaterAltitudeOptions(Fs1);
		if (options.Count > 0)
		{
			string code = options.First().FeatureCode;

			if (Oc.Max(c => c.Altitude) >= 2000)
			{
				HeaterAltitudeOptions option = options.SingleOrDefault(o => o.FeatureValueAtSeaLevel == Fs1.FeatureByName(code, false));
				if (option != null)
				{
					Fs1.SetFeatureByName(code, option.FeatureValueAtAltitude);
				}
			}
			else
			{
				HeaterAltitudeOptions option = options.SingleOrDefault(o => o.FeatureValueAtAltitude == Fs1.FeatureByName(code, false));
				if (option != null)
				{
					Fs1.SetFeatureByName(code, option.FeatureValueAtSeaLevel);
				}
			}
		}
	}

	/// <summary>
	/// Clears heater selections and copies per-mode flags from Oc onto modules. It must run after
	/// Oc holds a condition for each mode, because the Single lookups throw when a mode has none or
	/// more than one.
	/// </summary>
	private void ResetExistingModules()
	{
		// Remove heater metadata, module will regenerate it.
		foreach (UnitPerformanceMode mode in Modes)
		{
			foreach (Module item in mode.Modules)
			{
				if (item is ModuleHeater h)
				{
					h.RemoveSelectedHeaters();
					// Cleared whenever any heater module is found, so the staging availability is
					// rebuilt from the regenerated heaters.
					AllHeatStagingAvailability = null;
				}
			}
		}

		if (Fs1.UnitOptions.Has_HGReheat && Fs1.UnitOptions.Has_MainHeatAsReheat)
		{
			foreach (UnitPerformanceMode mode in Modes)
			{
				// Every mode needs exactly one matching condition and exactly one DxPackage
				// module. Any DxPackage class other than the Ac and Wc variants throws.
				bool sizeAux = Oc.Single(c => c.OperatingMode == mode.OperatingMode).SizeAuxiliaryHeatUsingReheat;
				Module m = mode.Modules.Single(m => m.Type == ModuleTypeEnum.DxPackage);
				switch(m)
				{
					case ModuleDxPackageAc package1:
						package1.Package.SizeAuxHeatUsingReheat = sizeAux;
						// Inside the switch, continue moves on to the next mode of the foreach.
						continue;
					case ModuleDxPackageWc package2:
						package2.Package.SizeAuxHeatUsingReheat = sizeAux;
						continue;
					default:
						throw new PlatformException(Fs1, Fs2, "Unexpected module type for SizeAuxHeatUsingReheat check: " + m.GetType().Name);
				}
			}
		}

		if (Fs1.UnitOptions.Has_WatersideEconomizer)
		{
			UnitPerformanceMode mode = ModeCooling;
			if (mode != null)
			{
				// Single throws if the cooling mode has no waterside economizer coil or has more
				// than one.
				ModuleWatersideEconomizerCoil econ = mode.Modules.Single(m => m is ModuleWatersideEconomizerCoil) as ModuleWatersideEconomizerCoil;
				if (Oc.Single(c => c.IsCooling).WatersideEconomizerOperatingMode == WatersideEconomizerOperationMode.DebugMode)
				{
					// If we're running in debug, ActiveModesOfOperation needs to be explicitly updated so that coil will run the algorithm at full capacity
					econ.Coil.ActiveModesOfOperation = UnitOperationMode.CondenserCoolingCapacity;
				}
			}
		}

		if (Fs1.UnitOptions.Has_MAPreHeat)
		{
			if (Fs1.UnitOptions.Has_SteamPreheat || Fs1.UnitOptions.Has_HotWaterPreheat)
			{
				UnitPerformanceMode mode = ModeHeating;
				if (mode != null)
				{
					Module module = mode.Modules.Single(x => x.Type == ModuleTypeEnum.PreheatCoil);
					// Matches UpdateFsAndOcPrebuild: when preheat sizes the main heat, no Preheat
					// condition was added, so the coil runs in Heating.
					UnitOperationMode preHeatMode = Oc.Single(c => c.IsHeating).UsePreheatForMainHeatSizing
						? UnitOperationMode.Heating
						: UnitOperationMode.Preheat;
					switch (module)
					{
						case ModuleWaterCoil water:
							water.Coil.ActiveModesOfOperation = preHeatMode;
							break;
						case ModuleSteamCoil steam:
							steam.Coil.ActiveModesOfOperation = preHeatMode;
							break;
						default:
							throw new PlatformException(Fs1, Fs2, $"Unhandled preheat module: {module.Id}");
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns the module for the last chapter step, in step order, whose type appears in the list.
	/// Example: steps Fan, Coil, Heater with modules Fan and Heater give Heater. If no step
	/// matches, type stays Unknown and First throws unless a module has that type. With duplicates,
	/// the first module of that type is returned.
	/// </summary>
	private static Module FindLastModule(List<Module> modules, OperationChapter chapter)
	{
		ModuleTypeEnum type = ModuleTypeEnum.Unknown;
		foreach (OperationStep item in chapter.Steps)
		{
			if (modules.Any(m => m.Type == item.ModuleType))
			{
				type = item.ModuleType;
			}
		}
		return modules.First(m => m.Type == type);
	}

	/// <summary>
	/// Returns true when either side is null and false when the bare strings are equal. Otherwise
	/// it compares the masked full strings, with extra A4/A1 handling for RN and RQ heat pumps. The
	/// three backdraft damper options are compared directly, so a difference there counts even when
	/// the masked strings match.
	/// </summary>
	internal bool DidFsChangeAndAffectPerformance(FeatureString fsOriginal, FeatureString fsNew)
	{
		bool HasHeatPumpAuxiliaryHeatStagingChangedRNFS45(FeatureString45 FS45Original, FeatureString45 FS45New)
		{
			// Only moving A4 between groups counts as a change. Example: 1 to B stays inside 1BPU,
			// every test matches, and the result is false. 1 to 2 fails the first test, and the
			// result is true.
			if ("1BPU".Contains(FS45Original.A4) != "1BPU".Contains(FS45New.A4))
			{
				return true;
			}
			if ("2CQV".Contains(FS45Original.A4) != "2CQV".Contains(FS45New.A4))
			{
				return true;
			}
			if ("4DRW".Contains(FS45Original.A4) != "4DRW".Contains(FS45New.A4))
			{
				return true;
			}
			if ("9ESY".Contains(FS45Original.A4) != "9ESY".Contains(FS45New.A4))
			{
				return true;
			}
			if ("AFTZ".Contains(FS45Original.A4) != "AFTZ".Contains(FS45New.A4))
			{
				return true;
			}
			return false;
		}

		// RQ checks three groups. Example: 4 to D belongs to none of them, so the result is false;
		// 4 to 1 enters 1BPU, so the result is true.
		bool HasHeatPumpAuxiliaryHeatStagingChangedRQFS45(FeatureString45 FS45Original, FeatureString45 FS45New)
		{
			if ("1BPU".Contains(FS45Original.A4) != "1BPU".Contains(FS45New.A4))
			{
				return true;
			}
			if ("2CQV".Contains(FS45Original.A4) != "2CQV".Contains(FS45New.A4))
			{
				return true;
			}
			if ("9ESY".Contains(FS45Original.A4) != "9ESY".Contains(FS45New.A4))
			{
				return true;
			}
			return false;
		}

		bool hadChanges = false;

		// If left or right side is null, consider the difference significant.
		if (fsOriginal == null)
		{
			// this condition probably isn't possible
			hadChanges = true;

			LoggingHelper.LogDebug(Configuration.Logger, "Original FS: null");
			Static.Logger?.Debug("Original FS: null");
		}
		else if (fsNew == null)
		{
			// this condition probably isn't possible
			hadChanges = true;

			LoggingHelper.LogDebug(Configuration.Logger, "New FS: null");
			Static.Logger?.Debug("New FS: null");
		}
		else if (fsOriginal.BareFeatureString == fsNew.BareFeatureString)
		{
			// the following condition should short-circuit a great deal of other logic...
			hadChanges = false;
		}
		else
		{
			// Mask fields that don't affect performance.
			FeatureString left = MaskNonPerformanceFeatures(fsOriginal);
			FeatureString right = MaskNonPerformanceFeatures(fsNew);

			// A4 is set to X on both masked copies, so the string compare ignores it and the group
			// test decides instead. A different A1 alone counts as a change. The casts throw if
			// either string is not a FeatureString45.
			if (fsOriginal.FsType == FeatureStringType.UnitMain && fsOriginal.UnitOptions.Has_HeatPump)
			{
				// evaluate the important details of A4 code that can change for RN now that A1 code is no longer in its feature string
				if ((fsOriginal.Gen == "RN" && fsNew.Gen == "RN") || (fsOriginal.Gen == "RQ" && fsNew.Gen == "RQ"))
				{
					left.SetFeatureByName("A4", "X");
					right.SetFeatureByName("A4", "X");

					if (fsOriginal.FeatureByName("A1", false) != fsNew.FeatureByName("A1", false))
					{
						hadChanges = true;
					}
					else if (fsOriginal.Gen == "RN")
					{
						hadChanges = HasHeatPumpAuxiliaryHeatStagingChangedRNFS45((FeatureString45)fsOriginal, (FeatureString45)fsNew);
					}
					else // fsOriginal.Gen == "RQ"
					{
						hadChanges = HasHeatPumpAuxiliaryHeatStagingChangedRQFS45((FeatureString45)fsOriginal, (FeatureString45)fsNew);
					}
				}
			}

			string originalFs = left.FullFeatureString;
			string newFs = right.FullFeatureString;

			// The result of the A4/A1 step is OR'ed in, so a true from it cannot be cleared here.
			hadChanges = hadChanges
				|| originalFs != newFs
				|| fsOriginal.UnitOptions.Has_SupplyFanBackDraftDampers != fsNew.UnitOptions.Has_SupplyFanBackDraftDampers
				|| fsOriginal.UnitOptions.Has_ReturnFanBackDraftDampers != fsNew.UnitOptions.Has_ReturnFanBackDraftDampers
				|| fsOriginal.UnitOptions.Has_ExhaustFanBackDraftDampers != fsNew.UnitOptions.Has_ExhaustFanBackDraftDampers
			;

			LoggingHelper.LogDebug(Configuration.Logger, $"FS had changes: {hadChanges}");
			LoggingHelper.LogDebug(Configuration.Logger, "Previous FS: " + originalFs);
			LoggingHelper.LogDebug(Configuration.Logger, "New FS     : " + newFs);
			LoggingHelper.LogDebug(Configuration.Logger, $"Previous SA/RA/EA Backdraft dampers: {fsOriginal.UnitOptions.Has_SupplyFanBackDraftDampers}/{fsOriginal.UnitOptions.Has_ReturnFanBackDraftDampers}/{fsOriginal.UnitOptions.Has_ExhaustFanBackDraftDampers}");
			LoggingHelper.LogDebug(Configuration.Logger, $"New SA/RA/EA Backdraft dampers: {fsNew.UnitOptions.Has_SupplyFanBackDraftDampers}/{fsNew.UnitOptions.Has_ReturnFanBackDraftDampers}/{fsNew.UnitOptions.Has_ExhaustFanBackDraftDampers}");

			Static.Logger?.Debug("FS had changes: {HadChanges}", hadChanges);
			Static.Logger?.Debug("Previous FS: {OriginalFs}", originalFs);
			Static.Logger?.Debug("New FS     : {NewFs}", newFs);
			Static.Logger?.Debug("Previous SA/RA/EA Backdraft dampers: {OriginalSupplyFanBackDraftDampers}/{OriginalReturnFanBackDraftDampers}/{OriginalExhaustFanBackDraftDampers}", fsOriginal.UnitOptions.Has_SupplyFanBackDraftDampers, fsOriginal.UnitOptions.Has_ReturnFanBackDraftDampers, fsOriginal.UnitOptions.Has_ExhaustFanBackDraftDampers);
			Static.Logger?.Debug("New SA/RA/EA Backdraft dampers: {NewSupplyFanBackDraftDampers}/{NewReturnFanBackDraftDampers}/{NewExhaustFanBackDraftDampers}", fsNew.UnitOptions.Has_SupplyFanBackDraftDampers, fsNew.UnitOptions.Has_ReturnFanBackDraftDampers, fsNew.UnitOptions.Has_ExhaustFanBackDraftDampers);
		}

		return hadChanges;
	}

	internal FeatureString MaskNonPerformanceFeatures(FeatureString fs)
	{
		// Works on an instance created from the full string, so setting X does not touch fs
		// itself.
		FeatureString output = FeatureString.CreateInstance(fs.FullFeatureString);

		// Get the feature codes affected by this FS and list of none affecting values.
		List<PerformanceFeature> features = Dao.GetPerformanceFeatures(fs);

		// Set these fields to X.
		features.Where(f => !string.IsNullOrEmpty(f.SkipPerformanceFeature))
				.ForEach(f => output.SetFeatureByName(f.SkipPerformanceFeature, "X"));
		// Each listed SkipPerformanceFeature code becomes X, so both sides of a comparison match
		// on those codes whatever their real values.
		return output;
	}

	/// <summary>
	/// Returns true when either list is null or empty. Each current condition is compared with the
	/// first previous condition of the same OperatingMode; First throws if the previous list lacks
	/// that mode. Modes present only in the previous list are never checked. Example: previous
	/// Cooling and Heating, current Cooling with equal values, gives false.
	/// </summary>
	private bool DidOperatingConditionsChange(List<OperatingCondition> ocPrevious, List<OperatingCondition> ocCurrent)
	{
		if (ocCurrent == null || ocCurrent.Count == 0
			|| ocPrevious == null || ocPrevious.Count == 0)
		{
			return true;
		}

		bool hadChanges =
			ocCurrent.SelectMany(c => c.GetDifferencesInValues(ocPrevious.First(y => c.OperatingMode == y.OperatingMode)))
				.Any();

		// The differences are computed a second time only when debug logging is on, so the extra
		// work happens only then.
		if (LoggingHelper.IsDebugEnabled(Configuration.Logger))
		{
			// don't log at all if debug is not enabled
			IEnumerable<string> differences = ocCurrent.SelectMany(c => c.GetDifferencesInValues(ocPrevious.First(y => c.OperatingMode == y.OperatingMode)));
			LoggingHelper.LogDebug(Configuration.Logger, $"Operating conditions had changes: {hadChanges}");
			LoggingHelper.LogDebug(Configuration.Logger, "Differences in: " + string.Join(", ", differences));

			Static.Logger?.Debug("Operating conditions had changes: {HadChanges}",hadChanges);
			Static.Logger?.Debug("Differences in: {Differences}", string.Join(", ", differences));
		}

		return hadChanges;
	}

	/// <summary>
	/// Only RZ units are handled. F24 becomes A when the unit is over the length or weight limit.
	/// It becomes D when the blocks of the first split are also longer than the split length.
	/// Example: with limits of 400 in and 10000 lb, a split length of 300, and a 450 in unit whose
	/// first split blocks are 200 and 150, the result is 350 over 300, so D. A unit under both
	/// limits goes from D back to A; any other F24 value is left alone.
	/// </summary>
	private void UpdateShippingSplitFeature(FeatureString fs, UnitOutput output)
	{
		if (fs.Gen != "RZ")
		{
			// Currently, no point in splitting other units, no packaging for them.
			// Additional handling may be required if there's ever a fs that splits, changes to unit split feature values may re-run this logic.
			return;
		}

		double lengthMax = Dao.GetConstant(ConstantName.ShippingSplitMaxLengthIn);
		double lengthSplit = Dao.GetConstant(ConstantName.ShippingSplitSplitLengthIn);
		double weightMax = Dao.GetConstant(ConstantName.ShippingSplitMaxWeightLb);

		if (output.UnitLength_in > lengthMax || output.WeightShipping > weightMax)
		{
			fs.SetFeatureByName("F24", "A");

			if (UnitBlocksService.GetUnitDrawingBlocks(fs, Dao).GetUnitSplits().First().Sum(b => b.Length_in) > lengthSplit)
			{
				fs.SetFeatureByName("F24", "D");
			}
		}
		else if (fs.FeatureByName("F24", false) == "D")
		{
			// Unit does not meet the threshold for F24 = "D", return it to "A".
			fs.SetFeatureByName("F24", "A");
		}
	}

	private void SetElectricalInformation(UnitOutput uo)
	{
		// Cleared first so that points from an earlier run do not remain when no nameplates come
		// back.
		uo.NameplatePrimaryPoint1 = null;
		uo.NameplatePrimaryPoint2 = null;
		uo.NameplateSecondaryPoint1 = null;
		uo.NameplateSecondaryPoint2 = null;

		{
			FeatureString fs = Fs1;
			string tag = uo.UnitTag;
			NameplateUnitInformationInput info = NameplateHelper.GetUnitInformation(fs, Oc, tag);
			List<Nameplate> plates = [.. NameplateService.GetNameplates(fs, info, Dao).Select(c => c.Nameplate)];
			if (plates.Count > 0)
			{
				// Get min/max sections
				Nameplate mcp1;
				Nameplate mcp2;
				// The first two plates become points 1 and 2. Plates beyond the second are still
				// added to the output but are not passed to SetFsForElectricalDisconnect. A lone
				// plate gets the flags true, false instead.
				if (plates.Count > 1)
				{
					mcp1 = plates[0];
					mcp2 = plates[1];
					SetFsForElectricalDisconnect(fs, mcp1, false, false);
					SetFsForElectricalDisconnect(fs, mcp2, false, true);
				}
				else
				{
					mcp1 = plates[0];
					mcp2 = null;
					SetFsForElectricalDisconnect(fs, mcp1, true, false);
				}

				// Add output
				uo.Nameplates.AddRange(plates);
				uo.NameplatePrimaryPoint1 = mcp1;
				uo.NameplatePrimaryPoint2 = mcp2;
			}
		}

		// Split units repeat the same steps for Fs2, using the condensing unit tag and the
		// secondary points.
		if (IsSplit)
		{
			FeatureString fs = Fs2;
			string tag = uo.UnitTagCondensingUnit;
			NameplateUnitInformationInput info = NameplateHelper.GetUnitInformation(fs, Oc, tag);
			List<Nameplate> plates = [.. NameplateService.GetNameplates(fs, info, Dao).Select(c => c.Nameplate)];
			if (plates.Count > 0)
			{
				// Get min/max sections
				Nameplate mcp1;
				Nameplate mcp2;
				if (plates.Count > 1)
				{
					mcp1 = plates[0];
					mcp2 = plates[1];
					SetFsForElectricalDisconnect(fs, mcp1, false, false);
					SetFsForElectricalDisconnect(fs, mcp2, false, true);
				}
				else
				{
					mcp1 = plates[0];
					mcp2 = null;
					SetFsForElectricalDisconnect(fs, mcp1, true, false);
				}

				// Add output
				uo.NameplatesCondensingUnit.AddRange(plates);
				uo.NameplateSecondaryPoint1 = mcp1;
				uo.NameplateSecondaryPoint2 = mcp2;
			}

			// The listing models are crossed: main unit plates get ListingModel2 and condensing
			// unit plates get ListingModel. This touches every plate in both lists, including any
			// that were there before this call, and happens only for split units.
			ListingData listing = Dao.GetListingData(Fs1, Fs2);
			foreach (Nameplate item in uo.Nameplates)
			{
				item.ListingModel = listing.ListingModel2;
			}
			foreach (Nameplate item in uo.NameplatesCondensingUnit)
			{
				item.ListingModel = listing.ListingModel;
			}
		}
	}
}
