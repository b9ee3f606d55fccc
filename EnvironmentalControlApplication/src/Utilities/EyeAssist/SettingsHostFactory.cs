/*
 * Creates settings hosts according to an engine type, using the engine holder passed to the base
 * HostFactory. Only EyeTracking produces a host. None yields null, and any other type throws.
 */
using System;
using System.Globalization;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.FrameworkAbstraction.Client.Interfaces;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;

namespace EnvironmentalControlApplication.Utilities.EyeAssist
{
    public class SettingsHostFactory : HostFactory, ISettingsHostFactory
    {

        public SettingsHostFactory(string applicationName, string clientPassword, ILazyEngineHost engines)
          : base(applicationName, clientPassword, engines)
        {
        }

        public IHost CreateSettingsHost(EngineType engine)
        {
            IHost settingsHost;
            switch (engine)
            {
                case EngineType.None:
                    // Callers must accept a null host for None; no exception is raised in this
                    // case.
                    settingsHost = null;
                    break;
                case EngineType.EyeTracking:
                    settingsHost = new EyeAssistSettingsHost(Engines.EyeAssistEngine.Value);
                    break;
                default:
                    // The message is formatted with the invariant culture, so its text does not
                    // change with the user's locale.
                    throw new EngineUnavailableException(String.Format(CultureInfo.InvariantCulture, "{0} engine is not supported.", engine));
            }
            return settingsHost;
        }
    }
}
