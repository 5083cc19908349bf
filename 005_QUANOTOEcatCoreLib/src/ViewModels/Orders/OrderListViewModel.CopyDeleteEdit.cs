/*
 * Copies, pastes, deletes and edits orders, job scenarios and units for the order list, and opens
 * the export, import and RALRITO dialogs. Most repository calls return a result whose Result holds
 * either data or an Exception. That exception is either shown to the user right away or rethrown
 * into a catch block that logs it, shows an error and sends telemetry. Copy state lives in
 * _copyScenarioId and UnitsCopied: the copy methods fill it and the paste methods read it, so a
 * copy must come before its paste. After a change, the view is rebuilt with RefreshOrder,
 * ReloadScenario or LoadSelectedOrder, and IsBusy is set around the longer steps.
 */
using QUANOTO.DataAccess.Models.Domain.Enums;
using QUANOTO.DataAccess.Repository;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.EcatCloud.Application.Models;
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Net.Http;
using System.Windows;
using System.Windows.Threading;
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Helpers;
using QUANOTO.Ecat.CoreLib.Helpers.Extensions;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Messages.Types;
using QUANOTO.Ecat.CoreLib.Models.Presentation;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.Ecat.Types;
using QUANOTO.FeatureStrings;
using QUANOTO.Models.Ecat32Db;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.DependencyInjection;
using Serilog;
using MessageBoxButton = QUANOTO.Ecat.Types.MessageBoxButton;
using MessageBoxResult = QUANOTO.Ecat.Types.MessageBoxResult;
using Task = System.Threading.Tasks.Task;
using System.IO;
using Newtonsoft.Json;
using System.Text.Json;
using QUANOTO.Ecat.Integration;
using QUANOTO.Ecat.Reporting;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.Domain;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Orders;

public partial class OrderListViewModel : ViewModelBase, INavigableViewModel
{
    /// <summary>
    /// Duplicates the selected order through the repository, adds the copy as a new row in the list
    /// and records a Create entry in its change history.
    /// </summary>
    public void CopyOrder()
    {
        try
        {
            // With no order selected, id 0 is passed and the repository decides the outcome.
            var order = OrderRepo.CopyOrder(SelectedOrder?.Id ?? 0);
            
            // Check for exceptions
            if(order.Result is Exception exCl)
            {
                // A repository failure is shown in a dialog and logged, and nothing is added to
                // the list.
                var result = new Result(true, "Copy Order Error", "There was an error copying the selected order.")
                {
                    Error = exCl,
                };
                Log.Error(exCl, $"[{nameof(OrderListViewModel)}]");
                ShowErrorMessage(result);
                return;
            }
            
            // If Result is not an OrderHeader, orderOg is null and the next line throws into the
            // outer catch, which only logs.
            var orderOg = order.Result as OrderHeader;
            InsertNewOrderRow(orderOg.ToJobModel());

            // Both id arguments are the new order's id, so the history entry points at the copy
            // itself.
            OrderRepo.AddChangeHistory(new OrderChangeHistory(orderOg.Id, orderOg.Id, nameof(OrderHeader), OrderChangeType.Create, null));
        }
        catch (Exception error)
        {
            // Exceptions caught here are only logged; the user sees no message.
            Log.Error(error, $"[{nameof(CopyOrder)}]");
        }
    }

    /// <summary>
    /// Stores the scenario to paste later; refreshing the paste command's CanExecute lets its
    /// binding react to the new id.
    /// </summary>
    private void CopyScenario()
    {
        _copyScenarioId = SelectedScenario.Id;
        PasteScenarioCmd.NotifyCanExecuteChanged();
    }

    // Works without copy and paste
    public void CopyScenarioToCurrentOrder()
    {
        // Copy and paste run back to back on the selected scenario and order, and the finally
        // block clears IsBusy even if either one throws.
        try
        {
            IsBusy = true;
            CopyScenario();
            PasteScenario();
        }
        finally
        {
            IsBusy = false;
        }
    }

