/*
 * Holds one status record for an order, linked by the order's GUID string, with status, spec type,
 * archive reason and date fields. Both keyed constructors chain to the parameterless one. Each new
 * record therefore gets LastModifiedDate set to the current Unix time in seconds, then a fresh
 * OrderStatusGUID, StatusID 1 and SnoozeCount 0. The Status, OrderHeader and ProbabilityPercentage
 * references are not mapped and stay null unless loaded.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.DataAccess.Models.Domain;

public class OrderStatus : DomainObject
{
    public string OrderStatusGUID { get; set; }
    public string OrderGUID { get; set; }
    public long? StatusID { get; set; }
    /// <summary>
    /// OrderHeader.Status reads StatusName through this reference on the first entry of its list.
    /// </summary>
    [NotMapped]
    public virtual Status Status { get; set; }

    [NotMapped]
    public virtual OrderHeader OrderHeader { get; set; }

    [NotMapped]
    public virtual ProbabilityPercentage ProbabilityPercentage { get; set; }
    public int? IsLocked { get; set; }
    public long? JobID { get; set; }

    /// <summary>
    /// This is deprecated and is no longer used.  It is here for backwards compatibility only.
    /// </summary>
    [Obsolete("This is a legacy field that is no longer used.  It is here for backwards compatibility only.")]
    public long? BidDate { get; set; }

    public long? OrderDate { get; set; }
    public long? DeliveryDate { get; set; }
    public long? SnoozeDate { get; set; }
    public long? SnoozeCount { get; set; }
    public string ShipToZipCode { get; set; } = string.Empty;
    public long? SpecTypeID { get; set; }
    public long? LastUploadedDate { get; set; }
    public long? LastModifiedDate { get; set; }
    public long? ArchiveReasonID { get; set; }
    public int? IsDeleted{ get; set; } = 0;
    public string Description { get; set; }

    public OrderStatus()
    {
        LastModifiedDate = DateTimeOffset.Now.ToUnixTimeSeconds(); //Default Value
    }

    public OrderStatus(Guid orderGuid):this()
    {
        OrderGUID = orderGuid.ToString();
        OrderStatusGUID = Guid.NewGuid().ToString();
        StatusID = 1; // Default value 
        SnoozeCount = 0;//Defaulrt value
    }

    /// <summary>
    /// Same as the Guid overload but takes the GUID as text and stores it unchanged.
    /// </summary>
    public OrderStatus(string orderGuid) : this()
    {
        OrderGUID = orderGuid;
        OrderStatusGUID = Guid.NewGuid().ToString();
        StatusID = 1; // Default value 
        SnoozeCount = 0;//Defaulrt value
    }
}
