/*
 * Reprices the live order details of a job scenario against the database's current price version
 * and shows per-detail progress in a dialog. SetData takes a JobScenario and calls LoadDataAsync,
 * which fills RepriceData with the details to reprice. RepriceOrder then starts a BackgroundWorker
 * running RepriceOrderWork. That method walks RepriceData, checks each detail, prices it from an
 * accessory lookup or a unit view model, saves it and collects error codes, then updates the order
 * header. Cancel sets a flag that the loop reads before each item. WorkCompleted closes the dialog
 * by itself only when HasErrors stayed false.
 */
using QUANOTO.DataAccess.Models;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Models.Domain.Enums;
using QUANOTO.DataAccess.Models.Misc;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.ViewModels.Units;
using QUANOTO.Ecat.Types;
using QUANOTO.Ecat.CoreLib.Models;
using QUANOTO.FeatureStrings;
using QUANOTO.Unit.Services;
using QUANOTO.Unit.Services.Factories;
using QUANOTO.Unit.Services.Interfaces;
using QUANOTO.Unit.Services.Models;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.DependencyInjection;
using Serilog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using Version = QUANOTO.Models.Ecat32Db.Version;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;

public class RepriceOrderViewModel : DialogViewModelBase
{

    /// <summary>
    /// Keeps track of if the user has clicked 'Cancel'.
    /// </summary>
    private bool _canceled;

    /// <summary>
    /// Stays false until WorkCompleted sets it once the background work has finished.
    /// </summary>
    private bool _canCloseView;

    public bool CanCloseView
    {
        get { return _canCloseView; }
        set { SetProperty(ref _canCloseView, value); }
    }

    private int _currentProgress;

    public int CurrentProgress
    {
        get { return _currentProgress; }
        set { SetProperty(ref _currentProgress, value); }
    }

    private string _errorText;

    public string ErrorText
    {
        get { return _errorText; }
        set { SetProperty(ref _errorText, value); }
    }

    /// <summary>
    /// Read once in the constructor. Its PriceVersionNbr yields the decimal comparator and is also
    /// stored whole on the order header.
    /// </summary>
    private readonly Version _version;

    public QUANOTO.Domain.Types.Result Result { get; set; } = new();

    public bool ForceReprice { get; set; }
    
    /// <summary>
    /// Captured when the view model is built. Its decimal separator joins the version parts so that
    /// decimal.Parse, which reads the current culture, accepts the text.
    /// </summary>
    private readonly CultureInfo CurrentCulture = Thread.CurrentThread.CurrentCulture;

    /// <summary>
    /// Filled per unit by DetermineInvalidOptions and read only in the error branch to list the
    /// offending options.
    /// </summary>
    private List<FeatureStrings.FeatureOption> _invalidOptions = [];

    private bool _hasErrors;

    public bool HasErrors
    {
        get { return _hasErrors; }
        set { SetProperty(ref _hasErrors, value); }
    }

    private BackgroundWorker _worker;

    private RepriceDataItem _selectedItem;

    public RepriceDataItem SelectedItem
    {
        get { return _selectedItem; }
        set { SetProperty(ref _selectedItem, value); }
    }

    /// <summary>
    /// Holds one item per detail to reprice. LoadDataAsync fills it and RepriceOrderWork iterates
    /// it, so it must be loaded before RepriceOrder runs.
    /// </summary>
    private ObservableCollection<RepriceDataItem> _repriceData = [];

    public ObservableCollection<RepriceDataItem> RepriceData
    {
        get { return _repriceData; }
        set { SetProperty(ref _repriceData, value); }
    }

    /// <summary>
    /// Loads the database version info up front and resolves User from the service provider only
    /// when it is still null.
    /// </summary>
    public RepriceOrderViewModel()
    {
        CancelCmd = new RelayCommand(Cancel);

        HasErrors = false;

        _version = DataService.EcatRepo.GetDbVersionInfo();

        User ??= (IQuanotoUser)AppService.GetInstance().GetServiceProvider().GetService(typeof(IQuanotoUser));
    }

