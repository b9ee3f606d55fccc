// Stand-in for the device maker's eye-tracking and shared-components SDK, which no package registry serves.
using System;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace TobiiDynavox.SharedComponents.DisplayAreaHandling
{
    /// <summary>Converts device pixels to WPF device-independent units (1/96 inch).</summary>
    public class DiuConverter
    {
        private const double DefaultDpi = 96.0;

        private readonly double _dpi;

        public DiuConverter()
        {
            _dpi = GetSystemDpi();
        }

        public double ConvertPixelToDiu(int pixels)
        {
            return pixels * DefaultDpi / _dpi;
        }

        private static double GetSystemDpi()
        {
            try
            {
                var dpi = ReadSystemDpi();
                return dpi > 0 ? dpi : DefaultDpi;
            }
            catch (Exception)
            {
                // No GDI+ screen to ask (for example outside Windows).
                return DefaultDpi;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static double ReadSystemDpi()
        {
            using (var graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                return graphics.DpiX;
            }
        }
    }
}
