/*
 * Opens view models through Caliburn's window manager, using window settings from a fresh
 * ScreenProvider and keeping the windows off the taskbar.
 */
using Caliburn.Micro;
using System.Windows;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies.Applet;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies.Applet.WindowsControl;

namespace EnvironmentalControlApplication.Utilities
{
    public static class ViewModelsHelper
    {
        public static void ShowDialog<T>(T viewModel, IWindowManager windowManager)
        {
            var screenProvider = new ScreenProvider();
            var settings = screenProvider.GetWindowSettings();
            // settings.Add would throw on a duplicate key, but GetWindowSettings returns neither
            // ShowInTaskbar nor Owner.
            settings.Add("ShowInTaskbar", false);

            // Before a modal dialog opens, a running windows-control applet is shut down and
            // WasGazeBarShown is set on the GazeBarStateProvider resolved from IoC; nothing here
            // restarts the applet.
            if (HostManager.IsCreated && HostManager.Instance.IsAppletHostInitialized)
            {
                var gazebarApplication = (IWindowsControlApplication)HostManager.Instance.AppletHost.GetApplet(AppletType.WindowsControl);
                var gazeBarStateProvider = IoC.Get<GazeBarStateProvider>();
                if (gazebarApplication.IsRunning)
                {
                    gazebarApplication.Shutdown();
                    gazeBarStateProvider.WasGazeBarShown = true;
                }
            }

            windowManager.ShowDialog(viewModel, null, settings);
        }

        public static void ShowWindow<T>(T viewModel, IWindowManager windowManager)
        {
            var screenProvider = new ScreenProvider();
            var settings = screenProvider.GetWindowSettings();

            settings.Add("ShowInTaskbar", false);

            // Without a running WPF application no Owner is set; with one, the new window is owned
            // by the main window.
            if (Application.Current != null)
            {
                settings.Add("Owner", Application.Current.MainWindow);
            }

            windowManager.ShowWindow(viewModel, null, settings);
        }
    }
}
