/*
 * Extends the Caliburn.Micro window manager so that, once a window has been shown, a Win32 message
 * hook sits on the application's main window. The hook passes display-size changes and main-window
 * moves to a ScreenProvider, and reactivates the main window on activation messages.
 * ActivateRunning posts a message to all top-level windows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Interop;
using Caliburn.Micro;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Utilities;
using EnvironmentalControlApplication.ViewModels;

namespace EnvironmentalControlApplication
{
    public class VirtualRemoteWindowManager : WindowManager
    {
        /// <summary>
        /// Receives each screen-size and main-window update that the hook reports.
        /// </summary>
        private readonly ScreenProvider _screenProvider = new ScreenProvider();
        private Window _mainWindow;
        
        public VirtualRemoteWindowManager()
        {
            
        }

        public static void ActivateRunning()
        {
            NativeMethods.PostMessage(
                (IntPtr) NativeMethods.HWND_BROADCAST,
                NativeMethods.WM_SHOWVR,
                IntPtr.Zero,
                IntPtr.Zero);
        }

        public override void ShowWindow(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            base.ShowWindow(rootModel, context, settings);
                
            // _mainWindow doubles as a flag, so the hook is added only once, however many windows
            // are shown.
            if (_mainWindow == null 
                && Application.Current != null 
                && Application.Current.MainWindow != null)
            {
                (HwndSource.FromHwnd(new WindowInteropHelper(Application.Current.MainWindow).Handle)).AddHook(WndProc);
                _mainWindow = Application.Current.MainWindow;
            }
        }

        private IntPtr WndProc(IntPtr hwnd, Int32 msg, IntPtr wParam, IntPtr lParam, ref Boolean handled)
        {
            if (msg == NativeMethods.WM_DISPLAYCHANGE)
            {
                // WM_DISPLAYCHANGE packs the width into the low word and the height into the high
                // word of lParam; for example, 0x04380780 gives width 1920 and height 1080.
                Int32 displaySize = IntPtr.Size == 8 ? (Int32)(lParam.ToInt64()) : lParam.ToInt32(); //x64's structure is different from x86's
                Int32 width = (Int16)(displaySize); // width
                Int32 height = (Int16)(displaySize >> 16); // height

                _screenProvider.UpdateScreenProvider(width, height);
            }

            if (msg == NativeMethods.WM_WINDOWPOSCHANGED)
            {
                _screenProvider.UpdateMainWindow();
            }

            if (msg == NativeMethods.WM_ACTIVATE)
            {
                _mainWindow.Activate();
            }

            // handled is never set, so WPF still processes each message normally after the hook.
            return IntPtr.Zero;
        }

    }
}
