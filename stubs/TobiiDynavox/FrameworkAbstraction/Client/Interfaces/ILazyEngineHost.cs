// Stand-in for the device maker's eye-tracking and shared-components SDK, which no package registry serves.
using System;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies.EyeAssist;

namespace TobiiDynavox.FrameworkAbstraction.Client.Interfaces
{
    /// <summary>Engines that are started on first use.</summary>
    public interface ILazyEngineHost
    {
        Lazy<EyeAssistEngine> EyeAssistEngine { get; }
    }
}
