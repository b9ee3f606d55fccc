// Stand-in for the device maker's eye-tracking and shared-components SDK, which no package registry serves.
namespace TobiiDynavox.SharedComponents.Logging
{
    /// <summary>Reports errors to the maker; here it only keeps the reporting threshold.</summary>
    public class ErrorReportingService
    {
        internal ErrorReportingService()
        {
        }

        public LogLevel Level { get; set; } = LogLevel.Error;
    }
}
