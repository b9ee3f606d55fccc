// Stand-in for the device maker's eye-tracking and shared-components SDK, which no package registry serves.
using System.Windows;

namespace TobiiDynavox.FrameworkAbstraction.Client.Proxies.EyeTracking.RegionInteraction
{
    public delegate void HasGazeFocusChangedEventHandler(object sender, HasGazeFocusChangedEventArgs e);

    /// <summary>Tells that gaze entered or left an element, the <see cref="RoutedEventArgs.Source"/>.</summary>
    public class HasGazeFocusChangedEventArgs : RoutedEventArgs
    {
        public HasGazeFocusChangedEventArgs(object source, bool hasGaze)
            : base(GazeFocus.HasGazeFocusChangedEvent, source)
        {
            HasGaze = hasGaze;
        }

        public bool HasGaze { get; }
    }
}
