/*
 * Wraps one ForecastingSnapshotJob snapshot as a bindable job for forecasting screens, and writes
 * most edits straight back into it. Assigning Model drives everything: it copies approvals, dates
 * and probability through the property setters, builds ForecastLineItems and RepContacts, and sums
 * ForecastedNet. Setting ForecastedTotal rescales each line item's forecast by the ratio of the
 * new total to JobTotal. Each approval setter recomputes ApprovalStatus from the highest level
 * that is set. JobTotal and many setters read or write Model without a null check, so Model has to
 * be assigned before those members are used.
 */
using QUANOTO.EcatCloud.Application.Models;
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace QUANOTO.Ecat.CoreLib.Models.Forecasting;

/// <summary>
/// Job details
/// </summary>
public class ForecastJob : ObservableObject
{
    #region Variables
    // Variables
    private bool? _isForecasted = null;
    private decimal? _forecastedTotal = null;
    private decimal? _forecastedNet = null;
    private DateTime _forecastedOrderDate;
    private int? _probability;
    private DateTime _jobOrderDate;
    private DateTime _lastUpdateTime;
    private DateTime _requestedShipDate;
    private bool _canEditJob;
    private bool _canApproveJob;
    private string? _specType;
    private string? _approvalStatus = null;
    private int? _approval1;
    private int? _approval2 = 0;
    private int? _approval3 = 0;
    private int? _approval4 = 0;
    private bool _approvalCheck1 = false;
    private bool _approvalCheck2 = false;
    private bool _approvalCheck3 = false;
    private bool _approvalCheck4 = false;
    private ForecastingSnapshotJob _model;
    #endregion

