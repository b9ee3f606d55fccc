using System;
using System.Threading.Tasks;
using EnvironmentalControlApplication.Utilities.Interfaces;
using Microsoft.HockeyApp;
using TobiiDynavox.SharedComponents.Logging;

namespace EnvironmentalControlApplication.Utilities
{
    /// <summary>
    /// Reports crashes and exceptions to the crash-reporting service; used only when data
    /// collection was accepted.
    /// </summary>
    public class CrashLogger : ICrashLogger
    {
        public Task SendCrashesAsync()
        {
            return HockeyClient.Current.SendCrashesAsync();
        }

        public void LogException(Exception exception)
        {
            HockeyClient.Current.TrackException(exception);
            Log.Error(exception.Message, exception);
        }
    }
}
