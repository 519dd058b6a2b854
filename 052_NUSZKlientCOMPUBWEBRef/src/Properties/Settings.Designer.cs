namespace NUSZKlient_COM.Properties {
    
    
    /// <summary>
    /// Settings of the PUBWEB client: the service address (application setting
    /// NUSZKlient_COM_PUBWEB_Ref_PUBWEB in the host's .config; by default the stand-in service
    /// on this machine).
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8081/PUBWEB.asmx")]
        public string NUSZKlient_COM_PUBWEB_Ref_PUBWEB {
            get {
                return ((string)(this["NUSZKlient_COM_PUBWEB_Ref_PUBWEB"]));
            }
        }
    }
}