    // Properties
    public bool? IsForecasted
    {
        // Falls back to the snapshot, where 1 means forecasted and any other value means not, and
        // to false when there is no Model.
        get => _isForecasted ?? (Model == null ? false : (Model.IsForecasted == 1));
        set
        {
            // Stored in the snapshot as 1 or 0, with null counting as 0.
            Model.IsForecasted = value == true ? 1 : 0;
            SetProperty(ref _isForecasted, value);            
        }
    }
    public decimal? ForecastedTotal
    {
        // Until a value is set, this reports the snapshot's ForecastTotal.
        get => _forecastedTotal ?? Model?.ForecastTotal;
        set
        {
            // A null value leaves the snapshot's ForecastTotal unchanged, and the getter then
            // falls back to that stored value.
            Model.ForecastTotal = value ?? Model.ForecastTotal;
            // Line items are rescaled only when the value actually changes, since SetProperty
            // returns false for an equal value.
            if(SetProperty(ref _forecastedTotal, value))
            {
                const decimal increment = -1M;
                const decimal decrement = 1M;
                decimal accumulatedAdjustment = 0M;

                // The forecasted total is the same as the job total, don't adjust line items
                if (ForecastedTotal != JobTotal && ForecastLineItems.Count > 0)
                {
                    // A single line item simply takes the whole forecast total, so no ratio is
                    // needed.
                    if(ForecastLineItems.Count == 1)
                    {
                        ForecastLineItems[0].ForecastTotal = ForecastedTotal;
                        return;
                    }

                    // A zero job total would make the ratio divide by zero, so the line items keep
                    // their current forecasts.
                    if (JobTotal == 0)
                    {
                        return;
                    }

                    // The forecasted total is greater than the job total
                    if (ForecastedTotal > JobTotal)
                    {
                        // Example: JobTotal 1000 and ForecastedTotal 1200 give a difference of
                        // 200, a ratio of 0.2 and an adjustment of -0.2, so a line with Total 300
                        // becomes 300 - (-0.2 × 300) = 360.
                        var forecastTotalDifference = ForecastedTotal - JobTotal;
                        var forecastPercentageOfTotal = forecastTotalDifference / JobTotal;
                        accumulatedAdjustment = (decimal)(forecastPercentageOfTotal * increment);
                    }
                    // The forecasted total is less than the job total
                    else
                    {
                        // Example: JobTotal 1000 and ForecastedTotal 800 give a ratio of 0.2 and
                        // an adjustment of 0.2, so a line with Total 300 becomes 240. In both
                        // branches each line ends up scaled by ForecastedTotal / JobTotal.
                        var forecastTotalDifference = JobTotal - ForecastedTotal;
                        var forecastPercentageOfTotal = forecastTotalDifference / JobTotal;
                        accumulatedAdjustment = (decimal)(forecastPercentageOfTotal * decrement);
                    }

                    foreach (var item in ForecastLineItems)
                    {
                        // Scales from the Total of the snapshot line item matched by Id, not from
                        // the bound item's current forecast, so repeated edits don't compound.
                        var modelItem = Model.ForecastingLineItems.Where(i => i.Id == item.Id).FirstOrDefault();
                        item.ForecastTotal = modelItem.Total - (accumulatedAdjustment * modelItem.Total);
                    }
                }
            }
        }
    }
    public decimal? ForecastedNet
    {
        // Filled by the Model setter as the sum of the line item Net values; changing
        // ForecastedTotal does not recompute it.
        get => _forecastedNet;
        set => SetProperty(ref _forecastedNet, value);
    }
    public DateTime ForecastedOrderDate
    {
        get => _forecastedOrderDate;
        set
        {
            // Kept in the snapshot as a date-only yyyy-MM-dd string, which the Model setter parses
            // back.
            Model.ForecastedOrderDate = value.ToString("yyyy-MM-dd");
            SetProperty(ref _forecastedOrderDate, value);
        }
    }
    public int? Probability
    {
        // Reads as 0 when no probability was set, while the setter stores null as given.
        get=> _probability ?? 0;
        set => SetProperty(ref _probability, value);
    }
    public DateTime JobOrderDate
    {
        get => _jobOrderDate;
        set => SetProperty(ref _jobOrderDate, value);
    }
    public DateTime LastUpdateTime
    {
        get => _lastUpdateTime;
        set => SetProperty(ref _lastUpdateTime, value);
    }
    public DateTime RequestedShipDate
    {
        get => _requestedShipDate;
        set
        {
            // Uses the same date-only string format as ForecastedOrderDate, so any time of day is
            // dropped in the snapshot.
            Model.ForecastedRequestedShipDate = value.ToString("yyyy-MM-dd");
            SetProperty(ref _requestedShipDate, value);
        }
    }
    public bool CanEditJob
    {
        get => _canEditJob;
        set => SetProperty(ref _canEditJob, value);
    }
    public bool CanApproveJob
    {
        get => _canApproveJob;
        set => SetProperty(ref _canApproveJob, value);
    }
    public string? SpecType
    {
        get => _specType;
        set => SetProperty(ref _specType, value);
    }
    public string? ApprovalStatus
    {
        // Reports "None" until UpdateApprovalStatus or a caller assigns a value.
        get => _approvalStatus ?? "None";
        set => SetProperty(ref _approvalStatus, value);
    }
    public int? Approval1
    {
        // Falls back to the snapshot value and then to 0, so UpdateApprovalStatus never gets null
        // from this getter.
        get => _approval1 ?? Model?.Approval1 ?? 0;
        set
        {
            // Every approval setter follows the same order: write to the snapshot, update the
            // matching check (ignored unless the job is forecasted), store the value, then
            // recompute the status.
            Model.Approval1 = value;
            ApprovalCheck1 = value > 0;
            SetProperty(ref _approval1, value);
            UpdateApprovalStatus();
        }
    }
    public int? Approval2
    {
        get => _approval2 ?? Model?.Approval2 ?? 0;
        set
        {
            Model.Approval2 = value;
            ApprovalCheck2 = value > 0;
            SetProperty(ref _approval2, value);
            UpdateApprovalStatus();
        }
    }
    public int? Approval3
    {
        get => _approval3 ?? Model?.Approval3 ?? 0;
        set
        {
            Model.Approval3 = value;
            ApprovalCheck3 = value > 0;
            SetProperty(ref _approval3, value);
            UpdateApprovalStatus();
        }
    }
    public int? Approval4
    {
        get => _approval4 ?? Model?.Approval4 ?? 0;
        set
        {
            Model.Approval4 = value;
            ApprovalCheck4 = value > 0;
            SetProperty(ref _approval4, value);
            UpdateApprovalStatus();
        }
    }
    private void UpdateApprovalStatus()
    {
        // The highest level with a positive value wins. For example, Approval2 = 5 with Approval3
        // and Approval4 at 0 gives "Office Manager", whatever Approval1 holds.
        ApprovalStatus = Approval4 > 0
            ? "Sales Director"
            : Approval3 > 0
                ? "Regional Manager"
                : Approval2 > 0
                    ? "Office Manager"
                    : Approval1 > 0
                        ? "Forecaster"
                        : "None";
    }
    public decimal? JobTotal
    {
        // Read straight from the snapshot with no backing field, so it raises no change
        // notification of its own.
        get => Model.JobTotal;
    }

