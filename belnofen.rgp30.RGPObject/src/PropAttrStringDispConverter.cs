/*
 * Hides the Text property of a StringDisp when the caller's first option equals 1; every other
 * property, and every call without options, stays visible.
 */
namespace belnofen.rgp30.RGPObject
{
    public class PropAttrStringDispConverter : PropertyDisplayConverter
    {
        public override bool GetVisibility(HiddenAttribute attrHidden, object instance, params int[] option)
        {
            bool bRetVal = true; //Return False to be invisible
            bool bIncAlarmDisp = false;

            if (option.Length > 0 && option[0] == 1)
                bIncAlarmDisp = true;

            // The cast throws if instance is not a StringDisp.
            StringDisp dispProp = (StringDisp)instance;

            if (attrHidden.Key == "Text" && bIncAlarmDisp == true)
                bRetVal= false;

            return bRetVal;
        }
    }
}
