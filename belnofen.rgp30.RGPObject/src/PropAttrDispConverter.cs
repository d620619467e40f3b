/*
 * Visibility rules for Disp properties in the property display: GetVisibility casts the instance
 * to Disp, so other types throw, and reports every key, "Anime" included, as visible.
 */
namespace belnofen.rgp30.RGPObject
{
    public class PropAttrDispConverter : PropertyDisplayConverter
    {
        public override bool GetVisibility(HiddenAttribute attrHidden, object instance, params int[] option)
        {
            bool ret = true;
            Disp disp = (Disp)instance;
            switch (attrHidden.Key)
            {
                case "Anime":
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
