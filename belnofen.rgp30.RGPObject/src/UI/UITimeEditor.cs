/*
 * Edits a DateTime property's time of day. UITimeEditor shows a drop-down with an up-down
 * DateTimePicker, and TimeConverter reads and writes the same "HH:mm:ss" pattern as the grid's
 * text. Both sides share one Format constant, so a time picked in the drop-down and one typed in
 * the grid look the same. Formatting and parsing use the invariant culture, so the text does not
 * vary with the user's locale.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace belnofen.rgp30.RGPObject
{
    /// <summary>
    /// 時刻(DateTime の時分秒)をドロップダウンで編集する
    /// </summary>
    public class UITimeEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService edSvc = null;
            if (provider != null) edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            // A null or non-DateTime value is handed back untouched.
            if (edSvc == null || !(value is DateTime)) return value;

            using (DateTimePicker picker = new DateTimePicker())
            {
                picker.Format = DateTimePickerFormat.Custom;
                picker.CustomFormat = TimeConverter.Format;
                picker.ShowUpDown = true;
                picker.Value = (DateTime)value;
                // DropDownControl returns only when the drop-down closes, so picker.Value then
                // holds the chosen time.
                edSvc.DropDownControl(picker);
                return picker.Value;
            }
        }
    }

    /// <summary>
    /// 時刻を "HH:mm:ss" で表示・入力する
    /// </summary>
    public class TimeConverter : DateTimeConverter
    {
        public const string Format = "HH:mm:ss";

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                // Surrounding spaces are trimmed, so " 08:30:00 " parses, while text that does not
                // match the pattern throws FormatException.
                return DateTime.ParseExact(((string)value).Trim(), Format, CultureInfo.InvariantCulture);
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is DateTime)
            {
                // Example: half past eight shows as "08:30:00" whatever the culture.
                return ((DateTime)value).ToString(Format, CultureInfo.InvariantCulture);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
