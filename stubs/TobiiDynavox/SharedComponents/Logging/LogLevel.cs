// Stand-in for the device maker's eye-tracking and shared-components SDK, which no package registry serves.
namespace TobiiDynavox.SharedComponents.Logging
{
    /// <summary>Log levels, from the most detailed to the most severe.</summary>
    public enum LogLevel
    {
        InfoDetail,
        Info,
        Warn,
        Error,
        Fatal
    }
}