    /// <summary>
    /// Stops messaging and drops the worker, the items and the commands so the dialog holds no
    /// references after it closes.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            IsActive = false;
            Messenger.UnregisterAll(this);

            _worker = null;
            _selectedItem = null;
            _repriceData = null;
            _invalidOptions = null;

            CancelCmd = null;
        }
        
        base.Dispose(disposing);
    }

    /// <summary>
    /// Loads the order details that need repricing
    /// </summary>
    protected override void LoadDataAsync()
    {
        ErrorText = "Repricing the units for " + _jobScenario.Name;
        
        RepriceData.Clear();

        // The first version part is ignored. The second and third parts become a decimal, so
        // "1.4.7" gives 4.7 in a culture using '.'. A version with fewer than three parts throws
        // here.
        var vers = _version.PriceVersionNbr.Split('.');
        var comparator = decimal.Parse(vers[1] + CurrentCulture.NumberFormat.NumberDecimalSeparator + vers[2]);

        // With ForceReprice set, every detail that is neither deleted nor recycled is listed,
        // whatever price version it already carries.
        if (ForceReprice)
        {
            _jobScenario
                .OrderDetails
                .Where(od => od.IsDeleted == 0 && od.IsRecycled == 0)
                .ToList()
                .ForEach(x => RepriceData.Add(new RepriceDataItem(x.Id, "Pending", x.ProductDesc, "")));
        }
        else
        {
            foreach (var detail in _jobScenario.OrderDetails.Where(od => od.IsDeleted == 0 && od.IsRecycled == 0))
            {
                // A detail with no config row counts as version 0, so it is listed whenever the
                // comparator is above zero.
                if ((detail.UserOrdDtlConfig.FirstOrDefault()?.PriceVersion ?? 0) < comparator)
                    RepriceData.Add(new RepriceDataItem(detail.Id, "Pending", detail.ProductDesc, ""));
            }
        }

        // Preselects the first item, or null when nothing needs repricing.
        SelectedItem = RepriceData.FirstOrDefault();
    }

    /// <summary>
    /// Cancels the repricing and closes the view
    /// </summary>
    public override void Cancel()
    {
        // The worker loop stops through _canceled, which is checked only at the start of each
        // item, so the item in progress still finishes. WorkCompleted also calls this to close the
        // dialog after a clean run.
        base.Cancel();

        _canceled = true;

        _jobScenario = null;

        _worker?.CancelAsync();
        _worker = null;

        Close();
    }

    /// <summary>
    /// The data is expected to be the JobScenario to reprice
    /// </summary>
    public override void SetData(object data)
    {
        // Anything other than a JobScenario is ignored. The error and cancel flags are reset
        // before the list is rebuilt.
        if (data is JobScenario js )
        {
            _jobScenario = js;
            HasErrors = false;
            _canceled = false;

            LoadDataAsync();
        }
    }

    /// <summary>
    /// Each call builds a new worker. WorkCompleted runs after RepriceOrderWork returns, including
    /// when the loop was cancelled or an exception was caught.
    /// </summary>
    public void RepriceOrder()
    {
        _worker = new BackgroundWorker
        {
            WorkerSupportsCancellation = true
        };

        _worker.DoWork += RepriceOrderWork;
        _worker.WorkerReportsProgress = false;
        _worker.RunWorkerCompleted += WorkCompleted;

        _worker.RunWorkerAsync();
    }

    /// <summary>
    /// Runs on the worker thread. For each item it finds the detail, stamps the new price version,
    /// validates the product description, dimensions and options, then prices and saves the detail.
    /// After the loop it updates the header totals and version, and syncs the stored detail errors.
    /// </summary>
    public void RepriceOrderWork(object sender, DoWorkEventArgs e)
    {
        // This is the error state of the current item and is reset for every item. The HasErrors
        // property, once set, stays true for the whole run.
        bool hasErrors = false;

        var vers = _version.PriceVersionNbr.Split('.');
        var comparator = decimal.Parse(vers[1] + CurrentCulture.NumberFormat.NumberDecimalSeparator + vers[2]);

        // Ids of details repriced as units or skipped as RALRITO. Their old stored errors are
        // removed after the loop.
        List<long> validRepricedDetailIds = [];

        // Maps a detail id to its error codes and messages. These are written with
        // AddOrderDetailError once all items are done.
        Dictionary<long, Dictionary<int, string>> detailIdsToMsgs = [];

        try
        {
            // After Cancel the scenario is null, so a run that starts late does nothing.
            if (_jobScenario != null)
            {
                // build some tools to build and save the updated details
                var detailViewModelFactory = new UnitViewModelFactory();

                IUnitRepository detailsWorker = RepositoryFactory.GetInstance().GetUnitRepository(AppService.GetInstance().ServiceProvider, DataService.EcatRepo);
                detailsWorker.SetEcatRepository(DataService.EcatRepo);

                // Check to make sure we aren't trying to update the surcharge amount on an order that has been confirmed
                if (JobScenario.OrderHeader.OrderStatus.First().StatusID <= (long)StatusType.SalesReview && _jobScenario.OrderHeader.SurchargePct > 0)
                {
                    // The surcharge is cleared only when the first order status is at or below
                    // SalesReview and a positive surcharge is set.
                    _jobScenario.OrderHeader.SurchargePct = 0;
                }

                foreach (var rpdItem in RepriceData)
                {
                    UnitBase unit = null;

                    bool isCurbOrAccessory = false;
                    bool isRalrito = false;

                    // user has cancelled
                    if (_canceled)
                    {
                        // Later items stay Pending. The header update after the loop still runs.
                        e.Cancel = true;
                        break;
                    }

                    SelectedItem = rpdItem;

                    // First throws if the id is no longer among the details. The outer catch then
                    // rolls back the repository changes.
                    var detail = _jobScenario.OrderDetails.First(x => x.Id == rpdItem.Id);

                    SelectedItem.Status = "Repricing";
                    hasErrors = false;
                    // Cleared so invalid options from the previous item never show up in this
                    // item's error text.
                    _invalidOptions = [];

                    // getting around an issue where the EFcore context doesn't create the child object for us, and so it becomes null and we can't access values on it
                    if (detail.UserOrdDtlConfig.Count == 0)
                    {
                        // Guarantees a config row exists, so the First() calls below that set
                        // PriceVersion cannot fail.
                        detail.UserOrdDtlConfig.Add(new UserOrdDtlConfig(detail.OrderDetailGUID));
                    }
                    // Stamped before any checks, so even a detail that fails validation is saved
                    // with the new price version by the save at the end of the loop.
                    detail.UserOrdDtlConfig.First().PriceVersion = comparator;

                    // lets do some initial checking for valid descriptions, and special handling for stray accessories and curbs
                    if (detail.ProductDesc != null)
                    {
                        // These four types and RALRITO units never get a unit built. Later steps
                        // use unit only when neither flag is set.
                        isCurbOrAccessory = detail.Unit_Type == "Curb" || detail.Unit_Type == "Accessory" || detail.Unit_Type == "Custom Line Item" || detail.Unit_Type == "Adder";
                        isRalrito = StaticData.IsRalritoUnit(detail.Unit_Type);

                        // Curbs, accessories, custom line items, adders and RALRITO units never get a
                        // unit built; later steps depend on unit being non-null only when none of
                        // those flags is set.
                        if (!isCurbOrAccessory && !isRalrito && FeatureString.CreateInstance(detail.ProductDesc) != null)
                        {
                            try
                            {
                                // A failure is recorded under error code 10 with the exception
                                // message and stops the rest of this item's checks.
                                unit = detailsWorker.CreateUnit(detail, _nationalAcctId);
                            }
                            catch (Exception ex)
                            {
                                hasErrors = true;

                                var ecm = new ErrorCodeMsg(10, ex.Message);

                                SelectedItem.Errors = ecm.Message;
                                detailIdsToMsgs.Add(detail.Id, new Dictionary<int, string> { { ecm.ErrorCode, ecm.Message } });
                            }
                        }
                        else if (!isCurbOrAccessory && !isRalrito)
                        {
                            // A description that does not parse into a feature string is reported
                            // as UNSUPPORTED_VERSION.
                            hasErrors = true;

                            var ecm = StaticData.ErrorCodeMsgs.First(m => m.ErrorCode == (int)ErrorCode.UNSUPPORTED_VERSION);

                            SelectedItem.Errors = ecm.Message;
                            detailIdsToMsgs.Add(detail.Id, new Dictionary<int, string> { { ecm.ErrorCode, ecm.Message } });
                        }
                    }
                    else
                    {
                        // A null description gets the same UNSUPPORTED_VERSION error.
                        hasErrors = true;

                        var ecm = StaticData.ErrorCodeMsgs.First(m => m.ErrorCode == (int)ErrorCode.UNSUPPORTED_VERSION);

                        SelectedItem.Errors = ecm.Message;
                        detailIdsToMsgs.Add(detail.Id, new Dictionary<int, string> { { ecm.ErrorCode, ecm.Message } });
                    }

                    // are dimensions valid only if it is not a curb or accessory
                    if (hasErrors == false && isCurbOrAccessory == false && isRalrito == false)
                    {
                        // Any single zero dimension fails the detail. For example, length 40,
                        // height 0 and width 30 is an error.
                        hasErrors = detail.Unit_Length == 0 || detail.Unit_Height == 0 || detail.Unit_Width == 0;

                        if (hasErrors)
                        {
                            SelectedItem.Errors = "Unit dimensions missing.";

                            var ecm = StaticData.ErrorCodeMsgs.First(ec => ec.ErrorCode == (int)ErrorCode.REPRICE_MISSING_DIM);

                            // Appends to an existing entry instead of adding a second key for the
                            // same detail.
                            if (!detailIdsToMsgs.TryGetValue(detail.Id, out var msgs))
                            {
                                detailIdsToMsgs.Add(detail.Id, new Dictionary<int, string> { { ecm.ErrorCode, ecm.Message } });
                            }
                            else
                            {
                                msgs.Add(ecm.ErrorCode, ecm.Message);
                            }
                        }
                    }

                    // is there an altitude issue, or an invalid option
                    if (hasErrors == false && isCurbOrAccessory == false && isRalrito == false)
                    {
                        // An altitude below 2000 sets Low. A null header or a null altitude makes
                        // the lifted comparison false, which gives High.
                        unit.FsValues.FsString.SetFeatureByName("Altitude", _jobScenario.OrderHeader?.SiteAltitude < 2000 ? "Low" : "High");

                        // check (left-over) options values for validity
                        _invalidOptions = unit.FsInfo.DetermineInvalidOptions(unit.FsValues);

                        // if we have invalid options and we're not going to regenerate the FS, we can't reprice this order so skip it
                        hasErrors = _invalidOptions.Count > 0;
                    }

                    // let us update the unit with an updated FS if that is an option, or it is a curb or accessory
                    if (hasErrors == false)
                    {
                        if (isCurbOrAccessory == true)
                        {
                            Accessory accessory = null;
                            // A custom line item has no accessory lookup, so it always ends up
                            // Skipped with its price unchanged.
                            if (detail.Unit_Type != "Custom Line Item")
                            {
                                // Curbs are looked up by their product description and other
                                // accessories by part number.
                                string partNum = detail.Unit_Type == "Curb" ? detail.ProductDesc : detail.PartNo;
                                accessory = EcatRepo.GetAccessory(partNum).Data<Accessory>();
                            }

                            if (accessory != null)
                            {
                                detail.ListPrice = accessory.Price;
                                // For example, a price of 125.00 with a quantity of 4 gives a
                                // ListTotal of 500.00.
                                detail.ListTotal = accessory.Price * detail.OrdQty;
                                SelectedItem.Status = "Repriced";
                            }
                            else
                            {
                                SelectedItem.Status = "Skipped";
                            }
                            // Accessory details are saved here and by the save after the branch as
                            // well.
                            DBResult dbrslt = OrderRepo.UpdateOrderDetail(detail);
                            if (dbrslt.ResultCode < 1)
                            {
                                Log.Error($"[RepriceOrderViewModel] {dbrslt.Message}");

                                Result.IsError = true;
                                Result.Codes[$"UpdateOrderDetail"] = dbrslt.ResultCode;
                            }
                        }
                        else
                        {
                            // RALRITO units are handled at the quote creation, not this book higher level
                            if (isRalrito)
                            {
                                // RALRITO units keep their price but still count as valid, so
                                // their stored errors are cleared after the loop.
                                SelectedItem.Status = "Skipped";
                                // RALRITO units are left unpriced here but still carry the new price
                                // version.
                                detail.UserOrdDtlConfig.First().PriceVersion = comparator;
                            }
                            else
                            {
                                // SetData must come before FillOrderDetail so the recalculated
                                // values are copied back onto this detail.
                                UnitViewModelBase detailViewModel = UnitViewModelFactory.CreateViewModelForPricing(unit);

                                // first set the detail to the view model
                                detailViewModel.SetData(detail);
                                // now transfer over any updated/changed data
                                detailViewModel.FillOrderDetail();

                                // pass back the updated price version number
                                detail.UserOrdDtlConfig.First().PriceVersion = comparator;

                                SelectedItem.Status = "Repriced";

                                // Change history is added only for details repriced through a unit
                                // view model.
                                OrderRepo.AddChangeHistory(new OrderChangeHistory(_jobScenario.Id, detail.Id, "OrderDetail", OrderChangeType.ReCalculatedAndSaved));
                            }

                            // Same value as RepriceDataItem.STATUS_OK.
                            SelectedItem.StatusColor = "#32a852";

                            validRepricedDetailIds.Add(detail.Id);
                        }
                    }
                    else
                    {
                        // Setting HasErrors keeps the dialog open when the work completes.
                        HasErrors = true;
                        SelectedItem.Status = "Errors";
                        SelectedItem.StatusColor = "#a83232";

                        var invalidOpts = new System.Text.StringBuilder();
                        // Only invalid options add text here. The other errors already set Errors
                        // and stored their codes.
                        if (_invalidOptions.Count > 0)
                        {
                            foreach (var invalid in _invalidOptions)
                            {
                                invalidOpts.Append($"{invalid.Category} - {invalid.Option},");
                            }

                            SelectedItem.Errors += invalidOpts.ToString();
                            // Drops the trailing comma. For example, "Fan - A,Coil - B," becomes
                            // "Fan - A,Coil - B".
                            SelectedItem.Errors = SelectedItem.Errors[..^1];

                            var ecm = StaticData.ErrorCodeMsgs.First(ec => ec.ErrorCode == (int)ErrorCode.REPRICE_INV_OPTS);

                            // we already have errors for invalid options if we get here, lets add a new instance of the error to the details
                            if (!detailIdsToMsgs.TryGetValue(detail.Id, out var msgs))
                            {
                                detailIdsToMsgs.Add(detail.Id, new Dictionary<int, string> { { ecm.ErrorCode, ecm.Message } });
                            }
                            else
                            {
                                msgs.Add(ecm.ErrorCode, ecm.Message);
                            }
                        }

                    }

                    // Every visited item is saved, including failed ones, so the stamped price
                    // version is kept.
                    DBResult res = OrderRepo.UpdateOrderDetail(detail);
                    if (res.ResultCode < 1)
                    {
                        Log.Error($"[RepriceOrderViewModel] {res.Message}");

                        Result.IsError = true;
                        Result.Codes[$"UpdateOrderDetail"] = res.ResultCode;
                    }
                }

                // Only a primary scenario gets its header list total recomputed, as the sum of
                // ListTotal over the live details.
                if (_jobScenario.IsPrimary)
                {
                    // update the order's list total
                    _jobScenario.OrderHeader.TotalListPrice = _jobScenario
                        .OrderDetails
                        .Where(u => u.IsRecycled == 0 && u.IsDeleted == 0)
                        .Sum(d => d.ListTotal);
                }

                // The header stores both the full version string and the decimal comparator
                // converted to double.
                _jobScenario.OrderHeader.VersionCheck = _version.PriceVersionNbr;
                _jobScenario.OrderHeader.PriceVer = (double)comparator;

                DBResult orderUpdateRes = OrderRepo.UpdateOrderHeader(_jobScenario.OrderHeader);

                if (orderUpdateRes.ResultCode < 1)
                {
                    Log.Error($"[RepriceOrderViewModel] {orderUpdateRes.Message}");
                    Result.IsError = true;
                    Result.Codes.Add($"UpdateOrderHeader", orderUpdateRes.ResultCode);
                }

                // Stale errors of these three types are cleared for valid details. New errors are
                // added afterwards, so cleared ones are not restored.
                OrderRepo.RemoveOrderDetailErrors(validRepricedDetailIds, [OrderDetailErrorType.MissingDims, OrderDetailErrorType.InvalidOption, OrderDetailErrorType.RepriceFailed]);

                if (detailIdsToMsgs.Count > 0)
                {
                    foreach (var detId in detailIdsToMsgs)
                    {
                        OrderRepo.AddOrderDetailError(detId.Key, detId.Value);
                    }
                }

            }
        }
        catch (Exception ex)
        {
            // Any exception thrown in the loop or the header update rolls back pending repository
            // changes, and the dialog stays open.
            Log.Error(ex, "[Reprice Order]");
            HasErrors = true;
            Result.IsError = true;
            OrderRepo.RollbackChanges();
        }

    }

    /// <summary>
    /// A clean run closes the dialog through Cancel, which also drops the scenario. With errors,
    /// the dialog stays open and CanCloseView lets the user dismiss it.
    /// </summary>
    private void WorkCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        CanCloseView = true;

        if (!HasErrors)
        {
            Cancel();
        }
    }

}

