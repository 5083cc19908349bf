/*
 * Edits the status of one order in a dialog. SetData takes an OrderHeader and copies its first
 * OrderStatus entry, ship zip and probability into bindable properties. It also keeps the order's
 * NewConstruction, Renovation and MarketingCode so Cancel can put them back. Property setters mark
 * the dialog modified, and the probability setter reruns Validation, which lists missing or
 * invalid inputs in a message box once loading is done. Save writes the values back into the same
 * OrderHeader, upserts the probability and status-update-time records through OrderRepo and sends
 * an OrderUpdateMessage. SetData must run before Save or Cancel, since both dereference the stored
 * order.
 */
using Serilog;
using QUANOTO.DataAccess.Models;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Models.Domain.Enums;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Extensions;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System.Diagnostics;
using QUANOTO.Ecat.Interfaces;
using CommunityToolkit.Mvvm.ComponentModel;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
public class ProcessOrderStatusViewModel : DialogViewModelBase
{
    /// <summary>
    /// Once SetData has run, this and SelectedOrder hold the same OrderHeader; Save and Cancel
    /// write through this reference.
    /// </summary>
    private QUANOTO.DataAccess.Models.Domain.OrderHeader _order;

    /// <summary>
    /// Captured in SetData, together with the two fields below, so Cancel can undo edits made to
    /// the shared order object.
    /// </summary>
    private int _orignalNewConstruction;

    private int _orignalREnovation;

    private string _originalMarketingCode;

    private readonly IMessageBoxService _messageBoxService;

    private readonly IServiceProvider? _serviceProvider;

    private Status _selectStatus = new();

    /// <summary>
    /// Placeholder with Id -1 until SetData picks a spec type from SpecTypeList.
    /// </summary>
    private SpecType _selectedSpecType = new() { Id = -1, SpecName = "" };
    private OrderHeader _selectedOrder;

    private bool _orderNow;

    private List<QUANOTO.DataAccess.Models.Domain.ProbabilityPercentage> _probabilityPercentageEntities;

    private DateTime? _orderDate;

    private int _probabilityPercentage;

    /// <summary>
    /// Default probability from the lookup table for the order's loaded status and spec type;
    /// SetProbability compares later defaults against it.
    /// </summary>
    private int _previousProbabilityPercentage;

    private bool _datePickerIsEnabled = true;

    private string _jobName;

    /// <summary>
    /// False while SetData fills the properties, so Validation stays silent during loading.
    /// </summary>
    private bool IsLoaded { get; set; }

    public List<Status> StatusList { get; private set; }

    public List<SpecType> SpecTypeList { get; private set; }

    public Status SelectedStatus
    {
        get => _selectStatus;
        set
        {
            if (SetProperty(ref _selectStatus, value))
            {
                // New Work disables the date picker and clears the order date and probability; any
                // other status turns the picker back on.
                if (value.StatusName == "New Work")
                {
                    DatePickerIsEnabled = false;
                    ClearAllDates();
                }
                else
                {
                    DatePickerIsEnabled = true;
                }

                // These statuses mark the dialog modified even if nothing else changed, which lets
                // CanSave pass.
                if (new[] { "Final Selection", "Quote", "Submittal", "Order", "Archive" }.Contains(value.StatusName))
                    IsModified = true;
            }
        }
    }
    
    public SpecType SelectedSpecType
    {
        get => _selectedSpecType;
        set
        {
            if (SetProperty(ref _selectedSpecType, value))
            {
                IsModified = true;
            }
        }
    }

    public OrderHeader SelectedOrder
    {
        get => _selectedOrder;
        set
        {
            // Assigning a different order triggers LoadData.
            if (base.SetProperty(ref _selectedOrder, value))
            {
                LoadData();
            }
        }
    }

    public bool OrderNow
    {
        get => _orderNow;
        set => SetProperty(ref _orderNow, value);
    }

    public List<QUANOTO.DataAccess.Models.Domain.ProbabilityPercentage> ProbabilityPercentageEntities
    {
        get => _probabilityPercentageEntities;
        set => SetProperty(ref _probabilityPercentageEntities, value);
    }

    public DateTime? OrderDate
    {
        get => _orderDate;
        set
        {
            if (SetProperty(ref _orderDate, value))
            {
                IsModified = true;
            }
        }
    }

    public int ProbabilityPercentage
    {
        get => _probabilityPercentage;
        set
        {
            if (SetProperty(ref _probabilityPercentage, value))
            {
                // Each change reruns Validation, which may show a message box once loaded, then
                // asks the OK command to re-query CanSave.
                IsModified = true;
                Validation();
                OkCmd?.NotifyCanExecuteChanged();
            }
        }
    }

