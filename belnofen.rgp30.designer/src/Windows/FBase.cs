using belnofen.rgp30.designer.Util;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace belnofen.rgp30.designer.Windows
{
    /// <summary>
    /// Base of the designer's windows. With RestoreWindowState set, the window's bounds and state
    /// are kept in the application config (AppConfig) under the form's name when it closes, and
    /// given back, corrected to lie on a screen, when it loads.
    /// </summary>
    public class FBase : Form
    {
        /// <summary>
        /// ウィンドウの位置・サイズを復元するか
        /// </summary>
        public bool RestoreWindowState { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            if (RestoreWindowState)
            {
                try
                {
                    int w = AppConfig.Read(Name + ".Width", 0);
                    int h = AppConfig.Read(Name + ".Height", 0);
                    // Nothing stored yet: the form keeps its designed bounds.
                    if (w > 0 && h > 0)
                    {
                        Rectangle bounds = new Rectangle(AppConfig.Read(Name + ".Left", Left), AppConfig.Read(Name + ".Top", Top), w, h);
                        StartPosition = FormStartPosition.Manual;
                        Bounds = Misc.CorrectRectangleOnScreen(bounds);
                        FormWindowState state = AppConfig.Read(Name + ".WindowState", FormWindowState.Normal);
                        // A window closed minimized comes back normal.
                        WindowState = state == FormWindowState.Minimized ? FormWindowState.Normal : state;
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                }
            }
            base.OnLoad(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (RestoreWindowState)
            {
                try
                {
                    // The normal bounds are kept also when the window is maximized.
                    Rectangle bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
                    AppConfig.Write(Name + ".Left", bounds.Left);
                    AppConfig.Write(Name + ".Top", bounds.Top);
                    AppConfig.Write(Name + ".Width", bounds.Width);
                    AppConfig.Write(Name + ".Height", bounds.Height);
                    AppConfig.Write(Name + ".WindowState", WindowState);
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                }
            }
            base.OnFormClosed(e);
        }
    }
}
