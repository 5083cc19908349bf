using System.Runtime.Serialization;
using System;
namespace QUANOTO.Ecat.Orders.Data.OrderService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UnitModuleDetail", Namespace="http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    [System.SerializableAttribute()]
    public partial class UnitModuleDetail : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> BHPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> BTU0Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> BTU1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> BTUPH1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> BTURH0Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> CUBTU0Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> CUBTU1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> CUEntDB0Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> CUEntDB1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> CUEntWB0Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> CUEntWB1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> CULvgDB0Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> CULvgDB1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> CULvgWB0Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> CULvgWB1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Circuit0Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Circuit1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClearanceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ConnSzField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CrudTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Det3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Det4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Det5Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Det6Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Det7Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Det8Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> DirtDpField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DownloadQueueIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DuctField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EntCFMField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> EntDB0Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> EntDB1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> EntFldT0Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> EntFldT1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> EntHGRHDBField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> EntHGRHWBField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> EntWB0Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> EntWb1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> FLAField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> FldPD0Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> FldPD1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> GPM0Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> GPM1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> GlycolField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Glycol1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> HeightField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> IconImageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsConnectedToCUField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsDeletedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ItemNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int JobIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid LastModifiedByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime LastModifiedDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> LengthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ListpriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LvgCFMField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> LvgDB0Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> LvgDB1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> LvgDBPH1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LvgDbPc0Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> LvgFldT0Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> LvgFldT1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> LvgWB0Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> LvgWb1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> LvgWbPH1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LvgWbPc0Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ModuleDetailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ModuleIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ModuleNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ModulePositionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ModuleTierPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ModuleTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid OrderDetailGUIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid OrderGUIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> QS0Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QS1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> RPMField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> SQFT0Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> SQFT1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SplitField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> StartxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> StartyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid UnitModuleDetailGUIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UnitModuleDetailIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WeightField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> WidthField;
        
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
        public System.Nullable<decimal> BHP {
            get {
                return this.BHPField;
            }
            set {
                if ((this.BHPField.Equals(value) != true)) {
                    this.BHPField = value;
                    this.RaisePropertyChanged("BHP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> BTU0 {
            get {
                return this.BTU0Field;
            }
            set {
                if ((this.BTU0Field.Equals(value) != true)) {
                    this.BTU0Field = value;
                    this.RaisePropertyChanged("BTU0");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> BTU1 {
            get {
                return this.BTU1Field;
            }
            set {
                if ((this.BTU1Field.Equals(value) != true)) {
                    this.BTU1Field = value;
                    this.RaisePropertyChanged("BTU1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> BTUPH1 {
            get {
                return this.BTUPH1Field;
            }
            set {
                if ((this.BTUPH1Field.Equals(value) != true)) {
                    this.BTUPH1Field = value;
                    this.RaisePropertyChanged("BTUPH1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> BTURH0 {
            get {
                return this.BTURH0Field;
            }
            set {
                if ((this.BTURH0Field.Equals(value) != true)) {
                    this.BTURH0Field = value;
                    this.RaisePropertyChanged("BTURH0");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> CUBTU0 {
            get {
                return this.CUBTU0Field;
            }
            set {
                if ((this.CUBTU0Field.Equals(value) != true)) {
                    this.CUBTU0Field = value;
                    this.RaisePropertyChanged("CUBTU0");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> CUBTU1 {
            get {
                return this.CUBTU1Field;
            }
            set {
                if ((this.CUBTU1Field.Equals(value) != true)) {
                    this.CUBTU1Field = value;
                    this.RaisePropertyChanged("CUBTU1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> CUEntDB0 {
            get {
                return this.CUEntDB0Field;
            }
            set {
                if ((this.CUEntDB0Field.Equals(value) != true)) {
                    this.CUEntDB0Field = value;
                    this.RaisePropertyChanged("CUEntDB0");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> CUEntDB1 {
            get {
                return this.CUEntDB1Field;
            }
            set {
                if ((this.CUEntDB1Field.Equals(value) != true)) {
                    this.CUEntDB1Field = value;
                    this.RaisePropertyChanged("CUEntDB1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> CUEntWB0 {
            get {
                return this.CUEntWB0Field;
            }
            set {
                if ((this.CUEntWB0Field.Equals(value) != true)) {
                    this.CUEntWB0Field = value;
                    this.RaisePropertyChanged("CUEntWB0");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> CUEntWB1 {
            get {
                return this.CUEntWB1Field;
            }
            set {
                if ((this.CUEntWB1Field.Equals(value) != true)) {
                    this.CUEntWB1Field = value;
                    this.RaisePropertyChanged("CUEntWB1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> CULvgDB0 {
            get {
                return this.CULvgDB0Field;
            }
            set {
                if ((this.CULvgDB0Field.Equals(value) != true)) {
                    this.CULvgDB0Field = value;
                    this.RaisePropertyChanged("CULvgDB0");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> CULvgDB1 {
            get {
                return this.CULvgDB1Field;
            }
            set {
                if ((this.CULvgDB1Field.Equals(value) != true)) {
                    this.CULvgDB1Field = value;
                    this.RaisePropertyChanged("CULvgDB1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> CULvgWB0 {
            get {
                return this.CULvgWB0Field;
            }
            set {
                if ((this.CULvgWB0Field.Equals(value) != true)) {
                    this.CULvgWB0Field = value;
                    this.RaisePropertyChanged("CULvgWB0");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> CULvgWB1 {
            get {
                return this.CULvgWB1Field;
            }
            set {
                if ((this.CULvgWB1Field.Equals(value) != true)) {
                    this.CULvgWB1Field = value;
                    this.RaisePropertyChanged("CULvgWB1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Circuit0 {
            get {
                return this.Circuit0Field;
            }
            set {
                if ((object.ReferenceEquals(this.Circuit0Field, value) != true)) {
                    this.Circuit0Field = value;
                    this.RaisePropertyChanged("Circuit0");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Circuit1 {
            get {
                return this.Circuit1Field;
            }
            set {
                if ((object.ReferenceEquals(this.Circuit1Field, value) != true)) {
                    this.Circuit1Field = value;
                    this.RaisePropertyChanged("Circuit1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Clearance {
            get {
                return this.ClearanceField;
            }
            set {
                if ((object.ReferenceEquals(this.ClearanceField, value) != true)) {
                    this.ClearanceField = value;
                    this.RaisePropertyChanged("Clearance");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ConnSz {
            get {
                return this.ConnSzField;
            }
            set {
                if ((object.ReferenceEquals(this.ConnSzField, value) != true)) {
                    this.ConnSzField = value;
                    this.RaisePropertyChanged("ConnSz");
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
        public string Det3 {
            get {
                return this.Det3Field;
            }
            set {
                if ((object.ReferenceEquals(this.Det3Field, value) != true)) {
                    this.Det3Field = value;
                    this.RaisePropertyChanged("Det3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Det4 {
            get {
                return this.Det4Field;
            }
            set {
                if ((object.ReferenceEquals(this.Det4Field, value) != true)) {
                    this.Det4Field = value;
                    this.RaisePropertyChanged("Det4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Det5 {
            get {
                return this.Det5Field;
            }
            set {
                if ((object.ReferenceEquals(this.Det5Field, value) != true)) {
                    this.Det5Field = value;
                    this.RaisePropertyChanged("Det5");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Det6 {
            get {
                return this.Det6Field;
            }
            set {
                if ((object.ReferenceEquals(this.Det6Field, value) != true)) {
                    this.Det6Field = value;
                    this.RaisePropertyChanged("Det6");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Det7 {
            get {
                return this.Det7Field;
            }
            set {
                if ((object.ReferenceEquals(this.Det7Field, value) != true)) {
                    this.Det7Field = value;
                    this.RaisePropertyChanged("Det7");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Det8 {
            get {
                return this.Det8Field;
            }
            set {
                if ((object.ReferenceEquals(this.Det8Field, value) != true)) {
                    this.Det8Field = value;
                    this.RaisePropertyChanged("Det8");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> DirtDp {
            get {
                return this.DirtDpField;
            }
            set {
                if ((this.DirtDpField.Equals(value) != true)) {
                    this.DirtDpField = value;
                    this.RaisePropertyChanged("DirtDp");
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
        public string Duct {
            get {
                return this.DuctField;
            }
            set {
                if ((object.ReferenceEquals(this.DuctField, value) != true)) {
                    this.DuctField = value;
                    this.RaisePropertyChanged("Duct");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EntCFM {
            get {
                return this.EntCFMField;
            }
            set {
                if ((object.ReferenceEquals(this.EntCFMField, value) != true)) {
                    this.EntCFMField = value;
                    this.RaisePropertyChanged("EntCFM");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> EntDB0 {
            get {
                return this.EntDB0Field;
            }
            set {
                if ((this.EntDB0Field.Equals(value) != true)) {
                    this.EntDB0Field = value;
                    this.RaisePropertyChanged("EntDB0");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> EntDB1 {
            get {
                return this.EntDB1Field;
            }
            set {
                if ((this.EntDB1Field.Equals(value) != true)) {
                    this.EntDB1Field = value;
                    this.RaisePropertyChanged("EntDB1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> EntFldT0 {
            get {
                return this.EntFldT0Field;
            }
            set {
                if ((this.EntFldT0Field.Equals(value) != true)) {
                    this.EntFldT0Field = value;
                    this.RaisePropertyChanged("EntFldT0");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> EntFldT1 {
            get {
                return this.EntFldT1Field;
            }
            set {
                if ((this.EntFldT1Field.Equals(value) != true)) {
                    this.EntFldT1Field = value;
                    this.RaisePropertyChanged("EntFldT1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> EntHGRHDB {
            get {
                return this.EntHGRHDBField;
            }
            set {
                if ((this.EntHGRHDBField.Equals(value) != true)) {
                    this.EntHGRHDBField = value;
                    this.RaisePropertyChanged("EntHGRHDB");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> EntHGRHWB {
            get {
                return this.EntHGRHWBField;
            }
            set {
                if ((this.EntHGRHWBField.Equals(value) != true)) {
                    this.EntHGRHWBField = value;
                    this.RaisePropertyChanged("EntHGRHWB");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> EntWB0 {
            get {
                return this.EntWB0Field;
            }
            set {
                if ((this.EntWB0Field.Equals(value) != true)) {
                    this.EntWB0Field = value;
                    this.RaisePropertyChanged("EntWB0");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> EntWb1 {
            get {
                return this.EntWb1Field;
            }
            set {
                if ((this.EntWb1Field.Equals(value) != true)) {
                    this.EntWb1Field = value;
                    this.RaisePropertyChanged("EntWb1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> FLA {
            get {
                return this.FLAField;
            }
            set {
                if ((this.FLAField.Equals(value) != true)) {
                    this.FLAField = value;
                    this.RaisePropertyChanged("FLA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> FldPD0 {
            get {
                return this.FldPD0Field;
            }
            set {
                if ((this.FldPD0Field.Equals(value) != true)) {
                    this.FldPD0Field = value;
                    this.RaisePropertyChanged("FldPD0");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> FldPD1 {
            get {
                return this.FldPD1Field;
            }
            set {
                if ((this.FldPD1Field.Equals(value) != true)) {
                    this.FldPD1Field = value;
                    this.RaisePropertyChanged("FldPD1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> GPM0 {
            get {
                return this.GPM0Field;
            }
            set {
                if ((this.GPM0Field.Equals(value) != true)) {
                    this.GPM0Field = value;
                    this.RaisePropertyChanged("GPM0");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> GPM1 {
            get {
                return this.GPM1Field;
            }
            set {
                if ((this.GPM1Field.Equals(value) != true)) {
                    this.GPM1Field = value;
                    this.RaisePropertyChanged("GPM1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Glycol {
            get {
                return this.GlycolField;
            }
            set {
                if ((this.GlycolField.Equals(value) != true)) {
                    this.GlycolField = value;
                    this.RaisePropertyChanged("Glycol");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Glycol1 {
            get {
                return this.Glycol1Field;
            }
            set {
                if ((object.ReferenceEquals(this.Glycol1Field, value) != true)) {
                    this.Glycol1Field = value;
                    this.RaisePropertyChanged("Glycol1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Height {
            get {
                return this.HeightField;
            }
            set {
                if ((this.HeightField.Equals(value) != true)) {
                    this.HeightField = value;
                    this.RaisePropertyChanged("Height");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> IconImage {
            get {
                return this.IconImageField;
            }
            set {
                if ((this.IconImageField.Equals(value) != true)) {
                    this.IconImageField = value;
                    this.RaisePropertyChanged("IconImage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsConnectedToCU {
            get {
                return this.IsConnectedToCUField;
            }
            set {
                if ((this.IsConnectedToCUField.Equals(value) != true)) {
                    this.IsConnectedToCUField = value;
                    this.RaisePropertyChanged("IsConnectedToCU");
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
        public int ItemNo {
            get {
                return this.ItemNoField;
            }
            set {
                if ((this.ItemNoField.Equals(value) != true)) {
                    this.ItemNoField = value;
                    this.RaisePropertyChanged("ItemNo");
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
        public System.Nullable<decimal> Length {
            get {
                return this.LengthField;
            }
            set {
                if ((this.LengthField.Equals(value) != true)) {
                    this.LengthField = value;
                    this.RaisePropertyChanged("Length");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Listprice {
            get {
                return this.ListpriceField;
            }
            set {
                if ((this.ListpriceField.Equals(value) != true)) {
                    this.ListpriceField = value;
                    this.RaisePropertyChanged("Listprice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LvgCFM {
            get {
                return this.LvgCFMField;
            }
            set {
                if ((object.ReferenceEquals(this.LvgCFMField, value) != true)) {
                    this.LvgCFMField = value;
                    this.RaisePropertyChanged("LvgCFM");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> LvgDB0 {
            get {
                return this.LvgDB0Field;
            }
            set {
                if ((this.LvgDB0Field.Equals(value) != true)) {
                    this.LvgDB0Field = value;
                    this.RaisePropertyChanged("LvgDB0");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> LvgDB1 {
            get {
                return this.LvgDB1Field;
            }
            set {
                if ((this.LvgDB1Field.Equals(value) != true)) {
                    this.LvgDB1Field = value;
                    this.RaisePropertyChanged("LvgDB1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> LvgDBPH1 {
            get {
                return this.LvgDBPH1Field;
            }
            set {
                if ((this.LvgDBPH1Field.Equals(value) != true)) {
                    this.LvgDBPH1Field = value;
                    this.RaisePropertyChanged("LvgDBPH1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LvgDbPc0 {
            get {
                return this.LvgDbPc0Field;
            }
            set {
                if ((object.ReferenceEquals(this.LvgDbPc0Field, value) != true)) {
                    this.LvgDbPc0Field = value;
                    this.RaisePropertyChanged("LvgDbPc0");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> LvgFldT0 {
            get {
                return this.LvgFldT0Field;
            }
            set {
                if ((this.LvgFldT0Field.Equals(value) != true)) {
                    this.LvgFldT0Field = value;
                    this.RaisePropertyChanged("LvgFldT0");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> LvgFldT1 {
            get {
                return this.LvgFldT1Field;
            }
            set {
                if ((this.LvgFldT1Field.Equals(value) != true)) {
                    this.LvgFldT1Field = value;
                    this.RaisePropertyChanged("LvgFldT1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> LvgWB0 {
            get {
                return this.LvgWB0Field;
            }
            set {
                if ((this.LvgWB0Field.Equals(value) != true)) {
                    this.LvgWB0Field = value;
                    this.RaisePropertyChanged("LvgWB0");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> LvgWb1 {
            get {
                return this.LvgWb1Field;
            }
            set {
                if ((this.LvgWb1Field.Equals(value) != true)) {
                    this.LvgWb1Field = value;
                    this.RaisePropertyChanged("LvgWb1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> LvgWbPH1 {
            get {
                return this.LvgWbPH1Field;
            }
            set {
                if ((this.LvgWbPH1Field.Equals(value) != true)) {
                    this.LvgWbPH1Field = value;
                    this.RaisePropertyChanged("LvgWbPH1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LvgWbPc0 {
            get {
                return this.LvgWbPc0Field;
            }
            set {
                if ((object.ReferenceEquals(this.LvgWbPc0Field, value) != true)) {
                    this.LvgWbPc0Field = value;
                    this.RaisePropertyChanged("LvgWbPc0");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ModuleDetail {
            get {
                return this.ModuleDetailField;
            }
            set {
                if ((object.ReferenceEquals(this.ModuleDetailField, value) != true)) {
                    this.ModuleDetailField = value;
                    this.RaisePropertyChanged("ModuleDetail");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ModuleID {
            get {
                return this.ModuleIDField;
            }
            set {
                if ((object.ReferenceEquals(this.ModuleIDField, value) != true)) {
                    this.ModuleIDField = value;
                    this.RaisePropertyChanged("ModuleID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ModuleName {
            get {
                return this.ModuleNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ModuleNameField, value) != true)) {
                    this.ModuleNameField = value;
                    this.RaisePropertyChanged("ModuleName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ModulePosition {
            get {
                return this.ModulePositionField;
            }
            set {
                if ((object.ReferenceEquals(this.ModulePositionField, value) != true)) {
                    this.ModulePositionField = value;
                    this.RaisePropertyChanged("ModulePosition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ModuleTierP {
            get {
                return this.ModuleTierPField;
            }
            set {
                if ((object.ReferenceEquals(this.ModuleTierPField, value) != true)) {
                    this.ModuleTierPField = value;
                    this.RaisePropertyChanged("ModuleTierP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ModuleType {
            get {
                return this.ModuleTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ModuleTypeField, value) != true)) {
                    this.ModuleTypeField = value;
                    this.RaisePropertyChanged("ModuleType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid OrderDetailGUID {
            get {
                return this.OrderDetailGUIDField;
            }
            set {
                if ((this.OrderDetailGUIDField.Equals(value) != true)) {
                    this.OrderDetailGUIDField = value;
                    this.RaisePropertyChanged("OrderDetailGUID");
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
        public System.Nullable<decimal> QS0 {
            get {
                return this.QS0Field;
            }
            set {
                if ((this.QS0Field.Equals(value) != true)) {
                    this.QS0Field = value;
                    this.RaisePropertyChanged("QS0");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QS1 {
            get {
                return this.QS1Field;
            }
            set {
                if ((object.ReferenceEquals(this.QS1Field, value) != true)) {
                    this.QS1Field = value;
                    this.RaisePropertyChanged("QS1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> RPM {
            get {
                return this.RPMField;
            }
            set {
                if ((this.RPMField.Equals(value) != true)) {
                    this.RPMField = value;
                    this.RaisePropertyChanged("RPM");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> SQFT0 {
            get {
                return this.SQFT0Field;
            }
            set {
                if ((this.SQFT0Field.Equals(value) != true)) {
                    this.SQFT0Field = value;
                    this.RaisePropertyChanged("SQFT0");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> SQFT1 {
            get {
                return this.SQFT1Field;
            }
            set {
                if ((this.SQFT1Field.Equals(value) != true)) {
                    this.SQFT1Field = value;
                    this.RaisePropertyChanged("SQFT1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Split {
            get {
                return this.SplitField;
            }
            set {
                if ((this.SplitField.Equals(value) != true)) {
                    this.SplitField = value;
                    this.RaisePropertyChanged("Split");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Startx {
            get {
                return this.StartxField;
            }
            set {
                if ((this.StartxField.Equals(value) != true)) {
                    this.StartxField = value;
                    this.RaisePropertyChanged("Startx");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Starty {
            get {
                return this.StartyField;
            }
            set {
                if ((this.StartyField.Equals(value) != true)) {
                    this.StartyField = value;
                    this.RaisePropertyChanged("Starty");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid UnitModuleDetailGUID {
            get {
                return this.UnitModuleDetailGUIDField;
            }
            set {
                if ((this.UnitModuleDetailGUIDField.Equals(value) != true)) {
                    this.UnitModuleDetailGUIDField = value;
                    this.RaisePropertyChanged("UnitModuleDetailGUID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UnitModuleDetailID {
            get {
                return this.UnitModuleDetailIDField;
            }
            set {
                if ((this.UnitModuleDetailIDField.Equals(value) != true)) {
                    this.UnitModuleDetailIDField = value;
                    this.RaisePropertyChanged("UnitModuleDetailID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Weight {
            get {
                return this.WeightField;
            }
            set {
                if ((object.ReferenceEquals(this.WeightField, value) != true)) {
                    this.WeightField = value;
                    this.RaisePropertyChanged("Weight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Width {
            get {
                return this.WidthField;
            }
            set {
                if ((this.WidthField.Equals(value) != true)) {
                    this.WidthField = value;
                    this.RaisePropertyChanged("Width");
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
