/*
 * Gives typed access to the client's configuration values through the standard settings base
 * class. Each property reads an entry of the same name, and the user-scoped ones also write it;
 * the attribute default applies when the configuration holds none. All callers go through the one
 * shared Default instance.
 */
namespace Brarenix.Musketeer.Client.Properties
{
    using System.Configuration;

    /// <summary>
    /// The client's settings: grid page size, serial ports of the desk readers, the COM range the
    /// port lists offer, and the support contacts of the feedback form. User-scoped values are
    /// kept per user by Save.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that its reads and writes are locked, which lets it
        /// be shared across threads.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Application-scoped values have no setter here: they are read-only at run time and change
        /// only in the application's configuration.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("100")]
        public int RowsPerPage
        {
            // The indexer key must match the property name exactly, and the value comes back boxed
            // as the declared type, so the cast unboxes it.
            get { return (int)this["RowsPerPage"]; }
        }

        /// <summary>
        /// With the defaults, the offered range runs from 1 to 256.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("1")]
        public int MinComPort
        {
            get { return (int)this["MinComPort"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("256")]
        public int MaxComPort
        {
            get { return (int)this["MaxComPort"]; }
        }

        /// <summary>
        /// User-scoped values can be set at run time, but they last past a restart only after Save
        /// is called on Default.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UhfComPort
        {
            get { return (string)this["UhfComPort"]; }
            set { this["UhfComPort"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string MD08ComPort
        {
            get { return (string)this["MD08ComPort"]; }
            set { this["MD08ComPort"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string SupportName
        {
            get { return (string)this["SupportName"]; }
            set { this["SupportName"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string SupportEmail
        {
            get { return (string)this["SupportEmail"]; }
            set { this["SupportEmail"] = value; }
        }

        /// <summary>
        /// Each regional support address is read-only and defaults to empty text.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("")]
        public string EmailNorthAmerica
        {
            get { return (string)this["EmailNorthAmerica"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("")]
        public string EmailEurope
        {
            get { return (string)this["EmailEurope"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("")]
        public string EmailLatinAmerica
        {
            get { return (string)this["EmailLatinAmerica"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("")]
        public string EmailMiddleEast
        {
            get { return (string)this["EmailMiddleEast"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("")]
        public string EmailChina
        {
            get { return (string)this["EmailChina"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("")]
        public string EmailIndia
        {
            get { return (string)this["EmailIndia"]; }
        }
    }
}
