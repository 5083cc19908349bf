/*
 * Runs an external WinTADS session to add or edit a RALRITO unit and print its documents, then
 * writes the results to the order repository. StartWinTads calls Ralrito.InitializeWinTads. If a
 * process results, it creates the job manager client and wires a RalritoJobManagerClientCallback
 * whose delegates point back at this view model, then polls until the opened callback sets
 * _wintadsStarted. ProcessRalritoInfo sends the create or edit request and blocks until WinTADS
 * closes, while save callbacks keep the latest ISaveItem. Close ends the process and, if an item
 * was saved, inserts or updates the unit according to ProcessType. Printing runs through
 * ProcessPrintouts; its started, completed and batch-done callbacks are forwarded to listeners and
 * saved as unit documents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Ecat.CoreLib.Messages.Types;
using QUANOTO.Ecat.Integration;
using QUANOTO.Extensions;
using ValbeTra.Interface;
using System.Text.Json;
using System.Threading.Tasks;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;

public class RalritoProcessViewModel : DialogViewModelBase
{
    #region Private Fields

    /// <summary>
    /// Set by the constructor or SetRalritoProcessInfo. Its ProcessType selects add or edit in both
    /// ProcessRalritoInfo and Close, and AddNewUnit casts it to RalritoUnitAddInfo.
    /// </summary>
    private RalritoProcessInfo _ralritoProcessInfo;
    private IJobManagerClient _jobManagerClient;
    /// <summary>
    /// Written by the WintadsOpened and WintadsClosed callbacks and polled by StartWinTads and
    /// ProcessRalritoInfo, so it is true only between the opened and closed notifications.
    /// </summary>
    private bool _wintadsStarted;
    /// <summary>
    /// True while a GetAvailablePrintouts request waits for its answer. It is cleared by the
    /// printouts callback or when WinTADS closes, and either one ends WaitForCallback.
    /// </summary>
    private bool _callbackStarted = false;
    /// <summary>
    /// Holds the latest item delivered by any save callback. It stays null until the first save,
    /// and Close writes to the repository only when it is set.
    /// </summary>
    private ISaveItem _ralritoItem;
    private IPerformanceData? _performanceData;
    private RalritoJobManagerClientCallback _ralritoCallback;

    #endregion Private Fields

    #region Public Properties

    /// <summary>
    /// Mirrors whether StartWinTads saw WinTADS open in time; Close resets it to false.
    /// </summary>
    public bool IsRunning { get; private set; }

    /// <summary>
    /// Starts true and becomes false once a create or edit call has returned, which makes
    /// ProcessRalritoInfo wait until WinTADS closes.
    /// </summary>
    public bool CanCloseView { get; private set; } = true;

    /// <summary>
    /// Called once per completed print batch with that batch's printouts, even when saving them
    /// failed.
    /// </summary>
    public NotifyAllPrintJobsCompletedDelegate NotifyAllPrintJobsCompleted { get; set; }

    public QUANOTO.Domain.Delegates.ProcessNotificationDelegate ProgressUpdate { get; set; }

    public QUANOTO.Domain.Delegates.PrintNotificationDelegate? PrintoutStartedNotification { get; set; }

    public QUANOTO.Domain.Delegates.PrintNotificationDelegate? PrintoutCompletedNotification { get; set; }


    /// <summary>
    /// Gets the result of the ralrito process view model
    /// </summary>
    public QUANOTO.Domain.Types.Result Result { get; private set; } = new QUANOTO.Domain.Types.Result();

    /// <summary>
    /// Replaced rather than appended to whenever the printouts callback delivers a non-null item.
    /// </summary>
    public IList<IAvailablePrintout> AvailablePrintouts { get; private set; } = new List<IAvailablePrintout>();

    #endregion Public Properties

    #region Constructors

    public RalritoProcessViewModel() : base()
    {
    }

    public RalritoProcessViewModel(RalritoProcessInfo processInfo) : this()
    {
        _ralritoProcessInfo = processInfo;
    }

    #endregion Constructors

    /// <summary>
    /// Inserts a new order line from the saved WinTADS item. The item supplies tag, quantity, price
    /// and data, the add info supplies the product type, and the process info supplies altitude.
    /// The cast throws if the process info is not a RalritoUnitAddInfo, and Close catches that into
    /// Result.
    /// </summary>
    private void AddNewUnit()
    {
        var ralritoData = new RalritoUnitDetail()
        {
            UnitTag = _ralritoItem.UnitTag,
            UnitQuantity = _ralritoItem.UnitQuantity,
            UnitListPrice = _ralritoItem.UnitListPrice,
            ProductDesc = ((RalritoUnitAddInfo)_ralritoProcessInfo).CreateItem.ProductType,
            WintadsVersion = _ralritoItem.WinTADSVersion,
            WintadsData = _ralritoItem.WintadsData?.ToArray(),
            UnitSelected = _ralritoItem.UnitSelected,
            Altitude = _ralritoProcessInfo.Altitude,
            UnitType = "RALRITO"
        };

        // ListTotal is price times quantity in decimal; for example, a list price of 1200.5 and a
        // quantity of 3 give 3601.5. The priority index and input source id are looked up in the
        // repository before the insert.
        var orderDetail = new DataAccess.Models.Domain.OrderDetail()
        {
            ProductDesc = ralritoData.ProductDesc,
            Tag = ralritoData.UnitTag,
            OrdQty = ralritoData.UnitQuantity,
            ListPrice = (decimal)ralritoData.UnitListPrice,
            ListTotal = (decimal)ralritoData.UnitListPrice * (decimal)ralritoData.UnitQuantity,
            Altitude = (double)ralritoData.Altitude,
            Unit_Type = ralritoData.UnitType,
            PriorityIndex = OrderRepo.GetNextPriorityIndex(_jobScenario.Id),
            JobScenarioId = _jobScenario.Id,
            UnitInputSourceId = OrderRepo.GetEntity<UnitInputSource>("where InputSource = 'RALRITO'").Id,
            RalritoUnitDetail = ralritoData,
            JobScenario = JobScenario
        };
        // With performance data, the order gets the AHU weight and a single UnitPerformanceValues
        // row holding the AHU object as JSON; without it, neither is set.
        _performanceData = _ralritoItem.GetPerformanceData();
        if (_performanceData != null)
        {
            orderDetail.TotalWeight = _performanceData.Ahu.Weight;
            var performancValues = System.Text.Json.JsonSerializer.Serialize(_performanceData.Ahu);
            orderDetail.UnitPerformanceValues = new List<DataAccess.Models.Domain.UnitPerformanceValues>()
            {
                new(orderDetail.Id, orderDetail.OrderDetailGUID)
                {
                    PerformanceValues = performancValues
                }
            };
        }
        // Result.Data carries whatever the repository returns for the insert.
        var result = OrderRepo.AddOrderDetail(new OrderDetailAdderPair(orderDetail, null, null));
        Result.Data = result;
    }

    /// <summary>
    /// Closes an open WinTADS process and then persists the saved item, so the unit is written only
    /// after the session is torn down. Failures while stopping are only logged, while failures
    /// while saving set Result.IsError with the exception and its message.
    /// </summary>
    public override void Close()
    {
        try
        {
            if ((Ralrito.WinTadsProcess != null) && (!Ralrito.WinTadsProcess.HasExited))
            {
                // The quit request is started but not awaited before the window is closed and the
                // process is killed.
                _jobManagerClient.Quit().ConfigureAwait(true);
                Ralrito.WinTadsProcess.CloseMainWindow();
                Ralrito.WinTadsProcess.Kill();
            }
        }
        catch (Exception ex)
        {
            Serilog.Log.Error(ex, "[MainViewModel RALRITO service stop]");
        }
        try
        {
           
            // If no save callback arrived there is nothing to write, and Result is left as it was.
            if (_ralritoItem != null)
            {
                switch (_ralritoProcessInfo.ProcessType)
                {
                    case RalritoProcessType.UnitAdd:
                        AddNewUnit();
                        break;

                    case RalritoProcessType.UnitEdit:
                        EditUnit();
                        break;
                }
            }
        }
        catch (Exception ex)
        {
            Result.IsError = true;
            Result.Error = ex;
            Result.Message = ex.Message;
        }
        finally
        {
            // Runs whether or not saving succeeded, so the view model reads as stopped afterwards.
            IsRunning = false;
            _wintadsStarted = false;
        }

    }

    /// <summary>
    /// Overwrites the existing unit detail from the edit info with the values of the saved item. If
    /// Data is not a RalritoUnitDetail, the cast gives null and the first assignment throws, which
    /// Close records in Result.
    /// </summary>
    private void EditUnit()
    {
        var unitData = _ralritoProcessInfo.Data as RalritoUnitDetail;
        ///Create new data attributes to commit to the db
        unitData.UnitTag = _ralritoItem.UnitTag;
        unitData.UnitQuantity = _ralritoItem.UnitQuantity;
        unitData.UnitListPrice = _ralritoItem.UnitListPrice;
        unitData.WintadsVersion = _ralritoItem.WinTADSVersion;
        unitData.WintadsData = _ralritoItem.WintadsData?.ToArray();
        unitData.UnitSelected = _ralritoItem.UnitSelected;
        unitData.Altitude = _ralritoProcessInfo.Altitude;


        _performanceData = _ralritoItem.GetPerformanceData();
        // The order line is touched only when both performance data and a linked OrderDetail
        // exist; otherwise only the unit detail is updated.
        if ((_performanceData != null) && (unitData.OrderDetail != null))
        {
            if (unitData.OrderDetail.JobScenario == null)
            {
                unitData.OrderDetail.JobScenario = JobScenario;
            }

            unitData.OrderDetail.TotalWeight = _performanceData.Ahu.Weight;
            var performancValues = System.Text.Json.JsonSerializer.Serialize(_performanceData.Ahu);
            // Keeps exactly one performance row in use: it creates the list if it is null,
            // overwrites the first entry if there is one, or adds a row to an empty list.
            if (unitData.OrderDetail.UnitPerformanceValues == null)
            {
                unitData.OrderDetail.UnitPerformanceValues = new List<DataAccess.Models.Domain.UnitPerformanceValues>()
                {
                    new(unitData.OrderDetail.Id, unitData.OrderDetail.OrderDetailGUID)
                    {
                        PerformanceValues = performancValues
                    }
                };
            }
            else
            {
                if (unitData.OrderDetail.UnitPerformanceValues.Count > 0)
                {
                    unitData.OrderDetail.UnitPerformanceValues[0].PerformanceValues = performancValues;
                }
                else
                {
                    unitData.OrderDetail.UnitPerformanceValues.Add(new DataAccess.Models.Domain.UnitPerformanceValues(unitData.OrderDetail.Id, unitData.OrderDetail.OrderDetailGUID)
                    {
                        PerformanceValues = performancValues
                    });
                }
            }
            // A failed order update is only logged and does not stop the unit update below.
            try
            {
                OrderRepo.UpdateOrderDetail(unitData.OrderDetail);
            }
            catch(Exception ex)
            {
                Serilog.Log.Error(ex, "[RalritoProcessViewModel]");
            }

        }
        // Runs in every case, and its return value becomes Result.Data.
        var result = OrderRepo.UpdateRalritoUnit(unitData);
        Result.Data = result;
    }

    /// <summary>
    /// Gets the available printouts from RALRITO
    /// </summary>
    public async Task GetAvailablePrintOptions()
    {
        // The flag is set before the request so that a callback answering quickly clears it
        // afterwards rather than before, and WaitForCallback does not wait forever.
        _callbackStarted = true;
        await _jobManagerClient.GetAvailablePrintouts();
        // Blocks the calling thread until GetAvailablePrintouts or WintadsClosed clears the flag;
        // AvailablePrintouts then holds the answer.
        WaitForCallback();
    }

    public void SetRalritoProcessInfo(QUANOTO.Ecat.CoreLib.Messages.Types.RalritoProcessInfo info)
    {
        _ralritoProcessInfo = info;
    }

    /// <summary>
    /// Starts the wintads client
    /// </summary>
    /// <returns>True for success and false for failure</returns>
    public bool StartWinTads()
    {
        var count = 0;
        // If no WinTadsProcess results, no client is created and the method returns false.
        Ralrito.InitializeWinTads();
        if (Ralrito.WinTadsProcess != null)
        {
            _jobManagerClient = ValbeTra.JobManagerClientWrapper.Factory.CreateJobManagerClient();
            _ralritoCallback = new RalritoJobManagerClientCallback()
            {
                GetAvailablePrintouts = GetAvailablePrintouts,
                UpdateUnitData = UpdateUnitData,
                NotifyPrintItemsCompleted = PrintItemsCompleted,
                NotifyWintadsClosed = WintadsClosed,
                NotifyWintadsOpen = WintadsOpened,
                NotifyPrintoutStarted = PrintoutStarted,
                NotifyPrintoutCompleted = PrintoutCompleted,
            };

            // The callback's delegates point at this instance's private handlers, so WinTADS
            // events update the fields and notifications of this view model.
            ValbeTra.JobManagerClientWrapper.Factory.Init(_jobManagerClient, _ralritoCallback);
            _jobManagerClient.Initialise(@"Test");


            // Polls once a second for the opened callback and gives up after 30 sleeps, about 30
            // seconds. For example, if WintadsOpened fires 4.5 s in, the check after the fifth
            // sleep sees true and the loop ends with count 5.
            while (!_wintadsStarted)
            {
                Serilog.Log.Debug($"[RalritoProcessViewModel] Wintads started = {_wintadsStarted}");

                if (_wintadsStarted)
                {
                    break;
                }

                System.Threading.Thread.Sleep(1000);
                count++;

                if (count >= 30)
                {

                    break;
                }
            }
        }
        else
        {
            _wintadsStarted = false;
        }
        // The return value and IsRunning both report whether the opened callback arrived in time.
        IsRunning = _wintadsStarted;
        return _wintadsStarted;
    }

    /// <summary>
    /// A null item keeps the previous list but still releases the waiting caller.
    /// </summary>
    private void GetAvailablePrintouts(IAvailablePrintoutsItem item)
    {
        if (item != null)
        {
            AvailablePrintouts = item.GetAvailablePrintouts();
        }
        _callbackStarted = false;
    }

    /// <summary>
    /// Builds an incomplete PrintUpdateInfo and posts the notification to the WPF dispatcher, so
    /// the handler runs later on the UI thread. Exceptions thrown by the handler are therefore
    /// outside this try.
    /// </summary>
    private void PrintoutStarted(IPrintoutItem item)
    {
        try
        {
            if (item != null)
            {
                var pui = new QUANOTO.Domain.Delegates.PrintUpdateInfo
                {
                    Id = item.Id,
                    Name = item.Printout,
                    IsComplete = false,
                    Message = "Printout started: " + item.Printout
                };

                Application.Current.Dispatcher.BeginInvoke(() =>
                {
                    PrintoutStartedNotification?.Invoke(pui);
                });
            }
           
        }
        catch (Exception ex)
        {
            Serilog.Log.Error(ex, "[RalritoProcessViewModel] PrintoutStarted error");
        }
    }

    /// <summary>
    /// Works like PrintoutStarted but flags the update as complete.
    /// </summary>
    private void PrintoutCompleted(IPrintoutItem item)
    {
        try
        {
            if (item != null)
            {
                var pui = new QUANOTO.Domain.Delegates.PrintUpdateInfo
                {
                    Id = item.Id,
                    Name = item.Printout,
                    IsComplete = true,
                    Message = "Printout completed: " + item.Printout
                };

                Application.Current.Dispatcher.BeginInvoke(() =>
                {
                    PrintoutCompletedNotification?.Invoke(pui);
                });
            }
        }
        catch (Exception ex)
        {
            Serilog.Log.Error(ex, "[RalritoProcessViewModel] PrintoutCompleted error");
        }
    }

    /// <summary>
    /// Stores every file of each completed printout as a unit document, then tells listeners.
    /// printouts stays an empty list if item is null or if reading the completed list throws.
    /// </summary>
    private void PrintItemsCompleted(IPrintItemsCompletedItem item)
    {
        IList<ICompletedPrintout> printouts = new List<ICompletedPrintout>();
        try
        {
            if (item != null)
            {
                printouts = item.GetCompletedPrintouts();
                foreach (var printout in printouts)
                {
                    // A failure in one printout is logged inside SavePrintedDocuments, and the
                    // loop continues with the next one.
                    SavePrintedDocuments(printout);
                    
                }

            }
        }
        catch (Exception ex)
        {
            Serilog.Log.Error(ex, "[RalritoProcessViewModel] PrintItemsCompleted error");
        }
        finally
        {
            NotifyAllPrintJobsCompleted?.Invoke(printouts);
        }
    }

    /// <summary>
    /// Sends the create or edit request for the current process info, then sleeps in 500 ms steps
    /// until WinTADS reports closed. Invalid input sets Result.IsError and a message without
    /// contacting WinTADS.
    /// </summary>
    public async void ProcessRalritoInfo(QUANOTO.Domain.Delegates.ProcessNotificationDelegate progUpdate = null)
    {
        try
        {
            if (_ralritoProcessInfo != null)
            {
                switch (_ralritoProcessInfo.ProcessType)
                {
                    case RalritoProcessType.UnitAdd:
                        RalritoUnitAddInfo addInfo = _ralritoProcessInfo as RalritoUnitAddInfo;
                        if (addInfo != null)
                        {
                            if (addInfo.CreateItem != null)
                            {
                                // The request runs on a pool thread and the caller blocks on it,
                                // so CanCloseView turns false only after the call returns.
                                var task = Task.Run(() =>
                                {
                                    return _jobManagerClient.CreateItem(addInfo.CreateItem);
                                });
                                task.GetAwaiter().GetResult();
                                CanCloseView = false;
                            }
                            else
                            {
                                // CanCloseView stays true on these error paths, so the wait after
                                // the switch ends at once.
                                Result.IsError = true;
                                Result.Message = "Null CreateItem instance";
                            }
                        }
                        else
                        {
                            Result.IsError = true;
                            Result.Message = "Invalid unit add information";
                        }
                        break;

                    case RalritoProcessType.UnitEdit:
                        RalritoUnitEditInfo? editInfo = _ralritoProcessInfo as RalritoUnitEditInfo;
                        if (editInfo != null)
                        {
                            if (editInfo.EditItem != null)
                            {
                                var task = Task.Run(() =>
                                {
                                    return _jobManagerClient.EditItem(editInfo.EditItem);
                                });
                                task.GetAwaiter().GetResult();
                                CanCloseView = false;
                            }
                            else
                            {
                                Result.IsError = true;
                                Result.Message = "Null CreateItem instance";
                            }
                        }
                        else
                        {
                            Result.IsError = true;
                            Result.Message = "Invalid unit edit information";
                        }
                        break;
                }
                while (_wintadsStarted && !CanCloseView) System.Threading.Thread.Sleep(500);
            }
        }
        catch (Exception ex)
        {
            Result.IsError = true;
            Result.Error = ex;
            Result.Message = ex.Message;
        }
    }

    /// <summary>
    /// The task is not awaited; progress and results come back through PrintoutStarted,
    /// PrintoutCompleted and PrintItemsCompleted.
    /// </summary>
    public void ProcessPrintouts(IPrintItems printItems)
    {
        Task.Run(() =>
        {
            return _jobManagerClient.PrintItems(printItems);
        });
    }
    /// <summary>
    /// Reads each listed file whole and saves it under its file name against the printout's id,
    /// blocking on the repository task. Returns false if any read or save fails.
    /// </summary>
    private static bool SavePrintedDocuments(ICompletedPrintout printOut)
    {
        bool success = true;
        try
        {

            foreach (var path in printOut.Printouts)
            {
                var file = Path.GetFileName(path);
                var blob = File.ReadAllBytes(path);
                var result = OrderRepo.SaveUnitDocument(file, blob, printOut.Id.ToInt32()).Result;
                // The repository reports failure by returning an Exception; throwing it skips the
                // remaining files of this printout.
                if (result is Exception ex)
                {
                    throw ex;
                }
            }
        }
        catch (Exception ex)
        {
            Serilog.Log.Error(ex, "[RalritoProcessViewModel] SavePrintedDocuments error");
            success = false;

        }
        return success;
    }

    /// <summary>
    /// Called from the save callbacks; anything that is not an ISaveItem is ignored and the
    /// previous item is kept.
    /// </summary>
    public void UpdateUnitData(object data)
    {
        try
        {
            if (data is ISaveItem ralritoItem)
            {
                _ralritoItem = ralritoItem;
            }
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Polls every 500 ms on the calling thread.
    /// </summary>
    public void WaitForCallback()
    {
        while (_callbackStarted)
        {

            try
            {
                System.Threading.Thread.Sleep(500);
            }
            catch
            {

            }
        }
    }

    /// <summary>
    /// Clearing both flags releases the wait in ProcessRalritoInfo and any WaitForCallback still
    /// pending.
    /// </summary>
    public void WintadsClosed()
    {
        _wintadsStarted = false;
        _callbackStarted = false;
    }

    public void WintadsOpened()
    {
        _wintadsStarted = true;
    }
}

/// <summary>
/// Implements the job manager's callback interface by forwarding each call to a delegate set by
/// StartWinTads, and skips any delegate that is null.
/// </summary>
internal class RalritoJobManagerClientCallback : IJobManagerClientCallback
{
    #region Public Delegates

    public GetAvaileblePrintoutsDelegate GetAvailablePrintouts;

    public UpdateUnitDataDelegate UpdateUnitData;

    public NotifyPrintItemsCompletedDelegate NotifyPrintItemsCompleted;
    public NotifyPrintoutStartedDelegate NotifyPrintoutStarted;
    public NotifyPrintoutCompletedDelegate NotifyPrintoutCompleted;
    public NotifyWintadsClosedDelgate NotifyWintadsClosed;

    public NotifyWintadsOpenDelgate NotifyWintadsOpen;

    #endregion Public Delegates

    #region Public Methods

    /// <summary>
    /// Plain saves and auto saves both only refresh the stored item.
    /// </summary>
    public void ItemSaved(ISaveItem item)
    {
        try
        {
            UpdateUnitData?.Invoke(item);
        }
        catch (Exception ex)
        {
        }
    }

    public void ItemClosed()
    {
        try
        {
            NotifyWintadsClosed?.Invoke();
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Stores the item before reporting the close, so the save is in place before the waits on
    /// _wintadsStarted end.
    /// </summary>
    public void ItemSavedAndClosed(ISaveItem item)
    {
        try
        {
            UpdateUnitData?.Invoke(item);
            NotifyWintadsClosed?.Invoke();
        }
        catch (Exception ex)
        {
        }
    }

    public void ItemAutoSaved(ISaveItem item)
    {
        try
        {
            UpdateUnitData?.Invoke(item);
        }
        catch (Exception ex)
        {
        }
    }

    public void WintadsClosed()
    {
        try
        {
            NotifyWintadsClosed?.Invoke();
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Unlike most of the other methods here, this one does not catch exceptions from the handler.
    /// </summary>
    public void WintadsOpened()
    {
        NotifyWintadsOpen?.Invoke();
    }

    public void PrintItemsCompleted(IPrintItemsCompletedItem item)
    {
        try
        {
            NotifyPrintItemsCompleted?.Invoke(item);
        }
        catch (Exception ex)
        {
            Serilog.Log.Error(ex, "[RalritoJobManagerClientCallback] PrintItemsCompleted error");
        }
    }

    public void AvailablePrintouts(IAvailablePrintoutsItem item)
    {
        try
        {
            GetAvailablePrintouts?.Invoke(item);
        }
        catch (Exception ex)
        {
            Serilog.Log.Error(ex, "[RalritoJobManagerClientCallback] AvailablePrintouts error");
        }
    }

    public void PrintoutStarted(IPrintoutItem item)
    {
        try
        {
            NotifyPrintoutStarted?.Invoke(item);
        }
        catch (Exception ex)
        {
            Serilog.Log.Error(ex, "[RalritoJobManagerClientCallback] PrintoutStarted error");
        }
    }

    /// <summary>
    /// Maps the interface's PrintoutFinished call to the completed notification.
    /// </summary>
    public void PrintoutFinished(IPrintoutItem item)
    {
        Serilog.Log.Debug($"[RalritoJobManagerClientCallback] PrintoutFinished called");
        try
        {
            NotifyPrintoutCompleted?.Invoke(item);
        }
        catch (Exception ex)
        {
            Serilog.Log.Error(ex, "[RalritoJobManagerClientCallback] PrintoutFinished error");
        }
    }

    #endregion Public Methods
}
