// Stand-in for the device maker's eye-tracking and shared-components SDK, which no package registry serves.
using TobiiDynavox.FrameworkAbstraction.Client.Interfaces;

namespace TobiiDynavox.FrameworkAbstraction.Client
{
    /// <summary>Base of host factories: holds the application name, password and engines.</summary>
    public abstract class HostFactory
    {
        protected HostFactory(string applicationName, string clientPassword, ILazyEngineHost engines)
        {
            ApplicationName = applicationName;
            ClientPassword = clientPassword;
            Engines = engines;
        }

        protected string ApplicationName { get; }

        protected string ClientPassword { get; }

        protected ILazyEngineHost Engines { get; }
    }
}
