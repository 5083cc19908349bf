/*
 * Backs a dialog that edits a batch of job status rows and writes the edited ones back through
 * OrderRepo. SetData must be called first: it loads the rows, clears their modified flags, hooks
 * each row's change and validation callbacks, and matches each row's status by name. Row edits and
 * ApplyAll both recompute IsSaveEnabled from CanSave. ApplyAll copies a shared zip code or order
 * date into rows that are still invalid. Saving and closing both refresh each row's status update
 * time and send a DialogCloseMessage, but saving only does so when no order update failed.
 */
using QUANOTO.DataAccess.Models;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Domain.Extension;
using QUANOTO.EcatCloud.Sdk;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.Ecat.Types;
using QUANOTO.Extensions;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Serilog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs
{
    public class JobStatusBulkUpdateViewModel : DialogViewModelBase, INotifyPropertyChanged
    {
        public string JobStatus { get; set; }
        private readonly IServiceProvider _serviceProvider;
        private readonly IMessageBoxService _messageBoxService;
        private ObservableCollection<Status> _statuses;
        private ObservableCollection<SpecType> _specTypes;
        private ObservableCollection<JobStatusBulkModel> _jobStatusBulkModels;
        private bool _applyAllEnabled;
        private bool _zipCodeAllEnabled;
        private bool _orderDateAllEnabled;
        private string _zipCodeAll;
        private DateTime _orderDateAll;
        private RelayCommand _applyAllCmd;
        private JobStatusBulkModel _selectedJobStatusBulkModel;

        private IEcatCloudApi _cloudRepo;
        public ObservableCollection<Status> Statuses { 
            get => _statuses; 
            set => SetProperty(ref _statuses, value);
        }

        public ObservableCollection<SpecType> SpecTypes
        {
            get => _specTypes;
            set => SetProperty(ref _specTypes, value);
        }

        public ObservableCollection<JobStatusBulkModel> JobStatusBulkModels
        {
            get => _jobStatusBulkModels;
            set => SetProperty(ref _jobStatusBulkModels, value);
        }

        /// <summary>
        /// This is a plain setter rather than SetProperty, so it notifies on every set. It also
        /// makes ApplyAllCmd re-query its CanExecute, which reads this flag.
        /// </summary>
        public bool ApplyAllEnabled
        {
            get => _applyAllEnabled;
            set {
                _applyAllEnabled = value;
                ApplyAllCmd.NotifyCanExecuteChanged();
                OnPropertyChanged(nameof(ApplyAllEnabled));
            }
        }
        public bool ZipCodeAllEnabled
        {
            get => _zipCodeAllEnabled;
            set
            {
                _zipCodeAllEnabled = value;
                // The flag is recomputed after the field is stored so the OR sees the new value.
                // Apply All stays enabled while at least one of the two shared fields is switched
                // on.
                ApplyAllEnabled = OrderDateAllEnabled || ZipCodeAllEnabled;
                OnPropertyChanged(nameof(ZipCodeAllEnabled));
            }
        }
        public bool OrderDateAllEnabled
        {
            get => _orderDateAllEnabled;
            set
            {
                _orderDateAllEnabled = value;
                ApplyAllEnabled = OrderDateAllEnabled || ZipCodeAllEnabled;
                OnPropertyChanged(nameof(OrderDateAllEnabled));
            }
        }

        public string ZipCodeAll {
            get => _zipCodeAll;
            set
            {
                if (SetProperty(ref _zipCodeAll, value))
                {
                    OnPropertyChanged(nameof(ZipCodeAll));
                }
            }
        }

        public DateTime OrderDateAll {
            get => _orderDateAll;
            set
            {
                // Dates before tomorrow are dropped without notice. If today is the 10th, setting
                // the 10th at 15:00 is ignored and the stored value stays as it was, while the
                // 11th at 00:00 is accepted.
                if (value >= DateTime.Now.Date.AddDays(1))
                { 
                    if (SetProperty(ref _orderDateAll, value))
                    {
                        OnPropertyChanged(nameof(OrderDateAll));
                    }
                }
            }
        }

        /// <summary>
        /// The command is built once, on first access. Its CanExecute reads ApplyAllEnabled, whose
        /// setter raises the re-query.
        /// </summary>
        public RelayCommand ApplyAllCmd => _applyAllCmd ?? (_applyAllCmd = new RelayCommand(ApplyAll, () => ApplyAllEnabled));

        private void ApplyAll()
        {
            foreach (JobStatusBulkModel jobStatusBulkModel in JobStatusBulkModels)
            {
                // Rows that are already valid are left alone. Within an invalid row, a field is
                // overwritten only if it fails its own check and its shared value is switched on.
                // The row is marked modified even when no field was replaced, for example when
                // only its status is missing.
                if (!jobStatusBulkModel.IsValid)
                {
                    if (ZipCodeAllEnabled && !jobStatusBulkModel.IsZipCodeValid)
                    {
                        jobStatusBulkModel.ShipToZipCode = ZipCodeAll;
                    }
                    if (OrderDateAllEnabled && !jobStatusBulkModel.IsOrderDateValid)
                    {
                        jobStatusBulkModel.OrderDate = OrderDateAll;
                    }
                    jobStatusBulkModel.IsModified = true;
                }
            }
            // Revalidation and the save state come last so they see all the replaced values at
            // once.
            ValidateFields();
            IsSaveEnabled = CanSave();
        }

        public void ValidateFields()
        {
            // The result of All is discarded, and it stops at the first job that fails. A null
            // SelectedStatus counts as a failure.
            JobStatusBulkModels.All(job =>
            {
                // A job passes only if it has a non-empty zip code, a status name and an order
                // date later than DateTime.MinValue, which is what an unset DateTime holds.
                if (!string.IsNullOrEmpty(job.ShipToZipCode) && !string.IsNullOrEmpty(job.SelectedStatus?.StatusName) && job.OrderDate > DateTime.MinValue)
                {
                    return true;
                }
                return false;
            });
        }
        public void OnJobStatusChanged() {
            ValidateFields();
        }

        public JobStatusBulkModel SelectedJobStatusBulkModel { 
            get => _selectedJobStatusBulkModel; 
            set {
                // Changing the selected row recomputes IsSaveEnabled. Setting the same row again
                // does nothing, because SetProperty returns false.
                if (SetProperty(ref _selectedJobStatusBulkModel, value))
                {
                    IsSaveEnabled = CanSave();
                };

            }
        }

        public IEcatCloudApi CloudRepo {
            get
            {
                // The repository is resolved lazily from DataService with the injected provider
                // and cached for later reads.
                if (_cloudRepo is null)
                {
                    _cloudRepo = DataService.GetEcatCloudApiRepository(_serviceProvider);
                }
                return _cloudRepo;
            }
        }

        private bool _isCloseBtnEnabled;

        public bool IsCloseBtnEnabled
        {
            get => _isCloseBtnEnabled;
            set => SetProperty(ref _isCloseBtnEnabled, value);
        }

        public JobStatusBulkUpdateViewModel(IServiceProvider serviceProvider)
        {
            _jobStatusBulkModels = new ObservableCollection<JobStatusBulkModel>();
            // This is set through the field, so the tomorrow-or-later check in OrderDateAll is not
            // applied; tomorrow already meets it.
            _orderDateAll = DateTime.Now.Date.AddDays(1);
            _serviceProvider = serviceProvider;
            // The readonly field is still unset here, so this branch runs on every construction.
            // It resolves the service from the application-wide provider, not the injected one.
            if (_messageBoxService is null)
            {
                _messageBoxService = (IMessageBoxService)AppService.GetInstance().ServiceProvider.GetService(typeof(IMessageBoxService));
            }
            CancelCmd = new RelayCommand(Close);
            // The Save command's CanExecute is CanSave, so Save is offered only while every row is
            // valid.
            SaveCmd = new RelayCommand(SaveAndNavigateBack, CanSave);
            // If there is no status list, this becomes an empty collection, and SetData's name
            // lookup then leaves every SelectedStatus null. SpecTypes stays null when the
            // repository returns null.
            Statuses = StaticData.Status?.ToObservableCollection() ?? new ObservableCollection<Status>();
            SpecTypes = OrderRepo.GetEntities<SpecType>()?.ToObservableCollection();
        }

        private void JobStatusBulkModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // An empty or null property name is skipped. For any named change, the rows are
            // revalidated, JobStatusBulkModels is announced again so anything bound to it is
            // notified, and IsSaveEnabled is recomputed.
            if(!string.IsNullOrEmpty(e.PropertyName))
            {
                ValidateFields();
                OnPropertyChanged(nameof(JobStatusBulkModels));
                IsSaveEnabled = CanSave();
            }
        }

        private void JobStatusBulkModels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only additions are handled: each added row gets the same validation callback that
            // SetData installs. Removals, replacements and resets fall through with no action.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (var newItem in e.NewItems)
                    {
                        ((JobStatusBulkModel)newItem).SetValidationCallback(new Action(ValidateFields));
                    }
                    break;

            }
        }

        public override bool CanClose()
        {
            // Closing without a prompt needs every row to be valid and unmodified. An empty list
            // passes, because All returns true when there are no items.
            return JobStatusBulkModels.All(j => j.IsValid && !j.IsModified);
        }

        public override void Close()
        {
            // Each row's status update time is stamped with the current time, whether or not the
            // row changed. A failed read or write is logged and sent as telemetry, and the loop
            // carries on with the next row.
            foreach (var jobStatus in JobStatusBulkModels)
            {
                var orderStatusUpdateTimeResult = OrderRepo.GetOrderStatusUpdateTime(jobStatus.OrderStatus.JobID.Value);
                // A ResultCode above zero counts as success, here and in SaveAndNavigateBack.
                if (orderStatusUpdateTimeResult.ResultCode > 0)
                {
                    OrderStatusUpdateTime orderStatusUpdateTime = orderStatusUpdateTimeResult.Data<OrderStatusUpdateTime>();
                    orderStatusUpdateTime.UpdatedDate = DateTime.Now;
                    orderStatusUpdateTimeResult = OrderRepo.UpdateOrderStatusUpdateTime(orderStatusUpdateTime);
                    if (orderStatusUpdateTimeResult.ResultCode <= 0)
                    {
                        // If the failing result carries an exception, it is logged as it is.
                        // Otherwise the message is wrapped in a new Exception so telemetry
                        // receives one in this branch.
                        if (orderStatusUpdateTimeResult.Result is Exception)
                        {
                            Log.Error((Exception)orderStatusUpdateTimeResult.Result, $"Error updating order status update time for order {jobStatus.OrderStatus.Id}\nWith error message {orderStatusUpdateTimeResult.Message}");
                            TelemetryService.SendErrorTelemetryAsync((Exception)orderStatusUpdateTimeResult.Result, StaticData.UserContactRecord.EmailAddress, "JobStatusBulkUpdateViewModel.Close", AppSettings, _serviceProvider);
                        }
                        else
                        {
                            Log.Error($"Error updating order status update time for order {jobStatus.OrderStatus.Id}\nWith error message {orderStatusUpdateTimeResult.Message}");
                            TelemetryService.SendErrorTelemetryAsync(new Exception(orderStatusUpdateTimeResult.Message), StaticData.UserContactRecord.EmailAddress, "JobStatusBulkUpdateViewModel.Close", AppSettings, _serviceProvider);
                        }
                    }
                }
                else
                {
                    Log.Error($"Error retrieving order status update time for order {jobStatus.OrderStatus.Id}\nWith error message {orderStatusUpdateTimeResult.Message}");
                    TelemetryService.SendErrorTelemetryAsync(new Exception(orderStatusUpdateTimeResult.Message), StaticData.UserContactRecord.EmailAddress, "JobStatusBulkUpdateViewModel.Close", AppSettings, _serviceProvider);
                }
            }

            // The close message is sent even if some time stamps failed to update.
            DialogResult = DialogResult.Close;
            Messenger.Send(new DialogCloseMessage(DialogResult, this, _data));
        }

        public override bool CanSave()
        {
            // Unlike CanClose, this allows modified rows. An empty list also yields true, so
            // SaveAndNavigateBack then just sends the OK close message.
            bool canSave = JobStatusBulkModels.All(j => j.IsValid);
            return canSave;
        }

        public override void SaveAndNavigateBack()
        {
            try
            {
                // The check is repeated here so that a call bypassing the command's CanExecute
                // does nothing while any row is invalid.
                if(CanSave())
                {
                    DBResult dbFeedback = null;
                    bool saveFailed = false;
                    foreach (JobStatusBulkModel jobStatusBulkModel in JobStatusBulkModels)
                    {
                        // Only modified rows have their edited zip code, spec type, status and
                        // order date copied onto the OrderStatus entity and written. The order
                        // date is converted with ToUnixDateNull before it is stored.
                        if (jobStatusBulkModel.IsModified)
                        {
                            jobStatusBulkModel.OrderStatus.ShipToZipCode = jobStatusBulkModel.ShipToZipCode;
                            jobStatusBulkModel.OrderStatus.SpecTypeID = jobStatusBulkModel.SpecTypeId;
                            jobStatusBulkModel.OrderStatus.StatusID = jobStatusBulkModel.SelectedStatus.Id;
                            jobStatusBulkModel.OrderStatus.Status = jobStatusBulkModel.SelectedStatus;
                            jobStatusBulkModel.OrderStatus.OrderDate = jobStatusBulkModel.OrderDate.ToUnixDateNull();

                            dbFeedback = OrderRepo.UpdateOrderStatus(jobStatusBulkModel.OrderStatus);
                            // A failed update is logged and the loop goes on. The dialog then
                            // stays open and warns that some jobs failed to save.
                            if (dbFeedback.ResultCode <= 0)
                            {
                                saveFailed = true;
                                Exception exception = dbFeedback.Result as Exception ?? new Exception(dbFeedback.Message);
                                Log.Error(exception, $"Error updating order status for order {jobStatusBulkModel.OrderStatus.Id}{Environment.NewLine}With error message {dbFeedback.Message}");
                                TelemetryService.SendErrorTelemetryAsync(exception, StaticData.UserContactRecord.EmailAddress, "JobStatusBulkUpdateViewModel.Close", AppSettings, _serviceProvider);
                            }

                            // The probability is written only when both values exist and the new
                            // one is higher. With an existing 50 and a new 75, the update runs.
                            // With an existing 75 and a new 50, or with either value null, the
                            // lifted comparison is false and the update is skipped. Failures here
                            // are logged but do not set saveFailed.
                            var existingProbability = OrderRepo.GetOrderProbabilityPercentageForOrderHeader(jobStatusBulkModel.OrderStatus.OrderHeader)?.FirstOrDefault()?.Percentage;
                            if ((existingProbability < jobStatusBulkModel.Probability?.Percentage) && existingProbability.HasValue)
                            {
                                dbFeedback = OrderRepo.UpdateOrderProbabilityPercentage(jobStatusBulkModel.Probability);
                                if (dbFeedback.ResultCode <= 0)
                                {
                                    Exception exception = dbFeedback.Result as Exception ?? new Exception(dbFeedback.Message);
                                    Log.Error(exception, $"Error updating order probability for order {jobStatusBulkModel.OrderStatus.Id}{Environment.NewLine}With error message {dbFeedback.Message}");
                                    TelemetryService.SendErrorTelemetryAsync(exception, StaticData.UserContactRecord.EmailAddress, "JobStatusBulkUpdateViewModel.Close", AppSettings, _serviceProvider);
                                }
                            }

                            // The forecast flag is set on the in-memory header and announced with
                            // OrderUpdateMessage. No repository call in this method stores it.
                            if (jobStatusBulkModel.IsForecasted)
                            {
                                jobStatusBulkModel.OrderStatus.OrderHeader.IsForecastable = 1;
                                Messenger.Send(new OrderUpdateMessage(jobStatusBulkModel.OrderStatus.OrderHeader));
                            }
                        }

                        // This runs for every row, modified or not. Unlike Close, the result is
                        // read by casting Result, so a failed read gives null and the row is
                        // skipped without logging.
                        var orderStatusUpdateTimeResult = OrderRepo.GetOrderStatusUpdateTime(jobStatusBulkModel.OrderStatus.JobID.Value).Result as OrderStatusUpdateTime;
                        if (orderStatusUpdateTimeResult is not null)
                        {
                            orderStatusUpdateTimeResult.UpdatedDate = DateTime.Now;
                            dbFeedback = OrderRepo.UpdateOrderStatusUpdateTime(orderStatusUpdateTimeResult);
                            if (dbFeedback.ResultCode <= 0)
                            {
                                Exception exception = dbFeedback.Result as Exception ?? new Exception(dbFeedback.Message);
                                Log.Error(exception, $"Error updating order status update time for order {jobStatusBulkModel.OrderStatus.Id}{Environment.NewLine}With error message {dbFeedback.Message}");
                                TelemetryService.SendErrorTelemetryAsync(exception, StaticData.UserContactRecord.EmailAddress, "JobStatusBulkUpdateViewModel.Close", AppSettings, _serviceProvider);
                            }
                        }
                    }

                    // Only a failed UpdateOrderStatus keeps the dialog open. Rows saved earlier in
                    // the loop stay saved and keep IsModified set, so a second save writes them
                    // again.
                    if (saveFailed)
                    {
                        _messageBoxService.ShowWarningMessage("Job Status Error", "One or more jobs could not be saved.");
                        return;
                    }

                    DialogResult = DialogResult.OK;
                    Messenger.Send(new DialogCloseMessage(DialogResult, this, _data));
                }
            }
            catch (Exception e)
            {
                // Any exception thrown during the save is shown as a warning and sent as warning
                // telemetry, and the dialog stays open.
                _messageBoxService.ShowWarningMessage(e.Message, "Job Status Error");
                TelemetryService.SendWarningTelemetryAsync(e.Message, User.Username, "ChangeOrderStatusViewModel.Save", AppSettings, _serviceProvider);
            }
        }

        public override void SetData(object data)
        {
            // The rows are copied into a new ObservableCollection, so the caller's list is not
            // observed afterwards. Their modified flags are cleared so that loading counts as no
            // change.
            if (data is List<JobStatusBulkModel> jobStatusBulkModels)
            {
                ObservableCollection<JobStatusBulkModel> newJobStatusBulkModels = new();
                foreach (JobStatusBulkModel jobStatusBulkModel in jobStatusBulkModels)
                {
                    newJobStatusBulkModels.Add(jobStatusBulkModel);
                }

                JobStatusBulkModels = newJobStatusBulkModels;

                JobStatusBulkModels.ForEach(j => j.IsModified = false);
            }

            // This loop also runs when data is not a row list, on whatever collection is already
            // held.
            foreach (var item in JobStatusBulkModels)
            {
                item.SetValidationCallback(new Action(ValidateFields));
                item.PropertyChanged += JobStatusBulkModel_PropertyChanged;
                // The status is matched by name. A status name that is not found leaves
                // SelectedStatus null, and validation then fails for that job.
                item.SelectedStatus = Statuses.FirstOrDefault(s => s.StatusName == item.JobStatus);
            }
            // The handler is subscribed after the initial rows are in, so only rows added later
            // reach the Add handler.
            JobStatusBulkModels.CollectionChanged += JobStatusBulkModels_CollectionChanged;
            IsSaveEnabled = CanSave();
        }
    }
}
