/*
 * Coordinates the lifetime state of this application instance and reaches an already running
 * instance to close it or bring it forward; each transition call returns a bool result.
 */
namespace EnvironmentalControlApplication.Interop.RunningInstance
{
    public interface IApplicationInstanceLifetimeCoordinator
    {
        ApplicationLifetimeState State { get; }

        void ShutDownRunningInstance();

        void BringRunningInstanceToFront();

        bool BeginInitializing();

        bool EndInitializing();

        bool BeginShuttingDown();

        bool EndShuttingDown();

        bool EndSecondaryInstance();
    }
}
