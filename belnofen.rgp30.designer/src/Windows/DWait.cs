using System;
using System.Drawing;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace belnofen.rgp30.designer.Windows
{
    /// <summary>
    /// 処理中ダイアログ
    /// </summary>
    public class DWait : Form
    {
        private DWait()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(260, 70);
            Text = Application.ProductName;
            var bar = new ProgressBar { Style = ProgressBarStyle.Marquee, Bounds = new Rectangle(20, 24, 220, 20) };
            Controls.Add(bar);
            Name = "DWait";
        }

        /// <summary>
        /// Runs the action on a worker thread while this dialog is shown modally, so the UI thread
        /// keeps pumping messages (the action may Invoke back to it). Returns when the action is
        /// done; an exception of the action is thrown again here.
        /// </summary>
        /// <param name="action">処理</param>
        public static void Execute(Action action)
        {
            Exception error = null;
            Control focused = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.ContainsFocus)?.ActiveControl;
            using (DWait dlg = new DWait())
            {
                dlg.Shown += (s, e) =>
                {
                    Thread worker = new Thread(() =>
                    {
                        try
                        {
                            action();
                        }
                        catch (Exception ex)
                        {
                            error = ex;
                        }
                        finally
                        {
                            dlg.BeginInvoke(new MethodInvoker(dlg.Close));
                        }
                    });
                    worker.IsBackground = true;
                    worker.Start();
                };
                dlg.ShowDialog();
            }
            // Windows gives the focus back to the control that had it (a screen editor's keys need
            // it); Mono leaves no control focused.
            if (focused != null && !focused.ContainsFocus)
            {
                focused.Focus();
            }
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }
    }
}
