// Stand-in for the device maker's eye-tracking and shared-components SDK, which no package registry serves.
namespace TobiiDynavox.FrameworkAbstraction.Client.Proxies.Applet
{
    /// <summary>The applets the applet host can hand out.</summary>
    public enum AppletType
    {
        WindowsControl
    }
}
