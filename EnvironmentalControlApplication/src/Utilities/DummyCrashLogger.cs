using System;
using EnvironmentalControlApplication.Utilities.Interfaces;

namespace EnvironmentalControlApplication.Utilities
{
    /// <summary>
    /// Crash logger used when data collection was not accepted: nothing is reported.
    /// </summary>
    public class DummyCrashLogger : ICrashLogger
    {
        public void LogException(Exception exception)
        {
        }
    }
}
