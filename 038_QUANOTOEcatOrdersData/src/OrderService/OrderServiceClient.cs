namespace QUANOTO.Ecat.Orders.Data.OrderService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ScanResult", Namespace="http://schemas.datacontract.org/2004/07/QUANOTO.AntiVirus")]
    [System.SerializableAttribute()]
    public class ScanResult : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.KeyValuePair<string, string>[] InfectedFilesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RawResultField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ScanResults ResultField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.KeyValuePair<string, string>[] InfectedFiles {
            get {
                return this.InfectedFilesField;
            }
            set {
                if ((object.ReferenceEquals(this.InfectedFilesField, value) != true)) {
                    this.InfectedFilesField = value;
                    this.RaisePropertyChanged("InfectedFiles");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RawResult {
            get {
                return this.RawResultField;
            }
            set {
                if ((object.ReferenceEquals(this.RawResultField, value) != true)) {
                    this.RawResultField = value;
                    this.RaisePropertyChanged("RawResult");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ScanResults Result {
            get {
                return this.ResultField;
            }
            set {
                if ((this.ResultField.Equals(value) != true)) {
                    this.ResultField = value;
                    this.RaisePropertyChanged("Result");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class OrderServiceClient : System.ServiceModel.ClientBase<QUANOTO.Ecat.Orders.Data.OrderService.IOrderService>, QUANOTO.Ecat.Orders.Data.OrderService.IOrderService {
        
        public OrderServiceClient() {
        }
        
        public OrderServiceClient(string endpointConfigurationName) : 
                base(new System.ServiceModel.BasicHttpBinding(), new System.ServiceModel.EndpointAddress(QUANOTO.Setting.SettingHelper.BaseServiceUrl + "/OrderService.svc")) {
        }
        
        public OrderServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(new System.ServiceModel.BasicHttpBinding(), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        }
        
        public OrderServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(new System.ServiceModel.BasicHttpBinding(), remoteAddress) {
        }
        
        public OrderServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.OrderUploadResponse OrderUpload(QUANOTO.Ecat.Orders.Data.OrderService.OrderUploadRequest orderRequest) {
            return base.Channel.OrderUpload(orderRequest);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.OrderUploadResponse> OrderUploadAsync(QUANOTO.Ecat.Orders.Data.OrderService.OrderUploadRequest orderRequest) {
            return base.Channel.OrderUploadAsync(orderRequest);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.OrderDownloadResponse DownloadOrder(QUANOTO.Ecat.Orders.Data.OrderService.OrderDownloadRequest request) {
            return base.Channel.DownloadOrder(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.OrderDownloadResponse> DownloadOrderAsync(QUANOTO.Ecat.Orders.Data.OrderService.OrderDownloadRequest request) {
            return base.Channel.DownloadOrderAsync(request);
        }
        
        public bool DeleteDownloadQueue(QUANOTO.Ecat.Orders.Data.OrderService.DownloadQueueDeleteRequest request) {
            return base.Channel.DeleteDownloadQueue(request);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteDownloadQueueAsync(QUANOTO.Ecat.Orders.Data.OrderService.DownloadQueueDeleteRequest request) {
            return base.Channel.DeleteDownloadQueueAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.OrderTransactionLogResponse GetOrderTransactionLogByOrder(QUANOTO.Ecat.Orders.Data.OrderService.OrderTransactionLogRequest request) {
            return base.Channel.GetOrderTransactionLogByOrder(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.OrderTransactionLogResponse> GetOrderTransactionLogByOrderAsync(QUANOTO.Ecat.Orders.Data.OrderService.OrderTransactionLogRequest request) {
            return base.Channel.GetOrderTransactionLogByOrderAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.OrderTransactionLogResponse GetOrderTransactionLogByUser(QUANOTO.Ecat.Orders.Data.OrderService.OrderTransactionLogRequest request) {
            return base.Channel.GetOrderTransactionLogByUser(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.OrderTransactionLogResponse> GetOrderTransactionLogByUserAsync(QUANOTO.Ecat.Orders.Data.OrderService.OrderTransactionLogRequest request) {
            return base.Channel.GetOrderTransactionLogByUserAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.UserGetBySharedOrderResponse GetUsersBySharedOrder(QUANOTO.Ecat.Orders.Data.OrderService.UserGetBySharedOrderRequest userGetBySharedOrderRequest) {
            return base.Channel.GetUsersBySharedOrder(userGetBySharedOrderRequest);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.UserGetBySharedOrderResponse> GetUsersBySharedOrderAsync(QUANOTO.Ecat.Orders.Data.OrderService.UserGetBySharedOrderRequest userGetBySharedOrderRequest) {
            return base.Channel.GetUsersBySharedOrderAsync(userGetBySharedOrderRequest);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.UsersNotSharingOrderByRepFirmResponse GetUsersNotSharingOrderByRepFirm(QUANOTO.Ecat.Orders.Data.OrderService.UsersNotSharingOrderByRepFirmRequest userGetBySharedOrderRequest) {
            return base.Channel.GetUsersNotSharingOrderByRepFirm(userGetBySharedOrderRequest);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.UsersNotSharingOrderByRepFirmResponse> GetUsersNotSharingOrderByRepFirmAsync(QUANOTO.Ecat.Orders.Data.OrderService.UsersNotSharingOrderByRepFirmRequest userGetBySharedOrderRequest) {
            return base.Channel.GetUsersNotSharingOrderByRepFirmAsync(userGetBySharedOrderRequest);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.SharedOrderRepResponse SaveSharedOrderRep(QUANOTO.Ecat.Orders.Data.OrderService.SharedOrderRepRequest request) {
            return base.Channel.SaveSharedOrderRep(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.SharedOrderRepResponse> SaveSharedOrderRepAsync(QUANOTO.Ecat.Orders.Data.OrderService.SharedOrderRepRequest request) {
            return base.Channel.SaveSharedOrderRepAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.SharedOrderUserResponse SaveSharedOrderUser(QUANOTO.Ecat.Orders.Data.OrderService.SaveShareOrderUserRequest request) {
            return base.Channel.SaveSharedOrderUser(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.SharedOrderUserResponse> SaveSharedOrderUserAsync(QUANOTO.Ecat.Orders.Data.OrderService.SaveShareOrderUserRequest request) {
            return base.Channel.SaveSharedOrderUserAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.UnShareUserResponse UnShareUser(QUANOTO.Ecat.Orders.Data.OrderService.UnShareUserRequest request) {
            return base.Channel.UnShareUser(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.UnShareUserResponse> UnShareUserAsync(QUANOTO.Ecat.Orders.Data.OrderService.UnShareUserRequest request) {
            return base.Channel.UnShareUserAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.RecoverOrderResponse RecoverOrders(QUANOTO.Ecat.Orders.Data.OrderService.RecoverOrdersRequest request) {
            return base.Channel.RecoverOrders(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.RecoverOrderResponse> RecoverOrdersAsync(QUANOTO.Ecat.Orders.Data.OrderService.RecoverOrdersRequest request) {
            return base.Channel.RecoverOrdersAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.PendingOrderingResponse GetPendingOrdering(QUANOTO.Ecat.Orders.Data.OrderService.PendingOrderingRequest request) {
            return base.Channel.GetPendingOrdering(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.PendingOrderingResponse> GetPendingOrderingAsync(QUANOTO.Ecat.Orders.Data.OrderService.PendingOrderingRequest request) {
            return base.Channel.GetPendingOrderingAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.TotalPendingOrderResponse GetTotalPendingOrder(QUANOTO.Ecat.Orders.Data.OrderService.TotalPendingOrderRequest request) {
            return base.Channel.GetTotalPendingOrder(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.TotalPendingOrderResponse> GetTotalPendingOrderAsync(QUANOTO.Ecat.Orders.Data.OrderService.TotalPendingOrderRequest request) {
            return base.Channel.GetTotalPendingOrderAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.UpdateOrderStatusResponse UpdateOrderStatus(QUANOTO.Ecat.Orders.Data.OrderService.UpdateOrderStatusRequest request) {
            return base.Channel.UpdateOrderStatus(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.UpdateOrderStatusResponse> UpdateOrderStatusAsync(QUANOTO.Ecat.Orders.Data.OrderService.UpdateOrderStatusRequest request) {
            return base.Channel.UpdateOrderStatusAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.GetCommentResponse GetComments(QUANOTO.Ecat.Orders.Data.OrderService.GetCommentRequest request) {
            return base.Channel.GetComments(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.GetCommentResponse> GetCommentsAsync(QUANOTO.Ecat.Orders.Data.OrderService.GetCommentRequest request) {
            return base.Channel.GetCommentsAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.AddCommentResponse AddComment(QUANOTO.Ecat.Orders.Data.OrderService.AddCommentRequest request) {
            return base.Channel.AddComment(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.AddCommentResponse> AddCommentAsync(QUANOTO.Ecat.Orders.Data.OrderService.AddCommentRequest request) {
            return base.Channel.AddCommentAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.GetRevisionHistoryResponse GetRevisionHistory(QUANOTO.Ecat.Orders.Data.OrderService.GetRevisionHistoryRequest request) {
            return base.Channel.GetRevisionHistory(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.GetRevisionHistoryResponse> GetRevisionHistoryAsync(QUANOTO.Ecat.Orders.Data.OrderService.GetRevisionHistoryRequest request) {
            return base.Channel.GetRevisionHistoryAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.GetOrderByResponse GetOrderBy(QUANOTO.Ecat.Orders.Data.OrderService.GetOrderByRequest request) {
            return base.Channel.GetOrderBy(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.GetOrderByResponse> GetOrderByAsync(QUANOTO.Ecat.Orders.Data.OrderService.GetOrderByRequest request) {
            return base.Channel.GetOrderByAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.UpdateOrderEmailResponse CrudCcAddresses(QUANOTO.Ecat.Orders.Data.OrderService.SendOrderEmailRequest request) {
            return base.Channel.CrudCcAddresses(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.UpdateOrderEmailResponse> CrudCcAddressesAsync(QUANOTO.Ecat.Orders.Data.OrderService.SendOrderEmailRequest request) {
            return base.Channel.CrudCcAddressesAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.UpdateOrderEmailResponse SendOrderEmails(QUANOTO.Ecat.Orders.Data.OrderService.SendOrderEmailRequest request) {
            return base.Channel.SendOrderEmails(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.UpdateOrderEmailResponse> SendOrderEmailsAsync(QUANOTO.Ecat.Orders.Data.OrderService.SendOrderEmailRequest request) {
            return base.Channel.SendOrderEmailsAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.FileMetadataIdResponse GetFileMetadataId(QUANOTO.Ecat.Orders.Data.OrderService.FileMetadataIdRequest request) {
            return base.Channel.GetFileMetadataId(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.FileMetadataIdResponse> GetFileMetadataIdAsync(QUANOTO.Ecat.Orders.Data.OrderService.FileMetadataIdRequest request) {
            return base.Channel.GetFileMetadataIdAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.HashIsEqualResponse FileMetadataHashIsEqual(QUANOTO.Ecat.Orders.Data.OrderService.HashIsEqualRequest request) {
            return base.Channel.FileMetadataHashIsEqual(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.HashIsEqualResponse> FileMetadataHashIsEqualAsync(QUANOTO.Ecat.Orders.Data.OrderService.HashIsEqualRequest request) {
            return base.Channel.FileMetadataHashIsEqualAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.FileMetadataIdResponse InsertFileMetadata(QUANOTO.Ecat.Orders.Data.OrderService.InsertFileRequest request) {
            return base.Channel.InsertFileMetadata(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.FileMetadataIdResponse> InsertFileMetadataAsync(QUANOTO.Ecat.Orders.Data.OrderService.InsertFileRequest request) {
            return base.Channel.InsertFileMetadataAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.UpdateFileMetadataResponse UpdateFileMetadata(QUANOTO.Ecat.Orders.Data.OrderService.UpdateFileRequest request) {
            return base.Channel.UpdateFileMetadata(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.UpdateFileMetadataResponse> UpdateFileMetadataAsync(QUANOTO.Ecat.Orders.Data.OrderService.UpdateFileRequest request) {
            return base.Channel.UpdateFileMetadataAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.GetFileMetadataResponse GetFileMetadata(QUANOTO.Ecat.Orders.Data.OrderService.GetFileMetadataRequest request) {
            return base.Channel.GetFileMetadata(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.GetFileMetadataResponse> GetFileMetadataAsync(QUANOTO.Ecat.Orders.Data.OrderService.GetFileMetadataRequest request) {
            return base.Channel.GetFileMetadataAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.DeleteFileMetadataResponse DeleteFileMetadata(QUANOTO.Ecat.Orders.Data.OrderService.DeleteFileMetadataRequest request) {
            return base.Channel.DeleteFileMetadata(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.DeleteFileMetadataResponse> DeleteFileMetadataAsync(QUANOTO.Ecat.Orders.Data.OrderService.DeleteFileMetadataRequest request) {
            return base.Channel.DeleteFileMetadataAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.GetFileCategoryResponse GetFileCategory(QUANOTO.Ecat.Orders.Data.OrderService.GetFileCateogoryRequest request) {
            return base.Channel.GetFileCategory(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.GetFileCategoryResponse> GetFileCategoryAsync(QUANOTO.Ecat.Orders.Data.OrderService.GetFileCateogoryRequest request) {
            return base.Channel.GetFileCategoryAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.ScanResult Scan(QUANOTO.Ecat.Orders.Data.OrderService.ScanRequest request) {
            return base.Channel.Scan(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.ScanResult> ScanAsync(QUANOTO.Ecat.Orders.Data.OrderService.ScanRequest request) {
            return base.Channel.ScanAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.IsFileExistResponse IsFileExist(QUANOTO.Ecat.Orders.Data.OrderService.IsFileExistRequest request) {
            return base.Channel.IsFileExist(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.IsFileExistResponse> IsFileExistAsync(QUANOTO.Ecat.Orders.Data.OrderService.IsFileExistRequest request) {
            return base.Channel.IsFileExistAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.UploadResponse Upload(QUANOTO.Ecat.Orders.Data.OrderService.UploadRequest request) {
            return base.Channel.Upload(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.UploadResponse> UploadAsync(QUANOTO.Ecat.Orders.Data.OrderService.UploadRequest request) {
            return base.Channel.UploadAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.DownloadResponse Download(QUANOTO.Ecat.Orders.Data.OrderService.DownloadRequest request) {
            return base.Channel.Download(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.DownloadResponse> DownloadAsync(QUANOTO.Ecat.Orders.Data.OrderService.DownloadRequest request) {
            return base.Channel.DownloadAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.DeleteFileResponse DeleteFile(QUANOTO.Ecat.Orders.Data.OrderService.DeleteFileRequest request) {
            return base.Channel.DeleteFile(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.DeleteFileResponse> DeleteFileAsync(QUANOTO.Ecat.Orders.Data.OrderService.DeleteFileRequest request) {
            return base.Channel.DeleteFileAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.GetNationalAccountResponse GetNationalAccount(QUANOTO.Ecat.Orders.Data.OrderService.GetNationalAccountRequest request) {
            return base.Channel.GetNationalAccount(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.GetNationalAccountResponse> GetNationalAccountAsync(QUANOTO.Ecat.Orders.Data.OrderService.GetNationalAccountRequest request) {
            return base.Channel.GetNationalAccountAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.SyncNationalAccountResponse SyncNationalAccount(QUANOTO.Ecat.Orders.Data.OrderService.SyncNationalAccountRequest request) {
            return base.Channel.SyncNationalAccount(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.SyncNationalAccountResponse> SyncNationalAccountAsync(QUANOTO.Ecat.Orders.Data.OrderService.SyncNationalAccountRequest request) {
            return base.Channel.SyncNationalAccountAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.OrderValidationResult ValidateOrder(QUANOTO.Ecat.Orders.Data.OrderService.OrderUploadRequest request) {
            return base.Channel.ValidateOrder(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.OrderValidationResult> ValidateOrderAsync(QUANOTO.Ecat.Orders.Data.OrderService.OrderUploadRequest request) {
            return base.Channel.ValidateOrderAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.OrderValidationResult ValidateMach1Order(QUANOTO.Ecat.Orders.Data.OrderService.Mach1OrderRequest request) {
            return base.Channel.ValidateMach1Order(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.OrderValidationResult> ValidateMach1OrderAsync(QUANOTO.Ecat.Orders.Data.OrderService.Mach1OrderRequest request) {
            return base.Channel.ValidateMach1OrderAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.OrderSubmitResult SubmitOrder(QUANOTO.Ecat.Orders.Data.OrderService.OrderUploadRequest request) {
            return base.Channel.SubmitOrder(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.OrderSubmitResult> SubmitOrderAsync(QUANOTO.Ecat.Orders.Data.OrderService.OrderUploadRequest request) {
            return base.Channel.SubmitOrderAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.OrderSubmitResult SubmitMach1Order(QUANOTO.Ecat.Orders.Data.OrderService.Mach1OrderRequest request) {
            return base.Channel.SubmitMach1Order(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.OrderSubmitResult> SubmitMach1OrderAsync(QUANOTO.Ecat.Orders.Data.OrderService.Mach1OrderRequest request) {
            return base.Channel.SubmitMach1OrderAsync(request);
        }
        
        public void WakeMeUp(QUANOTO.SignalRCore.Shared.ClientInfo clientInfo) {
            base.Channel.WakeMeUp(clientInfo);
        }
        
        public System.Threading.Tasks.Task WakeMeUpAsync(QUANOTO.SignalRCore.Shared.ClientInfo clientInfo) {
            return base.Channel.WakeMeUpAsync(clientInfo);
        }
        
        public bool Confirm(QUANOTO.Ecat.Orders.Data.OrderService.ConfirmRequest request) {
            return base.Channel.Confirm(request);
        }
        
        public System.Threading.Tasks.Task<bool> ConfirmAsync(QUANOTO.Ecat.Orders.Data.OrderService.ConfirmRequest request) {
            return base.Channel.ConfirmAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.GetOrderQueueResult GetOrderQueue(QUANOTO.Ecat.Orders.Data.OrderService.GetOrderQueueRequest request) {
            return base.Channel.GetOrderQueue(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.GetOrderQueueResult> GetOrderQueueAsync(QUANOTO.Ecat.Orders.Data.OrderService.GetOrderQueueRequest request) {
            return base.Channel.GetOrderQueueAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.OrderService.GetPartUnitsResult GetPartUnits(QUANOTO.Ecat.Orders.Data.OrderService.GetPartUnitsRequest request) {
            return base.Channel.GetPartUnits(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.GetPartUnitsResult> GetPartUnitsAsync(QUANOTO.Ecat.Orders.Data.OrderService.GetPartUnitsRequest request) {
            return base.Channel.GetPartUnitsAsync(request);
        }
        
        public System.Xml.Linq.XElement Status(string m1) {
            return base.Channel.Status(m1);
        }
        
        public System.Threading.Tasks.Task<System.Xml.Linq.XElement> StatusAsync(string m1) {
            return base.Channel.StatusAsync(m1);
        }
    }
}
