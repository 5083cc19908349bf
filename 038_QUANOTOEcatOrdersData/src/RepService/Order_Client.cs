namespace QUANOTO.Ecat.Orders.Data.RepService
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public class Unit
    {
        private string[] modulesField;
        private string jobIDField;
        private double priceEaField;
        private string productDescriptionField;
        private short qtyField;
        private Spa[] sPAsField;
        private string supplimentalInfoField;
        private string tagField;
        private string unitActionField;
        private string unitIDField;
        private string unitNoteField;
        private PartTypeEnum unitTypeField;
        public string[] Modules
        {
            get
            {
                return this.modulesField;
            }
            set
            {
                this.modulesField = value;
            }
        }
        public string JobID
        {
            get
            {
                return this.jobIDField;
            }
            set
            {
                this.jobIDField = value;
            }
        }
        public double PriceEa
        {
            get
            {
                return this.priceEaField;
            }
            set
            {
                this.priceEaField = value;
            }
        }
        public string ProductDescription
        {
            get
            {
                return this.productDescriptionField;
            }
            set
            {
                this.productDescriptionField = value;
            }
        }
        public short Qty
        {
            get
            {
                return this.qtyField;
            }
            set
            {
                this.qtyField = value;
            }
        }
        public Spa[] SPAs
        {
            get
            {
                return this.sPAsField;
            }
            set
            {
                this.sPAsField = value;
            }
        }
        public string SupplimentalInfo
        {
            get
            {
                return this.supplimentalInfoField;
            }
            set
            {
                this.supplimentalInfoField = value;
            }
        }
        public string Tag
        {
            get
            {
                return this.tagField;
            }
            set
            {
                this.tagField = value;
            }
        }
        public string UnitAction
        {
            get
            {
                return this.unitActionField;
            }
            set
            {
                this.unitActionField = value;
            }
        }
        public string UnitID
        {
            get
            {
                return this.unitIDField;
            }
            set
            {
                this.unitIDField = value;
            }
        }
        public string UnitNote
        {
            get
            {
                return this.unitNoteField;
            }
            set
            {
                this.unitNoteField = value;
            }
        }
        public PartTypeEnum UnitType
        {
            get
            {
                return this.unitTypeField;
            }
            set
            {
                this.unitTypeField = value;
            }
        }
    }

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public class Job
    {

        private string quanoTo_ContactField;
        private string customer_POField;
        private string customerNumberField;
        private bool customerNumberInactiveField;
        private string taxCodeField;
        private string leadDateField;
        private string b4Field;
        private string onSiteDateField;
        private string customerContactField;
        private string divisionField;
        private string eCatPricedVersionField;
        private string importOrderIDField;
        private string iVPField;
        private string jobActionField;
        private string jobIDField;
        private string jobNameField;
        private string jobNumberField;
        private string marketingCodeField;
        private string netItem1DescField;
        private double netItem1PriceField;
        private string netItem2DescField;
        private double netItem2PriceField;
        private string netItem3DescField;
        private double netItem3PriceField;
        private string netItem4DescField;
        private double netItem4PriceField;
        private string notifyHoursField;
        private string notifyNameField;
        private string notifyPhoneField;
        private string origSerialField;
        private string rep1CommAmountField;
        private string rep2CommAmountField;
        private string rep3CommAmountField;
        private double repCommissionDollarsField;
        private string repContactField;
        private string repMultiplierField;
        private string requestedShipDateField;
        private string salesman1_RepCodeField;
        private short salesman1_RepPercentField;
        private string salesman2_RepCodeField;
        private short salesman2_RepPercentField;
        private string salesman3_RepCodeField;
        private short salesman3_RepPercentField;
        private string salesman4_RepCodeField;
        private short salesman4_RepPercentField;
        private string serverAccountField;
        private double shippingChargeField;
        private double tulsaFreightsChargeField;
        private double longviewFreightsChargeField;
        private double whwvFreightsChargeField;
        private string shipToAddress1Field;
        private string shipToAddress2Field;
        private string shipToCityField;
        private string shipToCountryField;
        private string shipToNameField;
        private string shipToStateField;
        private string shipToZipCodeField;
        private string shipViaField;
        private string shipZoneField;
        private string soldToAddress1Field;
        private string soldToAddress2Field;
        private string soldToCityField;
        private string soldToCountryField;
        private string soldToNameField;
        private string soldToStateField;
        private string soldToZipCodeField;
        private string specialInstructionsField;
        private string specifyEngCityField;
        private string specifyEngNameField;
        private string specifyEngStateField;
        private string taxExemptIDField;
        private double totalBillingPriceField;
        private string u2ErrorField;
        private double repCommDollarsField;
        private Unit[] unitsField;

        public string QUANOTO_Contact
        {
            get
            {
                return this.quanoTo_ContactField;
            }
            set
            {
                this.quanoTo_ContactField = value;
            }
        }

        public string Customer_PO
        {
            get
            {
                return this.customer_POField;
            }
            set
            {
                this.customer_POField = value;
            }
        }

        public string CustomerNumber
        {
            get
            {
                return this.customerNumberField;
            }
            set
            {
                this.customerNumberField = value;
            }
        }

        public bool CustomerNumberInactive
        {
            get
            {
                return this.customerNumberInactiveField;
            }
            set
            {
                this.customerNumberInactiveField = value;
            }
        }

        public string TaxCode
        {
            get
            {
                return this.taxCodeField;
            }
            set
            {
                this.taxCodeField = value;
            }
        }

        public string LeadDate
        {
            get
            {
                return this.leadDateField;
            }
            set
            {
                this.leadDateField = value;
            }
        }

        public string B4
        {
            get
            {
                return this.b4Field;
            }
            set
            {
                this.b4Field = value;
            }
        }

        public string OnSiteDate
        {
            get
            {
                return this.onSiteDateField;
            }
            set
            {
                this.onSiteDateField = value;
            }
        }

        public string CustomerContact
        {
            get
            {
                return this.customerContactField;
            }
            set
            {
                this.customerContactField = value;
            }
        }

        public string Division
        {
            get
            {
                return this.divisionField;
            }
            set
            {
                this.divisionField = value;
            }
        }

        public string ECatPricedVersion
        {
            get
            {
                return this.eCatPricedVersionField;
            }
            set
            {
                this.eCatPricedVersionField = value;
            }
        }

        public string ImportOrderID
        {
            get
            {
                return this.importOrderIDField;
            }
            set
            {
                this.importOrderIDField = value;
            }
        }

        public string IVP
        {
            get
            {
                return this.iVPField;
            }
            set
            {
                this.iVPField = value;
            }
        }

        public string JobAction
        {
            get
            {
                return this.jobActionField;
            }
            set
            {
                this.jobActionField = value;
            }
        }
        public string JobID
        {
            get
            {
                return this.jobIDField;
            }
            set
            {
                this.jobIDField = value;
            }
        }

        public string JobName
        {
            get
            {
                return this.jobNameField;
            }
            set
            {
                this.jobNameField = value;
            }
        }

        public string JobNumber
        {
            get
            {
                return this.jobNumberField;
            }
            set
            {
                this.jobNumberField = value;
            }
        }

        public string MarketingCode
        {
            get
            {
                return this.marketingCodeField;
            }
            set
            {
                this.marketingCodeField = value;
            }
        }

        public string NetItem1Desc
        {
            get
            {
                return this.netItem1DescField;
            }
            set
            {
                this.netItem1DescField = value;
            }
        }

        public double NetItem1Price
        {
            get
            {
                return this.netItem1PriceField;
            }
            set
            {
                this.netItem1PriceField = value;
            }
        }

        public string NetItem2Desc
        {
            get
            {
                return this.netItem2DescField;
            }
            set
            {
                this.netItem2DescField = value;
            }
        }

        public double NetItem2Price
        {
            get
            {
                return this.netItem2PriceField;
            }
            set
            {
                this.netItem2PriceField = value;
            }
        }

        public string NetItem3Desc
        {
            get
            {
                return this.netItem3DescField;
            }
            set
            {
                this.netItem3DescField = value;
            }
        }

        public double NetItem3Price
        {
            get
            {
                return this.netItem3PriceField;
            }
            set
            {
                this.netItem3PriceField = value;
            }
        }

        public string NetItem4Desc
        {
            get
            {
                return this.netItem4DescField;
            }
            set
            {
                this.netItem4DescField = value;
            }
        }

        public double NetItem4Price
        {
            get
            {
                return this.netItem4PriceField;
            }
            set
            {
                this.netItem4PriceField = value;
            }
        }

        public string NotifyHours
        {
            get
            {
                return this.notifyHoursField;
            }
            set
            {
                this.notifyHoursField = value;
            }
        }

        public string NotifyName
        {
            get
            {
                return this.notifyNameField;
            }
            set
            {
                this.notifyNameField = value;
            }
        }

        public string NotifyPhone
        {
            get
            {
                return this.notifyPhoneField;
            }
            set
            {
                this.notifyPhoneField = value;
            }
        }

        public string OrigSerial
        {
            get
            {
                return this.origSerialField;
            }
            set
            {
                this.origSerialField = value;
            }
        }

        public string Rep1CommAmount
        {
            get
            {
                return this.rep1CommAmountField;
            }
            set
            {
                this.rep1CommAmountField = value;
            }
        }

        public string Rep2CommAmount
        {
            get
            {
                return this.rep2CommAmountField;
            }
            set
            {
                this.rep2CommAmountField = value;
            }
        }

        public string Rep3CommAmount
        {
            get
            {
                return this.rep3CommAmountField;
            }
            set
            {
                this.rep3CommAmountField = value;
            }
        }

        public double RepCommissionDollars
        {
            get
            {
                return this.repCommissionDollarsField;
            }
            set
            {
                this.repCommissionDollarsField = value;
            }
        }

        public string RepContact
        {
            get
            {
                return this.repContactField;
            }
            set
            {
                this.repContactField = value;
            }
        }

        public string RepMultiplier
        {
            get
            {
                return this.repMultiplierField;
            }
            set
            {
                this.repMultiplierField = value;
            }
        }

        public string RequestedShipDate
        {
            get
            {
                return this.requestedShipDateField;
            }
            set
            {
                this.requestedShipDateField = value;
            }
        }

        public string Salesman1_RepCode
        {
            get
            {
                return this.salesman1_RepCodeField;
            }
            set
            {
                this.salesman1_RepCodeField = value;
            }
        }

        public short Salesman1_RepPercent
        {
            get
            {
                return this.salesman1_RepPercentField;
            }
            set
            {
                this.salesman1_RepPercentField = value;
            }
        }

        public string Salesman2_RepCode
        {
            get
            {
                return this.salesman2_RepCodeField;
            }
            set
            {
                this.salesman2_RepCodeField = value;
            }
        }

        public short Salesman2_RepPercent
        {
            get
            {
                return this.salesman2_RepPercentField;
            }
            set
            {
                this.salesman2_RepPercentField = value;
            }
        }

        public string Salesman3_RepCode
        {
            get
            {
                return this.salesman3_RepCodeField;
            }
            set
            {
                this.salesman3_RepCodeField = value;
            }
        }

        public short Salesman3_RepPercent
        {
            get
            {
                return this.salesman3_RepPercentField;
            }
            set
            {
                this.salesman3_RepPercentField = value;
            }
        }

        public string Salesman4_RepCode
        {
            get
            {
                return this.salesman4_RepCodeField;
            }
            set
            {
                this.salesman4_RepCodeField = value;
            }
        }

        public short Salesman4_RepPercent
        {
            get
            {
                return this.salesman4_RepPercentField;
            }
            set
            {
                this.salesman4_RepPercentField = value;
            }
        }

        public string ServerAccount
        {
            get
            {
                return this.serverAccountField;
            }
            set
            {
                this.serverAccountField = value;
            }
        }

        public double ShippingCharge
        {
            get
            {
                return this.shippingChargeField;
            }
            set
            {
                this.shippingChargeField = value;
            }
        }

        public double TulsaFreightCharge
        {
            get
            {
                return this.tulsaFreightsChargeField;
            }
            set
            {
                this.tulsaFreightsChargeField = value;
            }
        }

        public double LongviewFreightCharges
        {
            get
            {
                return this.longviewFreightsChargeField;
            }
            set
            {
                this.longviewFreightsChargeField = value;
            }
        }

        public double WHWVFreightCharges
        {
            get
            {
                return this.whwvFreightsChargeField;
            }
            set
            {
                this.whwvFreightsChargeField = value;
            }
        }

        public string ShipToAddress1
        {
            get
            {
                return this.shipToAddress1Field;
            }
            set
            {
                this.shipToAddress1Field = value;
            }
        }

        public string ShipToAddress2
        {
            get
            {
                return this.shipToAddress2Field;
            }
            set
            {
                this.shipToAddress2Field = value;
            }
        }

        public string ShipToCity
        {
            get
            {
                return this.shipToCityField;
            }
            set
            {
                this.shipToCityField = value;
            }
        }

        public string ShipToCountry
        {
            get
            {
                return this.shipToCountryField;
            }
            set
            {
                this.shipToCountryField = value;
            }
        }

        public string ShipToName
        {
            get
            {
                return this.shipToNameField;
            }
            set
            {
                this.shipToNameField = value;
            }
        }

        public string ShipToState
        {
            get
            {
                return this.shipToStateField;
            }
            set
            {
                this.shipToStateField = value;
            }
        }

        public string ShipToZipCode
        {
            get
            {
                return this.shipToZipCodeField;
            }
            set
            {
                this.shipToZipCodeField = value;
            }
        }

        public string ShipVia
        {
            get
            {
                return this.shipViaField;
            }
            set
            {
                this.shipViaField = value;
            }
        }

        public string ShipZone
        {
            get
            {
                return this.shipZoneField;
            }
            set
            {
                this.shipZoneField = value;
            }
        }

        public string SoldToAddress1
        {
            get
            {
                return this.soldToAddress1Field;
            }
            set
            {
                this.soldToAddress1Field = value;
            }
        }

        public string SoldToAddress2
        {
            get
            {
                return this.soldToAddress2Field;
            }
            set
            {
                this.soldToAddress2Field = value;
            }
        }

        public string SoldToCity
        {
            get
            {
                return this.soldToCityField;
            }
            set
            {
                this.soldToCityField = value;
            }
        }

        public string SoldToCountry
        {
            get
            {
                return this.soldToCountryField;
            }
            set
            {
                this.soldToCountryField = value;
            }
        }

        public string SoldToName
        {
            get
            {
                return this.soldToNameField;
            }
            set
            {
                this.soldToNameField = value;
            }
        }

        public string SoldToState
        {
            get
            {
                return this.soldToStateField;
            }
            set
            {
                this.soldToStateField = value;
            }
        }

        public string SoldToZipCode
        {
            get
            {
                return this.soldToZipCodeField;
            }
            set
            {
                this.soldToZipCodeField = value;
            }
        }

        public string SpecialInstructions
        {
            get
            {
                return this.specialInstructionsField;
            }
            set
            {
                this.specialInstructionsField = value;
            }
        }

        public string SpecifyEngCity
        {
            get
            {
                return this.specifyEngCityField;
            }
            set
            {
                this.specifyEngCityField = value;
            }
        }

        public string SpecifyEngName
        {
            get
            {
                return this.specifyEngNameField;
            }
            set
            {
                this.specifyEngNameField = value;
            }
        }

        public string SpecifyEngState
        {
            get
            {
                return this.specifyEngStateField;
            }
            set
            {
                this.specifyEngStateField = value;
            }
        }

        public string TaxExemptID
        {
            get
            {
                return this.taxExemptIDField;
            }
            set
            {
                this.taxExemptIDField = value;
            }
        }

        public double TotalBillingPrice
        {
            get
            {
                return this.totalBillingPriceField;
            }
            set
            {
                this.totalBillingPriceField = value;
            }
        }

        public string U2Error
        {
            get
            {
                return this.u2ErrorField;
            }
            set
            {
                this.u2ErrorField = value;
            }
        }

        public double RepCommDollars
        {
            get
            {
                return this.repCommDollarsField;
            }
            set
            {
                this.repCommDollarsField = value;
            }
        }

        public Unit[] Units
        {
            get
            {
                return this.unitsField;
            }
            set
            {
                this.unitsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ValidateJobCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {

        private object[] results;

        internal ValidateJobCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public ValidationResult Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((ValidationResult)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetSPACompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {

        private object[] results;

        internal GetSPACompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public SPA Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((SPA)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetWebSPAsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {

        private object[] results;

        internal GetWebSPAsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public SPA[] Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((SPA[])(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AuthorizeSPACompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {

        private object[] results;

        internal AuthorizeSPACompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AuthorizeSPAForWebCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {

        private object[] results;

        internal AuthorizeSPAForWebCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public bool Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SyncSPAsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {

        private object[] results;

        internal SyncSPAsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public bool Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SyncSPACompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {

        private object[] results;

        internal SyncSPACompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public bool Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetScheduleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {

        private object[] results;

        internal GetScheduleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public StockSummary[] Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((StockSummary[])(this.results[0]));
            }
        }
    }
}
