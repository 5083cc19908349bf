#pragma warning disable 1591

namespace QUANOTO.Ecat.Orders.Data.OrderService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OrderDetail", Namespace="http://schemas.datacontract.org/2004/07/QUANOTO.Platform.Entity")]
    public class OrderDetail : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AirFlowField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> AltitudeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AssemblyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> AvailableDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> BaseLengthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> BuildPDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> CFMField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> CompCapField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> ConditionsChangedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> CoolGPMField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> CoolGPM2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> CoolLWTField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> CoolTempField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CrudTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> DesireDB0Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> DesireGasDB0Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> DirtSPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> DischargeLossField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DownloadQueueIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> DraftUnitField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> EAESPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> EXADamperDPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> EXAESPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> EntWb1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> EvapBypassField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ExCFMField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> ExhByCFMField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExhaustFanSPDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ExhaustSPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ExternalVolField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> FLLeavingTempField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FLTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> FinalTempField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> GlyPerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HWAltField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<short> HWTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> HeatBuildPDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> HeatExCFMField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> HeatExhByCFMField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> HeatExternalVolField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HeatFLTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> HeatFinalTempField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> HeatGPMField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> HeatGPM2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> HeatGlylPerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> HeatInLADBField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> HeatInitTempField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> HeatMaDBField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> HeatMaWBField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> HeatMinCFM4VAVField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> HeatOaCFMBypassField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> HeatOaDBField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> HeatOaWBField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> HeatPSIGField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> HeatPipingOpWeightField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> HeatPipingPriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> HeatPipingShipWeightField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> HeatRaDBField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> HeatRaWBField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<short> HeatSizingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> HeatTempField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> InitTempField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsDeletedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsRecycledField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ItemNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int JobIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> LVGDB0Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> LVGWB0Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid LastModifiedByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime LastModifiedDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LineSizeDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> LiquidLossField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ListPriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ListTotalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ListpriceM1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ListpriceM2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ListpriceM3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ListpriceM4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ListpriceM5Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ListpriceM6Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ListpriceM7Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ListpriceM8Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ListpriceM9Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> LvgWb1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> LvgWbPH1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> MXBPCFMField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> MaDBField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> MaWBField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> MinVAVSPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ModelIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> MotorBtuField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> MultiplierField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<short> OACFMBypassField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> OADBField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> OADB0Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> OADB1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> OADamperDPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> OAESPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> OAWB0Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> OAWB1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> OaCFMField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> OaWbField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<short> OptElectricPreheatField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<short> OptExCFMField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<short> OrdQtyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid OrderDetailGUIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long OrderDetailIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid OrderGUIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> OutsideSPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PR2_CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PaintingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> ParentGUIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PartNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> PipingOpWeightField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> PipingPriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> PipingShipWeightField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PreHeatFLTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> PreHeatGPMField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> PreHeatGlylPerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> PreHeatLVTempField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> PreHeatPSIGField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> PreHeatTempField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> PreheatFlagField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> PriorityIndexField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProductDescField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> RABPCFMField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> RADB0Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> RADB1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> RADamperDPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> RAWB0Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> RAWB1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RFCurbSpecial1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RFCurbSpecial2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RLOutputDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> RaCFMField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> RaDBField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> RaWBField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ReHeatTempField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> ReducedCFMField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ReducedMADBField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ReducedMADBHeatField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ReducedMAWBField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ReducedMAWBHeatField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> ReducedOACFMField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> RelHMField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ReturnBypassField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReturnFanDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReturnFanData_2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReturnFanSPDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ReturnSPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> SACFMField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> SAESPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> SSTField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SelectedFanSpeedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SelectedFanSpeedPartialLoadField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SpecialInfoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> SpecialPriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> Split1LengthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> Split2LengthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SplitSysIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> StartyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StockOrderIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> SuctionLossField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SupplyFanDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SupplyFanSPDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> SupplySPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> TCoolDpField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> TDirtDPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> TFilterDpField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> THeatDpField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> TReheatDpField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> TWheelDpField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TagField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> TotalDp1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> TotalDp2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> TotalExhaustDPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> TotalLengthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> TotalModuleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> TotalWeightField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UnitIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UnitSPAField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> Unit_HeightField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> Unit_LengthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> Unit_ShipDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Unit_SizeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Unit_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> Unit_WidthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<short> V208Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VoltageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> WSE_FLTempField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> WSE_OperationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Wheel_ModelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WiringField;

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
        public string AirFlow {
            get {
                return this.AirFlowField;
            }
            set {
                if ((object.ReferenceEquals(this.AirFlowField, value) != true)) {
                    this.AirFlowField = value;
                    this.RaisePropertyChanged("AirFlow");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Altitude {
            get {
                return this.AltitudeField;
            }
            set {
                if ((this.AltitudeField.Equals(value) != true)) {
                    this.AltitudeField = value;
                    this.RaisePropertyChanged("Altitude");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Assembly {
            get {
                return this.AssemblyField;
            }
            set {
                if ((object.ReferenceEquals(this.AssemblyField, value) != true)) {
                    this.AssemblyField = value;
                    this.RaisePropertyChanged("Assembly");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> AvailableDate {
            get {
                return this.AvailableDateField;
            }
            set {
                if ((this.AvailableDateField.Equals(value) != true)) {
                    this.AvailableDateField = value;
                    this.RaisePropertyChanged("AvailableDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> BaseLength {
            get {
                return this.BaseLengthField;
            }
            set {
                if ((this.BaseLengthField.Equals(value) != true)) {
                    this.BaseLengthField = value;
                    this.RaisePropertyChanged("BaseLength");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> BuildPD {
            get {
                return this.BuildPDField;
            }
            set {
                if ((this.BuildPDField.Equals(value) != true)) {
                    this.BuildPDField = value;
                    this.RaisePropertyChanged("BuildPD");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> CFM {
            get {
                return this.CFMField;
            }
            set {
                if ((this.CFMField.Equals(value) != true)) {
                    this.CFMField = value;
                    this.RaisePropertyChanged("CFM");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> CompCap {
            get {
                return this.CompCapField;
            }
            set {
                if ((this.CompCapField.Equals(value) != true)) {
                    this.CompCapField = value;
                    this.RaisePropertyChanged("CompCap");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> ConditionsChanged {
            get {
                return this.ConditionsChangedField;
            }
            set {
                if ((this.ConditionsChangedField.Equals(value) != true)) {
                    this.ConditionsChangedField = value;
                    this.RaisePropertyChanged("ConditionsChanged");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> CoolGPM {
            get {
                return this.CoolGPMField;
            }
            set {
                if ((this.CoolGPMField.Equals(value) != true)) {
                    this.CoolGPMField = value;
                    this.RaisePropertyChanged("CoolGPM");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> CoolGPM2 {
            get {
                return this.CoolGPM2Field;
            }
            set {
                if ((this.CoolGPM2Field.Equals(value) != true)) {
                    this.CoolGPM2Field = value;
                    this.RaisePropertyChanged("CoolGPM2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> CoolLWT {
            get {
                return this.CoolLWTField;
            }
            set {
                if ((this.CoolLWTField.Equals(value) != true)) {
                    this.CoolLWTField = value;
                    this.RaisePropertyChanged("CoolLWT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> CoolTemp {
            get {
                return this.CoolTempField;
            }
            set {
                if ((this.CoolTempField.Equals(value) != true)) {
                    this.CoolTempField = value;
                    this.RaisePropertyChanged("CoolTemp");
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
        public System.Nullable<decimal> DesireDB0 {
            get {
                return this.DesireDB0Field;
            }
            set {
                if ((this.DesireDB0Field.Equals(value) != true)) {
                    this.DesireDB0Field = value;
                    this.RaisePropertyChanged("DesireDB0");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> DesireGasDB0 {
            get {
                return this.DesireGasDB0Field;
            }
            set {
                if ((this.DesireGasDB0Field.Equals(value) != true)) {
                    this.DesireGasDB0Field = value;
                    this.RaisePropertyChanged("DesireGasDB0");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> DirtSP {
            get {
                return this.DirtSPField;
            }
            set {
                if ((this.DirtSPField.Equals(value) != true)) {
                    this.DirtSPField = value;
                    this.RaisePropertyChanged("DirtSP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> DischargeLoss {
            get {
                return this.DischargeLossField;
            }
            set {
                if ((this.DischargeLossField.Equals(value) != true)) {
                    this.DischargeLossField = value;
                    this.RaisePropertyChanged("DischargeLoss");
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
        public System.Nullable<bool> DraftUnit {
            get {
                return this.DraftUnitField;
            }
            set {
                if ((this.DraftUnitField.Equals(value) != true)) {
                    this.DraftUnitField = value;
                    this.RaisePropertyChanged("DraftUnit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> EAESP {
            get {
                return this.EAESPField;
            }
            set {
                if ((this.EAESPField.Equals(value) != true)) {
                    this.EAESPField = value;
                    this.RaisePropertyChanged("EAESP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> EXADamperDP {
            get {
                return this.EXADamperDPField;
            }
            set {
                if ((this.EXADamperDPField.Equals(value) != true)) {
                    this.EXADamperDPField = value;
                    this.RaisePropertyChanged("EXADamperDP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> EXAESP {
            get {
                return this.EXAESPField;
            }
            set {
                if ((this.EXAESPField.Equals(value) != true)) {
                    this.EXAESPField = value;
                    this.RaisePropertyChanged("EXAESP");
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
        public System.Nullable<int> EvapBypass {
            get {
                return this.EvapBypassField;
            }
            set {
                if ((this.EvapBypassField.Equals(value) != true)) {
                    this.EvapBypassField = value;
                    this.RaisePropertyChanged("EvapBypass");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ExCFM {
            get {
                return this.ExCFMField;
            }
            set {
                if ((this.ExCFMField.Equals(value) != true)) {
                    this.ExCFMField = value;
                    this.RaisePropertyChanged("ExCFM");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ExhByCFM {
            get {
                return this.ExhByCFMField;
            }
            set {
                if ((this.ExhByCFMField.Equals(value) != true)) {
                    this.ExhByCFMField = value;
                    this.RaisePropertyChanged("ExhByCFM");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExhaustFanSPData {
            get {
                return this.ExhaustFanSPDataField;
            }
            set {
                if ((object.ReferenceEquals(this.ExhaustFanSPDataField, value) != true)) {
                    this.ExhaustFanSPDataField = value;
                    this.RaisePropertyChanged("ExhaustFanSPData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ExhaustSP {
            get {
                return this.ExhaustSPField;
            }
            set {
                if ((this.ExhaustSPField.Equals(value) != true)) {
                    this.ExhaustSPField = value;
                    this.RaisePropertyChanged("ExhaustSP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ExternalVol {
            get {
                return this.ExternalVolField;
            }
            set {
                if ((this.ExternalVolField.Equals(value) != true)) {
                    this.ExternalVolField = value;
                    this.RaisePropertyChanged("ExternalVol");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> FLLeavingTemp {
            get {
                return this.FLLeavingTempField;
            }
            set {
                if ((this.FLLeavingTempField.Equals(value) != true)) {
                    this.FLLeavingTempField = value;
                    this.RaisePropertyChanged("FLLeavingTemp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FLType {
            get {
                return this.FLTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.FLTypeField, value) != true)) {
                    this.FLTypeField = value;
                    this.RaisePropertyChanged("FLType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> FinalTemp {
            get {
                return this.FinalTempField;
            }
            set {
                if ((this.FinalTempField.Equals(value) != true)) {
                    this.FinalTempField = value;
                    this.RaisePropertyChanged("FinalTemp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> GlyPer {
            get {
                return this.GlyPerField;
            }
            set {
                if ((this.GlyPerField.Equals(value) != true)) {
                    this.GlyPerField = value;
                    this.RaisePropertyChanged("GlyPer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HWAlt {
            get {
                return this.HWAltField;
            }
            set {
                if ((object.ReferenceEquals(this.HWAltField, value) != true)) {
                    this.HWAltField = value;
                    this.RaisePropertyChanged("HWAlt");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<short> HWType {
            get {
                return this.HWTypeField;
            }
            set {
                if ((this.HWTypeField.Equals(value) != true)) {
                    this.HWTypeField = value;
                    this.RaisePropertyChanged("HWType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> HeatBuildPD {
            get {
                return this.HeatBuildPDField;
            }
            set {
                if ((this.HeatBuildPDField.Equals(value) != true)) {
                    this.HeatBuildPDField = value;
                    this.RaisePropertyChanged("HeatBuildPD");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> HeatExCFM {
            get {
                return this.HeatExCFMField;
            }
            set {
                if ((this.HeatExCFMField.Equals(value) != true)) {
                    this.HeatExCFMField = value;
                    this.RaisePropertyChanged("HeatExCFM");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> HeatExhByCFM {
            get {
                return this.HeatExhByCFMField;
            }
            set {
                if ((this.HeatExhByCFMField.Equals(value) != true)) {
                    this.HeatExhByCFMField = value;
                    this.RaisePropertyChanged("HeatExhByCFM");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> HeatExternalVol {
            get {
                return this.HeatExternalVolField;
            }
            set {
                if ((this.HeatExternalVolField.Equals(value) != true)) {
                    this.HeatExternalVolField = value;
                    this.RaisePropertyChanged("HeatExternalVol");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HeatFLType {
            get {
                return this.HeatFLTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.HeatFLTypeField, value) != true)) {
                    this.HeatFLTypeField = value;
                    this.RaisePropertyChanged("HeatFLType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> HeatFinalTemp {
            get {
                return this.HeatFinalTempField;
            }
            set {
                if ((this.HeatFinalTempField.Equals(value) != true)) {
                    this.HeatFinalTempField = value;
                    this.RaisePropertyChanged("HeatFinalTemp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> HeatGPM {
            get {
                return this.HeatGPMField;
            }
            set {
                if ((this.HeatGPMField.Equals(value) != true)) {
                    this.HeatGPMField = value;
                    this.RaisePropertyChanged("HeatGPM");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> HeatGPM2 {
            get {
                return this.HeatGPM2Field;
            }
            set {
                if ((this.HeatGPM2Field.Equals(value) != true)) {
                    this.HeatGPM2Field = value;
                    this.RaisePropertyChanged("HeatGPM2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> HeatGlylPer {
            get {
                return this.HeatGlylPerField;
            }
            set {
                if ((this.HeatGlylPerField.Equals(value) != true)) {
                    this.HeatGlylPerField = value;
                    this.RaisePropertyChanged("HeatGlylPer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> HeatInLADB {
            get {
                return this.HeatInLADBField;
            }
            set {
                if ((this.HeatInLADBField.Equals(value) != true)) {
                    this.HeatInLADBField = value;
                    this.RaisePropertyChanged("HeatInLADB");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> HeatInitTemp {
            get {
                return this.HeatInitTempField;
            }
            set {
                if ((this.HeatInitTempField.Equals(value) != true)) {
                    this.HeatInitTempField = value;
                    this.RaisePropertyChanged("HeatInitTemp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> HeatMaDB {
            get {
                return this.HeatMaDBField;
            }
            set {
                if ((this.HeatMaDBField.Equals(value) != true)) {
                    this.HeatMaDBField = value;
                    this.RaisePropertyChanged("HeatMaDB");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> HeatMaWB {
            get {
                return this.HeatMaWBField;
            }
            set {
                if ((this.HeatMaWBField.Equals(value) != true)) {
                    this.HeatMaWBField = value;
                    this.RaisePropertyChanged("HeatMaWB");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> HeatMinCFM4VAV {
            get {
                return this.HeatMinCFM4VAVField;
            }
            set {
                if ((this.HeatMinCFM4VAVField.Equals(value) != true)) {
                    this.HeatMinCFM4VAVField = value;
                    this.RaisePropertyChanged("HeatMinCFM4VAV");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> HeatOaCFMBypass {
            get {
                return this.HeatOaCFMBypassField;
            }
            set {
                if ((this.HeatOaCFMBypassField.Equals(value) != true)) {
                    this.HeatOaCFMBypassField = value;
                    this.RaisePropertyChanged("HeatOaCFMBypass");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> HeatOaDB {
            get {
                return this.HeatOaDBField;
            }
            set {
                if ((this.HeatOaDBField.Equals(value) != true)) {
                    this.HeatOaDBField = value;
                    this.RaisePropertyChanged("HeatOaDB");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> HeatOaWB {
            get {
                return this.HeatOaWBField;
            }
            set {
                if ((this.HeatOaWBField.Equals(value) != true)) {
                    this.HeatOaWBField = value;
                    this.RaisePropertyChanged("HeatOaWB");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> HeatPSIG {
            get {
                return this.HeatPSIGField;
            }
            set {
                if ((this.HeatPSIGField.Equals(value) != true)) {
                    this.HeatPSIGField = value;
                    this.RaisePropertyChanged("HeatPSIG");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> HeatPipingOpWeight {
            get {
                return this.HeatPipingOpWeightField;
            }
            set {
                if ((this.HeatPipingOpWeightField.Equals(value) != true)) {
                    this.HeatPipingOpWeightField = value;
                    this.RaisePropertyChanged("HeatPipingOpWeight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> HeatPipingPrice {
            get {
                return this.HeatPipingPriceField;
            }
            set {
                if ((this.HeatPipingPriceField.Equals(value) != true)) {
                    this.HeatPipingPriceField = value;
                    this.RaisePropertyChanged("HeatPipingPrice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> HeatPipingShipWeight {
            get {
                return this.HeatPipingShipWeightField;
            }
            set {
                if ((this.HeatPipingShipWeightField.Equals(value) != true)) {
                    this.HeatPipingShipWeightField = value;
                    this.RaisePropertyChanged("HeatPipingShipWeight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> HeatRaDB {
            get {
                return this.HeatRaDBField;
            }
            set {
                if ((this.HeatRaDBField.Equals(value) != true)) {
                    this.HeatRaDBField = value;
                    this.RaisePropertyChanged("HeatRaDB");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> HeatRaWB {
            get {
                return this.HeatRaWBField;
            }
            set {
                if ((this.HeatRaWBField.Equals(value) != true)) {
                    this.HeatRaWBField = value;
                    this.RaisePropertyChanged("HeatRaWB");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<short> HeatSizing {
            get {
                return this.HeatSizingField;
            }
            set {
                if ((this.HeatSizingField.Equals(value) != true)) {
                    this.HeatSizingField = value;
                    this.RaisePropertyChanged("HeatSizing");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> HeatTemp {
            get {
                return this.HeatTempField;
            }
            set {
                if ((this.HeatTempField.Equals(value) != true)) {
                    this.HeatTempField = value;
                    this.RaisePropertyChanged("HeatTemp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> InitTemp {
            get {
                return this.InitTempField;
            }
            set {
                if ((this.InitTempField.Equals(value) != true)) {
                    this.InitTempField = value;
                    this.RaisePropertyChanged("InitTemp");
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
        public bool IsRecycled {
            get {
                return this.IsRecycledField;
            }
            set {
                if ((this.IsRecycledField.Equals(value) != true)) {
                    this.IsRecycledField = value;
                    this.RaisePropertyChanged("IsRecycled");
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
        public System.Nullable<decimal> LVGDB0 {
            get {
                return this.LVGDB0Field;
            }
            set {
                if ((this.LVGDB0Field.Equals(value) != true)) {
                    this.LVGDB0Field = value;
                    this.RaisePropertyChanged("LVGDB0");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> LVGWB0 {
            get {
                return this.LVGWB0Field;
            }
            set {
                if ((this.LVGWB0Field.Equals(value) != true)) {
                    this.LVGWB0Field = value;
                    this.RaisePropertyChanged("LVGWB0");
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
        public string LineSizeData {
            get {
                return this.LineSizeDataField;
            }
            set {
                if ((object.ReferenceEquals(this.LineSizeDataField, value) != true)) {
                    this.LineSizeDataField = value;
                    this.RaisePropertyChanged("LineSizeData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> LiquidLoss {
            get {
                return this.LiquidLossField;
            }
            set {
                if ((this.LiquidLossField.Equals(value) != true)) {
                    this.LiquidLossField = value;
                    this.RaisePropertyChanged("LiquidLoss");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ListPrice {
            get {
                return this.ListPriceField;
            }
            set {
                if ((this.ListPriceField.Equals(value) != true)) {
                    this.ListPriceField = value;
                    this.RaisePropertyChanged("ListPrice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ListTotal {
            get {
                return this.ListTotalField;
            }
            set {
                if ((this.ListTotalField.Equals(value) != true)) {
                    this.ListTotalField = value;
                    this.RaisePropertyChanged("ListTotal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ListpriceM1 {
            get {
                return this.ListpriceM1Field;
            }
            set {
                if ((this.ListpriceM1Field.Equals(value) != true)) {
                    this.ListpriceM1Field = value;
                    this.RaisePropertyChanged("ListpriceM1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ListpriceM2 {
            get {
                return this.ListpriceM2Field;
            }
            set {
                if ((this.ListpriceM2Field.Equals(value) != true)) {
                    this.ListpriceM2Field = value;
                    this.RaisePropertyChanged("ListpriceM2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ListpriceM3 {
            get {
                return this.ListpriceM3Field;
            }
            set {
                if ((this.ListpriceM3Field.Equals(value) != true)) {
                    this.ListpriceM3Field = value;
                    this.RaisePropertyChanged("ListpriceM3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ListpriceM4 {
            get {
                return this.ListpriceM4Field;
            }
            set {
                if ((this.ListpriceM4Field.Equals(value) != true)) {
                    this.ListpriceM4Field = value;
                    this.RaisePropertyChanged("ListpriceM4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ListpriceM5 {
            get {
                return this.ListpriceM5Field;
            }
            set {
                if ((this.ListpriceM5Field.Equals(value) != true)) {
                    this.ListpriceM5Field = value;
                    this.RaisePropertyChanged("ListpriceM5");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ListpriceM6 {
            get {
                return this.ListpriceM6Field;
            }
            set {
                if ((this.ListpriceM6Field.Equals(value) != true)) {
                    this.ListpriceM6Field = value;
                    this.RaisePropertyChanged("ListpriceM6");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ListpriceM7 {
            get {
                return this.ListpriceM7Field;
            }
            set {
                if ((this.ListpriceM7Field.Equals(value) != true)) {
                    this.ListpriceM7Field = value;
                    this.RaisePropertyChanged("ListpriceM7");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ListpriceM8 {
            get {
                return this.ListpriceM8Field;
            }
            set {
                if ((this.ListpriceM8Field.Equals(value) != true)) {
                    this.ListpriceM8Field = value;
                    this.RaisePropertyChanged("ListpriceM8");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ListpriceM9 {
            get {
                return this.ListpriceM9Field;
            }
            set {
                if ((this.ListpriceM9Field.Equals(value) != true)) {
                    this.ListpriceM9Field = value;
                    this.RaisePropertyChanged("ListpriceM9");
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
        public System.Nullable<decimal> MXBPCFM {
            get {
                return this.MXBPCFMField;
            }
            set {
                if ((this.MXBPCFMField.Equals(value) != true)) {
                    this.MXBPCFMField = value;
                    this.RaisePropertyChanged("MXBPCFM");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> MaDB {
            get {
                return this.MaDBField;
            }
            set {
                if ((this.MaDBField.Equals(value) != true)) {
                    this.MaDBField = value;
                    this.RaisePropertyChanged("MaDB");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> MaWB {
            get {
                return this.MaWBField;
            }
            set {
                if ((this.MaWBField.Equals(value) != true)) {
                    this.MaWBField = value;
                    this.RaisePropertyChanged("MaWB");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> MinVAVSP {
            get {
                return this.MinVAVSPField;
            }
            set {
                if ((this.MinVAVSPField.Equals(value) != true)) {
                    this.MinVAVSPField = value;
                    this.RaisePropertyChanged("MinVAVSP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ModelID {
            get {
                return this.ModelIDField;
            }
            set {
                if ((object.ReferenceEquals(this.ModelIDField, value) != true)) {
                    this.ModelIDField = value;
                    this.RaisePropertyChanged("ModelID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> MotorBtu {
            get {
                return this.MotorBtuField;
            }
            set {
                if ((this.MotorBtuField.Equals(value) != true)) {
                    this.MotorBtuField = value;
                    this.RaisePropertyChanged("MotorBtu");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Multiplier {
            get {
                return this.MultiplierField;
            }
            set {
                if ((this.MultiplierField.Equals(value) != true)) {
                    this.MultiplierField = value;
                    this.RaisePropertyChanged("Multiplier");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<short> OACFMBypass {
            get {
                return this.OACFMBypassField;
            }
            set {
                if ((this.OACFMBypassField.Equals(value) != true)) {
                    this.OACFMBypassField = value;
                    this.RaisePropertyChanged("OACFMBypass");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> OADB {
            get {
                return this.OADBField;
            }
            set {
                if ((this.OADBField.Equals(value) != true)) {
                    this.OADBField = value;
                    this.RaisePropertyChanged("OADB");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> OADB0 {
            get {
                return this.OADB0Field;
            }
            set {
                if ((this.OADB0Field.Equals(value) != true)) {
                    this.OADB0Field = value;
                    this.RaisePropertyChanged("OADB0");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> OADB1 {
            get {
                return this.OADB1Field;
            }
            set {
                if ((this.OADB1Field.Equals(value) != true)) {
                    this.OADB1Field = value;
                    this.RaisePropertyChanged("OADB1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> OADamperDP {
            get {
                return this.OADamperDPField;
            }
            set {
                if ((this.OADamperDPField.Equals(value) != true)) {
                    this.OADamperDPField = value;
                    this.RaisePropertyChanged("OADamperDP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> OAESP {
            get {
                return this.OAESPField;
            }
            set {
                if ((this.OAESPField.Equals(value) != true)) {
                    this.OAESPField = value;
                    this.RaisePropertyChanged("OAESP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> OAWB0 {
            get {
                return this.OAWB0Field;
            }
            set {
                if ((this.OAWB0Field.Equals(value) != true)) {
                    this.OAWB0Field = value;
                    this.RaisePropertyChanged("OAWB0");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> OAWB1 {
            get {
                return this.OAWB1Field;
            }
            set {
                if ((this.OAWB1Field.Equals(value) != true)) {
                    this.OAWB1Field = value;
                    this.RaisePropertyChanged("OAWB1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> OaCFM {
            get {
                return this.OaCFMField;
            }
            set {
                if ((this.OaCFMField.Equals(value) != true)) {
                    this.OaCFMField = value;
                    this.RaisePropertyChanged("OaCFM");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> OaWb {
            get {
                return this.OaWbField;
            }
            set {
                if ((this.OaWbField.Equals(value) != true)) {
                    this.OaWbField = value;
                    this.RaisePropertyChanged("OaWb");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<short> OptElectricPreheat {
            get {
                return this.OptElectricPreheatField;
            }
            set {
                if ((this.OptElectricPreheatField.Equals(value) != true)) {
                    this.OptElectricPreheatField = value;
                    this.RaisePropertyChanged("OptElectricPreheat");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<short> OptExCFM {
            get {
                return this.OptExCFMField;
            }
            set {
                if ((this.OptExCFMField.Equals(value) != true)) {
                    this.OptExCFMField = value;
                    this.RaisePropertyChanged("OptExCFM");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<short> OrdQty {
            get {
                return this.OrdQtyField;
            }
            set {
                if ((this.OrdQtyField.Equals(value) != true)) {
                    this.OrdQtyField = value;
                    this.RaisePropertyChanged("OrdQty");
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
        public long OrderDetailID {
            get {
                return this.OrderDetailIDField;
            }
            set {
                if ((this.OrderDetailIDField.Equals(value) != true)) {
                    this.OrderDetailIDField = value;
                    this.RaisePropertyChanged("OrderDetailID");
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
        public System.Nullable<decimal> OutsideSP {
            get {
                return this.OutsideSPField;
            }
            set {
                if ((this.OutsideSPField.Equals(value) != true)) {
                    this.OutsideSPField = value;
                    this.RaisePropertyChanged("OutsideSP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PR2_Code {
            get {
                return this.PR2_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.PR2_CodeField, value) != true)) {
                    this.PR2_CodeField = value;
                    this.RaisePropertyChanged("PR2_Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Painting {
            get {
                return this.PaintingField;
            }
            set {
                if ((object.ReferenceEquals(this.PaintingField, value) != true)) {
                    this.PaintingField = value;
                    this.RaisePropertyChanged("Painting");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> ParentGUID {
            get {
                return this.ParentGUIDField;
            }
            set {
                if ((this.ParentGUIDField.Equals(value) != true)) {
                    this.ParentGUIDField = value;
                    this.RaisePropertyChanged("ParentGUID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PartNo {
            get {
                return this.PartNoField;
            }
            set {
                if ((object.ReferenceEquals(this.PartNoField, value) != true)) {
                    this.PartNoField = value;
                    this.RaisePropertyChanged("PartNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> PipingOpWeight {
            get {
                return this.PipingOpWeightField;
            }
            set {
                if ((this.PipingOpWeightField.Equals(value) != true)) {
                    this.PipingOpWeightField = value;
                    this.RaisePropertyChanged("PipingOpWeight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> PipingPrice {
            get {
                return this.PipingPriceField;
            }
            set {
                if ((this.PipingPriceField.Equals(value) != true)) {
                    this.PipingPriceField = value;
                    this.RaisePropertyChanged("PipingPrice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> PipingShipWeight {
            get {
                return this.PipingShipWeightField;
            }
            set {
                if ((this.PipingShipWeightField.Equals(value) != true)) {
                    this.PipingShipWeightField = value;
                    this.RaisePropertyChanged("PipingShipWeight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PreHeatFLType {
            get {
                return this.PreHeatFLTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.PreHeatFLTypeField, value) != true)) {
                    this.PreHeatFLTypeField = value;
                    this.RaisePropertyChanged("PreHeatFLType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> PreHeatGPM {
            get {
                return this.PreHeatGPMField;
            }
            set {
                if ((this.PreHeatGPMField.Equals(value) != true)) {
                    this.PreHeatGPMField = value;
                    this.RaisePropertyChanged("PreHeatGPM");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> PreHeatGlylPer {
            get {
                return this.PreHeatGlylPerField;
            }
            set {
                if ((this.PreHeatGlylPerField.Equals(value) != true)) {
                    this.PreHeatGlylPerField = value;
                    this.RaisePropertyChanged("PreHeatGlylPer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> PreHeatLVTemp {
            get {
                return this.PreHeatLVTempField;
            }
            set {
                if ((this.PreHeatLVTempField.Equals(value) != true)) {
                    this.PreHeatLVTempField = value;
                    this.RaisePropertyChanged("PreHeatLVTemp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> PreHeatPSIG {
            get {
                return this.PreHeatPSIGField;
            }
            set {
                if ((this.PreHeatPSIGField.Equals(value) != true)) {
                    this.PreHeatPSIGField = value;
                    this.RaisePropertyChanged("PreHeatPSIG");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> PreHeatTemp {
            get {
                return this.PreHeatTempField;
            }
            set {
                if ((this.PreHeatTempField.Equals(value) != true)) {
                    this.PreHeatTempField = value;
                    this.RaisePropertyChanged("PreHeatTemp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> PreheatFlag {
            get {
                return this.PreheatFlagField;
            }
            set {
                if ((this.PreheatFlagField.Equals(value) != true)) {
                    this.PreheatFlagField = value;
                    this.RaisePropertyChanged("PreheatFlag");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> PriorityIndex {
            get {
                return this.PriorityIndexField;
            }
            set {
                if ((this.PriorityIndexField.Equals(value) != true)) {
                    this.PriorityIndexField = value;
                    this.RaisePropertyChanged("PriorityIndex");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductDesc {
            get {
                return this.ProductDescField;
            }
            set {
                if ((object.ReferenceEquals(this.ProductDescField, value) != true)) {
                    this.ProductDescField = value;
                    this.RaisePropertyChanged("ProductDesc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> RABPCFM {
            get {
                return this.RABPCFMField;
            }
            set {
                if ((this.RABPCFMField.Equals(value) != true)) {
                    this.RABPCFMField = value;
                    this.RaisePropertyChanged("RABPCFM");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> RADB0 {
            get {
                return this.RADB0Field;
            }
            set {
                if ((this.RADB0Field.Equals(value) != true)) {
                    this.RADB0Field = value;
                    this.RaisePropertyChanged("RADB0");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> RADB1 {
            get {
                return this.RADB1Field;
            }
            set {
                if ((this.RADB1Field.Equals(value) != true)) {
                    this.RADB1Field = value;
                    this.RaisePropertyChanged("RADB1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> RADamperDP {
            get {
                return this.RADamperDPField;
            }
            set {
                if ((this.RADamperDPField.Equals(value) != true)) {
                    this.RADamperDPField = value;
                    this.RaisePropertyChanged("RADamperDP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> RAWB0 {
            get {
                return this.RAWB0Field;
            }
            set {
                if ((this.RAWB0Field.Equals(value) != true)) {
                    this.RAWB0Field = value;
                    this.RaisePropertyChanged("RAWB0");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> RAWB1 {
            get {
                return this.RAWB1Field;
            }
            set {
                if ((this.RAWB1Field.Equals(value) != true)) {
                    this.RAWB1Field = value;
                    this.RaisePropertyChanged("RAWB1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RFCurbSpecial1 {
            get {
                return this.RFCurbSpecial1Field;
            }
            set {
                if ((object.ReferenceEquals(this.RFCurbSpecial1Field, value) != true)) {
                    this.RFCurbSpecial1Field = value;
                    this.RaisePropertyChanged("RFCurbSpecial1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RFCurbSpecial2 {
            get {
                return this.RFCurbSpecial2Field;
            }
            set {
                if ((object.ReferenceEquals(this.RFCurbSpecial2Field, value) != true)) {
                    this.RFCurbSpecial2Field = value;
                    this.RaisePropertyChanged("RFCurbSpecial2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RLOutputData {
            get {
                return this.RLOutputDataField;
            }
            set {
                if ((object.ReferenceEquals(this.RLOutputDataField, value) != true)) {
                    this.RLOutputDataField = value;
                    this.RaisePropertyChanged("RLOutputData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> RaCFM {
            get {
                return this.RaCFMField;
            }
            set {
                if ((this.RaCFMField.Equals(value) != true)) {
                    this.RaCFMField = value;
                    this.RaisePropertyChanged("RaCFM");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> RaDB {
            get {
                return this.RaDBField;
            }
            set {
                if ((this.RaDBField.Equals(value) != true)) {
                    this.RaDBField = value;
                    this.RaisePropertyChanged("RaDB");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> RaWB {
            get {
                return this.RaWBField;
            }
            set {
                if ((this.RaWBField.Equals(value) != true)) {
                    this.RaWBField = value;
                    this.RaisePropertyChanged("RaWB");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Rail {
            get {
                return this.RailField;
            }
            set {
                if ((object.ReferenceEquals(this.RailField, value) != true)) {
                    this.RailField = value;
                    this.RaisePropertyChanged("Rail");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ReHeatTemp {
            get {
                return this.ReHeatTempField;
            }
            set {
                if ((this.ReHeatTempField.Equals(value) != true)) {
                    this.ReHeatTempField = value;
                    this.RaisePropertyChanged("ReHeatTemp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ReducedCFM {
            get {
                return this.ReducedCFMField;
            }
            set {
                if ((this.ReducedCFMField.Equals(value) != true)) {
                    this.ReducedCFMField = value;
                    this.RaisePropertyChanged("ReducedCFM");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ReducedMADB {
            get {
                return this.ReducedMADBField;
            }
            set {
                if ((this.ReducedMADBField.Equals(value) != true)) {
                    this.ReducedMADBField = value;
                    this.RaisePropertyChanged("ReducedMADB");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ReducedMADBHeat {
            get {
                return this.ReducedMADBHeatField;
            }
            set {
                if ((this.ReducedMADBHeatField.Equals(value) != true)) {
                    this.ReducedMADBHeatField = value;
                    this.RaisePropertyChanged("ReducedMADBHeat");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ReducedMAWB {
            get {
                return this.ReducedMAWBField;
            }
            set {
                if ((this.ReducedMAWBField.Equals(value) != true)) {
                    this.ReducedMAWBField = value;
                    this.RaisePropertyChanged("ReducedMAWB");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ReducedMAWBHeat {
            get {
                return this.ReducedMAWBHeatField;
            }
            set {
                if ((this.ReducedMAWBHeatField.Equals(value) != true)) {
                    this.ReducedMAWBHeatField = value;
                    this.RaisePropertyChanged("ReducedMAWBHeat");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ReducedOACFM {
            get {
                return this.ReducedOACFMField;
            }
            set {
                if ((this.ReducedOACFMField.Equals(value) != true)) {
                    this.ReducedOACFMField = value;
                    this.RaisePropertyChanged("ReducedOACFM");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> RelHM {
            get {
                return this.RelHMField;
            }
            set {
                if ((this.RelHMField.Equals(value) != true)) {
                    this.RelHMField = value;
                    this.RaisePropertyChanged("RelHM");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ReturnBypass {
            get {
                return this.ReturnBypassField;
            }
            set {
                if ((this.ReturnBypassField.Equals(value) != true)) {
                    this.ReturnBypassField = value;
                    this.RaisePropertyChanged("ReturnBypass");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReturnFanData {
            get {
                return this.ReturnFanDataField;
            }
            set {
                if ((object.ReferenceEquals(this.ReturnFanDataField, value) != true)) {
                    this.ReturnFanDataField = value;
                    this.RaisePropertyChanged("ReturnFanData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReturnFanData_2 {
            get {
                return this.ReturnFanData_2Field;
            }
            set {
                if ((object.ReferenceEquals(this.ReturnFanData_2Field, value) != true)) {
                    this.ReturnFanData_2Field = value;
                    this.RaisePropertyChanged("ReturnFanData_2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReturnFanSPData {
            get {
                return this.ReturnFanSPDataField;
            }
            set {
                if ((object.ReferenceEquals(this.ReturnFanSPDataField, value) != true)) {
                    this.ReturnFanSPDataField = value;
                    this.RaisePropertyChanged("ReturnFanSPData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ReturnSP {
            get {
                return this.ReturnSPField;
            }
            set {
                if ((this.ReturnSPField.Equals(value) != true)) {
                    this.ReturnSPField = value;
                    this.RaisePropertyChanged("ReturnSP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> SACFM {
            get {
                return this.SACFMField;
            }
            set {
                if ((this.SACFMField.Equals(value) != true)) {
                    this.SACFMField = value;
                    this.RaisePropertyChanged("SACFM");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> SAESP {
            get {
                return this.SAESPField;
            }
            set {
                if ((this.SAESPField.Equals(value) != true)) {
                    this.SAESPField = value;
                    this.RaisePropertyChanged("SAESP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> SST {
            get {
                return this.SSTField;
            }
            set {
                if ((this.SSTField.Equals(value) != true)) {
                    this.SSTField = value;
                    this.RaisePropertyChanged("SST");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SelectedFanSpeed {
            get {
                return this.SelectedFanSpeedField;
            }
            set {
                if ((object.ReferenceEquals(this.SelectedFanSpeedField, value) != true)) {
                    this.SelectedFanSpeedField = value;
                    this.RaisePropertyChanged("SelectedFanSpeed");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SelectedFanSpeedPartialLoad {
            get {
                return this.SelectedFanSpeedPartialLoadField;
            }
            set {
                if ((object.ReferenceEquals(this.SelectedFanSpeedPartialLoadField, value) != true)) {
                    this.SelectedFanSpeedPartialLoadField = value;
                    this.RaisePropertyChanged("SelectedFanSpeedPartialLoad");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SpecialInfo {
            get {
                return this.SpecialInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.SpecialInfoField, value) != true)) {
                    this.SpecialInfoField = value;
                    this.RaisePropertyChanged("SpecialInfo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> SpecialPrice {
            get {
                return this.SpecialPriceField;
            }
            set {
                if ((this.SpecialPriceField.Equals(value) != true)) {
                    this.SpecialPriceField = value;
                    this.RaisePropertyChanged("SpecialPrice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Split1Length {
            get {
                return this.Split1LengthField;
            }
            set {
                if ((this.Split1LengthField.Equals(value) != true)) {
                    this.Split1LengthField = value;
                    this.RaisePropertyChanged("Split1Length");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Split2Length {
            get {
                return this.Split2LengthField;
            }
            set {
                if ((this.Split2LengthField.Equals(value) != true)) {
                    this.Split2LengthField = value;
                    this.RaisePropertyChanged("Split2Length");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SplitSysID {
            get {
                return this.SplitSysIDField;
            }
            set {
                if ((object.ReferenceEquals(this.SplitSysIDField, value) != true)) {
                    this.SplitSysIDField = value;
                    this.RaisePropertyChanged("SplitSysID");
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
        public System.Nullable<decimal> SuctionLoss {
            get {
                return this.SuctionLossField;
            }
            set {
                if ((this.SuctionLossField.Equals(value) != true)) {
                    this.SuctionLossField = value;
                    this.RaisePropertyChanged("SuctionLoss");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SupplyFanData {
            get {
                return this.SupplyFanDataField;
            }
            set {
                if ((object.ReferenceEquals(this.SupplyFanDataField, value) != true)) {
                    this.SupplyFanDataField = value;
                    this.RaisePropertyChanged("SupplyFanData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SupplyFanSPData {
            get {
                return this.SupplyFanSPDataField;
            }
            set {
                if ((object.ReferenceEquals(this.SupplyFanSPDataField, value) != true)) {
                    this.SupplyFanSPDataField = value;
                    this.RaisePropertyChanged("SupplyFanSPData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> SupplySP {
            get {
                return this.SupplySPField;
            }
            set {
                if ((this.SupplySPField.Equals(value) != true)) {
                    this.SupplySPField = value;
                    this.RaisePropertyChanged("SupplySP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> TCoolDp {
            get {
                return this.TCoolDpField;
            }
            set {
                if ((this.TCoolDpField.Equals(value) != true)) {
                    this.TCoolDpField = value;
                    this.RaisePropertyChanged("TCoolDp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> TDirtDP {
            get {
                return this.TDirtDPField;
            }
            set {
                if ((this.TDirtDPField.Equals(value) != true)) {
                    this.TDirtDPField = value;
                    this.RaisePropertyChanged("TDirtDP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> TFilterDp {
            get {
                return this.TFilterDpField;
            }
            set {
                if ((this.TFilterDpField.Equals(value) != true)) {
                    this.TFilterDpField = value;
                    this.RaisePropertyChanged("TFilterDp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> THeatDp {
            get {
                return this.THeatDpField;
            }
            set {
                if ((this.THeatDpField.Equals(value) != true)) {
                    this.THeatDpField = value;
                    this.RaisePropertyChanged("THeatDp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> TReheatDp {
            get {
                return this.TReheatDpField;
            }
            set {
                if ((this.TReheatDpField.Equals(value) != true)) {
                    this.TReheatDpField = value;
                    this.RaisePropertyChanged("TReheatDp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> TWheelDp {
            get {
                return this.TWheelDpField;
            }
            set {
                if ((this.TWheelDpField.Equals(value) != true)) {
                    this.TWheelDpField = value;
                    this.RaisePropertyChanged("TWheelDp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                if ((object.ReferenceEquals(this.TagField, value) != true)) {
                    this.TagField = value;
                    this.RaisePropertyChanged("Tag");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> TotalDp1 {
            get {
                return this.TotalDp1Field;
            }
            set {
                if ((this.TotalDp1Field.Equals(value) != true)) {
                    this.TotalDp1Field = value;
                    this.RaisePropertyChanged("TotalDp1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> TotalDp2 {
            get {
                return this.TotalDp2Field;
            }
            set {
                if ((this.TotalDp2Field.Equals(value) != true)) {
                    this.TotalDp2Field = value;
                    this.RaisePropertyChanged("TotalDp2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> TotalExhaustDP {
            get {
                return this.TotalExhaustDPField;
            }
            set {
                if ((this.TotalExhaustDPField.Equals(value) != true)) {
                    this.TotalExhaustDPField = value;
                    this.RaisePropertyChanged("TotalExhaustDP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> TotalLength {
            get {
                return this.TotalLengthField;
            }
            set {
                if ((this.TotalLengthField.Equals(value) != true)) {
                    this.TotalLengthField = value;
                    this.RaisePropertyChanged("TotalLength");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> TotalModule {
            get {
                return this.TotalModuleField;
            }
            set {
                if ((this.TotalModuleField.Equals(value) != true)) {
                    this.TotalModuleField = value;
                    this.RaisePropertyChanged("TotalModule");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> TotalWeight {
            get {
                return this.TotalWeightField;
            }
            set {
                if ((this.TotalWeightField.Equals(value) != true)) {
                    this.TotalWeightField = value;
                    this.RaisePropertyChanged("TotalWeight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UnitID {
            get {
                return this.UnitIDField;
            }
            set {
                if ((object.ReferenceEquals(this.UnitIDField, value) != true)) {
                    this.UnitIDField = value;
                    this.RaisePropertyChanged("UnitID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UnitSPA {
            get {
                return this.UnitSPAField;
            }
            set {
                if ((object.ReferenceEquals(this.UnitSPAField, value) != true)) {
                    this.UnitSPAField = value;
                    this.RaisePropertyChanged("UnitSPA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Unit_Height {
            get {
                return this.Unit_HeightField;
            }
            set {
                if ((this.Unit_HeightField.Equals(value) != true)) {
                    this.Unit_HeightField = value;
                    this.RaisePropertyChanged("Unit_Height");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Unit_Length {
            get {
                return this.Unit_LengthField;
            }
            set {
                if ((this.Unit_LengthField.Equals(value) != true)) {
                    this.Unit_LengthField = value;
                    this.RaisePropertyChanged("Unit_Length");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> Unit_ShipDate {
            get {
                return this.Unit_ShipDateField;
            }
            set {
                if ((this.Unit_ShipDateField.Equals(value) != true)) {
                    this.Unit_ShipDateField = value;
                    this.RaisePropertyChanged("Unit_ShipDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Unit_Size {
            get {
                return this.Unit_SizeField;
            }
            set {
                if ((object.ReferenceEquals(this.Unit_SizeField, value) != true)) {
                    this.Unit_SizeField = value;
                    this.RaisePropertyChanged("Unit_Size");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Unit_Type {
            get {
                return this.Unit_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.Unit_TypeField, value) != true)) {
                    this.Unit_TypeField = value;
                    this.RaisePropertyChanged("Unit_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Unit_Width {
            get {
                return this.Unit_WidthField;
            }
            set {
                if ((this.Unit_WidthField.Equals(value) != true)) {
                    this.Unit_WidthField = value;
                    this.RaisePropertyChanged("Unit_Width");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<short> V208 {
            get {
                return this.V208Field;
            }
            set {
                if ((this.V208Field.Equals(value) != true)) {
                    this.V208Field = value;
                    this.RaisePropertyChanged("V208");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Voltage {
            get {
                return this.VoltageField;
            }
            set {
                if ((object.ReferenceEquals(this.VoltageField, value) != true)) {
                    this.VoltageField = value;
                    this.RaisePropertyChanged("Voltage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> WSE_FLTemp {
            get {
                return this.WSE_FLTempField;
            }
            set {
                if ((this.WSE_FLTempField.Equals(value) != true)) {
                    this.WSE_FLTempField = value;
                    this.RaisePropertyChanged("WSE_FLTemp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> WSE_Operation {
            get {
                return this.WSE_OperationField;
            }
            set {
                if ((this.WSE_OperationField.Equals(value) != true)) {
                    this.WSE_OperationField = value;
                    this.RaisePropertyChanged("WSE_Operation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Wheel_Model {
            get {
                return this.Wheel_ModelField;
            }
            set {
                if ((object.ReferenceEquals(this.Wheel_ModelField, value) != true)) {
                    this.Wheel_ModelField = value;
                    this.RaisePropertyChanged("Wheel_Model");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Wiring {
            get {
                return this.WiringField;
            }
            set {
                if ((object.ReferenceEquals(this.WiringField, value) != true)) {
                    this.WiringField = value;
                    this.RaisePropertyChanged("Wiring");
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

#pragma warning restore 1591
