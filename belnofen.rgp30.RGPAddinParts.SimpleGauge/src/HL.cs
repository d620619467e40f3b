/*
 * Groups two double values, H and L, into one mutable value-type struct with no methods or
 * validation.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Text;

using belnofen.rgp30.RGPObject;
using belnofen.rgp30.RGPAddinParts.SimpleGauge.Properties;
using System.Windows.Forms;

namespace belnofen.rgp30.RGPAddinParts.SimpleGauge
{
    public struct HL
    {
        public double H;
        public double L;
    }
}