    /// <summary>
    /// Fills UnitsCopied with each selected non-adder unit and its line item adders, and enables
    /// CanPasteUnit when at least one was collected.
    /// </summary>
    public void CopyUnits()
    {
        // A null SelectedScenario also takes this branch, because null != 0 is true, so the
        // snackbar shows and nothing is copied.
        if (SelectedScenario?.IsRecycled != 0)
        {
            Messenger.Send(new SnackbarUpdateMessage(new("Recycled scenarios can't be edited", TimeSpan.FromSeconds(2))));
            return;
        }

        // Check to see if they are mixed input sources
        var inputSources = UnitsSelected.Select(u => u.UnitInputSourceId).Distinct();
        // Selecting units with input sources 1 and 2 gives two distinct values, so the copy is
        // refused.
        if (inputSources.Count() > 1)
        {
            ShowErrorMessage(new Result(true, "Copy Units Error", "Mixed unit input sources are not allowed." + System.Environment.NewLine
                                                                                                        + "Only select units from a single source"), false);
            return;
        }

        // The old clipboard is cleared only after both checks pass; an early return above keeps
        // the previous UnitsCopied and CanPasteUnit as they were.
        UnitsCopied.Adders.Clear();
        UnitsCopied.IsNewOrder = false;
        UnitsCopied.FromScenarioId = SelectedScenario.Id;
        CanPasteUnit = false;
        try
        {
            // Get any pairs that we'll need
            var selectedIds = UnitsSelected.Select(u => u.Id).ToList();
            // Asks for the ids of split pairs that belong with the selection, so a pair is copied
            // whole.
            var result = OrderRepo.GetSplitPairIds(selectedIds);
            if (result.Result is Exception ex) { throw ex; }

            var pairIds = result.Result as List<long>;
            foreach (var id in pairIds)
            {
                if (!selectedIds.Contains(id))
                {
                    // this is the entire dtl that is a pair
                    var dtl = SelectedScenario.OrderDetails.First(d => d.Id == id).ToUnitModel();
                    // Partners that were not selected are added to UnitsSelected itself, so the
                    // selection grows as well as the copy.
                    UnitsSelected.Add(dtl);
                }
            }

            foreach (var um in UnitsSelected)
            {
                // Adder rows are not copied on their own; their adders are looked up again from
                // each unit's feature string.
                if (um.UnitType != "Adder")
                {
                    var fs = FeatureString.CreateInstance(um.ProductDesc);
                    var adders = UnitRepo.GetUnitLineItemAdders(fs);
                    var odl = SelectedScenario.OrderDetails.First(d => d.Id == um.Id);
                    UnitsCopied.Adders.Add(new KeyValuePair<OrderDetail, List<UnitLineItemAdder>>(odl, adders));
                }
            }

            // If every selected row was an adder, the count is zero and pasting stays disabled.
            CanPasteUnit = UnitsCopied.Adders.Count != 0;
        }
        catch (Exception error)
        {
            Log.Error(error, "[Copy Units]");
            // Telemetry reports only the units collected before the failure, so the list can be
            // partial or empty.
            var unitDescriptions = UnitsCopied.Adders.Select(a => a.Key.ProductDesc).ToList();
            string unitDescriptionsString = string.Join(",", unitDescriptions);

            var operatingConditions = UnitsCopied.Adders.Select(a => a.Key.OperatingConditions).ToList();
            string operatingConditionsString = string.Join(",", operatingConditions);

            TelemetryService.SendErrorTelemetryAsync(error, User.AuthedInfo.Email, "OrderListViewModel.CopyUnits", AppSettings, _serviceProvider, unitDescriptionsString, operatingConditionsString);
        }

    }
    
    /// <summary>
    /// PasteUnits reads the UnitsCopied left by CopyUnits; when CopyUnits returns early, any
    /// earlier copy is what gets pasted.
    /// </summary>
    public void CopyUnitsToCurrentScenario()
    {
        CopyUnits();
        PasteUnits();
    }

    /// <summary>
    /// The parameterless form deletes the currently selected scenario.
    /// </summary>
    private void DeleteScenario() => DeleteScenario(null);

