namespace belnofen.rgp30.RGPAddinParts.QRCode
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;

    using belnofen.rgp30.RGPAddinParts.QRCode.Properties;

    /// <summary>
    /// Drop-down of the QR code's input modes with their localized names.
    /// </summary>
    public class ListInputModeConverter : TypeConverter
    {
        private SortedList<InputModeEnum, string> _list = new SortedList<InputModeEnum, string>();

        public ListInputModeConverter()
            : base()
        {
            this._list.Add(InputModeEnum.Text, Resources.TXT_INPMODE_TEXT);
            this._list.Add(InputModeEnum.Number, Resources.TXT_INPMODE_NUMBER);
            this._list.Add(InputModeEnum.Address, Resources.TXT_INPMODE_ADDRESS);
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(this._list.Keys.ToArray());
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                foreach (var item in this._list)
                {
                    if (item.Value == (string)value)
                    {
                        return item.Key;
                    }
                }

                return InputModeEnum.Text;
            }

            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is InputModeEnum)
            {
                return this._list.ContainsKey((InputModeEnum)value) ? this._list[(InputModeEnum)value] : string.Empty;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