    public int PreviousProbabilityPercentage
    {
        get => _previousProbabilityPercentage;
        set => SetProperty(ref _previousProbabilityPercentage, value);
    }

    public bool DatePickerIsEnabled
    {
        get => _datePickerIsEnabled;
        set => SetProperty(ref _datePickerIsEnabled, value);
    }

    public string JobName
    {
        get => _jobName;
        set => SetProperty(ref _jobName, value);
    }

    private bool? _isForecastable;
    public bool? IsForecastable
    {
        // The getter reads the order's 1/0 flag directly and the setter writes 1 or 0 back into
        // SelectedOrder; the backing field only serves change detection.
        get { return SelectedOrder.IsForecastable == 1; }

        set
        {
            if (SetProperty(ref _isForecastable, value))
            {
                SelectedOrder.IsForecastable = (bool)value ? 1 : 0;
                IsModified = true;
            }
        }
    }

    private string? _shipToZipcode;
    public string? ShipToZipcode
    {
        get => _shipToZipcode;
        set
        {
            if (SetProperty(ref _shipToZipcode, value))
            {
                IsModified = true;
                // Only a non-empty zip re-queries the OK command; clearing it leaves the command
                // state as it was.
                if (!string.IsNullOrEmpty(value))
                    OkCmd?.NotifyCanExecuteChanged();
            }
        }
    }

    public ProcessOrderStatusViewModel() {
        // Services are resolved from the application's service provider; IsBusy stays true until
        // SetData finishes, and OK is gated by CanSave.
        _messageBoxService ??= (IMessageBoxService)AppService.GetInstance().ServiceProvider.GetService(typeof(IMessageBoxService));
        _serviceProvider = AppService.GetInstance().ServiceProvider;
        User ??= (IQuanotoUser)AppService.GetInstance()!.GetServiceProvider().GetService(typeof(IQuanotoUser));
        IsBusy = true;
        CancelCmd = new RelayCommand(Cancel);
        OkCmd = new RelayCommand(OK, CanSave);
        StatusList = new List<Status>();
        SpecTypeList = new List<SpecType>();
        IsModified = false;
    }

    ~ProcessOrderStatusViewModel()
    {
        Log.Debug("[ChangeOrderStatusViewModel] Destructor");
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Stops receiving messages and drops the order reference.
            base.IsActive = false;
            Messenger.UnregisterAll(this);
            _order = null;
        }

