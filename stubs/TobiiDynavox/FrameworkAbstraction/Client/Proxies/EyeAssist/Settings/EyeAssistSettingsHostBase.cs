// Stand-in for the device maker's eye-tracking and shared-components SDK, which no package registry serves.
namespace TobiiDynavox.FrameworkAbstraction.Client.Proxies.EyeAssist.Settings
{
    /// <summary>Base of settings hosts over the eye-assist engine.</summary>
    public class EyeAssistSettingsHostBase : IHost
    {
        public EngineType EngineType
        {
            get { return EngineType.EyeTracking; }
        }
    }
}
