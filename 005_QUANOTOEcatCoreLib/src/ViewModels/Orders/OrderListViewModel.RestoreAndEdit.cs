/*
 * Restores, reloads and edits job scenarios and their order lines in the order list screen, and
 * rebuilds the filtered order list. Loading goes through LoadSelectedOrder, which replaces
 * SelectedOrder and rebuilds Scenarios from the repository; restore calls it again with isRefresh
 * so the current scenario stays selected. Unit editing takes one of two routes: RALRITO units run
 * on a thread-pool task, and other units use a BackgroundWorker. For that route, DoEditUnitWork
 * fills _isSplitSys, _unitViewModel or _splitUnit, and EditUnitWorkCompleted reads them to
 * navigate and then clears them. The text filters, SelectedStatusFilter, IsUnitRecycled and
 * IsShowAll are shared state read by several of these methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Models.Domain.Enums;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Domain.Extension;
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Helpers;
using QUANOTO.Ecat.CoreLib.Helpers.Extensions;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Messages.Types;
using QUANOTO.Ecat.CoreLib.Models.Presentation;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.Ecat.Types;
using QUANOTO.Extensions;
using QUANOTO.Unit.Services.Factories;
using QUANOTO.Unit.Services.Models;
using CommunityToolkit.Mvvm.Messaging;
using Serilog;
using DiagResult = QUANOTO.Ecat.Types.DialogResult;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Orders
{
    public partial class OrderListViewModel : ViewModelBase, INavigableViewModel
    {
        /// <summary>
        /// Fetches one scenario by id with its details and swaps it into both
        /// SelectedOrder.JobScenarios and Scenarios, keeping its position or appending it when
        /// absent, so views bound to either list see the fresh object. Nothing changes when the
        /// repository returns a ResultCode of zero or less.
        /// </summary>
        private void ReloadScenario(long id)
        {
            DBResult result = OrderRepo.GetJobScenario(id, true, StaticData.UserUnitInputSources);

            if (result.ResultCode > 0)
            {
                JobScenario scenario = result.Data<JobScenario>();

                // The fetched scenario is linked back to the current header; DoEditUnitWork later
                // reads SelectedScenario.OrderHeader.SiteAltitude through this link.
                scenario.OrderHeader = SelectedOrder;

                // Load the job scenario and thereby all of the Order Details.
                int index = SelectedOrder.JobScenarios.IndexOf(js => js.Id == id);

                if (index >= 0)
                {
                    // Replacing at the same index keeps the scenario's place in the list; for
                    // example, an id found at index 2 is removed and the new object is inserted
                    // back at 2.
                    SelectedOrder.JobScenarios.RemoveAt(index);
                    SelectedOrder.JobScenarios.Insert(index, scenario);
                }
                else
                {
                    SelectedOrder.JobScenarios.Add(scenario);
                }

                // Scenarios holds only the recycled or only the live scenarios, as filtered by
                // LoadSelectedOrder, so the id can be missing here even when the order contains
                // it.
                if (!Scenarios.Any(js => js.Id == id))
                {
                    Scenarios.Add(scenario);
                }
                else
                {
                    index = Scenarios.IndexOf(js => js.Id == id);

                    Scenarios[index] = scenario;
                }

                // Set the selected scenario and process the units. 
                SelectedScenario = scenario;

                // Only non-deleted lines matching the current view are shown: IsRecycled 1 when
                // IsUnitRecycled is true, otherwise IsRecycled 0.
                LoadLines([.. SelectedScenario.OrderDetails.Where(d => d.IsRecycled == (IsUnitRecycled ? 1 : 0) && d.IsDeleted == 0)]);

                // Change notifications are raised explicitly because the lists were changed in
                // place rather than replaced.
                OnPropertyChanged(nameof(SelectedScenario));
                OnPropertyChanged(nameof(Scenarios));
                OnPropertyChanged(nameof(Lines));
            }
        }

        /// <summary>
        /// Restores whichever scenario is selected, and does nothing when none is.
        /// </summary>
        private void RestoreScenario()
        {
            if (SelectedScenario != null)
            {
                RestoreScenario(SelectedScenario);
            }
        }

        /// <summary>
        /// Acts only on a scenario that reports CanRestore, then reloads the whole order instead of
        /// patching the lists, so prices and both scenario lists are rebuilt. Any failure is logged
        /// only, with no message to the user.
        /// </summary>
        public void RestoreScenario(JobScenario js)
        {
            if (js != null && js.CanRestore)
            {
                try
                {
                    DBResult jobScenarioDelResult = OrderRepo.RestoreJobScenario(js);

                    // The repository reports failure by returning the exception in Result rather
                    // than throwing; rethrowing sends it to the catch and skips the reload.
                    if (jobScenarioDelResult.Result is Exception delEx)
                    {
                        throw delEx;
                    }

                    // Need to call the reload to update the prices.
                    LoadSelectedOrder(SelectedOrder.Id, true);
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "[Restore Scenario]");
                }
            }
        }

        private void ShowRecycledScenarios()
        {
        }

        /// <summary>
        /// Switches the detail grid to recycled, non-deleted lines and selects the first one, or
        /// null when there are none. IsUnitRecycled is set even when no scenario is selected, so
        /// the next toggle goes to ShowAllUnits.
        /// </summary>
        private void ShowRecycledUnits()
        {
            IsUnitRecycled = true;

            if (Scenarios.Count >= 1 && SelectedScenario != null)
            {
                LoadLines([.. SelectedScenario.OrderDetails.Where(d => d.IsRecycled == 1 && d.IsDeleted == 0)]);
                SelectedDtlRow = Lines.FirstOrDefault();
            }
        }

        /// <summary>
        /// Unlike ShowRecycledUnits, the flags change only when a scenario is selected.
        /// </summary>
        private void ShowAllUnits()
        {
            if (Scenarios.Count >= 1 && SelectedScenario != null)
            {
                IsShowAll = true;
                IsUnitRecycled = false;

                LoadLines([.. SelectedScenario.OrderDetails.Where(d => d.IsRecycled == 0 && d.IsDeleted == 0)]);
                SelectedDtlRow = Lines.FirstOrDefault();
            }
        }

        /// <summary>
        /// Toggles between the two line views based on the current IsUnitRecycled flag.
        /// </summary>
        private void ChangeRecycledView()
        {
            if (IsUnitRecycled)
            {
                ShowAllUnits();
            }
            else
            {
                ShowRecycledUnits();
            }
        }

        /// <summary>
        /// Reports whether the order's prices are older than the database price version. It checks
        /// the versions only when the Active status filter is selected, IsShowAll is set and all
        /// four text filters are null or empty; otherwise it returns false without querying the
        /// database.
        /// </summary>
        private bool ShouldRepriceOrder()
        {
            bool retVal = SelectedStatusFilter.StatusName == "Active" && IsShowAll
                && string.IsNullOrEmpty(JobNameFilter) && string.IsNullOrEmpty(JobNumberFilter)
                && string.IsNullOrEmpty(DescriptionFilter) && string.IsNullOrEmpty(CustomerNameFilter);

            if (retVal)
            {
                var culture = Thread.CurrentThread.CurrentCulture;
                // PriceVersionNbr is split on dots, and the second and third parts are joined with
                // the current culture's decimal separator so decimal.Parse reads them as one
                // number. For example, parts "x", "12", "5" give 12.5; the first part is ignored.
                var versions = DataService.EcatRepo.GetDbVersionInfo().PriceVersionNbr.Split('.');

                decimal dbPriceVer = decimal.Parse($"{versions[1]}{culture.NumberFormat.NumberDecimalSeparator}{versions[2]}");

                // Only live, non-recycled lines that StaticData.IsQUANOTOUnit accepts are checked,
                // and each must have at least one UserOrdDtlConfig entry, because First throws on
                // an empty list.
                foreach (OrderDetail od in SelectedScenario.OrderDetails.Where(od => od.IsDeleted == 0 && od.IsRecycled == 0 && StaticData.IsQUANOTOUnit(od.Unit_Type)))
                {
                    decimal priceVer = od.UserOrdDtlConfig.First().PriceVersion;

                    // A stored version whose whole part is 6 is rescaled to its fraction times
                    // 1000 before comparing: 6.012 becomes 12, which is then compared with
                    // dbPriceVer.
                    if (decimal.Truncate(priceVer) == 6)
                    {
                        priceVer = (priceVer - 6) * 1000;
                    }

                    // The first line older than the database version ends the loop with true;
                    // later lines are not checked.
                    retVal = priceVer < dbPriceVer;

                    if (retVal)
                    {
                        break;
                    }
                }

                // When no line is outdated, the header's own PriceVer, converted with ToDecimal,
                // decides the result.
                if (!retVal)
                {
                    retVal = SelectedOrder.PriceVer.ToDecimal() < dbPriceVer;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns false when Gen begins with any of the twelve listed two-letter prefixes and true
        /// otherwise, including for an empty string. StartsWith is called without a
        /// StringComparison, so the comparison follows the current culture.
        /// </summary>
        private static bool IsTulsaProduct(string Gen)
        {
            return !(Gen.StartsWith("M2") || Gen.StartsWith("CB") || Gen.StartsWith("CC") || Gen.StartsWith("H3") || Gen.StartsWith("V3") || Gen.StartsWith("F1") ||
                Gen.StartsWith("LC") || Gen.StartsWith("CP") || Gen.StartsWith("CF") || Gen.StartsWith("LF") || Gen.StartsWith("SA") || Gen.StartsWith("SB"));
        }

        /// <summary>
        /// Opens the order information view and passes it the selected order.
        /// </summary>
        private void EditOrder()
        {
            NavigationService.NavigateTo(nameof(OrderInfoViewModel), SelectedOrder);
        }

        /// <summary>
        /// Entry point for editing the selected detail row. Recycled scenarios and Adder rows get a
        /// two-second snackbar instead. Other units go either to the RALRITO edit on a task or to
        /// the BackgroundWorker pipeline, whose completion handler navigates. SelectedDtlRow must
        /// be set whenever a scenario is selected.
        /// </summary>
        public async void EditUnit()
        {
            if (SelectedScenario != null)
            {
                if (SelectedScenario.IsRecycled == 0 && SelectedDtlRow.UnitType != "Adder")
                {
                    if (StaticData.IsRalritoUnit(SelectedDtlRow.UnitType))
                    {
                        OrderDetail od = SelectedScenario.OrderDetails.First(od => od.Id == SelectedDtlRow.Id);
                        // The edit item takes the detail's description and altitude plus the
                        // WintadsData from its RalritoUnitDetail; the info object adds the
                        // scenario and job ids.
                        RalritoEditItem buc = new(od.ProductDesc, od.Altitude, od.RalritoUnitDetail.WintadsData);
                        RalritoUnitEditInfo editInfo = new (buc, od.RalritoUnitDetail) { ScenarioId = SelectedScenario.Id, JobId = SelectedScenario.JobId };

                        // The RALRITO edit runs off the UI thread. This is async void, so exceptions
                        // from it are not observed by callers.
                        await Task.Run(() =>
                        {
                            EditRalritoUnit(editInfo);
                        });
                    }
                    else
                    {
                        // IsBusy stays true until EditUnitWorkCompleted clears it in its finally
                        // block.
                        IsBusy = true;

                        BackgroundWorker uivmLoader = new();
                        uivmLoader.DoWork += DoEditUnitWork;
                        uivmLoader.WorkerReportsProgress = true;
                        uivmLoader.RunWorkerCompleted += EditUnitWorkCompleted;
                        uivmLoader.RunWorkerAsync();
                    }
                }
                else
                {
                    string msg = SelectedScenario.IsRecycled == 1 ? "Recycled scenarios can't be edited" : "Adders can't be edited";
                    Messenger.Send(new SnackbarUpdateMessage(new SnackbarUpdate(msg, TimeSpan.FromMilliseconds(2_000))));
                }
            }
        }

        /// <summary>
        /// Runs on the BackgroundWorker thread and prepares state for EditUnitWorkCompleted: a
        /// plain unit gets _unitViewModel, a split system gets _splitUnit, and accessory orders
        /// leave both untouched. Errors are not thrown to the worker; they become an error Result
        /// in e.Result, which the completion handler displays.
        /// </summary>
        private void DoEditUnitWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // This lookup decides the route: a SplitSysId above zero marks a split system, and
                // a null detail counts as not split.
                DBResult result = OrderRepo.GetSplitUnitDetail(SelectedDtlRow.Id, false);

                if (result.Result is Exception ex)
                {
                    throw ex;
                }
                else
                {
                    SplitUnitDetail sud = result.Result as SplitUnitDetail;
                    // _isSplitSys is a field, so EditUnitWorkCompleted reads the value set here to
                    // choose where to navigate.
                    _isSplitSys = sud?.SplitSysId > 0 ? true : false;

                    // Make sure this isn't a split/accessory order.
                    if (!_isSplitSys && !IsAccessory)
                    {
                        // Grab the order detail.
                        SelectedScenario.OrderDetails.First(d => d.Id == SelectedDtlRow.Id);

                        // Build the unit.
                        UnitBase unit = RepositoryFactory
                                            .GetInstance()
                                            .GetUnitRepository(AppService.GetInstance().ServiceProvider, DataService.EcatRepo)
                                            .CreateUnit(SelectedScenario.OrderDetails.First(d => d.Id == SelectedDtlRow.Id), SelectedNationalAccount.NationalAccountId);

                        // Altitudes of 2000 and above are treated as high.
                        unit.Altitude = (int)SelectedScenario.OrderHeader.SiteAltitude;
                        // The cast above truncates the site altitude, so 1999.9 becomes 1999 and
                        // sets the Altitude feature to Low, while exactly 2000 gives High.
                        unit.FsValues.FsString.SetFeatureByName("Altitude", unit.Altitude < 2000 ? "Low" : "High");

                        // Set the View Model.
                        _unitViewModel = UnitViewModelFactory.CreateViewModelForUnit(unit);
                        // The new unit view model takes the list view's current Opacity.
                        _unitViewModel.Opacity = Opacity;
                    }
                    else if (_isSplitSys)
                    {
                        // If either AHUId or CUId is zero, the split cannot be opened: _splitUnit
                        // is cleared, an error Result goes back through e.Result, and a warning is
                        // sent to telemetry.
                        if (sud.AHUId == 0 || sud.CUId == 0)
                        {
                            _splitUnit = null;

                            // This can happen if the split sys doesn't get removed or committed completly using db constraints.
                            StringBuilder sb = new();
                            sb.AppendLine("There is a mismatch in the split system units.");
                            sb.AppendLine("The current unit can't be edited.  The unit will need to be deleted and entered again.");
                            sb.AppendLine().Append("Contact ECat support for assistance.");

                            Result trueResult = new (true, "E6 Split System Unit Error", sb.ToString())
                            {
                                DebugMsg = "Single unit split system.  Possible corruption during an add or delete."
                            };

                            // Returning the Result through e.Result leaves the dialog to the
                            // completion handler, which shows it when its IsError is set.
                            e.Result = trueResult;

                            TelemetryService.SendWarningTelemetryAsync(sb.ToString(), User.AuthedInfo.Email, $"{nameof(OrderListViewModel)}.{nameof(DoEditUnitWork)}", AppSettings, _serviceProvider);
                        }
                        else
                        {
                            // The split unit gets the detail and the truncated site altitude; its
                            // JobScenario is filled in by the completion handler if it is still
                            // null.
                            _splitUnit = new () { SplitUnitDetail = sud, Altitude = (int)SelectedScenario.OrderHeader.SiteAltitude };
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, $"[{nameof(OrderListViewModel)}.{nameof(DoEditUnitWork)}]");

                Result trueResult = new (true, "E6 Edit Unit Error", "There was an issue loading the unit.  Please contact support.")
                {
                    Error = ex
                };

                e.Result = trueResult;
                // Cancel stays false so the completion handler treats the run as finished and
                // reaches the error display.
                e.Cancel = false;

                // Telemetry gets a comma-joined list of the product descriptions in UnitsSelected
                // as context.
                List<string> descrips = [.. UnitsSelected.Select(u => u.ProductDesc)];
                string logMsg = string.Join(",", descrips);
                
                TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, $"{nameof(OrderListViewModel)}.{nameof(DoEditUnitWork)}", AppSettings, _serviceProvider, logMsg);
            }
        }

        /// <summary>
        /// Edits tags only for a non-recycled scenario whose selected row has a quantity above one;
        /// in any other case, including quantity one or no row, the recycled-scenario snackbar is
        /// shown. The dialog's tag list and combined tag string are written to both the grid row
        /// and the scenario's detail, then saved with an Update change-history entry.
        /// </summary>
        public void EditUnitTags()
        {
            IDialogService dialog = AppService.GetInstance().ServiceProvider.GetService(typeof(IDialogService)) as IDialogService;
            bool recycledStatus = SelectedScenario.IsRecycled == 1;

            if (!recycledStatus && SelectedDtlRow?.OrdQty > 1)
            {
                OrderDetail soDtl = SelectedScenario.OrderDetails.First(d => d.Id == SelectedDtlRow.Id);
                Result result = dialog.ShowEditUnitTagsDialog(soDtl);

                // Any dialog result other than Cancel counts as accept; Result.Data must then hold
                // the (tags, tag) tuple, or the cast throws and is reported as an edit error.
                if ((DiagResult)result.Codes["DialogResult"] != DiagResult.Cancel)
                {
                    try
                    {
                        (List<OrderDetailTag> tags, string tag) = ((List<OrderDetailTag> tags, string tag))result.Data;

                        SelectedDtlRow.Tag = tag;
                        soDtl.Tag = SelectedDtlRow.Tag;
                        soDtl.OrderDetailTags = tags;

                        // UpdateOrderDetail reports failure through its Result, so change history
                        // is written only after a successful save.
                        Exception exception = OrderRepo.UpdateOrderDetail(soDtl, false).Result as Exception;

                        if (exception != null)
                        {
                            throw exception;
                        }

                        OrderRepo.AddChangeHistory(new OrderChangeHistory(SelectedScenario.Id, SelectedDtlRow.Id, "OrderDetail", OrderChangeType.Update, null));
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex, "[EditUnitTags]");

                        ShowErrorMessage(new Result(true, "E6 Edit Unit Tags Error", "There was an error editing unit tags.")
                        {
                            Error = ex
                        });
                    }
                }
            }
            else
            {
                Messenger.Send(new SnackbarUpdateMessage(new SnackbarUpdate("Recycled scenarios can't be edited", TimeSpan.FromMilliseconds(2_000))));
            }
        }

        /// <summary>
        /// Runs after DoEditUnitWork finishes and shows its error Result if there is one; otherwise
        /// it picks the target from _isSplitSys and IsAccessory. The finally block always clears
        /// IsBusy and both prepared fields, so a later edit cannot pick up a stale view model.
        /// </summary>
        private void EditUnitWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (!e.Cancelled)
                {
                    if (e.Result is Result ecatResult && ecatResult.IsError)
                    {
                        ShowErrorMessage(ecatResult);
                    }
                    else
                    {
                        if (_isSplitSys)
                        {
                            // The scenario link is set only when the split unit does not already
                            // have one.
                            _splitUnit.JobScenario ??= SelectedScenario;
                            NavigationService.NavigateTo(UnitViewModelFactory.CreateSplitUnitViewModel(_splitUnit));
                        }
                        else
                        {
                            if (IsAccessory)
                            {
                                // The accessory editor receives every detail in the scenario whose
                                // Unit_Type contains Accessory, Curb or Custom, with no filter on
                                // deleted or recycled state, not just the selected row.
                                List<OrderDetail> accys = [.. SelectedScenario.OrderDetails.Where(dtl => dtl.Unit_Type != null && (dtl.Unit_Type.Contains("Accessory") || dtl.Unit_Type.Contains("Curb") || dtl.Unit_Type.Contains("Custom")))];
                                NavigationService.NavigateTo(UnitViewModelFactory.CreateAccessoryViewModel(), accys);
                            }
                            else
                            {
                                NavigationService.NavigateTo(_unitViewModel, SelectedScenario.OrderDetails.First(d => d.Id == SelectedDtlRow.Id));
                            }
                        }
                    }
                }
            }
            finally
            {
                IsBusy = false;
                _unitViewModel = null;
                _splitUnit = null;
            }
        }

        /// <summary>
        /// Rebuilds Orders from AllOrders after a filter change: it stops the filter timer, clears
        /// both grids and numbers kept orders from 1. An order is kept when it is not deleted,
        /// passes FilterOrders and belongs to the selected national account; account id 0 also
        /// matches orders whose NationalID is null. With no national account selected, the list
        /// stays empty.
        /// </summary>
        private void RefreshOrdersAfterFilter(bool currentSelectionInvalid = false)
        {
            // IsDataRefresh marks the rebuild as in progress and is reset in finally even if
            // filtering throws.
            IsDataRefresh = true;
            _filterTimer.Enabled = false;

            long orderId = SelectedOrder?.Id ?? 0;
            int rowNum = 1;

            Orders.Clear();
            Lines.Clear();

            try
            {
                if (SelectedNationalAccount != null)
                {
                    AllOrders
                        .Where(o => o.IsDeleted == 0 && FilterOrders(o) && (o.NationalID == SelectedNationalAccount.NationalAccountId || (o.NationalID == null && SelectedNationalAccount.NationalAccountId == 0)))
                        .ToList()
                        .ForEach(row =>
                        {
                            row.RowNo = rowNum++;
                            Orders.Add(row);
                        });
                }

                // With KeepSelectedJob set, the previous order is reselected by id and becomes
                // null if it was filtered out. Otherwise the first row is chosen only when nothing
                // is selected.
                if (AppSettings.SortSettings.KeepSelectedJob && orderId > 0 && !currentSelectionInvalid)
                {
                    SelectedOrderRow = Orders.FirstOrDefault(o => o.Id == orderId);
                }
                else if (SelectedOrderRow == null)
                {
                    SelectedOrderRow = Orders.FirstOrDefault();
                }
            }
            finally
            {
                IsDataRefresh = false;
            }
        }

        /// <summary>
        /// Each of the four text filters must appear in its field, ignoring case; a null or empty
        /// field is compared as an empty string, so it passes only an empty filter. Under the
        /// Active status filter, all non-archived jobs pass; any other status filter keeps only
        /// jobs with exactly that status.
        /// </summary>
        private bool FilterOrders(JobModel job)
        {
            bool jobName = (job.JobName.HasCharacters() ? job.JobName : string.Empty).Contains(JobNameFilter, StringComparison.InvariantCultureIgnoreCase);
            bool jobNumber = (job.JobNumber.HasCharacters() ? job.JobNumber : string.Empty).Contains(JobNumberFilter, StringComparison.InvariantCultureIgnoreCase);
            bool description = (job.JobDescription.HasCharacters() ? job.JobDescription : string.Empty).Contains(DescriptionFilter, StringComparison.InvariantCultureIgnoreCase);
            bool customer = (job.CustomerName.HasCharacters() ? job.CustomerName : string.Empty).Contains(CustomerNameFilter, StringComparison.InvariantCultureIgnoreCase);

            bool doesPass = jobName && jobNumber && description && customer;

            if (SelectedStatusFilter.StatusName == "Active")
            {
                return doesPass && job.Status != "Archive";
            }
            else
            {
                return doesPass && job.Status == SelectedStatusFilter.StatusName;
            }
        }

        /// <summary>
        /// Puts a new job at the top of both AllOrders and the visible Orders, renumbers every
        /// visible row from 1 and selects the new row. The job bypasses FilterOrders, and a null
        /// job does nothing.
        /// </summary>
        public void InsertNewOrderRow(JobModel newJob)
        {
            int rowNum = 1;

            // Check for a new order.
            if (newJob != null)
            {
                AllOrders.Insert(0, newJob);
                Orders.Insert(0, newJob);

                foreach (JobModel job in Orders)
                {
                    job.RowNo = rowNum++;
                }

                SelectedOrderRow = Orders[0];
            }
        }

        /// <summary>
        /// Loads one order header with its scenarios and makes it current. With isRefresh, the
        /// selected scenario's id is captured before SelectedOrder is replaced and reselected if it
        /// is still listed; otherwise the first scenario is selected. Any failure is logged, shown
        /// to the user and sent to telemetry.
        /// </summary>
        private void LoadSelectedOrder(long jobId, bool isRefresh = false)
        {
            try
            {
                DBResult result = OrderRepo.GetOrderHeader(jobId, StaticData.UserUnitInputSources);

                if (result.ResultCode > 0)
                {
                    long scenarioId = isRefresh && SelectedScenario != null ? SelectedScenario.Id : 0;
                    SelectedOrder = result.Data<OrderHeader>();

                    // The list row takes the reloaded header's rep info, so the grid shows it
                    // without a separate query.
                    SelectedOrderRow.RepOrderInfos = SelectedOrder.RepOrderInfos;

                    Scenarios.Clear();

                    // Only recycled or only live scenarios are listed, as chosen by
                    // IsShowScenarioRecycled.
                    Scenarios.Add(SelectedOrder.JobScenarios.Where(js => js.IsRecycled == (IsShowScenarioRecycled ? 1 : 0)));

                    // The recycled check reads SelectedScenario before it is reassigned below;
                    // when its state does not match the current view, selection falls back to the
                    // first scenario.
                    if (scenarioId > 0 && SelectedScenario?.IsRecycled == (IsShowScenarioRecycled ? 1 : 0))
                    {
                        SelectedScenario = Scenarios.FirstOrDefault(js => js.Id == scenarioId);
                    }
                    else
                    {
                        SelectedScenario = Scenarios.FirstOrDefault();
                    }

                    if (isRefresh)
                    {
                        // A refresh also pushes the reloaded header into the order list as a
                        // JobModel.
                        RefreshOrder(SelectedOrder.ToJobModel());
                    }

                    // The status check runs after every successful load and may change the order's
                    // status.
                    ProcessStatusCheck();
                }
                else
                {
                    // A non-positive ResultCode with no exception is ignored, and SelectedOrder
                    // keeps its previous value.
                    Exception ex = result.Result as Exception;

                    if (ex != null)
                    {
                        throw ex;
                    }
                }

                // This isn't strictly true, but it doesn't really matter if show recycled units is false at this point.
                IsShowAll = true;
            }
            catch (Exception ex)
            {
                Log.Error(ex, $"[{nameof(OrderListViewModel)}]");

                Result result = new (true, "ECat 6 Data Load Error", ex.Message)
                {
                    Error = ex
                };

                ShowErrorMessage(result);

                TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, $"{nameof(OrderListViewModel)}.{nameof(LoadSelectedOrder)}", AppSettings, _serviceProvider);
            }
        }

        /// <summary>
        /// Checks if automatically changing the status is warranted based on when the status were last updated. Changes it when 14 days have passed.
        /// </summary>
        /// <returns>Whether or not the automatic status change was warranted</returns>
        public bool ProcessStatusCheck()
        {
            if (SelectedOrder != null)
            {
                // If the order's status was updated more than 14 days ago, then automatically update it to the next logical step
                List<string> validUpdateStatuses = [];
                // Statuses with Id 5 or 6 are left out of this list, so orders in those statuses
                // are never advanced automatically.
                StaticData.Status.ForEach(status => { if (status.Id != 5 && status.Id != 6) { validUpdateStatuses.Add(status.StatusName); } });
                OrderStatusUpdateTime statusUpdateTime = OrderRepo.GetOrderStatusUpdateTime(SelectedOrder.Id).Result as OrderStatusUpdateTime;
                // An order with no stored update time is never advanced.
                if (statusUpdateTime != null && (DateTime.Now >= statusUpdateTime.UpdatedDate.AddDays(14)) && validUpdateStatuses.Contains(SelectedOrder.Status))
                {
                    // The method returns true whenever ChangeOrderStatus is called.
                    ChangeOrderStatus();
                    return true;
                }
            }

            return false;
        }
    }
}
