#pragma warning disable 1591

namespace SYVAFEN.ZRODLODANYCH6.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.7.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ZUSDOKPL;ZUSAKP;ZUSAKU;ZUSDRA;ZUSIWA;ZUSRCA;ZUSRSA;ZUSRZA;ZUSZAA;ZUSZBA;ZUS" +
            "ZCNA;ZUSZFA;ZUSZIPA;ZUSZIUA;ZUSZPA;ZUSZSWA;ZUSZUA;ZUSZWPA;ZUSZWUA;ZUSZZA;ZUSOSW" +
            ";ZUSRPA;ZUSRIA;ZUSDRA2;ZUSRCA2;")]
        public string ObslugiwaneDokumenty {
            get {
                return ((string)(this["ObslugiwaneDokumenty"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ZUSAKP=ZUSAKP_V,ZUSAKP_VII;ZUSAKU=ZUSAKU_VI;ZUSRCA=ZUSRCA_III;ZUSRSA=ZUSR" +
            "SA_III;ZUSRZA=ZUSRZA_III;ZUSZAA=ZUSZAA_III;ZUSZBA=ZUSZBA_III;ZUSZCNA=ZUSZCNA_IV;" +
            "ZUSZSWA=ZUSZSWA_III;BLAD=BLAD;ZUSRPA=ZUSRPA_III;ZUSRIA=ZUSRIA_V,ZUSRIA_VI,ZUSRI" +
            "A_VII,ZUSRIA_VIII,ZUSRIA_IX,ZUSRIA_X,ZUSRIA_XI;")]
        public string ObslugiwaneBlokiWielokrotne {
            get {
                return ((string)(this["ObslugiwaneBlokiWielokrotne"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public long PojemnoscBufora {
            get {
                return ((long)(this["PojemnoscBufora"]));
            }
        }
    }
}

#pragma warning restore 1591