    /// <summary>
    /// Asks for confirmation, then deletes the scenario, reloads the order and clears the copy id
    /// if that scenario was the one copied.
    /// </summary>
    public void DeleteScenario(JobScenario? jobScenario)
    {
        if(jobScenario == null)
        {
            jobScenario = SelectedScenario;
        }
        
        var msgBox = AppService.GetInstance().ServiceProvider.GetService<IMessageBoxService>();
        var resp = msgBox.ShowMessageBox("This will permanently remove the job scenario; continue?", "Delete Job Scenario", MessageBoxButton.YesNo);
        // The confirmation comes before the number check, so confirming a delete of scenario 1
        // does nothing.
        if(resp != MessageBoxResult.Yes) { return; }

        // Scenario numbers of 1 or below are never deleted; for example, ScenarioNbr 1 returns
        // here.
        if (jobScenario.ScenarioNbr <= 1) return;
        try
        {
            IsBusy = true;
            var result = OrderRepo.DeleteJobScenario(jobScenario);
            // The order is refreshed before the result is checked, so the view reloads even when
            // the delete failed.
            RefreshOrder(SelectedOrder.ToJobModel());
            if (result.Result is Exception ex) { throw ex; }

            // if exits in _copyScenarioIds, remove it
            if (jobScenario.Id == _copyScenarioId)
            {
                // Zero disables PasteScenario, which only acts when _copyScenarioId > 0, so a
                // deleted scenario is never pasted.
                _copyScenarioId = 0;
            }
        }
        catch (Exception error)
        {
            Log.Error(error, $"[{nameof(OrderListViewModel)}]");
            var result = new Result(true, "ECat 6 Error", "There was an error deleting the job scenario")
            {
                Error = error,
            };
            ShowErrorMessage(result);

            TelemetryService.SendErrorTelemetryAsync(error, User.AuthedInfo.Email, "OrderListViewModel.DeleteJobScenario", AppSettings, _serviceProvider);
        }
        finally { IsBusy = false; }
    }

    /// <summary>
    /// Confirms, then deletes the selected units together with the adders found from their feature
    /// strings, and moves the selected row to a remaining unit.
    /// </summary>
    public void DeleteUnits()
    {
        var title = "Delete Confirmation";
        var message = "Do you want to permanantly delete the selected units?";
        var msgBox = AppService.GetInstance().ServiceProvider.GetService<IMessageBoxService>();

        // An empty selection is also turned away here, with the same recycled-scenario text.
        if (SelectedScenario.IsRecycled != 0 || UnitsSelected.Count <= 0)
        {
            Messenger.Send(new SnackbarUpdateMessage(new("Recycled scenarios can't be edited", TimeSpan.FromSeconds(2))));
            return;
        }

        // A single adder in the selection blocks the whole delete.
        if (UnitsSelected.Any(s => s.UnitType == "Adder"))
        {
            message = "Automatic line item adders can't be deleted manually; the unit options should be updated";
            title = "ECat 6 Unit Delete";

            msgBox.ShowMessageBox(message, title, MessageBoxButton.OK);
            TelemetryService.SendInfoTelemetryAsync($"Automatic line item adders can't be deleted manually", User.AuthedInfo.Email, "OrderListViewModel.DeleteUnits", AppSettings, _serviceProvider);
            return;
        }
        
        var response = msgBox.ShowMessageBox(message, title, MessageBoxButton.YesNo);
        if(response != MessageBoxResult.Yes)
        {
            return;
        }

        List<OrderDetailAdderPair> details = [];
        try
        {
            IsBusy = true;
            foreach (var um in UnitsSelected)
            {
                var fs = FeatureString.CreateInstance(um.ProductDesc);
                var odl = SelectedScenario.OrderDetails.First(d => d.Id == um.Id);
                if (fs != null)
                {
                    // The adder list from the feature string is passed along so the repository can
                    // delete those adders with the unit.
                    details.Add(new OrderDetailAdderPair(odl, UnitRepo.GetUnitLineItemAdders(fs), null));
                    continue;
                }

                // When no feature string can be built, the unit is sent with no adders.
                details.Add(new OrderDetailAdderPair(odl, null, null));
            }

            var result = OrderRepo.DeleteOrderDetails(details);
            if (result.Result is Exception exCL) { throw exCL; }

            // Only the ids the repository reports as deleted are taken out of the local scenario.
            var deletedIds = result.Data<List<long>>();
            foreach(long id in deletedIds)
            {
                SelectedScenario.OrderDetails.RemoveAll(dtl => dtl.Id == id);
            }

            ReloadScenario(SelectedScenario.Id);
            if (SelectedScenario.OrderDetails.Any(dtl => dtl.IsRecycled == 0))
            {
                // Selects the row of the first non-recycled detail; Lines must hold a row with
                // that id or First throws into the catch.
                SelectedDtlRow = Lines.First(x => x.Id == SelectedScenario.OrderDetails.First(dtl => dtl.IsRecycled == 0).Id);
            }
            else
            {
                SelectedDtlRow = null;
            }
            
            // The forecasting cloud header is updated only after a delete that succeeded.
            UpdateForecastingCloudOrderHeader(SelectedOrder);
        }
        catch (Exception error)
        {
            Log.Error(error, $"[{nameof(OrderListViewModel)}]");
            var result = new Result(true, "ECat 6 Error", "There was an error deleting the units")
            {
                Error = error,
            };
            ShowErrorMessage(result);

            List<string> descriptionList = UnitsSelected.Select(u => u.ProductDesc).ToList();
            string descriptions = string.Join(",", descriptionList);
            TelemetryService.SendErrorTelemetryAsync(error, User.AuthedInfo.Email, "OrderListViewModel.DeleteUnits", AppSettings, _serviceProvider, descriptions, "");
        }
        finally { IsBusy = false; }


    }

