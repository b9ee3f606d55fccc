// Stand-in for the device maker's eye-tracking and shared-components SDK, which no package registry serves.
using TobiiDynavox.FrameworkAbstraction.Client.Proxies.Applet.WindowsControl;

namespace TobiiDynavox.FrameworkAbstraction.Client.Proxies.Applet
{
    /// <summary>Hands out the applets; here only the Windows Control applet (the gaze bar).</summary>
    public class AppletHost : IHost
    {
        private readonly WindowsControlApplet _windowsControl = new WindowsControlApplet();

        internal AppletHost(EngineType engineType)
        {
            EngineType = engineType;
        }

        public EngineType EngineType { get; }

        /// <summary>Returns the applet of that type, or null for an unknown type.</summary>
        public object GetApplet(AppletType type)
        {
            return type == AppletType.WindowsControl ? _windowsControl : null;
        }
    }
}
