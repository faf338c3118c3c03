/*
 * Exposes application-scoped configuration through one shared Settings instance: two web service
 * addresses, each read by key from the application's configuration, with the value in
 * DefaultSettingValueAttribute used when the configuration gives none.
 */
namespace UChargeLibrary.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0" +
        ".0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the instance so that access through Default from several threads is
        /// serialized.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        /// <summary>
        /// Application-scoped properties have no setter, so these values can be changed only in
        /// configuration, not at runtime.
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://charge-server.example/UChargeSite/Service.svc")]
        public string UChargeLibrary_UChargeServer_UCTransaction {
            get {
                // The key must match the property name exactly; an unknown key makes the indexer
                // throw SettingsPropertyNotFoundException.
                return ((string)(this["UChargeLibrary_UChargeServer_UCTransaction"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://www.flexgift.com/FlexgiftWS/FlexgiftService.asmx")]
        public string UChargeLibrary_WebSvrFlexgiftService_FlexgiftService {
            get {
                return ((string)(this["UChargeLibrary_WebSvrFlexgiftService_FlexgiftService"]));
            }
        }
    }
}
