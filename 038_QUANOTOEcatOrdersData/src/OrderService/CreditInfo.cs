namespace QUANOTO.Ecat.Orders.Data.OrderService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreditInfo", Namespace="http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    [System.SerializableAttribute()]
    public partial class CreditInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ContractorAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ContractorCityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ContractorContactNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ContractorEmailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ContractorNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ContractorPhoneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ContractorStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ContractorZipField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid CreditInfoGUIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CreditInfoIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CrudTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> CustJobRelIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DownloadQueueIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> EstimatedCompletionDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool GeneralContractorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsDeletedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int JobIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string JobLocationAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string JobLocationCityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string JobLocationStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string JobLocationZipField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> JobTypeIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid LastModifiedByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime LastModifiedDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid OrderGUIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool OwnerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OwnerAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OwnerCityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OwnerEmailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OwnerFaxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OwnerNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OwnerPhoneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OwnerStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OwnerZipField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PrimeContractorAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PrimeContractorCityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PrimeContractorContactNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PrimeContractorEmailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PrimeContractorNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PrimeContractorPhoneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PrimeContractorStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PrimeContractorZipField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PrivateTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PublicTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SameasShipToField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShippingStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SubContractorAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SubContractorCityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SubContractorContactNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SubContractorEmailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SubContractorNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SubContractorPhoneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SubContractorStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SubContractorZipField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SubcontractorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SupplierField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SuretyAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SuretyCityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SuretyEmailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SuretyFaxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SuretyNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SuretyPhoneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SuretyStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SuretyZipField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> TaxStatusIDField;
        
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
        public string ContractorAddress {
            get {
                return this.ContractorAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.ContractorAddressField, value) != true)) {
                    this.ContractorAddressField = value;
                    this.RaisePropertyChanged("ContractorAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ContractorCity {
            get {
                return this.ContractorCityField;
            }
            set {
                if ((object.ReferenceEquals(this.ContractorCityField, value) != true)) {
                    this.ContractorCityField = value;
                    this.RaisePropertyChanged("ContractorCity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ContractorContactName {
            get {
                return this.ContractorContactNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ContractorContactNameField, value) != true)) {
                    this.ContractorContactNameField = value;
                    this.RaisePropertyChanged("ContractorContactName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ContractorEmail {
            get {
                return this.ContractorEmailField;
            }
            set {
                if ((object.ReferenceEquals(this.ContractorEmailField, value) != true)) {
                    this.ContractorEmailField = value;
                    this.RaisePropertyChanged("ContractorEmail");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ContractorName {
            get {
                return this.ContractorNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ContractorNameField, value) != true)) {
                    this.ContractorNameField = value;
                    this.RaisePropertyChanged("ContractorName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ContractorPhone {
            get {
                return this.ContractorPhoneField;
            }
            set {
                if ((object.ReferenceEquals(this.ContractorPhoneField, value) != true)) {
                    this.ContractorPhoneField = value;
                    this.RaisePropertyChanged("ContractorPhone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ContractorState {
            get {
                return this.ContractorStateField;
            }
            set {
                if ((object.ReferenceEquals(this.ContractorStateField, value) != true)) {
                    this.ContractorStateField = value;
                    this.RaisePropertyChanged("ContractorState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ContractorZip {
            get {
                return this.ContractorZipField;
            }
            set {
                if ((object.ReferenceEquals(this.ContractorZipField, value) != true)) {
                    this.ContractorZipField = value;
                    this.RaisePropertyChanged("ContractorZip");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid CreditInfoGUID {
            get {
                return this.CreditInfoGUIDField;
            }
            set {
                if ((this.CreditInfoGUIDField.Equals(value) != true)) {
                    this.CreditInfoGUIDField = value;
                    this.RaisePropertyChanged("CreditInfoGUID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CreditInfoID {
            get {
                return this.CreditInfoIDField;
            }
            set {
                if ((this.CreditInfoIDField.Equals(value) != true)) {
                    this.CreditInfoIDField = value;
                    this.RaisePropertyChanged("CreditInfoID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CrudType {
            get {
                return this.CrudTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.CrudTypeField, value) != true)) {
                    this.CrudTypeField = value;
                    this.RaisePropertyChanged("CrudType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> CustJobRelID {
            get {
                return this.CustJobRelIDField;
            }
            set {
                if ((this.CustJobRelIDField.Equals(value) != true)) {
                    this.CustJobRelIDField = value;
                    this.RaisePropertyChanged("CustJobRelID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DownloadQueueID {
            get {
                return this.DownloadQueueIDField;
            }
            set {
                if ((this.DownloadQueueIDField.Equals(value) != true)) {
                    this.DownloadQueueIDField = value;
                    this.RaisePropertyChanged("DownloadQueueID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> EstimatedCompletionDate {
            get {
                return this.EstimatedCompletionDateField;
            }
            set {
                if ((this.EstimatedCompletionDateField.Equals(value) != true)) {
                    this.EstimatedCompletionDateField = value;
                    this.RaisePropertyChanged("EstimatedCompletionDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool GeneralContractor {
            get {
                return this.GeneralContractorField;
            }
            set {
                if ((this.GeneralContractorField.Equals(value) != true)) {
                    this.GeneralContractorField = value;
                    this.RaisePropertyChanged("GeneralContractor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDeleted {
            get {
                return this.IsDeletedField;
            }
            set {
                if ((this.IsDeletedField.Equals(value) != true)) {
                    this.IsDeletedField = value;
                    this.RaisePropertyChanged("IsDeleted");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int JobID {
            get {
                return this.JobIDField;
            }
            set {
                if ((this.JobIDField.Equals(value) != true)) {
                    this.JobIDField = value;
                    this.RaisePropertyChanged("JobID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string JobLocationAddress {
            get {
                return this.JobLocationAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.JobLocationAddressField, value) != true)) {
                    this.JobLocationAddressField = value;
                    this.RaisePropertyChanged("JobLocationAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string JobLocationCity {
            get {
                return this.JobLocationCityField;
            }
            set {
                if ((object.ReferenceEquals(this.JobLocationCityField, value) != true)) {
                    this.JobLocationCityField = value;
                    this.RaisePropertyChanged("JobLocationCity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string JobLocationState {
            get {
                return this.JobLocationStateField;
            }
            set {
                if ((object.ReferenceEquals(this.JobLocationStateField, value) != true)) {
                    this.JobLocationStateField = value;
                    this.RaisePropertyChanged("JobLocationState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string JobLocationZip {
            get {
                return this.JobLocationZipField;
            }
            set {
                if ((object.ReferenceEquals(this.JobLocationZipField, value) != true)) {
                    this.JobLocationZipField = value;
                    this.RaisePropertyChanged("JobLocationZip");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> JobTypeID {
            get {
                return this.JobTypeIDField;
            }
            set {
                if ((this.JobTypeIDField.Equals(value) != true)) {
                    this.JobTypeIDField = value;
                    this.RaisePropertyChanged("JobTypeID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid LastModifiedBy {
            get {
                return this.LastModifiedByField;
            }
            set {
                if ((this.LastModifiedByField.Equals(value) != true)) {
                    this.LastModifiedByField = value;
                    this.RaisePropertyChanged("LastModifiedBy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastModifiedDate {
            get {
                return this.LastModifiedDateField;
            }
            set {
                if ((this.LastModifiedDateField.Equals(value) != true)) {
                    this.LastModifiedDateField = value;
                    this.RaisePropertyChanged("LastModifiedDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid OrderGUID {
            get {
                return this.OrderGUIDField;
            }
            set {
                if ((this.OrderGUIDField.Equals(value) != true)) {
                    this.OrderGUIDField = value;
                    this.RaisePropertyChanged("OrderGUID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Owner {
            get {
                return this.OwnerField;
            }
            set {
                if ((this.OwnerField.Equals(value) != true)) {
                    this.OwnerField = value;
                    this.RaisePropertyChanged("Owner");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OwnerAddress {
            get {
                return this.OwnerAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.OwnerAddressField, value) != true)) {
                    this.OwnerAddressField = value;
                    this.RaisePropertyChanged("OwnerAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OwnerCity {
            get {
                return this.OwnerCityField;
            }
            set {
                if ((object.ReferenceEquals(this.OwnerCityField, value) != true)) {
                    this.OwnerCityField = value;
                    this.RaisePropertyChanged("OwnerCity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OwnerEmail {
            get {
                return this.OwnerEmailField;
            }
            set {
                if ((object.ReferenceEquals(this.OwnerEmailField, value) != true)) {
                    this.OwnerEmailField = value;
                    this.RaisePropertyChanged("OwnerEmail");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OwnerFax {
            get {
                return this.OwnerFaxField;
            }
            set {
                if ((object.ReferenceEquals(this.OwnerFaxField, value) != true)) {
                    this.OwnerFaxField = value;
                    this.RaisePropertyChanged("OwnerFax");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OwnerName {
            get {
                return this.OwnerNameField;
            }
            set {
                if ((object.ReferenceEquals(this.OwnerNameField, value) != true)) {
                    this.OwnerNameField = value;
                    this.RaisePropertyChanged("OwnerName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OwnerPhone {
            get {
                return this.OwnerPhoneField;
            }
            set {
                if ((object.ReferenceEquals(this.OwnerPhoneField, value) != true)) {
                    this.OwnerPhoneField = value;
                    this.RaisePropertyChanged("OwnerPhone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OwnerState {
            get {
                return this.OwnerStateField;
            }
            set {
                if ((object.ReferenceEquals(this.OwnerStateField, value) != true)) {
                    this.OwnerStateField = value;
                    this.RaisePropertyChanged("OwnerState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OwnerZip {
            get {
                return this.OwnerZipField;
            }
            set {
                if ((object.ReferenceEquals(this.OwnerZipField, value) != true)) {
                    this.OwnerZipField = value;
                    this.RaisePropertyChanged("OwnerZip");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PrimeContractorAddress {
            get {
                return this.PrimeContractorAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.PrimeContractorAddressField, value) != true)) {
                    this.PrimeContractorAddressField = value;
                    this.RaisePropertyChanged("PrimeContractorAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PrimeContractorCity {
            get {
                return this.PrimeContractorCityField;
            }
            set {
                if ((object.ReferenceEquals(this.PrimeContractorCityField, value) != true)) {
                    this.PrimeContractorCityField = value;
                    this.RaisePropertyChanged("PrimeContractorCity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PrimeContractorContactName {
            get {
                return this.PrimeContractorContactNameField;
            }
            set {
                if ((object.ReferenceEquals(this.PrimeContractorContactNameField, value) != true)) {
                    this.PrimeContractorContactNameField = value;
                    this.RaisePropertyChanged("PrimeContractorContactName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PrimeContractorEmail {
            get {
                return this.PrimeContractorEmailField;
            }
            set {
                if ((object.ReferenceEquals(this.PrimeContractorEmailField, value) != true)) {
                    this.PrimeContractorEmailField = value;
                    this.RaisePropertyChanged("PrimeContractorEmail");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PrimeContractorName {
            get {
                return this.PrimeContractorNameField;
            }
            set {
                if ((object.ReferenceEquals(this.PrimeContractorNameField, value) != true)) {
                    this.PrimeContractorNameField = value;
                    this.RaisePropertyChanged("PrimeContractorName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PrimeContractorPhone {
            get {
                return this.PrimeContractorPhoneField;
            }
            set {
                if ((object.ReferenceEquals(this.PrimeContractorPhoneField, value) != true)) {
                    this.PrimeContractorPhoneField = value;
                    this.RaisePropertyChanged("PrimeContractorPhone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PrimeContractorState {
            get {
                return this.PrimeContractorStateField;
            }
            set {
                if ((object.ReferenceEquals(this.PrimeContractorStateField, value) != true)) {
                    this.PrimeContractorStateField = value;
                    this.RaisePropertyChanged("PrimeContractorState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PrimeContractorZip {
            get {
                return this.PrimeContractorZipField;
            }
            set {
                if ((object.ReferenceEquals(this.PrimeContractorZipField, value) != true)) {
                    this.PrimeContractorZipField = value;
                    this.RaisePropertyChanged("PrimeContractorZip");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PrivateType {
            get {
                return this.PrivateTypeField;
            }
            set {
                if ((this.PrivateTypeField.Equals(value) != true)) {
                    this.PrivateTypeField = value;
                    this.RaisePropertyChanged("PrivateType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PublicType {
            get {
                return this.PublicTypeField;
            }
            set {
                if ((this.PublicTypeField.Equals(value) != true)) {
                    this.PublicTypeField = value;
                    this.RaisePropertyChanged("PublicType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SameasShipTo {
            get {
                return this.SameasShipToField;
            }
            set {
                if ((this.SameasShipToField.Equals(value) != true)) {
                    this.SameasShipToField = value;
                    this.RaisePropertyChanged("SameasShipTo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ShippingState {
            get {
                return this.ShippingStateField;
            }
            set {
                if ((object.ReferenceEquals(this.ShippingStateField, value) != true)) {
                    this.ShippingStateField = value;
                    this.RaisePropertyChanged("ShippingState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SubContractorAddress {
            get {
                return this.SubContractorAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.SubContractorAddressField, value) != true)) {
                    this.SubContractorAddressField = value;
                    this.RaisePropertyChanged("SubContractorAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SubContractorCity {
            get {
                return this.SubContractorCityField;
            }
            set {
                if ((object.ReferenceEquals(this.SubContractorCityField, value) != true)) {
                    this.SubContractorCityField = value;
                    this.RaisePropertyChanged("SubContractorCity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SubContractorContactName {
            get {
                return this.SubContractorContactNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SubContractorContactNameField, value) != true)) {
                    this.SubContractorContactNameField = value;
                    this.RaisePropertyChanged("SubContractorContactName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SubContractorEmail {
            get {
                return this.SubContractorEmailField;
            }
            set {
                if ((object.ReferenceEquals(this.SubContractorEmailField, value) != true)) {
                    this.SubContractorEmailField = value;
                    this.RaisePropertyChanged("SubContractorEmail");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SubContractorName {
            get {
                return this.SubContractorNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SubContractorNameField, value) != true)) {
                    this.SubContractorNameField = value;
                    this.RaisePropertyChanged("SubContractorName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SubContractorPhone {
            get {
                return this.SubContractorPhoneField;
            }
            set {
                if ((object.ReferenceEquals(this.SubContractorPhoneField, value) != true)) {
                    this.SubContractorPhoneField = value;
                    this.RaisePropertyChanged("SubContractorPhone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SubContractorState {
            get {
                return this.SubContractorStateField;
            }
            set {
                if ((object.ReferenceEquals(this.SubContractorStateField, value) != true)) {
                    this.SubContractorStateField = value;
                    this.RaisePropertyChanged("SubContractorState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SubContractorZip {
            get {
                return this.SubContractorZipField;
            }
            set {
                if ((object.ReferenceEquals(this.SubContractorZipField, value) != true)) {
                    this.SubContractorZipField = value;
                    this.RaisePropertyChanged("SubContractorZip");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Subcontractor {
            get {
                return this.SubcontractorField;
            }
            set {
                if ((this.SubcontractorField.Equals(value) != true)) {
                    this.SubcontractorField = value;
                    this.RaisePropertyChanged("Subcontractor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Supplier {
            get {
                return this.SupplierField;
            }
            set {
                if ((this.SupplierField.Equals(value) != true)) {
                    this.SupplierField = value;
                    this.RaisePropertyChanged("Supplier");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SuretyAddress {
            get {
                return this.SuretyAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.SuretyAddressField, value) != true)) {
                    this.SuretyAddressField = value;
                    this.RaisePropertyChanged("SuretyAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SuretyCity {
            get {
                return this.SuretyCityField;
            }
            set {
                if ((object.ReferenceEquals(this.SuretyCityField, value) != true)) {
                    this.SuretyCityField = value;
                    this.RaisePropertyChanged("SuretyCity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SuretyEmail {
            get {
                return this.SuretyEmailField;
            }
            set {
                if ((object.ReferenceEquals(this.SuretyEmailField, value) != true)) {
                    this.SuretyEmailField = value;
                    this.RaisePropertyChanged("SuretyEmail");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SuretyFax {
            get {
                return this.SuretyFaxField;
            }
            set {
                if ((object.ReferenceEquals(this.SuretyFaxField, value) != true)) {
                    this.SuretyFaxField = value;
                    this.RaisePropertyChanged("SuretyFax");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SuretyName {
            get {
                return this.SuretyNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SuretyNameField, value) != true)) {
                    this.SuretyNameField = value;
                    this.RaisePropertyChanged("SuretyName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SuretyPhone {
            get {
                return this.SuretyPhoneField;
            }
            set {
                if ((object.ReferenceEquals(this.SuretyPhoneField, value) != true)) {
                    this.SuretyPhoneField = value;
                    this.RaisePropertyChanged("SuretyPhone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SuretyState {
            get {
                return this.SuretyStateField;
            }
            set {
                if ((object.ReferenceEquals(this.SuretyStateField, value) != true)) {
                    this.SuretyStateField = value;
                    this.RaisePropertyChanged("SuretyState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SuretyZip {
            get {
                return this.SuretyZipField;
            }
            set {
                if ((object.ReferenceEquals(this.SuretyZipField, value) != true)) {
                    this.SuretyZipField = value;
                    this.RaisePropertyChanged("SuretyZip");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> TaxStatusID {
            get {
                return this.TaxStatusIDField;
            }
            set {
                if ((this.TaxStatusIDField.Equals(value) != true)) {
                    this.TaxStatusIDField = value;
                    this.RaisePropertyChanged("TaxStatusID");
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
