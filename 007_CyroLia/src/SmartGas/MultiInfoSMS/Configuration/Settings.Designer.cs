namespace SmartGas.MultiInfoSMS.Configuration {
    
    /// <summary>
    /// Settings of the MultiInfo SMS gateway link: the address of its SOAP service, which a
    /// program's .config can point elsewhere (applicationSettings section).
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://api1.multiinfo.plus.pl/Api50/HttpSoapApi50WebService")]
        public string CyroLia_MultiInfoSMS_pl_plus_multiinfo_api1_HttpSoapApi50WebService {
            get {
                return ((string)(this["CyroLia_MultiInfoSMS_pl_plus_multiinfo_api1_HttpSoapApi50WebService"]));
            }
        }
    }
}
