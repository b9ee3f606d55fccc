/*
 * Reports tablet mode by combining a system metric with the shell's TabletMode registry value,
 * queried anew on each read of IsTabletMode.
 */
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace EnvironmentalControlApplication.Utilities
{
    public static class TabletPCSupport
    {
        private const int SMCONVERTIBLESLATEMODE = 0x2003;

        public static bool IsTabletMode
        {
            get { return QueryTabletMode();  }
        }

        private static bool QueryTabletMode()
        {
            var value = GetSystemMetrics(SMCONVERTIBLESLATEMODE);

            using (var immersiveShell = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\ImmersiveShell"))
            {
                var isImmersiveTabletMode = (int)immersiveShell.GetValue("TabletMode", 0) == 1;

                // True only when the metric is 0 and the registry value is 1. CreateSubKey creates
                // the key if it is missing, in which case GetValue returns the default 0.
                return value == 0 & isImmersiveTabletMode;
            }
        }

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int GetSystemMetrics(int index);
    }
}
