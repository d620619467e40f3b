/*
 * Asks for the name and kind of a new screen in a fixed-size dialog built in code. The OK button
 * starts disabled, and the name box's TextChanged handler enables it only while the trimmed name
 * is not empty. The caller reads the name from txtScreenName and the kind from ScreenType.
 * ScreenType gives the same value for Window and Dialog, so the internal rbtnDialog field is how
 * the caller tells the two apart.
 */
using belnofen.rgp30.RGPObject;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace belnofen.rgp30.designer.Windows
{
    /// <summary>
    /// 画面追加ダイアログ: the name and the kind (base screen, window, dialog, popup) of a new screen.
    /// </summary>
    public class DInputScreen : Form
    {
        /// <summary>
        /// These fields are internal so code outside the form can read them after ShowDialog
        /// returns; rbtnScreen and the buttons are not needed outside.
        /// </summary>
        internal TextBox txtScreenName;
        private RadioButton rbtnScreen;
        internal RadioButton rbtnWindow;
        internal RadioButton rbtnDialog;
        internal RadioButton rbtnPopup;
        private Button btnOK;
        private Button btnCancel;

        /// <param name="screens">画面を追加する画面コレクション</param>
        public DInputScreen(RGPScreens screens)
        {
            // The title is the text of the screen collection that the new screen goes into.
            Text = screens.ToString();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(395, 150);
            Name = "DInputScreen";

            Controls.Add(new Label { Text = "Name", Bounds = new Rectangle(12, 15, 60, 20) });
            txtScreenName = new TextBox { Bounds = new Rectangle(80, 12, 300, 20) };
            // Screen is checked at the start, so ScreenType gives ScreenTypeEnum.Screen unless
            // another kind is chosen.
            rbtnScreen = new RadioButton { Text = "Screen", Bounds = new Rectangle(12, 45, 90, 24), Checked = true };
            rbtnWindow = new RadioButton { Text = "Window", Bounds = new Rectangle(105, 45, 90, 24) };
            rbtnDialog = new RadioButton { Text = "Dialog", Bounds = new Rectangle(198, 45, 90, 24) };
            rbtnPopup = new RadioButton { Text = "Popup", Bounds = new Rectangle(291, 45, 90, 24) };
            // OK is disabled at the start because the name box starts empty and its TextChanged
            // handler has not run yet.
            btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(219, 110, 75, 25), Enabled = false };
            btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(305, 110, 75, 25) };
            // A screen needs a name.
            txtScreenName.TextChanged += (s, e) => btnOK.Enabled = txtScreenName.Text.Trim().Length > 0;
            Controls.AddRange(new Control[] { txtScreenName, rbtnScreen, rbtnWindow, rbtnDialog, rbtnPopup, btnOK, btnCancel });
            // Enter and Esc click OK and Cancel, and each button's DialogResult closes the dialog
            // with that result.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// 選択された画面種別
        /// </summary>
        public ScreenTypeEnum ScreenType
        {
            get
            {
                // A window and a dialog are sub-windows (the caller marks a dialog IsDialog).
                if (rbtnWindow.Checked || rbtnDialog.Checked) return ScreenTypeEnum.Window;
                // When neither Window, Dialog nor Popup is checked, the Screen button is the
                // checked one and the fall-through below applies.
                if (rbtnPopup.Checked) return ScreenTypeEnum.Popup;
                return ScreenTypeEnum.Screen;
            }
        }
    }
}
