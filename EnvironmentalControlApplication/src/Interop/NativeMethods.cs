/*
 * Collects Win32 constants and user32 P/Invoke declarations used to post, find and inspect
 * windows, plus one window message registered by name.
 */
using System;
using System.Runtime.InteropServices;

namespace EnvironmentalControlApplication.Interop
{
    class NativeMethods
    {
        public const int HWND_BROADCAST = 0xffff;
        public static readonly IntPtr SC_CLOSE = (IntPtr)0xF060;
        public const int WM_SYSCOMMAND = 0x112;

        public const int WM_ACTIVATE = 0x0006;
        public const int WM_SIZE = 0x0005;
        public const int WM_WINDOWPOSCHANGED = 0x47;
        public const uint WS_VISIBLE = 0x94000000;
        public const int WM_DEVICECHANGE = 0x0219;
        public const int WM_DISPLAYCHANGE = 0x7E;
        public const int GWL_STYLE = -16;

        [DllImport("user32", EntryPoint = "PostMessage")]
        public static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);

        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(string sClassName, string sAppName);

        /// <summary>
        /// SetLastError lets a caller read the Win32 error through Marshal.GetLastWin32Error after
        /// a failed call.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowLong", SetLastError = true)]
        public static extern uint GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32", EntryPoint = "RegisterWindowMessage")]
        public static extern int RegisterWindowMessage(string message);
        /// <summary>
        /// Registered once, when the class is first used. RegisterWindowMessage returns the same id
        /// to every process that registers the same string, and returns zero if registration fails.
        /// </summary>
        public static readonly int WM_SHOWVR = NativeMethods.RegisterWindowMessage("WM_SHOWVIRTUALREMOTE");
    }
}
