namespace EnvironmentalControlApplication.Interop.Messages
{
    /// <summary>
    /// The answer given in a dialog window, published as a message on its own.
    /// </summary>
    public enum DialogWindowAction
    {
        Yes,
        No,
        Terminate
    }
}
