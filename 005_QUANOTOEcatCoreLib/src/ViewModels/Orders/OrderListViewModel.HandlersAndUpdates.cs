/*
 * Handles the order list screen's messages and commands and keeps the selected order, its
 * scenarios and the AllOrders and Orders row collections in step. Edits are written through
 * OrderRepo first. The in-memory objects are then replaced at matching indexes, and RefreshOrder
 * pushes the changed JobModel back into Orders, re-filtering by status when the row no longer fits
 * the filter. Repricing, move and lead-time work open dialogs through an IDialogService resolved
 * from AppService's service provider. Of the navigation members, only GetViewState and
 * SetViewState do anything: they store and return _viewState.
 */
using QUANOTO.Domain.Delegates;
using QUANOTO.Domain.Extension;
using QUANOTO.Domain.Types;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Configuration;
using QUANOTO.Ecat.CoreLib.Helpers;
using QUANOTO.Ecat.CoreLib.Helpers.Extensions;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models.Presentation;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.EcatCloud.Application.Models;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.DependencyInjection;
using Serilog;
using System;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;


namespace QUANOTO.Ecat.CoreLib.ViewModels.Orders
{
    public partial class OrderListViewModel : ViewModelBase, INavigableViewModel
    {
        /// <summary>
        /// Registers one handler per message type when the view model is activated. Each lambda
        /// receives the recipient as r and calls through it rather than capturing this.
        /// </summary>
        protected override void OnActivated()
        {
            Messenger.Register<OrderListViewModel, OrderAddMessage>(this, (r, m) => { r.InsertNewOrderRow(m.Value); });
            Messenger.Register<OrderListViewModel, OrderLoadMessage>(this, (r, m) => { r.LoadSelectedOrder(m.Value, m.IsRefresh); });
            Messenger.Register<OrderListViewModel, ShowFindMessage>(this, (r, m) => { r.IsShowFindFilterVisible = m.NewValue; });
            // The async lambda is not awaited by the messenger, so Send can return while
            // OnOrderUpdated is still awaiting its forecasting calls.
            Messenger.Register<OrderListViewModel, OrderUpdateMessage>(this, async (r, m) => { await r.OnOrderUpdated(m.Value);});
            Messenger.Register<OrderListViewModel, DialogCloseMessage>(this, (r, m) => { r.OnDialogClosed(m); });
            Messenger.Register<OrderListViewModel, RepriceOrderMessage>(this, (r, m) => { r.OnRepriceOrder(m.Value); });
            Messenger.Register<OrderListViewModel, JobScenarioUpdateMessage>(this, (r, m) => { r.OnJobScenarioUpdated(m.Value); });
            Messenger.Register<OrderListViewModel, UpdateForecastingMessage>(this, (r, m) => { r.UpdateForecastingOnAddedUnit();});
            Messenger.Register<OrderListViewModel, CanEditChangedMessage>(this, (r, m) => { r.OnCanEditChanged(m.PropertyName, m.NewValue);});
        }

        /// <summary>
        /// Maps the property name carried by CanEditChangedMessage onto the matching flag. Any
        /// other name is ignored.
        /// </summary>
        private void OnCanEditChanged(String propertyName, bool canEdit)
        {
            switch (propertyName)
            {
                case "CanEditUnits":
                    CanEditUnits = canEdit;
                    break;
                case "CanAddUnits":
                    CanAddUnits = canEdit;
                    break;
            }
        }    

        /// <summary>
        /// Clears CurrentDialog on every DialogCloseMessage, whichever dialog sent it.
        /// </summary>
        protected virtual void OnDialogClosed(DialogCloseMessage msg)
        {
            CurrentDialog = null;
        }

