/*
 * Exposes three read-only, application-scoped boolean settings through one shared Settings
 * instance; each getter reads the named entry from the application configuration and falls back to
 * its DefaultSettingValue when none is set.
 */
namespace SYVAFEN.BAZA.Properties {
    using System.Configuration;
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the single instance so threads reading settings through Default share
        /// one synchronized object.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool bZapisujBledy {
            get {
                // Application scope gives no setter, so this value is fixed for the run;
                // BazaLadujKEDU copies it into its own field at construction.
                return ((bool)(this["bZapisujBledy"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool bIdentyfikacjaWDataSet {
            get {
                return ((bool)(this["bIdentyfikacjaWDataSet"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool bIdentyfikacjaWKEDU {
            get {
                // Both Laduj overloads AND this with bIdentyfikuj; the stream overload stores the
                // result back, so a false here keeps identification off for that instance.
                return ((bool)(this["bIdentyfikacjaWKEDU"]));
            }
        }
    }
}
