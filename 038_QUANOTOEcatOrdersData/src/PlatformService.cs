/*
 * Client for the remote order and authentication services, which works by posting request objects
 * to endpoint paths on a base URL read from settings. Callers go through the Instance property,
 * because the constructor is private; it passes the base URL and an empty key-value array to
 * RestBaseService and sets the client timeout. Every endpoint method except AuthenticateUser first
 * passes its request through CreateAuthRequest. That step writes the current user's Guid, token,
 * device and app version onto the request when the user is authorized. The method then calls the
 * base Post or PostAsync with the expected response type.
 */
using QUANOTO.Domain;
using QUANOTO.Ecat.Orders.Data.OrderService;
using QUANOTO.Setting;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QUANOTO.Ecat.Orders.Data
{
    public sealed class PlatformService : RestBaseService
    {
        #region Static Members

        /// <summary>
        /// Lazily created service instance.
        /// </summary>
        static Lazy<PlatformService> LazyInstance
        {
            get
            {
                // The instance built here uses a 300-second timeout instead of the constructor's
                // default of 100.
                return new Lazy<PlatformService>(() => new PlatformService(300));
            }
       }

        static string ServiceBase
        {
            get
            {
                // This base address is handed to RestBaseService at construction. The endpoint
                // paths below are given to Post or PostAsync without a host.
                return SettingHelper.BaseServiceUrl;
            }
       }
        /// <summary>
        /// Each endpoint path is a service file plus an operation name. Several synchronous methods
        /// below pass the same path as a string literal instead of the constant, so a path change
        /// must be made in both places.
        /// </summary>
        private static class Call
        {
            public const string GetFirm = "AuthenticationService.svc/GetFirm";
            public const string AuthenticateUser = "AuthenticationService.svc/AuthenticateUser";
            public const string DownloadOrder = "OrderService.svc/DownloadOrder";
            public const string OrderUpload = "OrderService.svc/OrderUpload";
            public const string DeleteDownloadQueue = "OrderService.svc/DeleteDownloadQueue";
            public const string GetUsersBySharedOrder = "OrderService.svc/GetUsersBySharedOrder";
            public const string GetUsersNotSharingOrderByRepFirm = "OrderService.svc/GetUsersNotSharingOrderByRepFirm";
            public const string SaveSharedOrderUser = "OrderService.svc/SaveSharedOrderUser";
            public const string UnShareUser = "OrderService.svc/UnShareUser";
            public const string RecoverOrders = "OrderService.svc/RecoverOrders";
            public const string UpdateOrderStatus = "OrderService.svc/UpdateOrderStatus";

            public const string GetFileMetadataId = "OrderService.svc/GetFileMetadataId";
            public const string FileMetadataHashIsEqual = "OrderService.svc/FileMetadataHashIsEqual";
            public const string InsertFileMetadata = "OrderService.svc/InsertFileMetadata";
            public const string UpdateFileMetadata = "OrderService.svc/UpdateFileMetadata";
            public const string GetFileMetadata = "OrderService.svc/GetFileMetadata";
            public const string DeleteFileMetadata = "OrderService.svc/DeleteFileMetadata";
            public const string GetCategories = "OrderService.svc/GetCategories";
            /// <summary>
            /// The constant's name and the operation differ here: GetComment posts to GetComments.
            /// </summary>
            public const string GetComment = "OrderService.svc/GetComments";
            public const string AddComment = "OrderService.svc/AddComment";
            public const string CrudCcAddresses = "OrderService.svc/CrudCcAddresses";
            public const string SendOrderEmails = "OrderService.svc/SendOrderEmails";
            public const string ScanAsync = "OrderService.svc/ScanAsync";
            public const string UploadAsync = "OrderService.svc/UploadAsync";
            public const string DownloadAsync = "OrderService.svc/DownloadAsync";
            public const string IsFileExistAsync = "OrderService.svc/IsFileExistAsync";
            public const string DeleteFileAsync = "OrderService.svc/DeleteFileAsync";
            public static string GetFileCategoryAsync = "OrderService.svc/GetFileCategoryAsync";
            /// <summary>
            /// The constant is called NationalAccount, but it posts to GetNationalAccountAsync.
            /// </summary>
            public const string NationalAccount = "OrderService.svc/GetNationalAccountAsync";

            public static string GetOrderByAsync = "OrderService.svc/GetOrderByAsync";
            public const string ValidateOrderAsync = "OrderService.svc/ValidateOrderAsync";
            public const string SubmitOrderAsync = "OrderService.svc/SubmitOrderAsync";
            /// <summary>
            /// ConfirmedAsync maps to the ConfirmAsync operation.
            /// </summary>
            public const string ConfirmedAsync = "OrderService.svc/ConfirmAsync";

        }

        /// <summary>
        /// Service instance.
        /// </summary>
        public static PlatformService Instance
        {
            // Callers reach the service only through this property, because the constructor is
            // private.
            get { return LazyInstance.Value; }
        }

        #endregion Static Members

        #region Constructors

        /// <summary>
        /// Passes the settings base URL and an empty key-value array to the base class. The timeout
        /// defaults to 100 seconds when none is given.
        /// </summary>
        private PlatformService(int timeOutInSecond= 100) : base(ServiceBase, new KeyValuePair<string, string>[] { })
        {
            // Client comes from RestBaseService, and the value is in seconds; for example,
            // Instance passes 300.
            Client.TimeoutInSecond = timeOutInSecond;
		}

        #endregion Constructors

        #region methods

        /// <summary>
        /// Adds the user credentials to the request object when the user is authorized.
        /// </summary>
        /// <param name="requestBase">The request object.</param>
        object CreateAuthRequest(object requestBase)
        {
            //if the user is not authorized, the request is returned without credentials.
            if (SynchronizationServices.AuthenticationCredentials.IsUserAuthorized)
            {
                // Only the request's base type and the type above it are checked. A request class
                // deriving, at either level, from the unqualified AuthenticateUserResponse is cast
                // to that type. Any other request is cast to
                // AuthenticationService.AuthenticateUserResponse, which throws
                // InvalidCastException if the request does not derive from it. Both branches set
                // the same four fields, with ECATVersion taken from settings.
                if (requestBase.GetType().BaseType == typeof(AuthenticateUserResponse) || requestBase.GetType().BaseType?.BaseType == typeof(AuthenticateUserResponse))
                {

                    ((AuthenticateUserResponse)requestBase).UserGuid = SynchronizationServices.AuthenticationCredentials.UserGuid;
                    ((AuthenticateUserResponse)requestBase).AuthenticationToken = SynchronizationServices.AuthenticationCredentials.AuthenticationToken;
                    ((AuthenticateUserResponse)requestBase).Device = SynchronizationServices.AuthenticationCredentials.Device;
                    ((AuthenticateUserResponse)requestBase).ECATVersion = SettingHelper.EcatVersion;
                }
                else
                {
                    ((AuthenticationService.AuthenticateUserResponse)requestBase).UserGuid = SynchronizationServices.AuthenticationCredentials.UserGuid;
                    ((AuthenticationService.AuthenticateUserResponse)requestBase).AuthenticationToken = SynchronizationServices.AuthenticationCredentials.AuthenticationToken;
                    ((AuthenticationService.AuthenticateUserResponse)requestBase).Device = SynchronizationServices.AuthenticationCredentials.Device;
                    ((AuthenticationService.AuthenticateUserResponse)requestBase).ECATVersion = SettingHelper.EcatVersion;                 
                }

            }
            // The same object is returned after being changed in place, so callers can pass the
            // result straight to Post or PostAsync.
            return requestBase;
        }

        /// <summary>
        /// Authenticates a user and returns a token.
        /// </summary>
        public AuthenticationService.AuthenticateUserResponse AuthenticateUser(AuthenticationService.AuthenticateUserRequest request)
        {
            // The request is sent as-is, without CreateAuthRequest, so no stored user Guid or
            // token is added to it.
            return Post<AuthenticationService.AuthenticateUserResponse>(Call.AuthenticateUser, request);
        }

        /// <summary>
        /// Gets a list of firms for Rep or CrmMaster based on the user guid.
        /// </summary>
        public AuthenticationService.FirmGetResponse GetFirm(AuthenticationService.FirmGetRequest request)
        {
            // From here on, each request gets the stored credentials attached before it is posted.
            return Post<AuthenticationService.FirmGetResponse>(Call.GetFirm, CreateAuthRequest(request));
        }

        /// <summary>
        /// Download the order - from the shared order's queue.
        /// </summary>
        public OrderDownloadResponse DownloadOrder(OrderDownloadRequest request)
        {           
            // This path literal matches Call.DownloadOrder. Post is synchronous, so the caller
            // waits for the deserialized response.
            return Post<OrderDownloadResponse>("OrderService.svc/DownloadOrder", CreateAuthRequest(request));          
        }

        /// <summary>
        /// Upload the orders that have changes.
        /// </summary>
        public OrderUploadResponse UploadOrder(OrderUploadRequest request)
        {          
            // This literal matches Call.OrderUpload. ValidateOrderAsync and SubmitOrderAsync send
            // the same request type to other endpoints.
            return Post<OrderUploadResponse>("OrderService.svc/OrderUpload", CreateAuthRequest(request));            
        }

        /// <summary>
        /// Delete the requested queue items.
        /// </summary>
        public bool DeleteDownloadQueue(DownloadQueueDeleteRequest request)
        {
            // The response body is read as a plain bool.
            return Post<bool>("OrderService.svc/DeleteDownloadQueue", CreateAuthRequest(request));
        }

        /// <summary>
        /// Gets a list of people that this order is shared with.
        /// </summary>
        public UserGetBySharedOrderResponse GetUsersBySharedOrder(UserGetBySharedOrderRequest request)
        {
            // These sharing calls each post one request and return the typed response unchanged,
            // adding no checks of their own.
            return Post<UserGetBySharedOrderResponse>("OrderService.svc/GetUsersBySharedOrder", CreateAuthRequest(request));           
        }

        /// <summary>
        /// Gets users in a rep firm who don't have access to this order.
        /// </summary>
        public UsersNotSharingOrderByRepFirmResponse GetUsersNotSharingOrderByRepFirm(UsersNotSharingOrderByRepFirmRequest request)
        {
            return Post<UsersNotSharingOrderByRepFirmResponse>("OrderService.svc/GetUsersNotSharingOrderByRepFirm", CreateAuthRequest(request));           
        }

        /// <summary>
        /// Allows an owner of the order to share their order, with another user. 
        /// </summary>
        public SharedOrderUserResponse SaveSharedOrderUser(SaveShareOrderUserRequest request)
        {                                 
            return Post<SharedOrderUserResponse>("OrderService.svc/SaveSharedOrderUser", CreateAuthRequest(request));           
        }

        /// <summary>
        /// Allows an owner of the order to un-share an order from a user that isn't the owner.
        /// </summary>
        public UnShareUserResponse UnShareUser(UnShareUserRequest request)
        {           
            return Post<UnShareUserResponse>("OrderService.svc/UnShareUser", CreateAuthRequest(request));           
        }

        public RecoverOrderResponse RecoverOrders(RecoverOrdersRequest request)
        {       
            // Sent with the caller's request plus credentials; the response type is
            // RecoverOrderResponse.
            return Post<RecoverOrderResponse>("OrderService.svc/RecoverOrders", CreateAuthRequest(request));           
        }
    
        public UpdateOrderStatusResponse UpdateOrderStatus(UpdateOrderStatusRequest request)
        {           
            return Post<UpdateOrderStatusResponse>("OrderService.svc/UpdateOrderStatus", CreateAuthRequest(request));
         
        }

        /// <summary>
        /// This method posts to GetComments, the plural operation name.
        /// </summary>
        public GetCommentResponse GetComment(GetCommentRequest request)
        {
            return Post<GetCommentResponse>("OrderService.svc/GetComments", CreateAuthRequest(request));
        }

        public AddCommentResponse AddComment(AddCommentRequest request)
        {
            return Post<AddCommentResponse>("OrderService.svc/AddComment", CreateAuthRequest(request));
        }

        public UpdateOrderEmailResponse CrudCcAddresses(SendOrderEmailRequest request)
        {
            // CrudCcAddresses and SendOrderEmails take the same request type and return the same
            // response type. They differ only in the endpoint path.
            return Post<UpdateOrderEmailResponse>("OrderService.svc/CrudCcAddresses", CreateAuthRequest(request));
        }

        public UpdateOrderEmailResponse SendOrderEmails(SendOrderEmailRequest request)
        {
            return Post<UpdateOrderEmailResponse>("OrderService.svc/SendOrderEmails", CreateAuthRequest(request));
        }

        /// <summary>
        /// From here on, each method awaits PostAsync instead of calling Post, so callers get a
        /// Task. Credentials are still attached synchronously before the post starts.
        /// </summary>
        public async Task<FileMetadataIdResponse> GetFileMetadataId(FileMetadataIdRequest request)
        {
            return await PostAsync<FileMetadataIdResponse>(Call.GetFileMetadataId, CreateAuthRequest(request));
        }

        public async Task<HashIsEqualResponse> FileMetadataHashIsEqual(HashIsEqualRequest request)
        {
            return await PostAsync<HashIsEqualResponse>(Call.FileMetadataHashIsEqual, CreateAuthRequest(request));
        }

        public async Task<FileMetadataIdResponse> InsertFileMetadata(InsertFileRequest request)
        {
            return await PostAsync<FileMetadataIdResponse>(Call.InsertFileMetadata, CreateAuthRequest(request));
        }

        public async Task<ResponseBase> UpdateFileMetadata(UpdateFileRequest request)
        {
            // The response is read only as the common ResponseBase type.
            return await PostAsync<ResponseBase>(Call.UpdateFileMetadata, CreateAuthRequest(request));
        }

        public async Task<GetFileMetadataResponse> GetFileMetadataAsync(GetFileMetadataRequest request)
        {
            return await PostAsync<GetFileMetadataResponse>(Call.GetFileMetadata, CreateAuthRequest(request));
        }

        public async Task<DeleteFileMetadataResponse> DeleteFileMetadata(DeleteFileMetadataRequest request)
        {
            return await PostAsync<DeleteFileMetadataResponse>(Call.DeleteFileMetadata, CreateAuthRequest(request));
        }

        public async Task<ScanResult> ScanAsync(byte[] fileData)
        {
            // The bytes go into ScanRequest.FileData as a Base64 string. A null array makes
            // Convert.ToBase64String throw ArgumentNullException before any request is sent.
            return await PostAsync<ScanResult>(Call.ScanAsync, CreateAuthRequest(new ScanRequest() { FileData = Convert.ToBase64String(fileData) }));
        }

        public async Task<UploadResponse> UploadAsync(UploadRequest request)
        {
            return await PostAsync<UploadResponse>(Call.UploadAsync, CreateAuthRequest(request));
        }

        public async Task<DownloadResponse> DownloadAsync(DownloadRequest request)
        {
            return await PostAsync<DownloadResponse>(Call.DownloadAsync, CreateAuthRequest(request));
        }

        public async Task<IsFileExistResponse> IsFileExistingAsync(IsFileExistRequest request)
        {
            return await PostAsync<IsFileExistResponse>(Call.IsFileExistAsync, CreateAuthRequest(request));
        }

        public async Task<DeleteFileResponse> DeleteFileAsync(DeleteFileRequest request)
        {
            return await PostAsync<DeleteFileResponse>(Call.DeleteFileAsync, CreateAuthRequest(request));
        }

        public async Task<GetFileCategoryResponse> GetCategoryAsync()
        {
            // No caller input is needed, so an empty request carrying only credentials is posted.
            return await PostAsync<GetFileCategoryResponse>(Call.GetFileCategoryAsync, CreateAuthRequest(new GetFileCateogoryRequest()));
        }

        public async Task<GetOrderByResponse> GetOrderByAsync(Guid orderGuid)
        {
            // The request is built from the order Guid alone.
            return await PostAsync<GetOrderByResponse>(Call.GetOrderByAsync, CreateAuthRequest(new GetOrderByRequest() { OrderGuid = orderGuid }));
        }

        public async Task<GetNationalAccountResponse> GetNationAccountAsync(GetNationalAccountRequest request)
        {
            return await PostAsync<GetNationalAccountResponse>(Call.NationalAccount, CreateAuthRequest(request));
        }

        public async Task<OrderValidationResult> ValidateOrderAsync(OrderUploadRequest request)
        {
            // Validation and submission post the same OrderUploadRequest type to different
            // endpoints and return different result types.
            return await PostAsync<OrderValidationResult>(Call.ValidateOrderAsync, CreateAuthRequest(request));
        }

        public async Task<OrderSubmitResult> SubmitOrderAsync(OrderUploadRequest request)
        {
            return await PostAsync<OrderSubmitResult>(Call.SubmitOrderAsync, CreateAuthRequest(request));
        }

        internal async Task ConfirmedAsync(int notificationId)
        {
            // The bool result is awaited and discarded, so the caller learns only whether the post
            // completed or threw.
            await PostAsync<bool>(Call.ConfirmedAsync, this.CreateAuthRequest(new ConfirmRequest() { NotificationId = notificationId }));
        }

        #endregion methods
    }
}
