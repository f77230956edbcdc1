/*
 * Declares P/Invoke bindings to user32.dll for working with a window's system menu: getting its
 * handle, enabling or disabling items, showing it as a popup at given coordinates, and posting a
 * message to a window.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace LP_FieldSetup.WindowStyle
{
    internal static class NativeMethods
    {
        /// <summary>
        /// SetLastError lets callers read the Win32 failure code through Marshal.GetLastWin32Error
        /// after this call.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("user32.dll")]
        internal static extern int TrackPopupMenuEx(IntPtr hmenu, uint fuFlags, int x, int y, IntPtr hwnd, IntPtr lptpm);

        [DllImport("user32.dll", SetLastError = false)]
        internal static extern IntPtr PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", SetLastError = false)]
        internal static extern bool EnableMenuItem(IntPtr hMenu, uint uIDEnableItem, uint uEnable);
    }
}
