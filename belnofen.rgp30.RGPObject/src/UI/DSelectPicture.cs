/*
 * A dialog that edits one row of the picture table: a number from 0 to 255, a comment and an image
 * file. The constructor fills the fields from an existing row or picks a free number for a new
 * row. Choosing a file only records its path and previews it. OK copies that file into the
 * workspace's imgList folder under a new name and stores the name in FileName. nudNum and
 * txtComment are public so the caller can read the entered number and comment.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using belnofen.rgp30.RGPObject.Properties;

namespace belnofen.rgp30.RGPObject.UI
{
    /// <summary>
    /// 画像テーブルの１行(番号・画像・コメント)を編集するダイアログ
    /// </summary>
    public class DSelectPicture : Form
    {
        public readonly NumericUpDown nudNum = new NumericUpDown();
        public readonly TextBox txtComment = new TextBox();
        private readonly PictureBox picImage = new PictureBox();
        private readonly Button btnFile = new Button();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();
        private readonly RGPWorkspace _ws;
        /// <summary>
        /// Path of the file picked in this dialog. It stays empty until a supported file is chosen;
        /// a non-empty value means OK must copy the file.
        /// </summary>
        private string _sourcePath = "";

        /// <summary>
        /// imgList フォルダ内の画像ファイル名
        /// </summary>
        public string FileName { get; private set; } = "";

        /// <param name="ws">ワークスペース</param>
        /// <param name="rows">画像テーブルの行</param>
        /// <param name="idx">編集する行のキー。-1 は新規</param>
        public DSelectPicture(RGPWorkspace ws, SortedList<int, FPictureTable.picRow> rows, int idx)
        {
            _ws = ws;

            SuspendLayout();
            Label lblNum = new Label();
            lblNum.SetBounds(8, 11, 80, 16);
            lblNum.Text = Resources.TXT_STR_TABLE_NO;
            nudNum.SetBounds(90, 8, 80, 23);
            nudNum.Minimum = 0;
            nudNum.Maximum = 255;
            Label lblComment = new Label();
            lblComment.SetBounds(8, 41, 80, 16);
            lblComment.Text = Resources.TXT_COMMENT;
            txtComment.SetBounds(90, 38, 252, 23);
            picImage.SetBounds(90, 68, 128, 128);
            picImage.BorderStyle = BorderStyle.FixedSingle;
            picImage.SizeMode = PictureBoxSizeMode.Zoom;
            btnFile.SetBounds(226, 68, 116, 26);
            btnFile.Text = Resources.TXT_IMG + "...";
            btnFile.Click += btnFile_Click;
            btnOK.SetBounds(186, 206, 75, 26);
            btnOK.Text = "OK";
            btnOK.Click += btnOK_Click;
            btnCancel.SetBounds(267, 206, 75, 26);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { lblNum, nudNum, lblComment, txtComment, picImage, btnFile, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(350, 240);
            Text = Resources.PROP_PICTBL;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);

            // idx is used as a position in rows.Values, which is sorted by key. Any value outside
            // 0 to Count-1, such as -1, starts a new row.
            if (idx >= 0 && idx < rows.Count)
            {
                FPictureTable.picRow row = rows.Values[idx];
                nudNum.Value = row.Number;
                txtComment.Text = row.Comment;
                FileName = row.Path;
                ShowImage(row.GetFullPath());
            }
            else
            {
                // 新規は未使用の最小の番号から
                int n = 0;
                while (n < 255 && rows.Values.Any(r => r.Number == n)) n++;
                // With numbers 0, 1 and 3 already used, n stops at 2. The loop never passes 255,
                // so n always stays within nudNum's Maximum.
                nudNum.Value = n;
            }
        }

        private void ShowImage(string path)
        {
            picImage.Image = null;
            // An empty path leaves the preview blank, for a row that has no image.
            if (path.Length == 0) return;
            bool isRaster;
            int area = 0;
            // isRaster and area are filled by FromFile but not used here.
            picImage.Image = RGPImage.FromFile(path, picImage.Size, out isRaster, ref area, true, true);
        }

        private void btnFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "Image (*.png;*.jpg;*.jpeg;*.gif;*.bmp)|*.png;*.jpg;*.jpeg;*.gif;*.bmp";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // Only these four formats are accepted. Any other format shows an error and
                    // keeps the earlier choice, because _sourcePath is left unchanged.
                    switch (RGPImage.GetImageFormat(dlg.FileName))
                    {
                        case ImageFormatEnum.BMP:
                        case ImageFormatEnum.PNG:
                        case ImageFormatEnum.JPG:
                        case ImageFormatEnum.GIF:
                            _sourcePath = dlg.FileName;
                            ShowImage(_sourcePath);
                            break;
                        default:
                            DProperty.ShowErrorBox(this, Resources.ERR_NOTSUPPORT_FMT);
                            break;
                    }
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // There must be either a newly picked file or an existing file name. Without one, an
            // error is shown and the dialog stays open, since DialogResult is not set.
            if (_sourcePath.Length == 0 && FileName.Length == 0)
            {
                DProperty.ShowErrorBox(this, Resources.ERR_IMP_FILE_NOTFOUND);
                return;
            }
            if (_sourcePath.Length > 0)
            {
                // 取込みと同じく img＋GUID＋拡張子 の名前で imgList フォルダへ複写する
                DirectoryInfo dir = new DirectoryInfo(_ws.Loader.WorkPath + @"\imgList");
                if (!dir.Exists) dir.Create();
                // The new name is "img", then the GUID as 32 hex digits, then the source
                // extension; for example, a.png becomes img followed by the hex digits and ".png".
                string newFile = "img" + Guid.NewGuid().ToString().Replace("-", "") + Path.GetExtension(_sourcePath);
                // File.Copy does not overwrite, so it throws if the target already exists; a new
                // GUID makes that unlikely. The source file stays where it was.
                File.Copy(_sourcePath, Path.Combine(dir.FullName, newFile));
                FileName = newFile;
            }
            // btnOK has no DialogResult of its own, so setting it here is what closes the form,
            // and only after the checks and the copy succeed.
            DialogResult = DialogResult.OK;
        }
    }
}
