// The order service's data contracts that the service reference (Reference.cs, IOrderService.cs) names and
// the order layer fills and reads: written from how the code uses them, plain [DataContract] classes.
using System.Runtime.Serialization;

namespace QUANOTO.Ecat.Orders.Data.OrderService
{
    /// <summary>
    /// Declares the message and entity shapes exchanged with the order service, serialized by
    /// DataContractSerializer: each class's DataContract Name and Namespace fix the XML element it
    /// maps to, and only [DataMember] properties travel. Nearly every request and response derives
    /// from AuthenticateUserResponse, so each message repeats the caller's token and user fields
    /// beside its own members, plus whatever ResponseBase adds. Entity classes such as
    /// OrderTransfer, OrderStatus, SpecialInfo and OrderDetailTag nest inside those messages,
    /// mostly as arrays. No class has logic: callers set properties before sending and read them
    /// after receiving, and unset members go out as their type defaults.
    /// </summary>
    [DataContract(Name = "AuthenticateUserResponse", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Domain.Objects")]
    public class AuthenticateUserResponse : ResponseBase
    {
        /// <summary>
        /// A Guid cannot be null, so an unset token still serializes as the default Guid value
        /// rather than being left out. Every request below inherits this member, so the token has
        /// to be copied onto each new request object.
        /// </summary>
        [DataMember] public System.Guid AuthenticationToken { get; set; }
        [DataMember] public string Device { get; set; }
        [DataMember] public string ECATVersion { get; set; }
        [DataMember] public string Email { get; set; }
        [DataMember] public string FullName { get; set; }
        /// <summary>
        /// IsRequired is left false, so a reply that lacks this element deserializes to false
        /// rather than failing.
        /// </summary>
        [DataMember] public bool IsUserAuthorized { get; set; }
        [DataMember] public string RepNumber { get; set; }
        /// <summary>
        /// Roles is one string, not an array, so any splitting into separate roles happens in the
        /// code that reads it.
        /// </summary>
        [DataMember] public string Roles { get; set; }
        [DataMember] public System.Guid UserGuid { get; set; }
        [DataMember] public string UserName { get; set; }
    }

    /// <summary>
    /// Groups one order's header, credit info, status and child rows into a single graph.
    /// OrderUploadRequest sends one, OrderDownloadResponse returns an array of them and
    /// GetOrderByResponse returns one as Order.
    /// </summary>
    [DataContract(Name = "OrderTransfer", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class OrderTransfer
    {
        /// <summary>
        /// The child rows below each carry their own OrderGUID, and nothing here ties those to this
        /// value, so the code that builds a transfer has to keep them equal.
        /// </summary>
        [DataMember] public System.Guid OrderGuid { get; set; }
        [DataMember] public System.Guid StatusModifiedBy { get; set; }
        [DataMember] public OrderHeader OrderHeader { get; set; }
        [DataMember] public CreditInfo CreditInfo { get; set; }
        [DataMember] public OrderStatus OrderStatus { get; set; }
        /// <summary>
        /// CelModuleDetails and M3ModuleDetails share one element type and differ only in member
        /// name, which is also their wire element name, so a rename moves rows between the two
        /// lists on the other side.
        /// </summary>
        [DataMember] public UnitModuleDetail[] CelModuleDetails { get; set; }
        [DataMember] public UnitModuleDetail[] M3ModuleDetails { get; set; }
        [DataMember] public OrderDetail[] OrderDetails { get; set; }
        /// <summary>
        /// Tags are flat rather than nested under their detail; each one points at its detail
        /// through OrderDetailGUID and ItemNo.
        /// </summary>
        [DataMember] public OrderDetailTag[] OrderDetailTags { get; set; }
        [DataMember] public SpecialInfo[] SpecialInfos { get; set; }
    }

    /// <summary>
    /// A row-shaped entity, like OrderStatus and SpecialInfo: an int key, a Guid key, the owning
    /// OrderGUID, and the IsDeleted, CrudType and DownloadQueueID trio.
    /// </summary>
    [DataContract(Name = "OrderDetailTag", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class OrderDetailTag
    {
        /// <summary>
        /// The int ID and the Guid key both travel, so a row built on the client may carry a zero
        /// ID beside a real GUID.
        /// </summary>
        [DataMember] public int OrderDetailTagID { get; set; }
        [DataMember] public System.Guid OrderDetailTagGUID { get; set; }
        [DataMember] public System.Guid OrderDetailGUID { get; set; }
        [DataMember] public int ItemNo { get; set; }
        [DataMember] public string Tag { get; set; }
        [DataMember] public System.Guid OrderGUID { get; set; }
        [DataMember] public bool IsDeleted { get; set; }
        /// <summary>
        /// CrudType is free text; the values it takes are set by code not in this file.
        /// </summary>
        [DataMember] public string CrudType { get; set; }
        /// <summary>
        /// An int of the same type as the entries in DownloadQueueDeleteRequest.DownloadQueueIds.
        /// </summary>
        [DataMember] public int DownloadQueueID { get; set; }
    }

    /// <summary>
    /// Each OrderTransfer carries at most one OrderStatus, unlike the array-valued child rows.
    /// </summary>
    [DataContract(Name = "OrderStatus", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class OrderStatus
    {
        [DataMember] public int OrderStatusID { get; set; }
        [DataMember] public System.Guid OrderStatusGUID { get; set; }
        [DataMember] public int JobID { get; set; }
        [DataMember] public int StatusID { get; set; }
        [DataMember] public bool IsLocked { get; set; }
        /// <summary>
        /// The nullable dates serialize as nil when unset and come back as null, so a date that was
        /// never set stays distinct from a real one.
        /// </summary>
        [DataMember] public System.DateTime? BidDate { get; set; }
        [DataMember] public System.DateTime? OrderDate { get; set; }
        [DataMember] public System.DateTime? DeliveryDate { get; set; }
        [DataMember] public System.DateTime? SnoozeDate { get; set; }
        [DataMember] public int? SnoozeCount { get; set; }
        /// <summary>
        /// LastModifiedDate is not nullable, so an unset value goes out as DateTime.MinValue
        /// instead of nil.
        /// </summary>
        [DataMember] public System.DateTime LastModifiedDate { get; set; }
        /// <summary>
        /// LastModifiedBy is a Guid? here but a plain Guid on SpecialInfo, so code that copies
        /// between the two must decide what a null becomes.
        /// </summary>
        [DataMember] public System.Guid? LastModifiedBy { get; set; }
        [DataMember] public System.Guid OrderGUID { get; set; }
        [DataMember] public System.Guid? OriginalOrderGUID { get; set; }
        [DataMember] public System.Guid? OrderSubmittedBy { get; set; }
        [DataMember] public System.DateTime? OrderSubmittedDate { get; set; }
        /// <summary>
        /// Revision is nullable, so an order without a revision arrives as null rather than 0.
        /// </summary>
        [DataMember] public int? Revision { get; set; }
        [DataMember] public bool IsDeleted { get; set; }
        [DataMember] public string CrudType { get; set; }
        [DataMember] public int DownloadQueueID { get; set; }
    }

    /// <summary>
    /// A large per-detail record: most fields are strings, and it ties to its order and detail
    /// through OrderGUID and OrderDetailGUID.
    /// </summary>
    [DataContract(Name = "SpecialInfo", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class SpecialInfo
    {
        [DataMember] public int SpecialInfoID { get; set; }
        [DataMember] public System.Guid SpecialInfoGUID { get; set; }
        /// <summary>
        /// JobID and UnitID are int? here, while OrderStatus.JobID is a plain int, so a missing job
        /// arrives as null on this row but as 0 there.
        /// </summary>
        [DataMember] public int? JobID { get; set; }
        [DataMember] public int? UnitID { get; set; }
        [DataMember] public string Desc { get; set; }
        /// <summary>
        /// A decimal? keeps the exact decimal value over the wire and comes back null when no
        /// amount was sent.
        /// </summary>
        [DataMember] public decimal? AddDeduct { get; set; }
        [DataMember] public string SBA { get; set; }
        [DataMember] public string ModuleID { get; set; }
        [DataMember] public string ModuleTP { get; set; }
        [DataMember] public string Saved { get; set; }
        [DataMember] public string TitleType { get; set; }
        [DataMember] public string Model { get; set; }
        [DataMember] public string Status { get; set; }
        [DataMember] public string Site { get; set; }
        [DataMember] public string Disclaimer { get; set; }
        [DataMember] public string UnitType { get; set; }
        [DataMember] public string ControlString { get; set; }
        [DataMember] public System.DateTime? CreatedOn { get; set; }
        [DataMember] public System.DateTime? ExpiresOn { get; set; }
        [DataMember] public string CreatedBy { get; set; }
        [DataMember] public string WebEcatCode { get; set; }
        [DataMember] public string Features { get; set; }
        [DataMember] public string Keywords { get; set; }
        [DataMember] public string KeywordCodes { get; set; }
        [DataMember] public string Notes { get; set; }
        [DataMember] public string SoiText { get; set; }
        [DataMember] public string SpaType { get; set; }
        /// <summary>
        /// Not nullable, so an unset value serializes as DateTime.MinValue.
        /// </summary>
        [DataMember] public System.DateTime LastModifiedDate { get; set; }
        [DataMember] public System.Guid LastModifiedBy { get; set; }
        [DataMember] public System.Guid OrderGUID { get; set; }
        /// <summary>
        /// Points at the detail row this record belongs to, the same key OrderDetailTag uses.
        /// </summary>
        [DataMember] public System.Guid OrderDetailGUID { get; set; }
        [DataMember] public bool IsDeleted { get; set; }
        [DataMember] public string CrudType { get; set; }
        [DataMember] public int DownloadQueueID { get; set; }
    }

    /// <summary>
    /// Pairs an old and a new Guid per TableName together with a new OrderDetail-style key. No
    /// other contract in this file holds it.
    /// </summary>
    [DataContract(Name = "RevisionInfoDto", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class RevisionInfoDto
    {
        [DataMember] public string TableName { get; set; }
        [DataMember] public System.Guid PreviousTableGuid { get; set; }
        [DataMember] public System.Guid NewTableGuid { get; set; }
        [DataMember] public System.Guid NewOdGuid { get; set; }
    }

    [DataContract(Name = "DuplicatedEntity", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class DuplicatedEntity
    {
        [DataMember] public string Name { get; set; }
        /// <summary>
        /// Guid is typed string here, not System.Guid, so callers parse it and the wire carries
        /// whatever text the service sent.
        /// </summary>
        [DataMember] public string Guid { get; set; }
    }

    /// <summary>
    /// Adds one OrderTransfer to the inherited authentication fields; Mach1OrderRequest derives
    /// from this type and carries the same payload.
    /// </summary>
    [DataContract(Name = "OrderUploadRequest", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class OrderUploadRequest : AuthenticateUserResponse
    {
        [DataMember] public OrderTransfer OrderTransfer { get; set; }
    }

    [DataContract(Name = "OrderUploadResponse", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class OrderUploadResponse : AuthenticateUserResponse
    {
        /// <summary>
        /// A nil element deserializes to null and an empty one to an empty array, so readers check
        /// both before iterating.
        /// </summary>
        [DataMember] public DuplicatedEntity[] DuplicatedEntities { get; set; }
    }

    [DataContract(Name = "OrderDownloadRequest", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class OrderDownloadRequest : AuthenticateUserResponse
    {
        /// <summary>
        /// An unset count goes out as 0; what the service does with 0 is decided on its side.
        /// </summary>
        [DataMember] public int MaxOrdersToDownload { get; set; }
    }

    [DataContract(Name = "OrderDownloadResponse", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class OrderDownloadResponse : AuthenticateUserResponse
    {
        /// <summary>
        /// Each element is a full OrderTransfer graph, so a large count multiplies the message
        /// size.
        /// </summary>
        [DataMember] public OrderTransfer[] OrderTransfers { get; set; }
    }

    [DataContract(Name = "DownloadQueueDeleteRequest", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class DownloadQueueDeleteRequest : AuthenticateUserResponse
    {
        /// <summary>
        /// The identifiers sent here have the same int type as the DownloadQueueID carried on
        /// downloaded rows.
        /// </summary>
        [DataMember] public int[] DownloadQueueIds { get; set; }
    }

    /// <summary>
    /// Empty bodies like this one serialize only the inherited authentication and ResponseBase
    /// members; the operation is chosen by the contract name.
    /// </summary>
    [DataContract(Name = "OrderTransactionLogRequest", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class OrderTransactionLogRequest : AuthenticateUserResponse
    {
    }

    [DataContract(Name = "OrderTransactionLogResponse", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class OrderTransactionLogResponse : AuthenticateUserResponse
    {
    }

    /// <summary>
    /// Shared by three messages: it is the element type of both user-listing responses and the
    /// input list of SaveShareOrderUserRequest. It lives in the ComplexType namespace, not the
    /// Entity one.
    /// </summary>
    [DataContract(Name = "UserGetBySharedOrderResult", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity.ComplexType")]
    public class UserGetBySharedOrderResult
    {
        [DataMember] public System.Guid UserId { get; set; }
        [DataMember] public string UserFullName { get; set; }
        [DataMember] public string Email { get; set; }
        [DataMember] public string RepNumber { get; set; }
        /// <summary>
        /// The underscore is part of the wire element name, so renaming the property breaks
        /// matching unless DataMember(Name) keeps the old name.
        /// </summary>
        [DataMember] public string Firm_Name { get; set; }
        [DataMember] public bool IsCurrentOwner { get; set; }
        [DataMember] public string AccessLevel { get; set; }
        /// <summary>
        /// Each user row carries its order Guid, so a reply covering several orders can be split
        /// per order by this field.
        /// </summary>
        [DataMember] public System.Guid OrderGuid { get; set; }
    }

    [DataContract(Name = "UserGetBySharedOrderRequest", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity.ComplexType")]
    public class UserGetBySharedOrderRequest : AuthenticateUserResponse
    {
        /// <summary>
        /// An array under a singular name; the name is the wire element name and must stay as
        /// spelled.
        /// </summary>
        [DataMember] public System.Guid[] OrderGuid { get; set; }
    }

    [DataContract(Name = "UserGetBySharedOrderResponse", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity.ComplexType")]
    public class UserGetBySharedOrderResponse : AuthenticateUserResponse
    {
        [DataMember] public UserGetBySharedOrderResult[] Users { get; set; }
    }

    [DataContract(Name = "UsersNotSharingOrderByRepFirmRequest", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity.ComplexType")]
    public class UsersNotSharingOrderByRepFirmRequest : AuthenticateUserResponse
    {
        [DataMember] public System.Guid[] OrderGuids { get; set; }
        /// <summary>
        /// RepNumberInput is separate from the inherited RepNumber, so one request can carry both
        /// the caller's rep number and the rep number being searched.
        /// </summary>
        [DataMember] public string RepNumberInput { get; set; }
    }

    [DataContract(Name = "UsersNotSharingOrderByRepFirmResponse", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity.ComplexType")]
    public class UsersNotSharingOrderByRepFirmResponse : AuthenticateUserResponse
    {
        [DataMember] public UserGetBySharedOrderResult[] Users { get; set; }
    }

    /// <summary>
    /// Has no members and no base type, so it serializes as an empty element.
    /// </summary>
    [DataContract(Name = "SharedOrderRep", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class SharedOrderRep
    {
    }

    [DataContract(Name = "SharedOrderUser", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class SharedOrderUser
    {
    }

    [DataContract(Name = "SharedOrderRepRequest", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity.ComplexType")]
    public class SharedOrderRepRequest : AuthenticateUserResponse
    {
    }

    [DataContract(Name = "SharedOrderRepResponse", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity.ComplexType")]
    public class SharedOrderRepResponse : AuthenticateUserResponse
    {
    }

    [DataContract(Name = "SaveShareOrderUserRequest", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity.ComplexType")]
    public class SaveShareOrderUserRequest : AuthenticateUserResponse
    {
        [DataMember] public System.Guid[] OrderGuids { get; set; }
        /// <summary>
        /// Reuses the result type as input, so AccessLevel and IsCurrentOwner set on each row are
        /// sent together with OrderGuids.
        /// </summary>
        [DataMember] public UserGetBySharedOrderResult[] Users { get; set; }
    }

    [DataContract(Name = "SharedOrderUserResponse", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity.ComplexType")]
    public class SharedOrderUserResponse : AuthenticateUserResponse
    {
    }

    [DataContract(Name = "UnShareUserRequest", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity.ComplexType")]
    public class UnShareUserRequest : AuthenticateUserResponse
    {
    }

    [DataContract(Name = "UnShareUserResponse", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity.ComplexType")]
    public class UnShareUserResponse : AuthenticateUserResponse
    {
    }

    /// <summary>
    /// Pairs an order Guid with its last-modified time; RecoverOrdersRequest sends a list of these.
    /// </summary>
    [DataContract(Name = "RecoverOrder", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class RecoverOrder
    {
        [DataMember] public System.Guid OrderGuid { get; set; }
        /// <summary>
        /// Not nullable, so an entry built without a time sends DateTime.MinValue.
        /// </summary>
        [DataMember] public System.DateTime LastModifiedDate { get; set; }
    }

    [DataContract(Name = "RecoverOrdersRequest", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class RecoverOrdersRequest : AuthenticateUserResponse
    {
        [DataMember] public RecoverOrder[] CurrentOrders { get; set; }
    }

    [DataContract(Name = "RecoverOrderResponse", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class RecoverOrderResponse : AuthenticateUserResponse
    {
        /// <summary>
        /// An unset count deserializes to 0, the same value as a real count of zero.
        /// </summary>
        [DataMember] public int OrderCount { get; set; }
    }

    [DataContract(Name = "PendingOrderingRequest", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class PendingOrderingRequest : AuthenticateUserResponse
    {
    }

    [DataContract(Name = "PendingOrderingResponse", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class PendingOrderingResponse : AuthenticateUserResponse
    {
    }

    [DataContract(Name = "TotalPendingOrderRequest", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class TotalPendingOrderRequest : AuthenticateUserResponse
    {
    }

    [DataContract(Name = "TotalPendingOrderResponse", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class TotalPendingOrderResponse : AuthenticateUserResponse
    {
    }

    [DataContract(Name = "UpdateOrderStatusRequest", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class UpdateOrderStatusRequest : AuthenticateUserResponse
    {
        [DataMember] public System.Guid OrderGuid { get; set; }
        /// <summary>
        /// An int status code sent separately from any OrderStatus object, so this request can
        /// change status without sending a transfer.
        /// </summary>
        [DataMember] public int OrderStatusId { get; set; }
        [DataMember] public string Note { get; set; }
        /// <summary>
        /// Defaults to false when not set.
        /// </summary>
        [DataMember] public bool IsValidationOverridden { get; set; }
    }

    [DataContract(Name = "UpdateOrderStatusResponse", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class UpdateOrderStatusResponse : AuthenticateUserResponse
    {
    }

    /// <summary>
    /// Standalone comment row keyed by CommentID and linked to its order through OrderGUID;
    /// GetCommentResponse returns arrays of these.
    /// </summary>
    [DataContract(Name = "Comment", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class Comment
    {
        [DataMember] public int CommentID { get; set; }
        [DataMember] public System.Guid OrderGUID { get; set; }
        [DataMember] public string Message { get; set; }
        [DataMember] public System.Guid CreatedBy { get; set; }
        /// <summary>
        /// The display name travels beside the CreatedBy Guid, so readers can show it without a
        /// user lookup.
        /// </summary>
        [DataMember] public string CreatedByName { get; set; }
        [DataMember] public System.DateTime CreatedDate { get; set; }
    }

    [DataContract(Name = "GetCommentRequest", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class GetCommentRequest : AuthenticateUserResponse
    {
        [DataMember] public System.Guid OrderGuid { get; set; }
        /// <summary>
        /// A null CommentIds array serializes as nil, which the service can tell apart from an
        /// empty filter list.
        /// </summary>
        [DataMember] public int[] CommentIds { get; set; }
        /// <summary>
        /// An unset CreatedBy goes out as the default Guid value, not as an absent filter.
        /// </summary>
        [DataMember] public System.Guid CreatedBy { get; set; }
    }

    [DataContract(Name = "GetCommentResponse", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class GetCommentResponse : AuthenticateUserResponse
    {
        [DataMember] public Comment[] Comments { get; set; }
    }

    [DataContract(Name = "AddCommentRequest", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class AddCommentRequest : AuthenticateUserResponse
    {
        [DataMember] public System.Guid OrderGuid { get; set; }
        /// <summary>
        /// The property is named the same as the Comment class, so inside this class the bare name
        /// Comment means this string, and the type has to be written with its namespace.
        /// </summary>
        [DataMember] public string Comment { get; set; }
        [DataMember] public bool IsUnlockedRequest { get; set; }
    }

    [DataContract(Name = "AddCommentResponse", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class AddCommentResponse : AuthenticateUserResponse
    {
    }

    [DataContract(Name = "GetRevisionHistoryRequest", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class GetRevisionHistoryRequest : AuthenticateUserResponse
    {
    }

    [DataContract(Name = "GetOrderByRequest", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class GetOrderByRequest : AuthenticateUserResponse
    {
        [DataMember] public System.Guid OrderGuid { get; set; }
    }

    [DataContract(Name = "GetOrderByResponse", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class GetOrderByResponse : AuthenticateUserResponse
    {
        /// <summary>
        /// A single transfer under the element name Order, not OrderTransfer.
        /// </summary>
        [DataMember] public OrderTransfer Order { get; set; }
    }

    [DataContract(Name = "SendOrderEmailRequest", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class SendOrderEmailRequest : AuthenticateUserResponse
    {
    }

    [DataContract(Name = "UpdateOrderEmailResponse", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class UpdateOrderEmailResponse : AuthenticateUserResponse
    {
    }

    [DataContract(Name = "Category", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class Category
    {
    }

    [DataContract(Name = "FileMetadataIdRequest", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class FileMetadataIdRequest : AuthenticateUserResponse
    {
    }

    [DataContract(Name = "FileMetadataIdResponse", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class FileMetadataIdResponse : AuthenticateUserResponse
    {
    }

    [DataContract(Name = "HashIsEqualRequest", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class HashIsEqualRequest : AuthenticateUserResponse
    {
    }

    [DataContract(Name = "HashIsEqualResponse", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class HashIsEqualResponse : AuthenticateUserResponse
    {
    }

    [DataContract(Name = "InsertFileRequest", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class InsertFileRequest : AuthenticateUserResponse
    {
    }

    [DataContract(Name = "UpdateFileRequest", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class UpdateFileRequest : AuthenticateUserResponse
    {
    }

    [DataContract(Name = "UpdateFileMetadataResponse", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class UpdateFileMetadataResponse : AuthenticateUserResponse
    {
    }

    [DataContract(Name = "GetFileMetadataRequest", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class GetFileMetadataRequest : AuthenticateUserResponse
    {
    }

    [DataContract(Name = "GetFileMetadataResponse", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class GetFileMetadataResponse : AuthenticateUserResponse
    {
    }

    [DataContract(Name = "DeleteFileMetadataRequest", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class DeleteFileMetadataRequest : AuthenticateUserResponse
    {
    }

    [DataContract(Name = "DeleteFileMetadataResponse", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class DeleteFileMetadataResponse : AuthenticateUserResponse
    {
    }

    [DataContract(Name = "GetFileCateogoryRequest", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class GetFileCateogoryRequest : AuthenticateUserResponse
    {
    }

    [DataContract(Name = "ScanRequest", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class ScanRequest : AuthenticateUserResponse
    {
        /// <summary>
        /// File content travels as one string, so binary data has to be turned into text before it
        /// is set, and the whole file sits in the message at once.
        /// </summary>
        [DataMember] public string FileData { get; set; }
    }

    [DataContract(Name = "IsFileExistRequest", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class IsFileExistRequest : AuthenticateUserResponse
    {
    }

    [DataContract(Name = "IsFileExistResponse", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class IsFileExistResponse : AuthenticateUserResponse
    {
    }

    [DataContract(Name = "UploadRequest", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class UploadRequest : AuthenticateUserResponse
    {
    }

    [DataContract(Name = "UploadResponse", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class UploadResponse : AuthenticateUserResponse
    {
    }

    [DataContract(Name = "DownloadRequest", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class DownloadRequest : AuthenticateUserResponse
    {
    }

    [DataContract(Name = "DownloadResponse", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class DownloadResponse : AuthenticateUserResponse
    {
    }

    [DataContract(Name = "DeleteFileRequest", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class DeleteFileRequest : AuthenticateUserResponse
    {
    }

    [DataContract(Name = "DeleteFileResponse", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class DeleteFileResponse : AuthenticateUserResponse
    {
    }

    /// <summary>
    /// A plain record with no base type; GetNationalAccountResponse returns arrays of these.
    /// </summary>
    [DataContract(Name = "NationalAccount", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class NationalAccount
    {
        [DataMember] public string AccountNo { get; set; }
        [DataMember] public string AccountName { get; set; }
        [DataMember] public string RepNo { get; set; }
        /// <summary>
        /// An unset flag is false, so a record built without it reads as inactive.
        /// </summary>
        [DataMember] public bool IsActive { get; set; }
    }

    [DataContract(Name = "GetNationalAccountRequest", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class GetNationalAccountRequest : AuthenticateUserResponse
    {
    }

    [DataContract(Name = "GetNationalAccountResponse", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class GetNationalAccountResponse : AuthenticateUserResponse
    {
        /// <summary>
        /// Can come back null or empty; readers check both.
        /// </summary>
        [DataMember] public NationalAccount[] NationalAccounts { get; set; }
    }

    [DataContract(Name = "SyncNationalAccountRequest", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class SyncNationalAccountRequest : AuthenticateUserResponse
    {
    }

    [DataContract(Name = "SyncNationalAccountResponse", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class SyncNationalAccountResponse : AuthenticateUserResponse
    {
    }

    /// <summary>
    /// One per validation check in OrderValidationResult.Details; IsPassed and Note give that
    /// check's outcome.
    /// </summary>
    [DataContract(Name = "OrderValidationDetail", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity.ComplexType")]
    public class OrderValidationDetail
    {
        [DataMember] public string Id { get; set; }
        [DataMember] public string MultiplierInfo { get; set; }
        [DataMember] public System.DateTime? StartDate { get; set; }
        [DataMember] public System.DateTime? EndDate { get; set; }
        /// <summary>
        /// A decimal?, so a detail without a quantity arrives as null rather than 0.
        /// </summary>
        [DataMember] public decimal? QtyOnHand { get; set; }
        [DataMember] public bool IsPassed { get; set; }
        [DataMember] public string Note { get; set; }
        /// <summary>
        /// Not nullable, unlike StartDate and EndDate, so an unset value arrives as
        /// DateTime.MinValue.
        /// </summary>
        [DataMember] public System.DateTime ExpectedShipDate { get; set; }
    }

    /// <summary>
    /// Named a result but derives from AuthenticateUserResponse like the requests, so it also
    /// carries the user fields.
    /// </summary>
    [DataContract(Name = "OrderValidationResult", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity.ComplexType")]
    public class OrderValidationResult : AuthenticateUserResponse
    {
        /// <summary>
        /// Each eligibility flag defaults to false, so a reply that leaves one out reads as not
        /// eligible.
        /// </summary>
        [DataMember] public bool IsCreditEligible { get; set; }
        [DataMember] public bool IsRepEligible { get; set; }
        [DataMember] public bool IsMaxCountEligible { get; set; }
        [DataMember] public bool IsPartEligible { get; set; }
        [DataMember] public bool IsScheduleEligible { get; set; }
        /// <summary>
        /// Sent as its own member; nothing here derives it from the other flags.
        /// </summary>
        [DataMember] public bool IsOrderEligible { get; set; }
        [DataMember] public string Notes { get; set; }
        [DataMember] public OrderValidationDetail[] Details { get; set; }
    }

    [DataContract(Name = "OrderSubmitResult", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity.ComplexType")]
    public class OrderSubmitResult : AuthenticateUserResponse
    {
    }

    /// <summary>
    /// Inherits OrderUploadRequest, so it carries one OrderTransfer and the user fields; only its
    /// contract name sets it apart on the wire.
    /// </summary>
    [DataContract(Name = "Mach1OrderRequest", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity.ComplexType")]
    public class Mach1OrderRequest : OrderUploadRequest
    {
    }

    [DataContract(Name = "ConfirmRequest", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class ConfirmRequest : AuthenticateUserResponse
    {
        /// <summary>
        /// An unset id goes out as 0.
        /// </summary>
        [DataMember] public int NotificationId { get; set; }
    }

    [DataContract(Name = "GetOrderQueueRequest", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity.ComplexType")]
    public class GetOrderQueueRequest : AuthenticateUserResponse
    {
    }

    [DataContract(Name = "GetOrderQueueResult", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity.ComplexType")]
    public class GetOrderQueueResult : AuthenticateUserResponse
    {
    }

    [DataContract(Name = "GetPartUnitsRequest", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity.ComplexType")]
    public class GetPartUnitsRequest : AuthenticateUserResponse
    {
    }

    /// <summary>
    /// Like the other empty classes, this result carries only inherited members.
    /// </summary>
    [DataContract(Name = "GetPartUnitsResult", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity.ComplexType")]
    public class GetPartUnitsResult : AuthenticateUserResponse
    {
    }
}
