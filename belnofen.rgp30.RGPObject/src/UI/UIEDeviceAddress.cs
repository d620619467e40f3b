/*
 * A PropertyGrid editor that edits a DevAddress value through the modal DDeviceAddress2 dialog.
 * EditValue finds the owning RGPParts from the grid's selected object, which is an
 * RGPPartsProperty's Owner, a PropNotifyer, or the edited DevAddress itself when the selection is
 * a DevAddress array. It sets two flags from attributes on the edited property. A
 * CaseExpressionAttribute can then replace the ignoreCase flag with a bool property of that
 * RGPParts, read by reflection. The dialog gets the CopyAll result rather than the grid's own
 * object.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace belnofen.rgp30.RGPObject.UI
{
    internal class UIEDeviceAddress : System.Drawing.Design.UITypeEditor
    {
        // 値設定のスタイル
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal makes the grid show an ellipsis button whose click calls EditValue.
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

            RGPParts rgpParts = null;

            if (provider != null)
            {
                sv = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            }

            // With no editor service no dialog can be shown, so the value goes back unchanged.
            if (sv == null)
            {
                return value;
            }

            // If the selection matches none of these types, rgpParts stays null and the dialog is
            // still opened with a null RGPParts.
            if (context.Instance is RGPPartsProperty)
            {
                rgpParts = (RGPParts)((RGPPartsProperty)context.Instance).Owner;
            }
            else if (context.Instance is PropNotifyer)
            {
                rgpParts = ((PropNotifyer)context.Instance).RGPParts;
            }
            else if (context.Instance is DevAddress[])
            {
                // For an array element, the element supplies its own RGPParts; any other value is
                // returned untouched.
                if (value is DevAddress) 
                {
                    rgpParts = ((DevAddress)value).RGPParts;
                }
                else 
                {
                    return value;
                }
            }

            // From here value must be a non-null DevAddress, since the first two branches do not
            // check its type.
            DevAddress wDevAddress = ((DevAddress)value).CopyAll();

            bool ignoreCase = false;
            // Only the attribute's presence counts; none of its contents are read.
            if (context.PropertyDescriptor.Attributes[typeof(IgnoreExpressionAttribute)] != null)
            {
                ignoreCase = true;
            }

            bool ignoreSys = false;
            if (context.PropertyDescriptor.Attributes[typeof(IgnoreSystemAttribute)] != null)
            {
                ignoreSys = true;
            }

            /// RGPPartsで決定させる  
            CaseExpressionAttribute wAttr = (CaseExpressionAttribute)context.PropertyDescriptor.Attributes[typeof(CaseExpressionAttribute)];
            // The attribute names an RGPParts property. If that property exists and returns a
            // bool, the result overrides ignoreCase either way. For example, false clears a flag
            // set by IgnoreExpressionAttribute. A missing property or a non-bool result keeps the
            // earlier flag.
            if (wAttr != null && rgpParts != null)
            {
                System.Reflection.PropertyInfo wPropfo = rgpParts.GetType().GetProperty(wAttr.PropName);
                if (wPropfo != null)
                {
                    object wResult = wPropfo.GetValue(rgpParts);
                    if (wResult is bool)
                    {
                        ignoreCase = (bool)wResult;
                    }
                }
            }

            using (DDeviceAddress2 dlg = new DDeviceAddress2(rgpParts, wDevAddress, false, ignoreCase, ignoreSys))
            {
                if (DialogResult.OK == sv.ShowDialog(dlg))
                {
                    // On OK the grid gets a copy of dlg.Address; any other result falls through to
                    // the original value.
                    return dlg.Address.CopyAll();
                }
            }
            return value;
        }
        //===============
        // EOF UIEDeviceAddress
        //===============
    }
}
