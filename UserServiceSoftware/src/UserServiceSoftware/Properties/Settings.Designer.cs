namespace UserServiceSoftware.Properties
{
    /// <summary>
    /// User settings of the program, kept per user by the settings provider and written on Save().
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("en-US")]
        public string UserCulture
        {
            get
            {
                return ((string)(this["UserCulture"]));
            }
            set
            {
                this["UserCulture"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int LastSolarProjectID
        {
            get
            {
                return ((int)(this["LastSolarProjectID"]));
            }
            set
            {
                this["LastSolarProjectID"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Database.udb")]
        public string DatabaseExportFileName
        {
            get
            {
                return ((string)(this["DatabaseExportFileName"]));
            }
            set
            {
                this["DatabaseExportFileName"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size WindowSize
        {
            get
            {
                return ((global::System.Drawing.Size)(this["WindowSize"]));
            }
            set
            {
                this["WindowSize"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point WindowPosition
        {
            get
            {
                return ((global::System.Drawing.Point)(this["WindowPosition"]));
            }
            set
            {
                this["WindowPosition"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Maximized
        {
            get
            {
                return ((bool)(this["Maximized"]));
            }
            set
            {
                this["Maximized"] = value;
            }
        }
    }
}
