    /*
     * Builds a bindable presentation copy of an order header for job lists. The header constructor
     * first runs the default one, which sets LeadTime to "-". It then copies the header fields,
     * substitutes empty objects for a missing forecastable list and status update time, and
     * derives IsForecastable and the row number. Every property except ForecastableOHs stores its
     * value through the base Set helper.
     */
    using QUANOTO.DataAccess.Models;
    using QUANOTO.DataAccess.Models.Domain;
    using QUANOTO.DataAccess.Repository.Models.Domain;
    using System.Collections.Generic;
namespace QUANOTO.Ecat.CoreLib.Models.Presentation;

public class JobModel : DomainObject
{
    public JobModel()
    {
        LeadTime = "-";
    }
    /// <summary>
    /// A null header leaves every field at its default except LeadTime, which the chained default
    /// constructor already set.
    /// </summary>
    public JobModel(OrderHeader oh, int rowNo = 0):this()
    {
        if(oh != null)
        {
            Id = oh.Id;
            OrderGUID = oh.OrderGUID;
            JobName = oh.JobName;
            JobNumber = oh.JobNumber;
            JobDescription = oh.JobDescription;
            CustomerName = oh.CustomerName;
            SiteAltitude = oh.SiteAltitude;
            ActivityDate = oh.ActivityDate;
            LastModifiedDate = oh.LastModifiedDate;
            PriceVer = oh.PriceVer;
            TotalListPrice = oh.TotalListPrice;
            VersionCheck = oh.VersionCheck;
            IsDeleted = oh.IsDeleted;
            NationalID = oh.NationalID;
            Status = oh.Status;
            OrderStatus = oh.OrderStatus;
            // A missing list is replaced with an empty one, so the count below never sees null.
            ForecastableOHs = oh.ForecastableOHs ?? new();
            // Stored as 1 or 0 rather than a bool. For example, three forecastable entries give 1
            // and an empty list gives 0.
            IsForecastable = ForecastableOHs?.Count > 0?1:0;
            RepOrderInfos = oh.RepOrderInfos;
            // A missing update time becomes a new empty object, so the property is non-null
            // whenever a header was given.
            OrderStatusUpdateTime = oh.OrderStatusUpdateTime ?? new();
            // Only positive row numbers are applied; 0 or a negative value keeps RowNo at 0.
            if (rowNo > 0)
            {
                RowNo = rowNo;
            }
        }
    }

    int _rowNo = 0;
    public int RowNo { get => _rowNo; set=> Set(ref _rowNo,value); }

    string? _orderGUID;
    public string? OrderGUID { get => _orderGUID; set=> Set(ref _orderGUID,value); }

    string? _jobName;
    public string? JobName { get=> _jobName; set=>Set(ref _jobName,value); }

    string? _jobNumer;
    public string? JobNumber { get=> _jobNumer; set=>Set(ref _jobNumer,value); }

    string? _jobDescription;
    public string? JobDescription { get=> _jobDescription; set => Set(ref _jobDescription,value); }

    string? _customerName;
    public string? CustomerName { get=> _customerName; set => Set(ref _customerName, value); }


    long _sieAltitude;
    public long SiteAltitude { get => _sieAltitude; set=> Set(ref _sieAltitude, value); }

    long? _activityDate;
    public long? ActivityDate { get=> _activityDate; set=> Set(ref _activityDate, value); }

    long? _lastModifiedDate;
    public long? LastModifiedDate { get=> _lastModifiedDate; set=> Set(ref _lastModifiedDate, value); }

    double _priceVer;
    public double PriceVer { get=> _priceVer; set=> Set(ref _priceVer, value); }

    decimal _totalListPrice;
    public decimal TotalListPrice { get=> _totalListPrice; set=> Set(ref _totalListPrice, value); }

    string? _versionCheck;
    public string? VersionCheck { get=> _versionCheck; set=> Set(ref _versionCheck, value); }

    int _isDeleted;
    public int IsDeleted { get=> _isDeleted; set=> Set(ref _isDeleted, value); }

    long? _nationalID;
    public long? NationalID { get=> _nationalID; set=> Set(ref _nationalID, value); }

    string? _status;
    public string? Status { get=> _status; set=> Set(ref _status, value); }

    List<OrderStatus> _orderStatus;
    public List<OrderStatus> OrderStatus { get=> _orderStatus; set=> Set(ref _orderStatus, value); }

    int _isForecastable;
    public int IsForecastable { get=> _isForecastable; set=> Set(ref _isForecastable, value); }

    List<RepOrderInfo>? _repOrderInfos;
    public List<RepOrderInfo>? RepOrderInfos { get=> _repOrderInfos; set=> Set(ref _repOrderInfos, value); }
    /// <summary>
    /// A plain auto-property that, unlike the other properties, does not go through Set when
    /// replaced.
    /// </summary>
    public List<ForecastableOH>? ForecastableOHs { get; set; } = new();

    string? _leadTime;
    /// <summary>
    /// A nullable backing field behind a non-nullable property. The default constructor gives it
    /// "-" before any other assignment.
    /// </summary>
    public string LeadTime { get=> _leadTime; set=> Set(ref _leadTime, value); }

    OrderStatusUpdateTime? _orderStatusUpdateTime;
    public OrderStatusUpdateTime? OrderStatusUpdateTime { get=> _orderStatusUpdateTime; set=> Set(ref _orderStatusUpdateTime, value); }

}
