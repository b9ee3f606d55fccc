/*
 * Opens and closes an on-screen keyboard by one of two routes. When the Windows-control applet is
 * installed and the host engine is WindowsHost, its own keyboard is used. Otherwise TabTip.exe is
 * started after registry preferences are written, and it is closed by posting a close command to
 * its window. The route is re-evaluated on every call, so a show and a later close can take
 * different routes if those conditions change.
 */
using System;
using System.Diagnostics;
using System.IO;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Utilities.Interfaces;
using Microsoft.Win32;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies.Applet.WindowsControl;

namespace EnvironmentalControlApplication.Utilities
{
    public class OnScreenKeyboard : IOnScreenKeyboard
    {
        private const string OSK_PATH = "C:\\Program Files\\Common Files\\Microsoft Shared\\Ink\\TabTip.exe";

        private IProcessProxy _processProxy;
        private IWindowsControlApplication _windowsControlApplication;

        public OnScreenKeyboard(IProcessProxy processProxy, IWindowsControlApplication windowsControlApplication)
        {
            _processProxy = processProxy;
            _windowsControlApplication = windowsControlApplication;

            TouchKeyboardPath = OSK_PATH;
            // Key is static, so each new instance reopens it under the current user and replaces
            // the key that all instances share.
            Key = Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\TabletTip\\1.7");
        }

        public KeyboardType KeyboardType
        {
            get
            {
                if (_windowsControlApplication != null && _windowsControlApplication.IsInstalled && HostManager.Instance.AppletHost.EngineType == EngineType.WindowsHost)
                {
                    return KeyboardType.WindowsControlKeyboard;
                }

                return KeyboardType.TabTip;
            }
        }

        public bool IsShown { get; private set; }
        protected static RegistryKey Key { get; set; }
        protected string TouchKeyboardPath { get; set; }

        public void ShowKeyboard()
        {
            // IsShown is set before the keyboard call, so it reads true even when the TabTip
            // executable is missing and nothing starts.
            IsShown = true;
            if (KeyboardType == KeyboardType.WindowsControlKeyboard)
            {
                _windowsControlApplication.ShowKeyboard();
            }
            else
            {
                ShowTouchKeyboard();
            }
        }

        public void CloseKeyboard()
        {
            IsShown = false;
            if (KeyboardType == KeyboardType.WindowsControlKeyboard)
            {
                _windowsControlApplication.HideKeyboard();
            }
            else
            {
                CloseTouchKeyboard();
            }
        }

        /// <summary>
        /// Writes these DWORD preferences before every TabTip launch, so changes the user made in
        /// between are overwritten.
        /// </summary>
        private static void SetKeyboardLayout()
        {
            Key.SetValue("KeyboardLayoutPreference", 0, RegistryValueKind.DWord);
            Key.SetValue("LastUsedModalityWasHandwriting", 1, RegistryValueKind.DWord);
            Key.SetValue("EdgeTargetDockedState", 1, RegistryValueKind.DWord);
        }

        private void ShowTouchKeyboard()
        {
            // Returns silently when the executable is absent; no error reaches the caller.
            if (!File.Exists(TouchKeyboardPath))
            {
                return;
            }

            SetKeyboardLayout();
            var processStartInfo = new ProcessStartInfo(TouchKeyboardPath);
            _processProxy.Start(processStartInfo);
        }

        private void CloseTouchKeyboard()
        {
            // PostMessage queues the close without waiting, so the keyboard may still be visible
            // when this returns.
            NativeMethods.PostMessage(NativeMethods.FindWindow("IPTIP_Main_Window", string.Empty), NativeMethods.WM_SYSCOMMAND, NativeMethods.SC_CLOSE, IntPtr.Zero);
        }
    }
}
