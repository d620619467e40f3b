/*
 * A panel that edits one display of a lamp or switch part: its text, text color, font and image.
 * The constructor copies the Disp values into the controls and keeps the image in _image. The
 * image, color and font handlers change only the controls and _image. The Disp itself is written
 * only when Commit is called, which first normalises and checks the text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using belnofen.rgp30.RGPObject.Properties;

namespace belnofen.rgp30.RGPObject.UI
{
    /// <summary>
    /// ランプ/スイッチの表示(Disp)１つ分を編集するパネル
    /// </summary>
    public class CtlDisp : UserControl
    {
        /// <summary>
        /// 表示の変更を知らせるイベントのハンドラ
        /// </summary>
        /// <param name="sender">変更元</param>
        /// <param name="srcIdx">変更元の表示番号</param>
        /// <param name="dstIdxs">反映先の表示番号</param>
        public delegate void OnChangeDispEventHandler(object sender, int srcIdx, int[] dstIdxs);

        public event OnChangeDispEventHandler OnChangeDisp;

        private readonly Disp _disp;
        private readonly string _caption;
        private readonly Size _size;
        /// <summary>
        /// Image chosen so far. It starts as disp.Image, is replaced when an image is picked on the
        /// preview, and reaches the Disp only through Commit.
        /// </summary>
        private RGPImage _image;

        private readonly Label lblCaption = new Label();
        private readonly PictureBox picImage = new PictureBox();
        private readonly Label lblText = new Label();
        private readonly TextBox txtText = new TextBox();
        private readonly ColorButton btnForeColor = new ColorButton();
        private readonly FontButton btnFont = new FontButton();

        /// <param name="disp">編集する表示</param>
        /// <param name="caption">見出し</param>
        /// <param name="idx">表示番号(OnChangeDisp で知らせる番号)</param>
        /// <param name="count">表示の数</param>
        /// <param name="size">部品の大きさ(画像の選択に使う)</param>
        public CtlDisp(Disp disp, string caption, int idx, int count, Size size)
        {
            _disp = disp;
            _caption = caption;
            _size = size;
            _image = disp.Image;

            // Layout is suspended while the children are placed; ResumeLayout(false) ends the
            // suspension without forcing an immediate layout pass.
            SuspendLayout();
            lblCaption.SetBounds(4, 4, 300, 16);
            lblCaption.Text = caption;
            picImage.SetBounds(4, 22, 64, 48);
            picImage.BorderStyle = BorderStyle.FixedSingle;
            picImage.SizeMode = PictureBoxSizeMode.Zoom;
            picImage.Cursor = Cursors.Hand;
            picImage.Click += picImage_Click;
            lblText.SetBounds(76, 25, 40, 16);
            lblText.Text = Resources.PROP_TEXT;
            txtText.SetBounds(120, 22, 200, 23);
            txtText.Text = disp.Text;
            btnForeColor.SetBounds(76, 48, 110, 24);
            btnForeColor.Text = Resources.PROP_FORECOLOR;
            btnForeColor.Color = disp.ForeColor;
            // The button background is painted with the same color, so the button also shows the
            // current choice.
            btnForeColor.BackColor = disp.ForeColor;
            btnForeColor.Click += btnForeColor_Click;
            btnFont.SetBounds(190, 48, 130, 24);
            btnFont.FontValue = disp.Font;
            btnFont.Click += btnFont_Click;
            Controls.AddRange(new Control[] { lblCaption, picImage, lblText, txtText, btnForeColor, btnFont });
            Size = new Size(330, 78);
            ResumeLayout(false);

            // Draws the starting preview from the image taken from the Disp.
            ShowImage();
        }

        /// <summary>
        /// 編集内容を表示へ反映します。
        /// </summary>
        /// <exception cref="RGPException">文字列に使用できない文字があるとき</exception>
        public void Commit()
        {
            // AdjustString turns null into "", removes CR, LF and TAB and trims, so " ON\r\n"
            // becomes "ON". The check comes before any assignment, so a rejected text leaves the
            // Disp completely unchanged.
            string text = RGPBase.AdjustString(txtText.Text);
            if (!RGPTools.IsGeneralStr(text))
            {
                // The caption is put in front of the message so the user can tell which display
                // holds the bad text.
                throw new RGPException(_caption + " " + Resources.ERR_NOTSUPPORT_STR);
            }
            _disp.Text = text;
            _disp.ForeColor = btnForeColor.Color;
            _disp.Font = btnFont.FontValue;
            _disp.Image = _image;
        }

        private void ShowImage()
        {
            // The image is rendered at the part size given to the constructor. The picture box
            // gets a clone, so it does not hold the same Image object that GetImage returned.
            Image img = _image == null ? null : _image.GetImage(_size);
            picImage.Image = img == null ? null : (Image)img.Clone();
        }

        private void picImage_Click(object sender, EventArgs e)
        {
            // The dialog opens on the current image and part size; only OK replaces _image and
            // redraws the preview.
            using (DSelectImage dlg = new DSelectImage(_image, _size))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    _image = dlg.Image;
                    ShowImage();
                }
            }
        }

        private void btnForeColor_Click(object sender, EventArgs e)
        {
            using (ColorDialog dlg = new ColorDialog())
            {
                // The dialog opens on the current color. On OK, the stored color and the button
                // swatch are both updated.
                dlg.Color = btnForeColor.Color;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    btnForeColor.Color = dlg.Color;
                    btnForeColor.BackColor = dlg.Color;
                }
            }
        }

        private void btnFont_Click(object sender, EventArgs e)
        {
            using (FontDialog dlg = new FontDialog())
            {
                dlg.Font = btnFont.FontValue;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    btnFont.FontValue = dlg.Font;
                    // Repaints the button so it shows the newly chosen font.
                    btnFont.Invalidate();
                }
            }
        }
    }
}
