/*
 * Deletes the selected order after two yes/no confirmations, first deleting its forecasting order
 * headers when it has any, then deleting the header through the repository and removing it from
 * the in-memory order lists. Afterwards it either drops a national account that no longer has
 * orders and selects the first account, or selects a neighbouring row and reloads its header.
 * Errors are logged, shown to the user and sent as telemetry, and IsBusy is cleared in the finally
 * block once deletion has started.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models.Presentation;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.Ecat.Types;
using QUANOTO.EcatCloud.Application.Models;
using QUANOTO.Models.Ecat32Db;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.Mvvm.Messaging.Messages;
using Microsoft.Extensions.DependencyInjection;
using Serilog;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using static QUANOTO.Ecat.CoreLib.AppServices.AppService;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Orders;

public partial class OrderListViewModel : ViewModelBase, INavigableViewModel
{
    public async Task DeleteOrder()
    {
        bool answer = GetInstance().ServiceProvider.GetService<IMessageBoxService>().ShowMessageBox("Deleting the job will permanently remove it for all other shared users, are you sure you want to continue?", "Confirm", MessageBoxButton.YesNo) == MessageBoxResult.Yes;

        if (answer)
        {
            answer = GetInstance().ServiceProvider.GetService<IMessageBoxService>().ShowMessageBox("Are you sure you want to PERMANENTLY delete " + SelectedOrder.JobNumber + "?", "Confirm", MessageBoxButton.YesNo) == MessageBoxResult.Yes;

            if (!answer)
                return;

            try
            {
                IsBusy = true;

                if (SelectedOrder?.ForecastableOHs?.Count >= 1)
                {
                    await DeleteForecastingOrderHeader(SelectedOrder?.Id ?? 0);
                }

                // The call blocks on the repository task, which reports failure by returning an
                // Exception as its result; the check below rethrows it so the catch block handles
                // it.
                object? db_result = OrderRepo.DeleteOrderHeader(SelectedOrder?.Id ?? 0, null).Result;

                if (db_result is Exception ex)
                    throw ex;

                // The ids are copied first so that the removals and selection changes below all
                // work from fixed values.
                long deletedOrderId = SelectedOrder.Id;
                long deletedNationalId = SelectedNationalAccount.NationalAccountId;

                // The row's position is taken before removal so a neighbouring row can be selected
                // afterwards; First throws if the order is not in Orders, which lands in the catch
                // block.
                int index = Orders.IndexOf(Orders.First(x => x.Id == deletedOrderId));
                AllOrders.RemoveAll(o => o.Id == deletedOrderId);
                Orders.RemoveAt(index);

                // The first entry of NationalAccountList is never removed here; any other account
                // left with no orders is removed and the first account is selected, and no row is
                // selected.
                if (AllOrders.Count(order => order.NationalID == deletedNationalId) < 1 && SelectedNationalAccount != NationalAccountList[0])
                {
                    NationalAccount? account = NationalAccountList.FirstOrDefault(account => account.NationalAccountId == deletedNationalId);

                    if (account is not null)
                    {
                        NationalAccountList.Remove(account);
                        SelectedNationalAccount = NationalAccountList[0];
                        return;
                    }
                }

                if (Orders.Count > 0)
                {
                    // Deleting the last of 5 rows leaves index 4 with a count of 4, so it is
                    // clamped to 3, the new last row.
                    if (index >= Orders.Count)
                        index = Orders.Count - 1;
                    SelectedOrderRow = Orders[index];
                    SelectedOrder = OrderRepo.GetOrderHeader(SelectedOrderRow.Id, StaticData.UserUnitInputSources).Data<OrderHeader>();
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, $"[{nameof(OrderListViewModel)}]");
                ShowErrorMessage(new Result(true, "ECat 6 Error", "There was an error deleting the order") { Error = ex }, true);
                TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, $"{nameof(OrderListViewModel)}.{nameof(DeleteOrder)}", AppSettings, _serviceProvider);
            }
            finally { IsBusy = false; }
        }
    }
}