    /// <summary>
    /// Launch the dialog to edit the scenario info
    /// </summary>
    private void EditScenario()
    {
        // The scenario is reloaded once the dialog closes, whatever the dialog returned.
        if (SelectedOrder == null || SelectedScenario == null) { return; }
        var dialogService = AppService.GetInstance().ServiceProvider.GetService<IDialogService>();
        
        var dialogCtx = new EditJobScenarioViewModel();
        dialogCtx.SetData(SelectedScenario);
        dialogService.ShowEditJobScenarioDialog(dialogCtx);

        ReloadScenario(SelectedScenario.Id);
    }

    /// <summary>
    /// Opens the multiplier dialog for an editable scenario and refreshes the order only when the
    /// dialog returns OK.
    /// </summary>
    public void EditLineMultiplier()
    {
        if (SelectedScenario.IsRecycled == 0)
        {
            var dialogService = AppService.GetInstance().ServiceProvider.GetService<IDialogService>();
            var dialogContext = new EditMultiplierViewModel();
            dialogContext.SetData(SelectedOrder);

            if (dialogService.ShowEditMultiplierDialog(dialogContext) == DialogResult.OK)
            {
                RefreshOrder(SelectedOrder.ToJobModel());
            }
            return;
        }
        Messenger.Send(new SnackbarUpdateMessage(new("Recycled scenarios can't be edited", TimeSpan.FromSeconds(2))));
    }

