// Stand-in for the device maker's eye-tracking and shared-components SDK, which no package registry serves.
namespace TobiiDynavox.FrameworkAbstraction.Client.Proxies.Applet.WindowsControl
{
    /// <summary>The Windows Control applet: the gaze bar and its on-screen keyboard.</summary>
    public interface IWindowsControlApplication
    {
        bool IsInstalled { get; }

        bool IsRunning { get; }

        void Launch();

        void Shutdown();

        void ShowKeyboard();

        void HideKeyboard();
    }
}
