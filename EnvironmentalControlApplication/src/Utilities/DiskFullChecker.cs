using System;
using System.Globalization;
using System.IO;

namespace EnvironmentalControlApplication.Utilities
{
    /// <summary>
    /// Tells whether the drive holding the application data has less free space than
    /// <see cref="AppSettings.FreeSpaceChecker"/> (in bytes).
    /// </summary>
    public static class DiskFullChecker
    {
        public static bool IsDiskFull()
        {
            long threshold;
            if (!long.TryParse(AppSettings.FreeSpaceChecker, NumberStyles.Integer, CultureInfo.InvariantCulture, out threshold))
            {
                return false;
            }

            try
            {
                var appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                var root = Path.GetPathRoot(appDataFolder);
                if (string.IsNullOrEmpty(root))
                {
                    return false;
                }

                var drive = new DriveInfo(root);
                return drive.AvailableFreeSpace < threshold;
            }
            catch (Exception exception) when (exception is ArgumentException
                                              || exception is IOException
                                              || exception is UnauthorizedAccessException)
            {
                // A drive whose free space cannot be read (e.g. a network share) is not reported as full.
                return false;
            }
        }
    }
}
