using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Helpers;
using QUANOTO.Ecat.CoreLib.Helpers.Extensions;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Messages.Types;
using QUANOTO.Ecat.CoreLib.Models.Presentation;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Ecat.Integration;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.FeatureStrings;
using QUANOTO.Models.Ecat32Db;
using QUANOTO.Unit.Services.Interfaces;
using CommunityToolkit.Mvvm.Messaging;
using Serilog;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Orders
{
	public partial class OrderListViewModel : ViewModelBase, INavigableViewModel
	{
		public void PasteUnits()
		{
			// The null-conditional gives null when no scenario is selected, and null is not equal
			// to 0. So a missing scenario falls to the recycled-scenario message too.
			if (SelectedScenario?.IsRecycled == 0)
			{
				UnitsCopied.ToJobScenario = SelectedScenario;
				try
				{
					DBResult dbr = OrderRepo.CopyUnits(UnitsCopied);
					if (dbr.Result is Exception ex)
					{
						throw ex;
					}

					Messenger.Send(new OrderLoadMessage(SelectedOrder.Id) { IsRefresh = true });


					// Check for altitude mismatch
					if (UnitsCopied.Adders.Any(a => a.Key.Altitude != SelectedOrder.SiteAltitude))
					{
						StringBuilder sb = new StringBuilder();
						sb.AppendLine("There is a difference between the site altitude and the units copied.");
						sb.AppendLine("Please run the following units:");
						try
						{
							// A failure while building the list is only logged. The partial
							// message is still shown.
							UnitsCopied.Adders.Where(a => a.Key.Altitude != SelectedOrder.SiteAltitude).ToList().ForEach(a =>
							{
								sb.AppendLine($"{a.Key.ProductDesc} - {a.Key.Tag}");
							});
						}
						catch (Exception listEx)
						{
							Log.Error(listEx, "[PasteUnits]");
						}

						_msgBoxSvc.ShowMessageBox(sb.ToString(), "Altitude Mismatch");
					}


					// need to get information about the dropped units
					Dictionary<long, long> dict = dbr.Data<Dictionary<long, long>>();

					DBResult copyFromScenarioResult = OrderRepo.GetJobScenario(UnitsCopied.FromScenarioId);
					JobScenario copyFromScenario = copyFromScenarioResult.Data<JobScenario>();

					foreach (var kv in dict)
					{
						OrderRepo.AddChangeHistory(new OrderChangeHistory(SelectedOrder.Id, kv.Value, nameof(OrderDetail), QUANOTO.DataAccess.Models.Domain.Enums.OrderChangeType.Copied));
					}
				}
				catch (Exception ex)
				{
					Log.Error(ex, "[OrderListViewModel]");
					Result r = new Result(true, "ECat 6 Copy Order Line Error", "There was an issue copying the data.  Please contact support.") { Error = ex };
					ShowErrorMessage(r);

					// Product descriptions and operating conditions of the copied units go along
					// with the error telemetry, joined by commas.
					List<string> hvacu = UnitsCopied.Adders.Select(a => a.Key.ProductDesc).ToList();
					string hvacuType = string.Join(",", hvacu);
					List<string> operatingConditions = UnitsCopied.Adders.Select(a => a.Key.OperatingConditions).ToList();

					string oprCond = string.Join(",", operatingConditions);

					TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, $"{nameof(OrderListViewModel)}.{nameof(PasteUnits)}", AppSettings, _serviceProvider, hvacuType, oprCond);
				}
			}
			else
			{
				Messenger.Send(new SnackbarUpdateMessage(new SnackbarUpdate("Recycled scenarios can't be edited", TimeSpan.FromSeconds(20))));
			}
		}

		private async void PrintRalritoUnits(List<OrderDetail> units)
		{
			if (Ecat.Integration.Ralrito.IsValid)
			{
				// Filter out any units that have no RALRITO selection data
				if (units.Count > 0)
				{
					List<string> unavailableUnits = new List<string>();
					// Walks backwards so RemoveAt does not shift the indices still to be visited.
					// This trims the caller's list in place, so units without a RALRITO selection
					// also drop out of the list passed to the print dialog.
					for (int i = units.Count - 1; i >= 0; i--)
					{
						var unit = units[i];
						if (!unit.RalritoUnitDetail.UnitSelected)
						{
							unavailableUnits.Add(unit.ProductDesc + " - " + unit.Tag);
							units.RemoveAt(i);
						}
					}

					if (unavailableUnits.Count > 0)
					{
						StringBuilder sb = new StringBuilder();
						sb.AppendLine("The following RALRITO units are missing data and will not be printed:");

						foreach (string s in unavailableUnits)
						{
							sb.AppendLine(s);
						}

						Result r = new Result(true, "RALRITO Print Warning", sb.ToString());
						ShowErrorMessage(r);
					}
				}
		
				// The busy overlay is set on the UI thread because this method runs off it when
				// PrintUnits calls it.
				Application.Current.Dispatcher.Invoke(() =>
				{
					MainViewModel mainVM = Application.Current.MainWindow.DataContext as MainViewModel;
					mainVM.CenterMsg = "Launching RALRITO...";
					mainVM.IsDialogOpen = true;
					this.IsBusy = true;
					this.CanEditData = false;
				});
				RalritoProcessViewModel vm = null;
				RalritoPrintViewModel printVm = null;
				try
				{
					vm = new RalritoProcessViewModel();
					if(vm.StartWinTads())
					{
						NativeMethods.PostMessage((IntPtr)NativeMethods.HWND_BROADCAST, NativeMethods.WM_ACTIVATE_INSTANCE, IntPtr.Zero, IntPtr.Zero);
						await vm.GetAvailablePrintOptions();
														 
						printVm = new RalritoPrintViewModel();
						printVm.SetRalritoProcessViewModel(vm);
						PrintInitialization pi = new PrintInitialization()
						{
							JobScenario = this.SelectedScenario,
							AvailablePrintouts = vm.AvailablePrintouts,
							SelectedUnits = units
						};
						printVm.SetData(pi);

						// Call the print dialog
						var dlgSvc = (IDialogService)AppService.GetInstance().ServiceProvider.GetService(typeof(IDialogService));
						// The print dialog is shown at Send priority on the dispatcher. The RALRITO
						// process is closed as soon as the invoke returns.
						await Application.Current.Dispatcher.InvokeAsync(async () => {
							dlgSvc.ShowRalritoPrintDialog(printVm);
						}, System.Windows.Threading.DispatcherPriority.Send);
						vm.Close();
					}
					
				}
				catch (Exception ex)
				{
					vm.Close();
					Log.Error(ex, "[RALRITO]");
				}
				finally
				{
					printVm?.Dispose();
					vm?.Dispose();
					this.IsBusy = false;
					// The message reports IsBusy changing from true to false.
					Messenger.Send(new IsBusyPropertyChangedMessage(this, nameof(IsBusy), true, false));
				}

				// This restore runs after the finally block, so the overlay is cleared whether
				// printing succeeded or failed.
				Application.Current.Dispatcher.Invoke(() =>
				{
					MainViewModel mainVM = Application.Current.MainWindow.DataContext as MainViewModel;
					mainVM.CenterMsg = "";
					mainVM.IsDialogOpen = false;
					this.IsBusy = false;
					this.CanEditData = true;
				});
			}
			else
			{
				Result r = new Result
				{
					IsError = true,
					Title = "RALRITO Not Available",
					Message = "RALRITO is not available.  Please ensure RALRITO is installed and configured properly."
				};

				ShowErrorMessage(r);
			}
		}

		/// <summary>
		/// A unit is new (not yet run and saved in E6) while its detail has no performance values.
		/// </summary>
		private bool NewUnitCheck(long detailId) =>
			SelectedScenario.OrderDetails.First(d => d.Id == detailId).UnitPerformanceValues.Count == 0;

		public async void PrintUnits()
		{
			bool hasUnsavedUnits = false;
			List<UnitModel> oldSelection = new List<UnitModel>();
			oldSelection.AddRange(UnitsSelected);

			try
			{
				foreach (UnitModel um in Lines)
				{
					// Only lines with a null type or a type outside this list are checked for
					// unsaved state. Accessories, curbs, custom items, adders and RALRITO lines never
					// block printing.
					if (um.UnitType == null ||
						(!um.UnitType.Equals("Accessory") &&
						!um.UnitType.Equals("Curb") &&
						!um.UnitType.Equals("Custom Line Item") &&
						!um.UnitType.Equals("Adder") &&
						!um.UnitType.Equals("RALRITO"))
						)
					{
						if (NewUnitCheck(um.Id))
						{
							hasUnsavedUnits = true;
							break;
						}
					}
				}

				if (!hasUnsavedUnits)
				{
					SortUnitsSelected();
					List<OrderDetail> details = SelectedScenario.OrderDetails
						.Where(d => UnitsSelected.Select(u => u.Id).Contains(d.Id) && !StaticData.IsRalritoUnit(d.Unit_Type)).ToList();
					List<OrderDetail> ralritoList = SelectedScenario.OrderDetails
						.Where(d => UnitsSelected.Select(u => u.Id).Contains(d.Id) && StaticData.IsRalritoUnit(d.Unit_Type)).ToList();

					if (details.Count > 0)
					{
						// this is a regular QUANOTO Unit - call the Print Dialog
						PrintInfo printInfo = new PrintInfo(SelectedOrder, SelectedScenario.Id, details);
						PrintViewModel pvm = new PrintViewModel();
						pvm.SetData(printInfo);

						// Call the print dialog
						var dlgSvc = (IDialogService)AppService.GetInstance().ServiceProvider.GetService(typeof(IDialogService));
						dlgSvc?.ShowPrintDialog(pvm);
					}

					if (ralritoList.Count > 0)
					{
						// PrintRalritoUnits does its UI work through the dispatcher, so running it on
						// a pool thread keeps the UI thread free to process those calls. Being
						// async void, it returns at its first await, and this await does not cover
						// the whole RALRITO session.
						await Task.Run(() =>
						{
							this.PrintRalritoUnits(ralritoList);
						});
					}
				}
				else
				{
					StringBuilder sb = new StringBuilder();
					sb.AppendLine("One or more of the selected units has not been saved in ECat 6.");
					sb.AppendLine("Please save all units in E6 prior to running reports");
					Result r = new Result(true, "ECat 6 Print Units Error", sb.ToString());
					ShowErrorMessage(r);

					TelemetryService.SendWarningTelemetryAsync(sb.ToString(), User.AuthedInfo.Email,
						$"{nameof(MainViewModel)}.{nameof(PrintUnits)}", AppSettings, _serviceProvider, null, null);
				}
			}
			catch (Exception ex)
			{
				Log.Error(ex, "[PrintUnits]");
			}
			finally
			{
				// The finally block puts back the selection as it was before SortUnitsSelected
				// reordered it, even if printing throws.
				UnitsSelected.Clear();
				UnitsSelected.AddRange(oldSelection);
			}
		}

		public void RecycleScenario()
		{
			if (SelectedScenario != null)
			{
				// The only scenario of an order is never recycled.
				if (SelectedOrder.JobScenarios.Count > 1)
				{
					RecycleScenario(SelectedScenario);
				}
			}
		}

		public void RecycleScenario(JobScenario js)
		{
			if (js != null)
			{
				if (js.CanRecycle)
				{
					try
					{
						IsBusy = true;
						// A failed recycle is surfaced as an exception, so the order reload is
						// skipped and IsBusy is still reset.
						DBResult dbResult = OrderRepo.RecycleJobScenario(js);
						if (dbResult.Result is Exception)
						{
							throw dbResult.Result as Exception;
						}

						LoadSelectedOrder(SelectedOrder.Id, false);
					}
					catch (Exception ex)
					{
						Log.Error(ex, "[Recycle Scenario]");
					}
					finally
					{
						IsBusy = false;
					}
				}
			}
		}

		/// <summary>
		/// Recycles or restores a unit
		/// </summary>
		public void RecycleUnit()
		{
			// Adder lines are dropped from the selection before any recycle or restore work
			// begins. With only adders selected, the count is zero and the method does nothing,
			// including the refresh.
			UnitsSelected.RemoveAll(u => u.UnitType == "Adder");
			if (UnitsSelected.Count > 0)
			{
				try
				{
					//  build dictionary of units to recycle
					// get all order Details that are split
					List<OrderDetail> splitDetailList = SelectedScenario.OrderDetails
						.Where(d => UnitsSelected.Select(u => u.Id).Contains(d.Id) && d.SplitUnitDetail != null).ToList();
					if (splitDetailList.Count > 0)
					{
						List<UnitModel> ums = new List<UnitModel>();
						foreach (OrderDetail splitDtl in splitDetailList)
						{
							var splitSysId = splitDtl.SplitUnitDetail.SplitSysId;
							// A count of exactly one means only one part of this split system was
							// selected. The other line with the same SplitSysId is then
							// added, so the rest of the split travels with it. Selecting both
							// halves gives a count of two, and nothing is added.
							if (splitDetailList.Count(s => s.SplitUnitDetail != null && s.SplitUnitDetail.SplitSysId == splitSysId) == 1)
							{
								// one hit means the whole split unit hasn't been selected
								OrderDetail od = SelectedScenario.OrderDetails.FirstOrDefault(s => s.Id != splitDtl.Id && s.SplitUnitDetail != null && s.SplitUnitDetail.SplitSysId == splitSysId);
								if (od != null)
								{
									ums.Add(od.ToUnitModel());
								}
							}
						}
						
						if (ums.Count > 0)
						{
							UnitsSelected.AddRange(ums);
						}
					}

					List<KeyValuePair<OrderDetail, List<UnitLineItemAdder>>> dict = new List<KeyValuePair<OrderDetail, List<UnitLineItemAdder>>>();
					foreach (UnitModel um in UnitsSelected)
					{
						// build the unit line item adder List
						FeatureString fs = FeatureString.CreateInstance(um.ProductDesc);
						// Lines whose description does not parse into a feature string are only
						// included when they are custom line items. Everything else without one is
						// left out of the recycle or restore.
						if (fs != null)
						{
							List<UnitLineItemAdder> ulias = UnitRepo.GetUnitLineItemAdders(fs);
							OrderDetail od = SelectedScenario.OrderDetails.First(d => d.Id == um.Id);
							dict.Add(new KeyValuePair<OrderDetail, List<UnitLineItemAdder>>(od, ulias));
						}
						else
						{
							if (um.UnitInputSourceId == (int)Types.UnitInputSource.CustomLineItem)
							{
								OrderDetail od = SelectedScenario.OrderDetails.First(d => d.Id == um.Id);
								dict.Add(new KeyValuePair<OrderDetail, List<UnitLineItemAdder>>(od, new List<UnitLineItemAdder>()));
							}
						}
					}

					// One flag decides the direction for the whole batch. Every selected unit is
					// either restored or recycled together.
					if (IsUnitRecycled)
					{
						// restore units
						Exception ex = OrderRepo.RestoreOrderDetail(dict).Result as Exception;
						if (ex != null)
						{
							throw ex;
						}
					}
					else
					{
						// recycle selected units
						Exception ex = OrderRepo.RecyleOrderDetails(dict).Result as Exception;
						if (ex != null)
						{
							throw ex;
						}
					}
				}
				catch (Exception ex)
				{
					Log.Error(ex, "[RecycleUnit]");
					TelemetryService.SendInfoTelemetryAsync("Recycle Unit", User.AuthedInfo.Email, $"{nameof(OrderListViewModel)}.{nameof(RecycleUnit)}", AppSettings, _serviceProvider, "", "");
				}

				// The refresh is sent even after a failure, so the list reflects what the database
				// actually holds.
				Messenger.Send(new OrderLoadMessage(SelectedOrder.Id) { IsRefresh = true });
			}
		}

		void LoadLines(List<OrderDetail> ordDetails)
		{
			int rowNo = 1;
			Lines.Clear();

			DBResult dbResult = OrderRepo.GetUnitLeadTimesForScenario(SelectedScenario.Id);
			// A non-positive result code is treated as having no lead times. Lines are still
			// loaded, just with a blank lead time.
			List<UnitLeadTime> leadTimes = dbResult.ResultCode > 0 ? dbResult.Data<List<UnitLeadTime>>() : new List<UnitLeadTime>();

			ordDetails.ForEach(d =>
			{
				var u = d.ToUnitModel();
				// Row numbers start at 1 and follow the order of ordDetails.
				u.RowNo = rowNo++;

				var lt = leadTimes.FirstOrDefault(lt => lt.UnitId == u.Id);
				if (lt != null)
				{
					u.LeadTime = lt.LeadTime.ToString();
				}

				Lines.Add(u);
			});

			OnPropertyChanged(nameof(Lines));

			// The previously selected unit is reselected only when that setting is on and an id
			// was remembered. If the unit is gone, FirstOrDefault gives null and nothing stays
			// selected.
			if(AppSettings.SortSettings.KeepSelectedUnit && _prevSelectedUnitRowId > 0)
			{
				SelectedDtlRow = Lines.FirstOrDefault(l => l.Id == _prevSelectedUnitRowId);
			}
			else
			{
				SelectedDtlRow = Lines.FirstOrDefault();
			}
		}
	}
}
