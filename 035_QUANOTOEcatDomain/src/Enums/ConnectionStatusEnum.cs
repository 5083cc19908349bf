/*
 * Lists connection, upload, download and sync states. Each member carries readable text in a
 * DefaultValue attribute, which code must read through reflection. The attribute does not change
 * the member's name or number. Values run implicitly from 0 in declared order.
 */
using System.ComponentModel;

namespace QUANOTO.Ecat.Domain.Enums;

public enum ConnectionStatusEnum: int
{
    /// <summary>
    /// Connected is 0, so an unset ConnectionStatusEnum reads as Connected rather than
    /// NotConnected, Disconnected or Idle.
    /// </summary>
    [DefaultValue("Connected")]
    Connected,
    [DefaultValue("Not Connected")]
    NotConnected,
    [DefaultValue("Validating login credentials...")]
    LogMeIn,
    [DefaultValue("Uploading Orders...")]
    UploadingOrders,
    [DefaultValue("Upload Complete")]
    UploadingComplete,
    [DefaultValue("Upload failed...")]
    UploadingFailed,
    [DefaultValue("Downloading Orders...")]
    DownloadingOrders,
    [DefaultValue("Download Complete")]
    DownloadingComplete,
    [DefaultValue("Failed on synchronizing order...")]
    SyncFailed,
    [DefaultValue("Syncing order from cloud...")]
    SignalrUpdatingOrder,
    [DefaultValue("Syncing order status from cloud...")]
    SignalrUpdatingStatus,
    [DefaultValue("Getting shared order from cloud...")]
    SignalrGettingSharedOrder,
    [DefaultValue("Getting order comments from cloud...")]
    SignalrGettingComment,
    [DefaultValue("Data synced successfully...")]
    SignalrSucced,
    [DefaultValue("Failed on handling signal from cloud...")]
    SignalrFailed,
    [DefaultValue("Disconnected")]
    Disconnected,
    [DefaultValue("Connecting")]
    Connecting,
    [DefaultValue("Uploading")]
    Uploading,
    [DefaultValue("Offline")]
    Offline,
    [DefaultValue("Uploaded")]
    Uploaded,
    [DefaultValue("Do Update Order Status")]
    DoUpdateOrderStatus,
    [DefaultValue("Activity Done")]
    ActivityDone,
    [DefaultValue("Activity Failed")]
    ActivityFailed,
    [DefaultValue("Do Ecat Order Updated")]
    DoEcatOrderUpdated,
    [DefaultValue("Idle")]
    Idle,
    [DefaultValue("Do Ecat Shared Order")]
    DoEcatSharedOrder,
    /// <summary>
    /// DoAddedComment is 26, the last value; inserting a member anywhere earlier shifts every later
    /// number by one.
    /// </summary>
    [DefaultValue("Do Added Comment")]
    DoAddedComment
}
