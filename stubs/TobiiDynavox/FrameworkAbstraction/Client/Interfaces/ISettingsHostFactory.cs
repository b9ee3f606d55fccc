// Stand-in for the device maker's eye-tracking and shared-components SDK, which no package registry serves.
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;

namespace TobiiDynavox.FrameworkAbstraction.Client.Interfaces
{
    /// <summary>Creates the settings host for an engine.</summary>
    public interface ISettingsHostFactory
    {
        IHost CreateSettingsHost(EngineType engine);
    }
}
