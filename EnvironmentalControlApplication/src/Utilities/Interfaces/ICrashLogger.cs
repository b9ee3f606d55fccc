/*
 * Receives exceptions to report; the dummy implementation drops every one.
 */
using System;

namespace EnvironmentalControlApplication.Utilities.Interfaces
{
    public interface ICrashLogger
    {
        void LogException(Exception exception);
    }
}
