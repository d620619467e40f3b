/*
 * Shows an array value as its element count, such as "(3 Items)" for a three-element array. Every
 * other value goes to the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace belnofen.rgp30.RGPObject
{
    public class ArrayDisplayConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Accepts every destination type. ConvertTo then formats an array as this string
            // whatever destinationType asks for.
            return true;
        }
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (value is Array)
            {
                return string.Format("({0} Items)", (value as Array).Length);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