    /// <summary>
    /// The Model setter adds one entry per snapshot line item, and the ForecastedTotal setter
    /// rescales them.
    /// </summary>
    public ObservableCollection<ForecastLineItem> ForecastLineItems { get; set; } = new ObservableCollection<ForecastLineItem>();
    public ObservableCollection<ForecastJobRepContact> RepContacts { get; set; } = new ObservableCollection<ForecastJobRepContact>();
    /// <summary>
    /// Writes are dropped unless IsForecasted is true, so a job that is not forecasted keeps its
    /// checks as they were.
    /// </summary>
    public bool ApprovalCheck1 { get => _approvalCheck1; set { if(IsForecasted == true) SetProperty(ref _approvalCheck1, value); } }
    public bool ApprovalCheck2 { get => _approvalCheck2; set { if (IsForecasted == true) SetProperty(ref _approvalCheck2, value); } }
    public bool ApprovalCheck3 { get => _approvalCheck3; set { if (IsForecasted == true) SetProperty(ref _approvalCheck3, value); } }
    public bool ApprovalCheck4 { get => _approvalCheck4; set { if (IsForecasted == true) SetProperty(ref _approvalCheck4, value); } }
    public ForecastingSnapshotJob Model
    {
        get => _model;
        set
        {
            // The new snapshot is stored first because the approval setters below write back into
            // Model.
            SetProperty(ref _model, value);
            // Going through the setters recomputes the ApprovalCheck flags and ApprovalStatus from
            // the snapshot's values.
            Approval1 = _model.Approval1;
            Approval2 = _model.Approval2;
            Approval3 = _model.Approval3;
            Approval4 = _model.Approval4;

            // Assigned to the field, bypassing the setter, so the snapshot's string is not
            // rewritten and no change notification is raised. Blank strings become
            // DateTime.MinValue, and unparsable ones make DateTime.Parse throw.
            _forecastedOrderDate = string.IsNullOrWhiteSpace(Model.ForecastedOrderDate) ? DateTime.MinValue : DateTime.Parse(Model.ForecastedOrderDate);
            JobOrderDate = string.IsNullOrWhiteSpace(Model.JobOrderDate) ? DateTime.MinValue : DateTime.Parse(Model.JobOrderDate);
            RequestedShipDate = string.IsNullOrWhiteSpace(Model.ForecastedRequestedShipDate) ? DateTime.MinValue : DateTime.Parse(Model.ForecastedRequestedShipDate);
            // The stored update time is converted to local time.
            LastUpdateTime = string.IsNullOrWhiteSpace(Model.LastUpdateDateTime) ? DateTime.MinValue : DateTime.Parse(Model.LastUpdateDateTime).ToLocalTime();
            Probability = _model.Probability;

            {
                const decimal increment = -1M;
                const decimal decrement = +1M;
                decimal accumulatedAdjustment = 0;

                // Each snapshot line item is adjusted when the forecast differs from the job
                // total, then wrapped as a new ForecastLineItem and appended to the existing
                // collection.
                foreach (var unit in _model.ForecastingLineItems)
                {

                    // The forecasted total is not the same as the job total, apply the adjustment
                    if (_model.ForecastTotal != _model.JobTotal)
                    {
                        if(_model.ForecastingLineItems.Count == 1 && ForecastLineItems.Count > 1)
                        {
                            ForecastLineItems[0].ForecastTotal = _model.ForecastTotal;
                            unit.ForecastTotal = _model.ForecastTotal;
                        }
                        else if (_model.ForecastingLineItems.Count > 1 && _model.JobTotal != 0)
                        {

                            // The forecasted total is greater than the job total
                            if (ForecastedTotal > JobTotal)
                            {
                                // Same scaling as the ForecastedTotal setter, but using the
                                // snapshot's totals: each unit's forecast becomes its Total times
                                // ForecastTotal / JobTotal.
                                var forecastTotalDifference = _model.ForecastTotal - _model.JobTotal;
                                var forecastPercentageOfTotal = forecastTotalDifference / _model.JobTotal;
                                accumulatedAdjustment = (decimal)(forecastPercentageOfTotal * increment);
                            }
                            // The forecasted total is less than the job total
                            else
                            {
                                var forecastTotalDifference = _model.JobTotal - _model.ForecastTotal;
                                var forecastPercentageOfTotal = forecastTotalDifference / _model.JobTotal;
                                accumulatedAdjustment = (decimal)(forecastPercentageOfTotal * decrement);
                            }

                            var modelItem = Model.ForecastingLineItems.Where(i =>
                            {
                                return i.Id == unit.Id;
                            }).FirstOrDefault();

                            // A bound item with the same Id that is already in the collection is
                            // updated too.
                            var lineItem = ForecastLineItems.FirstOrDefault(i => i.Id == unit.Id);
                            if (lineItem != null)
                            {
                                lineItem.ForecastTotal = modelItem.Total - (accumulatedAdjustment * modelItem.Total);
                            }

                            // Written back to the snapshot unit so the new ForecastLineItem below
                            // copies the scaled forecast.
                            unit.ForecastTotal = modelItem.Total - (accumulatedAdjustment * modelItem.Total);
                        }


                    }
                    // Net is the probability percent of the line total, with nulls taken as 0:
                    // Probability 40 and Total 500 give 200.
                    ForecastLineItems.Add(new ForecastLineItem()
                    {
                        Id = unit.Id,
                        Tag = unit.Tag,
                        Qty = unit.Quantity,
                        Description = unit.Description,
                        Total = unit.Total,
                        ForecastTotal = unit.ForecastTotal,
                        Net = (_model.Probability ?? 0) * (unit.Total ?? 0) / 100M,
                        Model = unit
                    });

                    // Recomputed after each item is added, so it ends as the sum over the whole
                    // collection.
                    ForecastedNet = ForecastLineItems.Sum(i => i.Net);

                    // A rep slot is used only when its account id is not blank. This block runs
                    // once per line item, and the duplicate check keeps later passes from adding
                    // the same rep again.
                    if (!string.IsNullOrWhiteSpace(_model.Rep1AccountID))
                    {
                        var rep1 = new ForecastJobRepContact
                        {
                            Position = 1,
                            FirmName = "",
                            RepName = _model.Rep1ContactName,
                            AccountId = _model.Rep1AccountID,
                            Split = _model.Rep1Split,
                        };
                        // Only add if not present with exact same properties
                        if (!RepContacts.Any(r => r.Position == rep1.Position && r.Split == rep1.Split && r.RepName == rep1.RepName))
                        {
                            RepContacts.Add(rep1);
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(_model.Rep2AccountID))
                    {
                        var rep2 = new ForecastJobRepContact
                        {
                            Position = 2,
                            FirmName = "",
                            RepName = _model.Rep2ContactName,
                            AccountId = _model.Rep2AccountID,
                            Split = _model.Rep2Split,
                        };
                        // Only add if not present with exact same properties
                        if (!RepContacts.Any(r => r.Position == rep2.Position && r.Split == rep2.Split && r.RepName == rep2.RepName))
                        {
                            RepContacts.Add(rep2);
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(_model.Rep3AccountID))
                    {
                        var rep3 = new ForecastJobRepContact
                        {
                            Position = 3,
                            FirmName = "",
                            RepName = _model.Rep3ContactName,
                            AccountId = _model.Rep3AccountID,
                            Split = _model.Rep3Split,
                        };
                        // Only add if not present with exact same properties
                        if (!RepContacts.Any(r => r.Position == rep3.Position && r.Split == rep3.Split && r.RepName == rep3.RepName))
                        {
                            RepContacts.Add(rep3);
                        }
                    }
                }
            }
        }
    }
}

/// <summary>
/// Plain record of one sales rep, built from the snapshot's Rep1 to Rep3 fields, with Position set
/// to the slot number.
/// </summary>
public class ForecastJobRepContact
{
    public string AccountId { get; set; }
    public string RepName { get; set; }
    public string FirmName { get; set; }
    public int? Position { get; set; }
    public decimal? Split { get; set; }
}

/// <summary>
/// Bindable line item whose Total, ForecastTotal and Net raise change notifications, while Id, Qty,
/// Tag and Description do not.
/// </summary>
public class ForecastLineItem : ObservableObject
{
    private decimal? _total = null;
    private decimal? _forecastTotal = null;
    private decimal? _net = null;
    public int? Id { get; set; }
    public int? Qty { get; set; }
    public string? Tag { get; set; }
    public string? Description { get; set; }
    public decimal? Total { get => _total; set => SetProperty(ref _total, value); }
    public decimal? ForecastTotal 
    { 
        // An unset or zero forecast reads as the line Total (forecast 0 with Total 500 reads as
        // 500), so clearing a forecast shows the full amount.
        get => (_forecastTotal == null || _forecastTotal == 0) ? _total : _forecastTotal;
        set => SetProperty(ref _forecastTotal, value); 
    }
    public decimal? Multiplier 
    { 
        // Uses 0.35 when the snapshot line has no multiplier, and reads Model, which must be
        // assigned first.
        get => Model.Multiplier ?? 0.35M; 
    }
    public decimal? Net { get => _net; set => SetProperty(ref _net, value); }
    public ForecastingSnapshotLineItem Model { get; set; }
}
