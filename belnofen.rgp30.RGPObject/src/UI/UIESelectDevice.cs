/*
 * A PropertyGrid editor that edits an RGPConnectDriver value through the modal DSelectDevice
 * dialog. On OK it returns a copy of the dialog's Driver; otherwise it returns the value it
 * started with.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace belnofen.rgp30.RGPObject.UI
{
    internal class UIESelectDevice : System.Drawing.Design.UITypeEditor
    {
        // 値設定のスタイル
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }

        //--------------
        /// <summary>
        /// PropertyGridのPropertyに値設定されたときにコールバックされる。
        /// </summary>
        /// <param name="context"></param>
        /// <param name="provider"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        //--------------
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService sv = null;

            if (provider != null)
            {
                sv = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            }

            // Without the editor service the value is returned unchanged and no dialog opens.
            if (sv == null)
            {
                return value;
            }

            // An empty property gets a new RGPConnectDriver so the dialog always has an instance.
            // On cancel this new object is what gets returned, so the property no longer stays
            // null.
            if (value == null)
            {
                value = new RGPConnectDriver();
            }

            // A non-null value that is not an RGPConnectDriver fails this cast.
            using (DSelectDevice dlg = new DSelectDevice((RGPConnectDriver)value))
            {
                if (DialogResult.OK == sv.ShowDialog(dlg))
                {
                    // The copy keeps the returned value apart from the dialog's Driver, which goes
                    // with the dialog when the using block disposes it.
                    return dlg.Driver.Copy();
                }
            }
            return value;
        }
        //===============
        // EOF UIESelectDevice
        //===============
    }
}
