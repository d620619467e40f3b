/*
 * Lets the user pick an image for an RGPImage from three sources: a file opened from disk, a grid
 * of built-in icons (dgPic), or the project's picture table shown in the virtual list view lvMain.
 * Every source writes into the working copy _rimg and refreshes the picSelect preview. The hidden
 * lblNumber holds the chosen picture-table number, or -1 when the image comes from a file or an
 * icon. btnOK_Click copies that number into _rimg, and the caller reads the result through Image
 * after the dialog closes. Tabs and handlers share _rimg, _picRows and lblNumber, so each handler
 * reads what the previous one left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using belnofen.rgp30.RGPArchive;
using belnofen.rgp30.RGPData;
using belnofen.rgp30.RGPObject.Properties;

namespace belnofen.rgp30.RGPObject.UI
{
    public partial class DSelectImage : Form
    {
        /// <summary>
        /// Working copy that all tabs edit; it stays null when the constructor gets a null rimg.
        /// </summary>
        private RGPImage _rimg;
        /// <summary>
        /// Path of the image passed in, or "" when there is none; DSelectImage_Shown uses it to
        /// move to the matching icon cell.
        /// </summary>
        private string impath = "";
        /// <summary>
        /// Picture-table rows keyed by load position 0, 1, 2…, so a key equals both the list view
        /// item index and the image list index.
        /// </summary>
        private readonly SortedList<int, FPictureTable.picRow> _picRows = new SortedList<int, FPictureTable.picRow>();
        /// <summary>
        /// Size at which icons and chosen files are rendered.
        /// </summary>
        private Size _size;

        public DSelectImage(RGPImage rimg, Size size)
        {
            InitializeComponent();
            lblNumber.Visible = false;
            _size = size;
            // Called before the grid is built because it reads the database and fills lvMain and
            // imgList.
            InitPicTable();

            #region dgPic
            // The designer's two columns are replaced by five: a number, two hidden icon names,
            // and the two icon images.
            dgPic.Columns.Clear();
            dgPic.AutoGenerateColumns = false;

            var col00 = new DataGridViewTextBoxColumn();
            col00.Width = 24;
            col00.Frozen = true;
            col00.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgPic.Columns.Add(col00);

            var col01 = new DataGridViewTextBoxColumn();
            col01.Visible = false;
            dgPic.Columns.Add(col01);

            var col02 = new DataGridViewTextBoxColumn();
            col02.Visible = false;
            dgPic.Columns.Add(col02);

            var col11 = new DataGridViewImageColumn();
            col11.ImageLayout = DataGridViewImageCellLayout.Zoom;
            dgPic.Columns.Add(col11);

            var col12 = new DataGridViewImageColumn();
            col12.ImageLayout = DataGridViewImageCellLayout.Zoom;
            dgPic.Columns.Add(col12);

            // A hidden zero-height row comes first, so icon rows start at index 1.
            dgPic.RowCount++;
            dgPic.Rows[dgPic.RowCount - 1].Height = 0;
            dgPic.Rows[dgPic.RowCount - 1].Visible = false;

            int num = 1;

            // i runs A, C, E … Q (nine letters) and j runs 1–6, giving 54 rows; e.g. row "01"
            // pairs icon_A_1 with icon_B_1, and row "54" pairs icon_Q_6 with icon_R_6.
            for (char i = 'A'; i < ('S'); i += (char)2)
            {
                for (int j = 1; j < 7; j++)
                {
                    string icon1 = string.Format("icon_{0}_{1}", i, j);
                    string icon2 = string.Format("icon_{0}_{1}", (char)(i + 1), j);

                    dgPic.RowCount++;
                    dgPic.Rows[dgPic.RowCount - 1].Height = 40;
                    dgPic.Rows[dgPic.RowCount - 1].Cells[0].Value = num.ToString("00");
                    dgPic.Rows[dgPic.RowCount - 1].Cells[1].Value = icon1;
                    dgPic.Rows[dgPic.RowCount - 1].Cells[2].Value = icon2;
                    dgPic.Rows[dgPic.RowCount - 1].Cells[3].Value = RGPImage.FromInternal(icon1, null).GetImage(_size);
                    dgPic.Rows[dgPic.RowCount - 1].Cells[4].Value = RGPImage.FromInternal(icon2, null).GetImage(_size);

                    num++;
                }
            }
            #endregion

            if (rimg != null)
            {
                // Only the parts are taken from rimg here; path and number are copied below.
                _rimg = new RGPImage(rimg.RGPParts);

                if (rimg.GetImage(_size) != null)
                    picSelect.Image = rimg.GetImage(picSelect.Size).Clone() as Image;

                _rimg.Path = impath = rimg.Path;
                _rimg.Number = rimg.Number;
                lblNumber.Value = rimg.Number;

                // Opens on the picture-table tab when the image has a table number, and on the
                // icon tab otherwise.
                tabc.SelectedIndex = (rimg.Number != -1) ? 1 : 0;
            }

            var model = RGPWorkspace.GetContext().Project.Model;

            // These models get no picture-table tab.
            if (model == ModelEnum.RGP30_N || model == ModelEnum.RGP6_N)
                tabc.TabPages.RemoveAt(1);
        }

        public RGPImage Image
        {
            // Returns a copy, so later changes by the caller don't reach the dialog's state.
            get { return _rimg.Copy(); }
            set { _rimg = value; }
        }

        private void InitPicTable()
        {
            // The designer adds one item; a list view must have no items before virtual mode is
            // switched on.
            lvMain.Items.Clear();
            var context = RGPWorkspace.GetContext();
            var cnn = context.Database;


            lvMain.VirtualMode = true;
            lvMain.VirtualListSize = 0;
            lvMain.RetrieveVirtualItem += LvMain_RetrieveVirtualItem;

            using (var cur = RGPWorkspace.GetContext().Database.GetCursorEx(
                "select Grp, Number, Path, Comment from PictureTable" +
                " where Grp=0" +
                " order by Number"))
            {
                int idx = 0;
                
                foreach (DataRow row in cur.Table.Rows)
                {
                    var p = new FPictureTable.picRow();
                    // Null columns fall back to -1 for the number and "" for text.
                    p.Number = Database.DBInt(row["number"], -1);
                    p.Path = Database.DBString(row["Path"], "");
                    p.Comment = Database.DBString(row["Comment"], "");

                    this._picRows.Add(idx++, p);
                }
            }

            this.imgList.Images.Clear();

            // Thumbnails load only when the imgList folder exists; otherwise the list view items
            // show no picture.
            var dir = new DirectoryInfo(context.Loader.WorkPath + @"\imgList");
            if (dir.Exists)
            {
                foreach (var c in _picRows.Values)
                {
                    Image img;
                    string fp = dir.FullName + @"\" + c.Path;

                    bool issvg;
                    int area = 0;
                    img = RGPImage.FromFile(fp, new Size(64, 64), out issvg, ref area, isSum:true);
                    // Images are added in _picRows order, and LvMain_RetrieveVirtualItem looks
                    // them up by index, so the two orders must match.
                    imgList.Images.Add(string.Format("K{0}", c.Number), img);

                }
            }

            int size = this._picRows.Count;
            // The size is set last, so items are requested only after rows and images are loaded.
            lvMain.VirtualListSize = size;
        }

        private void LvMain_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            var item = new ListViewItem();

            // An index past the loaded rows gets an empty item.
            if (e.ItemIndex < _picRows.Count)
            {
                item.ImageIndex = e.ItemIndex;
                item.Tag = _picRows.Values[e.ItemIndex].Path;
                item.BackColor = Color.White;
                item.SubItems.Add(_picRows.Values[e.ItemIndex].Number.ToString());
                item.SubItems.Add(_picRows.Values[e.ItemIndex].Comment);
            }

            e.Item = item;
            e.Item.Selected = false;
        }

        private void DSelectImage_Load(object sender, EventArgs e)
        {
            // Finds the list position of the row whose number equals the current image's number,
            // then selects it.
            int n = -1;
            foreach (var p in _picRows)
            {
                if (_rimg != null && p.Value.Number == _rimg.Number)
                {
                    n = p.Key;
                    break;
                }
            }
            if (n != -1)
            {
                lvMain.SelectedIndices.Clear();
                lvMain.SelectedIndices.Add(n);
            }
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            dlgOpen.Filter =
                "Image Files(*.BMP; *.JPG; *.JPEG; *.PNG)|*.BMP; *.JPG; *.JPEG; *.PNG"
                + "|Image Files(*.SVG)|*.SVG"
                + "| All files(*.*)|*.*";
            if (dlgOpen.ShowDialog(this) == DialogResult.OK)
            {
                string fileName = dlgOpen.FileName;

                int area = 0;

                try
                {
                    // A GIF goes through the exception path, so it gets the same error box as a
                    // failed load.
                    if (RGPImage.IsGif(fileName))
                        throw new RGPException(Resources.ERR_NOTSUPPORT_FMT);

                    bool issvg;

                    using (Image image = RGPImage.FromFile(fileName, _size, out issvg, ref area, false))
                    {
                        if (image != null)
                        {
                            // The file is stored through BackupImage, and its returned path is
                            // kept; Number -1 marks a non-table image.
                            _rimg.Path = RGPWorkspace.BackupImage(fileName, image, issvg, _size);
                            _rimg.Area = area;
                            _rimg.Number = -1;
                        }
                        else
                        {
                            // Resets the form result to None and leaves _rimg unchanged.
                            DialogResult = DialogResult.None;
                            return;
                        }

                    }

                    lblNumber.Value = -1;
                }
                catch (Exception exc)
                {
                    DProperty.ShowErrorBox(this, exc.Message);
                    DialogResult = DialogResult.None;
                    return;
                }
            }

            // Also reached when the file dialog is cancelled; the preview is refreshed only while
            // no table picture is chosen.
            if (_rimg != null && lblNumber.Value == -1)
            {
                picSelect.SizeMode = PictureBoxSizeMode.Zoom;

                var img = _rimg.GetImage(_size);

                // The hash is reset first, so an image that fails to render keeps no stale hash.
                _rimg.HashString = "";

                if (img != null)
                    _rimg.HashString = RGPImage.GetImageHash(img);

                picSelect.Image = img;
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            _rimg.Clear();
            lblNumber.Value = -1;

            picSelect.Image = _rimg.GetImage(_size);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Stores the table number, or -1; the button's DialogResult.OK then closes the dialog.
            _rimg.Number = lblNumber.Value;
        }

        private void DSelectImage_Shown(object sender, EventArgs e)
        {
            if (impath == "")
            {
                // With no stored path, no cell is current.
                dgPic.CurrentCell = null;
                return;
            }

            // Only paths with exactly one colon are matched, using the part after it.
            var st = impath.Split(':');

            if (st.Length == 2)
            {
                for (int i = 0; i < dgPic.Rows.Count; i++)
                {
                    for (int j = 0; j < 2; j++)
                    {
                        // Compares columns 0 and 1 of each row with that part, and on a match
                        // makes the cell two columns to the right current.
                        if ((string)dgPic[j, i].Value == st[1])
                            dgPic.CurrentCell = dgPic[j + 2, i];
                    }
                }
            }
        }

        private void dgPic_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MessageBox.Show(this, e.Exception.Message);
        }

        private void dgPic_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Image columns 3 and 4 map to the hidden name columns 1 and 2; e.g. entering column 4
            // of row 1 reads "icon_B_1".
            int col = e.ColumnIndex - 2;

            // Only image cells replace _rimg; entering the number column leaves it unchanged.
            if (dgPic[e.ColumnIndex, e.RowIndex].Value.GetType() == typeof(Bitmap))
            {
                // The new internal image keeps the current parts.
                _rimg = RGPImage.FromInternal((string)dgPic[col, e.RowIndex].Value, _rimg?.RGPParts);
                lblNumber.Value = -1;
            }

            if (_rimg != null && lblNumber.Value == -1)
            {
                picSelect.SizeMode = PictureBoxSizeMode.Zoom;
                picSelect.Image = _rimg.GetImage(_size);
            }

        }

        private void lvMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvMain.SelectedIndices.Count == 1)
            {
                var n = lvMain.SelectedIndices[0];
                // Keys equal list positions, so at most one row matches.
                var vv = _picRows.Where(o => (o.Key == n)).ToList();
                if (vv.Count == 1)
                {
                    this._rimg.Number = vv[0].Value.Number;
                    this._rimg.Path = vv[0].Value.Path;

                    bool issvg;
                    int area = 0;

                    // Loaded at the preview box's size; lblNumber then takes the table number,
                    // which btnOK_Click stores.
                    this.picSelect.Image = RGPImage.FromFile(vv[0].Value.GetFullPath(), this.picSelect.Size, out issvg, ref area, isSum:true);

                    lblNumber.Value = _rimg.Number;

                }

            }
        }
    }
}
