/*
 * Checks whether an order meets the forecasting rules and reorders the detail lines and scenarios
 * of the selected order. ForecastableValidation gathers every failed rule into one message, shows
 * it in a message box and returns false, or returns true when nothing failed. The four line-move
 * methods reorder the shared Lines collection and copy each line's PriorityIndex onto the matching
 * OrderDetails entry of SelectedScenario by Id, then save through OrderRepo. The scenario moves
 * hand off to UpdateScenarioPosition or UpdatePrimaryScenario, and the CanMove predicates only
 * allow a move while IsBusy is false and the selected scenario is not recycled.
 */
using QUANOTO.Domain.Extension;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models.Presentation;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.Extensions;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.Domain;
using CommunityToolkit.Mvvm.Messaging;
using Serilog;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Windows;
using static QUANOTO.Ecat.CoreLib.Constants.Constants;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Orders
{
    public partial class OrderListViewModel : ViewModelBase, INavigableViewModel
    {
        #region Methods

        /// <summary>
        /// Falls back to SelectedOrder when no order is passed. Any exception is logged and sent as
        /// telemetry, and the method then returns false, so the user sees no message box in that
        /// case.
        /// </summary>
        public bool ForecastableValidation(OrderHeader orderHeader = null)
        {
            if (orderHeader == null)
            {
                orderHeader = SelectedOrder;
            }
            try
            {
                List<string> missingReps = new List<string>();

                string errorMessages = "";
                // The message box service is resolved from the application service provider on
                // first use and kept for later calls.
                if (_msgBoxSvc == null)
                {
                    _msgBoxSvc = (IMessageBoxService)AppService.GetInstance().ServiceProvider.GetService(typeof(IMessageBoxService));
                }

                List<RepOrderInfoType> repOrderInfoTypeList = OrderRepo.GetEntities<RepOrderInfoType>();
                // Each rep's type id is looked up by its Description. If no type has that
                // description, FirstOrDefault gives 0, and the rep is then matched against entries
                // whose type id is 0.
                RepOrderInfo rep1 = orderHeader.RepOrderInfos.Where(r => r.RepOrderInfoTypeId == repOrderInfoTypeList.Where(a => a.Description == "Rep1").Select(c => c.Id).FirstOrDefault()).FirstOrDefault();
                RepOrderInfo rep2 = orderHeader.RepOrderInfos.Where(r => r.RepOrderInfoTypeId == repOrderInfoTypeList.Where(a => a.Description == "Rep2").Select(c => c.Id).FirstOrDefault()).FirstOrDefault();
                RepOrderInfo rep3 = orderHeader.RepOrderInfos.Where(r => r.RepOrderInfoTypeId == repOrderInfoTypeList.Where(a => a.Description == "Rep3").Select(c => c.Id).FirstOrDefault()).FirstOrDefault();

                // If Rep1 is missing, rep1?.RepComPer is null and the whole sum is null, so the
                // check below fails. A missing Rep2 or Rep3 counts as 0. For example, 50 + 30 + 20
                // passes, and 60 + 30 with no Rep3 gives 90 and fails.
                double? totalPercent = rep1?.RepComPer + (rep2?.RepComPer ?? 0) + (rep3?.RepComPer ?? 0);
                if (totalPercent != 100)
                {
                    errorMessages += "Commission percentages must total 100%. " + Environment.NewLine;
                }

                // Only the first OrderStatus entry is checked for the order date and the spec
                // type.
                if (orderHeader?.OrderStatus?.FirstOrDefault()?.OrderDate == null)
                {
                    errorMessages += "Order must have an Order Date. " + Environment.NewLine;
                }
                else
                {
                    var orderDate = orderHeader?.OrderStatus?.FirstOrDefault()?.OrderDate;
                    // OrderDate holds a Unix timestamp, which is converted before the month is
                    // compared.
                    DateTime orderForecasted = orderDate.Value.UnixTimeStampToDateTime();
                    // The date must fall in a later month than the current one. If the current
                    // month is month 5 of year Y, an order date in month 5 of Y fails, month 6 of
                    // Y passes, and any date in an earlier year fails.
                    if (orderForecasted.Year < DateTime.Now.Year || (orderForecasted.Year == DateTime.Now.Year && orderForecasted.Month <= DateTime.Now.Month))
                    {
                        errorMessages += "Order Date must be in a future month. " + Environment.NewLine;
                    }
                }


                if (orderHeader?.OrderStatus?.FirstOrDefault()?.SpecTypeID == null)
                {
                    errorMessages += "Order must have a selected Spec Type. " + Environment.NewLine;
                }


                // This reads the orderHeader argument, and index 0 is taken as
                // the primary scenario; an order with no scenarios throws here and ends in the
                // catch, returning false.
                if (orderHeader.JobScenarios[0].OrderDetails.Count == 0)
                {
                    errorMessages += "Order must have units selected in Primary Scenario. " + Environment.NewLine;

                }

                //Order must have one of the following Job Statuses..
                string[] validStatus = { "Final Selection", "Quote", "Submittal" };
                // The status must equal one of the three strings exactly, since Contains on the
                // array uses ordinal string equality.
                if (!validStatus.Contains(orderHeader.Status))
                {
                    errorMessages += $"Job Status must be one of the following: {string.Join(", ", validStatus)}." + Environment.NewLine;
                }

                //Validate Reps if anyone is not null add Forecaster which always need to be defined.
                if (!orderHeader.RepOrderInfos.Where(ro => ro.RepOrderInfoTypeId == (int)RepOrderInfoTypeEnum.Forecaster).Any())
                {
                    // Missing reps are collected here and reported together as one sentence
                    // further down, not as separate messages.
                    missingReps.Add("Forecaster");
                }

                if (!orderHeader.RepOrderInfos.Where(ro => ro.RepOrderInfoTypeId == (int)RepOrderInfoTypeEnum.Rep01).Any())
                {
                    missingReps.Add("Rep 1");
                }
                else
                {
                    // Account numbers of the user's company records are parsed as integers. A
                    // non-numeric AccountNumber throws, which ends in the catch and returns false.
                    var accts = StaticData.UsersCompanyUserRecords.Select(c => Convert.ToInt32(c.RepFirmRecord.AccountNumber)).ToList();
                    // Reached only when a Rep01 entry exists.
                    var rep1AcctId = orderHeader.RepOrderInfos.FirstOrDefault(c => c.RepOrderInfoTypeId == (int)RepOrderInfoTypeEnum.Rep01).AccountID;//Rep01
                    // Rep 1 is accepted if its AccountID belongs to the user's company records or
                    // equals 3.
                    if (!accts.Contains(rep1AcctId) && !rep1AcctId.Equals(3))
                    {
                        errorMessages += $"You can only forecast a job if Rep 1 is in your Company." + Environment.NewLine;
                        Log.Information($"You can only forecast a job if Rep 1 is in your Company.-AccountID RepFirm:{accts}-AccountID Rep#1:{rep1AcctId}");

                    }

                }


                // A Rep 2 entry is required only when the header's Rep2 name is non-empty or
                // Rep2ComPer is non-zero. These fields are read from the header, not from
                // RepOrderInfos. Rep 3 is handled the same way below.
                if (!string.IsNullOrEmpty(orderHeader.Rep2) || orderHeader.Rep2ComPer != 0)
                {
                    if (!orderHeader.RepOrderInfos.Where(ro => ro.RepOrderInfoTypeId == (int)RepOrderInfoTypeEnum.Rep02).Any())
                    {
                        missingReps.Add("Rep 2");
                    }
                }
                if (!string.IsNullOrEmpty(orderHeader.Rep3) || orderHeader.Rep3ComPer != 0)
                {
                    if (!orderHeader.RepOrderInfos.Where(ro => ro.RepOrderInfoTypeId == (int)RepOrderInfoTypeEnum.Rep03).Any())
                    {
                        missingReps.Add("Rep 3");
                    }
                }

                if (missingReps.Count > 0)
                {
                    errorMessages += $"Please select {string.Join(", ", missingReps)} for this job." + Environment.NewLine;
                }


                // The messages are shown only after every rule has been checked, so the user sees
                // all failures at once under a single title.
                if (!string.IsNullOrEmpty(errorMessages))
                {
                    _msgBoxSvc.ShowMessageBox(errorMessages, "Forecasting Requirements:");
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // The failure is logged and error telemetry is sent before false is returned.
                Log.Error(ex, $"[OrderListViewModel.ForecastableValidation]");
                TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "OrderListViewModel.ForecastableValidation", AppSettings, _serviceProvider);
                return false;
            }
        }

        /// <summary>
        /// Moves the selected detail line to the end of Lines. It then renumbers PriorityIndex and
        /// RowNo for every line from 1 to n, copies the priorities onto the scenario's OrderDetails
        /// and saves them all in one call. For example, with A, B, C and B selected, the result is
        /// A, C, B with priorities 1, 2, 3.
        /// </summary>
        private void MoveBottom()
        {
            try
            {
                IsBusy = true;
                var index = Lines.IndexOf(SelectedDtlRow);

                if (Lines.Count > 1 && index < Lines.Count)
                {
                    // The Id is kept so the moved line can be selected again after the collection
                    // is rebuilt.
                    var lastId = SelectedDtlRow.Id;
                    var lastIndex = Lines.Where(l => l.PriorityIndex > 0).Last().PriorityIndex;

                    var selLine = SelectedDtlRow;
                    Lines.RemoveAt(index);
                    Lines.Add(selLine);

                    for (var i = 0; i < Lines.Count; i++)
                    {
                        Lines[i].PriorityIndex = i + 1;
                        Lines[i].RowNo = i + 1;
                        // First requires every line in Lines to have an OrderDetails entry with
                        // the same Id in SelectedScenario. Otherwise it throws and ends in the
                        // catch.
                        SelectedScenario.OrderDetails.First(d => d.Id == Lines[i].Id).PriorityIndex = Lines[i].PriorityIndex;
                    }
                    OrderRepo.UpdateOrderDetails(SelectedScenario.OrderDetails);
                    SelectedDtlRow = Lines.First(d => d.Id == lastId);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, $"[OrderListView.MoveBottom]");
                TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "OrderListViewModel.MoveBottom", AppSettings, _serviceProvider);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Swaps the selected line with the one below it. Only the two PriorityIndex values are
        /// exchanged, and only those two details are saved, so other lines keep their priorities as
        /// they are.
        /// </summary>
        private void MoveDown()
        {
            IsBusy = true;
            try
            {
                var index = Lines.IndexOf(SelectedDtlRow);
                // The last row has no line below it, so nothing happens for it.
                if (index < Lines.Count - 1)
                {
                    var selLine = Lines[index];
                    var toLine = Lines[index + 1];

                    // If the selected line has priority 2 and the next line has priority 3, the
                    // selected line ends with 3 and the next line with 2.
                    var t = toLine.PriorityIndex;
                    toLine.PriorityIndex = selLine.PriorityIndex;
                    selLine.PriorityIndex = t;

                    var orderLine = SelectedScenario.OrderDetails.First(d => d.Id == toLine.Id);
                    orderLine.PriorityIndex = toLine.PriorityIndex;

                    var fromOrderLine = SelectedScenario.OrderDetails.First(d => d.Id == selLine.Id);
                    fromOrderLine.PriorityIndex = selLine.PriorityIndex;

                    OrderRepo.UpdateOrderDetail(orderLine);
                    OrderRepo.UpdateOrderDetail(fromOrderLine);
                    // The positions in Lines are swapped as well, so the display order matches the
                    // swapped priorities.
                    Lines[index] = toLine;
                    Lines[index + 1] = selLine;

                    // RowNo is renumbered from 1 over all lines, unlike PriorityIndex, which was
                    // only swapped between the two lines.
                    var rowNo = 1;
                    Lines.ForEach(l => l.RowNo = rowNo++);
                    SelectedDtlRow = selLine;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, $"[OrderListView.MoveDown]");
                TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "OrderListViewModel.MoveDown", AppSettings, _serviceProvider);
            }
            finally
            {
                IsBusy = false;
            }

        }

        /// <summary>
        /// Mirrors MoveBottom: the selected line is moved to index 0, every line is renumbered from
        /// 1, and all details are saved.
        /// </summary>
        private void MoveTop()
        {
            IsBusy = true;
            try
            {
                var index = Lines.IndexOf(SelectedDtlRow);

                // Index 0 is already at the top, and IndexOf gives -1 when the selected row is not
                // in Lines. Both cases fail this check.
                if (Lines.Count > 1 && index > 0)
                {
                    var selLine = SelectedDtlRow;
                    Lines.RemoveAt(index);
                    Lines.Insert(0, selLine);
                    for (var i = 0; i < Lines.Count; i++)
                    {
                        Lines[i].PriorityIndex = i + 1;
                        Lines[i].RowNo = i + 1;
                        SelectedScenario.OrderDetails.First(d => d.Id == Lines[i].Id).PriorityIndex = Lines[i].PriorityIndex;
                    }
                    OrderRepo.UpdateOrderDetails(SelectedScenario.OrderDetails);
                    // The moved line now sits at index 0, so the first line becomes the selection.
                    SelectedDtlRow = Lines.First();
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, $"[OrderListView.MoveTop]");
                TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "OrderListViewModel.MoveTop", AppSettings, _serviceProvider);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Mirrors MoveDown with the line above: the two priorities are swapped and both details
        /// are saved, then RowNo is renumbered.
        /// </summary>
        private void MoveUp()
        {
            IsBusy = true;
            try
            {
                var index = Lines.IndexOf(SelectedDtlRow);
                // The first row, and a selected row not found in Lines (index -1), both leave
                // everything unchanged.
                if (index > 0)
                {
                    var selLine = Lines[index];
                    var toLine = Lines[index - 1];

                    var t = toLine.PriorityIndex;
                    toLine.PriorityIndex = selLine.PriorityIndex;
                    selLine.PriorityIndex = t;

                    var orderLine = SelectedScenario.OrderDetails.First(d => d.Id == toLine.Id);
                    orderLine.PriorityIndex = toLine.PriorityIndex;

                    var fromOrderLine = SelectedScenario.OrderDetails.First(d => d.Id == selLine.Id);
                    fromOrderLine.PriorityIndex = selLine.PriorityIndex;

                    OrderRepo.UpdateOrderDetail(orderLine);
                    OrderRepo.UpdateOrderDetail(fromOrderLine);
                    Lines[index] = toLine;
                    Lines[index - 1] = selLine;
                    var rowNo = 1;
                    Lines.ForEach(l => l.RowNo = rowNo++);
                    SelectedDtlRow = selLine;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, $"[OrderListView.MoveDown]");
                TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "OrderListViewModel.MoveDown", AppSettings, _serviceProvider);
            }
            finally
            {
                IsBusy = false;
            }

        }

        #region Scenario Move
        /// <summary>
        /// Returns false while busy, when no scenario is selected (null never equals 0) or when the
        /// scenario is recycled. Otherwise it returns true only when ScenarioNbr is above 1.
        /// </summary>
        private bool CanMoveScenarioLeft()
        {
            bool isScenarioLeftMovable = false;
            if (!IsBusy && SelectedScenario?.IsRecycled == 0)
            {
                isScenarioLeftMovable = SelectedScenario?.ScenarioNbr > 1;
            }

            return isScenarioLeftMovable;
        }

        /// <summary>
        /// The upper limit is the ScenarioNbr of the last non-recycled scenario in list order, not
        /// the largest number. A scenario at that number cannot move right.
        /// </summary>
        private bool CanMoveScenarioRight()
        {
            bool isScenarioRightMovable = false;
            if (!IsBusy && SelectedOrder != null)
            {
                if (SelectedOrder.JobScenarios?.Count > 0)
                {
                    if (SelectedScenario?.IsRecycled == 0)
                    {
                        isScenarioRightMovable = SelectedScenario?.ScenarioNbr < SelectedOrder.JobScenarios.Where(js => js.IsRecycled == 0).Last().ScenarioNbr;
                    }
                }
            }

            return isScenarioRightMovable;
        }
        /// <summary>
        /// Moves the scenario to the given scenario number.
        /// </summary>
        /// <param name="scenario"></param>
        /// <param name="newScenarioNbr"></param>
        public void MoveScenario(JobScenario scenario, int newScenarioNbr)
        {
            // Bounds are not checked here. Callers pass the target number.
            UpdateScenarioPosition(scenario, newScenarioNbr);
        }
        /// <summary>
        /// Moving a scenario to the front goes through UpdatePrimaryScenario rather than a position
        /// update to number 1.
        /// </summary>
        private void MoveScenarioFirst()
        {
            UpdatePrimaryScenario();
        }
        private void MoveScenarioLast()
        {
            // The target is the number of the last non-recycled scenario in list order, the same
            // limit CanMoveScenarioRight uses.
            UpdateScenarioPosition(SelectedScenario, SelectedOrder.JobScenarios.Where(js => js.IsRecycled == 0).Last().ScenarioNbr);
        }
        private void MoveScenarioLeft()
        {
            // Steps one position down. The range is enforced only by CanMoveScenarioLeft, which
            // requires a number above 1.
            UpdateScenarioPosition(SelectedScenario, SelectedScenario.ScenarioNbr - 1);
        }
        private void MoveScenarioRight()
        {
            // Steps one position up. The range is enforced only by CanMoveScenarioRight.
            UpdateScenarioPosition(SelectedScenario, SelectedScenario.ScenarioNbr + 1);
        }
        #endregion
        #endregion

    }
}
