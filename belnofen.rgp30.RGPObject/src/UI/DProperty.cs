/*
 * Builds a modal dialog for editing one RGPBase object. CreateDialog gives null when the object is
 * not an RGPBase or has no RGPProperty; otherwise it builds the form. The constructor lays out a
 * main panel that fills the form above a 40-pixel button strip. InitControls then adds a panel
 * chosen by type (gauge, lamp switch, or a property grid bound to RGPProperty for anything else)
 * and sizes the form to fit it. OK passes the target to the panel's Commit; an RGPException there
 * shows its message and keeps the dialog open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using belnofen.rgp30.RGPObject.UI;

namespace belnofen.rgp30.RGPObject
{
    /// <summary>
    /// プロパティ ダイアログ。部品に合ったパネル(CtlProp)を載せ、ＯＫで内容を反映します。
    /// </summary>
    public class DProperty : Form
    {
        /// <summary>
        /// Passed by ref to Commit, so a panel may replace the edited object with another.
        /// </summary>
        private RGPBase _target;
        private CtlProp _ctl;
        private readonly Panel pnlMain = new Panel();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();

        /// <summary>
        /// エラー メッセージを表示します。
        /// </summary>
        /// <param name="owner">親ウィンドウ(null 可)</param>
        /// <param name="msg">メッセージ</param>
        public static void ShowErrorBox(IWin32Window owner, string msg)
        {
            MessageBox.Show(owner, msg, "RGP-Designer", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// オブジェクトのプロパティ ダイアログを作成します。
        /// </summary>
        /// <param name="o">編集するオブジェクト</param>
        /// <returns>ダイアログ。編集できるプロパティがないときは null</returns>
        public static Form CreateDialog(object o)
        {
            RGPBase target = o as RGPBase;
            // With no RGPProperty there is nothing to show, and the grid panel binds to
            // RGPProperty directly.
            if (target == null || target.RGPProperty == null)
            {
                return null;
            }
            return new DProperty(target);
        }

        public DProperty(RGPBase target)
        {
            _target = target;

            SuspendLayout();
            pnlMain.Dock = DockStyle.Fill;
            btnOK.Text = "OK";
            btnOK.Click += btnOK_Click;
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            Panel pnlButtons = new Panel();
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.Height = 40;
            btnOK.Anchor = btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pnlButtons.Controls.Add(btnOK);
            pnlButtons.Controls.Add(btnCancel);
            Controls.Add(pnlMain);
            Controls.Add(pnlButtons);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);

            // With null and no panel yet, this builds the first panel for the target stored above.
            InitControls(null);
        }

        /// <summary>
        /// 編集用のパネルを作成します。
        /// </summary>
        /// <param name="target">編集するオブジェクト。null のときはコンストラクタで渡したもの(作成済みなら何もしない)</param>
        public void InitControls(object target)
        {
            // A non-RGPBase argument keeps the current target, and returns at once if a panel
            // exists, so InitControls(null) after construction does nothing. An RGPBase argument
            // always rebuilds the panel.
            if (target is RGPBase)
            {
                _target = (RGPBase)target;
            }
            else if (_ctl != null)
            {
                return;
            }

            if (_ctl != null)
            {
                // The old panel is removed and disposed before its replacement is made.
                pnlMain.Controls.Remove(_ctl);
                _ctl.Dispose();
            }

            if (_target is RGPGauge)
            {
                _ctl = new CtlPropGauge(_target);
            }
            else if (_target is RGPLampSwitch)
            {
                _ctl = new CtlPropLampSwitch(_target);
            }
            else
            {
                _ctl = new CtlPropGrid(_target);
            }

            Text = _target.ToString();
            // The extra 40 pixels is the button strip, so the panel keeps its own size; the grid
            // panel's 400 x 460 gives a client area of 400 x 500.
            ClientSize = new Size(_ctl.Width, _ctl.Height + 40);
            _ctl.Dock = DockStyle.Fill;
            pnlMain.Controls.Add(_ctl);
            // Buttons are placed from the right edge: at width 400, OK sits at x 230 and Cancel at
            // 312, leaving a 7-pixel gap.
            btnOK.SetBounds(ClientSize.Width - 170, 8, 75, 26);
            btnCancel.SetBounds(ClientSize.Width - 88, 8, 75, 26);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Commit runs before DialogResult is set, so a throwing Commit leaves the form
                // open.
                _ctl.Commit(ref _target);
                DialogResult = DialogResult.OK;
            }
            catch (RGPException ex)
            {
                // 入力の誤りを知らせ、ダイアログは閉じない
                ShowErrorBox(this, ex.Message);
            }
        }

        /// <summary>
        /// 専用パネルのないオブジェクト用:プロパティ グリッドで直接編集するパネル
        /// </summary>
        private class CtlPropGrid : CtlProp
        {
            public CtlPropGrid(RGPBase org) : base(org)
            {
                PropertyGrid grid = new PropertyGrid();
                grid.Dock = DockStyle.Fill;
                grid.ToolbarVisible = false;
                grid.SelectedObject = org.RGPProperty;
                Controls.Add(grid);
                Size = new Size(400, 460);
            }
        }
    }
}
