/*
 * Edits the Account table as a grid of user name, password and security level rows, through a
 * single shared window handed out by GetForm. The constructor fills the grid from the table. OK
 * first commits any pending cell edit. Save then checks every row and, only if none fails,
 * replaces the whole table in one transaction and marks the workspace dirty. Errors are collected
 * per row and shown in a box while the window stays open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using belnofen.rgp30.RGPData;
using belnofen.rgp30.RGPObject.Properties;
namespace belnofen.rgp30.RGPObject
{
    /// <summary>
    /// ユーザーアカウント編集画面 (table Account: UserName, Password, Level)
    /// </summary>
    public partial class FAccount : Form
    {
        #region インスタンス
        //編集画面共通
        private static FAccount f;
        /// <summary>
        /// インスタンスの取得
        /// </summary>
        /// <param name="ws"></param>
        /// <returns></returns>
        public static FAccount GetForm(RGPWorkspace ws)
        {
            // A new instance, which reloads the table, is created only when none exists or the
            // last one is disposed; otherwise the open window is brought to the front and keeps
            // whatever its grid holds.
            if ((f == null) || f.IsDisposed)
            {
                f = new FAccount(ws);
            }
            else
            {
                f.Activate();
            }
            return f;
        }
        #endregion
        /// <summary>
        /// 最大長 (Account.UserName, Account.Password)
        /// </summary>
        private const int MAX_LEN = 50;
        /// <summary>
        /// セキュリティレベルの範囲 (RGPFolder.RequireLevel と同じ 0～7)
        /// </summary>
        private const int MAX_LEVEL = 7;
        private RGPWorkspace _ws;
        /// <summary>
        /// Taken from the workspace once in the constructor and used both for loading and by Save.
        /// </summary>
        private Database _db;
        /// <summary>
        /// One grid row as read by Save, collected so that all rows can be written back in grid
        /// order after every check has passed.
        /// </summary>
        public class accRow
        {
            public string UserName { get; set; } = "";
            public string Password { get; set; } = "";
            public int Level { get; set; }
        }

        private FAccount()
        {
            //dumy
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ws"></param>
        private FAccount(RGPWorkspace ws)
        {
            InitializeComponent();
            _ws = ws;
            _db = ws.Database;
            // Header texts come from Resources and can only be set after InitializeComponent has
            // created the columns.
            colUserName.HeaderText = Resources.TXT_USERNAME;
            colPassword.HeaderText = Resources.TXT_PASSWORD;
            colLevel.HeaderText = Resources.TXT_SECLEVEL;
            // The cursor is disposed after loading; rows appear in the order the query returns
            // them, since no order by is given.
            using (CursorEx _cur = _db.GetCursorEx("select UserName, Password, Level from Account"))
            {
                foreach (DataRow _dr in _cur.Table.Rows)
                {
                    // "" and 0 are passed as the fallback values for the user name, password and
                    // level cells.
                    dgvMain.Rows.Add(Database.DBString(_dr["UserName"], ""), Database.DBString(_dr["Password"], ""), Database.DBInt(_dr["Level"], 0));
                }
            }
        }

        /// <summary>
        /// 入力チェックと保存。エラーのときはメッセージを返す（保存しない）
        /// </summary>
        /// <returns>エラーメッセージ（正常時は null）</returns>
        private string Save()
        {
            // Each failing row adds one line such as "007: message", where the number counts only
            // real rows from 1.
            StringBuilder _errors = new StringBuilder();
            Int32 _ErrorCount = 0;
            Int32 _rownum = 0;
            List<string> _names = new List<string>();
            // 一覧の順 (the NO order of RGP30SYS.xml)
            List<accRow> _rows = new List<accRow>();
            foreach (DataGridViewRow _r in dgvMain.Rows)
            {
                // The empty placeholder row that AllowUserToAddRows shows at the bottom holds no
                // data and is not counted.
                if (_r.IsNewRow)
                {
                    continue;
                }
                _rownum++;
                try
                {
                    accRow _ar = new accRow();
                    // The row is listed before it is checked; any error stops Save before the
                    // table is written, so failed rows never reach the database.
                    _rows.Add(_ar);
                    _ar.UserName = RGPBase.AdjustString(_r.Cells[colUserName.Index].Value?.ToString());
                    _ar.Password = _r.Cells[colPassword.Index].Value?.ToString() ?? "";
                    int _level;
                    // A blank or non-numeric level fails TryParse; each row stops at its first
                    // failing check, so it reports at most one error.
                    if (!Int32.TryParse(_r.Cells[colLevel.Index].Value?.ToString(), out _level))
                    {
                        throw new RGPException(string.Format(Resources.ERR_INVALID_STNG0, Resources.TXT_SECLEVEL));
                    }
                    _ar.Level = _level;
                    if (_ar.UserName.Length == 0)
                    {
                        throw new RGPException(string.Format(Resources.ERR_INVALID_STNG0, Resources.TXT_USERNAME));
                    }
                    if (!RGPTools.IsUidPass(_ar.UserName))
                    {
                        throw new RGPException(string.Format(Resources.ERR_ACC_NOTSUPPORT_STR0, Resources.TXT_USERNAME));
                    }
                    if (_ar.UserName.Length > MAX_LEN)
                    {
                        throw new RGPException(string.Format(Resources.ERR_ACC_TOOLONG_STR0, Resources.TXT_USERNAME));
                    }
                    // Names are compared upper-cased, so "Admin" and "ADMIN" count as duplicates
                    // and the later row gets the error; a name is recorded only after it passed
                    // the earlier checks.
                    if (_names.Contains(_ar.UserName.ToUpper()))
                    {
                        throw new RGPException(string.Format(Resources.ERR_DUP_STR0, Resources.TXT_USERNAME));
                    }
                    _names.Add(_ar.UserName.ToUpper());
                    if (!RGPTools.IsUidPass(_ar.Password))
                    {
                        throw new RGPException(string.Format(Resources.ERR_ACC_NOTSUPPORT_STR0, Resources.TXT_PASSWORD));
                    }
                    if (_ar.Password.Length > MAX_LEN)
                    {
                        throw new RGPException(string.Format(Resources.ERR_ACC_TOOLONG_STR0, Resources.TXT_PASSWORD));
                    }
                    // The level must lie in 0..MAX_LEVEL, so -1 or 8 is refused.
                    if (_ar.Level < 0 || _ar.Level > MAX_LEVEL)
                    {
                        throw new RGPException(string.Format(Resources.ERR_OUTOFRANGE_STR0, Resources.TXT_SECLEVEL));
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
            // The table is emptied and refilled from the grid, so rows deleted in the grid
            // disappear; the transaction keeps the old rows if any statement throws.
            _db.BeginTran();
            try
            {
                _db.Execute("delete * from Account");
                foreach (accRow _ar in _rows)
                {
                    _db.Execute("insert into [Account] ([UserName], [Password], [Level]) values (?,?,?)", _ar.UserName, _ar.Password, _ar.Level);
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
            // Runs only after a successful commit.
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
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without calling Save, so the Account table is left unchanged.
            Close();
        }
    }
}
