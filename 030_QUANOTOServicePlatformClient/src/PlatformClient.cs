/*
 * Calls the platform's authentication and order web services by posting request objects to
 * relative endpoint paths through the inherited PostAsync, with the base address read from the
 * PlatformUrl app setting. AuthenticateUserAsync is meant to come first: it stores the returned
 * BasedResult in _authInfo, and later calls take Device, UserGuid and AuthenticationToken from it.
 * They get them either through ToAuthRequest for BasedRequest types or copied inline into
 * anonymous bodies. Before a login, those fields fall back to AppId and the built-in app key and
 * token. A shared instance is exposed through Instance.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

using QUANOTO.Domain;
using QUANOTO.Domain.Extension;

using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace QUANOTO.Service.PlatformClient {
    public class GetNationalAccountResult : BasedResult {
        public IEnumerable<NationalAccountDto> NationalAccounts { get; set; }
    }

    public class GetRepFirmResult : BasedResult {
        /// <summary>
        /// The service sends this list under the name Firms, so the attribute maps it onto
        /// RepFirms.
        /// </summary>
        [JsonProperty("Firms")]
        public IEnumerable<RepFirmDto> RepFirms { get; set; }
    }

    public class GetOrderUsersResult : BasedResult {
        public List<OrderUserDto> Users { get; set; }
    }

    public class PlatformClient : RestBaseService {
        private static PlatformClient _client;
        /// <summary>
        /// Fallback identity that ToAuthRequest and the anonymous request bodies use while
        /// _authInfo is still null.
        /// </summary>
        private readonly Guid _appKey = new Guid("00000000-0000-0000-0000-000000000000");
        private readonly Guid _appToken = new Guid("00000000-0000-0000-0000-000000000000");
        private const string AppId = "PlatformClient";

        /// <summary>
        /// Each access builds a new Lazy, so the shared instance actually comes from the _client
        /// field: the first call creates and stores it, and later calls return the stored one.
        /// </summary>
        private static Lazy<PlatformClient> LazyInstance => new Lazy<PlatformClient>(() => _client ?? (_client = new PlatformClient()));
        public static PlatformClient Instance => LazyInstance.Value;

        /// <summary>
        /// Holds the last AuthenticateUserAsync result, and every credential lookup below reads it.
        /// </summary>
        private BasedResult _authInfo;

        /// <summary>
        /// The base address comes from configuration at construction time; setting BaseUrl
        /// afterwards redirects later calls.
        /// </summary>
        public PlatformClient() : base(ServiceBase) {
            Client.TimeoutInSecond = 180; // 3 min
        }

        public string BaseUrl {
            get => Client.BaseAddress;
            set => Client.BaseAddress = value;
        }

        public int TimeOut {
            get => Client.TimeoutInSecond;
            set => Client.TimeoutInSecond = value;
        }

        static string ServiceBase => ConfigurationManager.AppSettings["PlatformUrl"];

        /// <summary>
        /// Only objects whose direct base type is BasedRequest are filled in. Deeper subclasses and
        /// anonymous objects come back unchanged, which is why GetSharingUsers and
        /// GetUnSharingUsers copy the credentials into their bodies themselves. The same instance
        /// is returned after being modified, not a copy.
        /// </summary>
        protected override object ToAuthRequest(object request) {
            if (request.GetType().BaseType == typeof(BasedRequest)) {
                ((BasedRequest)request).Device = _authInfo?.Device ?? AppId;
                ((BasedRequest)request).UserGuid = _authInfo?.UserGuid ?? _appKey;
                ((BasedRequest)request).AuthenticationToken = _authInfo?.AuthenticationToken ?? _appToken;
            }
            return request;
        }

        /// <summary>
        /// Relative service paths passed to PostAsync and resolved against the client's base
        /// address.
        /// </summary>
        private static class Call {
            public const string AuthenticateUser = "AuthenticationService.svc/AuthenticateUser";
            public const string GetNationalAccount = "OrderService.svc/GetNationalAccountAsync";
            public const string GetRepFirm = "AuthenticationService.svc/GetFirm";
            public const string DownloadOrder = "OrderService.svc/DownloadOrder";
            public const string OrderUpload = "OrderService.svc/OrderUpload";

            public static string GetFileCategoryAsync = "OrderService.svc/GetFileCategoryAsync";
            public static string GetOrderByAsync = "OrderService.svc/GetOrderByAsync";

            public const string GetUsersBySharedOrder = "OrderService.svc/GetUsersBySharedOrder";
            public const string GetUsersNotSharingOrderByRepFirm = "OrderService.svc/GetUsersNotSharingOrderByRepFirm";
            public const string SaveSharedOrderUser = "OrderService.svc/SaveSharedOrderUser";
            public const string UnShareUser = "OrderService.svc/UnShareUser";
            public const string UpdateOrderStatus = "OrderService.svc/UpdateOrderStatus";

            public const string GetFileMetadataId = "OrderService.svc/GetFileMetadataId";
            public const string FileMetadataHashIsEqual = "OrderService.svc/FileMetadataHashIsEqual";
            public const string InsertFileMetadata = "OrderService.svc/InsertFileMetadata";
            public const string UpdateFileMetadata = "OrderService.svc/UpdateFileMetadata";
            public const string GetFileMetadata = "OrderService.svc/GetFileMetadata";
            public const string DeleteFileMetadata = "OrderService.svc/DeleteFileMetadata";
            public const string GetCategories = "OrderService.svc/GetCategories";
            public const string GetComment = "OrderService.svc/GetComments";
            public const string AddComment = "OrderService.svc/AddComment";
            public const string CrudCcAddresses = "OrderService.svc/CrudCcAddresses";

            public const string SendOrderEmails = "OrderService.svc/SendOrderEmails";

            public const string ScanAsync = "OrderService.svc/ScanAsync";
            public const string UploadAsync = "OrderService.svc/UploadAsync";
            public const string DownloadAsync = "OrderService.svc/DownloadAsync";
            public const string IsFileExistAsync = "OrderService.svc/IsFileExistAsync";
            public const string DeleteFileAsync = "OrderService.svc/DeleteFileAsync";
            public const string ValidateOrderAsync = "OrderService.svc/ValidateOrderAsync";
            public const string SubmitOrderAsync = "OrderService.svc/SubmitOrderAsync";
            public const string ConfirmedAsync = "OrderService.svc/ConfirmAsync";
        }

        /// <summary>
        /// If no device is given, the machine name is sent. The result replaces _authInfo whatever
        /// it contains, so a failed login also clears the previous credentials for later calls.
        /// </summary>
        public async Task<BasedResult> AuthenticateUserAsync(string username, string password, string ecatVersion = "N/A", string device = null) {
            _authInfo = await PostAsync<BasedResult>(Call.AuthenticateUser, new {
                UserName = username,
                Password = password,
                EcatVersion = ecatVersion,
                Device = device ?? Environment.MachineName,
            });
            return _authInfo;
        }

        public async Task<GetNationalAccountResult> GetNationalAccountAsync() {
            // The stored login result itself is the request body; before authentication the body
            // is null.
            return await PostAsync<GetNationalAccountResult>(Call.GetNationalAccount, _authInfo);
        }

        public async Task<GetRepFirmResult> GetRepFirmAsync() {
            return await PostAsync<GetRepFirmResult>(Call.GetRepFirm, _authInfo);
        }

        /// <summary>
        /// The request gets its credentials from ToAuthRequest before posting.
        /// </summary>
        public async Task<UploadOrderResult> UploadOrderAsync(UploadOrderRequest request) {
            try {
                return await PostAsync<UploadOrderResult>(Call.OrderUpload, ToAuthRequest(request));
            } catch (WebException e) {
                // For a WebException, the server's response body is written to debug output, and
                // the bare throw then rethrows the original exception with its stack trace.
                var rs = ToPlainString((HttpWebResponse)e.Response);
                Debug.WriteLine(rs);
                throw;
            }
        }

        /// <summary>
        /// new Guid throws on a null or malformed orderGuid before any request is sent. The request
        /// goes to the GetOrderByAsync path.
        /// </summary>
        public async Task<DownloadOrderResult> DownloadOrderByAsync(string orderGuid) {
            return await PostAsync<DownloadOrderResult>(Call.GetOrderByAsync, ToAuthRequest(new DownloadOrderRequest {
                OrderGuid = new Guid(orderGuid),
            }));
        }

        /// <summary>
        /// All four overloads post a ShareOrderRequest to SaveSharedOrderUser. Here one order GUID
        /// is combined with user GUID strings, each turned into an OrderUserDto that has only
        /// UserId set. For example, ("o", "u1", "u2") sends one order and two users, and no user
        /// arguments send an empty Users array.
        /// </summary>
        public async Task<ShareOrderResult> ShareOrderAsync(string orderGuid, params string[] userGuids) {
            return await PostAsync<ShareOrderResult>(Call.SaveSharedOrderUser, ToAuthRequest(new ShareOrderRequest {
                OrderGuids = new List<Guid> { new Guid(orderGuid) }.ToArray(),
                Users = userGuids.Select(u => new OrderUserDto { UserId = new Guid(u) }).ToArray()
            }));
        }

        /// <summary>
        /// Each order string is parsed separately, so one bad GUID in the sequence makes the whole
        /// call throw before posting.
        /// </summary>
        public async Task<ShareOrderResult> ShareOrderAsync(IEnumerable<string> orderGuids, params string[] userGuids) {
            return await PostAsync<ShareOrderResult>(Call.SaveSharedOrderUser, ToAuthRequest(new ShareOrderRequest {
                OrderGuids = orderGuids.Select(x => new Guid(x)).ToArray(),
                Users = userGuids.Select(u => new OrderUserDto { UserId = new Guid(u) }).ToArray()
            }));
        }

        /// <summary>
        /// The given OrderUserDto objects are sent as they are, without the UserId-only
        /// reconstruction.
        /// </summary>
        public async Task<ShareOrderResult> ShareOrderAsync(string orderGuid, params OrderUserDto[] users) {
            return await PostAsync<ShareOrderResult>(Call.SaveSharedOrderUser, ToAuthRequest(new ShareOrderRequest {
                OrderGuids = new List<Guid> { new Guid(orderGuid) }.ToArray(),
                Users = users
            }));
        }

        public async Task<ShareOrderResult> ShareOrderAsync(IEnumerable<string> orderGuids, params OrderUserDto[] users) {
            return await PostAsync<ShareOrderResult>(Call.SaveSharedOrderUser, ToAuthRequest(new ShareOrderRequest {
                OrderGuids = orderGuids.Select(x => new Guid(x)).ToArray(),
                Users = users
            }));
        }

        /// <summary>
        /// The body is an anonymous object, so the credentials are copied in here with the same
        /// fallbacks ToAuthRequest uses. The third argument converts the response through ToWith,
        /// using a map keyed by OrderUserDto that pairs RepNo, RepName and FullName with this
        /// endpoint's names.
        /// </summary>
        public async Task<GetOrderUsersResult> GetSharingUsers(params string[] orderGuids) {
            return await PostAsync<GetOrderUsersResult>(Call.GetUsersBySharedOrder,
                new {
                    Device = _authInfo?.Device ?? AppId,
                    UserGuid = _authInfo?.UserGuid ?? _appKey,
                    AuthenticationToken = _authInfo?.AuthenticationToken ?? _appToken,
                    OrderGuids = orderGuids.ToList()
                }, s => s.ToWith<GetOrderUsersResult>(new Dictionary<Type, Dictionary<string, string>> {
                    { typeof(OrderUserDto), new Dictionary<string, string> {
                        { "RepNo", "RepNumber" },
                        { "RepName", "Firm_Name" },
                        { "FullName","UserFullName" },
                    } }
                })
            );
        }

        /// <summary>
        /// Same pattern as GetSharingUsers with repNo added as RepNumber. Its rename map differs:
        /// it pairs UserId with UserID and RepNo with RepNumber, and has no name entries.
        /// </summary>
        public async Task<GetOrderUsersResult> GetUnSharingUsers(string repNo, params string[] orderGuids) {
            return await PostAsync<GetOrderUsersResult>(Call.GetUsersNotSharingOrderByRepFirm,
                new {
                    Device = _authInfo?.Device ?? AppId,
                    UserGuid = _authInfo?.UserGuid ?? _appKey,
                    AuthenticationToken = _authInfo?.AuthenticationToken ?? _appToken,
                    OrderGuids = orderGuids.ToList(),
                    RepNumber = repNo
                }, s => s.ToWith<GetOrderUsersResult>(new Dictionary<Type, Dictionary<string, string>> {
                    { typeof(OrderUserDto), new Dictionary<string, string> {
                        { "UserId", "UserID" },
                        { "RepNo", "RepNumber" },
                    } }
                })
            );
        }

        /// <summary>
        /// Posts the notification ids as a list to the ConfirmAsync path and reads the reply as a
        /// plain bool.
        /// </summary>
        public async Task<bool> ConfirmNotificationAsync(params int[] notificationIds) {
            return await PostAsync<bool>(Call.ConfirmedAsync, ToAuthRequest(new ConfirmNotificationRequest {
                NotificationIds = notificationIds.ToList()
            }));
        }
    }
}
