/*
 * Writes the order-info screen's edits into the selected order header and loads an order into that
 * screen. SaveAndNavigateBack checks the tax state and copies the rep and forecaster picks into
 * RepOrderInfo records. It then inserts or updates the header, and for an existing order it also
 * reprices and updates each job scenario's lines. After committing, it reloads the order, records
 * or clears altitude-related detail errors, writes change history and sends messages. Any
 * exception rolls back the transaction and shows an error instead of navigating. SetData sets the
 * IsNewOrder, tax, ship-date and multiplier flags that the save path reads, so it runs before a
 * save.
 */
using QUANOTO.DataAccess;
using QUANOTO.DataAccess.Repository;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Models.Domain.Enums;
using QUANOTO.DataAccess.Repository.Models.CRMModels.Models;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Helpers.Extensions;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.Types;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Platform.Calculation;
using QUANOTO.Domain.Extension;
using ValbeTra.Interface;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text.Json;
using System.Data;
using Microsoft.Extensions.DependencyInjection;
using System.Threading.Tasks.Dataflow;
using DocumentFormat.OpenXml.Spreadsheet;
using QUANOTO.Ecat.Domain;
using Serilog;
using System.Runtime.CompilerServices;
using QUANOTO.Extensions;
using QUANOTO.Domain.Types;
using CommunityToolkit.Mvvm.DependencyInjection;
using QUANOTO.Ecat.Integration;
using Serilog.Core;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Orders
{
    public partial class OrderInfoViewModel : ViewModelBase, INavigableViewModel, IDataErrorInfo
    {
        /// <summary>
        /// Runs the whole save inside one try block. Altitude errors are gathered into two local
        /// collections before any write, and they are stored only after SaveChanges and the reload.
        /// The noException flag decides in the finally block whether the screen navigates back.
        /// </summary>
        public void SaveAndNavigateBack()
        {
            // IsBusy is set before the try block so the finally block clears it on success and on
            // failure alike.
            IsBusy = true;
            bool noException = true;
            // Keyed by order detail Id; each entry maps an error code to its message text, and
            // each entry becomes one AddOrderDetailError call after commit.
            Dictionary<long, Dictionary<int, string>> errOrderDetails = new();
            List<long> errorsToBeRemoved = new();
            try
            {
                // Altitude handling applies only to existing orders; for new orders both
                // collections stay empty and the later error steps are skipped.
                if (!IsNewOrder)
                {
                    // When the site altitude changed, every unit line in every scenario is tagged
                    // with errors 4 and 6. Dictionary.Add throws if the same detail Id appears
                    // twice, which sends the save into the catch block.
                    if (_altitudeIsDiff)
                    {
                        _msgBoxSvc.ShowMessageBox($"You must re-run all fan and gas heater selections due to the selected site altitude change.", "Notice");
                        foreach (JobScenario js in SelectedOrder.JobScenarios)
                        {
                            foreach (var unit in js.OrderDetails)
                            {
                                if (StaticData.IsUnit(unit.Unit_Type))
                                {
                                    // First throws if StaticData.ErrorCodeMsgs has no entry with
                                    // this code, which also cancels the save through the catch
                                    // block.
                                    var msg = StaticData.ErrorCodeMsgs.First(m => m.ErrorCode == 4);
                                    errOrderDetails.Add(unit.Id, new() { { msg.ErrorCode, msg.Message } });
                                    msg = StaticData.ErrorCodeMsgs.First(m => m.ErrorCode == 6);
                                    errOrderDetails[unit.Id].Add(msg.ErrorCode, msg.Message);
                                }
                            }
                        }
                    }
                    else
                    {
                        // With the altitude unchanged, unit lines whose stored Altitude already
                        // equals SiteAltitude are queued so their altitude errors are removed
                        // after commit.
                        foreach (var js in SelectedOrder.JobScenarios)
                        {
                            foreach (var unit in js.OrderDetails)
                            {
                                if (unit.Altitude == SiteAltitude && StaticData.IsUnit(unit.Unit_Type))
                                {
                                    errorsToBeRemoved.Add(unit.Id);
                                }
                            }
                        }
                    }
                }
                {
                    // A taxable order has its TaxID cleared. A non-taxable order must already
                    // carry a TaxID, or the save stops here before any repository call, shows the
                    // message and stays on the screen.
                    if (IsTaxable)
                        SelectedOrder.TaxID = null;
                    else if (string.IsNullOrEmpty(SelectedOrder.TaxID))
                        throw new Exception("The order is set to non-taxable with no tax Id");

                    var names = StaticData.RepContactRecords.Select(r => r.Name).ToList();

                    //reps

                    if (Rep1Record is not null)
                    {
                        // For an existing Rep1 record, each field is replaced only when the screen
                        // supplies a value; otherwise the ?? keeps the stored one.
                        Rep1Record.AccountID = SelectedRep1 != null ? SelectedRep1.Value : Rep1Record.AccountID;
                        Rep1Record.CompanyName = SelectedRep1CompanyName ?? Rep1Record.CompanyName;
                        Rep1Record.ContactName = SelectedRep1ContactName?.Name ?? Rep1Record.ContactName;
                        Rep1Record.ContactEmail = SelectedRep1ContactName?.EmailAddress ?? Rep1Record.ContactEmail;
                        // A rep firm account number on the chosen contact overrides the AccountID
                        // taken from SelectedRep1. Convert.ToUInt32 throws on text that is not a
                        // non-negative number.
                        if (SelectedRep1ContactName?.RepFirmRecord?.AccountNumber != null)
                            Rep1Record.AccountID = (int)Convert.ToUInt32(SelectedRep1ContactName.RepFirmRecord.AccountNumber);
                        Rep1Record.RepNumber = SelectedRep1ContactName?.RepFirmRecord?.RepNumber ?? Rep1Record.RepNumber;
                        // The commission is replaced only when the text parses as a double under
                        // the current culture; otherwise the old value stays.
                        if (double.TryParse(SelectedRepComPer1, out double repComPer1))
                            Rep1Record.RepComPer = repComPer1;
                        Rep1Record.ClientID = SelectedRep1ContactName?.ContactId ?? Rep1Record.ClientID;
                    }
                    else if (SelectedRep1 != null)
                    {
                        // The type Id is looked up by the description "Rep1"; FirstOrDefault
                        // yields 0 when RepOrderInfoTypeList has no such entry.
                        Rep1Record = new RepOrderInfo()
                        {
                            JobID = SelectedOrder.Id,
                            CompanyName = SelectedRep1CompanyName,
                            ContactName = SelectedRep1ContactName?.Name,
                            ContactEmail = SelectedRep1ContactName?.EmailAddress,
                            RepNumber = SelectedRep1ContactName?.RepFirmRecord?.RepNumber,
                            AccountID = (int)SelectedRep1,
                            RepOrderInfoTypeId = RepOrderInfoTypeList.Where(r => r.Description == "Rep1").Select(r => r.Id).FirstOrDefault()
                        };
                        if (double.TryParse(SelectedRepComPer1, out double repComPer1))
                            Rep1Record.RepComPer = repComPer1;
                        Rep1Record.ClientID = SelectedRep1ContactName?.ContactId;

                        // Adding the record to SelectedOrder.RepOrderInfos makes it part of the
                        // header passed to AddOrderHeader or UpdateOrderHeader below.
                        SelectedOrder.RepOrderInfos.Add(Rep1Record);
                    }
                    else if (!User.IsEngineer && !User.IsDeveloper && !User.IsInternal)
                        throw new Exception("Rep 1 needs a value.  Please select a rep.");

                    // Rep2 is optional, unlike Rep1. An existing record is kept only while the
                    // chosen contact's rep firm has a non-empty account number, and its fields are
                    // overwritten without falling back to stored values.
                    if (Rep2Record is not null)
                    {
                        if (!string.IsNullOrEmpty(SelectedRep2ContactName?.RepFirmRecord?.AccountNumber))
                        {
                            Rep2Record.CompanyName = SelectedRep2CompanyName;
                            Rep2Record.ContactName = SelectedRep2ContactName?.Name;
                            Rep2Record.ContactEmail = SelectedRep2ContactName?.EmailAddress;
                            Rep2Record.AccountID = (int)SelectedRep2;
                            Rep2Record.RepNumber = SelectedRep2ContactName?.RepFirmRecord?.RepNumber;
                            if (double.TryParse(SelectedRepComPer2, out double repComPer2))
                                Rep2Record.RepComPer = repComPer2;
                            Rep2Record.ClientID = SelectedRep2ContactName?.ContactId ?? Rep2Record.ClientID;
                        }
                        else
                        {
                            // Without an account number, the record is dropped from the order and
                            // deleted inside the current transaction, so the rollback in the catch
                            // block undoes the delete if a later step fails.
                            SelectedOrder.RepOrderInfos.Remove(Rep2Record);
                            OrderRepo.DeleteRepOrderInfo(Rep2Record.Id, OrderRepo.GetCurrentTransaction());
                        }
                    }
                    else if (SelectedRep2 != null)
                    {
                        // A new Rep2 record is created only when both a rep and a contact with a
                        // rep firm account number are chosen; otherwise nothing is added.
                        if (!string.IsNullOrEmpty(SelectedRep2ContactName?.RepFirmRecord?.AccountNumber))
                        {
                            Rep2Record = new RepOrderInfo()
                            {
                                JobID = SelectedOrder.Id,
                                CompanyName = SelectedRep2CompanyName,
                                ContactName = SelectedRep2ContactName?.Name,
                                ContactEmail = SelectedRep2ContactName?.EmailAddress,
                                RepNumber = SelectedRep2ContactName?.RepFirmRecord?.RepNumber,
                                AccountID = (int)SelectedRep2,
                                RepOrderInfoTypeId = RepOrderInfoTypeList.Where(r => r.Description == "Rep2").Select(r => r.Id).FirstOrDefault()
                            };
                            if (double.TryParse(SelectedRepComPer2, out double repComPer2))
                                Rep2Record.RepComPer = repComPer2;
                            Rep2Record.ClientID = SelectedRep2ContactName?.ContactId;

                            SelectedOrder.RepOrderInfos.Add(Rep2Record);
                        }
                    }

                    // Rep3 follows the same keep, update or delete rules as Rep2.
                    if (Rep3Record is not null)
                    {
                        if (!string.IsNullOrEmpty(SelectedRep3ContactName?.RepFirmRecord?.AccountNumber))
                        {
                            Rep3Record.CompanyName = SelectedRep3CompanyName;
                            Rep3Record.ContactName = SelectedRep3ContactName?.Name;
                            Rep3Record.ContactEmail = SelectedRep3ContactName?.EmailAddress;
                            Rep3Record.AccountID = (int)SelectedRep3;
                            Rep3Record.RepNumber = SelectedRep3ContactName?.RepFirmRecord?.RepNumber;
                            if (double.TryParse(SelectedRepComPer3, out double repComPer3))
                                Rep3Record.RepComPer = repComPer3;
                            Rep3Record.ClientID = SelectedRep3ContactName?.ContactId ?? Rep3Record.ClientID;
                        }
                        else
                        {
                            SelectedOrder.RepOrderInfos.Remove(Rep3Record);
                            OrderRepo.DeleteRepOrderInfo(Rep3Record.Id, OrderRepo.GetCurrentTransaction());
                        }
                    }
                    else if (SelectedRep3 != null)
                    {
                        if (!string.IsNullOrEmpty(SelectedRep3ContactName?.RepFirmRecord?.AccountNumber))
                        {
                            Rep3Record = new RepOrderInfo()
                            {
                                JobID = SelectedOrder.Id,
                                CompanyName = SelectedRep3CompanyName,
                                ContactName = SelectedRep3ContactName?.Name,
                                ContactEmail = SelectedRep3ContactName?.EmailAddress,
                                RepNumber = SelectedRep3ContactName?.RepFirmRecord?.RepNumber,
                                AccountID = (int)SelectedRep3,
                                RepOrderInfoTypeId = RepOrderInfoTypeList.Where(r => r.Description == "Rep3").Select(r => r.Id).FirstOrDefault()
                            };
                            if (double.TryParse(SelectedRepComPer3, out double repComPer3))
                                Rep3Record.RepComPer = repComPer3;
                            Rep3Record.ClientID = SelectedRep3ContactName?.ContactId;

                            SelectedOrder.RepOrderInfos.Add(Rep3Record);
                        }
                    }

                    // The forecaster is matched by company name rather than by a selected Id.
                    // Fields fall back to stored values as for Rep1, and AccountID changes only
                    // when an account number is present.
                    if (ForecasterRecord is not null)
                    {
                        ForecasterRecord.CompanyName = SelectedForecasterCompanyName ?? ForecasterRecord.CompanyName;
                        ForecasterRecord.ContactName = SelectedForecasterContactName?.Name ?? ForecasterRecord.ContactName;
                        ForecasterRecord.ContactEmail = SelectedForecasterContactName?.EmailAddress ?? ForecasterRecord.ContactEmail;
                        if (SelectedForecasterContactName?.RepFirmRecord?.AccountNumber != null)
                            ForecasterRecord.AccountID = Convert.ToInt32(SelectedForecasterContactName.RepFirmRecord.AccountNumber);
                        ForecasterRecord.RepNumber = SelectedForecasterContactName?.RepFirmRecord?.RepNumber ?? ForecasterRecord.RepNumber;
                        ForecasterRecord.ClientID = SelectedForecasterContactName?.ContactId ?? ForecasterRecord.ClientID;
                    }
                    else if (!string.IsNullOrEmpty(SelectedForecasterCompanyName))
                    {
                        ForecasterRecord = new RepOrderInfo()
                        {
                            JobID = SelectedOrder.Id,
                            CompanyName = SelectedForecasterCompanyName,
                            ContactName = SelectedForecasterContactName?.Name,
                            ContactEmail = SelectedForecasterContactName?.EmailAddress,
                            AccountID = SelectedForecasterContactName?.RepFirmRecord?.AccountNumber != null ? Convert.ToInt32(SelectedForecasterContactName.RepFirmRecord.AccountNumber) : 0,
                            RepNumber = SelectedForecasterContactName?.RepFirmRecord?.RepNumber,
                            RepOrderInfoTypeId = RepOrderInfoTypeList.Where(r => r.Description == "Forecaster").Select(r => r.Id).FirstOrDefault(),
                            ClientID = SelectedForecasterContactName?.ContactId,
                        };
                        SelectedOrder.RepOrderInfos.Add(ForecasterRecord);
                    }

                    {
                        // For an order with Buy_Resell set to 1, markup, rep commission and rep
                        // total price are zeroed. RTP is set to 1 and freight is copied from
                        // ShippingCharge on every save.
                        if (SelectedOrder.Buy_Resell == 1)
                        {
                            SelectedOrder.MarkUp = 0;
                            SelectedOrder.RepCommission = 0;
                            SelectedOrder.RepTotalOrderPrice = 0;
                        }
                        SelectedOrder.RTP = 1;
                        SelectedOrder.TulsaFreightCharges = (double)ShippingCharge;
                    }

                    // True for every new order, or when the selected national account Id differs
                    // from the stored one; null on both sides counts as unchanged. It later
                    // triggers an extra OrderUpdateMessage.
                    bool nationalAccountChanged = IsNewOrder || SelectedOrder.NationalID != SelectedNationalAccount?.NationalAccountId;
                    if (nationalAccountChanged)
                    {
                        SelectedOrder.NationalID = SelectedNationalAccount?.NationalAccountId;
                    }

                    // Makes sure a config row exists before index 0 is written below.
                    if (SelectedOrder.UserOrdHdrConfig.Count == 0)
                        SelectedOrder.UserOrdHdrConfig.Add(new UserOrdHdrConfig(SelectedOrder.OrderGUID));

                    SelectedOrder.UserOrdHdrConfig[0].IsShipDatePerJob = IsShipDatePerJob.ToIntBool();
                    SelectedOrder.UserOrdHdrConfig[0].IsMultiplierPerJob = IsMultiplierPerJob.ToIntBool();

                    if (IsNewOrder)
                    {
                        // A new order takes the current database price version and a requested
                        // ship date six months from today, stored as a Unix date.
                        SelectedOrder.VersionCheck = DataService.EcatRepo.GetDbVersionInfo().PriceVersionNbr;
                        SelectedOrder.ReqShipDate = DateTime.Now.AddMonths(6).Date.ToUnixDate();

                        var ci = System.Threading.Thread.CurrentThread.CurrentCulture;
                        // PriceVer is built from the second and third dot-separated parts joined
                        // by the current culture's decimal separator, so decimal.Parse reads them
                        // back under that culture. For example, a version of the form "x.12.5"
                        // gives 12.5. A version with fewer than three parts throws.
                        string[] parts = SelectedOrder.VersionCheck.Split('.');

                        decimal pver = decimal.Parse(parts[1] + ci.NumberFormat.NumberDecimalSeparator + parts[2]);
                        SelectedOrder.PriceVer = (double)pver;

                        // Owner is set only when the user has authenticated info.
                        if (User.AuthedInfo != null)
                            SelectedOrder.Owner = StaticData.UserContactRecord.ContactId;

                        // A failed header insert is logged, reported and rethrown, so the
                        // transaction is rolled back and the screen stays open.
                        if (OrderRepo.AddOrderHeader(SelectedOrder, true, OrderRepo.GetCurrentTransaction()).Result is Exception ex)
                        {
                            Log.Error(ex, "[OrderInfoViewModel.SaveAndNavigateBack]");
                            TelemetryService.SendErrorTelemetryAsync(ex, StaticData.UserContactRecord.EmailAddress,
                                                            "OrderInfoViewModel.SaveAndNavigateBack", AppSettings, _serviceProvider);
                            throw ex;
                        }
                    }
                    else
                    {
                        // On the edit path, the message only informs the user; the surcharge
                        // repricing below runs for every unit line whether or not the flag is set.
                        if (_requiresUnitPriceUpdate)
                        {
                            _msgBoxSvc.ShowMessageBox($"A surcharge percent change will reprice all units.", "Surcharge Percent Change");
                        }
                        foreach (var js in SelectedOrder.JobScenarios)
                        {
                            // In per-job mode, each line takes the header's ship date and
                            // multiplier, replacing its own values.
                            js.OrderDetails.ForEach(od =>
                            {
                                if (IsShipDatePerJob)
                                    od.Unit_ShipDate = SelectedOrder.ReqShipDate;

                                if (IsMultiplierPerJob)
                                    od.Multiplier = SelectedOrder.RepMult;

                                if (StaticData.IsUnit(od.Unit_Type))
                                {
                                    // The old surcharge is removed before the new one is computed,
                                    // so repeated saves do not compound it. For example, ListPrice
                                    // 110 with SurchargePrice 10 at 5 percent gives a base of 100,
                                    // a surcharge of 5, ListPrice 105 and ListTotal of 105 times
                                    // OrdQty.
                                    od.ListPrice -= od.SurchargePrice;

                                    od.SurchargePrice = (decimal)od.ListPrice * (decimal)SelectedOrder.SurchargePct / 100;
                                    od.ListPrice += od.SurchargePrice;
                                    od.ListTotal = od.ListPrice * od.OrdQty;
                                }
                            });

                            // Each scenario is written in the shared transaction, and a failed
                            // result is rethrown so the catch block rolls back the whole save.
                            var result = OrderRepo.UpdateJobScenario(js, true, OrderRepo.GetCurrentTransaction());
                            if (result.Result is Exception rEx)
                                throw rEx;
                        }

                        // The header total sums only the first job scenario's lines that are
                        // neither recycled nor deleted; First throws if the order has no
                        // scenarios.
                        SelectedOrder.TotalListPrice = SelectedOrder.JobScenarios.First().OrderDetails.Where(u => u.IsRecycled == 0 && u.IsDeleted == 0).Sum(d => d.ListTotal);

                        var res = OrderRepo.UpdateOrderHeader(SelectedOrder, OrderRepo.GetCurrentTransaction());
                        if (res.Result is Exception exc)
                        {
                            Log.Error(exc, "[OrderInfoViewModel.SaveAndNavigateBack]");
                            TelemetryService.SendErrorTelemetryAsync(exc, StaticData.UserContactRecord.EmailAddress,
                                                                       "OrderInfoViewModel.SaveAndNavigateBack", AppSettings, _serviceProvider);
                            // As on the insert path, a failed update is rethrown so the
                            // transaction is rolled back and the screen stays open.
                            throw exc;
                        }
                    }

                    // Commits the transaction. The steps after this only log failures of the
                    // error-table writes and do not abort the save.
                    OrderRepo.SaveChanges();

                    // Reloads the header from the repository, replacing SelectedOrder, so the
                    // messages below carry the stored state, including a new order's assigned Id.
                    SelectedOrder = OrderRepo.GetOrderHeader(SelectedOrder.Id, StaticData.UserUnitInputSources).Data<OrderHeader>();
                    // Each queued unit's errors are written separately; a failure is logged and
                    // the loop continues.
                    if (errOrderDetails.Count > 0)
                    {
                        foreach (var err in errOrderDetails)
                        {
                            DBResult result = OrderRepo.AddOrderDetailError(err.Key, err.Value);
                            if (result.Result is Exception ex)
                            {
                                Log.Error(ex, "[OrderInfoViewModel]");
                            }
                        }
                    }

                    if (errorsToBeRemoved.Count > 0)
                    {
                        // Clears the altitude errors for all queued units in one call; a failure
                        // is only logged.
                        DBResult result = OrderRepo.RemoveAltitudeOrderDetailErrors(errorsToBeRemoved);
                        if (result.Result is Exception ex)
                        {
                            Log.Error(ex, "[OrderInfoViewModel]");
                        }
                    }

                    // Records an Added entry for a new order and an Edited entry otherwise, using
                    // the order Id in both Id arguments.
                    var changeHistory = new OrderChangeHistory(SelectedOrder.Id, SelectedOrder.Id, "OrderHeader", IsNewOrder ? OrderChangeType.Added : OrderChangeType.Edited);
                    OrderRepo.AddChangeHistory(changeHistory);

                    // A new order is announced with its job model so listeners can add it; an
                    // existing order sends a refresh load request instead.
                    if (IsNewOrder)
                    {
                        Messenger.Send(new OrderAddMessage(SelectedOrder.ToJobModel()));
                    }
                    else
                    {
                        Messenger.Send(new OrderLoadMessage(SelectedOrder.Id) { IsRefresh = true });
                    }
                    // When the national account changed, or for any new order, an update message
                    // with the reloaded header is sent as well.
                    if (nationalAccountChanged)
                    {
                        Messenger.Send(new OrderUpdateMessage(SelectedOrder));
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure rolls back the transaction and marks the save as failed, which keeps
                // the screen open.
                OrderRepo.RollbackChanges();
                noException = false;
                var res = new Result(true, "Order Save") { Error = ex, Message = ex.Message };
                // For an AggregateException, each inner message is appended on its own line after
                // the outer message.
                if (ex is AggregateException aex)
                    aex.InnerExceptions.ForEach(ex => res.Message += Environment.NewLine + " " + ex.Message);

                TelemetryService.SendErrorTelemetryAsync(ex, StaticData.UserContactRecord.EmailAddress,
                                                            "OrderInfoViewModel.SaveAndNavigateBack", AppSettings, _serviceProvider);
                ShowErrorMessage(res, true);
            }
            finally
            {
                // Runs after both success and failure, so the busy state never stays set.
                IsBusy = false;

                if (noException)
                {
                    // The screen navigates back only when no exception reached the catch block.
                    NavigationService.NavigateBack();
                }
            }
        }

        /// <summary>
        /// Loads the screen from an OrderHeader; any other argument changes nothing except
        /// IsModified.
        /// </summary>
        public void SetData(object? data)
        {
            if (data is OrderHeader order)
            {
                SelectedOrder = order;

                // An order marked as neither buy/resell nor direct sell defaults to buy/resell.
                if (SelectedOrder.Buy_Resell == 0 && SelectedOrder.DirectSell == 0)
                    SelectedOrder.Buy_Resell = 1;

                // Credit info is used only for orders that are not prepaid. SelectedCJR takes the
                // relationship whose Id matches CustJobRelId, or null if none matches.
                if (SelectedOrder.CreditInfo.FirstOrDefault() is CreditInfo cr && SelectedOrder.IsPrePay == 0)
                {
                    CreditInfo = cr;
                    SelectedCJR = StaticData.CustJobRel.Where(c => c.Id == cr.CustJobRelId).Select(c => c.Relationship).FirstOrDefault();
                }

                // An Id of 0 marks an order that has not been saved yet, and that decides which
                // branch SaveAndNavigateBack takes.
                IsModified = SelectedOrder.Id == 0 ? true : false;
                IsNewOrder = SelectedOrder.Id == 0 ? true : false;
                if (IsNewOrder)
                {
                    // A new order gets a config row if it lacks one, so First() below has a row to
                    // read.
                    if (SelectedOrder.UserOrdHdrConfig.FirstOrDefault() is null)
                        SelectedOrder.UserOrdHdrConfig.Add(new UserOrdHdrConfig(order.OrderGUID));

                    SelectedOrder.JobName = "New Order";
                }
                else
                {
                    // An existing order counts as taxable exactly when it has no TaxID, matching
                    // the save rule that clears TaxID for taxable orders.
                    IsTaxable = string.IsNullOrEmpty(SelectedOrder.TaxID);
                    IsNonTaxable = !IsTaxable;
                }
                // The config flags are stored as integers, and Convert.ToBoolean treats any
                // nonzero value as true. First throws for an existing order that has no config
                // row.
                IsShipDatePerJob = Convert.ToBoolean(SelectedOrder.UserOrdHdrConfig.First().IsShipDatePerJob);
                IsShipDatePerLine = !IsShipDatePerJob;
                IsMultiplierPerJob = Convert.ToBoolean(SelectedOrder.UserOrdHdrConfig.First().IsMultiplierPerJob);
                IsMultiplierPerLine = !IsMultiplierPerJob;

                // The surcharge text is written to its backing field directly from _selectedOrder
                // rather than through the property.
                _surchargePct = _selectedOrder.SurchargePct.ToString();
            }
            // Leaves IsModified false after every call, for new and existing orders alike.
            IsModified = false;
        }
    }
}
