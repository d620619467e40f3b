/*
 * A borderless, centred window kept out of the taskbar that shows one bitmap resource unscaled,
 * with its client area set to the image's own size so the picture fills it exactly.
 */
using belnofen.rgp30.designer.Properties;
using System.Drawing;
using System.Windows.Forms;

namespace belnofen.rgp30.designer.Windows
{
    /// <summary>
    /// 起動中に表示するスプラッシュ画面
    /// </summary>
    public class FSplash : Form
    {
        public FSplash()
        {
            Bitmap image = Resources.Splash_B;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            BackgroundImage = image;
            BackgroundImageLayout = ImageLayout.None;
            ClientSize = image.Size;
            Name = "FSplash";
        }
    }
}
