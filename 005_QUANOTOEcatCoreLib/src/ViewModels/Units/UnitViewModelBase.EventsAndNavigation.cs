/*
 * Handles a unit editor's tagging, warranty pricing, staging serialization, messenger
 * subscriptions and navigation hooks. Tags are numbered from the existing order details of the job
 * scenario, and warranty prices multiply a repository markup by an order price. Heat and preheat
 * staging are read from components in ComponentList and serialized to JSON. OnActivated routes
 * four messenger messages to the validation, dialog, temperature and airflow handlers. A feature
 * option change may restore defaults, show or clear spas, rerun performance and queue component
 * refreshes on the dispatcher, while the navigation hooks toggle the navigator and menu and lazily
 * fill the category selection.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.FeatureStrings;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Newtonsoft.Json;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Data;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

using UIWindow = System.Windows.Window;
using UnitOption = QUANOTO.FeatureStrings.UnitOption;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Units;

public abstract partial class UnitViewModelBase : PerformanceViewModelBase, INavigableViewModel, IDataErrorInfo
{
	/// <summary>
	/// Builds the next free tag for the unit by counting the scenario's order-detail tags that
	/// share the chosen prefix and adding one; for example, an air handler in a scenario holding
	/// "AHU #1" and "AHU #2" gets "AHU #3". Nothing changes when FeatureString or the scenario is
	/// null.
	/// </summary>
	public void GetUnitTag(JobScenario scenario, bool isSplit = false)
	{
		// The "Split " prefix means split tags never start with the plain prefix, so they are left
		// out of the plain counts below.
		string tag = isSplit ? "Split " : "";

		if (FeatureString != null && scenario != null)
		{
			switch (FeatureString.FsType)
			{
				case FeatureStringType.AirHandler:
				case FeatureStringType.DOAS:
				case FeatureStringType.SplitSystem:
					{
						tag += $"AHU #{scenario.OrderDetails.Where(w => w.Tag != null && w.Tag.StartsWith("AHU")).Count() + 1}";
						break;
					}
				case FeatureStringType.RH:
				case FeatureStringType.ACCA3:
					{
						tag += $"CU #{scenario.OrderDetails.Where(w => w.Tag != null && w.Tag.StartsWith("CU")).Count() + 1}";
						break;
					}
				case FeatureStringType.RP:
					{
						tag += $"WSHP #{scenario.OrderDetails.Where(w => w.Tag != null && w.Tag.StartsWith("WSHP")).Count() + 1}";
						break;
					}
				case FeatureStringType.Rooftop:
					{
						string firstChar = "";
						// Contains tests for a substring of the semicolon list, so "RQ" matches
						// and the prefix becomes "RTU".
						if ("RN;RQ;RZ;RL;RM".Contains(FeatureString.Gen))
						{
							firstChar = "RTU";
						}
						else if (FeatureString.Gen == "BL")
						{
							firstChar = "BL";
						}
						else if (FeatureString.Gen == "CL")
						{
							firstChar = "CU";
						}

						else if ("H3;V3".Contains(FeatureString.Gen))
						{
							firstChar = "AHU";
						}
						else if ("SA;SB".Contains(FeatureString.Gen))
						{
							firstChar = "SCU";
						}

						tag += $"{firstChar} #{scenario.OrderDetails.Where(w => w.Tag != null && w.Tag.StartsWith(firstChar)).Count() + 1}";
						break;
					}
				case FeatureStringType.HoriztonalAirHandler:
				case FeatureStringType.RTUM:
					{
						tag += $"RTU #{scenario.OrderDetails.Where(w => w.Tag != null && w.Tag.StartsWith("RTU")).Count() + 1}";
						break;
					}
				case FeatureStringType.McQuayChiller:
					{
						tag += $"CH #{scenario.OrderDetails.Where(w => w.Tag != null && w.Tag.StartsWith("CH")).Count() + 1}";
						break;
					}
				case FeatureStringType.OutDoorCoil:
					{
						tag += $"Coil #{scenario.OrderDetails.Where(w => w.Tag != null && w.Tag.StartsWith("Coil")).Count() + 1}";
						break;
					}

				default:
					{
						break;
					}
			}

			// A new split unit is renumbered by pairs: each split seems to add two "Split" tags,
			// so four existing ones give 4 / 2 + 1 = 3 and the tag becomes "Split AHU #3".
			if (isSplit && string.IsNullOrEmpty(Unit.Tag))
			{
				var tags = tag.Split('#');

				var newtag = scenario.OrderDetails.Where(w => w.Tag != null && w.Tag.StartsWith("Split")).Count() / 2 + 1;

				tags[1] = newtag.ToString() ?? "";

				tag = tags[0] + "#" + tags[1];
			}
			else if (isSplit && !string.IsNullOrEmpty(Unit.Tag))
			{
				// A split unit that already has a tag keeps it rather than taking a new number.
				tag = Unit.Tag;
			}

			Tag = tag;
		}
	}
	/// <summary>
	/// Returns null unless a derived unit overrides it.
	/// </summary>
	public virtual Result GetPerformanceSummary()
	{
		return null;
	}
	/// <summary>
	/// Takes the repository's next priority index but raises it to the order-detail count plus one
	/// when it lags; for example, a repository value of 3 with 5 details gives 6, while 5 with 5
	/// details stays 5.
	/// </summary>
	internal int GetPriorityIndex()
	{
		var maxIndex = OrderRepo.GetNextPriorityIndex(_jobScenario.Id);
		if (maxIndex < _jobScenario.OrderDetails.Count)
		{
			maxIndex = _jobScenario.OrderDetails.Count + 1;
		}
		return maxIndex;
	}
	protected virtual string GetUnitPerformanceHeatStaging()
	{
		// Gas heat is checked before electric heat. The staging option of the matching component
		// is serialized as indented JSON, and null is returned when the unit has neither kind of
		// heat.
		var config = Unit.HasGasHeat
				? JsonConvert.SerializeObject(((GasHeatModel)ComponentList.FirstOrDefault(c => c.Id == 9)).Data.HeatingStagingOption, Formatting.Indented)
				: Unit.HasElectricHeat
					? JsonConvert.SerializeObject(((ElectricHeatModel)ComponentList.FirstOrDefault(c => c.Id == 6)).Data.HeatingStagingOption, Formatting.Indented)
					: null;

		return config;
	}
	protected virtual string GetUnitPerformancePreheatStaging()
	{
		// Mirrors the heat staging lookup for preheat, with direct-fired preheat taking precedence
		// over electric preheat.
		var config = Unit.FeatureString.UnitOptions.Has_DirectFirePreheat
				? JsonConvert.SerializeObject(((DirectFiredPreheatModel)ComponentList.FirstOrDefault(c => c.Id == 4)).Data.HeatingStagingOption, Formatting.Indented)
				: Unit.HasElectricPreheat
					? JsonConvert.SerializeObject(((ElectricPreheatModel)ComponentList.FirstOrDefault(c => c.Id == 7)).Data.HeatingStagingOption, Formatting.Indented)
					: null;

		return config;
	}
	/// <summary>
	/// Returns an empty string unless a derived unit supplies performance values.
	/// </summary>
	protected virtual string GetUnitPerformanceValues()
	{
		return "";
	}
	public virtual object GetViewState()
	{
		return _viewState;
	}
	/// <summary>
	/// Asks the repository which category drives the warranty for this feature-string type and
	/// generation. It reads that feature's current value and multiplies the returned markup by the
	/// order price. A category code of "0" or empty leaves the markup at 0, so the price is 0.
	/// </summary>
	public virtual decimal GetWarrantyPrice(QUANOTO.FeatureStrings.FeatureString fs, decimal orderPrice)
	{
		var input = EcatRepo.GetWarrantyFsOptionInput(fs.FsType.ToString(), fs.Gen);
		decimal markupPrice = 0;
		if (input.CategoryCode != "0" && !string.IsNullOrEmpty(input.CategoryCode))
		{
			input.OptionValue = fs.FeatureByName(input.CategoryCode);
			// For example, a markup of 0.1 with an order price of 1000 gives a warranty price of
			// 100.
			markupPrice = (decimal)EcatRepo.GetWarrantyMarkupPercent(input);
		}
		return markupPrice * orderPrice;
	}
	/// <summary>
	/// Skips the category lookup and uses a caller-built input directly.
	/// </summary>
	public virtual decimal GetWarrantyPrice(FsCatOptInput input, decimal orderPrice)
	{
		return (decimal)EcatRepo.GetWarrantyMarkupPercent(input) * orderPrice;
	}
	public bool IsWarrantyOption(QUANOTO.FeatureStrings.FeatureOption option)
	{
		// The cheap category comparison comes first, and the repository is queried only for
		// options in the warranty category.
		var result = _warrantyCode == option.Category;
		if (result)
		{
			var input = new FsCatOptInput
			{
				FsType = Unit.FsType.ToString(),
				Gen = option.Gen,
				CategoryCode = _warrantyCode,
				OptionValue = option.Option
			};
			result = EcatRepo.IsWarrantyOption(input);
		}
		return result;
	}
	/// <summary>
	/// True when any one of the four heat or preheat options is present.
	/// </summary>
	public bool HasHeatStaging()
	{
		return Unit.FeatureString.UnitOptions.Has_ElectricHeat ||
			   Unit.FeatureString.UnitOptions.Has_GasHeat ||
			   Unit.FeatureString.UnitOptions.Has_ElectricPreheat ||
			   Unit.FeatureString.UnitOptions.Has_NaturalGasDirectFirePreheat;
	}
	protected override void Init()
	{
		base.Init();

		// Runs after base.Init so that a quantity of 1 is the value left in place.
		Qty = 1;
	}
	protected override void OnActivated()
	{
		// Each handler receives the recipient as r, so the lambdas do not capture this;
		// registration is keyed on this instance.
		Messenger.Register<UnitViewModelBase, OCValidationMessage>(
			this, (r, m) => r.ComponentOCValidation(m));

		Messenger.Register<UnitViewModelBase, DialogCloseMessage>(
			this, (r, m) => r.OnDialogClosed(m));

		Messenger.Register<UnitViewModelBase, CombinedTempModelChangeMessage>(
			this, (r, m) => r.OnTemperatureModelChange(m.Value));

		Messenger.Register<UnitViewModelBase, AirflowChangeMessage>(
			this, (r, m) => r.OnAirflowChanged());
	}
	protected virtual void OnDialogClosed(DialogCloseMessage msg)
	{
		// Clearing CurrentDialog is all the base class does when a dialog closes.
		CurrentDialog = null;
	}
	/// <summary>
	/// Reacts to one feature option choice: size changes come first, then either the spa dialog or
	/// the category's side effects. A null option does nothing, not even resetting
	/// IgnoreNextReguest.
	/// </summary>
	protected virtual void OnFeatureOptionChange(QUANOTO.FeatureStrings.FeatureOption option, FeatureStringCategory cat)
	{
		if (option != null)
		{
			if (option.Category == "SIZE")
			{
				// Defaults are restored only for units not yet saved, before the compressor
				// staging is rebuilt for the new size.
				if (IsNewUnit)
				{
					RestoreDefaults();
				}

				// does this unit have a variable capacity compressor?
				if (Unit.HasVariableCapacityCompressor)
				{
					InitializeUnitManager();
					// The compressor view model is found by display type and then fetched from
					// _compDict by that component's Id.
					var vcc = _componentList.FirstOrDefault(c => c.DisplayType == typeof(Components.VariableCapacityCompressorViewModel));
					if (vcc is not null)
					{
						((Components.VariableCapacityCompressorViewModel)_compDict[vcc.Id]).SetCompressorValues(UnitManager.GetUnitStagingOptions());
					}
				}
			}

			// A spa option opens the dialog unless the previous step asked to ignore this request;
			// in that case existing spas are checked instead.
			if (GetIsSpaOption(option) && !IgnoreNextReguest)
			{
				ShowSpaDialog();
			}
			else
			{
				CheckAndRemoveSpas(option);

				// Category effects apply only when the category belongs to the same generation as
				// the option.
				if (cat != null && cat.Gen.Equals(option.Gen))
				{
					if (cat.ChangesRequireFanSelection || cat.ChangesRequirePerformanceCalculation)
					{
						// A fan-selection or performance change triggers one performance run.
						CheckRunPerf(null, true);
					}

					if (cat.AffectedUnitOptions.Any(c => c == UnitOption.K_FactorBleedAirRegulators))
					{
						// Unlike the component refreshes below, the static pressure update runs at
						// once rather than being queued.
						UpdateStaticPressureComponentsForUnit();
					}

					if (cat.AffectedUnitOptions.Any(c => c == UnitOption.StainlessSteelCasing ||
														 c == UnitOption.Ultra_QuietConstructionCasingPackage ||
														 c == UnitOption.DoubleWallConstruction))
					{
						// we need to reset the modulating reheat
						Application.Current.Dispatcher.BeginInvoke(() => UpdateModulatingReheatComponentsForUnit());
					}

					if (cat.AffectedUnitOptions.Any(c => c == UnitOption._508EnergyEfficiencyMode ||
														 c == UnitOption.BackwardCurvedFan_ElectronicGenecOrEcobreeze ||
														 c == UnitOption.CGM4080_3ModulatingStepsReheat_2AantiCycleTimers ||
														 c == UnitOption.CGM4080_3ModulatingStepsReheat_2AantiCycleTimersWithDisconnect))
					{
						Application.Current.Dispatcher.BeginInvoke(() => UpdateHeatComponentsForUnit());
					}

					if (cat.AffectedUnitOptions.Any(c => c == UnitOption.LowNOx_NaturalGasHeat ||
														 c == UnitOption.E100_14_9kW ||
														 c == UnitOption.LowExhaustStaticPressureClimateilConnection ||
														 c == UnitOption.MultiSpeedDriveHeat ||
														 c == UnitOption.PoweredExhaust))
					{
						// we need to reset the exhaust
						Application.Current.Dispatcher.BeginInvoke(() => UpdateExhaustComponentsForUnit());
					}

					if (cat.AffectedUnitOptions.Any(c => c == UnitOption.CGM4080_1ModulatingHeatPerSourceIffCooling ||
														 c == UnitOption.CGM4080_1ModulatingHeatPerSourceIffCoolingWithDisconnect ||
														 c == UnitOption.HotGasModulatingReheatMHGR ||
														 c == UnitOption.NordyneE2XProtectorTouchScreenHMI ||
														 c == UnitOption.ElectricPreheat))
					{
						// we need to reset the preheat
						Application.Current.Dispatcher.BeginInvoke(() => UpdatePreheatComponentsForUnit());
					}

					if (cat.AffectedUnitOptions.Any(c => c == UnitOption.CMH_RefrigerantCircuit_CCN_3SystemOutput_200ReservedForFutureUse ||
														 c == UnitOption.CMH_RefrigerantCircuit_RapidRestart ||
														 c == UnitOption.CMH_RefrigerantCircuit_CCN_2SystemOutput ||
														 c == UnitOption.VariableCapacityScrollCompressor ||
														 c == UnitOption.TandemCompressors))
					{
						// we need to reset the compressors
						Application.Current.Dispatcher.BeginInvoke(() => UpdateCompressorComponentsForUnit());
					}

					if (cat.AffectedUnitOptions.Any(c => c == UnitOption.V_IFan_AC_0to10VDCSpeedInputSignal ||
														 c == UnitOption.V_IFanMotor_MidGradeStainlessSteelLinerStandardDutyLifeCycle ||
														 c == UnitOption.V_IQuietFan_MidGradeStainlessSteelLinerUltraQuietConstruction ||
														 c == UnitOption.V_ICondenserFanMotor_1420rpm_controlledtoAbsoluteminimumBleed ||
														 c == UnitOption.LowAmbientCondenserFanControl))
					{
						// we need to reset the condensor
						Application.Current.Dispatcher.BeginInvoke(() => UpdateCondenserComponentsForUnit());
					}

					if (cat.AffectedUnitOptions.Any(c => c == UnitOption.AirCooled_Condensor_Unit ||
														 c == UnitOption.HF_CoolingCircuit_KeepsBottomOfSplitCoilDry ||
														 c == UnitOption.PipedHotWater_StandardReheatCoil ||
														 c == UnitOption.PipedHotWater_StainlessSteelReheatCoil ||
														 c == UnitOption.ChilledWaterCoil))
					{

						// we need to reset the cooling
						Application.Current.Dispatcher.BeginInvoke(() => UpdateCoolingComponentsForUnit());
					}

					if (cat.AffectedUnitOptions.Any(c => c == UnitOption.CI54_FanPowerTransducer_1_5inchWc))
					{
						// we need to reset the heat wheel
						Application.Current.Dispatcher.BeginInvoke(() => UpdateHeatWheelComponentsForUnit());
					}

					if (cat.AffectedUnitOptions.Any(c => c == UnitOption.NottoExceed6foot0inch))
					{
						// we need to reset the ma bypass
						Application.Current.Dispatcher.BeginInvoke(() => UpdateMABypassComponentsForUnit());
					}

					if (cat.AffectedUnitOptions.Any(c => c == UnitOption._508Panel_654))
					{
						// we need to reset the ra bypass
						Application.Current.Dispatcher.BeginInvoke(() => UpdateRABypassComponentsForUnit());
					}
				}
			}
			// The ignore flag covers only a single request and is cleared after every non-null
			// option.
			IgnoreNextReguest = false;
		}
	}
	/// <summary>
	/// Raises change notifications for 32 properties, eight for each of the mixed, return, outside
	/// and design air groups, so bindings reread them. It then recomputes the SCFM and ACFM values.
	/// </summary>
	public void OnAirflowChanged()
	{
		OnPropertyChanged("MixedAirCoolingDryBulb");
		OnPropertyChanged("MixedAirCoolingWetBulb");
		OnPropertyChanged("MixedAirHeatingDryBulb");
		OnPropertyChanged("MixedAirHeatingWetBulb");
		OnPropertyChanged("MixedAirCoolingSCFM");
		OnPropertyChanged("MixedAirCoolingACFM");
		OnPropertyChanged("MixedAirHeatingSCFM");
		OnPropertyChanged("MixedAirHeatingACFM");

		OnPropertyChanged("ReturnAirCoolingDryBulb");
		OnPropertyChanged("ReturnAirCoolingWetBulb");
		OnPropertyChanged("ReturnAirHeatingDryBulb");
		OnPropertyChanged("ReturnAirHeatingWetBulb");
		OnPropertyChanged("ReturnAirCoolingSCFM");
		OnPropertyChanged("ReturnAirCoolingACFM");
		OnPropertyChanged("ReturnAirHeatingSCFM");
		OnPropertyChanged("ReturnAirHeatingACFM");

		OnPropertyChanged("OutsideAirCoolingDryBulb");
		OnPropertyChanged("OutsideAirCoolingWetBulb");
		OnPropertyChanged("OutsideAirHeatingDryBulb");
		OnPropertyChanged("OutsideAirHeatingWetBulb");
		OnPropertyChanged("OutsideAirCoolingSCFM");
		OnPropertyChanged("OutsideAirCoolingACFM");
		OnPropertyChanged("OutsideAirHeatingSCFM");
		OnPropertyChanged("OutsideAirHeatingACFM");

		OnPropertyChanged("DesignAirCoolingDryBulb");
		OnPropertyChanged("DesignAirCoolingWetBulb");
		OnPropertyChanged("DesignAirHeatingDryBulb");
		OnPropertyChanged("DesignAirHeatingWetBulb");
		OnPropertyChanged("DesignAirCoolingSCFM");
		OnPropertyChanged("DesignAirCoolingACFM");
		OnPropertyChanged("DesignAirHeatingSCFM");
		OnPropertyChanged("DesignAirHeatingACFM");

		CalculateSCFMACFM();
	}
	/// <summary>
	/// Copies only the four mixed-air temperatures from the combined model; other values in the
	/// model are ignored here.
	/// </summary>
	private void OnTemperatureModelChange(Domain.Objects.CombinedTemperatureModel model)
	{
		MixedAirCoolingDryBulb = model.MixedAirDryBulbCooling;
		MixedAirCoolingWetBulb = model.MixedAirWetBulbCooling;
		MixedAirHeatingDryBulb = model.MixedAirDryBulbHeating;
		MixedAirHeatingWetBulb = model.MixedAirWetBulbHeating;
	}
	/// <summary>
	/// Does nothing by default; derived units may override it.
	/// </summary>
	public virtual void OnNavigatedBack(object parameter = null) { }
	/// <summary>
	/// Sends one message each for the navigator and the menu with Visible listed before Collapsed;
	/// OnNavigatingFrom sends the mirror pair.
	/// </summary>
	public virtual void OnNavigatedTo(object parameter = null)
	{
		// Show the Navigator and Menu
		Messenger.Send(new VisiblilityPropertyChangedMessage(this, nameof(MainViewModel.LeftNavVisibility), Visibility.Visible, Visibility.Collapsed));
		Messenger.Send(new VisiblilityPropertyChangedMessage(this, nameof(MainViewModel.MenuBarVisibility), Visibility.Visible, Visibility.Collapsed));
	}
	public virtual void OnNavigatingFrom(object parameter = null)
	{
		// Hide the Navigator and Menu
		Messenger.Send(new VisiblilityPropertyChangedMessage(this, nameof(MainViewModel.LeftNavVisibility), Visibility.Collapsed, Visibility.Visible));
		Messenger.Send(new VisiblilityPropertyChangedMessage(this, nameof(MainViewModel.MenuBarVisibility), Visibility.Collapsed, Visibility.Visible));
	}
	/// <summary>
	/// Fills the selection lazily: categories first, then the first category, then its option from
	/// FsValues. This order matters because each step depends on the one before. First throws when
	/// no category value matches the selected code.
	/// </summary>
	public virtual void OnNavigatingTo(object parameter = null)
	{
		if (FSCategories == null)
		{
			FSCategories = GetModelCategories();
		}
		if (FSCategory == null)
		{
			FSCategory = FSCategories.ElementAt(0);
		}
		if (FsOption == null)
		{
			FsOption = FsValues.CategoryValues.First(key => key.Key == FSCategory.Code).Value;
		}
		// Airflow values are recomputed on every arrival, even when the selection was already set.
		CalculateSCFMACFM();
	}
}