        base.Dispose(disposing);
    }

    public override bool CanSave()
    {
        // Example: with IsModified true, a probability of 101 gives false and any value from 0 to
        // 100 gives true.
        return IsModified && ProbabilityPercentage is >= 0 and <= 100;
    }

    public bool Validation()
    {
        // Without a message box service the check fails outright; before loading completes it
        // passes without showing anything.
        if (_messageBoxService == null) return false;

        if (!IsLoaded) return true;

        var statusId = SelectedStatus.Id;
        var message = "";
        var title = "";

        // Status Ids 2 to 4 need an order date, and Id 5 needs one only when OrderNow is false;
        // only one of these blocks can match, and it sets the box title.
        if (statusId == 2 && OrderDate == null) {
            title = "Required for Final Selection status";
            if (OrderDate == null)
                message += "\nPlease select an Order date to continue.";
        }

        if (statusId == 3 && OrderDate == null) {
            title = "Required for Quote status";
            if (OrderDate == null)
                message += "\nPlease select an Order date to continue.";
        }

        if (statusId == 4 && OrderDate == null) {
            title = "Required for Submittal status";
            if (OrderDate == null)
                message += "\nPlease select an Order date to continue.";
        }

        if (statusId == 5 && OrderDate == null && OrderNow == false) {
            title = "Required for Order status";
            if (OrderDate == null)
                message += "\nPlease select an Order date to continue.";
        }

        // The date must be later than the current moment, so a date of today at midnight is
        // reported too.
        if (OrderDate != null && OrderDate <= DateTime.Now) {
            message +=
                "\nOrder Date must be greater than today's date. Order Date: " + Convert.ToDateTime(OrderDate).ToShortDateString() +
                " vs Todays Date: " + DateTime.Now.ToShortDateString();
        }

        // SetData puts a single space here when no zip is stored, which this check reports as
        // missing.
        if (string.IsNullOrEmpty(ShipToZipcode) || string.IsNullOrWhiteSpace(ShipToZipcode))
            message += "\nPlease add Ship To Zipcode or office Zipcode";

        // For forecastable orders, a status outside the three listed replaces all earlier messages
        // with this one.
        if (SelectedOrder.IsForecastable == 1)
        {
            var validStatus = new[] { "Final Selection", "Quote", "Submittal" };

            if (!validStatus.Contains(SelectedStatus.StatusName))
            {
                message = $"\nJob Status must be one of the following: {string.Join(", ", validStatus)}";
            }
        }

        // Any message shows the box and returns false; otherwise the dialog is marked modified.
        if (!string.IsNullOrEmpty(message))
        {
            _messageBoxService.ShowMessageBox(message, title);
            return false;
        }

        IsModified= true;
        return true;
    }

    public void ClearAllDates()
    {
        // The setters run as usual: each marks the dialog modified if its value changed, and a
        // changed probability also reruns Validation.
        OrderDate = null;
        ProbabilityPercentage = 0;
    }

    public override void Cancel()
    {
        // Puts the values captured in SetData back onto the shared order, undoing edits bound
        // through SelectedOrder, then drops the reference.
        _order.Renovation = _orignalREnovation;
        _order.NewConstruction = _orignalNewConstruction;
        _order.MarketingCode = _originalMarketingCode;
        _order = null;

        base.Cancel();
    }

    public override void Save()
    {
        IsBusy = true;
        try
        {
            // Writes the bound values into the order's first status entry, storing OrderDate as a
            // Unix date and setting LastModifiedDate to now.
            var status = _order.OrderStatus[0];
            OrderProbabilityPercentage probabilityPercentage;

            status.OrderDate = OrderDate?.ToUnixDate();
            _order.OrderStatus[0].LastModifiedDate = DateTime.Now.ToUnixDate();
            _order.OrderStatus[0].StatusID = _selectStatus.Id;
            _order.OrderStatus[0].Status = _selectStatus;
            _order.OrderStatus[0].SpecTypeID = SelectedSpecType.Id;
            _order.OrderStatus[0].ShipToZipCode = ShipToZipcode;

            _order.ShipZip = ShipToZipcode;

            // After SetData, SelectedOrder and _order are the same object, so these assignments
            // keep the edited values.
            _order.MarketingCode = SelectedOrder.MarketingCode;
            _order.NewConstruction = SelectedOrder.NewConstruction;
            _order.Renovation = SelectedOrder.Renovation;
            _order.MarketingCode = SelectedOrder.MarketingCode;
            _order.Renovation = SelectedOrder.Renovation;
            _order.NewConstruction = SelectedOrder.NewConstruction;

            // One probability record per job: with none stored, a new one is added to the order
            // and the repository; otherwise the first record's Id is reused so the update replaces
            // it in place.
            probabilityPercentage = new QUANOTO.DataAccess.Models.Domain.OrderProbabilityPercentage()
            {
                JobID = Convert.ToInt32(_order.Id),
                Percentage = ProbabilityPercentage
            };

            // A Modify entry for the header is logged before the probability record is written.
            OrderRepo.AddChangeHistory(new OrderChangeHistory(_order.Id, _order.Id, "OrderHeader", OrderChangeType.Modify));

            if (!_order.OrderProbabilityPercentages.Any())
            {
                SelectedOrder.OrderProbabilityPercentages.Add(probabilityPercentage);
                OrderRepo.AddOrderProbabilityPercentage(probabilityPercentage);
            }
            else
            {
                probabilityPercentage.Id = _order.OrderProbabilityPercentages[0].Id;
                SelectedOrder.OrderProbabilityPercentages[0] = probabilityPercentage;
                OrderRepo.UpdateOrderProbabilityPercentage(probabilityPercentage);
            }

            // Upserts the job's status update time with the current time, then attaches it to the
            // order.
            var orderUpdatedTime = OrderRepo.GetOrderStatusUpdateTime(SelectedOrder.Id).Result as OrderStatusUpdateTime;
            if (orderUpdatedTime == null)
            {
                orderUpdatedTime ??= new OrderStatusUpdateTime { JobId = SelectedOrder.Id, UpdatedDate = DateTime.Now };
                OrderRepo.AddOrderStatusUpdateTime(orderUpdatedTime);
            }
            else
            {
                orderUpdatedTime.UpdatedDate = DateTime.Now;
                OrderRepo.UpdateOrderStatusUpdateTime(orderUpdatedTime);
            }

            SelectedOrder.OrderStatusUpdateTime = orderUpdatedTime;

            // Reached only when every step above succeeded, so listeners refresh with the saved
            // order.
            Messenger.Send<OrderUpdateMessage>(new OrderUpdateMessage(_order));

        } catch {
            // Any exception in the steps above shows a warning and sends telemetry instead of the
            // update message; IsBusy is cleared either way.
            _messageBoxService.ShowWarningMessage("There was an error while saving the job status.  Please try again.", "Job Status Error");
            TelemetryService.SendWarningTelemetryAsync("There was an error while saving the job status.  Please try again.", User.Username, "ChangeOrderStatusViewModel.Save", AppSettings, _serviceProvider);
            return;
        } finally {
            IsBusy = false;
        }
    }

    public void SetStatus(string strStatus)
    {
        // The matching status is taken from the loaded lists so that checks keyed on Id, such as
        // Validation and SetProbability, see its real Id. If no status matches, only the name is set.
        var status = StatusList?.Find(s => s.StatusName == strStatus)
            ?? StaticData.Status?.Find(s => s.StatusName == strStatus)
            ?? new Status { StatusName = strStatus };
        SelectedStatus = status;
    }

    public override void SetData(object data)
    {
        // IsLoaded stays false while the properties are filled, so the Validation calls made by
        // their setters show no messages.
        IsLoaded = false;
        ProbabilityPercentageEntities = OrderRepo.GetEntities<QUANOTO.DataAccess.Models.Domain.ProbabilityPercentage>();

        SpecTypeList = OrderRepo.GetEntities<SpecType>();

        if (data is OrderHeader)
        {
            _order = data as OrderHeader;
            var orderStatus = _order.OrderStatus[0];

            // The status is set before the order date, so a New Work status clears the dates first
            // and a stored date loaded below still shows.
            SelectedStatus = orderStatus.Status;
            SelectedOrder = _order;
            _orignalNewConstruction = _order.NewConstruction;
            _orignalREnovation = _order.Renovation;
            _originalMarketingCode = _order.MarketingCode;
            JobName = _order.JobName;
            
            if (orderStatus.OrderDate.HasValue)
                OrderDate = orderStatus.OrderDate.Value.UnixTimeStampToDateTime();

            // Without a stored spec type, the entry with Id 4 is chosen.
            if(orderStatus.SpecTypeID != null)
                SelectedSpecType = SpecTypeList.Find(rec => rec.Id == orderStatus.SpecTypeID);
            else
                SelectedSpecType = SpecTypeList.Find(rec => rec.Id == 4); //Specified is default

            // Zip precedence: the order's ShipZip, then the status entry's zip if it is not blank,
            // else a single space.
            ShipToZipcode = !string.IsNullOrEmpty(_order.ShipZip) ? _order.ShipZip : 
            (!string.IsNullOrEmpty(orderStatus.ShipToZipCode) && !string.IsNullOrWhiteSpace(orderStatus.ShipToZipCode) ? 
                orderStatus.ShipToZipCode : " ");

            // The lookup row for the stored status and spec type gives the default probability,
            // and the order's own saved percentage overrides it as the current value when one
            // exists.
            var orderProb = OrderRepo.GetEntities<QUANOTO.DataAccess.Models.Domain.ProbabilityPercentage>()
                .Where(r => 
                    r.StatusID == orderStatus.StatusID && 
                            r.SpecTypeID == SelectedSpecType.Id)
                .FirstOrDefault();

            PreviousProbabilityPercentage = orderProb.Probability;        //Previous prob
            if (!_order.OrderProbabilityPercentages.Any())
                ProbabilityPercentage = orderProb.Probability;               //current prob
            else
                ProbabilityPercentage = _order.OrderProbabilityPercentages[0].Percentage;   //current prob
        }

        //These statuses enable the forecast margin selection
        if(_order.ForecastableOHs != null && _order.ForecastableOHs.Count > 0)
        {
            // Orders with forecastable entries get the forecast status list instead of the full
            // one.
            StatusList = StaticData.ValidForcastStatuses;
        }
        else
        {
            StatusList = StaticData.Status;
        }

        // Loading ends here: Validation becomes active and the busy state clears.
        IsLoaded = true;
        IsBusy = false;
    }

    public void SetProbability()
    {
        // Takes the table default for the current status and spec type. A default higher than
        // PreviousProbabilityPercentage raises the current value to at least that default, a lower
        // one replaces it, and an equal one leaves it. Example with previous 30: default 60 and
        // current 40 gives 60; default 60 and current 70 keeps 70; default 20 gives 20.
        var notSureProb = ProbabilityPercentageEntities
            .Where(r => r.StatusID == SelectedStatus.Id && r.SpecTypeID == SelectedSpecType.Id)
            .FirstOrDefault();

        if (notSureProb.Probability > PreviousProbabilityPercentage) //if the more probable, and more recent than the original, set it to the max.
            ProbabilityPercentage = Math.Max(ProbabilityPercentage, notSureProb.Probability);
        else if (notSureProb.Probability < PreviousProbabilityPercentage)
        if (notSureProb.Probability < PreviousProbabilityPercentage)
            ProbabilityPercentage = notSureProb.Probability;

        // Marked modified even when the probability did not change.
        IsModified = true;
    }
}
