/*
 * Keeps application-wide settings in static properties. These are filled once, on first use of the
 * class, from an XML file in the user's roaming application data folder, or from the
 * Properties.Settings defaults when that file is absent or unreadable. Callers read and change the
 * properties freely and call Save to write all seven values back to the same file. Save and Load
 * must agree on element names; if an element is renamed in only one of them, the next load falls
 * back to defaults.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml.Linq;

namespace EnvironmentalControlApplication.Utilities
{
    public static class AppSettings
    {
        #region Members

        /// <summary>
        /// Full path of the settings file: the roaming application data folder, then
        /// VirtualRemoteAppDataFolder, then AppSettings.xml. Only the static constructor sets it.
        /// </summary>
        private static readonly string _settingsFile;
        /// <summary>
        /// Serializes writers within this process; Load does not take this lock.
        /// </summary>
        private static readonly object _locker = new object();

        #endregion

        #region Properties

        public static string VirtualRemoteAppDataFolder
        {
            get { return "Example Vendor\\VirtualRemote"; }
        }

        public static int ConnectionPort { get; set; }

        public static string InfraredHardwareVersion { get; set; }

        public static string AppDataFileVersion { get; set; }

        public static string AppDataFileName { get; set; }

        public static string FreeSpaceChecker { get; set; }

        public static bool DataCollectingAccepted { get; set; }

        public static bool NotificationsDisabled { get; set; }

        #endregion

        /// <summary>
        /// Initializes static members of the <see cref="AppSettings"/> class.
        /// </summary>
        static AppSettings()
        {
            _settingsFile = "AppSettings.xml";
            _settingsFile = Path.Combine(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData),
                    VirtualRemoteAppDataFolder), _settingsFile);

            // The static constructor runs before any member is used, so every property holds
            // either file values or defaults by the time a caller reads it.
            if (File.Exists(_settingsFile))
            {
                Load();
            }
            else
            {
                LoadDefault();
            }
        }

        /// <summary>
        /// Saves this instance.
        /// </summary>
        public static void Save()
        {
            // Create the XML document container
            XDocument doc = new XDocument(
                                 new XDeclaration("1.0", "utf-8", "yes"),
                                    new XElement("AppSettings",
                                        new XElement("ConnectionPort", ConnectionPort),
                                        new XElement("InfraredHardwareVersion", InfraredHardwareVersion),
                                        new XElement("AppDataFileVersion", AppDataFileVersion),
                                        new XElement("AppDataFileName", AppDataFileName),
                                        new XElement("FreeSpaceChecker", FreeSpaceChecker),
                                        new XElement("DataCollectingAccepted", DataCollectingAccepted),
                                        new XElement("NotificationsDisabled", NotificationsDisabled)
                                        )
                             );

            lock (_locker)
            {
                try
                {
                    // FileMode.Create truncates an existing file, and FileShare.ReadWrite lets
                    // other handles read or write it meanwhile. A missing folder raises
                    // DirectoryNotFoundException, which is an IOException, so it takes the catch
                    // below.
                    using (FileStream outFile = new FileStream(_settingsFile, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
                    {
                        doc.Save(outFile);
                    }
                }
                catch (IOException)
                {
                    // On a write failure the Properties.Settings default store is saved instead;
                    // the current values in this class are not written there.
                    SaveDefault();
                }
            }
        }

        /// <summary>
        /// Loads the settings from a file. If reading fails, loads the default settings.
        /// </summary>
        private static void Load()
        {
            try
            {
                using (var stream = File.OpenRead(_settingsFile))
                {
                    // XElement.Load throws on malformed XML. A missing element makes Element
                    // return null, so .Value throws. Either way the catch replaces every value
                    // with defaults, including any already assigned above.
                    XElement content = XElement.Load(stream);

                    NumberFormatInfo provider = new NumberFormatInfo();

                    int connectionPort;
                    // A failed parse is ignored and leaves 0, so a ConnectionPort of "abc" loads
                    // as port 0 rather than the default.
                    int.TryParse(content.Element("ConnectionPort").Value, NumberStyles.Integer, provider, out connectionPort);
                    ConnectionPort = connectionPort;

                    InfraredHardwareVersion = content.Element("InfraredHardwareVersion").Value;

                    AppDataFileVersion = content.Element("AppDataFileVersion").Value;

                    AppDataFileName = content.Element("AppDataFileName").Value;

                    FreeSpaceChecker = content.Element("FreeSpaceChecker").Value;

                    bool dataCollectingAccepted;
                    // Save writes booleans as "true" or "false". bool.TryParse ignores case, and
                    // any other text yields false.
                    bool.TryParse(content.Element("DataCollectingAccepted").Value, out dataCollectingAccepted);
                    DataCollectingAccepted = dataCollectingAccepted;

                    bool notificationsDisabled;
                    bool.TryParse(content.Element("NotificationsDisabled").Value, out notificationsDisabled);
                    NotificationsDisabled = notificationsDisabled;
                }
            }
            catch (Exception)
            {
                LoadDefault();
            }
        }

        /// <summary>
        /// Loads the default settings.
        /// </summary>
        private static void LoadDefault()
        {
            ConnectionPort = Properties.Settings.Default.ConnectionPort;

            InfraredHardwareVersion = Properties.Settings.Default.InfraredHardwareVersion;

            AppDataFileVersion = Properties.Settings.Default.AppDataFileVersion;

            AppDataFileName = Properties.Settings.Default.AppDataFileName;

            FreeSpaceChecker = Properties.Settings.Default.FreeSpaceChecker;

            DataCollectingAccepted = Properties.Settings.Default.DataCollectingAccepted;

            NotificationsDisabled = Properties.Settings.Default.NotificationsDisabled;
        }

        /// <summary>
        /// Saves the default settings to the settings.Default.
        /// </summary>
        private static void SaveDefault()
        {
            Properties.Settings.Default.Save();
        }
    }
}
