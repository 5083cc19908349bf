/*
 * Backs a dialog that edits a job's status, spec type, order date, ship-to zipcode, probability
 * percentage and forecast flag, and writes them back to an OrderHeader. SetData takes the order,
 * copies its first OrderStatus entry into bindable properties, and marks loading as done. Most
 * setters then set IsModified and refresh the OK command, whose enablement runs Validation on each
 * check. Validation builds the error text and also resets the forecast flags and the probability.
 * Save writes the values and related records through OrderRepo, syncs forecasting with the cloud
 * on the dispatcher, and sends a refresh message; Cancel restores the marketing fields captured at
 * load.
 */
using QUANOTO.DataAccess.Models;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Models.Domain.Enums;
using QUANOTO.DataAccess.Repository.MapHelpers;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Ecat.Types;
using QUANOTO.EcatCloud.Application.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs
{
    using CommunityToolkit.Mvvm.Input;
    using CommunityToolkit.Mvvm.Messaging;
    using QUANOTO.DataAccess.Models.Domain.Enums;
    using QUANOTO.DataAccess.Repository.Models.Domain;
    using QUANOTO.EcatCloud.Sdk;
    using QUANOTO.Ecat.CoreLib.AppServices;
    using QUANOTO.Ecat.CoreLib.Helpers;
    using QUANOTO.Ecat.CoreLib.Interfaces;
    using QUANOTO.Ecat.CoreLib.Messages;
    using QUANOTO.Ecat.CoreLib.Messages.Types;
    using QUANOTO.Ecat.CoreLib.Models;
    using QUANOTO.Ecat.Interfaces;
    using QUANOTO.Ecat.Types;
    using QUANOTO.Extensions;

    public class ChangeOrderStatusViewModel : DialogViewModelBase
    {
        /// <summary>
        /// Order handed to SetData. SetData also assigns it to SelectedOrder, so both names refer
        /// to one instance. Save writes into it, and Cancel and Dispose clear it.
        /// </summary>
        private OrderHeader _order;

        public List<Status> StatusList { get; private set; }

        public List<SpecType> SpecTypeList { get; private set; }

        /// <summary>
        /// False while SetData runs. Validation passes trivially and CanSave fails until it turns
        /// true, so the OK command stays disabled during loading.
        /// </summary>
        private bool IsLoaded { get; set; }

        /// <summary>
        /// Marketing values captured in SetData before any edit; Cancel writes them back onto the
        /// order.
        /// </summary>
        private int _orignalNewConstruction;
        private int _orignalREnovation;
        private string _originalMarketingCode;

        private Status _selectStatus = new Status();

        /// <summary>
        /// Gets or Sets Status
        /// </summary>
        public Status SelectedStatus
        {
            get => this._selectStatus;
            set
            {
                if (this.SetProperty(ref this._selectStatus, value))
                {
                    // "New Work" locks the date picker, and ClearAllDates also resets the
                    // probability to 0.
                    if (value.StatusName == "New Work")
                    {
                        this.DatePickerIsEnabled = false;
                        this.ClearAllDates();
                    }
                    else
                    {
                        this.DatePickerIsEnabled = true;
                    }
                    // The IsLoaded test keeps the status assigned from the stored order during
                    // SetData from counting as a user change.
                    if (new string[] { "Final Selection", "Quote", "Submittal", "Order" }.Contains(value.StatusName) && IsLoaded)
                    {
                        IsModified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Placeholder used until SetData picks a real spec type. SetData can still assign null if
        /// no list entry matches, which is why Validation checks for null.
        /// </summary>
        private SpecType _selectedSpecType = new SpecType { Id = -1, SpecName = "" };

        public SpecType SelectedSpecType
        {
            get => this._selectedSpecType;
            set
            {
                if (this.SetProperty(ref this._selectedSpecType, value))
                {
                    IsModified = true;
                }
            }
        }

        private readonly IMessageBoxService _messageBoxService;

        private OrderHeader _selectedOrder;
        public OrderHeader SelectedOrder
        {
            get => this._selectedOrder;
            set
            {
                // LoadData runs only when a different reference is assigned, because SetProperty
                // returns false for an equal value.
                if (SetProperty(ref _selectedOrder, value))
                {
                    LoadData();
                }
            }
        }

        private bool _orderNow;
        public bool OrderNow { get => this._orderNow; set => this.SetProperty(ref this._orderNow, value); }

        private List<ProbabilityPercentage> _probabilityPercentageEntities;
        public List<ProbabilityPercentage> ProbabilityPercentageEntities { get => _probabilityPercentageEntities; set => this.SetProperty(ref _probabilityPercentageEntities, value); }

        private DateTime? _orderDate;
        /// <summary>
        /// The OK command is refreshed because order-date rules in Validation feed EnableOk.
        /// </summary>
        public DateTime? OrderDate { get => _orderDate; set { if (this.SetProperty(ref _orderDate, value)) { this.IsModified = true; OkCmd?.NotifyCanExecuteChanged(); } } }

        private DateTime? _deliveryDate;
        public DateTime? DeliveryDate { get => _deliveryDate; set => this.SetProperty(ref _deliveryDate, value); }

        private int _probabilityPercentage;
        public int ProbabilityPercentage
        {
            get => _probabilityPercentage;
            set
            {
                if (this.SetProperty(ref _probabilityPercentage, value))
                {
                    IsModified = true;
                }
            }
        }

        /// <summary>
        /// Table probability for the status and spec type stored on the order at load time.
        /// SetProbability compares each new table value against it.
        /// </summary>
        private int _previousProbabilityPercentage;
        public int PreviousProbabilityPercentage { get => _previousProbabilityPercentage; set => this.SetProperty(ref _previousProbabilityPercentage, value); }

        private bool _datePickerIsEnabled = true;
        public bool DatePickerIsEnabled { get => _datePickerIsEnabled; set => this.SetProperty(ref _datePickerIsEnabled, value); }

        private string _jobName;
        public string JobName { get => _jobName; set => this.SetProperty(ref _jobName, value); }

        IEcatCloudApi _cloudRepo;
        /// <summary>
        /// Created on first access from the service provider and reused afterwards. Only Save's
        /// cloud sync reads it.
        /// </summary>
        public IEcatCloudApi CloudRepo
        {
            get
            {
                if (this._cloudRepo == null)
                {
                    this._cloudRepo = DataService.GetEcatCloudApiRepository(this._serviceProvider);
                }
                return this._cloudRepo;
            }
        }

        private bool _isForecastable;
        /// <summary>
        /// Mirrors the flag onto SelectedOrder as 1 or 0, so SelectedOrder must already be set.
        /// SetData therefore assigns SelectedOrder before this property.
        /// </summary>
        public bool IsForecastable { get => _isForecastable; 
            set
            { 
                if (this.SetProperty(ref this._isForecastable, value))
                {
                    this.SelectedOrder.IsForecastable = value ? 1 : 0;
                    this.IsModified = true;
                    this.OkCmd?.NotifyCanExecuteChanged();
                }
            } 
        }

        private bool _isForecastableVisible;
        /// <summary>
        /// Mirrors visibility onto SelectedOrder; Validation sets it according to whether the
        /// status is forecastable.
        /// </summary>
        public bool IsForecastableVisible { get => _isForecastableVisible; set { if (this.SetProperty(ref this._isForecastableVisible, value)) { this.SelectedOrder.IsForecastableVisible = value; } } }

        private bool _isValid;
        public bool IsValid { get => this._isValid; set => this.SetProperty(ref this._isValid, value); }

        private string _errorReason;
        public string ErrorReason { get => this._errorReason; set => this.SetProperty(ref this._errorReason, value); }

        private string _errorMsg;
        public string ErrorMsg { get => this._errorMsg; set => this.SetProperty(ref this._errorMsg, value); }

        private bool? _isSelectionChanged = false;
        public bool? IsSelectionChanged { get => _isSelectionChanged; set => this.SetProperty(ref this._isSelectionChanged, value); }
        
        private readonly IServiceProvider _serviceProvider;

        private string _shipToZipcode;
        public string ShipToZipcode
        {
            get => this._shipToZipcode;
            set
            {
                if (this.SetProperty(ref this._shipToZipcode, value))
                {
                    this.IsModified = true;
                    this.OkCmd?.NotifyCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Services are resolved from the application-wide provider. Without a message box service,
        /// Validation returns false and the dialog can never be saved.
        /// </summary>
        public ChangeOrderStatusViewModel()
        {

            if (this._messageBoxService == null)
            {
                this._messageBoxService = (IMessageBoxService)AppService.GetInstance()
                                                                        .ServiceProvider
                                                                        .GetService(typeof(IMessageBoxService));
            }

            this._serviceProvider = AppService.GetInstance().ServiceProvider;

            if (User == null)
            {
                User = (IQuanotoUser)AppService.GetInstance()
                                            .GetServiceProvider().GetService(typeof(IQuanotoUser));
            }

            IsModified = false;
        }

        ~ChangeOrderStatusViewModel()
        {

        }

        /// <summary>
        /// Stops messenger delivery to this instance and drops the order reference before the base
        /// cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                IsActive = false;
                Messenger.UnregisterAll(this);
                _order = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Operands are evaluated left to right and short-circuit, so Validation and its side
        /// effects run only after something has been modified.
        /// </summary>
        public override bool CanSave()
        {
            return IsModified
                && Validation()
                && IsLoaded;
        }

        /// <summary>
        /// Runs every check in turn. Each failing check overwrites strReason, so only the last
        /// reason survives, but messages accumulate with newlines. IsValid is true only when no
        /// message was added. It also sets the forecast flags and recomputes the probability, so
        /// calling it changes state.
        /// </summary>
        public bool Validation()
        {
            if (_messageBoxService == null)
            {
                return false;
            }

            if (!IsLoaded)
            {
                return true;
            }

            long statusId = SelectedStatus.Id;

            string strErrorMsg = "";
            string strReason = "";
            var validStatuses = new List<string>();
            StaticData.Status.ForEach(status => { validStatuses.Add(status.StatusName); });

            /** Check for proper status */
            if (!StaticData.Status.Contains(SelectedStatus))
            {
                strReason = "Invalid Status";
                strErrorMsg = "\nJob Status must be one of the following: " + string.Join(", ", validStatuses);
            }

            /** Check for units added before allowing status  */
            if ((StatusType)statusId == StatusType.Order
                || (StatusType)statusId == StatusType.FinalSelection
                || (StatusType)statusId == StatusType.Quote
                || (StatusType)statusId == StatusType.Submittal)
            {
                // Only the first scenario is inspected, and only details with IsRecycled equal to
                // 0 count as active units.
                if (SelectedOrder.JobScenarios[0].OrderDetails.Where(o => o.IsRecycled == 0).Count() == 0)
                {
                    strReason = "Units Required";
                    strErrorMsg += "\nOrder must have active units (not accessories) in Primary Scenario unless status is set to New Work.";
                }
            }
            /** Check if an order date is selected when required by status */
            if ((StatusType)statusId == StatusType.FinalSelection && OrderDate == null)
            {
                strReason = "Required for Final Selection status";
                strErrorMsg += "\nPlease select an Order date to continue.";
            }
            else if ((StatusType)statusId == StatusType.Quote && OrderDate == null)
            {
                strReason = "Required for Quote status";
                strErrorMsg += "\nPlease select an Order date to continue.";
            }
            else if ((StatusType)statusId == StatusType.Submittal && OrderDate == null)
            {
                strReason = "Required for Submittal status";
                strErrorMsg += "\nPlease select an Order date to continue.";
            }
            else if ((StatusType)statusId == StatusType.Order && (OrderDate == null && !OrderNow))
            {
                strReason = "Required for Order status";
                strErrorMsg += "\nPlease select an Order date to continue.";
            }

            /** Validate the order date if there is a selected date*/
            if (OrderDate != null)
            {
                // The comparison includes the time of day. A date set to today at midnight,
                // checked at 10:00, fails for Quote, while Order and Backlog skip this rule.
                if (Convert.ToDateTime(OrderDate) <= DateTime.Now && (StatusType)statusId != StatusType.Order && (StatusType)statusId != StatusType.Backlog)
                {
                    strReason = "Invalid Order Date";
                    strErrorMsg += "\nOrder Date must be greater than today's date. Order Date: " + Convert.ToDateTime(OrderDate).ToShortDateString() + " vs Todays Date: " + DateTime.Now.ToShortDateString();
                }
            }

            /** Validate Zipcode */
            if ((StatusType)statusId != StatusType.Backlog && (string.IsNullOrEmpty(ShipToZipcode) || !ZipCodeValidator.IsValid(ShipToZipcode.ToUpperInvariant())))
            {
                strReason = "Invalid Zipcode";
                strErrorMsg += "\nInvalid Ship To Zipcode or office Zipcode";
            }

            /** Validate Statuses for Forecasts */
            if (!StaticData.ValidForcastStatuses.Contains(SelectedStatus))
            {
                IsForecastable = false;
                IsForecastableVisible = false;
            }
            else //set values with existing pulled from the order
            {
                IsForecastable = SelectedOrder.IsForecastable == 1 ? true : false;
                IsForecastableVisible = true;
            }

            this.ErrorReason = strReason;
            this.ErrorMsg = strErrorMsg;
            this.IsValid = string.IsNullOrEmpty(ErrorMsg);

            // Probability follows the current status and spec type every time validation runs.
            if (this.SelectedSpecType != null)
            {
                this.SetProbability();
            }

            return IsValid;
        }

        /// <summary>
        /// Assigning through the properties marks the dialog modified and refreshes the OK command.
        /// </summary>
        public void ClearAllDates()
        {
            OrderDate = null;
            ProbabilityPercentage = 0;
        }

        /// <summary>
        /// Matches status names exactly, so differently cased names return false.
        /// </summary>
        public bool EnableMarketingCodeConstruction()
        {
            return this.SelectedStatus.StatusName == "Order" ||
                this.SelectedStatus.StatusName == "Submittal" ||
                this.SelectedStatus.StatusName == "Quote";
        }

        #region Override methods

        /// <summary>
        /// Creates the commands; IsBusy stays true until SetData finishes.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            this.IsBusy = true;
            CancelCmd = new RelayCommand(Cancel);
            OkCmd = new RelayCommand(OK, EnableOk);
            StatusList = new List<Status>();
            SpecTypeList = new List<SpecType>();
        }

        /// <summary>
        /// Restores the captured marketing values onto the order before closing, then drops the
        /// reference.
        /// </summary>
        public override void Cancel()
        {
            this._order.Renovation = this._orignalREnovation;
            this._order.NewConstruction = this._orignalNewConstruction;
            this._order.MarketingCode = this._originalMarketingCode;
            this._order = null;
            base.Cancel();
        }

        /// <summary>
        /// Also requires a probability from 1 to 100 unless the status is Backlog. For example,
        /// Quote with 0 keeps OK disabled.
        /// </summary>
        private bool EnableOk()
        {
            return this.CanSave()
                && ((this.ProbabilityPercentage > 0 && ProbabilityPercentage <= 100) || SelectedStatus.Id == (long)StatusType.Backlog);
        }

        /// <summary>
        /// All status fields are written to index 0 of OrderStatus. Any exception raised before the
        /// dispatcher call is shown as a warning and sent to telemetry, and IsBusy is cleared in
        /// finally.
        /// </summary>
        public override void Save()
        {
            IsBusy = true;
            try
            {
                this._order.OrderStatus[0].OrderDate = OrderDate?.ToUnixDate();
                this._order.OrderStatus[0].DeliveryDate = DeliveryDate?.ToUnixDate();
                this._order.OrderStatus[0].LastModifiedDate = DateTime.Now.ToUnixDate(); // Time order last updated.                
                this._order.OrderStatus[0].StatusID = _selectStatus.Id;
                this._order.OrderStatus[0].Status = _selectStatus;
                this._order.OrderStatus[0].SpecTypeID = _selectedSpecType.Id;
                this._order.OrderStatus[0].ShipToZipCode = ShipToZipcode;
                this._order.ShipZip = ShipToZipcode;
                this._order.MarketingCode = SelectedOrder.MarketingCode;
                this._order.NewConstruction = SelectedOrder.NewConstruction;
                this._order.Renovation = SelectedOrder.Renovation;

                //update marketing codes
                this._order.MarketingCode = SelectedOrder.MarketingCode;
                this._order.Renovation = SelectedOrder.Renovation;
                this._order.NewConstruction = SelectedOrder.NewConstruction;

                // Probability record keyed by the job id, converted to int.
                OrderProbabilityPercentage orderProbabilityPercentage = new OrderProbabilityPercentage()
                {
                    JobID = System.Convert.ToInt32(_order.Id),
                    Percentage = ProbabilityPercentage
                };

                // Add order change history meta entry.
                OrderRepo.AddChangeHistory(new OrderChangeHistory(_order.Id, _order.Id, nameof(OrderHeader), OrderChangeType.Updated));

                // With no stored percentage a new record is added. Otherwise the new record reuses
                // the first record's Id, replaces it on SelectedOrder, and is sent as an update.
                if (!_order.OrderProbabilityPercentages.Any())
                {
                    SelectedOrder.OrderProbabilityPercentages.Add(orderProbabilityPercentage);
                    OrderRepo.AddOrderProbabilityPercentage(orderProbabilityPercentage);

                }
                else
                {
                    orderProbabilityPercentage.Id = _order.OrderProbabilityPercentages[0].Id;
                    SelectedOrder.OrderProbabilityPercentages[0] = orderProbabilityPercentage;
                    OrderRepo.UpdateOrderProbabilityPercentage(orderProbabilityPercentage);
                }

                // Result holds the stored record, or null when none exists, in which case a record
                // stamped with the current time is inserted. An existing record is updated, and an
                // exception returned in Result is rethrown to the outer catch.
                OrderStatusUpdateTime? orderStatusUpdateTime = OrderRepo.GetOrderStatusUpdateTime(SelectedOrder.Id).Result as OrderStatusUpdateTime;
                if (orderStatusUpdateTime == null)
                {
                    if (orderStatusUpdateTime == null)
                    {
                        orderStatusUpdateTime = new OrderStatusUpdateTime
                        {
                            JobId = SelectedOrder.Id,
                            UpdatedDate = DateTime.Now
                        };
                    }
                    OrderRepo.AddOrderStatusUpdateTime(orderStatusUpdateTime);
                }
                else
                {
                    orderStatusUpdateTime.UpdatedDate = DateTime.Now;
                    var dbOrderStatusUpdate = OrderRepo.UpdateOrderStatusUpdateTime(orderStatusUpdateTime);
                    if (dbOrderStatusUpdate.Result is Exception)
                    {
                        throw dbOrderStatusUpdate.Result as Exception;
                    }
                }
                // The header is written last. A failure returned in Result is rethrown, so no
                // cloud sync or refresh message follows it.
                SelectedOrder.OrderStatusUpdateTime = orderStatusUpdateTime;
                DBResult dbResult = OrderRepo.UpdateOrderHeader(this._order);
                if (dbResult.Result is Exception)
                {
                    throw dbResult.Result as Exception;
                }

                // The async lambda passed to Dispatcher.Invoke returns at its first await. So the
                // cloud delete and create calls finish after Save has returned and after the
                // refresh message below is sent. Exceptions thrown after that await do not reach
                // this method's catch block, so the lambda catches them itself and warns the user.
                Application.Current.Dispatcher.Invoke(async () =>
                {
                    try
                    {
                    // Cloud identifier is the order id and OrderGUID joined by a tilde.
                    var cloudId = $"{SelectedOrder.Id}~{SelectedOrder.OrderGUID}";
                    // Sync runs only when the order already has forecast history entries. The
                    // cloud copy is always deleted, then re-created for forecast statuses; for
                    // other statuses the local history is removed instead.
                    if (SelectedOrder.ForecastableOHs.Count > 0)
                    {
                        //delete sdk form cloud
                        await this.CloudRepo.DeleteWorkingJob(cloudId);

                        //add sdk to cloud
                        if (StaticData.ValidForcastStatuses.Contains(SelectedStatus))
                        {
                            IsForecastable = true;
                            var specTypes = OrderRepo.GetEntities<SpecType>();
                            var newJob = new ForecastingWorkingJob().MapToWorkingJob(SelectedOrder, StaticData.UserContactRecord.EmailAddress, StaticData.UserContactRecord.Name, StaticData.UserContactRecord.ContactId, specTypes.ToList(), 1);
                            // The TimeSpan is built from ticks: 20,000,000 ticks of 100 ns each
                            // make 2 seconds.
                            var snackBarUpdate = new SnackbarUpdate("Updates to Forecasting may take several minutes to display on the Forecasting view. The primary or scenario 1 is always forcast.",new TimeSpan(0020000000));
                            Messenger.Send(new SnackbarUpdateMessage(snackBarUpdate));
                            await this.CloudRepo.CreateWorkingJob(newJob);
                        }
                        else //remove history entries
                        {
                            OrderRepo.DeleteForecastableOH(SelectedOrder.Id);
                        }
                    }
                    }
                    catch (Exception ex)
                    {
                        this._messageBoxService.ShowWarningMessage("Job Status Error", ex.Message);
                        TelemetryService.SendWarningTelemetryAsync(ex.Message, this.User.Username, $"{nameof(ChangeOrderStatusViewModel)}.{nameof(this.Save)}", this.AppSettings, this._serviceProvider);
                    }
                });
                // Sent right after the dispatcher call, so listeners reload the order by id with
                // IsRefresh set.
                this.Messenger.Send(new OrderLoadMessage(_order.Id) { IsRefresh = true });

            }
            catch (Exception ex)
            {
                this._messageBoxService.ShowWarningMessage(ex.Message, "Job Status Error");
                TelemetryService.SendWarningTelemetryAsync(ex.Message, this.User.Username, $"{nameof(ChangeOrderStatusViewModel)}.{nameof(this.Save)}", this.AppSettings, this._serviceProvider);
            }
            finally
            {
                IsBusy = false;
            }
        }


        /// <summary>
        /// Finds a status by case-insensitive name, first in StatusList and then in
        /// StaticData.Status if StatusList is null or has no match. Unknown names leave the
        /// selection unchanged.
        /// </summary>
        public void SetStatus(string strStatus)
        {
            Status foundStatus = StatusList?.FirstOrDefault(s => s.StatusName.Equals(strStatus, StringComparison.OrdinalIgnoreCase)) ?? StaticData.Status?.FirstOrDefault(s => s.StatusName.Equals(strStatus, StringComparison.OrdinalIgnoreCase));
            if (foundStatus != null)
            {
                this.SelectedStatus = foundStatus;
                IsModified = true;
                OkCmd?.NotifyCanExecuteChanged();
            }
        }

        /// <summary>
        /// Clears IsLoaded and loads the lookup tables before any lookups. For an OrderHeader, it
        /// assigns the status before SelectedOrder and SelectedOrder before the forecast flag. When
        /// no spec type is stored, it uses the entry with Id 4. It then sets the previous
        /// probability and the current percentage, where a saved order percentage wins. Finally it
        /// sets IsLoaded and clears IsBusy to enable the dialog.
        /// </summary>
        public override void SetData(object data)
        {
            this.IsLoaded = false;
            this.ProbabilityPercentageEntities = OrderRepo.GetEntities<ProbabilityPercentage>();
            this.SpecTypeList = OrderRepo.GetEntities<SpecType>();

            if (data is OrderHeader)
            {
                _order = data as OrderHeader;
                OrderStatus orderStatus = _order.OrderStatus[0];

                SelectedStatus = orderStatus.Status;
                SelectedOrder = _order;

                this._orignalNewConstruction = _order.NewConstruction;
                this._orignalREnovation = _order.Renovation;
                this._originalMarketingCode = _order.MarketingCode;
                IsForecastable = SelectedOrder.IsForecastable == 1 ? true : false;
                JobName = _order.JobName;

                if (orderStatus.OrderDate != null)
                {
                    OrderDate = orderStatus.OrderDate.Value.UnixTimeStampToDateTime();
                }


                if (orderStatus.SpecTypeID.HasValue)
                {
                    SelectedSpecType = this.SpecTypeList.Find(rec => rec.Id == orderStatus.SpecTypeID);
                }
                else
                {
                    SelectedSpecType = this.SpecTypeList.Find
                        (rec => rec.Id == 4);
                }

                // Looked up by the stored StatusID and the chosen spec type, not by
                // SelectedStatus.
                ProbabilityPercentage probabilityPercentage =
                    OrderRepo.GetEntities<ProbabilityPercentage>().Where(r => r.StatusID == orderStatus.StatusID && r.SpecTypeID == SelectedSpecType.Id).FirstOrDefault();

                this.PreviousProbabilityPercentage = probabilityPercentage.Probability;

                if (!_order.OrderProbabilityPercentages.Any())
                {
                    this.ProbabilityPercentage = probabilityPercentage.Probability;
                }
                else
                {
                    this.ProbabilityPercentage = _order.OrderProbabilityPercentages[0].Percentage;
                }

                // The header's ShipZip takes precedence; the status entry's zipcode is used only
                // when it is null.
                ShipToZipcode = _order.ShipZip ?? orderStatus.ShipToZipCode;

            }

            this.StatusList = StaticData.Status;
            this.IsLoaded = true;
            IsBusy = false; // activate Ok button
        }

        /// <summary>
        /// Compares the table value for the current status and spec type with the previous value. A
        /// rise keeps the larger of current and table values, a drop takes the table value, and an
        /// equal value keeps the larger. With previous 50 and current 60: table 70 gives 70, table
        /// 30 gives 30, and table 50 keeps 60.
        /// </summary>
        public void SetProbability()
        {
            ProbabilityPercentage probabilityPercentage =
                    ProbabilityPercentageEntities.Where(r => r.StatusID == SelectedStatus.Id && r.SpecTypeID == SelectedSpecType.Id).FirstOrDefault();


            if (probabilityPercentage.Probability > this.PreviousProbabilityPercentage)
            {
                this.ProbabilityPercentage = Math.Max(ProbabilityPercentage, probabilityPercentage.Probability);
            }
            else if (probabilityPercentage.Probability < this.PreviousProbabilityPercentage)
            {
                if (probabilityPercentage.Probability < PreviousProbabilityPercentage)
                {
                    this.ProbabilityPercentage = probabilityPercentage.Probability;
                }
            }
            else
            {
                this.ProbabilityPercentage = Math.Max(ProbabilityPercentage, probabilityPercentage.Probability);
            }
            IsModified = true;
        }

        #endregion

        /// <summary>
        /// Applies only to orders flagged forecastable. The status must then be Final Selection,
        /// Quote or Submittal by name, so Order is rejected. A message box is shown on failure, and
        /// the return value tells whether to proceed.
        /// </summary>
        public bool ValidateIsForecasted()
        {
            var strErrorMessage = "";
            var header = "";
            var allow = true;
            if (SelectedOrder.IsForecastable == 1)
            {
                var validStatuses = new string[] { "Final Selection", "Quote", "Submittal" };
                if (!validStatuses.Contains(SelectedStatus.StatusName))
                {
                    header = "Required for Forecasting";
                    strErrorMessage = $"Job Status must be one of the following: {string.Join(", ", validStatuses)}";
                    allow = false;
                }
            }

            if (strErrorMessage != "")
            {
                this._messageBoxService.ShowMessageBox(strErrorMessage, header);
            }

            return allow;
        }
    }

}
