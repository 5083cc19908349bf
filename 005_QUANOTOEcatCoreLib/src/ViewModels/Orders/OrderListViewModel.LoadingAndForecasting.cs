/*
 * Loads the order list and the selected scenario, and keeps the cloud forecasting copy of an order
 * in step with its local forecastable rows. LoadOrders reads every order header into AllOrders
 * with its first lead time, asks the cloud to delete working jobs for forecastable orders whose
 * status is not a valid forecast status, then rebuilds the National Account choices.
 * LoadSelectedScenario reloads the active lines, total and lead time of SelectedScenario. The add
 * and delete forecasting methods update local flags and the repository, re-read the header, then
 * create or delete the cloud working job keyed "Id~OrderGUID". Each cloud action first passes
 * CanCallCloudApiAsync.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository;
using QUANOTO.DataAccess.Repository.MapHelpers;
using QUANOTO.DataAccess.Repository.Models.CRMModels.Models;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Domain.Extension;
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Messages.Types;
using QUANOTO.Ecat.CoreLib.Models.Presentation;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.EcatCloud.Application.Models;
using QUANOTO.EcatCloud.Sdk;
using QUANOTO.Extensions;
using CommunityToolkit.Mvvm.Messaging;
using MaterialDesignThemes.Wpf;
using Serilog;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using NationalAccount = QUANOTO.EcatCloud.Application.Models.NationalAccount;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Orders;
public partial class OrderListViewModel : ViewModelBase, INavigableViewModel
{
    #region Methods

    /// <summary>
    /// With refresh true the current product filter is reapplied to the reloaded lines; with false
    /// the view resets to Show All and the order may be sent for repricing.
    /// </summary>
    private void LoadSelectedScenario(bool refresh)
    {
        IsBusy = true;
        try
        {
            // Captures the active filter before the lines are reloaded; the checks run in order,
            // so if both Tulsa and Longview flags were true the code is 1 (Tulsa).
            int SelectedFilter = IsShowTulsaProduct ? 1 : IsShowLongviewProduct ? 2 : IsUnitRecycledFilter ? 3 : 0;
            UnitsSelected.Clear();

            IsUnitRecycled = false;
            // Only lines that are neither deleted nor recycled are loaded.
            LoadLines(SelectedScenario.OrderDetails.Where(o => o.IsDeleted == 0 && o.IsRecycled == 0).ToList());

            if (refresh)
            {
                switch (SelectedFilter)
                {
                    case 0: break;      //All
                    case 1:
                        // The backing field is cleared first so the property assignment goes from
                        // false to true instead of setting the same value again.
                        _isShowTulsaProduct = false;
                        IsShowTulsaProduct = true;
                        break;
                    case 2:
                        _isShowLongviewProduct = false;
                        IsShowLongviewProduct = true;
                        break;
                    case 3:
                        _isUnitRecycledFilter = false;
                        IsUnitRecycledFilter = true;
                        break;
                }
            }
            else
            {
                IsShowAll = true;

                //If there are lines to reprice and the PriceVersion = 0 reprice all order
                if (SelectedScenario.OrderDetails.Any(d => d.IsRecycled == 0 && d.IsDeleted == 0) &&
                   (SelectedOrder.PriceVer.ToDouble() == 0 || ShouldRepriceOrder()))
                {
                    // Repricing is requested by message with the order id when active lines exist
                    // and the price version is zero or ShouldRepriceOrder says so; otherwise the
                    // row just takes the order's price version.
                    Messenger.Send<RepriceOrderMessage>(new RepriceOrderMessage(SelectedOrder.Id));
                }
                else
                {
                    SelectedOrderRow.PriceVer = SelectedOrder.PriceVer;
                }
            }

            // Sums ListTotal over the same active lines, e.g. lines of 100 and 250 plus a deleted
            // line of 50 give 350.
            ScenarioTotal = SelectedScenario.OrderDetails.Where(od => od.IsDeleted == 0 && od.IsRecycled == 0).Select(od => od.ListTotal).Sum();

            DBResult result = OrderRepo.GetJobScenarioLeadTimeForScenario(SelectedScenario.Id);

            // A positive ResultCode means a lead time was found; otherwise the lead time, after
            // and until texts all show "-".
            if (result.ResultCode > 0)
            {
                JobScenarioLeadTime jslt = result.Data<JobScenarioLeadTime>();
                ScenarioLeadTime = jslt.LeadTime.ToString();
            }
            else
            {
                ScenarioLeadTime = "-";
                ScenarioLTAfter = "-";
                ScenarioLTUntil = "-";
            }

            // Only the primary scenario writes its total and lead time back to the order row shown
            // in the list.
            if (SelectedScenario.IsPrimary)
            {
                this.SelectedOrderRow.TotalListPrice = ScenarioTotal;
                this.SelectedOrderRow.LeadTime = ScenarioLeadTime;
            }
        }
        finally
        {
            // Runs even when an exception escapes, so the busy indicator is always cleared.
            IsBusy = false;
        }
    }

    /// <summary>
    /// Loads the National Accounts from the static data object and filters them for the loaded orders and the user's email
    /// </summary>
    private void LoadNationalAccounts()
    {
        NationalAccountList.Clear();

        // Without a signed-in email the list stays empty and SelectedNationalAccount is not
        // changed.
        if (string.IsNullOrWhiteSpace(User?.AuthedInfo?.Email))
        {
            return;
        }

        List<NationalAccount> nationalAccounts = StaticData.NationalAccounts ?? new List<NationalAccount>();

        // Accounts whose rep email matches the user's email after trimming, ignoring case.
        List<NationalAccount> userManagedNationals = nationalAccounts
            .Where(na => !string.IsNullOrWhiteSpace(na?.RepEmail) &&
                         string.Equals(na.RepEmail.Trim(), User.AuthedInfo.Email.Trim(), StringComparison.OrdinalIgnoreCase))
            .ToList();

        // Accounts referenced by at least one loaded order through NationalID; a zero id never
        // matches.
        List<NationalAccount> nationals = nationalAccounts
            .Where(na => na != null &&
                         na.NationalAccountId != 0 &&
                         AllOrders?.Any(order => order.NationalID == na.NationalAccountId) == true)
            .Distinct()
            .ToList();

        NationalAccount territory = new()
        {
            AccountName = "Territory"
        };

        // Ordinal sort by name, so uppercase names come before lowercase ones.
        userManagedNationals.Sort((n1, n2) => string.Compare(n1?.AccountName, n2?.AccountName, StringComparison.Ordinal));

        // Final order is the Territory placeholder, then the user's accounts sorted by name, then
        // order-linked accounts in static data order.
        userManagedNationals.Insert(0, territory);
        userManagedNationals.AddRange(nationals);
        // Both lists are drawn from the same source list, so an account that is both user-managed
        // and on an order is kept once, at its earlier position.
        NationalAccountList.Add(userManagedNationals.Distinct());

        // Selects the first entry, the Territory placeholder inserted above.
        SelectedNationalAccount = NationalAccountList[0];
    }

    ///<inheritdoc/>
    public Result LoadOrders()
    {
        // On success the returned Result is left as constructed; only the catch block fills it.
        Result result = new ();

        try
        {
            AllOrders.Clear();

            // Headers come newest-modified first, and AllOrders keeps that order.
            DBResult dbresult = OrderRepo.GetAllOrderHeaders(false, orderBy: "order by LastModifiedDate desc");

            if (dbresult.ResultCode > 0)
            {
                foreach (var oh in dbresult.Data<List<OrderHeader>>())
                {
                    var orderModel = new JobModel(oh, 0);

                    DBResult leadTimeResult = OrderRepo.GetJobScenarioLeadTimeForJob(orderModel.Id, true);
                    if (leadTimeResult.ResultCode > 0)
                    {
                        // Only the first lead time row returned for the job is used.
                        JobScenarioLeadTime leadtimes = leadTimeResult.Data<List<JobScenarioLeadTime>>()[0];
                        orderModel.LeadTime = leadtimes.LeadTime.ToString();
                    }

                    // Orders with forecastable rows but a status outside the valid forecast
                    // statuses have their cloud working job removed.
                    if (oh.ForecastableOHs != null && oh.ForecastableOHs.Count > 0
                        && !StaticData.ValidForcastStatuses.Any(s => s.StatusName == oh.Status))
                    {
                        // The async delete is started on the UI dispatcher and its task is
                        // discarded, so loading continues without waiting for it.
                        _ = Application.Current.Dispatcher.Invoke(async () =>
                        {
                            // Same key format as UpdateForecastingCloudOrderHeader uses, so both
                            // address the same cloud job.
                            string key = $"{oh.Id}~{oh.OrderGUID}";
                            await CloudRepo.DeleteWorkingJob(key);
                        });
                    }

                    this.AllOrders.Add(orderModel);
                }

                // Filtering runs once, after the whole list is built.
                RefreshOrdersAfterFilter();

            }
            else
            {
                // A failure carrying an exception is rethrown into the catch; a failure without
                // one leaves AllOrders empty and returns the default Result.
                if (dbresult.Result is Exception ex)
                {
                    throw ex;
                }
            }
        }
        catch (Exception ex)
        {
#pragma warning disable CA1303 // Do not pass literals as localized parameters
            Log.Error(ex, "[OrderListViewModel.LoadOrders]");
#pragma warning restore CA1303 // Do not pass literals as localized parameters



            // Codes are numbered across the chain, e.g. an exception with two inner ones gives Ex
            // Code-1, Inner Ex Code-2 and Inner Ex Code-3, and Error ends as the innermost
            // exception.
            int errorNbr = 1;
            result.Title = new StringBuilder().Append("[LoadOrders]").Append(Environment.NewLine)
                .Append("An error occured while loading the orders from the database.").Append(Environment.NewLine)
                .Append("Contact ECat support").ToString();
            result.Error = ex;
            result.Codes.Add($"Ex Code-{errorNbr++}", ex.HResult);
            Exception? exception = ex.InnerException;
            while (exception != null)
            {
                result.Codes.Add($"Inner Ex Code-{errorNbr++}", exception.HResult);
                result.Error = exception;
                exception = exception.InnerException;
            }

            // The telemetry task is not awaited.
            TelemetryService.SendErrorTelemetryAsync(result.Error, User.AuthedInfo.Email, "OrderListViewModel.LoadOrders", AppSettings, _serviceProvider);
        }

        // Runs after success or failure, using whatever AllOrders now holds.
        LoadNationalAccounts();

        return result;
    }

    /// <summary>
    /// Returns true only with a network state service, network access and a valid ID token; each
    /// failure sends its own snackbar message.
    /// </summary>
    private async Task<bool> CanCallCloudApiAsync(string actionName)
    {
        string? idToken = User?.AuthedInfo?.AuthenticationToken;
        bool isTokenValid = IsIdTokenValid(idToken);

        if (_serviceProvider?.GetService(typeof(INetworkStateService)) is not INetworkStateService networkStateService)
        {
            Messenger.Send(new SnackbarUpdateMessage(new SnackbarUpdate($"{actionName} is unavailable because network state cannot be determined.")));
            return false;
        }

        // ConfigureAwait(false) may resume off the UI thread, which is why navigation below goes
        // through the dispatcher.
        bool hasNetworkAccess = await networkStateService.CheckNowAsync().ConfigureAwait(false);

        // The offline-and-expired case is checked first so the user gets a single combined
        // message.
        if (!hasNetworkAccess && !isTokenValid)
        {
            Messenger.Send(new SnackbarUpdateMessage(new SnackbarUpdate("Session expired and you are offline. Reconnect to the internet to sign in again.")));
            return false;
        }
        
        if (!hasNetworkAccess)
        {
            Messenger.Send(new SnackbarUpdateMessage(new SnackbarUpdate($"{actionName} is unavailable while offline.")));
            return false;
        }

        if (!isTokenValid)
        {
            Messenger.Send(new SnackbarUpdateMessage(new SnackbarUpdate("Session expired. Please sign in again.")));

            Application.Current?.Dispatcher?.Invoke(() =>
            {
                // An expired token sends the user to the login view.
                NavigationService?.NavigateTo(new LoginViewModel(false));
            });

            return false;
        }

        return true;
    }

    private async Task UpdateForecastingCloudOrderHeader(OrderHeader? orderHeader)
    {
        if (!await CanCallCloudApiAsync("Forecasting sync"))
        {
            return;
        }

        if (orderHeader is null)
        {
            // A null header falls back to the selected order; if that is also null nothing is
            // sent.
            orderHeader = SelectedOrder;
        }

        if (orderHeader != null)
        {
            ContactRecord? contactRecord = StaticData.UserContactRecord;
            if (contactRecord is null)
            {
                Messenger.Send(new SnackbarUpdateMessage(new SnackbarUpdate("Forecasting sync is unavailable because user profile data is missing. Please sign in again.")));
                return;
            }

            string key = $"{orderHeader.Id}~{orderHeader.OrderGUID}";
            // Having forecastable rows creates or updates the cloud working job from the header
            // and the user's contact data; having none deletes it by key.
            if (orderHeader.ForecastableOHs.Count > 0)
            {
                ForecastingWorkingJob cloudMapped = new ForecastingWorkingJob().MapToWorkingJob(orderHeader, contactRecord.EmailAddress,
                    contactRecord.Name, contactRecord.ContactId, _specTypes.ToList(), 1);

                await CloudRepo.CreateWorkingJob(cloudMapped);
                //Send message that forcast updating
                SnackbarUpdate msg = new(
                    "Updates to Forecasting may take several minutes to display on the Forecasting view. The primary or scenario 1 is always forcast.",
                    new TimeSpan(0, 0, 0, 2));
                // The snackbar stays for two seconds.
                Messenger.Send(new SnackbarUpdateMessage(msg));
            }
            else
            {
                await CloudRepo.DeleteWorkingJob(key);
            }
        }
    }

    /// <summary>
    /// Called when a unit is added to the orderHeader to update forecasting
    /// </summary>
    public void UpdateForecastingOnAddedUnit()
    {
        // Forecasting is only updated when the selected order has a Scenario One; the call is not
        // awaited.
        if (SelectedOrder?.JobScenarios?.Any(j => j.ScenarioNbr == (int)ScenarioNumberTypes.Scenario_One) == true)
        {
            UpdateForecastingCloudOrderHeader(SelectedOrder);
        }
    }

    ///<inheritdoc/>
    public async Task AddForecastingOrderHeader(long orderId)
    {
        if (!await CanCallCloudApiAsync("Forecasting update"))
        {
            return;
        }

        // Local flags are set before the repository write, so the list shows the change even if
        // the write later fails.
        JobModel? orderModel = Orders.FirstOrDefault(oh => oh.Id == orderId);
        if (orderModel != null)
        {
            orderModel.IsForecastable = 1;
        }

        if (SelectedOrder?.Id == orderId)
        {
            SelectedOrder.IsForecastable = 1;
        }

        try
        {
            // The header is re-read after the write so its ForecastableOHs reflect the new row,
            // which decides between creating and deleting the cloud job.
            OrderRepo.AddForecastableOH(orderId);
            DBResult result = OrderRepo.GetOrderHeader(orderId, StaticData.UserUnitInputSources);

            if(result.Result is Exception ex)
            {
                throw ex;
            }

            if (result.ResultCode > 0)
            {
                //We need to forecast this order.
                OrderHeader? oh = result.Result as OrderHeader;
                await UpdateForecastingCloudOrderHeader(oh);
            }

        }
        catch (Exception ex)
        {
#pragma warning disable CA1303 // Do not pass literals as localized parameters
            Log.Error(ex, "[Forecasting]");
#pragma warning restore CA1303 // Do not pass literals as localized parameters
            // Errors are logged and shown to the user rather than rethrown.
            ShowErrorMessage(new Result(true, "E6 Forecasting Error", ex.Message) { Error = ex });
            return;
        }
    }

    ///<inheritdoc/>
    public async Task DeleteForecastingOrderHeader(long orderId)
    {
        if (!await CanCallCloudApiAsync("Forecasting update"))
        {
            return;
        }

        JobModel? orderModel = Orders.FirstOrDefault(oh => oh.Id == orderId);
        if (orderModel != null)
        {
            orderModel.IsForecastable = 0;
            // Clearing the local forecastable rows keeps the list model in step with the
            // repository delete below.
            orderModel.ForecastableOHs.Clear();
        }

        if (SelectedOrder?.Id == orderId)
        {
            SelectedOrder.IsForecastable = 0;
            SelectedOrder.ForecastableOHs.Clear();
        }

        try
        {
            OrderRepo.DeleteForecastableOH(orderId);
            DBResult result = OrderRepo.GetOrderHeader(orderId, StaticData.UserUnitInputSources);

            if(result.Result is Exception ex)
            {
                throw ex;
            }

            if (result.ResultCode > 0)
            {
                // The re-read header is expected to have no forecastable rows, which makes the
                // update delete the cloud working job.
                await UpdateForecastingCloudOrderHeader(result.Result as OrderHeader);
            }
        }
        catch (Exception ex)
        {
#pragma warning disable CA1303 // Do not pass literals as localized parameters
            Log.Error(ex, "[Forecasting]");
#pragma warning restore CA1303 // Do not pass literals as localized parameters
            ShowErrorMessage(new Result(true, "E6 Forecasting Error", ex.Message) { Error = ex });
        }
    }
    #endregion
}
