/*
 * Decides, for each property key of a numeric display, whether the property editor shows that
 * property. The decision reads the current flags of the RGPNumericDisplayProperty instance.
 * Visibility nests: the interlock and range settings need EnableInput, the scaling settings depend
 * on EnableScaling and ScalingType, and each alarm level follows its own enable flag. Keys that
 * are not matched stay visible.
 */
using System.Windows.Forms;

namespace belnofen.rgp30.RGPObject {
    public class PropAttrNumericDisplayConverter : PropertyDisplayConverter {
        public override bool GetVisibility(HiddenAttribute attrHidden, object instance, params int[] option) {
            bool result = true;
            // The cast throws if the instance is another type. A null instance passes the cast but
            // fails at the first key that reads prop.
            RGPNumericDisplayProperty prop = (RGPNumericDisplayProperty)instance;

            switch (attrHidden.Key) {
            case "MonitorAddress":
                result = true;
                break;
            case "DataType":
                result = true;
                break;

            case "EnableInput":
                result = true;
                break;

            case "EnableInterlock":
                result = prop.EnableInput;
                break;
            case "InterlockAddress":
                // The interlock address and condition need both flags, so turning off EnableInput
                // hides them even when EnableInterlock stays true.
                result = prop.EnableInput && prop.EnableInterlock;
                break;
            case "InterlockCondition":
                result = prop.EnableInput && prop.EnableInterlock;
                break;

            case "EnableInputRange":
                result = prop.EnableInput;
                break;

            case "LimitF":
                // LimitF and LimitD are never both shown: DataType Float shows LimitF, and any
                // other type shows LimitD.
                result = prop.EnableInput && prop.EnableInputRange && prop.DataType == RGPNumericDisplay.DataTypeEnum.Float;
                break;

            case "LimitD":
                result = prop.EnableInput && prop.EnableInputRange && prop.DataType != RGPNumericDisplay.DataTypeEnum.Float;
                break;

            case "Disp":
                result = true;
                break;

            case "DecimalPlace":
                // Float always shows DecimalPlace. Other types show it only when scaling uses a
                // type other than Fixed_Point. For example, an integer with Zero_Span shows
                // DecimalPlace, while an integer with Fixed_Point hides it and shows FixedPoint
                // instead.
                result = (prop.DataType == RGPNumericDisplay.DataTypeEnum.Float || (
                            prop.EnableScaling && prop.DataType != RGPNumericDisplay.DataTypeEnum.Float && prop.ScalingType != ScalingTypeEnum.Fixed_Point)) ;
                break;
            case "FixedPoint":
                result = (prop.DataType != RGPNumericDisplay.DataTypeEnum.Float && 
                    prop.EnableScaling && prop.ScalingType == ScalingTypeEnum.Fixed_Point);
                break;
            case "EnableScaling":
                result = true;
                break;
            case "ScalingType":
                result = prop.EnableScaling;
                break;

            case "ScaleCoefficient":
                // The coefficient and offset pair belongs to Offsett_Gain scaling only.
                result = prop.EnableScaling && prop.ScalingType == ScalingTypeEnum.Offsett_Gain;
                break;
            case "ScaleOffset":
                result = prop.EnableScaling && prop.ScalingType == ScalingTypeEnum.Offsett_Gain;
                break;

            case "Zb":
                // All four zero/span bounds appear together under Zero_Span scaling.
                result = prop.EnableScaling && prop.ScalingType == ScalingTypeEnum.Zero_Span;
                break;
            case "Sb":
                result = prop.EnableScaling && prop.ScalingType == ScalingTypeEnum.Zero_Span;
                break;
            case "Zr":
                result = prop.EnableScaling && prop.ScalingType == ScalingTypeEnum.Zero_Span;
                break;
            case "Sr":
                result = prop.EnableScaling && prop.ScalingType == ScalingTypeEnum.Zero_Span;
                break;

            // A limit value and its display setting share one enable flag, so they show and hide
            // together.
            case "HH":
            case "DispHH":
                result = prop.EnableHH;
                break;
            case "H":
            case "DispH":
                result = prop.EnableH;
                break;
            case "L":
            case "DispL":
                result = prop.EnableL;
                break;
            case "LL":
            case "DispLL":
                result = prop.EnableLL;
                break;
            default:
                result = true;
                break;
            }
            return result;
        }
    }
}
