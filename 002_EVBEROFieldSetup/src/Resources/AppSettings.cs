/*
 * Provides one shared settings object: three user-scoped connection values that can be changed and
 * saved, and read-only application-scoped message texts. Each property reads or writes the base
 * class indexer under its own name. When no stored value exists, the DefaultSettingValue string is
 * converted to the property's type, so "1" becomes the int 1.
 */
using System.Configuration;

namespace LP_FieldSetup.Resources
{
    /// <summary>
    /// Application settings: the last connection (user settings, kept by Save())
    /// and the messages the program shows.
    /// </summary>
    public sealed class AppSettings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that the one object can be used from several threads;
        /// Default always returns this wrapper.
        /// </summary>
        private static AppSettings defaultInstance = (AppSettings)Synchronized(new AppSettings());

        public static AppSettings Default
        {
            get { return defaultInstance; }
        }

        #region User settings

        /// <summary>
        /// User-scoped: an assignment changes only the in-memory value until Save() writes it to
        /// the user's settings file; the next run reads the saved port, or COM1 if none was saved.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("COM1")]
        public string DevicePort
        {
            // The indexer key must equal the property name; renaming one without the other makes
            // the lookup fail at run time.
            get { return (string)this["DevicePort"]; }
            set { this["DevicePort"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int DeviceAddress
        {
            // The cast to int works because the setting's type is taken from the property, so the
            // stored string is converted before it is returned.
            get { return (int)this["DeviceAddress"]; }
            set { this["DeviceAddress"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int DeviceProtocol
        {
            get { return (int)this["DeviceProtocol"]; }
            set { this["DeviceProtocol"] = value; }
        }

        #endregion

        #region Messages

        /// <summary>
        /// Application-scoped settings are read-only at run time, which is why the message
        /// properties have only getters.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("Select the protocol, port and address of the gauge.")]
        public string PortSelectionString
        {
            get { return (string)this["PortSelectionString"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Opening the port...")]
        public string PortOpeningString
        {
            get { return (string)this["PortOpeningString"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Port open.")]
        public string PortOpenString
        {
            get { return (string)this["PortOpenString"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("The port could not be opened.")]
        public string PortFailureString
        {
            get { return (string)this["PortFailureString"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Preparing the connection...")]
        public string DataCreationString
        {
            get { return (string)this["DataCreationString"]; }
        }

        /// <summary>
        /// The default ends with a space so that an address appended after it reads as a separate
        /// word.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("Looking for a gauge at address ")]
        public string DiscoverAddressMessageString
        {
            get { return (string)this["DiscoverAddressMessageString"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("No gauge answered.")]
        public string DiscoveryFailureString
        {
            get { return (string)this["DiscoveryFailureString"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Gauge found.")]
        public string DiscoveryModbusSuccess
        {
            get { return (string)this["DiscoveryModbusSuccess"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Reading the gauge settings...")]
        public string LearningMessageString
        {
            get { return (string)this["LearningMessageString"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Communication with the gauge failed.")]
        public string CommErrorString
        {
            get { return (string)this["CommErrorString"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Communicating with the gauge...")]
        public string DeviceWriteString
        {
            get { return (string)this["DeviceWriteString"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Exporting the settings...")]
        public string DataExportString
        {
            get { return (string)this["DataExportString"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Importing the settings...")]
        public string DataImportString
        {
            get { return (string)this["DataImportString"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Exporting the strapping table...")]
        public string StrappingExportString
        {
            get { return (string)this["StrappingExportString"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Importing the strapping table...")]
        public string StrappingImportString
        {
            get { return (string)this["StrappingImportString"]; }
        }

        /// <summary>
        /// Shown while the application flash is erased; like the other application-scoped texts, it
        /// can be changed in the application's configuration file without rebuilding.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("Erasing the application flash...")]
        public string BootEraseString
        {
            get { return (string)this["BootEraseString"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Writing the file to the flash...")]
        public string BootFlashStartString
        {
            get { return (string)this["BootFlashStartString"]; }
        }

        #endregion
    }
}
