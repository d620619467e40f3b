/*
 * Supplies a property grid with the scaling types allowed for a numeric display property and
 * converts between those types and their display text. Each query rebuilds one shared list from
 * the object being edited, so the choices follow its data type: a Float data type drops the
 * fixed-point option. Text typed or picked in the grid is mapped back to a scaling type by
 * searching the list's display strings.
 */
namespace belnofen.rgp30.RGPObject
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;

    public class ListScalingTypeConverter : TypeConverter
    {
        /// <summary>
        /// Maps each offered scaling type to its resource display text; being sorted by key, the
        /// standard values come out in enum order.
        /// </summary>
        private SortedList<ScalingTypeEnum, string> _list = new SortedList<ScalingTypeEnum, string>();

        public ListScalingTypeConverter()
            : base()
        {
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            this.SetListItems(context);
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            this.SetListItems(context);
            // The keys, not the strings, are handed to the grid, which then shows each one through
            // ConvertTo.
            return new StandardValuesCollection(this._list.Keys.ToArray());
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Returning false lets the user type text outside the list; ConvertFrom turns any
            // unmatched text into Fixed_Point.
            return false;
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
            this.SetListItems(context);

            if (value is string)
            {
                // Fallback when no display text matches exactly, which also applies to Float
                // properties where Fixed_Point is not offered.
                ScalingTypeEnum function = ScalingTypeEnum.Fixed_Point;

                foreach (var item in this._list)
                {
                    if (item.Value == (string)value)
                    {
                        function = item.Key;
                        break;
                    }
                }

                return function;
            }

            return base.ConvertFrom(context, culture, value);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(FrameActionEnum))
            {
                return true;
            }

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // This does not rebuild the list, so it relies on the last query's contents; a type
            // missing from that list yields an empty string.
            if (destinationType == typeof(string) && value is ScalingTypeEnum)
            {
                ScalingTypeEnum function = (ScalingTypeEnum)value;

                if (this._list.ContainsKey(function))
                {
                    return this._list[function];
                }
                else
                {
                    return string.Empty;
                }
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        private void SetListItems(ITypeDescriptorContext context)
        {
            // Clearing first stops Add from throwing on a duplicate key when the list is rebuilt
            // on each call.
            this._list.Clear();

            RGPNumericDisplayProperty property = context.Instance as RGPNumericDisplayProperty;

            // For any other kind of instance the list stays empty, so no standard values are
            // offered.
            if (property != null)
            {
                if (property.DataType != RGPNumericDisplay.DataTypeEnum.Float)
                {
                    this._list.Add(
                    ScalingTypeEnum.Fixed_Point,
                    Properties.Resources.SCALE_TYPE_FIXED_POINT);
                }

                this._list.Add(
                    ScalingTypeEnum.Offsett_Gain,
                    Properties.Resources.SCALE_TYPE_OFFSET_GAIN);
                this._list.Add(
                    ScalingTypeEnum.Zero_Span,
                    Properties.Resources.SCALE_TYPE_ZERO_SPAN);
            }
        }
    }
}
