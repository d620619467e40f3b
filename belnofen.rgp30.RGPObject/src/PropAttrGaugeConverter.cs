/*
 * Decides which gauge properties the property grid shows. GetVisibility casts the instance to
 * RGPGaugeProperty and switches on the HiddenAttribute key. Limit and threshold values come in
 * pairs: the D variant shows for any non-Float DataType and the F variant only for Float. Each
 * threshold (L, LL, H, HH) also needs its Enable flag, and the band colours need at least one of
 * their two flags. Keys not listed stay visible.
 */
namespace belnofen.rgp30.RGPObject
{
    /// <summary>
    /// プロパティ表示コンバータ
    /// </summary>
    public class PropAttrGaugeConverter : PropertyDisplayConverter
    {
        /// <summary>
        /// プロパティの属性値取得。オーバーライドしてください。
        /// </summary>
        /// <param name="attrHidden">プロパティ属性</param>
        /// <param name="instance">プロパティのあるクラス名</param>
        /// <param name="option">コンバータに渡すパラメータ</param>
        /// <returns>プロパティの属性</returns>
        public override bool GetVisibility(HiddenAttribute attrHidden, object instance, params int[] option)
        {
            // Visbilty属性
            bool bVisible = true;

            // The instance must be an RGPGaugeProperty. This cast is unconditional, so any other
            // type throws InvalidCastException before the key is checked.
            RGPGaugeProperty GaugeProp = (RGPGaugeProperty)instance;
            switch (attrHidden.Key)
            {
                case "Disp":
                    bVisible = true;
                    break;

                // GaugeType is always hidden, so it cannot be edited through the grid.
                case "GaugeType":
                    bVisible = false;
                    break;

                case "MonitorAddress":    // モニタアドレスは常に表示
                    bVisible = true;
                    break;

                case "DataType":
                    bVisible = true;
                    break;

                case "MaxD":
                    // For MaxD/MaxF and MinD/MinF, exactly one of each pair shows for a given
                    // DataType. For example, Float shows MaxF and hides MaxD.
                    bVisible = (GaugeProp.DataType != RGPGauge.DataTypeEnum.Float);
                    break;

                case "MaxF":
                    bVisible = (GaugeProp.DataType == RGPGauge.DataTypeEnum.Float);
                    break;

                case "MinD":
                    bVisible = (GaugeProp.DataType != RGPGauge.DataTypeEnum.Float);
                    break;

                case "MinF":
                    bVisible = (GaugeProp.DataType == RGPGauge.DataTypeEnum.Float);
                    break;

                case "EnableL":    // L値の有効状態
                    bVisible = true;
                    break;

                case "LD":
                    // Both conditions must hold. With DataType Float and EnableL true, LF shows
                    // and LD is hidden. With EnableL false, neither shows.
                    bVisible = (GaugeProp.DataType != RGPGauge.DataTypeEnum.Float && GaugeProp.EnableL);
                    break;

                case "LF":
                    bVisible = (GaugeProp.DataType == RGPGauge.DataTypeEnum.Float && GaugeProp.EnableL);
                    break;

                case "EnableLL":    // LL値の有効状態
                    bVisible = true;
                    break;

                case "LLD":
                    // LL follows the same rule as L, gated by EnableLL.
                    bVisible = (GaugeProp.DataType != RGPGauge.DataTypeEnum.Float && GaugeProp.EnableLL);
                    break;

                case "LLF":
                    bVisible = (GaugeProp.DataType == RGPGauge.DataTypeEnum.Float && GaugeProp.EnableLL);
                    break;

                case "EnableH":    // H値の有効状態
                    bVisible = true;
                    break;

                case "HD":
                    // H follows the same rule, gated by EnableH.
                    bVisible = (GaugeProp.DataType != RGPGauge.DataTypeEnum.Float && GaugeProp.EnableH);
                    break;

                case "HF":
                    bVisible = (GaugeProp.DataType == RGPGauge.DataTypeEnum.Float && GaugeProp.EnableH);
                    break;

                case "EnableHH":    // HH値の有効状態
                    bVisible = true;
                    break;

                case "HHD":
                    // HH follows the same rule, gated by EnableHH.
                    bVisible = (GaugeProp.DataType != RGPGauge.DataTypeEnum.Float && GaugeProp.EnableHH);
                    break;

                case "HHF":
                    bVisible = (GaugeProp.DataType == RGPGauge.DataTypeEnum.Float && GaugeProp.EnableHH);
                    break;

                case "IndicatorColor":
                    bVisible = true;
                    break;

                case "LHColor":
                    // LHColor shows if either EnableL or EnableH is set, and hides only when both
                    // are off.
                    bVisible = (GaugeProp.EnableL || GaugeProp.EnableH);
                    break;

                case "LLHHColor":
                    // LLHHColor shows if either EnableLL or EnableHH is set.
                    bVisible = (GaugeProp.EnableLL || GaugeProp.EnableHH);
                    break;

                // Keys with no case here fall through to visible.
                default:
                    bVisible = true;
                    break;
            }
            return bVisible;
        }
    }
}
