/*
 * Filters window messages before the application dispatches them, to add docking-window and focus
 * behavior. It remembers the control under the mouse from each mouse move, focuses that control on
 * a left click, and sends wheel messages to it even when its form is not active. Non-client double
 * clicks on forms of one docking dragger type toggle maximize, and dragging a maximized one
 * restores it under the cursor. Key down and key up messages go to a message-peeking form, or to
 * the main window when a screen editor has focus. Returning true from PreFilterMessage swallows
 * the message.
 */
using System.Windows.Forms;

using System.Drawing;
using System.Linq;
using belnofen.rgp30.RGPAddinParts;
using belnofen.rgp30.designer.Controls;
using belnofen.rgp30.designer.Windows;

namespace belnofen.rgp30.designer.Util
{
    class WinMessageFilter : IMessageFilter
    {
        /// <summary>
        /// Updated on every client-area mouse move; null until the first move or when the window
        /// has no managed control.
        /// </summary>
        private Control _controlUnderCursor;
        private Form _formUnderCursor;
        /// <summary>
        /// True between a non-client left press and its release, so a mouse move can tell that a
        /// title bar drag is in progress.
        /// </summary>
        private bool _ncMouseDown;

        private const int WM_MOUSEACTIVATE = 0x0021;

        private const int WM_NCMOUSEMOVE = 0x00A0;
        private const int WM_NCLBUTTONDOWN = 0x00A1;
        private const int WM_NCLBUTTONUP = 0x00A2;
        private const int WM_NCLBUTTONDBLCLK = 0x00A3;

        private const int WM_MOUSEMOVE = 0x0200;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_MOUSEWHEEL = 0x020A;

        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;
        private const int WM_CHAR = 0x0102;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int WM_SYSKEYUP = 0x0105;
        private const int WM_SYSCHAR = 0x0106;
        private const int WM_KEYLAST = 0x0109;

        private const int WM_COMMAND = 0x0111;

        public WinMessageFilter()
        {
            _controlUnderCursor = null;
            _formUnderCursor = null;
            _ncMouseDown = false;
        }

        public bool PreFilterMessage(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_NCLBUTTONDBLCLK:
                    {
                        Log.Debug("WM_NCLBUTTONDBLCLK");

                        _formUnderCursor = Control.FromHandle(m.HWnd) as Form;
                        // Only forms whose runtime type name equals this string are handled; the
                        // double click is swallowed so the default non-client handling does not
                        // also run.
                        if (_formUnderCursor?.GetType().ToString() == "C1.Win.C1Command.DockingTabDragger")
                        {
                            // Normal and maximized swap; a minimized form is left as is, but the
                            // message is still swallowed.
                            switch (_formUnderCursor.WindowState)
                            {
                                case FormWindowState.Normal:
                                    _formUnderCursor.WindowState = FormWindowState.Maximized;
                                    break;
                                case FormWindowState.Maximized:
                                    _formUnderCursor.WindowState = FormWindowState.Normal;
                                    break;
                            }
                            return true;
                        }
                    }
                    break;

                case WM_NCLBUTTONDOWN:
                    {
                        _ncMouseDown = true;
                    }
                    break;

                case WM_NCLBUTTONUP:
                    {
                        _ncMouseDown = false;
                    }
                    break;

                case WM_MOUSEMOVE:
                    {
                        _controlUnderCursor = Control.FromHandle(m.HWnd);

                        _formUnderCursor = Control.FromHandle(m.HWnd) as Form;
                        // A mouse move during a non-client press on a maximized dragger form
                        // restores the form and puts it at the top of the screen, centered
                        // horizontally on the cursor.
                        if (_ncMouseDown && _formUnderCursor?.GetType().ToString() == "C1.Win.C1Command.DockingTabDragger")
                        {
                            if (_formUnderCursor.WindowState == FormWindowState.Maximized)
                            {
                                _formUnderCursor.WindowState = FormWindowState.Normal;
                                // E.g. a cursor at x 300 with a restored width of 800 gives x
                                // -100, which is clamped to 0 below.
                                _formUnderCursor.Location = new Point(Cursor.Position.X - (_formUnderCursor.Width / 2), 0);
                                if (_formUnderCursor.Location.X < 0)
                                {
                                    _formUnderCursor.Location = new Point(0, _formUnderCursor.Location.Y);
                                }
                                return true;
                            }
                        }
                    }
                    break;

                case WM_LBUTTONDOWN:
                    {
                        if (_controlUnderCursor != null)
                        {
                            // Focus goes to the control last seen under the cursor, which may not
                            // be the window receiving this message.
                            _controlUnderCursor.Focus();
                        }
                    }
                    break;

                case WM_MOUSEWHEEL:
                    {
                        // The stored control can outlive its window, so disposing or disposed
                        // controls are skipped.
                        if (_controlUnderCursor != null && _controlUnderCursor.Disposing == false && _controlUnderCursor.IsDisposed == false)
                        {
                            // フォームがフォーカスを持っていなくても、MouseWheelイベントは処理する
                            WinAPI.SendMessage(_controlUnderCursor.Handle, m.Msg, m.WParam, m.LParam);
                        }
                        // The original wheel message is always swallowed, even when no control
                        // receives it.
                        return true;
                    }
                case WM_KEYDOWN:
                case WM_KEYUP:
                    {
                        // More than one open form reporting focus is reported in a message box,
                        // after which processing continues.
                        if (Application.OpenForms.Cast<Form>().Count(a => a.ContainsFocus) > 1)
                        {
                            MessageBox.Show("multi focus error.");
                        }
                        foreach (Form f in Application.OpenForms)
                        {
                            // The first form in Application.OpenForms that implements IPeekMsg
                            // sees the key message and ends the loop, and the message then
                            // continues to normal dispatch.
                            if (f is IPeekMsg)
                            {
                                (f as IPeekMsg).PeekMessage(m);
                                return false;
                            }
                            if (f.ContainsFocus)
                            {
                                // When a screen editor inside the focused form has focus, the key
                                // is sent to the main window instead and the original is
                                // swallowed.
                                UVScreenEditor uv = f.RetrieveControls<UVScreenEditor>(f).Where(a => a.ContainsFocus).FirstOrDefault();
                                FMain fMain = Application.OpenForms.Cast<Form>().Where(a => a is FMain).FirstOrDefault() as FMain;
                                if (uv != null && fMain != null)
                                {
                                    WinAPI.SendMessage(fMain.Handle, m.Msg, m.WParam, m.LParam);
                                    return true;
                                }
                            }
                        }
                    }
                    break;
            }
            // Every other message passes through unchanged.
            return false;
        }
    }
}