    /// <summary>
    /// Runs the RALRITO edit through a process view model, with main-window and busy state changed
    /// on the UI thread through the Dispatcher.
    /// </summary>
    private async void EditRalritoUnit(RalritoUnitEditInfo editInfo)
    {
        RalritoProcessViewModel? dialogCtx = null;
        if (Ralrito.IsValid)
        {
            try
            {
                dialogCtx = new(editInfo)
                {
                    JobScenario = SelectedScenario,
                };
                // The main window shows a centered message and dialog overlay while RALRITO runs,
                // and editing is disabled.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    var mainVm = (Application.Current.MainWindow.DataContext as MainViewModel);
                    mainVm.CenterMsg = "Launching RALRITO...";
                    mainVm.IsDialogOpen = true;
                    IsBusy = true;
                    CanEditData = false;
                });
                if (dialogCtx.StartWinTads())
                {
                    dialogCtx.ProcessRalritoInfo();
                    dialogCtx.Close();
                    // The scenario is reloaded only when the process returns a DBResult whose
                    // ResultCode is above zero.
                    var result = (dialogCtx.Result.Data as DBResult);
                    if (result != null && result.ResultCode > 0)
                    {
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            ReloadScenario(SelectedScenario.Id);
                        });
                    }
                }
            }
            catch (Exception error) { Log.Error(error, "[RALRITO]"); }
            finally
            {
                dialogCtx?.Dispose();
                IsBusy = false;
                // The message reports IsBusy going from true to false so listeners outside this
                // view model see the change.
                Messenger.Send(new IsBusyPropertyChangedMessage(this, nameof(IsBusy), true, false));
            }
        }
        else
        {
            var result = new Result { IsError = true, Title = "RALRITO Not Available", Message = "RALRITO is not available.  Please ensure RALRITO is installed and configured properly." };
            ShowErrorMessage(result);
        }
        // Runs in both branches and restores the main window and editing state set before the
        // launch.
        Application.Current.Dispatcher.Invoke(() =>
        {
	    var mainVm = (Application.Current.MainWindow.DataContext as MainViewModel);
	    mainVm.CenterMsg = "";
	    mainVm.IsDialogOpen = false;
            IsBusy = false;
            CanEditData = true;
        });
    }

    /// <summary>
    /// Shows the export dialog for the selected order; the finally block disposes the dialog model,
    /// and a null model is skipped.
    /// </summary>
    public void ExportOrder()
    {
        ExportOrderViewModel dialogContext = null;
        try
        {
            if (SelectedOrder == null) { return; }
            var dialogService = AppService.GetInstance().ServiceProvider.GetService<IDialogService>();
            dialogContext = new ExportOrderViewModel();
            dialogContext.SetData(SelectedOrder);
            dialogService?.ShowExportOrderDialog(dialogContext);
        }
        catch (Exception error)
        {
            Log.Error(error, $"[{nameof(OrderListViewModel)}.{nameof(ExportOrder)}]");
        }
        finally
        {
            dialogContext?.Dispose();
        }

    }

    /// <summary>
    /// After the import dialog closes, the national account picker is set to match the selected
    /// order's NationalID.
    /// </summary>
    public void ImportOrder()
    {
        var dialogService = AppService.GetInstance().ServiceProvider.GetService<IDialogService>();
        var dialogContext = new ImportOrderViewModel();
        dialogService.ShowImportOrderDialog(dialogContext);
        
        //Check in the spot that the folks didn't add in the imported nationalID
        try
        {
            // If SelectedOrder is null this throws, and the finally block still disposes the
            // dialog model.
            if (NationalAccountList.Any(account => account.NationalAccountId == SelectedOrder.NationalID))
            {
                SelectedNationalAccount = NationalAccountList.FirstOrDefault(account => account.NationalAccountId == SelectedOrder.NationalID);
            }
            else if (SelectedOrder.NationalID.HasValue)
            {
                // An id found only in StaticData is added to the list; if no match exists, null is
                // added and selected.
                var nationalAccount = StaticData.NationalAccounts.FirstOrDefault(account => account.NationalAccountId == SelectedOrder.NationalID);
                NationalAccountList.Add(nationalAccount);
                SelectedNationalAccount = nationalAccount;
            }
            else
            {
                // With no national id, the first entry is chosen, which needs a non-empty list.
                SelectedNationalAccount = NationalAccountList[0];
            }
        }
        finally
        {
	    dialogContext.Dispose();
	}
    }

    /// <summary>
    /// Copies the stored scenario into the selected order, reloads it and selects the last
    /// scenario; any failure is shown, with the exception attached when there is one.
    /// </summary>
    private void PasteScenario()
    {
        if (_copyScenarioId > 0 && SelectedOrder is not null)
        {
            var result = OrderRepo.CopyScenario(_copyScenarioId, SelectedOrder.Id);

            if (result.ResultCode > 0)
            {
                LoadSelectedOrder(SelectedOrder.Id, false);
                SelectedScenario = Scenarios.Last();
                return;
            }
            
            
            // A ResultCode of zero or below shows this error even when Result holds no exception.
            var srvResult = new Result(true, "E6 Copy Scenario Error", "There was an error copying the job Scenario");
            if (result.Result is Exception er)
            {
                srvResult.Error = er;
                Log.Error(er, $"[{nameof(PasteScenario)}]");
            }
            ShowErrorMessage(srvResult);
        }
    }
}
