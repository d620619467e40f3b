/*
 * A display converter that never hides anything: GetVisibility returns true for every key,
 * instance and option.
 */
namespace belnofen.rgp30.RGPObject
{
    /// <summary>
    /// プロパティ表示コンバータ
    /// </summary>
    public class PropAttrTriggerActionConverter : PropertyDisplayConverter
    {
        public override bool GetVisibility(HiddenAttribute attrHidden, object instance, params int[] option)
        {
            return true;
        }
    }
}
