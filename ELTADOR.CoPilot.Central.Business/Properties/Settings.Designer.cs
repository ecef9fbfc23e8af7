using System.Configuration;

namespace ELTADOR.CoPilot.Central.Business.Properties {
    /// <summary>
    /// This source code is auto generated, it may need to be updated
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        /// <summary>
        /// Return Default setting 
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Return LFLIB setting
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("6FmuIq0hCEazzrxeRTlkpee1n8b6VKgmvFhhX0XpYSQ=")]
        public string LFLIB {
            get {
                return ((string)(this["LFLIB"]));
            }
        }
        
        /// <summary>
        /// Return EVCPY setting
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LczrJpkeu5qsn+y3r2wPhDJoMVjX8jsTH9+lcN9phsI=")]
        public string EVCPY {
            get {
                return ((string)(this["EVCPY"]));
            }
            set {
                this["EVCPY"] = value;
            }
        }
        
        /// <summary>
        /// Return EMRX setting
        /// </summary>
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("sebDn9V+MfxcMGgWQ5h3z2HoHt1sTeqTBF66UyAr3wj+nXP93cOMrSuSwJG8sVclni9okmVqFZr2dFr9N4roadypji9fE1g+3Sp+xBs09OwqM1teki21AVfqpu7bewc00j1QWS84krQD5IGn2zN8WG11raYyp7C0T8/ERe0x8sdIZSTH0loekkUsiYbttWMNwa7yID347qa7kmJm6ByceUNldrWFoU68kVoWmyXcl/mog9BV4kDkrayppJpWjWO+")]
        public string EMRX {
            get {
                return ((string)(this["EMRX"]));
            }
        }
        

        /// <summary>
        /// Return PSRX setting
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("QjwTeVb+5klXLAbDgmaQ1LhO0gog4tppciGVDHqqU0/BitQuNpAk7lOSZNH/7B9Esui2f906uRbCuj73749mXg==")]
        public string PSRX {
            get {
                return ((string)(this["PSRX"]));
            }
        }
        
        /// <summary>
        /// Return USPM setting
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4GoATtYRE7JU6LWU+5kZ7nmLsFvzlTc3sisDeYIbVGc=")]
        public string USPM {
            get {
                return ((string)(this["USPM"]));
            }
        }
        
        /// <summary>
        /// Return EUPM setting
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1XOz9WDjwNI0mf490GxzgOFI49Da3ym7sXVaDzmE290=")]
        public string EUPM {
            get {
                return ((string)(this["EUPM"]));
            }
        }
        
        /// <summary>
        /// Return MSVR setting
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YdKM0kKMKcngF6mGAth5SVZ6QftbIDyS+vBoODHrwi4=")]
        public string MSVR {
            get {
                return ((string)(this["MSVR"]));
            }
        }
        
        /// <summary>
        /// Return TSEM setting
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CVtXAqUhNk4EwqmhME26pQYBEnm3pd1VD/mC7T097oo=")]
        public string TSEM {
            get {
                return ((string)(this["TSEM"]));
            }
        }
        
        /// <summary>
        /// Return WSUNE setting
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("s8zhjkJ+4aumPjqkkcKV+8HO39L7AJaKGVf4yfFGWfQ=")]
        public string WSUNE {
            get {
                return ((string)(this["WSUNE"]));
            }
        }
        
        /// <summary>
        /// Return WSPE setting
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("WWQCHl6whjy4jMtL9RjRWThMUjeMZFbcXcZxMJDCvCg=")]
        public string WSPE {
            get {
                return ((string)(this["WSPE"]));
            }
        }
        
        /// <summary>
        /// Return APST setting
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1pzSrgTGeMIbVJ6PSKpRsEmRwdZuNEjTjWGaSYX/4CI=")]
        public string APST {
            get {
                return ((string)(this["APST"]));
            }
        }
        
        /// <summary>
        /// Return ELTADORWebStoreService setting
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://webstore.example/Service.asmx")]
        public string eltador_copilot_central_business_ELTADORStore_ELTADORWebStoreService
        {
            get
            {
                return ((string)(this["eltador_copilot_central_business_ELTADORStore_ELTADORWebStoreService"]));
            }
        }
    }
}
