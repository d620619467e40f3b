/*
 * Visibility rules for shape text properties: GetVisibility requires an RGPShapeTextProperty
 * instance, since the cast throws for other types, and shows every key including "PictureText".
 */
namespace belnofen.rgp30.RGPObject
{
    public class PropAttrShapeTextConverter : PropertyDisplayConverter
    {
        public override bool GetVisibility(HiddenAttribute attrHidden, object instance, params int[] option)
        {
            bool ret = true;
            RGPShapeTextProperty shape = (RGPShapeTextProperty)instance;
            switch (attrHidden.Key)
            {
                case "PictureText":
                    ret = true;
                    break;
                default:
                    ret = true;
                    break;
            }
            return ret;
        }
    }
}
