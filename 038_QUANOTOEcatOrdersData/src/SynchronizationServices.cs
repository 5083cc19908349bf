/*
 * Synchronizes a local order database with a remote platform service. It logs the user in, builds
 * upload requests from local rows changed since their last upload, and sends them. When a response
 * is valid it stamps those rows as uploaded or deletes the rows marked deleted. Credentials,
 * connection status, the cached upload queue and the pushed-event queue are static and shared by
 * every method, and each ConnectionStatus assignment raises OnAppActivityStatusChanged so progress
 * reaches the UI. Server-pushed notifications registered by StartSignalrAsync go through one
 * in-memory queue and are dispatched by name to import orders, store notifications and raise the
 * public events.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using QUANOTO.Connection;
using QUANOTO.Domain.Extension;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Ecat.Orders.Data.AuthenticationService;
using QUANOTO.Ecat.Orders.Data.Objects;
using QUANOTO.Ecat.Orders.Data.OrderService;
using QUANOTO.Setting;
using QUANOTO.SignalRCore.Shared;
using QUANOTO.Utility.Objects.Objects;
using AuthenticateUserResponse = QUANOTO.Ecat.Orders.Data.AuthenticationService.AuthenticateUserResponse;
using OrderDetail = QUANOTO.Ecat.Orders.Data.OrderService.OrderDetail;
using OrderHeader = QUANOTO.Ecat.Orders.Data.OrderService.OrderHeader;
using SpecialInfo = QUANOTO.Ecat.Orders.Data.OrderService.SpecialInfo;

namespace QUANOTO.Ecat.Orders.Data
{
    /// <summary>
    /// Every member is static, so all callers in the process share one set of credentials, one
    /// cached upload queue, one connection status and one pushed-event queue. Nothing here is per
    /// window; what counts as the current user is whatever AuthenticationCredentials holds when a
    /// method runs.
    /// </summary>
    public static class SynchronizationServices
    {
        #region Events
        /// <summary>
        /// Subscribers assign these; DoUpdateOrderStatusEvent raises them with an OrderEventArg
        /// that carries the order guid plus revision infos, a lock flag, or a status id and date,
        /// depending on the status received.
        /// </summary>
        public static EventHandler<OrderEventArg> OnRevisionReceivedHandler { get; set; }
        public static EventHandler<OrderEventArg> OnStatusUpdatedHandler { get; set; }
        /// <summary>
        /// Raised with a null sender and the affected OrderGuid after UploadOrderData rewrites
        /// duplicated guids and after a pushed order is imported, so listeners can reload that
        /// order from the local database.
        /// </summary>
        public static EventHandler<OrderEventArg> OnRefreshJobNeededEventHandler;
        public static EventHandler OnLoginSucceedEventHandler;
        /// <summary>
        /// Raised by the ConnectionStatus setter on every assignment, and directly by the
        /// single-order upload paths to show a red failure message; the argument carries either the
        /// stored status or a message with a color.
        /// </summary>
        public static EventHandler<AppActivityStatus> OnAppActivityStatusChanged;
        /// <summary>
        /// Raised after notifications are written locally: once per notification in the status,
        /// order-updated and shared-order handlers, and once per call in DoAddedCommentEvent.
        /// </summary>
        public static EventHandler OnNotificationUpdated;
        /// <summary>
        /// HandleServerResponse invokes this when a response says the user is no longer authorized,
        /// so the UI can ask for credentials again.
        /// </summary>
        public static EventHandler ForceOpenLoginViewEventHandler;
        #endregion

        #region In-Memory Event ProcessQueue Properties
        /// <summary>
        /// Holds pushed events as (handler name, payload) pairs. ProcessSynchronizationEvent
        /// enqueues here and drains in arrival order, and the key picks which Do...Event method
        /// receives the payload.
        /// </summary>
        private static ConcurrentQueue<KeyValuePair<string, object>> _synchronizationEvents = new ConcurrentQueue<KeyValuePair<string, object>>();
        /// <summary>
        /// True while a drain loop is running, so a caller that arrives meanwhile only enqueues its
        /// event and leaves it to the loop already running.
        /// </summary>
        private static volatile bool _isProcessingEvents = false;
        #endregion
        /// <summary>
        /// Backing field for the current login result; it stays null until the property is first
        /// read or assigned.
        /// </summary>
        private static AuthenticateUserResponse _authenticationCredentials;
        public static AuthenticateUserResponse AuthenticationCredentials 
        {
            // The getter creates an empty response on first use, so reading IsUserAuthorized or
            // UserGuid before any login gives the response type's defaults instead of a null
            // reference.
            get { return _authenticationCredentials ?? (_authenticationCredentials = new AuthenticateUserResponse()); }
            set
            {
                _authenticationCredentials = value;

                // Assigning credentials recomputes ConnectionStatus. A valid response asks for
                // Connected and stores the user guid as SettingHelper.Owner, which CurrentUserGuid
                // falls back to later. The ConnectionStatus setter also checks IsUserAuthorized,
                // so a response that is valid but not authorized still ends as Disconnected.
                if(_authenticationCredentials.IsValid)
                {
                    ConnectionStatus = ConnectionStatusEnum.Connected;
                    SettingHelper.Owner = _authenticationCredentials.UserGuid;
                }
                else
                {
                    ConnectionStatus = ConnectionStatusEnum.Disconnected;
                }
            }
        }

        public static Task TaskReforceLogin { get; set; }

        /// <summary>
        /// When the current credentials are not valid, for example before login or after a failed
        /// one, the guid stored in SettingHelper.Owner is used. The setter above writes that guid
        /// on each valid login, so the last user who signed in stays current.
        /// </summary>
        public static Guid CurrentUserGuid => AuthenticationCredentials.IsValid ? AuthenticationCredentials.UserGuid : SettingHelper.Owner;

        /// <summary>
        /// Starts at the time the type is initialized. The batch upload sets it again after a batch
        /// runs to the end without an exception or a connection failure.
        /// </summary>
        private static DateTime _lastUploadCompleteTime = DateTime.Now;
        public static DateTime LastUploadCompleteTime { get { return _lastUploadCompleteTime; } set { _lastUploadCompleteTime = value; } }
        
        /// <summary>
        /// Taken by the OrderDownloadQueue setter when it replaces the download response.
        /// </summary>
        private static readonly object _lockDownloadQueue = new object();
        
        /// <summary>
        /// CrudType markers. GetCrudType and GetCrudTypeNoDate produce them, and
        /// ProcessUploadResponse compares against DeletedType to choose between deleting a local
        /// row and stamping it as uploaded.
        /// </summary>
        public const string DeletedType = "DELETE";
        public const string InsertType = "INSERT";
        public const string UpdateType = "UPDATE";
        
        /// <summary>
        /// Marker failure reason written when a remote call throws or no network is present. The
        /// batch upload stops on it, and HandleServerResponse does not force a new login for it, so
        /// losing the connection is treated as offline rather than as revoked access.
        /// </summary>
        private static string ServerFailedResponse = "Cannot connect to QUANOTO web server!";
        
        #region Upload Logic
        /// <summary>
        /// RecoverOrders sets this in its finally block. While SettingHelper.RunOrderRecovery is
        /// on, the batch upload does nothing until it is true.
        /// </summary>
        public static bool IsOrderRecoveryRequestComplete = false;
        /// <summary>
        /// Keeps a second batch upload from starting while one runs. The batch clears it on normal
        /// completion, on the connection-failure exit and in its catch block.
        /// </summary>
        private static bool _isProcessingUploads = false;
        private static Queue<OrderUploadRequest> _pendingOrderUploadRequests;
        public static Queue<OrderUploadRequest> PendingUploadRequests
        {
            get
            {
                // A null or empty cached queue is rebuilt from the database on read, and old
                // transaction log files are deleted each time that happens. Because of this,
                // checking Count on an emptied queue runs a database query and can refill it with
                // every transfer still waiting to upload.
                if (_pendingOrderUploadRequests == null
                    || !_pendingOrderUploadRequests.Any())
                {
                    _pendingOrderUploadRequests = GetUploadingOrderQueue();
                    OrderTransactionLogging.DeleteOldLogFiles();
                }
                return _pendingOrderUploadRequests;
            }
            set { _pendingOrderUploadRequests = value; }
        }
        #endregion

        

        /// <summary>
        /// The status starts as Disconnected until a login or an activity assigns something else.
        /// </summary>
        private static ConnectionStatusEnum _connectionStatus = ConnectionStatusEnum.Disconnected;

        public static ConnectionStatusEnum ConnectionStatus
        {
            get { return _connectionStatus; }
            set
            {
                // Any value other than Connecting is replaced by Disconnected unless the current
                // credentials are authorized. For example, assigning Uploading while signed out
                // stores Disconnected, and the event reports Disconnected. The event is raised
                // even when the value does not change.
                _connectionStatus = value == ConnectionStatusEnum.Connecting || AuthenticationCredentials.IsUserAuthorized
                    ? value
                    : ConnectionStatusEnum.Disconnected;

                OnAppActivityStatusChanged?.Invoke(new object(), new AppActivityStatus { ConnectionStatusEnum = _connectionStatus });
            }
        }

        public static void ToggleAppActivityStatus(string statusMessage)
        {
        }

        #region Download Logic

        /// <summary>
        /// Returns the firm list from the platform service. It returns null when no network is
        /// available, the user is not authorized, the response is null or the call throws; the
        /// exception is discarded.
        /// </summary>
        public static FirmGetResult[] GetFirmInfo()
        {
            if (NetworkInterface.GetIsNetworkAvailable())
            {
                if (AuthenticationCredentials.IsUserAuthorized)
                {
                    try
                    {
                        var response = PlatformService.Instance.GetFirm(new FirmGetRequest());
                        return response?.Firms;
                    }
                    catch (Exception) //error connecting to quanoto servers
                    {
                    }
                }
            }

            return null;
        }

        public static OrderDownloadResponse _orderDownloadQueue;

        public static OrderDownloadResponse OrderDownloadQueue
        {
            get { return _orderDownloadQueue; }
            // Writes go through _lockDownloadQueue so the whole download response is replaced
            // under the lock.
            private set
            {
                lock (_lockDownloadQueue)
                {
                    _orderDownloadQueue = value;
                }
            }
        }

        /// <summary>
        /// Asks the platform for pending downloads, capped at SettingHelper.MaxOrdersToDownload
        /// orders. It returns null when offline, when not authorized or when the call throws, so
        /// callers must handle null.
        /// </summary>
        public static OrderDownloadResponse GetPendingOrderDownloadQueue(Guid userGuid = default(Guid))
        {
            if (NetworkInterface.GetIsNetworkAvailable())
            {
                if (AuthenticationCredentials.IsUserAuthorized)
                {
                    try
                    {
                        var response = PlatformService.Instance.DownloadOrder(new OrderDownloadRequest()
                        {
                            MaxOrdersToDownload = SettingHelper.MaxOrdersToDownload
                        });

                        return response;
                    }
                    catch (Exception) // error connecting to quanoto servers
                    {
                    }
                }
            }

            return null;
        }
      
        private static IDbConnection OrderConnection
        {
            get
            {
                // Opens the shared order connection the first time it is needed and reuses it
                // afterwards. It only checks for the Closed state, so a connection in any other
                // state is returned as it is.
                if (ConnectionGroup.OrderConnection.State == ConnectionState.Closed)
                {
                    ConnectionGroup.OrderConnection.Open();
                }

                return ConnectionGroup.OrderConnection;
            }
        }

        /// <summary>
        /// Extension used by the row mappers for optional dates.
        /// </summary>
        private static DateTime? GetNullableDate(this DataRow dr, string columnName)
        {
            var value = dr[columnName];

            // A database null, or a missing value, maps to null rather than to a sentinel date.
            if (value == null || DBNull.Value.Equals(value))
                return null;

            var date = Convert.ToDateTime(value);
            // Dates earlier than _minDateValue also come back null, so a stored DateTime.MinValue
            // reads as "no date". A date exactly equal to _minDateValue is kept.
            return date < _minDateValue ? null : date;
        }

        /// <summary>
        /// Older typed reader for a row column. Nullable target types are unwrapped first, so for
        /// DateTime? a database null gives _minDateValue instead of null, and any other missing
        /// value gives default(T).
        /// </summary>
        [Obsolete("Dev, 03/15/2019: Use generic To<T> instead")]
        private static T GetValue<T>(this DataRow dr, string columnName)
        {
            var value = dr[columnName];
            Type t = typeof(T);
            var stringType = t.Name.Contains("Nullable");
            t = Nullable.GetUnderlyingType(t) ?? t;

            // For a null value only DateTime gets a substitute, the _minDateValue floor; every
            // other type gets its default, such as 0, false or Guid.Empty.
            if (value == null || DBNull.Value.Equals(value))
            {
                if (t.Name == "DateTime")
                {
                    var minDate = _minDateValue;
                    return (T)Convert.ChangeType(minDate, t);
                }
                return default(T);
            }

            // Guid columns are parsed from their string form; a value that is not a valid guid
            // throws a FormatException to the caller.
            if (t.Name == "Guid")
            {
                return (T)Convert.ChangeType(new Guid(value.ToString()), t);
            }
            // A stored date below the floor is raised to _minDateValue, so the date columns never
            // read back earlier than that value.
            if (t.Name == "DateTime")
            {
                return Convert.ToDateTime(value.ToString()) < _minDateValue
                    ? (T)Convert.ChangeType(_minDateValue, t)
                    : (T)Convert.ChangeType(value, t);
            }

            return (T)Convert.ChangeType(value, t);
        }

        /// <summary>
        /// Builds the query that selects rows changed since their last upload (or never uploaded)
        /// for orders with an OrderPermissionID of 1 and a non-empty Owner. Table names are
        /// compared case-insensitively and placed into the SQL text as given. Without a connection
        /// argument, the shared OrderConnection is used.
        /// </summary>
        private static DataTable GetDataForUpload(string tableName, IDbConnection orderConnection = null)
        {
            var queryBuilder = new StringBuilder();

            if (tableName.ToLower() == "orderheader")
            {
                // For headers, the header's own LastModifiedDate and LastUploadedDate decide
                // whether a row is included.
                queryBuilder.AppendFormat("SELECT * FROM {0} ", tableName);
                queryBuilder.Append("WHERE (LastModifiedDate > LastUploadedDate OR LastUploadedDate IS NULL) AND OrderPermissionID = 1 ");
                queryBuilder.AppendFormat("AND Owner IS NOT NULL AND Owner <> '{0}'", Guid.Empty);
            }
            else if (tableName.ToLower() == "orderdetailtag")
            {
                // The tag table is joined to headers on OrderGuid, and the header's dates decide
                // inclusion. This matches GetCrudTypeNoDate, which reads no dates from tag rows.
                queryBuilder.AppendFormat("SELECT a.* FROM {0} ", tableName);
                queryBuilder.Append("as a inner join OrderHeader as o on a.OrderGuid = o.OrderGuid ");
                queryBuilder.Append("WHERE (o.LastModifiedDate > o.LastUploadedDate OR o.LastUploadedDate IS NULL) AND o.OrderPermissionID = 1 ");
                queryBuilder.AppendFormat("AND o.Owner IS NOT NULL AND o.Owner <> '{0}'", Guid.Empty);
            }
            else
            {
                // Every other child table is joined to its header on JobID. The child's own dates
                // decide inclusion, while permission and owner come from the header.
                queryBuilder.AppendFormat("SELECT a.* FROM {0} ", tableName);
                queryBuilder.Append("as a inner join OrderHeader as o on a.JobID = o.JobID ");
                queryBuilder.Append("WHERE (a.LastModifiedDate > a.LastUploadedDate OR a.LastUploadedDate IS NULL) AND o.OrderPermissionID = 1 ");
                queryBuilder.AppendFormat("AND o.Owner IS NOT NULL AND o.Owner <> '{0}'", Guid.Empty);
            }

            return DataServices.CreateDataTable(queryBuilder.ToString(), orderConnection ?? OrderConnection);
        }
        
        /// <summary>
        /// Serializes any data-contract object to a UTF-8 JSON string using its runtime type.
        /// Passing null throws, because data.GetType() is called first.
        /// </summary>
        public static string ConvertDataContractToContentString(object data)
        {
            var jsonSerializer = new DataContractJsonSerializer(data.GetType());
            var stream = new MemoryStream();
            jsonSerializer.WriteObject(stream, data);

            return Encoding.UTF8.GetString(stream.ToArray(), 0, (int) stream.Length);
        }

        /// <summary>
        /// Builds a fresh queue using the given connection without touching the cached
        /// PendingUploadRequests.
        /// </summary>
        public static Queue<OrderUploadRequest> GetOrderUploadRequests(IDbConnection orderConnection)
        {
            return GetUploadingOrderQueue(orderConnection);
        }

        /// <summary>
        /// Resolves the order guid from a job id and runs the Guid overload. The bool success
        /// result is discarded, so callers of this overload only learn that the work finished.
        /// </summary>
        public static async Task ProcessUploadingOrderTransferAsync(long jobId, bool isForceToUpload = false)
        {
            await ProcessUploadingOrderTransferAsync(OrderServices.GetOrderGuid(jobId), isForceToUpload);
        }

        public static async Task<bool> ProcessUploadingOrderTransferAsync(Guid orderGuid, bool isForceToUpload = false)
        {
            // Reading the transfer from the database happens on the calling thread and before any
            // task starts, so the snapshot sent reflects the order as it was at the moment of the
            // call.
            if (NetworkInterface.GetIsNetworkAvailable() && AuthenticationCredentials.IsUserAuthorized)
            {
                var request = new OrderUploadRequest
                {
                    OrderTransfer = OrderServices.GetUploadingOrderTransfer(orderGuid, null, isForceToUpload)
                };

                // The upload runs on the thread pool. The response handling that follows is
                // scheduled with TaskScheduler.FromCurrentSynchronizationContext, which needs the
                // caller to have a SynchronizationContext, such as a UI thread, and runs the local
                // database updates back on it.
                return await Task.Factory.StartNew((para) => 
                {
                    ConnectionStatus = ConnectionStatusEnum.Uploading;
                    var order = para as OrderUploadRequest;
                    // The placeholder response is marked authorized. When IsValidOrder rejects the
                    // transfer, or an exception is caught, HandleServerResponse therefore sees an
                    // authorized, invalid response and returns false without opening the login
                    // view.
                    var uploadOrderDataResponse = new OrderUploadResponse { IsUserAuthorized = true };

                    try
                    {
                        if (IsValidOrder(order?.OrderTransfer))
                        {
                            uploadOrderDataResponse = UploadOrderData(order);
                        }
                        return uploadOrderDataResponse;
                    }
                    catch (Exception e)
                    {
                        EcatWindowsBinder.ErrorHandler.LogError(e, "An error has occured while attempting to upload orders.", "ProcessUploadRequest Error");
                        return uploadOrderDataResponse;
                    }

                }, request).ContinueWith(tsk =>
                {
                    // The local rows are stamped or deleted only when HandleServerResponse reports
                    // a valid response. An invalid one may also reset authorization and open the
                    // login view there.
                    if(tsk.IsCompleted && !tsk.IsFaulted)
                    {
                        if(HandleServerResponse(tsk.Result))
                        {
                            ProcessUploadResponse(request, tsk.Result);
                            return true;
                        }
                    }
                    
                    return false;
                }, TaskScheduler.FromCurrentSynchronizationContext()).ContinueWith(tsk2 =>
                {
                    // Success sets Uploaded, which the ConnectionStatus setter keeps only while
                    // the user is authorized.
                    if (tsk2.IsCompleted && !tsk2.IsFaulted && tsk2.Result)
                    {
                        ConnectionStatus = ConnectionStatusEnum.Uploaded;
                        return true;
                    }

                    // A failure for a transfer whose header is missing or has a blank JobName sets
                    // Offline. Otherwise the status is left alone and a red message naming the
                    // header's JobNumber is raised.
                    if(string.IsNullOrWhiteSpace(request.OrderTransfer.OrderHeader?.JobName))
                    {
                        ConnectionStatus = ConnectionStatusEnum.Offline;
                    }
                    else
                    {
                        OnAppActivityStatusChanged?.Invoke(new object(), new AppActivityStatus
                        {
                            Message = $"Failed to upload {request.OrderTransfer.OrderHeader?.JobNumber}...",
                            Color = System.Drawing.Color.Red
                        });
                    }
                    
                    return false;
                });
            }

            // When offline or signed out, the order is flagged dirty and false is returned without
            // any upload attempt.
            OrderServices.SetIsDirty(orderGuid, true);
            return await Task.Factory.StartNew(() =>
            {
                return false;
            });
        }

        /// <summary>
        /// Runs the same upload, response and status pipeline as the Guid overload, but returns
        /// Task.WhenAll over the three stages. Awaiting it therefore waits until the status update
        /// has run too, and a fault in any stage surfaces through the combined task.
        /// </summary>
        public static Task ProcessUploadingOrderTransferAsyncWhenAll(long jobId, bool isForceToUpload = false)
        {
            // The guid is looked up before the network check so the offline path below can flag
            // the same order dirty.
            var orderGuid = OrderServices.GetOrderGuid(jobId);
            
            if (NetworkInterface.GetIsNetworkAvailable() && AuthenticationCredentials.IsUserAuthorized)
            {
                var request = new OrderUploadRequest
                {
                    OrderTransfer = OrderServices.GetUploadingOrderTransfer(orderGuid, null, isForceToUpload)
                };

                var uploadTask = Task.Factory.StartNew((para) =>
                {
                    ConnectionStatus = ConnectionStatusEnum.Uploading;
                    var order = para as OrderUploadRequest;
                    // Unlike the Guid overload, this placeholder does not set IsUserAuthorized.
                    // How HandleServerResponse treats a skipped or failed upload here depends on
                    // that property's default value.
                    var uploadOrderDataResponse = new OrderUploadResponse();

                    try
                    {
                        if (IsValidOrder(order?.OrderTransfer))
                        {
                            uploadOrderDataResponse = UploadOrderData(order);
                        }

                        return uploadOrderDataResponse;
                    }
                    catch (Exception e)
                    {
                        EcatWindowsBinder.ErrorHandler.LogError(e, "An error has occured while attempting to upload orders.", "ProcessUploadRequest Error");
                        return uploadOrderDataResponse;
                    }

                }, request);

                // Response handling is scheduled with Task.Factory.FromCurrentWorkingThread
                // instead of the current synchronization context.
                var responseTask = uploadTask.ContinueWith(tsk =>
                {
                    if (tsk.IsCompleted && !tsk.IsFaulted)
                    {
                        if (HandleServerResponse(tsk.Result))
                        {
                            ProcessUploadResponse(request, tsk.Result);
                            return true;
                        }
                    }

                    return false;
                }, Task.Factory.FromCurrentWorkingThread());

                var statusTask = responseTask.ContinueWith(tsk2 =>
                {
                    if (tsk2.IsCompleted && !tsk2.IsFaulted && tsk2.Result)
                    {
                        ConnectionStatus = ConnectionStatusEnum.Uploaded;
                        return true;
                    }

                    if (string.IsNullOrWhiteSpace(request.OrderTransfer.OrderHeader?.JobName))
                    {
                        ConnectionStatus = ConnectionStatusEnum.Offline;
                    }
                    else
                    {
                        OnAppActivityStatusChanged?.Invoke(new object(), new AppActivityStatus
                        {
                            Message = $"Failed to upload {request.OrderTransfer.OrderHeader?.JobNumber}...",
                            Color = System.Drawing.Color.Red
                        });
                    }

                    return false;
                });

                // The combined task finishes only when all three stages have finished.
                return Task.WhenAll(new Task[] { uploadTask, responseTask, statusTask });
            }

            OrderServices.SetIsDirty(orderGuid, true);
            return Task.Run(() =>
            {
                return;
            });
        }

         /// <summary>
         /// Decides whether a response counts as a success. A response that is not valid, not
         /// authorized and not the connection-failure marker revokes local authorization and raises
         /// ForceOpenLoginViewEventHandler. For example, an exception in UploadOrderData carries
         /// ServerFailedResponse, so it returns false without asking for a login.
         /// </summary>
         public static bool HandleServerResponse(AuthenticateUserResponse response)
         {
            if (!response.IsValid && !response.IsUserAuthorized &&
                response.FailureReason != ServerFailedResponse)
            {
                // Only the IsUserAuthorized flag is changed on the existing credentials object.
                // The AuthenticationCredentials setter does not run, so ConnectionStatus is not
                // recomputed here, but later assignments to it fall back to Disconnected.
                AuthenticationCredentials.IsUserAuthorized = response.IsUserAuthorized;
                ForceOpenLoginViewEventHandler.Invoke(new object(), new EventArgs());

                return false;
            }

            return response.IsValid;
        }

        /// <summary>
        /// Rejects a transfer that has no header, or whose header, any part or any child row has an
        /// empty OrderGUID.
        /// </summary>
        private static bool IsValidOrder(OrderTransfer orderTransfer)
        {
            // Child collections and single children that are null pass the check; only parts that
            // are present are checked for empty guids.
            if (orderTransfer.OrderHeader == null 
                || orderTransfer.OrderHeader != null && orderTransfer.OrderHeader.OrderGUID == Guid.Empty
                || orderTransfer.OrderDetails != null && orderTransfer.OrderDetails.Any(j => j.OrderGUID == Guid.Empty)
                || orderTransfer.OrderStatus != null && orderTransfer.OrderStatus.OrderGUID == Guid.Empty
                || orderTransfer.OrderDetailTags != null && orderTransfer.OrderDetailTags.Any(j => j.OrderGUID == Guid.Empty)
                || orderTransfer.SpecialInfos != null && orderTransfer.SpecialInfos.Any(j => j.OrderGUID == Guid.Empty)
                || orderTransfer.CelModuleDetails != null && orderTransfer.CelModuleDetails.Any(j => j.OrderGUID == Guid.Empty)
                || orderTransfer.M3ModuleDetails != null && orderTransfer.M3ModuleDetails.Any(j => j.OrderGUID == Guid.Empty)
                || orderTransfer.CreditInfo != null && orderTransfer.CreditInfo.OrderGUID == Guid.Empty)
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Uploads a batch of queued transfers on the thread pool. It does nothing while order
        /// recovery is required and not yet complete, when no requests are pending, when the user
        /// is not authorized, or while another batch is running.
        /// </summary>
        public static async Task ProcessUploadingOrderTransferAsync(Queue<OrderUploadRequest> uploadingOrders = null)
        {
            await Task.Factory.StartNew(() =>
            {
                if (!SettingHelper.RunOrderRecovery || SynchronizationServices.IsOrderRecoveryRequestComplete)
                {
                    // pass in param or call property in case web connect up
                    uploadingOrders = uploadingOrders ?? PendingUploadRequests;

                    // This check and setting _isProcessingUploads below are separate steps on a
                    // plain field.
                    if (uploadingOrders != null
                        && uploadingOrders.Count > 0
                        && AuthenticationCredentials.IsUserAuthorized
                        && !_isProcessingUploads )                        
                    {
                        _isProcessingUploads = true;
                        ConnectionStatus = ConnectionStatusEnum.Uploading;
                        var count = 0;

                        try
                        {
                            // The log message reports the configured batch size and the number of
                            // requests in the queue when the batch starts.
                            OrderTransactionLogging.Log($"Preparing to upload next {SettingHelper.NumberOfUploadRequestsToProcess} of {uploadingOrders.Count} order requests");

                            // The loop bound is inclusive, so it runs up to the setting plus one
                            // iterations; a setting of 10 allows 11 requests.
                            for (int i = 0; i <= SettingHelper.NumberOfUploadRequestsToProcess; i++)
                            {
                                // Requests are taken from the PendingUploadRequests property,
                                // while the uploadingOrders argument only decides whether the
                                // batch starts and what the log messages show. Reading the
                                // property on an empty queue reloads it from the database, as
                                // described at the property getter.
                                if (PendingUploadRequests.Count <= 0) { break; }

                                count = count + 1;
                                OrderTransactionLogging.Log($"Uploading {count} of {SettingHelper.NumberOfUploadRequestsToProcess} queued order requests.");
                                var request = PendingUploadRequests.Dequeue();
                                var response = UploadOrderData(request);
                                // A connection failure ends the whole batch and sets Offline. The
                                // requests still in the queue stay there for the next call.
                                if (response.FailureReason == ServerFailedResponse)
                                {
                                    _isProcessingUploads = false;
                                    ConnectionStatus = ConnectionStatusEnum.Offline;
                                    return;
                                }
                                // Responses that are valid or fail for other reasons are passed
                                // on. ProcessUploadResponse updates the local rows for valid
                                // responses and only logs the others.
                                ProcessUploadResponse(request, response);
                            }
                            OrderTransactionLogging.Log($"Processed {count} queued order requests. {uploadingOrders.Count} pending in upload request queue");
                            _isProcessingUploads = false;
                            // The completion time is recorded only when the loop ends without an
                            // early return or an exception.
                            LastUploadCompleteTime = DateTime.Now;
                        }
                        catch (Exception e)
                        {
                            // The guard is cleared here too so a later call can retry after an
                            // exception.
                            _isProcessingUploads = false;
                            EcatWindowsBinder.ErrorHandler.LogError(e, e.Message, "SynchronizationServices - ProcessPendingUploadRequests");
                            OrderTransactionLogging.Log($"Upload FAILED.{Environment.NewLine}{e.Message}");
                        }
                        // Uploaded is set after both a finished batch and a caught exception, but
                        // not after the connection-failure return above.
                        ConnectionStatus = ConnectionStatusEnum.Uploaded;
                    }
                }
            });
        }

        private static void ProcessUploadResponse(OrderUploadRequest request, OrderUploadResponse response, QuanotoDbConnection orderConnection = null)
        {
            // The connection falls back to the shared OrderConnection through an as-cast, so it
            // becomes null when that connection is not a QuanotoDbConnection.
            orderConnection = orderConnection ?? OrderConnection as QuanotoDbConnection;

            // For a valid response, every entity that was sent is reconciled locally: rows marked
            // DELETE are removed, and the rest get their LastUploaded stamp, which drops them from
            // GetDataForUpload's selection until they change again.
            if (response.IsValid)
            {
                OrderTransactionLogging.Log($"Received valid response from OrderService for Order [{request.OrderTransfer.OrderGuid}].  Updating local LastUploadedDates and/or removing deleted items");

                if (request.OrderTransfer.OrderHeader != null)
                {
                    // The dirty flag is cleared through the JobID overload before any child rows
                    // are touched.
                    OrderServices.SetIsDirty(request.OrderTransfer.OrderHeader.JobID, false, null);
                }

                if (request.OrderTransfer.CelModuleDetails != null)
                {
                    foreach (var cel in request.OrderTransfer.CelModuleDetails)
                    {
                        if (cel.CrudType == DeletedType)
                        {
                            OrderServices.DeleteRecordByGuid("Cel_ModuleDetail", "UnitModuleDetailGUID",
                                cel.UnitModuleDetailGUID, orderConnection);
                        }
                        else
                        {
                            OrderServices.UpdateLastUploadedForTable("Cel_ModuleDetail", "UnitModuleDetailGUID",
                                cel.UnitModuleDetailGUID, orderConnection);
                        }
                    }
                }

                if (request.OrderTransfer.CreditInfo != null)
                {
                    if (request.OrderTransfer.CreditInfo.CrudType == DeletedType)
                    {
                        OrderServices.DeleteRecordByGuid("CreditInfo", "CreditInfoGUID",
                            request.OrderTransfer.CreditInfo.CreditInfoGUID, orderConnection);
                    }
                    else
                    {
                        OrderServices.UpdateLastUploadedForTable("CreditInfo", "CreditInfoGUID",
                            request.OrderTransfer.CreditInfo.CreditInfoGUID, orderConnection);
                    }
                }

                if (request.OrderTransfer.M3ModuleDetails != null)
                {
                    foreach (var m3 in request.OrderTransfer.M3ModuleDetails)
                    {
                        if (m3.CrudType == DeletedType)
                        {
                            OrderServices.DeleteRecordByGuid("M3_ModuleDetail", "UnitModuleDetailGUID",
                                m3.UnitModuleDetailGUID, orderConnection);
                        }
                        else
                        {
                            OrderServices.UpdateLastUploadedForTable("M3_ModuleDetail", "UnitModuleDetailGUID",
                                m3.UnitModuleDetailGUID, orderConnection);
                        }
                    }
                }

                if (request.OrderTransfer.OrderDetails != null)
                {
                    foreach (var od in request.OrderTransfer.OrderDetails)
                    {
                        if (od.CrudType == DeletedType)
                        {
                            OrderServices.DeleteRecordByGuid("OrderDetail", "OrderDetailGUID", od.OrderDetailGUID, orderConnection);
                        }
                        else
                        {
                            OrderServices.UpdateLastUploadedForTable("OrderDetail", "OrderDetailGUID", od.OrderDetailGUID,
                                orderConnection);
                        }
                    }
                }

                if (request.OrderTransfer.OrderDetailTags != null)
                {
                    foreach (var odt in request.OrderTransfer.OrderDetailTags)
                    {
                        if (odt.CrudType == DeletedType)
                        {
                            OrderServices.DeleteRecordByGuid("OrderDetailTag", "OrderDetailTagGUID",
                                odt.OrderDetailTagGUID, orderConnection);
                        }
                        else
                        {
                            OrderServices.UpdateLastUploadedForTable("OrderDetailTag", "OrderDetailTagGUID",
                                odt.OrderDetailTagGUID, orderConnection);
                        }
                    }
                }

                // The header is handled after the detail, tag and module rows. A deleted header
                // removes the whole order through DeleteOrder, not just the header row.
                if (request.OrderTransfer.OrderHeader != null)
                {
                    if (request.OrderTransfer.OrderHeader.CrudType == DeletedType)
                    {
                        OrderServices.DeleteOrder(request.OrderTransfer.OrderHeader.OrderGUID, orderConnection);
                    }
                    else
                    {
                        OrderServices.UpdateLastUploadedForTable("OrderHeader", "OrderGUID",
                            request.OrderTransfer.OrderHeader.OrderGUID, orderConnection);
                    }
                }

                if (request.OrderTransfer.OrderStatus != null)
                {
                    if (request.OrderTransfer.OrderStatus.CrudType == DeletedType)
                    {
                        OrderServices.DeleteRecordByGuid("OrderStatus", "OrderStatusGUID",
                            request.OrderTransfer.OrderStatus.OrderStatusGUID, orderConnection);
                    }
                    else
                    {
                        OrderServices.UpdateLastUploadedForTable("OrderStatus", "OrderStatusGUID",
                            request.OrderTransfer.OrderStatus.OrderStatusGUID, orderConnection);
                    }
                }

                if (request.OrderTransfer.SpecialInfos != null)
                {
                    foreach (var spc in request.OrderTransfer.SpecialInfos)
                    {
                        if (spc.CrudType == DeletedType)
                        {
                            OrderServices.DeleteRecordByGuid("SpecialInfo", "SpecialInfoGUID",
                                spc.SpecialInfoGUID, orderConnection);
                        }
                        else
                        {
                            OrderServices.UpdateLastUploadedForTable("SpecialInfo", "SpecialInfoGUID",
                                spc.SpecialInfoGUID, orderConnection);
                        }
                    }
                }

                OrderTransactionLogging.Log($"Local database updated for Order [{request.OrderTransfer.OrderGuid}]");
            }
            else
            {
                // A rejected upload changes nothing locally. The failure reason and each server
                // message are written to the file log, the console and the transaction log.
                EcatWindowsBinder.FileLogger.LogError(response.ErrorMessages.ToList(),
                    response.FailureReason, "Synchronization Services - ProcessUploadResponse");

                Console.WriteLine($"ProcessUploadResponse, {request.OrderTransfer.OrderGuid}: {response.FailureReason}");
                response.ErrorMessages.ToList().ForEach(msg => Console.WriteLine($"   {msg}"));

                OrderTransactionLogging.Log($"Local database update FAILED for Order [{request.OrderTransfer.OrderGuid}].{Environment.NewLine}{response.FailureReason}");
            }
        }

        /// <summary>
        /// Wraps every transfer returned by OrderServices.GetUploadingOrderTransfers in its own
        /// request, keeping the order in which they are returned. The connection argument is passed
        /// through, and null leaves the choice of connection to OrderServices.
        /// </summary>
        public static Queue<OrderUploadRequest> GetUploadingOrderQueue(IDbConnection orderConn = null)
        {
            var orderQueue = new Queue<OrderUploadRequest>();

            // Get all new order transfer from local database that not yet push to cloud
            OrderServices.GetUploadingOrderTransfers(orderConn).ForEach(ot => orderQueue.Enqueue(new OrderUploadRequest
            {
                OrderTransfer = ot
            }));
            
            return orderQueue;
        }

        /// <summary>
        /// Sends one request and returns the server response. When offline or signed out it returns
        /// a new empty response without calling the server. Any exception is turned into a response
        /// carrying ServerFailedResponse and the exception message.
        /// </summary>
        public static OrderUploadResponse UploadOrderData(OrderUploadRequest request)
        {
            var response = new OrderUploadResponse();

            if (NetworkInterface.GetIsNetworkAvailable() && AuthenticationCredentials.IsUserAuthorized)
            {
                try
                {
                    response = PlatformService.Instance.UploadOrder(request);

                    // Resolve GUID fk conflict for StockOrderId (duplicate stockordersettingguid)
                    if (!response.IsValid && response.DuplicatedEntities?.Any() == true)
                    {
                        // Each duplicated entity reported by the server gets a new local guid from
                        // the server's reply, written through the raw shared connection, before
                        // the order is read again.
                        response.DuplicatedEntities.ToList().ForEach(x =>
                        {
                            OrderServices.UpdateNewGuid(ConnectionGroup.OrderConnection, request.OrderTransfer.OrderGuid, x.Name, new Guid(x.Guid));
                        });

                        // Notify main App to open new order using new guid
                        OnRefreshJobNeededEventHandler?.Invoke(null, new OrderEventArg { OrderGuid = request.OrderTransfer.OrderGuid});

                        // Reupload modified order
                        request.OrderTransfer = OrderServices.GetOrderTransferBy(request.OrderTransfer.OrderGuid);
                        // The rebuilt order is uploaded once more and that second response is
                        // returned as it is; a second duplicate report is not resolved again.
                        response = PlatformService.Instance.UploadOrder(request);
                    }
                }
                catch (Exception e)
                {
                    // If the retry throws, the first response object is kept and marked with the
                    // connection-failure reason.
                    response.FailureReason = ServerFailedResponse;
                    response.ErrorMessages = new[] { e.Message };
                }
            }

            return response;
        }

        /// <summary>
        /// Maps header rows to service OrderHeader objects. A row that throws during conversion is
        /// skipped without logging, so the list can be shorter than the table, and a table lacking
        /// a column that one of the reads needs gives an empty list.
        /// </summary>
        public static List<OrderHeader> ToOrderHeaders(DataTable dt)
        {
            var lstOrderHeaders = new List<OrderHeader>();

            foreach (DataRow dr in dt.AsEnumerable())
            {
                try
                {
                    // ReqShipDate and ActivityDate go through GetNullableDate, so dates below the
                    // floor become null. CrudType is derived from the row's IsDeleted and date
                    // columns by GetCrudType, which also needs a LastUploadedDate column.
                    var orderHeader = new OrderHeader
                    {
                        JobID = dr.To<int>("JobID"),
                        JobName = dr.To<string>("JobName"),
                        JobNumber = dr.To<string>("JobNumber"),
                        JobDescription = dr.To<string>("JobDescription"),
                        SpecialNotes = dr.To<string>("SpecialNotes"),
                        CustomerContact = dr.To<string>("CustomerContact"),
                        QUANOTOContact = dr.To<string>("QUANOTOContact"),
                        CustomerPO = dr.To<string>("CustomerPO"),
                        ShopOrderNo = dr.To<string>("ShopOrderNo"),
                        Rep1 = dr.To<string>("Rep1"),
                        Rep2 = dr.To<string>("Rep2"),
                        ReqShipDate = dr.GetNullableDate("ReqShipDate"),
                        HFA = dr.To<bool>("HFA"),
                        RTP = dr.To<bool>("RTP"),
                        ShipVia = dr.To<string>("ShipVia"),
                        Allowed = dr.To<bool>("Allowed"),
                        PPDAdd = dr.To<bool>("PPDAdd"),
                        Collect = dr.To<bool>("Collect"),
                        NotifyName = dr.To<string>("NotifyName"),
                        NotifyHours = dr.To<short>("NotifyHours"),
                        NotifyPhone = dr.To<string>("NotifyPhone"),
                        BTU = dr.To<decimal?>("BTU"),
                        CustomerID = dr.To<string>("CustomerID"),
                        CustomerName = dr.To<string>("CustomerName"),
                        CustomerAddress1 = dr.To<string>("CustomerAddress1"),
                        CustomerAddress2 = dr.To<string>("CustomerAddress2"),
                        CustomerCity = dr.To<string>("CustomerCity"),
                        CustomerState = dr.To<string>("CustomerState"),
                        CustomerCountry = dr.To<string>("CustomerCountry"),
                        CustomerZip = dr.To<string>("CustomerZip"),
                        CustomerTel = dr.To<string>("CustomerTel"),
                        CustomerFax = dr.To<string>("CustomerFax"),
                        ShipName = dr.To<string>("ShipName"),
                        ShipAddress1 = dr.To<string>("ShipAddress1"),
                        ShipAddress2 = dr.To<string>("ShipAddress2"),
                        ShipCity = dr.To<string>("ShipCity"),
                        ShipState = dr.To<string>("ShipState"),
                        ShipCountry = dr.To<string>("ShipCountry"),
                        ShipZip = dr.To<string>("ShipZip"),
                        RepMult = dr.To<decimal?>("RepMult"),
                        MarkUp = dr.To<decimal?>("MarkUp"),
                        ShipZone = dr.To<string>("ShipZone"),
                        SiteAltitude = dr.To<decimal?>("SiteAltitude"),
                        ActivityDate = dr.GetNullableDate("ActivityDate"),
                        RepContact = dr.To<string>("RepContact"),
                        OrderedBy = dr.To<string>("OrderedBy"),
                        PriceVer = dr.To<int?>("PriceVer"),
                        TotalListPrice = dr.To<decimal?>("TotalListPrice"),
                        ShippingCharge = dr.To<string>("ShippingCharge"),
                        TulsaFreightCharges = dr.To<decimal>("TulsaFreightCharges"),
                        LongviewFreightCharges = dr.To<decimal>("LongviewFreightCharges"),
                        WHWVFreightCharges = dr.To<decimal>("WHWVFreightCharges"),
                        SalesTax = dr.To<short>("SalesTax"),
                        TaxID = dr.To<string>("TaxID"),
                        NetItem1_Desc = dr.To<string>("NetItem1_Desc"),
                        NetItem1_Price = dr.To<decimal?>("NetItem1_Price"),
                        NetItem2_Desc = dr.To<string>("NetItem2_Desc"),
                        NetItem2_Price = dr.To<decimal?>("NetItem2_Price"),
                        NetItem3_Desc = dr.To<string>("NetItem3_Desc"),
                        NetItem3_Price = dr.To<decimal?>("NetItem3_Price"),
                        NetItem4_Desc = dr.To<string>("NetItem4_Desc"),
                        NetItem4_Price = dr.To<decimal?>("NetItem4_Price"),
                        RepCommission = dr.To<decimal?>("RepCommission"),
                        RepTotalOrderPrice = dr.To<decimal?>("RepTotalOrderPrice"),
                        Rep3 = dr.To<string>("Rep3"),
                        Rep4 = dr.To<string>("Rep4"),
                        Rep1ComPer = dr.To<decimal?>("Rep1ComPer"),
                        Rep2ComPer = dr.To<decimal?>("Rep2ComPer"),
                        Rep3ComPer = dr.To<decimal?>("Rep3ComPer"),
                        Rep4ComPer = dr.To<decimal?>("Rep4ComPer"),
                        VersionCheck = dr.To<string>("VersionCheck"),
                        OrigSerial = dr.To<string>("OrigSerial"),
                        EngName = dr.To<string>("EngName"),
                        EngAddress1 = dr.To<string>("EngAddress1"),
                        EngAddress2 = dr.To<string>("EngAddress2"),
                        EngCity = dr.To<string>("EngCity"),
                        EngState = dr.To<string>("EngState"),
                        EngCountry = dr.To<string>("EngCountry"),
                        EngZip = dr.To<string>("EngZip"),
                        ThirdParty = dr.To<bool>("ThirdParty"),
                        MarketingCode = dr.To<string>("MarketingCode"),
                        CustomerContactName = dr.To<string>("CustomerContactName"),
                        CustomerEmail = dr.To<string>("CustomerEmail"),
                        StockOrderID = dr.To<string>("StockOrderID"),
                        ReserveStatus = dr.To<string>("ReserveStatus"),
                        DirectSell = dr.To<bool>("DirectSell"),
                        Buy_Resell = dr.To<bool>("Buy_Resell"),
                        #region Ecat Db

                        LastModifiedDate = dr.To<DateTime>("LastModifiedDate"),
                        Owner = dr.To<Guid>("Owner"),

                        #endregion

                        OrderGUID = dr.To<Guid>("OrderGUID"),
                        OrderPermissionID = dr.To<int>("OrderPermissionID"),
                        IsDeleted = dr.To<bool>("IsDeleted"),
                        CrudType = GetCrudType(dr)
                    };

                    lstOrderHeaders.Add(orderHeader);
                }
                catch (Exception)
                {
                    // The skipped row leaves no trace; check the table's schema first when results
                    // come back short.
                    continue;
                }
            }

            return lstOrderHeaders;
        }

        /// <summary>
        /// Maps tag rows with their guids and deletion flag only. Rows that throw are skipped, as
        /// with the other mappers.
        /// </summary>
        public static List<OrderDetailTag> ToOrderDetailTags(DataTable dt)
        {
            var lstOrderDetailTags = new List<OrderDetailTag>();

            foreach (DataRow dr in dt.AsEnumerable())
            {
                try
                {
                    // CrudType comes from GetCrudTypeNoDate, so a tag is sent as either DELETE or
                    // INSERT and never as UPDATE.
                    var odt = new OrderDetailTag
                    {
                        ItemNo = dr.To<int>("ItemNo"),
                        Tag = dr.To<string>("Tag"),

                        #region Cloud Db

                        OrderDetailTagGUID = dr.To<Guid>("OrderDetailTagGUID"),
                        OrderDetailGUID = dr.To<Guid>("OrderDetailGUID"),
                        OrderGUID = dr.To<Guid>("OrderGUID"),
                        IsDeleted = dr.To<bool>("IsDeleted"),
                        CrudType = GetCrudTypeNoDate(dr)

                        #endregion
                    };

                    lstOrderDetailTags.Add(odt);
                }
                catch (Exception)
                {
                    continue;
                }
            }

            return lstOrderDetailTags;
        }

        /// <summary>
        /// Maps order detail rows. Most numeric columns are read through the DataRow indexer with a
        /// fallback default, and a column missing from the table makes the indexer throw, so that
        /// row is skipped.
        /// </summary>
        public static List<OrderDetail> ToOrderDetails(DataTable dt)
        {
            var lstOrderDetails = new List<OrderDetail>();

            foreach (DataRow dr in dt.AsEnumerable())
            {
                try
                {
                    // Unit_ShipDate and AvailableDate use GetNullableDate, and CrudType uses
                    // GetCrudType, so the table must include LastUploadedDate in addition to the
                    // columns listed here.
                    var orderDetail = new OrderDetail
                    {
                        JobID = dr["JobID"] != null ? dr["JobID"].To<int>(0) : 0,
                        ItemNo = dr["ItemNo"] != null ? dr["ItemNo"].To<int>(0) : 0,
                        OrdQty = dr.To<short?>("OrdQty"),
                        ProductDesc = dr.To<string>("ProductDesc"),
                        Tag = dr.To<string>("Tag"),
                        ListPrice = dr["ListPrice"] != null ? dr["ListPrice"].To<decimal>(0.0M) : 0,
                        SpecialPrice = dr["SpecialPrice"] != null ? dr["SpecialPrice"].To<decimal>(0.0M) : 0,
                        SpecialInfo = dr.To<string>("SpecialInfo"),
                        CFM = dr["CFM"] != null ? dr["CFM"].To<int>(0) : 0,
                        MaDB = dr["MaDB"] != null ? dr["MaDB"].To<decimal>(0.0M) : 0,
                        MaWB = dr["MaWB"] != null ? dr["MaWB"].To<decimal>(0.0M) : 0,
                        HeatMaDB = dr["HeatMaDB"] != null ? dr["HeatMaDB"].To<decimal>(0.0M) : 0,
                        HeatMaWB = dr["HeatMaWB"] != null ? dr["HeatMaWB"].To<decimal>(0.0M) : 0,
                        OaCFM = dr["OaCFM"] != null ? dr["OaCFM"].To<int>(0) : 0,
                        OADB = dr["OADB"] != null ? dr["OADB"].To<decimal>(0.0M) : 0,
                        OaWb = dr["OaWb"] != null ? dr["OaWb"].To<decimal>(0.0M) : 0,
                        HeatOaDB = dr["HeatOaDB"] != null ? dr["HeatOaDB"].To<decimal>(0.0M) : 0,
                        HeatOaWB = dr["HeatOaWB"] != null ? dr["HeatOaWB"].To<decimal>(0.0M) : 0,
                        RaCFM = dr["RaCFM"] != null ? dr["RaCFM"].To<decimal>(0.0M) : 0,
                        RaDB = dr["RaDB"] != null ? dr["RaDB"].To<decimal>(0.0M) : 0,
                        RaWB = dr["RaWB"] != null ? dr["RaWB"].To<decimal>(0.0M) : 0,
                        HeatRaDB = dr["HeatRaDB"] != null ? dr["HeatRaDB"].To<decimal>(0.0M) : 0,
                        HeatRaWB = dr["HeatRaWB"] != null ? dr["HeatRaWB"].To<decimal>(0.0M) : 0,
                        EvapBypass = dr["EvapBypass"] != null ? dr["EvapBypass"].To<int>(0) : 0,
                        SupplySP = dr["SupplySP"] != null ? dr["SupplySP"].To<decimal>(0.0M) : 0,
                        ReturnSP = dr["ReturnSP"] != null ? dr["ReturnSP"].To<decimal>(0.0M) : 0,
                        DirtSP = dr["DirtSP"] != null ? dr["DirtSP"].To<decimal>(0.0M) : 0,
                        FLType = dr.To<string>("FLType"),
                        CoolGPM = dr["CoolGPM"] != null ? dr["CoolGPM"].To<decimal>(0.0M) : 0,
                        GlyPer = dr["GlyPer"] != null ? dr["GlyPer"].To<decimal>(0.0M) : 0,
                        CoolTemp = dr["CoolTemp"] != null ? dr["CoolTemp"].To<decimal>(0.0M) : 0,
                        PreHeatFLType = dr.To<string>("PreHeatFLType"),
                        PreHeatGlylPer = dr["PreHeatGlylPer"] != null ? dr["PreHeatGlylPer"].To<decimal>(0.0M) : 0,
                        PreHeatTemp = dr["PreHeatTemp"] != null ? dr["PreHeatTemp"].To<decimal>(0.0M) : 0,
                        PreHeatGPM = dr["PreHeatGPM"] != null ? dr["PreHeatGPM"].To<decimal>(0.0M) : 0,
                        PreHeatPSIG = dr["PreHeatPSIG"] != null ? dr["PreHeatPSIG"].To<decimal>(0.0M) : 0,
                        HeatMinCFM4VAV = dr["HeatMinCFM4VAV"] != null ? dr["HeatMinCFM4VAV"].To<int>(0) : 0,
                        HeatInLADB = dr["HeatInLADB"] != null ? dr["HeatInLADB"].To<decimal>(0.0M) : 0,
                        HeatFLType = dr.To<string>("HeatFLType"),
                        HeatGlylPer = dr["HeatGlylPer"] != null ? dr["HeatGlylPer"].To<decimal>(0.0M) : 0,
                        HeatTemp = dr["HeatTemp"] != null ? dr["HeatTemp"].To<decimal>(0.0M) : 0,
                        HeatGPM = dr["HeatGPM"] != null ? dr["HeatGPM"].To<decimal>(0.0M) : 0,
                        HeatPSIG = dr["HeatPSIG"] != null ? dr["HeatPSIG"].To<decimal>(0.0M) : 0,
                        OACFMBypass = dr.To<short?>("OACFMBypass"),
                        HeatOaCFMBypass = dr["HeatOaCFMBypass"] != null ? dr["HeatOaCFMBypass"].To<int>(0) : 0,
                        ExCFM = dr["ExCFM"] != null ? dr["ExCFM"].To<decimal>(0.0M) : 0,
                        ExhByCFM = dr["ExhByCFM"] != null ? dr["ExhByCFM"].To<int>(0) : 0,
                        HeatExCFM = dr["HeatExCFM"] != null ? dr["HeatExCFM"].To<int>(0) : 0,
                        HeatExhByCFM = dr["HeatExhByCFM"] != null ? dr["HeatExhByCFM"].To<int>(0) : 0,
                        HWType = dr.To<short?>("HWType"),
                        UnitID = dr.To<string>("UnitID"),
                        ConditionsChanged = dr.To<bool>("ConditionsChanged"),
                        TotalWeight = dr["TotalWeight"] != null ? dr["TotalWeight"].To<int>(0) : 0,
                        RFCurbSpecial1 = dr.To<string>("RFCurbSpecial1"),
                        RFCurbSpecial2 = dr.To<string>("RFCurbSpecial2"),
                        RLOutputData = dr.To<string>("RLOutputData"),
                        BaseLength = dr["BaseLength"] != null ? dr["BaseLength"].To<decimal>(0.0M) : 0,
                        TotalLength = dr["TotalLength"] != null ? dr["TotalLength"].To<decimal>(0.0M) : 0,
                        CoolLWT = dr["CoolLWT"] != null ? dr["CoolLWT"].To<decimal>(0.0M) : 0,
                        SupplyFanData = dr.To<string>("SupplyFanData"),
                        ReturnFanData = dr.To<string>("ReturnFanData"),
                        HWAlt = dr.To<string>("HWAlt"),
                        Split1Length = dr["Split1Length"] != null ? dr["Split1Length"].To<decimal>(0.0M) : 0,
                        Split2Length = dr["Split2Length"] != null ? dr["Split2Length"].To<decimal>(0.0M) : 0,
                        ReturnBypass = dr["ReturnBypass"] != null ? dr["ReturnBypass"].To<decimal>(0.0M) : 0,
                        ReHeatTemp = dr["ReHeatTemp"] != null ? dr["ReHeatTemp"].To<decimal>(0.0M) : 0,
                        PartNo = dr.To<string>("PartNo"),
                        OptExCFM = dr.To<short?>("OptExCFM"),
                        CoolGPM2 = dr["CoolGPM2"] != null ? dr["CoolGPM2"].To<decimal>(0.0M) : 0,
                        BuildPD = dr["BuildPD"] != null ? dr["BuildPD"].To<decimal>(0.0M) : 0,
                        InitTemp = dr["InitTemp"] != null ? dr["InitTemp"].To<decimal>(0.0M) : 0,
                        FinalTemp = dr["FinalTemp"] != null ? dr["FinalTemp"].To<decimal>(0.0M) : 0,
                        ExternalVol = dr["ExternalVol"] != null ? dr["ExternalVol"].To<decimal>(0.0M) : 0,
                        PipingOpWeight = dr["PipingOpWeight"] != null ? dr["PipingOpWeight"].To<decimal>(0.0M) : 0,
                        PipingShipWeight = dr["PipingShipWeight"] != null ? dr["PipingShipWeight"].To<decimal>(0.0M) : 0,
                        PipingPrice = dr["PipingPrice"] != null ? dr["PipingPrice"].To<decimal>(0.0M) : 0,
                        Unit_ShipDate = dr.GetNullableDate("Unit_ShipDate"),
                        Unit_Type = dr.To<string>("Unit_Type"),
                        Unit_Size = dr.To<string>("Unit_Size"),
                        AirFlow = dr.To<string>("AirFlow"),
                        Voltage = dr.To<string>("Voltage"),
                        Assembly = dr.To<string>("Assembly"),
                        Wiring = dr.To<string>("Wiring"),
                        Painting = dr.To<string>("Painting"),
                        Unit_Length = dr["Unit_Length"] != null ? dr["Unit_Length"].To<decimal>(0.0M) : 0,
                        Unit_Height = dr["Unit_Height"] != null ? dr["Unit_Height"].To<decimal>(0.0M) : 0,
                        Unit_Width = dr["Unit_Width"] != null ? dr["Unit_Width"].To<decimal>(0.0M) : 0,
                        Rail = dr.To<string>("Rail"),
                        UnitSPA = dr.To<string>("UnitSPA"),
                        Wheel_Model = dr.To<string>("Wheel_Model"),
                        TotalModule = dr["TotalModule"] != null ? dr["TotalModule"].To<decimal>(0.0M) : 0,
                        ListpriceM1 = dr["ListpriceM1"] != null ? dr["ListpriceM1"].To<decimal>(0.0M) : 0,
                        ListpriceM2 = dr["ListpriceM2"] != null ? dr["ListpriceM2"].To<decimal>(0.0M) : 0,
                        ListpriceM3 = dr["ListpriceM3"] != null ? dr["ListpriceM3"].To<decimal>(0.0M) : 0,
                        ListpriceM4 = dr["ListpriceM4"] != null ? dr["ListpriceM4"].To<decimal>(0.0M) : 0,
                        ListpriceM5 = dr["ListpriceM5"] != null ? dr["ListpriceM5"].To<decimal>(0.0M) : 0,
                        ListpriceM6 = dr["ListpriceM6"] != null ? dr["ListpriceM6"].To<decimal>(0.0M) : 0,
                        ListpriceM7 = dr["ListpriceM7"] != null ? dr["ListpriceM7"].To<decimal>(0.0M) : 0,
                        ListpriceM8 = dr["ListpriceM8"] != null ? dr["ListpriceM8"].To<decimal>(0.0M) : 0,
                        ListpriceM9 = dr["ListpriceM9"] != null ? dr["ListpriceM9"].To<decimal>(0.0M) : 0,
                        ListTotal = dr["ListTotal"] != null ? dr["ListTotal"].To<decimal>(0.0M) : 0,
                        TDirtDP = dr["TDirtDP"] != null ? dr["TDirtDP"].To<decimal>(0.0M) : 0,
                        TFilterDp = dr["TFilterDp"] != null ? dr["TFilterDp"].To<decimal>(0.0M) : 0,
                        TCoolDp = dr["TCoolDp"] != null ? dr["TCoolDp"].To<decimal>(0.0M) : 0,
                        THeatDp = dr["THeatDp"] != null ? dr["THeatDp"].To<decimal>(0.0M) : 0,
                        TReheatDp = dr["TReheatDp"] != null ? dr["TReheatDp"].To<decimal>(0.0M) : 0,
                        TWheelDp = dr["TWheelDp"] != null ? dr["TWheelDp"].To<decimal>(0.0M) : 0,
                        TotalDp1 = dr["TotalDp1"] != null ? dr["TotalDp1"].To<decimal>(0.0M) : 0,
                        TotalDp2 = dr["TotalDp2"] != null ? dr["TotalDp2"].To<decimal>(0.0M) : 0,
                        OADB0 = dr["OADB0"] != null ? dr["OADB0"].To<decimal>(0.0M) : 0,
                        OAWB0 = dr["OAWB0"] != null ? dr["OAWB0"].To<decimal>(0.0M) : 0,
                        OADB1 = dr["OADB1"] != null ? dr["OADB1"].To<decimal>(0.0M) : 0,
                        OAWB1 = dr["OAWB1"] != null ? dr["OAWB1"].To<decimal>(0.0M) : 0,
                        RADB0 = dr["RADB0"] != null ? dr["RADB0"].To<decimal>(0.0M) : 0,
                        RAWB0 = dr["RAWB0"] != null ? dr["RAWB0"].To<decimal>(0.0M) : 0,
                        RADB1 = dr["RADB1"] != null ? dr["RADB1"].To<decimal>(0.0M) : 0,
                        RAWB1 = dr["RAWB1"] != null ? dr["RAWB1"].To<decimal>(0.0M) : 0,
                        SACFM = dr["SACFM"] != null ? dr["SACFM"].To<decimal>(0.0M) : 0,
                        RABPCFM = dr["RABPCFM"] != null ? dr["RABPCFM"].To<decimal>(0.0M) : 0,
                        MXBPCFM = dr["MXBPCFM"] != null ? dr["MXBPCFM"].To<decimal>(0.0M) : 0,
                        DesireDB0 = dr["DesireDB0"] != null ? dr["DesireDB0"].To<decimal>(0.0M) : 0,
                        RelHM = dr["RelHM"] != null ? dr["RelHM"].To<decimal>(0.0M) : 0,
                        SAESP = dr["SAESP"] != null ? dr["SAESP"].To<decimal>(0.0M) : 0,
                        EAESP = dr["EAESP"] != null ? dr["EAESP"].To<decimal>(0.0M) : 0,
                        Altitude = dr["Altitude"] != null ? dr["Altitude"].To<decimal>(0.0M) : 0,
                        ReturnFanData_2 = dr.To<string>("ReturnFanData_2"),
                        PR2_Code = dr.To<string>("PR2_Code"),
                        HeatGPM2 = dr["HeatGPM2"] != null ? dr["HeatGPM2"].To<decimal>(0.0M) : 0,
                        HeatBuildPD = dr["HeatBuildPD"] != null ? dr["HeatBuildPD"].To<decimal>(0.0M) : 0,
                        HeatInitTemp = dr["HeatInitTemp"] != null ? dr["HeatInitTemp"].To<decimal>(0.0M) : 0,
                        HeatFinalTemp = dr["HeatFinalTemp"] != null ? dr["HeatFinalTemp"].To<decimal>(0.0M) : 0,
                        HeatExternalVol = dr["HeatExternalVol"] != null ? dr["HeatExternalVol"].To<decimal>(0.0M) : 0,
                        HeatPipingOpWeight = dr["HeatPipingOpWeight"] != null ? dr["HeatPipingOpWeight"].To<decimal>(0.0M) : 0,
                        HeatPipingShipWeight = dr["HeatPipingShipWeight"] != null ? dr["HeatPipingShipWeight"].To<decimal>(0.0M) : 0,
                        HeatPipingPrice = dr["HeatPipingPrice"] != null ? dr["HeatPipingPrice"].To<decimal>(0.0M) : 0,
                        ReducedCFM = dr["ReducedCFM"] != null ? dr["ReducedCFM"].To<int>(0) : 0,
                        ReducedOACFM = dr["ReducedOACFM"] != null ? dr["ReducedOACFM"].To<int>(0) : 0,
                        ReducedMADB = dr["ReducedMADB"] != null ? dr["ReducedMADB"].To<decimal>(0.0M) : 0,
                        ReducedMAWB = dr["ReducedMAWB"] != null ? dr["ReducedMAWB"].To<decimal>(0.0M) : 0,
                        V208 = dr.To<short?>("V208"),
                        OutsideSP = dr["OutsideSP"] != null ? dr["OutsideSP"].To<decimal>(0.0M) : 0,
                        ExhaustSP = dr["ExhaustSP"] != null ? dr["ExhaustSP"].To<decimal>(0.0M) : 0,
                        OAESP = dr["OAESP"] != null ? dr["OAESP"].To<decimal>(0.0M) : 0,
                        EXAESP = dr["EXAESP"] != null ? dr["EXAESP"].To<decimal>(0.0M) : 0,
                        DraftUnit = dr.To<bool>("DraftUnit"),
                        CompCap = dr["CompCap"] != null ? dr["CompCap"].To<decimal>(0.0M) : 0,
                        SplitSysID = dr.To<string>("SplitSysID"),
                        HeatSizing = dr.To<short?>("HeatSizing"),
                        DischargeLoss = dr["DischargeLoss"] != null ? dr["DischargeLoss"].To<decimal>(0.0M) : 0,
                        SuctionLoss = dr["SuctionLoss"] != null ? dr["SuctionLoss"].To<decimal>(0.0M) : 0,
                        LiquidLoss = dr["LiquidLoss"] != null ? dr["LiquidLoss"].To<decimal>(0.0M) : 0,
                        LineSizeData = dr.To<string>("LineSizeData"),

                        FLLeavingTemp = dr["FLLeavingTemp"] != null ? dr["FLLeavingTemp"].To<decimal>(0.0M) : 0,
                        WSE_Operation = dr["WSE_Operation"] != null ? dr["WSE_Operation"].To<int>(0) : 0,
                        WSE_FLTemp = dr["WSE_FLTemp"] != null ? dr["WSE_FLTemp"].To<decimal>(0.0M) : 0,
                        DesireGasDB0 = dr["DesireGasDB0"] != null ? dr["DesireGasDB0"].To<decimal>(0.0M) : 0,
                        MinVAVSP = dr["MinVAVSP"] != null ? dr["MinVAVSP"].To<decimal>(0.0M) : 0,
                        PreHeatLVTemp = dr["PreHeatLVTemp"] != null ? dr["PreHeatLVTemp"].To<decimal>(0.0M) : 0,
                        OptElectricPreheat = dr.To<short?>("OptElectricPreheat"),
                        SST = dr["SST"] != null ? dr["SST"].To<decimal>(0.0M) : 0,
                        PreheatFlag = dr["PreheatFlag"] != null ? dr["PreheatFlag"].To<decimal>(0.0M) : 0,
                        Starty = dr["Starty"] != null ? dr["Starty"].To<decimal>(0.0M) : 0, //NEW VERSION 24023 FEATURE NOTES
                        EntWb1 = dr["EntWb1"] != null ? dr["EntWb1"].To<decimal>(0.0M) : 0,
                        LvgWb1 = dr["LvgWb1"] != null ? dr["LvgWb1"].To<decimal>(0.0M) : 0,
                        LvgWbPH1 = dr["LvgWbPH1"] != null ? dr["LvgWbPH1"].To<decimal>(0.0M) : 0,
                        LVGDB0 = dr["LVGDB0"] != null ? dr["LVGDB0"].To<decimal>(0.0M) : 0,
                        LVGWB0 = dr["LVGWB0"] != null ? dr["LVGWB0"].To<decimal>(0.0M) : 0,
                        MotorBtu = dr["MotorBtu"] != null ? dr["MotorBtu"].To<decimal>(0.0M) : 0,
                        TotalExhaustDP = dr["TotalExhaustDP"] != null ? dr["TotalExhaustDP"].To<decimal>(0.0M) : 0,
                        RADamperDP = dr["RADamperDP"] != null ? dr["RADamperDP"].To<decimal>(0.0M) : 0,
                        EXADamperDP = dr["EXADamperDP"] != null ? dr["EXADamperDP"].To<decimal>(0.0M) : 0,
                        OADamperDP = dr["OADamperDP"] != null ? dr["OADamperDP"].To<decimal>(0.0M) : 0,
                        SupplyFanSPData = dr.To<string>("SupplyFanSPData"),
                        ReturnFanSPData = dr.To<string>("ReturnFanSPData"),
                        ExhaustFanSPData = dr.To<string>("ExhaustFanSPData"),
                        Multiplier = dr["Multiplier"] != null ? dr["Multiplier"].To<int>(0) : 0,
                        StockOrderID = dr.To<string>("StockOrderID"),
                        ModelID = dr.To<string>("ModelID"),
                        AvailableDate = dr.GetNullableDate("AvailableDate"),

                        //NEW VERSION 18015
                        ReducedMADBHeat = dr["ReducedMADBHeat"] != null ? dr["ReducedMADBHeat"].To<decimal>(0.0M) : 0,
                        ReducedMAWBHeat = dr["ReducedMAWBHeat"] != null ? dr["ReducedMAWBHeat"].To<decimal>(0.0M) : 0,
                        SelectedFanSpeed = dr.To<string>("SelectedFanSpeed"),
                        SelectedFanSpeedPartialLoad = dr.To<string>("SelectedFanSpeedPartialLoad"),

                        #region Ecat Db

                        LastModifiedDate = dr.To<DateTime>("LastModifiedDate"),

                        #endregion

                        #region Cloud Db

                        OrderGUID = dr.To<Guid>("OrderGUID"),
                        OrderDetailGUID = dr.To<Guid>("OrderDetailGUID"),
                        CrudType = GetCrudType(dr),
                        IsDeleted = dr.To<bool>("IsDeleted"),
                        IsRecycled = dr.To<bool>("IsRecycled")

                        #endregion
                    };

                    lstOrderDetails.Add(orderDetail);
                }
                catch (Exception)
                {
                    continue;
                }
            }

            return lstOrderDetails;
        }

        /// <summary>
        /// Maps CEL module rows. ModulePosition is read from the ModuleTierP column, and ModuleType
        /// is set to a fixed name so both module kinds can share the UnitModuleDetail type.
        /// </summary>
        public static List<UnitModuleDetail> ToCelModuleDetails(DataTable dt)
        {
            var lstCelModuleDetails = new List<UnitModuleDetail>();

            foreach (DataRow dr in dt.AsEnumerable())
            {
                try
                {
                    // Failed rows are skipped like in the other mappers; RPM, EntHGRHDB and
                    // EntHGRHWB are read as non-nullable values here.
                    var cel = new UnitModuleDetail
                    {
                        JobID = dr.To<int>("JobID"),
                        ItemNo = dr.To<int>("ItemNo"),
                        ModuleID = dr.To<string>("ModuleID"),
                        ModulePosition = dr.To<string>("ModuleTierP"),

                        Det3 = dr.To<string>("Det3"),
                        Det4 = dr.To<string>("Det4"),
                        Det5 = dr.To<string>("Det5"),
                        Det6 = dr.To<string>("Det6"),
                        Det7 = dr.To<string>("Det7"),
                        Det8 = dr.To<string>("Det8"),
                        ModuleDetail = dr.To<string>("ModuleDetail"),
                        Startx = dr.To<decimal?>("Startx"),
                        Length = dr.To<decimal?>("Length"),
                        Height = dr.To<decimal?>("Height"),
                        Width = dr.To<decimal?>("Width"),
                        Clearance = dr.To<string>("Clearance"),
                        Listprice = dr.To<decimal?>("Listprice"),
                        BTU0 = dr.To<decimal?>("BTU0"),
                        BTURH0 = dr.To<decimal?>("BTURH0"),
                        QS0 = dr.To<decimal?>("QS0"),
                        Glycol = dr.To<decimal?>("Glycol"),
                        GPM0 = dr.To<decimal?>("GPM0"),
                        EntFldT0 = dr.To<decimal?>("EntFldT0"),
                        LvgFldT0 = dr.To<decimal?>("LvgFldT0"),
                        FldPD0 = dr.To<decimal?>("FldPD0"),
                        EntDB0 = dr.To<decimal?>("EntDB0"),
                        EntWB0 = dr.To<decimal?>("EntWB0"),
                        LvgDB0 = dr.To<decimal?>("LvgDB0"),
                        LvgWB0 = dr.To<decimal?>("LvgWB0"),
                        SQFT0 = dr.To<decimal?>("SQFT0"),
                        BTU1 = dr.To<decimal?>("BTU1"),
                        BTUPH1 = dr.To<decimal?>("BTUPH1"),
                        EntFldT1 = dr.To<decimal?>("EntFldT1"),
                        LvgFldT1 = dr.To<decimal?>("LvgFldT1"),
                        FldPD1 = dr.To<decimal?>("FldPD1"),
                        GPM1 = dr.To<decimal?>("GPM1"),
                        EntDB1 = dr.To<decimal?>("EntDB1"),
                        LvgDBPH1 = dr.To<decimal?>("LvgDBPH1"),
                        LvgDB1 = dr.To<decimal?>("LvgDB1"),
                        SQFT1 = dr.To<decimal?>("SQFT1"),
                        FLA = dr.To<decimal?>("FLA"),
                        BHP = dr.To<decimal?>("BHP"),
                        RPM = dr.To<int>("RPM"),
                        DirtDp = dr.To<decimal?>("DirtDp"),
                        Starty = dr.To<decimal?>("Starty"),
                        EntWb1 = dr.To<decimal?>("EntWb1"),
                        LvgWb1 = dr.To<decimal?>("LvgWb1"),
                        LvgWbPH1 = dr.To<decimal?>("LvgWbPH1"),
                        QS1 = dr.To<string>("QS1"),
                        Duct = dr.To<string>("Duct"),
                        Circuit0 = dr.To<string>("Circuit0"),
                        Circuit1 = dr.To<string>("Circuit1"),
                        Weight = dr.To<string>("Weight"),
                        EntCFM = dr.To<string>("EntCFM"),
                        LvgCFM = dr.To<string>("LvgCFM"),
                        Glycol1 = dr.To<string>("Glycol1"),
                        LvgDbPc0 = dr.To<string>("LvgDbPc0"),
                        LvgWbPc0 = dr.To<string>("LvgWbPc0"),
                        ConnSz = dr.To<string>("ConnSz"),
                        EntHGRHDB = dr.To<decimal>("EntHGRHDB"),
                        EntHGRHWB = dr.To<decimal>("EntHGRHWB"),
                        IsConnectedToCU = dr.To<bool>("IsConnectedToCU"),
                        CUBTU0 = dr.To<decimal?>("CUBTU0"),
                        CUEntDB0 = dr.To<decimal?>("CUEntDB0"),
                        CUEntWB0 = dr.To<decimal?>("CUEntWB0"),
                        CULvgDB0 = dr.To<decimal?>("CULvgDB0"),
                        CULvgWB0 = dr.To<decimal?>("CULvgWB0"),
                        CUBTU1 = dr.To<decimal?>("CUBTU1"),
                        CUEntDB1 = dr.To<decimal?>("CUEntDB1"),
                        CUEntWB1 = dr.To<decimal?>("CUEntWB1"),
                        CULvgDB1 = dr.To<decimal?>("CULvgDB1"),
                        CULvgWB1 = dr.To<decimal?>("CULvgWB1"),

                        #region Ecat Db

                        LastModifiedDate = dr.To<DateTime>("LastModifiedDate"),

                        #endregion

                        #region Cloud Db

                        OrderGUID = dr.To<Guid>("OrderGUID"),
                        UnitModuleDetailGUID = dr.To<Guid>("UnitModuleDetailGUID"),
                        OrderDetailGUID = dr.To<Guid>("OrderDetailGUID"),
                        IsDeleted = dr.To<bool>("IsDeleted"),
                        ModuleType = "CEL_ModuleDetail",
                        CrudType = GetCrudType(dr)

                        #endregion
                    };

                    lstCelModuleDetails.Add(cel);
                }
                catch (Exception)
                {
                    continue;
                }
            }

            return lstCelModuleDetails;
        }

        /// <summary>
        /// Maps M3 module rows. It reads ModulePosition directly, adds ModuleName, IconImage and
        /// Split, and reads several readings as non-nullable decimals, unlike the CEL mapper.
        /// </summary>
        public static List<UnitModuleDetail> ToM3ModuleDetails(DataTable dt)
        {
            var lstM3ModuleDetails = new List<UnitModuleDetail>();
            foreach (DataRow dr in dt.AsEnumerable())
            {
                try
                {
                    // ModuleType gets the M3 name so later code can tell the module kinds apart
                    // within one UnitModuleDetail list.
                    var m3 = new UnitModuleDetail
                    {
                        JobID = dr.To<int>("JobID"),
                        ItemNo = dr.To<int>("ItemNo"),
                        ModuleID = dr.To<string>("ModuleID"),
                        ModulePosition = dr.To<string>("ModulePosition"),

                        ModuleDetail = dr.To<string>("ModuleDetail"),
                        ModuleName = dr.To<string>("ModuleName"),
                        IconImage = dr.To<int>("IconImage"),
                        Split = dr.To<bool>("Split"),
                        Length = dr.To<decimal?>("Length"),
                        Height = dr.To<decimal?>("Height"),
                        Width = dr.To<decimal?>("Width"),
                        Clearance = dr.To<string>("Clearance"),
                        Listprice = dr.To<decimal>("Listprice"),
                        BTU0 = dr.To<decimal>("BTU0"),
                        BTURH0 = dr.To<decimal?>("BTURH0"),
                        QS0 = dr.To<decimal>("QS0"),
                        Glycol = dr.To<decimal>("Glycol"),
                        GPM0 = dr.To<decimal>("GPM0"),
                        EntFldT0 = dr.To<decimal>("EntFldT0"),
                        LvgFldT0 = dr.To<decimal>("LvgFldT0"),
                        FldPD0 = dr.To<decimal>("FldPD0"),
                        EntDB0 = dr.To<decimal>("EntDB0"),
                        EntWB0 = dr.To<decimal>("EntWB0"),
                        LvgDB0 = dr.To<decimal>("LvgDB0"),
                        LvgWB0 = dr.To<decimal>("LvgWB0"),
                        SQFT0 = dr.To<decimal>("SQFT0"),
                        BTU1 = dr.To<decimal>("BTU1"),
                        BTUPH1 = dr.To<decimal?>("BTUPH1"),
                        EntFldT1 = dr.To<decimal>("EntFldT1"),
                        LvgFldT1 = dr.To<decimal>("LvgFldT1"),
                        FldPD1 = dr.To<decimal>("FldPD1"),
                        GPM1 = dr.To<decimal>("GPM1"),
                        EntDB1 = dr.To<decimal>("EntDB1"),
                        LvgDBPH1 = dr.To<decimal?>("LvgDBPH1"),
                        LvgDB1 = dr.To<decimal>("LvgDB1"),
                        SQFT1 = dr.To<decimal>("SQFT1"),
                        FLA = dr.To<decimal?>("FLA"),
                        BHP = dr.To<decimal?>("BHP"),
                        RPM = dr.To<int?>("RPM"),
                        DirtDp = dr.To<decimal>("DirtDp"),
                        EntWb1 = dr.To<decimal>("EntWb1"),
                        LvgWb1 = dr.To<decimal>("LvgWb1"),
                        LvgWbPH1 = dr.To<decimal?>("LvgWbPH1"),
                        QS1 = dr.To<string>("QS1"),
                        Duct = dr.To<string>("Duct"),
                        Circuit0 = dr.To<string>("Circuit0"),
                        Circuit1 = dr.To<string>("Circuit1"),
                        Weight = dr.To<string>("Weight"),
                        EntCFM = dr.To<string>("EntCFM"),
                        LvgCFM = dr.To<string>("LvgCFM"),
                        Glycol1 = dr.To<string>("Glycol1"),
                        LvgDbPc0 = dr.To<string>("LvgDbPc0"),
                        LvgWbPc0 = dr.To<string>("LvgWbPc0"),
                        ConnSz = dr.To<string>("ConnSz"),

                        #region Ecat Db

                        LastModifiedDate = dr.To<DateTime>("LastModifiedDate"),

                        #endregion

                        #region Cloud Db

                        OrderGUID = dr.To<Guid>("OrderGUID"),
                        UnitModuleDetailGUID = dr.To<Guid>("UnitModuleDetailGUID"),
                        OrderDetailGUID = dr.To<Guid>("OrderDetailGUID"),
                        IsDeleted = dr.To<bool>("IsDeleted"),
                        ModuleType = "M3_ModuleDetail",
                        CrudType = GetCrudType(dr)

                        #endregion
                    };

                    lstM3ModuleDetails.Add(m3);
                }
                catch (Exception)
                {
                    continue;
                }
            }

            return lstM3ModuleDetails;
        }

        /// <summary>
        /// Classifies a row for upload. Deletion wins first, then a never-uploaded row is an
        /// insert, then a change made after the last upload is an update; anything else gets "N/A".
        /// </summary>
        private static string GetCrudType(DataRow row)
        {
            var lastModifiedDate = row.To<DateTime>("LastModifiedDate");
            var lastUploadedDate = row.To<DateTime>("LastUploadedDate");
            // A deleted row yields DELETE even if it was never uploaded, so ProcessUploadResponse
            // removes it locally after the server accepts it.
            if (row.To<bool>("IsDeleted"))
                return DeletedType;

            // A LastUploadedDate equal to _minDateValue counts as never uploaded.
            if (lastUploadedDate == _minDateValue) //never been uploaded
                return InsertType;

            // For example, modified at 10:05 and uploaded at 10:00 gives UPDATE, while the same
            // time on both gives "N/A".
            if (lastModifiedDate.CompareTo(lastUploadedDate) > 0)
                return UpdateType;

            return "N/A";
        }

        /// <summary>
        /// For tables without date columns: deleted rows are DELETE and everything else INSERT.
        /// </summary>
        private static string GetCrudTypeNoDate(DataRow row)
        {
            return row.To<bool>("IsDeleted") 
                    ? DeletedType 
                    : InsertType; //assume it was inserted since no updated dated in child table
        }

        // Get only on updated records
        public static List<CreditInfo> CreditInfosGetForUpload(IDbConnection orderConnection = null)
        {
            // Each of these GetForUpload methods runs GetDataForUpload for one table and maps the
            // rows with the ToWith extension, not with the To... mappers above. Each returns an
            // empty list when the table is null or has no rows.
            var creditInfos = new List<CreditInfo>();
            var dt = GetDataForUpload("CreditInfo", orderConnection);

            if (dt != null && dt.Rows.Count > 0)
            {
                creditInfos = dt.ToWith<List<CreditInfo>>();
            }

            return creditInfos;
        }

        public static List<UnitModuleDetail> CelModuleDetailsGetForUpload(IDbConnection orderConnection = null)
        {
            var celModuleDetails = new List<UnitModuleDetail>();
            // The module table is passed as Cel_ModuleDetail, so it goes through the JobID join
            // branch of GetDataForUpload.
            var dt = GetDataForUpload("Cel_ModuleDetail", orderConnection);

            if (dt != null && dt.Rows.Count > 0)
            {
                celModuleDetails = dt.ToWith<List<UnitModuleDetail>>();
            }

            return celModuleDetails;
        }

        public static List<UnitModuleDetail> M3ModuleDetailsGetForUpload(IDbConnection orderConnection = null)
        {
            var m3ModuleDetails = new List<UnitModuleDetail>();
            var dt = GetDataForUpload("M3_ModuleDetail", orderConnection);

            if (dt != null && dt.Rows.Count > 0)
            {
                m3ModuleDetails = dt.ToWith<List<UnitModuleDetail>>();
            }

            return m3ModuleDetails;
        }

        public static List<OrderHeader> OrderHeadersGetForUpload(IDbConnection orderConnection = null)
        {
            var orderHeaders = new List<OrderHeader>();
            // Header rows use the header-only branch of GetDataForUpload, filtered on the header's
            // own dates.
            var dt = GetDataForUpload("OrderHeader", orderConnection);

            if (dt != null && dt.Rows.Count > 0)
            {
                orderHeaders = dt.ToWith<List<OrderHeader>>();
            }

            return orderHeaders;
        }

        public static List<OrderDetail> OrderDetailsGetForUpload(IDbConnection orderConnection = null)
        {
            var orderDetails = new List<OrderDetail>();
            var dt = GetDataForUpload("OrderDetail", orderConnection);

            if (dt != null && dt.Rows.Count > 0)
            {
                orderDetails = dt.ToWith<List<OrderDetail>>();
            }

            return orderDetails;
        }

        public static List<OrderDetailTag> OrderDetailTagsGetForUpload(IDbConnection orderConnection = null)
        {
            var orderDetailTags = new List<OrderDetailTag>();
            // Tags use the OrderGuid join, so tags are selected whenever their header has changed.
            var dt = GetDataForUpload("OrderDetailTag", orderConnection);

            if (dt != null && dt.Rows.Count > 0)
            {
                orderDetailTags = dt.ToWith<List<OrderDetailTag>>(); 
            }

            return orderDetailTags;
        }

        public static List<OrderStatus> OrderStatusesGetForUpload(IDbConnection orderConnection = null)
        {
            var orderStatuses = new List<OrderStatus>();
            var dt = GetDataForUpload("OrderStatus", orderConnection);

            if (dt != null && dt.Rows.Count > 0)
            {
                orderStatuses = dt.ToWith<List<OrderStatus>>();
            }

            return orderStatuses;
        }

        public static List<SpecialInfo> SpecialInfosGetForUpload(IDbConnection orderConnection = null)
        {
            var specialInfos = new List<SpecialInfo>();
            var dt = GetDataForUpload("SpecialInfo", orderConnection);

            if (dt != null && dt.Rows.Count > 0)
            {
                specialInfos = dt.ToWith<List<SpecialInfo>>(); 
            }

            return specialInfos;
        }
        #endregion

        #region Authentication Service

        /// <summary>
        /// Sends the user name, password, machine name and program version to the server. The
        /// result is returned in both cases, and the class's credentials are only replaced when it
        /// is valid.
        /// </summary>
        public static AuthenticateUserResponse AuthenticateUser(string userName, string password)
        {
            var resp = UploadAuthenticationData(new AuthenticateUserRequest { UserName = userName, Password = password, Device = Environment.MachineName, ECATVersion = SettingHelper.EcatVersion});

            // Assigning the valid response runs the AuthenticationCredentials setter, which
            // updates ConnectionStatus and SettingHelper.Owner. The push connection is then
            // started without being awaited when a user guid came back. On failure only the
            // failure reason is copied onto the existing credentials, so the previous
            // authorization state is kept.
            if(resp.IsValid)
            {
                AuthenticationCredentials = resp;
                if (AuthenticationCredentials.UserGuid != default(Guid))
                {
                    StartSignalrAsync().ConfigureAwait(false);
                }
            }
            else
            {
                // show the reason on UI screen.
                AuthenticationCredentials.FailureReason = resp.FailureReason;
            }

            return resp;
        }

        /// <summary>
        /// True only when the object's exact type is a constructed List&lt;T&gt;. Subclasses of
        /// List&lt;T&gt; and other generic collections return false.
        /// </summary>
        public static bool IsGenericList(object o)
        {
            var oType = o.GetType();
            return (oType.IsGenericType && (oType.GetGenericTypeDefinition() == typeof(List<>)));
        }

        /// <summary>
        /// Wraps the authentication call so it does not throw. Offline and failed calls both return
        /// IsValid false with the ServerFailedResponse reason and the exception message.
        /// </summary>
        private static AuthenticateUserResponse UploadAuthenticationData(AuthenticateUserRequest request)
        {
            var response = new AuthenticateUserResponse();

            try
            {
                if (NetworkInterface.GetIsNetworkAvailable())
                {
                    response = PlatformService.Instance.AuthenticateUser(request);
                }
                else
                {
                    // Throwing here sends the offline case through the same catch block, so it
                    // gets the same connection-failure reason as a failed call.
                    throw new Exception("No outside network access is available at this time.");
                }
            }
            catch (Exception e)
            {
                response.IsValid = false;
                response.FailureReason = ServerFailedResponse;
                response.ErrorMessages = new[] { e.Message };
            }

            return response;
        }
        #endregion

        #region OrderService - ClearUpMyQueue
        /// <summary>
        /// Asks the server to delete the given download queue entries and returns its bool result.
        /// It returns false when offline, when not authorized or when the call throws.
        /// </summary>
        private static bool ClearUpMyQueue(List<int> downloadQueueId)
        {
            if (NetworkInterface.GetIsNetworkAvailable())
            {
                if (AuthenticationCredentials.IsUserAuthorized)
                {
                    try
                    {
                        var response = PlatformService.Instance.DeleteDownloadQueue(new DownloadQueueDeleteRequest()
                        {
                            DownloadQueueIds = downloadQueueId.ToArray()
                        });

                        return response;
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Collects the DownloadQueueID of every header, credit info, status and child row of every
        /// transfer into one list. Duplicate ids are kept, and null parts are skipped.
        /// </summary>
        private static List<int> GetDownloadQueueIds(OrderTransfer[] orderTransfers)
        {
            var downloadQueueIds = new List<int>();
            orderTransfers.ToList().ForEach(ot =>
            {
                if (ot.OrderHeader != null)
                {
                    downloadQueueIds.Add(ot.OrderHeader.DownloadQueueID);
                }
                if (ot.CreditInfo != null)
                {
                    downloadQueueIds.Add(ot.CreditInfo.DownloadQueueID);
                }
                if (ot.OrderDetails != null)
                {
                    downloadQueueIds.AddRange(ot.OrderDetails.Select(x => x.DownloadQueueID));
                }
                if (ot.CelModuleDetails != null)
                {
                    downloadQueueIds.AddRange(ot.CelModuleDetails.Select(x => x.DownloadQueueID));
                }
                if (ot.M3ModuleDetails != null)
                {
                    downloadQueueIds.AddRange(ot.M3ModuleDetails.Select(x => x.DownloadQueueID));
                }
                if (ot.OrderDetailTags != null)
                {
                    downloadQueueIds.AddRange(ot.OrderDetailTags.Select(x => x.DownloadQueueID));
                }
                if (ot.OrderStatus != null)
                {
                    downloadQueueIds.Add(ot.OrderStatus.DownloadQueueID);
                }
                if (ot.SpecialInfos != null)
                {
                    downloadQueueIds.AddRange(ot.SpecialInfos.Select(x => x.DownloadQueueID));
                }
            });

            return downloadQueueIds;
        }
        #endregion

        #region Share - OrderService
        /// <summary>
        /// Returns the server's list of users sharing the given orders. When offline, signed out or
        /// failing, it returns a new empty response, so the result is not null; failures are
        /// written to the file log.
        /// </summary>
        public static UserGetBySharedOrderResponse GetShareOrderUsers(List<Guid> orderGuids)
        {
            var response = new UserGetBySharedOrderResponse();
            if (NetworkInterface.GetIsNetworkAvailable())
            {
                if (AuthenticationCredentials.IsUserAuthorized)
                {
                    try
                    {
                        var request = new UserGetBySharedOrderRequest { OrderGuid = orderGuids.ToArray() };
                        return PlatformService.Instance.GetUsersBySharedOrder(request);
                    }
                    catch (Exception ex)
                    {
                        EcatWindowsBinder.FileLogger.LogError(ex.Message,
                            $"Can't connect to QUANOTO servers.  Please try again later.", "GetUsersBySharedOrder Error");
                    }
                }
            }

            return response;
        }

        /// <summary>
        /// Builds the request from a rep number and order guids, then calls the private overload.
        /// </summary>
        public static UsersNotSharingOrderByRepFirmResponse GetNotShareOrderUsers(string repNo, List<Guid> orderGuids)
        {
            var request = new UsersNotSharingOrderByRepFirmRequest { OrderGuids = orderGuids.ToArray(), RepNumberInput = repNo };

            return GetNotShareOrderUsers(request);
        }

        /// <summary>
        /// Same pattern as GetShareOrderUsers: the server response on success, otherwise a new
        /// empty response, with exceptions written to the file log.
        /// </summary>
        private static UsersNotSharingOrderByRepFirmResponse GetNotShareOrderUsers(UsersNotSharingOrderByRepFirmRequest request)
        {
            var response = new UsersNotSharingOrderByRepFirmResponse();
            if (NetworkInterface.GetIsNetworkAvailable())
            {
                if (AuthenticationCredentials.IsUserAuthorized)
                {
                    try
                    {
                        response = PlatformService.Instance.GetUsersNotSharingOrderByRepFirm(request);
                    }
                    catch (Exception ex)
                    {
                        EcatWindowsBinder.FileLogger.LogError(ex.Message,
                            $"Can't connect to QUANOTO servers.  Please try again later.", "GetNotShareOrderUsers Error");
                    }
                }
            }

            return response;
        }

        /// <summary>
        /// The network and authorization checks are inside the try block here. An empty response is
        /// returned when either fails or the call throws.
        /// </summary>
        private static SharedOrderUserResponse GetSaveShareOrderResponse(SaveShareOrderUserRequest request)
        {
            var response = new SharedOrderUserResponse();
            try
            {
                if (NetworkInterface.GetIsNetworkAvailable())
                {
                    if (AuthenticationCredentials.IsUserAuthorized)
                    {
                        response = PlatformService.Instance.SaveSharedOrderUser(request);
                    }
                }
            }
            catch (Exception ex)
            {
                EcatWindowsBinder.FileLogger.LogError(ex.Message,
                    $"Can't connect to QUANOTO servers.  Please try again later.", "GetSaveShareOrderResponse Error");
            }

            return response;
        }

        /// <summary>
        /// Passes a ready-made request straight to GetSaveShareOrderResponse.
        /// </summary>
        public static SharedOrderUserResponse SaveShareOrderUsers(SaveShareOrderUserRequest authRequest)
        {
            return GetSaveShareOrderResponse(authRequest);
        }

        /// <summary>
        /// Copies the guid and user lists into arrays for the request; null lists throw before any
        /// network check.
        /// </summary>
        public static SharedOrderUserResponse SaveShareOrderUsers(List<Guid> orderGuids, List<UserGetBySharedOrderResult> users)
        {
            var request = new SaveShareOrderUserRequest { OrderGuids = orderGuids.ToArray(), Users = users.ToArray() };
            return GetSaveShareOrderResponse(request);
        }

        /// <summary>
        /// Unshares users on the server. It returns a new empty response when offline, signed out
        /// or failing, and logs exceptions to the file log.
        /// </summary>
        public static UnShareUserResponse UnShareUser(UnShareUserRequest request)
        {
            var response = new UnShareUserResponse();
            try
            {
                if (NetworkInterface.GetIsNetworkAvailable())
                {
                    if (AuthenticationCredentials.IsUserAuthorized)
                    {
                        response = PlatformService.Instance.UnShareUser(request);
                    }
                }
            }
            catch (Exception ex)
            {
                EcatWindowsBinder.FileLogger.LogError(ex.Message,
                    $"Can't connect to QUANOTO servers.  Please try again later.", "UnShareUser Error");
            }

            return response;
        }
        #endregion

        /// <summary>
        /// Registers four handler pairs with the notification service. Each name must match a case
        /// in ProcessSynchronizationEvent's switch, or that event's payload is dropped.
        /// </summary>
        public static async Task StartSignalrAsync()
        {
            await NotificationService.Instance?.StartSignalrAsync(
                new [] {
                    GetUpdateOrderStatusHandler(),
                    GetEcatOrderUpdatedHandler(),
                    GetEcatSharedOrderHandler(),
                    GetAddedCommentHandler()
                });
           
        }

        /// <summary>
        /// Every push handler ends up here. The event is queued first, and then the first caller to
        /// find no drain running processes queued events one by one on its own thread.
        /// </summary>
        private static void ProcessSynchronizationEvent(string eventName, object param)
        {
            // Enqueue the events to In-Memory Queue
            _synchronizationEvents.Enqueue(new KeyValuePair<string, object>(eventName, param));


            // A caller arriving during a drain returns right after enqueuing; the running loop
            // picks up its event.
            if (_isProcessingEvents) { return; }

            _isProcessingEvents = true;

            // Dispatch is sequential, but the order-status, order-updated and shared-order
            // handlers are async void. Each returns at its first await, so later events can start
            // before an earlier one finishes. DoAddedCommentEvent runs to completion before the
            // loop continues.
            while (_synchronizationEvents.Count > 0)
            {
                try
                {
                    // An empty queue returned by TryDequeue ends the loop even if Count was
                    // positive when checked.
                    if (!_synchronizationEvents.TryDequeue(out KeyValuePair<string, object> data))
                    {
                        break;
                    }

                    switch (data.Key)
                    {
                        case "OnUpdateOrderStatusHandler":
                            DoUpdateOrderStatusEvent(data.Value);
                            break;
                        case "OnEcatOrderUpdatedHandler":
                            DoEcatOrderUpdatedEvent(data.Value);
                            break;
                        case "OnEcatSharedOrderHandler":
                            DoEcatSharedOrderEvent(data.Value);
                            break;
                        case "OnCrudCommentHandler":
                            DoAddedCommentEvent(data.Value);
                            break;
                        // Names that match no case are dropped, and the loop moves to the next
                        // event.
                        default:
                            continue;
                    }
                }
                catch (Exception)
                {
                    // The flag is cleared, but the loop keeps draining while events remain; the
                    // flag is cleared again after the loop.
                    _isProcessingEvents = false;
                }
            }

            _isProcessingEvents = false;
        }

        #region Processing Synchronization Events

        /// <summary>
        /// Pairs a hub event name with a callback that queues the payload under the same name. The
        /// string appears twice here and must also match the switch case in
        /// ProcessSynchronizationEvent.
        /// </summary>
        public static KeyValuePair<string, Action<object>> GetUpdateOrderStatusHandler()
        {
            return new KeyValuePair<string, Action<object>>("OnUpdateOrderStatusHandler", rs =>
            {
                ProcessSynchronizationEvent("OnUpdateOrderStatusHandler", rs);
            });
        }

        /// <summary>
        /// Same pattern for order-updated pushes, dispatched to DoEcatOrderUpdatedEvent.
        /// </summary>
        public static KeyValuePair<string, Action<object>> GetEcatOrderUpdatedHandler()
        {
            return new KeyValuePair<string, Action<object>>("OnEcatOrderUpdatedHandler", rs =>
            {
                ProcessSynchronizationEvent("OnEcatOrderUpdatedHandler", rs);
            });
        }

        /// <summary>
        /// Same pattern for shared-order pushes, dispatched to DoEcatSharedOrderEvent.
        /// </summary>
        public static KeyValuePair<string, Action<object>> GetEcatSharedOrderHandler()
        {
            return new KeyValuePair<string, Action<object>>("OnEcatSharedOrderHandler", rs =>
            {
                ProcessSynchronizationEvent("OnEcatSharedOrderHandler", rs);
            });
        }

        /// <summary>
        /// Same pattern for comment pushes; the name is OnCrudCommentHandler, which the switch
        /// routes to DoAddedCommentEvent.
        /// </summary>
        public static KeyValuePair<string, Action<object>> GetAddedCommentHandler()
        {
            return new KeyValuePair<string, Action<object>>("OnCrudCommentHandler", rs =>
            {
                ProcessSynchronizationEvent("OnCrudCommentHandler", rs);
            });
        }

        /// <summary>
        /// Handles a status-change push. A single notification chooses an event by its status.
        /// Several notifications raise a revision event if any of them is a revision return, then
        /// ask the server for the order's current status. Every notification is then stored locally
        /// and confirmed to the server.
        /// </summary>
        private static async void DoUpdateOrderStatusEvent(object rs)
        {
            try
            {
                OnAppActivityUpdatingAsync(ConnectionStatusEnum.DoUpdateOrderStatus);

                // The payload is cast to System.Text.Json's JsonElement; any other payload type
                // throws, and the catch logs it and reports ActivityFailed.
                var data = ((JsonElement)rs).To<NotificationGroup>();

                if (data.Notifications.Any())
                {
                    if (data.Notifications.Count == 1 && data.Notifications.First() is var notification)
                    {
                        switch (notification.StatusId)
                        {
                            // RevReturnUnLocked raises the revision event with the revision infos
                            // of the first notification that has any.
                            case (int)OrderStatusEnum.RevReturnUnLocked:
                                // Re-connect only called by RevisionAdmin  
                                OnRevisionReceivedHandler?.Invoke(new object(), new OrderEventArg
                                {
                                    OrderGuid = data.OrderGuid,
                                    RevisionInfos = data.Notifications.FirstOrDefault(n => n.RevisionInfos.Any())?.RevisionInfos
                                });
                                break;
                            // The two detail-lock statuses only raise a lock-state change. Other
                            // statuses pass their status id and creation date on.
                            case (int)OrderStatusEnum.RevDetailsUnLocked:
                                OnStatusUpdatedHandler?.Invoke(new object(), new OrderEventArg
                                {
                                    OrderGuid = data.OrderGuid,
                                    IsLocked = false
                                });
                                break;
                            case (int)OrderStatusEnum.RevDetailsLocked:
                                OnStatusUpdatedHandler?.Invoke(new object(), new OrderEventArg
                                {
                                    OrderGuid = data.OrderGuid,
                                    IsLocked = true
                                });
                                break;
                            default:
                                OnStatusUpdatedHandler?.Invoke(new object(), new OrderEventArg
                                {
                                    OrderGuid = data.OrderGuid,
                                    StatusId = notification.StatusId,
                                    ModifiedDate = notification.CreatedDate
                                });

                                break;
                        }
                        
                        // Confirmations are started without being awaited, so a failing
                        // confirmation is not caught here.
                        data.Notifications.ForEach(n => 
                        {
                            OrderServices.InsertNotification(n.OrderGuid, n.Message, n.CreatedBy, n.CreatedDate.To<DateTime>(), statusId: n.StatusId);
                            PlatformService.Instance.ConfirmedAsync(n.NotificationId);
                            OnNotificationUpdated?.Invoke(null, EventArgs.Empty);
                        });
                    }
                    else
                    {
                         // With several notifications, the first one supplies the status id and
                         // date for the status event below.
                         var notificationDto = data.Notifications.First();
                        
                        // Do what need to be done for revision-received
                        if (data.Notifications.Any(n => n.StatusId == (int)OrderStatusEnum.RevReturnUnLocked))
                        {
                            OnRevisionReceivedHandler?.Invoke(new object(), new OrderEventArg
                            {
                                OrderGuid = data.OrderGuid,
                                RevisionInfos = data.Notifications.FirstOrDefault(n => n.RevisionInfos.Any())?.RevisionInfos
                            });
                        }

                       // The status event is raised only when the server reports the order as
                       // Ordered, Credited or Cancelled. For example, two notifications for an
                       // order the server shows as Ordered raise an event carrying the first
                       // notification's status, even if the second differs.
                       var clOrderStatusEnum =  (await PlatformService.Instance.GetOrderByAsync(data.OrderGuid)).Order.OrderStatus.StatusID;

                       if (clOrderStatusEnum == (int)OrderStatusEnum.Ordered || clOrderStatusEnum == (int)OrderStatusEnum.Credited || clOrderStatusEnum == (int)OrderStatusEnum.Cancelled)
                        {
                            OnStatusUpdatedHandler?.Invoke(new object(), new OrderEventArg
                            {
                                OrderGuid = data.OrderGuid,
                                StatusId = notificationDto.StatusId,
                                ModifiedDate = notificationDto.CreatedDate
                            });
                        }

                        data.Notifications.ForEach(n =>
                        {
                            OrderServices.InsertNotification(n.OrderGuid, n.Message, n.CreatedBy, n.CreatedDate.To<DateTime>(), statusId: n.StatusId);

                            PlatformService.Instance.ConfirmedAsync(n.NotificationId);
                            OnNotificationUpdated?.Invoke(null, EventArgs.Empty);
                        });

                    }
                }

                // An empty notification list skips all of the above and only reports ActivityDone.
                OnAppActivityUpdatingAsync(ConnectionStatusEnum.ActivityDone);
            }
            catch (Exception e)
            {
                EcatWindowsBinder.ErrorHandler.LogError(e, "SynchronizationServices.DoUpdateOrderStatusEvent");

                OnAppActivityUpdatingAsync(ConnectionStatusEnum.ActivityFailed);
            }
        }

        /// <summary>
        /// Handles an order-updated push: it downloads the order, clears its dirty flag, imports
        /// it, and then stores and confirms the notifications.
        /// </summary>
        private static async void DoEcatOrderUpdatedEvent(object rs)
        {
            try
            {
                OnAppActivityUpdatingAsync(ConnectionStatusEnum.DoEcatOrderUpdated);

                var data = ((JsonElement)rs).To<NotificationGroup>();
                var p = await PlatformService.Instance.GetOrderByAsync(data.OrderGuid);

                // An invalid response may trigger the login view through HandleServerResponse; in
                // that case nothing is imported and no final status is set.
                if (HandleServerResponse(p))
                {
                    // Remove IsDirty flag in the transferred order before importing to prevent the order be blocked from sync-up
                    OrderServices.SetIsDirty(data.OrderGuid, false);

                    // The notifications are stored only when the import succeeds; a refused import
                    // reports Idle and leaves them unstored and unconfirmed.
                    if (OrderServices.ImportOrder(p.Order))
                    {
                        // When the order is revised, Need to delay to let revision-thread perform retry-download first
                        await Task.Delay(5000);

                        OnRefreshJobNeededEventHandler?.Invoke(null, new OrderEventArg { OrderGuid = data.OrderGuid});

                        data.Notifications.ForEach(n =>
                        {
                            OrderServices.InsertNotification(n.OrderGuid, n.Message, n.CreatedBy, n.CreatedDate.To<DateTime>());
                            PlatformService.Instance.ConfirmedAsync(n.NotificationId);
                            OnNotificationUpdated?.Invoke(null, EventArgs.Empty);
                        });

                        OnAppActivityUpdatingAsync(ConnectionStatusEnum.ActivityDone);
                    }
                    else
                    {
                        OnAppActivityUpdatingAsync(ConnectionStatusEnum.Idle);
                    }
                }
            }
            catch (Exception e)
            {
                EcatWindowsBinder.ErrorHandler.LogError(e, "SynchronizationServices.DoEcatOrderUpdatedEvent");

                OnAppActivityUpdatingAsync(ConnectionStatusEnum.ActivityFailed);
            }
        }

        /// <summary>
        /// Handles a shared-order push. Unlike DoEcatOrderUpdatedEvent, it does not check the
        /// response through HandleServerResponse, does not clear the dirty flag and does not wait
        /// before raising the refresh event.
        /// </summary>
        private static async void DoEcatSharedOrderEvent(object rs)
        {
            try
            {
                OnAppActivityUpdatingAsync(ConnectionStatusEnum.DoEcatSharedOrder);

                var data = ((JsonElement)rs).To<NotificationGroup>();

                // Order is read from the response directly; if it is null the exception goes to
                // the catch, which logs it and reports ActivityFailed.
                if (OrderServices.ImportOrder((await PlatformService.Instance.GetOrderByAsync(data.OrderGuid)).Order))
                {
                    OnRefreshJobNeededEventHandler?.Invoke(null, new OrderEventArg { OrderGuid = data.OrderGuid});

                    data.Notifications.ForEach(n =>
                    {
                        OrderServices.InsertNotification(n.OrderGuid, n.Message, n.CreatedBy, n.CreatedDate.To<DateTime>());
                        PlatformService.Instance.ConfirmedAsync(n.NotificationId);
                        OnNotificationUpdated?.Invoke(null, EventArgs.Empty);
                    });

                    OnAppActivityUpdatingAsync(ConnectionStatusEnum.ActivityDone);
                }
                else
                {
                    OnAppActivityUpdatingAsync(ConnectionStatusEnum.Idle);
                }
            }
            catch (Exception e)
            {
                EcatWindowsBinder.ErrorHandler.LogError(e, "SynchronizationServices.DoEcatSharedOrderEvent");

                OnAppActivityUpdatingAsync(ConnectionStatusEnum.ActivityFailed);
            }
        }

        /// <summary>
        /// Handles a comment push synchronously. For each notification it stores the notification,
        /// then fetches the comment by its cloud id and stores that too, linked through
        /// cloudCommentId.
        /// </summary>
        private static void DoAddedCommentEvent(object rs)
        {
            try
            {
                OnAppActivityUpdatingAsync(ConnectionStatusEnum.DoAddedComment);

                var data = ((JsonElement)rs).To<NotificationGroup>();
                
                data.Notifications.ForEach(n =>
                {
                    OrderServices.InsertNotification(n.OrderGuid, n.Message, n.CreatedBy, n.CreatedDate.To<DateTime>());

                    // GetComments returns an empty response when offline or signed out, so that
                    // case goes to the else branch like any other invalid response.
                    var commentResponse = GetComments(n.OrderGuid, n.CommentId);
                    if (commentResponse.IsValid)
                    {
                        var comment = commentResponse.Comments.FirstOrDefault();

                        if (comment != null)
                        {
                            OrderServices.InsertNotification(comment.OrderGUID, comment.Message, comment.CreatedByName, comment.CreatedDate, cloudCommentId: comment.CommentID);
                            PlatformService.Instance.ConfirmedAsync(n.NotificationId).ConfigureAwait(false);

                           // The status is set directly here, not through
                           // OnAppActivityUpdatingAsync like the other steps.
                           ConnectionStatus = ConnectionStatusEnum.ActivityDone;
                        }
                        else
                        {
                            EcatWindowsBinder.ErrorHandler.LogError(new Exception("Does not have any Comments to add"), "SignalR AddComment");
                        }
                    }
                    else
                    {
                        OnAppActivityUpdatingAsync(ConnectionStatusEnum.Idle);
                    }
                });

                // Listeners are told once, after all notifications in the payload have been
                // handled.
                OnNotificationUpdated?.Invoke(null, EventArgs.Empty);
            }
            catch (Exception e)
            {
                EcatWindowsBinder.ErrorHandler.LogError(e, "SynchronizationServices.DoAddedCommentEvent");

                OnAppActivityUpdatingAsync(ConnectionStatusEnum.ActivityFailed);
            }
        }
        #endregion

        /// <summary>
        /// Sets ConnectionStatus on a thread-pool task and returns at once. The status event is
        /// therefore raised off the caller's thread, and two calls made close together are not
        /// guaranteed to apply in the order they were made.
        /// </summary>
        public static void OnAppActivityUpdatingAsync(ConnectionStatusEnum appActivity)
        {
            Task.Factory.StartNew(() =>
            {
                ConnectionStatus = appActivity;
            });
        }

        /// <summary>
        /// Starts fetching national accounts and returns before they arrive. Each valid result is
        /// written locally with its account number converted to an int.
        /// </summary>
        public static void FillNationalAccounts(GetNationalAccountRequest request)
        {
            try
            {
                var response = new GetNationalAccountResponse();

                if (NetworkInterface.GetIsNetworkAvailable())
                {
                    if (AuthenticationCredentials.IsUserAuthorized)
                    {
                        // The continuation runs later on its own. The outer try only covers
                        // starting the request, so errors from task.Result or the conversion below
                        // are not caught by it.
                        PlatformService.Instance.GetNationAccountAsync(request).ContinueWith(task =>
                        {
                           var result = task.Result;

                            if (result.IsValid)
                            {
                                foreach (var na in result.NationalAccounts)
                                {
                                    // Convert.ToInt32 throws on an account number that is not
                                    // numeric, which stops the rest of that batch.
                                    OrderServices.InsertUpdateNationalAccounts(
                                        Convert.ToInt32(na.AccountNo),
                                        na.AccountName, na.RepNo, na.IsActive);
                                }
                            }
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                EcatWindowsBinder.FileLogger.LogError(ex.Message,
                    $"Can't connect to QUANOTO servers.  Please try again later.", "UnShareUser Error");
            }
        }

        /// <summary>
        /// Sends the list of orders held locally so the server can queue missing ones for download.
        /// It runs when online and authorized, or whenever an owner guid is stored, so offline it
        /// still tries and logs the failure.
        /// </summary>
        public static void RecoverOrders()
        {
            if ((NetworkInterface.GetIsNetworkAvailable() 
                && AuthenticationCredentials.IsUserAuthorized)
                || SettingHelper.Owner != Guid.Empty)
            {
                try
                {
                    //retrieve all existing order guids and modified date
                    // delete those not in the local database
                    var request = OrderServices.GetCurrentOrdersForLocalUpdate();

                    OrderTransactionLogging.Log($"Requesting local database update.  Current orders count:  {request.CurrentOrders.Count()}");

                    // A valid response only reports how many orders were queued; the orders
                    // themselves arrive through the download path.
                    var response = PlatformService.Instance.RecoverOrders(request);

                    if (response.IsValid)
                    {
                        if (response.OrderCount > 0)
                        {
                            OrderTransactionLogging.Log($"Order Services found {response.OrderCount} orders and added them to download queue.");
                        }
                        else
                        {
                            OrderTransactionLogging.Log($"Local order database is up to date.");
                        }
                    }
                    else
                    {
                        OrderTransactionLogging.Log($"Order Recovery Failed with message: {response.FailureReason}.  Error: {response.ErrorMessages.FirstOrDefault()}");
                        // The finally block still runs after this return, so a failed recovery
                        // also sets the completion flag.
                        return;
                    }
                }
                catch (Exception ex)
                {
                    EcatWindowsBinder.FileLogger.LogError(ex.Message,
                        $"Can't connect to QUANOTO servers.  Please try again later.", "UpdateLocalDatabase Error");
                }
                finally
                {
                    // Setting this lets batch uploads proceed. When the guard above is false, this
                    // line is not reached and uploads stay blocked while recovery is required.
                    IsOrderRecoveryRequestComplete = true;
                }
            }
        }

        /// <summary>
        /// Sends a status change and returns the server's response as it is. Unlike AddComment, it
        /// does not pass the response to HandleServerResponse. It returns a new empty response when
        /// offline, signed out or failing.
        /// </summary>
        public static UpdateOrderStatusResponse UpdateOrderStatus(Guid orderGuid, QUANOTO.Ecat.Domain.Enums.OrderStatusEnum status, string reason, bool isValidationOverridden = false)
        {
            var response = new UpdateOrderStatusResponse();

            if (NetworkInterface.GetIsNetworkAvailable() && AuthenticationCredentials.IsUserAuthorized)
            {
                try
                {
                    return PlatformService.Instance.UpdateOrderStatus(new UpdateOrderStatusRequest
                    {
                        OrderGuid = orderGuid,
                        OrderStatusId = (int)status,
                        Note = reason,
                        IsValidationOverridden = isValidationOverridden
                    });
                }
                catch (Exception ex)
                {
                    EcatWindowsBinder.FileLogger.LogError(ex.Message,
                        $"OrderService error", "UpdateOrderStatus Error");
                }
            }

            return response;
        }

        /// <summary>
        /// Posts a comment and passes the response to HandleServerResponse, ignoring its result.
        /// The call can still revoke authorization and open the login view before the response is
        /// returned.
        /// </summary>
        public static AddCommentResponse AddComment(Guid orderGuid, string message, bool isUnlockedRequest = false)
        {
            var response = new AddCommentResponse();

            if (NetworkInterface.GetIsNetworkAvailable() && AuthenticationCredentials.IsUserAuthorized)
            {
                try
                {
                    response = PlatformService.Instance.AddComment(new AddCommentRequest
                    {
                        OrderGuid = orderGuid,
                        Comment = message, 
                        IsUnlockedRequest = isUnlockedRequest
                    });

                    HandleServerResponse(response);
                }
                catch (Exception ex)
                {
                    EcatWindowsBinder.FileLogger.LogError(ex.Message,
                        $"OrderService Error", "Add Comment Error");
                }
            }
            return response;
        }

        /// <summary>
        /// Fetches comments for one order, filtered by the given cloud ids and by the current
        /// user's guid from the credentials. With no ids, an empty array is sent.
        /// </summary>
        public static GetCommentResponse GetComments(Guid orderGuid, params int[] cloudCommentID)
        {
            var response = new GetCommentResponse();
            if (NetworkInterface.GetIsNetworkAvailable() && AuthenticationCredentials.IsUserAuthorized)
            {
                try
                {
                    response = PlatformService.Instance.GetComment(new GetCommentRequest
                                                                        {
                                                                            OrderGuid = orderGuid,
                                                                            CommentIds = cloudCommentID.ToArray(),
                                                                            CreatedBy = AuthenticationCredentials.UserGuid
                                                                        });
                }
                catch (Exception ex)
                {
                    EcatWindowsBinder.FileLogger.LogError(ex.Message,
                        $"OrderService error", "Get Comments Error");
                }
            }

            return response;
        }

        /// <summary>
        /// Sends the CC address changes and returns the server response, or a new empty response
        /// when offline, signed out or failing.
        /// </summary>
        public static UpdateOrderEmailResponse CrudCcAddresses(SendOrderEmailRequest request)
        {
            var response = new UpdateOrderEmailResponse();
            if (NetworkInterface.GetIsNetworkAvailable() && AuthenticationCredentials.IsUserAuthorized)
            {
                try
                {
                    response = PlatformService.Instance.CrudCcAddresses(request);
                }
                catch (Exception ex)
                {
                    EcatWindowsBinder.FileLogger.LogError(ex.Message, $"OrderService error", "Update Order Emails Error");
                }
            }
            return response;
        }

        /// <summary>
        /// Same pattern as CrudCcAddresses for sending the order emails.
        /// </summary>
        public static UpdateOrderEmailResponse SendOrderEmails(SendOrderEmailRequest request)
        {
            var response = new UpdateOrderEmailResponse();
            if (NetworkInterface.GetIsNetworkAvailable() && AuthenticationCredentials.IsUserAuthorized)
            {
                try
                {
                    response = PlatformService.Instance.SendOrderEmails(request);
                }
                catch (Exception ex)
                {
                    EcatWindowsBinder.FileLogger.LogError(ex.Message,
                        $"OrderService error", "Update Order Emails Error");
                }
            }

            return response;
        }

        /// <summary>
        /// Date floor used by GetNullableDate and GetValue, and the never-uploaded marker in
        /// GetCrudType. Only method bodies read it, so declaring it after the other static fields
        /// does not affect their initializers.
        /// </summary>
        private static DateTime _minDateValue = new DateTime(1901, 1, 1);
    }
}
