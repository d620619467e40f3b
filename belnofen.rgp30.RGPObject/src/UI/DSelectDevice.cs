/*
 * A dialog that shows a connect driver's settings in a property grid, with OK and Cancel buttons
 * that close it with their DialogResult. The grid edits the object held in Driver, which the
 * caller reads after OK and can ignore after Cancel.
 */
using System.Drawing;
using System.Windows.Forms;

namespace belnofen.rgp30.RGPObject.UI
{
    /// <summary>
    /// 接続ドライバ(RGPConnectDriver)の選択と設定のダイアログ
    /// </summary>
    public class DSelectDevice : Form
    {
        private readonly PropertyGrid gridDriver = new PropertyGrid();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();

        /// <param name="driver">編集する設定。ダイアログはその複製を編集します。</param>
        public DSelectDevice(RGPConnectDriver driver)
        {
            // Driver must be set before the grid is built, because the grid is bound to it through
            // SelectedObject.
            Driver = driver.Copy();

            SuspendLayout();
            gridDriver.SetBounds(8, 8, 384, 300);
            gridDriver.ToolbarVisible = false;
            gridDriver.SelectedObject = Driver;
            btnOK.SetBounds(236, 316, 75, 26);
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnCancel.SetBounds(317, 316, 75, 26);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { gridDriver, btnOK, btnCancel });
            // Enter acts as OK and Esc as Cancel.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(400, 350);
            Text = Properties.Resources.PROP_DRIVER;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        /// <summary>
        /// 編集したドライバ設定
        /// </summary>
        public RGPConnectDriver Driver { get; }
    }
}
