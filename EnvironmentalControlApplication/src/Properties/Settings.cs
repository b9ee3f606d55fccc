/*
 * User-scoped settings with their defaults, stored through ApplicationSettingsBase: each property
 * reads and writes the base indexer under its own name and casts to its declared type, and one
 * synchronized instance is shared through Default.
 */
using System.Configuration;

namespace EnvironmentalControlApplication.Properties
{
    /// <summary>
    /// First-run defaults of the application settings, read when AppSettings.xml is missing or unreadable.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the settings so the one shared instance can be used from several
        /// threads.
        /// </summary>
        private static readonly Settings _defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return _defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int ConnectionPort
        {
            get { return (int)this["ConnectionPort"]; }
            set { this["ConnectionPort"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string InfraredHardwareVersion
        {
            get { return (string)this["InfraredHardwareVersion"]; }
            set { this["InfraredHardwareVersion"] = value; }
        }

        /// <summary>
        /// Default data-file version, in the major.minor form that Version.Parse reads, such as
        /// 1.0.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("1.0")]
        public string AppDataFileVersion
        {
            get { return (string)this["AppDataFileVersion"]; }
            set { this["AppDataFileVersion"] = value; }
        }

        /// <summary>
        /// Default file name of the saved remotes, without a folder.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("VirtualRemoteData.xml")]
        public string AppDataFileName
        {
            get { return (string)this["AppDataFileName"]; }
            set { this["AppDataFileName"] = value; }
        }

        /// <summary>
        /// The free space in bytes below which the disk counts as full (10 MB).
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("10485760")]
        public string FreeSpaceChecker
        {
            // Kept as a string; DiskFullChecker parses the FreeSpaceChecker value as a long with
            // the invariant culture, and text that fails, such as "10 MB", makes it report the
            // disk as not full.
            get { return (string)this["FreeSpaceChecker"]; }
            set { this["FreeSpaceChecker"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool DataCollectingAccepted
        {
            get { return (bool)this["DataCollectingAccepted"]; }
            set { this["DataCollectingAccepted"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool NotificationsDisabled
        {
            get { return (bool)this["NotificationsDisabled"]; }
            set { this["NotificationsDisabled"] = value; }
        }
    }
}
