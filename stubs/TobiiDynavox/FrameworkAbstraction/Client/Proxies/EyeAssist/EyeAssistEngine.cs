// Stand-in for the device maker's eye-tracking and shared-components SDK, which no package registry serves.
using TobiiDynavox.EyeAssist.Client.Settings;

namespace TobiiDynavox.FrameworkAbstraction.Client.Proxies.EyeAssist
{
    /// <summary>The eye-assist engine, which holds the user's eye-control settings.</summary>
    public class EyeAssistEngine
    {
        public SettingsProvider SettingsProvider { get; } = new SettingsProvider();
    }
}
