using System;
using System.Runtime.InteropServices;

namespace belnofen.rgp30.designer.Util
{
    /// <summary>
    /// Win32 calls. Mono maps user32's SendMessage onto its own Windows Forms message queue.
    /// </summary>
    internal static class WinAPI
    {
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
    }
}
