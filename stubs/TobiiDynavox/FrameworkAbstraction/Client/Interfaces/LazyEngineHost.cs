// Stand-in for the device maker's eye-tracking and shared-components SDK, which no package registry serves.
using System;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies.EyeAssist;

namespace TobiiDynavox.FrameworkAbstraction.Client.Interfaces
{
    /// <summary>The engines a host manager hands to its factories.</summary>
    internal sealed class LazyEngineHost : ILazyEngineHost
    {
        public Lazy<EyeAssistEngine> EyeAssistEngine { get; } = new Lazy<EyeAssistEngine>(() => new EyeAssistEngine());
    }
}
