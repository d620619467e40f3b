using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace belnofen.rgp30.designer.Util
{
    /// <summary>
    /// Win32 calls. Mono has no user32 (it only logs the call), so there SendMessage hands the
    /// message to the window procedure of the control that owns the handle.
    /// </summary>
    internal static class WinAPI
    {
        private static readonly bool _mono = Type.GetType("Mono.Runtime") != null;
        private static readonly MethodInfo _wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

        public static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            if (!_mono)
            {
                return SendMessageUser32(hWnd, msg, wParam, lParam);
            }
            Control control = Control.FromHandle(hWnd);
            if (control == null)
            {
                return IntPtr.Zero;
            }
            object[] args = { Message.Create(hWnd, msg, wParam, lParam) };
            try
            {
                _wndProc.Invoke(control, args);
            }
            catch (TargetInvocationException ex)
            {
                // As a window procedure's exception does under SendMessage on Windows.
                Application.OnThreadException(ex.InnerException);
            }
            return ((Message)args[0]).Result;
        }

        [DllImport("user32.dll", CharSet = CharSet.Auto, EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessageUser32(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
    }
}
