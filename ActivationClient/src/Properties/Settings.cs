namespace ActivationClient.Properties
{
    /// <summary>
    /// The licence server's address. It points at the server on this machine.
    /// </summary>
    public sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [System.Configuration.ApplicationScopedSetting]
        [System.Configuration.DefaultSettingValue("http://127.0.0.1:8090/ActivationService.asmx")]
        public string ActivationServiceUrl => (string)this["ActivationServiceUrl"];
    }
}
