namespace ZalveZa.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        // The web services' addresses: this machine, where the refusing stand-in of stubs/RegisterService listens.
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8071/WebRegister.asmx")]
        public string ZalveZa_WebReference_WebRegister {
            get {
                return ((string)(this["ZalveZa_WebReference_WebRegister"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8071/WebRegister.asmx")]
        public string ZalveZa_BD_WebReference_WebRegister {
            get {
                return ((string)(this["ZalveZa_BD_WebReference_WebRegister"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8071/WebReg_MT/SOLRELIAFormulaManage.asmx")]
        public string ZalveZa_WR_SOLRELIAFormulaManage_SOLRELIAFormulaManage {
            get {
                return ((string)(this["ZalveZa_WR_SOLRELIAFormulaManage_SOLRELIAFormulaManage"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8071/MaterialSale.asmx")]
        public string ZalveZa_web_MaterialSale_MaterialSale {
            get {
                return ((string)(this["ZalveZa_web_MaterialSale_MaterialSale"]));
            }
        }
    }
}
