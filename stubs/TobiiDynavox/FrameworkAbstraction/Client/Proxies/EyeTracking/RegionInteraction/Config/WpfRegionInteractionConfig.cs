// Stand-in for the device maker's eye-tracking and shared-components SDK, which no package registry serves.
namespace TobiiDynavox.FrameworkAbstraction.Client.Proxies.EyeTracking.RegionInteraction.Config
{
    /// <summary>Settings for gaze interaction with WPF elements; none are needed here.</summary>
    public class WpfRegionInteractionConfig
    {
    }
}
