/*
 * Declares the gauge part's shared types: a selection-changed delegate and enums for data type,
 * gauge shape, scale interval and indicator style, each with fixed numeric values.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

using belnofen.rgp30.RGPObject;
using belnofen.rgp30.RGPAddinParts.SimpleGauge.Properties;

namespace belnofen.rgp30.RGPAddinParts.SimpleGauge
{
    public delegate void SelectedChangedDelegate(Object sender, SelectedIndexChangedEventArgs e);

    /// <summary>
    /// The members are distinct powers of two, from 2 through 128.
    /// </summary>
    public enum DataTypeEnum
    {
        I8 = 2,
        U8 = 4,
        I16 = 8,
        U16 = 16,
        I32 = 32,
        U32 = 64,
        Float = 128
    }

    public enum GaugeTypeEnum : int
    {
        Vertical = 0,
        Horizontal,
        Meter
    }


    public enum ScaleIntervalEnum : int
    {
        None = 0,
        I10 = 10,
        I25 = 25,
        I50 = 50
    }


    public enum IndicatorTypeEnum : int
    {
        A = 0,
        B = 1,
        C = 2
    }
}
