// Stand-in for the device maker's eye-tracking and shared-components SDK, which no package registry serves.
using System.Drawing;

namespace TobiiDynavox.FrameworkAbstraction.Client.Proxies.EyeTracking.Configuration
{
    /// <summary>A display: its pixel bounds and Windows device name.</summary>
    public class TrackedScreen
    {
        public TrackedScreen(Rectangle bounds, string deviceName)
        {
            Bounds = bounds;
            DeviceName = deviceName;
        }

        public Rectangle Bounds { get; }

        public string DeviceName { get; }
    }
}
