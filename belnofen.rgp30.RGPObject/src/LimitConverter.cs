/*
 * Renders the Limit value of a numeric display as a read-only grid line "([min] - [max])": nothing
 * can be typed in, and the entry does not expand. ConvertTo scales the raw limits when the display
 * uses fixed-point scaling on a non-float type. FormatedValue picks the digits after the point
 * from the same settings.
 */
using System;
using System.ComponentModel;

namespace belnofen.rgp30.RGPObject
{
    public class LimitConverter : TypeConverter
    {
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return false;    
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // Expects a non-null context; for any owner other than RGPNumericDisplayProperty the
            // text is just "(Limit)".
            if (context.Instance is RGPNumericDisplayProperty)
            {
                RGPNumericDisplayProperty prop = (RGPNumericDisplayProperty)context.Instance;
                if (prop.DataType != RGPNumericDisplay.DataTypeEnum.Float
                    && prop.EnableScaling == true
                    && prop.ScalingType == ScalingTypeEnum.Fixed_Point)
                {
                    // Example: MinValue 1234 with FixedPoint 2 becomes 1234 / 10^2 = 12.34,
                    // formatted with "0.00", giving "[12.34]".
                    return string.Format("([{0}] - [{1}])",
                                    FormatedValue(prop, double.Parse(prop.LimitF.MinValue.ToString()) / Math.Pow(10f, prop.FixedPoint)),
                                    FormatedValue(prop, double.Parse(prop.LimitF.MaxValue.ToString()) / Math.Pow(10f, prop.FixedPoint)));
                }
                else
                {
                    // The limits are read through their text, so whatever numeric type they have
                    // can be parsed to double.
                    return string.Format("([{0}] - [{1}])",
                                    FormatedValue(prop, double.Parse(prop.LimitF.MinValue.ToString())),
                                    FormatedValue(prop, double.Parse(prop.LimitF.MaxValue.ToString())));
                }
            }
            else
            {
                return "(Limit)";
            }
        }
        /// <summary>
        /// Float types and scaled non-fixed-point types show DecimalPlace digits, fixed-point types
        /// show FixedPoint digits, and unscaled integers show none; for example, 3.14159 with
        /// "0.00" prints 3.14 in the current culture.
        /// </summary>
        private string FormatedValue(RGPNumericDisplayProperty prop, double value)
        {
            string fmt = "0";
            if (prop.DataType == RGPNumericDisplay.DataTypeEnum.Float)
            {
                fmt = "0." + new string('0', prop.DecimalPlace);
            }
            else if (prop.DataType != RGPNumericDisplay.DataTypeEnum.Float
                        && prop.EnableScaling == true
                        && prop.ScalingType != ScalingTypeEnum.Fixed_Point)
            {
                fmt = "0." + new string('0', prop.DecimalPlace);
            }
            else if (prop.DataType != RGPNumericDisplay.DataTypeEnum.Float
                        && prop.EnableScaling == true
                        && prop.ScalingType == ScalingTypeEnum.Fixed_Point)
            {
                fmt = "0." + new string('0', prop.FixedPoint);
            }
            else
            {
                fmt = "0";
            }
            return value.ToString(fmt);
        }
    }
}
