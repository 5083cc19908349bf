/*
 * Saves the unit being edited into its order detail record, and handles the related
 * special-pricing (spa) removal, restoring defaults, settings changes and bypass components. Save
 * copies the view state into _orderDetail, cleans up its tags, serializes nameplate, options and
 * performance values, builds the RL output string, then adds or updates the record, refreshes
 * adders and lead time. For a non-split unit it then clears stored errors, commits, records change
 * history and sends update messages. For split units the transaction is neither begun, committed
 * nor rolled back here, so the caller's current transaction carries the work. The spa removal
 * methods delete records through OrderRepo, then lower the spa category option prices by the
 * removed total and reprice the unit.
 */
using QUANOTO.Domain.Extension;
using QUANOTO.Domain.Interfaces;
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Configuration;
using QUANOTO.Ecat.CoreLib.Helpers;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.Ecat.CoreLib.ViewModels.Components;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Extensions;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.Domain.Objects;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.DependencyInjection;
using CommunityToolkit.Mvvm.Messaging;
using DocumentFormat.OpenXml.Drawing.Charts;
using Lib = QUANOTO.Platform.Domain;
using Fsi = QUANOTO.Domain.Extension;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Models.Domain.Enums;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.Domain;
using IDom = QUANOTO.DataAccess.Repository.Models.IO;
using UnitOption = QUANOTO.DataAccess.Repository.Models.Domain.UnitOption;
using QUANOTO.Models;
using CommunityToolkit.Mvvm.Messaging.Messages;
using DocumentFormat.OpenXml.Vml;
using EngPerf = QUANOTO.Platform.Domain.Method.PerformanceValuesManager;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Ecat.Domain;
using PS = System.Windows.Controls.Primitives;
using Microsoft.Extensions.DependencyInjection;
using QUANOTO.DataAccess.Models;
using QUANOTO.Models.Ecat32Db;
using System.Windows;
using Microsoft.Win32;
using Serilog;
using Newtonsoft.Json;
using QUANOTO.Ecat.Reporting;
using Deserialize = Newtonsoft.Json.JsonConvert;
using System.Security.RightsManagement;
using PdfSharp.Snippets.Font;
using System.Text.Json;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Units
{
    /// <summary>
    /// This ViewModelBase class will be used by all of the Unit Editing/Creating Window ViewModels. These need to be in a 'Ready to Transact' state
    /// when they are complete for Sold Units, Forcasting Units, and Quick Calc.
    /// </summary>
    public abstract partial class UnitViewModelBase : PerformanceViewModelBase, INavigableViewModel, System.ComponentModel.IDataErrorInfo
    {
        public override void Save()
        {
            // Save does nothing when no order detail is loaded, since every step below reads or
            // writes _orderDetail.
            if (_orderDetail is not null)
			{
				try
				{
                    if (!IsSplitUnit)
						OrderRepo.BeginTransaction();

					// IsBusy stays true for the whole save and is reset in finally, on both
					// success and error.
					IsBusy = true;
					// Copies the current unit state into _orderDetail before anything is
					// serialized or persisted.
					FillOrderDetail();

                    IDom.DBResult result;

					//Remove any of your deleted spa records from the tag
					if (_orderDetail.OrderDetailTags is not null)
					{
                        // The loop runs over a copy, so it does not walk the live tag list while
                        // deletions for the same order detail run.
                        foreach (var spaTag in _orderDetail.OrderDetailTags.Copy())
                        {
                            // A tag is deleted when it is flagged deleted, or whenever the
                            // quantity is exactly 1. For example, OrdQty 1 drops every tag, while
                            // OrdQty 3 drops only the flagged ones.
                            if (spaTag.IsDeleted == 1 || _orderDetail.OrdQty == 1)
                            {
                                // A negative ResultCode counts as failure. It is logged, and the
                                // loop goes on to the next tag without stopping the save.
                                if (OrderRepo.DeleteOrderDetailTag(spaTag.Id, _orderDetail, OrderRepo.GetCurrentTransaction()).ResultCode < 0)
                                {
                                    Log.Error("[UnitViewModelBase] Save, DeleteOrderDetailTag Error");
                                    continue;
                                }
                            }
                        }
                    }

					//update total list price of the primary job
					if (_jobScenario is not null && _jobScenario.IsPrimary)
						_jobScenario.OrderHeader.TotalListPrice = _jobScenario.OrderDetails.Where(u => u.IsRecycled == 0 && u.IsDeleted == 0)
							.Sum(d => d.ListTotal);

                    // Makes sure one nameplate row exists, because the nameplate is later written
                    // to index 0.
                    if(this._orderDetail?.UnitNameplate?.FirstOrDefault() == null)
						_orderDetail.UnitNameplate.Add(new UnitNameplate { OrderDetailGUID = _orderDetail.OrderDetailGUID });

					// On the first save an options row is created with the serialized options.
					// After that, row 0 is overwritten each time, so it holds the current options.
					if(this._orderDetail?.UnitOption?.FirstOrDefault() == null)
						_orderDetail.UnitOption.Add(new UnitOption { OrderDetailGUID = _orderDetail.OrderDetailGUID, Options = Unit.FeatureString.UnitOptions.Serialize() });
					else
						_orderDetail.UnitOption[0].Options = Unit.FeatureString.UnitOptions.Serialize();

                    // The nameplate text from the engine result is stored only for non-split
                    // units. A null Nameplates list stores null.
                    if (!IsSplitUnit)
						_orderDetail.UnitNameplate[0].Nameplate = EngineResult.UnitOutput.Nameplates?.Serialize();

					// this pulls from UnitViewModelBase.UpdateUnitForUI
					// const that determines if we're dealing with a separated unit.
					if (IsNewUnit)
                    {
						// A new unit gets a priority index and a new performance-values row with a
						// fresh GUID.
						_orderDetail.PriorityIndex = GetPriorityIndex();
						_orderDetail.UnitPerformanceValues
							.Add(new UnitPerformanceValues
							{ 
								PerformanceValues = GetUnitPerformanceValues(),
								OrderDetail = _orderDetail,
								UnitPerformanceValuesGUID = Guid.NewGuid().ToString(),
								OrderDetailGUID = _orderDetail.OrderDetailGUID,
								HeatStaging = GetUnitPerformanceHeatStaging(),
								PreheatStaging = GetUnitPerformancePreheatStaging(),
							});
                    }
                    else
                    {
						// An existing unit reuses its first performance-values row, and any later
						// rows are left as they are.
						var upv = _orderDetail.UnitPerformanceValues.FirstOrDefault();

						// When no row exists, one is created from the detail's Id and GUID, so the
						// RL step below has a row to read.
						if (upv == null)
						{
							upv = new (_orderDetail.Id, _orderDetail.OrderDetailGUID) { OrderDetail = _orderDetail };
							_orderDetail.UnitPerformanceValues.Add(upv);
                        }

						// Missing GUIDs are filled in only when null, so identifiers already
						// stored are kept.
						if (upv.OrderDetailGUID == null)
							upv.OrderDetailGUID = _orderDetail.OrderDetailGUID;

						if (upv.UnitPerformanceValuesGUID == null)
							upv.UnitPerformanceValuesGUID = Guid.NewGuid().ToString();

						// Performance values, heat staging and preheat staging are recomputed on
						// every save and replace the stored ones.
						upv.PerformanceValues = GetUnitPerformanceValues();
						upv.HeatStaging = GetUnitPerformanceHeatStaging();
						upv.PreheatStaging = GetUnitPerformancePreheatStaging();
                    }

					#region RL String Creation and converstion

					// RL output is built from the first performance-values row, which the steps
					// above ensure exists.
					var _rl = EngPerf.GetRlOutput(QUANOTO.Platform.Domain.Objects.PerformanceValues.CreateInstance(_orderDetail.UnitPerformanceValues.FirstOrDefault().PerformanceValues));

					// The RL parts are joined with '~', so parts "A", "B", "C" give "A~B~C". A
					// null result stores an empty string.
					_orderDetail.RLOutputData = _rl != null ? string.Join("~", _rl) : "";

                    // With zero return fans, the stored return fan SP data is blanked and the
                    // chart data is dropped, so a value the engine computes anyway is not kept.
                    if (Unit.FeatureString.UnitDetails.ReturnFanQty == 0)
                    {
						_orderDetail.ReturnFanSPData = "";
						// We do this because people don't understand that if they say there is not a return fan and still request an RF SP, the engine will still calculate one
						Unit.ReturnFanSpData.FanChartData = null;
                    }

                    // The exhaust fan SP data is treated the same way when the exhaust fan
                    // quantity is zero.
                    if (Unit.FeatureString.UnitDetails.ExhaustFanQty == 0)
                    {
						_orderDetail.ExhaustFanSPData = "";
						Unit.ExhaustFanSpData.FanChartData = null;
					}
					#endregion

					if (IsNewUnit)
                    {
						// The repository reports failure by putting the exception in Result rather
						// than throwing. It is rethrown here so the catch block rolls back and
						// reports it.
						result = OrderRepo.AddOrderDetail(new IDom.OrderDetailAdderPair(_orderDetail), true, OrderRepo.GetCurrentTransaction());
						
						if(result.Result is Exception)
							throw (Exception)result.Result;
					}
					else
                    {
						// An update failure is rethrown the same way, so a failed update also
						// reaches the rollback.
						result = OrderRepo.UpdateOrderDetail(_orderDetail, true, OrderRepo.GetCurrentTransaction());
                        
						if(result.Result is Exception)
							throw (Exception)result.Result;
					}

                    // Line-item adders are refreshed only after the detail has been added or
                    // updated.
                    UpdateUnitLineItemAdders();

					//Need to update the Lead Times once the opderdetail is persisted.
					result = LeadTimeCalc.UpdateUnitLeadTime((OrderDetail)_orderDetail, OrderRepo);
					// A lead time failure is only logged. It does not roll back or stop the rest
					// of the save.
					var leadTimeEx = result.Result as Exception;
					if (leadTimeEx != null)
                    {
						Log.Error(leadTimeEx, "[LeadTimeCalc]");
					}

					if (!IsSplitUnit)
                    {
							// Error records stored for this detail's Id are removed inside the
							// current transaction before the commit.
							OrderRepo.RemoveOrderDetailErrors(new() { _orderDetail.Id }, null, OrderRepo.GetCurrentTransaction());
							// SaveChanges is reached only for non-split units, matching where
							// BeginTransaction was called.
							OrderRepo.SaveChanges();
                            
							//Update the Change History for this job scenario
							OrderChangeHistory history = new OrderChangeHistory(_jobScenario.Id, _orderDetail.Id, "OrderDetail",
								IsNewUnit ? OrderChangeType.Added : OrderChangeType.Updated);

							// IsNewUnit decides whether the history entry is recorded as Added or
							// Updated.
							OrderRepo.AddChangeHistory(history);

							//Update the Job Header Total List Price
							Messenger.Send(new JobScenarioUpdateMessage(_jobScenario));

							//Refresh the Forecasting Window UI
							Messenger.Send(new UpdateForecastingMessage(true));
					}
				}
				catch (Exception ex)
				{
                    // Rollback is guarded like BeginTransaction, so a split unit's caller keeps
                    // control of its transaction.
                    if (!IsSplitUnit)
						OrderRepo.RollbackChanges();

                    Log.Error(ex, "[UnitViewModelBase]");

					// The error result carries the operating conditions and the full feature
					// string for display.
					Result result = new() { IsError = true, Error = ex, Message = ex.Message, Data = Unit.OperatingConditions, Title = "Ecat 6 Unit Save Error" };
					result.FeatureStrings.Add(Unit.FeatureString.FullFeatureString);
					ShowErrorMessage(result, true);
					// Telemetry is started without awaiting, and it includes the first operating
					// condition as text.
					TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "UnitViewModelBase.Save", AppSettings, _serviceProvider, Unit.FeatureString.FullFeatureString, Unit.OperatingConditions.FirstOrDefault().ToString());
					// Save swallows the exception here. The finally block still clears IsBusy.
					return;

				}
				finally
				{
					IsBusy = false;
				}
			}
        }

		public virtual void SaveAndNavigateBack()
		{
			// Saving is disabled first so the command cannot start again. Navigation back follows
			// even when Save hit an error, because Save does not rethrow.
			IsSaveEnabled = false;

			Save();

			// Navigation is skipped when no NavigationService is set.
			NavigationService?.NavigateBack(null, true);
		}

		protected virtual void RemoveControlSpas()
        {
            // Ids to delete and the sum of their AddDeduct amounts are gathered together.
            List<long> deletedSpas = new List<long>();
			decimal spaTotal = 0;

			// The code returned for category argument 2 is later passed to RepriceSpaOptions as
			// the category to reprice.
			var _cSpaRec = EcatRepo.GetFsCatOptCode(FeatureString.FsType.ToString(), FeatureString.Gen, 2);

            // Only records of SpaType "Control" are gathered. For example, two control records of
            // 150 and -50 give a spaTotal of 100.
            _orderDetail.SpecialInfoRecs.Where(s => s.SpaType == "Control").ToList().ForEach(rec =>
            {
                deletedSpas.Add(rec.Id);
				spaTotal += (decimal)rec.AddDeduct;
            });

            // Local records are removed and prices changed only when the delete reports a positive
            // ResultCode. Otherwise the list stays as it is, but the displayed options are still
            // refreshed and IsModified is still set.
            if (OrderRepo.DeleteSpecialInfo(deletedSpas, OrderRepo.GetCurrentTransaction()).ResultCode > 0)
            {
                _orderDetail.SpecialInfoRecs.RemoveAll(s => deletedSpas.Contains(s.Id));
				// Option prices are lowered by the removed total first, so the following list
				// price update uses the adjusted prices.
				RepriceSpaOptions(_cSpaRec, spaTotal);
				UpdateUnitListPrice();
			}

			DisplayedOptions = GetDisplayedOptions();
			IsModified = true;
		}

        /// <summary>
        /// Remove ALL spa records from this unit
        /// </summary>
		protected virtual void RemoveAllSpas()
        {
            List<long> deletedSpas = new List<long>();
			decimal spaTotal = 0;

			var _cSpaRec = EcatRepo.GetFsCatOptCode(FeatureString.FsType.ToString(), FeatureString.Gen, 2);

            // Unlike RemoveControlSpas, every record is gathered whatever its SpaType.
            _orderDetail.SpecialInfoRecs.ForEach(rec =>
            {
				deletedSpas.Add(rec.Id);
				spaTotal += (decimal)rec.AddDeduct;
            });

            if (OrderRepo.DeleteSpecialInfo(deletedSpas, OrderRepo.GetCurrentTransaction()).ResultCode > 0)
            {
				// Clear is used because every record was in the delete list.
				_orderDetail.SpecialInfoRecs.Clear();
				RepriceSpaOptions(_cSpaRec, spaTotal);
				UpdateUnitListPrice();
			}

			DisplayedOptions = GetDisplayedOptions();
			IsModified = true;
		}

		protected virtual void ResetSPACategoryOptions()
        {
            // Picks the first option whose condition the current feature string meets and which is
            // not a spa option. The result is null when none qualifies.
            var op = FSCategory.Options.FirstOrDefault(x => FeatureString.MeetsCondition(x.ConditionString) &&
                !GetIsSpaOption(x));

			// IgnoreNextReguest is set before the value changes so the request that the change
			// raises is skipped.
			IgnoreNextReguest = true;

            // we want to update the FS for display purposes but not trigger the FsValues_StringChanged event to recalculate
			FsValues.SetCategoryValue(FSCategory.Code, op, false, true);
		}

		private void RepriceSpaOptions(string catCode, decimal spaTotal)
		{
			// Builds the category lookup input from the unit's feature string type, generation and
			// the given category code.
			var spaInfo = new IDom.FsCatOptInput(_unit.FeatureString.FsType.ToString(), _unit.FeatureString.Gen, catCode);
			var spaOptions = EcatRepo.GetSpaOptions(spaInfo);

               // Only options of this category whose condition string the current feature string
               // meets are repriced.
               var spaCat = _unit.FsInfo.Categories.FirstOrDefault(c => c.Code == catCode);

               var validOptions = spaCat.Options.Where(o => _unit.FeatureString.MeetsCondition(o.ConditionString)).ToList();

               //".. the amount to deduct should be unclamped and therefore not influenced by the Max Configured Price."

               foreach (var op in validOptions)
               {
                   // The keys are copied to a list before prices are changed. Each CalculatedPrice
                   // except 88888 drops by spaTotal, so 1200 with spaTotal 100 becomes 1100, and
                   // spaTotal -50 raises it to 1250.
                   foreach (var size in op.PricesBySize.Keys.ToList())
                   {
                       //88888 marks a no charge option, which is left as it is
                       if (op.PricesBySize[size].CalculatedPrice != 88888)
                           op.PricesBySize[size].CalculatedPrice = op.PricesBySize[size].CalculatedPrice - spaTotal; 
                   }
               }
		}
		
        /// <summary>
        /// Restore Defaults - we want to clear all components and selections and set the defaults
        /// </summary>
        public virtual void RestoreDefaults()
        {
            try
            {
				// IsBusy is cleared in finally, whether the restore succeeds or fails.
				IsBusy = true;

				//Bindings are watching for collection changes, so the operating conditions are recreated rather than modified
				var altitude = Unit.OperatingConditions[0].Altitude;

				// Invoke runs the whole block synchronously on the UI dispatcher, because the
				// bindings watch these collections.
				System.Windows.Application.Current.Dispatcher.Invoke(() =>
                {
                        // Default conditions come from the feature string and the unit's altitude.
                        Unit.OperatingConditions = UnitManager.GetDefaultOperatingConditions(FeatureString, Unit.Altitude);

					// Notify UI bindings
                    OnPropertyChanged(nameof(MixedAirCoolingSCFM));
                    // Each air property is raised so bindings read it again after the operating
                    // conditions are replaced.
                    OnPropertyChanged(nameof(MixedAirCoolingACFM));
                    OnPropertyChanged(nameof(MixedAirCoolingDryBulb));
                    OnPropertyChanged(nameof(MixedAirCoolingWetBulb));
                    OnPropertyChanged(nameof(MixedAirHeatingSCFM));
                    OnPropertyChanged(nameof(MixedAirHeatingDryBulb));
                    OnPropertyChanged(nameof(MixedAirHeatingWetBulb));
                    OnPropertyChanged(nameof(ReturnAirCoolingSCFM));
                    OnPropertyChanged(nameof(ReturnAirCoolingACFM));
                    OnPropertyChanged(nameof(ReturnAirCoolingDryBulb));
                    OnPropertyChanged(nameof(ReturnAirCoolingWetBulb));
                    OnPropertyChanged(nameof(ReturnAirHeatingSCFM));
                    OnPropertyChanged(nameof(ReturnAirHeatingDryBulb));
                    OnPropertyChanged(nameof(ReturnAirHeatingWetBulb));
                    OnPropertyChanged(nameof(OutsideAirCoolingSCFM));
                    OnPropertyChanged(nameof(OutsideAirCoolingACFM));
                    OnPropertyChanged(nameof(OutsideAirCoolingDryBulb));
                    OnPropertyChanged(nameof(OutsideAirCoolingWetBulb));
                    OnPropertyChanged(nameof(OutsideAirHeatingSCFM));
                    OnPropertyChanged(nameof(OutsideAirHeatingDryBulb));
                    OnPropertyChanged(nameof(OutsideAirHeatingWetBulb));
                    OnPropertyChanged(nameof(DesignAirCoolingSCFM));
                    OnPropertyChanged(nameof(DesignAirCoolingACFM));
                    OnPropertyChanged(nameof(DesignAirCoolingDryBulb));
                    OnPropertyChanged(nameof(DesignAirCoolingWetBulb));
                    OnPropertyChanged(nameof(DesignAirHeatingSCFM));
                    OnPropertyChanged(nameof(DesignAirHeatingDryBulb));
                    OnPropertyChanged(nameof(DesignAirHeatingWetBulb));

					//StandardAir input
					ComponentList.ForEach(x =>
                    {
						// Each component is refreshed with the new conditions, and the view model
						// stored in _compDict under its Id updates its properties. A missing entry
						// throws into the catch block.
						x.Refresh(Unit.OperatingConditions);
						((ComponentViewModelBase)_compDict[x.Id]).UpdateViewModelProps(null, null);
                    });
					
                    // Standard air input is switched back on before SCFM and ACFM are
                    // recalculated.
                    IsStandardAirInput = true;

                    CalculateSCFMACFM(null);
                });
			}
			catch (Exception ex)
			{
                Log.Error(ex, "[RestoreDefaults]");

				// The restore error result carries the operating conditions and the feature string
				// for display.
				Result result = new(true, "ECat 6 Defaults Error", ex.Message) { Error = ex, Data = Unit.OperatingConditions };
				result.FeatureStrings.Add(_unit.FeatureString.FullFeatureString);
				ShowErrorMessage(result, true);
				// This telemetry call omits the feature string and condition arguments that the
				// other handlers pass.
				TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "UnitViewModelBase.RestoreDefaults", AppSettings, _serviceProvider);
				return;
			}
			finally
			{
				IsBusy = false;
			}
		}

		public override void UpdateAppSettings(AppSettings appSettings)
		{
			// The base runs first, so AppSettings already holds the new values when LeftNavClose
			// is read.
			base.UpdateAppSettings(appSettings);

			// LeftNavClose true sends a change from Visible to Collapsed, and false sends the
			// reverse.
			if (AppSettings.WindowSettings.LeftNavClose)
			{
				Messenger.Send(new VisiblilityPropertyChangedMessage(this, "LeftNavVisibility", Visibility.Visible, Visibility.Collapsed));
			}
			else
			{
				Messenger.Send(new VisiblilityPropertyChangedMessage(this, "LeftNavVisibility", Visibility.Collapsed, Visibility.Visible));
			}
		}

		/// <summary>
		/// This updates the collection used in the OC View
		/// </summary>
		/// <param name="propName"></param>
		/// <param name="isError"></param>
		/// <param name="msg"></param>
		protected void UpdateOCErrorList(string propName, bool isError, string msg = "")
		{
			if (isError)
			{
				// Trailing CR and LF are trimmed, so "Too high\r\n" is stored as "Too high".
				msg = msg.TrimEnd(new char[] { '\r', '\n' });

				// Each property keeps one entry, and a repeated error replaces the earlier
				// message.
				if (!_ocErrors.ContainsKey(propName))
					_ocErrors.Add(propName, msg);
				else
					_ocErrors[propName] = msg;
			}
			else
				_ocErrors.Remove(propName);

			//Tell the UI that we need to update
			OCErrors.OnCollectionReset();

			// The data counts as valid only when no property error remains. The reset above makes
			// the view re-read the collection after every change.
			IsOCDataValid = _ocErrors.Count == 0;
		}
		
        /// <summary>
        /// This is strictly used by Standard Air
        /// </summary>
        protected void UpdateMABypassComponentsForUnit()
        {
			try
			{
				ComponentModel _compCurrent = null;
				// A new bypass model is built from the cooling and heating conditions on every
				// call.
				if (Unit.HasMixedAirBypass)
				{
					_compCurrent = new MABypassPercentModel(new MABypassPercentTypeModel(Unit.OCCooling, Unit.OCHeating));

					// If no view model is stored under the model's Id, one is created and the
					// component is listed. Otherwise the existing view model receives the new
					// model.
					if (!this._compDict.ContainsKey(_compCurrent.Id))
					{
						_compDict.Add(_compCurrent.Id, new MABypassPercentViewModel((MABypassPercentModel)_compCurrent, Unit));
						ComponentList.Add(_compCurrent);
					}
					else
						((MABypassPercentViewModel)_compDict[_compCurrent.Id]).Model = (MABypassPercentModel)_compCurrent;
				}
				else
				{
					// Without a bypass, the component is found by its DisplayType, removed from
					// both the list and the dictionary, and the selection moves to the first
					// remaining component, if any.
					_compCurrent = ComponentList.FirstOrDefault(c => c.DisplayType == typeof(MABypassPercentViewModel));

					if (_compCurrent != null)
					{
						ComponentList.Remove(_compCurrent);
						_compDict.Remove(_compCurrent.Id);
						_compCurrent = ComponentList.FirstOrDefault();

						if (_compCurrent != null)
							SelectedComponent = (ComponentViewModelBase)_compDict[_compCurrent.Id];
					}
				}
			}
			catch (Exception ex)
			{
                // Errors are logged, shown and sent to telemetry, but not rethrown to the caller.
                Log.Error(ex, "[UpdateMABypassComponentsForUnit]");

				Result result = new(true, "ECat 6 Component Error", "There was an error updating the bypass percent option") { Error = ex, Data = Unit.OperatingConditions };
				result.FeatureStrings.Add(_unit.FeatureString.FullFeatureString);
				ShowErrorMessage(result, true);
				TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "UnitViewModelBase.UpdateMABypassComponentsForUnit", AppSettings, _serviceProvider, Unit.FeatureString.FullFeatureString, Unit.OperatingConditions.FirstOrDefault().ToString());
			}
        }

        /// <summary>
        /// This is strictly used by Standard Air
        /// </summary>
        protected void UpdateRABypassComponentsForUnit()
        {
			try
			{
				ComponentModel _compCurrent = null;

				// This mirrors the mixed air method, using the return air bypass flag, model and
				// view model types.
				if (Unit.HasReturnAirBypass)
				{
					_compCurrent = new RABypassPercentModel(new RABypassPercentTypeModel(Unit.OCCooling, Unit.OCHeating));

					if (!this._compDict.ContainsKey(_compCurrent.Id))
					{
						this._compDict.Add(_compCurrent.Id, new RABypassPercentViewModel((RABypassPercentModel)_compCurrent, Unit));
						ComponentList.Add(_compCurrent);
					}
					else
						((RABypassPercentViewModel)_compDict[_compCurrent.Id]).Model = (RABypassPercentModel)_compCurrent;
				}
				else
				{
					_compCurrent = ComponentList.FirstOrDefault(c => c.DisplayType == typeof(RABypassPercentViewModel));

					if (_compCurrent != null)
					{
						ComponentList.Remove(_compCurrent);
						_compDict.Remove(_compCurrent.Id);
						_compCurrent = ComponentList.FirstOrDefault();

						if (_compCurrent != null)
							SelectedComponent = (ComponentViewModelBase)_compDict[_compCurrent.Id];
					}
				}
			}
			catch (Exception ex)
			{
                Log.Error(ex, "[UpdateRABypassComponentsForUnit]");

				Result result = new(true, "ECat 6 Component Error", "There was an error updating the bypass percent option") { Error = ex, Data = Unit.OperatingConditions };
				result.FeatureStrings.Add(_unit.FeatureString.FullFeatureString);
				ShowErrorMessage(result, true);
				TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "UnitViewModelBase.UpdateRABypassComponentsForUnit", AppSettings, _serviceProvider, Unit.FeatureString.FullFeatureString, Unit.OperatingConditions.FirstOrDefault().ToString());
			}
        }
    }

}
