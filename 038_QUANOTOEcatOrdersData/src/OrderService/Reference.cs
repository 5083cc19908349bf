namespace QUANOTO.Ecat.Orders.Data.OrderService
{


    /// <summary>
    /// The ResponseBase class.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name = "ResponseBase", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Domain.Objects")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetRevisionHistoryResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetFileCategoryResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SharedOrderRepResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SharedOrderUserResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AuthenticateUserResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(OrderDownloadRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DownloadQueueDeleteRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PendingOrderingRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TotalPendingOrderRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UpdateOrderStatusRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetCommentRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AddCommentRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AddCommentResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetRevisionHistoryRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetOrderByRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetOrderByResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SendOrderEmailRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FileMetadataIdRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FileMetadataIdResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(HashIsEqualRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(HashIsEqualResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(InsertFileRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UpdateFileRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UpdateFileMetadataResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetFileMetadataRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetFileMetadataResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DeleteFileMetadataRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DeleteFileMetadataResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetFileCateogoryRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ScanRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(IsFileExistRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UploadRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DownloadRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DeleteFileRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetNationalAccountRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetNationalAccountResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SyncNationalAccountRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SyncNationalAccountResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(OrderValidationResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(OrderSubmitResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ConfirmRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetOrderQueueRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetOrderQueueResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(OrderDownloadResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(OrderTransactionLogRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(OrderTransactionLogResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserGetBySharedOrderRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserGetBySharedOrderResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UsersNotSharingOrderByRepFirmRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UsersNotSharingOrderByRepFirmResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SharedOrderRepRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SharedOrderRepResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SaveShareOrderUserRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UnShareUserRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SharedOrderUserResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UnShareUserResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RecoverOrdersRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RecoverOrderResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PendingOrderingResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TotalPendingOrderResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UpdateOrderStatusResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetCommentResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UpdateOrderEmailResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(IsFileExistResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UploadResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DownloadResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DeleteFileResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(OrderUploadResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Mach1OrderRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetPartUnitsRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetPartUnitsResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(OrderUploadRequest))]
    public class ResponseBase : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] ErrorMessagesField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FailureReasonField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsValidField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] ErrorMessages
        {
            get
            {
                return this.ErrorMessagesField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ErrorMessagesField, value) != true))
                {
                    this.ErrorMessagesField = value;
                    this.RaisePropertyChanged("ErrorMessages");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FailureReason
        {
            get
            {
                return this.FailureReasonField;
            }
            set
            {
                if ((object.ReferenceEquals(this.FailureReasonField, value) != true))
                {
                    this.FailureReasonField = value;
                    this.RaisePropertyChanged("FailureReason");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsValid
        {
            get
            {
                return this.IsValidField;
            }
            set
            {
                if ((this.IsValidField.Equals(value) != true))
                {
                    this.IsValidField = value;
                    this.RaisePropertyChanged("IsValid");
                }
            }
        }

        /// <summary>
        /// Event to INofityPropertyChangedChanged 
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// The GetRevisionHistoryResponse class.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name = "GetRevisionHistoryResponse", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class GetRevisionHistoryResponse : ResponseBase
    {

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private OrderTransfer[] OrdersField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public OrderTransfer[] Orders
        {
            get
            {
                return this.OrdersField;
            }
            set
            {
                if ((object.ReferenceEquals(this.OrdersField, value) != true))
                {
                    this.OrdersField = value;
                    this.RaisePropertyChanged("Orders");
                }
            }
        }
    }

    /// <summary>
    /// The GetFileCategoryResponse class.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name = "GetFileCategoryResponse", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class GetFileCategoryResponse : ResponseBase
    {

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Category[] CategoriesField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Category[] Categories
        {
            get
            {
                return this.CategoriesField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CategoriesField, value) != true))
                {
                    this.CategoriesField = value;
                    this.RaisePropertyChanged("Categories");
                }
            }
        }
    }

    /// <summary>
    /// The SharedOrderRepResult class.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name = "SharedOrderRepResult", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity.ComplexType")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class SharedOrderRepResult : ResponseBase
    {

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SharedOrderRep RepField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public SharedOrderRep Rep
        {
            get
            {
                return this.RepField;
            }
            set
            {
                if ((object.ReferenceEquals(this.RepField, value) != true))
                {
                    this.RepField = value;
                    this.RaisePropertyChanged("Rep");
                }
            }
        }
    }

    /// <summary>
    /// The SharedOrderUserResult class.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name = "SharedOrderUserResult", Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity.ComplexType")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class SharedOrderUserResult : ResponseBase
    {

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SharedOrderUser UserField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public SharedOrderUser User
        {
            get
            {
                return this.UserField;
            }
            set
            {
                if ((object.ReferenceEquals(this.UserField, value) != true))
                {
                    this.UserField = value;
                    this.RaisePropertyChanged("User");
                }
            }
        }
    }
}
