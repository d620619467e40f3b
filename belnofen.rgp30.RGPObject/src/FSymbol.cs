/*
 * Edits the Symbol table rows of one SymbolType in a grid. Device symbols get an address from the
 * device address dialog, and expression symbols get an expression typed with help from a context
 * menu. GetForm keeps one form per kind. The constructor loads read-only system rows (device form
 * only) and then the stored rows of this type, and each grid row's Tag holds a symRow. GetRow
 * merges edited cells into that symRow. OK commits the edit and calls Save, which checks every
 * user row and, only if all pass, replaces the whole SymbolType inside one transaction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using belnofen.rgp30.RGPData;
using belnofen.rgp30.RGPObject.Properties;
using belnofen.rgp30.RGPObject.UI;
using belnofen.rgp30.RGPUtil;
using belnofen.rgp30.SlaveDriver.Common;
namespace belnofen.rgp30.RGPObject
{
    /// <summary>
    /// シンボル編集画面 (table Symbol). One form edits the device symbols (SymbolType 0, an
    /// address each), the other the expression symbols (SymbolType 9, an Expression each; the
    /// address dialog lists them as expressions). System symbols (SymbolSys) are shown, not edited.
    /// </summary>
    public partial class FSymbol : Form
    {
        #region インスタンス
        //編集画面共通 (one for symbols, one for expressions)
        private static FSymbol fSymbol;
        private static FSymbol fExpression;
        /// <summary>
        /// インスタンスの取得
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="isSymbol">true: シンボル, false: 式</param>
        /// <returns></returns>
        public static FSymbol GetForm(RGPWorkspace ws, bool isSymbol)
        {
            // Keeps one form per kind and reuses it until it has been disposed. A disposed form is
            // replaced by a new one, which reloads everything from the database.
            FSymbol f = isSymbol ? fSymbol : fExpression;
            if ((f == null) || f.IsDisposed)
            {
                f = new FSymbol(ws, isSymbol);
                if (isSymbol)
                {
                    fSymbol = f;
                }
                else
                {
                    fExpression = f;
                }
            }
            else
            {
                // An existing form keeps its unsaved grid edits and is only brought to the front.
                f.Activate();
            }
            return f;
        }
        #endregion
        /// <summary>
        /// SymbolType: 機器シンボル / 式シンボル
        /// </summary>
        private const int STYPE_DEVICE = 0;
        private const int STYPE_EXPRESSION = 9;
        /// <summary>
        /// シンボル名の最大長 (Symbol.SymbolName)
        /// </summary>
        private const int MAX_NAME = 20;
        /// <summary>
        /// 選択できるアクセス区分
        /// </summary>
        private static readonly AccessType[] AccessTypes =
        {
            AccessType.Bit, AccessType.I8, AccessType.U8, AccessType.IU8, AccessType.I16, AccessType.U16, AccessType.IU16,
            AccessType.I32, AccessType.U32, AccessType.IU32, AccessType.Float
        };
        private RGPWorkspace _ws;
        /// <summary>
        /// Read once in the constructor to fill the grid, and written only by Save.
        /// </summary>
        private Database _db;
        /// <summary>
        /// Picks the SymbolType, which of the address and expression columns shows, and which check
        /// Save applies to each row.
        /// </summary>
        private bool _isSymbol;
        /// <summary>
        /// Holds one grid row. Name, access type, expression and comment mirror the cells; the
        /// slave, device, address and bit fields exist only here. DeviceCode -1 means no address
        /// has been set yet.
        /// </summary>
        public class symRow
        {
            public string SymbolName { get; set; } = "";
            public AccessType AccessType { get; set; } = AccessType.Bit;
            public int SlaveNo { get; set; }
            public int DeviceCode { get; set; } = -1;
            public int AddressPos { get; set; }
            public int BitPos { get; set; }
            public string Expression { get; set; } = "";
            public string Comment { get; set; } = "";
            public bool IsSystem { get; set; }

            /// <summary>
            /// Builds a DevAddress with no owning part, so it can be formatted or handed to the
            /// dialog.
            /// </summary>
            public DevAddress GetDevAddress()
            {
                DevAddress _da = new DevAddress((RGPParts)null);
                _da.AccessType = AccessType;
                _da.SlaveNo = SlaveNo;
                _da.DeviceCode = DeviceCode;
                _da.Address = AddressPos;
                _da.BitPosition = BitPos;
                return _da;
            }
            /// <summary>
            /// 表示用のアドレス文字列 (空文字: 未設定)
            /// </summary>
            public string AddressString
            {
                get
                {
                    // Rows with no address yet show an empty cell instead of a formatted address.
                    if (DeviceCode < 0)
                    {
                        return "";
                    }
                    try
                    {
                        return RGPWorkspace.DeviceAddressString(GetDevAddress());
                    }
                    catch
                    {
                        // Shows "n/a" when formatting throws, so a stored address that cannot be
                        // formatted does not break loading the grid.
                        return "n/a";
                    }
                }
            }
        }

        private FSymbol()
        {
            //dumy
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private FSymbol(RGPWorkspace ws, bool isSymbol)
        {
            // Loads the grid from the database as soon as the form is built, so an edit always
            // starts from what is stored.
            InitializeComponent();
            _ws = ws;
            _db = ws.Database;
            _isSymbol = isSymbol;
            colName.HeaderText = Resources.TXT_SMBLNAME;
            colAccessType.HeaderText = Resources.TXT_ACCTYPE;
            colAddress.HeaderText = Resources.TXT_DEVADDR;
            colExpression.HeaderText = Resources.TXT_EXP;
            colComment.HeaderText = Resources.TXT_COMMENT;
            // Setting the ValueType lets the combo cell hold AccessType values, so Save can
            // compare them with AccessTypes.
            colAccessType.ValueType = typeof(AccessType);
            foreach (AccessType _at in AccessTypes)
            {
                colAccessType.Items.Add(_at);
            }
            // Device symbols show the address column and expression symbols show the expression
            // column; the hidden column stays in the grid.
            colAddress.Visible = isSymbol;
            colExpression.Visible = !isSymbol;
            if (!isSymbol)
            {
                Text = Resources.ExpressionJ;
                InitExpressionMenu();
            }

            if (isSymbol)
            {
                // システムシンボル (読み取り専用)
                using (CursorEx _cur = _db.GetCursorEx("select * from SymbolSys order by ID"))
                {
                    foreach (DataRow _dr in _cur.Table.Rows)
                    {
                        symRow _sr = ReadRow(_dr);
                        _sr.IsSystem = true;
                        // \SB\COUNTER00 → SYMC_COUNTER00
                        string _key = _sr.SymbolName.Substring(_sr.SymbolName.LastIndexOf('\\') + 1);
                        // If the resource has no such entry, the stored comment is kept. A name
                        // without a backslash uses the whole name as the key, because LastIndexOf
                        // returns -1 and the substring starts at 0.
                        _sr.Comment = Resources.ResourceManager.GetString("SYMC_" + _key, Resources.Culture) ?? _sr.Comment;
                        AddRow(_sr);
                    }
                }
            }
            // These rows are added after the system rows, so system rows stay at the top; Save's
            // row numbers start counting after them.
            using (CursorEx _cur = _db.GetCursorEx("select * from Symbol where SymbolType=? order by ID", SymbolType))
            {
                foreach (DataRow _dr in _cur.Table.Rows)
                {
                    AddRow(ReadRow(_dr));
                }
            }
        }

        private void AddRow(symRow sr)
        {
            // Values go in the grid's column order. The Tag keeps the symRow so the address fields
            // that are not shown survive editing.
            DataGridViewRow _r = dgvMain.Rows[dgvMain.Rows.Add(sr.SymbolName, sr.AccessType, sr.AddressString, sr.Expression, sr.Comment)];
            _r.Tag = sr;
            if (sr.IsSystem)
            {
                // System rows cannot be edited in the grid; UserDeletingRow also keeps them from
                // being deleted.
                _r.ReadOnly = true;
                _r.DefaultCellStyle.BackColor = SystemColors.Control;
            }
        }

        /// <summary>
        /// 行の値 (hidden address fields in Tag, the rest from the cells)
        /// </summary>
        private symRow GetRow(DataGridViewRow r)
        {
            // A row the user has just added has no Tag yet and gets a fresh symRow with no address
            // (DeviceCode -1).
            symRow _sr = r.Tag as symRow;
            if (_sr == null)
            {
                _sr = new symRow();
                r.Tag = _sr;
            }
            // A system row's symRow is returned unchanged, because its cells are read-only and
            // never change.
            if (!_sr.IsSystem)
            {
                // An access type that cannot be read becomes Unknown. The double-click handler
                // changes Unknown to Bit, and Save rejects it.
                object _at = r.Cells[colAccessType.Index].Value;
                _sr.SymbolName = RGPBase.AdjustString(r.Cells[colName.Index].Value?.ToString());
                // Mono's combo cell keeps the picked item's text, not the enum value.
                _sr.AccessType = (_at is AccessType) ? (AccessType)_at
                    : (_at is string _s && Enum.TryParse(_s, out AccessType _p)) ? _p : AccessType.Unknown;
                // An empty cell reads as null, so it is stored as an empty string; Save can then
                // always measure and check the text.
                _sr.Expression = r.Cells[colExpression.Index].Value?.ToString() ?? "";
                _sr.Comment = r.Cells[colComment.Index].Value?.ToString() ?? "";
            }
            return _sr;
        }

        private int SymbolType
        {
            // The same value is used as the filter for loading and the filter for deleting, and is
            // written into every inserted row.
            get { return _isSymbol ? STYPE_DEVICE : STYPE_EXPRESSION; }
        }

        private static symRow ReadRow(DataRow dr)
        {
            symRow _sr = new symRow();
            _sr.SymbolName = Database.DBString(dr["SymbolName"], "");
            _sr.AccessType = (AccessType)Database.DBInt(dr["AccessType"], 0);
            _sr.SlaveNo = Database.DBInt(dr["SlaveNo"], 0);
            // A missing DeviceCode reads as -1, the symRow marker for "no address", instead of
            // device 0.
            _sr.DeviceCode = Database.DBInt(dr["DeviceCode"], -1);
            _sr.AddressPos = Database.DBInt(dr["AddressPos"], 0);
            _sr.BitPos = Database.DBInt(dr["BitPos"], 0);
            _sr.Expression = Database.DBString(dr["Expression"], "");
            _sr.Comment = Database.DBString(dr["Comment"], "");
            return _sr;
        }

        /// <summary>
        /// 式の入力補助メニュー (演算子・関数・定数)
        /// </summary>
        private void InitExpressionMenu()
        {
            // Each top-level item's Tag is the resource-key prefix of the entries that belong
            // under it.
            ToolStripMenuItem[] _menus =
            {
                new ToolStripMenuItem(Resources.MNU_OPECODE) { Tag = "CTXT_MNU_OPECODE_" },
                new ToolStripMenuItem(Resources.MNU_FUNCTION) { Tag = "CTXT_MNU_FUNCTION_" },
                new ToolStripMenuItem(Resources.MNU_CONSTANT) { Tag = "CTXT_MNU_CONSTANT_" }
            };
            // A SortedList orders the entries by key, so each submenu lists its words
            // alphabetically by resource name.
            SortedList<string, string> _items = new SortedList<string, string>();
            // Reads the resource set for the current UI culture and keeps only the expression-help
            // entries.
            foreach (DictionaryEntry _de in Resources.ResourceManager.GetResourceSet(CultureInfo.CurrentUICulture, true, true))
            {
                if (_de.Key.ToString().StartsWith("CTXT_MNU_"))
                {
                    _items.Add(_de.Key.ToString(), _de.Value.ToString());
                }
            }
            foreach (ToolStripMenuItem _m in _menus)
            {
                // The part of a key after its prefix is the word to insert; the resource value is
                // its description, or for operators the operator itself.
                string _prefix = (string)_m.Tag;
                foreach (KeyValuePair<string, string> _kv in _items.Where(x => x.Key.StartsWith(_prefix)))
                {
                    string _word = _kv.Key.Substring(_prefix.Length);
                    ToolStripMenuItem _item = new ToolStripMenuItem();
                    // Operators are inserted with a space on both sides, so they stay apart from
                    // the neighbouring operands.
                    if (_m == _menus[0])
                    {
                        // 演算子: the text is the operator itself
                        _item.Text = _kv.Value;
                        _item.Tag = " " + _kv.Value + " ";
                    }
                    else
                    {
                        _item.Text = $"{_word} : {_kv.Value}";
                        // A function inserts its name plus an opening parenthesis and a constant
                        // inserts just its name. For example, key CTXT_MNU_FUNCTION_X with value V
                        // shows "X : V" and inserts "X(".
                        _item.Tag = (_m == _menus[1]) ? _word + "(" : _word;
                    }
                    _item.Click += mnuInsert_Click;
                    _m.DropDownItems.Add(_item);
                }
            }
            cmnuExp.Items.AddRange(_menus);
            // The menu is attached to the column for cells that are not being edited;
            // dgvMain_EditingControlShowing attaches it to the edit box.
            colExpression.ContextMenuStrip = cmnuExp;
        }

        private void mnuInsert_Click(object sender, EventArgs e)
        {
            // The text to insert is in the clicked item's Tag, which InitExpressionMenu filled.
            string _ins = (string)((ToolStripItem)sender).Tag;
            DataGridViewCell _cell = dgvMain.CurrentCell;
            // Inserts only into an editable expression cell, so system rows and other columns
            // cannot receive text.
            if (_cell == null || _cell.OwningColumn != colExpression || _cell.ReadOnly)
            {
                return;
            }
            // While a cell is being edited, the text replaces the selection or goes in at the
            // caret.
            if (dgvMain.EditingControl is TextBox _tb)
            {
                _tb.SelectedText = _ins;
            }
            else if (dgvMain.BeginEdit(false) && dgvMain.EditingControl is TextBox _tb2)
            {
                // Otherwise editing starts without selecting the whole text, and the insertion is
                // added at the end of the current value.
                _tb2.SelectionStart = _tb2.TextLength;
                _tb2.SelectedText = _ins;
            }
        }

        private void dgvMain_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is TextBox _tb)
            {
                // The grid reuses its TextBox editing control across text columns, so the menu is
                // set or cleared each time editing starts. Without this, other columns would show
                // the expression menu.
                _tb.ContextMenuStrip = (dgvMain.CurrentCell.OwningColumn == colExpression) ? cmnuExp : null;
            }
        }

        private void dgvMain_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // System rows cannot be deleted; rows with no symRow Tag, such as ones just added, can
            // be.
            if ((e.Row.Tag as symRow)?.IsSystem == true)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// アドレス欄: デバイスアドレス画面で編集
        /// </summary>
        private void dgvMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only a double-click on a data cell in the address column opens the address dialog.
            if (e.RowIndex < 0 || e.ColumnIndex != colAddress.Index)
            {
                return;
            }
            // Commits any cell still being edited, so GetRow reads the current access type and
            // name.
            dgvMain.EndEdit();
            DataGridViewRow _r = dgvMain.Rows[e.RowIndex];
            if (_r.IsNewRow)
            {
                return;
            }
            // GetRow also creates the symRow for a row that does not have one yet.
            symRow _sr = GetRow(_r);
            if (_sr.IsSystem)
            {
                return;
            }
            // A starting access type and device code are filled in for rows that have none, so the
            // dialog opens on a valid address.
            if (_sr.AccessType == AccessType.Unknown)
            {
                _sr.AccessType = AccessType.Bit;
            }
            DevAddress _da = _sr.GetDevAddress();
            if (_da.DeviceCode < 0)
            {
                _da.DeviceCode = 0;
            }
            // Changes reach the symRow only when the dialog returns OK; on cancel the row stays as
            // it was.
            using (DDeviceAddress2 _d = new DDeviceAddress2(null, _da, true, true, true))
            {
                if (_d.ShowDialog(this) == DialogResult.OK)
                {
                    DevAddress _ret = _d.Address;
                    _sr.SlaveNo = _ret.SlaveNo;
                    _sr.DeviceCode = _ret.DeviceCode;
                    _sr.AddressPos = _ret.Address;
                    _sr.BitPos = _ret.BitPosition;
                    // Keeps the row's access type when the dialog returns Unknown.
                    if (_ret.AccessType != AccessType.Unknown)
                    {
                        _sr.AccessType = _ret.AccessType;
                    }
                    // Writes the cells back so the grid shows the new values; GetRow later reads
                    // the access type back from this cell.
                    _r.Cells[colAccessType.Index].Value = _sr.AccessType;
                    _r.Cells[colAddress.Index].Value = _sr.AddressString;
                }
            }
        }

        /// <summary>
        /// 式のチェック: 構文 (E_*) と、参照するシンボルの有無 (W_NotFoundSymbol)
        /// </summary>
        /// <param name="exp">式</param>
        /// <param name="names">使えるシンボル名</param>
        /// <returns>エラーメッセージ（正常時は null）</returns>
        private static string CheckExpression(string exp, ICollection<string> names)
        {
            // The parsed expression is a tree whose nodes can have Left, Right and Arg children.
            // It is walked depth-first with an explicit stack.
            ExpCell _root = new RGPUtil.Expression(exp).Parse();
            Stack<ExpCell> _cells = new Stack<ExpCell>();
            _cells.Push(_root);
            while (_cells.Count > 0)
            {
                ExpCell _c = _cells.Pop();
                if (_c == null)
                {
                    continue;
                }
                // The first node that did not parse returns a message. The text comes from a
                // resource named after the state, or the state name if there is none, plus the
                // node text when the node has any.
                if (_c.State != ExpCellStateEnum.Success)
                {
                    string _msg = Resources.ResourceManager.GetString(_c.State.ToString(), Resources.Culture) ?? _c.State.ToString();
                    return _c.Text.Length > 0 ? $"{_msg} ({_c.Text})" : _msg;
                }
                // A symbol or reference must name a symbol in the given set. The set's own
                // comparer does the match.
                if ((_c.ValueType == ValueTypeEnum.Symbol || _c.ValueType == ValueTypeEnum.Reference) && !names.Contains(_c.Text))
                {
                    return $"{Resources.W_NotFoundSymbol} ({_c.Text})";
                }
                // Arg is pushed last, so it is visited first; null children are pushed too and
                // skipped when popped.
                _cells.Push(_c.Left);
                _cells.Push(_c.Right);
                _cells.Push(_c.Arg);
            }
            return null;
        }

        private static bool IsSymbolName(string name)
        {
            // Names start with a letter or underscore and continue with letters, digits,
            // underscores or dots. For example, "_A1.b" passes and "1A" or an empty name fails.
            if (name.Length == 0 || !(char.IsLetter(name[0]) || name[0] == '_'))
            {
                return false;
            }
            return name.All(c => char.IsLetterOrDigit(c) || c == '_' || c == '.');
        }

        /// <summary>
        /// 入力チェックと保存。エラーのときはメッセージを返す（保存しない）
        /// </summary>
        /// <returns>エラーメッセージ（正常時は null）</returns>
        private string Save()
        {
            // 他の表のシンボル名 (the other SymbolType and the system symbols)
            HashSet<string> _others = new HashSet<string>();
            // Loads the names of every symbol whose SymbolType differs from this form's; the
            // system symbols are meant to be among them, as the comment above says.
            using (CursorEx _cur = _db.GetCursorEx("select SymbolName from vSymbol where SymbolType<>?", SymbolType))
            {
                foreach (DataRow _dr in _cur.Table.Rows)
                {
                    _others.Add(Database.DBString(_dr["SymbolName"], ""));
                }
            }
            // The grid's empty new-row line is skipped. GetRow gives every other row a current
            // symRow.
            List<symRow> _all = dgvMain.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(GetRow).ToList();
            List<symRow> _users = _all.Where(x => !x.IsSystem).ToList();
            // An expression may refer to any user symbol on this form, even one being added now,
            // as well as to the other names.
            HashSet<string> _names = new HashSet<string>(_others.Concat(_users.Select(x => x.SymbolName)));

            StringBuilder _errors = new StringBuilder();
            Int32 _ErrorCount = 0;
            // Starts numbering after the system rows. With 5 system rows, the first user row is
            // reported as 006.
            Int32 _rownum = _all.Count - _users.Count;
            List<string> _checkNames = new List<string>();
            foreach (symRow _sr in _users)
            {
                _rownum++;
                try
                {
                    // The checks run in this order, and only the first failure in a row is
                    // reported.
                    if (!IsSymbolName(_sr.SymbolName))
                    {
                        throw new RGPException(Resources.ERR_INVALID_SYMBOL);
                    }
                    if (_sr.SymbolName.Length > MAX_NAME)
                    {
                        throw new RGPException(string.Format(Resources.ERR_TOOLONG_STR0, Resources.TXT_SMBLNAME));
                    }
                    // Names from the other table must match exactly. Names on this form are
                    // compared in upper case, so "abc" and "ABC" clash.
                    if (_others.Contains(_sr.SymbolName) || _checkNames.Contains(_sr.SymbolName.ToUpper()))
                    {
                        throw new RGPException(string.Format(Resources.ERR_DUP_STR0, Resources.TXT_SMBLNAME));
                    }
                    // A name is recorded only once the row passes the three name checks, so an
                    // invalid or too-long name is not compared with later rows.
                    _checkNames.Add(_sr.SymbolName.ToUpper());
                    // Rejects Unknown, and any stored type outside the list the combo offers.
                    if (!AccessTypes.Contains(_sr.AccessType))
                    {
                        throw new RGPException(Resources.ERR_INVALID_ACCTYPE);
                    }
                    if (_isSymbol)
                    {
                        // A device symbol needs an address set through the double-click dialog.
                        if (_sr.DeviceCode < 0)
                        {
                            throw new RGPException(Resources.ERR_ENTER_SNBLORADDR);
                        }
                    }
                    else
                    {
                        // An expression symbol's text must parse, and every name it refers to must
                        // exist.
                        string _msg = CheckExpression(_sr.Expression, _names);
                        if (_msg != null)
                        {
                            throw new RGPException($"{Resources.TXT_EXP}: {_msg}");
                        }
                    }
                    // The comment may hold only characters that RGPTools.IsGeneralStr accepts, and
                    // at most 255 characters.
                    if (!RGPTools.IsGeneralStr(_sr.Comment))
                    {
                        throw new RGPException(Resources.TXT_COMMENT + " " + Resources.ERR_NOTSUPPORT_STR);
                    }
                    if (_sr.Comment.Length > 255)
                    {
                        throw new RGPException(string.Format(Resources.ERR_TOOLONG_STR0, Resources.TXT_COMMENT));
                    }
                }
                catch (RGPException _ex)
                {
                    // Each error line starts with the three-digit row number, for example "012:
                    // ...".
                    _errors.AppendLine($"{_rownum.ToString("000")}: {_ex.Message}");
                    _ErrorCount++;
                    // Checking stops at the tenth error, so at most ten lines are listed; the
                    // count passed to the message is then 10.
                    if (_ErrorCount > 9)
                    {
                        break;
                    }
                }
            }
            // Nothing is written when there is any error; the message is shown and the form stays
            // open.
            if (_ErrorCount > 9)
            {
                return string.Format(Resources.ERR_LOGIN_ONE_OR_MORE1, _ErrorCount, _errors.ToString());
            }
            else if (_ErrorCount > 0)
            {
                return string.Format(Resources.ERR_LOGIN_ONE1, _ErrorCount, _errors.ToString());
            }
            // Deleting and reinserting happen in one transaction, so a failure leaves the stored
            // symbols as they were.
            _db.BeginTran();
            try
            {
                // Replaces every stored symbol of this SymbolType; rows of other SymbolTypes are
                // not touched.
                _db.Execute("delete * from Symbol where SymbolType=?", SymbolType);
                // Device rows store their address and an empty expression. Expression rows store
                // the expression with zeroed address fields.
                foreach (symRow _sr in _users)
                {
                    // IOMode 3 (read/write) for a device symbol, 1 (read) for an expression.
                    _db.Execute("insert into [Symbol] ([SymbolName], [SlaveID], [SlaveNo], [AccessType], [DeviceCode], [AddressPos], [BitPos], [Comment], [SymbolType], [Expression], [IOMode]) values (?,?,?,?,?,?,?,?,?,?,?)",
                        _sr.SymbolName, "", _isSymbol ? _sr.SlaveNo : 0, (int)_sr.AccessType, _isSymbol ? _sr.DeviceCode : 0,
                        _isSymbol ? _sr.AddressPos : 0, _isSymbol ? _sr.BitPos : 0, _sr.Comment, SymbolType,
                        _isSymbol ? "" : _sr.Expression, _isSymbol ? 3 : 1);
                }
                _db.CommitTran();
            }
            catch (System.Exception _ex)
            {
                //トランザクションをもとに戻す
                _db.RollbackTran();
                // The database error message is shown to the user the same way as a check error.
                return _ex.Message;
            }
            // The workspace is marked changed only after a successful commit.
            RGPWorkspace.SetDirty();
            return null;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Commits the cell being edited, so Save reads what the user typed last.
            dgvMain.EndEdit();
            string _msg = Save();
            if (_msg != null)
            {
                DProperty.ShowErrorBox(this, _msg);
                // Resetting DialogResult keeps the form open after an error, so the user can
                // correct the rows.
                DialogResult = DialogResult.None;
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing without Save writes nothing; the grid edits are lost.
            Close();
        }

        private void dgvMain_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Names the column whose value the grid rejected. Cancel leaves the cell in edit, so
            // the user can correct it.
            DProperty.ShowErrorBox(this, string.Format(Resources.ERR_INVALID_STNG0, dgvMain.Columns[e.ColumnIndex].HeaderText));
            e.Cancel = true;
        }
    }
}
