namespace EnvironmentalControlApplication.Interop.Interfaces
{
    /// <summary>
    /// Marks a message that can be handed to a window when it is shown.
    /// </summary>
    public interface IRemoteMessage
    {
    }
}
