namespace QUANOTO.Ecat.Orders.Data.AuthenticationService {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FireSyncUserInfoResponse", Namespace="http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class FireSyncUserInfoResponse : QUANOTO.Ecat.Orders.Data.AuthenticationService.ResponseBase {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmGetResponse", Namespace="http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity.ComplexType")]
    public class FirmGetResponse : QUANOTO.Ecat.Orders.Data.AuthenticationService.ResponseBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private QUANOTO.Ecat.Orders.Data.AuthenticationService.FirmGetResult[] FirmsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public QUANOTO.Ecat.Orders.Data.AuthenticationService.FirmGetResult[] Firms {
            get {
                return this.FirmsField;
            }
            set {
                if ((object.ReferenceEquals(this.FirmsField, value) != true)) {
                    this.FirmsField = value;
                    this.RaisePropertyChanged("Firms");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserGetRequest", Namespace="http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class UserGetRequest : QUANOTO.Ecat.Orders.Data.AuthenticationService.AuthenticateUserResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RepIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RepId {
            get {
                return this.RepIdField;
            }
            set {
                if ((object.ReferenceEquals(this.RepIdField, value) != true)) {
                    this.RepIdField = value;
                    this.RaisePropertyChanged("RepId");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetOwnerRequest", Namespace="http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class GetOwnerRequest : QUANOTO.Ecat.Orders.Data.AuthenticationService.AuthenticateUserResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrderGuidField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OrderGuid {
            get {
                return this.OrderGuidField;
            }
            set {
                if ((object.ReferenceEquals(this.OrderGuidField, value) != true)) {
                    this.OrderGuidField = value;
                    this.RaisePropertyChanged("OrderGuid");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FireSyncUserInfoRequest", Namespace="http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class FireSyncUserInfoRequest : QUANOTO.Ecat.Orders.Data.AuthenticationService.AuthenticateUserResponse 
    {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LoginUserNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RepNoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LoginUserName {
            get {
                return this.LoginUserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.LoginUserNameField, value) != true)) {
                    this.LoginUserNameField = value;
                    this.RaisePropertyChanged("LoginUserName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RepNo {
            get {
                return this.RepNoField;
            }
            set {
                if ((object.ReferenceEquals(this.RepNoField, value) != true)) {
                    this.RepNoField = value;
                    this.RaisePropertyChanged("RepNo");
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmGetRequest", Namespace="http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity.ComplexType")]
    public class FirmGetRequest : QUANOTO.Ecat.Orders.Data.AuthenticationService.AuthenticateUserResponse {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="User", Namespace="http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class User : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ECATVersionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FullNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LoginNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PasswordField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PasswordSaltField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RepNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RolesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid UserIDField;
        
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
        public string LoginName {
            get {
                return this.LoginNameField;
            }
            set {
                if ((object.ReferenceEquals(this.LoginNameField, value) != true)) {
                    this.LoginNameField = value;
                    this.RaisePropertyChanged("LoginName");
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
        public string PasswordSalt {
            get {
                return this.PasswordSaltField;
            }
            set {
                if ((object.ReferenceEquals(this.PasswordSaltField, value) != true)) {
                    this.PasswordSaltField = value;
                    this.RaisePropertyChanged("PasswordSalt");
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
        public System.Guid UserID {
            get {
                return this.UserIDField;
            }
            set {
                if ((this.UserIDField.Equals(value) != true)) {
                    this.UserIDField = value;
                    this.RaisePropertyChanged("UserID");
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirmGetResult", Namespace="http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity.ComplexType")]
    public class FirmGetResult : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Firm_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Rep_NumberField;
        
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
        public string Firm_Name {
            get {
                return this.Firm_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Firm_NameField, value) != true)) {
                    this.Firm_NameField = value;
                    this.RaisePropertyChanged("Firm_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Rep_Number {
            get {
                return this.Rep_NumberField;
            }
            set {
                if ((object.ReferenceEquals(this.Rep_NumberField, value) != true)) {
                    this.Rep_NumberField = value;
                    this.RaisePropertyChanged("Rep_Number");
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
}

namespace QUANOTO.Ecat.Orders.Data.AuthenticationService {
    using System.Runtime.Serialization;
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AuthenticationServiceClient : System.ServiceModel.ClientBase<QUANOTO.Ecat.Orders.Data.AuthenticationService.IAuthenticationService>, QUANOTO.Ecat.Orders.Data.AuthenticationService.IAuthenticationService {
        
        public AuthenticationServiceClient() {
        }
        
        public AuthenticationServiceClient(string endpointConfigurationName) : 
                base(new System.ServiceModel.BasicHttpBinding(), new System.ServiceModel.EndpointAddress(QUANOTO.Setting.SettingHelper.BaseServiceUrl + "/AuthenticationService.svc")) {
        }
        
        public AuthenticationServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(new System.ServiceModel.BasicHttpBinding(), new System.ServiceModel.EndpointAddress(remoteAddress)) {
        }
        
        public AuthenticationServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(new System.ServiceModel.BasicHttpBinding(), remoteAddress) {
        }
        
        public AuthenticationServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public QUANOTO.Ecat.Orders.Data.AuthenticationService.AuthenticateUserResponse AuthenticateUser(QUANOTO.Ecat.Orders.Data.AuthenticationService.AuthenticateUserRequest userRequest) {
            return base.Channel.AuthenticateUser(userRequest);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.AuthenticationService.AuthenticateUserResponse> AuthenticateUserAsync(QUANOTO.Ecat.Orders.Data.AuthenticationService.AuthenticateUserRequest userRequest) {
            return base.Channel.AuthenticateUserAsync(userRequest);
        }
        
        public QUANOTO.Ecat.Orders.Data.AuthenticationService.UserGetResponse GetUsers(QUANOTO.Ecat.Orders.Data.AuthenticationService.UserGetRequest request) {
            return base.Channel.GetUsers(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.AuthenticationService.UserGetResponse> GetUsersAsync(QUANOTO.Ecat.Orders.Data.AuthenticationService.UserGetRequest request) {
            return base.Channel.GetUsersAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.AuthenticationService.FirmGetResponse GetFirm(QUANOTO.Ecat.Orders.Data.AuthenticationService.FirmGetRequest orderRequest) {
            return base.Channel.GetFirm(orderRequest);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.AuthenticationService.FirmGetResponse> GetFirmAsync(QUANOTO.Ecat.Orders.Data.AuthenticationService.FirmGetRequest orderRequest) {
            return base.Channel.GetFirmAsync(orderRequest);
        }
        
        public QUANOTO.Ecat.Orders.Data.AuthenticationService.UserGetResponse GetUsersByFirm(QUANOTO.Ecat.Orders.Data.AuthenticationService.UserGetRequest orderRequest) {
            return base.Channel.GetUsersByFirm(orderRequest);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.AuthenticationService.UserGetResponse> GetUsersByFirmAsync(QUANOTO.Ecat.Orders.Data.AuthenticationService.UserGetRequest orderRequest) {
            return base.Channel.GetUsersByFirmAsync(orderRequest);
        }
        
        public QUANOTO.Ecat.Orders.Data.AuthenticationService.GetOwnerResponse GetOwner(QUANOTO.Ecat.Orders.Data.AuthenticationService.GetOwnerRequest request) {
            return base.Channel.GetOwner(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.AuthenticationService.GetOwnerResponse> GetOwnerAsync(QUANOTO.Ecat.Orders.Data.AuthenticationService.GetOwnerRequest request) {
            return base.Channel.GetOwnerAsync(request);
        }
        
        public QUANOTO.Ecat.Orders.Data.AuthenticationService.FireSyncUserInfoResponse FireSyncUserInfo(QUANOTO.Ecat.Orders.Data.AuthenticationService.FireSyncUserInfoRequest request) {
            return base.Channel.FireSyncUserInfo(request);
        }
        
        public System.Threading.Tasks.Task<QUANOTO.Ecat.Orders.Data.AuthenticationService.FireSyncUserInfoResponse> FireSyncUserInfoAsync(QUANOTO.Ecat.Orders.Data.AuthenticationService.FireSyncUserInfoRequest request) {
            return base.Channel.FireSyncUserInfoAsync(request);
        }
    }
}
