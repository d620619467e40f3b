/*
 * Type converters for property-grid values. UnitInt32Converter shows an int followed by a space
 * and a unit, and reads text with or without that unit. It strips the unit and leaves the number
 * itself to Int32Converter. MSecConverter and RatioConverter only supply the unit text.
 * FontConverterX keeps Font's normal conversion but turns off its expandable sub-properties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

namespace belnofen.rgp30.RGPObject
{
    /// <summary>
    /// 整数値に単位を付けて表示し、単位付き/なしの入力を受け付ける
    /// </summary>
    public abstract class UnitInt32Converter : Int32Converter
    {
        protected abstract string Unit { get; }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                string s = ((string)value).Trim();
                // Example: "1500 ms" and "1500ms" both become "1500" before the base parses them.
                if (s.EndsWith(Unit)) s = s.Substring(0, s.Length - Unit.Length).Trim();
                return base.ConvertFrom(context, culture, s);
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is int)
            {
                // Example: 80 under RatioConverter shows as "80 %".
                return ((int)value).ToString(culture) + " " + Unit;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// ミリ秒(int)を "1500 ms" の形で表示する
    /// </summary>
    public class MSecConverter : UnitInt32Converter
    {
        protected override string Unit { get { return "ms"; } }
    }

    /// <summary>
    /// 倍率(int, %)を "80 %" の形で表示する
    /// </summary>
    public class RatioConverter : UnitInt32Converter
    {
        protected override string Unit { get { return "%"; } }
    }

    /// <summary>
    /// フォントの変換。サブプロパティを展開せず１行で表示し、フォントはダイアログで選ぶ。
    /// </summary>
    public class FontConverterX : FontConverter
    {
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // False stops the grid from listing Name, Size and the other sub-properties under the
            // font.
            return false;
        }
    }
}
