/*
 * Edits group 0 of the StringTable table as a grid of number and text rows, through a single
 * shared window handed out by GetForm. The constructor loads group 0 sorted by number, and a new
 * grid row is prefilled with the number after the largest one. On OK, the pending edit is
 * committed and Save checks every row. Only when all rows pass does it replace group 0 in one
 * transaction and mark the workspace dirty. The delegate passed to GetForm is then called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using belnofen.rgp30.RGPData;
using belnofen.rgp30.RGPObject.Properties;
namespace belnofen.rgp30.RGPObject
{
    /// <summary>
    /// 文字列テーブル編集画面 (table StringTable, group 0: Number, Text; read by GetTextList)
    /// </summary>
    public partial class FStringTable : Form
    {
        #region インスタンス
        //編集画面共通
        private static FStringTable f;
        /// <summary>
        /// インスタンスの取得
        /// </summary>
        /// <param name="ws"></param>
        /// <returns></returns>
        public static FStringTable GetForm(RGPWorkspace ws, UpdatedDelegate d)
        {
            // The delegate is stored only when a new instance is built; a call that reuses the
            // open window ignores d.
            if ((f == null) || f.IsDisposed)
            {
                f = new FStringTable(ws, d);
            }
            else
            {
                f.Activate();
            }
            return f;
        }
        #endregion
        /// <summary>
        /// May be null; it is called only after a successful save.
        /// </summary>
        private UpdatedDelegate _Updated;
        private RGPWorkspace _ws;
        private Database _db;
        /// <summary>
        /// One grid row as read by Save; it is written back with group 0.
        /// </summary>
        public class strRow
        {
            public int Grp { get; set; }//常に0
            public int Number { get; set; }
            public string Text { get; set; } = "";
        }

        private FStringTable()
        {
            //dumy
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ws"></param>
        private FStringTable(RGPWorkspace ws, UpdatedDelegate d)
        {
            InitializeComponent();
            _ws = ws;
            _db = ws.Database;
            _Updated = d;
            colNumber.HeaderText = Resources.TXT_STR_TABLE_NO;
            colText.HeaderText = Resources.TXT_STR_TABLE_TEXT;
            // Order by Number makes the grid start sorted; Save writes rows in whatever order the
            // grid then has.
            using (CursorEx _cur = _db.GetCursorEx("select Grp, Number, Text from StringTable where Grp=0 order by Number"))
            {
                foreach (DataRow _dr in _cur.Table.Rows)
                {
                    // -1 is passed as the fallback number; such a value fails the range check in
                    // Save unless the user edits it.
                    dgvMain.Rows.Add(Database.DBInt(_dr["Number"], -1), Database.DBString(_dr["Text"], ""));
                }
            }
        }

        /// <summary>
        /// 入力チェックと保存。エラーのときはメッセージを返す（保存しない）
        /// </summary>
        /// <returns>エラーメッセージ（正常時は null）</returns>
        private string Save()
        {
            // Each failing row adds one line such as "003: message", where the number counts only
            // real rows from 1.
            StringBuilder _errors = new StringBuilder();
            Int32 _ErrorCount = 0;
            Int32 _rownum = 0;
            List<int> _checkNumerics = new List<int>();
            List<strRow> _rows = new List<strRow>();
            foreach (DataGridViewRow _r in dgvMain.Rows)
            {
                // The empty placeholder row at the bottom of the grid holds no data and is not
                // counted.
                if (_r.IsNewRow)
                {
                    continue;
                }
                _rownum++;
                try
                {
                    strRow _sr = new strRow();
                    // The row is listed before it is checked; any error stops Save before the
                    // table is written.
                    _rows.Add(_sr);
                    _sr.Text = _r.Cells[colText.Index].Value?.ToString() ?? "";
                    int _number;
                    // An empty or non-numeric number fails here; each row reports only its first
                    // failing check.
                    if (!Int32.TryParse(_r.Cells[colNumber.Index].Value?.ToString(), out _number))
                    {
                        throw new RGPException(string.Format(Resources.ERR_INVALID_STNG0, Resources.TXT_STR_TABLE_NO));
                    }
                    _sr.Number = _number;
                    // Numbers must be 0 or above; the only upper bound is that of Int32.
                    if (_sr.Number < 0)
                    {
                        throw new RGPException(string.Format(Resources.ERR_OUTOFRANGE_STR0, Resources.TXT_STR_TABLE_NO));
                    }
                    // Each number may appear once, and the later duplicate row gets the error; a
                    // number is recorded only after it passed the range check.
                    if (_checkNumerics.Contains(_sr.Number))
                    {
                        throw new RGPException(string.Format(Resources.ERR_DUP_STR0, Resources.TXT_STR_TABLE_NO));
                    }
                    _checkNumerics.Add(_sr.Number);
                    if (!RGPTools.IsGeneralStr(_sr.Text))
                    {
                        throw new RGPException(Resources.TXT_STR_TABLE_TEXT + " " + Resources.ERR_NOTSUPPORT_STR);
                    }
                    // The text may hold at most 255 characters, so 256 is refused.
                    if (_sr.Text.Length > 255)
                    {
                        throw new RGPException(string.Format(Resources.ERR_TOOLONG_STR0, Resources.TXT_STR_TABLE_TEXT));
                    }
                }
                catch (RGPException _ex)
                {
                    _errors.AppendLine($"{_rownum.ToString("000")}: {_ex.Message}");
                    _ErrorCount++;
                    // Once the tenth error is recorded the loop stops, so later rows are not
                    // checked and the count is 10.
                    if (_ErrorCount > 9)
                    {
                        break;
                    }
                }
            }
            // A count of 10 picks the format for a cut-off list and 1 to 9 pick the other one;
            // both receive the count and the collected lines.
            if (_ErrorCount > 9)
            {
                return string.Format(Resources.ERR_LOGIN_ONE_OR_MORE1, _ErrorCount, _errors.ToString());
            }
            else if (_ErrorCount > 0)
            {
                return string.Format(Resources.ERR_LOGIN_ONE1, _ErrorCount, _errors.ToString());
            }
            _db.BeginTran();
            try
            {
                // Only group 0 is edited here; rows of other groups stay.
                _db.Execute("delete * from StringTable where Grp=?", 0);
                // Rows are inserted in grid order with the group fixed to 0; the transaction
                // restores the old group 0 rows if any statement throws.
                foreach (strRow _sr in _rows)
                {
                    _db.Execute("insert into [StringTable] ([Grp], [Number], [Text]) values (?,?,?)", 0, _sr.Number, _sr.Text);
                }
                _db.CommitTran();
            }
            catch (System.Exception _ex)
            {
                //トランザクションをもとに戻す
                _db.RollbackTran();
                // The database error text is returned like a check message, so btnOK_Click shows
                // it and keeps the window open.
                return _ex.Message;
            }
            RGPWorkspace.SetDirty();
            return null;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // EndEdit pushes a cell that is still being edited into the grid so that Save reads
            // the typed value.
            dgvMain.EndEdit();
            string _msg = Save();
            if (_msg != null)
            {
                DProperty.ShowErrorBox(this, _msg);
                // btnOK carries DialogResult.OK from the designer; resetting it to None cancels
                // the close that a modal dialog would otherwise perform.
                DialogResult = DialogResult.None;
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
            // The callback runs after the window is closed and only when Save succeeded.
            if (_Updated != null)
            {
                _Updated();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without calling Save or the callback, so the table is left unchanged.
            Close();
        }

        /// <summary>
        /// Fills the number cell of the row being created, scanning all existing rows each time
        /// this event fires.
        /// </summary>
        private void dgvMain_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
        {
            // 新しい行は最大の番号の次
            int _max = -1;
            foreach (DataGridViewRow _r in dgvMain.Rows)
            {
                int _n;
                // Rows whose number is blank or not numeric are skipped; if none remain, _max
                // stays -1 and the new row gets 0. Numbers 0, 3 and 5 give 6.
                if (!_r.IsNewRow && Int32.TryParse(_r.Cells[colNumber.Index].Value?.ToString(), out _n))
                {
                    _max = Math.Max(_max, _n);
                }
            }
            e.Row.Cells[colNumber.Index].Value = _max + 1;
        }
    }
}
