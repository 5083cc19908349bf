namespace QUANOTO.Ecat.Orders.Data.OrderService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OrderHeader", Namespace="http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class OrderHeader : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QUANOTOContactField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> ActivityDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AllowedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> BTUField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool Buy_ResellField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CollectField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CrudTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerAddress1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerAddress2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerCityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerContactField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerContactNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerCountryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerEmailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerFaxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerPOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerTelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerZipField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DirectSellField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DownloadQueueIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EngAddress1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EngAddress2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EngCityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EngCountryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EngNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EngStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EngZipField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HFAField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsCratingOffField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsDeletedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> IsPrepayField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string JobDescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int JobIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string JobNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string JobNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid LastModifiedByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime LastModifiedDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> LongviewFreightChargesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> MarkUpField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MarketingCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> NationalAccountNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NetItem1_DescField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> NetItem1_PriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NetItem2_DescField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> NetItem2_PriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NetItem3_DescField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> NetItem3_PriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NetItem4_DescField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> NetItem4_PriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool NewConstructionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<short> NotifyHoursField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NotifyNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NotifyPhoneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid OrderGUIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int OrderHeaderIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int OrderPermissionIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrderedByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrigSerialField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid OwnerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PPDAddField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> PriceVerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool RTPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool RenovationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Rep1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> Rep1ComPerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Rep2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> Rep2ComPerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Rep3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> Rep3ComPerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Rep4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> Rep4ComPerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> RepCommissionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RepContactField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> RepMultField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> RepTotalOrderPriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> ReqShipDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReserveStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<short> SalesTaxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShipAddress1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShipAddress2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShipCityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShipCountryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShipNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShipStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShipViaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShipZipField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShipZoneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShippingChargeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShopOrderNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> SiteAltitudeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SpecialNotesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StockOrderIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TaxIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ThirdPartyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> TotalListPriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> TulsaFreightChargesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VersionCheckField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> WHWVFreightChargesField;
        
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
        public string QUANOTOContact {
            get {
                return this.QUANOTOContactField;
            }
            set {
                if ((object.ReferenceEquals(this.QUANOTOContactField, value) != true)) {
                    this.QUANOTOContactField = value;
                    this.RaisePropertyChanged("QUANOTOContact");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> ActivityDate {
            get {
                return this.ActivityDateField;
            }
            set {
                if ((this.ActivityDateField.Equals(value) != true)) {
                    this.ActivityDateField = value;
                    this.RaisePropertyChanged("ActivityDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Allowed {
            get {
                return this.AllowedField;
            }
            set {
                if ((this.AllowedField.Equals(value) != true)) {
                    this.AllowedField = value;
                    this.RaisePropertyChanged("Allowed");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> BTU {
            get {
                return this.BTUField;
            }
            set {
                if ((this.BTUField.Equals(value) != true)) {
                    this.BTUField = value;
                    this.RaisePropertyChanged("BTU");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Buy_Resell {
            get {
                return this.Buy_ResellField;
            }
            set {
                if ((this.Buy_ResellField.Equals(value) != true)) {
                    this.Buy_ResellField = value;
                    this.RaisePropertyChanged("Buy_Resell");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Collect {
            get {
                return this.CollectField;
            }
            set {
                if ((this.CollectField.Equals(value) != true)) {
                    this.CollectField = value;
                    this.RaisePropertyChanged("Collect");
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
        public string CustomerAddress1 {
            get {
                return this.CustomerAddress1Field;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerAddress1Field, value) != true)) {
                    this.CustomerAddress1Field = value;
                    this.RaisePropertyChanged("CustomerAddress1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerAddress2 {
            get {
                return this.CustomerAddress2Field;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerAddress2Field, value) != true)) {
                    this.CustomerAddress2Field = value;
                    this.RaisePropertyChanged("CustomerAddress2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerCity {
            get {
                return this.CustomerCityField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerCityField, value) != true)) {
                    this.CustomerCityField = value;
                    this.RaisePropertyChanged("CustomerCity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerContact {
            get {
                return this.CustomerContactField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerContactField, value) != true)) {
                    this.CustomerContactField = value;
                    this.RaisePropertyChanged("CustomerContact");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerContactName {
            get {
                return this.CustomerContactNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerContactNameField, value) != true)) {
                    this.CustomerContactNameField = value;
                    this.RaisePropertyChanged("CustomerContactName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerCountry {
            get {
                return this.CustomerCountryField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerCountryField, value) != true)) {
                    this.CustomerCountryField = value;
                    this.RaisePropertyChanged("CustomerCountry");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerEmail {
            get {
                return this.CustomerEmailField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerEmailField, value) != true)) {
                    this.CustomerEmailField = value;
                    this.RaisePropertyChanged("CustomerEmail");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerFax {
            get {
                return this.CustomerFaxField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerFaxField, value) != true)) {
                    this.CustomerFaxField = value;
                    this.RaisePropertyChanged("CustomerFax");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerID {
            get {
                return this.CustomerIDField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerIDField, value) != true)) {
                    this.CustomerIDField = value;
                    this.RaisePropertyChanged("CustomerID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerName {
            get {
                return this.CustomerNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerNameField, value) != true)) {
                    this.CustomerNameField = value;
                    this.RaisePropertyChanged("CustomerName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerPO {
            get {
                return this.CustomerPOField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerPOField, value) != true)) {
                    this.CustomerPOField = value;
                    this.RaisePropertyChanged("CustomerPO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerState {
            get {
                return this.CustomerStateField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerStateField, value) != true)) {
                    this.CustomerStateField = value;
                    this.RaisePropertyChanged("CustomerState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerTel {
            get {
                return this.CustomerTelField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerTelField, value) != true)) {
                    this.CustomerTelField = value;
                    this.RaisePropertyChanged("CustomerTel");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerZip {
            get {
                return this.CustomerZipField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerZipField, value) != true)) {
                    this.CustomerZipField = value;
                    this.RaisePropertyChanged("CustomerZip");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DirectSell {
            get {
                return this.DirectSellField;
            }
            set {
                if ((this.DirectSellField.Equals(value) != true)) {
                    this.DirectSellField = value;
                    this.RaisePropertyChanged("DirectSell");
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
        public string EngAddress1 {
            get {
                return this.EngAddress1Field;
            }
            set {
                if ((object.ReferenceEquals(this.EngAddress1Field, value) != true)) {
                    this.EngAddress1Field = value;
                    this.RaisePropertyChanged("EngAddress1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EngAddress2 {
            get {
                return this.EngAddress2Field;
            }
            set {
                if ((object.ReferenceEquals(this.EngAddress2Field, value) != true)) {
                    this.EngAddress2Field = value;
                    this.RaisePropertyChanged("EngAddress2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EngCity {
            get {
                return this.EngCityField;
            }
            set {
                if ((object.ReferenceEquals(this.EngCityField, value) != true)) {
                    this.EngCityField = value;
                    this.RaisePropertyChanged("EngCity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EngCountry {
            get {
                return this.EngCountryField;
            }
            set {
                if ((object.ReferenceEquals(this.EngCountryField, value) != true)) {
                    this.EngCountryField = value;
                    this.RaisePropertyChanged("EngCountry");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EngName {
            get {
                return this.EngNameField;
            }
            set {
                if ((object.ReferenceEquals(this.EngNameField, value) != true)) {
                    this.EngNameField = value;
                    this.RaisePropertyChanged("EngName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EngState {
            get {
                return this.EngStateField;
            }
            set {
                if ((object.ReferenceEquals(this.EngStateField, value) != true)) {
                    this.EngStateField = value;
                    this.RaisePropertyChanged("EngState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EngZip {
            get {
                return this.EngZipField;
            }
            set {
                if ((object.ReferenceEquals(this.EngZipField, value) != true)) {
                    this.EngZipField = value;
                    this.RaisePropertyChanged("EngZip");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HFA {
            get {
                return this.HFAField;
            }
            set {
                if ((this.HFAField.Equals(value) != true)) {
                    this.HFAField = value;
                    this.RaisePropertyChanged("HFA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsCratingOff {
            get {
                return this.IsCratingOffField;
            }
            set {
                if ((this.IsCratingOffField.Equals(value) != true)) {
                    this.IsCratingOffField = value;
                    this.RaisePropertyChanged("IsCratingOff");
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
        public System.Nullable<bool> IsPrepay {
            get {
                return this.IsPrepayField;
            }
            set {
                if ((this.IsPrepayField.Equals(value) != true)) {
                    this.IsPrepayField = value;
                    this.RaisePropertyChanged("IsPrepay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string JobDescription {
            get {
                return this.JobDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.JobDescriptionField, value) != true)) {
                    this.JobDescriptionField = value;
                    this.RaisePropertyChanged("JobDescription");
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
        public string JobName {
            get {
                return this.JobNameField;
            }
            set {
                if ((object.ReferenceEquals(this.JobNameField, value) != true)) {
                    this.JobNameField = value;
                    this.RaisePropertyChanged("JobName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string JobNumber {
            get {
                return this.JobNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.JobNumberField, value) != true)) {
                    this.JobNumberField = value;
                    this.RaisePropertyChanged("JobNumber");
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
        public System.Nullable<decimal> LongviewFreightCharges {
            get {
                return this.LongviewFreightChargesField;
            }
            set {
                if ((this.LongviewFreightChargesField.Equals(value) != true)) {
                    this.LongviewFreightChargesField = value;
                    this.RaisePropertyChanged("LongviewFreightCharges");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> MarkUp {
            get {
                return this.MarkUpField;
            }
            set {
                if ((this.MarkUpField.Equals(value) != true)) {
                    this.MarkUpField = value;
                    this.RaisePropertyChanged("MarkUp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MarketingCode {
            get {
                return this.MarketingCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.MarketingCodeField, value) != true)) {
                    this.MarketingCodeField = value;
                    this.RaisePropertyChanged("MarketingCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> NationalAccountNo {
            get {
                return this.NationalAccountNoField;
            }
            set {
                if ((this.NationalAccountNoField.Equals(value) != true)) {
                    this.NationalAccountNoField = value;
                    this.RaisePropertyChanged("NationalAccountNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NetItem1_Desc {
            get {
                return this.NetItem1_DescField;
            }
            set {
                if ((object.ReferenceEquals(this.NetItem1_DescField, value) != true)) {
                    this.NetItem1_DescField = value;
                    this.RaisePropertyChanged("NetItem1_Desc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> NetItem1_Price {
            get {
                return this.NetItem1_PriceField;
            }
            set {
                if ((this.NetItem1_PriceField.Equals(value) != true)) {
                    this.NetItem1_PriceField = value;
                    this.RaisePropertyChanged("NetItem1_Price");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NetItem2_Desc {
            get {
                return this.NetItem2_DescField;
            }
            set {
                if ((object.ReferenceEquals(this.NetItem2_DescField, value) != true)) {
                    this.NetItem2_DescField = value;
                    this.RaisePropertyChanged("NetItem2_Desc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> NetItem2_Price {
            get {
                return this.NetItem2_PriceField;
            }
            set {
                if ((this.NetItem2_PriceField.Equals(value) != true)) {
                    this.NetItem2_PriceField = value;
                    this.RaisePropertyChanged("NetItem2_Price");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NetItem3_Desc {
            get {
                return this.NetItem3_DescField;
            }
            set {
                if ((object.ReferenceEquals(this.NetItem3_DescField, value) != true)) {
                    this.NetItem3_DescField = value;
                    this.RaisePropertyChanged("NetItem3_Desc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> NetItem3_Price {
            get {
                return this.NetItem3_PriceField;
            }
            set {
                if ((this.NetItem3_PriceField.Equals(value) != true)) {
                    this.NetItem3_PriceField = value;
                    this.RaisePropertyChanged("NetItem3_Price");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NetItem4_Desc {
            get {
                return this.NetItem4_DescField;
            }
            set {
                if ((object.ReferenceEquals(this.NetItem4_DescField, value) != true)) {
                    this.NetItem4_DescField = value;
                    this.RaisePropertyChanged("NetItem4_Desc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> NetItem4_Price {
            get {
                return this.NetItem4_PriceField;
            }
            set {
                if ((this.NetItem4_PriceField.Equals(value) != true)) {
                    this.NetItem4_PriceField = value;
                    this.RaisePropertyChanged("NetItem4_Price");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool NewConstruction {
            get {
                return this.NewConstructionField;
            }
            set {
                if ((this.NewConstructionField.Equals(value) != true)) {
                    this.NewConstructionField = value;
                    this.RaisePropertyChanged("NewConstruction");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<short> NotifyHours {
            get {
                return this.NotifyHoursField;
            }
            set {
                if ((this.NotifyHoursField.Equals(value) != true)) {
                    this.NotifyHoursField = value;
                    this.RaisePropertyChanged("NotifyHours");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NotifyName {
            get {
                return this.NotifyNameField;
            }
            set {
                if ((object.ReferenceEquals(this.NotifyNameField, value) != true)) {
                    this.NotifyNameField = value;
                    this.RaisePropertyChanged("NotifyName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NotifyPhone {
            get {
                return this.NotifyPhoneField;
            }
            set {
                if ((object.ReferenceEquals(this.NotifyPhoneField, value) != true)) {
                    this.NotifyPhoneField = value;
                    this.RaisePropertyChanged("NotifyPhone");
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
        public int OrderHeaderID {
            get {
                return this.OrderHeaderIDField;
            }
            set {
                if ((this.OrderHeaderIDField.Equals(value) != true)) {
                    this.OrderHeaderIDField = value;
                    this.RaisePropertyChanged("OrderHeaderID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OrderPermissionID {
            get {
                return this.OrderPermissionIDField;
            }
            set {
                if ((this.OrderPermissionIDField.Equals(value) != true)) {
                    this.OrderPermissionIDField = value;
                    this.RaisePropertyChanged("OrderPermissionID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OrderedBy {
            get {
                return this.OrderedByField;
            }
            set {
                if ((object.ReferenceEquals(this.OrderedByField, value) != true)) {
                    this.OrderedByField = value;
                    this.RaisePropertyChanged("OrderedBy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OrigSerial {
            get {
                return this.OrigSerialField;
            }
            set {
                if ((object.ReferenceEquals(this.OrigSerialField, value) != true)) {
                    this.OrigSerialField = value;
                    this.RaisePropertyChanged("OrigSerial");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Owner {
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
        public bool PPDAdd {
            get {
                return this.PPDAddField;
            }
            set {
                if ((this.PPDAddField.Equals(value) != true)) {
                    this.PPDAddField = value;
                    this.RaisePropertyChanged("PPDAdd");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> PriceVer {
            get {
                return this.PriceVerField;
            }
            set {
                if ((this.PriceVerField.Equals(value) != true)) {
                    this.PriceVerField = value;
                    this.RaisePropertyChanged("PriceVer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool RTP {
            get {
                return this.RTPField;
            }
            set {
                if ((this.RTPField.Equals(value) != true)) {
                    this.RTPField = value;
                    this.RaisePropertyChanged("RTP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Renovation {
            get {
                return this.RenovationField;
            }
            set {
                if ((this.RenovationField.Equals(value) != true)) {
                    this.RenovationField = value;
                    this.RaisePropertyChanged("Renovation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Rep1 {
            get {
                return this.Rep1Field;
            }
            set {
                if ((object.ReferenceEquals(this.Rep1Field, value) != true)) {
                    this.Rep1Field = value;
                    this.RaisePropertyChanged("Rep1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Rep1ComPer {
            get {
                return this.Rep1ComPerField;
            }
            set {
                if ((this.Rep1ComPerField.Equals(value) != true)) {
                    this.Rep1ComPerField = value;
                    this.RaisePropertyChanged("Rep1ComPer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Rep2 {
            get {
                return this.Rep2Field;
            }
            set {
                if ((object.ReferenceEquals(this.Rep2Field, value) != true)) {
                    this.Rep2Field = value;
                    this.RaisePropertyChanged("Rep2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Rep2ComPer {
            get {
                return this.Rep2ComPerField;
            }
            set {
                if ((this.Rep2ComPerField.Equals(value) != true)) {
                    this.Rep2ComPerField = value;
                    this.RaisePropertyChanged("Rep2ComPer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Rep3 {
            get {
                return this.Rep3Field;
            }
            set {
                if ((object.ReferenceEquals(this.Rep3Field, value) != true)) {
                    this.Rep3Field = value;
                    this.RaisePropertyChanged("Rep3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Rep3ComPer {
            get {
                return this.Rep3ComPerField;
            }
            set {
                if ((this.Rep3ComPerField.Equals(value) != true)) {
                    this.Rep3ComPerField = value;
                    this.RaisePropertyChanged("Rep3ComPer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Rep4 {
            get {
                return this.Rep4Field;
            }
            set {
                if ((object.ReferenceEquals(this.Rep4Field, value) != true)) {
                    this.Rep4Field = value;
                    this.RaisePropertyChanged("Rep4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Rep4ComPer {
            get {
                return this.Rep4ComPerField;
            }
            set {
                if ((this.Rep4ComPerField.Equals(value) != true)) {
                    this.Rep4ComPerField = value;
                    this.RaisePropertyChanged("Rep4ComPer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> RepCommission {
            get {
                return this.RepCommissionField;
            }
            set {
                if ((this.RepCommissionField.Equals(value) != true)) {
                    this.RepCommissionField = value;
                    this.RaisePropertyChanged("RepCommission");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RepContact {
            get {
                return this.RepContactField;
            }
            set {
                if ((object.ReferenceEquals(this.RepContactField, value) != true)) {
                    this.RepContactField = value;
                    this.RaisePropertyChanged("RepContact");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> RepMult {
            get {
                return this.RepMultField;
            }
            set {
                if ((this.RepMultField.Equals(value) != true)) {
                    this.RepMultField = value;
                    this.RaisePropertyChanged("RepMult");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> RepTotalOrderPrice {
            get {
                return this.RepTotalOrderPriceField;
            }
            set {
                if ((this.RepTotalOrderPriceField.Equals(value) != true)) {
                    this.RepTotalOrderPriceField = value;
                    this.RaisePropertyChanged("RepTotalOrderPrice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> ReqShipDate {
            get {
                return this.ReqShipDateField;
            }
            set {
                if ((this.ReqShipDateField.Equals(value) != true)) {
                    this.ReqShipDateField = value;
                    this.RaisePropertyChanged("ReqShipDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReserveStatus {
            get {
                return this.ReserveStatusField;
            }
            set {
                if ((object.ReferenceEquals(this.ReserveStatusField, value) != true)) {
                    this.ReserveStatusField = value;
                    this.RaisePropertyChanged("ReserveStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<short> SalesTax {
            get {
                return this.SalesTaxField;
            }
            set {
                if ((this.SalesTaxField.Equals(value) != true)) {
                    this.SalesTaxField = value;
                    this.RaisePropertyChanged("SalesTax");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ShipAddress1 {
            get {
                return this.ShipAddress1Field;
            }
            set {
                if ((object.ReferenceEquals(this.ShipAddress1Field, value) != true)) {
                    this.ShipAddress1Field = value;
                    this.RaisePropertyChanged("ShipAddress1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ShipAddress2 {
            get {
                return this.ShipAddress2Field;
            }
            set {
                if ((object.ReferenceEquals(this.ShipAddress2Field, value) != true)) {
                    this.ShipAddress2Field = value;
                    this.RaisePropertyChanged("ShipAddress2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ShipCity {
            get {
                return this.ShipCityField;
            }
            set {
                if ((object.ReferenceEquals(this.ShipCityField, value) != true)) {
                    this.ShipCityField = value;
                    this.RaisePropertyChanged("ShipCity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ShipCountry {
            get {
                return this.ShipCountryField;
            }
            set {
                if ((object.ReferenceEquals(this.ShipCountryField, value) != true)) {
                    this.ShipCountryField = value;
                    this.RaisePropertyChanged("ShipCountry");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ShipName {
            get {
                return this.ShipNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ShipNameField, value) != true)) {
                    this.ShipNameField = value;
                    this.RaisePropertyChanged("ShipName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ShipState {
            get {
                return this.ShipStateField;
            }
            set {
                if ((object.ReferenceEquals(this.ShipStateField, value) != true)) {
                    this.ShipStateField = value;
                    this.RaisePropertyChanged("ShipState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ShipVia {
            get {
                return this.ShipViaField;
            }
            set {
                if ((object.ReferenceEquals(this.ShipViaField, value) != true)) {
                    this.ShipViaField = value;
                    this.RaisePropertyChanged("ShipVia");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ShipZip {
            get {
                return this.ShipZipField;
            }
            set {
                if ((object.ReferenceEquals(this.ShipZipField, value) != true)) {
                    this.ShipZipField = value;
                    this.RaisePropertyChanged("ShipZip");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ShipZone {
            get {
                return this.ShipZoneField;
            }
            set {
                if ((object.ReferenceEquals(this.ShipZoneField, value) != true)) {
                    this.ShipZoneField = value;
                    this.RaisePropertyChanged("ShipZone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ShippingCharge {
            get {
                return this.ShippingChargeField;
            }
            set {
                if ((object.ReferenceEquals(this.ShippingChargeField, value) != true)) {
                    this.ShippingChargeField = value;
                    this.RaisePropertyChanged("ShippingCharge");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ShopOrderNo {
            get {
                return this.ShopOrderNoField;
            }
            set {
                if ((object.ReferenceEquals(this.ShopOrderNoField, value) != true)) {
                    this.ShopOrderNoField = value;
                    this.RaisePropertyChanged("ShopOrderNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> SiteAltitude {
            get {
                return this.SiteAltitudeField;
            }
            set {
                if ((this.SiteAltitudeField.Equals(value) != true)) {
                    this.SiteAltitudeField = value;
                    this.RaisePropertyChanged("SiteAltitude");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SpecialNotes {
            get {
                return this.SpecialNotesField;
            }
            set {
                if ((object.ReferenceEquals(this.SpecialNotesField, value) != true)) {
                    this.SpecialNotesField = value;
                    this.RaisePropertyChanged("SpecialNotes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StockOrderID {
            get {
                return this.StockOrderIDField;
            }
            set {
                if ((object.ReferenceEquals(this.StockOrderIDField, value) != true)) {
                    this.StockOrderIDField = value;
                    this.RaisePropertyChanged("StockOrderID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TaxID {
            get {
                return this.TaxIDField;
            }
            set {
                if ((object.ReferenceEquals(this.TaxIDField, value) != true)) {
                    this.TaxIDField = value;
                    this.RaisePropertyChanged("TaxID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ThirdParty {
            get {
                return this.ThirdPartyField;
            }
            set {
                if ((this.ThirdPartyField.Equals(value) != true)) {
                    this.ThirdPartyField = value;
                    this.RaisePropertyChanged("ThirdParty");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> TotalListPrice {
            get {
                return this.TotalListPriceField;
            }
            set {
                if ((this.TotalListPriceField.Equals(value) != true)) {
                    this.TotalListPriceField = value;
                    this.RaisePropertyChanged("TotalListPrice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> TulsaFreightCharges {
            get {
                return this.TulsaFreightChargesField;
            }
            set {
                if ((this.TulsaFreightChargesField.Equals(value) != true)) {
                    this.TulsaFreightChargesField = value;
                    this.RaisePropertyChanged("TulsaFreightCharges");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VersionCheck {
            get {
                return this.VersionCheckField;
            }
            set {
                if ((object.ReferenceEquals(this.VersionCheckField, value) != true)) {
                    this.VersionCheckField = value;
                    this.RaisePropertyChanged("VersionCheck");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> WHWVFreightCharges {
            get {
                return this.WHWVFreightChargesField;
            }
            set {
                if ((this.WHWVFreightChargesField.Equals(value) != true)) {
                    this.WHWVFreightChargesField = value;
                    this.RaisePropertyChanged("WHWVFreightCharges");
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
