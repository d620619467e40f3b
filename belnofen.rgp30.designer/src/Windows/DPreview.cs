using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace belnofen.rgp30.designer.Windows
{
    /// <summary>
    /// プレビュー画面: shows the built page in a web browser control. Where there is no browser
    /// engine (Mono), it shows the page's path, which opens with the system's handler on a click.
    /// </summary>
    public class DPreview : Form
    {
        private readonly string _path;

        /// <param name="contentsPath">コンテンツパス</param>
        /// <param name="url">コンテンツパスからのページの相対パス</param>
        public DPreview(string contentsPath, string url)
        {
            _path = Path.GetFullPath(Path.Combine(contentsPath, url.Replace('/', Path.DirectorySeparatorChar)));
            Text = Path.GetFileName(_path);
            StartPosition = FormStartPosition.CenterParent;
            Name = "DPreview";

            if (Type.GetType("Mono.Runtime") == null)
            {
                ClientSize = new Size(1024, 640);
                var browser = new WebBrowser { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };
                Controls.Add(browser);
                browser.Navigate(new Uri(_path));
            }
            else
            {
                ClientSize = new Size(560, 80);
                // Mono draws a LinkLabel's link below its bounds unless it is aligned to the top.
                var link = new LinkLabel { Dock = DockStyle.Fill, Text = _path, TextAlign = ContentAlignment.TopLeft };
                link.LinkClicked += (s, e) => OpenExternal();
                Controls.Add(link);
            }
        }

        /// <summary>
        /// ページを既定のブラウザで開く
        /// </summary>
        private void OpenExternal()
        {
            try
            {
                // Mono does not shell-execute a document ("Access denied"): the desktop's opener does.
                Process.Start(Type.GetType("Mono.Runtime") == null
                    ? new ProcessStartInfo(_path) { UseShellExecute = true }
                    : new ProcessStartInfo("xdg-open", "\"" + _path + "\"") { UseShellExecute = false });
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
