using System.Configuration;

namespace BusinessLogic.Properties
{
    /// <summary>
    /// User settings of the business logic, kept in the user's configuration file.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string COMPort
        {
            get { return (string)this["COMPort"]; }
            set { this["COMPort"] = value; }
        }
    }
}
