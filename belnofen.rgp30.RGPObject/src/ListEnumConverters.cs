/*
 * Lets a property editor show an enum property as a drop-down of localized names and accept only
 * those values. The base converter takes a subclass's ordered list of value and name pairs. It
 * offers the values as an exclusive standard list, converts text to a value by display name or
 * else by enum member name, and converts a value to its display name. Each subclass only supplies
 * the list for one enum, reading the names from the resources.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using belnofen.rgp30.RGPObject.Properties;

namespace belnofen.rgp30.RGPObject
{
    /// <summary>
    /// 列挙値をリソースの名称で表示し、ドロップダウンで選ばせる
    /// </summary>
    public abstract class ListEnumConverter<T> : TypeConverter where T : struct
    {
        /// <summary>
        /// 値と表示名(表示の順)
        /// </summary>
        protected abstract KeyValuePair<T, string>[] GetItems();

        /// <summary>
        /// Turning on standard values makes the property grid show a drop-down.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The drop-down lists the values in the order GetItems returns them, not in enum
            // order.
            return new StandardValuesCollection(GetItems().Select(kv => kv.Key).ToArray());
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Exclusive means only the listed values can be picked; free text is not offered.
            return true;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Accepting strings lets the property grid turn the chosen display name back into a
            // value.
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                foreach (var item in GetItems())
                {
                    // Display names are matched exactly, including case, in list order; the first
                    // match wins.
                    if (item.Value == (string)value) return item.Key;
                }
                // 表示名でなければ列挙子の名前として読む
                return (T)Enum.Parse(typeof(T), (string)value);
            }
            // Any value that is not a string goes to the base TypeConverter.
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Only a value of type T becomes text; every other case goes to the base converter.
            if (destinationType == typeof(string) && value is T)
            {
                foreach (var item in GetItems())
                {
                    if (item.Key.Equals(value)) return item.Value;
                }
                // A value missing from the list shows as its enum member name, which ConvertFrom
                // can read back through Enum.Parse.
                return value.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Shortens the item lists of the subclasses.
        /// </summary>
        protected static KeyValuePair<T, string> Item(T key, string text)
        {
            return new KeyValuePair<T, string>(key, text);
        }
    }

    /// <summary>
    /// 画面切替の動作(画面切替/URL)
    /// </summary>
    public class ListScreenChangeActionConverter : ListEnumConverter<ScreenChangeActionEnum>
    {
        protected override KeyValuePair<ScreenChangeActionEnum, string>[] GetItems()
        {
            // Reads the resources on every call, so the names follow the current resource culture.
            return new[] {
                Item(ScreenChangeActionEnum.ChangeScreen, Resources.ACT_ChangeScreen),
                Item(ScreenChangeActionEnum.NavigateByURL, Resources.ACT_NavigateByURL),
            };
        }
    }

    /// <summary>
    /// フレームの種類(インライン/ウィンドウ/ダイアログ)
    /// </summary>
    public class ListFrameTypeConverter : ListEnumConverter<FrameTypeEnum>
    {
        protected override KeyValuePair<FrameTypeEnum, string>[] GetItems()
        {
            return new[] {
                Item(FrameTypeEnum.Inline, Resources.FTYPE_Inline),
                Item(FrameTypeEnum.Window, Resources.FTYPE_Window),
                Item(FrameTypeEnum.Dialog, Resources.FTYPE_Dialog),
            };
        }
    }

    /// <summary>
    /// フレームの動作(デバイス監視/スイッチ)
    /// </summary>
    public class ListFrameActionConverter : ListEnumConverter<FrameActionEnum>
    {
        protected override KeyValuePair<FrameActionEnum, string>[] GetItems()
        {
            return new[] {
                Item(FrameActionEnum.Device, Resources.ACT_Device),
                Item(FrameActionEnum.Switch, Resources.ACT_Switch),
            };
        }
    }
}
