namespace SYVAFEN.KLIENT.WEBWRF.Properties
{
    /// <summary>
    /// Settings of the client: Identyfikuj ("1" turns payer/insured identification on, "0" off,
    /// empty leaves the caller's flag), WlaczoneSyncAsync (the SyncAsync calls may start tasks).
    /// </summary>
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)System.Configuration.ApplicationSettingsBase.Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [System.Configuration.ApplicationScopedSetting()]
        [System.Configuration.DefaultSettingValue("")]
        public string Identyfikuj
        {
            get { return (string)this["Identyfikuj"]; }
        }

        [System.Configuration.ApplicationScopedSetting()]
        [System.Configuration.DefaultSettingValue("False")]
        public bool WlaczoneSyncAsync
        {
            get { return (bool)this["WlaczoneSyncAsync"]; }
        }
    }
}
