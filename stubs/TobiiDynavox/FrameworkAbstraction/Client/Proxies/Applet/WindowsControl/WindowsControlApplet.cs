// Stand-in for the device maker's eye-tracking and shared-components SDK, which no package registry serves.
namespace TobiiDynavox.FrameworkAbstraction.Client.Proxies.Applet.WindowsControl
{
    /// <summary>The gaze bar, which is not installed here; only its running flag is kept.</summary>
    internal sealed class WindowsControlApplet : IWindowsControlApplication
    {
        public bool IsInstalled
        {
            get { return false; }
        }

        public bool IsRunning { get; private set; }

        public void Launch()
        {
            IsRunning = true;
        }

        public void Shutdown()
        {
            IsRunning = false;
        }

        public void ShowKeyboard()
        {
        }

        public void HideKeyboard()
        {
        }
    }
}
