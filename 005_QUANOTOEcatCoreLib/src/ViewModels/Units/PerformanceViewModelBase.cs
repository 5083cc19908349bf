/*
 * Drives a unit's performance calculation through a UnitManager that is built lazily and then
 * reused. InitializeUnitManager builds the manager on first use from the unit's feature string,
 * its operating conditions and the application settings; on later calls it pushes the current
 * inputs into the existing manager. Each calculation method validates before the build, runs
 * performance and turns an error-level validation into an exception. Results collect on the shared
 * EngineResult, whose report dictionary comes from PerformanceValuesManager. The summary methods
 * first save the unit's chosen supply, exhaust and return fans into the manager, matching assembly
 * and motor ids against the manager's candidate lists.
 */
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Ecat.Types;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.Domain.Method;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Performance.Unit;
using QUANOTO.Unit.Services;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CondensingUnit = QUANOTO.Unit.Services.Models.CondensingUnit;
using UnitBase = QUANOTO.Unit.Services.Models.UnitBase;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.Unit.Services.Services;
using CommunityToolkit.Mvvm.Messaging;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Units
{
	/// <summary>
	/// Every calculation method reads Unit, so a derived class must assign it, preferably through
	/// SetUnit, before calling any of them.
	/// </summary>
	public class PerformanceViewModelBase : ViewModelBase
	{
		/// <summary>
		/// The Unit setter only raises change notification and does not build the manager; SetUnit
		/// does both.
		/// </summary>
		protected UnitBase _unit;
		public UnitBase Unit
		{
			get { return _unit; }
			set { SetProperty(ref _unit, value); }
		}
		/// <summary>
		/// Stays null until InitializeUnitManager runs. Setting it back to null, as Dispose does,
		/// makes the next initialization build a fresh manager with the current settings. The
		/// setter raises no notification.
		/// </summary>
		private UnitManager _unitManager;
		public UnitManager UnitManager
		{
			get { return _unitManager; }
			set { _unitManager = value; }
		}

		protected bool _showPerfRating;
		public bool ShowPerfRating
		{
			get { return _showPerfRating; }
			set
			{
				SetProperty(ref _showPerfRating, value);
			}
		}

		/// <summary>
		/// Starts as an empty instance that the calculation methods fill in place. Dispose sets it
		/// to null.
		/// </summary>
		public EngineResult EngineResult { get; set; } = new();

		/// <summary>
		/// The base constructor may already supply User; the service provider is asked only when it
		/// has not.
		/// </summary>
		public PerformanceViewModelBase() : base()
		{
			if (User == null)
			{
				User = (IQuanotoUser)AppService.GetInstance().ServiceProvider.GetService(typeof(IQuanotoUser));
			}
		}

		~PerformanceViewModelBase()
		{

		}

		/// <summary>
		/// UnregisterAll removes every messenger registration held for this instance, so no message
		/// reaches it after disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_unit = null;
				_unitManager = null;
				EngineResult = null;

				Messenger.UnregisterAll(this);
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Runs a full validation and performance pass, then reads the air entering the last
		/// mixed-air cooling coil or DX coil in cooling mode and in heating mode. Errors surface as
		/// plain Exception, not PerformanceValidationException.
		/// </summary>
		protected virtual QUANOTO.Ecat.Domain.Objects.CombinedTemperatureModel CalculateMixedAirCondition(FeatureString fs, 
			List<OperatingCondition> operatingConditions, bool resetMixedAir = false)
		{
			QUANOTO.Ecat.Domain.Objects.CombinedTemperatureModel combinedTempModel = new QUANOTO.Ecat.Domain.Objects.CombinedTemperatureModel();

			// Sets the stored mixed-air dry and wet bulb on each passed condition to NaN before
			// the manager reads those conditions.
			if (resetMixedAir)
			{
				foreach (var oc in operatingConditions)
				{
					oc.MixedAirStreamPoint.DryBulb = double.NaN;
					oc.MixedAirStreamPoint.WetBulb = double.NaN;
				}
			}

			InitializeUnitManager();

			ValidationGroup validationGroup = UnitManager.RunPreBuildValidation();

			// The message is ValidationMessages when it is not blank. Otherwise it has one line
			// per error result; for example, mode Cooling with title Coil gives "Error calculating
			// Cooling Coil".
			if (validationGroup.HighestValidationResult == ValidationEnum.Error)
			{
				StringBuilder strValResults = new StringBuilder();

				if (string.IsNullOrWhiteSpace(validationGroup.ValidationMessages))
				{
					foreach (ValidationResult result in validationGroup.ValidationResults)
					{
						if (result.Status == QUANOTO.Platform.Domain.Enum.ValidationEnum.Error)
						{
							strValResults.AppendLine($"Error calculating {result.OperatingMode} {result.Title}");
						}
					}
				}
				else
				{
					strValResults.Append(validationGroup.ValidationMessages);
				}

				throw new Exception(strValResults.ToString());
			}

			// Performance results are added to the same group, so the highest result covers both
			// the pre-build and the run phase.
			validationGroup.AddValidationResults(UnitManager.RunPerformance());

			UnitOutput unitOutput = UnitManager.GetUnitOutput();

			if (validationGroup.HighestValidationResult == ValidationEnum.Error)
			{
				throw new Exception(validationGroup.ValidationMessages);
			}

			// First throws if there is no Cooling mode output, and Last throws if that mode has no
			// matching coil. When the coil has no entering connection the chain yields null and
			// -999 is stored.
			AirStreamOutput airStreamOutput = unitOutput.UnitPerformanceModeOutputList
				.First(x => x.OperatingMode == UnitOperationMode.Cooling)
				.ModuleOutputList
				.Last(x => x.ModuleTypeIdentifier == ModuleTypeEnum.MixedAirCoolingCoil || x.ModuleTypeIdentifier == ModuleTypeEnum.DxCoil)
				.ModuleConnections
				.FirstOrDefault(x => x.ConnectionCharacteristics == ConnectionCharacteristicEnum.Entering)
				?.AirStreamPoint;

			combinedTempModel.MixedAirDryBulbCooling = airStreamOutput?.DryBulb ?? -999;
			combinedTempModel.MixedAirWetBulbCooling = airStreamOutput?.WetBulb ?? -999;

			// Same lookup as for cooling, and it throws in the same way if the Heating mode or
			// coil is absent.
			airStreamOutput = unitOutput.UnitPerformanceModeOutputList
				.First(x => x.OperatingMode == UnitOperationMode.Heating)
				.ModuleOutputList
				.Last(x => x.ModuleTypeIdentifier == ModuleTypeEnum.MixedAirCoolingCoil || x.ModuleTypeIdentifier == ModuleTypeEnum.DxCoil)
				.ModuleConnections
				.FirstOrDefault(x => x.ConnectionCharacteristics == ConnectionCharacteristicEnum.Entering)
				?.AirStreamPoint;

			combinedTempModel.MixedAirDryBulbHeating = airStreamOutput?.DryBulb ?? -999;
			combinedTempModel.MixedAirWetBulbHeating = airStreamOutput?.WetBulb ?? -999;

			// The entering heating values come from the same connection as the heating mixed-air
			// values, so the two pairs are always equal.
			combinedTempModel.EnteringAirDryBulbHeating = airStreamOutput?.DryBulb ?? -999;
			combinedTempModel.EnteringAirWetBulbHeating = airStreamOutput?.WetBulb ?? -999;

			return combinedTempModel;
		}
		
		/// <summary>
		/// With no typeModel, only the mixed-air temperatures are computed and broadcast, and null
		/// is returned. With a typeModel, performance is run again and the result is mapped by
		/// type. A type outside the listed ones also returns null.
		/// </summary>
		public virtual List<PerformanceData> CalculateConditions(Type typeModel = null)
		{
			List<PerformanceData> oConditions = null;

			// Stored mixed-air values are cleared only on the typeModel-less path; a typed call
			// keeps them.
			bool resetMixedAir = typeModel == null;

			Domain.Objects.CombinedTemperatureModel combinedTempModel = CalculateMixedAirCondition(Unit.FeatureString, Unit.OperatingConditions, resetMixedAir);

			// Sent before either return, so listeners get the new temperatures on both paths.
			Messenger.Send(new CombinedTempModelChangeMessage(combinedTempModel));

			if (typeModel == null)
			{
				return oConditions;
			}

			// Runs the manager's validation and performance a second time, now also filling
			// EngineResult.
			EngineResult = CalculateUnitPerformance();

			if (typeModel == typeof(ChilledWaterCoilTypeModel))
			{
				oConditions = PlatformMapping.ToChilledWaterPerformanceDatas(EngineResult)
					.ToList();
			}
			else if (typeModel == typeof(WatersideEconomizerTypeModel))
			{
				oConditions = PlatformMapping.ToWatersideEconomizerPerformanceData(EngineResult)
					.ToList();
			}
			else if (typeModel == typeof(SteamHeatTypeModel))
			{
				oConditions = PlatformMapping.ToSteamHeatPerformanceData(EngineResult)
					.ToList();
			}
			else if (typeModel == typeof(HotWaterHeatTypeModel))
			{
				oConditions = PlatformMapping.ToHotWaterPerformanceDatas(EngineResult)
					.ToList();
			}
			else if (typeModel == typeof(SteamPreheatTypeModel))
			{
				oConditions = PlatformMapping.ToSteamHeatPreheatPerformanceData(EngineResult)
					.ToList();
			}
			else if (typeModel == typeof(HotWaterPreheatTypeModel))
			{
				oConditions = PlatformMapping.ToHotWaterPreheatPerformanceDatas(EngineResult)
					.ToList();
			}
			else if (typeModel == typeof(HeatWheelTypeModel))
			{
				oConditions = PlatformMapping.ToHeatWheelPerformanceDatas(EngineResult)
					.ToList();
			}


			return oConditions;
		}
		
		/// <summary>
		/// Same two-phase validation as CalculateUnitPerformance, but EngineResult is left as it
		/// was.
		/// </summary>
		public virtual void CalculateUnitPerformanceNoEngRes()
		{
			InitializeUnitManager();

			ValidationGroup valGroup = UnitManager.RunPreBuildValidation();

			if (valGroup.HighestValidationResult == ValidationEnum.Error)
			{
				throw new PerformanceValidationException(valGroup.ValidationMessages);
			}

			valGroup.AddValidationResults(UnitManager.RunPerformance());

			if (valGroup.HighestValidationResult == ValidationEnum.Error)
			{
				throw new PerformanceValidationException(valGroup.ValidationMessages);
			}
		}

		/// <summary>
		/// Fills the shared EngineResult and returns that same instance. A null siblingTag is
		/// passed to the report as an empty string.
		/// </summary>
		public virtual EngineResult CalculateUnitPerformance(string siblingTag = null)
		{
			InitializeUnitManager();

			ValidationGroup valGroup = UnitManager.RunPreBuildValidation();

			if (valGroup.HighestValidationResult == ValidationEnum.Error)
			{
				throw new PerformanceValidationException(valGroup.ValidationMessages);
			}

			valGroup.AddValidationResults(UnitManager.RunPerformance());

			if (valGroup.HighestValidationResult == ValidationEnum.Error)
			{
				throw new PerformanceValidationException(valGroup.ValidationMessages);
			}

			// These are the manager's candidate assembly lists for selection, copied as they
			// stand.
			EngineResult.FansSupplyAir = UnitManager.SupplyFanAssembliesForSelection;
			EngineResult.FansReturnAir = UnitManager.ReturnFanAssembliesForSelection;
			EngineResult.FansExhaustAir = UnitManager.ExhaustFanAssembliesForSelection;
			EngineResult.UnitOutput = UnitManager.GetUnitOutput();

			PerformanceValuesManager performanceValuesManager = new PerformanceValuesManager();
			// The report is built from the output stored just above, so GetUnitOutput must come
			// first.
			EngineResult.ReportDictionary = performanceValuesManager.GetPerformanceValues(EngineResult.UnitOutput, EngineResult.UnitOutput.UnitFeatureString, EngineResult.UnitOutput.UnitFeatureStringCondensingUnit, Unit.OperatingConditions, Unit.Tag, siblingTag??"", "372.1");

			return EngineResult;
		}

		/// <summary>
		/// Runs the summary from a FanValidationResult made earlier, such as by
		/// CheckAllFansSelected. When that result is null or in error, nothing is calculated and
		/// the returned Result still has IsError false. This overload does not call
		/// InitializeUnitManager.
		/// </summary>
		public Result CalculateUnitPerformanceSummary(FanValidationResult fanValResult, string siblingTag = null)
		{
			Result result = new Result { IsError = false };

			if (fanValResult?.IsError == false)
			{
				try
				{
					// The supply fan is saved whenever the check passed. Its motor position is
					// found by matching the unit's selected motor guid in the assembly's motor
					// list.
					IFanAssemblyForSelection assemblySA = (IFanAssemblyForSelection)fanValResult.SupplyFanAssembly;
					int smotorIndex = assemblySA.MotorList.IndexOf(assemblySA.MotorList.FirstOrDefault(x => x.MotorID == Unit.SupplyFan.SelectedMotorGuid));

					UnitManager.SaveFan(Unit.FeatureString, assemblySA, smotorIndex, assemblySA.ModuleID);

					// Exhaust and return fans are saved only when Valid, so Disabled fans are
					// skipped.
					if (fanValResult.ExhaustFanDisposition == FanDisposition.Valid)
					{
						IFanAssemblyForSelection assemblyEA = (IFanAssemblyForSelection)fanValResult.ExhaustFanAssembly;
						int emotorIndex = assemblyEA.MotorList.IndexOf(assemblyEA.MotorList.FirstOrDefault(x => x.MotorID == Unit.ExhaustFan.SelectedMotorGuid));

						UnitManager.SaveFan(Unit.FeatureString, assemblyEA, emotorIndex, assemblyEA.ModuleID);
					}

					if (fanValResult.ReturnFanDisposition == FanDisposition.Valid)
					{
						IFanAssemblyForSelection assemblyRA = (IFanAssemblyForSelection)fanValResult.ReturnFanAssembly;
						int rmotorIndex = assemblyRA.MotorList.IndexOf(assemblyRA.MotorList.FirstOrDefault(x => x.MotorID == Unit.ReturnFan.SelectedMotorGuid));

						UnitManager.SaveFan(Unit.FeatureString, assemblyRA, rmotorIndex, assemblyRA.ModuleID);
					}

					// Still-unselected fans raise MissingFanException, which the catch below turns
					// into an error result.
					if (UnitManager.HasFanToSelect())
					{
						throw new MissingFanException("The performance manager is expecting more fans to be selected before running performance.");
					}

					// Unlike CalculateUnitPerformance, no pre-build validation runs here; only the
					// performance results are checked.
					ValidationGroup validationGroup = new ValidationGroup();
					validationGroup.AddValidationResults(UnitManager.RunPerformance());

					if (validationGroup.HighestValidationResult == ValidationEnum.Error)
					{
						throw new PerformanceValidationException(validationGroup.ValidationMessages);
					}

					EngineResult.UnitOutput = UnitManager.GetUnitOutputWithSummaryValues(Unit.Tag, siblingTag);

					// The manager's own stored validation is checked again after the summary
					// output is produced.
					if (UnitManager.PerformanceValidationResult.HighestValidationResult == ValidationEnum.Error)
					{
						throw new PerformanceValidationException(UnitManager.PerformanceValidationResult.ValidationMessages);
					}

					PerformanceValuesManager performanceValuesManager = new PerformanceValuesManager();
					EngineResult.ReportDictionary = performanceValuesManager.GetPerformanceValues(EngineResult.UnitOutput, EngineResult.UnitOutput.UnitFeatureString, EngineResult.UnitOutput.UnitFeatureStringCondensingUnit, Unit.OperatingConditions, Unit.Tag, siblingTag ?? "", "372.1");
				}
				catch (Exception e)
				{
					// Every exception in the block, including the ones thrown above, ends up in
					// the result instead of reaching the caller.
					result.IsError = true;
					result.Error = e;
					result.Message = e.Message;
				}
			}		

			return result;
		}

		/// <summary>
		/// Initializes the manager and saves the selected fans itself. Supply fan problems throw
		/// ArgumentNullException, while exhaust and return problems are gathered into the result
		/// and stop the calculation without throwing. Each fan type is checked only when the
		/// manager offers candidates for it.
		/// </summary>
		public Result CalculateUnitPerformanceSummary(string siblingTag = null)
		{
			InitializeUnitManager();

			bool calculate = true;
			Result result = new Result { IsError = false };

			if (UnitManager.SupplyFanAssembliesForSelection != null && UnitManager.SupplyFanAssembliesForSelection.Any())
			{
				if (Unit.SupplyFan?.FanAssemblyId != null && Unit.SupplyFan?.SelectedMotorGuid != null)
				{
					IFanAssemblyForSelection fanSA = UnitManager.SupplyFanAssembliesForSelection.FirstOrDefault(x => x.FanAssemblyID == Unit.SupplyFan.FanAssemblyId);

					if (fanSA != null)
					{
						int smotorIndex = fanSA.MotorList.IndexOf(fanSA.MotorList.FirstOrDefault(x => x.MotorID == Unit.SupplyFan.SelectedMotorGuid));

						UnitManager.SaveFan(Unit.FeatureString, fanSA, smotorIndex, fanSA.ModuleID);
					}
					else
					{
						throw new ArgumentNullException(Unit.SupplyFan?.FanAssemblyId == null ? "supplyFanGuid" : "supplyMotorGuid", "Performance SelectedFanAssemblySA is null")
						{
							Data =
							{
								{ "supplyFanGuid", Unit.SupplyFan?.FanAssemblyId },
								{ "supplyMotorGuid", Unit.SupplyFan?.SelectedMotorGuid },
							}
						};
					}					
				}
				else
				{
					// The parameter name is supplyFanGuid when the assembly id is null, otherwise
					// supplyMotorGuid. Data carries both guids either way.
					throw new ArgumentNullException(Unit.SupplyFan?.FanAssemblyId == null ? "supplyFanGuid" : "supplyMotorGuid", "Selected supply fan guids are null")
					{
						Data =
						{
							{ "supplyFanGuid", Unit.SupplyFan?.FanAssemblyId },
							{ "supplyMotorGuid", Unit.SupplyFan?.SelectedMotorGuid },
						}
					};
				}
			}

			if (UnitManager.ExhaustFanAssembliesForSelection != null && UnitManager.ExhaustFanAssembliesForSelection.Any())
			{
				if (Unit.ExhaustFan?.FanAssemblyId != null && Unit.ExhaustFan?.SelectedMotorGuid != null)
				{
					IFanAssemblyForSelection fanEA = UnitManager.ExhaustFanAssembliesForSelection.FirstOrDefault(x => x.FanAssemblyID == Unit.ExhaustFan.FanAssemblyId);

					if (fanEA != null)
					{
						int emotorIndex = fanEA.MotorList.IndexOf(fanEA.MotorList.FirstOrDefault(x => x.MotorID == Unit.ExhaustFan?.SelectedMotorGuid));
						UnitManager.SaveFan(Unit.FeatureString, fanEA, emotorIndex, fanEA.ModuleID);
					}
					else
					{
						// Codes is a dictionary, so Add throws on a key that is already present.
						// The exhaust block runs first and can add "aborted" without checking.
						result.Codes.Add("aborted", 1);
						result.Codes.Add("exhaust", 1);
						result.IsError = true;
						result.Message = "This unit has an invalid exhaust fan; reselect the correct fan.";
						calculate = false;
					}
				}
				else
				{
					result.Codes.Add("aborted", 1);
					result.Codes.Add("exhaust", 1);
					result.IsError = true;
					result.Message = "This unit has been configured with an exhaust fan but none have been selected.";
					calculate = false;
				}
			}

			if (UnitManager.ReturnFanAssembliesForSelection != null && UnitManager.ReturnFanAssembliesForSelection.Any())
			{
				if (Unit.ReturnFan?.FanAssemblyId != null && Unit.ReturnFan?.SelectedMotorGuid != null)
				{
					IFanAssemblyForSelection fanRA = UnitManager.ReturnFanAssembliesForSelection.FirstOrDefault(x => x.FanAssemblyID == Unit.ReturnFan?.FanAssemblyId);

					if (fanRA != null)
					{
						int rmotorIndex = fanRA.MotorList.IndexOf(fanRA.MotorList.FirstOrDefault(x => x.MotorID == Unit.ReturnFan?.SelectedMotorGuid));
						UnitManager.SaveFan(Unit.FeatureString, fanRA, rmotorIndex, fanRA.ModuleID);
					}
					else
					{
						// The exhaust block may already have added "aborted", so it is added only
						// when missing.
						if (!result.Codes.ContainsKey("aborted"))
							result.Codes.Add("aborted", 1);

						result.Codes.Add("return", 1);
						result.IsError = true;
						// A newline separates this message from one the exhaust block already
						// wrote. For example, both fans invalid gives codes aborted, exhaust and
						// return, and a two-line message.
						if (result.Message.Length > 0)
							result.Message += Environment.NewLine;
						result.Message += "This unit has an invalid return fan; reselect the correct fan.";
						calculate = false;
					}
				}
				else
				{
					if (!result.Codes.ContainsKey("aborted"))
						result.Codes.Add("aborted", 1);

					result.Codes.Add("return", 1);
					result.IsError = true;
					if (result.Message.Length > 0)
						result.Message += Environment.NewLine;
					result.Message += "This unit has been configured with a return fan but none have been selected.";
					calculate = false;
				} 
			}

			// When any fan check failed, performance is skipped, EngineResult keeps its earlier
			// contents and the error result is returned.
			if (calculate)
			{
				if (UnitManager.HasFanToSelect())
				{
					throw new MissingFanException("The performance manager is expecting more fans to be selected before running performance.");
				}

				ValidationGroup validationGroup = new ValidationGroup();
				validationGroup.AddValidationResults(UnitManager.RunPerformance());

				if (validationGroup.HighestValidationResult == ValidationEnum.Error)
				{
					throw new PerformanceValidationException(validationGroup.ValidationMessages);
				}

				// The summary output replaces EngineResult.UnitOutput before the manager's stored
				// validation is checked, so it stays set even when that check throws.
				EngineResult.UnitOutput = UnitManager.GetUnitOutputWithSummaryValues(Unit.Tag, siblingTag);

				if (UnitManager.PerformanceValidationResult.HighestValidationResult == ValidationEnum.Error)
				{
					throw new PerformanceValidationException(UnitManager.PerformanceValidationResult.ValidationMessages);
				}

				PerformanceValuesManager performanceValuesManager = new PerformanceValuesManager();
				EngineResult.ReportDictionary = performanceValuesManager.GetPerformanceValues(EngineResult.UnitOutput, EngineResult.UnitOutput.UnitFeatureString, EngineResult.UnitOutput.UnitFeatureStringCondensingUnit, Unit.OperatingConditions, Unit.Tag, siblingTag ?? "", "372.1");
			}

			return result;
		}

		/// <summary>
		/// Uses the UnitManager.ValidateSpecificInput with the same string passed.  This is done to show any errors related to
		/// the input chosen by the user so that they can see calculation issues instantly, rather than waiting for the run
		/// </summary>
		/// <param name="value"></param>
		/// <param name="oc"></param>
		protected Result ValidateOC(double value, Platform.Domain.Enum.OperatingConditionName oc)
		{
			Result response = new Result();
			ValidateInput valInput = new ValidateInput
			{
				value = value,
				InputToValidate = oc,
				fs = Unit.FeatureString,
				OperatingConditions = Unit.OperatingConditions
			};

			try
			{
				// Undefined conditions skip validation and count as no error.
				if (oc == Platform.Domain.Enum.OperatingConditionName.Undefined)
				{
					response.IsError = false;
				}
				else
				{
					InitializeUnitManager();
					ValidationGroup valGroup = UnitManager.ValidateSpecificInput(valInput);

					response.IsError = valGroup.HighestValidationResult == ValidationEnum.Error;

					if (response.IsError)
					{
						response.Message = valGroup.ValidationMessages;
						// The telemetry payload lists the unit's operating conditions joined by
						// commas.
						string type = string.Join(",", Unit.OperatingConditions.Select(g => g.ToString()).ToList());
						IServiceProvider serviceProvider = AppService.GetInstance().ServiceProvider;
						TelemetryService.SendErrorTelemetryAsync(new Exception(valGroup.ValidationMessages), User.AuthedInfo.Email, "PerformanceViewModelBase.ValidateOC", AppSettings, serviceProvider, this.Unit.FeatureString.FullFeatureString, type);
					}
				}

			}
			catch (Exception e)
			{
				// Any failure, including in building the manager or sending telemetry, is logged
				// and swallowed. The response is returned with whatever was set before the
				// failure.
				Log.Error(e, "[PerformanceViewModelBase] ValidateOC");
			}

			return response;
		}

		/// <summary>
		/// Lays out the header, the exception message and the unit's full feature string, each
		/// followed by a blank line, then appends the conditions as indented JSON when they are
		/// given. ReferenceLoopHandling.Ignore skips reference loops instead of letting
		/// serialization throw.
		/// </summary>
		protected virtual string FormatLogMsg(string msgHeader, Exception ex, List<OperatingCondition> oc = null)
		{

			StringBuilder sb = new StringBuilder();
			sb.Append(msgHeader);
			sb.AppendLine();
			sb.AppendLine();
			sb.AppendLine(ex.Message);
			sb.AppendLine();
			sb.AppendLine();
			sb.AppendLine($"Featurestring: {this.Unit?.FeatureString.FullFeatureString}");
			sb.AppendLine();
			sb.AppendLine();
			if (oc != null)
			{
				var json = JsonConvert.SerializeObject(oc, Newtonsoft.Json.Formatting.Indented,
					new JsonSerializerSettings
					{
						ReferenceLoopHandling = ReferenceLoopHandling.Ignore
					});

				sb.Append(json);
			}

			return sb.ToString();

		}

		/// <summary>
		/// On the first call, builds the manager from the current settings. On later calls, only
		/// pushes the unit's inputs into the existing manager, so a settings change reaches it only
		/// after the manager is reset to null.
		/// </summary>
		protected virtual void InitializeUnitManager()
		{
			if (UnitManager == null)
			{
				PerformanceConfiguration config = new PerformanceConfiguration
				{
					UseAcfmScfmInputs = AppSettings.EnableSCFM_ACFM,
					UseHighDetailedCoilModel = AppSettings.UseHighDetailCoilModel,				
					PrintSoundDebugReport = AppSettings.ShowSoundDebugReport,
					PrintPerformanceDebugReport = AppSettings.OrderSettings.SBR,

					ShowInvalidFans = AppSettings.ShowInvalidFans,
					BypassSelectErrors = AppSettings.BypassSelectErrors,
					UseUserSelectedHeatMethodology = true
				};

				// AddSerilog with a null logger routes to Serilog's static Log.Logger. Passing
				// dispose false keeps this factory from disposing that shared logger.
				Microsoft.Extensions.Logging.ILogger logger = new LoggerFactory()
				.AddSerilog(logger: null, dispose: false)
				   .CreateLogger(categoryName: "PerformanceLog"); 

				config.Logger = logger;

				UnitManager = new(Unit.FeatureString, Unit.OperatingConditions, config);

				// A null list fails this test, since null == 0 is false, so only an empty list is
				// replaced with defaults. The defaults are assigned after the manager was built
				// from the empty list.
				if (Unit.OperatingConditions?.Count == 0)
				{
					Unit.OperatingConditions = UnitManager.GetDefaultOperatingConditions(Unit.FeatureString);
				}

				// Both modes mark mixed-air temperatures as user supplied only when ACFM/SCFM
				// inputs are off. This runs only when the manager is first built.
				Unit.OCCooling.IsUserSuppliedMixedAirTemperatures = !config.UseAcfmScfmInputs;
				Unit.OCHeating.IsUserSuppliedMixedAirTemperatures = !config.UseAcfmScfmInputs;

				return;
			}
			else 
			{
				if (UnitManager.IsSplit == false)
				{
					// This sets all the values for the unit performance, but does not update the OperatingConditions correctly to reflect some of the unique HP heat ratings.
					UnitManager.UpdateInputs(Unit.FeatureString, Unit.OperatingConditions);
				}
				else
				{
					// Updates the operating conditions allowing the updated unique HP heat ratings to be correctly updated in the OperatingConditions.
					UnitManager.OperatingConditionsUpdate(Unit.OperatingConditions);
				}
			}
		}

		/// <summary>
		/// Reports the fan selection state without saving anything, and reads UnitManager without
		/// initializing it. A supply fan is always required, so having no supply candidates is an
		/// error. Exhaust and return are checked only when the unit has them and are otherwise
		/// marked Disabled.
		/// </summary>
		public QUANOTO.Ecat.Types.FanValidationResult CheckAllFansSelected()
		{
			FanValidationResult fanValResult = new FanValidationResult();
			if (UnitManager.SupplyFanAssembliesForSelection != null && UnitManager.SupplyFanAssembliesForSelection.Any())
			{
				if (Unit.SupplyFan?.FanAssemblyId != null && Unit.SupplyFan?.SelectedMotorGuid != null)
				{
					fanValResult.SupplyFanAssembly = UnitManager.SupplyFanAssembliesForSelection.FirstOrDefault(x => x.FanAssemblyID == Unit.SupplyFan.FanAssemblyId);

					// Ids are set but match no candidate assembly, so the selection counts as
					// invalid.
					if (fanValResult.SupplyFanAssembly == null)
					{
						fanValResult.SupplyFanDisposition = QUANOTO.Ecat.Types.FanDisposition.Error;
						fanValResult.IsError = true;
					}
					else
					{
						fanValResult.SupplyFanDisposition = FanDisposition.Valid;
					}
				}
				else
				{
					fanValResult.SupplyFanDisposition = FanDisposition.Error;
					fanValResult.IsError = true;
				}
			}
			else
			{
				fanValResult.SupplyFanDisposition = FanDisposition.NoChoices;
				fanValResult.IsError = true;
			}

			if (Unit.HasExhaustFan)
			{
				if (UnitManager.ExhaustFanAssembliesForSelection != null && UnitManager.ExhaustFanAssembliesForSelection.Any())
				{
					if (Unit.ExhaustFan?.FanAssemblyId != null && Unit.ExhaustFan?.SelectedMotorGuid != null)
					{
						fanValResult.ExhaustFanAssembly = UnitManager.ExhaustFanAssembliesForSelection.FirstOrDefault(x => x.FanAssemblyID == Unit.ExhaustFan.FanAssemblyId);

						if (fanValResult.ExhaustFanAssembly == null)
						{
							fanValResult.ExhaustFanDisposition = FanDisposition.Error;
							fanValResult.IsError = true;
						}
						else
						{
							fanValResult.ExhaustFanDisposition = FanDisposition.Valid;
						}
					}
					else
					{
						fanValResult.ExhaustFanDisposition = FanDisposition.Error;
						fanValResult.IsError = true;
					}
				}
				else
				{
					fanValResult.ExhaustFanDisposition = FanDisposition.NoChoices;
					fanValResult.IsError = true;
				}
			}
			else
			{
				fanValResult.ExhaustFanDisposition = FanDisposition.Disabled;
			}

			if (Unit.HasReturnFan)
			{
				if (UnitManager.ReturnFanAssembliesForSelection != null && UnitManager.ReturnFanAssembliesForSelection.Any())
				{
					if (Unit.ReturnFan?.FanAssemblyId != null && Unit.ReturnFan?.SelectedMotorGuid != null)
					{
						fanValResult.ReturnFanAssembly = UnitManager.ReturnFanAssembliesForSelection.FirstOrDefault(x => x.FanAssemblyID == Unit.ReturnFan?.FanAssemblyId);

						if (fanValResult.ReturnFanAssembly == null)
						{
							fanValResult.ReturnFanDisposition = FanDisposition.Error;
							fanValResult.IsError = true;
						}
						else
						{
							fanValResult.ReturnFanDisposition = FanDisposition.Valid;
						}
					}
					else
					{
						fanValResult.ReturnFanDisposition = FanDisposition.Error;
						fanValResult.IsError = true;
					}
				}
				else
				{
					fanValResult.ReturnFanDisposition = FanDisposition.NoChoices;
					fanValResult.IsError = true;
				}
			}
			else
			{
				fanValResult.ReturnFanDisposition = FanDisposition.Disabled;
			}


			if (fanValResult.IsError)
			{
				StringBuilder errorMessage = new StringBuilder();
				// Codes and message lines are added in the order supply, return, exhaust,
				// according to each Has...FanError check.
				if (fanValResult.HasSupplyFanError())
				{
					fanValResult.Codes.Add("supply", 1);
					errorMessage.AppendLine("This unit has a missing or invalid supply fan; reselect the correct fan.");
				}

				if (fanValResult.HasReturnFanError())
				{
					fanValResult.Codes.Add("return", 1);
					errorMessage.AppendLine("This unit has a missing or invalid return fan; reselect the correct fan.");
				}

				if (fanValResult.HasExhaustFanError())
				{
					fanValResult.Codes.Add("exhaust", 1);
					errorMessage.AppendLine("This unit has a missing or invalid exhaust fan; reselect the correct fan.");
				}
				// Removes the line break left by the last AppendLine, so one missing supply fan
				// gives a single line with no newline.
				fanValResult.Message = errorMessage.ToString().TrimEnd(['\r', '\n']);
			}

			return fanValResult;
		}

		/// <summary>
		/// Returns true only when SetProperty reports a change. The change is raised under the name
		/// "SetUnit", not "Unit". If a manager already exists, the new unit's inputs are pushed
		/// into it rather than building a new one.
		/// </summary>
		protected virtual bool SetUnit(UnitBase unit)
		{
			bool isNewUnit = false;
			if (SetProperty(ref _unit, unit, "SetUnit"))
			{
				isNewUnit = true;
				InitializeUnitManager();
			}

			return isNewUnit;
		}
	}
}
