// Stand-in for the device maker's eye-tracking and shared-components SDK, which no package registry serves.
using System;

namespace TobiiDynavox.FrameworkAbstraction.Client.Proxies.EyeTracking.RegionInteraction
{
    /// <summary>Tells that gaze entered or left an element.</summary>
    public class HasGazeFocusChangedEventArgs : EventArgs
    {
        public HasGazeFocusChangedEventArgs(object source, bool hasGaze)
        {
            Source = source;
            HasGaze = hasGaze;
        }

        public object Source { get; }

        public bool HasGaze { get; }
    }
}
