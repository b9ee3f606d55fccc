// Stand-in for the device maker's eye-tracking and shared-components SDK, which no package registry serves.
namespace TobiiDynavox.FrameworkAbstraction.Client.Proxies
{
    /// <summary>The engine a host runs on.</summary>
    public enum EngineType
    {
        None,
        EyeTracking,
        Eyex,
        Coredevice,
        HGBIRTracker,
        NullEngine,
        TetServer,
        WindowsHost
    }
}
