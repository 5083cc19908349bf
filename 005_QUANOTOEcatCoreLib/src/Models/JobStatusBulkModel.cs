/*
 * Holds one order status row for bulk editing as a bindable object. Assigning OrderStatus copies
 * the job name, status and spec type ids, forecast flag, order date and ship-to zip from the
 * domain record. Edits to the date flow back into that record as Unix seconds. The zip code and
 * order date setters each recompute their own validity flag and combine both into IsValid. Changes
 * to status, spec type, date, zip, probability and forecasting mark the row modified. The status
 * and date setters also invoke the callback given to SetValidationCallback and raise a change for
 * Self, so bindings on the whole row refresh.
 */
using QUANOTO.DataAccess.Models.Domain;
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Ecat.CoreLib.Models
{
    public class JobStatusBulkModel : ObservableObject
    {
        /// <summary>
        /// Starts as an empty Status rather than null, so the SelectedStatus getter returns an
        /// object even before any selection.
        /// </summary>
        Status _selectStatus = new();
        string _jobName = string.Empty;
        /// <summary>
        /// Starts true, so a row counts as having a valid job status until a SelectedStatus
        /// assignment tests it against StaticData.Status.
        /// </summary>
        bool _isJobStatusValid = true;
        /// <summary>
        /// Optional; while unset, the ?.Invoke calls in the setters do nothing.
        /// </summary>
        private Action? _triggerValidation;
        OrderStatus _orderStatus;
        int _statusId;
        string _jobStatus;
        int _specTypeId;
        string _specType;
        DateTime? _orderDate;
        string _shipToZipCode;
        bool _isForecasted;
        OrderProbabilityPercentage _probability;
        bool _isValid;
        bool _isZipCodeValid;
        bool _isOrderDateValid;
        bool _isModified;

        public JobStatusBulkModel Self => this; // to trigger Update in IsValid property

        /// <summary>
        /// The callback is stored, not run. It runs on later SelectedStatus, JobStatus and
        /// OrderDate assignments, including ones that leave the value unchanged.
        /// </summary>
        public void SetValidationCallback(Action triggerValidation)
        {
            _triggerValidation = triggerValidation; // sets callback for validation triggering
        }

        public OrderStatus OrderStatus 
        { 
            get => _orderStatus; 
            set
            {
                if (SetProperty(ref _orderStatus, value))
                {
                    JobName = OrderStatus.OrderHeader.JobName;
                    // A null StatusID or SpecTypeID becomes 0.
                    StatusId = (int)(OrderStatus.StatusID ?? 0);
                    SpecTypeId = (int)(OrderStatus.SpecTypeID ?? 0);
                    // True when the order header has at least one forecastable entry; an empty
                    // collection gives false.
                    IsForecasted = OrderStatus.OrderHeader.ForecastableOHs.Any();
                    // Order dates are kept as Unix seconds and shown as local time; for example,
                    // 86400 becomes 1970-01-02 00:00 UTC converted to the machine's zone. Going
                    // through the OrderDate setter also validates the date and, when it changed,
                    // writes it back into OrderStatus.
                    OrderDate = OrderStatus.OrderDate == null ? null : DateTimeOffset.FromUnixTimeSeconds(OrderStatus.OrderDate.Value).LocalDateTime;
                    IsModified = true;
                    // ShipToZipCode is assigned last, so IsValid combines its validity result
                    // with the order date result set by the OrderDate setter above.
                    ShipToZipCode = OrderStatus.ShipToZipCode;
                }
            }
        }

        public Status SelectedStatus
        {
            get => _selectStatus;
            set
            {
                if (SetProperty(ref _selectStatus, value))
                {
                    JobStatus = SelectedStatus.StatusName;
                    StatusId = (int)SelectedStatus.Id;
                    // Validity is decided by Contains on the static list, so a Status that
                    // Contains does not find leaves IsJobStatusValid false.
                    IsJobStatusValid = StaticData.Status.Contains(SelectedStatus); // testing if the new value is valid per the DDL
                    IsModified = true;
                }

                // Runs even when the same status is reassigned, so external validation is repeated
                // on every assignment.
                _triggerValidation?.Invoke(); // validation triggered here
                OnPropertyChanged(nameof(Self));
            }
        }

        public string JobName
        {
            get => _jobName;
            set => SetProperty(ref _jobName, value);
        }

        public int StatusId
        {
            get => _statusId;
            set => SetProperty(ref _statusId, value);
        }

        public string JobStatus
        {
            get => _jobStatus;
            set
            {
                if (SetProperty(ref _jobStatus, value))
                {
                    IsModified = true;
                }

                _triggerValidation?.Invoke(); // validation triggered here
                OnPropertyChanged(nameof(Self));
            }
        }

        public int SpecTypeId
        {
            get => _specTypeId;
            set => SetProperty(ref _specTypeId, value);
        }

        public string SpecType
        {
            get => _specType;
            set
            {
                if (SetProperty(ref _specType, value))
                {
                    IsModified = true;
                }
            }
        }

        public DateTime? OrderDate
        {
            get => _orderDate;
            set
            {
                if (SetProperty(ref _orderDate, value))
                {
                    // Only the date part counts, so today is valid and yesterday is not. A null
                    // date reads as DateTime.MinValue and is therefore invalid.
                    IsOrderDateValid = OrderDate.GetValueOrDefault().Date >= DateTime.Now.Date;
                    IsValid = IsOrderDateValid && IsZipCodeValid;
                    IsModified = true;
                    // Converts the local DateTime back to Unix seconds, the reverse of the
                    // conversion in the OrderStatus setter, so the domain record carries the edit.
                    OrderStatus.OrderDate = OrderDate.HasValue ? new DateTimeOffset(OrderDate.Value).ToUnixTimeSeconds() : (long?)null;
                }

                _triggerValidation?.Invoke(); // validation triggered here
                OnPropertyChanged(nameof(Self));
            }
        }

        public string ShipToZipCode
        {
            get => _shipToZipCode;
            set
            {
                if (SetProperty(ref _shipToZipCode, value))
                {
                    // IsValid requires both the zip code and the order date to be valid.
                    IsZipCodeValid = Helpers.ZipCodeValidator.IsValid(ShipToZipCode);
                    IsValid = IsZipCodeValid && IsOrderDateValid;
                    IsModified = true;
                    OnPropertyChanged("");
                    OnPropertyChanged(nameof(Self));
                }
            }
        }

        public bool IsForecasted
        {
            get => _isForecasted;
            set
            {
                if(SetProperty(ref _isForecasted, value))
                {
                    // Turning forecasting off changes the flag but leaves IsModified as it was.
                    if(value)
                    {
                        IsModified = true; // seting it modified when going from not forecasted to forecasted
                    }
                    OnPropertyChanged(nameof(Self));
                }
            }
        }

        public OrderProbabilityPercentage Probability
        {
            get => _probability;
            set
            {
                if(SetProperty(ref _probability, value))
                {
                    IsModified = true;
                }
            }
        }

        /// <summary>
        /// Set only by the OrderDate and ShipToZipCode setters. It does not take IsJobStatusValid
        /// into account.
        /// </summary>
        public bool IsValid
        {
            get => _isValid;
            set => SetProperty(ref _isValid, value);
        }        
        
        public bool IsZipCodeValid
        {
            get => _isZipCodeValid;
            set => SetProperty(ref _isZipCodeValid, value);
        }    
        
        public bool IsJobStatusValid
        {
            get => _isJobStatusValid;
            set => SetProperty(ref _isJobStatusValid, value);
        }        
        
        public bool IsOrderDateValid
        {
            get => _isOrderDateValid;
            set => SetProperty(ref _isOrderDateValid, value);
        }

        /// <summary>
        /// Edits set this to true, and this class never clears it, so resetting it is up to
        /// callers.
        /// </summary>
        public bool IsModified
        {
            get => _isModified;
            set => SetProperty(ref _isModified, value);
        }
    }
}