        /// <summary>
        /// Reloads the scenario from the repository by id instead of using the message payload, so
        /// the lists hold the stored version. A null payload, or a ResultCode of 0 or less, leaves
        /// every collection untouched.
        /// </summary>
        private void OnJobScenarioUpdated(JobScenario jobScenario)
        {
            if (jobScenario != null)
            {
                IsBusy = true;
                try
                {
                    var js = OrderRepo.GetJobScenario(jobScenario.Id);
                    if (js.ResultCode > 0)
                    {
                        var data = js.Data<JobScenario>();
                        // Links the reloaded scenario back to the currently selected order.
                        data.OrderHeader = SelectedOrder;

                        // An unknown id is appended to both lists. A known id is replaced in
                        // place, and the index found in SelectedOrder.JobScenarios is reused for
                        // Scenarios, so both lists must hold scenarios in the same order. For
                        // example, if the scenario is third in JobScenarios (idx 2), Scenarios[2]
                        // is replaced as well.
                        if (!Scenarios.Any(x => x.Id == jobScenario.Id))
                        {
                            SelectedOrder.JobScenarios.Add(data);
                            Scenarios.Add(data);
                        }
                        else
                        {
                            var idx = SelectedOrder.JobScenarios.IndexOf(x => x.Id == jobScenario.Id);
                            SelectedOrder.JobScenarios[idx] = data;
                            Scenarios[idx] = data;
                        }

                        // Writes the backing fields directly, so the product and recycled filters
                        // are off before the scenario is selected, and any setter logic for those
                        // properties is bypassed.
                        _isShowTulsaProduct = false;
                        _isShowLongviewProduct = false;
                        _isUnitRecycledFilter = false;
                        SelectedScenario = data;
                    }
                }
                catch (Exception e)
                {
                    Log.Error(e, "[OnJobScenarioUpdated]");
                }
                finally
                {
                    IsBusy = false;
                }
            }
        }

        /// <summary>
        /// Makes the updated header the selected order and then syncs forecasting. When
        /// IsForecastable is 1, a forecasting header is added only if validation passes and none
        /// exists yet. Any other value deletes it. The matching JobModel in AllOrders is then
        /// rebuilt from the header and pushed to the visible rows.
        /// </summary>
        private async Task OnOrderUpdated(OrderHeader updatedOrder)
        {
            if (updatedOrder != null)
            {
                SelectedOrder = updatedOrder;
                if(updatedOrder.IsForecastable == 1)
                {
                    if (ForecastableValidation(updatedOrder) && updatedOrder.ForecastableOHs.Count == 0)
                    {
                        await AddForecastingOrderHeader(updatedOrder.Id);
                    }
                }
                else
                {
                    await DeleteForecastingOrderHeader(updatedOrder.Id);
                }
                JobModel job = AllOrders.FirstOrDefault(jm => jm.Id == updatedOrder.Id);
                
                AllOrders[AllOrders.IndexOf(job)] = EntityToModel.UpdateJobModel(updatedOrder, job);
                RefreshOrder(job);

                LoadNationalAccounts();
                if (updatedOrder.NationalID != null)
                {
                    // FirstOrDefault yields null when no national account has that id. A null
                    // NationalID leaves the current selection unchanged.
                    SelectedNationalAccount = StaticData.NationalAccounts.FirstOrDefault(account => account.NationalAccountId == updatedOrder.NationalID);
                }

            }
        }
        /// <summary>
        /// Skips repricing when this order was the last one repriced, unless force is true. For
        /// example, orderId 42 with _prevSelctedOrderRowId 42 and force false does nothing. The
        /// dialog is shown only when the scenario yields reprice rows. After a successful reprice,
        /// a primary scenario also gets a new price version and row totals.
        /// </summary>
        private void OnRepriceOrder(long orderId, bool force = false)
        {
           
            if ((orderId != _prevSelctedOrderRowId) || (force == true))
            {
                // Captured before the dialog so the same scenario is reloaded afterwards. It is 0
                // when no scenario is selected.
                long scenarioId = SelectedScenario?.Id ?? 0;

                var repriceVm = new RepriceOrderViewModel {ForceReprice = force };
                try
                {
                    repriceVm.SetData(SelectedScenario);
                    repriceVm.SetNationalAcctId(SelectedNationalAccount?.NationalAccountId ?? 0);

                    if (repriceVm.RepriceData.Count > 0)
                    {
                        IDialogService dlgSvc = (IDialogService)AppService.GetInstance().ServiceProvider.GetService(typeof(IDialogService));
                        if (dlgSvc != null)
                        {
                            Result result = dlgSvc.ShowRepriceDialog(repriceVm);
                            if (result.IsError)
                            {
                                result.Title = "Reprice Order Error";
                                result.Message = "There was an error repricing the selected order." + Environment.NewLine + "Contact support for assistance";
                                ShowErrorMessage(result, true);
                            }
                            else
                            {
                                // Only the primary scenario's reprice changes the order header's
                                // price version and the totals shown on the order row.
                                if (SelectedScenario.IsPrimary)
                                {
                                    double priceVersion = OrderRepo.UpdateOrderHeaderPriceVersion(orderId);
                                    if (SelectedOrderRow != null)
                                    {
                                        SelectedOrderRow.PriceVer = priceVersion;
                                        SelectedOrderRow.VersionCheck = SelectedOrder.VersionCheck;
                                        SelectedOrderRow.TotalListPrice = SelectedOrder.TotalListPrice;
                                    }
                                }
                                // Recording the id here makes the next non-forced call for the
                                // same order a no-op.
                                _prevSelctedOrderRowId = orderId;
                                RefreshOrder(SelectedOrderRow);
                                ReloadScenario(scenarioId);
                            }

                        }
                    }
                }
                catch (Exception e)
                {
                    Log.Error(e, "[OnRepriceOrder]");
                }
                finally
                {
                    // The reprice view model is disposed on every path, including when no dialog
                    // was shown or an exception was logged.
                    repriceVm.Dispose();
                }
            }

        }

