// Stand-in for the device maker's eye-tracking and shared-components SDK, which no package registry serves.
using System;

namespace TobiiDynavox.FrameworkAbstraction.Client.Proxies.EyeTracking.Configuration
{
    /// <summary>Carries the screen the tracker has moved to.</summary>
    public class ScreenChangedEventArgs : EventArgs
    {
        public ScreenChangedEventArgs(TrackedScreen eyeTrackedScreen)
        {
            EyeTrackedScreen = eyeTrackedScreen;
        }

        public TrackedScreen EyeTrackedScreen { get; }
    }
}
