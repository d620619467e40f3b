namespace belnofen.rgp30.RGPAddinParts.IPCam
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// Drop-down of the camera protocols a camera can be set to; NONE (no protocol, refused by
    /// Check) is not offered.
    /// </summary>
    public class ListCamProtoConverter : TypeConverter
    {
        private SortedList<CamProtoEnum, string> _list = new SortedList<CamProtoEnum, string>();

        public ListCamProtoConverter()
            : base()
        {
            this._list.Add(CamProtoEnum.HTTP, "HTTP");
            this._list.Add(CamProtoEnum.HTTPS, "HTTPS");
            this._list.Add(CamProtoEnum.RTSP_WS, "RTSP over WebSocket (ws)");
            this._list.Add(CamProtoEnum.RTSP_WSS, "RTSP over WebSocket (wss)");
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

                return CamProtoEnum.NONE;
            }

            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is CamProtoEnum)
            {
                return this._list.ContainsKey((CamProtoEnum)value) ? this._list[(CamProtoEnum)value] : value.ToString();
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
