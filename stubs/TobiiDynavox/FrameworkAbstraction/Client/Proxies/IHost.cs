// Stand-in for the device maker's eye-tracking and shared-components SDK, which no package registry serves.
namespace TobiiDynavox.FrameworkAbstraction.Client.Proxies
{
    /// <summary>A host started by the host manager.</summary>
    public interface IHost
    {
        EngineType EngineType { get; }
    }
}
