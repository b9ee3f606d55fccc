// Stand-in for the device maker's eye-tracking and shared-components SDK, which no package registry serves.
using System;

namespace TobiiDynavox.FrameworkAbstraction.Client.Proxies.EyeTracking.Configuration
{
    /// <summary>The tracker configuration: the screen the tracker is mounted on.</summary>
    public class EyeTrackingConfiguration
    {
        internal EyeTrackingConfiguration(TrackedScreen eyeTrackedScreen)
        {
            EyeTrackedScreen = eyeTrackedScreen;
        }

        public event EventHandler<ScreenChangedEventArgs> EyeTrackedScreenChanged;

        public TrackedScreen EyeTrackedScreen { get; private set; }

        internal void SetEyeTrackedScreen(TrackedScreen screen)
        {
            EyeTrackedScreen = screen;
            EyeTrackedScreenChanged?.Invoke(this, new ScreenChangedEventArgs(screen));
        }
    }
}
