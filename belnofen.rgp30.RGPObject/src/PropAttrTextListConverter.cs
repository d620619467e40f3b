/*
 * Decides which text list properties the editor shows, based on EnableTextTable. Disps appears
 * only without a text table, while Disp and Text appear only with one. TableNo is always hidden,
 * and unknown keys are visible.
 */
using System.Windows.Forms;


namespace belnofen.rgp30.RGPObject {
    public class PropAttrTextListConverter : PropertyDisplayConverter {
        public override bool GetVisibility(HiddenAttribute attrHidden, object instance, params int[] option) {
            bool result = true;
            RGPTextListProperty prop = (RGPTextListProperty)instance;

            switch (attrHidden.Key) {
            case "MonitorAddress":
                result = true;
                break;
            case "MonitorType":
                result = true;
                break;

            case "Disps":
                // Disps is the exact opposite of Disp and Text, so exactly one of the two display
                // setups is visible.
                result = (prop.EnableTextTable == false);
                break;

            case "EnableTextTable":
                result = true;
                break;

            case "TableNo":
                // TableNo is hidden whatever the flags are.
                result = false;
                break;
            case "Disp":
                result = prop.EnableTextTable == true;
                break;
            case "Text":
                result = prop.EnableTextTable == true;
                break;
            default:
                result = true;
                break;
            }
            return result;
        }
    }
}
