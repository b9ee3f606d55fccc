// Stand-in for the device maker's eye-tracking and shared-components SDK, which no package registry serves.
using System;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies.EyeTracking.Configuration;

namespace TobiiDynavox.FrameworkAbstraction.Client.Proxies.EyeTracking
{
    /// <summary>The eye-tracking host: its engine, tracker, engine version and configuration.</summary>
    public class EyeTrackingHost : IHost
    {
        internal EyeTrackingHost(EngineType engineType, EyeTracker eyeTracker, Version version, EyeTrackingConfiguration configuration)
        {
            EngineType = engineType;
            EyeTracker = eyeTracker;
            Version = version;
            Configuration = configuration;
        }

        public EngineType EngineType { get; }

        /// <summary>The attached tracker, or null when none is attached.</summary>
        public EyeTracker EyeTracker { get; }

        /// <summary>The engine version, or null when it is unknown.</summary>
        public Version Version { get; }

        public EyeTrackingConfiguration Configuration { get; }
    }
}
