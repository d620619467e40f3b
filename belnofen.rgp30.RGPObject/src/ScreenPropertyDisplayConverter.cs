
/*
 * Decides which screen properties the grid shows, based on the screen kind. The instance is cast
 * to RGPScreenProperty. EnableViewport and Triggers show only for a Screen, NextScale only for a
 * Window whose ScreenTypeEx equals the TXT_SCR_SUB_SUB resource text, and NextScreen for either
 * case. Other keys stay visible.
 */
namespace belnofen.rgp30.RGPObject
{
    /// <summary>
    /// プロパティ表示コンバータ
    /// </summary>
    public class ScreenPropertyDisplayConverter : PropertyDisplayConverter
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

            // The instance must be an RGPScreenProperty, because the cast throws
            // InvalidCastException for any other type.
            RGPScreenProperty ScreenProp = (RGPScreenProperty)instance;

            switch (attrHidden.Key)
            {
                case "EnableViewport":
                    bVisible = (ScreenProp.ScreenType == ScreenTypeEnum.Screen);
                    break;

                case "NextScreen":
                    // ScreenTypeEx is compared as a string with the resource text, so the result
                    // depends on the value the resource returns. For example, a Window whose
                    // ScreenTypeEx holds different text hides both NextScreen and NextScale.
                    bVisible = (ScreenProp.ScreenType == ScreenTypeEnum.Screen
                         || (ScreenProp.ScreenType == ScreenTypeEnum.Window
                         && ScreenProp.ScreenTypeEx == Properties.Resources.TXT_SCR_SUB_SUB));
                    break;
                case "NextScale":
                    bVisible = (ScreenProp.ScreenType == ScreenTypeEnum.Window
                         && ScreenProp.ScreenTypeEx == Properties.Resources.TXT_SCR_SUB_SUB);
                    break;

                case "Triggers":
                    // Triggers show only for a full Screen, matching EnableViewport.
                    bVisible = (ScreenProp.ScreenType == ScreenTypeEnum.Screen);
                    break;
            }
            // Keys without a case keep the initial true.
            return bVisible;
        }
    }
}
