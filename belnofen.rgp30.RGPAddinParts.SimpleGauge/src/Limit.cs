/*
 * Holds a gauge's display range (Max, Min) and four alarm thresholds (HH, H, L, LL), each paired
 * with an enable flag, and ties them into a property grid. The TypeConverter attribute routes
 * visibility checks to PropAttrLimitVConverter, which hides a threshold while its flag is false.
 * The Editor attribute attaches UIEDLimitV to the whole object. Every value property carries
 * ReadOnly(true), leaving that type-level editor as the editing path shown here.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using belnofen.rgp30.RGPObject;

namespace belnofen.rgp30.RGPAddinParts.SimpleGauge
{
    [Serializable()]
    [TypeConverter(typeof(PropAttrLimitVConverter))]
    [Editor(typeof(UIEDLimitV), typeof(UITypeEditor))]
    public class Limit
    {
        [RGPCategory("Display")]
        [Hidden("Max")]
        [FromResource("PROP_MAX", "DESC_MAX", 1, 0)]
        [ReadOnly(true)]
        public double Max { get; set; } = 10000;

        [RGPCategory("Display")]
        [Hidden("Min")]
        [FromResource("PROP_MIN", "DESC_MIN", 2, 0)]
        [ReadOnly(true)]
        public double Min { get; set; } = 0;

        [RGPCategory("Display")]
        [Hidden("EnableHH")]
        [FromResource("PROP_ENABLE_HH", "DESC_ENABLE_HH", 3, 0)]
        [ReadOnly(true)]
        public bool EnableHH { get; set; }  = false;

        /// <summary>
        /// HH and H default to 10000, matching Max, while L and LL default to 0 like Min, so a
        /// newly enabled threshold starts at the edge of the default range.
        /// </summary>
        [RGPCategory("Display")]
        [Hidden("HH")]
        [FromResource("PROP_HH", "DESC_HH", 4, 1)]
        [ReadOnly(true)]
        public double HH { get; set; } = 10000;

        [RGPCategory("Display")]
        [Hidden("EnableH")]
        [FromResource("PROP_ENABLE_H", "DESC_ENABLE_H", 5, 0)]
        [ReadOnly(true)]
        public bool EnableH { get; set; } = false;

        [RGPCategory("Display")]
        [Hidden("H")]
        [FromResource("PROP_H", "DESC_H", 6, 1)]
        [ReadOnly(true)]
        public double H { get; set; } = 10000;

        [RGPCategory("Display")]
        [Hidden("EnableL")]
        [FromResource("PROP_ENABLE_L", "DESC_ENABLE_L", 7, 0)]
        [ReadOnly(true)]
        public bool EnableL { get; set; } = false;

        [RGPCategory("Display")]
        [Hidden("L")]
        [FromResource("PROP_L", "DESC_L", 8, 1)]
        [ReadOnly(true)]
        public double L { get; set; }

        [RGPCategory("Display")]
        [Hidden("EnableLL")]
        [FromResource("PROP_ENABLE_LL", "DESC_ENABLE_LL", 9, 0)]
        [ReadOnly(true)]
        public bool EnableLL { get; set; } = false;

        [RGPCategory("Display")]
        [Hidden("LL")]
        [FromResource("PROP_LL", "DESC_LL", 10, 1)]
        [ReadOnly(true)]
        public double LL { get; set; }

        [Browsable(false)]
        public bool Dummy { get; set; }


        #region Constructor

        public Limit()
        {

        }

        /// <summary>
        /// Copies each displayed value field by field; Dummy is not copied, and a null source
        /// throws at the first read.
        /// </summary>
        public Limit(Limit limit)
        {
            Max = limit.Max;
            Min = limit.Min;
            EnableHH = limit.EnableHH;
            HH = limit.HH;

            EnableH = limit.EnableH;
            H = limit.H;

            EnableL = limit.EnableL;
            L = limit.L;

            EnableLL = limit.EnableLL;
            LL = limit.LL;
        }
        #endregion


        /// <summary>
        /// Omits the enable flags, so disabled thresholds still print their stored values; defaults
        /// give Max:10000, Min:0, HH:10000, H:10000, L:0, LL:0.
        /// </summary>
        public override string ToString()
        {
            return $"Max:{Max}, Min:{Min}, HH:{HH}, H:{H}, L:{L}, LL:{LL}";
        }

    }

    public class PropAttrLimitVConverter : PropertyDisplayConverter
    {

        /// <summary>
        /// Returns the enable flag matching a threshold key, and true for any other key such as Max
        /// or the Enable flags themselves; with EnableH false, the H row is hidden while EnableH
        /// stays shown.
        /// </summary>
        public override bool GetVisibility(HiddenAttribute attrHidden, object instance, params int[] option)
        {
            bool flag = true;
            Limit limit = (Limit)instance;
            switch (attrHidden.Key)
            {
                case "HH":
                    flag = limit.EnableHH;
                    break;
                case "H":
                    flag = limit.EnableH;
                    break;
                case "L":          
                    flag = limit.EnableL;
                    break;
                case "LL":
                    flag = limit.EnableLL;
                    break;
                default:
                    flag = true;
                    break;
            }
            return flag;
        }
    }
}
