/*
 * Visibility rules for shape picture properties: the picture-table settings appear only when the
 * open workspace project's model is RGP30_N2 or RGP6_N2.
 */
namespace belnofen.rgp30.RGPObject
{
    public class PropAttrShapePictureConverter : PropertyDisplayConverter
    {
        public override bool GetVisibility(HiddenAttribute attrHidden, object instance, params int[] option)
        {
            bool ret = true;
            RGPShapePictureProperty shape = (RGPShapePictureProperty)instance;

            bool isRGP3 = RGPWorkspace.GetContext().Project.Model == RGPObject.ModelEnum.RGP30_N2 || RGPWorkspace.GetContext().Project.Model == RGPObject.ModelEnum.RGP6_N2;
            switch (attrHidden.Key)
            {
                case "UsePictureTable":
                    ret = isRGP3;
                    break;
                case "MonitorAddress":
                    // MonitorAddress additionally needs UsePictureTable on, so on any other model
                    // both rows stay hidden.
                    ret = shape.UsePictureTable && isRGP3;
                    break;
                default:
                    ret = true;
                    break;
            }
            return ret;
        }
    }
}
