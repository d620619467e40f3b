/*
 * Edits one shared table of numbered pictures. Rows are loaded from the PictureTable database
 * table into _picRows, shown in a virtual list view with 64×64 thumbnails, and written back in one
 * transaction when OK is pressed. Each row names an image file in the workspace imgList folder.
 * Double-clicking opens DSelectPicture to add or edit a row, Delete removes the selected rows, and
 * Import or Export exchange the whole table with a folder through index.csv (Export also writes
 * index.html). After each change to _picRows, Init rebuilds the image list and list size so that
 * row position, image index and item index stay the same number.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Windows.Forms;
using System.Linq;
using belnofen.rgp30.RGPObject.UI;
using System.Runtime.InteropServices;
using belnofen.rgp30.RGPData;
using belnofen.rgp30.RGPObject.Properties;
namespace belnofen.rgp30.RGPObject
{
    /// <summary>
    /// 編集画面
    /// </summary>
    public partial class FPictureTable : Form
    {
        #region インスタンス
        //編集画面共通
        private static FPictureTable f;
        /// <summary>
        /// インスタンスの取得
        /// </summary>
        /// <param name="ws"></param>
        /// <returns></returns>
        public static FPictureTable GetForm(RGPWorkspace ws, UpdatedDelegate d)
        {
            // An open form is reused, and then ws and d are ignored: the form keeps the workspace
            // and callback it was created with.
            if ((f == null) || f.IsDisposed)
            {
                f = new FPictureTable(ws, d);
            }
            else
            {
                f.Activate();
            }
            return f;
        } 
        #endregion
        /// <summary>
        /// Raised after a successful save and close; it may be null, which is checked before the
        /// call.
        /// </summary>
        private UpdatedDelegate _Updated;
        /// <summary>
        /// _ws supplies the work folder for images; _db is the workspace database that the
        /// constructor reads and btnOK_Click rewrites.
        /// </summary>
        private RGPWorkspace _ws;
        private Database _db;
        /// <summary>
        /// One picture entry: Number is checked against 0–255 on import and save, Path is a bare
        /// file name inside the workspace imgList folder, and Option is set only by Import, which
        /// stores an empty dictionary there.
        /// </summary>
        public class picRow
        {
            public int Grp { get; set; }//常に0
            public int Number { get; set; }
            public string Path { get; set; } = "";

            /// <summary>
            /// フルパスを取得（存在しないときは空文字を返す）
            /// </summary>
            /// <returns></returns>
            public string GetFullPath()
            {
                // Uses the current workspace context rather than _ws; for example a Path of
                // "img1.png" resolves to WorkPath\imgList\img1.png.
                FileInfo _fi = new FileInfo(RGPWorkspace.GetContext().Loader.WorkPath + @"\imgList\" + Path);
                if (_fi.Exists)
                {
                    return _fi.FullName;
                }
                else
                {
                    return "";
                }
            }
            public string Comment { get; set; } = "";
            public object Option { get; set; }
        }
        /// <summary>
        /// The int key only fixes order. Code reads rows by position through Values, and that
        /// position is also the list item index and the image list index. Keys start at 0 and are
        /// not renumbered after RemoveAt, so they can have gaps.
        /// </summary>
        private SortedList<int, picRow> _picRows = new SortedList<int, picRow>();

        /// <summary>
        /// Does not call InitializeComponent; GetForm uses the constructor below.
        /// </summary>
        private FPictureTable()
        {
            //dumy
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ws"></param>
        private FPictureTable(RGPWorkspace ws, UpdatedDelegate d)
        {
            InitializeComponent();
            // Drops the sample item that InitializeComponent loads from resources, because the
            // list must hold no items before VirtualMode is switched on.
            lvMain.Items.Clear();
            _ws = ws;
            _db = ws.Database;
            _Updated = d;
            //
            lvMain.VirtualMode = true;
            // Items are produced on demand by LvMain_RetrieveVirtualItem; Init sets the real size.
            lvMain.VirtualListSize = 0;
            lvMain.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(LvMain_RetrieveVirtualItem);
		    // Only group 0 is read, ordered by Number, so the first display order follows picture
		    // numbers; rows are keyed 0, 1, 2… in read order.
		    using (CursorEx _cur = _db.GetCursorEx("select Grp, Number, Path, Comment from PictureTable where Grp=0 order by Number"))
            {
                int _i = 0;
                foreach (DataRow _dr in _cur.Table.Rows)
                {
                    picRow _pr = new picRow();
                    // Grp is not read from the query, so it stays at its default of 0. A Number
                    // that DBInt cannot read becomes -1, which btnOK_Click rejects as out of
                    // range.
                    _pr.Number = Database.DBInt(_dr["number"], -1);
                    _pr.Path = Database.DBString(_dr["Path"], "");
                    _pr.Comment = Database.DBString(_dr["Comment"], "");
                    _picRows.Add(_i++, _pr);
                }
            }

            // Must run after _picRows is filled, so that thumbnails and list size match the rows.
            Init();
        }
        private void Init()
        {
            // Rebuilding from empty and adding in Values order keeps image i equal to row i. This
            // also drops the image that InitializeComponent loaded from resources.
            imgList.Images.Clear();
            DirectoryInfo _dir = new DirectoryInfo(_ws.Loader.WorkPath + @"\imgList");
            // If the folder is missing no thumbnails are added, but the list size is still set
            // below.
            if (_dir.Exists)
            {
                foreach (picRow _pr in _picRows.Values)
                {
                    string _path = _dir.FullName + @"\" + _pr.Path;
                    bool _isFirst;
                    int _frameIndex = 0;
                    using (Image _img = RGPImage.FromFile(_path, new Size(64, 64), out _isFirst, ref _frameIndex, true, false))
                    {
                        // Keys have the form K12 for Number 12; the list view in this file selects
                        // images by index, not by key.
                        imgList.Images.Add($"K{_pr.Number}", _img);
                    }
                }
            }

            int _size = _picRows.Count;
            // One extra placeholder item for adding is shown while there are fewer than 1024 rows.
            // For example, 3 rows give 4 items, the last being the "*" row; at 1024 rows the size
            // stays 1024 with no placeholder.
            if (_size < 1024)
            {
                _size++;
            }
            lvMain.VirtualListSize = _size;
        }
        //フォルダ内の不要なファイルを掃除する
        private void RemoveUnnecessary()
        {
            // Also empties the image list; btnOK_Click calls this only just before closing the
            // form.
            imgList.Images.Clear();
            DirectoryInfo _dir = new DirectoryInfo(_ws.Loader.WorkPath + @"\imgList");
            if (_dir.Exists)
            {
                //指定外のファイルを綺麗にする
                FileInfo[] _fis = _dir.GetFiles();
                List<string> _names = new List<string>();
                foreach (picRow _pr in _picRows.Values)
                {
                    // Names are compared in upper case on both sides, so a file "A.PNG" is kept
                    // for a row whose Path is "a.png".
                    _names.Add(_pr.Path.ToUpper());
                }
                foreach (FileInfo _fi in _fis)
                {
                    // Each file not named by a row is deleted, including files that Import copied
                    // in for rows that were later removed or replaced.
                    if (!_names.Contains(_fi.Name.ToUpper()))
                    {
                        _fi.Delete();
                    }
                }
            }
        }
        private void Export(string path)
        {
            // Any failure while writing or copying ends the export with an error message; files
            // already written stay in the folder.
            try
            {
                //存在するファイルだけ画像をコピーして一覧に載せる
                using (StreamWriter sw = new StreamWriter(Path.Combine(path, "index.csv"), false, Encoding.UTF8))
                {
                    // Both index files are written in UTF-8 and replace earlier ones, since append
                    // is false.
                    using (StreamWriter sw2 = new StreamWriter(Path.Combine(path, "index.html"), false, Encoding.UTF8))
                    {
                        sw2.WriteLine("<!DOCTYPE html>");
                        sw2.WriteLine("<html>");
                        sw2.WriteLine("<head>");
                        sw2.WriteLine("<meta charset =\"UTF-8\" >");
                        sw2.WriteLine("<meta http-equiv=\"X-UA-Compatible\" content=\"IE=edge\">");
                        sw2.WriteLine("<title>Picture List</title>");
                        sw2.WriteLine("</head>");

                        sw2.WriteLine("<body>");

                        sw2.WriteLine("<header style=\"background-color: rgb(0, 146, 73); color: white; \">");
                        sw2.WriteLine("<p style=\"text-align: center\">Picture List</p>");
                        sw2.WriteLine("</header>");

                        sw2.WriteLine("<section>");

                        sw2.WriteLine("<table border=\"1px\">");

                        sw2.WriteLine("<tr><th>Number</th><th>Picture</th><th>File</th><th>Comment</th></tr>");
                        foreach (picRow _pr in _picRows.Values)
                        {
                            // The CSV gets a Number,"Path","Comment" line for every row, which is
                            // the layout Import reads back; the HTML table lists only rows whose
                            // image file exists.
                            sw.WriteLine($"{_pr.Number},\"{_pr.Path}\",\"{_pr.Comment}\"");
                            FileInfo _fiIn = new FileInfo(_pr.GetFullPath());
                            if (_fiIn.Exists)
                            {
                                // CopyTo without overwrite throws if the target already holds a
                                // file of that name; tbtnExport_Click empties the folder first.
                                // The copy keeps the workspace file name that the CSV refers to.
                                _fiIn.CopyTo(Path.Combine(path, _fiIn.Name));
                                sw2.WriteLine("<tr>");
                                sw2.Write("<td>");
                                sw2.Write($"{_pr.Number}");
                                sw2.WriteLine("</td>");
                                sw2.Write("<td>");
                                // The image is referenced by its bare file name, so the page finds
                                // the copies when opened from the export folder.
                                sw2.Write($"<image src=\"{_pr.Path}\" width=\"128px\" height=\"128px\" >");
                                sw2.WriteLine("</td>");
                                sw2.Write("<td>");
                                sw2.Write($"{_pr.Path}");
                                sw2.WriteLine("</td>");
                                sw2.Write("<td>");
                                sw2.Write($"{_pr.Comment}");
                                sw2.WriteLine("</td>");
                                sw2.WriteLine("</tr>");
                            }

                        }

                        sw2.WriteLine("</table>");


                        sw2.WriteLine("</section>");

                        sw2.WriteLine("<footer style=\"background-color: rgb(0, 146, 73); color: white; \">");
                        sw2.WriteLine("<p style=\"text-align: center\">Sample Industries</p>");
                        sw2.WriteLine("</footer>");
                        sw2.WriteLine("");

                        sw2.WriteLine("</body>");
                        sw2.WriteLine("</html>");

                        sw2.WriteLine("");
                    }
                }
                MessageBox.Show(
            this,
            string.Format(Resources.MSG_SUCCESS_EXPORT),
            "RGP-Designer",
            MessageBoxButtons.OK,
            MessageBoxIcon.Information);
            }
            catch (System.Exception _ex)
            {
                MessageBox.Show(
            this,
            string.Format(Resources.MSG_FAIL_EXPORT,_ex.Message),
            "RGP-Designer",
            MessageBoxButtons.OK,
            MessageBoxIcon.Error);

            }
        }
        private void Import(string path)
        {
            // The folder must hold index.csv in the layout Export writes; image paths in it are
            // relative to that same folder.
            string _file = Path.Combine(path, "index.csv");
            if (!File.Exists(_file))
            {
                MessageBox.Show(
            this,
            Resources.MSG_INDEX_NOTFOUND,
            "RGP-Designer",
            MessageBoxButtons.OK,
            MessageBoxIcon.Error);
                return;
            }
            // Records that pass every check are gathered in _imgs, and _picRows is replaced only
            // when the whole file has no error.
            List<picRow> _imgs = new List<picRow>();
            List<string> _errors = new List<string>();
            Int32 _line = 0;
            try
            {

                // Quoted fields are supported, so a quoted comment containing commas survives;
                // white space around fields is trimmed.
                using (var reader = new Microsoft.VisualBasic.FileIO.TextFieldParser(_file, Encoding.UTF8))
                {
                    reader.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;
                    reader.SetDelimiters(new string[] { "," });
                    reader.TrimWhiteSpace = true;
                    reader.HasFieldsEnclosedInQuotes = true;

                    while (!reader.EndOfData)
                    {
                        // _line counts records read, and error messages report that count.
                        _line++;
                        bool _hasError = false;
                        string[] line = reader.ReadFields();
                        picRow _img = new picRow();
                        _img.Option = new Dictionary<string, object>();
                        int _number;
                        // A record with fewer than three fields makes line[1] or line[2] throw,
                        // and the outer catch reports that as a general import error.
                        if (Int32.TryParse(line[0], out _number))
                        {
                            _img.Number = _number;
                            _img.Path = line[1];
                            _img.Comment = line[2];
                            // Same limits as btnOK_Click: Number 0–255 and a comment of at most
                            // 255 characters that IsGeneralStr accepts. Duplicate numbers are not
                            // checked here, but saving rejects them.
                            if (_img.Number < 0 || _img.Number > 255)
                            {
                                _errors.Add($"Line{_line}: {Resources.ERR_IMP_OUTOF_NUM}");
                                _hasError = true;
                            }
                            if (_img.Comment.Length > 255)
                            {
                                _errors.Add($"Line{_line}: {Resources.ERR_IMP_TOOLONG_CMNT}");
                                _hasError = true;
                            } else if (!RGPTools.IsGeneralStr(_img.Comment))
                            {
                                _errors.Add($"Line{_line}: {Resources.ERR_IMP_INVALID_CMNT}");
                                _hasError = true;
                            }
                            //開けるかどうか
                            FileInfo _fiIn = new FileInfo(Path.Combine(path, _img.Path));
                            if (!_fiIn.Exists)
                            {
                                //ファイルがない
                                _errors.Add($"Line{_line}: {Resources.ERR_IMP_FILE_NOTFOUND}");
                                _hasError = true;
                            }
                            else
                            {
                                bool _isFirst;
                                int _frameIndex=0;
                                try
                                {
                                    // Loading a 16×16 version checks that the file can be opened;
                                    // the image is disposed at once.
                                    RGPImage.FromFile(_fiIn.FullName, new Size(16, 16), out _isFirst, ref _frameIndex, false, true).Dispose();

                                    // The format is checked only when FromFile sets _isFirst; BMP,
                                    // PNG, JPG and GIF are accepted.
                                    if (_isFirst)
                                    {
                                        //対応形式以外はNG
                                        ImageFormatEnum _imgFormat = RGPImage.GetImageFormat(_fiIn.FullName);
                                        switch (_imgFormat)
                                        {
                                            case ImageFormatEnum.BMP:
                                            case ImageFormatEnum.PNG:
                                            case ImageFormatEnum.JPG:
                                            case ImageFormatEnum.GIF:
                                                break;
                                            default:
                                                _errors.Add($"Line{_line}: {Resources.ERR_IMP_INVALID_FORMAT}");
                                                _hasError = true;
                                                break;
                                        }
                                    }
                                }
                                catch (System.Exception _ex)
                                {
                                    _errors.Add($"Line{_line}: {Resources.ERR_IMP_UNKNOWN} ({_ex.Message})");
                                    _hasError = true;
                                }
                            }
                        }
                        else
                        {
                            _errors.Add($"Line{_line}: {Resources.ERR_IMP_INVALID_NUM}");
                            _hasError = true;
                        }
                        // A record with any error is left out, and each of its errors is still
                        // counted.
                        if (!_hasError)
                        {
                            _imgs.Add(_img);
                        }
                    }
                }

                // All or nothing: a single bad record leaves _picRows and the imgList folder
                // unchanged.
                if (_errors.Count == 0)
                {
                    DirectoryInfo _dirWorkImg = new DirectoryInfo(RGPWorkspace.GetContext().Loader.WorkPath + @"\imgList");
                    if (!_dirWorkImg.Exists)
                    {
                        _dirWorkImg.Create();
                    }

                    // Files of the replaced rows stay in imgList until a successful OK runs
                    // RemoveUnnecessary; nothing is written to the database here.
                    _picRows.Clear();
                    int _i = 0;
                    foreach (picRow _pr in _imgs)
                    {
                        FileInfo _fiIn = new FileInfo(Path.Combine(path, _pr.Path));
                        string _ext = _fiIn.Extension;
                        // The new name is "img", then the 32 hex digits of a GUID, then the
                        // original extension, so imported copies do not clash with existing files,
                        // and two records naming the same file get separate copies.
                        string _newFile = "img" + System.Guid.NewGuid().ToString().Replace("-", "") + _ext;
                        _fiIn.CopyTo(Path.Combine(_dirWorkImg.FullName, _newFile));
                        _pr.Path = _newFile;
                        _picRows.Add(_i++, _pr);
                    }
                    // Rebuilds thumbnails and list size for the new rows before the list repaints.
                    Init();
                    MessageBox.Show(
                this,
                "Complete.",
                "RGP-Designer",
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
                    lvMain.Refresh();

                }
                else
                {
                    StringBuilder _sb = new StringBuilder();
                    // At most 10 errors are listed: after the tenth line _ei is 10 and the loop
                    // stops.
                    int _ei = 0;
                    foreach (string _e in _errors)
                    {
                        _sb.AppendLine(_e);
                        _ei++;
                        if (_ei > 9)
                        {
                            break;
                        }
                    }
                    // With 14 errors the message shows the first 10 and the count 10; with 3
                    // errors it shows all 3 and the count 3.
                    if (_errors.Count > 9)
                    {
                        MessageBox.Show(
                    this,
                    string.Format(Resources.ERR_LOGIN_ONE_OR_MORE1, 10,_sb.ToString()),
                    "RGP-Designer",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show(
                        this,
                        string.Format(Resources.ERR_LOGIN_ONE1, _errors.Count,_sb.ToString()),
                        "RGP-Designer",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);

                    }
                }
            }
            catch (System.Exception _ex)
            {
                MessageBox.Show(
            this,
            Resources.ERR_IMP + Environment.NewLine + _ex.Message,
            "RGP-Designer",
            MessageBoxButtons.OK,
            MessageBoxIcon.Error);
            }

        }
        private void LvMain_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            ListViewItem _lvi = new ListViewItem();
            // Indexes below the row count map to _picRows by position; the one index past the end
            // is the placeholder for adding.
            if (e.ItemIndex < _picRows.Count)
            {
                // Depends on Init having added images in the same order as _picRows.Values.
                _lvi.ImageIndex = e.ItemIndex;
                _lvi.Tag = _picRows.Values[e.ItemIndex].Path;
                _lvi.BackColor = Color.White;
                // Columns after the picture are the 1-based position, Number and Comment;
                // lvMain_KeyDown parses the position text to tell real rows from the placeholder.
                _lvi.SubItems.Add((e.ItemIndex + 1).ToString());
                _lvi.SubItems.Add(_picRows.Values[e.ItemIndex].Number.ToString());
                _lvi.SubItems.Add(_picRows.Values[e.ItemIndex].Comment);
            }
            else
            {
                // Tag "*" marks the placeholder; lvMain_DoubleClick checks it to choose between
                // adding and editing.
                _lvi.Tag = "*";
                _lvi.BackColor = Color.LightYellow;
                _lvi.SubItems.Add("*");
                _lvi.SubItems.Add("*");
                _lvi.SubItems.Add("");
            }

            e.Item = _lvi;
            e.Item.Selected = false;
        }

        private void lvMain_DoubleClick(object sender, EventArgs e)
        {
            // Acts only when exactly one item is selected.
            if (lvMain.SelectedIndices.Count == 1)
            {
                ListViewItem _lvi = lvMain.Items[lvMain.SelectedIndices[0]];
                // -1 is passed to the dialog for the placeholder; an existing row passes its
                // position.
                int _index = -1;
                if (_lvi.Tag.ToString() != "*")
                {
                    //既存
                    _index = _lvi.Index;
                }
                else
                {
                    // The placeholder sits at index 256 only when 256 rows exist, the most that
                    // unique numbers 0–255 allow, so no further row is added.
                    if (_lvi.Index == 256)
                    {
                        return;
                    }
                    //新規
                }

                // The dialog receives the live _picRows list; the chosen number, file name and
                // comment are read from its controls only after OK.
                using (DSelectPicture _d = new DSelectPicture(_ws,_picRows, _index))
                {
                    if (_d.ShowDialog() == DialogResult.OK)
                    {
                        if (_lvi.Tag.ToString() == "*")
                        {
                            picRow _pr = new picRow();
                            _pr.Grp = 0;
                            _pr.Number = (int)_d.nudNum.Value;
                            _pr.Path = _d.FileName;
                            _pr.Comment = _d.txtComment.Text;
                            // The new row takes the key after the highest one, so it appears just
                            // above the placeholder.
                            _picRows.Add(_picRows.Count == 0 ? 0 : _picRows.Keys[_picRows.Count - 1] + 1, _pr);
                        }
                        else
                        {
                            //更新する
                            _picRows.Values[_lvi.Index].Grp = 0;
                            // picRow is a class, so these assignments change the stored row in
                            // place.
                            _picRows.Values[_lvi.Index].Number = (int)_d.nudNum.Value;
                            _picRows.Values[_lvi.Index].Path = _d.FileName;
                            _picRows.Values[_lvi.Index].Comment = _d.txtComment.Text;
                        }
                        // Refreshes thumbnails and list size; after an add the placeholder moves
                        // down by one.
                        Init();
                    }
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The transaction starts before validation, so every path below either commits or
            // rolls back.
            _db.BeginTran();
            try
            {
                StringBuilder _errors = new StringBuilder();
                Int32 _ErrorCount = 0;
                Int32 _rownum = 0;
                List<int> _checkNumerics = new List<int>();
                foreach (picRow _pr in _picRows.Values)
                {
                    _rownum++;
                    try
                    {
                        // Number must lie in 0–255 and be unique across all rows; the messages
                        // name the column by its header text.
                        if (_pr.Number < 0 || _pr.Number > 255)
                        {
                            throw new RGPException(string.Format(Resources.ERR_OUTOFRANGE_STR0, lvMain.Columns[2].Text));
                        }
                        if (_checkNumerics.Contains(_pr.Number))
                        {
                            throw new RGPException(string.Format(Resources.ERR_DUP_STR0, lvMain.Columns[2].Text));
                        }
                        _checkNumerics.Add(_pr.Number);

                        if (!RGPTools.IsGeneralStr(_pr.Comment))
                        {
                            throw new RGPException(Resources.ERR_NOTSUPPORT_STR);
                        }
                        if (_pr.Comment.Length > 255)
                        {
                            throw new RGPException(string.Format(Resources.ERR_TOOLONG_STR0, lvMain.Columns[3].Text));
                        }
                    }
                    catch (RGPException _ex)
                    {
                        // Each error is prefixed with the 1-based row number padded to three
                        // digits, e.g. "007: …"; collection stops after the tenth error.
                        _errors.AppendLine($"{_rownum.ToString("000")}: {_ex.Message}");
                        _ErrorCount++;
                        if (_ErrorCount > 9)
                        {
                            break;
                        }
                    }
                    catch (System.Exception _ex)
                    {
                        _errors.AppendLine($"{_rownum.ToString("000")}: {_ex.Message}");
                        _ErrorCount++;
                        if (_ErrorCount > 9)
                        {
                            break;
                        }
                    }

                }
                // Ten errors means more may exist, so the "one or more" message is used, with the
                // count shown as 10.
                if (_ErrorCount > 9)
                {
                    //トランザクションをもとに戻す
                    _db.RollbackTran();
                    DProperty.ShowErrorBox(this, string.Format(Resources.ERR_LOGIN_ONE_OR_MORE1, _ErrorCount, _errors.ToString()));
                    // Resetting DialogResult undoes the OK result that btnOK assigns through its
                    // DialogResult property, so the form stays open for corrections.
                    DialogResult = DialogResult.None;
                }
                else if (_ErrorCount > 0)
                {
                    //トランザクションをもとに戻す
                    _db.RollbackTran();
                    DProperty.ShowErrorBox(this, string.Format(Resources.ERR_LOGIN_ONE1, _ErrorCount, _errors.ToString()));
                    DialogResult = DialogResult.None;
                }
                else
                {
                    // The whole table is deleted, not only group 0, and every row is then inserted
                    // again in _picRows order, all inside one transaction.
                    _db.Execute("delete * from PictureTable");
                    foreach (picRow _pr in _picRows.Values)
                    {
                        _db.Execute("insert into [PictureTable] ([Grp], [Number], [Path], [Comment]) values (?,?,?,?)", _pr.Grp, _pr.Number, _pr.Path, _pr.Comment);
                    }
                    _db.CommitTran();
                    DialogResult = DialogResult.OK;
                }
            }
            catch (System.Exception _ex)
            {
                //トランザクションをもとに戻す
                _db.RollbackTran();
                DProperty.ShowErrorBox(this, _ex.Message);
                DialogResult = DialogResult.None;
            }

            // Unreferenced image files are deleted only after the commit, so a failed save keeps
            // every file the saved rows name; then the form closes and the callback runs.
            if (DialogResult == DialogResult.OK)
            {
                RemoveUnnecessary();
                Close();
                if (_Updated != null)
                {
                    _Updated();
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Nothing is saved; files that Import copied into imgList stay there until a later
            // successful OK removes the unreferenced ones.
            Close();
        }

        private void lvMain_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Delete)
            {
                bool _hasRemoved = false;
                // The position column parses as a number only for real rows; the placeholder shows
                // "*" and is skipped.
                SortedList<int, int> _l = new SortedList<int, int>();
                foreach (int _i in lvMain.SelectedIndices)
                {
                    int @_n;
                    if (Int32.TryParse(Database.DBString(lvMain.Items[_i].SubItems[1].Text,""), out _n))
                    {
                        _l.Add(_i, _i);
                        _hasRemoved = true;
                    }
                }
                // Removing from the highest position down keeps lower positions valid; selecting
                // positions 1 and 3 removes 3 first, then 1.
                for (int _j = _l.Count-1; _j >=0; _j--)
                {
                    _picRows.RemoveAt(_l.Values[_j]);
                }
                if (_hasRemoved)
                {
                    // Rebuilds thumbnails so each image index matches the shifted rows; the
                    // removed rows' files stay on disk until a successful OK.
                    Init();
                }

            }
        }

        private void tbtnImport_Click(object sender, EventArgs e)
        {
            if(dlgFolder.ShowDialog(this)== DialogResult.OK)
            {
                Import(dlgFolder.SelectedPath);
            }
        }

        private void tbtnExport_Click(object sender, EventArgs e)
        {
            if (dlgFolder.ShowDialog(this) == DialogResult.OK)
            {
                DirectoryInfo _di = new DirectoryInfo(dlgFolder.SelectedPath);
                // A non-empty target folder is emptied after confirmation so the exported files
                // cannot clash with existing ones; cancelling or a failed delete stops the export.
                if ((_di.GetFiles().Length > 0) || (_di.GetDirectories().Length > 0))
                {
                    if (MessageBox.Show(this,
                        string.Format(Resources.MSG_PRE_EXPORT, _di.Name),
                        "RGP-Designer",
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                        //削除開始
                        try
                        {
                            FileInfo[] _fis = _di.GetFiles();
                            for (int _i = _fis.Length - 1; _i >= 0; _i--)
                            {
                                _fis[_i].Delete();
                            }
                            DirectoryInfo[] _dis = _di.GetDirectories();
                            for (int _i = _dis.Length - 1; _i >= 0; _i--)
                            {
                                // Subfolders are removed with their contents, so the folder is
                                // left fully empty before Export writes into it.
                                RGPTools.DeleteDirRecursive(_dis[_i].FullName);
                            }
                        }
                        catch (System.Exception _ex)
                        {
                            MessageBox.Show(this,
                                string.Format(Resources.MSG_FAIL_REMOVE_FILE, _ex.Message),
                                "RGP-Designer",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                Export(_di.FullName);
            }
        }
    }
}