        #region Command Actions

        /// <summary>
        /// Announces busy state through the messenger, then loads unit price details on a
        /// background task so the UI thread is not held by the lookup.
        /// </summary>
        private void ShowPriceDetail()
        {
            IsBusy = true;
            try
            {
                if (SelectedDtlRow != null)
                {
                    Messenger.Send(new IsBusyPropertyChangedMessage(this, "IsBusy", false, true));
                    PriceDetailViewModel priceVm = new PriceDetailViewModel();
                    priceVm.SetNationalAcctId(SelectedNationalAccount?.NationalAccountId ?? 0);
                    Task.Factory.StartNew(() =>
                    {
                        // Finds the OrderDetail in the selected scenario whose id matches the
                        // selected detail row.
                        priceVm.GetUnitPriceDetails(SelectedScenario.OrderDetails.First(d => d.Id == SelectedDtlRow.Id));
                    });
                }
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Keeps lines whose recycled flag matches IsUnitRecycled (true maps to 1, false to 0) and
        /// whose description IsTulsaProduct accepts. A null description is tested as an empty
        /// string.
        /// </summary>
        private void ShowTulsaProducts()
        {
            if (Scenarios.Count >= 1 && SelectedScenario != null)
            {
                LoadLines(SelectedScenario.OrderDetails.Where(o => o.IsRecycled == (IsUnitRecycled ? 1 : 0) && IsTulsaProduct(o.ProductDesc ?? "")).ToList());
            }
        }

        /// <summary>
        /// Complement of ShowTulsaProducts within the same recycled state. For example, with
        /// IsUnitRecycled false, a detail with IsRecycled 0 that IsTulsaProduct rejects appears
        /// here only.
        /// </summary>
        private void ShowLongviewProducts()
        {
            if (Scenarios.Count >= 1 && SelectedScenario != null)
            {
                LoadLines(SelectedScenario.OrderDetails.Where(o => o.IsRecycled == (IsUnitRecycled ? 1 : 0) && !IsTulsaProduct(o.ProductDesc ?? "")).ToList());
            }
        }

        /// <summary>
        /// Hands all details of the selected scenario to the move dialog.
        /// </summary>
        public void ShowMoveDlg()
        {
            IDialogService dlgSvc = (IDialogService)AppService.GetInstance().ServiceProvider.GetService(typeof(IDialogService));
            var moveVm = new MoveDtlRowViewModel();
            moveVm.SetData(SelectedScenario.OrderDetails);
            dlgSvc.ShowMoveDtlRowDialog(moveVm);
        }

        #endregion

        #region Sorting 

        /// <summary>
        /// Orders units by PriorityIndex ascending. For example, 3 against 5 gives a negative
        /// result, so the unit with 3 sorts first.
        /// </summary>
        protected static int CompareLines(UnitModel dtl1, UnitModel dtl2)
        {
            int priority1 = dtl1.PriorityIndex;
            int priority2 = dtl2.PriorityIndex;

            return priority1.CompareTo(priority2);
        }

        public void SortUnitsSelected()
        {
            UnitsSelected.Sort(CompareLines);
        }

        #endregion

        /// <summary>
        /// Returns whatever SetViewState last stored, or null if it was never set.
        /// </summary>
        public object GetViewState()
        {
            return _viewState;
        }

        public void OnNavigatedBack(object parameter = null)
        {
        }

        public void OnNavigatedTo(object parameter = null)
        {
        }

        public void OnNavigatingFrom(object parameter = null)
        {
        }

        public void OnNavigatingTo(object parameter = null)
        {
        }

        public void SaveAndNavigateBack()
        {
        }

        public void SetData(object data)
        {

        }

        public void SetViewState(object viewState)
        {
            _viewState = viewState;
        }

        public override void UpdateAppSettings(AppSettings appSettings)
        {
            base.UpdateAppSettings(appSettings);
        }

        #region Refresh Methods 

        /// <summary>
        /// Pushes a changed JobModel into the visible rows while IsDataRefresh is true. For a row
        /// already in Orders, work is done only when it is the selected order: its RowNo is kept,
        /// AllOrders and Orders are replaced, and the row is reselected with the order's total. A
        /// row not yet in Orders is appended after the highest RowNo, so with a maximum of 7 it
        /// gets 8.
        /// </summary>
        public void RefreshOrder(JobModel updatingJob)
        {
            try
            {
                IsDataRefresh = true;
                if (updatingJob != null)
                {
                    if (Orders.Any(x => x.Id == updatingJob.Id))
                    {
                        if (SelectedOrder?.Id == updatingJob.Id)
                        {
                            // Carries over the displayed row number because the incoming model
                            // comes from the order header rather than the grid.
                            updatingJob.RowNo = Orders.First(x => x.Id == updatingJob.Id).RowNo;
                            var updateIndex = AllOrders.IndexOf(AllOrders.First(j => j.Id == updatingJob.Id));
                            if (updateIndex != -1)
                            {
                                AllOrders[updateIndex] = updatingJob;
                            }
                            Orders.Refresh(x => x.Id == updatingJob.Id, updatingJob);
                            SelectedOrderRow = Orders.FirstOrDefault(x => x.Id == SelectedOrder?.Id);
                            SelectedOrderRow.TotalListPrice = SelectedOrder?.TotalListPrice ?? decimal.Zero;
                            base.OnPropertyChanged("SelectedOrderRow");
                            base.OnPropertyChanged("Orders");
                        }
                    }
                    else
                    {
                        updatingJob.RowNo = Orders.Max(x => x.RowNo) + 1;
                        Orders.Add(updatingJob);
                    }

                    // Re-filters when a non-Active filter no longer matches the job's status, or
                    // when the Active filter meets an archived job. For example, filter "Active"
                    // with status "Archive" re-filters, while filter "Archive" with status
                    // "Archive" does not.
                    if ((SelectedStatusFilter.StatusName != updatingJob.Status && SelectedStatusFilter.StatusName != "Active") || (SelectedStatusFilter.StatusName == "Active" && updatingJob.Status == "Archive"))
                    {
                        RefreshOrdersAfterFilter(true);
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(e, "[OrderListViewModel]");
                // Errors are logged and sent as telemetry with the user's email and method name.
                // They are not rethrown, and the finally block still clears IsDataRefresh.
                TelemetryService.SendErrorTelemetryAsync(e, User.AuthedInfo.Email, $"{nameof(OrderListViewModel)}.{nameof(RefreshOrder)}", AppSettings, _serviceProvider);
            }
            finally
            {
                IsDataRefresh = false;
            }
        }

        #endregion

        #region Pricing Methods 

        /// <summary>
        /// Forces a reprice of the selected order, bypassing the same-order check in
        /// OnRepriceOrder.
        /// </summary>
        private void UpdatePricing()
        {
            if (SelectedOrder != null)
            {
                OnRepriceOrder(SelectedOrder?.Id ?? 0, true);
            }
        }

        /// <summary>
        /// Makes the selected scenario primary in the repository. On success, the order total
        /// becomes the sum of ListTotal over non-recycled details. For example, 100 and 250 with a
        /// recycled 40 give 350. That total is copied to the order and its row before the cloud
        /// forecasting header is updated.
        /// </summary>
        private void UpdatePrimaryScenario()
        {
            if (SelectedScenario != null)
            {
                try
                {
                    IsBusy = true;
                    DBResult dbResult = OrderRepo.ResetPrimaryScenario(this.SelectedScenario);
                    if (dbResult.ResultCode > 0)
                    {
                        decimal total = this.SelectedScenario.OrderDetails.Where(od => od.IsRecycled == 0).Sum(od => od.ListTotal);
                        SelectedOrder.TotalListPrice = total;
                        SelectedOrderRow.TotalListPrice = total;
                        RefreshOrder(SelectedOrderRow);
                        OnPropertyChanged("SelectedOrderRow");
                        OnPropertyChanged("SelectedScenario");
                        OnPropertyChanged("Scenarios");
                        UpdateForecastingCloudOrderHeader(SelectedOrder);
                    }
                    else
                    {
                        // On failure, a message is shown only when the result carries an
                        // Exception. Other failure payloads are silently dropped.
                        Exception ex = dbResult.Result as Exception;
                        if (ex != null)
                        {
                            Log.Error(ex, "[UpdatePrimaryScenario]");
                            Result result = new Result(true, "E6 Job Scenario Error", ex.Message) { Error = ex };
                            ShowErrorMessage(result, true);
                        }
                    }
                }
                finally
                {
                    IsBusy = false;
                }
            }
        }

        #endregion

        #region Scenario Methods 

        /// <summary>
        /// Rejects empty names and requires that exactly one scenario of the selected order carries
        /// the name. A second scenario with the same name fails the check. A repository failure is
        /// shown and logged only when the result is an Exception.
        /// </summary>
        public void UpdateScenarioName(JobScenario jobScenario, bool scenarioOnly)
        {
            if (jobScenario != null)
            {
                if (!string.IsNullOrEmpty(jobScenario.Name))
                {
                    if (SelectedOrder.JobScenarios.Count(js => js.Name.Equals(jobScenario.Name)) == 1)
                    {
                        Exception ex = OrderRepo.UpdateJobScenario(jobScenario, scenarioOnly).Result as Exception;
                        if (ex != null)
                        {
                            Result result = new Result(true, "E6 Error", ex.Message);
                            ShowErrorMessage(result, true); Log.Error(ex, "[UpdateScenario]");
                        }
                    }
                    else
                    {
                        ShowErrorMessage(new Result(true, "E6 Scenario Error", "Scenario names have to be unique"), true);
                    }
                }
                else
                {
                    ShowErrorMessage(new Result(true, "E6 Scenario Error", "Scenario names can't be empty"), true);
                }
            }
        }

        /// <summary>
        /// Moves the scenario to a new position in the repository and then reloads the whole order
        /// with refresh, so scenario numbers come from storage. On failure it shows the error and
        /// returns early. The finally block still clears IsBusy and re-evaluates the four move
        /// commands.
        /// </summary>
        private void UpdateScenarioPosition(JobScenario jobScenario, int newNumber)
        {
            try
            {
                IsBusy = true;
                Exception ex = OrderRepo.MoveJobScenario(jobScenario, newNumber).Result as Exception;

                if (ex != null)
                {
                    Result result = new Result(true, "E6 Move Scenario Error", ex.Message) { Error = ex };
                    ShowErrorMessage(result, true);
                    return;
                }
                
                // Reloading replaces the order's scenario objects, so the moved scenario is
                // reselected by id rather than by reference.
                LoadSelectedOrder(SelectedOrder?.Id ?? 0, true);
                SelectedScenario = SelectedOrder?.JobScenarios.First(js => js.Id == jobScenario.Id);

                // When the moved scenario becomes scenario one, the cloud forecasting header is
                // updated.
                if (SelectedScenario?.ScenarioNbr == (int)ScenarioNumberTypes.Scenario_One)
                {
                    UpdateForecastingCloudOrderHeader(SelectedOrder);
                }

            }
            finally
            {
                IsBusy = false;
                MoveScenarioFirstCmd.NotifyCanExecuteChanged();
                MoveScenarioLastCmd.NotifyCanExecuteChanged();
                MoveScenarioLeftCmd.NotifyCanExecuteChanged();
                MoveScenarioRightCmd.NotifyCanExecuteChanged();
            }
        }

        /// <summary>
        /// Toggles recycled state: 0 recycles and 1 restores. Any other value does nothing.
        /// </summary>
        private void UpdateScenarioRecycled()
        {
            if (SelectedScenario.IsRecycled == 0)
            {
                RecycleScenario(SelectedScenario);
            }
            else if (SelectedScenario.IsRecycled == 1)
            {
                RestoreScenario(SelectedScenario);
            }
        }

        #endregion

        #region Job Lead Time Methods 

        /// <summary>
        /// Runs the lead-time update for the selected row inside the process-updates dialog, then
        /// refreshes that row.
        /// </summary>
        public void UpdateLeadTimeForJob()
        {
            IDialogService dlgSvc = (IDialogService)AppService.GetInstance().ServiceProvider.GetService(typeof(IDialogService));
            ProcessUpdatesViewModel procUpdVm = new ProcessUpdatesViewModel();
            procUpdVm.AddProcessDefinition(new ProcessDefinition(UpdateJobLeadTimeDelegate, SelectedOrderRow));
            dlgSvc.ShowProcessUpdatesDialog(procUpdVm);
            RefreshOrder(SelectedOrderRow);
        }
        /// <summary>
        /// Reuses the in-memory SelectedOrder when the ids match and otherwise fetches the header
        /// with the user's unit input sources. Data that is not a JobModel yields an error Result
        /// instead of throwing.
        /// </summary>
        private Result UpdateJobLeadTimeDelegate(object data, ProcessNotificationDelegate progUpdate)
        {
            Result result;
            JobModel jm = data as JobModel;
            if (jm != null)
            {
                OrderHeader oh = (jm.Id == SelectedOrder?.Id) ? SelectedOrder : OrderRepo.GetOrderHeader(jm.Id, StaticData.UserUnitInputSources).Data<OrderHeader>();
                result = LeadTimeCalc.UpdateLeadTimeForJob(OrderRepo, oh, progUpdate);
            }
            else
            {
                result = new Result(true, "Update Job Lead Time", "Missing or bad parameter");
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Resets the find filters to empty strings.
        /// </summary>
        public void ClearShowFindFilter()
        {
            JobNameFilter = "";
            DescriptionFilter = "";
            JobNumberFilter = "";
            CustomerNameFilter = "";
            JobNumberFilter = "";
        }

        /// <summary>
        /// True when the detail has no performance values, or when its first entry's text is null
        /// or empty.
        /// </summary>
        private bool HasNoPerformanceValues(long id)
        {
            OrderDetail orderDetail = SelectedScenario.OrderDetails.First(d => d.Id == id);
            return orderDetail.UnitPerformanceValues.Count == 0 || string.IsNullOrEmpty(orderDetail.UnitPerformanceValues[0].PerformanceValues);
        }
    }
}
