// Stand-in for the device maker's eye-tracking and shared-components SDK, which no package registry serves.
namespace TobiiDynavox.FrameworkAbstraction.Client.Proxies.EyeTracking
{
    /// <summary>An eye tracker that can be paused and resumed.</summary>
    public class EyeTracker
    {
        internal EyeTracker()
        {
        }

        public bool IsTracking { get; private set; }

        public void SetIsEnabled(bool isEnabled)
        {
            IsTracking = isEnabled;
        }
    }
}
