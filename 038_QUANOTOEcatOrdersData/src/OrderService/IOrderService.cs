namespace QUANOTO.Ecat.Orders.Data.OrderService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ScanResults", Namespace="http://schemas.datacontract.org/2004/07/QUANOTO.AntiVirus")]
    public enum ScanResults : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Clean = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VirusDetected = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 3,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="OrderService.IOrderService")]
    public interface IOrderService {
        
        // CODEGEN: Generating message contract since the wrapper name (OrderUploadRequest) of message OrderUploadRequest does not match the default value (OrderUpload)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/OrderUpload", ReplyAction="http://tempuri.org/IOrderService/OrderUploadResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.OrderUploadResponse OrderUpload(QUANOTO.Ecat.Orders.Data.OrderService.OrderUploadRequest orderRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/OrderUpload", ReplyAction="http://tempuri.org/IOrderService/OrderUploadResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.OrderUploadResponse> OrderUploadAsync(QUANOTO.Ecat.Orders.Data.OrderService.OrderUploadRequest orderRequest);
        
        // CODEGEN: Generating message contract since the wrapper name (OrderDownloadRequest) of message OrderDownloadRequest does not match the default value (DownloadOrder)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/DownloadOrder", ReplyAction="http://tempuri.org/IOrderService/DownloadOrderResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.OrderDownloadResponse DownloadOrder(QUANOTO.Ecat.Orders.Data.OrderService.OrderDownloadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/DownloadOrder", ReplyAction="http://tempuri.org/IOrderService/DownloadOrderResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.OrderDownloadResponse> DownloadOrderAsync(QUANOTO.Ecat.Orders.Data.OrderService.OrderDownloadRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (DownloadQueueDeleteRequest) of message DownloadQueueDeleteRequest does not match the default value (DeleteDownloadQueue)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/DeleteDownloadQueue", ReplyAction="http://tempuri.org/IOrderService/DeleteDownloadQueueResponse")]
        bool DeleteDownloadQueue(QUANOTO.Ecat.Orders.Data.OrderService.DownloadQueueDeleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/DeleteDownloadQueue", ReplyAction="http://tempuri.org/IOrderService/DeleteDownloadQueueResponse")]
        System.Threading.Tasks.Task<bool> DeleteDownloadQueueAsync(QUANOTO.Ecat.Orders.Data.OrderService.DownloadQueueDeleteRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (OrderTransactionLogRequest) of message OrderTransactionLogRequest does not match the default value (GetOrderTransactionLogByOrder)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/GetOrderTransactionLogByOrder", ReplyAction="http://tempuri.org/IOrderService/GetOrderTransactionLogByOrderResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.OrderTransactionLogResponse GetOrderTransactionLogByOrder(QUANOTO.Ecat.Orders.Data.OrderService.OrderTransactionLogRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/GetOrderTransactionLogByOrder", ReplyAction="http://tempuri.org/IOrderService/GetOrderTransactionLogByOrderResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.OrderTransactionLogResponse> GetOrderTransactionLogByOrderAsync(QUANOTO.Ecat.Orders.Data.OrderService.OrderTransactionLogRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (OrderTransactionLogRequest) of message OrderTransactionLogRequest does not match the default value (GetOrderTransactionLogByUser)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/GetOrderTransactionLogByUser", ReplyAction="http://tempuri.org/IOrderService/GetOrderTransactionLogByUserResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.OrderTransactionLogResponse GetOrderTransactionLogByUser(QUANOTO.Ecat.Orders.Data.OrderService.OrderTransactionLogRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/GetOrderTransactionLogByUser", ReplyAction="http://tempuri.org/IOrderService/GetOrderTransactionLogByUserResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.OrderTransactionLogResponse> GetOrderTransactionLogByUserAsync(QUANOTO.Ecat.Orders.Data.OrderService.OrderTransactionLogRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (UserGetBySharedOrderRequest) of message UserGetBySharedOrderRequest does not match the default value (GetUsersBySharedOrder)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/GetUsersBySharedOrder", ReplyAction="http://tempuri.org/IOrderService/GetUsersBySharedOrderResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.UserGetBySharedOrderResponse GetUsersBySharedOrder(QUANOTO.Ecat.Orders.Data.OrderService.UserGetBySharedOrderRequest userGetBySharedOrderRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/GetUsersBySharedOrder", ReplyAction="http://tempuri.org/IOrderService/GetUsersBySharedOrderResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.UserGetBySharedOrderResponse> GetUsersBySharedOrderAsync(QUANOTO.Ecat.Orders.Data.OrderService.UserGetBySharedOrderRequest userGetBySharedOrderRequest);
        
        // CODEGEN: Generating message contract since the wrapper name (UsersNotSharingOrderByRepFirmRequest) of message UsersNotSharingOrderByRepFirmRequest does not match the default value (GetUsersNotSharingOrderByRepFirm)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/GetUsersNotSharingOrderByRepFirm", ReplyAction="http://tempuri.org/IOrderService/GetUsersNotSharingOrderByRepFirmResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.UsersNotSharingOrderByRepFirmResponse GetUsersNotSharingOrderByRepFirm(QUANOTO.Ecat.Orders.Data.OrderService.UsersNotSharingOrderByRepFirmRequest userGetBySharedOrderRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/GetUsersNotSharingOrderByRepFirm", ReplyAction="http://tempuri.org/IOrderService/GetUsersNotSharingOrderByRepFirmResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.UsersNotSharingOrderByRepFirmResponse> GetUsersNotSharingOrderByRepFirmAsync(QUANOTO.Ecat.Orders.Data.OrderService.UsersNotSharingOrderByRepFirmRequest userGetBySharedOrderRequest);
        
        // CODEGEN: Generating message contract since the wrapper name (SharedOrderRepRequest) of message SharedOrderRepRequest does not match the default value (SaveSharedOrderRep)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/SaveSharedOrderRep", ReplyAction="http://tempuri.org/IOrderService/SaveSharedOrderRepResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.SharedOrderRepResponse SaveSharedOrderRep(QUANOTO.Ecat.Orders.Data.OrderService.SharedOrderRepRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/SaveSharedOrderRep", ReplyAction="http://tempuri.org/IOrderService/SaveSharedOrderRepResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.SharedOrderRepResponse> SaveSharedOrderRepAsync(QUANOTO.Ecat.Orders.Data.OrderService.SharedOrderRepRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SaveShareOrderUserRequest) of message SaveShareOrderUserRequest does not match the default value (SaveSharedOrderUser)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/SaveSharedOrderUser", ReplyAction="http://tempuri.org/IOrderService/SaveSharedOrderUserResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.SharedOrderUserResponse SaveSharedOrderUser(QUANOTO.Ecat.Orders.Data.OrderService.SaveShareOrderUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/SaveSharedOrderUser", ReplyAction="http://tempuri.org/IOrderService/SaveSharedOrderUserResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.SharedOrderUserResponse> SaveSharedOrderUserAsync(QUANOTO.Ecat.Orders.Data.OrderService.SaveShareOrderUserRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (UnShareUserRequest) of message UnShareUserRequest does not match the default value (UnShareUser)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/UnShareUser", ReplyAction="http://tempuri.org/IOrderService/UnShareUserResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.UnShareUserResponse UnShareUser(QUANOTO.Ecat.Orders.Data.OrderService.UnShareUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/UnShareUser", ReplyAction="http://tempuri.org/IOrderService/UnShareUserResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.UnShareUserResponse> UnShareUserAsync(QUANOTO.Ecat.Orders.Data.OrderService.UnShareUserRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (RecoverOrdersRequest) of message RecoverOrdersRequest does not match the default value (RecoverOrders)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/RecoverOrders", ReplyAction="http://tempuri.org/IOrderService/RecoverOrdersResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.RecoverOrderResponse RecoverOrders(QUANOTO.Ecat.Orders.Data.OrderService.RecoverOrdersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/RecoverOrders", ReplyAction="http://tempuri.org/IOrderService/RecoverOrdersResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.RecoverOrderResponse> RecoverOrdersAsync(QUANOTO.Ecat.Orders.Data.OrderService.RecoverOrdersRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (PendingOrderingRequest) of message PendingOrderingRequest does not match the default value (GetPendingOrdering)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/GetPendingOrdering", ReplyAction="http://tempuri.org/IOrderService/GetPendingOrderingResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.PendingOrderingResponse GetPendingOrdering(QUANOTO.Ecat.Orders.Data.OrderService.PendingOrderingRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/GetPendingOrdering", ReplyAction="http://tempuri.org/IOrderService/GetPendingOrderingResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.PendingOrderingResponse> GetPendingOrderingAsync(QUANOTO.Ecat.Orders.Data.OrderService.PendingOrderingRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (TotalPendingOrderRequest) of message TotalPendingOrderRequest does not match the default value (GetTotalPendingOrder)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/GetTotalPendingOrder", ReplyAction="http://tempuri.org/IOrderService/GetTotalPendingOrderResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.TotalPendingOrderResponse GetTotalPendingOrder(QUANOTO.Ecat.Orders.Data.OrderService.TotalPendingOrderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/GetTotalPendingOrder", ReplyAction="http://tempuri.org/IOrderService/GetTotalPendingOrderResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.TotalPendingOrderResponse> GetTotalPendingOrderAsync(QUANOTO.Ecat.Orders.Data.OrderService.TotalPendingOrderRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (UpdateOrderStatusRequest) of message UpdateOrderStatusRequest does not match the default value (UpdateOrderStatus)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/UpdateOrderStatus", ReplyAction="http://tempuri.org/IOrderService/UpdateOrderStatusResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.UpdateOrderStatusResponse UpdateOrderStatus(QUANOTO.Ecat.Orders.Data.OrderService.UpdateOrderStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/UpdateOrderStatus", ReplyAction="http://tempuri.org/IOrderService/UpdateOrderStatusResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.UpdateOrderStatusResponse> UpdateOrderStatusAsync(QUANOTO.Ecat.Orders.Data.OrderService.UpdateOrderStatusRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetCommentRequest) of message GetCommentRequest does not match the default value (GetComments)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/GetComments", ReplyAction="http://tempuri.org/IOrderService/GetCommentsResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.GetCommentResponse GetComments(QUANOTO.Ecat.Orders.Data.OrderService.GetCommentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/GetComments", ReplyAction="http://tempuri.org/IOrderService/GetCommentsResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.GetCommentResponse> GetCommentsAsync(QUANOTO.Ecat.Orders.Data.OrderService.GetCommentRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (AddCommentRequest) of message AddCommentRequest does not match the default value (AddComment)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/AddComment", ReplyAction="http://tempuri.org/IOrderService/AddCommentResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.AddCommentResponse AddComment(QUANOTO.Ecat.Orders.Data.OrderService.AddCommentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/AddComment", ReplyAction="http://tempuri.org/IOrderService/AddCommentResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.AddCommentResponse> AddCommentAsync(QUANOTO.Ecat.Orders.Data.OrderService.AddCommentRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetRevisionHistoryRequest) of message GetRevisionHistoryRequest does not match the default value (GetRevisionHistory)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/GetRevisionHistory", ReplyAction="http://tempuri.org/IOrderService/GetRevisionHistoryResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.GetRevisionHistoryResponse GetRevisionHistory(QUANOTO.Ecat.Orders.Data.OrderService.GetRevisionHistoryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/GetRevisionHistory", ReplyAction="http://tempuri.org/IOrderService/GetRevisionHistoryResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.GetRevisionHistoryResponse> GetRevisionHistoryAsync(QUANOTO.Ecat.Orders.Data.OrderService.GetRevisionHistoryRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetOrderByRequest) of message GetOrderByRequest does not match the default value (GetOrderBy)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/GetOrderBy", ReplyAction="http://tempuri.org/IOrderService/GetOrderByResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.GetOrderByResponse GetOrderBy(QUANOTO.Ecat.Orders.Data.OrderService.GetOrderByRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/GetOrderBy", ReplyAction="http://tempuri.org/IOrderService/GetOrderByResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.GetOrderByResponse> GetOrderByAsync(QUANOTO.Ecat.Orders.Data.OrderService.GetOrderByRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SendOrderEmailRequest) of message SendOrderEmailRequest does not match the default value (CrudCcAddresses)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/CrudCcAddresses", ReplyAction="http://tempuri.org/IOrderService/CrudCcAddressesResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.UpdateOrderEmailResponse CrudCcAddresses(QUANOTO.Ecat.Orders.Data.OrderService.SendOrderEmailRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/CrudCcAddresses", ReplyAction="http://tempuri.org/IOrderService/CrudCcAddressesResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.UpdateOrderEmailResponse> CrudCcAddressesAsync(QUANOTO.Ecat.Orders.Data.OrderService.SendOrderEmailRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SendOrderEmailRequest) of message SendOrderEmailRequest does not match the default value (SendOrderEmails)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/SendOrderEmails", ReplyAction="http://tempuri.org/IOrderService/SendOrderEmailsResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.UpdateOrderEmailResponse SendOrderEmails(QUANOTO.Ecat.Orders.Data.OrderService.SendOrderEmailRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/SendOrderEmails", ReplyAction="http://tempuri.org/IOrderService/SendOrderEmailsResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.UpdateOrderEmailResponse> SendOrderEmailsAsync(QUANOTO.Ecat.Orders.Data.OrderService.SendOrderEmailRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (FileMetadataIdRequest) of message FileMetadataIdRequest does not match the default value (GetFileMetadataId)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/GetFileMetadataId", ReplyAction="http://tempuri.org/IOrderService/GetFileMetadataIdResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.FileMetadataIdResponse GetFileMetadataId(QUANOTO.Ecat.Orders.Data.OrderService.FileMetadataIdRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/GetFileMetadataId", ReplyAction="http://tempuri.org/IOrderService/GetFileMetadataIdResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.FileMetadataIdResponse> GetFileMetadataIdAsync(QUANOTO.Ecat.Orders.Data.OrderService.FileMetadataIdRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (HashIsEqualRequest) of message HashIsEqualRequest does not match the default value (FileMetadataHashIsEqual)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/FileMetadataHashIsEqual", ReplyAction="http://tempuri.org/IOrderService/FileMetadataHashIsEqualResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.HashIsEqualResponse FileMetadataHashIsEqual(QUANOTO.Ecat.Orders.Data.OrderService.HashIsEqualRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/FileMetadataHashIsEqual", ReplyAction="http://tempuri.org/IOrderService/FileMetadataHashIsEqualResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.HashIsEqualResponse> FileMetadataHashIsEqualAsync(QUANOTO.Ecat.Orders.Data.OrderService.HashIsEqualRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (InsertFileRequest) of message InsertFileRequest does not match the default value (InsertFileMetadata)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/InsertFileMetadata", ReplyAction="http://tempuri.org/IOrderService/InsertFileMetadataResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.FileMetadataIdResponse InsertFileMetadata(QUANOTO.Ecat.Orders.Data.OrderService.InsertFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/InsertFileMetadata", ReplyAction="http://tempuri.org/IOrderService/InsertFileMetadataResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.FileMetadataIdResponse> InsertFileMetadataAsync(QUANOTO.Ecat.Orders.Data.OrderService.InsertFileRequest request);

        // CODEGEN: Generating message contract since the wrapper name (UpdateFileRequest) of message UpdateFileRequest does not match the default value (UpdateFileMetadata)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/UpdateFileMetadata", ReplyAction="http://tempuri.org/IOrderService/UpdateFileMetadataResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.UpdateFileMetadataResponse UpdateFileMetadata(QUANOTO.Ecat.Orders.Data.OrderService.UpdateFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/UpdateFileMetadata", ReplyAction="http://tempuri.org/IOrderService/UpdateFileMetadataResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.UpdateFileMetadataResponse> UpdateFileMetadataAsync(QUANOTO.Ecat.Orders.Data.OrderService.UpdateFileRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetFileMetadataRequest) of message GetFileMetadataRequest does not match the default value (GetFileMetadata)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/GetFileMetadata", ReplyAction="http://tempuri.org/IOrderService/GetFileMetadataResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.GetFileMetadataResponse GetFileMetadata(QUANOTO.Ecat.Orders.Data.OrderService.GetFileMetadataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/GetFileMetadata", ReplyAction="http://tempuri.org/IOrderService/GetFileMetadataResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.GetFileMetadataResponse> GetFileMetadataAsync(QUANOTO.Ecat.Orders.Data.OrderService.GetFileMetadataRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (DeleteFileMetadataRequest) of message DeleteFileMetadataRequest does not match the default value (DeleteFileMetadata)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/DeleteFileMetadata", ReplyAction="http://tempuri.org/IOrderService/DeleteFileMetadataResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.DeleteFileMetadataResponse DeleteFileMetadata(QUANOTO.Ecat.Orders.Data.OrderService.DeleteFileMetadataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/DeleteFileMetadata", ReplyAction="http://tempuri.org/IOrderService/DeleteFileMetadataResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.DeleteFileMetadataResponse> DeleteFileMetadataAsync(QUANOTO.Ecat.Orders.Data.OrderService.DeleteFileMetadataRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetFileCateogoryRequest) of message GetFileCateogoryRequest does not match the default value (GetFileCategory)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/GetFileCategory", ReplyAction="http://tempuri.org/IOrderService/GetFileCategoryResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.GetFileCategoryResponse GetFileCategory(QUANOTO.Ecat.Orders.Data.OrderService.GetFileCateogoryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/GetFileCategory", ReplyAction="http://tempuri.org/IOrderService/GetFileCategoryResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.GetFileCategoryResponse> GetFileCategoryAsync(QUANOTO.Ecat.Orders.Data.OrderService.GetFileCateogoryRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (ScanRequest) of message ScanRequest does not match the default value (Scan)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/Scan", ReplyAction="http://tempuri.org/IOrderService/ScanResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.ScanResult Scan(QUANOTO.Ecat.Orders.Data.OrderService.ScanRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/Scan", ReplyAction="http://tempuri.org/IOrderService/ScanResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.ScanResult> ScanAsync(QUANOTO.Ecat.Orders.Data.OrderService.ScanRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (IsFileExistRequest) of message IsFileExistRequest does not match the default value (IsFileExist)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/IsFileExist", ReplyAction="http://tempuri.org/IOrderService/IsFileExistResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.IsFileExistResponse IsFileExist(QUANOTO.Ecat.Orders.Data.OrderService.IsFileExistRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/IsFileExist", ReplyAction="http://tempuri.org/IOrderService/IsFileExistResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.IsFileExistResponse> IsFileExistAsync(QUANOTO.Ecat.Orders.Data.OrderService.IsFileExistRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/Upload", ReplyAction="http://tempuri.org/IOrderService/UploadResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.UploadResponse Upload(QUANOTO.Ecat.Orders.Data.OrderService.UploadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/Upload", ReplyAction="http://tempuri.org/IOrderService/UploadResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.UploadResponse> UploadAsync(QUANOTO.Ecat.Orders.Data.OrderService.UploadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/Download", ReplyAction="http://tempuri.org/IOrderService/DownloadResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.DownloadResponse Download(QUANOTO.Ecat.Orders.Data.OrderService.DownloadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/Download", ReplyAction="http://tempuri.org/IOrderService/DownloadResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.DownloadResponse> DownloadAsync(QUANOTO.Ecat.Orders.Data.OrderService.DownloadRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (DeleteFileRequest) of message DeleteFileRequest does not match the default value (DeleteFile)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/DeleteFile", ReplyAction="http://tempuri.org/IOrderService/DeleteFileResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.DeleteFileResponse DeleteFile(QUANOTO.Ecat.Orders.Data.OrderService.DeleteFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/DeleteFile", ReplyAction="http://tempuri.org/IOrderService/DeleteFileResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.DeleteFileResponse> DeleteFileAsync(QUANOTO.Ecat.Orders.Data.OrderService.DeleteFileRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetNationalAccountRequest) of message GetNationalAccountRequest does not match the default value (GetNationalAccount)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/GetNationalAccount", ReplyAction="http://tempuri.org/IOrderService/GetNationalAccountResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.GetNationalAccountResponse GetNationalAccount(QUANOTO.Ecat.Orders.Data.OrderService.GetNationalAccountRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/GetNationalAccount", ReplyAction="http://tempuri.org/IOrderService/GetNationalAccountResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.GetNationalAccountResponse> GetNationalAccountAsync(QUANOTO.Ecat.Orders.Data.OrderService.GetNationalAccountRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SyncNationalAccountRequest) of message SyncNationalAccountRequest does not match the default value (SyncNationalAccount)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/SyncNationalAccount", ReplyAction="http://tempuri.org/IOrderService/SyncNationalAccountResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.SyncNationalAccountResponse SyncNationalAccount(QUANOTO.Ecat.Orders.Data.OrderService.SyncNationalAccountRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/SyncNationalAccount", ReplyAction="http://tempuri.org/IOrderService/SyncNationalAccountResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.SyncNationalAccountResponse> SyncNationalAccountAsync(QUANOTO.Ecat.Orders.Data.OrderService.SyncNationalAccountRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (OrderUploadRequest) of message OrderUploadRequest does not match the default value (ValidateOrder)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/ValidateOrder", ReplyAction="http://tempuri.org/IOrderService/ValidateOrderResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.OrderValidationResult ValidateOrder(QUANOTO.Ecat.Orders.Data.OrderService.OrderUploadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/ValidateOrder", ReplyAction="http://tempuri.org/IOrderService/ValidateOrderResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.OrderValidationResult> ValidateOrderAsync(QUANOTO.Ecat.Orders.Data.OrderService.OrderUploadRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (Mach1OrderRequest) of message Mach1OrderRequest does not match the default value (ValidateMach1Order)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/ValidateMach1Order", ReplyAction="http://tempuri.org/IOrderService/ValidateMach1OrderResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.OrderValidationResult ValidateMach1Order(QUANOTO.Ecat.Orders.Data.OrderService.Mach1OrderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/ValidateMach1Order", ReplyAction="http://tempuri.org/IOrderService/ValidateMach1OrderResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.OrderValidationResult> ValidateMach1OrderAsync(QUANOTO.Ecat.Orders.Data.OrderService.Mach1OrderRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (OrderUploadRequest) of message OrderUploadRequest does not match the default value (SubmitOrder)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/SubmitOrder", ReplyAction="http://tempuri.org/IOrderService/SubmitOrderResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.OrderSubmitResult SubmitOrder(QUANOTO.Ecat.Orders.Data.OrderService.OrderUploadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/SubmitOrder", ReplyAction="http://tempuri.org/IOrderService/SubmitOrderResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.OrderSubmitResult> SubmitOrderAsync(QUANOTO.Ecat.Orders.Data.OrderService.OrderUploadRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (Mach1OrderRequest) of message Mach1OrderRequest does not match the default value (SubmitMach1Order)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/SubmitMach1Order", ReplyAction="http://tempuri.org/IOrderService/SubmitMach1OrderResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.OrderSubmitResult SubmitMach1Order(QUANOTO.Ecat.Orders.Data.OrderService.Mach1OrderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/SubmitMach1Order", ReplyAction="http://tempuri.org/IOrderService/SubmitMach1OrderResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.OrderSubmitResult> SubmitMach1OrderAsync(QUANOTO.Ecat.Orders.Data.OrderService.Mach1OrderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/WakeMeUp", ReplyAction="http://tempuri.org/IOrderService/WakeMeUpResponse")]
        void WakeMeUp(QUANOTO.SignalRCore.Shared.ClientInfo clientInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/WakeMeUp", ReplyAction="http://tempuri.org/IOrderService/WakeMeUpResponse")]
        System.Threading.Tasks.Task WakeMeUpAsync(QUANOTO.SignalRCore.Shared.ClientInfo clientInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/Confirm", ReplyAction="http://tempuri.org/IOrderService/ConfirmResponse")]
        bool Confirm(QUANOTO.Ecat.Orders.Data.OrderService.ConfirmRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/Confirm", ReplyAction="http://tempuri.org/IOrderService/ConfirmResponse")]
        System.Threading.Tasks.Task<bool> ConfirmAsync(QUANOTO.Ecat.Orders.Data.OrderService.ConfirmRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetOrderQueueRequest) of message GetOrderQueueRequest does not match the default value (GetOrderQueue)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/GetOrderQueue", ReplyAction="http://tempuri.org/IOrderService/GetOrderQueueResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.GetOrderQueueResult GetOrderQueue(QUANOTO.Ecat.Orders.Data.OrderService.GetOrderQueueRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/GetOrderQueue", ReplyAction="http://tempuri.org/IOrderService/GetOrderQueueResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.GetOrderQueueResult> GetOrderQueueAsync(QUANOTO.Ecat.Orders.Data.OrderService.GetOrderQueueRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetPartUnitsRequest) of message GetPartUnitsRequest does not match the default value (GetPartUnits)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/GetPartUnits", ReplyAction="http://tempuri.org/IOrderService/GetPartUnitsResponse")]
        QUANOTO.Ecat.Orders.Data.OrderService.GetPartUnitsResult GetPartUnits(QUANOTO.Ecat.Orders.Data.OrderService.GetPartUnitsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/GetPartUnits", ReplyAction="http://tempuri.org/IOrderService/GetPartUnitsResponse")]
        System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.OrderService.GetPartUnitsResult> GetPartUnitsAsync(QUANOTO.Ecat.Orders.Data.OrderService.GetPartUnitsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/Status", ReplyAction="http://tempuri.org/IOrderService/StatusResponse")]
        System.Xml.Linq.XElement Status(string m1);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOrderService/Status", ReplyAction="http://tempuri.org/IOrderService/StatusResponse")]
        System.Threading.Tasks.Task<System.Xml.Linq.XElement> StatusAsync(string m1);
    }
}
