namespace QUANOTO.Ecat.Orders.Data.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.9.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://services.example/ECATRepWs/ECATRepService.asmx")]
        public string QUANOTO_Ecat_Orders_Data_RepService_ECATRepServiceT {
            get {
                return ((string)(this["QUANOTO_Ecat_Orders_Data_RepService_ECATRepServiceT"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://services.example/ECATRepWs/ECATRepService.asmx")]
        public string QUANOTO_Ecat_Orders_Data_RepService_ECATRepService {
            get {
                return ((string)(this["QUANOTO_Ecat_Orders_Data_RepService_ECATRepService"]));
            }
        }
    }
}
