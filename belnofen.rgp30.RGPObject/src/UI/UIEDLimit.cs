/*
 * Edits a Limit from the property grid in a modal dialog. It fetches the editor service and shows
 * a PropertyGrid bound to a copy of the Limit, with OK and Cancel buttons. Only on OK are MaxValue
 * and MinValue copied into the given instance, and the copy is returned. With no editor service,
 * or a value that is not a Limit, and on Cancel, the value passed in comes back unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace belnofen.rgp30.RGPObject.UI
{
    /// <summary>
    /// 制限値(Limit)の最小値・最大値を編集するダイアログを表示する
    /// </summary>
    public class UIEDLimit : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService edSvc = null;
            if (provider != null) edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            Limit limit = value as Limit;
            // Returning the same object tells the grid that nothing changed.
            if (edSvc == null || limit == null) return value;

            // 複製を編集し、ＯＫのときだけ与えられた Limit へ書き戻す (the part keeps one Limit instance;
            // the grid's LimitD drops any other)
            Limit work = limit.Copy();
            using (Form dlg = new Form())
            {
                PropertyGrid grid = new PropertyGrid();
                grid.SetBounds(8, 8, 304, 120);
                grid.ToolbarVisible = false;
                grid.HelpVisible = false;
                // The grid edits only the copy, so values typed before Cancel never reach the
                // caller's Limit.
                grid.SelectedObject = work;
                Button btnOK = new Button();
                btnOK.SetBounds(156, 136, 75, 26);
                btnOK.Text = "OK";
                // These DialogResult values close the modal form themselves, so the buttons need
                // no click handlers.
                btnOK.DialogResult = DialogResult.OK;
                Button btnCancel = new Button();
                btnCancel.SetBounds(237, 136, 75, 26);
                btnCancel.Text = "Cancel";
                btnCancel.DialogResult = DialogResult.Cancel;
                dlg.Controls.AddRange(new Control[] { grid, btnOK, btnCancel });
                dlg.AcceptButton = btnOK;
                dlg.CancelButton = btnCancel;
                dlg.ClientSize = new Size(320, 170);
                dlg.Text = Properties.Resources.PROP_LIMMIT;
                dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
                dlg.MaximizeBox = dlg.MinimizeBox = dlg.ShowInTaskbar = false;
                // ShowDialog blocks until OK, Cancel, Enter or Esc closes the form.
                if (edSvc.ShowDialog(dlg) == DialogResult.OK)
                {
                    limit.MaxValue = work.MaxValue;
                    limit.MinValue = work.MinValue;
                    // The grid sets only another object than it gave (a change, an undo step).
                    return work;
                }
            }
            return value;
        }
    }
}
