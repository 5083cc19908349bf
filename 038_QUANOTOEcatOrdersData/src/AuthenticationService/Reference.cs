namespace QUANOTO.Ecat.Orders.Data.AuthenticationService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthenticateUserResponse", Namespace="http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Domain.Objects")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetOwnerRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FireSyncUserInfoRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmGetRequest))]
    public class AuthenticateUserResponse : ResponseBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid AuthenticationTokenField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DeviceField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ECATVersionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FullNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsUserAuthorizedField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RepNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RolesField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid UserGuidField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;

        public static implicit operator AuthenticateUserResponse(OrderService.AuthenticateUserResponse response)
        {
            return new AuthenticateUserResponse
            {
                AuthenticationToken = response.AuthenticationToken,
                Device = response.Device,
                ECATVersion = response.ECATVersion,
                Email = response.Email,
                FullName = response.FullName,
                IsUserAuthorized = response.IsUserAuthorized,
                RepNumber = response.RepNumber,
                Roles = response.Roles,
                UserGuid = response.UserGuid,
                UserName = response.UserName,
                IsValid = response.IsValid,
                ErrorMessages = response.ErrorMessages,
                FailureReason = response.FailureReason
            };
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid AuthenticationToken {
            get {
                return this.AuthenticationTokenField;
            }
            set {
                if ((this.AuthenticationTokenField.Equals(value) != true)) {
                    this.AuthenticationTokenField = value;
                    this.RaisePropertyChanged("AuthenticationToken");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Device {
            get {
                return this.DeviceField;
            }
            set {
                if ((object.ReferenceEquals(this.DeviceField, value) != true)) {
                    this.DeviceField = value;
                    this.RaisePropertyChanged("Device");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ECATVersion {
            get {
                return this.ECATVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.ECATVersionField, value) != true)) {
                    this.ECATVersionField = value;
                    this.RaisePropertyChanged("ECATVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Email {
            get {
                return this.EmailField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailField, value) != true)) {
                    this.EmailField = value;
                    this.RaisePropertyChanged("Email");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FullName {
            get {
                return this.FullNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FullNameField, value) != true)) {
                    this.FullNameField = value;
                    this.RaisePropertyChanged("FullName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsUserAuthorized {
            get {
                return this.IsUserAuthorizedField;
            }
            set {
                if ((this.IsUserAuthorizedField.Equals(value) != true)) {
                    this.IsUserAuthorizedField = value;
                    this.RaisePropertyChanged("IsUserAuthorized");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RepNumber {
            get {
                return this.RepNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.RepNumberField, value) != true)) {
                    this.RepNumberField = value;
                    this.RaisePropertyChanged("RepNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Roles {
            get {
                return this.RolesField;
            }
            set {
                if ((object.ReferenceEquals(this.RolesField, value) != true)) {
                    this.RolesField = value;
                    this.RaisePropertyChanged("Roles");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid UserGuid {
            get {
                return this.UserGuidField;
            }
            set {
                if ((this.UserGuidField.Equals(value) != true)) {
                    this.UserGuidField = value;
                    this.RaisePropertyChanged("UserGuid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.UserNameField, value) != true)) {
                    this.UserNameField = value;
                    this.RaisePropertyChanged("UserName");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthenticateUserRequest", Namespace="http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Domain.Objects")]
    [System.SerializableAttribute()]
    public class AuthenticateUserRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DeviceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ECATVersionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PasswordField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;
        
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
        public string Device {
            get {
                return this.DeviceField;
            }
            set {
                if ((object.ReferenceEquals(this.DeviceField, value) != true)) {
                    this.DeviceField = value;
                    this.RaisePropertyChanged("Device");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ECATVersion {
            get {
                return this.ECATVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.ECATVersionField, value) != true)) {
                    this.ECATVersionField = value;
                    this.RaisePropertyChanged("ECATVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password {
            get {
                return this.PasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.PasswordField, value) != true)) {
                    this.PasswordField = value;
                    this.RaisePropertyChanged("Password");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.UserNameField, value) != true)) {
                    this.UserNameField = value;
                    this.RaisePropertyChanged("UserName");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseBase", Namespace="http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Domain.Objects")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetOwnerResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FireSyncUserInfoResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmGetResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AuthenticateUserResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserGetRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetOwnerRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FireSyncUserInfoRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FirmGetRequest))]
    public class ResponseBase : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] ErrorMessagesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FailureReasonField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsValidField;
        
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
        public string[] ErrorMessages {
            get {
                return this.ErrorMessagesField;
            }
            set {
                if ((object.ReferenceEquals(this.ErrorMessagesField, value) != true)) {
                    this.ErrorMessagesField = value;
                    this.RaisePropertyChanged("ErrorMessages");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FailureReason {
            get {
                return this.FailureReasonField;
            }
            set {
                if ((object.ReferenceEquals(this.FailureReasonField, value) != true)) {
                    this.FailureReasonField = value;
                    this.RaisePropertyChanged("FailureReason");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsValid {
            get {
                return this.IsValidField;
            }
            set {
                if ((this.IsValidField.Equals(value) != true)) {
                    this.IsValidField = value;
                    this.RaisePropertyChanged("IsValid");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserGetResponse", Namespace="http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    [System.SerializableAttribute()]
    public class UserGetResponse : ResponseBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private QUANOTO.Ecat.Orders.Data.AuthenticationService.User[] UsersField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public QUANOTO.Ecat.Orders.Data.AuthenticationService.User[] Users {
            get {
                return this.UsersField;
            }
            set {
                if ((object.ReferenceEquals(this.UsersField, value) != true)) {
                    this.UsersField = value;
                    this.RaisePropertyChanged("Users");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetOwnerResponse", Namespace="http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    [System.SerializableAttribute()]
    public class GetOwnerResponse : ResponseBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private QUANOTO.Ecat.Orders.Data.AuthenticationService.User OwnerField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public QUANOTO.Ecat.Orders.Data.AuthenticationService.User Owner {
            get {
                return this.OwnerField;
            }
            set {
                if ((object.ReferenceEquals(this.OwnerField, value) != true)) {
                    this.OwnerField = value;
                    this.RaisePropertyChanged("Owner");
                }
            }
        }
    }
}
