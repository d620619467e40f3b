/*
 * Supplies a modal property-grid editor that opens the gauge's property dialog and hands back the
 * resulting Limit.
 */
using belnofen.rgp30.RGPObject;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace belnofen.rgp30.RGPAddinParts.SimpleGauge
{
    public class UIEDLimitV : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService service = null;

            if (provider != null)
            {
                service = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            }

            // Without the editor service, or when the edited instance is not an
            // RGPSGaugeVProperty, the incoming value is returned untouched.
            if (service == null)
            {
                return value;
            }

            RGPSGaugeVProperty gauge = null;

            if (context.Instance is RGPSGaugeVProperty)
            {
                gauge = (RGPSGaugeVProperty)context.Instance;
            }

            else
            {
                return value;
            }

            using (var dialog = new DProperty(gauge.Owner as RGPSGaugeV))
            {
                if (service.ShowDialog(dialog) == DialogResult.OK)
                {
                    // On OK, returns gauge.Limit as read after the dialog closes rather than the
                    // incoming value; any other result keeps the original.
                    return gauge.Limit;
                }

                else
                {
                    return value;
                }
            }
        }
    }
}
