namespace EnvironmentalControlApplication.Utilities
{
    /// <summary>
    /// Shared state kept while the main window is minimized: whether the gaze bar and the on-screen
    /// keyboard were visible, and whether the start-up popups were shown, so both can be restored.
    /// </summary>
    public class GazeBarStateProvider
    {
        public bool WasGazeBarShown { get; set; }

        public bool WasKeyboardShown { get; set; }

        public bool WerePopupsShown { get; set; }

        public void ResetWasKeyboardShown()
        {
            WasKeyboardShown = false;
        }
    }
}