/// <summary>
/// Used to relay various data about the status of the repricing of a given order
/// </summary>
public class RepriceDataItem : ObservableObject
{

    /// <summary>
    /// Hex colors for the status display. RepriceOrderWork writes the same values as literals.
    /// </summary>
    public const string STATUS_OK = "#32a852";

    public const string STATUS_PENDING = "#327da8";

    public const string STATUS_ERROR = "#a83232";

    /// <summary>
    /// The order detail id that the worker uses to find the matching detail in the scenario.
    /// </summary>
    public long Id { get; set; }

    private string _status;
    public string Status
    {
        get { return _status; }
        set { SetProperty(ref _status, value); }
    }

    private string _model;
    public string Model
    {
        get { return _model; }
        set { SetProperty(ref _model, value); }
    }

    private string _errors;
    public string Errors
    {
        get { return _errors; }
        set { SetProperty(ref _errors, value); }
    }

    // holds the hex color string, used to style the UI
    private string _statusColor = STATUS_PENDING;
    
    /// <summary>
    /// Starts as STATUS_PENDING until the worker marks the item repriced or in error.
    /// </summary>
    public string StatusColor
    {
        get { return _statusColor; }
        set { SetProperty(ref _statusColor, value); }
    }

    public RepriceDataItem() { }

    /// <summary>
    /// Creates an instance of the <see cref="RepriceDataItem"/> class
    /// </summary>
    /// <param name="id"></param>
    /// <param name="status"></param>
    /// <param name="model"></param>
    /// <param name="errors"></param>
    public RepriceDataItem(long id, string status, string model, string errors)
    {
        Id = id;
        Status = status;
        Model = model;
        Errors = errors;
    }

}
