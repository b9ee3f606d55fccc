namespace EnvironmentalControlApplication.Interop.RunningInstance
{
    /// <summary>
    /// Lifetime states of the application. Started comes first, as it is the state a new
    /// coordinator is in before any transition.
    /// </summary>
    public enum ApplicationLifetimeState
    {
        Started,
        Initializing,
        Running,
        ShuttingDown,
        Ended,
        SecondaryInstance
    }
}
